/*
 * Shows a palette of colors as a grid of filled swatches in a child image panel and tracks one
 * selected color. Setting ColorSet, CustomColors or ColorBoxSize rebuilds the swatches through
 * LoadColors. SetUpColor then highlights the swatch whose ARGB value equals Color. A swatch click
 * works the other way: the handler selects the image itself, then sets Color with _UserClick
 * raised so SetUpColor does not search again, and the Color setter raises SelectedColorChanged.
 * Between BeginInit and EndInit both the rebuild and the highlight are held back, and EndInit runs
 * them once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dranefen.GUI
{
    [DefaultEvent("SelectedColorChanged")]
    public class PredefinedColorPicker : UserControl, ISupportInitialize
    {

        public enum ColorSetType
        {
            None,
            Web,
            System,
            Custom
        }
        #region Fields

        private ColorSetType _ColorSet;
        private Size _ColorBoxSize;
        /// <summary>
        /// Palette currently shown; it refers to one of the set lists or to the caller's
        /// CustomColors list itself, not a new list.
        /// </summary>
        private List<Color> _Colors;
        private List<Color> _WebColors;
        private List<Color> _SystemColors;
        private List<Color> _CustomColors;
        private Color _Color;
        /// <summary>
        /// True only while a swatch click is setting Color, so SetUpColor leaves the panel
        /// selection as the click made it.
        /// </summary>
        private bool _UserClick;
        /// <summary>
        /// Set by BeginInit and cleared by EndInit; while true, LoadColors and SetUpColor do
        /// nothing.
        /// </summary>
        private bool _IsDesigning;
        private EventHandler SelectedColorChangedEvent;
        private EventHandler SelectedColorDoubleClickedEvent;
        private IContainer components;
        private ImagesFlowPanel UserPanel;

        #endregion

        #region Constructors

        static PredefinedColorPicker()
        {

        }


        #endregion

        #region Properties

        [DefaultValue(typeof(Color), "Empty")]
        public Color Color
        {
            get
            {
                return _Color;
            }
            // An unchanged value does nothing and raises no event, so clicking the swatch that is
            // already selected does not fire SelectedColorChanged again.
            set
            {
                if (_Color != value)
                {
                    _Color = value;
                    SetUpColor(value);
                    OnColorChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Compares by ToArgb rather than by Color equality, so Color.Red and Color.FromArgb(255,
        /// 0, 0) both select the Red swatch. Only the first matching swatch is selected, and with
        /// no match every swatch stays deselected.
        /// </summary>
        private void SetUpColor(Color color)
        {
            

            if (!_IsDesigning && !_UserClick)
            {
                int colorARGB = color.ToArgb();

                UserPanel.DeselectAll();
                foreach (GraphicImage current in UserPanel.Images)
                {
                    if (((Color)current.Tag).ToArgb() == colorARGB)
                    {
                        current.Select();
                        break;
                    }
                }
            }

        }

        [DefaultValue(ColorSetType.None)]
        public ColorSetType ColorSet
        {
            get
            {
                return _ColorSet;
            }
            set
            {
                if (_ColorSet != value)
                {
                    // Reloading and then reselecting keeps the current Color highlighted when it
                    // exists in the new set.
                    _ColorSet = value;
                    LoadColors();
                    SetUpColor(_Color);
                }
            }
        }

        [DefaultValue(null)]
        public List<Color> CustomColors
        {
            get
            {
                return _CustomColors;
            }
            set
            {
                // Stored even when unchanged, and reloaded only while the Custom set is shown; for
                // other sets the list waits until ColorSet becomes Custom.
                _CustomColors = value;

                if (ColorSet == ColorSetType.Custom)
                {
                    LoadColors();
                    SetUpColor(_Color);
                }
            }
        }



        [DefaultValue(typeof(Size), "70, 30")]
        public Size ColorBoxSize
        {
            get
            {
                return _ColorBoxSize;
            }
            set
            {
                if (_ColorBoxSize != value)
                {
                    _ColorBoxSize = value;
                    // The panel's image size is updated before LoadColors runs, because NewBitmap
                    // fills bitmaps of this size.
                    UserPanel.ImageSize = value;
                    LoadColors();
                }
            }
        }



        /// <summary>
        /// Clears the panel and adds one captioned swatch per color of the chosen set. None, or
        /// Custom with a null list, leaves the panel empty, and an unlisted enum value keeps the
        /// previous _Colors.
        /// </summary>
        private void LoadColors()
        {
            if (!_IsDesigning)
            {
                UserPanel.Images.Clear(true);

                switch (ColorSet)
                {
                    case ColorSetType.Custom:
                        _Colors = CustomColors;
                        break;
                    case ColorSetType.None:
                        _Colors = null;
                        break;
                    case ColorSetType.Web:
                        _Colors = _WebColors;
                        break;
                    case ColorSetType.System:
                        _Colors = _SystemColors;
                        break;
                    default:
                        break;
                }

                if (_Colors != null)
                {
                    foreach (Color current in _Colors)
                    {
                        Bitmap colorBitmap = NewBitmap(current);
                        GraphicImage img = new GraphicImage(UserPanel, colorBitmap);
                        // The bitmap is disposed as soon as the image has been constructed from
                        // it.
                        colorBitmap.Dispose();

                        img.Caption = current.Name;
                        img.Tag = current; // To allow clear comparison between selected and images colors
                        UserPanel.Images.Add(img, false);
                    }

                    // Positions are recomputed once after the loop rather than once per image.
                    UserPanel.RepositionImages();
                }
            }
        }

        /// <summary>
        /// The web set is every KnownColor name that is not also a SystemColors property and is not
        /// Transparent. System colors are built from the property names, so each system entry is a
        /// named color.
        /// </summary>
        private void LoadColorSets()
        {
            string[] knownColorNames = Enum.GetNames(typeof(KnownColor));
            List<Color> systemColors = new List<Color>();
            PropertyInfo[] systemColorProperties = typeof(SystemColors).GetProperties();

            foreach (PropertyInfo property in systemColorProperties)
            {
                Color systemColor = Color.FromName(property.Name);
                _SystemColors.Add(systemColor);
                systemColors.Add(systemColor);
            }

            foreach (string colorName in knownColorNames)
            {
                Color knownColor = Color.FromName(colorName);
                if (!systemColors.Contains(knownColor) && knownColor != Color.Transparent)
                {
                    _WebColors.Add(knownColor);
                }
            }
        }




        /// <summary>
        /// Returns a new bitmap of ColorBoxSize filled with the color, and the caller must dispose
        /// it. With the default 70 by 30 size this is a 70x30 solid rectangle; a zero width or
        /// height makes the Bitmap constructor throw.
        /// </summary>
        private Bitmap NewBitmap(Color color)
        {
            Bitmap cellBuffer = new Bitmap(_ColorBoxSize.Width, _ColorBoxSize.Height);
            
            using (Graphics graphics = Graphics.FromImage(cellBuffer))
            {
                SolidBrush solidBrush = new SolidBrush(color);
                using (solidBrush)
                {
                    graphics.FillRectangle(solidBrush, new Rectangle(Point.Empty, _ColorBoxSize));
                }
            }

            return cellBuffer;
        }

        #endregion

        #region  Events

        /// <summary>
        /// Handlers are kept in a private delegate field that is combined by hand. Adding and
        /// removing behave as they would for a field-like event.
        /// </summary>
        public event EventHandler SelectedColorChanged
        {
            add
            {
                SelectedColorChangedEvent = (EventHandler)Delegate.Combine(SelectedColorChangedEvent, value);
            }
            remove
            {
                SelectedColorChangedEvent -= value;
            }
        }

        public event EventHandler SelectedColorDoubleClicked
        {
            add
            {
                SelectedColorDoubleClickedEvent = (EventHandler)Delegate.Combine(SelectedColorDoubleClickedEvent, value);
            }
            remove
            {
                SelectedColorDoubleClickedEvent = (EventHandler)Delegate.Remove(SelectedColorDoubleClickedEvent, value);
            }
        }

        /// <summary>
        /// Raised from the Color setter with this control as sender, both for assignments from code
        /// and for swatch clicks.
        /// </summary>
        private void OnColorChanged(object sender, EventArgs e)
        {
            if (SelectedColorChangedEvent != null)
            {
                SelectedColorChangedEvent(sender, e);
            }
        }

        private void OnColorDoubleClicked(object sender, EventArgs e)
        {
            if (SelectedColorDoubleClickedEvent != null)
            {
                SelectedColorDoubleClickedEvent(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the swatches, for example after the CustomColors list was changed in place; it
        /// does not reapply the selection.
        /// </summary>
        public void UpdateColorsList()
        {
            LoadColors();
        }

        public void BeginInit()
        {
            _IsDesigning = true;
        }

        public void EndInit()
        {
            _IsDesigning = false;

            // The reload must come before SetUpColor, since the selection is looked up among the
            // panel's images.
            LoadColors();

            SetUpColor(_Color);
        }

        #region Panel Events

        /// <summary>
        /// The selection is set before Color, and the flag stops SetUpColor from deselecting and
        /// searching again. The flag is reset afterwards so that later assignments from code do
        /// reselect.
        /// </summary>
        void UserPanel_ImageMouseClick(object sender, ImageMouseEventArgs e)
        {
            UserPanel.DeselectAll();
            e.Image.Select();

            _UserClick = true;

            this.Color = (Color)e.Image.Tag;

            _UserClick = false;
        }

        void UserPanel_SelectedImageDoubleClick(object sender, ImageMouseEventArgs e)
        {
            // Fires for any double-clicked swatch with this control as sender and no color
            // argument; handlers read Color.
            OnColorDoubleClicked(this, EventArgs.Empty);
        }



        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, while the base
            // class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Creates the child panel that fills the control, wiring its click to selection and its
        /// double-click to SelectedColorDoubleClicked. The panel starts with 70 by 30 images,
        /// matching the default given for ColorBoxSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.UserPanel = new ImagesFlowPanel();
            ((ISupportInitialize)(this.UserPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // UserPanel
            // 
            this.UserPanel.AllowDragDrop = false;
            this.UserPanel.AutoHorizontalSpacing = true;
            this.UserPanel.Dock = DockStyle.Fill;
            this.UserPanel.DragStartDistance = new Size(5, 5);
            this.UserPanel.Font = new Font("", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.UserPanel.HorizontalSpacing = 32;
            this.UserPanel.ImageCaptionHeight = 10;
            this.UserPanel.ImageSeparatorHeight = 1;
            this.UserPanel.ImageSize = new Size(70, 30);
            this.UserPanel.Location = new Point(0, 0);
            this.UserPanel.MinimalHorizontalSpacing = 2;
            this.UserPanel.Name = "";
            this.UserPanel.SelectionEnabled = false;
            this.UserPanel.Size = new Size(150, 150);
            this.UserPanel.TabIndex = 0;
            this.UserPanel.Text = "";
            this.UserPanel.VerticalSpacing = 10;
            this.UserPanel.ImageMouseDoubleClick += new ImagesFlowPanel.ImageMouseHandler(this.UserPanel_SelectedImageDoubleClick);
            this.UserPanel.ImageMouseClick += new ImagesFlowPanel.ImageMouseHandler(this.UserPanel_ImageMouseClick);
            // 
            // PredefinedColorPicker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.UserPanel);
            this.Name = "";
            ((ISupportInitialize)(this.UserPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
