/*
 * Links named groups and systems both ways: it lists all groups and systems, lists each side for a
 * given member of the other, assigns or removes a system in a group, and looks up group info by id
 * or name.
 */
using System.Collections.Generic;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Repositorio de grupos
    /// </summary>
    public interface IGruposRepository
    {
        IEnumerable<string> Grupos { get; }

        IEnumerable<IZsm> Sistemas { get;  }

        IEnumerable<string> GruposDeSistema(ushort idSistema);

        IEnumerable<IZsm> SistemasDeGrupo(string nombreGrupo);

        void AsignarSistema(ushort idSistema, string grupo);

        void BorrarSistema(ushort idSisteama, string grupo);

        GrupoInfo GrupoInfoPorId(ushort id);

        GrupoInfo GrupoInfoPorNombre(string nombre);
    }
}
