/*
 * Aggregate choices for a column footer; None is the first, zero value.
 */
namespace ExcelUtility.Workbook.Enums
{
    public enum DataItemFooterFormula
    {
        None,
        Average,
        Count,
        Min,
        Max,
        Sum
    }

}
