namespace ExcelUtility.UI.Enums
{
    /// <summary>
    /// work sheet vertical alignment
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// vAlignment value not found
        /// </summary>
        None = -1,

        /// <summary>
        /// top alignment
        /// </summary>
        Top,
        TOP = Top,
        /// <summary>
        /// center aligment
        /// </summary>
        Center,
        /// <summary>
        /// bottom alignment
        /// </summary>
        Bottom,
        /// <summary>
        /// justify alignment
        /// </summary>
        Justify,
        /// <summary>
        /// distributed alignment
        /// </summary>
        Distributed
    }
}
