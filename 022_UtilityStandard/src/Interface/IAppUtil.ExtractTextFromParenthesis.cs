namespace Utility.Standard.Interface
{
    public partial interface IAppUtil
    {
        /// <summary>
        /// -1: the "none" value of a numeric key (no customer id, no fleet or location number yet).
        /// </summary>
        int NEG_ONE => -1;

        /// <summary>
        /// The text between the first "(" and the next ")" of a label (e.g. a report's short name), trimmed;
        /// the whole label, trimmed, where it holds no parenthesis.
        /// </summary>
        string extractTextFromParenthesis(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            int open = text.IndexOf('(');
            int close = open < 0 ? -1 : text.IndexOf(')', open + 1);
            return close > open && open >= 0 ? text.Substring(open + 1, close - open - 1).Trim() : text.Trim();
        }
    }
}
