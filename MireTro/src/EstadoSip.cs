/*
 * SIP registration states numbered 0 to 3: disconnected, registration in progress, registered, or
 * error.
 */
namespace MireTro
{
    public enum EstadoSip
    {
        Desconectado,
        RegistroEnProceso,
        Registrado,
        Error
    }
}
