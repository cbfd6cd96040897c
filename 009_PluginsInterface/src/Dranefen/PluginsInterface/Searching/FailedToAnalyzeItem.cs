using System;

namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Contains information about a failure of a plugin to analyze a
    /// single item during the search process.
    /// </summary>
    public sealed class FailedToAnalyzeItem
    {
        Exception _exception;
        ExaminedFile _filename;
        SearchingPluginBase _sourcePlugin;

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToAnalyzeItem"/> class.
        /// </summary>
        /// <param name="filename">The file that failed to be analyzed.</param>
        /// <param name="sourcePlugin">The plugin that reported the failure.</param>
        /// <param name="exception">The exception that was thrown by the plugin.</param>
        public FailedToAnalyzeItem(ExaminedFile filename, SearchingPluginBase sourcePlugin, Exception exception)
        {
            _filename = filename;
            _sourcePlugin = sourcePlugin;
            _exception = exception;
        }

        /// <summary>
        /// Gets the exception that was thrown by the plugin during the analyzation process.
        /// </summary>
        public Exception FailureException { get { return _exception; } }
        /// <summary>
        /// Gets the file information block that belongs to the file that failed to be analyze.
        /// </summary>
        public ExaminedFile Filename { get { return _filename; } }
        /// <summary>
        /// Gets the plugin that reported the failure.
        /// </summary>
        public SearchingPluginBase SourcePlugin { get { return _sourcePlugin; } }
    }
}
