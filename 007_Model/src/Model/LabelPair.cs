/*
 * Stores a key string and a value string given at construction without checks, so either may be
 * null.
 */
namespace Labels
{
    internal sealed class LabelPair
    {
        private string key;
        private string value;

        public LabelPair(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string Value => this.value;
        public string Key => this.key;
    }
}
