/*
 * Maps a special field's type, and for text boxes its DATATYPE validation entry, to a data type
 * name: "TEXT", "DECIMAL", "BOOLEAN" or null. An unrecognised field type throws.
 */
using System;
using GenUtil.Util;

namespace PermitGenUtil.Util
{
    public class SpecialFieldUtil
    {
        public static String GetDataTypeFromPermitRuleParamVo(PermitSpecialFieldDto item)
        {
            String fieldDataType = null;
            if (item.FieldType == ISpecialField.TEXTBOX)
            {
                // A text box with no DATATYPE entry stays "TEXT". With several entries, the last
                // recognised one decides.
                fieldDataType = "TEXT";
                // FieldValidations must not be null for text-box fields, or Split throws
                // NullReferenceException.
                foreach (String validation in item.FieldValidations.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    String[] nsplit = validation.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (nsplit[(int)IOneOhPermitRuleParams.SPLIT_NAME].ToUpper())
                    {
                        case ISpecialField.REQUIRED:
                            // These continue statements move to the next validation entry, so only
                            // DATATYPE entries affect the result.
                            continue;
                        case ISpecialField.ISMULTILINE:
                            continue;
                        case ISpecialField.MINVALUE:
                            continue;
                        case ISpecialField.MAXVALUE:
                            continue;
                        case ISpecialField.MAXLENGTH:
                            continue;
                        case ISpecialField.DATATYPE:
                            // The five numeric-style codes are handed to
                            // StringUtil.equalsIgnoreCaseOr, while the DATE, TEXT and EMAIL checks
                            // below use exact == comparison. Any other value leaves the current
                            // result unchanged.
                            if (StringUtil.equalsIgnoreCaseOr(nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE], ISpecialField.ALPHANUMERIC, ISpecialField.NUMERIC, ISpecialField.KILOGRAM, ISpecialField.METER, ISpecialField.MILLIMETER))
                            {
                                fieldDataType = "DECIMAL";
                            }
                            else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.DATE)
                            {
                                fieldDataType = "TEXT";
                            }
                            else if ((nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.TEXT) || (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.EMAIL))
                            {
                                fieldDataType = "TEXT";
                            }
                            break;
                    }
                }
            }
            else if (item.FieldType == ISpecialField.CHECKBOX)
            {
                fieldDataType = "BOOLEAN";
            }
            else if (item.FieldType == ISpecialField.DATE)
            {
                fieldDataType = "TEXT";
            }
            else if (item.FieldType == ISpecialField.GRIDVIEW)
            {
                // Grid and list-view fields return null, so callers must handle a null result.
                fieldDataType = null;
            }
            else if (item.FieldType == ISpecialField.LIST)
            {
                fieldDataType = "TEXT";
            }
            else if (item.FieldType == ISpecialField.LISTVIEW)
            {
                fieldDataType = null;
            }
            else
            {
                // Any field type not listed above, including a null FieldType, ends here.
                throw new Exception("Invalid Special Field Type");
            }
            return fieldDataType;
        }
    }
}
