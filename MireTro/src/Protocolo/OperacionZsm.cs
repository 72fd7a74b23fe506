namespace MireTro
{
    /// <summary>
    /// Operaciones que el cliente pide al sistema ZSM en una PeticionZsm.
    /// </summary>
    public enum OperacionZsm
    {
        Login,
        LeerInfo,
        LeerConfiguracion,
        GuardarConfiguracion,
        LeerConfiguracionZsm1050,
        GuardarConfiguracionZsm1050,
        LeerConfiguracionSip,
        GuardarConfiguracionSip,
        CambiarModoTransferencia,
        SincHoraFecha,
        ResetSistema,
        Reiniciar,
        CancelaEvento,
        LeerAlarmas,
        GuardarAlarma,
        CancelarAlarma,
        LeerMensajes,
        NuevoMensaje,
        EditarMensaje,
        BorrarMensaje,
        CancelarMensaje,
        LeerProximosMensajes,
        LeerMensajeSonando,
        LeerInstantaneos,
        CrearInstantaneo,
        BorrarInstantaneo,
        EnviarDirecto,
        CancelarDirecto,
        LeerArchivos,
        LeerDirectorios,
        CrearDirectorio,
        RenombrarDirectorio,
        BorrarDirectorio,
        BorrarArchivo,
        EscribirArchivo,
        LeerArchivo,
        EnviarActualizacion,
        Formatear,
        Reproducir,
        PararReproduccion,
        VincularBoton,
        DesvincularBoton,
        LeerBotones
    }
}
