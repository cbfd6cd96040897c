using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.Plugins.AutoDesigner
{
    /// <summary>
    /// Edits the text of a <see cref="TextItem"/> layer, its font, colour and direction; the rest of its configuration stays.
    /// </summary>
    public class TextItemEditor : ItemConfigurationEditor
    {
        private TextEditorControl textEditorControl;
        private TextItemConfig loadedConfig;

        public TextItemEditor()
        {
            InitializeComponent();
        }

        public override void LoadItem(Layer fromLayer)
        {
            base.LoadItem(fromLayer);
            this.loadedConfig = fromLayer.Configuration as TextItemConfig;
            if (this.loadedConfig == null)
                return;
            this.textEditorControl.Text = this.loadedConfig.Text;
            this.textEditorControl.SelectedFont = this.loadedConfig.Font;
            this.textEditorControl.SelectedFontColor = this.loadedConfig.Color;
            this.textEditorControl.TextRightToLeft = this.loadedConfig.TextFormat != null
                && (this.loadedConfig.TextFormat.FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0;
        }

        public override ItemConfiguration GenerateItem()
        {
            StringFormat format = this.loadedConfig != null && this.loadedConfig.TextFormat != null
                ? (StringFormat)this.loadedConfig.TextFormat.Clone() : new StringFormat();
            if (this.textEditorControl.TextRightToLeft)
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            else
                format.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
            Font font = this.textEditorControl.SelectedFont ?? this.Font;
            if (this.loadedConfig == null)
                return new TextItemConfig(this.textEditorControl.Text, font, this.textEditorControl.SelectedFontColor, format);
            return new TextItemConfig(this.textEditorControl.Text, font, this.textEditorControl.SelectedFontColor, format,
                this.loadedConfig.Shadowed, this.loadedConfig.ShadowOffset, this.loadedConfig.ShadowColor);
        }

        private void textEditorControl_TextSettingsChanged(object sender, EventArgs e)
        {
            this.InitiateSettingChangedEvent();
        }

        private void InitializeComponent()
        {
            this.textEditorControl = new TextEditorControl();
            this.SuspendLayout();
            // 
            // textEditorControl
            // 
            this.textEditorControl.Dock = DockStyle.Fill;
            this.textEditorControl.Name = "textEditorControl";
            this.textEditorControl.TabIndex = 0;
            this.textEditorControl.TextSettingsChanged += new EventHandler(this.textEditorControl_TextSettingsChanged);
            // 
            // TextItemEditor
            // 
            this.Controls.Add(this.textEditorControl);
            this.Name = "TextItemEditor";
            this.Size = new Size(280, 132);
            this.ResumeLayout(false);
        }
    }
}
