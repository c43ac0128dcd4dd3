using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Fails a date later than the date in the property named otherPropertyName (a from date
    /// after its to date). Either date blank or unreadable passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cTextBoxDateCompareValidatorAttribute : ValidationAttribute
    {
        public string otherPropertyName;

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool valid = true;
            PropertyInfo otherProperty = validationContext.ObjectType.GetProperty(otherPropertyName);
            object otherValue = otherProperty?.GetValue(validationContext.ObjectInstance, null);

            if (value != null && otherValue != null && StringUtil.isNotBlank(value.ToString()) && StringUtil.isNotBlank(otherValue.ToString()))
            {
                DateTime date = StringUtil.ConvertToDateTime(value);
                DateTime otherDate = StringUtil.ConvertToDateTime(otherValue);
                valid = date == DateTime.MinValue || otherDate == DateTime.MinValue || date <= otherDate;
            }

            if (!valid)
            {
                return new ValidationResult(getErrorMessage("GEN38", new string[] { otherPropertyName, validationContext.DisplayName }));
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
