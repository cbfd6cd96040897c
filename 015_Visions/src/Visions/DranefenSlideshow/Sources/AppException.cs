using System;


/// <summary>
/// Carries a message together with the exception that caused it.
/// </summary>
public sealed class PluginLoadException: MessageEventArgs
{
	private Exception innerException;



	/// <summary>
	/// Gets inner exception if any.
	/// </summary>
	/// <returns>Exception or null.</returns>
	public Exception GetOriginalException()
	{
		return innerException;
	}



	#region Constructor
	/// <summary>
	/// Wrapper class for standard exceptions.
	/// </summary>
	/// <param name="message">Error message.</param>
	/// <param name="innerException">Stored as inner exception.</param>
	public PluginLoadException( string message, Exception innerException ) :
		base( message )
	{
		this.innerException = innerException;
	}
	#endregion
}
