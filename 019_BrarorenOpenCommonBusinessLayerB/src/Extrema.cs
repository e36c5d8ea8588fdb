/*
 * Holds a pair of doubles, a minimum and a maximum, and converts them to and from a bracketed text
 * form such as "[1.5/3]". Both directions use the invariant culture, so the text does not depend
 * on the machine's locale.
 */
using System;
using System.Globalization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class Extrema
    {
        private double m_Minimum;
        private double m_Maximum;

        public double Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; }
        }
        public double Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; }
        }

        /// <summary>
        /// Stores both values as given; nothing checks that minimum is at most maximum.
        /// </summary>
        public Extrema(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>
        /// Produces the form TryParse reads, e.g. 2 and -0.5 give "[2/-0.5]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0}/{1}]", Minimum.ToString(CultureInfo.InvariantCulture), Maximum.ToString(CultureInfo.InvariantCulture));
        }

        public static bool TryParse(string stringValue, out Extrema outputValue)
        {
            outputValue = null;
            // Strips the outer brackets, then needs exactly two parts around '/': "[1/2/3]" splits
            // into three parts and returns false with outputValue left null.
            if (stringValue.StartsWith("[") && stringValue.EndsWith("]"))
            {
                stringValue = stringValue.Substring(1, stringValue.Length - 2);
                string[] values = stringValue.Split(new char[] { '/' });
                if (values.Length == 2)
                {
                    // A part that is not a number makes double.Parse throw; the exception is
                    // swallowed and false is returned.
                    try
                    {
                        double min = double.Parse(values[0], CultureInfo.InvariantCulture);
                        double max = double.Parse(values[1], CultureInfo.InvariantCulture);
                        outputValue = new Extrema(min, max);
                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }
    }
}
