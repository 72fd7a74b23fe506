using System.IO;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Models.Updates;
using EvlaRex.Components.Services;
using MireTro;
using Xunit;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// A device that finishes synchronising with a firmware older than the newest .upd of
    /// its type in the firmware folder gets an update notice carrying that file.
    /// </summary>
    [Collection("WinForms")]
    public class ActualizacionesTests : PruebaDialogosZsm
    {
        public ActualizacionesTests(ProgramaFixture programa) : base(programa) { }

        [Fact]
        public void SistemaSincronizadoConFirmwareAntiguoRecibeElAviso()
        {
            var carpeta = FirmwareHelper.GetFirmwareFolderByType(TipoDispositivo.Zsm1050);
            Directory.CreateDirectory(carpeta);
            var archivo = Path.Combine(carpeta, "ZSM099_01.upd");
            File.WriteAllBytes(archivo, new byte[16]);
            try
            {
                Programa.EnUI(() =>
                {
                    var avisos = ServiceLocator.Resolve<INotificationSource>();
                    int antes = avisos.Count;
                    var sistema = Conectar("Recepcion");
                    Esperar(() => avisos.Count == antes + 1);
                    while (avisos.CurrentIndex != avisos.Count - 1) avisos.Next();
                    var peticion = (UpdateRequest)avisos.Current.Arguments;
                    Assert.Equal(sistema.ID, peticion.ID);
                    Assert.Equal(archivo, peticion.Firmwarepath);
                    avisos.CommitCurrent(global::EvlaRex.Components.Notifications.NotificationButton.Ignore);
                    Assert.Equal(antes, avisos.Count);
                });
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
