using NPOI.SS.UserModel;

namespace Utility.Standard.Util
{
    /// <summary>
    /// getCell in the form 005's report writers call it: it selects the cell like the base form and
    /// returns its row (added by 005's helper).
    /// </summary>
    public partial class ExcelFileUtility
    {
        public new IRow getCell(int row, int col)
        {
            base.getCell(row, col);
            return getRow(row);
        }
    }
}
