using System.Globalization;

namespace Dranefen.AutoDesigner
{
	public sealed partial class AutoDesignerConfiguration
	{
		/// <summary>
		/// The names the settings of the template designer are kept under.
		/// </summary>
		public static class Keys
		{
			public const string ShowImageTracker = "ShowImageTracker";
			public const string ShowLayersBounds = "ShowLayersBounds";
			public const string ProcessCacheSize = "ProcessCacheSize";
			public const string FitPreviewToWindow = "FitPreviewToWindow";
			public const string UseScaledPreview = "UseScaledPreview";
			public const string CachingTimeThreshold = "CachingTimeThreshold";
			public const string DetectNewImports = "DetectNewImports";
			public const string DetectNewT3Imports = "DetectNewT3Imports";
		}

		public void SetDetectNewImports(bool value)
		{
			Parameters.SetParameter(Keys.DetectNewImports, value.ToString(CultureInfo.InvariantCulture));
		}

		public void SetDetectNewT3Imports(bool value)
		{
			Parameters.SetParameter(Keys.DetectNewT3Imports, value.ToString(CultureInfo.InvariantCulture));
		}
	}
}
