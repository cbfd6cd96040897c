using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Showroom
{
	/// <summary>
	///	The Showroom plugin configuration panel 
	/// </summary>
	public partial class ShowroomConfigurationPanel : Dranefen.General.ConfigurationPanel
	{
	}
}
