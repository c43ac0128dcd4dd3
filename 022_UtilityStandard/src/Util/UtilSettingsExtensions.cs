using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// The message arguments written one by one (ApplicationMessages("ENTCLT94", "APP_TYPE")), as
    /// 005 and 016 call them; hands them on to IUtilSettings.ApplicationMessages(code, string[]).
    /// </summary>
    public static class UtilSettingsExtensions
    {
        public static AppError ApplicationMessages(this IUtilSettings utilSettings, string entCode, params string[] args)
        {
            return utilSettings.ApplicationMessages(entCode, args);
        }
    }
}
