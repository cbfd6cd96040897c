using System;

namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// A search shown as a board: the <see cref="SearchLauncher"/> that runs it and the
    /// adding and removing of handlers of its events.
    /// </summary>
    public sealed class SearchSession
    {
        private SearchLauncher _launcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchSession"/> class.
        /// </summary>
        /// <param name="launcher">The launcher that runs the search.</param>
        public SearchSession(SearchLauncher launcher)
        {
            _launcher = launcher;
        }

        /// <summary>Adds a handler of a file found by the search.</summary>
        public void AddFoundMatchHandler(EventHandler<SearchResultEventArgs> handler) { _launcher.FoundMatch += handler; }

        /// <summary>Removes a handler of a file found by the search.</summary>
        public void RemoveFoundMatchHandler(EventHandler<SearchResultEventArgs> handler) { _launcher.FoundMatch -= handler; }

        /// <summary>Adds a handler of the search's progress.</summary>
        public void AddFileAnalyzedHandler(EventHandler<SearchProgressEventArgs> handler) { _launcher.FileAnalyzed += handler; }

        /// <summary>Removes a handler of the search's progress.</summary>
        public void RemoveFileAnalyzedHandler(EventHandler<SearchProgressEventArgs> handler) { _launcher.FileAnalyzed -= handler; }

        /// <summary>Adds a handler of the search being stopped.</summary>
        public void AddSearchCancelledHandler(EventHandler handler) { _launcher.SearchCancelled += handler; }

        /// <summary>Removes a handler of the search being stopped.</summary>
        public void RemoveSearchCancelledHandler(EventHandler handler) { _launcher.SearchCancelled -= handler; }

        /// <summary>Adds a handler of a plug-in failing on a file.</summary>
        public void AddFailedToAnalyzeHandler(EventHandler<FailedSearchEventArgs> handler) { _launcher.FailedToAnalyze += handler; }

        /// <summary>Removes a handler of a plug-in failing on a file.</summary>
        public void RemoveFailedToAnalyzeHandler(EventHandler<FailedSearchEventArgs> handler) { _launcher.FailedToAnalyze -= handler; }

        /// <summary>Adds a handler of the search completing.</summary>
        public void AddSearchCompletedHandler(EventHandler handler) { _launcher.SearchCompleted += handler; }

        /// <summary>Removes a handler of the search completing.</summary>
        public void RemoveSearchCompletedHandler(EventHandler handler) { _launcher.SearchCompleted -= handler; }

        /// <summary>
        /// Releases the files and results of the search; the search is cancelled.
        /// </summary>
        public void ClearAll()
        {
            _launcher.ClearAll();
        }

        /// <summary>
        /// Stops the search.
        /// </summary>
        /// <param name="aggresive">Abort the worker threads rather than wait for their current file.</param>
        public void CancelSearch(bool aggresive)
        {
            _launcher.CancelSearch(aggresive);
        }

        /// <summary>
        /// Clears the results of the search.
        /// </summary>
        /// <param name="includeSourceFiles">Release the files to search too.</param>
        public void ClearResults(bool includeSourceFiles)
        {
            if (includeSourceFiles)
                _launcher.ClearAll();
            else
                _launcher.ClearSearchResults();
        }
    }
}
