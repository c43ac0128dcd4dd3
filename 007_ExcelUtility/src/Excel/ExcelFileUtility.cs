/*
 * Concrete form of BaseExcelFileUtility that adds no behavior; both constructors only forward the
 * date formatter, and optionally a subject, to the base class.
 */
using ExcelUtility.UI.Interfaces;

namespace ExcelUtility.Excel
{
    public class ExcelFileUtility : BaseExcelFileUtility
    {
        public ExcelFileUtility(IDateFormatter dateFormater)
            : base(dateFormater)
        {
            // no code
        }

        public ExcelFileUtility(IDateFormatter dateFormater, string subject)
            : base(dateFormater, subject)
        {
            // no code
        }
    }
}
