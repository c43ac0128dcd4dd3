/*
 * Customer documents show on accounts only when the config scope holds exactly "Y".
 */
namespace Utility.Core.Util
{
	public partial class UtilSettings
	{
		public bool ShowCustomerDocumentsOnAccount => configManager.getProperty("config", "ShowCustomerDocumentsOnAccount") == "Y";
	}
}
