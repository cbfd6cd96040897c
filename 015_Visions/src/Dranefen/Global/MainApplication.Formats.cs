using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Global
{
    public static partial class MainApplication
    {
        /// <summary>
        /// The parameters a picture is saved with: for JPEG the user is asked the quality; the other formats take none.
        /// May be called from any thread; the question is asked on the thread of <paramref name="owner"/>.
        /// </summary>
        /// <returns><see langword="false"/> when the user cancels the question.</returns>
        public static bool FillFormatParameters(ImageCodecInfo codec, Control owner, out EncoderParameters parameters)
        {
            parameters = null;
            if (codec == null || codec.FormatID != ImageFormat.Jpeg.Guid)
                return true;

            long quality = 0;
            if (owner != null && owner.InvokeRequired)
                owner.Invoke(new MethodInvoker(delegate { quality = AskQuality(owner); }));
            else
                quality = AskQuality(owner);
            if (quality == 0)
                return false;

            parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
            return true;
        }

        private static long AskQuality(Control owner)
        {
            using (QualityDialog dialog = new QualityDialog())
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? (long)dialog.Quality.Value : 0;
            }
        }

        /// <summary>Asks the quality (1 to 100) of the JPEG pictures about to be saved.</summary>
        private sealed class QualityDialog : SkinnedForm
        {
            public readonly NumericUpDown Quality = new NumericUpDown();

            public QualityDialog()
            {
                Label label = new Label();
                Dranefen.GUI.Button okButton = new Dranefen.GUI.Button();
                Dranefen.GUI.Button cancelButton = new Dranefen.GUI.Button();

                label.Text = "JPEG quality:";
                label.Location = new Point(8, 12);
                label.AutoSize = true;
                Quality.Name = "quality";
                Quality.Minimum = 1;
                Quality.Maximum = 100;
                Quality.Value = 90;
                Quality.Location = new Point(100, 10);
                Quality.Size = new Size(60, 20);
                okButton.Name = "okButton";
                okButton.Text = "OK";
                okButton.DialogResult = DialogResult.OK;
                okButton.Location = new Point(96, 44);
                okButton.Size = new Size(70, 24);
                cancelButton.Name = "cancelButton";
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.Location = new Point(172, 44);
                cancelButton.Size = new Size(70, 24);
                ContainerPanel.Controls.AddRange(new Control[] { label, Quality, okButton, cancelButton });

                AcceptButton = okButton;
                CancelButton = cancelButton;
                CanSize = false;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(258, 108);
                Text = "Save";
            }
        }
    }
}
