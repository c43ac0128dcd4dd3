/*
 * Adds the configuration key name IsTrailerBodyType, whose value equals its name.
 */
namespace Utility.Standard.Util
{
    public partial class ConfigPropertiesKeys
    {
        public static string IsTrailerBodyType = "IsTrailerBodyType";
    }
}
