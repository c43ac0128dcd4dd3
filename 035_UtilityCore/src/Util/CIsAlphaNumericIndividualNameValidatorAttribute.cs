/*
 * Validates a person's name on the server and emits client-side validation markers. IsValid trims
 * and upper-cases the value and then takes one of two branches. If StringUtil.isAlphanumeric
 * rejects the value, it checks the placement of allowed punctuation. Otherwise it checks for title
 * prefixes or leading digits. A final check requires the first character to be alphanumeric. Any
 * failure yields the "GEN12" message with the property's display name, and null passes untouched.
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
    public sealed class cIsAlphaNumericIndividualNameValidatorAttribute : ValidationAttribute, IClientModelValidator
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool errorFlag = true;

            Regex numeric = new Regex("^[0-9]");
            // These are the punctuation marks tolerated inside a name: hyphen, apostrophe,
            // question mark, hash, slash, ampersand and plus. Unlike the business-name rule,
            // period and space are not in the list.
            Regex nonAlphaNumeric = new Regex("[-'?#/&+]");
            if (value != null)
            {
                // Trimming first means a whitespace-only value becomes empty and later fails the
                // first-character check. Upper-casing puts the title comparisons below on one
                // case.
                string Individual = value.ToString().Trim().ToUpper();
                if (!StringUtil.isAlphanumeric(Individual))
                {
                    // A non-alphanumeric value with none of the tolerated punctuation fails
                    // outright.
                    if (!nonAlphaNumeric.IsMatch(Individual))
                    {
                        errorFlag = false;
                    }
                    else
                    {
                        // Tolerated punctuation may not appear in the first four characters. For
                        // example, "O'BRIEN" fails because "O'BR" contains an apostrophe. Values
                        // shorter than four characters skip this check, so "A-B" is not rejected
                        // here.
                        if (Individual.Length >= 4)
                        {
                            if (nonAlphaNumeric.IsMatch(Individual.Substring(0, 4)))
                            {
                                errorFlag = false;
                            }
                        }
                        // Once every tolerated punctuation mark is removed, the rest must be
                        // alphanumeric. "SMITH-JONES" becomes "SMITHJONES" and passes.
                        if (!StringUtil.isAlphanumeric(nonAlphaNumeric.Replace(Individual, "")))
                        {
                            errorFlag = false;
                        }
                    }
                }
                else
                {
                    // All-letter values fail if they begin with a title. The two-letter check
                    // already catches any value starting with DR or MR, including MRS, and the
                    // four-letter check catches MISS. For example, "MISSY" fails because its first
                    // four characters are "MISS". Prefixes with a period or space cannot occur in
                    // an all-letter value.
                    if (StringUtil.isAlpha(Individual))
                    {
                        if (Individual.Length >= 2)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(Individual.Substring(0, 2), "Dr", "Mr"))
                            {
                                errorFlag = false;
                            }
                        }
                        if (Individual.Length >= 3)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(Individual.Substring(0, 3), "Dr.", "Mr.", "Mrs"))
                            {
                                errorFlag = false;
                            }
                        }
                        if (Individual.Length >= 4)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(Individual.Substring(0, 4), "Mrs.", "Miss"))
                            {
                                errorFlag = false;
                            }
                        }
                        if (Individual.Length >= 5)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(Individual.Substring(0, 5), "Miss.", "Miss "))
                            {
                                errorFlag = false;
                            }
                        }
                    }
                    else if (StringUtil.IsNumber(Individual))
                    {
                        // For a value that StringUtil.IsNumber accepts, the pattern only tests
                        // whether the first of the four characters is a digit. A value of four or
                        // more characters that starts with a digit therefore fails, while "123" is
                        // too short to be checked.
                        if (Individual.Length >= 4)
                        {
                            if (numeric.IsMatch(Individual.Substring(0, 4)))
                            {
                                errorFlag = false;
                            }
                        }
                    }

                }
                // This runs after both branches, so it still rejects a value whose first character
                // is not alphanumeric, or an empty value.
                if (Individual.Length == 0 || !StringUtil.isAlphanumeric(Individual.Substring(0, 1)))
                {
                    errorFlag = false;
                }

            }

            if (!errorFlag)
            {
                string[] arg = { validationContext.DisplayName };
                return new ValidationResult(string.Format(getErrorMessage("GEN12", arg)));
            }
            else
            {
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Builds the text for the given message code and arguments through a fresh AppErrors
        /// collection and returns its first entry.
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

            // A non-blank ErrorMessage on the attribute replaces the looked-up "GEN12" text for
            // the client.
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                errorMessage = this.ErrorMessage;
            }
            else
            {
                string[] error = { context.ModelMetadata.DisplayName };
                errorMessage = getErrorMessage("GEN12", error);
            }

            MergeAttribute(context.Attributes, "data-val", "true");
            MergeAttribute(context.Attributes, "data-val-isalphanumericindividualname", errorMessage);
        }

        /// <summary>
        /// Adds the attribute only if no earlier validator set the same key, so the first value
        /// written wins.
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
