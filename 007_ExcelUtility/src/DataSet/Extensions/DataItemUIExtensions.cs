/*
 * Fills a DataItemUI from a DataTable. GetDatatableColumnIndex matches the item's columns to table
 * columns by name, ignoring case, and CreateDataItemRows uses that map to copy each table row into
 * a DataItemRow that holds only the matched cells. HideGroupByColumn marks the column whose key
 * equals GroupByColumnKey as invisible but leaves its data in the rows.
 */
using ExcelUtility.UI;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataColumn = System.Data.DataColumn;
using DataItem = ExcelUtility.UI.DataItemUI;
using DataItemColumn = ExcelUtility.UI.DataItemColumnUI;
using DataItemColumnGroup = ExcelUtility.UI.DataItemColumnGroupUI;
using FontStyle = ExcelUtility.UI.Enums.FontStyle;
using HorizontalAlignment = ExcelUtility.UI.Enums.HorizontalAlignment;
using VerticalAlignment = ExcelUtility.UI.Enums.VerticalAlignment;
using WorkSheet = ExcelUtility.Workbook.WorkSheet;

namespace ExcelUtility.DataSet.Extensions
{
    internal static class DataItemUIExtensions
    {
        /// <summary>
        /// Create data item using the datatable.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="datatable"></param>
        internal static void CreateDataItemRows(this DataItem dataItem, DataTable datatable)
        {
            // The map is built once per table. Every row then has exactly as many cells as there
            // are item columns that match a table column, so an item column with no matching table
            // column gets no cell.
            var datatableColumnIndex = dataItem.GetDatatableColumnIndex(datatable);

            int rowsCount = datatable.Rows.Count;
            for (int i = 0; i < rowsCount; i++)
            {
                DataItemRow itemRow = new DataItemRow(datatableColumnIndex.Count);
                if (datatableColumnIndex.Count > 0)
                {
                    var colIndex = 0;
                    foreach (var pair in datatableColumnIndex)
                    {
                        // Cell k takes the raw value of the k-th pair as the dictionary enumerates
                        // them, kept as an object rather than converted to a string.
                        itemRow[colIndex] = datatable.Rows[i][pair.Key];
                        colIndex++;
                    }

                }
                else
                {
                    for (var colIndex = 0; colIndex < datatableColumnIndex.Count; colIndex++)
                    {
                        itemRow[colIndex] = datatable.Rows[i][colIndex]?.ToString();
                    }
                }

                dataItem.DataRows.Add(itemRow);
            }
        }

        /// <summary>
        /// Get datatable column index
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="datatable"></param>
        /// <returns></returns>
        internal static Dictionary<int, string> GetDatatableColumnIndex(this DataItem dataItem, DataTable datatable)
        {
            // Maps a table column index to the item column's header text. If two item columns
            // match the same table column, the index key repeats and Add throws ArgumentException.
            var indexes = new Dictionary<int, string>();
            foreach (var dataItemColumn in dataItem.Columns)
            {
                foreach (int columnIndex in Enumerable.Range(0, datatable.Columns.Count))
                {
                    // The first case-insensitive name match wins. Item columns with no match are
                    // left out of the map, and so out of the rows.
                    if (string.Equals(datatable.Columns[columnIndex].ColumnName, dataItemColumn.ColumnKey, StringComparison.OrdinalIgnoreCase))
                    {
                        indexes.Add(columnIndex, dataItemColumn.HeaderText);
                        break;
                    }
                }
            }
            return indexes;
        }

        /// <summary>
        /// Mark the group by column in a datatable visible is false.
        /// </summary>
        /// <param name="dataItem"></param>
        internal static void HideGroupByColumn(this DataItem dataItem)
        {
            // The comparison ignores case, so a key of "region" hides a column keyed "Region".
            // Every matching column is hidden, not just the first.
            var groupByColumn = dataItem.Columns
                .Where(a => string.Equals(dataItem.GroupByColumnKey, a.ColumnKey, StringComparison.OrdinalIgnoreCase));

            foreach (DataItemColumn dataItemColumn in groupByColumn)
            {
                // Only visibility changes. The column stays in Columns, and CreateDataItemRows
                // still copies its values into each row.
                dataItemColumn.IsVisible = false;
            }
        }
    }
}
