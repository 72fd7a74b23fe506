using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components;
using GalbeNor;
using MireTro;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Lo que Program.Main une una vez por proceso: los datos (en una carpeta temporal), las
    /// comunicaciones, la ventana principal MDI, el ServiceLocator y el DialogNavigator. Las clases
    /// de la colección "WinForms" lo comparten, y cada una lo deja vacío al terminar (Vaciar).
    /// </summary>
    public class ProgramaFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "syvito-" + Guid.NewGuid().ToString("N"));
        public readonly ZsmDataSet Datos;
        public readonly ZsmComunicaciones Comunicaciones = new ZsmComunicaciones();
        public readonly Form Principal = new Form { IsMdiContainer = true };

        public ProgramaFixture()
        {
            Directory.CreateDirectory(Dir);
            Datos = new ZsmDataSet(Dir);
            Datos.LeeXml();
            ServiceLocator.Inicializar(Comunicaciones, Datos, Principal);
            DialogNavigator.Inicializar(ServiceLocator.Instancia());
        }

        /// <summary>
        /// Desconecta y olvida los sistemas y borra accesos, grupos, zonas y directos.
        /// </summary>
        public void Vaciar()
        {
            foreach (var sistema in Comunicaciones.ToList())
                Comunicaciones.Borrar(sistema.ID);
            foreach (var tabla in new[] { "grupos_sistemas", "zonas", "directos", "grupos", "sistemas" })
                Datos.Tables[tabla].Clear();
            Datos.AcceptChanges();
            Datos.GuardaXml();
        }

        public void Dispose()
        {
            Vaciar();
            Principal.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("WinForms")]
    public class WinFormsCollection : ICollectionFixture<ProgramaFixture> { }
}
