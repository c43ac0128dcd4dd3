using System;
using System.Collections.Generic;
using System.Reflection;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// Equality comparer that treats two objects as equal when one named public instance property
    /// is equal, for example in Distinct.
    /// </summary>
    public class PropertyComparer<T> : IEqualityComparer<T>
    {
        private PropertyInfo _PropertyInfo;

        /// <summary>
        /// Creates a new instance of <see cref="PropertyComparer{T}"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property on type T 
        /// to perform the comparison on.</param>
        public PropertyComparer(string propertyName)
        {
            //store a reference to the property info object for use during the comparison
            _PropertyInfo = typeof(T).GetProperty(propertyName,
               BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);
            // Fails at construction, so a wrong name shows up at once and not on the first
            // comparison.
            if (_PropertyInfo == null)
            {
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName, typeof(T)));
            }
        }

        #region IEqualityComparer<T> Members

        /// <summary>
        /// Two nulls are equal, and null against a value is not equal. Otherwise the value's own
        /// Equals decides, so boxed values compare by value.
        /// </summary>
        public bool Equals(T x, T y)
        {
            
            //get the current value of the comparison property of x and of y
            object xValue = _PropertyInfo.GetValue(x, null);
            object yValue = _PropertyInfo.GetValue(y, null);

            //if the xValueIsNull then we consider them equal if and only if yValue is null
            if (xValue == null)
                return yValue == null;

            //use the default comparer for whatever type the comparison property is.
            return xValue.Equals(yValue);
        }

        /// <summary>
        /// Must agree with Equals: equal values give equal hashes, and null gives 0.
        /// </summary>
        public int GetHashCode(T obj)
        {
            //get the value of the comparison property out of obj
            object propertyValue = _PropertyInfo.GetValue(obj, null);

            if (propertyValue == null)
                return 0;
            else
                return propertyValue.GetHashCode();
        }

        #endregion
    }
}
