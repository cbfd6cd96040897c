using System;
using Dranefen.Imaging;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public partial class Layer
    {
        public event EventHandler ItemConfigurationChanged;

        /// <summary>
        /// Passes the sender through unchanged and does nothing while no handler is attached.
        /// </summary>
        private void OnItemConfigurationChanged(object sender, EventArgs e)
        {
            if (ItemConfigurationChanged != null)
            {
                ItemConfigurationChanged(sender, e);
            }
        }
        
        private BlendingParameters m_BlendingParameters;
        private bool m_Visible;
        private bool m_Configurable;
        private LayerMeta m_MetaData;
        private Item m_Item;
        private ItemConfiguration m_ItemConfiguration;
        private LayerDependsOnList m_DependsOn;
        private LayerDependentByList m_DependentBy;
        //Kontrolný bod resp. stav konfigurácie posledných platných nastavení 
        //ak užívateľ zadá do Gui-ťáka nesprávne hodnoty tak im odmietline a vráti tieto nastavenia. 
        private ItemConfiguration m_ItemConfigurationCheckpoint;
        /// <summary>
        /// Kept separate from the checkpoint field because null is a valid saved configuration.
        /// Layers are often built with no configuration.
        /// </summary>
        private bool m_CheckpointSaved;

        #region Konštruktory
        /// <summary>
        /// Defaults are no configuration, not configurable, visible, no blending parameters and no
        /// dependencies.
        /// </summary>
        public Layer(LayerMeta metaData, Item item)
            : this(metaData, item, null, false, true, null, null)
        {
        }

        public Layer(LayerMeta metaData, Item item, ItemConfiguration configuration)
            : this(metaData, item, configuration, false, true, null, null)
        {
        }

        public Layer(LayerMeta metaData, Item item, ItemConfiguration configuration, bool configurable)
            : this(metaData, item, configuration, configurable, true, null, null)
        {
        }
        #endregion

        #region Vlastnosti
        public BlendingParameters BlendingParameters
        {
            get
            {
                return m_BlendingParameters;
            }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        public bool Configurable
        {
            get
            {
                return m_Configurable;
            }
        }

        public LayerMeta MetaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public Item Item
        {
            get
            {
                return m_Item;
            }
        }

        public ItemConfiguration Configuration
        {
            get
            {
                return m_ItemConfiguration;
            }
            // Raises the event on every assignment, even when the same instance is assigned again.
            set
            {
                m_ItemConfiguration = value;
                OnItemConfigurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zoznam závislostí, t.j. vrstiev ktoré táto vrstva potrebuje aby fungovala
        /// </summary>
        public LayerDependsOnList DependsOn
        {
            get
            {
                return m_DependsOn;
            }
        }

        /// <summary>
        /// Zoznam vrstiev ktoré potrebujú túto vrstvu aby fungovali
        /// </summary>
        public LayerDependentByList DependentBy
        {
            get
            {
                return m_DependentBy;
            }
        }

        public bool CheckpointSaved
        {
            get
            {
                return m_CheckpointSaved;
            }
        }
        #endregion

        /// <summary>
        /// Nastaví uloženie aktálneho nastavenia rtz. dané nastavenia ako kontrolný bod
        /// </summary>
        public void SetCheckpointConfiguration()
        {
            // Stores the reference, not a copy. Changes made in place to the current configuration
            // also change the checkpoint, so a restore only undoes replacing the instance.
            m_ItemConfigurationCheckpoint = m_ItemConfiguration;
            m_CheckpointSaved = true;
        }

        /// <summary>
        /// Obnoví posledné uložené náthavenia aktuálneho nastavanie, ak užívateľ zadá nesprávne nastavenie
        /// obnoví sa posledné platné
        /// </summary>
        /// <returns>Ak stav bol obnovnený tak true, ak sa stav za obnovenia nezmenil, tak false.</returns>
        public bool RestoreCheckpointConfiguration()
        {
            bool changed = false;
            if (m_CheckpointSaved)
            {
                // Reference comparison. The event is raised only when a different instance was
                // assigned after the checkpoint.
                if (m_ItemConfiguration != m_ItemConfigurationCheckpoint)
                {
                   m_ItemConfiguration = m_ItemConfigurationCheckpoint;
                   OnItemConfigurationChanged(this, EventArgs.Empty);
                   changed = true;
                }
                // A checkpoint can be restored once. A second call returns false until
                // SetCheckpointConfiguration runs again.
                m_CheckpointSaved = false;
            }
            return changed;
        }


        /// <summary>
        /// Drops the saved reference and disables restore, leaving the current configuration as it
        /// is.
        /// </summary>
        public void ClearCheckpointConfiguration()
        {
            m_ItemConfigurationCheckpoint = null;
            m_CheckpointSaved = false;
        }
    }
}
