/*
 * Declares property attributes that carry text-box settings (a maximum length, a character-filter
 * regex and a mask pattern), two DataAnnotations validators, and a plain X/Y pair. The filter
 * attribute turns a FilterType into one regex string when it is constructed, and exposes it
 * read-only through Data_Regex. The validators plug into the standard ValidationAttribute
 * pipeline: IsValid returns Success, or a ValidationResult whose message comes from
 * FormatErrorMessage with the context's DisplayName. The date validator leaves converting the
 * value to subclasses through the abstract FormatDate.
 */
using System;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public class Coordinates
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>
    /// Carries a maximum length fixed at construction; the attribute applies to one property and
    /// cannot be repeated on it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class cBaseTextBoxMaxlengthAttribute : Attribute
    {
        private readonly int textboxMaxLength;

        public cBaseTextBoxMaxlengthAttribute(int textboxMaxLength)
        {
            this.textboxMaxLength = textboxMaxLength;
        }

        public int TextboxMaxLength
        {
            get
            {
                return this.textboxMaxLength;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class cBaseTextboxFilterAttribute : Attribute
    {
        public enum FilterType
        {
            AlphabeticCharacter = 0,
            Numbers = 1,
            DecimalNumbers = 2,
            SignedDecimalNumbers = 3,
            DecimalNumbersWithGroupSeparator = 4,
            CustomValidCharacters = 5,
            CustomInvalidCharacters = 6,
            AlphaNumeric = 7,
            Date = 8,
            DateTime = 9,
            AnyCharsExceptAnyNumbers = 10,
            AlphaNumericSpace = 11,
            AlphaNumericUnderscoreDash = 12,
            VehicleUnitNbr = 13,
            AlphaNumericUnderscoreDashSlash = 14,
            RegistrationCode = 15
        }
        /// <summary>
        /// Set once by setDataRegexValue; stays null if the FilterType matches no case in the
        /// switch.
        /// </summary>
        private string data_regex;

        /// <summary>
        /// The custom character lists are read only for CustomValidCharacters and
        /// CustomInvalidCharacters; every other filter type ignores them.
        /// </summary>
        public cBaseTextboxFilterAttribute(FilterType filterType, string validCharacters = null, string invalidCharacters = null)
        {
            this.setDataRegexValue(filterType, validCharacters, invalidCharacters);
        }

        /// <summary>
        /// Overload for attribute usages that pass only a filter type; it supplies null for both
        /// character lists.
        /// </summary>
        public cBaseTextboxFilterAttribute(FilterType filterType)
        {
            this.setDataRegexValue(filterType, null, null);
        }

        public string Data_Regex
        {
            get
            {
                return this.data_regex;
            }
        }

        /// <summary>
        /// Every pattern matches the characters to be rejected. Most are negated classes of the
        /// allowed set; CustomInvalidCharacters and AnyCharsExceptAnyNumbers list the forbidden
        /// characters directly. Some patterns end in + and match whole runs, while others match one
        /// character at a time.
        /// </summary>
        private void setDataRegexValue(FilterType type, string validCharacters, string invalidCharacters)
        {
            switch (type)
            {
                case FilterType.AlphabeticCharacter:
                    this.data_regex = @"[^a-zA-Z ]"; break;
                case FilterType.Numbers:
                    this.data_regex = @"[^0-9]+"; break;
                case FilterType.DecimalNumbers:
                    this.data_regex = @"[^0-9.]+"; break;
                case FilterType.SignedDecimalNumbers:
                    this.data_regex = @"[^0-9.+-]+"; break;
                case FilterType.DecimalNumbersWithGroupSeparator:
                    // string.Format has no placeholders here, so the literal pattern is used as
                    // written.
                    this.data_regex = string.Format(@"[^0-9.,]"); break;
                case FilterType.CustomValidCharacters:
                    if (StringUtil.isBlank(validCharacters))
                    {
                        throw new ArgumentNullException("The validCharacters should not be null for CustomValidCharacters filterType");
                    }
                    // Regex.Escape leaves ] and - unescaped, and inside a character class they
                    // would close the class or form a range, so both are escaped here as well. For
                    // example, "a-z]" becomes [^a\-z\]], which allows only a, -, z and ].
                    data_regex = string.Format(@"[^{0}]", System.Text.RegularExpressions.Regex.Escape(validCharacters).Replace("]", @"\]").Replace("-", @"\-"));
                    break;
                case FilterType.CustomInvalidCharacters:
                    if (StringUtil.isBlank(invalidCharacters))
                    {
                        throw new ArgumentNullException("The invalidCharacters should not be null for CustomInvalidCharacters filterType");
                    }
                    // Same escaping as the valid-character case, but the class is not negated, so
                    // it matches only the listed characters.
                    data_regex = string.Format(@"[{0}]", System.Text.RegularExpressions.Regex.Escape(invalidCharacters).Replace("]", @"\]").Replace("-", @"\-"));
                    break;
                case FilterType.AlphaNumeric:
                    this.data_regex = @"[^A-Za-z0-9]+"; break;
                case FilterType.Date:
                    this.data_regex = @"[^0-9/]+"; break;
                case FilterType.DateTime:
                    this.data_regex = @"[^0-9/:AMP ]+"; break;
                case FilterType.AnyCharsExceptAnyNumbers:
                    this.data_regex = @"[0-9]+"; break;
                case FilterType.AlphaNumericSpace:
                    this.data_regex = @"[^A-Za-z0-9\s]+"; break;
                case FilterType.AlphaNumericUnderscoreDash:
                    this.data_regex = @"[^A-Za-z0-9._-\s]+"; break;
                case FilterType.VehicleUnitNbr:
                    this.data_regex = Constants.VehicleUnitNoRegEx; break;
                case FilterType.AlphaNumericUnderscoreDashSlash:
                    this.data_regex = @"[^A-Za-z0-9._-\s\\/]+"; break;
                case FilterType.RegistrationCode:
                    data_regex = Constants.allowedCharacters; break;
            }
        }
    }

    /// <summary>
    /// MaskPattern can be set only through the protected constructor, so only derived attribute
    /// types can supply a pattern.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class cBaseTextBoxMaskAttribute : Attribute
    {
        private readonly string maskPattern;

        public string MaskPattern
        {
            get
            {
                return this.maskPattern;
            }
        }

        protected cBaseTextBoxMaskAttribute(string maskPattern)
        {
            this.maskPattern = maskPattern;
        }
    }

    /// <summary>
    /// Passes null or blank values and leaves required-field checks to other attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsCurrentOrFutureDateValidatorAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {

        /// <summary>
        /// Subclasses convert the raw property value into a DateTime for comparison.
        /// </summary>
        protected abstract DateTime FormatDate(object value);

        protected override System.ComponentModel.DataAnnotations.ValidationResult IsValid(Object value, System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            bool isItValid = true;

            // The converted value is compared with DateTime.Now, local time including the time of
            // day, so a value equal to the current moment passes and anything earlier fails.
            if (value != null && StringUtil.isNotBlank(value.ToString()))
                isItValid = this.FormatDate(value) >= DateTime.Now;

            if (!isItValid)
            {
                return new System.ComponentModel.DataAnnotations.ValidationResult(this.FormatErrorMessage(validationContext.DisplayName));
            }
            else
            {
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class cBaseIsAlphaNumericSpaceValidatorAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        /// <summary>
        /// Rejects non-blank text that consists only of the listed special characters, or that
        /// StringUtil.IsNumber accepts. For example, "--" fails, "a 1" passes, and "12" passes only
        /// if IsNumber rejects it. Null or blank values pass.
        /// </summary>
        protected override System.ComponentModel.DataAnnotations.ValidationResult IsValid(Object value, System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            bool isItValid = true;
            // Starts true so that the loop below clears it on the first character that is not in
            // specialChars; an empty string leaves it true, but the blank check then skips the
            // rule.
            bool contain = true;
            // The space is in this list, so text made only of spaces and symbols counts as all
            // special characters.
            char[] specialChars = new char[] { '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')',
                    '_', '-', '=', '+', ',', '.' , '[',']', '{', '}', '|', '\\', '"', ' ' };

            if (value != null)
            {
                string teststring = value.ToString();
                for (int i = 0; i < teststring.Length; i++)
                {
                    char value1 = teststring[i];
                    if (!specialChars.Contains(value1))
                    {
                        contain = false;
                        break;
                    }
                }
            }

            // Both rules apply only to non-blank text; the special-character rule is checked
            // first, so IsNumber is called only when at least one other character is present.
            if (value != null && StringUtil.isNotBlank(value.ToString()))
            {
                if (contain == true)
                {
                    isItValid = false;
                }
                else if (StringUtil.IsNumber(value.ToString()))
                {
                    isItValid = false;
                }
            }

            if (!isItValid)
            {
                return new System.ComponentModel.DataAnnotations.ValidationResult(this.FormatErrorMessage(validationContext.DisplayName));
            }
            else
            {
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;
            }
        }
    }
}
