using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General.Tween;
using Dranefen.GUI;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

internal sealed class AutoDesignerProgressDialog : SkinnedForm
{
	private AutoDesignerPluginBase plugin;

	private PagesContainer pagesContainer;

	private PluginParameters pluginParameters;

	private AutoDesignerProcessor processor;

	private List<Page> pendingPages;

	private Dictionary<Page, Bitmap> renderedPages;

	private LayerSurfaceCache cache;

	private IContainer components;

	private Dranefen.GUI.Button cancelButton;

	private Label statusLabel;

	private Dranefen.GUI.ProgressBar layerProgressBar;

	private Dranefen.GUI.ProgressBar pageProgressBar;

	private int processedCount;

	private int totalCount;

	private double previewScale;

	private bool isPreview;

	private bool aborted;

	public AutoDesignerProgressDialog(AutoDesignerPluginBase plugin, PagesContainer pagesContainer, PluginParameters pluginParameters, double previewScale, LayerSurfaceCache cache, bool isPreview)
	{
		this.renderedPages = new Dictionary<Page, Bitmap>();

		this.InitializeComponent();
		this.plugin = plugin;
		this.pagesContainer = pagesContainer;
		this.pluginParameters = pluginParameters;
		this.cache = cache;
		this.previewScale = previewScale;
		this.isPreview = isPreview;
		this.pageProgressBar.Visible = (this.pagesContainer != null && this.pagesContainer.Count > 1);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.previewScale = this.AdjustScale(this.previewScale);
		this.pendingPages = this.GetPagesToProcess();
		bool flag = this.pendingPages.Count > 0;
		if (flag)
		{
			this.StartProcessing();
		}
		else
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}
	}

	private double AdjustScale(double x)
	{
		return x;
	}

	private void StartProcessing()
	{
		this.aborted = false;
		this.processedCount = 0;
		this.totalCount = this.pendingPages.Count;
		this.processor = new AutoDesignerProcessor();
		this.processor.CachingThreshold = AutoDesignerPanel.Options.CachingTimeThreshold;
		this.processor.ProcessStarted += new EventHandler(this.OnProcessStarted);
		this.processor.LayerProcessStarted += new EventHandler<LayerProcessEventArgs>(this.OnLayerProcessStarted);
		this.processor.LayerProcessFinished += new EventHandler<LayerProcessEventArgs>(this.OnLayerProcessFinished);
		this.processor.ProcessFinished += new EventHandler<AutoDesignerProcessEventArgs>(this.OnProcessFinished);
		this.processor.ProcessFailed += new EventHandler<AutoDesignerProcessFailedEventArgs>(this.OnProcessFailed);
		this.processor.RequestLayerFromCache += delegate(object s, CachedLayerEventArgs e)
		{
			bool flag = this.cache != null && this.cache.Contains(e.Layer, this.previewScale);
			if (flag)
			{
				e.CachedResult = this.cache.Get(e.Layer, this.previewScale);
			}
		};
		this.processor.TrySavingLayerToCache += delegate(object s, SaveLayerCacheEventArgs e)
		{
			this.cache.Add(e.Layer, this.previewScale, e.ResultSurface);
			e.Saved = true;
		};
		this.statusLabel.Text = StringDecryptor.DecryptString(-949633293);
		this.layerProgressBar.Value = 0;
		this.pageProgressBar.Value = 0;
		this.ProcessNextPage();
	}

	private void ProcessNextPage()
	{
		this.processor.ProcessPage(this.plugin, this.pendingPages[0], this.pluginParameters, this.previewScale);
	}

	private List<Page> GetPagesToProcess()
	{
		List<Page> list = new List<Page>();
		foreach (Page page in this.pagesContainer)
		{
			bool flag = !(page is CopyPage);
			if (flag)
			{
				list.Add(page);
			}
		}
		return list;
	}

	private void OnProcessFailed(object sender, AutoDesignerProcessFailedEventArgs e)
	{
		bool arg_6F_0 = base.InvokeRequired;
		if (arg_6F_0)
		{
			EventHandler<AutoDesignerProcessFailedEventArgs> method = new EventHandler<AutoDesignerProcessFailedEventArgs>(this.OnProcessFailed);
			object[] value = new object[]
			{
				sender,
				e
			};
			base.BeginInvoke(method, value);
		}
		else
		{
			bool flag2 = this.aborted;
			if (flag2)
			{
				MsgBox.Show(StringDecryptor.DecryptString(-949633303), StringDecryptor.DecryptString(-949633335), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
			}
			else
			{
				string text = string.Format(StringDecryptor.DecryptString(-949633345), e.Exception.Message);
				MsgBox.Show(text, StringDecryptor.DecryptString(-949633400), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
			}
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
	}

	private void OnProcessFinished(object sender, AutoDesignerProcessEventArgs e)
	{
		bool arg_6F_0 = base.InvokeRequired;
		if (arg_6F_0)
		{
			EventHandler<AutoDesignerProcessEventArgs> method = new EventHandler<AutoDesignerProcessEventArgs>(this.OnProcessFinished);
			object[] value = new object[]
			{
				sender,
				e
			};
			base.BeginInvoke(method, value);
		}
		else
		{
			this.processedCount++;
			this.pageProgressBar.Value = (int)((float)this.processedCount / (float)this.totalCount * 100f);
			foreach (KeyValuePair<Page, Bitmap> current in e.Result)
			{
				this.renderedPages.Add(current.Key, current.Value);
				this.pendingPages.Remove(current.Key);
				this.statusLabel.Text = string.Format(StringDecryptor.DecryptString(-949633153), current.Key.Title);
			}
			bool flag2 = this.pendingPages.Count == 0;
			if (flag2)
			{
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
			else
			{
				this.ProcessNextPage();
			}
		}
	}

	private void OnProcessStarted(object sender, EventArgs e)
	{
		bool arg_6F_0 = base.InvokeRequired;
		if (arg_6F_0)
		{
			EventHandler method = new EventHandler(this.OnProcessStarted);
			object[] value = new object[]
			{
				sender,
				e
			};
			base.BeginInvoke(method, value);
		}
		else
		{
			this.statusLabel.Text = StringDecryptor.DecryptString(-949633214);
			this.layerProgressBar.Value = 0;
		}
	}

	private void OnLayerProcessFinished(object sender, LayerProcessEventArgs e)
	{
		bool arg_6F_0 = base.InvokeRequired;
		if (arg_6F_0)
		{
			EventHandler<LayerProcessEventArgs> method = new EventHandler<LayerProcessEventArgs>(this.OnLayerProcessFinished);
			object[] value = new object[]
			{
				sender,
				e
			};
			base.BeginInvoke(method, value);
		}
		else
		{
			this.layerProgressBar.Value = (e.Page.Layers.Count > 1) ? (int)((float)e.Index / (float)(e.Page.Layers.Count - 1) * 100f) : 100;
		}
	}

	private void OnLayerProcessStarted(object sender, LayerProcessEventArgs e)
	{
		bool arg_6F_0 = base.InvokeRequired;
		if (arg_6F_0)
		{
			EventHandler<LayerProcessEventArgs> method = new EventHandler<LayerProcessEventArgs>(this.OnLayerProcessStarted);
			object[] value = new object[]
			{
				sender,
				e
			};
			base.BeginInvoke(method, value);
		}
		else
		{
			this.statusLabel.Text = string.Format(StringDecryptor.DecryptString(-949633241), e.Page.Title);
		}
	}

	public Dictionary<Page, Bitmap> GetRenderedPages()
	{
		return this.renderedPages;
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing && this.components != null;
		if (flag)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.cancelButton = new Dranefen.GUI.Button();
		this.layerProgressBar = new Dranefen.GUI.ProgressBar();
		this.statusLabel = new Label();
		this.pageProgressBar = new Dranefen.GUI.ProgressBar();
		this.ContainerPanel.SuspendLayout();
		base.SuspendLayout();
		this.ContainerPanel.Controls.Add(this.statusLabel);
		this.ContainerPanel.Controls.Add(this.pageProgressBar);
		this.ContainerPanel.Controls.Add(this.layerProgressBar);
		this.ContainerPanel.Controls.Add(this.cancelButton);
		this.ContainerPanel.Size = new Size(352, 76);
		this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Image = null;
		this.cancelButton.Location = new Point(269, 51);
		this.cancelButton.Name = StringDecryptor.DecryptString(-949639364);
		this.cancelButton.Size = new Size(80, 22);
		this.cancelButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		this.cancelButton.TabIndex = 0;
		this.cancelButton.Text = StringDecryptor.DecryptString(-949633276);
		this.cancelButton.TextAlign = ContentAlignment.MiddleCenter;
		this.cancelButton.Click += (EventHandler)((sender, e) =>
		{
			this.aborted = true;
			this.processor.Abort();
			bool flag = this.renderedPages != null;
			if (flag)
			{
				foreach (KeyValuePair<Page, Bitmap> value in this.renderedPages)
				{
					bool flag2 = value.Value != null;
					if (flag2)
					{
						value.Value.Dispose();
					}
				}
				this.renderedPages.Clear();
			}
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		});
		this.layerProgressBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.layerProgressBar.Location = new Point(3, 18);
		this.layerProgressBar.Name = StringDecryptor.DecryptString(-949633038);
		this.layerProgressBar.ProgressWrap = TextureWrapMode.Stretch;
		this.layerProgressBar.Pushed = false;
		this.layerProgressBar.Size = new Size(346, 14);
		this.layerProgressBar.TabIndex = 1;
		this.layerProgressBar.TabStop = false;
		this.layerProgressBar.Text = StringDecryptor.DecryptString(-949639004);
		this.layerProgressBar.TextAlign = ContentAlignment.MiddleCenter;
		this.layerProgressBar.TweenType = TweenType.BounceOut;
		this.layerProgressBar.Value = 0;
		this.layerProgressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
		this.statusLabel.AutoSize = true;
		this.statusLabel.Location = new Point(2, 3);
		this.statusLabel.Name = StringDecryptor.DecryptString(-949633050);
		this.statusLabel.Size = new Size(61, 13);
		this.statusLabel.TabIndex = 2;
		this.statusLabel.Text = StringDecryptor.DecryptString(-949633066);
		this.pageProgressBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.pageProgressBar.Location = new Point(3, 34);
		this.pageProgressBar.Name = StringDecryptor.DecryptString(-949633077);
		this.pageProgressBar.ProgressWrap = TextureWrapMode.Stretch;
		this.pageProgressBar.Pushed = false;
		this.pageProgressBar.Size = new Size(346, 14);
		this.pageProgressBar.TabIndex = 1;
		this.pageProgressBar.TabStop = false;
		this.pageProgressBar.Text = StringDecryptor.DecryptString(-949639004);
		this.pageProgressBar.TextAlign = ContentAlignment.MiddleCenter;
		this.pageProgressBar.TweenType = TweenType.BounceOut;
		this.pageProgressBar.Value = 0;
		this.pageProgressBar.ValueFormat = StringDecryptor.DecryptString(-949638993);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = this.cancelButton;
		this.CanSize = false;
		base.ClientSize = new Size(362, 108);
		this.Cursor = Cursors.AppStarting;
		this.MaximumSize = new Size(1290, 745);
		base.Name = StringDecryptor.DecryptString(-949633094);
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = StringDecryptor.DecryptString(-949633129);
		this.ContainerPanel.ResumeLayout(false);
		this.ContainerPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
