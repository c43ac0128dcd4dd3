using ExcelUtility.Workbook.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace ExcelUtility.Workbook
{
    /// <summary>
    /// One data row with a fixed number of cells, in the column order of its data item.
    /// </summary>
    public class DataItemRow : IDataItemRow, IEnumerable<object>
    {
        private readonly object[] values;

        public DataItemRow(int count)
        {
            values = new object[count];
        }

        public dynamic this[int columnIndex]
        {
            get { return values[columnIndex]; }
            set { values[columnIndex] = value; }
        }

        public int Count => values.Length;

        public IEnumerator<object> GetEnumerator() => ((IEnumerable<object>)values).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
    }
}
