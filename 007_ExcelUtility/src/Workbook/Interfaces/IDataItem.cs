/*
 * One table block: its columns, optional nested column groups and data rows, plus a grouping
 * column key, a last-row-is-footer flag and a total depth.
 */
using System.Collections.Generic;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface IDataItem
    {
        string GroupByColumnKey { get; set; }
        IDataItemColumn[] Columns { get; set; }
        IDataItemColumnGroup[] ColumnGroups { get; set; }
        /// <summary>
        /// Get-only, so the row list itself cannot be replaced through this contract.
        /// </summary>
        List<IDataItemRow> DataRows { get; }
        bool IsLastRowFooter { get; set; }
        List<IDataItemColumn> GetIDataItemGroupColumn();
        int TotalDepth { get; }
    }
}
