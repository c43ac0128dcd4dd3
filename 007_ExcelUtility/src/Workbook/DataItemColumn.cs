using ExcelUtility.Workbook.Enums;
using ExcelUtility.Workbook.Interfaces;
using System;

namespace ExcelUtility.Workbook
{
    /// <summary>
    /// A column's key, texts, footer aggregate and the data types of header, body and footer.
    /// </summary>
    public class DataItemColumn : IDataItemColumn
    {
        public DataItemColumn(string columnKey, string headerText, string footerText = null)
        {
            ColumnKey = columnKey;
            HeaderText = headerText;
            FooterText = footerText;
        }

        public string ColumnKey { get; set; }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public DataItemFooterFormula FooterFormula { get; set; } = DataItemFooterFormula.None;
        public DataItemColumnDataType HeaderDatatype { get; set; } = DataItemColumnDataType.Default;
        public DataItemColumnDataType Datatype { get; set; } = DataItemColumnDataType.Default;
        public DataItemColumnDataType FooterDatatype { get; set; } = DataItemColumnDataType.Default;

        public IDataItemColumn InitPropertiesBySampleValue(dynamic columnSampleValue)
        {
            return InitPropertiesByType(((object)columnSampleValue)?.GetType());
        }

        /// <summary>
        /// Sets the body data type from the column's .NET type.
        /// </summary>
        public virtual IDataItemColumn InitPropertiesByType(Type dateType)
        {
            Datatype = GetDataTye(dateType);
            return this;
        }

        /// <summary>
        /// Data type for a .NET type: decimal is an amount, whole numbers are numbers, float and
        /// double are rates, DateTime is a date; anything else, or no type, is Default.
        /// </summary>
        public static DataItemColumnDataType GetDataTye(Type type)
        {
            if (type == null)
            {
                return DataItemColumnDataType.Default;
            }
            switch (Type.GetTypeCode(Nullable.GetUnderlyingType(type) ?? type))
            {
                case TypeCode.Decimal:
                    return DataItemColumnDataType.Amount;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return DataItemColumnDataType.Number;
                case TypeCode.Single:
                case TypeCode.Double:
                    return DataItemColumnDataType.Rate;
                case TypeCode.DateTime:
                    return DataItemColumnDataType.Date;
                default:
                    return DataItemColumnDataType.Default;
            }
        }
    }
}
