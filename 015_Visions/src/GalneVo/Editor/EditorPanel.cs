/*
 * Declares one part of a partial Windows Forms panel class that derives from BaseApplicationPanel.
 * It holds references to the panel's child controls and to private editing state, such as bitmaps,
 * image frames, plugin objects and settings editors. It also exposes a static configuration object
 * shared by every instance. Disposal releases the component container before handing off to the
 * base class, and the one-argument constructor forwards to a two-argument overload, passing null
 * as the second argument.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;
using Dranefen.GUI.Components;
using Dranefen.BoxNetServices;
using Dranefen.FlickrServices;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using Dranefen.Editor.Notifications;
using Dranefen.Editor.Effects;
using Dranefen.Editor.Templates;
using Dranefen.Editor.TemplateEditor;
using Dranefen.Editor.TemplateEditor.Dialogs;

namespace Dranefen.Editor
{
    public sealed partial class EditorPanel : BaseApplicationPanel
    {
        #region Controls
        /// <summary>
        /// Container for non-visual components. Dispose releases it only when it is non-null, so
        /// anything added to it is disposed together with the panel.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private Dranefen.GUI.Button button1;
        private PanelsHost panelsHost1;
        private HostedPanel hostedPanel1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its type also defines the nested SelectionTypes enum, which the selectionType field
        /// below stores.
        /// </summary>
        private AdvancedPictureBox advancedPictureBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// A standard TableLayoutPanel, which lays out its child controls in rows and columns.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private Dranefen.GUI.PictureBox pictureBox1;
        private Dranefen.GUI.PictureBox pictureBox2;
        private Dranefen.GUI.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panel5;
        private Dranefen.GUI.Menu menu;
        private PanelSplitter splitter1;
        private HostedPanel hostedPanel2;
        private Header header;
        private Dranefen.GUI.MenuItem menuItem1;
        private Dranefen.GUI.MenuItem menuItem2;
        private Dranefen.GUI.MenuItem menuItem3;
        private System.Windows.Forms.Panel panel6;
        private IconButton iconButton1;
        private IconButton iconButton2;
        private IconButton iconButton3;
        /// <summary>
        /// Context menus are shown on demand and are not part of the visible layout until opened.
        /// The ToolStripMenuItem and ToolStripSeparator fields that follow are items of type
        /// ToolStripItem.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        /// <summary>
        /// A standard SaveFileDialog. ShowDialog returns DialogResult.OK only when the user
        /// confirms a file name.
        /// </summary>
        private SaveFileDialog saveFileDialog;
        private Dranefen.GUI.MenuItem menuItem4;
        private PanelsHost panelsHost2;
        private HostedPanel hostedPanel3;
        private HostedPanel hostedPanel4;
        private TabbedPanelsHost tabbedPanelsHost1;
        private HostedPanel hostedPanel5;
        private HostedPanel hostedPanel6;
        private HostedPanel hostedPanel7;
        private PanelSplitter splitter2;
        private PanelSplitter splitter3;
        private Dranefen.GUI.MenuItem menuItem5;
        private Dranefen.GUI.MenuItem menuItem6;
        private Dranefen.GUI.MenuItem menuItem7;
        private Dranefen.GUI.MenuItem menuItem8;
        private System.Windows.Forms.Panel panel7;
        private IconButton iconButton4;
        private IconButton iconButton5;
        private System.Windows.Forms.Label label2;
        private IconButton iconButton6;
        private System.Windows.Forms.Panel panel8;
        private IconButton iconButton7;
        private IconButton iconButton8;
        private IconButton iconButton9;
        private Dranefen.GUI.MenuItem menuItem9;
        private System.Windows.Forms.Panel panel9;
        private IconButton iconButton10;
        private IconButton iconButton11;
        private TaskPanel taskPanel;
        private IconButton iconButton12;
        private Dranefen.GUI.Components.ToolTip toolTip;
        private LinkLabel linkLabel1;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem11;
        private Dranefen.GUI.MenuItem menuItem10;
        private Dranefen.GUI.MenuItem menuItem11;
        private Dranefen.GUI.MenuItem menuItem12;
        private Dranefen.GUI.MenuItem menuItem13;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        /// <summary>
        /// A standard NumericUpDown, which keeps its Value between its Minimum and Maximum
        /// properties.
        /// </summary>
        private NumericUpDown numericUpDown;
        private IconButton iconButton13;
        private Dranefen.GUI.MenuItem menuItem14;
        private IconButton iconButton14;
        private System.Windows.Forms.Panel panel12;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripSeparator toolStripSeparator3;
        private Dranefen.GUI.MenuItem menuItem15;
        private Dranefen.GUI.MenuItem menuItem16;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private PanelsHost panelsHost3;
        private HostedPanel hostedPanel8;
        private HostedPanel hostedPanel9;
        private System.Windows.Forms.Panel panel15;
        private IconButton iconButton15;
        private IconButton iconButton16;
        private IconButton iconButton17;
        private SimplePanel simplePanel1;
        private PanelsHost panelsHost4;
        private HostedPanel hostedPanel10;
        private HostedPanel hostedPanel11;
        private Dranefen.GUI.ProgressBar progressBar;
        private TabbedPanelsHost tabbedPanelsHost2;
        private HostedPanel hostedPanel12;
        private PanelSplitter splitter4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private ZoomControlBox zoomControlBox;
        private ToolStripMenuItem toolStripMenuItem13;
        private Dranefen.GUI.MenuItem menuItem17;
        private System.Windows.Forms.Panel panel16;
        private ImageHistogramControl histogramControl;
        private SimplePanel simplePanel2;
        private Dranefen.GUI.CheckBox checkBox1;
        private Dranefen.GUI.CheckBox checkBox2;
        private Dranefen.GUI.CheckBox checkBox3;
        private Dranefen.GUI.CheckBox checkBox4;
        private Dranefen.GUI.MenuItem menuItem18;
        private Dranefen.GUI.Panel guiPanel1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem14;
        private Dranefen.GUI.Panel guiPanel2;
        private Dranefen.GUI.MenuItem menuItem19;
        private Dranefen.GUI.MenuItem menuItem20;
        private Dranefen.GUI.MenuItem menuItem21;
        private IconButton iconButton18;
        private System.Windows.Forms.Panel panel17;
        private LinkLabel linkLabel2;
        private System.Windows.Forms.Panel panel18;
        private LinkLabel linkLabel3;
        private SimplePanel simplePanel3;
        private IconButton iconButton19;
        private System.Windows.Forms.Panel panel19;
        private IconButton iconButton20;
        private System.Windows.Forms.Panel panel20;
        private SimplePanel simplePanel4;
        private System.Windows.Forms.Label label4;
        private Dranefen.GUI.Button button2;
        private Dranefen.GUI.Button button3;
        #endregion

        #region Properties / Events

        #region Public Properties
        /// <summary>
        /// A public static field, so one EditorConfiguration instance is shared by all EditorPanel
        /// instances and is created when the class is first initialized. Because the field is not
        /// readonly, any code can replace it, and the change affects every panel at once.
        /// </summary>
        public static EditorConfiguration Configuration = new EditorConfiguration();
        #endregion

        #region Private Fields
        /// <summary>
        /// An EventHandler delegate that stays null until a handler is assigned. Invoking it while
        /// null would throw a NullReferenceException.
        /// </summary>
        private EventHandler eventHandler1;
        private EditorState editorState;
        private bool flag1;
        private Bitmap bitmap1;
        private bool flag2;
        private Bitmap bitmap2;
        private double value1;
        private double value2;
        /// <summary>
        /// Both previewPlugin and activePlugin have the type PreviewEnabledPluginBase but are
        /// separate fields. Each one must be assigned independently and can refer to a different
        /// object.
        /// </summary>
        private PreviewEnabledPluginBase previewPlugin;
        private PluginParameters pluginParameters;
        private Size imageSize;
        /// <summary>
        /// Until it is assigned, this field holds the DateTime default value, DateTime.MinValue.
        /// </summary>
        private DateTime timestamp;
        private string fileName;
        /// <summary>
        /// A System.Drawing.Imaging.ImageFormat, which identifies an encoding such as Png or Jpeg
        /// when passed to Image.Save.
        /// </summary>
        private ImageFormat imageFormat;
        private string text1;
        private Bitmap originalBitmap;
        private Bitmap currentBitmap;
        private ImageFrame currentFrame;
        /// <summary>
        /// Array fields like frames and frameBitmaps are null until assigned, so code that reads
        /// their Length must assign them first.
        /// </summary>
        private ImageFrame[] frames;
        private string text2;
        private bool flag3;
        private ArtworkProcessor artworkProcessor;
        private FilterProcessor filterProcessor;
        private PreviewEnabledPluginBase activePlugin;
        private PluginSettingsEditor settingsEditor;
        /// <summary>
        /// Maps a Guid key to a PluginSettingsEditor. Calling Add with a Guid that is already
        /// present throws ArgumentException, whereas assigning through the indexer replaces the
        /// existing entry. The dictionary itself is null until it is created.
        /// </summary>
        private Dictionary<Guid, PluginSettingsEditor> settingsEditors;
        private int number1;
        private int number2;
        private OnIdleCommand idleCommand;
        private int number3;
        private bool flag4;
        /// <summary>
        /// A System.Drawing.Imaging.FrameDimension, which selects the dimension (time, page or
        /// resolution) used with Image.GetFrameCount and Image.SelectActiveFrame to step through
        /// the frames of a multi-frame image.
        /// </summary>
        private FrameDimension frameDimension;
        private bool flag5;
        private Bitmap[] frameBitmaps;
        /// <summary>
        /// Until it is assigned, this holds the zero value of AdvancedPictureBox.SelectionTypes.
        /// </summary>
        private AdvancedPictureBox.SelectionTypes selectionType;
        /// <summary>
        /// A float that defaults to 0 until assigned, so dividing by it first would produce
        /// infinity or NaN.
        /// </summary>
        private float scale;
        private EventHandler eventHandler2;
        /// <summary>
        /// A System.Drawing.StringFormat, which controls alignment, trimming and wrapping when
        /// Graphics.DrawString draws text.
        /// </summary>
        private StringFormat stringFormat;
        private string text3;
        #endregion

        #region Protected
        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are touched only when disposing is true. On the finalizer path
            // (disposing false), other managed objects may already be finalized. The null check
            // covers the case where the container was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called on both paths so the base control can release its own resources, including
            // its window handle, whether or not the container was disposed above.
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the panel.
        /// </summary>
        public EditorPanel(IApplicationHost host) : this(host, null) { }
        #endregion
    }
}
