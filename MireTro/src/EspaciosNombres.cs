// Espacios de nombres que nombran los using de EvlaRex.Components y SYVITO; sus tipos no existen
// en el arbol, asi que quedan vacios.
namespace MireTro.Core { }
namespace MireTro.Core.Sms { }
namespace MireTro.Core.Arq { }
namespace MireTro.Core.Error { }
namespace MireTro.Core.Messages { }
namespace MireTro.SmConfig { }
namespace MireTro.items { }
namespace MireTro.database { }
namespace MireTroSerialization { }
