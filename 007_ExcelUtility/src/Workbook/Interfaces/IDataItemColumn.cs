/*
 * Describes one column by key, header and footer text and footer aggregate, with separate data
 * kinds for header, body and footer.
 */
using ExcelUtility.Workbook.Enums;
using System;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface IDataItemColumn
    {
        string ColumnKey { get; set; }
        string HeaderText { get; set; }
        string FooterText { get; set; }
        DataItemFooterFormula FooterFormula { get; set; }
        DataItemColumnDataType HeaderDatatype { get; set; }
        DataItemColumnDataType Datatype { get; set; }
        DataItemColumnDataType FooterDatatype { get; set; }

        /// <summary>
        /// Takes a dynamic sample value, so a value of any runtime type can be passed.
        /// </summary>
        IDataItemColumn InitPropertiesBySampleValue(dynamic columnSampleValue);

        /// <summary>
        /// Type-based counterpart to the sample-value initialiser; both return an IDataItemColumn.
        /// </summary>
        IDataItemColumn InitPropertiesByType(Type dateType);
    }

}
