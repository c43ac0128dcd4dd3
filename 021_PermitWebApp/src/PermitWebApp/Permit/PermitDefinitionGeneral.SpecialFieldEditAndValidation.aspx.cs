/*
 * Backs the special-field editor of the permit definition page. It reads a special-field grid row
 * back into a SpecialFieldDtoVO, loads that object into the edit controls, and stores the
 * validation settings as a '#KEY=VALUE' string. It also checks add, update, inactivate and delete
 * requests. Selecting a row fills the form through GetSpecialFieldDtoVO, setEditValue and the
 * dropdown change handlers, and ClearSpecialField puts the form back into add mode. The validate
 * methods add their findings to a caller-supplied AppErrors, and SetValidateMessage turns any
 * collected errors or messages into a failure of the page's CustomValidator.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Rebuilds one special field from a grid row by looking up each template control by id.
        /// FindControl returns null for a missing id, so every control named here must exist in the
        /// row template, or the property access that follows throws NullReferenceException.
        /// </summary>
        private SpecialFieldDtoVO GetSpecialFieldDtoVO(GridViewRow row)
        {
            SpecialFieldDtoVO specialField = new SpecialFieldDtoVO();

            LinkButton lnkSPFileName = (LinkButton)row.FindControl("lnkSPFieldName");
            specialField.FieldName = lnkSPFileName.Text.Trim();

            HiddenField hdfFieldNameFr = (HiddenField)row.FindControl("hdfFieldNameFr");
            specialField.FieldNameF = hdfFieldNameFr.Value.Trim();

            HiddenField hdfScreenid = (HiddenField)row.FindControl("hdfScreenid");
            Label lblScreenName = (Label)row.FindControl("lblScreenName");
            specialField.ScreenIdString = hdfScreenid.Value;
            specialField.ScreenName = lblScreenName.Text;

            HiddenField hdfSectionid = (HiddenField)row.FindControl("hdfSectionid");
            Label lblSectionName = (Label)row.FindControl("lblSectionName");
            specialField.UserControlIdString = hdfSectionid.Value;
            specialField.UserControlName = lblSectionName.Text;

            // The English description, validations and options are read from labels, while the
            // French name and description sit in hidden fields.
            Label lblfieldDescp = (Label)row.FindControl("txtSPFieldDesc");
            HiddenField hdfFieldDescp = (HiddenField)row.FindControl("hdfFieldDescFr");
            specialField.FieldDesc = lblfieldDescp.Text.Trim();
            specialField.FieldDescF = hdfFieldDescp.Value.Trim();

            HiddenField hdfFieldtype = (HiddenField)row.FindControl("hdfFieldtype");
            Label lblFieldType = (Label)row.FindControl("lblFieldTypeName");
            specialField.FieldType = hdfFieldtype.Value;
            specialField.FieldTypeName = lblFieldType.Text;

            Label lblFieldTableName = (Label)row.FindControl("lblFieldTableName");
            specialField.TableName = lblFieldTableName.Text;

            Label lblFieldValidations = (Label)row.FindControl("txtSPFieldValidations");
            specialField.FieldValidations = lblFieldValidations.Text.Trim();

            Label lblFieldOptions = (Label)row.FindControl("txtSPFieldOptions");
            specialField.FieldOptions = lblFieldOptions.Text.Trim();

            HiddenField hdfDefaultValue = (HiddenField)row.FindControl("hdfDefaultValue");
            specialField.DefaultValue = hdfDefaultValue.Value;

            HiddenField hdfFieldStatInd = (HiddenField)row.FindControl("hdfStatusInd");
            specialField.FieldStatInd = hdfFieldStatInd.Value;
            string statusText = StatusList[specialField.FieldStatInd];

            CheckBox chkFieldDel = (CheckBox)row.FindControl("SPFieldDelChk");
            specialField.DeleteChk = chkFieldDel.Checked;

            HiddenField hdfrowID = (HiddenField)row.FindControl("hdfrow");
            // Row and column positions go through int.Parse, so a blank or non-numeric hidden
            // value throws FormatException instead of yielding a default.
            specialField.RowID = int.Parse(hdfrowID.Value.Trim());

            HiddenField hdfcolumnID = (HiddenField)row.FindControl("hdfColumn");
            specialField.ColumnID = int.Parse(hdfcolumnID.Value.Trim());

            HiddenField hdfIsStoredInDB = (HiddenField)row.FindControl("hdfIsStoredInDB");
            // Convert.ToBoolean accepts only true/false text in any case; a value such as Y or an
            // empty string throws FormatException.
            specialField.IsStoredInDB = Convert.ToBoolean(hdfIsStoredInDB.Value);
            return specialField;
        }

        /// <summary>
        /// Refills the section list for the chosen screen. It is also called directly with null
        /// arguments while a grid row is loaded into the form.
        /// </summary>
        protected void ddlScreen_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillSections();
        }

        private void FillScreens()
        {
            // Screens come from the OOSCR code table with the BILSCR screen removed.
            // validateSpecialFieldAddUpdate treats index 0 of this list as no selection.
            List<CodeTableDto> screens = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OOSCR");
            screens = screens.Where(a => a.TableCode != ODOWConstants.PermitScreens.BILSCR).ToList();
            AppUtil.fillDropdownlistWithoutCode(this.ddlScreen, screens, true, true);
        }

        private void FillSections()
        {
            // The selected screen's value is itself passed as the code table name that lists that
            // screen's sections.
            List<CodeTableDto> dataTable = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(ddlScreen.SelectedValue);
            AppUtil.fillDropdownlistWithoutCode(this.ddlSection, dataTable, true, true);
        }

        /// <summary>
        /// Copies the selected grid row into the edit controls and switches the form to update
        /// mode. Order matters here: the screen is set and its handler refills the sections before
        /// the section value is assigned. Assigning a value that is not among a dropdown's items
        /// fails in ASP.NET, so the section list must already hold the row's section.
        /// </summary>
        protected void SpecialFieldsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow row = SpecialFieldsGrid.SelectedRow;
            hdfUSFW.Value = string.Empty;
            SpecialFieldDtoVO spfield = GetSpecialFieldDtoVO(row);
            this.txtFieldName.Text = spfield.FieldName;
            this.txtFieldNameFr.Text = spfield.FieldNameF;
            this.ddlScreen.SelectedValue = spfield.ScreenIdString;
            this.ddlScreen_SelectedIndexChanged(null, null);
            this.ddlSection.SelectedValue = spfield.UserControlIdString;
            this.ddlSection_SelectedIndexChanged(null, null);
            this.txtFieldDescription.Text = spfield.FieldDesc;
            this.txtFieldDescriptionFr.Text = spfield.FieldDescF;
            this.ddlFieldType.SelectedValue = spfield.FieldType;
            this.ddlFieldType_SelectedIndexChanged(null, null);
            // The table is only assigned when the row has one, so rows without a table leave
            // ddlFieldTable as the field-type handler left it.
            if (!StringUtil.isBlank(spfield.TableName))
            {
                this.ddlFieldTable.SelectedValue = spfield.TableName;
                this.ddlFieldTable_SelectedIndexChanged(null, null);
            }
            this.setEditValue(spfield.FieldValidations);
            this.txtDropDownValues.Text = spfield.FieldOptions;
            this.ddlFieldStatus.SelectedValue = spfield.FieldStatInd;
            this.ddlFieldRow.SelectedValue = spfield.RowID.ToString();
            this.ddlColumn.SelectedValue = spfield.ColumnID.ToString();
            this.txtDefaultValue.Text = spfield.DefaultValue;
            // The stored-in-DB flag is kept as Constants.YES or NO in a hidden field for later
            // postbacks. When it is true, the name and type controls are locked so an existing
            // stored field keeps its name and data type.
            hdfIsStoredInDBEdit.Value = spfield.IsStoredInDB ? Constants.YES : Constants.NO;
            if (spfield.IsStoredInDB == true)
            {
                AllowUserToChangeDatatype(false);
            }
            else
            {
                AllowUserToChangeDatatype(true);
            }
            // Update mode: Add is disabled and Update enabled; ClearSpecialField does the reverse.
            this.btnAddField.Enabled = false;
            this.btnUpdateField.Enabled = true;
        }

        /// <summary>
        /// this method used to allow user to change datatype and fieldname regarding existing field
        /// </summary>
        /// <param name="isAllowed"> if called with parameter false,user will not be able to change field name and data type ,it will be readonly
        ///                            if called with parameter true,user will be able to change field name and data type ,it will be editable</param>
        private void AllowUserToChangeDatatype(bool isAllowed)
        {
            txtFieldName.ReadOnly = !isAllowed;
            ddlFieldType.Enabled = isAllowed;
            ddlFieldDataType.Enabled = isAllowed;
        }

        /// <summary>
        /// Encodes the validation controls into item.FieldValidations in a fixed key order:
        /// REQUIRED, DATATYPE, ISMULTILINE, MINVALUE, MAXVALUE, MAXLENGTH. Checkboxes count only
        /// when enabled, and text boxes only when editable and not blank. Example: Required
        /// checked, data type D, multiline disabled and max length 50 give
        /// "#REQUIRED=Y#DATATYPE=D#MAXLENGTH=50". If nothing applies, the result is an empty
        /// string. Values are written as typed, and setEditValue splits on '#' and '=', so values
        /// must not contain those characters to read back correctly.
        /// </summary>
        private void SetValidation(SpecialFieldDtoVO item)
        {
            string spFieldValString = string.Empty;
            if (chkRequired.Enabled == true)
            {
                if (chkRequired.Checked == true)
                {
                    // An enabled Required box always produces an entry, Y or N, even when it is
                    // unchecked.
                    spFieldValString += "#REQUIRED=Y";
                }
                else
                {
                    spFieldValString += "#REQUIRED=N";
                }
            }
            if (ddlFieldDataType.Enabled == true && !StringUtil.isBlank(ddlFieldDataType.SelectedValue))
            {
                spFieldValString += "#DATATYPE=" + ddlFieldDataType.SelectedValue.Trim();
            }
            if (chkIsMultiline.Enabled == true)
            {
                if (chkIsMultiline.Checked == true) spFieldValString += "#ISMULTILINE=Y";
                else spFieldValString += "#ISMULTILINE=N";
            }
            if (txtMinValue.ReadOnly == false && !StringUtil.isBlank(txtMinValue.Text.Trim()))
            {
                spFieldValString += "#MINVALUE=" + txtMinValue.Text.Trim();
            }
            if (txtMaxValue.ReadOnly == false && !StringUtil.isBlank(txtMaxValue.Text.Trim()))
            {
                spFieldValString += "#MAXVALUE=" + txtMaxValue.Text.Trim();
            }
            if (txtMaxLength.ReadOnly == false && !StringUtil.isBlank(txtMaxLength.Text.Trim()))
            {
                spFieldValString += "#MAXLENGTH=" + txtMaxLength.Text.Trim();
            }
            item.FieldValidations = spFieldValString.Trim();
        }

        /// <summary>
        /// method to set validation values in UI on edit
        /// </summary>
        protected void setEditValue(string FieldValidationString)
        {
            // Decodes the string written by SetValidation. It splits on '#' dropping empty parts,
            // then splits each part on '='. Example: "#REQUIRED=Y#MAXLENGTH=50" checks Required
            // and sets max length to "50". Keys are upper-cased before matching, so the match
            // ignores case, and unknown keys are ignored. A part with no value, such as
            // "MAXLENGTH=", splits to one element, so reading ArrFieldVal[1] throws
            // IndexOutOfRangeException. Controls whose keys are absent keep their current values;
            // ClearSpecialField is what resets them.
            if (!StringUtil.isBlank(FieldValidationString))
            {
                string[] arr = FieldValidationString.Split(new Char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    string[] ArrFieldVal = arr[i].Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (ArrFieldVal[0].ToUpper())
                    {
                        case "REQUIRED":
                            // Only an exact "Y" checks the box; any other value unchecks it.
                            this.chkRequired.Checked = ArrFieldVal[1] == "Y" ? true : false;
                            break;

                        case "DATATYPE":
                            this.ddlFieldDataType.SelectedValue = ArrFieldVal[1];
                            // The data-type handler runs in the middle of the loop, so it sees
                            // only the keys already applied. SetValidation writes REQUIRED before
                            // DATATYPE and the remaining keys after it.
                            this.ddlFieldDataType_SelectedIndexChanged(null, null);
                            break;

                        case "ISMULTILINE":
                            this.chkIsMultiline.Checked = ArrFieldVal[1] == "Y" ? true : false;
                            break;

                        case "MINVALUE":
                            this.txtMinValue.Text = ArrFieldVal[1];
                            break;

                        case "MAXVALUE":
                            this.txtMaxValue.Text = ArrFieldVal[1];
                            break;

                        case "MAXLENGTH":
                            this.txtMaxLength.Text = ArrFieldVal[1];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the form to add mode. It empties the text fields and resets the dropdowns and
        /// checkboxes, deselects the grid row and unlocks the name and type controls. The type and
        /// table handlers are re-run after their dropdowns go back to index 0, so dependent
        /// controls match the blank selection. The screen and section dropdowns are not reset here.
        /// </summary>
        private void ClearSpecialField()
        {
            this.txtFieldName.Text = string.Empty;
            this.txtFieldNameFr.Text = string.Empty;
            hdfUSFW.Value = string.Empty;
            hdfDSFW.Value = string.Empty;
            this.txtFieldDescription.Text = string.Empty;
            this.txtFieldDescriptionFr.Text = string.Empty;
            ddlFieldType.SelectedIndex = 0;
            ddlFieldType_SelectedIndexChanged(null, null);
            ddlFieldTable.SelectedIndex = 0;
            ddlFieldTable_SelectedIndexChanged(null, null);
            this.txtDropDownValues.Text = string.Empty;
            this.ddlFieldStatus.SelectedIndex = 0;
            this.chkRequired.Checked = false;
            this.chkIsMultiline.Checked = false;
            this.txtMinValue.Text = string.Empty;
            this.txtMaxValue.Text = string.Empty;
            this.txtMaxLength.Text = string.Empty;
            this.txtDefaultValue.Text = string.Empty;
            this.chkDefaultValue.Checked = false;
            this.ddlFieldRow.SelectedIndex = 0;
            this.ddlColumn.SelectedIndex = 0;
            this.btnUpdateField.Enabled = false;
            this.btnAddField.Enabled = true;
            this.SpecialFieldsGrid.SelectedIndex = -1;
            this.hdfIsStoredInDBEdit.Value = Constants.NO;
            AllowUserToChangeDatatype(true);
        }

        /// <summary>
        /// Collects every problem found in the form for an add or update into appErrors without
        /// stopping at the first one. Required screen, section and both names are checked first,
        /// then the table rule for field types G and R. Next comes either a duplicate-name error or
        /// a position clash, then date formats for type D, and last the max-length range.
        /// </summary>
        private void validateSpecialFieldAddUpdate(AppErrors appErrors, bool isUpdate)
        {
            if (ddlScreen.SelectedIndex == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", OdowUtil.getResource(OdowUtil.ResourceKeys.Screen)));
            }
            if (ddlSection.SelectedIndex == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", OdowUtil.getResource(OdowUtil.ResourceKeys.Section)));
            }
            if (txtFieldName.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", OdowUtil.getResource(OdowUtil.ResourceKeys.FieldName)));
            }
            if (txtFieldNameFr.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", OdowUtil.getResource(OdowUtil.ResourceKeys.FieldNameFr)));
            }
            // For types G and R, the chosen table must not be one whose display text starts with
            // "R". Substring(0, 1) throws if the trimmed item text is empty.
            if (ddlFieldType.SelectedValue == "G" || ddlFieldType.SelectedValue == "R")
            {
                if (ddlFieldTable.SelectedItem.Text.Trim().Substring(0, 1) == "R")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4048", new string[] { }));
                }
            }
            // The rows to compare against come from GetRowsFromSpecialFieldGrid(isUpdate). Names
            // are compared trimmed and upper-cased, so "Tax" and " TAX " clash, and only the first
            // match is named in the message.
            List<SpecialFieldDtoVO> spFields = GetRowsFromSpecialFieldGrid(isUpdate);
            IEnumerable<SpecialFieldDtoVO> SelectedspField = spFields.Where(a => a.FieldName.Trim().ToUpper() == this.txtFieldName.Text.Trim().ToUpper());
            if (SelectedspField.Count() > 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4204", SelectedspField.First().FieldName));
            }
            else if (ddlFieldTable.SelectedValue.Trim() != string.Empty)
            {
                if (ddlFieldTable.SelectedItem.Text.Trim()[0] != 'R')
                {
                    List<SpecialFieldDtoVO> selectedValue = spFields.Where(a => a.TableName == ddlFieldTable.SelectedValue
                                && a.ScreenIdString == this.ddlScreen.SelectedValue
                                && a.UserControlIdString == this.ddlSection.SelectedValue).ToList();
                    ValidatePositionExist(selectedValue, appErrors);
                }
            }
            else
            {
                List<SpecialFieldDtoVO> selectedValue = spFields.Where(a => a.TableName.Trim() == string.Empty
                                && a.ScreenIdString == this.ddlScreen.SelectedValue
                                && a.UserControlIdString == this.ddlSection.SelectedValue).ToList();
                ValidatePositionExist(selectedValue, appErrors);
            }
            // For data type D, min and max must pass StringUtil.isDateInFormat; leaving either
            // blank is allowed.
            if (ddlFieldDataType.SelectedValue.Equals("D"))
            {
                if (this.txtMinValue.Text.Trim().Length > 0 && !StringUtil.isDateInFormat(txtMinValue.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4096", Resources.Text.lblFieldMinLength));
                }
                if (this.txtMaxValue.Text.Trim().Length > 0 && !StringUtil.isDateInFormat(txtMaxValue.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4096", Resources.Text.lblFieldMaxLength));
                }
            }
            // Max length must lie between 1 and 300 inclusive: 0 and 301 fail, 300 passes.
            // Convert.ToDecimal throws FormatException on non-numeric text instead of adding an
            // error. The return ends the method, but this is already the last check.
            if (txtMaxLength.Enabled == true && txtMaxLength.ReadOnly == false)
            {
                if (txtMaxLength.Text.Trim() != string.Empty)
                {
                    decimal Len = Convert.ToDecimal(txtMaxLength.Text.Trim());
                    if (Len < 1 || Len > 300)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4308", Resources.Text.lblFieldLength, "1", "300"));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reports only the first existing field that sits in the chosen row and shares a column
        /// with the chosen column, then stops. Overlap is tested digit by digit on the decimal
        /// text. A chosen column "12" clashes with an existing ColumnID 2, because '2' appears in
        /// both, while "3" does not clash with 12. The chosen row must parse as an int. GEN4047 is
        /// used for fields without a table and GEN4042 for fields with one.
        /// </summary>
        private void ValidatePositionExist(List<SpecialFieldDtoVO> fields, AppErrors appErrors)
        {
            foreach (var item in fields)
            {
                if (int.Parse(this.ddlFieldRow.SelectedValue).Equals(item.RowID))
                {
                    foreach (char columnid in ddlColumn.SelectedValue.ToCharArray())
                    {
                        if (item.ColumnID.ToString().ToCharArray().Contains(columnid))
                        {
                            if (item.TableName.Trim() == string.Empty)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4047", item.FieldName, item.RowID.ToString(),
                                    item.ColumnID.ToString(), item.TableName));
                            }
                            else
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4042", item.FieldName, item.RowID.ToString(),
                                    item.ColumnID.ToString()));
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rows not marked for deletion. A checked R or G field that a kept row still
        /// names as its TableName is added back to that list and reported with GEN4043. Example: if
        /// "Vehicles" of type G is checked and a kept field has TableName "Vehicles", then
        /// "Vehicles" stays in the list and an error is raised. With nothing checked, GEN4317 is
        /// added, yet the full list is still returned.
        /// </summary>
        private List<SpecialFieldDtoVO> validateSpecialFieldDelete(AppErrors appErrors)
        {
            List<SpecialFieldDtoVO> gridData = GetRowsFromSpecialFieldGrid(false);
            int iCount = gridData.Where(a => a.DeleteChk == true).Count();
            if (iCount == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", Resources.Text.lblPermitSpecialField));
            }
            List<SpecialFieldDtoVO> listSpField = gridData.Where(a => a.DeleteChk == false).ToList();
            foreach (SpecialFieldDtoVO item in gridData.Where(a => a.DeleteChk == true && (a.FieldType == "R" || a.FieldType == "G")))
            {
                // The TableName to FieldName match is exact and case-sensitive, without trimming.
                if (listSpField.Where(a => a.TableName == item.FieldName).Count() > 0)
                {
                    listSpField.Add(item);
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4043", item.FieldName));
                }
            }
            return listSpField;
        }

        /// <summary>
        /// to validate special field used in duration
        /// </summary>
        private void validateSpecialFielDeleteWarning(AppErrors appErrors, bool IsCheckedForInactive)
        {
            // Runs in one of two modes. With IsCheckedForInactive, it checks the field being
            // edited, but only when its status is set to inactivate. Otherwise, it checks every
            // row marked for deletion. Both modes pass the field names, base jurisdiction and
            // permit code to the service's validateSpecialFieldDelete. If the inactivate mode does
            // not apply, listSpField stays empty and the duration check below finds nothing.
            List<SpecialFieldDtoVO> listSpField = new List<SpecialFieldDtoVO>();
            if (IsCheckedForInactive)
            {
                if (ddlFieldStatus.SelectedValue == ODOWConstants.Status.INACTIVATE)
                {
                    string[] afterUpdateFieldList = { txtFieldName.Text };
                    PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().validateSpecialFieldDelete(appErrors, afterUpdateFieldList, ODOWSettings.BaseJuris,
                    txtPermitCode.Text.Trim(), IsCheckedForInactive);
                    // This depends on a grid row being selected. SelectedRow is null otherwise,
                    // and GetSpecialFieldDtoVO would throw on it. The name sent to the service
                    // above is untrimmed, whereas the delete branch trims each name.
                    GridViewRow row = SpecialFieldsGrid.SelectedRow;
                    SpecialFieldDtoVO spfield = GetSpecialFieldDtoVO(row);
                    listSpField.Add(spfield);
                }
            }
            else
            {
                //delete check
                listSpField = GetRowsFromSpecialFieldGrid(false).Where(a => a.DeleteChk == true).ToList();
                // Names are copied trimmed into an array sized to the checked rows; with none
                // checked, the service receives an empty array.
                string[] afterDeleteFieldList = new string[listSpField.Count];
                for (int i = 0; i < listSpField.Count; i++)
                {
                    afterDeleteFieldList[i] = listSpField[i].FieldName.Trim();
                }
                PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().validateSpecialFieldDelete(appErrors, afterDeleteFieldList, ODOWSettings.BaseJuris,
                txtPermitCode.Text.Trim(), IsCheckedForInactive);
            }
            //duration special field delete
            if (ddlDuration.SelectedValue == "A")
            {
                // When duration is "A", hdfDurationEditLogicParam holds the special-field names
                // used by the duration logic, joined with ODOWConstants.Seperator. Each name is
                // compared trimmed and with exact case.
                char[] del = { ODOWConstants.Seperator };
                string[] usedSpFieldList = hdfDurationEditLogicParam.Value.Split(del, StringSplitOptions.RemoveEmptyEntries);
                foreach (SpecialFieldDtoVO item in listSpField)
                {
                    if (usedSpFieldList.Where(a => a.Trim() == item.FieldName.Trim()).Count() > 0)
                    {
                        // Only the first field found in use is reported: GEN4326 when
                        // inactivating, GEN4044 when deleting.
                        if (IsCheckedForInactive)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4326", item.FieldName, Resources.Text.lblDuration));
                            return;
                        }
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4044", item.FieldName, Resources.Text.lblDuration));
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Returns false and fails the CustomValidator with the combined text when appErrors holds
        /// any errors or any messages. Otherwise it returns true and leaves the validator
        /// untouched.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool IsValid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                IsValid = false;
                this.CustomValidator.IsValid = false;
                this.CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return IsValid;
        }

        /// <summary>
        /// no of identical permits can be maximum 150
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // The count is read with StringUtil.ConvertToInt: 150 passes and 151 fails. Unlike
            // SetValidateMessage, only errors are checked here, and args.IsValid is left unchanged
            // when none were found.
            AppErrors appErrors = new AppErrors();
            if (StringUtil.ConvertToInt(this.txtNoOfidenticalPermit.Text) > 150)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4303", lblNoOfIdenticalPermit0.Text.Trim()).getMessage());

            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                this.CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

    }
}
