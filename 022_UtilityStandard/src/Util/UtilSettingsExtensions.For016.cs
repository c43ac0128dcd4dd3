using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// The argument-list form of IUtilSettings.ApplicationMessages that 016 (IRP service layer)
    /// calls: ApplicationMessages(code, arg1, arg2, ...) forwards to ApplicationMessages(code, args).
    /// </summary>
    public static class UtilSettingsExtensionsFor016
    {
        public static AppError ApplicationMessages(this IUtilSettings utilSettings, string entCode, params string[] args)
        {
            return utilSettings.ApplicationMessages(entCode, args);
        }
    }
}
