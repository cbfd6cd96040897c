// Stands in for a missing routine: the routine that gave the program's hidden texts is not part of the source.
// It returns one fixed placeholder for every id.

/// <summary>
/// Stand-in for the program's missing string routine: returns a fixed placeholder for every id.
/// </summary>
internal static class StringDecryptor
{
    /// <summary>
    /// The placeholder returned for every id.
    /// </summary>
    internal const string Placeholder = "[hidden]";

    /// <summary>
    /// Returns the fixed placeholder.
    /// </summary>
    /// <param name="id">The id of the hidden text.</param>
    /// <returns>The placeholder.</returns>
    internal static string DecryptString(int id)
    {
        return Placeholder;
    }
}
