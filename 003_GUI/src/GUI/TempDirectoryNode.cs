using Dranefen.General;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Used to represent in TreeView directory node when it's loaing up data.
	/// </summary>
	sealed public class TempDirectoryNode :TreeNode
	{
		/// <summary>
		/// Initializes new instance of TempDirectoryNode class
		/// </summary>
		public TempDirectoryNode()
		{
		}
	}
}
