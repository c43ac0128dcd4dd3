/*
 * Base property validator that passes when the value is null or blank, or when the derived
 * FormatDate turns it into a time no later than the local clock at the moment of validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsCurrentOrPastDateValidatorAttribute : ValidationAttribute
    {
        protected abstract DateTime FormatDate(object value);

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            // Null or blank input counts as valid. Otherwise the comparison is inclusive, so a
            // date equal to the current time passes.
            if ((value != null) && StringUtil.isNotBlank(value.ToString()))
                valid = FormatDate(value) <= DateTime.Now;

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
