namespace MireTro
{
    public enum Zsm1040Evento
    {
        LOTE_IMPORTAR_CONFIGURACION,
        LOTE_IMPORTAR_MENSAJES,
        LOTE_IMPORTAR_ALARMAS
    }
}
