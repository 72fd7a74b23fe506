// Namespaces that the files of SYVITO name in a using directive and that hold nothing the code
// uses. They are declared here, empty, so those using lines compile as they were written.
// An empty namespace is not seen from another assembly, so ExControls is declared here and in
// EvlaRex.Components, which also names it.

namespace ExControls { }

namespace MiDll2 { }

namespace IdiomaResources { }

namespace GalbeNor.Core { }

namespace SYVITO.Properties { }

namespace SYVITO.Language { }

namespace EvlaRex.Components.Helpers.Win32.Tags { }

namespace MireTro.Core { }

namespace MireTro.Core.Messages { }

namespace MireTro.Core.Sms { }

namespace MireTro.Core.Arq { }

namespace MireTro.Core.Error { }

namespace MireTro.SmConfig { }

namespace MireTro.items { }

namespace MireTro.database { }

namespace IxneVia.Core.Gui { }
