/*
 * A skinned print preview dialog that lays out one image per page and renders pages through a
 * PrintDocument. The option controls (check boxes, unit up-downs and color panels) are read
 * directly while a page is drawn, so most public properties forward to those controls instead of
 * to fields. OnPrintPage handles each printed page. It chooses the page from the current index in
 * single-page mode or from the print index list, gets an image from the ImageRequest handler or
 * from the page itself, and then draws the background, the image, the border and the document
 * name. LoadPageSettings copies the stored layout back into the controls, and BeginUpdatePreview
 * is the common way to ask for a fresh preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using Dranefen.General;
using Dranefen.GUI.Skins;

namespace Dranefen.GUI.Dialogs
{
	public sealed partial class PrintPreviewDialog : SkinnedForm
	{
		private const string BlankText = "";

		#region Private Members
		/// <summary>
		/// Set by MarkUpdatePending and cleared by CompleteUpdate, which can also request a preview
		/// refresh in the same step.
		/// </summary>
		private bool _updatePending;
		/// <summary>
		/// True only between BeginLoadingSettings and EndLoadingSettings, which means only while
		/// LoadPageSettings is writing values into the layout controls.
		/// </summary>
		private bool _loadingSettings;
		/// <summary>
		/// Computed in OnPrintPage as the size from K4W0AfA6fD(image) divided by the image
		/// resolution. For example, 3000 pixels at 300 dpi gives 10 inches.
		/// </summary>
		private SizeF _imageSizeInches;
		/// <summary>
		/// Copied from the PrintPageEventArgs of the most recently rendered page, so it stays empty
		/// until the first page is drawn.
		/// </summary>
		private Rectangle _marginBounds;
		private Rectangle _pageBounds;
		private int _previewUpdateInterval;
		private string _documentName;
		private Font _documentNameFont;
		/// <summary>
		/// Position within _printPageIndices during multi-page output. It advances after every page
		/// and returns to 0 after the last one.
		/// </summary>
		private int _printPageIndex;
		/// <summary>
		/// When true, OnPrintPage renders only _currentPageIndex and always reports that no pages
		/// follow.
		/// </summary>
		private bool _singlePageMode;
		private List<VQk6hH7yKaZbQLexH8> _pages;
		private int _currentPageIndex;
		private OnIdleCommand _previewUpdateCommand;
		private OnIdleCommand _idleCommand;
		private List<int> _pendingPageIndices;
		/// <summary>
		/// Indices into _pages, printed in list order. The count is also the page total passed to
		/// the document name text.
		/// </summary>
		private List<int> _printPageIndices;
		private object _syncRoot;
		private bool _busy;
		private bool _cancelled;
		private bool _finished;
		private System.Threading.Thread _workerThread;
		private Size _selectionPreviewBoxSize;
		/// <summary>
		/// When true, OnPrintPage loads each page image from the page's path and disposes it after
		/// drawing, instead of using the image held by the page.
		/// </summary>
		private bool _loadImagesFromFiles;
		/// <summary>
		/// Tags keyed either by a page's image or by its path. The matching tag is handed to the
		/// ImageRequest handler.
		/// </summary>
		private Dictionary<object, object> _imageTags;
		/// <summary>
		/// Optional callback that OnPrintPage asks for an image first. The page's own image is used
		/// only when the callback supplies none.
		/// </summary>
		private ImageRequestHandler _imageRequest;
		private IContainer components;
		private PrintPreviewControl previewControl;
		private HostedPanel hostedPanel1;
		private HostedPanel hostedPanel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private CheckBox centerOnPageCheckBox;
		private System.Windows.Forms.Label label5;
		private CheckBox stretchCheckBox;
		private UnitsUpDown offsetXUpDown;
		private System.Windows.Forms.Label label6;
		private UnitsUpDown offsetYUpDown;
		private System.Windows.Forms.NumericUpDown widthPercentUpDown;
		private UnitsUpDown imageHeightUpDown;
		private System.Windows.Forms.Label label7;
		private UnitsUpDown imageWidthUpDown;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private CheckBox resizeWithResolutionCheckBox;
		private System.Windows.Forms.ComboBox unitsComboBox;
		private CheckBox showDocumentNameCheckBox;
		private GroupBox optionsGroupBox;
		private CheckBox imageBorderCheckBox;
		private Panel panel1;
		private System.Windows.Forms.Panel imageBorderColorPanel;
		private System.Windows.Forms.Label label10;
		private Panel documentNameColorFrame;
		private System.Windows.Forms.Panel documentNameColorPanel;
		private Panel pageBackgroundColorFrame;
		private System.Windows.Forms.Panel pageBackgroundColorPanel;
		private System.Windows.Forms.Label label11;
		private UnitsUpDown imageBorderWidthUpDown;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private Button button1;
		private System.Windows.Forms.NumericUpDown heightPercentUpDown;
		private System.Windows.Forms.Label label13;
		private CheckBox checkBox1;
		private Button button2;
		private System.Windows.Forms.PictureBox pictureBox;
		private Button button3;
		private Button button4;
		private PanelsHost panelsHost;
		private Button button5;
		private GroupBox pageSetupGroupBox;
		private PrintDocument printDocument;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private GroupBox buttonsGroupBox;
		private Button button6;
		private Button button7;
		private Ad adBanner;
		#endregion

		#region Public Properties
		[DefaultValue("")]
		public string DocumentName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _documentName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Besides storing the name, the setter forwards it to printDocument and picks one
				// of two window captions depending on kJQnlWOts(value). It then requests a preview
				// refresh so the printed name text changes.
				_documentName = value;
				km(printDocument, value);
				if (kJQnlWOts(value))
				{
					Text = c.v("UAByAGkAbgB0AA==");
				}
				else
				{
					Text = c.v("UAByAGkAbgB0ACAALQAgAA==") + value;
				}
				BeginUpdatePreview();
			}
		}

		[DefaultValue(true)]
		public bool ShowOptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return QquzUHl0U(optionsGroupBox);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				optionsGroupBox.Visible = value;
			}
		}

		[DefaultValue(true)]
		public bool ShowDocumentName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showDocumentNameCheckBox.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Mki01OwCgp(showDocumentNameCheckBox, value);
			}
		}

		[DefaultValue(true)]
		public bool ShowImageBorder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Ayb00g3ISX(imageBorderCheckBox);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Mki01OwCgp(imageBorderCheckBox, value);
			}
		}

		[DefaultValue(typeof(Color), "White")]
		public Color PageBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pageBackgroundColorPanel.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pageBackgroundColorPanel.BackColor = value;
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		public Color DocumentNameColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return documentNameColorPanel.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				documentNameColorPanel.BackColor = value;
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		public Color ImageBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageBorderColorPanel.BackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				YmA0OHVH0b(imageBorderColorPanel, value);
			}
		}

		/// <summary>
		/// Held in the up-down's own units. At print time OnPrintPage multiplies it by 50 to get
		/// the pen width.
		/// </summary>
		public double ImageBorderWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageBorderWidthUpDown.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageBorderWidthUpDown.Value = value;
			}
		}

		public Units Units
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Parses the combo box selection back into the enum. The selection must therefore
				// be one of the enum names that FillUnitsList added as strings.
				return (Units)Enum.Parse(typeof(Units), H3V0igBw1q(unitsComboBox).ToString());
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				unitsComboBox.SelectedItem = value.ToString();
			}
		}

		[Browsable(false)]
		public Rectangle MarginBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _marginBounds;
			}
		}

		[Browsable(false)]
		public Rectangle PageBounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pageBounds;
			}
		}

		[DefaultValue(50)]
		public int PreviewUpdateInterval
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _previewUpdateInterval;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The value is stored even before the update command exists, and it is pushed to
				// the command only when one is present.
				_previewUpdateInterval = value;
				if (_previewUpdateCommand != null)
				{
					_previewUpdateCommand.Interval = value;
				}
			}
		}

		public Font DocumentNameFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _documentNameFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_documentNameFont = value;
			}
		}

		[Browsable(false)]
		private int PageCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pages.Count;
			}
		}

		[Browsable(false)]
		public Size SelectionPreviewBoxSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _selectionPreviewBoxSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_selectionPreviewBoxSize = value;
			}
		}

		public PrinterSettings PrinterSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return printDocument.PrinterSettings;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ZRZ04Kxd7W(printDocument, value);
			}
		}

		public PageSettings PageSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the print document's default page settings object directly, so changes
				// made through it affect later printing.
				return printDocument.DefaultPageSettings;
			}
		}
		#endregion

		#region Techniques
		static PrintPreviewDialog()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BeginLoadingSettings()
		{
			_loadingSettings = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndLoadingSettings()
		{
			_loadingSettings = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MarkUpdatePending()
		{
			_updatePending = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CompleteUpdateAndRefresh()
		{
			CompleteUpdate(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CompleteUpdate(bool refresh)
		{
			_updatePending = false;
			if (refresh)
			{
				BeginUpdatePreview();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshPreview(object sender, EventArgs e)
		{
			BeginUpdatePreview();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdatePreview(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadPageSettings()
		{
			BeginLoadingSettings();
			float scaleFactor = 10f;
			decimal percentMaximum;
			// With a scale factor of 10, both percentage up-downs get a maximum of kn(1000), and
			// the image size maximums become ten times the reference sizes.
			heightPercentUpDown.Maximum = percentMaximum = kn(scaleFactor * 100f);
			widthPercentUpDown.Maximum = percentMaximum;
			// The width percentage is anh0wR7FJR over Gp9xKq8Iq times 100. For example, 4 over 8
			// gives 50.
			Nuf0233Vwe(widthPercentUpDown, (decimal)(anh0wR7FJR(X48i7L9IbB()) / X48i7L9IbB().Gp9xKq8Iq() * 100f));
			heightPercentUpDown.Value = (decimal)(X48i7L9IbB().igLwpYtaa() / GS607Pd0UP(X48i7L9IbB()) * 100f);
			imageWidthUpDown.Maximum = X48i7L9IbB().ln() * scaleFactor;
			imageHeightUpDown.Maximum = ko(X48i7L9IbB()) * scaleFactor;
			imageWidthUpDown.Value = anh0wR7FJR(X48i7L9IbB());
			fE70rjl0Oa(imageHeightUpDown, X48i7L9IbB().igLwpYtaa());
			centerOnPageCheckBox.Checked = ZiC05xamjJ(X48i7L9IbB());
			fE70rjl0Oa(offsetXUpDown, X48i7L9IbB().snroOTbZ8());
			offsetYUpDown.Value = X48i7L9IbB().lo();
			Mki01OwCgp(stretchCheckBox, X48i7L9IbB().lq());
			Mki01OwCgp(resizeWithResolutionCheckBox, b3X0tmA0fG(X48i7L9IbB()));
			// The layout controls are enabled last, so their enabled states match the values just
			// loaded.
			pageSetupGroupBox.Enabled = true;
			UpdateLayoutControlsEnabled();
			EndLoadingSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLayoutControlsEnabled()
		{
			bool sizeEnabled;
			// The size and percentage controls, checkBox1 and the stretch box all follow the
			// negation of Ayb00g3ISX(centerOnPageCheckBox). This chained assignment sets them in
			// one step.
			lVP0mX9Q79(imageHeightUpDown, sizeEnabled = widthPercentUpDown.Enabled = heightPercentUpDown.Enabled = checkBox1.Enabled = stretchCheckBox.Enabled = !Ayb00g3ISX(centerOnPageCheckBox));
			imageWidthUpDown.Enabled = sizeEnabled;
			// The offsets can be edited only when centering is off and Ayb00g3ISX(stretchCheckBox)
			// is false, because both of those modes place the image themselves.
			offsetXUpDown.Enabled = offsetYUpDown.Enabled = !centerOnPageCheckBox.Checked && !Ayb00g3ISX(stretchCheckBox);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillUnitsList()
		{
			string[] unitNames = Enum.GetNames(typeof(Units));
			// Starts at index 1, so the first name in the Units enum is never offered in the list.
			for (int index = 1; index < unitNames.Length; index++)
			{
				unitsComboBox.Items.Add(unitNames[index]);
			}
			YgB0Sb8aBl(unitsComboBox, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SyncUnitsSelection(object sender, EventArgs e)
		{
			// The combo box shows a unit only when all five unit up-downs agree. Mixed units leave
			// its text blank.
			if (kq(imageWidthUpDown) == kq(imageHeightUpDown)
				&& imageHeightUpDown.Units == offsetXUpDown.Units
				&& offsetXUpDown.Units == kq(offsetYUpDown)
				&& offsetYUpDown.Units == imageBorderWidthUpDown.Units
				&& imageBorderWidthUpDown.Units == imageWidthUpDown.Units)
			{
				unitsComboBox.SelectedItem = imageWidthUpDown.Units;
				qRI0uaMW6r(unitsComboBox, imageWidthUpDown.Units.ToString());
				return;
			}
			qRI0uaMW6r(unitsComboBox, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsValidPageNumber(int pageNumber)
		{
			// Page numbers are 1-based. With 3 pages, only 1 to 3 pass, and 0 and 4 fail.
			return pageNumber >= 1 && !(pageNumber > PageCount);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			Image sourceImage = null;
			Image image = null;
			ImageRequestEventArgs imageRequestEventArgs = null;
			// With no pages the handler returns without setting HasMorePages, so output ends after
			// this call.
			if (_pages.Count == 0)
			{
				return;
			}
			int pageIndex = _singlePageMode ? _currentPageIndex : _printPageIndices[_printPageIndex];
			VQk6hH7yKaZbQLexH8 page = _pages[pageIndex];
			if (_imageRequest != null)
			{
				object tag = null;
				// The tag is looked up by the page's image when it has one, otherwise by its path.
				// When neither applies, the tag stays null.
				if (kr(page) != null)
				{
					_imageTags.TryGetValue(page.obbpGuLi1(), out tag);
				}
				else if (!kJQnlWOts(page.i4KahVH5y()))
				{
					_imageTags.TryGetValue(RmU0oJouuE(page), out tag);
				}
				imageRequestEventArgs = new ImageRequestEventArgs(tag, ks(page), pageIndex, _singlePageMode);
				_imageRequest(this, imageRequestEventArgs);
				if (imageRequestEventArgs.Image != null)
				{
					image = kt(imageRequestEventArgs);
				}
			}
			// Falls back to the page's own image, loaded from its path when _loadImagesFromFiles
			// is set. That image is then passed through G6KSOPELU.
			if (image == null)
			{
				if (_loadImagesFromFiles)
				{
					sourceImage = new Bitmap(page.i4KahVH5y());
				}
				else
				{
					sourceImage = page.obbpGuLi1();
				}
				image = G6KSOPELU(sourceImage, ks(page));
			}
			if (image == null)
			{
				return;
			}
			_imageSizeInches = new SizeF(K4W0AfA6fD(image).Width / image.HorizontalResolution, K4W0AfA6fD(image).Height / image.VerticalResolution);
			// Pages not yet marked by wW55Lke3K get the measured size and resolution stored. In
			// single-page mode, LoadPageSettings is then passed to JUF0VdVmj5 so the controls show
			// the new values.
			if (!page.wW55Lke3K())
			{
				page.ZWh0cyvlO(_imageSizeInches, image.HorizontalResolution, image.VerticalResolution);
				if (_singlePageMode)
				{
					JUF0VdVmj5(this, new InvokeHandler(LoadPageSettings));
				}
			}
			try
			{
				_pageBounds = e.PageBounds;
				_marginBounds = e.MarginBounds;
				Rectangle imageRectangle = page.eqoVdXfYV() ? e.MarginBounds : YAd0vwdjEb(e);
				// The background is filled only when its color differs from oqi0Ri6HWN() and has a
				// nonzero alpha, so a fully transparent color paints nothing.
				if (O490Zytni2(pageBackgroundColorPanel) != oqi0Ri6HWN())
				{
					Color backColor = pageBackgroundColorPanel.BackColor;
					if (backColor.A > 0)
					{
						d2y0XYZL0a(e).FillRectangle(new SolidBrush(pageBackgroundColorPanel.BackColor), e.PageBounds);
					}
				}
				// Fit mode keeps the aspect ratio by comparing the rectangle's ratio with the
				// image's. Take an 800 by 1000 rectangle and a 1600 by 1000 image. The ratio 0.8
				// is not above 1.6, so the scale of 2 taken from the widths applies, and the image
				// is drawn at 800 by 500 and 250 units down.
				if (page.EZVeRfFKM())
				{
					Size fittedSize = Size.Empty;
					float scaleX = (float)uUb0EM21uG(image) / (float)imageRectangle.Width;
					float scaleY = (float)image.Height / (float)imageRectangle.Height;
					if ((float)imageRectangle.Width / (float)imageRectangle.Height > (float)image.Width / (float)o2g0PRELYo(image))
					{
						fittedSize = new Size((int)Math.Round(image.Width / scaleY), (int)Math.Round(o2g0PRELYo(image) / scaleY));
					}
					else
					{
						fittedSize = new Size((int)Math.Round(image.Width / scaleX), (int)Math.Round(o2g0PRELYo(image) / scaleX));
					}
					int offsetX = (imageRectangle.Width - fittedSize.Width) / 2;
					int offsetY = (imageRectangle.Height - fittedSize.Height) / 2;
					Point point = new Point(offsetX + imageRectangle.Left, offsetY + imageRectangle.Top);
					mdv0hW3WWR(e.Graphics, image, new Rectangle(point, fittedSize));
					// The rectangle is replaced by the drawn area, so the border surrounds the
					// image and not the whole margin.
					imageRectangle = new Rectangle(point, fittedSize);
				}
				else
				{
					// Page sizes in inches are multiplied by 100 to match the hundredths of an
					// inch used by the page bounds.
					SizeF sizeF = new SizeF(anh0wR7FJR(page) * 100f, page.igLwpYtaa() * 100f);
					Size size = sizeF.ToSize();
					// Centering splits the spare space evenly, and otherwise the page offsets (in
					// inches times 100) are added to the rectangle's corner.
					if (kv(X48i7L9IbB()))
					{
						imageRectangle.X += (imageRectangle.Width - size.Width) / 2;
						imageRectangle.Y += (imageRectangle.Height - size.Height) / 2;
					}
					else
					{
						imageRectangle.X += (int)(page.snroOTbZ8() * 100f);
						imageRectangle.Y += (int)(page.lo() * 100f);
					}
					imageRectangle.Width = size.Width;
					imageRectangle.Height = size.Height;
					mdv0hW3WWR(d2y0XYZL0a(e), image, imageRectangle);
				}
				if (imageBorderCheckBox.Checked)
				{
					// The border is drawn only when the scaled pen width is above zero.
					Pen pen = new Pen(O490Zytni2(imageBorderColorPanel), (float)imageBorderWidthUpDown.Value * 50f);
					if (pen.Width > 0f)
					{
						e.Graphics.DrawRectangle(pen, imageRectangle);
					}
				}
				if (showDocumentNameCheckBox.Checked)
				{
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					// The name goes in the band above the margins when that rectangle was used, or
					// otherwise in the top 5 percent of the page area.
					Rectangle layoutRectangle = page.eqoVdXfYV() ? new Rectangle(0, 0, e.PageBounds.Width, ixa0GmRyrE(e).Top) : new Rectangle(0, 0, e.PageBounds.Width, (int)(YAd0vwdjEb(e).Height * 0.05));
					d2y0XYZL0a(e).DrawString(string.Format(c.v(""), DocumentName, _singlePageMode ? (_currentPageIndex + 1) : (_printPageIndex + 1), PEm0Y8Hfp4(_printPageIndices)), _documentNameFont, new SolidBrush(O490Zytni2(documentNameColorPanel)), uSl0CiF4Mp(layoutRectangle), stringFormat);
				}
			}
			catch
			{
				// Any failure while drawing is replaced by a centered message in 20-point type
				// over the whole page, and the page counter still advances afterwards.
				StringFormat stringFormat2 = new StringFormat();
				stringFormat2.Alignment = StringAlignment.Center;
				ACd0I7HD55(stringFormat2, StringAlignment.Center);
				Font font = new Font(xMm0UdDyMb(), 20f);
				e.Graphics.DrawString(c.v("VQBuAGEAYgBsAGUAIAB0AG8AIABwAHIAbwBjAGUAcwBzACAAcAByAGUAdgBpAGUAdwA="), font, new SolidBrush(VAE0aGiXrT()), uSl0CiF4Mp(e.PageBounds), stringFormat2);
				stringFormat2.Dispose();
				Zgt0k66eOX(font);
			}
			_printPageIndex++;
			if (_singlePageMode)
			{
				e.HasMorePages = false;
			}
			else
			{
				// Take 3 print indices. After the first page the index is 1, and 1 is at most 2,
				// so more pages follow. After the third page the index is 3, so output stops and
				// the index resets to 0 for the next run.
				a450d7MUS8(e, _printPageIndex <= _printPageIndices.Count - 1);
				if (!(_printPageIndex <= PEm0Y8Hfp4(_printPageIndices) - 1))
				{
					_printPageIndex = 0;
				}
			}
			// Images loaded from files are owned by this handler, so both the loaded bitmap and
			// the derived image are released after each page.
			if (_loadImagesFromFiles)
			{
				Memory.DisposeObject(sourceImage);
				kw(image);
			}
			// An image supplied by the request handler is disposed here only when the handler set
			// DisposeOnFinish.
			if (_imageRequest != null && imageRequestEventArgs != null && imageRequestEventArgs.DisposeOnFinish)
			{
				Memory.DisposeObject(imageRequestEventArgs.Image);
			}
		}
		#endregion
	}
}
