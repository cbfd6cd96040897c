// Namespaces that the export form imports but that hold no types of their own.

namespace Dranefen.GUI.CustomPanels { }

namespace Dranefen.GUI.Generic { }

namespace Dranefen.GUI.CircularBar { }
