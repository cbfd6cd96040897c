using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;

using Dranefen.GUI.Components;
using Dranefen.GUI;
using Dranefen.GUI.Controls;

using Dranefen.Showroom.Properties;

namespace Dranefen.Showroom
{
    public partial class ShowroomEnviroment : System.Windows.Forms.UserControl
	{
	}
}
