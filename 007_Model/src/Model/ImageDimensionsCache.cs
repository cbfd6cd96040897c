/*
 * Exposes a primary and a secondary CompareModes value, each paired with an integer weight,
 * through read-only properties; the class itself never assigns these fields.
 */
using Dranefen.PluginsInterface.Searching;

namespace Comparisons
{
    internal class ComparisonRule
    {
        private CompareModes primaryMode;
	    private int primaryWeight;
        private CompareModes secondaryMode;
        private int secondaryWeight;
    
        public int PrimaryWeight => this.primaryWeight;
        public CompareModes PrimaryMode => this.primaryMode;
        public int SecondaryWeight => this.secondaryWeight;
        public CompareModes SecondaryMode => this.secondaryMode;
    }
}
