/*
 * Enforces a lower bound on the length of a filled-in text value, on the server and through
 * client-side markers. IsValid fails a non-blank value that is shorter than the bound passed to
 * the constructor. An empty or null value is left to a required rule. A failure produces the
 * "GEN14" message, and AddValidation emits that message, or the attribute's ErrorMessage, as
 * data-val attributes.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// This Attribute can be used to validate the min length of a text box.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsMinLenghtValidatorAttribute : ValidationAttribute, IClientModelValidator
    {
        readonly int textboxMinLength;

        public cIsMinLenghtValidatorAttribute(int textboxMinLength)
        {
            this.textboxMinLength = textboxMinLength;
        }

        public int TextboxMinLength
        {
            get { return textboxMinLength; }
        }


        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            // With a bound of 5, "abc" (3 characters) fails, "abcde" passes, and an empty string
            // passes because blank values skip the check. A bound of 0 or less can never fail.
            if (value != null && StringUtil.isNotBlank(value.ToString()))
                if (value.ToString().Length > 0 && value.ToString().Length < TextboxMinLength)
                    valid = false;

            if (!valid)
            {
                // The server message gets the display name only, while the client message below
                // also gets the bound.
                string[] errorString = { validationContext.DisplayName };

                return new ValidationResult(string.Format(getErrorMessage("GEN14", errorString)));
            }
            else
            {
                return ValidationResult.Success;
            }
        }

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
                // The minimum length is passed as a second message argument next to the display
                // name. For a bound of 5, the array is { displayName, "5" }.
                string[] errorString = { context.ModelMetadata.DisplayName , this.TextboxMinLength.ToString() };
                errorMessage = getErrorMessage("GEN14", errorString);
            }

            MergeAttribute(context.Attributes, "data-val", "true");
            // The marker name "isminimumlength" differs from the class name, so the client adapter
            // must be registered under that exact string.
            MergeAttribute(context.Attributes, "data-val-isminimumlength", errorMessage);
        }

        /// <summary>
        /// The marker is added only when the key is absent, so an earlier validator's value for the
        /// same key is kept.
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
