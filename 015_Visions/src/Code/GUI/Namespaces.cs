// Namespaces that the export form and the command line import but that hold no types of their own.

namespace Dranefen.GUI.CustomPanels { }

namespace Dranefen.GUI.Generic { }

namespace Dranefen.GUI.CircularBar { }

namespace Dranefen.Thumbnails.FilterSystem { }
