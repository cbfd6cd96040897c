/*
 * Exposes the auto designer's settings as typed properties stored as strings in Parameters:
 * LoadDefaults registers a fallback per key, each getter parses the stored text and each setter
 * writes the value back as text.
 */
using Dranefen.General;
using System.Globalization;

namespace Dranefen.AutoDesigner
{
	public sealed partial class AutoDesignerConfiguration : Configuration
	{
		#region Configuration members

		/// <summary>
		/// The two numeric defaults come from StringDecoder.aj and must parse as long and int, or
		/// the ProcessCacheSize and CachingTimeThreshold getters throw.
		/// </summary>
		public override void LoadDefaults()
		{
			Parameters.SetDefaultParameter(Keys.ShowImageTracker, bool.TrueString);
			Parameters.SetDefaultParameter(Keys.ShowLayersBounds, bool.TrueString);
			Parameters.SetDefaultParameter(Keys.ProcessCacheSize, StringDecoder.aj("MgAwAA=="));
			Parameters.SetDefaultParameter(Keys.FitPreviewToWindow, bool.TrueString);
			Parameters.SetDefaultParameter(Keys.UseScaledPreview, bool.TrueString);
			Parameters.SetDefaultParameter(Keys.CachingTimeThreshold, StringDecoder.aj("MgA1ADAA"));
		}

		/// <summary>
		/// Builds a new panel bound to this configuration on every access rather than reusing one.
		/// </summary>
		public override ConfigurationPanel ConfigurationPanel
		{
			get { return new AutoDesignerConfigurationPanel(this); }
		}

		#endregion

		/// <summary>
		/// Booleans are stored as "True" or "False", which bool.Parse reads back regardless of
		/// case.
		/// </summary>
		public bool ShowImageTracker
		{
			get { return bool.Parse(Parameters.GetParameter(Keys.ShowImageTracker)); }
			set { Parameters.SetParameter(Keys.ShowImageTracker, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public bool FitPreviewToWindow
		{
			get { return bool.Parse(Parameters.GetParameter(Keys.FitPreviewToWindow)); }
			set { Parameters.SetParameter(Keys.FitPreviewToWindow, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public bool ShowLayersBounds
		{
			get { return bool.Parse(Parameters.GetParameter(Keys.ShowLayersBounds)); }
			set { Parameters.SetParameter(Keys.ShowLayersBounds, value.ToString(CultureInfo.InvariantCulture)); }
		}

		/// <summary>
		/// long.Parse throws on a stored string that is non-numeric or beyond the long range.
		/// </summary>
		public long ProcessCacheSize
		{
			get { return long.Parse(Parameters.GetParameter(Keys.ProcessCacheSize)); }
			set { Parameters.SetParameter(Keys.ProcessCacheSize, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public bool UseScaledPreview
		{
			get { return bool.Parse(Parameters.GetParameter(Keys.UseScaledPreview)); }
			set { Parameters.SetParameter(Keys.UseScaledPreview, value.ToString()); }
		}

		public int CachingTimeThreshold
		{
			get { return int.Parse(Parameters.GetParameter(Keys.CachingTimeThreshold)); }
			set { Parameters.SetParameter(Keys.CachingTimeThreshold, value.ToString(CultureInfo.InvariantCulture)); }
		}
	}
}
