/*
 * Enforces an upper bound on the length of a text value, passed as a constructor argument, on the
 * server and through client-side markers. IsValid compares the length of the value's string form
 * with that bound. A failure produces the "GEN03" message with the display name. AddValidation
 * emits the same message, or the attribute's ErrorMessage, as data-val attributes.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// This Attribute can be used to validate the Max length of a text box.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsMaxValueAttribute : ValidationAttribute, IClientModelValidator
    {
        /// <summary>
        /// The bound is fixed when the attribute is applied. The constructor stores it as given,
        /// with no range check.
        /// </summary>
        readonly int textboxMaxLength;

        public cIsMaxValueAttribute(int textboxMaxLength)
        {
            this.textboxMaxLength = textboxMaxLength;
        }

        public int TextboxMaxLength
        {
            get { return textboxMaxLength; }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            // Null and values that StringUtil.isNotBlank rejects pass without a length check. With
            // a bound of 10, "ABCDEFGHIJ" (10 characters) passes and "ABCDEFGHIJK" (11) fails,
            // because the comparison is less-than-or-equal.
            if (value != null && StringUtil.isNotBlank(value.ToString()))
            {
                valid = value.ToString().Length <= TextboxMaxLength;
            }

            if (!valid)
            {
                string[] errorString = { validationContext.DisplayName };

                return new ValidationResult(string.Format(getErrorMessage("GEN03", errorString)));
            }
            else
            {
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Resolves the message for the code and arguments through a new AppErrors collection and
        /// returns the first entry's text.
        /// </summary>
        private string getErrorMessage(string errorNumber, string[] arg)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorNumber, arg));

            string returnMessage = appErrors.AppError[0].Message;

            return returnMessage;
        }

        public void AddValidation(ClientModelValidationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            string errorMessage = string.Empty;

            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                errorMessage = this.ErrorMessage;
            }
            else
            {
                // Only the display name is passed as a message argument, so the client text does
                // not include the bound itself.
                string[] errorString = { context.ModelMetadata.DisplayName };
                errorMessage = getErrorMessage("GEN03", errorString);
            }

            MergeAttribute(context.Attributes, "data-val", "true");
            // The client script needs an adapter named "ismaxvalue" to act on this marker.
            MergeAttribute(context.Attributes, "data-val-ismaxvalue", errorMessage);
        }

        /// <summary>
        /// The marker is added only if the key is not already present, and the boolean result is
        /// not used by the caller.
        /// </summary>
        private bool MergeAttribute(IDictionary<string, string> attributes, string key, string value)
        {
            if (attributes.ContainsKey(key))
            {
                return false;
            }

            attributes.Add(key, value);

            return true;
        }
    }
}
