using System;
using System.Diagnostics.CodeAnalysis;

namespace Dranefen.GUI
{
	/// <summary>
	/// Provides data for an event raised when loading a root folder node fails.
	/// </summary>
	public sealed class RootNodeLoadingFailedEventArgs : EventArgs
	{
		private RootFolderTreeNode root;
		private Exception error;

		public RootNodeLoadingFailedEventArgs(RootFolderTreeNode root, Exception error)
		{
			this.root = root;
			this.error = error;
		}

		/// <summary>
		/// Gets the exception that caused the failure.
		/// </summary>
		/// <value>The exception that caused the failure.</value>
		public Exception Error
		{
			get { return error; }
		}

		/// <summary>
		/// Gets the root node.
		/// </summary>
		public RootFolderTreeNode Root
		{
			get { return root; }
		}
	}
}
