/*
 * Routes two of the image viewer form's click events to dialogs on MainApplication, passing the
 * form itself as the first argument.
 */
#pragma warning disable

using System;
using System.IO.Ports;
using System.Resources;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

using GlobalConfiguration;

using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.GUI.Components;
using Dranefen.General;
using Dranefen.Showroom;
using Dranefen.Thumbnails;

namespace Dranefen.ImageViewer
{
    public sealed partial class ImageViewerForm : SkinnedForm
    {
        private void recommendButton_Click(object sender, EventArgs e)
        {
            MainApplication.ShowRecommendationForm(this);
        }

        private void printOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The print-order call takes an array, so this.alr's FullName is wrapped in a
            // one-element array and only that single entry is passed.
            MainApplication.ShowOrderPrintsDialog(this, new[] { this.alr.FullName });
        }
    }
}
#pragma warning restore
