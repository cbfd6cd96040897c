using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dranefen.General.Imaging;
using Dranefen.GUI;
using Dranefen.Imaging;

namespace Dranefen.Global
{
    /// <summary>
    /// Asks the format images are saved in, with the JPEG quality, and (with <see cref="ShowSaveAs"/>) the file they are saved to.
    /// </summary>
    public sealed class SaveImageDialog : SkinnedForm
    {
        private readonly Bitmap[] images;
        private readonly ComboBox formatComboBox = new ComboBox();
        private readonly NumericUpDown qualityUpDown = new NumericUpDown();
        private readonly Label qualityLabel = new Label();
        private readonly Label fileLabel = new Label();
        private readonly TextBox fileTextBox = new TextBox();
        private readonly Dranefen.GUI.Button browseButton = new Dranefen.GUI.Button();
        private readonly System.Windows.Forms.CheckBox extensionCheckBox = new System.Windows.Forms.CheckBox();
        private bool showSaveAs;

        public SaveImageDialog(Bitmap[] images, ImageFormat format) : this(images, format, false)
        {
        }

        /// <param name="images">The images to save.</param>
        /// <param name="format">The format chosen first.</param>
        /// <param name="showSaveAs">Whether the file to save to is asked too.</param>
        public SaveImageDialog(Bitmap[] images, ImageFormat format, bool showSaveAs)
        {
            this.images = images;

            Label formatLabel = new Label();
            Dranefen.GUI.Button okButton = new Dranefen.GUI.Button();
            Dranefen.GUI.Button cancelButton = new Dranefen.GUI.Button();

            formatLabel.Text = "Format:";
            formatLabel.Location = new Point(8, 12);
            formatLabel.AutoSize = true;
            formatComboBox.Name = "formatComboBox";
            formatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            formatComboBox.Location = new Point(90, 9);
            formatComboBox.Size = new Size(120, 21);
            foreach (string title in Extensions.GetSupportedImageFilesTitles())
                formatComboBox.Items.Add(title);
            qualityLabel.Text = "JPEG quality:";
            qualityLabel.Location = new Point(8, 42);
            qualityLabel.AutoSize = true;
            qualityUpDown.Name = "qualityUpDown";
            qualityUpDown.Minimum = 1;
            qualityUpDown.Maximum = 100;
            qualityUpDown.Value = 90;
            qualityUpDown.Location = new Point(90, 40);
            qualityUpDown.Size = new Size(60, 20);
            fileLabel.Text = "Save as:";
            fileLabel.Location = new Point(8, 72);
            fileLabel.AutoSize = true;
            fileTextBox.Name = "fileTextBox";
            fileTextBox.Location = new Point(90, 69);
            fileTextBox.Size = new Size(250, 20);
            browseButton.Name = "browseButton";
            browseButton.Text = "Browse...";
            browseButton.Location = new Point(346, 67);
            browseButton.Size = new Size(80, 24);
            browseButton.Click += OnBrowseClick;
            extensionCheckBox.Name = "extensionCheckBox";
            extensionCheckBox.Text = "Give the file the extension of the format";
            extensionCheckBox.Checked = true;
            extensionCheckBox.Location = new Point(90, 96);
            extensionCheckBox.Size = new Size(300, 20);
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(270, 128);
            okButton.Size = new Size(75, 24);
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(351, 128);
            cancelButton.Size = new Size(75, 24);
            ContainerPanel.Controls.AddRange(new Control[] { formatLabel, formatComboBox, qualityLabel, qualityUpDown, fileLabel, fileTextBox, browseButton, extensionCheckBox, okButton, cancelButton });

            formatComboBox.SelectedIndexChanged += OnFormatChanged;
            string selected;
            formatComboBox.SelectedItem = Extensions.SupportedImageTitles.TryGetValue(FindFormat(format), out selected) ? selected : "JPEG";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            CanSize = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(438, 188);
            Text = "Save Image";
            ShowSaveAs = showSaveAs;
        }

        /// <summary>Shows a control with more settings (which pages of a template and at what size) under the format; the buttons move below it.</summary>
        public void SetExtendedConfiguration(Control configuration)
        {
            int top = showSaveAs ? 124 : 68;
            int grow = top + configuration.Height + 8 - 128;
            foreach (Control control in ContainerPanel.Controls)
                if (control is Dranefen.GUI.Button && control != browseButton)
                    control.Top += grow;
            configuration.Location = new Point(8, top);
            ContainerPanel.Controls.Add(configuration);
            ClientSize = new Size(Math.Max(ClientSize.Width, configuration.Width + 16), ClientSize.Height + grow);
        }

        /// <summary>Whether the file to save to is asked.</summary>
        public bool ShowSaveAs
        {
            get { return showSaveAs; }
            set
            {
                showSaveAs = value;
                fileLabel.Visible = fileTextBox.Visible = browseButton.Visible = extensionCheckBox.Visible = value;
            }
        }

        /// <summary>The file the images are saved to.</summary>
        public string SaveAs
        {
            get { return fileTextBox.Text; }
            set { fileTextBox.Text = value; OnFormatChanged(this, EventArgs.Empty); }
        }

        /// <summary>Whether the file is given the extension of the chosen format.</summary>
        public bool AutoExtension
        {
            get { return extensionCheckBox.Checked; }
        }

        /// <summary>The chosen format.</summary>
        public ImageFormat TargetFormat
        {
            get { return Extensions.SupportedImageFormats[(string)formatComboBox.SelectedItem]; }
        }

        /// <summary>The parameters of the encoder: the quality for JPEG, none for the other formats.</summary>
        public EncoderParameters Parameters
        {
            get
            {
                if (TargetFormat.Guid != ImageFormat.Jpeg.Guid)
                    return null;
                EncoderParameters parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)qualityUpDown.Value);
                return parameters;
            }
        }

        private static ImageFormat FindFormat(ImageFormat format)
        {
            foreach (ImageFormat known in Extensions.SupportedImageTitles.Keys)
                if (format != null && known.Guid == format.Guid)
                    return known;
            return ImageFormat.Jpeg;
        }

        private void OnFormatChanged(object sender, EventArgs e)
        {
            bool jpeg = TargetFormat.Guid == ImageFormat.Jpeg.Guid;
            qualityLabel.Enabled = qualityUpDown.Enabled = jpeg;
            if (AutoExtension && !string.IsNullOrEmpty(fileTextBox.Text))
                fileTextBox.Text = Path.ChangeExtension(fileTextBox.Text, ImagingHelpers.GetImageFormatExtension(TargetFormat));
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                string title = (string)formatComboBox.SelectedItem;
                dialog.Filter = title + "|" + Extensions.GetFormatExtensions(title);
                dialog.FileName = fileTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    fileTextBox.Text = dialog.FileName;
            }
        }
    }
}
