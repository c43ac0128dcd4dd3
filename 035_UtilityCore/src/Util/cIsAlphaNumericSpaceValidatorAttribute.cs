/*
 * Validates that a text value contains real content on the server, and emits client-side
 * validation markers. IsValid fails a non-blank value if it is made up only of characters from a
 * fixed list of punctuation, symbols and space, or if StringUtil.IsNumber accepts it. Null and
 * blank values pass. A failure gives the "GEN11" message with the display name, and AddValidation
 * emits that message, or the attribute's ErrorMessage, as data-val attributes.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsAlphaNumericSpaceValidatorAttribute : ValidationAttribute, IClientModelValidator
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool errorFlag = true;
            // This starts as true and becomes false as soon as one character outside the list is
            // found. Null or empty input leaves it true, but such input is excluded by the blank
            // check below.
            bool isSpecialChar = true;
            // Letters, digits and other symbols such as ':' or '/' are outside this list, so any
            // one of them clears the flag.
            char[] specialCharacters = { '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '-', '=', '+', ',', '.', '[', ']', '{', '}', '|', '\\', '"', ' ' };
            if (value != null)
            {
                string name = value.ToString();
                // The loop stops at the first character not in the list, because one such
                // character is enough. For example, "--a" clears the flag at 'a', while "-- ."
                // keeps it.
                for (int i = 0; i < name.Length; i++)
                {
                    char c = name[i];
                    if (!specialCharacters.Contains(c))
                    {
                        isSpecialChar = false;
                        break;
                    }
                }
            }

            // This if has no braces and governs the whole if/else-if chain below. So "$$$" fails
            // as symbols only, "12345" fails as a number if StringUtil.IsNumber accepts it, and
            // "Unit 5" passes.
            if (value != null && StringUtil.isNotBlank(value.ToString()))

                if (isSpecialChar)
                {
                    errorFlag = false;
                }
                else if (StringUtil.IsNumber(value.ToString()))
                {
                    errorFlag = false;
                }
            if (!errorFlag)
            {
                string[] error = { validationContext.DisplayName };
                return new ValidationResult(getErrorMessage("GEN11", error));
            }
            else
            {
                return ValidationResult.Success;
            }
        }
        /// <summary>
        /// Builds the message for the code and arguments through a new AppErrors collection and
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

            // An ErrorMessage set on the attribute overrides the "GEN11" lookup for the client.
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                errorMessage = this.ErrorMessage;
            }
            else
            {
                string[] errorString = { context.ModelMetadata.DisplayName };
                errorMessage = getErrorMessage("GEN11", errorString);
            }

            MergeAttribute(context.Attributes, "data-val", "true");
            // The client must register an adapter named "isalphanumericspace" to enforce this
            // marker.
            MergeAttribute(context.Attributes, "data-val-isalphanumericspace", errorMessage);
        }

        /// <summary>
        /// The key is added only if absent, so the first validator to write it keeps its value.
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
