namespace ExcelUtility.UI.Enums
{
    /// <summary>
    /// work sheet horizontal alignment
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// general alignment.
        /// on read phase it returns General.
        /// on write phase it returns default.
        /// </summary>
        General,
        /// <summary>
        /// left alignment
        /// </summary>
        Left,
        /// <summary>
        /// center aligment
        /// </summary>
        Center,
        CENTER = Center,
        /// <summary>
        /// right alignment
        /// </summary>
        Right,
        /// <summary>
        /// Ordinal Value for Justified
        /// </summary>
        Justify = 5,
    }
}
