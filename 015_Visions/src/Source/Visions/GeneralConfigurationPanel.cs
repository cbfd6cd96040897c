/*
 * A settings panel that shows five options of a FlickrSettings object in check boxes and up-down
 * controls, and writes them back. The constructor subscribes to the settings' SavingConfiguration
 * event. UpdateConfigurationPanel copies stored values into the controls, and
 * OnSavingConfiguration copies the controls back into the settings. The int option stores -1 to
 * mean off, which the panel shows as an unchecked box. The updatingPanel flag stops the up-down's
 * ValueChanged handler from ticking that box while values are being loaded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Dranefen.GUI;
using Dranefen.General;
using CheckBox = Dranefen.GUI.CheckBox;
using GroupBox = Dranefen.GUI.GroupBox;

namespace Dranefen.Visions
{
    [ToolboxItem(false)]
    public sealed class GeneralConfigurationPanel : ConfigurationPanel
    {
        private IContainer components;
        private CheckBox optionOneCheckBox;
        private GroupBox optionThreeGroupBox;
        private GroupBox generalGroupBox;
        private CheckBox optionTwoCheckBox;
        private CheckBox optionThreeCheckBox;
        private GroupBox limitsGroupBox;
        private Label longOptionLabel;
        private NumericUpDown longOptionUpDown;
        private Label longOptionUnitLabel;
        private CheckBox optionFourCheckBox;
        private NumericUpDown intOptionUpDown;
        private Label intOptionUnitLabel;
        private CheckBox intOptionCheckBox;

        private FlickrSettings settings;
        /// <summary>
        /// True only while UpdateConfigurationPanel sets the int option controls, so the up-down's
        /// ValueChanged handler can tell loaded values from user edits.
        /// </summary>
        private bool updatingPanel;

        public GeneralConfigurationPanel(FlickrSettings flickrSettings)
        {
            InitializeComponent();

            settings = flickrSettings;
            settings.SavingConfiguration += OnSavingConfiguration;
            // OnDisposed removes the SavingConfiguration subscription, so the settings object
            // stops calling into a disposed panel.
            Disposed += OnDisposed;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            optionOneCheckBox = new CheckBox();
            optionThreeGroupBox = new GroupBox();
            optionThreeCheckBox = new CheckBox();
            generalGroupBox = new GroupBox();
            optionFourCheckBox = new CheckBox();
            optionTwoCheckBox = new CheckBox();
            limitsGroupBox = new GroupBox();
            intOptionUpDown = new NumericUpDown();
            intOptionUnitLabel = new Label();
            intOptionCheckBox = new CheckBox();
            longOptionUpDown = new NumericUpDown();
            longOptionUnitLabel = new Label();
            longOptionLabel = new Label();
            optionThreeGroupBox.SuspendLayout();
            generalGroupBox.SuspendLayout();
            limitsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(intOptionUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(longOptionUpDown)).BeginInit();
            SuspendLayout();
            // optionOneCheckBox
            optionOneCheckBox.Checked = false;
            optionOneCheckBox.CheckState = CheckState.Unchecked;
            optionOneCheckBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            optionOneCheckBox.Location = new Point(12, 37);
            optionOneCheckBox.Name = StringDecryptor.DecryptString(-949639845);
            optionOneCheckBox.Pushed = false;
            optionOneCheckBox.ShadowEnabled = ExpandedBoolean.True;
            optionOneCheckBox.Size = new Size(376, 17);
            optionOneCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
            optionOneCheckBox.TabIndex = 1;
            optionOneCheckBox.Text = StringDecryptor.DecryptString(-949639892);
            optionOneCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            optionOneCheckBox.ThreeState = false;
            // optionThreeGroupBox
            optionThreeGroupBox.CaptionColor = Color.Black;
            optionThreeGroupBox.Controls.Add(optionThreeCheckBox);
            optionThreeGroupBox.Dock = DockStyle.Top;
            optionThreeGroupBox.Location = new Point(0, 82);
            optionThreeGroupBox.Name = StringDecryptor.DecryptString(-949639922);
            optionThreeGroupBox.Size = new Size(490, 46);
            optionThreeGroupBox.TabIndex = 1;
            optionThreeGroupBox.Text = StringDecryptor.DecryptString(-949639682);
            // optionThreeCheckBox
            optionThreeCheckBox.Checked = false;
            optionThreeCheckBox.CheckState = CheckState.Unchecked;
            optionThreeCheckBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            optionThreeCheckBox.Location = new Point(12, 19);
            optionThreeCheckBox.Name = StringDecryptor.DecryptString(-949639700);
            optionThreeCheckBox.Pushed = false;
            optionThreeCheckBox.ShadowEnabled = ExpandedBoolean.True;
            optionThreeCheckBox.Size = new Size(376, 17);
            optionThreeCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
            optionThreeCheckBox.TabIndex = 0;
            optionThreeCheckBox.Text = StringDecryptor.DecryptString(-949639738);
            optionThreeCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            optionThreeCheckBox.ThreeState = false;
            // generalGroupBox
            generalGroupBox.CaptionColor = Color.Black;
            generalGroupBox.Controls.Add(optionFourCheckBox);
            generalGroupBox.Controls.Add(optionOneCheckBox);
            generalGroupBox.Controls.Add(optionTwoCheckBox);
            generalGroupBox.Dock = DockStyle.Top;
            generalGroupBox.Location = new Point(0, 0);
            generalGroupBox.Name = StringDecryptor.DecryptString(-949639775);
            generalGroupBox.Size = new Size(490, 82);
            generalGroupBox.TabIndex = 0;
            generalGroupBox.Text = StringDecryptor.DecryptString(-949639791);
            // optionFourCheckBox
            optionFourCheckBox.Checked = false;
            optionFourCheckBox.CheckState = CheckState.Unchecked;
            optionFourCheckBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            optionFourCheckBox.Location = new Point(12, 54);
            optionFourCheckBox.Name = StringDecryptor.DecryptString(-949639777);
            optionFourCheckBox.Pushed = false;
            optionFourCheckBox.ShadowEnabled = ExpandedBoolean.True;
            optionFourCheckBox.Size = new Size(376, 17);
            optionFourCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
            optionFourCheckBox.TabIndex = 2;
            optionFourCheckBox.Text = StringDecryptor.DecryptString(-949640583);
            optionFourCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            optionFourCheckBox.ThreeState = false;
            // optionTwoCheckBox
            optionTwoCheckBox.Checked = false;
            optionTwoCheckBox.CheckState = CheckState.Unchecked;
            optionTwoCheckBox.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            optionTwoCheckBox.Location = new Point(12, 20);
            optionTwoCheckBox.Name = StringDecryptor.DecryptString(-949640637);
            optionTwoCheckBox.Pushed = false;
            optionTwoCheckBox.ShadowEnabled = ExpandedBoolean.True;
            optionTwoCheckBox.Size = new Size(280, 17);
            optionTwoCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
            optionTwoCheckBox.TabIndex = 0;
            optionTwoCheckBox.Text = StringDecryptor.DecryptString(-949640650);
            optionTwoCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            optionTwoCheckBox.ThreeState = false;
            // limitsGroupBox
            limitsGroupBox.CaptionColor = Color.Black;
            limitsGroupBox.Controls.Add(intOptionUpDown);
            limitsGroupBox.Controls.Add(intOptionUnitLabel);
            limitsGroupBox.Controls.Add(intOptionCheckBox);
            limitsGroupBox.Controls.Add(longOptionUpDown);
            limitsGroupBox.Controls.Add(longOptionUnitLabel);
            limitsGroupBox.Controls.Add(longOptionLabel);
            limitsGroupBox.Dock = DockStyle.Top;
            limitsGroupBox.Location = new Point(0, 128);
            limitsGroupBox.Name = StringDecryptor.DecryptString(-949640695);
            limitsGroupBox.Size = new Size(490, 62);
            limitsGroupBox.TabIndex = 2;
            limitsGroupBox.Text = StringDecryptor.DecryptString(-949640455);
            // intOptionUpDown
            intOptionUpDown.Location = new Point(251, 36);
            intOptionUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            intOptionUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            intOptionUpDown.Name = StringDecryptor.DecryptString(-949640473);
            intOptionUpDown.Size = new Size(63, 20);
            intOptionUpDown.TabIndex = 2;
            intOptionUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            intOptionUpDown.ValueChanged += (sender, e) =>
            {
                if(!updatingPanel)
                {
                    intOptionCheckBox.Checked = true;
                }
            };
            // intOptionUnitLabel
            intOptionUnitLabel.AutoSize = true;
            intOptionUnitLabel.Location = new Point(314, 40);
            intOptionUnitLabel.Name = StringDecryptor.DecryptString(-949640511);
            intOptionUnitLabel.Size = new Size(20, 13);
            intOptionUnitLabel.TabIndex = 3;
            intOptionUnitLabel.Text = StringDecryptor.DecryptString(-949640500);
            intOptionUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // intOptionCheckBox
            intOptionCheckBox.Checked = false;
            intOptionCheckBox.CheckState = CheckState.Unchecked;
            intOptionCheckBox.Location = new Point(12, 37);
            intOptionCheckBox.Name = StringDecryptor.DecryptString(-949640521);
            intOptionCheckBox.Pushed = false;
            intOptionCheckBox.Size = new Size(243, 17);
            intOptionCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
            intOptionCheckBox.TabIndex = 1;
            intOptionCheckBox.Text = StringDecryptor.DecryptString(-949640559);
            intOptionCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            intOptionCheckBox.ThreeState = false;
            // longOptionUpDown
            longOptionUpDown.Location = new Point(83, 16);
            longOptionUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            longOptionUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            longOptionUpDown.Name = StringDecryptor.DecryptString(-949640348);
            longOptionUpDown.Size = new Size(63, 20);
            longOptionUpDown.TabIndex = 0;
            longOptionUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // longOptionUnitLabel
            longOptionUnitLabel.AutoSize = true;
            longOptionUnitLabel.Location = new Point(146, 20);
            longOptionUnitLabel.Name = StringDecryptor.DecryptString(-949639637);
            longOptionUnitLabel.Size = new Size(23, 13);
            longOptionUnitLabel.TabIndex = 0;
            longOptionUnitLabel.Text = StringDecryptor.DecryptString(-949640359);
            longOptionUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // longOptionLabel
            longOptionLabel.AutoSize = true;
            longOptionLabel.Location = new Point(12, 20);
            longOptionLabel.Name = StringDecryptor.DecryptString(-949640384);
            longOptionLabel.Size = new Size(64, 13);
            longOptionLabel.TabIndex = 0;
            longOptionLabel.Text = StringDecryptor.DecryptString(-949640369);
            longOptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // GeneralConfigurationPanel
            Controls.Add(limitsGroupBox);
            Controls.Add(optionThreeGroupBox);
            Controls.Add(generalGroupBox);
            Name = StringDecryptor.DecryptString(-949640415);
            Size = new Size(490, 433);
            optionThreeGroupBox.ResumeLayout(false);
            optionThreeGroupBox.PerformLayout();
            generalGroupBox.ResumeLayout(false);
            generalGroupBox.PerformLayout();
            limitsGroupBox.ResumeLayout(false);
            limitsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(intOptionUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(longOptionUpDown)).EndInit();
            ResumeLayout(false);
        }

        public override string Title
        {
            get
            {
                return StringDecryptor.DecryptString(-949640113);
            }
        }

        public override string Description
        {
            get
            {
                return StringDecryptor.DecryptString(-949640444);
            }
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            settings.SavingConfiguration -= OnSavingConfiguration;
        }

        public override void UpdateConfigurationPanel()
        {
            base.UpdateConfigurationPanel();

            optionOneCheckBox.Checked = settings.GetOptionOne();
            optionTwoCheckBox.Checked = settings.GetOptionTwo();
            optionThreeCheckBox.Checked = settings.GetOptionThree();
            // Clamped to the up-down's 1..1000 range, because NumericUpDown rejects a Value
            // outside Minimum and Maximum; a stored 0 shows as 1 and 5000 as 1000.
            longOptionUpDown.Value = (int)Math.Min(Math.Max(settings.GetLongOption(), 1), 1000);
            optionFourCheckBox.Checked = settings.GetOptionFour();

            // Raised before the int controls change, so a stored -1 leaves the box unchecked even
            // though the up-down then moves to 250.
            updatingPanel = true;

            intOptionCheckBox.Checked = settings.GetIntOption() > -1;
            // Any value of -1 or below shows the default 250 in the up-down.
            intOptionUpDown.Value = settings.GetIntOption() > -1 ? settings.GetIntOption() : 250;

            updatingPanel = false;
        }

        private void OnSavingConfiguration(object sender, EventArgs e)
        {
            settings.SetOptionOne(optionOneCheckBox.Checked);
            settings.SetOptionTwo(optionTwoCheckBox.Checked);
            settings.SetOptionThree(optionThreeCheckBox.Checked);
            settings.SetOptionFour(optionFourCheckBox.Checked);
            settings.SetLongOption((long)longOptionUpDown.Value);

            // An unchecked box saves -1 and drops the up-down value; checked with 500, it saves
            // 500.
            settings.SetIntOption(intOptionCheckBox.Checked ? (int)intOptionUpDown.Value : -1);
        }
    }
}
