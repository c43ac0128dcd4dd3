namespace ExcelUtility.UI.Enums
{
    /// <summary>
    /// Border combinations.
    /// </summary>
    public enum CellBorder
    {
        /// <summary>
        /// no border.
        /// </summary>
        NoBorder = 0,
        /// <summary>
        /// only top border.
        /// </summary>
        Top,
        /// <summary>
        /// only bottom border.
        /// </summary>
        Bottom,
        /// <summary>
        /// only left border.
        /// </summary>
        Left,
        /// <summary>
        /// only right border.
        /// </summary>
        Right,
        /// <summary>
        /// apply border to all sides.
        /// </summary>
        All,
        /// <summary>
        /// apply border to top and bottom sides.
        /// </summary>
        TopBottom,
        /// <summary>
        /// apply border to top and right sides
        /// </summary>
        TopRight,
        /// <summary>
        /// apply border to top and left sides
        /// </summary>
        TopLeft,
        /// <summary>
        /// apply border to bottom and right sides
        /// </summary>
        BottomRight,
        /// <summary>
        /// apply border to bottom and left sides
        /// </summary>
        BottomLeft,
        /// <summary>
        /// apply border to right and left sides
        /// </summary>
        RightLeft,
        /// <summary>
        /// apply border to top,bottom and right sides
        /// </summary>
        TopBottomRight,
        /// <summary>
        /// apply border to top,bottom and left sides
        /// </summary>
        TopBottomLeft,
        /// <summary>
        /// apply border to right,left and top sides
        /// </summary>
        RightLeftTop,
        /// <summary>
        /// apply border to right,left and bottom sides
        /// </summary>
        RightLeftBottom,
    }
}
