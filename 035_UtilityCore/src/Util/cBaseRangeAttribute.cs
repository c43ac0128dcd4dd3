/*
 * Range validator on top of RangeAttribute that works out, at the first validation, how to convert
 * both bounds and the checked value to one comparable type, then accepts values between the bounds
 * inclusive. IsValid calls SetupConversion, which picks int or double conversion from OperandType
 * or falls back to the type's TypeConverter. Initialize checks the bound order and caches the
 * conversion delegate for later calls. Null and empty strings pass, and a value that cannot be
 * converted fails instead of throwing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseRangeAttribute : RangeAttribute
    {
        public cBaseRangeAttribute(int minimum, int maximum): base(minimum, maximum)
        {
        }

        public cBaseRangeAttribute(double minimum, double maximum): base(minimum, maximum)
        {
        }

        public cBaseRangeAttribute(Type type, string minimum, string maximum): base(type, minimum, maximum)
        {
        }

        /// <summary>
        /// Cached conversion delegate, null until SetupConversion first runs. Once it is set, later
        /// setups return early.
        /// </summary>
        private Func<object, object> Conversion { get; set; }

        /// <summary>
        /// Throws when minimum is greater than maximum, so a misordered attribute fails at its
        /// first validation and not at construction. Equal bounds are allowed.
        /// </summary>
        private void Initialize(IComparable minimum, IComparable maximum, Func<object, object> conversion)
        {
            if (minimum.CompareTo(maximum) > 0)
            {
                throw new InvalidOperationException();
            }
            
            this.Conversion = conversion;
        }

        private void SetupConversion()
        {
            if (this.Conversion != null)
            {
                return;
            }

            object minimum = this.Minimum;
            object maximum = this.Maximum;
            // Both bounds are required, and a missing one throws instead of producing a validation
            // result.
            if (minimum == null || maximum == null)
            {
                throw new InvalidOperationException();
            }

            Type conversionType = null;

            // For int or double operands, the bounds are converted from their string form so that
            // the casts below succeed.
            if (this.OperandType == typeof(int))
            {
                conversionType = typeof(int);
                minimum = StringUtil.ConvertToInt(minimum.ToString());
                maximum = StringUtil.ConvertToInt(maximum.ToString());
            }
            else if (this.OperandType == typeof(double))
            {
                conversionType = typeof(double);
                minimum = StringUtil.ConvertToDouble(minimum.ToString());
                maximum = StringUtil.ConvertToDouble(maximum.ToString());
            }
            else
            {
                // Other operand types fall back to the runtime type of the minimum. For string
                // bounds that type is string, which sends them to the TypeConverter branch.
                conversionType = minimum.GetType();
            }

            // Set up a default, basic conversion for all of the well-known types
            if (conversionType == typeof(int))
                this.Initialize((int)minimum, (int)maximum, value => Convert.ToInt32(value, CultureInfo.InvariantCulture));
            else if (conversionType == typeof(double))
                this.Initialize((double)minimum, (double)maximum, value => Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else
            {
                // The operand type must exist and implement IComparable, because the comparisons
                // below cast both bounds to IComparable.
                Type type = this.OperandType;
                if (type == null)
                {
                    throw new InvalidOperationException();
                }

                Type iComparableType = typeof(IComparable);
                if (!iComparableType.IsAssignableFrom(type))
                {
                    throw new InvalidOperationException();
                }

                // Date types use StringUtil conversions for both bounds and values. Other types
                // use the converter's string or general conversion. In both cases a value already
                // of the operand type passes through unchanged.
                TypeConverter converter = TypeDescriptor.GetConverter(type);

                if (converter is DateTimeConverter)
                {
                    // The bounds are the attribute's strings, or already the operand type once RangeAttribute has
                    // converted them itself (its client validation adapter does so when a view renders the field).
                    this.Initialize(
                    StringUtil.ConvertToDateTime(minimum),
                    StringUtil.ConvertToDateTime(maximum),
                    value => value == null || value.GetType() != type ? (object)StringUtil.ConvertToDateTime(value): value);
                }
                else
                {
                    this.Initialize(
                    (IComparable)(minimum is String ? converter.ConvertFromString((String)minimum) : minimum),

                    (IComparable)(maximum is String ? converter.ConvertFromString((String)maximum) : maximum),

                    value => value == null || value.GetType() != type ? converter.ConvertFrom(value): value);
                }
                    
            }
        }

        /// <summary>
        /// Minimum and Maximum go through the cached delegate again on every call. For an int range
        /// of 1 to 10, the value "5" converts to 5 and passes since 1 ≤ 5 ≤ 10, "11" fails, and
        /// "abc" raises FormatException and fails.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            this.SetupConversion();
            if (value != null)
            {
                string s = value as string;
                // An empty string skips conversion and stays valid.
                if (s != null && string.IsNullOrEmpty(s)) { }
                else
                {
                    object convertedValue = null;

                    // Only these three exceptions from converting the value become a failed
                    // result, and any other exception reaches the caller.
                    try
                    {
                        convertedValue = this.Conversion(value);
                    }
                    catch (FormatException)
                    {
                        valid = false;
                    }
                    catch (InvalidCastException)
                    {
                        valid = false;
                    }
                    catch (NotSupportedException)
                    {
                        valid = false;
                    }

                    if (valid)
                    {
                        object min = this.Conversion(this.Minimum);
                        object max = this.Conversion(this.Maximum);
                        IComparable minComparable = (IComparable)min;
                        IComparable maxComparable = (IComparable)max;
                        valid = minComparable.CompareTo(convertedValue) <= 0 && maxComparable.CompareTo(convertedValue) >= 0;
                    }
                }
            }

            if (!valid)
            {
                return new ValidationResult
                    (this.FormatErrorMessage(validationContext.DisplayName));
            }
            else
                return ValidationResult.Success;
        }
    }
}
