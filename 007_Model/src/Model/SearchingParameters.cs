/*
 * Bundles a TextValues scope, a LabelPair and a TimeRange into one plugin parameters object, all
 * fixed at construction and exposed read-only.
 */
using Dranefen.PluginsInterface;
using Labels;
using Support;
using Timing;

namespace Parameters
{
    /// <summary>
    /// Parameters of the searching plugin.
    /// </summary>
    internal sealed class SearchParameters : PluginParameters
    {
        private TimeRange timeRange;
        private TextValues scope;
        private LabelPair labels;

        /// <summary>
        /// The argument order (scope, labels, time range) differs from the field order, and no
        /// argument is checked, so nulls are stored as given.
        /// </summary>
        public SearchParameters(TextValues scope, LabelPair labels, TimeRange timeRange)
        {
            this.scope = scope;
            this.labels = labels;
            this.timeRange = timeRange;
        }

        public TextValues Scope => this.scope;
        public TimeRange TimeRange => this.timeRange;
        public LabelPair Labels => this.labels;
    }
}
