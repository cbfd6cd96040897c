/*
 * Runs the editor panel's plugin workflow and its undo and redo history. OnApplyClick turns the
 * current selection into image-space rectangles through GetFilterImageRegions and hands them to a
 * filter or artwork dialog; on OK the dialog's bitmap lands in r5M4XUognC. ProcessingStarting
 * passes the history object kXx47ElHal, the old image and the scans to U3viWQ9jmC, disposes the
 * old image and makes r5M4XUognC the current image GoK4wtRJFd. Undo restores from kXx47ElHal, and
 * CheckAppearance then syncs the undo and redo buttons, menu items and tooltips to it.
 * ClosePluginPanel clears the active plugin fields and refreshes the host's detail text;
 * ClearHistory and FlushHistory tear down or flush the history.
 */
namespace Dranefen.Editor
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using General;
    using General.Imaging;
    using GUI;
    using GUI.Components;
    using PluginsInterface;
    using PluginsInterface.Artwork;
    using PluginsInterface.Filtering;
    using PluginServices;
    using PluginServices.Artwork;
    using PluginServices.Filtering;

    /// <summary>
    /// Implements an <see cref="IApplicationPanel"/> that acts as a basic image editor.
    /// </summary>
    /// <version major="1" minor="3" revision="0" />
    public sealed partial class EditorPanel
          : BaseApplicationPanel
    {
        #region Methods

        #region GetFilterImageRegions Method
        
        /// <summary>
        /// Calculates the bounds of the selected regions.
        /// </summary>
        /// <returns><b>Image</b> form of the currently selected regions.</returns>
        /// <remarks>This method transforms all selected region into rectangles
        /// in the dimensions of the current image.</remarks>
        /// <version major="1" minor="1" revision="0" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle[] GetFilterImageRegions()
        {
            // Image-sized rectangle at the origin, sized by HxPi8I0f97 of the current image; each
            // selection scan is clipped against it below.
            Rectangle bounds = new Rectangle(Point.Empty, HxPi8I0f97(GoK4wtRJFd));
            // The selection is scaled by aau and KcE4PyCJc7 and then split into scan rectangles;
            // the new Matrix is the identity, so no further transform is applied.
            RectangleF[] regions = K1XIvW3vJa.GetScaledSelection(
                  (float) aau, 
                  (float) KcE4PyCJc7).GetRegionScans(new Matrix());

            // A null scan array is passed on as null; OnApplyClick forwards it unchanged to the
            // dialogs.
            if (regions != null)
            {
                Rectangle[] theResult = new Rectangle[regions.Length];
               
                for (int i=0; i<regions.Length; i++)
                {
                    // The casts truncate toward zero, so fractional edges are dropped; for example
                    // X 10.7 and Width 5.9 become 10 and 5.
                    theResult[i].X = (int) regions[i].X;
                    theResult[i].Y = (int) regions[i].Y;
                    theResult[i].Width = (int) regions[i].Width;
                    theResult[i].Height = (int) regions[i].Height;

                    // Clips to the image; a scan at (-5, 0, 20, 10) on a 100 by 100 image becomes
                    // (0, 0, 15, 10), and a scan wholly outside becomes Rectangle.Empty.
                    theResult[i].Intersect(bounds);
                    
                }

                return theResult;
            }

            return null;
        }
        
        #endregion

        #endregion

        #region Class Members

        #region Event Handlers

        #region OnApplyClick Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyClick(object sender, System.EventArgs e)
        {
            // The plugin's registry entry is looked up by its type GUID; an unvalidated filter or
            // artwork plugin shows the upgrade dialog and nothing is applied.
            if (((a0u4nZvvCY is FilteringPluginBase) &&
                  !PluginsManager.FilteringPlugins[a0u4nZvvCY.GetType().GUID].Validated) ||
                ((a0u4nZvvCY is ArtworkPluginBase) &&
                  !PluginsManager.ArtworkPlugins[a0u4nZvvCY.GetType().GUID].Validated))
            {
                bool theUpgraded = false;

                Dranefen.Global.MainApplication.ShowUpgradeNowDialog(this,
                  8,
                  ref theUpgraded,
                  true);

                return;
            }

            // With hv14fvMgqA null no dialog is shown; processing starts at once using the title
            // of b3R4elNvdZ and the overload that builds scans from the raw selection.
            if (hv14fvMgqA == null)
            {
                ProcessingStarting(((PluginBase) b3R4elNvdZ).Title);

                return;
            }

            // The scans are computed once so that the dialog and the later ProcessingStarting call
            // work on the same regions.
            Rectangle[] theScans = GetFilterImageRegions();

            // Starts as Cancel, so a plugin that is neither a filter nor artwork falls through to
            // RemoveCurrentPlugin.
            DialogResult theResult = DialogResult.Cancel;

            if (a0u4nZvvCY is FilteringPluginBase)
            {
                ApplyFilterDialog theDialog = new ApplyFilterDialog(
                      FTPx9nRx3(GoK4wtRJFd),
                      a0u4nZvvCY as FilteringPluginBase,
                      aav,
                      theScans);
                
                // The filter dialog is shown through SWqisiML0U with this panel as owner, while
                // the artwork branch calls ShowDialog directly.
                theResult = SWqisiML0U(theDialog, this);

                if (theResult == DialogResult.OK)
                {
                    // The result bitmap is kept in r5M4XUognC; ProcessingStarting makes it the
                    // current image.
                    r5M4XUognC = 
                          (Bitmap) TCHioFKCF6(theDialog);
                }
            }
            else if (a0u4nZvvCY is ArtworkPluginBase)
            {
                ApplyArtworkDialog theDialog = new ApplyArtworkDialog(
                      FTPx9nRx3(GoK4wtRJFd),
                      a0u4nZvvCY as ArtworkPluginBase,
                      aav,
                      theScans);

                theResult = theDialog.ShowDialog(this);

                if (theResult == DialogResult.OK)
                {
                    r5M4XUognC = 
                          (Bitmap) XpSiTbjgEZ(theDialog);
                }
            }

            // Any result other than OK discards the plugin and leaves the image untouched.
            if (theResult != DialogResult.OK)
            {
                RemoveCurrentPlugin();

                return;
            }

            ProcessingStarting(((PluginBase) b3R4elNvdZ).Title, theScans);
        }

        #endregion

        #region OnCancelClick Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            // Cancel stops any running plugin work and closes the plugin panel in one step.
            RemoveCurrentPlugin();
        }
        #endregion

        #region OnPrefsClick Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrefsClick(object sender, System.EventArgs e)
        {
            // ClosePluginPanel sets aax to null, so once the panel has closed these three helpers
            // receive null.
            W6bi1yLU75(aax);
            acx(aax);
            acy(aax, true);
        }
        #endregion

        #region RemoveCurrentPlugin Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveCurrentPlugin()
        {
            // Only work still in the Processing state is stopped: filters through pq6iYA4wkY,
            // artwork through teB4aOV2nd.Abort.
            if (b3R4elNvdZ is FilteringPluginBase)
            {
                if ((Yhm4DwT1Di != null) &&
                      (Yhm4DwT1Di.FilterState == ProcessStates.Processing))
                {
                    pq6iYA4wkY(Yhm4DwT1Di);
                }
            }
            else if (b3R4elNvdZ is ArtworkPluginBase)
            {
                if ((teB4aOV2nd != null) &&
                      (teB4aOV2nd.State == ProcessStates.Processing))
                {
                    teB4aOV2nd.Abort();
                }
            }

            // The cursor is reset before the panel closes, because an aborted run does not reach
            // the cursor restore at the end of ProcessingStarting.
            BNdi2WKq0l(this, Cursors.Default);
            urB7M0VcM();

            ClosePluginPanel();
        }
        
        #endregion

        #region ProcessingStarting Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessingStarting(string current)
        {
            // Unlike GetFilterImageRegions, this uses the raw SelectionRectangles, with no scaling
            // and no clipping to the image.
            RectangleF[] theSelection = K1XIvW3vJa.SelectionRectangles;
            Rectangle[] theScans = new Rectangle[theSelection.Length];

            for (int i=0; i<theSelection.Length; i++)
            {
                // Same truncating casts as GetFilterImageRegions, so fractional coordinates are
                // cut off.
                theScans[i] = new Rectangle((int) theSelection[i].X,
                      (int) theSelection[i].Y,
                      (int) theSelection[i].Width,
                      (int) theSelection[i].Height);
            }

            ProcessingStarting(current, theScans);
        }
        #endregion

        #region ProcessingStarting Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessingStarting(string current, Rectangle[] theScans)
        {
            // The cursor is changed to the value from tREicBa1Xg for the length of the image swap.
            BNdi2WKq0l(this, tREicBa1Xg());

            // Must run before ReleaseImage, because GoK4wtRJFd is still the old, undisposed image
            // at this point.
            U3viWQ9jmC(kXx47ElHal, GoK4wtRJFd, theScans, current);
            ReleaseImage();
            // The new current image is whatever r5M4XUognC holds; the dialog branches of
            // OnApplyClick fill it.
            GoK4wtRJFd = r5M4XUognC;

            /* store the image, so that we do not have to use the editor's
             * computation any further 
             */
            if (VIX4gejKpo)
            {
                // When VIX4gejKpo is set, the new image is also cached in HFjKGcUXRS under the key
                // aay.
                HFjKGcUXRS[aay] = GoK4wtRJFd;
            }

            whALlqbw2(true);

            if (hv14fvMgqA != null)
            {
                // abd is given the new image only when hv14fvMgqA is set.
                abd(GoK4wtRJFd);
            }

            urB7M0VcM();
            vESFvDyt9(true);

            ClosePluginPanel();
            // Runs after the panel closes so the undo and redo controls reflect the history entry
            // just added.
            CheckAppearance();

            oshifU8BK7(K1XIvW3vJa);
            // The cursor set at the start is replaced with the value from RZrrAVMxxF.
            Cursor = (System.Windows.Forms.Cursor) RZrrAVMxxF();
        }
        #endregion

        #region ReleaseImage Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseImage()
        {
            // The image is detached from K1XIvW3vJa first, so K1XIvW3vJa is not left holding a
            // bitmap that is about to be disposed.
            K1XIvW3vJa.Image = null;

            // GoK4wtRJFd must not be null here, because it is disposed without a check.
            GoK4wtRJFd.Dispose();
            GoK4wtRJFd = null;

            FVN4tSr4Av = false;
        }
        #endregion

        #region OnUndoClick Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUndoClick(object sender, System.EventArgs e)
        {
            // The toolbar and menu undo handlers share Undo; both redo handlers call N01uFx19B.
            Undo();
        }
        #endregion

        #region OnRedoClick Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRedoClick(object sender, System.EventArgs e)
        {
            N01uFx19B();
        }
        #endregion

        #region OnUndoMenuClick Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUndoMenuClick(object sender, System.EventArgs e)
        {
            Undo();
        }
        #endregion

        #region OnRedoMenuClick Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRedoMenuClick(object sender, System.EventArgs e)
        {
            N01uFx19B();
        }
        #endregion

        #region CheckAppearance Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckAppearance()
        {
            string redoName;
            string redoDescription;
            string undoName;
            string undoDescription;

            /* First, update the redo controls. */

            if ((kXx47ElHal != null) && kXx47ElHal.KJr3rJWbt())
            {
                // The redo name and the redo description come from different calls: whALlqbw2()
                // and acz(kXx47ElHal).
                redoName = kXx47ElHal.whALlqbw2().FTPx9nRx3;
                redoDescription = global::n.am("UgBlAGQAbwAgAA==") + acz(kXx47ElHal).FTPx9nRx3;

                P1dr0qFg7E(JKBkTrqjKD, true);
                P1dr0qFg7E(y3rkrn39lg, true);
                RSyIF2HYvN.Enabled = true;
            }
            else
            {
                // With no redo step available, the name and the description both get the same
                // value from n.am.
                redoName = redoDescription = global::n.am("");

                ((Control) JKBkTrqjKD).Enabled = false;
                P1dr0qFg7E(y3rkrn39lg, false);
                RSyIF2HYvN.Enabled = false;
            }

            /* Next, update the undo controls. */

            if ((kXx47ElHal != null) && kXx47ElHal.otMTPmPHW())
            {
                undoDescription = global::n.am("VQBuAGQAbwAgAA==") + kXx47ElHal.pJpRikBHx().FTPx9nRx3;
                undoName = kXx47ElHal.pJpRikBHx().FTPx9nRx3;

                ((Control) aah).Enabled = true;
                ((Control) aab).Enabled = true;
                CqII6QRtDp.Enabled = true;
            }
            else
            {
                // With nothing to undo, the name and the description share one fixed string, the
                // same one ClearHistory uses.
                undoName = undoDescription = global::n.am("TgBvACAAVQBuAGQAbwA=");

                P1dr0qFg7E(aah, false);
                P1dr0qFg7E(aab, false);
                CqII6QRtDp.Enabled = false;
            }

            hYskxhymJ6.SetToolTip(aab, undoDescription);
            iecrhADNW7(aab, undoName);
            iecrhADNW7(aah, undoDescription);
            CqII6QRtDp.Text = undoDescription;

            hYskxhymJ6.SetToolTip(y3rkrn39lg, redoDescription);
            ((Control) y3rkrn39lg).Text = redoName;
            ((Control) JKBkTrqjKD).Text = redoDescription;
            QuLrrBSYtT(RSyIF2HYvN, redoDescription);

            // BCeI71vRMt stays enabled while either the redo or the undo menu item is enabled.
            BCeI71vRMt.Enabled = xVminEXQOH(RSyIF2HYvN) || xVminEXQOH(CqII6QRtDp);
            // whALlqbw2 gets true only when a history exists and d33WSfy6B returns false.
            whALlqbw2(kXx47ElHal != null && !kXx47ElHal.d33WSfy6B());
            unX2rN23N();
        }

        #endregion

        #region DisplayHistogram Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayHistogram()
        {
            abd(GoK4wtRJFd);

            urB7M0VcM();
            vESFvDyt9(true);

            CheckAppearance();
            
            if (((Control) mOR4B1EM2i).Visible)
            {
                mOR4B1EM2i.UpdateHistogram(true);
            }
        }
        #endregion

        #region Undo Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Undo()
        {
            // kXx47ElHal must not be null here; otMTPmPHW is the same test CheckAppearance uses to
            // enable undo.
            if (!kXx47ElHal.otMTPmPHW())
            {
                return;
            }

            Cursor = Cursors.WaitCursor;

            // Any filter run that has not stopped is aborted before the image is replaced.
            if ((Yhm4DwT1Di != null) &&
                  (Yhm4DwT1Di.FilterState != ProcessStates.Stopped))
            {
                Yhm4DwT1Di.Abort();
            }

            ClosePluginPanel();

            // The ou tag of the entry to undo picks the target: v0xV3PBgZ restores into the bitmap
            // from GAgIOFyPVV().EW1rMu6B52, after which T5ftMc7e5 is called.
            if (kXx47ElHal.pJpRikBHx().ou == oEeLxfOWlVarwCPq6o.v.v0xV3PBgZ)
            {
                Bitmap theImage = GAgIOFyPVV().EW1rMu6B52();

                kXx47ElHal.cyFreCNau(ref theImage);

                GAgIOFyPVV().T5ftMc7e5();
            }
            else
            {
                // Passed by ref, so the history may replace the GoK4wtRJFd field itself.
                kXx47ElHal.cyFreCNau(ref GoK4wtRJFd);
            }

            // Refreshes abd, the controls and, if it is visible, the histogram for the restored
            // image.
            DisplayHistogram();

            BNdi2WKq0l(this, Cursors.Default);
        }
        #endregion

        #region OnCancelAllClick Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearHistory()
        {
            if (kXx47ElHal != null)
            {
                // The history is handed to mW6iANWVBd and then set to null, so CheckAppearance
                // afterward treats it as empty.
                mW6iANWVBd(kXx47ElHal);
                kXx47ElHal = null;
            }

            if (aaw != null)
            {
                // Each non-null entry in aaw gets KB7igl87K and is then cleared before the array
                // is dropped.
                for (int i=0; i<aaw.Length; i++)
                {
                    if (aaw[i] != null)
                    {
                        aaw[i].KB7igl87K();
                        aaw[i] = null;
                    }
                }

                aaw = null;
            }

            // Resets the texts to the same values CheckAppearance uses when there is no history.
            string undoDescription = global::n.am("TgBvACAAVQBuAGQAbwA=");
            string redoDescription = global::n.am("");

            hYskxhymJ6.SetToolTip(aab, undoDescription);

            ((Control) aah).Text = undoDescription;
            CqII6QRtDp.Text = undoDescription;

            rdRVyCVsTB(hYskxhymJ6, y3rkrn39lg, redoDescription);
            iecrhADNW7(JKBkTrqjKD, redoDescription);
            QuLrrBSYtT(RSyIF2HYvN, redoDescription);

            // Every undo and redo control is disabled, whatever state it was in before.
            P1dr0qFg7E(JKBkTrqjKD, false);
            ((Control) aah).Enabled = false;
            ((Control) y3rkrn39lg).Enabled = false;
            P1dr0qFg7E(aab, false);

            RSyIF2HYvN.Enabled = false;
            CqII6QRtDp.Enabled = false;
        }
        
        #endregion

        #region FlushHistory Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlushHistory()
        {
            // Unlike ClearHistory, entries are not null-checked here, and both aaw and the history
            // are kept after flushing.
            if (aaw != null)
            {
                for (int i=0; i<aaw.Length; i++)
                {
                    aaw[i].sHBIN9exJ();
                }
            }

            if (kXx47ElHal != null)
            {
                hlgiuYGU4w(kXx47ElHal);
            }
        }

        #endregion

        #region ClosePluginPanel Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClosePluginPanel()
        {
            ((Control) peXkEPV0A2).Visible = false;
            ((Control) peXkEPV0A2).Size = new Size(300, 140);

            Xg1jB5WHpc(gOK4LMCkfj, false);
            Rkdr1Dt0ws(drWImdbMeO, xC6IUGWoE6);

            // Clearing b3R4elNvdZ and aax marks that no plugin is active.
            b3R4elNvdZ = null;
            aax = null;

            // The host details are refreshed only when a host is attached and an image is loaded.
            if ((base.Host != null) && (GoK4wtRJFd != null))
            {
                // The format string takes four arguments: acv of the image, its Height, ada(), and
                // the format title of ieT4APGZPQ.
                string theDetails = string.Format(
                      global::n.am("UwBpAHoAZQA6ACAAewAwAH0AIAB4ACAAewAxAH0AewAyAH0ARgBvAHIAbQBhAHQAOgAgAHsAMwB9AA=="),
                      acv(GoK4wtRJFd),
                      GoK4wtRJFd.Height,
                      ada(),
                      Dranefen.General.Imaging.Extensions.GetSupportedImagesFormatTitle(ieT4APGZPQ));

                ((IApplicationHost) GdOiwxZAxU(this)).UpdateExtraDetails(
                      (string) f7viXfmOmm(global::n.am(""), ieT4APGZPQ),
                      theDetails);
            }
        }

        #endregion

        #endregion

        #endregion
    }

}
