using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Buttons that zoom a <see cref="ZoomableControl"/> out, in and to fit, and the zoom shown in percent.
    /// </summary>
    [ToolboxItem(true)]
    public class ZoomControlBox : UserControl
    {
        private ZoomableControl zoomableControl;
        private readonly System.Windows.Forms.Button zoomOutButton = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button zoomInButton = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button fitButton = new System.Windows.Forms.Button();
        private readonly Label zoomLabel = new Label();

        public ZoomControlBox()
        {
            zoomOutButton.Text = "-";
            zoomInButton.Text = "+";
            fitButton.Text = "Fit";
            zoomLabel.TextAlign = ContentAlignment.MiddleCenter;
            zoomOutButton.Click += delegate { ZoomBy(0.5f); };
            zoomInButton.Click += delegate { ZoomBy(2f); };
            fitButton.Click += delegate { if (zoomableControl != null) zoomableControl.Fit(AdvancedPictureBox.FitTypes.Full); };
            Controls.AddRange(new Control[] { zoomOutButton, zoomLabel, zoomInButton, fitButton });
            Size = new Size(182, 27);
            UpdateZoomText(this, EventArgs.Empty);
        }

        /// <summary>The control zoomed.</summary>
        [DefaultValue(null)]
        public ZoomableControl ZoomableControl
        {
            get { return zoomableControl; }
            set
            {
                if (zoomableControl != null)
                    zoomableControl.ZoomChanged -= UpdateZoomText;
                zoomableControl = value;
                if (zoomableControl != null)
                    zoomableControl.ZoomChanged += UpdateZoomText;
                UpdateZoomText(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the button that fits the content is shown.</summary>
        [DefaultValue(true)]
        public bool ShowFitControl
        {
            get { return fitButton.Visible; }
            set
            {
                fitButton.Visible = value;
                PerformLayout();
            }
        }

        private void ZoomBy(float factor)
        {
            if (zoomableControl != null)
                zoomableControl.Zoom *= factor;
        }

        private void UpdateZoomText(object sender, EventArgs e)
        {
            zoomLabel.Text = zoomableControl == null ? "" : string.Format("{0:0}%", zoomableControl.Zoom * 100f);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int height = ClientSize.Height, button = Math.Min(height, 24);
            int fitWidth = fitButton.Visible ? 40 : 0;
            zoomOutButton.Bounds = new Rectangle(0, (height - button) / 2, button, button);
            fitButton.Bounds = new Rectangle(ClientSize.Width - fitWidth, (height - button) / 2, fitWidth, button);
            zoomInButton.Bounds = new Rectangle(ClientSize.Width - fitWidth - button, (height - button) / 2, button, button);
            zoomLabel.Bounds = new Rectangle(button, 0, Math.Max(0, zoomInButton.Left - button), height);
            base.OnLayout(e);
        }
    }
}
