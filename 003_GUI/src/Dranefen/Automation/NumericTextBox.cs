using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Dranefen.Automation
{
    /// <summary>
    /// this class allows the user to enter only valid numeric values
    /// </summary>
    public sealed partial class NumericTextBox : TextBox
    {
        private bool isNegative, allowFloatingPoint;
        private double minimum, maximum, largeChange, smallChange, currval;
        private int WM_PASTE;


        /// <summary>
        /// manual constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericTextBox()
            : this(false)
        {
        }

        /// <summary>
        /// whether an floating point value should be allowed
        /// </summary>
        [DefaultValue(false)]
        public bool AllowFloatingPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowFloatingPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { allowFloatingPoint = value; }
        }

        /// <summary>
        /// the minimum value
        /// </summary>
        [DefaultValue(0)]
        public double Minimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return minimum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { minimum = value; }
        }

        /// <summary>
        /// the maximum value
        /// </summary>
        [DefaultValue(100)]
        public double Maximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maximum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { maximum = value; }
        }

        /// <summary>
        /// whenever pageup or pagedown is pressed this incremental value is added or subtracted
        /// </summary>
        public double LargeChnage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return largeChange; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { largeChange = value; }
        }

        /// <summary>
        /// whenever arrow up or arrow down is pressed this incremental value is added or subtracted
        /// </summary>
        public double SmallChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return smallChange; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { smallChange = value; }
        }

        /// <summary>
        /// the current value of this TextBox
        /// </summary>
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return currval; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            {
                if (value >= this.minimum && value <= this.maximum && value != currval)
                {
                    currval = value;
                    this.Text = currval.ToString();
                }
            }
        }

        /// <summary>
        /// overriden property so it can be Browsable (false)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Text; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Text = value; }
        }

        /// <summary>
        /// overrides default wndprocedure to capture paste messages
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                // get pasted text
                IDataObject dataObject = Clipboard.GetDataObject();
                string text = (string)dataObject.GetData(typeof(string));

                // validate
                if (!IsValidInput(ValidateKeyboardInput(text)))
                {
                    //block message
                    m.Result = IntPtr.Zero;
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// overriden so keypress of invalid char also get checked here
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (isNegative)
                return;
            // allow control chars
            if (ModifierKeys == Keys.Control || char.IsControl(e.KeyChar))
            {
                return;
            }
            char c = e.KeyChar;
            if (!IsValidInput(ValidateKeyboardInput(c.ToString())))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// captures up and down arrow key so we can do our own incremental / decremental calculations
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // if up arrow is pressed then advance one step
                case Keys.Up:
                    Value += smallChange;
                    break;

                // if down arrow is pressed then retreat one step
                case Keys.Down:
                    Value -= smallChange;
                    break;

                case Keys.Right:
                default:
                    break;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// since text property is hidden we make invalid input into zero
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);

            if (isNegative)
                return;

            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string tmpStr = NumberFormatInfo.CurrentInfo.NegativeSign;
            isNegative = true;

            if (this.Text.Length == 0 || this.Text == decimalSeparator || this.Text == tmpStr)
            {
                // reset to zero if not the proper input 
                this.Text = Math.Max(0, this.minimum).ToString();
            }
            e.Cancel = !IsValidInput(this.Text);

            // reset negative flag so it can be used again
            isNegative = false;
        }

        /// <summary>
        /// whenever the mouse wheel is moved this operation takes place
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int dir = e.Delta > 0 ? 1 : -1;

            // move value 
            Value += largeChange * dir;

            base.OnMouseWheel(e);
        }

        /// <summary>
        /// validates the text we will get if the new keypress is valid
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ValidateKeyboardInput(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                string ret = this.Text.Remove(this.SelectionStart, this.SelectionLength); // remove selected text
                return ret.Insert(this.SelectionStart, str);                                        // insert new text

            }
            return this.Text;
        }

        /// <summary>
        /// validates input
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValidInput(string str)
        {
            string s = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string negativesign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;

            // set to zero if text is empty
            if (string.IsNullOrEmpty(str))
            {
                currval = 0;
                return true;
            }

            // if this is a negative number
            if (str == negativesign)
            {
                if (minimum < 0)
                {
                    currval = 0;
                    return true;
                }
            }

            // attempt to parse 
            try
            {
                // special situation where string contains decimal point 
                if (allowFloatingPoint)
                {
                    if (str == s)
                    {
                        currval = 0;
                        return true;
                    }
                    double dmin = double.Parse(str);
                    if (dmin >= minimum && dmin <= maximum)
                    {
                        currval = dmin;
                        return true;
                    }
                    else return false;
                }

                // if input is in good bounds allow it
                long min = long.Parse(str);
                if (min >= minimum)
                {
                    if (min <= maximum)
                    {
                        currval = min;
                        return true;
                    }
                    else return false;
                }
                return false;

            }
            catch (Exception) { return false; };
        }
    }
}
