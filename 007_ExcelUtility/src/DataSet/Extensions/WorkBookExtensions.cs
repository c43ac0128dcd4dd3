/*
 * Builds worksheets on a WorkBookUI from DataTables or a DataSet. The public overloads feed the
 * private DataTableToWorkSheet, which runs ValidateInputs, creates a WorkSheetUI, adds it to the
 * workbook, sets its header and hands the tables to CreateDataItemUI. The per-table lists (column
 * filters, column groups, group-by columns) run parallel to the table array: entry i applies to
 * table i, and validation rejects any non-empty list whose count differs from the table count.
 * Exactly one of the filter list and the group list must carry entries. The two Convert methods
 * turn input filters and groups into data item columns and are called from CreateDataItemUI.
 */
using ExcelDatatable = System.Data.DataTable;
using DataSet = System.Data.DataSet;
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelUtility;
using ExcelUtility.UI;
using NPOI.SS.UserModel;
using NPOI.SS;
using ExcelUtility.Workbook;
using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook.Enums;
using ExcelUtility.UI.Interfaces;
using System.Data;
using ExcelUtility.DataSet.Extensions;

namespace ExcelUtility.DataSet.Extensions
{
    /// <summary>
    /// Extension methods to write dataset in to worksheets
    /// </summary>
    internal static class WorkBookExtensions
    {
        /// <summary>
        ///  Write the given dataset in a worksheet
        ///  with given worksheet name, rundate, report header and sub header.
        /// </summary>
        /// <param name="workbook">current workbook</param>
        /// <param name="worksheetName">worksheet name</param>
        /// <param name="rundate">rundate value</param>
        /// <param name="reportMainHeader">heading of worksheet</param>
        /// <param name="ReportSubHeader">sub heading of worksheet</param>
        /// <param name="dataset">dataset that needs to be written into the worksheet</param>
        public static void DataSetToWorkSheet(
            this WorkBookUI workbook, string worksheetName,
            DateTime rundate,
            string reportMainHeader, string ReportSubHeader,
            System.Data.DataSet dataset)
        {
            // Left null so that each table is converted with all of its columns and its column
            // names as headers.
            List<InputDataTableColumnFilter> inputDataTableColumnFilters = null;

            // All tables are written together into the one named sheet.
            ExcelDatatable[] dataTables = dataset.Tables.Cast<ExcelDatatable>().ToArray();
            // With no tables, the per-table filter list would be empty and ValidateInputs would
            // reject it. An empty dataset therefore produces no worksheet instead.
            if (dataTables.Length > 0)
            {
                // Each table gets the same null filter entry and a null group-by entry. For
                // example, two tables give a filter list of [null, null] and a group-by list of
                // [null, null].
                DataTableToWorkSheet(workbook,
                        worksheetName,
                        rundate,
                        reportMainHeader,
                        ReportSubHeader,
                        dataTables,
                        dataTables.Select(t => inputDataTableColumnFilters).ToList(),
                        dataTables.Select(t => (string)null).ToList());
            }
        }

        /// <summary>
        /// Write the datatable into a worksheet
        /// with given worksheet name, rundate, report header and sub header.
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="worksheetName"></param>
        /// <param name="rundate"></param>
        /// <param name="reportMainHeader"></param>
        /// <param name="ReportSubHeader"></param>
        /// <param name="datatable"></param>
        /// <param name="inputDataTableColumnFilters"></param>
        /// <param name="dataTableGroupByColumn"></param>
        public static WorkSheet DataTableToWorkSheet(
            this WorkBookUI workbook, string worksheetName,
            DateTime rundate,
            string reportMainHeader, string ReportSubHeader,
            ExcelDatatable datatable,
            List<InputDataTableColumnFilter> inputDataTableColumnFilters,
            string dataTableGroupByColumn)
        {
            // Wraps the single table and its settings into one-element lists, so index 0 of each
            // list belongs to that table.
            return workbook.DataTableToWorkSheet(worksheetName,
                rundate,
                reportMainHeader,
                ReportSubHeader,
                new[] { datatable },
                new List<List<InputDataTableColumnFilter>>() { inputDataTableColumnFilters },
                new List<string>() { dataTableGroupByColumn });
        }
        /// <summary>
        /// Write the list of datatables into a worksheet
        /// with given worksheet name, rundate, report header and sub header.
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="worksheetName"></param>
        /// <param name="rundate"></param>
        /// <param name="reportMainHeader"></param>
        /// <param name="ReportSubHeader"></param>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <param name="dataTableGroupByColumns"></param>
        public static WorkSheet DataTableToWorkSheet(
            this WorkBookUI workbook, string worksheetName,
            DateTime rundate,
            string reportMainHeader, string ReportSubHeader,
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList,
            List<string> dataTableGroupByColumns)
        {
            // Passes an empty group list, so the filter list must be non-empty or ValidateInputs
            // throws.
            return workbook.DataTableToWorkSheet(worksheetName,
                rundate,
                reportMainHeader,
                ReportSubHeader,
                datatables,
                inputDataTableColumnFiltersList,
                new List<List<InputDataTableColumnGroup>>(),
                dataTableGroupByColumns);
        }

        /// <summary>
        /// Write the datatable into a worksheet
        /// with given worksheet name, rundate, report header and sub header.
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="worksheetName"></param>
        /// <param name="rundate"></param>
        /// <param name="reportMainHeader"></param>
        /// <param name="ReportSubHeader"></param>
        /// <param name="datatable"></param>
        /// <param name="inputDataTableColumnGroups"></param>
        /// <param name="dataTableGroupByColumn"></param>
        public static WorkSheet DataTableToWorkSheet(
            this WorkBookUI workbook, string worksheetName,
            DateTime rundate,
            string reportMainHeader, string ReportSubHeader,
            ExcelDatatable datatable,
            List<InputDataTableColumnGroup> inputDataTableColumnGroups,
            string dataTableGroupByColumn)
        {
            // Passes an empty filter list, so the group list, which holds the one given entry, is
            // the option that gets validated and used.
            return workbook.DataTableToWorkSheet(worksheetName,
                rundate,
                reportMainHeader,
                ReportSubHeader,
                new[] { datatable },
                new List<List<InputDataTableColumnFilter>>(),
                new List<List<InputDataTableColumnGroup>> { inputDataTableColumnGroups },
                new List<string>() { dataTableGroupByColumn });
        }

        /// <summary>
        /// Generate worksheets from dataset with given input worksheets.
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="dataset"></param>
        /// <param name="worksheetinput"></param>
        /// <exception cref="ArgumentException"></exception>
        public static void DataSetToWorkSheet(this WorkBookUI workbook, System.Data.DataSet dataset, List<InputDataSetToWorkSheet> worksheetinput)
        {
            // Each input produces its own worksheet. Tables are looked up in the dataset by name,
            // in the order of DataTableNames, and that order sets the order of the per-table
            // lists.
            foreach (var input in worksheetinput)
            {
                var worksheet = workbook.DataTableToWorkSheet(input.WorksheetName,
                    input.RunDate,
                    input.MainHeader,
                    input.Subheader,
                    input.DataTableNames.Select(a => dataset.Tables[a]).ToArray(),
                    input.DataTableColumnFilters,
                    input.DataTableColumnGroups,
                    input.DataTablesGroupByColumns);
                // Search parameters are appended after the sheet is built, so they play no part in
                // validation.
                worksheet.SearchParameters.AddRange(input.SearchParameteres);
                worksheet.SearchParametersCellCount = input.SearchParametersCellCount;
                // The cast holds because CreateDataItemUI adds only DataItemUI instances. The same
                // AutoSizeColumn flag is applied to every data item on the sheet.
                worksheet.DataItems.ForEach(dataItem => ((DataItemUI)dataItem).AutoSizeColumn = input.AutoSizeColumn);
            }
        }

        /// <summary>
        /// Write the datatable into a worksheet
        /// with given worksheet name, rundate, report header and sub header.
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="worksheetName"></param>
        /// <param name="rundate"></param>
        /// <param name="reportMainHeader"></param>
        /// <param name="ReportSubHeader"></param>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <param name="inputDataTableColumnGroupsList"></param>
        /// <param name="dataTableGroupByColumns"></param>
        private static WorkSheet DataTableToWorkSheet(
            this WorkBookUI workbook,
            string worksheetName,
            DateTime rundate,
            string reportMainHeader,
            string ReportSubHeader,
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList,
            List<List<InputDataTableColumnGroup>> inputDataTableColumnGroupsList,
            List<string> dataTableGroupByColumns)
        {
            //validate inputs
            ValidateInputs(datatables, inputDataTableColumnFiltersList, inputDataTableColumnGroupsList, dataTableGroupByColumns);

            //worksheet part
            var worksheet = new WorkSheetUI(worksheetName);

            //header part
            workbook.AddWorkSheet(worksheet);
            // Null headers fall back to fixed texts, while empty strings are kept as given. By
            // this point the sheet is already in the workbook, so an exception from
            // CreateDataItemUI leaves it there without its data items. A validation failure above
            // adds no sheet.
            worksheet.Header = new WorkSheetHeader(rundate, reportMainHeader ?? "Main Report", ReportSubHeader ?? "Sub Report");

            //Data item part
            worksheet.CreateDataItemUI(datatables, inputDataTableColumnFiltersList,
                inputDataTableColumnGroupsList, dataTableGroupByColumns);

            // Returned so that callers can set further per-sheet options, such as search
            // parameters and column sizing.
            return worksheet;
        }

        /// <summary>
        /// Validate inputs that needs to write dataset into worksheets
        /// </summary>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <param name="inputDataTableColumnGroupsList"></param>
        /// <param name="dataTableGroupByColumns"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputs(ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList,
            List<List<InputDataTableColumnGroup>> inputDataTableColumnGroupsList,
            List<string> dataTableGroupByColumns)
        {
            // Rejects both lists being non-empty. Here and in the checks below, null and empty
            // lists are treated alike.
            if (inputDataTableColumnFiltersList != null &&
                inputDataTableColumnGroupsList != null &&
                inputDataTableColumnFiltersList.Count > 0
                && inputDataTableColumnGroupsList.Count > 0)
            {
                throw new ArgumentException("Only one option should be provided, either inputDataTableColumnFiltersList or inputDataTableColumnGroupsList.");
            }

            // Rejects both lists being null or empty, so exactly one must carry entries. A filter
            // list of [null] counts as non-empty.
            if ((inputDataTableColumnFiltersList is null || inputDataTableColumnFiltersList.Count == 0)
                &&
                (inputDataTableColumnGroupsList?.Count ?? 0) == 0)
            {
                throw new ArgumentException("Atleast one option should be provided, either inputDataTableColumnFiltersList or inputDataTableColumnGroupsList.");
            }

            // The checks run in this order: filter column names, then group column names, then
            // group-by columns. The first failure throws and stops the rest.
            ValidateInputDataTableColumnFilters(datatables, inputDataTableColumnFiltersList);

            ValidateInputColumnGroups(datatables, inputDataTableColumnGroupsList);

            ValidateInputDataTableGroupByColumns(datatables,
                inputDataTableColumnFiltersList,
                inputDataTableColumnGroupsList,
                dataTableGroupByColumns);
        }

        /// <summary>
        /// Validate inputs that needs to write dataset into worksheets
        /// </summary>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputDataTableColumnFilters(
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList)
        {
            // Skipped when no filter list is given. Otherwise the list needs exactly one entry per
            // table.
            if ((inputDataTableColumnFiltersList?.Count ?? 0) > 0)
            {
                if (datatables.Length != inputDataTableColumnFiltersList.Count)
                {
                    throw new ArgumentException("inputDataTableColumnFiltersList and datatables count does not match.");
                }

                foreach (var index in Enumerable.Range(0, datatables.Length))
                {
                    ExcelDatatable datatable = datatables[index];
                    List<InputDataTableColumnFilter> inputDataTableColumnFilters = inputDataTableColumnFiltersList[index];
                    // A null entry passes, because the per-table check treats it as an empty list.
                    ValidateInputDataTableColumnFilters(datatable, inputDataTableColumnFilters);
                }
            }
        }

        /// <summary>
        /// Validate inputs that needs to write dataset into worksheets
        /// </summary>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnGroupsList"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputColumnGroups(
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnGroup>> inputDataTableColumnGroupsList)
        {
            // Skipped when no group list is given. Otherwise the groups for table i are flattened
            // with GetAllInputDataTableColumnFilter and checked against table i.
            if ((inputDataTableColumnGroupsList?.Count ?? 0) > 0)
            {
                if (datatables.Length != inputDataTableColumnGroupsList.Count)
                {
                    throw new ArgumentException("inputDataTableColumnGroupsList and datatables count does not match.");
                }
                foreach (var index in Enumerable.Range(0, datatables.Length))
                {
                    List<InputDataTableColumnGroup> inputDataTableColumnGroups = inputDataTableColumnGroupsList[index];

                    // A null group entry for a table throws NullReferenceException here, because
                    // foreach cannot enumerate null.
                    foreach (var inputDataTableColumnGroup in inputDataTableColumnGroups)
                    {
                        var inputDataTableColumnFilters = inputDataTableColumnGroup.GetAllInputDataTableColumnFilter();

                        ValidateInputDataTableColumnFilters(datatables[index], inputDataTableColumnFilters);
                    }
                }
            }

        }

        /// <summary>
        /// validate inputs of columns are matching with datatable.
        /// </summary>
        /// <param name="datatable"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputDataTableColumnFilters(ExcelDatatable datatable, List<InputDataTableColumnFilter> inputDataTableColumnFiltersList)
        {
            // Copied to a List so that Exists can be used for the name lookup.
            var columns = new List<DataColumn>(datatable.Columns.Cast<DataColumn>());

            // Collects every filter whose ColumnKey matches no table column, ignoring case, so one
            // exception lists all missing keys. For example, keys Id and Foo checked against
            // columns ID and Name report only Foo.
            var notExists = (inputDataTableColumnFiltersList ?? new List<InputDataTableColumnFilter>())
                .Where(a => !columns.Exists(d => string.Equals(d.ColumnName, a.ColumnKey, StringComparison.OrdinalIgnoreCase))).ToList();

            if (notExists.Count > 0)
            {
                throw new ArgumentException($"InputDataTableColumnFilter column {{ {string.Join(",", notExists.Select(a => a.ColumnKey))}}} doesnot exists in datatable {datatable.TableName} columns.");
            }
        }

        /// <summary>
        /// Validate group by column name matches with datatable 
        /// and also matches with column keys provided under column filters.
        /// </summary>
        /// <param name="datatables"></param>
        /// <param name="inputDataTableColumnFiltersList"></param>
        /// <param name="inputDataTableColumnGroupsList"></param>
        /// <param name="dataTableGroupByColumns"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputDataTableGroupByColumns(
            ExcelDatatable[] datatables,
            List<List<InputDataTableColumnFilter>> inputDataTableColumnFiltersList,
             List<List<InputDataTableColumnGroup>> inputDataTableColumnGroupsList,
            List<string> dataTableGroupByColumns)
        {
            // With no group-by list there is nothing to check. A non-empty list needs one entry
            // per table, and a null or empty entry means that table is not grouped.
            if ((dataTableGroupByColumns?.Count ?? 0) > 0)
            {
                if (datatables.Length != dataTableGroupByColumns.Count)
                {
                    throw new ArgumentException("dataTableGroupByColumns and datatables count does not match.");
                }

                foreach (var index in Enumerable.Range(0, datatables.Length))
                {
                    ExcelDatatable datatable = datatables[index];
                    string dataTableGroupByColumn = dataTableGroupByColumns[index];
                    // The group-by name must first exist among the table's own columns.
                    ValidateInputDataTableGroupByColumnWithDataTable(datatable, dataTableGroupByColumn);

                    // The group-by name must also be among the table's chosen columns, or the data
                    // item would not contain it. When filters are used, the table's own filter
                    // list is checked.
                    if ((inputDataTableColumnFiltersList?.Count ?? 0) > 0)
                    {
                        List<InputDataTableColumnFilter> inputDataTableColumnFilters = inputDataTableColumnFiltersList[index];
                        ValidateInputDataTableGroupByColumnWithColumnFilters(datatable, dataTableGroupByColumn, inputDataTableColumnFilters);
                    }

                    if ((inputDataTableColumnGroupsList?.Count ?? 0) > 0)
                    {
                        var inputDataTableColumnGroups = inputDataTableColumnGroupsList[index];

                        // When groups are used, the filters from all of the table's groups are
                        // merged before the check, so the group-by column may sit in any group.
                        var inputDataTableColumnFilters = new List<InputDataTableColumnFilter>();
                        foreach (var inputDataTableColumnGroup in inputDataTableColumnGroups)
                        {
                            inputDataTableColumnFilters.AddRange(inputDataTableColumnGroup.GetAllInputDataTableColumnFilter());
                        }

                        ValidateInputDataTableGroupByColumnWithColumnFilters(datatable, dataTableGroupByColumn, inputDataTableColumnFilters);
                    }


                }
            }
        }

        /// <summary>
        /// Validate group by column name matches with datatable columns
        /// </summary>
        /// <param name="dataTableGroupByColumn"></param>
        /// <param name="datatable"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputDataTableGroupByColumnWithDataTable(ExcelDatatable datatable, string dataTableGroupByColumn)
        {
            // A null or empty name means the table is not grouped, so it is not checked.
            if (!string.IsNullOrEmpty(dataTableGroupByColumn))
            {
                var columns = new List<DataColumn>(datatable.Columns.Cast<DataColumn>());

                if (columns.FirstOrDefault(c => string.Equals(c.ColumnName, dataTableGroupByColumn, StringComparison.OrdinalIgnoreCase)) is null)
                {
                    throw new ArgumentException($"group by column {dataTableGroupByColumn} doesnot exists in datatable {datatable.TableName}.");
                }
            }
        }

        /// <summary>
        /// Validate the group by column exists on the provided column filters on the datatable.
        /// </summary>
        /// <param name="datatable"></param>
        /// <param name="dataTableGroupByColumn"></param>
        /// <param name="inputDataTableColumnFilters"></param>
        /// <exception cref="ArgumentException"></exception>
        private static void ValidateInputDataTableGroupByColumnWithColumnFilters(ExcelDatatable datatable, string dataTableGroupByColumn, List<InputDataTableColumnFilter> inputDataTableColumnFilters)
        {
            // An empty filter list means all table columns are used, so the table check already
            // covers this case.
            if (!string.IsNullOrEmpty(dataTableGroupByColumn) && (inputDataTableColumnFilters?.Count ?? 0) > 0)
            {
                if (inputDataTableColumnFilters?.FirstOrDefault(a => string.Equals(a.ColumnKey, dataTableGroupByColumn, StringComparison.OrdinalIgnoreCase)) is null)
                {
                    throw new ArgumentException($"group by column {dataTableGroupByColumn} doesnot exists in datatable {datatable.TableName}.");
                }
            }
        }

        /// <summary>
        /// Convert the input column groups into data item column groups,
        /// skipping groups that have neither inner groups nor columns.
        /// </summary>
        /// <param name="inputDataTableColumnGroups"></param>
        /// <param name="datatable"></param>
        /// <returns></returns>
        internal static List<IDataItemColumnGroupUI> ConvertInputDataTableColumnGroupToDataItemColumnGroupUI(List<InputDataTableColumnGroup> inputDataTableColumnGroups, ExcelDatatable datatable)
        {
            // Recursive: inner groups are converted by a nested call. That call returns an empty
            // list when ColumnGroups is null, which is what ends the recursion at leaf groups.
            var columnGroups = new List<IDataItemColumnGroupUI>();
            if (inputDataTableColumnGroups?.Count > 0)
            {
                foreach (var inputDataTableColumnGroup in inputDataTableColumnGroups)
                {
                    // A group with neither inner groups nor columns is dropped and produces no
                    // header.
                    if (inputDataTableColumnGroup.ColumnGroups?.Count > 0 || inputDataTableColumnGroup.Columns?.Count > 0)
                    {
                        IDataItemColumnGroupUI columnGroup = new DataItemColumnGroupUI();
                        columnGroup.HeaderText = inputDataTableColumnGroup.HeaderText;
                        columnGroup.ColumnWidth = inputDataTableColumnGroup.ColumnWidth;
                        columnGroup.HeaderHAlignment = inputDataTableColumnGroup.HeaderHAlignment;
                        // Width and header alignment are copied as given. The input's default
                        // width of -1 is passed through unchanged.
                        columnGroup.ColumnGroups.AddRange(ConvertInputDataTableColumnGroupToDataItemColumnGroupUI(inputDataTableColumnGroup.ColumnGroups, datatable));

                        // Columns listed beside inner groups are kept as well, so one group can
                        // hold both.
                        if (inputDataTableColumnGroup.Columns?.Count > 0)
                        {
                            columnGroup.Columns.AddRange(ConvertCreateInputDataTableColumnFilterToDataItemColumnUI(inputDataTableColumnGroup.Columns, datatable));
                        }

                        columnGroups.Add(columnGroup);
                    }
                }
            }
            return columnGroups;
        }

        /// <summary>
        /// Convert the input column filters into data item columns.
        /// If no filters are provided, all datatable columns are used.
        /// </summary>
        /// <param name="inputDataTableColumnFilters"></param>
        /// <param name="datatable"></param>
        /// <returns></returns>
        internal static List<IDataItemColumnUI> ConvertCreateInputDataTableColumnFilterToDataItemColumnUI(List<InputDataTableColumnFilter> inputDataTableColumnFilters, ExcelDatatable datatable)
        {
            var columns = new List<IDataItemColumnUI>();
            // Filter branch: only filters whose key matches a table column, ignoring case, become
            // columns, and they keep the filters' order.
            if (inputDataTableColumnFilters?.Count > 0)
            {
                var dataColumns = new List<DataColumn>(datatable.Columns.Cast<DataColumn>());

                var existingColumnFilters = inputDataTableColumnFilters
                    .Where(a => dataColumns.Exists(b => string.Equals(a.ColumnKey, b.ColumnName, StringComparison.OrdinalIgnoreCase)));

                foreach (var item in existingColumnFilters)
                {
                    // First cannot fail here, because the filter already passed the Exists check
                    // above.
                    var dataColumn = dataColumns.First(b => string.Equals(item.ColumnKey, b.ColumnName, StringComparison.OrdinalIgnoreCase));

                    IDataItemColumnUI column = new DataItemColumnUI(item.ColumnKey, item.HeaderText, item.FooterText);
                    column.DataFormat = item.CustomDataFormat;
                    column.ColumnWidth = item.ColumnWidth;
                    // Type-derived defaults are set first so that the explicit input values below
                    // can override them.
                    column.InitPropertiesByType(dataColumn.DataType);

                    // A value equal to the enum's default keeps the data type derived from the
                    // column's .NET type. Any other value replaces it.
                    if (item.Datatype != default)
                    {
                        column.Datatype = item.Datatype;
                    }

                    // General is the first member of HorizontalAlignment and therefore its
                    // default, so it keeps the type-derived alignment. Any other value overrides
                    // it.
                    if (item.DataHAlignment != default)
                    {
                        column.DataHAlignment = item.DataHAlignment;
                    }

                    // Vertical alignment and wrap are always copied, so the input default of Top
                    // replaces whatever InitPropertiesByType set.
                    column.DataVAlignment = item.DataVAlignment;
                    column.DataWrapText = item.DataWrapText;

                    // The footer's data type and alignment are copied from the column after the
                    // overrides above, so a footer formula follows the data's final type and
                    // alignment.
                    if (item.FooterFormula != default)
                    {
                        column.FooterFormula = item.FooterFormula;
                        column.FooterDatatype = column.Datatype;
                        column.FooterHAlignment = column.DataHAlignment;
                    }

                    columns.Add(column);
                }
            }
            else
            {
                // No filters given: every table column is used in table order, keyed and headed by
                // its column name.
                foreach (DataColumn dataColumn in datatable.Columns)
                {
                    var column = new DataItemColumnUI(dataColumn.ColumnName, dataColumn.ColumnName);
                    column.InitPropertiesByType(dataColumn.DataType);
                    columns.Add(column);
                }
            }
            return columns;
        }
    }
}
