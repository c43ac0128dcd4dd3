/*
 * Chooses a character filter for a text box and turns it into a regular-expression string that
 * matches the characters the filter does not allow. Each constructor records the filter type, and
 * when given, the allowed or forbidden characters, and then calls setDataRegexValue. That method
 * picks the pattern for the type and stores it in data_regex. Application-specific filter kinds in
 * AppFilterType are first mapped onto a base FilterType, and the mapping depends on the
 * jurisdiction.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Utility.Standard.Util;
using static Utility.Core.Util.cTextboxFilterAttribute;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cTextboxFilterAttribute : cBaseTextboxFilterAttribute
    {
        public enum AppFilterType
        {
            /// <summary>
            /// FootOrMetre is paired with MaxLengthType.FootOrMetre in cTextBoxMaxlengthAttribute,
            /// which also switches on the Canadian-jurisdiction flag.
            /// </summary>
            FootOrMetre,
        }

        readonly string validCharacters;
        readonly string invalidCharacters;
        readonly FilterType type;
        /// <summary>
        /// Holds the pattern of disallowed characters. It is not readonly because setDataRegexValue
        /// assigns it after the constructor has set the other fields.
        /// </summary>
        string data_regex;
        /// <summary>
        /// For the two custom filter types, the matching string argument is required, and
        /// setDataRegexValue throws ArgumentNullException when it is blank.
        /// </summary>
        public cTextboxFilterAttribute(FilterType filterType, string customFilter = null, string invalidCharacters = null) : base(filterType, customFilter, invalidCharacters)
        {
            this.type = filterType;
            this.validCharacters = customFilter;
            this.invalidCharacters = invalidCharacters;

            setDataRegexValue(filterType, customFilter, invalidCharacters);
        }

        /// <summary>
        /// Custom filter types cannot be used with this overload, because both character strings
        /// are null here and setDataRegexValue would throw.
        /// </summary>
        public cTextboxFilterAttribute(FilterType filterType) : base(filterType)
        {
            this.type = filterType;
            this.validCharacters = null;
            this.invalidCharacters = null;
            setDataRegexValue(filterType, validCharacters, invalidCharacters);
        }

        /// <summary>
        /// The readonly character fields are never assigned on this path, so they are still null
        /// when passed on, and only a non-custom mapped type succeeds.
        /// </summary>
        public cTextboxFilterAttribute(cTextboxFilterAttribute.AppFilterType filterType) : base(getFilterType(filterType))
        {
            this.type = getFilterType(filterType);
            setDataRegexValue(this.type, validCharacters, invalidCharacters);
        }

        private static FilterType getFilterType(cTextboxFilterAttribute.AppFilterType appFilterType)
        {
            // An AppFilterType without a case keeps the CustomValidCharacters fallback. On this
            // constructor path that would then throw, because no valid characters are supplied.
            var filterType = FilterType.CustomValidCharacters;
            switch (appFilterType)
            {
                case cTextboxFilterAttribute.AppFilterType.FootOrMetre:
                    // In a Canadian jurisdiction FootOrMetre allows a decimal point, and otherwise
                    // whole numbers only.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        filterType = cBaseTextboxFilterAttribute.FilterType.DecimalNumbers;
                    }
                    else
                    {
                        filterType = cBaseTextboxFilterAttribute.FilterType.Numbers;
                    }
                    break;
            }
            return filterType;
        }

        public string ValidCharacters
        {
            get { return validCharacters; }
        }
        public string InvalidCharacters
        {
            get { return invalidCharacters; }
        }


        public FilterType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Most patterns are negated character classes, so a match marks a character that must be
        /// removed or rejected. For the Numbers filter, "12a3" matches "a".
        /// </summary>
        private void setDataRegexValue(FilterType type, string validCharacters, string invalidCharacters)
        {
            switch (type)
            {
                case FilterType.AlphabeticCharacter:
                    data_regex = @"[^a-zA-Z ]";
                    break;
                case FilterType.Numbers:
                    data_regex = "[^0-9]+";
                    break;
                case FilterType.DecimalNumbers:
                    data_regex = "[^0-9.]+";
                    break;
                case FilterType.SignedDecimalNumbers:
                    data_regex = "[^0-9.+-]+";
                    break;
                case FilterType.DecimalNumbersWithGroupSeparator:
                    data_regex = string.Format(@"[^0-9.,]");
                    break;
                case FilterType.CustomValidCharacters:
                    if (StringUtil.isBlank(validCharacters))
                    {
                        throw new ArgumentNullException("The validCharacters should not be null for CustomValidCharacters filterType");
                    }
                    // Regex.Escape protects metacharacters in the caller's list before it is
                    // placed inside "[^...]". For example, "abc" yields "[^abc]".
                    data_regex = string.Format(@"[^{0}]", Regex.Escape(validCharacters));
                    break;
                case FilterType.CustomInvalidCharacters:
                    if (StringUtil.isBlank(invalidCharacters))
                    {
                        throw new ArgumentNullException("The invalidCharacters should not be null for CustomInvalidCharacters filterType");
                    }
                    // This pattern is not negated, so it matches the listed forbidden characters
                    // themselves.
                    data_regex = string.Format(@"[{0}]", Regex.Escape(invalidCharacters));
                    break;
                case FilterType.AlphaNumeric:
                    data_regex = "[^A-Za-z0-9]+";
                    break;
                case FilterType.Date:
                    data_regex = "[^0-9/]+";
                    break;
                case FilterType.DateTime:
                    // This allows digits, slash, colon and the letters A, M and P only. Spaces and
                    // lowercase letters are matched as disallowed.
                    data_regex = "[^0-9/:AMP]+";
                    break;
                case FilterType.AnyCharsExceptAnyNumbers:
                    // This class is not negated, so digits are what match and get rejected.
                    data_regex = "[0-9]+";
                    break;
                case FilterType.AlphaNumericSpace:
                    data_regex = @"[^A-Za-z0-9\s]+";
                    break;
                case FilterType.AlphaNumericUnderscoreDash:
                    data_regex = @"[^A-Za-z0-9._-\s]+";
                    break;
                case FilterType.VehicleUnitNbr:
                    data_regex = Constants.VehicleUnitNoRegEx;
                    break;
                case FilterType.RegistrationCode:
                    data_regex = Constants.allowedCharacters;
                    break;
            }
        }
    }
}
