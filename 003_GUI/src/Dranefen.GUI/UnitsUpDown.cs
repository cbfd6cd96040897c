using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// A numeric box whose value is a length in <see cref="Units"/>; changing the units converts the value.
    /// </summary>
    [ToolboxItem(true)]
    public class UnitsUpDown : NumericUpDown
    {
        private Units units = Units.inches;

        [DefaultValue(typeof(Units), "inches")]
        public Units Units
        {
            get { return units; }
            set
            {
                if (units == value)
                    return;
                decimal rate = (decimal)GetConvertionRate(units, value);
                decimal maximum = Maximum * rate, converted = Value * rate;
                units = value;
                Maximum = maximum;
                Value = converted < Minimum ? Minimum : converted > Maximum ? Maximum : converted;
            }
        }

        /// <summary>
        /// The factor that turns a length in one unit into the other. A length in <see cref="Units.Pixels"/> is
        /// one already divided by its resolution, so it counts as inches.
        /// </summary>
        public static double GetConvertionRate(Units from, Units to)
        {
            return PerInch(to) / PerInch(from);
        }

        private static double PerInch(Units unit)
        {
            switch (unit)
            {
                case Units.cm: return 2.54;
                case Units.mm: return 25.4;
                case Units.points: return 72.0;
                case Units.picas: return 6.0;
                default: return 1.0;
            }
        }
    }
}
