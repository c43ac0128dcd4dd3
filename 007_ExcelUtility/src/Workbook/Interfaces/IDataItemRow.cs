namespace ExcelUtility.Workbook.Interfaces
{
    /// <summary>
    /// Row に入る要素本体
    /// </summary>
    public interface IDataItemRow
    {
        /// <summary>
        /// ColumnIndex単位での取得
        /// </summary>
        dynamic this[int columnIndex] { get; set; }
        /// <summary>
        /// 列数
        /// </summary>
        int Count { get; }
    }
}
