namespace Dranefen.PluginsInterface.Searching
{
	using System;
	
	/// <summary>
	/// Transport arguments for searching failed events
	/// </summary>
	public sealed class FailedFileSearchEventArgs : SearchResultEventArgs {
		
	#region Ubstract variable definitions
			
		/// <summary>
		/// Stays null until a caller assigns SourcePlugin, since nothing in this class sets it, so
		/// handlers may receive null.
		/// </summary>
		private SearchingPluginBase sourcePlugin;
		/// <summary>
		/// Likewise null unless assigned through FailureException.
		/// </summary>
		private Exception failureException;
		
		#endregion Ubstract variable definitions
		
		#region Public methods definitions
			
		/// <summary>
		/// Gets the source plugin that failed
		/// </summary>
		public SearchingPluginBase SourcePlugin { get { return sourcePlugin; } set { sourcePlugin = value; } }
		
		/// <summary>
		/// Gets the failure exception that was thrown in the the source plugin
		/// </summary>
		public Exception FailureException { get { return failureException; } set { failureException = value; } }
		
		#endregion Public methods definitions
		
	}
}
