/*
 * Wraps a Color and keeps its hue, saturation, brightness, red, green, blue and alpha, each scaled
 * to 0..1, and makes that wrapper comparable, equatable and hashable. Ordering, equality and
 * hashing all read the static SortOrder. When SortOrder is empty, colours compare by packed ARGB;
 * otherwise they compare by the listed keys in turn, so distinct colours can compare equal.
 * GetBrightColorSet builds a palette of bright non-grey colours in two grid passes, and uses that
 * same equality to drop duplicates and colours to omit. Set SortOrder before building sets or
 * sorting, and keep it fixed while colours sit in hashed collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace VeltaRo
{
    public class SortableColor : IComparable<SortableColor>, IComparable, IEquatable<SortableColor>
    {
        public SortableColor(Color color)
        {
            Color = color;
            // GetHue gives degrees 0..360; dividing puts every component in 0..1.
            _hue = color.GetHue() / 360.0f;
            _saturation = color.GetSaturation();
            _brightness = color.GetBrightness();
            _red = (float)color.R / 255.0f;
            _green = (float)color.G / 255.0f;
            _blue = (float)color.B / 255.0f;
            _opacity = (float)color.A / 255.0f;
        }

        public readonly Color Color;
        private readonly float _hue;
        private readonly float _saturation;
        private readonly float _brightness;
        private readonly float _red;
        private readonly float _green;
        private readonly float _blue;
        private readonly float _opacity;

        /// <summary>
        /// A counter for callers only; it takes no part in comparison, equality or hashing.
        /// </summary>
        private int _useCount;

        public float Hue { get { return _hue; } }
        public float Saturation { get { return _saturation; } }
        public float Brightness { get { return _brightness; } }
        public float Red { get { return _red; } }
        public float Green { get { return _green; } }
        public float Blue { get { return _blue; } }
        public float Opacity { get { return _opacity; } }
        public int UseCount { get { return _useCount; } set { _useCount = value; } }

        /// <summary>
        /// Reads the component that sortOption names; a value outside the enum's seven members
        /// falls through and gives 0.
        /// </summary>
        public float GetSortOptionValue(SortOption sortOption)
        {
            float result = 0.0f;
            switch (sortOption)
            {
                case SortOption.Hue: result = Hue; break;
                case SortOption.Saturation: result = Saturation; break;
                case SortOption.Brightness: result = Brightness; break;
                case SortOption.Red: result = Red; break;
                case SortOption.Green: result = Green; break;
                case SortOption.Blue: result = Blue; break;
                case SortOption.Opacity: result = Opacity; break;
            }
            return result;
        }

        public string Name
        {
            get
            {
                // Known colours give their name; other colours give RRGGBB hex without alpha, so
                // (255, 128, 0) gives "FF8000". Colours made by FromArgb, as in GetBrightColorSet,
                // are not known colours and always take the hex form.
                if (Color.IsKnownColor)
                    return Color.Name;
                else
                    return string.Format("{0:X2}{1:X2}{2:X2}", Color.R, Color.G, Color.B);
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #region Color Set

        public enum SortOption
        {
            Red,
            Green,
            Blue,
            Hue,
            Saturation,
            Brightness,
            Opacity
        }

        /// <summary>
        /// One level of a multi-key sort; SortOrder lists these from the most significant key down.
        /// </summary>
        public class SortOrderItem
        {
            public readonly SortOption SortOption;
            public readonly bool Descending;
            public SortOrderItem(SortOption sortOption, bool descending)
            {
                SortOption = sortOption;
                Descending = descending;
            }
        }

        /// <summary>
        /// Shared by every instance; changing it changes equality and sorting everywhere.
        /// </summary>
        public static SortOrderItem[] SortOrder = new SortOrderItem[0];

        /// <summary>
        /// colorsToOmit must not be null, and an empty array omits nothing. The result keeps
        /// generation order and is not sorted. The coarse pass can add up to six colours, those
        /// whose channels are only 0 and 255.
        /// </summary>
        public static List<SortableColor> GetBrightColorSet(SortableColor[] colorsToOmit)
        {
            List<SortableColor> colors = new List<SortableColor>();

            // Incrementally generate a list of colors until we get a color set that meets requirements
            AddIncrementalColors(colors, colorsToOmit, 256, 256, 120);
            // The finer pass adds 128-steps; duplicates from the first pass are skipped by
            // Contains.
            AddIncrementalColors(colors, colorsToOmit, 256, 128, 60);

            // Output and exit
            return colors;
        }

        /// <summary>
        /// Walks each channel down from start by increment and visits every combination of the
        /// stepped values; in the coarse pass each channel takes only 256 and then 0.
        /// </summary>
        private static void AddIncrementalColors(List<SortableColor> colors, SortableColor[] colorsToOmit, int start, int increment, int minimum)
        {
            for (int r = start; r >= 0; r = r - increment)
            {
                // Steps below the minimum snap to zero so 0 is always included; for start 256 and
                // step 128, the values run 256, 128, 0.
                if (r < minimum) r = 0;
                for (int g = start; g >= 0; g = g - increment)
                {
                    if (g < minimum) g = 0;
                    for (int b = start; b >= 0; b = b - increment)
                    {
                        if (b < minimum) b = 0;
                        // Excludes greys, where all three channels are equal.
                        if (r != g || r != b || g != b)
                        {
                            // 256 is clamped because colour channels range only up to 255.
                            int cr = (r > 255) ? 255 : r;
                            int cg = (g > 255) ? 255 : g;
                            int cb = (b > 255) ? 255 : b;
                            Color color = Color.FromArgb(cr, cg, cb);
                            // Brightness is (max+min)/2 of the channels, so the 0.5 test needs
                            // max+min of at least 255: (128, 128, 255) gives about 0.75 and is
                            // kept, while (128, 0, 0) gives about 0.25 and is dropped.
                            SortableColor sc = new SortableColor(color);
                            // Contains uses Equals, which rests on CompareTo, so with SortOrder
                            // set, colours equal on the sort keys count as duplicates.
                            if (!colorsToOmit.Contains(sc)
                                && !colors.Contains(sc)
                                && sc.Brightness >= 0.5f)
                                colors.Add(sc);
                        }
                    }
                }
            }
        }
        #endregion

        #region IComparable<SortableColor> Members

        public int CompareTo(SortableColor other)
        {
            int result = 0;
            if (other == null)
                result = 1;
            else if (SortOrder.Length == 0)
            {
                Color c = Color;
                // ToArgb packs alpha into the top byte, so a colour with alpha 128 or more is a
                // negative int and sorts before colours with lower alpha.
                int argb = c.ToArgb();
                int otherArgb = other.Color.ToArgb();
                // With no sort order, colours compare by their packed ARGB integer.
                result = argb.CompareTo(otherArgb);
            }
            else
            {
                // The first key on which the two colours differ decides; later keys only break
                // ties, and if every key matches the result stays 0.
                foreach (SortOrderItem sortOrderItem in SortOrder)
                {
                    float thisValue = GetSortOptionValue(sortOrderItem.SortOption);
                    float otherValue = other.GetSortOptionValue(sortOrderItem.SortOption);
                    if (thisValue != otherValue)
                    {
                        if (sortOrderItem.Descending)
                        {
                            // Descending reverses the sign, so a larger value sorts first.
                            result = (otherValue > thisValue) ? 1 : -1;
                        }
                        else
                        {
                            // For example, when sorting by Hue ascending, red (0) comes before
                            // green (about 0.33).
                            result = (thisValue > otherValue) ? 1 : -1;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            int result = 0;
            // Null sorts before any colour, as in the typed overload.
            if (obj == null)
                result = 1;
            else if (obj is SortableColor)
                result = CompareTo((SortableColor)obj);
            else
                throw new ArgumentException("Object is not SortableColor");
            return result;
        }

        #endregion

        #region IEquatable<SortableColor> Members

        bool IEquatable<SortableColor>.Equals(SortableColor other)
        {
            // Two colours with the same sort keys are equal even if their Color values differ.
            return other != null && CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            // A non-SortableColor argument throws InvalidCastException instead of returning false.
            return obj != null && ((IEquatable<SortableColor>)this).Equals((SortableColor)obj);
        }

        public override int GetHashCode()
        {
            // Built from what CompareTo compares, so equal colours hash alike.
            int hash = SortOrder.Length == 0 ? Color.ToArgb() : 0;
            // The hash changes whenever SortOrder changes, so a hashed collection filled under one
            // order won't find its items under another; overflow in the multiply wraps under
            // default unchecked arithmetic.
            foreach (SortOrderItem sortOrderItem in SortOrder)
                hash = hash * 31 + GetSortOptionValue(sortOrderItem.SortOption).GetHashCode();
            return hash;
        }

        #endregion
    }
}
