/*
 * Compares objects of type T by two public instance properties, looked up by name once in the
 * constructor and read by reflection on each call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GenUtil.Util.OO
{
    public class PropertyComparer2<T> : IEqualityComparer<T>
    {
        private PropertyInfo _PropertyInfo1, _PropertyInfo2;

        /// <summary>
        /// Throws ArgumentException for the first name that is not a public instance property of T,
        /// so a bad second name is reported only when the first is valid.
        /// </summary>
        public PropertyComparer2(string propertyName1, string propertyName2)
        {
            //store a reference to the property info object for use during the comparison
            _PropertyInfo1 = typeof(T).GetProperty(propertyName1,
               BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);
            if (_PropertyInfo1 == null)
            {
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName1, typeof(T)));
            }
            _PropertyInfo2 = typeof(T).GetProperty(propertyName2,
                BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);
            if (_PropertyInfo2 == null)
            {
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName2, typeof(T)));
            }
        }

        public bool Equals(T x, T y)
        {

            //get the current value of the comparison property of x and of y
            object xValue1 = _PropertyInfo1.GetValue(x, null);
            object yValue1 = _PropertyInfo1.GetValue(y, null);
            object xValue2 = _PropertyInfo2.GetValue(x, null);
            object yValue2 = _PropertyInfo2.GetValue(y, null);
            // object.Equals treats two nulls as equal and a null against a value as unequal, then
            // defers to the values' own Equals.
            return object.Equals(xValue1, yValue1) && object.Equals(xValue2, yValue2);
        }

        public int GetHashCode(T obj)
        {
            //get the value of the comparison property out of obj
            object propertyValue1 = _PropertyInfo1.GetValue(obj, null);
            object propertyValue2 = _PropertyInfo2.GetValue(obj, null);
            if (propertyValue1 == null)
                propertyValue1 = 0;
            if (propertyValue2 == null)
                propertyValue2 = 0;
            // Both values must be int or null, since null becomes 0 and each is cast to int;
            // values 5 and 3 give 5 XOR 3 = 6, the same as 3 and 5.
            return ((int)propertyValue1 ^ (int)propertyValue2).GetHashCode();  
        }

    }
}
