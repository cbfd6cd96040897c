using System.Windows.Forms;

namespace Dranefen.Plugins.AutoDesigner
{
	public partial class PhotoItemEditor
	{
		private void SetToolTip(Control control, string text)
		{
			this.toolTip.SetToolTip(control, text);
		}
	}
}
