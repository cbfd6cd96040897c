using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.Editor.Properties;
using Dranefen.GUI;
using Dranefen.GUI.Components;

namespace Dranefen.Editor
{
    #region Public Classes

    /// <summary>
    /// Represents main Dranefen Editor's panel.
    /// </summary>
    public sealed partial class EditorPanel : BaseApplicationPanel
    {
        #region Public Properties

        /// <summary>
        /// Gets image being edited.
        /// </summary>
        public Bitmap Image { get { return editorPictureBox.Image; } }

        #endregion
    }

    #endregion
}
