/*
 * Supplies an input mask pattern string for a text-box property, chosen by the PatternType given
 * to the constructor. The pattern is stored once and exposed read-only through MaskPattern. Every
 * PatternType member has an assignment, and the mask characters are read by whatever client code
 * consumes MaskPattern.
 */
using System;

namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cTextBoxMaskAttribute  : Attribute
    {
        readonly string maskPattern;

        public string MaskPattern
        {
            get
            {
                return maskPattern;
            }
        }

        /// <summary>
        /// The first six types are checked in one if/else-if chain, and FaxWithExt and TimeSpan are
        /// tested separately afterwards. Because each test compares against a different enum value,
        /// at most one assignment runs.
        /// </summary>
        public cTextBoxMaskAttribute(PatternType patternType)
        {
            if (patternType == PatternType.Date)
            {
                this.maskPattern = "00/00/0000";
            }
            else if (patternType == PatternType.DateTime)
            {
                this.maskPattern = "00/00/0000 AA:AA:AA LL";
            }
            else if (patternType == PatternType.DateTime24Hrs)
            {
                this.maskPattern = "00/00/0000 AA:AA";
            }
            else if (patternType == PatternType.Phone)
            {
                // This mask is 12 characters long, which matches the lengths of 12 that
                // cTextBoxMaxlengthAttribute gives Phone and Fax.
                this.maskPattern = "000-000-0000";
            }
            else if (patternType == PatternType.PhoneWithExt)
            {
                this.maskPattern = "000-000-0000 (00000)";
            }
            else if (patternType == PatternType.Fax)
            {
                this.maskPattern = "000-000-0000";
            }
            if (patternType == PatternType.FaxWithExt)
            {
                this.maskPattern = "000-000-0000 (00000)";
            }
            if (patternType == PatternType.TimeSpan)
            {
                this.maskPattern = "00:00:00";
            }
        }

        public enum PatternType
        {
            Date,
            DateTime,
            DateTime24Hrs,
            Phone,
            PhoneWithExt,
            Fax,
            FaxWithExt,
            TimeSpan
        }
    }
}
