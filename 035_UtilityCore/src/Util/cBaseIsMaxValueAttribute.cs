/*
 * Base property validator with a fixed upper bound, set in the constructor, on the length of a
 * value's string form. Null and blank values pass without a length check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsMaxValueAttribute : ValidationAttribute
    {
        /// <summary>
        /// This is an inclusive upper limit: with 10, a ten-character value passes and an
        /// eleven-character one fails.
        /// </summary>
        private readonly int textboxMaxLength;

        public cBaseIsMaxValueAttribute(int textboxMaxLength)
        {
            this.textboxMaxLength = textboxMaxLength;
        }

        public int TextboxMaxLength
        {
            get { return this.textboxMaxLength; }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            if ((value != null) && StringUtil.isNotBlank(value.ToString()))
            {
                // Length is taken from ToString, so non-string values are measured by their text
                // form.
                valid = value.ToString().Length <= this.TextboxMaxLength;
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
