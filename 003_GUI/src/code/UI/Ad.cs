/*
 * Shows an ad in one of three panels: a loading spinner, an embedded browser pointed at Url, or a
 * clickable offline picture. Start shows the loading panel, checks the connection and either shows
 * the offline panel at once or begins navigating while an OnIdleCommand waits as a fallback. If
 * the idle command fires first, the offline panel is shown; if the Url document completes first,
 * the command is stopped and the browser panel is shown. Navigations away from Url open externally
 * and raise LinkClicked.
 */
using Dranefen.General;
using System.Windows.Forms;
using System.Drawing;
using Dranefen.General.Web;
using System.ComponentModel;
using System;

namespace Dranefen.GUI
{
    public class Ad : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Backing delegate for LinkClicked; it is raised only when the browser tries to leave Url.
        /// </summary>
        private EventHandler mLinkClicked;
        /// <summary>
        /// Null until a Start with a connection; each such Start stops the previous one and
        /// replaces it.
        /// </summary>
        private OnIdleCommand mOnIdle;

        private IContainer components;
        private PanelsHost mPanels;
        private HostedPanel mLoadingPanel;
        private LoadingControl mLoadingControl;
        private HostedPanel webPanel;
        private WebBrowser WB;
        private HostedPanel mOfflinePanel;
        private PictureBox VBack;
        private SimplePanel mLoadingFrame;

        #region Properties

        [DefaultValue(false)]
        public bool PreventCaching { get; set; }

        [DefaultValue("")]
        public string Url { get; set; }

        Bitmap _offlineImage = null;
        [DefaultValue(null)]
        public Bitmap OfflineImage {
            get { return _offlineImage; }
            set {
                // The picture box is updated only when the reference changes.
                if (_offlineImage != value) {
                    _offlineImage = value;
                    VBack.Image = value;
                }
            }
        }

        [DefaultValue("")]
        public string OfflineAdLink { get; set; }

        [DefaultValue(false)]
        public bool AutoStart { get; set; }

        public event EventHandler LinkClicked
        {
            add { mLinkClicked += value; }
            remove { mLinkClicked -= value; }
        }
        

        #endregion

        void OnLinkClicked(object sender, EventArgs e)
        {
            if (mLinkClicked != null)
                mLinkClicked(sender, e);
        }

        #region Remote ad waiting interaction

        void BeginWaitForAd()
        {
            mPanels.SelectedPanel = mOfflinePanel;
        }

        void SwitchToOfflineAd(object s, EventArgs e)
        {
            InvokeManager.Generic.InvokeMethod(this, BeginWaitForAd);
        }

        void WB_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Matching is by substring, so the cache-busting address built in Start still contains
            // Url and stays in the browser; any other address is cancelled and handed to
            // Services.OpenUrl.
            if (!e.Url.OriginalString.Contains(Url)) {
                e.Cancel = true;
                Services.OpenUrl(e.Url.OriginalString);
                OnLinkClicked(this, EventArgs.Empty);
            }
        }

        void WB_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Documents whose address lacks Url do not stop the fallback or switch panels.
            if (e.Url.OriginalString.Contains(Url)) {
                mOnIdle.Stop();
                mPanels.SelectedPanel = webPanel;
            }
        }
        #endregion

        void pb_Click(object sender, EventArgs e)
        {
            Services.OpenUrl(OfflineAdLink);
        }

        #region Public Methods
        public void Start()
        {
            //default to loading panel
            mPanels.SelectedPanel = mLoadingPanel;

            // Stopping the old command keeps an earlier fallback from replacing the panel during
            // this load.
            if (mOnIdle != null)
                mOnIdle.Stop();

            if (Services.IsConnectionAvailable(Url)) {

                mOnIdle = new OnIdleCommand(5000);
                mOnIdle.Idle += SwitchToOfflineAd;
                mOnIdle.Touch();

                //send random param to make image uncacheable
                if (PreventCaching) {
                    Random r = new Random();

                    // Url "a?x=1" with r.Next() returning 42 gives "a?x=1&=42"; Url "a" gives
                    // "a?=42".
                    WB.Url = new Uri(string.Format("{0}{1}={2}", Url, Url.Contains("?") ? '&' : '?', r.Next()));
                }
                else
                    WB.Url = new Uri(Url);
            }
            else
                //if no connection is available, load the offline ad immediately, without waiting
                BeginWaitForAd();
        }

        public void Abort()
        {            
            if (mOnIdle != null) {
                // Only the fallback is stopped; the browser keeps loading and the current panel
                // stays.
                mOnIdle.Stop();
            }
        }

        #endregion
       

        #region ISupportInitialize Members

        public void BeginInit()
        {
            ;
        }

        public void EndInit()
        {
            // Skipping Start in the designer keeps it from checking the connection or navigating.
            if (!DesignMode) {

                if (AutoStart)
                    Start();
            }
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            mPanels = new PanelsHost();
            mLoadingPanel = new HostedPanel();
            mLoadingFrame = new SimplePanel();
            mLoadingControl = new LoadingControl();
            webPanel = new HostedPanel();
            WB = new WebBrowser();
            mOfflinePanel = new HostedPanel();
            VBack = new PictureBox();
            mPanels.SuspendLayout();
            mLoadingPanel.SuspendLayout();
            mLoadingFrame.SuspendLayout();
            ((ISupportInitialize)mLoadingControl).BeginInit();
            webPanel.SuspendLayout();
            mOfflinePanel.SuspendLayout();
            ((ISupportInitialize)VBack).BeginInit();
            SuspendLayout();
            // 
            // mPanels
            // 
            mPanels.Controls.Add(mLoadingPanel);
            mPanels.Controls.Add(webPanel);
            mPanels.Controls.Add(mOfflinePanel);
            mPanels.Dock = DockStyle.Fill;
            mPanels.Location = new Point(0, 0);
            mPanels.SelectedIndex = 0;
            mPanels.SelectedPanel = mLoadingPanel;
            mPanels.Size = new Size(100, 100);
            mPanels.TabIndex = 5;
            // 
            // mLoadingPanel
            // 
            mLoadingPanel.Controls.Add(mLoadingFrame);
            mLoadingPanel.Image = null;
            mLoadingPanel.Location = new Point(0, 0);
            mLoadingPanel.Size = new Size(100, 100);
            mLoadingPanel.TabFontColor = Color.Empty;
            // 
            // mLoadingFrame
            // 
            mLoadingFrame.BottomBorderColor = Color.WhiteSmoke;
            mLoadingFrame.Controls.Add(mLoadingControl);
            mLoadingFrame.DefaultBorderColor = Color.WhiteSmoke;
            mLoadingFrame.Dock = DockStyle.Fill;
            mLoadingFrame.LeftBorderColor = Color.WhiteSmoke;
            mLoadingFrame.Location = new Point(0, 0);
            mLoadingFrame.RightBorderColor = Color.WhiteSmoke;
            mLoadingFrame.Size = new Size(100, 100);
            mLoadingFrame.TabIndex = 1;
            mLoadingFrame.TopBorderColor = Color.WhiteSmoke;
            // 
            // mLoadingControl
            // 
            mLoadingControl.Anchor = AnchorStyles.None;
            mLoadingControl.Location = new Point(42, 42);
            mLoadingControl.Size = new Size(16, 16);
            mLoadingControl.TabIndex = 0;
            // 
            // webPanel
            // 
            webPanel.Controls.Add(WB);
            webPanel.Image = null;
            webPanel.Location = new Point(0, 0);
            webPanel.Size = new Size(100, 100);
            webPanel.TabFontColor = Color.Empty;
            // 
            // WB
            // 
            WB.AllowWebBrowserDrop = false;
            WB.Dock = DockStyle.Fill;
            WB.IsWebBrowserContextMenuEnabled = false;
            WB.Location = new Point(0, 0);
            WB.MinimumSize = new Size(20, 20);
            WB.ScrollBarsEnabled = false;
            WB.Size = new Size(100, 100);
            WB.TabIndex = 2;
            WB.Url = new Uri("", UriKind.Relative);
            WB.WebBrowserShortcutsEnabled = false;
            WB.Navigating += new WebBrowserNavigatingEventHandler(WB_Navigating);
            WB.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WB_DocumentCompleted);
            // 
            // mOfflinePanel
            // 
            mOfflinePanel.Controls.Add(VBack);
            mOfflinePanel.Image = null;
            mOfflinePanel.Location = new Point(0, 0);
            mOfflinePanel.Size = new Size(100, 100);
            mOfflinePanel.TabFontColor = Color.Empty;
            // 
            // VBack
            // 
            VBack.Cursor = Cursors.Hand;
            VBack.Dock = DockStyle.Fill;
            VBack.Location = new Point(0, 0);
            VBack.Size = new Size(100, 100);
            VBack.TabIndex = 0;
            VBack.TabStop = false;
            VBack.Click += new EventHandler(pb_Click);
            // 
            // Ad
            // 
            Controls.Add(mPanels);
            Size = new Size(100, 100);
            mPanels.ResumeLayout(false);
            mLoadingPanel.ResumeLayout(false);
            mLoadingFrame.ResumeLayout(false);
            ((ISupportInitialize)mLoadingControl).EndInit();
            webPanel.ResumeLayout(false);
            mOfflinePanel.ResumeLayout(false);
            ((ISupportInitialize)VBack).EndInit();
            ResumeLayout(false);
        }
    }
}
