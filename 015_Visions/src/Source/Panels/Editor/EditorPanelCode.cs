/*
 * Part of the editor panel class that wires the panel to its filter and artwork processors,
 * configuration objects and keyboard, and releases its images on unload. InitializeProcessors
 * creates both processors, subscribes the panel to their progress and completion events and to the
 * configuration-saved and parameter-changed events, then copies the saved selection and view
 * settings onto the picture box. Those configuration handlers push later changes back into the
 * processors and controls. Key handlers map shortcuts to editor commands, and the shift key
 * temporarily forces a square selection. UnloadPanel frees the worker, bitmaps and images, then
 * raises CurrentImageChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginServices.Artwork;
using Dranefen.General;
using Dranefen.General.Controls;

namespace Dranefen.Editor
{
	public sealed partial class EditorPanel: Dranefen.General.BaseApplicationPanel
	{
		#region events
		public event System.EventHandler CurrentImageChanged
		{
			// Synchronized add and remove lock on the panel instance, so handlers can subscribe
			// from other threads without losing an update to the blC43ly6qx backing field.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				blC43ly6qx += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				blC43ly6qx -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCurrentImageChanged(object sender, System.EventArgs e)
		{
			// Checked so that raising the event with no subscribers does nothing.
			if (blC43ly6qx != null)
				blC43ly6qx(sender, e);
		}

		public event System.EventHandler ImageUpdated
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				aba += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				aba -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnImageUpdated(object sender, System.EventArgs e)
		{
			if (aba != null)
				aba(sender, e);
		}
		#endregion

		#region properties
		private global::d.CjPgTDcvBBUtPCUDgI CurrentWorker
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Every read runs Z96o82CdA before the field is returned, so callers never see
				// Qbn4J0qTUM without that call having run first.
				Z96o82CdA();
				return Qbn4J0qTUM;
			}
		}
		#endregion

		#region methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFilteringPluginsConfigurationSaved(object sender, System.EventArgs e)
		{
			// Returns early when tIPj7m3jEH reports true for this panel and it is not disposing;
			// otherwise the filtering plugins are reloaded and the panel refreshed.
			if (tIPj7m3jEH(this) && !base.Disposing)
				return;

			SOWhWDeaK();
			vESFvDyt9(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnArtworkPluginsConfigurationSaved(object sender, System.EventArgs e)
		{
			// Same guard as the filtering handler, but here KPev8Rm0L runs before the shared
			// vESFvDyt9(true) refresh.
			if (tIPj7m3jEH(this) && !base.Disposing)
				return;

			KPev8Rm0L();
			vESFvDyt9(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NoOperation()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnConfigurationParameterChanged(object sender, Dranefen.General.ParameterChangedEventArgs e)
		{
			if (tIPj7m3jEH(this))
				return;

			string name = e.Name;
			// A change event with no name cannot match the compared parameter, so it is ignored.
			if (name == null)
				return;

			if (name == n.am(""))
			{
				// Copies the new preview delay into every entry of w2L4CpH4lg. Each value must be
				// a SynchronizedSettingsControl or the cast throws.
				foreach (var pair in w2L4CpH4lg)
				{
					((Dranefen.General.Controls.SynchronizedSettingsControl)pair.Value).SettingsEventDelay = Configuration.FilterPreviewDelay;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFlickrParameterChanged(object sender, Dranefen.General.ParameterChangedEventArgs e)
		{
			// Changes that arrive after the panel is disposed are ignored, because the upload
			// controls no longer exist.
			if (base.IsDisposed)
				return;

			string name = e.Name;
			if ((name != null) && (name == n.am("QwBvAG4AbgBlAGMAdABpAG8AbgAuAEMAdQByAHIAZQBuAHQAVQBzAGUAcgBUAG8AawBlAG4A")))
				EnableUploadCommands();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnApplicationConfigurationSaved(object sender, System.EventArgs e)
		{
			if (!base.IsDisposed)
			{
				// This is the same call AbortAllOperations makes, so running work stops before
				// both processors get their new settings.
				NDQJZCXuR();
				acr(Yhm4DwT1Di, lL1jtHmthg(Dranefen.Global.MainApplication.Configuration));
				HSVjDKhBH0(teB4aOV2nd, Dranefen.Global.MainApplication.Configuration.TotalThreads);
				acb();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void EnableUploadCommands()
		{
			P1dr0qFg7E(SChk5XSMAl, true);
			aar.Enabled = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnKeyDownPreview(System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Holding Shift turns a free selection into a fixed 1:1 one (square) and makes
				// transforms relative. OnKeyUpPreview puts back the saved type and ratio.
				case System.Windows.Forms.Keys.ShiftKey:
					if (Mb5j0hA1h5(K1XIvW3vJa) == Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Free)
					{
						s4fjCXBxMO(K1XIvW3vJa, Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Aspect);
						K1XIvW3vJa.SelectionAspectRatio = 1f;
					}

					K1XIvW3vJa.RelativeSelectionTransform = true;
					break;
			}

			// The editing shortcuts run only while an image is loaded in GoK4wtRJFd. ReleaseImages
			// sets it to null, so after an unload only Ctrl+O still works.
			if (GoK4wtRJFd != null)
			{
				// This switch ignores modifiers, so Ctrl+R or Ctrl+Shift+R also runs the plain R
				// branch before the modifier branches run.
				switch (e.KeyCode)
				{
					case System.Windows.Forms.Keys.E:
						vA2IQ8RG1C.Pushed = true;
						abm();
						break;
					case System.Windows.Forms.Keys.H:
						D29IZ0Nb3t.Pushed = true;
						BvqBcYASFi();
						break;
					case System.Windows.Forms.Keys.R:
						opYI9ASiff.Pushed = true;
						abl();
						break;
				}

				// Requires Control alone. A Ctrl+Shift combination fails this test and is handled
				// only by the block below.
				if (e.Modifiers == System.Windows.Forms.Keys.Control)
				{
					switch (e.KeyCode)
					{
						case System.Windows.Forms.Keys.A:
							K1XIvW3vJa.SelectAll();
							break;
						case System.Windows.Forms.Keys.D:
							K1XIvW3vJa.Deselect();
							break;
						case System.Windows.Forms.Keys.H:
							Z7x4ICkhq3.Checked = !Z7x4ICkhq3.Checked;
							break;
						case System.Windows.Forms.Keys.I:
							K1XIvW3vJa.InvertSelection();
							break;
						case System.Windows.Forms.Keys.P:
							uMkV4r0sH3();
							break;
						case System.Windows.Forms.Keys.R:
							btcBsyX4eJ();
							break;
						case System.Windows.Forms.Keys.S:
							WIXBPmu6VM();
							break;
						case System.Windows.Forms.Keys.T:
							vpUjqbgmWS(K1XIvW3vJa, !K1XIvW3vJa.AllowSelectionTransform);
							break;
						case System.Windows.Forms.Keys.Y:
							N01uFx19B();
							break;
						case System.Windows.Forms.Keys.Z:
							vKjAFcY3R();
							break;
						case System.Windows.Forms.Keys.Add:
						case System.Windows.Forms.Keys.Oemplus:
							// Each press doubles or halves the zoom, for example 1 to 2 to 4, and
							// back down from 2 to 1.
							K1XIvW3vJa.Zoom *= 2f;
							break;
						case System.Windows.Forms.Keys.Subtract:
						case System.Windows.Forms.Keys.OemMinus:
							K1XIvW3vJa.Zoom /= 2f;
							break;
					}
				}

				if (e.Modifiers == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift))
				{
					switch (e.KeyCode)
					{
						case System.Windows.Forms.Keys.S:
							ThSBntOVoo();
							break;
						case System.Windows.Forms.Keys.C:
							if (keIkMYg6sq.Enabled)
							{
								nyaBOX1SXb();
							}
							break;
						case System.Windows.Forms.Keys.R:
							J1oBKSZCSS();
							break;
						case System.Windows.Forms.Keys.T:
							aak.Checked = !aak.Checked;
							break;
					}
				}
			}

			// Runs outside the image check, so the open command is available on an empty panel.
			if ((e.Modifiers == System.Windows.Forms.Keys.Control) && (VJFjSR4FyX(e) == System.Windows.Forms.Keys.O))
			{
				pJpRikBHx();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnKeyUpPreview(System.Windows.Forms.KeyEventArgs e)
		{
			// Runs on every key release, not only Shift, and restores the selection type and
			// aspect ratio that InitializeProcessors stored in rY5KBw5Tv2 and yuPKVwlgFs.
			s4fjCXBxMO(K1XIvW3vJa, rY5KBw5Tv2);
			K1XIvW3vJa.SelectionAspectRatio = yuPKVwlgFs;
			K1XIvW3vJa.RelativeSelectionTransform = false;

			base.OnKeyUpPreview(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void AbortAllOperations()
		{
			NDQJZCXuR();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeProcessors()
		{
			// Must run before any configuration handler fires, because those handlers use
			// Yhm4DwT1Di and teB4aOV2nd without null checks.
			Yhm4DwT1Di = new Dranefen.PluginServices.Filtering.FilterProcessor();
			acr(Yhm4DwT1Di, Dranefen.Global.MainApplication.Configuration.TotalThreads);

			// The history object is created with its capacity taken from MaximumHistoryItems.
			kXx47ElHal = new anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5(Configuration.MaximumHistoryItems);
			drWImdbMeO.SelectedPanel = xC6IUGWoE6;

			Yhm4DwT1Di.FilterStarted += new System.EventHandler(oiDeBf5w8);
			Yhm4DwT1Di.FilterCompleted += new System.EventHandler(QLDCrT9oE);
			Yhm4DwT1Di.FilterProgress += new System.EventHandler<Dranefen.PluginServices.Filtering.ProgressEventArgs>(Kyi0tl25P);
			Yhm4DwT1Di.FilterAborted += new System.EventHandler(abh);
			PWbjNSwUKj(Yhm4DwT1Di, new System.EventHandler(UKUDNsjjA));
			Yhm4DwT1Di.FilterFinalizing += new System.EventHandler(w40bxjIpg);
			Yhm4DwT1Di.Priority = System.Threading.ThreadPriority.Normal;

			teB4aOV2nd = new Dranefen.PluginServices.Artwork.ArtworkProcessor();
			HSVjDKhBH0(teB4aOV2nd, lL1jtHmthg(Dranefen.Global.MainApplication.Configuration));
			teB4aOV2nd.ArtworkStarted += new System.EventHandler(LTZgWa9Zg);
			teB4aOV2nd.ArtworkProgress += new System.EventHandler<Dranefen.PluginServices.Filtering.ProgressEventArgs>(iaLNoN72I);
			pRPjg5LobP(teB4aOV2nd, new System.EventHandler(abi));
			V58jyrMDK9(teB4aOV2nd, new System.EventHandler(f8Xyo0RKa));
			teB4aOV2nd.ArtworkStepStarted += new System.EventHandler<Dranefen.PluginServices.Artwork.ArtworkStepEventArgs>(WKFBBcwd0Y);
			teB4aOV2nd.ArtworkStepProgress += new System.EventHandler<Dranefen.PluginServices.Artwork.ArtworkStepProgressEventArgs>(OnyBGWsaVi);
			teB4aOV2nd.ArtworkStepFinished += new System.EventHandler<Dranefen.PluginServices.Artwork.ArtworkStepEventArgs>(k8iz8a4aL);

			// The panel subscribes to application-wide configuration and plugin-manager events
			// here. Those event sources therefore keep references to this panel until the handlers
			// are removed.
			Dranefen.Global.MainApplication.Configuration.ConfigurationSaved += new System.EventHandler(OnApplicationConfigurationSaved);
			Configuration.ParameterChanged += new System.EventHandler<Dranefen.General.ParameterChangedEventArgs>(OnConfigurationParameterChanged);
			Dranefen.PluginServices.PluginsManager.FilteringPlugins.ConfigurationSaved += new System.EventHandler(OnFilteringPluginsConfigurationSaved);
			Dranefen.PluginServices.PluginsManager.ArtworkPlugins.ConfigurationSaved += new System.EventHandler(OnArtworkPluginsConfigurationSaved);
			Dranefen.Flickr.FlickrPanel.Configuration.ParameterChanged += new System.EventHandler<Dranefen.General.ParameterChangedEventArgs>(OnFlickrParameterChanged);

			// The initial selection type is stored in rY5KBw5Tv2 so that OnKeyUpPreview can
			// restore it after Shift is released.
			Dranefen.GUI.AdvancedPictureBox.SelectionTypes selectionType = go7jzFvoPX(Configuration);
			s4fjCXBxMO(K1XIvW3vJa, selectionType);
			rY5KBw5Tv2 = selectionType;

			// Ratio is width divided by height as floats. For example, 16 and 9 give about 1.78.
			// It is kept in yuPKVwlgFs for the same restore.
			float aspectRatio = (float)Configuration.SelectionAspectWidth / (float)xDwiG55APM(Configuration);
			K1XIvW3vJa.SelectionAspectRatio = aspectRatio;
			yuPKVwlgFs = aspectRatio;

			lyHiV8VBnj(K1XIvW3vJa, new System.Drawing.Size(JvLiB7UrZX(Configuration), Configuration.SelectionFixedHeight));

			// The same value drives the tracker on the picture box and the check state of its menu
			// item, so the two start in agreement.
			bool showImageTracker = Configuration.ShowImageTracker;
			kiOirOmnQO(K1XIvW3vJa, showImageTracker);
			dpYkPD3cJI.Checked = showImageTracker;

			bool panelVisible = acs(Configuration);
			Xg1jB5WHpc(XZm4GJGiw5, panelVisible);
			Z7x4ICkhq3.Checked = panelVisible;

			vpUjqbgmWS(K1XIvW3vJa, Configuration.ShowSelectionBoundingBox);
			qFBiiiSwlo(aak, Configuration.ShowImageTracker);
			Rkdr1Dt0ws(ar8IDABGWk, xonI0H0eP3);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UnloadPanel()
		{
			return UnloadPanel(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UnloadPanel(bool force)
		{
			// When not forced, sGEECA1yA is asked first. A false result leaves everything loaded
			// and reports that the unload did not happen.
			if (!force)
			{
				if (!sGEECA1yA())
				{
					return false;
				}
			}

			if (Qbn4J0qTUM != null)
			{
				Qbn4J0qTUM.tS2dWAGo5();
			}

			if (aat != null)
			{
				aat.Dispose();
				aat = null;
			}

			// The filter bitmap is released before the images. The processor's Bitmap property is
			// not cleared, only handed to VSoikSgxhA.
			ReleaseFilterBitmap();
			ReleaseImages();
			XSZlv2WaZ();
			Q6JdsRDYg();

			FVN4tSr4Av = false;
			ieT4APGZPQ = null;

			ar8IDABGWk.SelectedPanel = xonI0H0eP3;
			// Raised last, so listeners see the panel with its images, worker and flags already
			// cleared.
			OnCurrentImageChanged(this, System.EventArgs.Empty);
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReleaseImages()
		{
			if (anRiMRm9go(K1XIvW3vJa) != null)
			{
				// Disposing under ImageLockObject keeps code that takes the same lock from using
				// the bitmap while it is being freed. Image is cleared after the lock is left.
				lock (K1XIvW3vJa.ImageLockObject)
				{
					K1XIvW3vJa.Image.Dispose();
				}
				K1XIvW3vJa.Image = null;
			}

			if (r5M4XUognC != null)
			{
				r5M4XUognC.Dispose();
				r5M4XUognC = null;
			}

			if (GoK4wtRJFd != null)
			{
				// Both fields are passed to VSoikSgxhA and then nulled, so a second call skips
				// them.
				VSoikSgxhA(GoK4wtRJFd);
				GoK4wtRJFd = null;
			}

			if (hv14fvMgqA != null)
			{
				VSoikSgxhA(hv14fvMgqA);
				hv14fvMgqA = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReleaseFilterBitmap()
		{
			if ((Yhm4DwT1Di != null) && (Yhm4DwT1Di.Bitmap != null))
			{
				VSoikSgxhA(Yhm4DwT1Di.Bitmap);
			}
		}
		#endregion
	}
}
