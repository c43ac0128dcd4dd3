/*
 * Data kinds that a column's header, body or footer can carry.
 */
namespace ExcelUtility.Workbook.Enums
{
    public enum DataItemColumnDataType
    {
        None,
        Default,
        /// <summary>
        /// String shares Default's value, so the two compare equal and Amount follows as 2;
        /// DATE_PLUSTIME likewise aliases DateTime.
        /// </summary>
        String = Default,
        Amount,
        Number,
        NumberWithSeparater,
        Rate,
        RateWithSeparater,
        Date,
        DateTime,
        DATE_PLUSTIME = DateTime
    }

}
