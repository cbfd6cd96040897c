/*
 * Pairs a long sort key with a CompareModes value; both are exposed read-only and never assigned
 * inside the class.
 */
namespace SortOrdering
{
    internal sealed class SortCriteria
    {
        private long sortKey;
        private Dranefen.PluginsInterface.Searching.CompareModes compareMode;

        public Dranefen.PluginsInterface.Searching.CompareModes CompareMode => this.compareMode;
        public long SortKey => this.sortKey;
    }
}
