/*
 * Small extension helpers that fill a list with one value, take a substring clamped to the
 * string's end, and test for a hex digit.
 */
using System;
using System.Collections.Generic;

namespace VeltaRo
{
    public static class Extensions
    {
        /// <summary>
        /// Overwrites existing elements only and never changes the count; an empty list is left as
        /// it is.
        /// </summary>
        public static void Initialize<T>(this IList<T> list, T val)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                list[i] = val;
            }
        }

        /// <summary>
        /// Clamps the length to the end of the text, so "abcdef".Mid(4, 5) gives "ef". A length
        /// that ends up zero or negative returns an empty string.
        /// </summary>
        public static String Mid(this String text, int startIndex, int length)
        {
            int l = text.Length;

            if (startIndex + length > l)
            {
                length = l - startIndex;
            }

            if (length > 0)
            {
                return text.Substring(startIndex, length);
            }

            return string.Empty;
        }

	    /// <summary>
	    /// Accepts a-f in either case; char.IsDigit also accepts Unicode decimal digits other than
	    /// '0'-'9'.
	    /// </summary>
	    public static bool IsHex(this Char c)
        {
            bool isHex = false;

            if (char.IsDigit(c))
            {
                isHex = true;
            }
            else
            {
                switch (char.ToLower(c))
                {
                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                        isHex = true;
                        break;
                    default:
                        break;
                }
            }

            return isHex;
        }

    }
}
