using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvlaRex.Components.Models;
using GalbeNor;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Grupos de la tabla "grupos" y sus miembros en "grupos_sistemas"; cada cambio se guarda en el
    /// archivo de datos.
    /// </summary>
    public class GruposRepository : IGruposRepository
    {
        private readonly ZsmDataSet _dataSet;

        public GruposRepository(ZsmDataSet dataSet)
        {
            _dataSet = dataSet;
        }

        private DataTable TablaGrupos => _dataSet.Tables["grupos"];

        private DataTable TablaGruposSistemas => _dataSet.Tables["grupos_sistemas"];

        public IEnumerable<string> Grupos
        {
            get { return TablaGrupos.Select("", "nombre").Select(r => Convert.ToString(r["nombre"])).ToArray(); }
        }

        public IEnumerable<IZsm> Sistemas
        {
            get { return CrearModelos(_dataSet.Tables["sistemas"].Select("", "nombre")); }
        }

        public IEnumerable<string> GruposDeSistema(ushort idSistema)
        {
            return _dataSet.GruposSistema((short)idSistema, false).Select(r => Convert.ToString(r["nombre"])).ToArray();
        }

        public IEnumerable<IZsm> SistemasDeGrupo(string nombreGrupo)
        {
            var grupo = GrupoPorNombre(nombreGrupo);
            if (grupo == null)
                return new IZsm[0];
            return CrearModelos(_dataSet.SistemasGrupo(Convert.ToInt16(grupo["id"]), false));
        }

        public void AsignarSistema(ushort idSistema, string grupo)
        {
            var filaGrupo = GrupoPorNombre(grupo);
            if (filaGrupo == null)
                throw new ArgumentException("No existe el grupo " + grupo, nameof(grupo));
            if (Relacion(idSistema, filaGrupo) != null)
                return;

            var row = TablaGruposSistemas.NewRow();
            row["id_sistema"] = (short)idSistema;
            row["id_grupo"] = filaGrupo["id"];
            TablaGruposSistemas.Rows.Add(row);
            Guardar();
        }

        public void BorrarSistema(ushort idSisteama, string grupo)
        {
            var filaGrupo = GrupoPorNombre(grupo);
            var relacion = filaGrupo == null ? null : Relacion(idSisteama, filaGrupo);
            if (relacion == null)
                return;

            TablaGruposSistemas.Rows.Remove(relacion);
            Guardar();
        }

        public GrupoInfo GrupoInfoPorId(ushort id)
        {
            return CrearInfo(TablaGrupos.Select(string.Format("id={0}", id)).FirstOrDefault());
        }

        public GrupoInfo GrupoInfoPorNombre(string nombre)
        {
            return CrearInfo(GrupoPorNombre(nombre));
        }

        private DataRow GrupoPorNombre(string nombre)
        {
            var nombreEscapado = null == nombre ? null : nombre.Replace("'", "''");
            return TablaGrupos.Select("nombre='" + nombreEscapado + "'").FirstOrDefault();
        }

        private DataRow Relacion(ushort idSistema, DataRow filaGrupo)
        {
            return TablaGruposSistemas.Select(string.Format("id_sistema={0} AND id_grupo={1}", idSistema, filaGrupo["id"])).FirstOrDefault();
        }

        private void Guardar()
        {
            _dataSet.AcceptChanges();
            _dataSet.GuardaXml();
        }

        private static IZsm[] CrearModelos(IEnumerable<DataRow> rows)
        {
            return rows.Select(r => (IZsm)new ZsmModel { Id = Convert.ToInt32(r["id"]), Nombre = Convert.ToString(r["nombre"]) }).ToArray();
        }

        private static GrupoInfo CrearInfo(DataRow row)
        {
            if (row == null) return null;
            return new GrupoInfo
            {
                Id = Convert.ToInt32(row["id"]),
                Nombre = Convert.ToString(row["nombre"]),
                DwColor = row.IsNull("color") ? 0 : Convert.ToInt32(row["color"])
            };
        }
    }
}
