/*
 * Base property validator that passes non-blank values, unless they are already DateTime, as
 * strings to the derived IsDateInFormat check, and fails with the formatted error message when
 * that check returns false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsDateInFormatValidatorAttribute : ValidationAttribute
    {
        protected abstract bool IsDateInFormat(string value);

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            // A value already typed as DateTime skips the format check and is valid, as are null
            // and blank values.
            if ((value != null) && value.GetType() != typeof(DateTime) && StringUtil.isNotBlank(value.ToString()))
                valid = IsDateInFormat((string)value);

            if (!valid)
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }
            else
            {
                return ValidationResult.Success;
            }
        }
    }
}
