/*
 * Read-only record of a SortOrder source with created and updated timestamps; while unassigned,
 * both DateTime fields hold DateTime.MinValue.
 */
using System;
using Sorting;

namespace Records
{
    internal sealed class TimestampedRecord
    {
        private SortOrder source;
        private DateTime createdAt;
        private DateTime updatedAt;

        public DateTime UpdatedAt => this.updatedAt;
        public DateTime CreatedAt => this.createdAt;
        public SortOrder Source => this.source;
    }
}
