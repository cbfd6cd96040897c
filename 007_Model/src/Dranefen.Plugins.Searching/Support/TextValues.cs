/*
 * Pairs an internal name with a display name; both are set once in the constructor and read back
 * through getters.
 */
namespace Support
{
	internal sealed class TextValues
	{
		private string _name;
		private string _displayName;

		public TextValues(string name, string displayName)
		{
			_name = name;
			_displayName = displayName;
		}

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
