namespace MireTro
{
    public static class Constants
    {
        /// <summary>
        /// Numero maximo de mensajes programados que guarda un sistema.
        /// </summary>
        public const int LimiteMensajes = 50;

        /// <summary>
        /// Longitud maxima del nombre de un mensaje programado.
        /// </summary>
        public const int MaxLongitudNombreMensaje = 20;
    }
}
