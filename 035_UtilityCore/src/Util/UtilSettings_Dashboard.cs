/*
 * Serves four dashboard day-count settings. Each read looks the value up in the "config" section
 * of the injected ConfigManager and returns the text unparsed.
 */
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public class UtilSettings_Dashboard : IUtilSettings_Dashboard
    {
        private readonly ConfigManager configManager;

        public UtilSettings_Dashboard(ConfigManager configManager)
        {
            this.configManager = configManager;
        }

        /// <summary>
        /// No numeric conversion happens here, so the caller gets the raw lookup result even when
        /// it is missing or not a number.
        /// </summary>
        public string PendingTransDayCount { get { return configManager.getProperty("config", ConfigPropertiesKeys.PendingTransDayCount); } }
        public string InventoryDayCount { get { return configManager.getProperty("config", ConfigPropertiesKeys.InventoryDayCount); } }
        public string ActivityLogDayCount { get { return configManager.getProperty("config", ConfigPropertiesKeys.ActivityLogDayCount); } }
        public string TransStatDayCount { get { return configManager.getProperty("config", ConfigPropertiesKeys.TransStatDayCount); } }
    }
}
