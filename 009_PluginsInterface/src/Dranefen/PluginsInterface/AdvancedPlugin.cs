/*
 * Abstract plugin base that adds XML configuration persistence and per-file processing to the name
 * and author reporting inherited from BasicPlugin. A concrete subclass implements the two
 * configuration methods and ProcessFile, which receives an AutomationStream wrapping the file to
 * work on and reports the outcome as an ExecutionResult.
 */
using System;
using System.Xml;
using Dranefen.PluginsInterface.Automation;

namespace Dranefen.PluginsInterface
{
    public abstract class AdvancedPlugin
        : BasicPlugin, IExtPlugin
    {
        /// <summary>
        /// The type is handed to BasicPlugin, whose GetPluginName and GetAuthorInformation read its
        /// name and its assembly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AdvancedPlugin(Type type)
            : base(type)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract bool StoreConfiguration(XmlElement element);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract bool LoadConfiguration(XmlNode node);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract ExecutionResult ProcessFile(Automation.AutomationStream stream);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete]
        public void ApplyExecutionResult(Automation.AutomationStream stream)
        {
        }
    }
}
