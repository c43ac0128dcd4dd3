/*
 * Rejects a date earlier than today, both on the server and through client-side validation
 * markers. IsValid converts the value with StringUtil.ConvertToDateTime and compares it with
 * DateTime.Today. A failure produces the "GEN04" message with the display name. AddValidation
 * emits that message, or the attribute's ErrorMessage, as data-val attributes.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Fails when a non-blank date is earlier than today. Null and blank values pass,
    /// so pair this with a required rule if the field must be filled.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsCurrentOrFutureDateValidatorAttribute : ValidationAttribute, IClientModelValidator
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            // DateTime.Today is midnight of the local current day, so any time today passes. For
            // example, 09:30 today is later than 00:00 today and passes, while 23:59 yesterday
            // fails.
            if (value != null && StringUtil.isNotBlank(value.ToString()))
                valid = StringUtil.ConvertToDateTime(value) >= DateTime.Today;

            if (!valid)
            {
                string[] errorString = { validationContext.DisplayName };

                // Unlike its siblings, this passes the message through without string.Format.
                return new ValidationResult(getErrorMessage("GEN04", errorString));
            }
            else
            {
                return ValidationResult.Success;
            }
        }
        /// <summary>
        /// Builds the message text for the code and arguments through a new AppErrors collection,
        /// using Constants.AppUtil.extractString rather than reading the first entry directly.
        /// </summary>
        private string getErrorMessage(string errorNumber, string[] arg)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorNumber, arg));

            string returnMessage = Constants.AppUtil.extractString(appErrors);

            return returnMessage;
        }

        public void AddValidation(ClientModelValidationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            string errorMessage = string.Empty;

            // A non-blank ErrorMessage on the attribute overrides the "GEN04" text sent to the
            // client.
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                errorMessage = this.ErrorMessage;
            }
            else
            {
                string[] errorString = { context.ModelMetadata.DisplayName };
                errorMessage = getErrorMessage("GEN04", errorString);
            }

            MergeAttribute(context.Attributes, "data-val", "true");
            // The client adapter must be registered as "iscurrentorfuturedate" to pick up this
            // rule.
            MergeAttribute(context.Attributes, "data-val-iscurrentorfuturedate", errorMessage);
        }

        /// <summary>
        /// The key is written only if absent, which keeps a "data-val" or rule message already
        /// placed by another validator.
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
