using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Dranefen.General;

namespace Dranefen.GUI
{
    /// <summary>
    /// Base of the skinned sliders: a value between <see cref="Minimum"/> and <see cref="Maximum"/> shown by
    /// the position of a control button on a track, with optional rulers.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public abstract class TrackBarBase : BaseControl
    {
        public enum ControlButtonPositions
        {
            Near,
            Center,
            Far
        }

        public enum RulerTypes
        {
            None,
            Lines,
            Values,
            CustomValues,
            ImageList,
            Both
        }

        /// <summary>
        /// Space kept free before and after the control button's course.
        /// </summary>
        public struct ButtonBounds
        {
            public int Near;
            public int Far;
        }

        public delegate void ValueChangedHandler(object sender, EventArgs e);

        public delegate void ControlButtonMouseUpHandler(object sender, MouseEventArgs e);

        protected bool m_Moving;
        protected Point MouseStartPosition;
        protected ControlButtonPositions MouseDownDirection;
        protected MouseEventArgs MouseDownEventArgs;
        protected readonly Timer MouseDownTimer = new Timer();
        protected readonly Timer MouseDownDelayTimer = new Timer();
        protected Bitmap RulersBitmap;
        protected Bitmap TrackNearBitmap;
        protected Bitmap TrackCenterBitmap;
        protected Bitmap TrackFarBitmap;
        protected ButtonBounds ControlButtonBounds;

        private readonly Button m_ControlButton = new Button();
        private int m_Value;
        private int m_Minimum;
        private int m_Maximum = 10;
        private int m_LargeChange = 1;
        private ControlButtonPositions m_ControlButtonPosition = ControlButtonPositions.Center;
        private RulerTypes m_RulersType = RulerTypes.None;
        private ImageList m_ImageList;
        private string[] m_CustomValues;
        private string m_ValuesFormat = "{0}";
        private byte m_LineRulerThickness = 1;
        private Color m_RulersColor = Color.Gray;
        private int m_MouseDownSpeed = 100;
        private int m_MouseDownDelay = 400;

        protected TrackBarBase()
        {
            TrackNearBitmap = CreateTrackBitmap();
            TrackCenterBitmap = CreateTrackBitmap();
            TrackFarBitmap = CreateTrackBitmap();
            m_ControlButton.Size = new Size(11, 18);
            m_ControlButton.MouseDown += OnControlButtonMouseDown;
            m_ControlButton.MouseUp += OnControlButtonMouseUp;
            m_ControlButton.MouseMove += ControlButton_MouseMove;
            m_ControlButton.KeyDown += ControlButton_KeyDown;
            Controls.Add(m_ControlButton);
            MouseDownDelayTimer.Tick += OnMouseDownDelayTick;
            MouseDownTimer.Tick += OnMouseDownTick;
        }

        private static Bitmap CreateTrackBitmap()
        {
            Bitmap bitmap = new Bitmap(2, 4);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.Silver);
            return bitmap;
        }

        /// <summary>
        /// Occurs when the value changes.
        /// </summary>
        public event ValueChangedHandler ValueChanged;

        /// <summary>
        /// Occurs when the user moves the slider.
        /// </summary>
        public event EventHandler TrackScrolling;

        /// <summary>
        /// Occurs when the user releases the control button.
        /// </summary>
        public event ControlButtonMouseUpHandler ControlButtonMouseUp;

        [Browsable(false)]
        public BaseControl ControlButton
        {
            get { return m_ControlButton; }
        }

        [DefaultValue(0)]
        public int Value
        {
            get { return m_Value; }
            set
            {
                value = Math.Max(m_Minimum, Math.Min(m_Maximum, value));
                if (value == m_Value)
                    return;
                m_Value = value;
                RepositionControlButton();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        [DefaultValue(0)]
        public int Minimum
        {
            get { return m_Minimum; }
            set
            {
                m_Minimum = value;
                if (m_Maximum < value)
                    m_Maximum = value;
                OnRangeChanged();
            }
        }

        [DefaultValue(10)]
        public int Maximum
        {
            get { return m_Maximum; }
            set
            {
                m_Maximum = value;
                if (m_Minimum > value)
                    m_Minimum = value;
                OnRangeChanged();
            }
        }

        [DefaultValue(1)]
        public int LargeChange
        {
            get { return m_LargeChange; }
            set { m_LargeChange = value; }
        }

        [DefaultValue(typeof(ControlButtonPositions), "Center")]
        public ControlButtonPositions ControlButtonPosition
        {
            get { return m_ControlButtonPosition; }
            set
            {
                m_ControlButtonPosition = value;
                OnRangeChanged();
            }
        }

        [DefaultValue(typeof(RulerTypes), "None")]
        public RulerTypes RulersType
        {
            get { return m_RulersType; }
            set
            {
                m_RulersType = value;
                OnRangeChanged();
            }
        }

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set
            {
                m_ImageList = value;
                OnRangeChanged();
            }
        }

        public string[] CustomValues
        {
            get { return m_CustomValues; }
            set
            {
                m_CustomValues = value;
                OnRangeChanged();
            }
        }

        public string ValuesFormat
        {
            get { return m_ValuesFormat; }
            set
            {
                m_ValuesFormat = string.IsNullOrEmpty(value) ? "{0}" : value;
                OnRangeChanged();
            }
        }

        public byte LineRulerThickness
        {
            get { return m_LineRulerThickness; }
            set
            {
                m_LineRulerThickness = value;
                OnRangeChanged();
            }
        }

        public Color RulersColor
        {
            get { return m_RulersColor; }
            set
            {
                m_RulersColor = value;
                OnRangeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the interval (ms) of the steps while the mouse is held down on the track.
        /// </summary>
        [DefaultValue(100)]
        public int MouseDownSpeed
        {
            get { return m_MouseDownSpeed; }
            set { m_MouseDownSpeed = Math.Max(1, value); }
        }

        /// <summary>
        /// Gets or sets the delay (ms) before the steps repeat while the mouse is held down on the track.
        /// </summary>
        [DefaultValue(400)]
        public int MouseDownDelay
        {
            get { return m_MouseDownDelay; }
            set { m_MouseDownDelay = Math.Max(1, value); }
        }

        /// <summary>
        /// Gets the text of a custom ruler value.
        /// </summary>
        protected string GetCustomValue(int value)
        {
            int index = value - m_Minimum;
            if (m_CustomValues == null || index < 0 || index >= m_CustomValues.Length)
                return string.Format(ValuesFormat, value);
            return m_CustomValues[index];
        }

        /// <summary>
        /// Gets the ruler image of a value.
        /// </summary>
        protected Image GetImage(int value)
        {
            int index = value - m_Minimum;
            if (m_ImageList == null || index < 0 || index >= m_ImageList.Images.Count)
                return null;
            return m_ImageList.Images[index];
        }

        protected void OnTrackScrolling(object sender, EventArgs e)
        {
            if (TrackScrolling != null)
                TrackScrolling(sender, e);
        }

        private void OnRangeChanged()
        {
            if (m_Value < m_Minimum || m_Value > m_Maximum)
                Value = m_Value;
            CreateRulersBitmap();
            RepositionControlButton();
            Invalidate();
        }

        protected abstract void CreateRulersBitmap();

        protected abstract void RepositionControlButton();

        protected abstract void DoMouseDown(MouseEventArgs mevent);

        protected virtual void ControlButton_KeyDown(object sender, KeyEventArgs e)
        {
        }

        protected virtual void ControlButton_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void OnControlButtonMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_Moving = true;
            MouseStartPosition = e.Location;
        }

        private void OnControlButtonMouseUp(object sender, MouseEventArgs e)
        {
            if (m_Moving)
                OnTrackScrolling(this, EventArgs.Empty);
            m_Moving = false;
            if (ControlButtonMouseUp != null)
                ControlButtonMouseUp(this, e);
        }

        private void OnMouseDownDelayTick(object sender, EventArgs e)
        {
            MouseDownDelayTimer.Stop();
            MouseDownTimer.Start();
        }

        private void OnMouseDownTick(object sender, EventArgs e)
        {
            DoMouseDown(MouseDownEventArgs);
        }

        public override void UpdateSkin()
        {
            base.UpdateSkin();
            if (!string.IsNullOrEmpty(CurrentStructure.SkinPath))
            {
                m_ControlButton.SkinPath = CurrentStructure.SkinPath + "_Button";
                m_ControlButton.UpdateSkin();
                if (!m_ControlButton.CurrentStructure.DefaultSize.IsEmpty)
                    m_ControlButton.Size = m_ControlButton.CurrentStructure.DefaultSize;
            }
            OnRangeChanged();
        }

        protected override void ReadTypeData(XmlNode typeData)
        {
            XmlNode track = typeData["track"];
            if (track == null || CurrentStructure.SkinBitmap == null)
                return;
            foreach (XmlNode node in track.ChildNodes)
            {
                Bitmap bitmap = CropImage(CurrentStructure.SkinBitmap, Conversions.ParseRectangle(node.InnerText), Point.Empty);
                if (bitmap == null)
                    continue;
                if (node.Name == "near")
                    TrackNearBitmap = bitmap;
                else if (node.Name == "center")
                    TrackCenterBitmap = bitmap;
                else if (node.Name == "far")
                    TrackFarBitmap = bitmap;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CreateRulersBitmap();
            RepositionControlButton();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (RulersBitmap != null)
                e.Graphics.DrawImageUnscaled(RulersBitmap, ClientRectangle.Location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MouseDownTimer.Dispose();
                MouseDownDelayTimer.Dispose();
                Memory.DisposeObject(RulersBitmap);
            }
            base.Dispose(disposing);
        }
    }
}
