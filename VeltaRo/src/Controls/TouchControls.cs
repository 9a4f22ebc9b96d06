/*
 * Converts PointF values and four-element bool arrays to and from comma-separated text, so that
 * they can be edited as strings. Each converter writes its value as items joined by ", ". It reads
 * a value back by splitting on commas and parsing every part. Anything it cannot handle goes on to
 * the base TypeConverter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Round-trips a PointF through text of the form "X, Y"; for example new PointF(1.5f, 2f) is
    /// written as "1.5, 2" and parsed back to the same point.
    /// </summary>
    public class TypeConverterPointF : TypeConverter
    {

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = (sourceType == typeof(string));
            return canConvert || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            object returnVal = null;

            // Any other value or destination type skips this branch and leaves returnVal null, so
            // the base converter handles it.
            if ((destinationType == typeof(string)) && (value is PointF))
            {
                PointF val = (PointF)value;
                // Formats with the invariant culture, as the text is read back, so in a culture
                // whose decimal separator is a comma 1.5 is still written "1.5" and "1.5, 2"
                // splits back into two values.
                returnVal = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", val.X, val.Y);
            }

            if (returnVal != null)
            {
                return returnVal;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                 System.Globalization.CultureInfo culture, object value)
        {

            object returnVal = null;

            // The string overload returns null for empty or unparseable text. Null sends the value
            // on to the base converter, which has no string conversion of its own.
            if (value is string)
            {
                returnVal = ConvertFrom(context, culture, (string)value);
            }

            if (returnVal != null)
            {
                return returnVal;
            }

            return base.ConvertFrom(context, culture, value);

        }

        private object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string value)
        {

            object returnVal = null;

            if (!string.IsNullOrEmpty(value))
            {

                // RemoveEmptyEntries drops empty pieces, so "1.5,,2" still yields two parts.
                // "1,2,3" yields three parts and is rejected by the length check below.
                string[] splitVals = value.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);

                float newVal1;
                float newVal2;

                // NumberStyles.Float with the invariant culture accepts the leading space left by
                // the ", " separator and an exponent such as "1e3", but not a thousands separator.
                if (splitVals.Length == 2 && float.TryParse(splitVals[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out newVal1)
                    && float.TryParse(splitVals[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out newVal2))
                {

                    returnVal = new PointF(newVal1, newVal2);
                }
            }


            return returnVal;
        }

    }

    /// <summary>
    /// Round-trips an array of exactly four bools through text such as "True, False, False, True".
    /// </summary>
    public class TypeConverter4Bools : TypeConverter
    {

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = (sourceType == typeof(string));
            return canConvert || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            object returnVal = null;

            if ((destinationType == typeof(string)) && (value is bool[]))
            {
                bool[] val = (bool[])value;
                // An array of any other length leaves returnVal null and goes to the base
                // converter, so only four-element arrays get the comma form.
                if (val.Length == 4)
                {
                    returnVal = string.Format("{0}, {1}, {2}, {3}", val[0], val[1], val[2], val[3]);
                }
            }

            if (returnVal != null)
            {
                return returnVal;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                 System.Globalization.CultureInfo culture, object value)
        {

            object returnVal = null;

            if (value is string)
            {
                returnVal = ConvertFrom(context, culture, (string)value);
            }

            if (returnVal != null)
            {
                return returnVal;
            }

            return base.ConvertFrom(context, culture, value);

        }

        private object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string value)
        {

            object returnVal = null;

            if (!string.IsNullOrEmpty(value))
            {

                string[] splitVals = value.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);

                bool newVal1;
                bool newVal2;
                bool newVal3;
                bool newVal4;

                // bool.TryParse ignores case and surrounding whitespace, so the " False" part
                // produced by the written form parses. Any part that is not true or false makes
                // the whole string fall through to the base converter.
                if (splitVals.Length == 4 && bool.TryParse(splitVals[0], out newVal1)
                    && bool.TryParse(splitVals[1], out newVal2)
                    && bool.TryParse(splitVals[2], out newVal3)
                    && bool.TryParse(splitVals[3], out newVal4))
                {

                    // A new array is built on each parse, with the values in the order they appear
                    // in the text.
                    returnVal = new bool[] { newVal1, newVal2, newVal3, newVal4 };
                }
            }


            return returnVal;
        }

    }
}
