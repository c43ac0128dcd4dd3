/*
 * A sheet carries a name, a header, search parameters with a settable cell count, and data items
 * reached by index.
 */
using System.Collections.Generic;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface IWorkSheet
    {
        string Name { get; set; }
        IWorkSheetHeader Header { get; set; }
        List<ISearchParameter> SearchParameters { get; }
        int SearchParametersCellCount { get; set; }
        IDataItem this[int dataItemIndex] { get; set; }
        int Count { get; }
    }
}
