/*
 * Turns each DataTable into a DataItemUI on the worksheet, keeping table order. It takes the
 * item's columns from the column groups when any are given, otherwise from the column filters.
 * Columns must be set before CreateDataItemRows, because that method sizes each row from them. The
 * group-by column is hidden, but its values are still copied.
 */
using ExcelUtility.UI;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook;
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelDatatable = System.Data.DataTable;
using ExcelDataRow = System.Data.DataRow;
using DataItemColumnGroup = ExcelUtility.UI.DataItemColumnGroupUI;
using DataItemColumn = ExcelUtility.UI.DataItemColumnUI;
using DataItem = ExcelUtility.UI.DataItemUI;
using ExcelUtility.DataSet.Extensions;
using ExcelUtility.UI.Enums;

namespace ExcelUtility.DataSet.Extensions
{
    internal static class WorkSheetUIExtension
    {
        /// <summary>
        /// CreateDataItemUI by the provided datatables.
        /// </summary>
        /// <param name="worksheetUI"></param>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <param name="inputDataTableColumnGroupsList"></param>
        /// <param name="dataTableGroupByColumns"></param>
        internal static void CreateDataItemUI(
            this WorkSheetUI worksheetUI,
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList,
            List<List<InputDataTableColumnGroup>> inputDataTableColumnGroupsList,
            List<string> dataTableGroupByColumns)
        {
            foreach (var index in Enumerable.Range(0, datatables.Length))
            {
                ExcelDatatable datatable = datatables[index];
                DataItem dataItem = new DataItem();
                // A null list gives an empty key. Otherwise the entry at this index belongs to
                // this table.
                dataItem.GroupByColumnKey = dataTableGroupByColumns?[index] ?? string.Empty;

                // Groups take precedence: when the group list is non-empty, the filter list is not
                // consulted. Columns is then rebuilt from the converted groups, so the rows follow
                // the grouped column set.
                if (inputDataTableColumnGroupsList?.Count > 0)
                {
                    var inputDataTableColumnGroups = inputDataTableColumnGroupsList[index];
                    dataItem.ColumnGroups = WorkBookExtensions.ConvertInputDataTableColumnGroupToDataItemColumnGroupUI(inputDataTableColumnGroups, datatable).ToArray();
                    dataItem.Columns = dataItem.GetIDataItemGroupColumn().ToArray();
                }
                else if (inputDataTableColumnFiltersList?.Count > 0)
                {
                    var inputDataTableColumnFilters = inputDataTableColumnFiltersList[index];
                    // A null or empty filter entry for this table yields every table column, each
                    // headed by its own name.
                    dataItem.Columns = WorkBookExtensions.ConvertCreateInputDataTableColumnFilterToDataItemColumnUI(inputDataTableColumnFilters, datatable).ToArray();
                }

                dataItem.HideGroupByColumn();

                dataItem.CreateDataItemRows(datatable);
                worksheetUI.DataItems.Add(dataItem);
            }


        }

    }
}
