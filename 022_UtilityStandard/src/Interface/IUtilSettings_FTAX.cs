/*
 * Exposes read-only fuel tax batch settings: file paths and the email notice setting as strings,
 * and day counts as numeric values.
 */
namespace Utility.Standard.Interface
{
    public interface IUtilSettings_FTAX
    {
        string FTAXBatchProcessQuarterlyTaxReturnPath { get; }
        /// <summary>
        /// Typed double, while the other two day counts are decimal, so mixing them in one
        /// expression needs an explicit cast.
        /// </summary>
        double FTAXNonFilerRevocationProcessNoofDays { get; }
        decimal FTAXNonFilerWarningLetterNoofDays { get; }
        string FTAXNonPayerBillingNoticeFilePath { get; }
        decimal FTAXNonPayerRevocationProcessDays { get; }
        string SendEmailNotificationForFuelTaxTaxReturnNotice { get; }
    }
}
