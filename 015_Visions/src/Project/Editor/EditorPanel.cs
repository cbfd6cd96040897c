namespace Dranefen.Editor
{
	public sealed partial class EditorPanel : Dranefen.General.BaseApplicationPanel
	{
	}
}
