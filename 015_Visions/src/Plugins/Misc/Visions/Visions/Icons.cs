/*
 * Holds the Flickr panel's static setters, a photo event argument type and a size-bounded cache of
 * rendered layer surfaces. Each FlickrPanel helper takes its target as object and casts it to the
 * control or resource type it expects. It then sets one property, adds one handler or returns one
 * resource or cursor, so an argument of the wrong type fails with InvalidCastException.
 * SurfaceCache keeps two dictionaries under one key built from a layer and a scale: one holds
 * surfaces, the other their byte sizes, and currentSize is the running sum of those sizes. Add,
 * Remove and the MaximumSize setter keep that sum in step, and Trim evicts entries once it passes
 * the limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Visions.Flickr
{
	internal sealed partial class FlickrPanel : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTweenType(object control, global::Dranefen.General.Tween.TweenType value)
		{
			((global::Dranefen.GUI.ProgressBar)control).TweenType = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object control, int value)
		{
			((global::Dranefen.GUI.ProgressBar)control).Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImageAlignment(object control, StringAlignment value)
		{
			((global::Dranefen.GUI.Button)control).ImageAlignment = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemsSizeMode(object control, global::Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes value)
		{
			((global::Dranefen.GUI.TabbedPanelsHost)control).ItemsSizeMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPadding(object control, Padding value)
		{
			((Control)control).Padding = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScroll(object control, bool value)
		{
			((ScrollableControl)control).AutoScroll = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object resourceManager, object name)
		{
			// The name is cast to string before the lookup; ResourceManager.GetObject returns null
			// when no resource has that name.
			return ((global::System.Resources.ResourceManager)resourceManager).GetObject((string)name);
		}

		/// <summary>
		/// The image is cast to Image before Fp6EuDJeB is called, so a non-Image argument throws
		/// before the control is touched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImage(object control, object image)
		{
			((global::njoUtDBF8WaCOvgwY66.kKLkEhBUNnirBpwsEfO)control).Fp6EuDJeB((global::System.Drawing.Image)image);
		}

		/// <summary>
		/// The handler must already be of the control's own delegate type; each call subscribes it
		/// again, so adding it twice makes it run twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddItemHandler(object control, object handler)
		{
			((global::njoUtDBF8WaCOvgwY66.kKLkEhBUNnirBpwsEfO)control).mx0Dmi3i7 += (global::njoUtDBF8WaCOvgwY66.kKLkEhBUNnirBpwsEfO.e5gAIlBqIWDsdII4RUM)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMinimumSize(object control, Size value)
		{
			((Control)control).MinimumSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSizeMode(object control, global::Dranefen.Flickr.SizeModes value)
		{
			((global::njoUtDBF8WaCOvgwY66.kKLkEhBUNnirBpwsEfO)control).W7kG4OyPd(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTag(object control, object value)
		{
			((Control)control).Tag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppStartingCursor()
		{
			return Cursors.AppStarting;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextAlign(object control, ContentAlignment value)
		{
			((Label)control).TextAlign = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object control, Color value)
		{
			((Control)control).BackColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageResource1()
		{
			return global::Dranefen.Flickr.Properties.Resources.kyjCOYX83();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShadowEnabled(object control, global::Dranefen.GUI.ExpandedBoolean value)
		{
			((global::Dranefen.GUI.BaseControl)control).ShadowEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMouseWheelOn(object control, bool value)
		{
			((global::Dranefen.GUI.ControlsList)control).MouseWheelOn = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color ColorFromRgb(int red, int green, int blue)
		{
			// Alpha is fixed at 255; a component outside 0 to 255 makes Color.FromArgb throw
			// ArgumentException.
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Uses +=, so the same handler added twice runs twice per click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMargin(object control, Padding value)
		{
			((Control)control).Margin = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageResource2()
		{
			return global::Dranefen.Flickr.Properties.Resources.ajo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoSize(object control, bool value)
		{
			((Control)control).AutoSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNearColor(object control, Color value)
		{
			((global::Dranefen.GUI.Separator)control).NearColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageResource3()
		{
			return global::Dranefen.Flickr.Properties.Resources.HKoSeQg2i();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageResource4()
		{
			return global::Dranefen.Flickr.Properties.Resources.JtIfgPdf4();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureHorizontalAlignment(object control, global::Dranefen.Thumbnails.HorizontalAlignmentTypes value)
		{
			((global::Dranefen.GUI.PictureBox)control).PictureHorizontalAlignment = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSeparatorHeight(object control, int value)
		{
			((global::Dranefen.GUI.PictureBox)control).SeparatorHeight = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextTrimming(object control, StringTrimming value)
		{
			((global::Dranefen.GUI.BaseControl)control).TextTrimming = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHandCursor()
		{
			return Cursors.Hand;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureVerticalAlignment(object control, global::Dranefen.Thumbnails.VerticalAlignmentTypes value)
		{
			((global::Dranefen.GUI.PictureBox)control).PictureVerticalAlignment = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextBoxSize(object control, Size value)
		{
			((global::Dranefen.GUI.PictureBox)control).TextBoxSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleDimensions(object control, SizeF value)
		{
			((ContainerControl)control).AutoScaleDimensions = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSize(object control, Size value)
		{
			((Control)control).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
namespace Visions.Flickr
{
	/// <summary>
	/// Event data giving handlers the text, the Flickr photo details and the mouse state, exposed
	/// only through read-only getters.
	/// </summary>
	internal sealed class PhotoEventArgs : EventArgs
	{
		private string text;

		private global::Dranefen.FlickrServices.FullPhotoDetails photo;

		private MouseEventArgs mouseArgs;

		static PhotoEventArgs()
		{
		}

		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
		}

		public global::Dranefen.FlickrServices.FullPhotoDetails Photo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return photo;
			}
		}

		public MouseEventArgs MouseArgs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mouseArgs;
			}
		}
	}
}
namespace Visions.Rendering
{
	/// <summary>
	/// Byte-bounded store of rendered surfaces per layer and scale; eviction cascades through each
	/// layer's DependentBy chain.
	/// </summary>
	internal sealed class SurfaceCache
	{
		/// <summary>
		/// Guards Contains, Add, Remove, Get and Trim. Monitor is reentrant, so Trim and Remove can
		/// call Remove while already holding it.
		/// </summary>
		private object syncRoot;

		/// <summary>
		/// Sum of the values in sizes, in bytes as measured by GetBitmapSize.
		/// </summary>
		private long currentSize;

		/// <summary>
		/// At zero or below Trim never evicts; Add only stores a surface smaller than this, so at
		/// zero nothing is stored.
		/// </summary>
		private long maximumSize;

		private global::System.Collections.Generic.Dictionary<global::g.oPJ7j6w9Rhh1H2D85G, global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface> surfaces;

		/// <summary>
		/// Shares its keys with surfaces; Add and Remove change both dictionaries together so
		/// currentSize can be corrected by the recorded size.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<global::g.oPJ7j6w9Rhh1H2D85G, long> sizes;

		static SurfaceCache()
		{
		}

		public long CurrentSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return currentSize;
			}
		}

		public long MaximumSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maximumSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				maximumSize = value;
				// Lowering the limit evicts entries at once rather than waiting for the next Add.
				Trim();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			foreach (global::System.Collections.Generic.KeyValuePair<global::g.oPJ7j6w9Rhh1H2D85G, global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface> pair in surfaces)
			{
				// Each stored image is disposed before the dictionaries are emptied, so surfaces
				// handed out earlier by Get are no longer usable.
				if (pair.Value != null && GetSurface(pair.Value) != null)
				{
					((global::System.Drawing.Image)GetSurface(pair.Value)).Dispose();
				}
			}
			currentSize = 0L;
			ClearSizes(sizes);
			ClearSurfaces(surfaces);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(global::Dranefen.PluginsInterface.AutoDesigner.Layer layer, double scale)
		{
			object lockObject;
			Monitor.Enter(lockObject = syncRoot);
			try
			{
				return surfaces.ContainsKey(new global::g.oPJ7j6w9Rhh1H2D85G(layer, scale));
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(global::Dranefen.PluginsInterface.AutoDesigner.Layer layer, double scale, global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface surface)
		{
			object lockObject;
			Monitor.Enter(lockObject = syncRoot);
			try
			{
				global::g.oPJ7j6w9Rhh1H2D85G key = new global::g.oPJ7j6w9Rhh1H2D85G(layer, scale);
				// A duplicate key or a null surface is ignored; the existing entry is kept and not
				// replaced.
				if (!surfaces.ContainsKey(key) && surface != null)
				{
					long size = GetBitmapSize(surface.Surface);
					// The size must be strictly below the limit: with a limit of 1000 bytes, a
					// 1000-byte bitmap is never stored.
					if (size < maximumSize)
					{
						surfaces.Add(key, surface);
						sizes.Add(key, size);
						currentSize += size;
					}
				}
				// Runs even when nothing was added, so a limit lowered elsewhere is still enforced
				// here.
				Trim();
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(global::Dranefen.PluginsInterface.AutoDesigner.Layer layer, double scale)
		{
			object lockObject;
			Monitor.Enter(lockObject = syncRoot);
			try
			{
				global::g.oPJ7j6w9Rhh1H2D85G key = new global::g.oPJ7j6w9Rhh1H2D85G(layer, scale);
				if (surfaces.ContainsKey(key))
				{
					DisposeImage(GetSurface(surfaces[key]));
					surfaces.Remove(key);
					// Subtracts the size recorded at Add time instead of measuring the disposed
					// bitmap again.
					currentSize -= sizes[key];
					sizes.Remove(key);
				}
				// Dependent layers are removed at the same scale whether or not this layer itself
				// was cached, so one call can clear a whole chain.
				foreach (global::Dranefen.PluginsInterface.AutoDesigner.Layer dependent in layer.DependentBy)
				{
					Remove(dependent, scale);
				}
			}
			finally
			{
				ExitLock(lockObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface Get(global::Dranefen.PluginsInterface.AutoDesigner.Layer layer, double scale)
		{
			object lockObject;
			EnterLock(lockObject = syncRoot);
			try
			{
				// Throws KeyNotFoundException when no entry exists for this layer and scale;
				// Contains can be checked first.
				return surfaces[new global::g.oPJ7j6w9Rhh1H2D85G(layer, scale)];
			}
			finally
			{
				ExitLock(lockObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Trim()
		{
			object lockObject;
			Monitor.Enter(lockObject = syncRoot);
			try
			{
				// Nothing happens unless a positive limit exists and the sum is over it.
				if (maximumSize > 0L && currentSize > maximumSize)
				{
					global::System.Collections.Generic.List<global::g.oPJ7j6w9Rhh1H2D85G> keys = new global::System.Collections.Generic.List<global::g.oPJ7j6w9Rhh1H2D85G>();
					// Keys are picked in dictionary enumeration order until the remainder falls
					// under the limit. Example: 100 bytes held, limit 60, sizes 30, 20, 25 in
					// order: remaining goes 70, then 50, so two keys are picked.
					long remaining = currentSize;
					foreach (global::System.Collections.Generic.KeyValuePair<global::g.oPJ7j6w9Rhh1H2D85G, global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface> pair in surfaces)
					{
						keys.Add(pair.Key);
						remaining -= sizes[pair.Key];
						if (remaining < maximumSize)
						{
							break;
						}
					}
					// Keys are collected first because removing while enumerating surfaces would
					// break the enumerator. A key already evicted as a dependent is skipped by
					// Remove's ContainsKey check.
					foreach (global::g.oPJ7j6w9Rhh1H2D85G key in keys)
					{
						// The layer and scale read back from the key are passed to Remove, so
						// dependents of each evicted layer are evicted too.
						Remove((global::Dranefen.PluginsInterface.AutoDesigner.Layer)GetLayer(key), key.yqH0tDpnS());
					}
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private long GetBitmapSize(global::System.Drawing.Bitmap bitmap)
		{
			// A surface with no bitmap counts as zero bytes.
			if (bitmap == null)
			{
				return 0L;
			}
			// The bits are locked read-only only to read Stride, the padded row width in bytes.
			global::System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, bitmap.PixelFormat);
			// Stride is negative for bottom-up bitmaps, hence Math.Abs; the long cast avoids int
			// overflow. Example: 101 pixels at 24 bits is 303 bytes padded to 304, times 50 rows
			// gives 15200.
			long size = (long)Math.Abs(bitmapData.Stride) * bitmap.Height;
			bitmap.UnlockBits(bitmapData);
			return size;
		}

		public float UsagePercent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// With 250 bytes held and a limit of 1000, this gives 25.
				return (float)currentSize / (float)maximumSize * 100f;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSurface(object targetSurface)
		{
			return ((global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface)targetSurface).Surface;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearSizes(object dictionary)
		{
			((global::System.Collections.Generic.Dictionary<global::g.oPJ7j6w9Rhh1H2D85G, long>)dictionary).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearSurfaces(object dictionary)
		{
			((global::System.Collections.Generic.Dictionary<global::g.oPJ7j6w9Rhh1H2D85G, global::Dranefen.PluginsInterface.AutoDesigner.TargetSurface>)dictionary).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeImage(object image)
		{
			if (image != null) ((global::System.Drawing.Image)image).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitLock(object lockObject)
		{
			Monitor.Exit(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterLock(object lockObject)
		{
			Monitor.Enter(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLayer(object key)
		{
			return ((global::g.oPJ7j6w9Rhh1H2D85G)key).oroLoMpSN();
		}
	}
}
