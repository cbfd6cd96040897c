namespace Dranefen.Plugins.AutoDesigner.Properties
{
	/// <summary>
	/// Texts of the built-in AutoDesigner editors.
	/// </summary>
	internal static class Resources
	{
		internal static string SelectSourcePathForPhoto { get { return "Photo Source Path"; } }
		internal static string BrowseForPhotoText { get { return "Browse for Photos"; } }
		internal static string ClickToSourceHintHorizontally { get { return "Click to Show Manual Photo Source Bounds Dialog"; } }
		internal static string SelectArea { get { return "Manual Photo Source Bounds Dialog"; } }
		internal static string ManuallyDefineSourceAreaOfPhoto { get { return "Manually Define Photo Source Bounds"; } }
		internal static string AutomaticallySourceAreaOfPhotoToFit { get { return "Automatically Define Photo Source Bounds"; } }
		internal static string FlipSourceHorizontally { get { return "Flip Photo Source Horizontally"; } }
		internal static string FlipSourceVertically { get { return "Flip Photo Source Vertically"; } }
	}
}
