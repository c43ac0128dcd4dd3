using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ExcelUtility.UI
{
    /// <summary>
    /// A block of rows with its columns, optional column groups, and layout settings.
    /// </summary>
    public class DataItemUI : IDataItem, IDataItemUI
    {
        public string GroupByColumnKey { get; set; } = string.Empty;

        public IDataItemColumnUI[] Columns { get; set; } = new IDataItemColumnUI[0];

        IDataItemColumn[] IDataItem.Columns
        {
            get { return Columns; }
            set { Columns = value?.Cast<IDataItemColumnUI>().ToArray(); }
        }

        public IDataItemColumnGroup[] ColumnGroups { get; set; }

        public List<IDataItemRow> DataRows { get; } = new List<IDataItemRow>();

        public bool IsLastRowFooter { get; set; }

        public int TopMargin { get; set; } = 2;

        public bool AutoSizeColumn { get; set; }

        /// <summary>
        /// Leaf columns of all column groups, left to right.
        /// </summary>
        public List<IDataItemColumnUI> GetIDataItemGroupColumn()
        {
            return (ColumnGroups ?? new IDataItemColumnGroup[0])
                .SelectMany(group => group.GetIDataItemColumnFromGroup())
                .Cast<IDataItemColumnUI>()
                .ToList();
        }

        List<IDataItemColumn> IDataItem.GetIDataItemGroupColumn() => GetIDataItemGroupColumn().Cast<IDataItemColumn>().ToList();

        /// <summary>
        /// Rows the header takes: one for the columns plus the caption rows of the deepest group.
        /// </summary>
        public int TotalDepth => (ColumnGroups?.Length > 0 ? ColumnGroups.Max(group => group.TotalDepth) : 0) + 1;
    }
}
