using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Marks an amount field. The HTML helper reads IsAmount and ShowDollarSignOnViewPage (looked up
    /// as typeof(cIsAmount)); validation fails a non-blank value that is not a number, or that is
    /// negative or zero where those are not allowed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cIsAmount : ValidationAttribute
    {
        public cIsAmount(bool showDollarSignOnViewPage = true, bool allowNegative = true, bool allowZero = true)
        {
            this.ShowDollarSignOnViewPage = showDollarSignOnViewPage;
            this.AllowNegative = allowNegative;
            this.AllowZero = allowZero;
        }

        public bool IsAmount
        {
            get { return true; }
        }

        public bool ShowDollarSignOnViewPage { get; private set; }

        public bool AllowNegative { get; private set; }

        public bool AllowZero { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;

            if (value != null && StringUtil.isNotBlank(value.ToString()))
            {
                decimal amount;
                // A dollar sign and group separators, as the view page writes them, are taken.
                valid = decimal.TryParse(value.ToString().Trim().Replace("$", ""), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out amount)
                    && (this.AllowNegative || amount >= 0)
                    && (this.AllowZero || amount != 0);
            }

            if (!valid)
            {
                return new ValidationResult(getErrorMessage("GEN18", new string[] { validationContext.DisplayName }));
            }
            else
            {
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Looks up the message text for errorNumber in the application messages and fills in the
        /// given arguments. An ErrorMessage set on the attribute overrides it.
        /// </summary>
        private string getErrorMessage(string errorNumber, string[] arg)
        {
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                return this.ErrorMessage;
            }

            AppErrors appErrors = new AppErrors();

            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorNumber, arg));

            return appErrors.AppError[0].Message;
        }
    }
}
