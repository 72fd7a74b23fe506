using MireTro;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Modelo simple (id y nombre guardado) de un dispositivo conectado.
    /// </summary>
    public static class Wzsm1040Extensions
    {
        public static IZsm AsModel(this Wzsm1040 zsm)
        {
            return new ZsmModel
            {
                Id = zsm.ID,
                Nombre = ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)zsm.ID)
            };
        }
    }
}
