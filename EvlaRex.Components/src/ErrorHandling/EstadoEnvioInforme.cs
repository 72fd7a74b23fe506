/*
 * States of sending a report: not sent, sending, sent OK, or failed.
 */
namespace EvlaRex.Components.ErrorHandling
{
    public enum EstadoEnvioInforme
    {
        NoEnviado,
        Enviando,
        EnvioOK,
        EnvioFallo
    }
}
