using System.Windows.Forms;
using System.Drawing;
using Dranefen.General.Controls;
using Dranefen.General;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides a base class for full settings editors for <see cref="ParameterizedPluginBase"/>.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class PluginSettingsEditor : StateEnabledSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsEditor"/> class.
        /// </summary>
        public PluginSettingsEditor()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Always returns <see langword="null"/>, inheriting types should override this property to return their appropriate parameters.
        /// </summary>
        public virtual PluginParameters Parameters { get { return null; } }

        /// <summary>
        /// Disposes of the editor.
        /// </summary>
        /// <param name="disposing">pass <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
