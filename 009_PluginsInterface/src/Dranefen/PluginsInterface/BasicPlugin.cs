using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Dranefen.General;
using Dranefen.PluginsFramework;

namespace Dranefen.PluginsInterface
{
	/// <summary>
	/// provides a standard way for accessing plugin information
    /// this is the neccessary base class for automation, indexing
    /// and viewing plugins
	/// </summary>
	public abstract class BasicPlugin
		: IExtPlugin
	{
		#region instance variables

		/// <summary>
		/// the mini reflector for this section
		/// </summary>
		private Type pluginType;

        #endregion

	    #region constructors

		/// <summary>
		/// instantiates the section part of the file
		/// </summary>
		/// <param name="pluginType"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPlugin(Type pluginType)
		{
		    this.pluginType = pluginType;
		}
        #endregion

        #region methods

        /// <summary>
        /// gets the name of the plugin
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetPluginName()
        {
            return pluginType.Name;
        }

        /// <summary>
        /// gets the author of the plugin
        /// </summary>
        /// <returns>string containig the author's data</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetAuthorInformation()
        {
            return Assembly.
                GetAssembly(pluginType).
                GetName().
                Name +
                a.j("IAByAGUAbABlAGEAcwBlAGQAIAB1AG4AZABlAHIAIAB0AGgAZQAgAFQAVwBJAE4AUwAgAEwAaQBjAGUAbgBzAGUAIABBAGcAcgBlAGUAbQBlAG4AdABTAFIA");
        }

        /// <summary>
        /// gets the name of the plugin section which this file belongs to
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetType()
        {
            return base.GetType().Name;
        }

        /// <summary>
        /// since this section provides no plugin-specific shared data,
        /// this function should release all of the instance variables
        /// for this type
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            pluginType = null;
        }
        #endregion
    }
}
