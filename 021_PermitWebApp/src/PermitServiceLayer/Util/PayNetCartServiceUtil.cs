using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Checks made before a work-in-progress application is reopened at its billing step.
    /// </summary>
    public static class PayNetCartServiceUtil
    {
        /// <summary>
        /// Billing needs the supplement the application was saved with; without it the billing
        /// page has nothing to bill.
        /// </summary>
        public static AppErrors checkForBillingWipErrors(ODSupplementDto supplementDto, string permitStatus)
        {
            AppErrors appErrors = new AppErrors();
            if (supplementDto == null)
            {
                appErrors.addAppError(new AppError("The application has no supplement to bill."));
            }
            return appErrors;
        }
    }
}
