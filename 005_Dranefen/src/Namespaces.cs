// Namespaces that files import but that hold no types of their own.

namespace Dranefen.General.Compression { }

namespace Dranefen.General.DataUtilities { }

namespace Dranefen.GlobalConfiguration { }

namespace Dranefen.PluginsFramework { }

namespace Dranefen.Utility { }

namespace Dranefen.General.Os { }

namespace Dranefen.General.Exceptions { }

namespace Dranefen.General.Extras { }

namespace Dranefen.General.Imaging.Utilities { }

namespace Dranefen.GlobalConfiguration.Core { }

namespace Dranefen.GlobalConfiguration.AutoDesigner { }

namespace Dranefen.PluginUtils { }
