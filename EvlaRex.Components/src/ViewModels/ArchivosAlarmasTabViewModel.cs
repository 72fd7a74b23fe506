/*
 * Alarm files tab for a Wzsm1040 system, set up through base-class steps: localized tab name, the
 * system, alarm files read from the repository's ArchivosAlarmas, then root-folder commands.
 */
using System.Text;
using EvlaRex.Components.Services;
using EvlaRex.Components.Models;
using MireTro;

namespace EvlaRex.Components.ViewModels
{
    public class ArchivosAlarmasTabViewModel : ArchivosBaseTabItemViewModel
    {
        public ArchivosAlarmasTabViewModel(Wzsm1040 sistema, FilesystemRepository repository)
            : base("Alarmas", repository)
        {            
            TabName = BaseViewModel.StringManager.GetString("gestorarchivos_tab_alarmas");
            ConfigurarSistema(sistema);
            ConfigurarArchivos(TipoArchivo.Alarma, repo => repo.ArchivosAlarmas);
            ConfigurarComandosArchivosEnRaiz();
        }
    }
}
