namespace Support
{
	internal sealed class TextValues
	{
		private string _name;
		private string _displayName;

		public string GetDisplayName()
		{
			return _displayName;
		}

		public string GetName()
		{
			return _name;
		}
	}
}
