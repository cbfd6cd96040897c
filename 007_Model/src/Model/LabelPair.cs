namespace Labels
{
    internal sealed class LabelPair
    {
        private string key;
        private string value;

        public string Value => this.value;
        public string Key => this.key;
    }
}
