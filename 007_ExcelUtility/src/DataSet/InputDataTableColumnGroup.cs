using ExcelUtility.UI.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ExcelUtility.DataSet
{
    /// <summary>
    /// Grouping of columns, support recurssion to add group within group.
    /// </summary>
    public class InputDataTableColumnGroup
    {
        /// <summary>
        /// header text which shows across various filters under the group
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// set same column width for all columns under the group
        /// </summary>
        public int ColumnWidth { get; set; } = -1;

        /// <summary>
        /// set horizontal alignment for header
        /// </summary>
        public HorizontalAlignment HeaderHAlignment { get; set; } = HorizontalAlignment.Center;

        /// <summary>
        /// inner column groups (cluster of columns)
        /// </summary>
        public List<InputDataTableColumnGroup> ColumnGroups { get; set; }
        /// <summary>
        /// columns under this group
        /// </summary>
        public List<InputDataTableColumnFilter> Columns { get; set; } = new List<InputDataTableColumnFilter>();


        /// <summary>
        /// get all inputdatatable columns under this group
        /// </summary>
        /// <returns></returns>
        public List<InputDataTableColumnFilter> GetAllInputDataTableColumnFilter()
        {
            // Collects leaf columns depth first, in declaration order, so the result matches the
            // left-to-right order of the nested headers.
            var columnFilters = new List<InputDataTableColumnFilter>();
            // When inner groups exist, this group's own Columns are not collected here, so a
            // group's columns count only when it has no inner groups.
            if (ColumnGroups?.Count > 0)
            {
                foreach (var group in ColumnGroups)
                {
                    columnFilters.AddRange(group.GetAllInputDataTableColumnFilter());
                }
            }
            else
            {
                // A null Columns list yields no columns instead of throwing.
                columnFilters.AddRange(Columns ?? Enumerable.Empty<InputDataTableColumnFilter>());
            }
            return columnFilters;
        }
    }
}
