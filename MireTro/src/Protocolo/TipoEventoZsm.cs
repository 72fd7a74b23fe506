namespace MireTro
{
    /// <summary>
    /// Avisos que el sistema ZSM envia por su cuenta en un EventoZsm; cada uno se lanza como el
    /// evento del mismo nombre del Wzsm1040.
    /// </summary>
    public enum TipoEventoZsm
    {
        ConfiguracionCambio,
        EstadoSipCambio,
        LlamandoSipCambio,
        HoraActualizada,
        CambioAlarmas,
        AlarmaSonando,
        AlarmaParada,
        CambioMensajes,
        CambioProximosMensajes,
        MensajeSonando,
        MensajeParado,
        CambioInstantaneos,
        InstantaneoSonando,
        InstantaneoParado,
        DirectoPreparandose,
        DirectoIniciado,
        DirectoTerminado,
        CambioSistemaArhivos,
        PistaActualCambio,
        AsignacionesChanged,
        Reiniciando
    }
}
