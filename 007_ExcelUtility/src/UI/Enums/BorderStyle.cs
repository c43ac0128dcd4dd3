using System.Diagnostics.Tracing;

namespace ExcelUtility.UI.Enums
{
    /// <summary>
    /// Worksheet border style
    /// </summary>
    public enum BorderStyle : short
    {
        /// <summary>
        /// No border.
        /// </summary>

        None = 0,
        /// <summary>
        /// thin border.
        /// </summary>

        Thin = 1,
        /// <summary>
        /// normal medium border.
        /// </summary>

        Medium = 2,
        /// <summary>
        /// Dashed border.
        /// </summary>

        Dashed = 3,
        /// <summary>
        /// Dotted border.
        /// </summary>

        Dotted = 4,
        /// <summary>
        /// Thick border.
        /// </summary>

        Thick = 5,
        /// <summary>
        /// Double line border.
        /// </summary>

        Double = 6,
        /// <summary>
        /// Hair line border.
        /// </summary>

        Hair = 7,
        /// <summary>
        /// Medium dashed border.
        /// </summary>

        MediumDashed = 8,
        /// <summary>
        /// Dash-Dot border.
        /// </summary>

        DashDot = 9,
        /// <summary>
        /// Medium Dash-Dot border.
        /// </summary>

        MediumDashDot = 10,
        /// <summary>
        /// Dash-Dot-Dot border.
        /// </summary>

        DashDotDot = 11,
        /// <summary>
        /// Medium Dash-Dot-Dot border.
        /// </summary>

        MediumDashDotDot = 12,
        /// <summary>
        /// Slanted Dash-Dot border.
        /// </summary>

        SlantedDashDot = 13,
    }
}
