/*
 * Provides two reflection-based equality comparers that treat objects as equal when one named
 * public instance property, or two, match, so they can be passed to Distinct or a HashSet. Each
 * constructor resolves the names once and throws ArgumentException for a name not found, so a bad
 * name fails at construction rather than on the first comparison.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    public class PropertyComparer<T> : IEqualityComparer<T>
    {

        private PropertyInfo _PropertyInfo;

        public PropertyComparer(string propertyName)
        {

            // Only public instance properties are looked up; a static or non-public property of
            // that name counts as missing.
            _PropertyInfo = typeof(T).GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);

            if (_PropertyInfo == null)
            {

                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName, typeof(T)));

            }

        }

        public bool Equals(T x, T y)
        {

            object xValue = _PropertyInfo.GetValue(x, null);

            object yValue = _PropertyInfo.GetValue(y, null);


            // Two null values are equal and null never equals a non-null value; otherwise the
            // value's own Equals decides, so boxed 5 and boxed 5 match.
            if (xValue == null)

                return yValue == null;


            return xValue.Equals(yValue);

        }

        public int GetHashCode(T obj)
        {

            object propertyValue = _PropertyInfo.GetValue(obj, null);

            // A null value hashes to 0, which keeps hashes consistent with Equals treating two
            // nulls as equal.
            if (propertyValue == null)

                return 0;

            else

                return propertyValue.GetHashCode();

        }

    }
    public class PropertyComparer2<T> : IEqualityComparer<T>
    {
        PropertyInfo _PropertyInfo1;
        PropertyInfo _PropertyInfo2;

        public PropertyComparer2(string propertyName1, string propertyName2)
        {

            _PropertyInfo1 = typeof(T).GetProperty(propertyName1, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);

            if (_PropertyInfo1 == null)
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName1, typeof(T)));


            _PropertyInfo2 = typeof(T).GetProperty(propertyName2, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);

            if (_PropertyInfo2 == null)
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName2, typeof(T)));
        }

        public bool Equals(T x, T y)
        {

            object xValue1 = _PropertyInfo1.GetValue(x, null);
            object yValue1 = _PropertyInfo1.GetValue(y, null);

            object xValue2 = _PropertyInfo2.GetValue(x, null);
            object yValue2 = _PropertyInfo2.GetValue(y, null);

            // object.Equals treats two nulls as equal, and both properties must match for the
            // objects to be equal.
            return object.Equals(xValue1, yValue1) && object.Equals(xValue2, yValue2);            
        }

        public int GetHashCode(T obj)
        {
            object propertyValue1 = _PropertyInfo1.GetValue(obj, null);
            object propertyValue2 = _PropertyInfo2.GetValue(obj, null);

            // Nulls count as 0, and both values are then unboxed as int, so the properties
            // compared here need to hold int values. Example: 5 and 3 give 5 ^ 3 = 6; XOR is
            // symmetric, so swapped values give the same hash.
            if (propertyValue1 == null)
                propertyValue1 = 0;

            if (propertyValue2 == null)
                propertyValue2 = 0;

            var hash = (int)propertyValue1 ^ (int)propertyValue2;
            return hash.GetHashCode();            
        }
    }
}
