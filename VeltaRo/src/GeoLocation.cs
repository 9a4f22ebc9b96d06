using System;
using System.Globalization;

namespace VeltaRo
{
    /// <summary>
    /// Simple POD type that represents geographical latitude and longitude 
    /// both values are stored internally as double values.
    /// </summary>
    public struct GeoLocation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeoLocation"/> struct.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        public GeoLocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// An uninitialised instance of <see cref="GeoLocation"/>.
        /// </summary>
        public static readonly GeoLocation Empty = new GeoLocation(double.MinValue, double.MinValue);

        /// <summary>
        /// The latitude and longitude of the British Embassy in Tokyo.
        /// </summary>
        public static readonly GeoLocation BritishEmbassyTokyo = new GeoLocation(35.688812, 139.742832);

        /// <summary>
        /// The latitude and longitude of the office location.
        /// </summary>
        public static readonly GeoLocation BellevexNetPark = new GeoLocation(54.670555, -1.451311);

        /// <summary>
        /// The latitude of the location.
        /// </summary>
        public double Latitude;

        /// <summary>
        /// The longitude of the location.
        /// </summary>
        public double Longitude;

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Empty uses double.MinValue for both values, so a real parsed (0,0) is not
                // treated as empty.
                return this == Empty;
            }
        }

        /// <summary>
        /// Parses the specified string representing the location in the form:
        /// <geomodel>
        /// (latitude,longitude)
        /// </geomodel>
        /// </summary>
        /// <param name="latLng">The string.</param>
        /// <param name="location">The location.</param>
        /// <returns>
        /// If successful the conversion will succeed.
        /// </returns>
        public static bool TryParse(string latLng, out GeoLocation location)
        {
            bool result = false;
            // Every failure path leaves Empty in location, so callers can test IsEmpty as well as
            // the result.
            location = GeoLocation.Empty;

            if (latLng != null)
            {
                latLng = latLng.Trim();

                // strip the parentheses
                if (latLng.Length > 2)
                {
                    // Each parenthesis is stripped on its own, so "1,2)" and "(1,2" are also
                    // accepted. Strings of two characters or fewer keep theirs, and "()" then
                    // fails the two-part check.
                    if (latLng[0] == '(')
                    {
                        latLng = latLng.Remove(0, 1);
                    }

                    if (latLng[latLng.Length - 1] == ')')
                    {
                        latLng = latLng.Remove(latLng.Length - 1, 1);
                    }
                }

                // get the co-ordinates
                string[] coordinates = latLng.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // Exactly two non-empty parts are needed. "1,,2" still passes because empty
                // entries are dropped, while "1,2,3" fails.
                if (coordinates.Length == 2)
                {
                    double latitude = 0.0;
                    double longitude = 0.0;
                    // Invariant culture fixes '.' as the decimal mark whatever the device locale.
                    // Float style allows surrounding spaces, a sign and an exponent, but no
                    // thousands separators. For example, "(35.688812, 139.742832)" gives latitude
                    // 35.688812 and longitude 139.742832. No range check is made, so a latitude
                    // such as 200 is accepted.
                    if (double.TryParse(coordinates[0], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out latitude)
                     && double.TryParse(coordinates[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out longitude))
                    {
                        location = new GeoLocation(latitude, longitude);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Parses the specified string representing the location in the form:
        /// <geomodel>
        /// (latitude,longitude)
        /// </geomodel>
        /// </summary>
        /// <param name="latLng">The string.</param>
        /// <returns>The appropriate <see cref="GeoLocation"/></returns>
        /// <exception cref="FormatException">
        /// If the string is not parseable then an exception be thrown.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the string is null then an exception be thrown.
        /// </exception>
        public static GeoLocation Parse(string latLng)
        {
            if (latLng == null)
            {
                // The null check is done here because TryParse only returns false on null.
                throw new ArgumentNullException();
            }

            GeoLocation location;
            if (!TryParse(latLng, out location))
            {
                throw new FormatException(string.Format("'{0}' is not a valid GeoLocation", latLng));
            }

            return location;
        }

        /// <summary>
        /// Tests for equality between the specified <see cref="GeoLocation"/>.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// 	<c>true</c> if both are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(GeoLocation other)
        {
            // Comparison is exact on doubles, with no tolerance. A value that has been through
            // text formatting and parsing may differ in its last digits.
            return other.Latitude == this.Latitude && other.Longitude == this.Longitude;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// true if this instance and value are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A boxed GeoLocation compares by value, and any other type gives false.
            return (obj is GeoLocation) && Equals((GeoLocation)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Performs an equality comparison on two <see cref="GeoLocation"/> structures.
        /// </summary>
        /// <param name="a">The left object.</param>
        /// <param name="b">The right object.</param>
        /// <returns>
        /// The result of the equality operator.
        /// </returns>
        public static bool operator ==(GeoLocation a, GeoLocation b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Performs an inequality comparison on two <see cref="GeoLocation"/> structures.
        /// </summary>
        /// <param name="a">The left object.</param>
        /// <param name="b">The right object.</param>
        /// <returns>
        /// The result of the inequality operator.
        /// </returns>
        public static bool operator !=(GeoLocation a, GeoLocation b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // The space after the comma still parses, because TryParse allows whitespace around
            // each number. The numbers use the invariant format that TryParse expects.
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", Latitude, Longitude);
        }
    }
}
