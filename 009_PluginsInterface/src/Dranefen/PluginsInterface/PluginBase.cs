using System;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides the base class of every plugin the application holds.
    /// </summary>
    public abstract class PluginBase : IDisposable
    {
        private PluginConfiguration m_Configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin, may be <see langword="null"/>.</param>
        protected PluginBase(PluginConfiguration configuration)
        {
            m_Configuration = configuration;
        }

        /// <summary>
        /// Gets the title of the plugin shown to the user.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Gets the type (the top level group) the plugin is listed under.
        /// </summary>
        public virtual string Type { get { return string.Empty; } }

        /// <summary>
        /// Gets the category the plugin is listed under within its <see cref="Type"/>.
        /// </summary>
        public virtual string Category { get { return string.Empty; } }

        /// <summary>
        /// Gets whether the plugin is listed to the user.
        /// </summary>
        public virtual bool Browsable { get { return true; } }

        /// <summary>
        /// Gets the configuration of the plugin.
        /// </summary>
        public PluginConfiguration Configuration { get { return m_Configuration; } }

        /// <summary>
        /// Releases the resources held by the plugin.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
