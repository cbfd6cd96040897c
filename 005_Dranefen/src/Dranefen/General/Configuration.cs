using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Dranefen.General
{
    /// <summary>
    /// A named set of settings with defaults, kept in a file of its own under the user's configuration folder.
    /// </summary>
    public abstract class Configuration
    {
        private readonly string m_Name;
        private readonly ConfigurationParameters m_Parameters;
        private Dictionary<string, string[]> m_SavedState = new Dictionary<string, string[]>();
        private bool m_Initialized;

        /// <summary>
        /// Creates a configuration named after its class.
        /// </summary>
        protected Configuration()
            : this(null)
        {
        }

        /// <summary>
        /// Creates a configuration with the given name; the name is the name of its file.
        /// </summary>
        protected Configuration(string name)
        {
            m_Name = string.IsNullOrEmpty(name) ? GetType().Name : name;
            m_Parameters = new ConfigurationParameters(this);
        }

        /// <summary>Raised when the value of a parameter changes.</summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        /// <summary>Raised before the configuration is written, so that panels can store their values.</summary>
        public event EventHandler SavingConfiguration;

        /// <summary>Raised after the configuration was written.</summary>
        public event EventHandler ConfigurationSaved;

        /// <summary>The name of the configuration.</summary>
        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>The parameters of the configuration, loaded on first use.</summary>
        public ConfigurationParameters Parameters
        {
            get
            {
                InitializeConfiguration();
                return m_Parameters;
            }
        }

        /// <summary>The file the configuration is kept in.</summary>
        public string ConfigurationFile
        {
            get { return Path.Combine(Globals.CustomRoamingAppData, m_Name + ".config.xml"); }
        }

        /// <summary>Returns the panel that edits this configuration, or <c>null</c>.</summary>
        public virtual ConfigurationPanel ConfigurationPanel
        {
            get { return null; }
        }

        /// <summary>Sets the default value of every parameter.</summary>
        public abstract void LoadDefaults();

        /// <summary>
        /// Loads the defaults and then the saved values, once.
        /// </summary>
        public void InitializeConfiguration()
        {
            if (m_Initialized)
                return;
            m_Initialized = true;

            LoadDefaults();
            LoadFile();
            OnConfigurationLoaded(this, EventArgs.Empty);
            SaveCurrentState();
        }

        /// <summary>
        /// Writes the configuration to its file.
        /// </summary>
        public void SaveConfiguration()
        {
            InitializeConfiguration();
            OnSavingConfiguration(this, EventArgs.Empty);
            if (SavingConfiguration != null)
                SavingConfiguration(this, EventArgs.Empty);

            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("configuration");
            root.SetAttribute("name", m_Name);
            document.AppendChild(root);
            foreach (KeyValuePair<string, string[]> parameter in m_Parameters.GetValues())
            {
                XmlElement element = document.CreateElement("parameter");
                element.SetAttribute("name", parameter.Key);
                foreach (string value in parameter.Value)
                    element.AppendChild(document.CreateElement("value")).InnerText = value;
                root.AppendChild(element);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile));
            document.Save(ConfigurationFile);

            SaveCurrentState();
            if (ConfigurationSaved != null)
                ConfigurationSaved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Remembers the current values, so that <see cref="UndoChanges"/> can go back to them.
        /// </summary>
        public virtual void SaveCurrentState()
        {
            m_SavedState = m_Parameters.GetValues();
        }

        /// <summary>
        /// Goes back to the values of the last saved state.
        /// </summary>
        public virtual void UndoChanges()
        {
            m_Parameters.Restore(m_SavedState);
        }

        /// <summary>Called after the saved values were loaded.</summary>
        protected virtual void OnConfigurationLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>Called before the configuration is written.</summary>
        protected virtual void OnSavingConfiguration(object sender, EventArgs e)
        {
        }

        internal void RaiseParameterChanged(string name)
        {
            if (ParameterChanged != null)
                ParameterChanged(this, new ParameterChangedEventArgs(name));
        }

        private void LoadFile()
        {
            if (!File.Exists(ConfigurationFile))
                return;

            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(ConfigurationFile);
            }
            catch (XmlException)
            {
                return;
            }
            foreach (XmlElement element in document.SelectNodes("/configuration/parameter"))
            {
                XmlNodeList values = element.SelectNodes("value");
                string[] loaded = new string[values.Count];
                for (int i = 0; i < values.Count; i++)
                    loaded[i] = values[i].InnerText;
                m_Parameters.SetParameter(element.GetAttribute("name"), loaded, true);
            }
        }
    }
}
