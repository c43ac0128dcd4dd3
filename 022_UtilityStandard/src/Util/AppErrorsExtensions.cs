namespace Utility.Standard.Util
{
    /// <summary>
    /// Extension forms of the IAppUtil error helpers that 016 (IRP service layer) calls on an
    /// AppErrors; each forwards to Constants.AppUtil.
    /// </summary>
    public static class AppErrorsExtensions
    {
        public static AppErrors extractErrors(this AppErrors errors) { return Constants.AppUtil.extractErrors(errors); }
        public static AppErrors extractMessages(this AppErrors errors) { return Constants.AppUtil.extractMessages(errors); }
        public static AppErrors extractOverridableErrors(this AppErrors errors) { return Constants.AppUtil.extractOverridableErrors(errors); }
        public static string extractString(this AppErrors errors) { return Constants.AppUtil.extractString(errors); }
        public static string extractStringWithComma(this AppErrors errors) { return Constants.AppUtil.extractStringWithComma(errors); }
    }
}
