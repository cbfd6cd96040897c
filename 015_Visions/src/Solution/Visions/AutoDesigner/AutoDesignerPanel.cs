/*
 * Routes keyboard shortcuts, menu commands, links and buttons to shared private methods, and
 * handles the events of a page process. Process events can arrive off the UI thread, so most
 * handlers re-invoke themselves through Invoke before touching controls. OnProcessStarted clears
 * O8qk0bsHAW, OnLayerProcessFailed stores the failing page and layer, and OnProcessFailed reads
 * both to build its message. OnLayerProcessed sets a percentage on ju6F26eb9v, and
 * OnProcessCompleted swaps in the result image. Cache events and settings changes pass layers,
 * with q7SkMkp0ql, to VbrkaLac4P.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.General;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.AutoDesigner
{
    public partial class AutoDesignerPanel : BaseApplicationPanel
    {
        #region Public Methods

        /// <summary>
        /// Ctrl+O and Ctrl+N are checked before the panel test, so they work whatever panel is
        /// selected. Every other shortcut needs eiwF31KvZS to have XqBFhFFrX7 selected. Both paths
        /// end in exactly one call to the base method.
        /// </summary>
        public override void OnKeyDownPreview(KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.O)
                    rirEq90LB();
                else if (e.KeyCode == Keys.N)
                    DISmsYrDs();
            }

            // The early return skips every shortcut below but still forwards the key to the base
            // class.
            if (eiwF31KvZS.SelectedPanel != XqBFhFFrX7)
            {
                base.OnKeyDownPreview(e);
                return;
            }
            if (e.KeyCode == Keys.F5)
                pojYcB8vX(sc);

            // Modifiers is compared for equality, so Ctrl+S fires only without Shift; Shift+Ctrl+S
            // is matched separately below.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.E:
                        WeaBBP1NIv();
                        break;
                    case Keys.H:
                        hfhB3tjop3(this, EventArgs.Empty);
                        break;
                    case Keys.P:
                        JSqBGIF0PQ();
                        break;
                    case Keys.S:
                        VMtgWhsW6();
                        break;
                    case Keys.T:
                        hanBfYTf9w(this, EventArgs.Empty);
                        break;
                    case Keys.U:
                        JfnBVl4QSV();
                        break;
                    case Keys.X:
                        mXslDUnHM(false);
                        break;
                    // The numpad and main-row keys share each action: plus doubles Zoom (1 becomes
                    // 2) and minus halves it (1 becomes 0.5).
                    case Keys.Add:
                        rf.Zoom *= 2;
                        break;
                    case Keys.Oemplus:
                        rf.Zoom *= 2;
                        break;
                    case Keys.Subtract:
                        rf.Zoom /= 2;
                        break;
                    case Keys.OemMinus:
                        rf.Zoom /= 2;
                        break;
                }
            }

            if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.S))
                SaveAlternate();

            if ((e.Modifiers == (Keys.Shift | Keys.Control)) && (e.KeyCode == Keys.S))
                yqSSZqDww();

            if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.C))
                yp3neXMLG();

            base.OnKeyDownPreview(e);
        }

        public override void AbortAllOperations()
        {
            // uDQk9b18rE may be null when nothing has started it, so Abort is called only when it
            // is set.
            if (uDQk9b18rE != null)
                uDQk9b18rE.Abort();
            uo(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Alt+S, the save-alternate command and the save-alternate button all route here.
        /// </summary>
        private void SaveAlternate()
        {
            sm();
        }

        /// <summary>
        /// Applies to each layer of the page the same per-layer VbrkaLac4P call that OnLayerChanged
        /// makes for one layer.
        /// </summary>
        private void InvalidatePageCache(Page page)
        {
            foreach (KeyValuePair<string, Layer> layer in page.Layers)
                VbrkaLac4P.xS9fkOm2e(layer.Value, q7SkMkp0ql);
        }

        #region Handlers

        #region User Interface

        private void OnProcessFailed(object sender, PluginServices.AutoDesigner.AutoDesignerProcessFailedEventArgs e)
        {
            // The handler re-enters itself on the UI thread and returns, so the code below runs
            // only there.
            if (base.InvokeRequired)
            {
                Invoke(new EventHandler<PluginServices.AutoDesigner.AutoDesignerProcessFailedEventArgs>(OnProcessFailed), sender, e);
                return;
            }

            this.Cursor = DefaultCursor;

            ju6F26eb9v.Value = 0;
            ju6F26eb9v.Visible = false;
            rf.Image = null;

            string message;
            // Both fields are set only after OnLayerProcessFailed has run for this process,
            // because OnProcessStarted clears O8qk0bsHAW. Otherwise the shorter message with only
            // the exception text is shown.
            if ((O8qk0bsHAW != null) && (se != null))
            {
                // The page number is 1-based: IndexOf returning 0 shows 1, and a page missing from
                // Y1Fkl0wWEa shows 0.
                message = string.Format(
                    global::n.am("UABhAGcAZQAgAHAAcgBvAGMAZQBzAHMAIABmAGEAaQBsAGUAZAAuAAoACgBQAGEAZwBlACAAewAwAH0AOgAgAHsAMQB9AAoATABhAHkAZQByADoAIAB7ADIAfQAKAEUAcgByAG8AcgA6ACAAewAzAH0A"),
                    Y1Fkl0wWEa.IndexOf(se) + 1,
                    se.Title,
                    oDSjfqu2Lq(O8qk0bsHAW.MetaData),
                    e.Exception.Message);
            }
            else message = string.Format(global::n.am("UABhAGcAZQAgAHAAcgBvAGMAZQBzAHMAIABmAGEAaQBsAGUAZAAuAAoACgBFAHIAcgBvAHIAOgAgAHsAMAB9AA=="), e.Exception.Message);
            MessageBox.Show(this, message, global::n.am("UABhAGcAZQAgAFAAcgBvAGMAZQBzAHMAIABGAGEAaQBsAGUAZAA="), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void OnProcessCompleted(object sender, AutoDesignerProcessEventArgs e)
        {
            if (base.InvokeRequired)
            {
                Invoke(new EventHandler<PluginServices.AutoDesigner.AutoDesignerProcessEventArgs>(OnProcessCompleted), sender, e);
                return;
            }
            this.Cursor = Cursors.Default;

            ju6F26eb9v.Value = 100;
            ju6F26eb9v.Visible = false;

            // The old image is disposed only after the new one is assigned, so the control never
            // holds a disposed image.
            Image previousImage = rf.Image;
            // The result collection is indexed by sc, so only the entry for sc is displayed.
            rf.Image = e.Result[sc];
            if (previousImage != null)
                previousImage.Dispose();

            if (Configuration.FitImageOnRender)
                rf.Fit(AdvancedPictureBox.FitTypes.BestFit, false);
            Sut3qteZ0();
        }

        private void OnProcessStarted(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                Invoke(new EventHandler(OnProcessStarted), sender, e);
                return;
            }
            // Clears the layer left over from an earlier failed process, so OnProcessFailed cannot
            // report it for this one.
            O8qk0bsHAW = null;
            this.Cursor = Cursors.AppStarting;
            ju6F26eb9v.Value = 0;
            ju6F26eb9v.Visible = true;
        }

        private void OnProcessCanceled(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                Invoke(new EventHandler(OnProcessCanceled), sender, e);
                return;
            }
            this.Cursor = Cursors.Default;
            ju6F26eb9v.Value = 0;
            ju6F26eb9v.Visible = false;
        }

        private void OnLayerProcessed(object sender, PluginServices.AutoDesigner.LayerProcessEventArgs e)
        {
            if (!base.InvokeRequired)
            {
                // Casting to float first avoids integer division, which would give 0 until the
                // last layer. For example, layer 3 of a Count of 4 gives 0.75 × 100 = 75.
                ju6F26eb9v.Value = (int)(((float)e.LayerNumber / NtQkmav9WB.Count) * 100f);
            }
            else
                Invoke(new EventHandler<PluginServices.AutoDesigner.LayerProcessEventArgs>(OnLayerProcessed), sender, e);
        }

        private void OnLayerProcessFailed(object sender, PluginServices.AutoDesigner.LayerProcessFailedEventArgs e)
        {
            // Only fields are set here, with no Invoke, and OnProcessFailed reads them later on
            // the UI thread. The direct cast throws if Info is not a Page.
            se = (Page)e.Info;
            O8qk0bsHAW = e.Layer;
        }

        private void OnCachedLayerRequested(object sender, PluginServices.AutoDesigner.CachedLayerEventArgs e)
        {
            // CachedResult is left untouched unless ur returns true for this layer and q7SkMkp0ql.
            if (ur(VbrkaLac4P, e.Layer, q7SkMkp0ql))
                e.CachedResult = VbrkaLac4P.ew1jSlCwk(e.Layer, q7SkMkp0ql);
        }

        private void OnSaveLayerCache(object sender, PluginServices.AutoDesigner.SaveLayerCacheEventArgs e)
        {
            VbrkaLac4P.lHQFVqmZD3(e.Layer, q7SkMkp0ql, e.ResultSurface);
            // Saved is reported as true once the call returns, without checking any result from
            // it.
            e.Saved = true;
        }

        private void OnLayerChanged(object sender, EventArgs e)
        {
            VbrkaLac4P.xS9fkOm2e(sender as Layer, q7SkMkp0ql);
        }

        private void OnItemSettingsChanged(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                Invoke(new EventHandler(OnItemSettingsChanged), sender, e);
                return;
            }
            // The direct use of the cast result means sender must be an ItemConfigurationEditor.
            // The layer's configuration is updated before the neutral check, so it is stored even
            // when nothing is re-run.
            ItemConfigurationEditor editor = sender as ItemConfigurationEditor;
            editor.LoadedLayer.Configuration = (ItemConfiguration)editor.SynchronizedSettings;
            if (editor.IsSettingsNeutral)
                return;
            wRFiKjbnm();
        }

        private void OnTemplateSettingsChanged(object sender, EventArgs e)
        {
            // The parameters and the jtLkygIPS1 flag are set before the loop. Pages for which
            // rkAFrIiJwY returns true have their layers passed to VbrkaLac4P before wRFiKjbnm
            // runs.
            vY2kSWuGS3 = ((PluginSettingsEditor)JodkvvYZ0q).Parameters;
            jtLkygIPS1 = true;
            foreach (Page page in Y1Fkl0wWEa)
                if (rkAFrIiJwY(page))
                    InvalidatePageCache(page);
            wRFiKjbnm();
        }

        private void OnEditTemplate(object sender, EventArgs e)
        {
            // The layer selection is cleared before si runs, and v9DFTVLtSv is hidden after it.
            rf.SelectedLayer = null;
            si();
            v9DFTVLtSv.Visible = false;
        }

        /// <summary>
        /// The click and link handlers below only forward to the same methods as the keyboard
        /// shortcuts, so a menu command, a link, a button and a key reach one shared
        /// implementation.
        /// </summary>
        private void ExtraCommand_Click(object sender, EventArgs e)
        {
            mjFkSDnJS();
        }

        private void NewCommand_Click(object sender, EventArgs e)
        {
            DISmsYrDs();
        }

        private void ExportCommand_Click(object sender, EventArgs e)
        {
            WeaBBP1NIv();
        }

        private void SaveAlternateCommand_Click(object sender, EventArgs e)
        {
            SaveAlternate();
        }

        private void SaveCommand_Click(object sender, EventArgs e)
        {
            VMtgWhsW6();
        }

        private void SaveAsCommand_Click(object sender, EventArgs e)
        {
            yqSSZqDww();
        }

        private void OpenCommand_Click(object sender, EventArgs e)
        {
            rirEq90LB();
        }

        private void NewLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DISmsYrDs();
        }

        private void CloseCommand_Click(object sender, EventArgs e)
        {
            mXslDUnHM(false);
        }

        private void OpenLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            rirEq90LB();
        }

        private void PreviewCommand_Click(object sender, EventArgs e)
        {
            JSqBGIF0PQ();
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            rirEq90LB();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            VMtgWhsW6();
        }

        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            yqSSZqDww();
        }

        private void PreviewButton_Click(object sender, EventArgs e)
        {
            JSqBGIF0PQ();
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            DISmsYrDs();
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            WeaBBP1NIv();
        }

        private void UploadCommand_Click(object sender, EventArgs e)
        {
            JfnBVl4QSV();
        }

        private void SaveAlternateButton_Click(object sender, EventArgs e)
        {
            SaveAlternate();
        }

        #endregion

        #endregion

        #endregion
    }
}
