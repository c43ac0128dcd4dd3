/*
 * Base property validator that fails any non-blank value whose string form contains an underscore.
 * It reports the failure through a derived overload of FormatErrorMessage that also takes a
 * PropertyInfo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseTextBoxMaskLengthValidator: ValidationAttribute
    {
        protected abstract string FormatErrorMessage(string name, PropertyInfo property);

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            if ((value != null) && StringUtil.isNotBlank(value.ToString()))
            {
                valid = !value.ToString().Contains("_");
            }
            
            if (!valid)
            {
                // The derived formatter receives a null PropertyInfo here, so implementations must
                // handle a null property.
                return new ValidationResult
                    (FormatErrorMessage(validationContext.DisplayName, null));
            }
            else
            {
                return ValidationResult.Success;
            }
        }
    }
}
