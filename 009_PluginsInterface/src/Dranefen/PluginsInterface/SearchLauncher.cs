using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

using Dranefen.General;

namespace Dranefen.PluginsInterface.Searching {
    public sealed partial class SearchLauncher {
        /// <summary>Lists all files that may be processed</summary>
        private List<ExaminedFile> sourceFiles;
        /// <summary>Counts the number of files which have already been analyzed. If this attribute is accessed by more than 1 thread instance at the same time, it must be locked explicityly</summary>
        private int processedFiles = 0;
        /// <summary>Lists all files currently matching the criteria</summary>
        private List<ExaminedFile> matchedFiles;
        /// <summary>Lists all files whose analysis failed because of errors raised by plugins. This attribute is supposed to be accessed only if the search is completed or cancelled</summary>
        private List<FailedToAnalyzeItem> failedFiles;
        /// <summary>Stores search plugin's implementations</summary>
        private List<ProviderInstance> providerInstances;
        /// <summary>Contains all parameters used for the search</summary>
        private SearchParameters searchParams;
        /// <summary>List of worker threads. Set to Nothing (null) if no thread is active</summary>
        private WorkerThreadInfo[] workerThreads;

        /// <summary>Gets the list of source files. If you want to access the list externally, never use this attribute, as it's supposed to protected from the access during the search</summary>
        public List<ExaminedFile> SourceFiles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sourceFiles; }
        }

        /// <summary>Gets the list of matching files. If you want to access the list externally, never use this attribute, as it's supposed to protected from the access during the search</summary>
        public List<ExaminedFile> MatchedFiles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return matchedFiles; }
        }

        /// <summary>Gets the list of failed files. If you want to access the list externally, never use this attribute, as it's supposed to protected from the access during the search</summary>
        public List<FailedToAnalyzeItem> FailedFiles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return failedFiles; }
        }

        /// <summary>The number of threads used to process the search</summary>
        private int totalThreads = 1;

        /// <summary>Gets or sets the number of threads used to process the search. This property can be freely set, the search will be cancelled if it's currently running</summary>
        public int TotalThreads {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return totalThreads; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.CancelSearch(true);
                // The value is clamped to 1..32, so 0 or a negative value gives one thread and 100
                // gives 32. Setting it always cancels a running search first.
                this.totalThreads = Math.Min(Math.Max(value, 1), 32);
            }
        }

        /// <summary>Shortcut to get if the source files are loaded and there's at least one of them</summary>
        public bool Loaded {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sourceFiles != null && sourceFiles.Count > 0; }
        }

        /// <summary>Shortcut to return if the launcher is currently running</summary>
        private bool running = false;

        /// <summary>Get a value which indicates whether the launcher is running</summary>
        public bool Running {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return running; }
        }

        /// <summary>
        /// Set only while CancelSearch waits for the workers, and reset before it returns.
        /// </summary>
        private bool abortingSilently;

        /// <summary>Occurs when a file is processed by the worker threads</summary>
        public event EventHandler<SearchProgressEventArgs> FileAnalyzed;

        /// <summary>Occurs when the search begins. Event is serialized</summary>
        public event EventHandler SearchStarted;

        /// <summary>Occurs when the search is completed successfully. This event is serialized</summary>
        public event EventHandler SearchCompleted;

        /// <summary>Occurs when the search is cancelled by user by executing CancelSearch function. This event is serialized</summary>
        public event EventHandler SearchCancelled;

        /// <summary>Occurs when a worker thread finds file which matches all search criteria. This event is serialized</summary>
        public event EventHandler<SearchResultEventArgs> FoundMatch;

        /// <summary>Occurs when an exception occurs within a plugin search. This event is serialized</summary>
        public event EventHandler<FailedSearchEventArgs> FailedToAnalyze;

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~SearchLauncher() {
            CancelSearch(true);
        }

        /// <summary>Opens specified path and loads all files located under it ready for analysis</summary>
        /// <param name="path">The path</param>
        /// <param name="patterns">The patterns to apply on names of files to search, multiple patterns must be separated by "|"</param>
        /// <param name="includeSubFolders">Indicates whether subfolders shall be included in the scan</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFiles(string path, string patterns, bool includeSubFolders) {
            // Empty entries are dropped, so "*.txt||*.doc" gives two patterns.
            this.LoadFiles(path, patterns.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), includeSubFolders);
        }

        /// <summary>Opens specified path and loads all files located under it ready for analysis</summary>
        /// <param name="path">The path</param>
        /// <param name="patterns">The patterns to apply on names of files to search, each item is one pattern</param>
        /// <param name="includeSubFolders">Indicates whether subfolders shall be included in the scan</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFiles(string path, string[] patterns, bool includeSubFolders) {
            // ClearAll cancels any running search before the old list is dropped.
            ClearAll();

            List<string> files;

            files = General.Files.ListFilesRaw(path, patterns, includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

            this.sourceFiles = new List<ExaminedFile>();

            foreach(string i in files) this.sourceFiles.Add(new ExaminedFile(i));
        }

        /// <summary>Opens specified paths and loads all files located under it ready for analysis</summary>
        /// <param name="paths">The paths</param>
        /// <param name="patterns">The patterns to apply on names of files to search, each item is one pattern</param>
        /// <param name="includeSubFolders">Indicates whether subfolders shall be included in the scan</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFiles(string[] paths, string[] patterns, bool includeSubFolders) {
            CancelSearch(true); ClearAll();

            this.sourceFiles = new List<ExaminedFile>();

            foreach(string i in paths) {
                List<string> files;

                // Null or empty paths are skipped instead of being passed to the file listing.
                if(string.IsNullOrEmpty(i))
                    continue;

                files = General.Files.ListFilesRaw(i, patterns, includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

                foreach(string j in files) {
                    this.sourceFiles.Add(new ExaminedFile(j));
                }
            }
        }

        /// <summary>Uses the specified list of file as lookup paths</summary>
        /// <param name="files">The list of files to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFiles(List<string> files) {
            // The lock is reentrant, so CancelSearch and ClearAll can take it again from here.
            lock(this) {
                CancelSearch(true);
                ClearAll();

                this.sourceFiles = new List<ExaminedFile>();

                foreach(string i in files) this.sourceFiles.Add(new ExaminedFile(i));
            }
        }

        /// <summary>Shortcut to BeginSearch(List&lt;ProviderInstance&gt;, SearchParameters) which accepts list of one plugin instance</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginSearch(ProviderInstance providerInstance, SearchParameters searchParams) {
            lock(this) {
                this.providerInstances = new List<ProviderInstance>();
                this.providerInstances.Add(providerInstance);
                BeginSearch(this.providerInstances, searchParams);
            }
        }

        /// <summary>Starts a full search, processes all files with provided list of plugin instances</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginSearch(List<ProviderInstance> providerInstances, SearchParameters searchParams) {
            lock(this) {
                int filesPerThread;

                // Cancelling first makes sure no old worker still reads sourceFiles or the
                // provider list replaced below.
                this.CancelSearch(true);

                this.ClearSearchResults();

                // With no source files, nothing starts: running stays false and SearchStarted is
                // not raised.
                if(this.sourceFiles == null || this.sourceFiles.Count == 0)
                    return;

                // Plugins are consulted in this order, and evaluation stops early, so the order
                // decides which plugins run. The caller's list is sorted in place.
                providerInstances.Sort(new ProviderComparer());

                // running is set and SearchStarted raised under the lock, before any worker
                // exists. Handlers therefore see the start before any progress.
                this.running = true;
                this.OnSearchStarted(EventArgs.Empty);

                this.processedFiles = 0;

                this.workerThreads = new WorkerThreadInfo[this.totalThreads];
                // Assigned after sorting. In the single-plugin overload this is the same list
                // already stored.
                this.providerInstances = providerInstances;
                this.searchParams = searchParams;

                // totalThreads is at least 1, so this never divides by zero.
                filesPerThread = this.sourceFiles.Count / this.totalThreads;

                for(int i = 0; i < this.totalThreads; i++) {
                    // The last thread also takes the remainder. For 10 files and 3 threads the
                    // ranges are [0,3), [3,6) and [6,10). With fewer files than threads,
                    // filesPerThread is 0 and only the last thread gets files.
                    this.workerThreads[i] = new WorkerThreadInfo(new Thread(this.WorkerThread), i*filesPerThread, (i == this.totalThreads - 1) ? this.sourceFiles.Count : (i + 1) * filesPerThread);
                    this.workerThreads[i].Thread.Start(this.workerThreads[i]);
                }
            }
        }

        /// <summary>Cancels the current search by aborting the search threads in order to release file handles which the processed by threads at the moment.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelSearch() {
            CancelSearch(true);
        }

        /// <summary>Cancels the current search. If aggresive is set, the worker threads are aborted, otherwise the method waits until they stop after the file they currently process</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelSearch(bool aggresive) {
            lock(this) {
                if(this.workerThreads != null) {
                    // Workers check this flag before each file and after each plugin call. While
                    // it is set, they skip progress events and EndSearch, so a cancelled search
                    // never also reports completion.
                    this.abortingSilently = true;

                    foreach(WorkerThreadInfo j in this.workerThreads) {
                        // Without aggresive, the join waits for each worker to see
                        // abortingSilently. That happens after the plugin call it is in returns.
                        if(aggresive)
                            j.Thread.Abort();

                        j.Thread.Join();
                    }

                    this.abortingSilently = false;

                    // workerThreads is only nulled below and stays set after a completed search.
                    // This event is therefore raised whenever a search has been started since the
                    // last cancel, even a finished one.
                    this.OnSearchCancelled(EventArgs.Empty);

                    this.running = false;
                }

                this.workerThreads = null;
            }
        }

        /// <summary>Clears all the files that shall be examined for possible matches. This function cancels the search.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll() {
            lock(this) {
                this.CancelSearch(true);

                if(this.sourceFiles != null) {
                    this.sourceFiles.Clear();
                    this.sourceFiles = null;
                }

                this.failedFiles.Clear();

                this.matchedFiles.Clear();
            }
        }

        /// <summary>Clears only the search results, the list of source files remains loaded. This function cancels the search.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSearchResults() {
            lock(this) {
                this.CancelSearch(true);

                this.failedFiles.Clear();

                this.matchedFiles.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WorkerThread(object e) {
            WorkerThreadInfo i = e as WorkerThreadInfo;
            int j = 0;

            for(j = i.StartIndex; j < i.EndIndex; j++) {
                // Checked before each file, so a non-aggresive cancel stops a worker after the
                // file it is on.
                if(this.abortingSilently)
                    break;

                ExaminedFile x = sourceFiles[j];
                int k = -1;

                // An abort lands in the empty ThreadAbortException handler, so it is not recorded
                // as a plugin failure. The runtime raises the abort again after that handler, and
                // the finally block still disposes the file.
                try {
                    bool flag = true;
                    bool stop = false;

                    for(k = 0; k < this.providerInstances.Count & !stop & !this.abortingSilently; k++) {
                        bool result = this.providerInstances[k].Plugin.AnalyzeFile(x, this.searchParams, this.providerInstances[k].Parameters);
                        // With MatchAll, the loop stops at the first plugin returning false.
                        // Otherwise it stops at the first returning true. flag keeps the last
                        // result, so it is the AND or the OR of the plugins called. With no
                        // plugins, every file matches.
                        stop = this.searchParams.MatchAll ^ result;
                        flag = result;
                    }

                    k--;
                    if(flag) {
                        lock(this.matchedFiles) this.matchedFiles.Add(x);
                        this.OnFoundMatch(new SearchResultEventArgs(x));
                    }
                } catch(System.Threading.ThreadAbortException) {
                } catch(System.Exception ex) {
                    // An exception leaves the loop before the increment, so k still indexes the
                    // plugin that threw.
                    lock(this.failedFiles) this.failedFiles.Add(new FailedToAnalyzeItem(x, this.providerInstances[k].Plugin, ex));
                    this.OnFailedToAnalyze(new FailedSearchEventArgs(this.providerInstances[k].Plugin, x, ex));
                } finally {
                    if(!this.abortingSilently) {
                        // Progress, match and failure events are raised on the worker thread that
                        // processed the file, not on the thread that called BeginSearch.
                        this.processedFiles++; this.OnFileAnalyzed(new SearchProgressEventArgs(x, this.processedFiles, this.sourceFiles.Count));
                    }
                    // Every examined file is disposed once its plugins are done, including files
                    // just added to matchedFiles and files hit by an abort.
                    x.Dispose();
                }
            }

            // Each worker that ends normally marks itself finished and calls EndSearch. Only a
            // call that finds every worker finished raises SearchCompleted.
            if(!this.abortingSilently) {
                i.Finish();
                this.EndSearch();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndSearch() {
            bool flag = true;

            // A worker reaches this point while CancelSearch may hold the lock and be joining that
            // same worker. Polling with a 10 ms timeout and giving up once abortingSilently is set
            // keeps the two threads from waiting on each other forever.
            while(!Monitor.TryEnter(this, 10))
                if(this.abortingSilently)
                    return;

            try {
                if(this.workerThreads != null) {
                    // This is an AND over all workers: one unfinished range keeps the search
                    // running.
                    foreach(WorkerThreadInfo i in this.workerThreads)
                        flag = flag && i.Finished;

                    if(flag) {
                        this.OnSearchCompleted(EventArgs.Empty);

                        this.running = false;
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileAnalyzed(SearchProgressEventArgs e) {
            if(this.FileAnalyzed != null)
                this.FileAnalyzed(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchStarted(EventArgs e) {
            if(this.SearchStarted != null)
                this.SearchStarted(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchCompleted(EventArgs e) {
            if(this.SearchCompleted != null)
                this.SearchCompleted(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchCancelled(EventArgs e) {
            if(this.SearchCancelled != null)
                this.SearchCancelled(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFoundMatch(SearchResultEventArgs e) {
            if(this.FoundMatch != null)
                this.FoundMatch(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFailedToAnalyze(FailedSearchEventArgs e) {
            if(this.FailedToAnalyze != null)
                this.FailedToAnalyze(this, e);
        }

        /// <summary>Describes one worker thread and the range of source files it processes</summary>
        private partial class WorkerThreadInfo {
            /// <summary>
            /// Bound to WorkerThread, which receives this object as its start argument.
            /// </summary>
            private Thread thread;
            private bool finished;
            private int startIndex;
            private int endIndex;

            /// <summary>Index after the last file processed by the thread</summary>
            public int EndIndex {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return endIndex; }
            }

            /// <summary>Index of the first file processed by the thread</summary>
            public int StartIndex {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return startIndex; }
            }

            /// <summary>Indicates whether the thread has processed all its files</summary>
            public bool Finished {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return finished; }
            }

            public Thread Thread {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return thread; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Finish() {
                // Set by the worker itself after its last file, just before it calls EndSearch.
                finished = true;
            }
        }
    }
}
