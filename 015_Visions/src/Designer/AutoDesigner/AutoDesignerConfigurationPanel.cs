using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.AutoDesigner
{
	/// <summary>
	/// The template designer's page of the preferences: the preview's image tracker, fit and layer bounds, the scaled
	/// preview, and the size and time threshold of the cache of rendered layers.
	/// </summary>
	public sealed class AutoDesignerConfigurationPanel : ConfigurationPanel
	{
		private readonly AutoDesignerConfiguration configuration;
		private readonly CheckBox imageTrackerBox = new CheckBox { Text = "Show the image tracker", AutoSize = true };
		private readonly CheckBox fitBox = new CheckBox { Text = "Fit the page to the window", AutoSize = true };
		private readonly CheckBox boundsBox = new CheckBox { Text = "Show the places of the layers", AutoSize = true };
		private readonly CheckBox scaledBox = new CheckBox { Text = "Render the preview at the size of the screen", AutoSize = true };
		private readonly NumericUpDown cacheSizeBox = new NumericUpDown { Minimum = 1, Maximum = 1000 };
		private readonly NumericUpDown thresholdBox = new NumericUpDown { Minimum = 0, Maximum = 10000 };

		public AutoDesignerConfigurationPanel(AutoDesignerConfiguration configuration)
		{
			this.configuration = configuration;
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown };
			panel.Controls.AddRange(new Control[] { imageTrackerBox, fitBox, boundsBox, scaledBox,
				new Label { Text = "Cache of rendered layers (MB):", AutoSize = true }, cacheSizeBox,
				new Label { Text = "Cache layers that take longer to render than (ms):", AutoSize = true }, thresholdBox });
			Controls.Add(panel);
			UpdateConfigurationPanel();
			imageTrackerBox.CheckedChanged += delegate { configuration.ShowImageTracker = imageTrackerBox.Checked; };
			fitBox.CheckedChanged += delegate { configuration.FitPreviewToWindow = fitBox.Checked; };
			boundsBox.CheckedChanged += delegate { configuration.ShowLayersBounds = boundsBox.Checked; };
			scaledBox.CheckedChanged += delegate { configuration.UseScaledPreview = scaledBox.Checked; };
			cacheSizeBox.ValueChanged += delegate { configuration.ProcessCacheSize = (long)cacheSizeBox.Value; };
			thresholdBox.ValueChanged += delegate { configuration.CachingTimeThreshold = (int)thresholdBox.Value; };
		}

		/// <summary>Shows the settings' current values.</summary>
		public override void UpdateConfigurationPanel()
		{
			imageTrackerBox.Checked = configuration.ShowImageTracker;
			fitBox.Checked = configuration.FitPreviewToWindow;
			boundsBox.Checked = configuration.ShowLayersBounds;
			scaledBox.Checked = configuration.UseScaledPreview;
			cacheSizeBox.Value = System.Math.Min(System.Math.Max(configuration.ProcessCacheSize, 1), 1000);
			thresholdBox.Value = System.Math.Min(System.Math.Max(configuration.CachingTimeThreshold, 0), 10000);
		}
	}
}
