/*
 * A skinned progress bar that shows a value from 0 to 100 and may animate the fill between values.
 * Setting Value either repaints at once or starts a timer. The timer eases the displayed value
 * (previousValue) from its start point toward the target, repainting on each tick. OnPaint sizes
 * the fill from the displayed value, draws the base images (tiled or stretched), places the marker
 * image at the fill's edge, then draws the text. ReadTypeData loads the image sets, wrap mode and
 * base-colour flag from skin XML, and ApplyBaseColor tints those images.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.General.Tween;

namespace Dranefen.GUI
{
    [ToolboxItem(true)]
    [DefaultEvent("ValueChanged")]
    public sealed partial class ProgressBar : BaseControl
    {
        /// <summary>
        /// Skin path used when the host form's design supplies none.
        /// </summary>
        string buttonPath = "Skin_Data_ProgressBar";

        /// <summary>
        /// With SkinType Inherit inside a SkinnedForm, a non-empty progress bar path from the
        /// form's design takes precedence; any other case falls back to buttonPath.
        /// </summary>
        protected override string DefaultSkinPath
        {
            get
            {
                SkinnedForm targetForm = null;

                if (SkinType == SkinType.Inherit)
                {
                    if (FindForm() is SkinnedForm)
                    {
                        targetForm = (SkinnedForm)FindForm();

                        if (!string.IsNullOrEmpty(targetForm.SkinDesign.ProgressBar.Path))
                            return targetForm.SkinDesign.ProgressBar.Path;
                    }
                }

                return buttonPath;
            }
        }

        /// <summary>
        /// With BaseColorType Inherit inside a SkinnedForm, the form design's Button base colour is
        /// used unless it is Color.Empty; otherwise the base default applies.
        /// </summary>
        protected override Color DefaultBaseColor
        {
            get
            {
                if (FindForm() is SkinnedForm && BaseColorType == SkinType.Inherit)
                {
                    SkinnedForm targetForm = (SkinnedForm)FindForm();

                    if (targetForm.SkinDesign.Button.BaseColor != Color.Empty)
                        return targetForm.SkinDesign.Button.BaseColor;
                }

                return base.DefaultBaseColor;
            }
        }

        [DefaultValue("Skin_Data_ProgressBar")]
        public override string SkinPath
        {
            get { return base.SkinPath; }
            set { base.SkinPath = value; }
        }

        TextureWrapMode progressWrap = TextureWrapMode.Tile;

        public TextureWrapMode ProgressWrap
        {
            get { return progressWrap; }
            set { progressWrap = value; }
        }

        /// <summary>
        /// value is the target, previousValue is what is currently drawn, oldValue is where the
        /// running animation started, and tickCount is when it started.
        /// </summary>
        int value = 0;
        float previousValue = 0;
        float oldValue = 0;
        int tickCount = 0;

        System.Timers.Timer effectTimer = new System.Timers.Timer();

        public ProgressBar()
        {
            // Binding the timer to the control raises Elapsed on the UI thread, so the handler can
            // touch fields and call Invalidate.
            effectTimer.SynchronizingObject = this;
            effectTimer.Elapsed += effectTimer_Elapsed;
        }

        public int Value
        {
            get { return value; }

            set
            {
                // Out-of-range or unchanged values are dropped silently and raise no ValueChanged.
                if (value >= 0 && value <= 100 && value != this.value)
                {
                    // Value still holds the old target here, so only increases animate; decreases
                    // jump straight to the new value.
                    bool shouldAnimate = value > Value && EffectsEnabled == ExpandedBoolean.True;

                    // Starting from the drawn value lets an interrupted animation continue
                    // smoothly: if 20→80 is showing 50 when 90 is set, the bar then eases 50→90.
                    oldValue = previousValue;
                    this.value = value;
                    tickCount = Environment.TickCount;

                    if (shouldAnimate)
                        effectTimer.Start();
                    else
                    {
                        // Without animation the drawn value must match the target at once, for
                        // both painting and Text.
                        previousValue = value;
                        Invalidate();
                    }

                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        string valueFormat = Definitions.DefaultProgressBarValueFormat;
        string prevValueFormat = Definitions.DefaultProgressBarValueFormat;

        public string ValueFormat
        {
            get { return valueFormat; }

            set
            {
                valueFormat = value;
                Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                string result;

                try
                {
                    // Placeholder {0} receives the target Value and {1} the rounded drawn value; a
                    // drawn 37.6 becomes 38.
                    result = string.Format(ValueFormat, Value.ToString(), Math.Round(previousValue));

                    prevValueFormat = ValueFormat;
                }
                catch
                {
                    // A format that throws is replaced by the last one that worked, and the setter
                    // repaints.
                    ValueFormat = prevValueFormat;

                    result = string.Format(ValueFormat, Value.ToString(), Math.Round(previousValue));
                }

                return result;
            }
        }

        int tweenForce = 4;

        [DefaultValue(4)]
        public int TweenForce
        {
            get { return tweenForce; }
            // Values below 1 are ignored.
            set { if (value >= 1) tweenForce = value; }
        }

        int effectTime = 500;

        [DefaultValue(500)]
        public int EffectTime
        {
            get { return effectTime; }
            // EffectTime is in milliseconds; non-positive values are ignored, so the elapsed
            // handler never divides by zero.
            set { if (value > 0) effectTime = value; }
        }

        TweenType tweenType = TweenType.Linear;

        public TweenType TweenType
        {
            get { return tweenType; }
            set { tweenType = value; }
        }

        bool useMarkerBaseColor = true;

        [Browsable(false)]
        public bool UseMarkerBaseColor { get { return useMarkerBaseColor; } }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Only the width is free; the height is forced to the skin's expected height. Setting
            // Size re-enters OnResize, but the sizes then match, so it stops.
            Size fixedSize = new Size(Width, GetExpectedSize().Height);

            if (Size != fixedSize)
                Size = fixedSize;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Rectangle drawRect;

            ImageAttributes attributes;

            Bitmap baseMarker, progressMarker;

            int startPoint = 0;

            base.OnPaint(pevent);

            pevent.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            drawRect = ClientRectangle;

            // The fill follows the animated value only when effects are on and the control is
            // enabled; e.g. width 200 at 30 gives 60 px.
            if (EffectsEnabled == ExpandedBoolean.True && Enabled)
                drawRect.Width = (int)(drawRect.Width * (previousValue / 100f));
            else
                drawRect.Width = (int)(drawRect.Width * (Value / 100f));

            attributes = new ImageAttributes();
            attributes.SetWrapMode(WrapMode.TileFlipXY);

            if (Enabled)
            {
                baseMarker = StaticImages.Normal;
                progressMarker = MarkerImages.Normal;
            }
            else
            {
                baseMarker = StaticImages.Disabled;
                progressMarker = MarkerImages.Disabled;
            }

            // The marker is placed inside the fill width, so 60 px with a 10 px marker leaves 50
            // px of fill.
            if (progressMarker != null)
                drawRect.Width -= progressMarker.Width;

            // Without a base image, the fill is a solid BaseColor rectangle.
            if (baseMarker == null)
                using (SolidBrush brush = new SolidBrush(BaseColor)) pevent.Graphics.FillRectangle(brush, drawRect);
            else if (progressWrap == TextureWrapMode.Stretch)
            {
                // The tintable base layer goes under the state image in both wrap modes.
                if (UseMarkerBaseColor)
                    pevent.Graphics.DrawImage((Image)StaticImages.Base, drawRect, 0, 0, StaticImages.Base.Width, StaticImages.Base.Height, GraphicsUnit.Pixel, attributes);

                pevent.Graphics.DrawImage((Image)baseMarker, drawRect, 0, 0, baseMarker.Width, baseMarker.Height, GraphicsUnit.Pixel, attributes);
            }

            else
            {
                // Any mode other than Stretch tiles the images with texture brushes.
                if (UseMarkerBaseColor)
                {
                    using (TextureBrush brush = new TextureBrush(StaticImages.Base))
                        pevent.Graphics.FillRectangle(brush, drawRect);
                }

                using (TextureBrush brush = new TextureBrush(baseMarker))
                    pevent.Graphics.FillRectangle(brush, drawRect);
            }

            if (progressMarker != null)
            {
                // When the fill has shrunk to zero or below, startPoint stays 0 and the marker
                // sits at the left edge.
                if (drawRect.Width > 0)
                    startPoint = drawRect.Width;

                if (UseMarkerBaseColor)
                    pevent.Graphics.DrawImage((Image)MarkerImages.Base, new Rectangle(new Point(startPoint, drawRect.Y), new Size(MarkerImages.Base.Width, drawRect.Height)), 0, 0, MarkerImages.Base.Width, MarkerImages.Base.Height, GraphicsUnit.Pixel, attributes);

                pevent.Graphics.DrawImage((Image)progressMarker, new Rectangle(new Point(startPoint, drawRect.Y), new Size(progressMarker.Width, drawRect.Height)), 0, 0, progressMarker.Width, progressMarker.Height, GraphicsUnit.Pixel, attributes);
            }

            attributes.Dispose();

            DrawText(pevent);
        }

        /// <summary>
        /// Focus and hover changes are overridden to do nothing for this control.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) { }

        protected override void OnLostFocus(EventArgs e) { }

        protected override void OnMouseEnter(EventArgs e) { }

        protected override void OnMouseLeave(EventArgs e) { }

        void effectTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int currentTick = Environment.TickCount;
            // position is the fraction of EffectTime elapsed, capped at 1; 250 ms of 500 gives
            // 0.5.
            float position = (float)(currentTick - tickCount) / effectTime;

            if (position > 1f)
                position = 1f;

            // The eased factor scales the distance from oldValue to Value, truncated to a whole
            // number; a factor of 0.5 from 20 to 80 gives 50.
            previousValue = (int)(TweenEngine.Ease(TweenType, position, TweenForce) * (Value - oldValue) + oldValue);

            // The timer keeps ticking until the drawn value lands exactly on the target.
            if (previousValue == Value)
                effectTimer.Stop();

            Invalidate();
        }

        protected override void ReadTypeData(XmlNode typeData)
        {
            // Child nodes are matched by name against decoded strings. One sets the marker
            // base-colour flag from its text, one reads the wrap attribute and the static images,
            // and one reads the marker images. Other nodes are skipped.
            XmlNode currentXmlNode = typeData.FirstChild;

            while (currentXmlNode != null)
            {
                string nodeName = currentXmlNode.Name;

                if (nodeName == CodeParser2.Decode(""))
                    useMarkerBaseColor = currentXmlNode.InnerText == CodeParser2.Decode("dAByAHUAZQA=");

                else if (nodeName == CodeParser2.Decode(""))
                {
                    foreach (XmlAttribute currentAttribute in currentXmlNode.Attributes)
                    {
                        if (currentAttribute.Name == CodeParser2.Decode("dwByAGEAcAA="))
                            ReadWrapMode(ref progressWrap, currentAttribute.Value);
                    }

                    ReadSolidImageData(currentXmlNode, StaticImages);
                }

                else if (nodeName == CodeParser2.Decode("cAByAG8AZwByAGUAcwBzAG0AYQByAGsAZQByAA=="))
                    ReadSolidImageData(currentXmlNode, MarkerImages);

                currentXmlNode = currentXmlNode.NextSibling;
            }

            // Forced so that newly loaded images are tinted even if BaseColor itself has not
            // changed.
            ApplyBaseColor(true);
        }

        public override void SetEffectFPS(byte fps)
        {
            base.SetEffectFPS(fps);

            // The local timer copies the interval the base has just computed for the shared effect
            // timer.
            effectTimer.Interval = EffectTimer.Interval;
        }

        protected override void Dispose(bool disposing)
        {
            // Both image sets are released before the base control disposes.
            if (MarkerImages != null)
                MarkerImages.Dispose();

            if (StaticImages != null)
                StaticImages.Dispose();

            base.Dispose(disposing);
        }

        SolidImageStructure StaticImages = new SolidImageStructure();
        SolidImageStructure MarkerImages = new SolidImageStructure();

        protected override void ApplyBaseColor(bool force)
        {
            // Tinting reruns only on a colour change or when forced, and only for sets that have a
            // Normal image loaded.
            if (CurrentlyLoadedBaseColor != BaseColor || force)
            {
                if (StaticImages.Normal != null)
                    ApplyColorToBase(StaticImages.Base, BaseColor);

                if (MarkerImages.Normal != null)
                    ApplyColorToBase(MarkerImages.Base, BaseColor);
            }

            base.ApplyBaseColor(false);
        }

        public event ValueChangedHandler ValueChanged;

        /// <summary>
        /// Raised synchronously from the Value setter, after the new target has been stored.
        /// </summary>
        void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
    }

}
