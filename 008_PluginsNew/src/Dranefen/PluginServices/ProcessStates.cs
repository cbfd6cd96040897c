namespace Dranefen.PluginServices
{
	/// <summary>
	/// States of a filtering or artwork process.
	/// </summary>
	public enum ProcessStates
	{
		/// <summary>Nothing is being processed.</summary>
		Idle,
		/// <summary>An image is loaded and can be processed.</summary>
		Ready,
		/// <summary>The process is running.</summary>
		Running,
		/// <summary>The process is applying its results.</summary>
		Processing,
		/// <summary>The process is being aborted.</summary>
		Aborting,
		/// <summary>The process was stopped.</summary>
		Stopped
	}
}
