using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.PluginsInterface;

public sealed partial class BasePreviewPanel : BaseApplicationPanel
{
	private string startupFile;

	/// <summary>
	/// Creates the image editor shown by the given host.
	/// </summary>
	public BasePreviewPanel(IApplicationHost host) : this(host, null)
	{
	}

	/// <summary>
	/// Creates the image editor shown by the given host; the image of the given file is opened once the editor is shown.
	/// </summary>
	public BasePreviewPanel(IApplicationHost host, string file) : base(host)
	{
		InitializeComponent();
		settingsEditors = new Dictionary<Guid, PluginSettingsEditor>();
		// the preview of big images is worked on at the size of the screen
		imageSize = SystemInformation.PrimaryMonitorSize;
		InitializeProcessors();
		startupFile = file;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (!string.IsNullOrEmpty(startupFile))
			BeginInvoke(new MethodInvoker(delegate { OpenFile(startupFile); }));
	}
}
