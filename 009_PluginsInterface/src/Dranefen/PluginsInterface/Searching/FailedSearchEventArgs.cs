using System;
using Dranefen.PluginsInterface.Searching;

namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Provides data for an event resulting from a failure
    /// in the <see cref="PluginsInterface.Searching.PluginsManager"/>, as a result
    /// of an unexpected exception.
    /// </summary>
    public sealed class FailedSearchEventArgs : SearchResultEventArgs
    {
        private SearchingPluginBase _sourcePlugin;
        private Exception _exception;

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedSearchEventArgs"/> class.
        /// </summary>
        /// <param name="sourcePlugin">The plugin that failed in the search process.</param>
        /// <param name="currentFile">The file that was being analyzed.</param>
        /// <param name="exception">The exception that has occurred.</param>
        public FailedSearchEventArgs(SearchingPluginBase sourcePlugin, ExaminedFile currentFile, Exception exception)
            : base(currentFile)
        {
            _sourcePlugin = sourcePlugin;
            _exception = exception;
        }

        /// <summary>
        /// Gets the plugin that failed in the search process.
        /// </summary>
        public SearchingPluginBase SourcePlugin { get { return _sourcePlugin; } }
        /// <summary>
        /// Gets the exception that has occurred during the search process, which initially caused the instance to be creates.
        /// </summary>
        public Exception FailureException { get { return _exception; } }
        /// <summary>
        /// Gets the exception that has occurred during the search process; the same as <see cref="FailureException"/>.
        /// </summary>
        public Exception Exception { get { return _exception; } }
    }
}
