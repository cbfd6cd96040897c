/*
 * Shows one image at a time from a list of file paths and lets the user step through the list,
 * wrapping at both ends. alr holds the current file, alp its bitmap and alv the thread that loads
 * it. pG6u47L8G must run before each new load, because it stops the old thread and releases the
 * old bitmap. Window settings go to Configuration and come back from it, neighbour and frame
 * thumbnails fill side panels, and delete-style actions raise events whose Handled flag decides
 * whether to reload the file or move on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Global;
using Dranefen.Thumbnails;

namespace Dranefen.ImageViewer;

public sealed partial class ImageViewerForm : SkinnedForm
{
	/// <summary>
	/// Navigation and deletion look up the current file's full path in this list, so entries must
	/// match that path exactly for IndexOf to find them.
	/// </summary>
	public List<string> FilesList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return w5Gh2e9YOV;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			w5Gh2e9YOV = value;
		}
	}

	public Bitmap CurrentImage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return alp;
		}
	}

	public Size WindowSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return IGah8lKI0A;
		}
	}

	public bool ShowImageTracker
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Z86sMQ5M6A.ShowImageTracker;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			Z86sMQ5M6A.ShowImageTracker = value;
		}
	}

	public bool ShowActualSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return alq;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			alq = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadImage(string path)
	{
		// Controls are reset by default; the delete and file-event handlers pass false when they
		// reload the same file.
		LoadImage(path, resetControls: true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadImage(string path, bool resetControls)
	{
		alw = true;
		// The chained assignment disables Dv8sYN5q36 and also passes that false value, with
		// Z86sMQ5M6A, to OBiqVd2bjM.
		OBiqVd2bjM(Z86sMQ5M6A, Dv8sYN5q36.Enabled = false);
		pG6u47L8G();
		// alr changes before the thread starts, so navigation already uses the new file while it
		// is still loading.
		alr = new FileInfo(path);
		Text = string.Format(n.am("VgBpAHMAaQBvAG4AcwAgAHwAIABJAG0AYQBnAGUAIABWAGkAZQB3AGUAcgAgAC0AIAB7ADAAfQA="), gkPqqkjxml(alr));
		F7uhRGeiiy.Text = n.am("");
		// The thread is kept in alv so the next load can abort it; the path and resetControls go
		// to it packed in one WthMArVi62MC8DJgRii.
		alv = new Thread(JN0wmenjp);
		vQWqs3rAfK(alv, new WthMArVi62MC8DJgRii(path, resetControls));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowPreviewImages()
	{
		amr(EIqsraRfS8, true);
		MeIsyt0mkr.Visible = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HidePreviewImages()
	{
		amr(EIqsraRfS8, false);
		MeIsyt0mkr.Visible = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadNextImage()
	{
		LoadImage(w5Gh2e9YOV[GetNextImageIndex()]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadPreviousImage()
	{
		LoadImage(w5Gh2e9YOV[GetPreviousImageIndex()]);
	}

	/// <summary>
	/// Keeps an index valid after a removal. Below the count it is returned unchanged; otherwise an
	/// empty list gives 0 and a non-empty one gives awdqhBDv9b of the list minus one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private int aly(int e)
	{
		if (e >= w5Gh2e9YOV.Count)
		{
			if (w5Gh2e9YOV.Count <= 0)
			{
				return 0;
			}
			return awdqhBDv9b(w5Gh2e9YOV) - 1;
		}
		return e;
	}

	/// <summary>
	/// The last position wraps to 0. A path missing from the list makes IndexOf return -1, so the
	/// result is 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetNextImageIndex()
	{
		if (alr == null)
		{
			return 0;
		}
		int index = w5Gh2e9YOV.IndexOf(alr.FullName);
		if (index == awdqhBDv9b(w5Gh2e9YOV) - 1)
		{
			return 0;
		}
		return index + 1;
	}

	/// <summary>
	/// Index 0 wraps to the end: with 4 files, moving back from the first file gives 3.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetPreviousImageIndex()
	{
		if (alr == null)
		{
			return 0;
		}
		int index = w5Gh2e9YOV.IndexOf((string)amy(alr));
		if (index != 0)
		{
			return index - 1;
		}
		return w5Gh2e9YOV.Count - 1;
	}

	/// <summary>
	/// Applies the saved window settings. The location is also copied into o3FhD4aMaG, which
	/// QloswXNV7 saves instead of the form's live Location.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void N90qgQU5s()
	{
		amr(Dv8sYN5q36, Configuration.ShowControlsPanel);
		amz(this, Configuration.WindowWidth);
		VQ0qtV9BGP(this, lMeqRvNdOk(Configuration));
		Point location = new Point(Configuration.WindowLocationX, Configuration.WindowLocationY);
		OWyq5EYiWd(this, location);
		o3FhD4aMaG = location;
		HrQqunVMZ0(this, Configuration.WindowState);
		base.Height = Configuration.WindowHeight;
		// One configuration value sets both the tracker and the WK4saV7cUS check mark.
		ShowImageTracker = WK4saV7cUS.Checked = ug1qv4d1Gh(Configuration);
		ShowActualSize = Configuration.ShowActualSize;
		vqFsZhmHdS.Checked = W1jq1hRLDS(Configuration);
		if (Configuration.DisplayNextPrevious)
		{
			ShowPreviewImages();
			return;
		}
		HidePreviewImages();
	}

	/// <summary>
	/// Saves the values that N90qgQU5s reads back. Width and height come from WindowSize, not from
	/// the form's current bounds.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void QloswXNV7()
	{
		Configuration.WindowState = base.WindowState;
		Size windowSize = WindowSize;
		Configuration.WindowWidth = windowSize.Width;
		windowSize = WindowSize;
		TDlqUX9IoQ(Configuration, windowSize.Height);
		Configuration.WindowLocationX = o3FhD4aMaG.X;
		ana(Configuration, o3FhD4aMaG.Y);
		anb(Configuration, ShowImageTracker);
		Configuration.ShowActualSize = ShowActualSize;
		h5eqIYjPIo(Configuration, ZsYqYSLOkk(vqFsZhmHdS));
		Configuration.ShowControlsPanel = Dv8sYN5q36.Visible;
	}

	/// <summary>
	/// Each neighbour preview has its own try, so if one thumbnail fails, only that box has its
	/// image cleared.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void KC7hurVHx()
	{
		string nextPath = w5Gh2e9YOV[GetNextImageIndex()];
		string previousPath = w5Gh2e9YOV[GetPreviousImageIndex()];
		try
		{
			MKasPEBKxM.Text = (string)anc(nextPath);
			DDcqO7sSrn(d5JqxX0soT(MKasPEBKxM));
			// The 128x128 thumbnail is read from its cached path. The box gets what uhTqwjSrgB
			// returns, and the bitmap read from the file then goes to ghJq98oZxB.
			Bitmap nextThumbnail = new Bitmap((string)TDQqpWFGaf(ThumbnailsManager.GetThumbnail(nextPath, new Size(128, 128))));
			BXGVBtlukg(MKasPEBKxM, uhTqwjSrgB(nextThumbnail) as Bitmap);
			ghJq98oZxB(nextThumbnail);
		}
		catch
		{
			BXGVBtlukg(MKasPEBKxM, null);
		}
		try
		{
			oZqsK4lMNT.Text = Path.GetFileName(previousPath);
			DDcqO7sSrn(d5JqxX0soT(oZqsK4lMNT));
			Bitmap previousThumbnail = new Bitmap(ThumbnailsManager.GetThumbnail(previousPath, new Size(128, 128)).ThumbnailPath);
			oZqsK4lMNT.Image = uhTqwjSrgB(previousThumbnail) as Bitmap;
			ghJq98oZxB(previousThumbnail);
		}
		catch
		{
			oZqsK4lMNT.Image = null;
		}
	}

	/// <summary>
	/// Both preview images go through Memory.DisposeObject before the boxes are cleared.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FhO0PrqLm()
	{
		Memory.DisposeObject(oZqsK4lMNT.Image);
		oZqsK4lMNT.Image = null;
		GJUVvnbsQy(oZqsK4lMNT, string.Empty);
		Memory.DisposeObject(d5JqxX0soT(MKasPEBKxM));
		BXGVBtlukg(MKasPEBKxM, null);
		MKasPEBKxM.Text = string.Empty;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void alz()
	{
		// Kilobytes = YAvqCk1JmV(alr) / 1024.
		float sizeInKilobytes = YAvqCk1JmV(alr) / 1024f;
		float conversionRate = (float)Dranefen.GUI.UnitsUpDown.GetConvertionRate(Dranefen.GUI.Units.Pixels, MainApplication.Configuration.PrintUnits);
		// Print size is pixels divided by resolution times the rate from pixels to the configured
		// units: 3000 px at 300 gives 10 before the rate is applied.
		SizeF printSize = new SizeF((float)(alp.Width / alp.HorizontalResolution * conversionRate), (float)(alp.Height / jJMqT08bxA(alp) * conversionRate));
		F7uhRGeiiy.Text = string.Format(n.am("ewAwAH0ALAAgAFMAaQB6AGUAOgAgAHsAMQA6ADAALgAwAH0AIABLAEIALAAgAEQAaQBtAGUAbgBzAGkAbwBuAHMAOgAgAHsAMgB9ACAAeAAgAHsAMwB9ACAAcABpAHgAZQBsAHMALAAgAHsANAA6ADAALgAwAH0AIAB4ACAAewA1ADoAMAAuADAAfQAgAHsANgB9AA=="), alr.Name, sizeInKilobytes, IW6q3h7KeA(alp), alp.Height, printSize.Width, printSize.Height, rBUq6DyCCe(MainApplication.Configuration));
	}

	/// <summary>
	/// Builds the frame list. A missing bitmap or a missing dimension list leaves zero frames and a
	/// null dimension.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ama()
	{
		vsKhrvgX2H = 0;
		als = 0;
		if (alp == null || WhVqboyf6X(alp) == null)
		{
			tqOhKGtZi2 = null;
			return;
		}
		tqOhKGtZi2 = new FrameDimension(WhVqboyf6X(alp)[0]);
		vsKhrvgX2H = ((tqOhKGtZi2 != null) ? nNMql9OM48(alp, tqOhKGtZi2) : 0);
		int thumbnailSize = 128;
		if (IW6q3h7KeA(alp) > alp.Height)
		{
			igEqkSSUXs(ylghOJClvr, new Size(thumbnailSize, (int)(H2Jq49j8yf(alp) * ((float)thumbnailSize / (float)alp.Width))));
		}
		else
		{
			// When the image is not wider than it is tall, height is fixed at 128: 600x800 gives
			// (int)(600*0.16)=96, so 96x128.
			ylghOJClvr.ImageSize = new Size((int)(alp.Width * ((float)thumbnailSize / (float)alp.Height)), thumbnailSize);
		}
		// Single-frame images get no frame thumbnails.
		if (vsKhrvgX2H <= 1)
		{
			return;
		}
		for (int frame = 0; frame < vsKhrvgX2H; frame++)
		{
			string fileName = ((ThumbnailData)WLTqWylqIx(alr.FullName, ylghOJClvr.ImageSize, frame)).ThumbnailPath;
			GraphicImage graphicImage = new GraphicImage(ylghOJClvr, fileName);
			// Captions number the frames from 1.
			graphicImage.Caption = global::n.am("") + (frame + 1);
			ylghOJClvr.Images.Add(graphicImage);
			if (frame == 0)
			{
				graphicImage.Select();
			}
		}
	}

	/// <summary>
	/// The idle command is created once, so HlTAukDuEB is subscribed only once; each request calls
	/// Touch again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void amb(int e)
	{
		als = e;
		if ((object)EdnhNve9BQ == null)
		{
			EdnhNve9BQ = new OnIdleCommand(100);
			EdnhNve9BQ.Idle += HlTAukDuEB;
		}
		EdnhNve9BQ.Touch();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void pNr56POEy()
	{
		// An out-of-range frame, or an image with at most one frame, is ignored.
		if (als < 0 || als >= vsKhrvgX2H || vsKhrvgX2H <= 1)
		{
			return;
		}
		BGxqc8266K(alp, tqOhKGtZi2, als);
		QLJq8nc5PQ(Z86sMQ5M6A);
		Zfc1mWKIY();
		GGoqS5GZpm(ylghOJClvr);
		ylghOJClvr.Images[als].Select();
		// igGhgXdmvB is set while b6gsobXXsX is updated, so if that update leads back here, the
		// nested call stops at this check.
		if (igGhgXdmvB)
		{
			return;
		}
		igGhgXdmvB = true;
		// The control shows frames counted from 1.
		lnaVyPECOa(b6gsobXXsX, (decimal)(als + 1));
		igGhgXdmvB = false;
	}

	/// <summary>
	/// Stops the loader, takes the image out of the picture box and only then disposes the bitmap,
	/// so the box never points at a disposed bitmap.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void pG6u47L8G()
	{
		aThvYfllD();
		Z86sMQ5M6A.Image = null;
		amr(pn4sXN6lAu, false);
		HKCqyH1jo9(xeBq2i4S7F(ylghOJClvr), true);
		if (alp != null)
		{
			alp.Dispose();
		}
		alp = null;
	}

	/// <summary>
	/// Does nothing when no loader exists. Otherwise it aborts the thread, passes it to hq8qPwxJVD
	/// and clears alv.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void aThvYfllD()
	{
		if (alv == null)
		{
			return;
		}
		alv.Abort();
		hq8qPwxJVD(alv);
		alv = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Zfc1mWKIY()
	{
		if ((object)Z86sMQ5M6A != null)
		{
			Z86sMQ5M6A.Fit(AdvancedPictureBox.FitTypes.Dimensions, yGlhBYsJxW);
		}
		// KiZhS4grfn is set even when the picture box is null.
		KiZhS4grfn = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void tZbUvdFNZ()
	{
		// The second button (No) is the default, so pressing Enter does not delete.
		if (WGpqrcURT8(string.Format(global::n.am("QQByAGUAIAB5AG8AdQAgAHMAdQByAGUAIAB5AG8AdQAgAHcAYQBuAHQAIAB0AG8AIABkAGUAbABlAHQAZQAgAHsAMAB9AD8A"), alr.Name), global::n.am(""), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, this) != DialogResultType.Yes)
		{
			return;
		}
		pG6u47L8G();
		FileEventArgs fileEventArgs = new FileEventArgs(alr);
		AlaA9230mj(this, fileEventArgs);
		// If no handler marked the event, the same file is reloaded with its controls kept.
		if (!fileEventArgs.Handled)
		{
			LoadImage(alr.FullName, resetControls: false);
			return;
		}
		// The index is taken before removal and then clamped by aly: deleting the first of three
		// files gives 0, which now holds the file after it.
		int index = w5Gh2e9YOV.IndexOf(alr.FullName);
		w5Gh2e9YOV.Remove((string)amy(alr));
		int nextIndex = aly(index);
		// Removing the last file closes the viewer.
		if (w5Gh2e9YOV.Count == 0)
		{
			base.Close();
			return;
		}
		LoadImage(w5Gh2e9YOV[nextIndex]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void uBKmVGbqS()
	{
		rCfqgC9VN8(this, HgeqKmPrme());
		// The event arguments are built from alr before the bitmap is released.
		FileEventArgs fileEventArgs = new FileEventArgs(alr);
		pG6u47L8G();
		IMmAwWHvCC(this, fileEventArgs);
		// If a handler marked the event, the form closes; otherwise the same file is reloaded.
		if (fileEventArgs.Handled)
		{
			base.Close();
			Cursor = (Cursor)VkSAaeEIQh();
			return;
		}
		LoadImage(alr.FullName, resetControls: false);
	}
}
