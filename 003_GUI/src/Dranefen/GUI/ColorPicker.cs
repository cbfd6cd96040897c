using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI.Design;
using Dranefen.Imaging;

namespace Dranefen.GUI
{
    /// <summary>
    /// ColorPicker control
    /// </summary>
    [Designer(typeof(ColorPickerDesigner))]
    [DefaultEvent("PickedColorChanged")]
    public sealed class ColorPicker : Control, ISupportInitialize
    {
        #region Enums

        /// <summary>
        /// Types of built-in pickers.
        /// </summary>
        public enum PickerTypes : int
        {
            /// <summary>
            /// Circle picker.
            /// </summary>
            Circle = 0,
            /// <summary>
            /// Line picker.
            /// </summary>
            Line = 1,


        }

        /// <summary>
        /// Types of built-in palettes.
        /// </summary>
        public enum PaletteTypes : int
        {
            /// <summary>
            /// Custom palette.
            /// </summary>
            Custom = 0,
            /// <summary>
            /// Color palette.
            /// </summary>
            Color = 1,
            /// <summary>
            /// Color-saturation palette.
            /// </summary>
            ColorAndSaturation = 2,
            /// <summary>
            /// Color-brightness palette.
            /// </summary>
            ColorAndBrightness = 3,
            /// <summary>
            /// Brightness palette.
            /// </summary>
            Brightness = 4,
            /// <summary>
            /// Palette with color and brightness.
            /// </summary>
            ColorBrightness = 5,
            /// <summary>
            /// Palette with color and saturation.
            /// </summary>
            ColorSaturation = 6
        }

        #endregion


        // The component tree
        private IContainer components;

        // Bitmaps for palettes
        private Bitmap paletteBmpPlain, paletteBmpBrightness, paletteBmpColorAndSaturation, paletteBmpColorAndBrightness, customPalette;

        // The palette type
        private PaletteTypes paletteTypeProperty = PaletteTypes.Color;

        // The resized palette bitmap
        private Bitmap resizedPaletteBitmap;

        // The shadowed palette
        private Bitmap shadowedPaletteBitmap;

        // The just picked color
        private Color pickedColorProperty = Color.Transparent;

        // Indicates whether the user is holding the mouse button
        private bool isMouseDown = false;

        // The picked up location
        private Point pickedLocation = new Point(0, 0);

        // The picker radius
        private int pickerRaduisProperty = 10;

        // The picker width
        private byte pickerWidthProperty = 1;

        // The picker type
        private PickerTypes pickerTypeProperty = PickerTypes.Circle;
        
        // The picker color
        private Color pickerColorProperty = Color.White;

        // The backup bitmap for color and brightness palette
        private Bitmap paletteBmpColorAndBrightnessBackup;

        // The backup bitmap for color and saturation palette
        private Bitmap paletteBmpColorAndSaturationBackup;

        // The current color
        private Color currentColor = Color.Red;

        // Indicates whether the control is initializing
        private bool isInitialized = false;

        // Indicates whether pickers should be shadowed
        private bool pickerShadowedProperty = true;

        // The color of the picker shadow
        private Color pickerShadowColorProperty = Color.FromArgb(50, 0, 0, 0);

        /// <summary>
        /// Indicates that a new color is just picked.
        /// </summary>
        public event EventHandler PickedColorChanged;

        /// <summary>
        /// Indicates that a new location is just picked.
        /// </summary>
        public event EventHandler PickedLocationChanged;

        /// <summary>
        /// Gets or sets the type of the palette.
        /// </summary>
        [DefaultValue(typeof(PaletteTypes), "Color")]
        public PaletteTypes Palette
        {
            get
            {
                return this.paletteTypeProperty;
            }

            set
            {
                this.paletteTypeProperty = value;

                if (value == PaletteTypes.Custom && this.customPalette == null)
                {
                    this.paletteTypeProperty = PaletteTypes.Color;
                }

                if (this.paletteTypeProperty == PaletteTypes.ColorBrightness)
                {
                    this.InvokeColorAndBrightness();
                }
                else if (this.paletteTypeProperty == PaletteTypes.ColorSaturation)
                {
                    this.InvokeColorAndSaturation();
                }

                this.RefreshPalette();
            }
        }

        /// <summary>
        /// Gets or sets the custom palette.
        /// </summary>
        public Bitmap CustomPalette
        {
            get
            {
                return this.customPalette;
            }

            set
            {
                this.customPalette = value;

                if (value == null)
                {
                    this.Palette = PaletteTypes.Color;
                }
                else
                {
                    this.Palette = PaletteTypes.Custom;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the type of the picker.
        /// </summary>
        [DefaultValue(typeof(PickerTypes), "Circle")]
        public PickerTypes PickerType
        {
            get
            {
                return this.pickerTypeProperty;
            }

            set
            {
                this.pickerTypeProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the width of the picker.
        /// </summary>
        [DefaultValue(typeof(byte), "1")]
        public byte PickerWidth
        {
            get
            {
                return this.pickerWidthProperty;
            }

            set
            {
                if (value <= 0)
                {
                    return;
                }

                this.pickerWidthProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the radius of picker.
        /// </summary>
        [DefaultValue(10)]
        public int PickerRaduis
        {
            get
            {
                return this.pickerRaduisProperty;
            }

            set
            {
                if (value <= 0)
                {
                    return;
                }

                this.pickerRaduisProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the picker color.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public Color PickerColor
        {
            get
            {
                return this.pickerColorProperty;
            }

            set
            {
                this.pickerColorProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the location of the picker.
        /// </summary>
        [DefaultValue(typeof(Point), "0,0")]
        public Point PickedLocation
        {
            get
            {
                return this.pickedLocation;
            }

            set
            {
                this.pickedLocation = value;
                this.PickColor(this.pickedLocation);
            }
        }

        /// <summary>
        /// Gets or sets the color of the current palette.
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public Color PaletteColor
        {
            get
            {
                return this.currentColor;
            }

            set
            {
                if (value != this.currentColor)
                {
                    this.currentColor = value;
                    if (this.Palette == PaletteTypes.ColorBrightness)
                    {
                        this.InvokeColorAndBrightness();
                        this.Invalidate();
                    }
                    else if (this.Palette == PaletteTypes.ColorSaturation)
                    {
                        this.InvokeColorAndSaturation();
                        this.Invalidate();
                    }
                    else
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether pickers should be shadowed.
        /// </summary>
        [DefaultValue(true)]
        public bool PickerShadowed
        {
            get
            {
                return this.pickerShadowedProperty;
            }

            set
            {
                this.pickerShadowedProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of picker shadow.
        /// </summary>
        [DefaultValue(typeof(Color), "50,0,0,0")]
        public Color PickerShadowColor
        {
            get
            {
                return this.pickerShadowColorProperty;
            }

            set
            {
                this.pickerShadowColorProperty = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the bitmap of palette.
        /// </summary>
        [Browsable(false)]
        public Bitmap PaletteBitmap
        {
            get
            {
                switch (this.Palette)
                {
                    case PaletteTypes.Brightness:

                        return paletteBmpBrightness;

                    case PaletteTypes.ColorAndSaturation:

                        return paletteBmpColorAndSaturation;

                    case PaletteTypes.ColorAndBrightness:

                        return paletteBmpColorAndBrightness;

                    case PaletteTypes.Custom:

                        return customPalette;

                    case PaletteTypes.ColorBrightness:

                        return paletteBmpColorAndBrightnessBackup;

                    case PaletteTypes.ColorSaturation:

                        return paletteBmpColorAndSaturationBackup;

                    case PaletteTypes.Color:

                        return paletteBmpPlain;

                    default:

                        return paletteBmpPlain;
                }
            }
        }

        /// <summary>
        /// Gets the picked up color.
        /// </summary>
        [Browsable(false)]
        public Color PickedColor
        {
            get
            {
                return this.pickedColorProperty;
            }
        }

        /// <summary>
        /// Sets the color and brightness palette. For example, if hue and saturation are 1 and 1 respectively, then the color and brightness gradient would be dark red and white.
        /// </summary>
        /// <param name="hue">The hue of the palette.</param>
        /// <param name="saturation">The saturation of the palette.</param>
        public void SetColorBrightnessPalette(double hue, double saturation)
        {
            byte r = 0, g = 0, b = 0;
            ImagingHelpers.HSVtoRGB(hue, saturation, 1, ref r, ref g, ref b);
            Color endColor = Color.FromArgb(r, g, b);
            this.currentColor = endColor;

            if (this.paletteBmpColorAndBrightnessBackup != null)
            {
                paletteBmpColorAndBrightnessBackup.Dispose();
            }

            this.paletteBmpColorAndBrightnessBackup = new Bitmap(100, 20);
            using (Graphics g2 = Graphics.FromImage(paletteBmpColorAndBrightnessBackup))
            {
                g2.FillRectangle(new LinearGradientBrush(new Point(0, 0), new Point(100, 0), Color.Black, endColor), new Rectangle(0, 0, 100, 20));
            }

            this.RefreshPalette();
        }

        // Performs color and saturation bitmap initialization
        private void InvokeColorAndSaturation()
        {
            double hue = 0, brightness = 0, saturation = 0;
            ImagingHelpers.RGBtoHSV(this.currentColor.R, this.currentColor.G, this.currentColor.B, ref hue, ref saturation, ref brightness);
            this.SetColorSaturationPalette(hue, brightness);
        }

        /// <summary>
        /// Sets the color and saturation palette. For example, if hue is 1 and brightness is 1, then the palette would be pure white and pure red.
        /// </summary>
        /// <param name="hue">The hue of the palette.</param>
        /// <param name="brightness">The brightness of the palette.</param>
        public void SetColorSaturationPalette(double hue, double brightness)
        {
            byte r = 0, g = 0, b = 0;
            ImagingHelpers.HSVtoRGB(hue, 1, brightness, ref r, ref g, ref b);
            Color endColor = Color.FromArgb(r, g, b);
            this.currentColor = endColor;

            if (paletteBmpColorAndSaturationBackup != null)
            {
                paletteBmpColorAndSaturationBackup.Dispose();
            }

            paletteBmpColorAndSaturationBackup = new Bitmap(100, 20);
            using (Graphics g2 = Graphics.FromImage(this.paletteBmpColorAndSaturationBackup))
            {
                g2.FillRectangle(new LinearGradientBrush(new Point(0, 0), new Point(100, 0), Color.Gray, endColor), new Rectangle(0, 0, 100, 20));
            }

            this.RefreshPalette();
        }

        // Performs color and brightness bitmap initialization
        private void InvokeColorAndBrightness()
        {
            double hue = 0, brightness = 0, saturation = 0;
            ImagingHelpers.RGBtoHSV(this.currentColor.R, this.currentColor.G, this.currentColor.B, ref hue, ref saturation, ref brightness);
            this.SetColorBrightnessPalette(hue, saturation);
        }

        /// <summary>
        /// Overrides <see cref="Control.DefaultSize"/> property to provide custom size property. This property is internal.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                Bitmap bmp = this.PaletteBitmap;
                return bmp != null ? bmp.Size : base.DefaultSize;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (this.resizedPaletteBitmap != null)
                {
                    this.resizedPaletteBitmap.Dispose();
                }

                if (this.shadowedPaletteBitmap != null)
                {
                    this.shadowedPaletteBitmap.Dispose();
                }

                if (this.paletteBmpColorAndBrightnessBackup != null)
                {
                    this.paletteBmpColorAndBrightnessBackup.Dispose();
                }

                if (this.paletteBmpColorAndSaturationBackup != null)
                {
                    this.paletteBmpColorAndSaturationBackup.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            isMouseDown = true;
            this.PickColor(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isMouseDown)
            {
                this.PickColor(e.Location);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isMouseDown = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.resizedPaletteBitmap == null)
            {
                return;
            }

            if (this.Enabled)
            {
                e.Graphics.DrawImageUnscaled(this.resizedPaletteBitmap, new Point(0, 0));
            }
            else
            {
                if (this.shadowedPaletteBitmap != null)
                {
                    e.Graphics.DrawImageUnscaled(this.shadowedPaletteBitmap, new Point(0, 0));
                }
            }

            Pen p = new Pen(this.PickerColor, (float)this.pickerWidthProperty);
            Pen shadow = new Pen(this.PickerShadowColor, (float)this.pickerWidthProperty);

            switch (this.PickerType)
            {
                case PickerTypes.Circle:

                    if (pickerShadowedProperty)
                    {
                        e.Graphics.DrawEllipse(shadow, new Rectangle(new Point(pickedLocation.X - pickerRaduisProperty / 2+1, pickedLocation.Y - pickerRaduisProperty / 2+1), new Size(pickerRaduisProperty, pickerRaduisProperty)));
                    }

                    e.Graphics.DrawEllipse(p, new Rectangle(new Point(pickedLocation.X - pickerRaduisProperty / 2, pickedLocation.Y - pickerRaduisProperty / 2), new Size(pickerRaduisProperty, pickerRaduisProperty)));

                    break;

                case PickerTypes.Line:

                    if (pickerShadowedProperty)
                    {
                        e.Graphics.DrawLine(shadow, new Point(this.pickedLocation.X + 1, 0), new Point(this.pickedLocation.X + 1, this.ClientRectangle.Height));
                    }

                    e.Graphics.DrawLine(p, new Point(this.pickedLocation.X, 0), new Point(this.pickedLocation.X, this.ClientRectangle.Height));

                    break;
            }

            p.Dispose();
            shadow.Dispose();
        }

        /// <summary>
        /// Raises the <see cref="Control.Resize"/> event.
        /// </summary>
        /// <param name="e">A EventArgs that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            this.RefreshPalette();
            base.OnResize(e);
        }

        /// <summary>
        /// Picks a color at specific point in the control.
        /// </summary>
        /// <param name="pickLocation">The location of the picker.</param>
        /// <returns>The picked color.</returns>
        public Color PickColor(Point pickLocation)
        {
            if (this.isInitialized)
            {
                return Color.Empty;
            }

            if (this.resizedPaletteBitmap == null)
            {
                return Color.Empty;
            }

            if (pickLocation.X < 0)
            {
                pickLocation.X = 0;
            }

            if (pickLocation.X > this.ClientRectangle.Width - 1)
            {
                pickLocation.X = this.ClientRectangle.Width - 1;
            }

            if (pickLocation.Y < 0)
            {
                pickLocation.Y = 0;
            }

            if (pickLocation.Y > this.ClientRectangle.Height - 1)
            {
                pickLocation.Y = this.ClientRectangle.Height - 1;
            }

            Color c = this.resizedPaletteBitmap.GetPixel(pickLocation.X, pickLocation.Y);
            if (c != this.pickedColorProperty)
            {
                this.pickedColorProperty = c;
                this.OnPickedColorChanged(EventArgs.Empty);
            }

            if (this.pickedLocation != pickLocation)
            {
                this.pickedLocation = pickLocation;
                this.OnPickedLocationChanged(EventArgs.Empty);
            }

            this.Invalidate();

            return this.pickedColorProperty;
        }

        // Recreates the palette
        private void RefreshPalette()
        {
            Memory.DisposeObject(this.resizedPaletteBitmap);
            Memory.DisposeObject(this.shadowedPaletteBitmap);

            if (this.PaletteBitmap == null || this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
            {
                this.resizedPaletteBitmap = null;
                this.shadowedPaletteBitmap = null;
            }
            else
            {
                this.resizedPaletteBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                using (Graphics g = Graphics.FromImage(resizedPaletteBitmap))
                {
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    ImageAttributes att;
                    att = new ImageAttributes();
                    att.SetWrapMode(WrapMode.TileFlipXY);
                    g.DrawImage(this.PaletteBitmap, this.ClientRectangle, 0, 0, this.PaletteBitmap.Width, this.PaletteBitmap.Height, GraphicsUnit.Pixel, att);
                }

                shadowedPaletteBitmap = (this.resizedPaletteBitmap.Clone() as Bitmap);
                ImagingHelpers.ApplyEmboss(shadowedPaletteBitmap, 1, 0.75f, 0.5f, false, new Rectangle(0, 0, shadowedPaletteBitmap.Width, shadowedPaletteBitmap.Height));
            }

            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="PickedColorChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void OnPickedColorChanged(EventArgs e)
        {
            if (PickedColorChanged != null)
            {
                PickedColorChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="PickedLocationChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void OnPickedLocationChanged(EventArgs e)
        {
            if (PickedLocationChanged != null)
            {
                PickedLocationChanged(this, e);
            }
        }

        /// <summary>
        /// Sets default size of the control.
        /// </summary>
        public void SetDefaultSize()
        {
            this.Size = this.PaletteBitmap.Size;
        }

        /// <summary>
        /// Signals the control that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            this.isInitialized = true;
        }

        /// <summary>
        /// Signals the control that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            this.isInitialized = false;
            this.PickColor(this.pickedLocation);
        }
    }
}
