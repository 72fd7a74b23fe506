// Espacios de nombres que nombran los using de los controladores y vistas de EvlaRex.Components
// (DashboardController, ActualizacionView); sus tipos no existen en el arbol, asi que quedan vacios.
namespace MireTroSerialization { }
namespace EvlaRex.Components.Misc { }
