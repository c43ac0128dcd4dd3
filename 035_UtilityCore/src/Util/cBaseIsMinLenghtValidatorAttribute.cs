/*
 * Base property validator with a minimum length, set in the constructor, that fails only when a
 * non-blank value's string form is shorter than that minimum. Null and blank values pass.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsMinLenghtValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// Failure happens only below this value: with 5, a four-character value fails and a
        /// five-character one passes. With zero or a negative value, every input passes.
        /// </summary>
        private readonly int textboxMinLength;

        public cBaseIsMinLenghtValidatorAttribute(int textboxMinLength)
        {
            this.textboxMinLength = textboxMinLength;
        }

        public int TextboxMinLength
        {
            get { return this.textboxMinLength; }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            if ((value != null) && StringUtil.isNotBlank(value.ToString()) && (value.ToString().Length > 0)
                && (value.ToString().Length < this.TextboxMinLength))
            {
                valid = false;
            }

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
