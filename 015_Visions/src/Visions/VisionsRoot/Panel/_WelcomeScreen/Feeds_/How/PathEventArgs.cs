/*
 * Event data that holds a path, set once and read through GetPath, and a public isChecked flag
 * that handlers may set.
 */
using System;

public sealed class PathEventArgs : EventArgs
{
	#region ** Private Members **

	private string path;
	public bool isChecked;

	#endregion

	#region ** Constructor **

	public PathEventArgs(string newText)
	{
		path = newText;
	}

	#endregion
	#region ** Public Members **

	public string GetPath()
	{
		return path;
	}
	#endregion
}
