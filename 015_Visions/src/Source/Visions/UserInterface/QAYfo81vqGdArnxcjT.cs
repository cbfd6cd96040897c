/*
 * Shows one panel per name in a plugin category inside a scrolling list and re-raises the panels'
 * two events as its own. A full refresh clears the list, asks the plugin band for the category's
 * names and builds a panel for each, wiring both panel events to handlers that bubble them up with
 * this control as sender. A lighter refresh only swaps the thumbnail on the existing panels. Both
 * paths can stamp lastRefresh, and Gv3DrWZsT lets callers ask whether a refresh happened after a
 * given time.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.PluginServices;

namespace QAYfo81vqGdArnxcjT
{
    /// <summary>
    /// UserControl that hosts plugin category panels
    /// </summary>
    [ToolboxItem(false)]
    sealed class LQey1kXwGGgMkluNic : UserControl
    {
        #region EventHandlers

        /// <summary>
        /// Raised whenever a hosted panel raises its XPruPdIbE event; the sender is this control
        /// and the args are passed on unchanged from the panel.
        /// </summary>
        public event EventHandler<tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq> Q1xNGqKdi;
        /// <summary>
        /// Raised whenever a hosted panel raises its biz event, with this control as sender and the
        /// panel's args.
        /// </summary>
        public event EventHandler<tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq> bh9nVuPb8;
        #endregion

        #region fields

        /// <summary>
        /// Until first stamped this holds DateTime.MinValue, so Gv3DrWZsT returns false for every
        /// time passed in.
        /// </summary>
        DateTime lastRefresh;
        IContainer components;
        /// <summary>
        /// Holds only panels built by AddPanel, which N10iBJs12 relies on when it casts each child
        /// to the panel type.
        /// </summary>
        ControlsList controlsList;

        #endregion

        #region Methods

        #region EventHandling

        // Raise Q1xNGqKdi event
        void OnPrimaryEvent(object sender, tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq args)
        {
            Q1xNGqKdi?.Invoke(sender, args);
        }

        // Raise bh9nVuPb8 event
        void OnSecondaryEvent(object sender, tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq args)
        {
            bh9nVuPb8?.Invoke(sender, args);
        }
        #endregion

        #region pluginPanels

        /// <summary>
        /// Refreshes panels for given pluginband and category with default size (64x64)
        /// </summary>
        /// <param name="pluginBand"></param>
        /// <param name="category"></param>
        /// <param name="thumb"></param>
        /// <param name="center"></param>
        public void DFHrc87qT(CategorizedPluginControllers pluginBand, string category, 
            Bitmap thumb, bool center)
        {
            jTOmmX7Zd(pluginBand, category, thumb, new Size(64, 64), center);
        }

        /// <summary>
        /// Refreshes panels for given pluginband, category and size
        /// </summary>
        /// <param name="pluginBand"></param>
        /// <param name="category"></param>
        /// <param name="thumb"></param>
        /// <param name="size"></param>
        /// <param name="center"></param>
        public void jTOmmX7Zd(CategorizedPluginControllers pluginBand, string category, 
            Bitmap thumb, Size size, bool center)
        {
            Cursor = Cursors.WaitCursor;

            // Clearing first makes repeated calls replace the panels rather than append to them.
            controlsList.Controls.Clear();

            CategoriesContainer categories = pluginBand.GetCategories(category);

            // A null result leaves the list empty, and the cursor is still reset below.
            if (categories != null)
            {
                foreach (var name in categories)
                {
                    AddPanel(pluginBand, thumb, category, name, size, center);
                }
            }

            // Only centered refreshes are stamped, so after a call with center false Gv3DrWZsT
            // still answers for the earlier stamp.
            if (center)
                lastRefresh = DateTime.Now;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Refreshes thumbnail for all panels
        /// </summary>
        /// <param name="thumb"></param>
        public void N10iBJs12(Bitmap thumb)
        {
            Cursor = Cursors.WaitCursor;
            
            // Existing panels are updated in place without rebuilding; with no panels nothing
            // changes, but the time is still stamped below.
            foreach (K9KwYVpyRKO9XL0D25.ekZX5KCwS92RxkCZqc panel in controlsList.Controls)
                panel.N10iBJs12(thumb);

            lastRefresh = DateTime.Now;
            
            Cursor = Cursors.Default;
        }

        void AddPanel(CategorizedPluginControllers pluginBand, Bitmap thumb, string category, string name, Size size, bool center)
        {
            K9KwYVpyRKO9XL0D25.ekZX5KCwS92RxkCZqc panel;

            panel = new K9KwYVpyRKO9XL0D25.ekZX5KCwS92RxkCZqc();
            // Both events are subscribed and the size set before the panel loads its content
            // through jTOmmX7Zd and is added to the list.
            panel.biz += PanelSecondaryEvent;
            panel.Us98ocFkO(size);
            panel.XPruPdIbE += PanelPrimaryEvent;
            panel.jTOmmX7Zd(pluginBand, category, name, thumb, center);
            
            controlsList.Controls.Add(panel);
        }

        /// <summary>
        /// The sender is swapped for this control so subscribers see the host rather than an
        /// individual panel.
        /// </summary>
        void PanelSecondaryEvent(object sender, tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq args)
        {
            // Bubble up event
            OnSecondaryEvent(this, args);
        }

        void PanelPrimaryEvent(object sender, tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq args)
        {
            // Bubble up event
            OnPrimaryEvent(this, args);
        }
        #endregion


        /// <summary>
        /// Compares last refresh time and given time
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool Gv3DrWZsT(DateTime time)
        {
            // The comparison is strict, so a refresh stamped at exactly the given time does not
            // count as newer.
            return lastRefresh > time;
        }
        #endregion


        #region Windows.Forms

        /// <summary>
        /// Called when panel disposes
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list fills the control, scrolls, reacts to the mouse wheel and spaces panels 10
        /// pixels apart; layout stays suspended while properties are set and resumes without
        /// forcing an immediate pass.
        /// </summary>
        void InitializeComponent()
        {
            controlsList = new ControlsList();

            SuspendLayout();
            // 
            // controlsList
            // 
            controlsList.AutoScroll = true;
            controlsList.Dock = DockStyle.Fill;
            controlsList.Location = new System.Drawing.Point(0, 0);
            controlsList.MouseWheelOn = true;
            controlsList.Name = n.am("");
            controlsList.Size = new System.Drawing.Size(355, 150);
            controlsList.TabIndex = 1;
            controlsList.VerticalSpacing = 10;
            // 
            // Control
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controlsList);
            Font = new System.Drawing.Font(n.am(""), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177))
            );
            Name = n.am("");
            Size = new System.Drawing.Size(355, 150);
            ResumeLayout(false);
        }
        #endregion


    }
}
