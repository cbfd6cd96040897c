// Namespaces that files import but that hold no types of their own.

namespace Dranefen.General.Compression { }

namespace Dranefen.General.DataUtilities { }

namespace Dranefen.GlobalConfiguration { }

namespace Dranefen.PluginsFramework { }

namespace Dranefen.PluginUtils { }
