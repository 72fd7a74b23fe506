namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Forma de pedir al usuario la contraseña de administrador.
    /// </summary>
    public interface IMetodoAutentificacion
    {
        Resultado<string> AutentificarPassword(string titulo, string descripcion);
    }
}
