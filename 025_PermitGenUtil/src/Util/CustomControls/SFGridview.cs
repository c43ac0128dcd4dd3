/*
 * A GridView that represents a repeating special field. It carries the same ViewState metadata and
 * ID-triggered registration as the other SF controls. FieldDictionary lists the per-row control
 * IDs, each shaped prefix_<SpecialFieldId>. The two collection methods walk every data row, find
 * each listed control, and turn its value into one DTO per field. A row is kept only if a text box
 * or drop-down in it holds a non-blank value. setValidation reads a '#'-separated validation
 * string and applies text-box mode, length and keypress filtering to a control.
 */
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    public class SFGridview : GridView, ISFBase
    {
        /// <summary>
        /// The flag and the dictionary below live only in this instance, so after a postback the
        /// dictionary must be assigned again before ID is touched.
        /// </summary>
        bool _isregisted;
        Dictionary<int, Control> _ControlDic;
        public int SFId
        {
            get
            {
                if (ViewState["SFId"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                return (int)ViewState["SFId"];
            }

            set
            {
                ViewState["SFId"] = value;
            }
        }

        public string SFType
        {
            // The literal "R" is this control's field type.
            get { return "R"; }
        }

        public string SFName
        {
            get
            {
                if (ViewState["SFName"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                return (string)ViewState["SFName"];
            }
            set
            {
                ViewState["SFName"] = value;
            }
        }

        public string DisplayName
        {
            get
            {
                if (ViewState["DisplayName"] == null)
                {
                    throw new Exception("Special field Id not set");
                }
                return (string)ViewState["DisplayName"];
            }
            set
            {
                ViewState["DisplayName"] = value;
            }
        }

        public string FieldValidations
        {
            get
            {
                if (ViewState["FieldValidations"] == null)
                {
                    throw new Exception("Special field Validation not set");
                }
                return (string)ViewState["FieldValidations"];
            }
            set
            {
                ViewState["FieldValidations"] = value;
            }
        }

        public bool IsRegisterd
        {
            get
            {
                return _isregisted;
            }
            set
            {
                _isregisted = value;
            }
        }

        public Dictionary<int, Control> ControlDictionary
        {
            get
            {
                if (_ControlDic == null)
                {
                    throw new Exception("ControlDictionary not Assigned.");
                }
                return _ControlDic;
            }
            set
            {
                _ControlDic = value;
            }
        }

        public Dictionary<string, String> FieldDictionary
        {
            get
            {
                if (ViewState["FieldDictionary"] == null)
                {
                    // The dictionary is created on first read and stored in ViewState, so it is
                    // never null and survives postbacks. Because it is a reference, adding keys to
                    // the returned object changes the stored one.
                    ViewState["FieldDictionary"] = new Dictionary<string, string>();
                }
                return (Dictionary<string, String>)ViewState["FieldDictionary"];
            }
        }
        public SFGridview()
            : base()
        {

        }

        public override string ID
        {
            get
            {
                Register();
                return base.ID;
            }
            set
            {
                // Any ID access registers the grid under its SFId, so SFId and ControlDictionary
                // must be set before ID is read or written.
                Register();
                base.ID = value;
            }
        }

        private void Register()
        {
            // When the SFId is already taken, the grid is not added and the flag stays false, so
            // each later ID access tries again.
            if ((!IsRegisterd) && (!ControlDictionary.ContainsKey(SFId)))
            {
                ControlDictionary.Add(SFId, this);
                IsRegisterd = true;
            }
        }

        /// <summary>
        /// Each row gives one DTO per FieldDictionary key, in the dictionary's enumeration order. A
        /// key with no matching control in a row leaves control null, and GetType then throws
        /// NullReferenceException.
        /// </summary>
        public List<McsPermitSpecialFieldValueDto> GetMcsPermitSpecialFieldValueDtoList()
        {
            List<McsPermitSpecialFieldValueDto> returnValue = new List<McsPermitSpecialFieldValueDto>();
            foreach (GridViewRow row in Rows)
            {

                if (row.RowType == DataControlRowType.DataRow)
                {
                    // Values are gathered per row first so that a row can be dropped whole. For
                    // example, a row where every text box and drop-down is blank adds nothing,
                    // even if its checkboxes are ticked.
                    List<McsPermitSpecialFieldValueDto> returnValue_Internal = new List<McsPermitSpecialFieldValueDto>();
                    bool isValuesset = false;
                    foreach (KeyValuePair<string, string> field in FieldDictionary)
                    {
                        McsPermitSpecialFieldValueDto returnRow = new McsPermitSpecialFieldValueDto();
                        Control control = row.FindControl(field.Key);
                        // Textbox tests are exact, but the CheckBox and DropDownList tests also
                        // match subclasses such as SFGVCheckbox and SFGVDropDownList. Any other
                        // control throws "Unknown Control Type" here.
                        if (typeof(SFTextBox) == control.GetType() || typeof(SFGVTextBox) == control.GetType())
                        {
                            // Text is trimmed, so a value of only spaces counts as blank and does
                            // not keep the row.
                            returnRow.FieldValue = ((TextBox)control).Text.Trim();
                            if (!StringUtil.isBlank(returnRow.FieldValue))
                            {
                                isValuesset = true;
                            }
                        }
                        else if (control is CheckBox)
                        {
                            // Checkbox values are always YorN.YES or YorN.NO, and they never mark
                            // the row as filled.
                            returnRow.FieldValue = ((CheckBox)control).Checked ? YorN.YES : YorN.NO;
                        }
                        else if (control is DropDownList)
                        {
                            returnRow.FieldValue = ((DropDownList)control).SelectedValue;
                            if (!StringUtil.isBlank(returnRow.FieldValue))
                            {
                                isValuesset = true;
                            }
                        }
                        else
                            throw new Exception("Unknown Control Type");
                        // RowId is one-based: the grid's first data row, RowIndex 0, becomes 1.
                        returnRow.RowId = row.RowIndex + 1;
                        // The id is the part after the first underscore. "ddl_17" gives 17. A key
                        // without an underscore throws IndexOutOfRangeException, and one such as
                        // "a_b_3" throws FormatException on "b".
                        returnRow.SpecialFieldId = int.Parse(field.Key.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                        returnValue_Internal.Add(returnRow);
                    }
                    if (isValuesset)
                    {
                        returnValue.AddRange(returnValue_Internal);
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Works like GetMcsPermitSpecialFieldValueDtoList but also copies the field type, name and
        /// validation string from each control. Its type tests are exact, so only SFGVTextBox,
        /// SFGVCheckbox and SFGVDropDownList are accepted, and any other control, even a subclass,
        /// throws "Unknown Control Type".
        /// </summary>
        public List<PermitSpecialFieldValueDtoVO> GetPermitSpecialFieldValueDtoVOList()
        {
            List<PermitSpecialFieldValueDtoVO> returnValue = new List<PermitSpecialFieldValueDtoVO>();
            foreach (GridViewRow row in Rows)
            {

                if (row.RowType == DataControlRowType.DataRow)
                {
                    List<PermitSpecialFieldValueDtoVO> returnValue_Internal = new List<PermitSpecialFieldValueDtoVO>();
                    bool isValuesset = false;
                    foreach (KeyValuePair<string, string> field in FieldDictionary)
                    {
                        PermitSpecialFieldValueDtoVO returnRow = new PermitSpecialFieldValueDtoVO();
                        Control control = row.FindControl(field.Key);
                        if (typeof(SFGVTextBox) == control.GetType())
                        {
                            SFGVTextBox control1 = (SFGVTextBox)control;
                            returnRow.FieldValue = control1.Text.Trim();
                            returnRow.SFType = ISpecialField.TEXTBOX;
                            // SFName and FieldValidations throw when the control never had them
                            // set, so the templates must assign both for every created control.
                            returnRow.SFName = control1.SFName;
                            returnRow.FieldValidations = control1.FieldValidations;
                            if (!StringUtil.isBlank(returnRow.FieldValue))
                            {
                                isValuesset = true;
                            }
                        }
                        else if (typeof(SFGVCheckbox) == control.GetType())
                        {
                            SFGVCheckbox control1 = (SFGVCheckbox)control;
                            // As in the other method, a ticked checkbox alone does not keep the
                            // row.
                            returnRow.FieldValue = control1.Checked ? YorN.YES : YorN.NO;
                            returnRow.SFType = ISpecialField.CHECKBOX;
                            returnRow.SFName = control1.SFName;
                            returnRow.FieldValidations = control1.FieldValidations;
                        }
                        else if (typeof(SFGVDropDownList) == control.GetType())
                        {
                            SFGVDropDownList control1 = (SFGVDropDownList)control;
                            returnRow.FieldValue = control1.SelectedValue;
                            returnRow.SFType = "D";
                            returnRow.SFName = control1.SFName;
                            returnRow.FieldValidations = control1.FieldValidations;
                            if (!StringUtil.isBlank(returnRow.FieldValue))
                            {
                                isValuesset = true;
                            }
                        }
                        else
                            throw new Exception("Unknown Control Type");
                        // RowId is one-based and SpecialFieldId is parsed from the control ID, as
                        // in the method above.
                        returnRow.RowId = row.RowIndex + 1;
                        returnRow.SpecialFieldId = int.Parse(field.Key.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                        returnValue_Internal.Add(returnRow);
                    }
                    if (isValuesset)
                    {
                        // Rows with no non-blank text or drop-down value add no DTOs, so the
                        // result can be empty even when the grid has rows.
                        returnValue.AddRange(returnValue_Internal);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The validation string is split on '#' into entries and each entry on '=' into a name and
        /// a value. The name is upper-cased before matching, but the value is compared exactly.
        /// When the string is blank the control is left untouched. The settings are applied only
        /// when the field type is TEXTBOX, and then the control is cast to TextBox, which throws
        /// for any other control.
        /// </summary>
        static void setValidation(PermitSpecialFieldDto permitSpecialFieldDtoobj, WebControl control)
        {
            if (!StringUtil.isBlank(permitSpecialFieldDtoobj.FieldValidations))
            {
                string DataType = "";
                string MaxLength = "";
                string multiLine = "";
                foreach (String validation in permitSpecialFieldDtoobj.FieldValidations.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    String[] nsplit = validation.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (nsplit[(int)IOneOhPermitRuleParams.SPLIT_NAME].ToUpper())
                    {
                        case ISpecialField.REQUIRED:
                            // REQUIRED entries are matched here but change nothing in this method.
                            break;
                        case ISpecialField.DATATYPE:
                            // DataType is recorded only for text-box fields, and a later DATATYPE
                            // entry overwrites an earlier one. A value matching none of the listed
                            // codes keeps the earlier result.
                            if (permitSpecialFieldDtoobj.FieldType == ISpecialField.TEXTBOX)
                            {
                                if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.ALPHANUMERIC /*"A"*/)
                                {
                                    DataType = ISpecialField.ALPHANUMERIC;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.DATE /*"D"*/)
                                {
                                    DataType = ISpecialField.DATE;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.KILOGRAM /*"KG"*/)
                                {
                                    DataType = ISpecialField.KILOGRAM;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.METER /*"MTR"*/)
                                {
                                    DataType = ISpecialField.METER;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.MILLIMETER /*"MM"*/)
                                {
                                    DataType = ISpecialField.MILLIMETER;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.NUMERIC /*"N"*/)
                                {
                                    DataType = ISpecialField.NUMERIC;
                                }
                                else if (nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE] == ISpecialField.TEXT /*"T"*/)
                                {
                                    DataType = ISpecialField.TEXT;
                                }
                            }
                            break;
                        case ISpecialField.ISMULTILINE:
                            // Multi-line mode is applied later only when this value equals
                            // YorN.YES.
                            multiLine = nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE];
                            break;
                        case ISpecialField.MINVALUE:
                            string minValue = nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE];
                            break;
                        case ISpecialField.MAXVALUE:
                            string maxValue = nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE];
                            break;
                        case ISpecialField.MAXLENGTH:
                            // The length is kept as text and parsed later; a non-numeric value
                            // makes int.Parse throw FormatException.
                            MaxLength = nsplit[(int)IOneOhPermitRuleParams.SPLIT_VALUE];
                            break;
                    }
                }
                if (permitSpecialFieldDtoobj.FieldType == ISpecialField.TEXTBOX)
                {
                    TextBox txt = (TextBox)control;
                    if (multiLine == YorN.YES)
                    {
                        txt.TextMode = TextBoxMode.MultiLine;
                    }
                    if (!StringUtil.isBlank(MaxLength))
                        txt.MaxLength = int.Parse(MaxLength);
                    if ((DataType == ISpecialField.ALPHANUMERIC) || (DataType == ISpecialField.NUMERIC))
                    {
                        AjaxControlToolkit.FilteredTextBoxExtender NumberValidation_Ext = new AjaxControlToolkit.FilteredTextBoxExtender();
                        NumberValidation_Ext.ID = "FilterExt_" + txt.ID;
                        NumberValidation_Ext.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.Numbers;
                        NumberValidation_Ext.ValidChars = ".";
                        NumberValidation_Ext.TargetControlID = txt.ID;
                    }
                    if ((DataType == ISpecialField.ALPHANUMERIC) || (DataType == ISpecialField.METER) || (DataType == ISpecialField.KILOGRAM) || (DataType == ISpecialField.MILLIMETER))
                    {
                        // ALPHANUMERIC and the unit types pass YorN.YES to the client-side
                        // checkingSFDecimalValues handler, and NUMERIC passes YorN.NO. DataType
                        // holds one value, so only one of these two handlers is added.
                        txt.Attributes.Add("onkeypress", "javascript:return checkingSFDecimalValues(this,'" + YorN.YES + "');");
                    }
                    if (DataType == ISpecialField.NUMERIC)
                    {
                        txt.Attributes.Add("onkeypress", "javascript:return checkingSFDecimalValues(this,'" + YorN.NO + "');");
                    }
                }
            }
        }
    }
}
