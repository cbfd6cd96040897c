/*
 * Holds one process-wide static table mapping string names to integer indexes.
 */
using Dranefen.Showroom.Albums;

internal sealed class SharedLookup {
 /// <summary>
 /// Starts null, so assign a dictionary before any lookup reads it.
 /// </summary>
 internal static System.Collections.Generic.Dictionary<string, int> indexByName;
}
