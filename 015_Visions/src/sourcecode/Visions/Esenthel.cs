/*
 * A user control that acts on one photo, given by hc. It can add the photo to or remove it from
 * favourites, save its permission settings, search for photos by its tags or title, delete it,
 * open its owner's profile, print it, and zoom with Ctrl plus and minus. Most event handlers just
 * forward to a helper, and the favourite and print helpers are each called from two handlers.
 * Service calls go through WlMq8blmV3, and search and removal requests go to a1OqeXsmyh.
 * Exceptions from the service calls are caught inside the methods and shown in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Dranefen.Flickr
{
    using Dranefen.FlickrServices;
    using Dranefen.GUI;
    using Dranefen.Flickr.PhotoViewers;
    using System.Runtime.CompilerServices;
    internal sealed partial class ZRVPwnBC4xwMjlJgvrV : UserControl
    {
        /// <summary>
        /// If SPgiX0LCAA is one of DS6ineWvqO's child controls, selection is turned off. Otherwise
        /// the first child's bounds become the selection region and that child becomes TopPhoto.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EWLBh3iUfk()
        {
            if (DS6ineWvqO.Controls.Contains(SPgiX0LCAA))
            {
                V5HqamgVqi.AllowSelection = false;
            }
            else
            {
                // This assumes DS6ineWvqO has at least one child and that the first is a
                // PhotoViewer. The as cast gives null for any other type, and the next line then
                // throws.
                q0aq3eWWdb = DS6ineWvqO.Controls[0] as PhotoViewer;
                // Location is relative to DS6ineWvqO, so the region is in the container's
                // coordinates.
                V5HqamgVqi.Selection = new Region(new Rectangle(q0aq3eWWdb.Location, q0aq3eWWdb.Size));
                V5HqamgVqi.TopPhoto = q0aq3eWWdb;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ij(Object e, EventArgs h)
        {
            aUuB7gUMa3();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void aUuB7gUMa3()
        {
            // The IsFavorite flag alone picks the branch, so the same call removes the photo from
            // favourites or adds it.
            if (hc.IsFavorite)
            {
                // The default button is Button2 (No). Any result other than Yes drops out of the
                // switch and does nothing.
                switch (MsgBox.Show(Lang.sti("UgBlAG0AbwB2AGUAIAB0AGgAZQAgAHAAaABvAHQAbwAgAGYAcgBvAG0AIAB5AG8AdQByACAAZgBhAHYAbwByAGkAdABlAHMAPwA="), Lang.sti(""), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this))
                {
                    case DialogResultType.Yes:
                        try
                        {
                            // The service call comes first, so if it throws a FlickrException,
                            // hc.IsFavorite and the buttons stay as they were.
                            WlMq8blmV3.Favorites_Remove(hc.ID);
                            hc.IsFavorite = false;
                            sygqWhKxf2.Image = Properties.Resources.JtIfgPdf4;
                            sygqWhKxf2.Text = Lang.sti("QQBkAGQA");
                            ffZTBA86o0.Text = Lang.sti("QQBkAGQAIAB0AG8AIABGAGEAdg" + "BvAHIAaQB0AGUAcwA=");
                            pyii5QtNJ3.SetToolTip(sygqWhKxf2, Lang.sti("QQBkAGQAIAB0AG8AIABGAGEAdg" + "BvAHIAaQB0AGUAcwA="));
                            ffZTBA86o0.Image = Properties.Resources.JtIfgPdf4;
                            MsgBox.Show(Lang.sti("UABoAG8AdABvACAAaABhAHMAIABiAGUAZQBuACAAcgBlAG0AbwB2AGUAZAAgAGYAcgBvAG0AIAB5AG8AdQByACAAZgBhAHYAbwByAGkAdABlAHMAIABsAGkAcwB0AC4A"), Lang.sti(""), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
                        }
                        catch (FlickrException e)
                        {
                            // e.Error is passed to string.Format as argument {0} of the localised
                            // template.
                            MsgBox.Show(string.Format(Lang.sti("QwBhAG4AbgBvAHQAIAByAGUAbQBvAHYAZQAgAHQAaABpAHMAIABwAGgAbwB0AG8AIABmAHIAbwBtACAAeQBvAHUAcgAgAGYAYQB2AG8AcgBpAHQAZQBzACAAbABpAHMAdAAuAAoACgBSAGUAYQBzAG8AbgA6ACAAewAwAH0A"), e.Error), Lang.sti("QwBhAG4AbgBvAHQAIAByAGUAbQBvAHYAZQAgAGYAcgBvAG0AIAB5AG8AdQByACAAZgBhAHYAbwByAGkAdABl" + "AHMA"), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
                        }
                        break;
                }
            }
            else
            {
                try
                {
                    // As in the removal branch, local state and the UI change only after the
                    // service call returns.
                    WlMq8blmV3.Favorites_Add(hc.ID);
                    sygqWhKxf2.Image = Properties.Resources.QA91tNHfJ;
                    sygqWhKxf2.Text = Lang.sti("UgBlAG0AbwB2AGUA");
                    ffZTBA86o0.Text = Lang.sti("");
                    pyii5QtNJ3.SetToolTip(sygqWhKxf2, Lang.sti(""));
                    ffZTBA86o0.Image = io();
                    // IsFavorite is set only after every UI update in this block has run without
                    // throwing.
                    hc.IsFavorite = true;
                    MsgBox.Show(Lang.sti("UABoAG8AdABvACAAaABhAHMAIABiAGUAZQBuACAAYQBkAGQAZQBkACAAdABvACAAeQBvAHUAcgAgAGYAYQB2AG8AcgBpAHQAZQBzAA=="), Lang.sti(""), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
                }
                catch (FlickrException e)
                {
                    MsgBox.Show(string.Format(Lang.sti("QwBhAG4AbgBvAHQAIABhAGQAZAAgAHQAaABpAHMAIABwAGgAbwB0AG8AIAB0AG8AIAB5AG8AdQByACAAZgBhAHYAbwByAGkAdABlAHMAIABsAGk" + "AcwB0AC4ACgAKAFIAZQBhAHMAbwBuADoAIAB7ADAAfQA="), e.Error), Lang.sti("QwBhAG4AbgBvAHQAIABhAGQAZAAgAHQ" + "AbwAgAHkAbwB1AHIAIABmAGEAdgBvAHIAaQB0AGUAcwA="), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MmZB1o1WCZ(String e)
        {
            hGfSpfDKr(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MBdBtUHZW1()
        {
        }
        /// <summary>
        /// Reads the permission radio buttons, sends them to Photos_SetPerms, and then passes the
        /// same flags to onmNjPC3U.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ik(Object e, EventArgs h)
        {
            try
            {
                hp.Cursor = it();
                int w = 0;
                int x = 0;
                int v = 0;
                // Only the first checked option in this chain counts. For example, if yjyidP11W8
                // is checked, then v=1, x=1 and w=0. If none is checked, all three stay 0.
                if (ekRiuEl7vq.Checked)
                {
                    v = 1;
                }
                else if (lKMi9yYJa8.Checked)
                {
                    x = 1;
                }
                else if (yjyidP11W8.Checked)
                {
                    v = 1;
                    x = 1;
                }
                else if (qWiigM1Y0I.Checked)
                {
                    w = 1;
                }

                // Both stay 0, which is no named PermissionGroups member, when none of their radio
                // buttons is checked.
                PermissionGroups y = 0;
                PermissionGroups z = 0;

                if (hs.Checked)
                {
                    y = PermissionGroups.FamilyAndFriends;
                }
                else if (hr.Checked)
                {
                    y = PermissionGroups.MyContacts;
                }
                else if (vx4iOe60j5.Checked)
                {
                    y = PermissionGroups.Everyone;
                }

                if (i08iWCDUMh.Checked)
                {
                    z = PermissionGroups.FamilyAndFriends;
                }
                else if (f5miP8OgCK.Checked)
                {
                    z = PermissionGroups.MyContacts;
                }
                else if (RkoixPh0J6.Checked)
                {
                    z = PermissionGroups.Everyone;
                }

                WlMq8blmV3.Photos_SetPerms(hc.ID, w, x, v, y, z);
                // The booleans are given in the order w, x, v, which differs from the x, v order
                // used in the Photos_SetPerms argument list.
                onmNjPC3U(w == 1, x == 1, v == 1);
            }
            catch (Exception ex)
            {
                // This catches every exception type, not only FlickrException, and adds ex.Message
                // to the localised text.
                MsgBox.Show(Lang.sti("UAByAGkAdgBhAGMAeQAgAGQAYQB0AGEAIABuAG8AdAAgAHMAYQB2AGUAZAAhAAoACgBFAHIAcgBvAHIAOgAgAA==") + ex.Message, Lang.sti("UAByAGkAdgBhAGMAeQAgAEQAYQB0AGEAIABOAG8AdAAgAFMAYQB2AGUAZAA="), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            }
            finally
            {
                // The cursor is reset whether the call succeeded or failed.
                hp.Cursor = Cursors.Default;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string IOlqIZvj8C()
        {
            return PZMq7b5DV7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xwkBgpdllq(Object e, EventArgs h)
        {
            FullPhotoDetails w = hc;
            // If the result is null, the search falls back to the photo title with AnyTagsMode.
            // Otherwise it uses the tags with AllTagsMode and empty text.
            string x = w.TagsCollection.ToString();
            string Text = String.Empty;
            TagModes y = TagModes.AllTagsMode;
            if (x == null)
            {
                Text = w.Title;
                y = TagModes.AnyTagsMode;
            }
            // DateTime.MinValue is passed for all four date arguments.
            a1OqeXsmyh.Search(Text, string.Empty, x, y, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void b1iBd6Xsyu(Object e, EventArgs h)
        {
            // No is the default button. Any answer other than Yes returns before the cursor is
            // changed.
            switch (MsgBox.Show(Lang.sti("QQByAGUAIAB5AG8AdQAgAHMAdQByAGUAIAB5AG8AdQAgAHcAYQBuAHQAIAB0AG8AIABkAGUAbABlAHQAZQAgAHQAaABpAHMAIABwAGgAbwB0AG8APwA="), Lang.sti("RABlAGwAZQB0AGUAIABQAGgAbwB0AG8A"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, this))
            {
                case DialogResultType.Yes:
                    break;
                default:
                    return;
            }
            // This sets the control's own Cursor, while the permission handler sets hp.Cursor.
            Cursor = it();
            try
            {
                WlMq8blmV3.Photos_Delete(hc.ID);
                MsgBox.Show(Lang.sti("UABoAG8AdABvACAAaABhAHMAIABiAGUAZQBuACAAcwB1AGMAYwBlAHMAcwBmAHUAbABsAHkAIABkAGUAbABlAHQAZQBkAC4A"), Lang.sti("UABoAG8AdABvACAARABlAGwAZQB0AGUAZAA="), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
                // The image details are removed only after Photos_Delete returns and the success
                // box is closed.
                a1OqeXsmyh.RemoveImageDetails(hc.ID);
            }
            catch (Exception ex)
            {
                MsgBox.Show(string.Format(Lang.sti("VQBuAGEAYgBsAGUAIAB0AG8AIABkAGUAbABlAHQAZQAgAHAAaABvAHQAbwAuAAoACgBFAHIAcgBvAHIAOgAgAHsAMAB9AA=="), ex.Message), Lang.sti("QwBhAG4AbgBvAHQAIABEAGUAbABlAHQAZQAgAFAAaABvAHQAbwA="), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void uvXB9MvWcL(Object e, EventArgs h)
        {
            vZkBuHCUNa();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void vZkBuHCUNa()
        {
            // When called off the UI thread, the method re-enters itself through Invoke. In that
            // call InvokeRequired is false, so the removal runs on the UI thread.
            if (!InvokeRequired)
            {
                // The key removed here is PZMq7b5DV7, not hc.ID.
                a1OqeXsmyh.RemoveImageDetails(PZMq7b5DV7);
            }
            else
            {
                Invoke((MethodInvoker)vZkBuHCUNa);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BC1BeC0Sqm(Object e, EventArgs h)
        {
            aUuB7gUMa3();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HtsBUudFod(Object e, EventArgs h)
        {
            d1hVwbquyu(a1OqeXsmyh, hc.Owner);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void g22BOIUswT(Object e, EventArgs h)
        {
            // The profile form is modal and owned by this control, so this handler blocks until
            // the form closes.
            new Visions.Profiles.ProfieForm(hc.Owner.NSID).ShowDialog(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZlUBmMySSC(Object e, EventArgs h)
        {
            iG2BlZIkb1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void iG2BlZIkb1()
        {
            // The print dialog is given hd, the photo title and this control as its owner.
            Global.MainApplication.ShowPrintDialog(hd, hc.Title, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void eRoBMNbQIH(Object e, EventArgs h)
        {
            iG2BlZIkb1();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void t4gBafYNQo(KeyEventArgs e)
        {
            // Modifiers must be exactly Control, so Ctrl+Shift combinations are ignored.
            if (e.Modifiers != Keys.Control)
            {
                return;
            }
            switch (e.KeyCode)
            {
                // Keypad and main-keyboard keys do the same thing. Each press doubles or halves
                // Zoom, for example 1 to 2 to 4, or 1 to 0.5.
                case Keys.Add:
                case Keys.Oemplus:
                    V5HqamgVqi.Zoom *= 2f;
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    V5HqamgVqi.Zoom /= 2f;
                    break;
            }
        }
    }
}
