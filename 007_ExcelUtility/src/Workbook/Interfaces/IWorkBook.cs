/*
 * Workbook contract with a subject and sheets reached by index or name; only the index indexer can
 * set.
 */
namespace ExcelUtility.Workbook.Interfaces
{
    public interface IWorkBook
    {
        string Subject { get; set; }
        IWorkSheet this[int workSheetIndex] { get; set; }
        IWorkSheet this[string workSheetName] { get; }
        /// <summary>
        /// One overload takes a name and returns a sheet; the other accepts an existing sheet.
        /// </summary>
        IWorkSheet AddWorkSheet(string name);
        void AddWorkSheet(IWorkSheet workSheet);
    }

}
