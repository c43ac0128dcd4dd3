namespace ExcelUtility.UI.Enums
{
    /// <summary>
    /// Work sheet font style
    /// </summary>
    [System.Flags]
    public enum FontStyle
    {
        /// <summary>
        /// No font style
        /// </summary>
        None = 0,
        /// <summary>
        /// Bold text style
        /// </summary>
        Bold = 2,
        /// <summary>
        /// Italic text style
        /// </summary>
        Italic = 4,
        /// <summary>
        /// Underline text style
        /// </summary>
        Underline = 8,
        /// <summary>
        /// Strikethrough text style
        /// </summary>
        Strikethrough = 16,
    }

}
