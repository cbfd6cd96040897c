using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dranefen.General.Tween;
using Dranefen.General.Threading;
using System.Drawing;

namespace Dranefen.GUI
{
    /// <summary>
    /// Controller for the folders nodes
    /// </summary>
    public sealed partial class ImageFoldersTreeView : Control
    {
        #region Controls Events

        //Search
        private void SearchText_TextChanged(object sender, EventArgs e)
        {
            ReadQuery(NSIOEUSUWV);
        }
        private void SearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                LglOeOooUC.Visible = false;
                Focus();
            }
        }

        //Search
        private void OnReadQuery(object sender, EventArgs e)
        {
            //If there is nothing to search
            if (QQFOohRKnE.SubFolders.Count == 0 || string.IsNullOrEmpty(NSIOEUSUWV.Text))
            {
                GetSelection().Clear();
                NSIOEUSUWV.BackColor = Color.White;
                MXSOMfZTvt.Enabled = ag4ODXao3f.Enabled = false;
                Invalidate();
                return;
            }
            //Search for the node
            var result = QQFOohRKnE.SubFolders[0].Search(NSIOEUSUWV.Text, true);
            //If it's null
            if (result != null)
            {
                MXSOMfZTvt.Enabled = ag4ODXao3f.Enabled = true;
            }
            else
            {
                MXSOMfZTvt.Enabled = ag4ODXao3f.Enabled = false;
                NSIOEUSUWV.BackColor = Color.FromArgb(255, 100, 100);
                return;
            }
            NSIOEUSUWV.BackColor = Color.White;
            //Move to selection
            MoveToSelection(result);
        }

        private void MoveToSelection(ImagesFolderNode e)
        {
            //If it isn't valid
            if (e == null)
            {
                return;
            }
            //Deselect all
            GetSelection().Clear();
            //Move to selection
            e.Select();

            GGnOk5vAF7 = e;
            ERwOSKUOhc = null;
            //If it isn't visible
            if (!IsNodeVisible(e))
            {
                ScrollToNode(e);
            }
        }

        #endregion
        #region Observer

        private void ObserveChanges(QueuedThreadState e)
        {
            String path = (String)((object[])e.Parameters)[0];

            AddFolder(null, path);

            //Files changes
            FileSystemWatcher fileSystemObeserver = new FileSystemWatcher(path);
            fileSystemObeserver.NotifyFilter = NotifyFilters.FileName;
            fileSystemObeserver.IncludeSubdirectories = true;
            fileSystemObeserver.EnableRaisingEvents = true;

            //Directories changes
            FileSystemWatcher directorySystemObserver = new FileSystemWatcher(path);
            directorySystemObserver.NotifyFilter = NotifyFilters.DirectoryName;
            directorySystemObserver.IncludeSubdirectories = true;
            directorySystemObserver.EnableRaisingEvents = true;
        }
        #endregion

        #region Node

        /// <summary>
        /// Adds a new folder
        /// </summary>
        /// <param name="path"> The path of the folder to add in the list </param>
        public void AddFolder(string path)
        {
            AddFolder(null, path);
        }
        /// <summary>
        /// Adds a new folder under the specified parent
        /// </summary>
        /// <param name="parent"> The parent node, or null for a root folder </param>
        /// <param name="path"> The path of the folder to add in the list </param>
        private void AddFolder(ImagesFolderNode parent, string path)
        {
            ImagesFolderNode node = null;
            if (parent == null)
            {
                node = new ImagesFolderNode(this, QQFOohRKnE);
            }
            else
            {
                node = new ImagesFolderNode(this, parent);
            }
            node.SetDirectory(new DirectoryInfo(path));
            DefineNodesMargin();
        }
        /// <summary>
        /// Removes the specify folder to add in the list
        /// </summary>
        /// <param name="node">The node to remove from the tree</param>
        public void RemoveFolder(ImageFoldersTreeView.ImagesFolderNode node)
        {
            ((ImageFoldersTreeView.ImagesFolderNode)GetCorrectParent(node)).SubFolders.Remove(node);
            DefineNodesMargin();
        }
        /// <summary>
        /// Clears the current node list
        /// </summary>
        public void Clear()
        {
            //Abort the observer
            w4aOCrSO79.Abort(AbortMethods.GracefulAfterTask);
            QQFOohRKnE.SubFolders.Clear();
            //Redefine
            DefineNodesMargin();
            //Repaint
            Invalidate();
        }
        /// <summary>
        /// Tell you if a path is contained into the node list
        /// </summary>
        /// <param name="path"> The path to find </param>
        /// <returns> TRUE if it find the path, else, FALSE </returns>
        public bool IsPathInList(string path)
        {
            //Get the source node
            ImagesFolderNode sourceNode = QQFOohRKnE.Search(path, new DirectoryInfo(path).FullName, true);
            //Return the reference (We shall return a *bool* value, not a *ImageFolderNode* one)
            if (sourceNode == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Gets all roots nodes
        /// </summary>
        /// <returns> The roots folders </returns>
        public List<ImagesFolderNode> GetRoots()
        {
            return QQFOohRKnE.SubFolders;
        }

        #endregion
        #region Scroll management

        /// <summary>
        /// Update a specify scroll bar
        /// </summary>
        /// <param name="scrollBar"> The scrolbar to update </param>
        /// <param name="properties"> The scrollbars properties to use for updating the scrollbar </param>
        private void UdpateScroll(ScrollBar scrollBar, ScrollProperties properties)
        {
            if (scrollBar.InvokeRequired)
            {
                BeginInvoke(new UpdateScrollBarInvoke(UdpateScroll), scrollBar, properties);
            }
            else
            {
                scrollBar.Minimum = properties.MinSize;
                scrollBar.Maximum = properties.MaxSize;
                scrollBar.LargeChange = properties.LargeChange;
                scrollBar.SmallChange = properties.SmallChange;
                scrollBar.Enabled = properties.Enabled;
            }
        }
        /// <summary>
        /// Initializes all components
        /// </summary>
        private void Initialize()
        {
            //Configure the vertical scrollbar
            qFsOPsiOtD.TabStop = true;
            qFsOPsiOtD.Dock = DockStyle.Right;
            qFsOPsiOtD.Scroll += new ScrollEventHandler(vSb_Scroll);
            qFsOPsiOtD.GotFocus += new EventHandler(vScrollBar1_GotFocus);
            this.Controls.Add(qFsOPsiOtD);
            //Configure the horizontal scrollbar
            TXUOvLeera.TabStop = true;
            TXUOvLeera.Dock = DockStyle.Bottom;
            TXUOvLeera.Scroll += new ScrollEventHandler(hScrollBar1_Scroll);
            TXUOvLeera.GotFocus += new EventHandler(hScrollBar1_GotFocus);
            this.Controls.Add(TXUOvLeera);
            //Configure the animation timer
            BPOOZa17NW = new Timer();
            BPOOZa17NW.Tick += new EventHandler(scrollTimer_Tick);
            BPOOZa17NW.Interval = 20;
        }
        private void vSb_Scroll(object sender, ScrollEventArgs e)
        {
            OnScroll();
        }
        private void vScrollBar1_GotFocus(object sender, EventArgs e)
        {
            Focus();
        }
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            HorizontallOffset = TXUOvLeera.Value;
        }
        private void hScrollBar1_GotFocus(object sender, EventArgs e)
        {
            Focus();
        }
        private void scrollTimer_Tick(object sender, EventArgs e)
        {

            float elapsedTime = (Environment.TickCount - ggVOrPsWmI) / (float)DQAOhvsZC3;

            if (elapsedTime > 1)
            {
                elapsedTime = 1;
            }

            dhCO5b8vSG = (Int32)(Tween.DoTween(TweenType, elapsedTime, TweenForce) * (CfLOgtO5vU - PTgO6Tx6nU) + PTgO6Tx6nU);
            if (dhCO5b8vSG == CfLOgtO5vU)
            {
                BPOOZa17NW.Stop();
            }

            Invalidate();
        }
        /// <summary>
        /// Moves the scrollbar by the specified value
        /// </summary>
        /// <param name="value"> The updated value in pixels to add to the value </param>
        void ScrollImmediate(Int32 value)
        {
            ScrollImmediate(value, true);
        }
        /// <summary>
        /// Moves the scrollbar by the specified value
        /// </summary>
        /// <param name="value"> The updated value in pixels to add to the value </param>
        /// <param name="useScrollEffect"> TRUE for using the scroll effect, other wise FALSE </param>
        void ScrollImmediate(Int32 value, Boolean useScrollEffect)
        {
            if (value >= 0)
            {
                //Limit to the maximum
                if (qFsOPsiOtD.Value + value >= qFsOPsiOtD.Maximum - qFsOPsiOtD.LargeChange + 1)
                {
                    if (qFsOPsiOtD.Maximum != 0)
                    {
                        qFsOPsiOtD.Value = qFsOPsiOtD.Maximum - qFsOPsiOtD.LargeChange + 1;
                    }
                }
                else
                {
                    qFsOPsiOtD.Value = qFsOPsiOtD.Value + value;
                }
            }
            else
            {
                //Limit to the minimum
                if (qFsOPsiOtD.Value + value <= qFsOPsiOtD.Minimum)
                {
                    qFsOPsiOtD.Value = qFsOPsiOtD.Minimum;
                }
                else
                {
                    qFsOPsiOtD.Value = qFsOPsiOtD.Value + value;
                }
            }
            //Udpate
            OnScroll(useScrollEffect);
        }
        /// <summary>
        /// Scrolls the list until the node is visible
        /// </summary>
        /// <param name="node"> The node to show </param>
        public void ScrollToNode(ImagesFolderNode node)
        {
            ScrollToNode(node, true);
        }
        /// <summary>
        /// Scrolls the list until the node is visible
        /// </summary>
        /// <param name="node"> The node to show </param>
        /// <param name="useScrollEffect"> TRUE for using the scroll effect, other wise FALSE </param>
        public void ScrollToNode(ImagesFolderNode node, bool useScrollEffect)
        {
            //Only if the vertical scrollbar is visible
            if (!qFsOPsiOtD.Visible)
            {
                return;
            }
            int value = node.Location.Y;
            //If the node is below, show it at the bottom
            if (value > qFsOPsiOtD.Value)
            {
                value -= Height - FolderHeight - VerticalSpacing;
            }
            //Limit the value
            if (value > qFsOPsiOtD.Maximum - qFsOPsiOtD.LargeChange - 1)
            {
                value = qFsOPsiOtD.Maximum - qFsOPsiOtD.LargeChange - 1;
            }
            else if (value < 0)
            {
                value = 0;
            }
            qFsOPsiOtD.Value = value;
            //Update
            OnScroll(useScrollEffect);
        }
        /// <summary>
        /// Update the "scroll bar" for the folder list, so it answer at any request
        /// </summary>
        private void OnScroll()
        {
            OnScroll(true);
        }
        /// <summary>
        /// Update the "scroll bar" for the folder list, so it answer at any request
        /// </summary>
        /// <param name="useScrollEffect"> TRUE for using the scroll effect, other wise FALSE </param>
        private void OnScroll(bool useScrollEffect)
        {
            Int32 newValue = qFsOPsiOtD.Value;
            CfLOgtO5vU = -newValue;

            //Update data
            if (useScrollEffect && UseScrollEffect)
            {
                PTgO6Tx6nU = dhCO5b8vSG;
                ggVOrPsWmI = Environment.TickCount;
                BPOOZa17NW.Start();
            }
            else
            {
                BPOOZa17NW.Stop();
                dhCO5b8vSG = CfLOgtO5vU;
                Invalidate();
            }
        }

        #endregion
        #region Utilities

        /// <summary>
        /// Recalculates the nodes layout and the scroll bars
        /// </summary>
        private void DefineNodesMargin()
        {
            if (jt9O2OPV6R)
            {
                return;
            }
            Point location = Point.Empty;
            QQFOohRKnE.Arrange(ref location);
            iJYO402Bn3 = location.Y;
            CalculateNecessaryBlocks();
            UpdateScrollBars();
        }

        #endregion


        #region Painting

        /// <summary>
        /// Calculates the vertical scroll bar values
        /// </summary>
        private void CalculateNecessaryBlocks()
        {
            ScrollProperties properties = new ScrollProperties();
            //IF the list is higher than the control
            if (iJYO402Bn3 > Height)
            {
                //Prepare the scroll bar to use a list
                properties.MinSize = 0;
                properties.MaxSize = iJYO402Bn3 - Height + FolderHeight * 5;
                properties.LargeChange = FolderHeight * 5;
                properties.SmallChange = FolderHeight;
                properties.Enabled = true;
                //Keep the list inside the bounds
                if (-VerticalOffset + Height > iJYO402Bn3)
                {
                    BPOOZa17NW.Stop();
                    dhCO5b8vSG = -(iJYO402Bn3 - Height);
                }
                UdpateScroll(qFsOPsiOtD, properties);
            }
            //Else
            else
            {
                //Reset values
                properties.Enabled = false;
                properties.MinSize = 0;
                properties.MaxSize = 0;
                BPOOZa17NW.Stop();
                //Reset current data
                dhCO5b8vSG = 0;
            }
            UdpateScroll(qFsOPsiOtD, properties);
        }

        #endregion

        internal void UpdateScrollBars()
        {
            ScrollProperties properties = new ScrollProperties();
            int maxMargin = GetRightMaxNodeMargin();

            if (maxMargin > Width)
            {
                properties.Enabled = true;
                properties.MaxSize = maxMargin - Width;
                //Set values
                properties.LargeChange = 10;
                properties.SmallChange = 1;
            }
            else
            {
                properties.MaxSize = 0;
                properties.Enabled = false;
            }

            //Auto fix
            if (HorizontallOffset > properties.MaxSize)
            {
                HorizontallOffset = properties.MaxSize;
            }
            //Udpate scrolling
            UdpateScroll(TXUOvLeera, properties);
        }

        public int HorizontallOffset
        {
            get { return K8uOY4g8Ob; }
            set
            {
                K8uOY4g8Ob = value;
                Invalidate();
            }
        }

        public int GetRightMaxNodeMargin()
        {
            return GetNodeMargin(QQFOohRKnE, 0);
        }
    }
}
