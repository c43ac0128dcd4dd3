using ExcelUtility.UI.Enums;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ExcelUtility.UI
{
    /// <summary>
    /// Header group over columns or inner groups. A group with inner groups shows only those;
    /// its own Columns are then not used.
    /// </summary>
    public class DataItemColumnGroupUI : IDataItemColumnGroupUI
    {
        public string HeaderText { get; set; }
        public List<IDataItemColumnGroup> ColumnGroups { get; set; } = new List<IDataItemColumnGroup>();
        public List<IDataItemColumn> Columns { get; set; } = new List<IDataItemColumn>();

        public int ColumnWidth { get; set; } = -1;
        public FontStyle HeaderFontStyle { get; set; } = FontStyle.Bold;
        public short HeaderFontSize { get; set; } = 10;
        public HorizontalAlignment HeaderHAlignment { get; set; } = HorizontalAlignment.Center;
        public VerticalAlignment HeaderVAlignment { get; set; } = VerticalAlignment.Center;
        public bool HeaderWrapText { get; set; } = true;
        public CellBorder Border { get; set; } = CellBorder.All;

        public List<IDataItemColumn> GetIDataItemColumnFromGroup()
        {
            if (ColumnGroups?.Count > 0)
            {
                return ColumnGroups.SelectMany(group => group.GetIDataItemColumnFromGroup()).ToList();
            }
            return new List<IDataItemColumn>(Columns ?? new List<IDataItemColumn>());
        }

        public int TotalColumns => GetIDataItemColumnFromGroup().Count;

        /// <summary>
        /// Caption rows of this group: one per nesting level, none for a group of a single
        /// column (it prints no caption).
        /// </summary>
        public int TotalDepth
        {
            get
            {
                if (ColumnGroups?.Count > 0)
                {
                    return 1 + ColumnGroups.Max(group => group.TotalDepth);
                }
                return Columns?.Count > 1 ? 1 : 0;
            }
        }

        public bool HasVisibleColumn => TotalVisibleColumns > 0;

        public int TotalVisibleColumns => GetIDataItemColumnFromGroup().Count(column => ((IDataItemColumnUI)column).IsVisible);
    }
}
