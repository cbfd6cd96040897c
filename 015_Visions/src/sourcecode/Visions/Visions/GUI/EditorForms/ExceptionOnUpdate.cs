/*
 * Event arguments pairing a photo's details, passed to the base class, with the exception that
 * occurred for that photo.
 */
#region Using directives
using System;
using Dranefen.FlickrServices;
#endregion

public sealed class PhotoDetailsException : PhotoDetailsEventArgs
{
	#region Gateway
	//get the properties from the private fields:
	public Exception GetException ()
	{
		return this.exception;
	}
	#endregion

	#region Cctor
	//only constructor
	public PhotoDetailsException (FullPhotoDetails pd, Exception e) : base (pd)
	{
		this.exception		= e;
	}
	#endregion

	#region Instance fields
	/// <summary>
	/// Set only in the constructor and never changed afterwards; GetException returns it as given,
	/// including null.
	/// </summary>
	private Exception exception;
	#endregion
}
