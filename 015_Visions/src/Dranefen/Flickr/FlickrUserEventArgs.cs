using System;
using System.Security.Cryptography;
using Dranefen.GUI;

namespace Dranefen.Flickr
{
	/// <summary>
	/// Contains event arguments related to
	/// changing current user in the Flickr panel.
	/// </summary>
	public class FlickrUserEventArgs : EventArgs
	{
		/// <summary>
		/// Handlers can only read these values, so they cannot change which user becomes current.
		/// </summary>
		private int userIndex;
		private UserTokenDetails userDetails;

		/// <summary>
		/// Gets details of the new
		/// current user.
		/// </summary>
		public UserTokenDetails UserDetails
		{
			get
			{
				return userDetails;
			}
		}

		/// <summary>
		/// Gets index of the new
		/// current user.
		/// </summary>
		public int UserIndex
		{
			get
			{
				return userIndex;
			}
		}
	}
}
