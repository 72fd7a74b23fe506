// Espacios de nombres que nombran los using de EvlaRex.Components; sus tipos no existen en el
// arbol, asi que quedan vacios.
namespace EvlaRex.Components.Context { }
namespace EvlaRex.Components.Behaviors { }
