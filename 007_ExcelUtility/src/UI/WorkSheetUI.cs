using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook;

namespace ExcelUtility.UI
{
    /// <summary>
    /// Worksheet whose data items carry layout and styling.
    /// </summary>
    public class WorkSheetUI : WorkSheet, IWorkSheetUI
    {
        public WorkSheetUI(string name) : base(name)
        {
        }

        public new DataItemUI this[int dataItemIndex]
        {
            get { return (DataItemUI)DataItems[dataItemIndex]; }
            set { DataItems[dataItemIndex] = value; }
        }
    }
}
