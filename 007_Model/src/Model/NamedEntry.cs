/*
 * Plugin parameters type carrying a name, sort criteria and a timestamped record as read-only
 * properties; nothing in the class assigns these fields.
 */
using Dranefen.PluginsInterface;
using Records;
using SortOrdering;

namespace Entries
{
    internal sealed class NamedEntry : PluginParameters
    {
        private string name;
        private SortCriteria sortCriteria;
        private TimestampedRecord record;

        public string Name => this.name;
        public SortCriteria SortCriteria => this.sortCriteria;
        public TimestampedRecord Record => this.record;
    }
}
