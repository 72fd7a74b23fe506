namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Valor dado por el usuario, o Cancelado si no dio ninguno.
    /// </summary>
    public class Resultado<T>
    {
        public Resultado(T valor, bool cancelado)
        {
            Valor = valor;
            Cancelado = cancelado;
        }

        public T Valor { get; private set; }

        public bool Cancelado { get; private set; }
    }
}
