using ExcelUtility.DataSet.Extensions;
using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook;
using System;
using System.Collections.Generic;
using ExcelDatatable = System.Data.DataTable;

namespace ExcelUtility.DataSet
{
    /// <summary>
    /// input object to write dataset to worksheets
    /// </summary>
    public class InputDataSetToWorkSheet
    {
        /// <summary>
        /// worksheet name
        /// </summary>
        public string WorksheetName { get; set; }

        /// <summary>
        /// given rundate in a sheet
        /// </summary>
        public DateTime RunDate { get; set; }

        /// <summary>
        /// Worksheet heading.
        /// </summary>
        public string MainHeader { get; set; }

        /// <summary>
        /// Worksheet subheading shown below heading.
        /// </summary>
        public string Subheader { get; set; }
        /// <summary>
        /// datatables names in the dataset that needs to be write into sheet
        /// </summary>
        public List<string> DataTableNames { get; set; }
        /// <summary>
        /// defines the header text , footer text, footer formula for each columns in datatable.
        /// pass empty if dev needs to use default values
        /// </summary>
        public List<List<InputDataTableColumnFilter>> DataTableColumnFilters { get; set; }
        /// <summary>
        /// Define column group and its filters as nested ienurables.
        /// If DataTableColumnFilters is provided then DataTableColumnGroups are not required
        /// </summary>
        public List<List<InputDataTableColumnGroup>> DataTableColumnGroups { get; set; }
        /// <summary>
        /// Worksheet data table group by column.
        /// name should match to column key in InputDataTableColumnFilter or datatable.
        /// Can add multiple column name with comma seperated.
        /// </summary>
        public List<string> DataTablesGroupByColumns { get; set; } = new List<string>();
        /// <summary>
        /// List to hold search parameters information
        /// </summary>
        public List<SearchParameter> SearchParameteres { get; set; } = new List<SearchParameter>();
        /// <summary>
        /// Search parameter cell container width
        /// </summary>
        public int SearchParametersCellCount { get; set; } = 0;
        /// <summary>
        /// Should add auto size columns
        /// </summary>
        public bool AutoSizeColumn { get; set; } = false;
    }
}
