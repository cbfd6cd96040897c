using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// A window without a border that shows a picture while the main window is being built; it closes itself
    /// when the main window is shown.
    /// </summary>
    public class Splash : Form
    {
        private readonly Form m_MainForm;
        private Image m_SplashImage;

        /// <summary>Creates the splash of the given main window.</summary>
        public Splash(Form mainForm)
        {
            m_MainForm = mainForm;
            m_MainForm.Shown += OnMainFormShown;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
        }

        /// <summary>Gets or sets the picture shown; the window takes its size.</summary>
        public Image SplashImage
        {
            get { return m_SplashImage; }
            set
            {
                m_SplashImage = value;
                if (value != null)
                    ClientSize = value.Size;
                Invalidate();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The main window is built before the message loop runs: paint now.
            if (Visible)
                Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_SplashImage != null)
                e.Graphics.DrawImage(m_SplashImage, 0, 0, m_SplashImage.Width, m_SplashImage.Height);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_MainForm.Shown -= OnMainFormShown;
            base.OnFormClosed(e);
        }

        private void OnMainFormShown(object sender, EventArgs e)
        {
            Close();
        }
    }
}
