using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Skinned title bar of a section.
    /// </summary>
    [ToolboxItem(true)]
    public class Header : BaseControl
    {
        private string m_Style = "";

        protected override string DefaultSkinPath
        {
            get { return "Skin_Data_Header"; }
        }

        /// <summary>
        /// Gets or sets the name of the text style of the header ("Heading4"...).
        /// </summary>
        [DefaultValue("")]
        public string Style
        {
            get { return m_Style; }
            set
            {
                m_Style = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rectangle = GetClientRectangle();
            rectangle.Inflate(-4, 0);
            DrawText(e, rectangle);
        }
    }
}
