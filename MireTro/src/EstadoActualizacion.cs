/*
 * States an update moves through, with separate failures for sending and for applying.
 */
namespace MireTro
{
    public enum EstadoActualizacion
    {
        Nada,
        Enviando,
        Aplicando,
        Reiniciando,
        ErrorEnvio,
        ErrorActualizacion
    }
}
