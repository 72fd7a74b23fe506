namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Crea resultados de una petición al usuario.
    /// </summary>
    public static class Resultado
    {
        public static Resultado<T> Crear<T>(T valor)
        {
            return new Resultado<T>(valor, false);
        }

        public static Resultado<T> CrearCancelado<T>()
        {
            return new Resultado<T>(default(T), true);
        }
    }
}
