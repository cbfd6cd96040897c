using System;

namespace Dranefen.FlickrServices
{
	public sealed partial class User
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="User"/> class.
		/// </summary>
		/// <param name="userName">The name of the user.</param>
		/// <param name="nsid">The NSID of the user.</param>
		public User(string userName, string nsid)
		{
			_username = userName;
			_id = nsid;
		}
		#endregion
	}
}
