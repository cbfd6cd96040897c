using System.Threading;

namespace Dranefen.GUI
{
	public sealed partial class RootFolderTreeNode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Dranefen.GUI.RootFolderTreeNode"></see> class.
		/// </summary>
		/// <param name="path">Path of the folder.</param>
		/// <param name="patterns">Search patterns of the files.</param>
		/// <param name="loadingPriority">Priority of the thread that loads the sub-directories.</param>
		public RootFolderTreeNode(string path, string[] patterns, ThreadPriority loadingPriority)
			: base(path, patterns)
		{
			this.loadingPriority = loadingPriority;
		}
	}
}
