/*
 * Abstract indexing plugin base that joins AdvancedPlugin with IIndexingPlugin. Only Generate must
 * be implemented beyond the inherited configuration methods. The four file-event handlers are
 * virtual and by default only write a debug message. The default ProcessFile hands each automation
 * run to DeleteFile. Debug.WriteLine calls are compiled away when DEBUG is not defined, so in such
 * builds the default handlers do nothing at all.
 */
using System;
using Dranefen.PluginsInterface.Automation;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// defines the basic properties of an indexing plugin
    /// </summary>
    public abstract class SimpleIndexingPlugin
        : AdvancedPlugin, IIndexingPlugin
    {
        /// <summary>
        /// The type goes on to BasicPlugin for the plugin name and author text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SimpleIndexingPlugin(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Besides this, a concrete subclass must still implement StoreConfiguration and
        /// LoadConfiguration from AdvancedPlugin, because ProcessFile is the only abstract member
        /// overridden here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract string Generate(string filename);

        /// <summary>
        /// Overriding this also changes ProcessFile, which calls it with the path of the stream's
        /// affected file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void DeleteFile(string
            filename)
        {
            // The same message is written by all four default handlers.
            System.Diagnostics.Debug.WriteLine(a.j("VABoAGkAcwAgAGYAdQBuAGMAdABpAG8AbgAgAGkAcwAgAG8AYgBzAG8AbABlAHQAZQAgAGEAbgBkACAAaQBzAAoAbABhAGMAawBpAG4AZwAgAGkAbgAgAGYAdQBuAGMAdABpAG8AbgBhAGwAaQB0AHkALAAgAHUAcwBlACAAdABoAGUAIABBAHUAdABvAG0AYQB0AGkAbwBuAFMAdAByAGUAYQBtACAAYwBsAGEAcwBzACAAYQBuAGQAIAB0AGgAZQBpAHIAIABGAGkAbABlAE4AYQBtAGUAIABwAHIAbwBwAGUAcgB0AGkAZQBzACAAZgBvAHIAIABpAG4AcwB0AGUAYQBkAAoALgA="));
        }

        /// <summary>
        /// The default ignores both names and only logs, so a subclass that must react to a move
        /// has to override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void MoveFile(string
            currentName, string targetName)
        {
            System.Diagnostics.Debug.WriteLine(a.j("VABoAGkAcwAgAGYAdQBuAGMAdABpAG8AbgAgAGkAcwAgAG8AYgBzAG8AbABlAHQAZQAgAGEAbgBkACAAaQBzAAoAbABhAGMAawBpAG4AZwAgAGkAbgAgAGYAdQBuAGMAdABpAG8AbgBhAGwAaQB0AHkALAAgAHUAcwBlACAAdABoAGUAIABBAHUAdABvAG0AYQB0AGkAbwBuAFMAdAByAGUAYQBtACAAYwBsAGEAcwBzACAAYQBuAGQAIAB0AGgAZQBpAHIAIABGAGkAbABlAE4AYQBtAGUAIABwAHIAbwBwAGUAcgB0AGkAZQBzACAAZgBvAHIAIABpAG4AcwB0AGUAYQBkAAoALgA="));
        }

        /// <summary>
        /// The default ignores both names and only logs, so a subclass that must react to a copy
        /// has to override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CopyFile(string
            currentName, string targetName)
        {
            System.Diagnostics.Debug.WriteLine(a.j("VABoAGkAcwAgAGYAdQBuAGMAdABpAG8AbgAgAGkAcwAgAG8AYgBzAG8AbABlAHQAZQAgAGEAbgBkACAAaQBzAAoAbABhAGMAawBpAG4AZwAgAGkAbgAgAGYAdQBuAGMAdABpAG8AbgBhAGwAaQB0AHkALAAgAHUAcwBlACAAdABoAGUAIABBAHUAdABvAG0AYQB0AGkAbwBuAFMAdAByAGUAYQBtACAAYwBsAGEAcwBzACAAYQBuAGQAIAB0AGgAZQBpAHIAIABGAGkAbABlAE4AYQBtAGUAIABwAHIAbwBwAGUAcgB0AGkAZQBzACAAZgBvAHIAIABpAG4AcwB0AGUAYQBkAAoALgA="));
        }

        /// <summary>
        /// The default ignores the name and only logs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CreateFile(string
            filename)
        {
            System.Diagnostics.Debug.WriteLine(a.j("VABoAGkAcwAgAGYAdQBuAGMAdABpAG8AbgAgAGkAcwAgAG8AYgBzAG8AbABlAHQAZQAgAGEAbgBkACAAaQBzAAoAbABhAGMAawBpAG4AZwAgAGkAbgAgAGYAdQBuAGMAdABpAG8AbgBhAGwAaQB0AHkALAAgAHUAcwBlACAAdABoAGUAIABBAHUAdABvAG0AYQB0AGkAbwBuAFMAdAByAGUAYQBtACAAYwBsAGEAcwBzACAAYQBuAGQAIAB0AGgAZQBpAHIAIABGAGkAbABlAE4AYQBtAGUAIABwAHIAbwBwAGUAcgB0AGkAZQBzACAAZgBvAHIAIABpAG4AcwB0AGUAYQBkAAoALgA="));
        }

        /// <summary>
        /// The stream's contents, attributes and dates are never read or changed here, so nothing
        /// is cached in it and closing it later has nothing pending from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override ExecutionResult ProcessFile(Automation.AutomationStream
            stream)
        {
            // The cast turns the FilenameBuilder into its path string before it is passed on.
            DeleteFile((string)stream.AffectedFile);
            // The same result comes back whatever DeleteFile did, provided it did not throw; an
            // exception from it propagates to the caller.
            return ExecutionResult.Unprocessed;
        }
    }
}
