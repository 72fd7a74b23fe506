/*
 * Three raise methods for file-system notifications, each taking an untyped object argument.
 */
namespace MireTro
{
    public interface INotificableArchivos
    {
        void RaiseDirectorioCreado(object args);
        void RaiseCambioSistemaArchivos(object args);
        void RaiseRespuestaArchivoBorrado(object args);
    }
}
