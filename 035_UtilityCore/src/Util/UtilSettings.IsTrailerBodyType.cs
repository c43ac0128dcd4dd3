/*
 * True only when the config scope's value is exactly "Y", so an absent key gives false.
 */
using Utility.Standard.Util;

namespace Utility.Core.Util
{
	public partial class UtilSettings
	{
		public bool isTrailerBodyType => configManager.getProperty("config", ConfigPropertiesKeys.IsTrailerBodyType) == "Y";
	}
}
