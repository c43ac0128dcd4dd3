/*
 * Supplies FTAX batch settings from the injected ConfigManager and looks each value up again on
 * every read. Output folder paths get a subfolder named for today's date, and the day counts are
 * parsed as double or decimal.
 */
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;

namespace Utility.Core.Util
{
    public class UtilSettings_FTAX : IUtilSettings_FTAX
    {
        private readonly ConfigManager configManager;

        public UtilSettings_FTAX(ConfigManager configManager)
        {
            this.configManager = configManager;
        }

        /// <summary>
        /// The base folder read from "outPutFiles" must already end in a separator, because the
        /// date (MM-dd-yyyy, month first) is glued straight on and only a trailing backslash is
        /// added. Reads taken on either side of midnight give different folders.
        /// </summary>
        public string FTAXBatchProcessQuarterlyTaxReturnPath { get { return configManager.getProperty("outPutFiles", ConfigPropertiesKeys.FTAXBatchProcessQuarterlyTaxReturnPath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\"; } }
        public string SendEmailNotificationForFuelTaxTaxReturnNotice { get { return configManager.getProperty("config", ConfigPropertiesKeys.SendEmailNotificationForFuelTaxTaxReturnNotice); } }
        /// <summary>
        /// double.Parse and decimal.Parse throw on a missing or non-numeric value rather than
        /// defaulting, and they use the current culture's decimal separator.
        /// </summary>
        public double FTAXNonFilerRevocationProcessNoofDays { get { return double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.FTAXNonFilerRevocationProcessNoofDays)); } }
        public decimal FTAXNonFilerWarningLetterNoofDays { get { return decimal.Parse(configManager.getProperty("config", ConfigPropertiesKeys.FTAXNonFilerWarningLetterNoofDays)); } }
        public string FTAXNonPayerBillingNoticeFilePath { get { return configManager.getProperty("outPutFiles", ConfigPropertiesKeys.FTAXNonPayerBillingNoticeFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\"; } }
        public decimal FTAXNonPayerRevocationProcessDays { get { return decimal.Parse(configManager.getProperty("config", ConfigPropertiesKeys.FTAXNonPayerRevocationProcessDays)); } }
    }
}
