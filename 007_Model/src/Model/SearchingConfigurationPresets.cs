/*
 * Declares four sealed SearchingConfiguration subclasses, each in its own namespace, that differ
 * only in name and namespace. Every parameterless constructor passes an empty string to the base
 * constructor and adds nothing.
 */
namespace PrimarySearch
{
    internal sealed class PrimarySearchConfiguration : Dranefen.PluginsInterface.Searching.SearchingConfiguration
    {
        /// <summary>
        /// The constructor takes no arguments, so instances of these four classes can be told apart
        /// only by their type, not by construction data.
        /// </summary>
        public PrimarySearchConfiguration()
            : base("")
        {

        }
    }
}

namespace SecondarySearch
{
    internal sealed class SecondarySearchConfiguration : Dranefen.PluginsInterface.Searching.SearchingConfiguration
    {
        public SecondarySearchConfiguration()
            : base("")
        {

        }
    }
}

namespace TertiarySearch
{
    internal sealed class TertiarySearchConfiguration : Dranefen.PluginsInterface.Searching.SearchingConfiguration
    {
        public TertiarySearchConfiguration()
            : base("")
        {

        }
    }
}

namespace QuaternarySearch
{
    internal sealed class QuaternarySearchConfiguration : Dranefen.PluginsInterface.Searching.SearchingConfiguration
    {
        public QuaternarySearchConfiguration()
            : base("")
        {

        }
    }
}
