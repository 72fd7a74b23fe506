/*
 * Lists the five connection states a device link can be in, from Desconectado (value 0) through
 * connecting and connected to Error (value 4).
 */
namespace MireTro
{
    public enum EstadoConexion
    {
           Desconectado,
           Desconectando,
           Conectando,
           Conectado,
           Error
    }
}
