/*
 * Validates a business-name property on the server and adds matching client-side validation
 * markers. IsValid checks every character against letters, digits and a short list of punctuation,
 * and then requires the first character to be a letter or digit. A null value passes. Any failure
 * produces the "GEN06" application message, filled with the property's display name. AddValidation
 * sends that message, or the attribute's own ErrorMessage when one is set, to the page as data-val
 * attributes.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsAlphaNumericBusinessNameValidatorAttribute : ValidationAttribute, IClientModelValidator
    {
        /// <summary>
        /// Looks up the message for the given code with its arguments, adds it to a new AppErrors
        /// collection and reads back the first entry's text.
        /// </summary>
        private string getErrorMessage(string errorNumber, string[] arg)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorNumber, arg));

            string returnMessage = appErrors.AppError[0].Message;

            return returnMessage;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool errorFlag = true;
            Regex numeric = new Regex("[^a-zA-Z0-9]");
            // These are the characters allowed besides letters and digits: hyphen, apostrophe,
            // question mark, hash, slash, ampersand, plus, period and space.
            Regex nonAlphaNumeric = new Regex("[-'?#/&+. ]");
            if (value != null)
            {
                string BusinessName = value.ToString();
                // The loop does not stop at the first bad character, but a single bad character is
                // enough to fail. For example, "A&B Co." passes and "AB@Co" fails on the '@'.
                for (int i = 0; i < BusinessName.Length; i++)
                {
                    char c = BusinessName[i];

                    if (!StringUtil.isAlphanumeric(c.ToString()))
                    {
                        if (!nonAlphaNumeric.IsMatch(c.ToString()))
                        {
                            errorFlag = false;
                        }
                    }

                }
                // The first character must be alphanumeric even when it is allowed punctuation, so
                // "&AB" fails here. An empty string also fails here rather than at the loop, which
                // never runs for it.
                if (value.ToString().Length == 0 || !StringUtil.isAlphanumeric(value.ToString().Substring(0, 1)))
                {
                    errorFlag = false;
                }

            }

            if (!errorFlag)
            {
                string[] arg = { validationContext.DisplayName };
                return new ValidationResult(string.Format(getErrorMessage("GEN06", arg)));
            }
            else
            {
                return ValidationResult.Success;
            }
        }

        public void AddValidation(ClientModelValidationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            string errorMessage = string.Empty;

            // An ErrorMessage set on the attribute takes priority over the looked-up "GEN06" text.
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                errorMessage = this.ErrorMessage;
            }
            else
            {
                string[] error = { context.ModelMetadata.DisplayName };
                errorMessage = getErrorMessage("GEN06", error);
            }

            // The client script must register an adapter under the name after "data-val-", here
            // "isalphanumericbusinessname", or this marker has no effect.
            MergeAttribute(context.Attributes, "data-val", "true");
            MergeAttribute(context.Attributes, "data-val-isalphanumericbusinessname", errorMessage);
        }

        /// <summary>
        /// Adds the key only when it is absent, so a value already set by another validator is
        /// kept. It returns false in that case, and AddValidation ignores the result.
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
