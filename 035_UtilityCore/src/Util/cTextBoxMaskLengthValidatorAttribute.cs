using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Fails a masked text box that still holds an unfilled mask position ("_").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cTextBoxMaskLengthValidatorAttribute : cBaseTextBoxMaskLengthValidator
    {
        protected override string FormatErrorMessage(string name, PropertyInfo property)
        {
            return getErrorMessage("GEN13", new string[] { name });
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
