/*
 * Returns the config scope's DistanceEndsValueForActual text, or a single space when the key is
 * unset.
 */
using Utility.Standard.Util;

namespace Utility.Core.Util
{
	public partial class UtilSettings
	{
		public string DistanceEndsValueForActual => configManager.getProperty("config", ConfigPropertiesKeys.DistanceEndsValueForActual);
	}
}
