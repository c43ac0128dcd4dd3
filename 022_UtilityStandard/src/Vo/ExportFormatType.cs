/*
 * Export formats numbered from NoFormat = 0. The rest take consecutive values, so Excel is 4,
 * PortableDocFormat 5 and ExcelWorkbook 15.
 */
namespace Utility.Standard.Vo
{
    public enum ExportFormatType
    {
        NoFormat = 0,
        CrystalReport,
        RichText,
        WordForWindows,
        Excel,
        PortableDocFormat,
        HTML32,
        HTML40,
        ExcelRecord,
        Text,
        CharacterSeparatedValues,
        TabSeperatedText,
        EditableRTF,
        Xml,
        RPTR,
        ExcelWorkbook
    }
}
