using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Provides a type converter to convert Point objects to and from various 
    /// other representations.
    /// </summary>
    public class TypeConverterPoint : TypeConverter
    {
        /// <summary>
        /// Gets a value indicating whether the converter can convert an object 
        /// from the given source type to a Point using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>
        /// true if the object can be converted; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;
            if (sourceType == typeof(string))
            {
                ret = true;
            }

            // Strings are handled here, and every other source type is left to the base converter.
            return (ret) ? ret : base.CanConvertFrom(context, sourceType);
        }


        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">An Object that represents the point
        /// to convert.</param>
        /// <param name="destinationType">The Type to convert the object to.</param>
        /// <returns>
        /// An Object that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object ret = null;

            // This produces "X, Y" with a comma and space, for example "3, -7". ConvertFrom
            // accepts this form back.
            if (destinationType == typeof(string) && value is Point)
            {
                Point point = (Point) value;
                ret = string.Format("{0}, {1}", point.X, point.Y);
            }

            // Non-Point values, and targets other than string, go to the base TypeConverter.
            return (ret != null) ? ret : base.ConvertTo(context, culture, value, destinationType);
        }

        // ==================================================

        /// <summary>
        /// Converts the given object to a Point object using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">An Object to convert.</param>
        /// <returns>
        /// An Object that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            if (value is string)
            {
                // This calls the private string overload, which returns null when the text cannot
                // be parsed.
                ret = ConvertFrom(context, culture, (string)value);
            }

            // A null result (unparsable text) falls through to the base converter, which raises
            // NotSupportedException instead of returning a default Point.
            return (ret != null) ? ret : base.ConvertFrom(context, culture, value);
        }

        // ==================================================

        /// <summary>
        /// Convert a string to a Point.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The string value to convert.</param>
        /// <returns>A Point if the string given could be 
        /// interpreted as one, otherwise null.</returns>
        private object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object ret = null;

            // Null or empty text yields null, so the caller falls back to the base converter.
            if (!string.IsNullOrEmpty(value))
            {
                // Splits "," separated ones
                string[] ordinals = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                int x, y;
                // Exactly two integer parts are required. Because empty entries are removed,
                // "1,,2" parses as (1, 2), while "1,2,3" and "1" yield null. int.TryParse
                // tolerates the space after the comma, so "3, 4" becomes Point(3, 4).
                if (ordinals.Length == 2 && int.TryParse(ordinals[0], out x) && int.TryParse(ordinals[1], out y))
                {
                    ret = new Point(x, y);
                }
            }
                        
            return ret;
        }

        // ==================================================
    }
}
