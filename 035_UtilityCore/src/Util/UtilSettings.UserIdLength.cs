/*
 * Minimum and maximum user ID lengths, each read from the config scope and converted to int on
 * every access.
 */
using Utility.Standard.Util;

namespace Utility.Core.Util
{
	public partial class UtilSettings
	{
		public int MaxUserIdLength => StringUtil.ConvertToInt(configManager.getProperty("config", Constants.MaxUserIdLength));
		public int MinUserIdLength => StringUtil.ConvertToInt(configManager.getProperty("config", Constants.MinUserIdLength));
	}
}
