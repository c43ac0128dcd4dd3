namespace ExcelUtility.UI.Interfaces
{
    /// <summary>
    /// UI properties for data items.
    /// </summary>
    public interface IDataItemUI 
    {

        /// <summary>
        /// Top margin, space between header  and first row of the data table.
        /// </summary>
        int TopMargin { get; set; }
        /// <summary>
        /// Automatically size columns width matching to longest string in the data table.
        /// </summary>
        bool AutoSizeColumn { get; set; }
    }

}
