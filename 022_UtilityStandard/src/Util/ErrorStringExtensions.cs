namespace Utility.Standard.Util
{
    /// <summary>
    /// ErrorMessages.X.ToErrorString(args): the text of message code X in the user's language
    /// (IUtilSettings.ErrorMessages), with its placeholders filled from args when any are given;
    /// without args the text comes back unformatted, for a later string.Format.
    /// </summary>
    public static class ErrorStringExtensions
    {
        public static string ToErrorString(this string errorCode, params string[] args)
        {
            string message = Constants.UtilSettings.ErrorMessages(errorCode);
            return args == null || args.Length == 0 ? message : string.Format(message, args);
        }
    }
}
