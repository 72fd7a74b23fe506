// Namespaces that the files of SYVITO name in a using directive and that hold nothing the code
// uses. They are declared here, empty, so those using lines compile as they were written.
// (ExControls is declared in EvlaRex.Components, which also names it.)

namespace MiDll2 { }

namespace IdiomaResources { }

namespace GalbeNor.Core { }

namespace SYVITO.Properties { }

namespace SYVITO.Language { }

namespace EvlaRex.Components.Helpers.Win32.Tags { }
