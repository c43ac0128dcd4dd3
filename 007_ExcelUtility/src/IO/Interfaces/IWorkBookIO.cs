using ExcelUtility.Workbook.Interfaces;

namespace ExcelUtility.IO.Interfaces
{
    /// <summary>
    /// Workbook IO interface to implement by workbook read/write 
    /// </summary>
    internal interface IWorkBookIO
    {
        /// <summary>
        /// Save workbook to the file 
        /// </summary>
        /// <param name="fileNameWithPath"></param>
        void SaveFile(string fileNameWithPath);

    }
}
