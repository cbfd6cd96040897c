/*
 * Event handlers for a panel that edits a paged layout project. They route menu, toolbar,
 * keyboard, mouse and drag-and-drop input into the panel's page, layer, project, view-option and
 * update methods. Page reorder handlers always run the same sequence: move the selected pages,
 * rebuild the page list, then update the page buttons. Page selection handlers call SelectPage and
 * then RefreshSurface. When several layers are under the pointer, a menu is filled with one entry
 * per layer so the user can pick one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dranefen.General;
using System.IO;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.AutoDesigner
{
    public partial class AutoDesignerPanel : BaseApplicationPanel
    {
        /// <summary>
        /// Returns jtLkygIPS1, which LayersList_ItemChecked sets to true when a layer's visibility
        /// is toggled.
        /// </summary>
        public bool Modified => jtLkygIPS1;

        private void Surface_LayersDrop(object e, WorkingSurface.LayersDropEventArgs h)
        {
            // A single layer receives the drop directly. With several, the menu hn3J3IKAc9 is
            // rebuilt with one LayerDropItem per layer and shown at the cursor, so the user
            // chooses the target.
            if (h.Layers.Count <= 1)
            {
                DropOnLayer(h.Layers[0], h);
                return;
            }

            // Cleared first because Surface_LayersClick fills the same menu, and entries from an
            // earlier use would otherwise remain.
            hn3J3IKAc9.Items.Clear();

            foreach (var layer in h.Layers)
            {
                hn3J3IKAc9.Items.Add(new LayerDropItem(this, h, layer));
            }

            hn3J3IKAc9.Show(Control.MousePosition);
        }

        private void Surface_LayerDoubleClick(object e, WorkingSurface.LayerEventArgs h) =>
            EditLayer(h.Layer);

        private void Panel_DragEnter(object e, DragEventArgs h) {
            // Only the first dropped file is examined. Link is offered only when its extension
            // equals Zip.Extension under plain string equality, so the case must match; every
            // other case gets None.
            if (h.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] files = (string[])h.Data.GetData(DataFormats.FileDrop);

                if (files.Length > 0) {
                    FileInfo fi = new FileInfo(files[0]);
                    if (fi.Extension == Zip.Extension)
                        h.Effect = DragDropEffects.Link;
                    else
                        h.Effect = DragDropEffects.None;
                }
                else
                    h.Effect = DragDropEffects.None;
            }
            else
                h.Effect = DragDropEffects.None;
        }

        private void Panel_DragDrop(object e, DragEventArgs h)
        {
            // The extension is not checked again here, so the first dropped path is passed to
            // LoadProject as it is.
            if (h.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])h.Data.GetData(DataFormats.FileDrop);

                if (files.Length > 0)
                    LoadProject(files[0]);
            }
        }

        private void OpenMenuItem_Click(object e, EventArgs h) => OpenProject();

        private void PagesList_Click(object e, EventArgs h)
        {
            // Takes the first selected item even when several are selected.
            SelectPage(((y0XJOgk6iN.SelectedItems[0] as PageListItem).GetPage()));

            RefreshSurface();
        }

        private void PreviousPage_Click(object e, EventArgs h)
        {
            // Finds the current page's position in Y1Fkl0wWEa and selects its neighbour. For
            // example, at index 2 this selects index 1, and NextPage_Click selects index 3.
            int num = Y1Fkl0wWEa.IndexOf(mOgkEApOtB);

            SelectPage(Y1Fkl0wWEa[num - 1]);

            RefreshSurface();
        }

        private void NextPage_Click(object e, EventArgs h)
        {
            int num = Y1Fkl0wWEa.IndexOf(mOgkEApOtB);

            SelectPage(Y1Fkl0wWEa[num + 1]);

            RefreshSurface();
        }

        private void SaveMenuItem_Click(object e, EventArgs h) => SaveProject();

        private void Surface_Changed(object e, EventArgs h)
        {
            // While sf is true, surface changes do not refresh the preview.
            if (!sf)
                RefreshPreview();
        }

        private void OpenButton_Click(object e, EventArgs h) => OpenProject();

        private void SaveButton_Click(object e, EventArgs h) => SaveProject();

        private void MoveFirst_Click(object e, EventArgs h)
        {
            MoveSelectedPagesFirst();
            // The list is reloaded after the move so it shows the new order, and the buttons are
            // updated last so they match that reloaded list.
            ReloadPagesList();
            UpdatePageButtons();
        }

        private void MoveLast_Click(object e, EventArgs h)
        {
            MoveSelectedPagesLast();
            ReloadPagesList();
            UpdatePageButtons();
        }

        private void MoveUp_Click(object e, EventArgs h)
        {
            MoveSelectedPagesUp();
            ReloadPagesList();
            UpdatePageButtons();
        }

        private void MoveDown_Click(object e, EventArgs h)
        {
            MoveSelectedPagesDown();
            ReloadPagesList();
            UpdatePageButtons();
        }

        private void Settings_Click(object e, EventArgs h) =>
            ShowSettings();

        private void PagesList_DoubleClick(object e, EventArgs h)
        {
            SelectPage((Page)(y0XJOgk6iN.SelectedItems[0] as PageListItem).Tag);

            RefreshSurface();

            // Unlike PagesList_Click, this reads the page from the item's Tag and then also shows
            // a hosted panel.
            ShowHostedPanel(sgcFyc4Yuv, DsqJsjUskD);
        }

        private void PagesList_KeyDown(object e, KeyEventArgs h)
        {
            // Only Ctrl combinations are handled, and only when at least one page is selected.
            // This means Ctrl+A also needs an existing selection.
            if (!h.Control)
            {
                return;
            }
            if (y0XJOgk6iN.SelectedIndices.Count <= 0)
            {
                return;
            }
            Keys key = h.KeyCode;
            // Ctrl+End and Ctrl+Home move the selected pages to the last or first position, and
            // Ctrl+Up and Ctrl+Down move them one step. Ctrl+A selects every page, Ctrl+D clears
            // the selection, and other keys do nothing.
            switch (key)
            {
                case Keys.End:
                    {
                        MoveSelectedPagesLast();
                        ReloadPagesList();
                        UpdatePageButtons();
                        return;
                    }
                case Keys.Home:
                    {
                        MoveSelectedPagesFirst();
                        ReloadPagesList();
                        UpdatePageButtons();
                        return;
                    }
                case Keys.Up:
                    {
                        MoveSelectedPagesUp();
                        ReloadPagesList();
                        UpdatePageButtons();
                        return;
                    }
                case Keys.Down:
                    {
                        MoveSelectedPagesDown();
                        ReloadPagesList();
                        UpdatePageButtons();
                        return;
                    }
                case Keys.A:
                    {
                        foreach (PageListItem listViewItem in y0XJOgk6iN.Items)
                        {
                            listViewItem.Selected = true;
                        }
                        return;
                    }
                case Keys.D:
                    {
                        foreach (PageListItem listViewItem in y0XJOgk6iN.Items)
                        {
                            listViewItem.Selected = false;
                        }
                        return;
                    }
                default:
                    return;
            }
        }

        private void EditPage_Click(object e, EventArgs h) => EditPage(((y0XJOgk6iN.SelectedItems[0] as PageListItem).GetPage()));

        private void ShowImageTracker_Click(object e, EventArgs h)
        {
            // Each view toggle flips its Configuration flag first, so the Apply method that
            // follows reads the new value.
            Configuration.ShowImageTracker = !Configuration.ShowImageTracker;
            ApplyImageTracker();
        }

        private void FitPreview_Click(object e, EventArgs h)
        {
            Configuration.FitPreviewToWindow = !Configuration.FitPreviewToWindow;
            ApplyPreviewFit();
        }

        private void ShowLayersBounds_Click(object e, EventArgs h)
        {
            Configuration.ShowLayersBounds = !Configuration.ShowLayersBounds;
            ApplyLayersBounds();
        }

        private void Surface_ContextOpening(object e, GUI.ContextEventArgs h)
        {
            List<Layer> list = rf.GetLayerInPoint(h.Location);
            int num = 0;
            // Entries above the menu's first separator are the layer entries from the previous
            // opening. Removing index 0 until a separator reaches that position clears them.
            while (!(DcnJKsa4j4.Items[num] is ToolStripSeparator))
            {
                DcnJKsa4j4.Items.RemoveAt(num);
            }
            foreach (Layer layerAt in list)
            {
                // The label shows the layer's MetaData followed by the type name that
                // Layer.GetType returns for its ContentType.
                ToolStripMenuItem value = new ToolStripMenuItem($"{layerAt.MetaData} ( {Layer.GetType(layerAt.ContentType)} )");
                value.Click += Set_Layer_Click;
                value.Tag = layerAt;
                // Inserting at a rising index places the new entries above the separator, in the
                // order GetLayerInPoint returned them.
                DcnJKsa4j4.Items.Insert(num, value);
                num++;
            }
            // rx.Visible is set to true only when at least one layer was found at the point.
            rx.Visible = (list.Count > 0);
        }

        private void Set_Layer_Click(object e, EventArgs h)
        {
            // The Layer comes from the Tag of the clicked menu item, which Surface_ContextOpening
            // set.
            rf.SelectedLayer = ((ToolStripItem)e).Tag as Layer;
        }

        private void ShowImageTrackerButton_Click(object e, EventArgs h)
        {
            Configuration.ShowImageTracker = !Configuration.ShowImageTracker;
            ApplyImageTracker();
        }

        private void ShowLayersBoundsButton_Click(object e, EventArgs h)
        {
            Configuration.ShowLayersBounds = !Configuration.ShowLayersBounds;
            ApplyLayersBounds();
        }

        private void FitPreviewButton_Click(object e, EventArgs h)
        {
            Configuration.FitPreviewToWindow = !Configuration.FitPreviewToWindow;
            ApplyPreviewFit();
        }

        private void LayersList_ItemChecked(object e, ItemCheckedEventArgs h)
        {
            // While QbwkuugYou is true, check changes are ignored, so they neither alter a layer's
            // visibility nor mark the project modified.
            if (QbwkuugYou)
            {
                return;
            }
            (h.Item.Tag as Layer).Visible = h.Item.Checked;
            jtLkygIPS1 = true;
            RefreshSurface();
        }

        private void UpdateLink_LinkClicked(object e, LinkLabelLinkClickedEventArgs h) => UpdateManagerForm();

        /// <summary>
        /// Menu items and toolbar buttons share the same update methods, so both paths behave the
        /// same.
        /// </summary>
        private void CheckUpdate_Click(object e, EventArgs h) => GetUpdate();

        private void CheckUpdateButton_Click(object e, EventArgs h) => GetUpdate();

        private void AutoUpdate_Click(object e, EventArgs h) => GetAutoUpdate();

        private void AutoUpdateButton_Click(object e, EventArgs h) => GetAutoUpdate();

        private void Surface_LayersClick(object e, WorkingSurface.LayersEventArgs h)
        {
            // A single layer is selected at once. With several, hn3J3IKAc9 is refilled with one
            // DockItem per layer and shown at the cursor.
            if (h.Layers.Count <= 1)
            {
                rf.SelectedLayer = h.Layers[0];
                return;
            }

            hn3J3IKAc9.Items.Clear();

            foreach (Layer layer in h.Layers)
            {
                ToolStripItem item = new DockItem(rf, layer);
                hn3J3IKAc9.Items.Add(item);
            }

            hn3J3IKAc9.Show(Control.MousePosition);
        }
    }
}
