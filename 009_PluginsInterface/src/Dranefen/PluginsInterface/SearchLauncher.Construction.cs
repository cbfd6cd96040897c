using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Dranefen.PluginsInterface.Searching {
    public sealed partial class SearchLauncher {
        /// <summary>Creates a launcher with no files loaded</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchLauncher() {
            this.matchedFiles = new List<ExaminedFile>();
            this.failedFiles = new List<FailedToAnalyzeItem>();
        }

        private partial class WorkerThreadInfo {
            /// <summary>Creates the description of a worker thread processing the source files from startIndex to endIndex (exclusive)</summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public WorkerThreadInfo(Thread thread, int startIndex, int endIndex) {
                this.thread = thread;
                this.startIndex = startIndex;
                this.endIndex = endIndex;
            }
        }
    }
}
