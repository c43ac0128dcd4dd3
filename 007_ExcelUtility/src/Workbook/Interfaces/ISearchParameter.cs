/*
 * One search condition: a key, a value of any runtime type, and its data kind.
 */
using ExcelUtility.Workbook.Enums;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface ISearchParameter
    {
        string Searchkey { get; set; }
        dynamic SearchValue { get; set; }
        DataItemColumnDataType Datatype { get; set; }
    }

}
