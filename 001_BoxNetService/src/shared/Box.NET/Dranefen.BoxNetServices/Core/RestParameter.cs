namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// A name and value pair sent with a box.net api request.
	/// </summary>
	public sealed class RestParameter
	{
		private string name;
		private string value;

		public RestParameter(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get { return name; }
		}

		public string Value
		{
			get { return value; }
		}
	}
}
