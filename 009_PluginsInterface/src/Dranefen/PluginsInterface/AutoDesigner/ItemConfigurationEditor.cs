using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Controls;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public class ItemConfigurationEditor : SynchronizedSettingsControl
    {
        private IContainer components = null;
        private Layer m_LoadedLayer;

        public ItemConfigurationEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// Zobrazí parametre vrstvy v Gui-ťáku
        /// </summary>
        /// <param name="fromLayer">Parametre na zobrazenie</param>
        public virtual void LoadItem(Layer fromLayer)
        {
            m_LoadedLayer = fromLayer;
        }

        /// <summary>
        /// Vytvorí definíciu položky vo forme triedy ItemConfiguration.
        /// </summary>
        /// <returns>Definícia položky vo forme triedy ItemConfiguration</returns>
        public virtual ItemConfiguration GenerateItem()
        {
            return null;
        }

        /// <summary>
        /// Je volaná keď je na editačné okno presunutá položka viditeľná v Library Window
        /// </summary>
        /// <param name="e"></param>
        public virtual void ObjectDroppedOnLayer(DragEventArgs e)
        {
        }

        /// <summary>
        /// Forgets the setting changes not yet told to the owner.
        /// </summary>
        public virtual void ResetEventCalls()
        {
        }

        /// <summary>
        /// Called when the user starts dragging the layer on the page.
        /// </summary>
        public virtual void LayerDragStart()
        {
        }

        /// <summary>
        /// Called while the user drags the layer on the page.
        /// </summary>
        public virtual void LayerDragged(LayerDraggedEvent e)
        {
        }

        /// <summary>
        /// Called when the user stops dragging the layer on the page.
        /// </summary>
        public virtual void LayerDragEnd()
        {
        }

        public Layer LoadedLayer
        {
            get
            {
                return m_LoadedLayer;
            }
        }
    }
}
