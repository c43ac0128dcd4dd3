using ExcelUtility.Workbook.Interfaces;
using System.Collections.Generic;

namespace ExcelUtility.Workbook
{
    /// <summary>
    /// One sheet: a header, search criteria and the data blocks in the order they are printed.
    /// </summary>
    public class WorkSheet : IWorkSheet
    {
        public WorkSheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public IWorkSheetHeader Header { get; set; } = new WorkSheetHeader();
        public List<ISearchParameter> SearchParameters { get; } = new List<ISearchParameter>();
        public int SearchParametersCellCount { get; set; }
        public List<IDataItem> DataItems { get; } = new List<IDataItem>();

        public IDataItem this[int dataItemIndex]
        {
            get { return DataItems[dataItemIndex]; }
            set { DataItems[dataItemIndex] = value; }
        }

        public int Count => DataItems.Count;
    }
}
