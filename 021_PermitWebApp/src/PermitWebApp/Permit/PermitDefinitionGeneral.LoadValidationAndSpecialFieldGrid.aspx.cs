/*
 * Validates the load-details inputs of the permit definition pop-up, resets them, and maintains an
 * editable grid of special fields. Load-detail checks only add messages to the AppErrors
 * collection they are given and never stop at the first failure. The special-field handlers
 * rebuild their working list from the rendered grid rows on every postback, change that list, and
 * then rebind both the grid and the table drop-down. The grid therefore holds the unsaved edits
 * between postbacks. Update and delete need a second click when warnings exist: a hidden field
 * carries a marker between the two postbacks.
 */
using AjaxControlToolkit;
using GenServiceLayer;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Newtonsoft.Json;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    /// <summary>
    /// Pop-up form that allows the user to edit the General Details of a Permit Definition
    /// </summary>
    public partial class PermitDefinitionGeneral : GenUtil.Util.McsPage
    {
        #region Load Details

        /// <summary>
        /// This procedure validates the mandatory fields and calls the business rules procedures
        /// </summary>
        private void validateLoadDetails(AppErrors appErrors, bool isUpdate)
        {
            // The existing rows are compared with the values being entered, so the same four-code
            // combination cannot be added twice. The isUpdate flag decides which grid rows are
            // read for that comparison.
            List<McsPermitLoadChartDtoVo> loadChartList = GetRowsFromLoadDetailsGrid(isUpdate);
            McsPermitLoadChartDtoVo newMcsPermitLoadChartDtoVo = GetUpdatedMcsPermitLoadChartDtoVo();

            bool loadFound = false;
            foreach (McsPermitLoadChartDtoVo loadChartItem in loadChartList)
            {
                // A row counts as a duplicate only when all four codes match. A row that differs
                // in any one code, such as equipment type alone, is accepted.
                if (loadChartItem.LoadCategoryCd == newMcsPermitLoadChartDtoVo.LoadCategoryCd &&
                    loadChartItem.LoadSubCategoryCd == newMcsPermitLoadChartDtoVo.LoadSubCategoryCd &&
                    loadChartItem.LoadTypeCd == newMcsPermitLoadChartDtoVo.LoadTypeCd &&
                    loadChartItem.EquipTypeCd == newMcsPermitLoadChartDtoVo.EquipTypeCd)
                {
                    loadFound = true;
                    break;
                }
            }
            if (loadFound)
            {
                // The message names the four labels joined with commas, because the duplicate is
                // defined by all four fields together.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", lblLoadCategory.Text + "," + lblLoadSubCategory.Text + "," + lblLoadType.Text + "," + lblEquipmentType.Text));
            }

            // There are three width cases. If neither HTA nor fillable is checked, the values are
            // checked. If both are checked, that conflict is reported as GEN4084. If exactly one
            // is checked, width is not validated at all.
            if (!chkHtaWidth.Checked && !chkWidthFillable.Checked)
            {
                if (txtTwoLane.Text != string.Empty)
                {
                    double value = Convert.ToDouble(txtTwoLane.Text);
                    if (value > 999.99d)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4051", lblTwoLane.Text));
                    }
                }
                else
                {
                    // The missing value is the same textbox in both branches. Only the label in
                    // the message changes: category "AN" calls it two-lane width, and any other
                    // category calls it maximum width.
                    if (ddlPermitCategory.SelectedValue == "AN")
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", Resources.Text.lblLoadDetails, Resources.Text.lblTwoLane));
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", Resources.Text.lblLoadDetails, Resources.Text.lblMaxWidth));
                    }
                }

                // Multi-lane width is optional except for category "AN". A value that is entered
                // still goes through the same 999.99 upper limit.
                if (txtMultiLane.Text != "")
                {
                    double value = Convert.ToDouble(txtMultiLane.Text);
                    if (value > 999.99d)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4051", lblMultiLane.Text));
                    }
                }
                else
                {
                    if (ddlPermitCategory.SelectedValue == "AN")
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", Resources.Text.lblLoadDetails, Resources.Text.lblMultiLane));
                    }
                }
            }
            else if (chkHtaWidth.Checked && chkWidthFillable.Checked)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4084"));
            }

            // Height validation
            if (!chkHtaHeight.Checked && !chkHeightFillable.Checked)
            {
                // Height follows the width rule. A blank value is an error only when neither HTA
                // nor fillable is checked, and checking both is reported as a conflict.
                if (txtMaxHeight.Text != string.Empty)
                {
                    double value = Convert.ToDouble(txtMaxHeight.Text);
                    if (value > 999.99d)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4051", lblMaxHeight.Text));
                    }
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", Resources.Text.lblLoadDetails, Resources.Text.lblMaximumHeight));
                }
            }
            else if (chkHtaHeight.Checked && chkHeightFillable.Checked)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4083", Resources.Text.lblLoadDetails, Resources.Text.lblHeight));
            }
            if (!chkHtaLength.Checked && !chkLengthFillable.Checked)
            {
                // Length uses the same three cases as height: values checked, both boxes
                // conflicting, or no check at all.
                if (txtMaxLoadLength.Text != string.Empty)
                {
                    double value = Convert.ToDouble(txtMaxLoadLength.Text);
                    if (value > 999.99d)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4051", lblMaxLength.Text));
                    }
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", Resources.Text.lblLoadDetails, Resources.Text.lblMaximumLength));
                }
            }
            else if (chkHtaLength.Checked && chkLengthFillable.Checked)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4083", Resources.Text.lblLoadDetails, Resources.Text.lblLength));
            }

            // At least one of the four weight options must be checked. This applies even when
            // every dimension is HTA or fillable.
            if (!chkHtaWeight.Checked && !chkStdAnnual.Checked && !chkSpecialWts.Checked && !chkEnhancedWgt.Checked)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4075", Resources.Text.lblLoadDetails));
            }

            // IsNullOrWhiteSpace treats text made only of spaces as missing, so both
            // movement-authorisation texts need real content.
            if (string.IsNullOrWhiteSpace(txtAuthMvtOfE.Text))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblAuthMvtOfE));
            }

            if (string.IsNullOrWhiteSpace(txtAuthMvtOfF.Text))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblAuthMvtOfF));
            }

            // Auto-selected cannot be combined with any fillable dimension. The message lists
            // every fillable one checked, so a user sees all conflicts at once.
            if (chkWidthFillable.Checked || chkHeightFillable.Checked || chkLengthFillable.Checked)
            {
                if (chkAutoSelected.Checked)
                {
                    // The list is built with a separator added only after the first entry. For
                    // example, width and length fillable give the width label, then ", ", then the
                    // length label.
                    string fillableChecked = string.Empty;

                    if (chkWidthFillable.Checked)
                    {
                        fillableChecked = Resources.Text.lblWidth;
                    }

                    if (chkHeightFillable.Checked)
                    {
                        fillableChecked += fillableChecked == string.Empty ? Resources.Text.lblHeight : ", " + Resources.Text.lblHeight;
                    }

                    if (chkLengthFillable.Checked)
                    {
                        fillableChecked += fillableChecked == string.Empty ? Resources.Text.lblLength : ", " + Resources.Text.lblLength;
                    }

                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4330", Resources.Text.lblAutoSelected, fillableChecked));
                }
            }
        }

        /// <summary>
        /// This procedure validates the data before proceeding to the next screen
        /// </summary>
        private void valiadateLoadDetailsOnProceed(AppErrors appErrors)
        {
            // Proceeding needs at least one load row in the grid. The per-row field checks are not
            // repeated here.
            var gridRows = GetRowsFromLoadDetailsGrid(false);

            if (gridRows.Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4061"));
            }
        }

        /// <summary>
        /// This procedure changes the state of the controls that take the Load Details.
        /// </summary>
        private void enableDisableLoadDetails(bool enable, bool isLoadCategory)
        {
            // The sub-category drop-down is only touched when load category is the trigger and the
            // permit category is "AN". It is then reset to its first item, if there is one.
            if (isLoadCategory)
            {
                if (ddlPermitCategory.SelectedValue.Trim().Equals("AN"))
                {
                    this.ddlSubCategory.Enabled = enable;

                    if (this.ddlSubCategory.Items.Count > 0)
                    {
                        this.ddlSubCategory.SelectedIndex = 0;
                    }
                }
            }

            // Every load-detail input is cleared, whichever way this is called. When enable is
            // false, the fillable and weight boxes are left checked and the HTA dimension boxes
            // unchecked. In that state validateLoadDetails skips the width, height and length
            // value checks, GEN4075 does not fire, and auto-selected is unchecked so GEN4330
            // cannot fire.
            ddlLoadType.Enabled = enable;
            ddlLoadType.SelectedValue = string.Empty;
            ddlEquipmentType.SelectedValue = string.Empty;
            ddlEquipmentType.Enabled = enable;
            chkAutoIssuanceLD.Checked = false;
            chkAutoIssuanceLD.Enabled = enable;
            chkAutoSelected.Checked = false;
            chkAutoSelected.Enabled = enable;
            chkWidthFillable.Enabled = enable;
            chkWidthFillable.Checked = !enable;
            chkHtaWidth.Enabled = enable;
            chkHtaWidth.Checked = false;
            txtTwoLane.ReadOnly = !enable;
            txtTwoLane.Text = string.Empty;
            txtMultiLane.ReadOnly = !enable;
            txtMultiLane.Text = string.Empty;
            chkHeightFillable.Enabled = enable;
            chkHeightFillable.Checked = !enable;
            chkHtaHeight.Enabled = enable;
            chkHtaHeight.Checked = false;
            txtMaxHeight.ReadOnly = !enable;
            txtMaxHeight.Text = string.Empty;

            chkLengthFillable.Enabled = enable;
            chkLengthFillable.Checked = !enable;
            chkHtaLength.Enabled = enable;
            chkHtaLength.Checked = !(enable);
            chkHtaLength.Checked = false;
            txtMaxLoadLength.ReadOnly = !enable;
            txtMaxLoadLength.Text = string.Empty;

            chkHtaWeight.Enabled = enable;
            chkHtaWeight.Checked = !enable;
            chkStdAnnual.Enabled = enable;
            chkStdAnnual.Checked = !enable;
            chkSpecialWts.Enabled = enable;
            chkSpecialWts.Checked = !enable;
            chkEnhancedWgt.Enabled = enable;
            chkEnhancedWgt.Checked = !enable;
        }
        #endregion

        #region Special Field

        /// <summary>
        /// Loads the saved special fields for the permit type, using its base jurisdiction, permit
        /// code and sequence number. Each one is copied into a display object that is flagged as
        /// stored in the database. An empty result still binds, which hides the grid container.
        /// </summary>
        private void BindSpecialFieldGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            var specialFieldDtoVOsResultSet = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldDtoList(cdPermitTypesDto.getBaseJur(), cdPermitTypesDto.getPermitCd(), cdPermitTypesDto.getPermitSeqNbr(), string.Empty);
            var specialFieldDtoVOs = new List<SpecialFieldDtoVO>();
            if (specialFieldDtoVOsResultSet.Count > 0)
            {
                // The panel is expanded in code and in the extender's client state together, so
                // the expanded state is what the browser gets.
                SpFieldsPnlCollapsiblePnl.Collapsed = false;
                SpFieldsPnlCollapsiblePnl.ClientState = "false";
                // The returned entries supply the display names for both screens and sections;
                // each is matched by its TableCode.
                var section = odowServiceLocator.getPermitSpecialFieldService().GetCDCodeSFScreenSection();
                SessionContext sessionObject = UtilSettings.SessionContext;
                for (int i = 0; i < specialFieldDtoVOsResultSet.Count; i++)
                {
                    SpecialFieldDtoVO specialFields = new SpecialFieldDtoVO();
                    specialFields.IsStoredInDB = true;
                    specialFields.ScreenId = specialFieldDtoVOsResultSet[i].ScreenId;
                    specialFields.UserControlId = specialFieldDtoVOsResultSet[i].UserControlId;
                    specialFields.SpecialFieldId = specialFieldDtoVOsResultSet[i].SpecialFieldId;
                    specialFields.FieldName = specialFieldDtoVOsResultSet[i].FieldName;
                    specialFields.FieldNameF = specialFieldDtoVOsResultSet[i].FieldNameF;
                    specialFields.FieldStatInd = specialFieldDtoVOsResultSet[i].FieldStatInd;
                    specialFields.FieldDesc = specialFieldDtoVOsResultSet[i].FieldDesc;
                    specialFields.FieldDescF = specialFieldDtoVOsResultSet[i].FieldDescF;
                    specialFields.FieldType = specialFieldDtoVOsResultSet[i].FieldType;
                    specialFields.FieldValidations = specialFieldDtoVOsResultSet[i].FieldValidations;
                    specialFields.FieldOptions = specialFieldDtoVOsResultSet[i].FieldOptions;
                    specialFields.LastUpdTs = specialFieldDtoVOsResultSet[i].LastUpdTs;
                    specialFields.LastUpdUserid = specialFieldDtoVOsResultSet[i].LastUpdUserid;
                    specialFields.EnabledRulesetID = specialFieldDtoVOsResultSet[i].EnabledRulesetID;
                    specialFields.VisibleRulesetID = specialFieldDtoVOsResultSet[i].VisibleRulesetID;
                    specialFields.RequireRulesetId = specialFieldDtoVOsResultSet[i].RequireRulesetId;
                    specialFields.DefaultValue = specialFieldDtoVOsResultSet[i].DefaultValue;
                    specialFields.RowID = specialFieldDtoVOsResultSet[i].RowID;
                    specialFields.ColumnID = specialFieldDtoVOsResultSet[i].ColumnID;
                    specialFields.TableID = specialFieldDtoVOsResultSet[i].TableID;
                    // The stored numeric screen id is mapped back to its key through the constants
                    // list, and the key then finds the screen's name. First() throws if either
                    // lookup finds nothing, so every stored id must exist in both lists.
                    specialFields.ScreenIdString = ODOWConstants.PermitScreens.PermitScreensList.Where(a => a.Value == specialFieldDtoVOsResultSet[i].ScreenId).Select(a => a.Key).First();
                    var selectedScreen = section.Where(a => a.TableCode == specialFields.ScreenIdString).First();
                    // The French name is used only when the user's language preference is "F"; any
                    // other value gets the English name.
                    specialFields.ScreenName = (sessionObject.UserLanguagePref.Equals("F") ? selectedScreen.TableF.Trim() : selectedScreen.TableE.Trim());
                    specialFields.UserControlIdString = ODOWConstants.PermitSections.PermitSectionList.Where(a => a.Value == specialFieldDtoVOsResultSet[i].UserControlId).Select(a => a.Key).First();
                    var selectedSection = section.Where(a => a.TableCode == specialFields.UserControlIdString).First();
                    specialFields.UserControlName = (sessionObject.UserLanguagePref.Equals("F") ? selectedSection.TableF.Trim() : selectedSection.TableE.Trim());
                    specialFields.FieldTypeName = ODOWConstants.PermitDefFieldType.PermitDefFieldTypeList[specialFieldDtoVOsResultSet[i].FieldType];
                    // A TableID of 0 means the field belongs to no table. Otherwise the table is
                    // the field in the same result set whose SpecialFieldId equals this TableID,
                    // within the same screen and section. For example, TableID 12 resolves to the
                    // name of field 12.
                    specialFields.TableName = specialFieldDtoVOsResultSet[i].TableID == 0 ? "" : specialFieldDtoVOsResultSet.Where(a => a.SpecialFieldId == specialFieldDtoVOsResultSet[i].TableID && a.ScreenId == specialFieldDtoVOsResultSet[i].ScreenId && a.UserControlId == specialFieldDtoVOsResultSet[i].UserControlId).First().FieldName;

                    specialFieldDtoVOs.Add(specialFields);
                }
            }
            BindSpecialField(specialFieldDtoVOs);
        }

        /// <summary>
        /// The grid container is shown only when there is at least one row. The grid is bound even
        /// for an empty list, so old rows do not stay visible.
        /// </summary>
        private void BindSpecialField(List<SpecialFieldDtoVO> specialFieldDtoVOs)
        {
            if (specialFieldDtoVOs != null
                && specialFieldDtoVOs.Count > 0)
            {
                this.pnlSFGridContainer.Visible = true;
            }
            else
            {
                this.pnlSFGridContainer.Visible = false;
            }

            SpecialFieldsGrid.DataSource = specialFieldDtoVOs;
            SpecialFieldsGrid.DataBind();
        }

        /// <summary>
        /// The controls are first reset to a baseline and then adjusted for the chosen type. "D"
        /// opens the drop-down values, "T" enables the data type, "L" allows a text default, "C"
        /// switches the default to a checkbox, and "R" and "G" lock the default. Any other value
        /// keeps the baseline.
        /// </summary>
        protected void ddlFieldType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlFieldDataType.Enabled = false;
            txtDropDownValues.ReadOnly = true;
            ddlFieldRow.Enabled = true;
            ddlColumn.Enabled = true;
            chkRequired.Enabled = true;

            if (ddlFieldType.SelectedValue.Equals("D"))
            {
                txtDefaultValue.Visible = true;
                txtDefaultValue.ReadOnly = false;
                chkDefaultValue.Visible = false;
                txtDropDownValues.ReadOnly = false;
            }
            else if (ddlFieldType.SelectedValue.Equals("T"))
            {
                ddlFieldDataType.Enabled = true;
                txtDefaultValue.Visible = true;
                txtDefaultValue.ReadOnly = false;
                chkDefaultValue.Visible = false;
            }
            else if (ddlFieldType.SelectedValue.Equals("L"))
            {
                txtDefaultValue.Visible = true;
                txtDefaultValue.ReadOnly = false;
                chkDefaultValue.Visible = false;
            }
            else if (ddlFieldType.SelectedValue.Equals("C"))
            {
                txtDefaultValue.Visible = false;
                txtDefaultValue.ReadOnly = true;
                chkDefaultValue.Visible = true;
            }
            else if (ddlFieldType.SelectedValue.Equals("R"))
            {
                txtDefaultValue.ReadOnly = true;
                chkDefaultValue.Visible = false;
            }
            else if (ddlFieldType.SelectedValue.Equals("G"))
            {
                txtDefaultValue.ReadOnly = true;
                chkDefaultValue.Visible = false;
            }
            // The first data type is selected and its handler is called directly with null
            // arguments. This refreshes the controls that depend on data type after the field type
            // changes.
            if (ddlFieldDataType.Items.Count > 0)
            {
                ddlFieldDataType.SelectedIndex = 0;
            }
            ddlFieldDataType_SelectedIndexChanged(null, null);
        }

        protected void ddlFieldTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlFieldRow.Enabled = true;
            ddlColumn.Enabled = true;
            // The "None" entry has a value of blank spaces, which trims to empty. Item text is
            // built as type, "_", name, so its first character is the field type. Choosing an "R"
            // table fixes the row at "1" and locks the row drop-down.
            if (ddlFieldTable.SelectedItem.Value.Trim() != string.Empty &&
                ddlFieldTable.SelectedItem.Text.Trim().Substring(0, 1) == "R")
            {
                ddlFieldRow.SelectedValue = "1";
                ddlFieldRow.Enabled = false;
            }
        }

        protected void ddlSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The table list depends on both screen and section, so changing the section rebuilds
            // it.
            FillddlFieldTable();
        }
        /// <summary>
        /// The field is added only when validation leaves the page valid. The inputs are cleared
        /// after a successful add so the next entry starts empty.
        /// </summary>
        protected void btnAddField_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateSpecialFieldAddUpdate(appErrors, false);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                fillSpecialFieldsGrid(false);
                ClearSpecialField();
            }
        }
        /// <summary>
        /// Update needs two steps when warnings exist. On the first click the warnings are shown,
        /// the hidden marker is set, and nothing changes. On the next click the non-empty marker
        /// lets the update go through, and the marker is cleared.
        /// </summary>
        protected void btnUpdateField_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateSpecialFieldAddUpdate(appErrors, true);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                validateSpecialFielDeleteWarning(appErrors, true);
                // The check goes ahead when the marker is already set or when SetValidateMessage
                // returns true. If neither holds, the marker is set and the grid is left as it
                // was.
                if (hdfUSFW.Value.Trim() != string.Empty || SetValidateMessage(appErrors))
                {
                    hdfUSFW.Value = string.Empty;
                    fillSpecialFieldsGrid(true);
                    ClearSpecialField();
                }
                else
                {
                    hdfUSFW.Value = "Warrning";
                }
            }
        }
        /// <summary>
        /// The inputs are cleared, and the grid is rebound from its own current rows. Unsaved grid
        /// edits are kept; only the pending form input is dropped.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            ClearSpecialField();
            var specialFieldDtoVOs = GetRowsFromSpecialFieldGrid(false);
            BindSpecialField(specialFieldDtoVOs);
        }

        /// <summary>
        /// validateSpecialFieldDelete returns the list that will remain after the delete. That list
        /// is bound only after the same two-click warning step used by update, here with its own
        /// marker.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            var specialFieldDtoVOs = validateSpecialFieldDelete(appErrors);
            if (SetValidateMessage(appErrors))
            {
                validateSpecialFielDeleteWarning(appErrors, false);
                if (hdfDSFW.Value.Trim() != string.Empty || SetValidateMessage(appErrors))
                {
                    // The selection is cleared before rebinding so the old index does not point at
                    // a different row once rows are removed. The table drop-down is rebuilt from
                    // the remaining list, so a deleted table disappears from it.
                    this.SpecialFieldsGrid.SelectedIndex = -1;
                    BindSpecialField(specialFieldDtoVOs);
                    ClearSpecialField();
                    FillddlFieldTable(specialFieldDtoVOs);
                    hdfDSFW.Value = string.Empty;
                }
                else
                {
                    hdfDSFW.Value = "Warrning";
                }
            }
        }

        /// <summary>
        /// In update mode the selected row is left out and the edited version is appended, so an
        /// updated field moves to the end of the grid. In add mode every existing row is kept.
        /// </summary>
        private void fillSpecialFieldsGrid(bool skipSelected)
        {
            var specialFieldDtoVOs = GetRowsFromSpecialFieldGrid(skipSelected);
            var specialField = new SpecialFieldDtoVO();
            specialField.FieldName = txtFieldName.Text.Trim();
            specialField.FieldNameF = txtFieldNameFr.Text.Trim();
            specialField.ScreenIdString = ddlScreen.SelectedValue.Trim();
            specialField.ScreenName = ddlScreen.SelectedItem.Text.Trim();
            specialField.UserControlIdString = ddlSection.SelectedValue.Trim();
            specialField.UserControlName = ddlSection.SelectedItem.Text.Trim();
            specialField.FieldDesc = txtFieldDescription.Text.Trim();
            specialField.FieldDescF = txtFieldDescriptionFr.Text.Trim();
            specialField.FieldType = ddlFieldType.SelectedValue.Trim();
            specialField.FieldTypeName = ddlFieldType.SelectedItem.Text;
            SetValidation(specialField);
            specialField.FieldOptions = (txtDropDownValues.Text.Trim());

            // The default value is taken in order of precedence. A visible checkbox stores "True"
            // or "False". Otherwise an editable, non-blank textbox stores its trimmed text. In any
            // other case the default is left unset.
            if (chkDefaultValue.Visible)
            {
                specialField.DefaultValue = (chkDefaultValue.Checked.ToString());
            }
            else if (!txtDefaultValue.ReadOnly)
            {
                if (!StringUtil.isBlank(txtDefaultValue.Text.Trim()))
                    specialField.DefaultValue = (txtDefaultValue.Text.Trim());
            }

            specialField.FieldStatInd = ddlFieldStatus.SelectedValue.Trim();
            specialField.DeleteChk = false;
            // int.Parse needs the row and column drop-downs to hold numeric values. Table name
            // takes the raw selected value, so "None" stores its blank-space value without
            // trimming.
            specialField.RowID = int.Parse(ddlFieldRow.SelectedValue);
            specialField.ColumnID = int.Parse(ddlColumn.SelectedValue);
            specialField.TableName = ddlFieldTable.SelectedValue;
            specialField.IsStoredInDB = hdfIsStoredInDBEdit.Value == Constants.YES;

            specialFieldDtoVOs.Add(specialField);
            if (skipSelected)
            {
                // The old row is read from the grid before the selection is cleared, because its
                // name is needed afterwards. Fields that pointed to the old table name in the same
                // screen and section are moved to the new name. For example, renaming table T1 to
                // T2 updates every field whose table name was T1.
                var oldSpecialField = GetSpecialFieldDtoVO(SpecialFieldsGrid.SelectedRow);
                specialFieldDtoVOs.Where(a => a.TableName == oldSpecialField.FieldName
                                        && a.ScreenIdString.Trim() == oldSpecialField.ScreenIdString.Trim()
                                        && a.UserControlIdString.Trim() == oldSpecialField.UserControlIdString.Trim()).ToList().ForEach(b => b.TableName = specialField.FieldName);
            }
            // The selection is reset before rebinding because the row order has changed. The table
            // list is rebuilt so a renamed or new table field appears in it.
            this.SpecialFieldsGrid.SelectedIndex = -1;
            BindSpecialField(specialFieldDtoVOs);
            FillddlFieldTable(specialFieldDtoVOs);
        }

        void FillddlFieldTable()
        {
            FillddlFieldTable(GetRowsFromSpecialFieldGrid(false));
        }

        void FillddlFieldTable(List<SpecialFieldDtoVO> specialFieldDtoVOs)
        {
            // The items are cleared and rebuilt, so any previous table selection is lost. "None"
            // is always the first entry.
            ddlFieldTable.Items.Clear();
            ddlFieldTable.Items.Add(new ListItem("None", "     "));
            // Only "R" and "G" fields in the currently selected screen and section can act as
            // tables. They are ordered by type, so "G" entries come before "R" entries.
            foreach (var tableField in specialFieldDtoVOs.Where(a => (a.FieldType == "R"
                                                                     || a.FieldType == "G")
                                                                     && a.ScreenIdString.Trim() == ddlScreen.SelectedValue.Trim()
                                                                     && a.UserControlIdString.Trim() == ddlSection.SelectedValue.Trim()).OrderBy(a => a.FieldType))
            {
                ddlFieldTable.Items.Add(new ListItem(tableField.FieldType + "_" + tableField.FieldName, tableField.FieldName));
            }
        }

        /// <summary>
        /// The grid rows are the working copy of all unsaved special fields. Only data rows are
        /// read, and with skipSelected the row at SelectedIndex is left out. When SelectedIndex is
        /// -1, nothing is skipped.
        /// </summary>
        protected List<SpecialFieldDtoVO> GetRowsFromSpecialFieldGrid(bool skipSelected)
        {
            var specialFieldDtoVOs = new List<SpecialFieldDtoVO>();
            foreach (GridViewRow row in SpecialFieldsGrid.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    if (row.RowIndex == SpecialFieldsGrid.SelectedIndex && skipSelected == true)
                    {
                        //Skip the selected row
                    }
                    else
                    {
                        specialFieldDtoVOs.Add(GetSpecialFieldDtoVO(row));
                    }
                }
            }
            return specialFieldDtoVOs;
        }

        #endregion
    }
}
