/*
 * A header group holding both columns and nested groups, forming a tree, and exposing its columns
 * as one list plus column count and depth.
 */
using System.Collections.Generic;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface IDataItemColumnGroup
    {
        string HeaderText { get; set; }
        List<IDataItemColumnGroup> ColumnGroups { get; set; }
        List<IDataItemColumn> Columns { get; set; }
        List<IDataItemColumn> GetIDataItemColumnFromGroup();
        int TotalColumns { get; }
        int TotalDepth { get; }
    }
}
