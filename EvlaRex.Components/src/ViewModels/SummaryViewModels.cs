/*
 * Two tab view models over a filesystem repository, one for messages and one for background music.
 * Each sets its localized tab name, its system, and its file type with the repository list to
 * show. Then each adds its own commands: root-file commands for messages and folder-mode commands
 * for music.
 */
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    class ArchivosMensajesTabViewModel : ArchivosBaseTabItemViewModel
    {
        public ArchivosMensajesTabViewModel(MireTro.Wzsm1040 sistema, Services.FilesystemRepository repository)
    : base("Mensajes", repository)
        {
            TabName = StringManager.GetString("gestorarchivos_tab_mensajes");

            ConfigurarSistema(sistema);
            ConfigurarArchivos(MireTro.TipoArchivo.Mensaje, repo => repo.ArchivosMensajes);
            ConfigurarComandosArchivosEnRaiz();
        }
    }

    public class ArchivosBgmTabViewModel : ArchivosBaseTabItemViewModel
    {
        public ArchivosBgmTabViewModel(MireTro.Wzsm1040 sistema, Services.FilesystemRepository repository)
    : base("MusicaFondo", repository)
        {
            TabName = StringManager.GetString("gestorarchivos_tab_musica_fondo");

            ConfigurarSistema(sistema);
            ConfigurarArchivos(MireTro.TipoArchivo.MusicaFondo, repo => repo.ArchivosMusicaFondo);
            ConfigurarComandosModoCarpetas();
        }
    }
}
