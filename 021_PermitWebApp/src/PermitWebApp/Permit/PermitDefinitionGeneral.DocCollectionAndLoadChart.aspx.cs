/*
 * Manages two editable grids on the permit definition page: a document collection and a load chart
 * of allowed load details. Between postbacks the grids themselves hold the working rows. Each add
 * or update reads the current rows back from the grid, appends a row built from the input
 * controls, and rebinds the grid with selection cleared. Add and update handlers collect errors,
 * pass them to SetValidateMessage, and only then check Page.IsValid before they change the grid.
 * The load drop-downs and the code-table lookups that turn a selected code into English and French
 * descriptions both depend on whether the "OPT-2" or "OPT-3" option is in effect.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;

#endregion

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        #region Methods

        #region Document Collection

        /// <summary>
        /// Adds an error when the trimmed name is blank, and a duplicate-name error when any row
        /// read from the grid already has this name; both errors can be added in one call. isUpdate
        /// is forwarded to GetRowsFromDocumentCollectionGrid, the same argument
        /// fillDocCollectionGrid passes there as skipSelected.
        /// </summary>
        private void validateDocCollection(AppErrors appErrors, bool isUpdate)
        {
            if (txtDocName.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223"));
            }

            // The match is an exact, case-sensitive string comparison against the trimmed input,
            // so "Permit" and "permit" are not treated as duplicates.
            if (GetRowsFromDocumentCollectionGrid(isUpdate).Where(
                a => a.DocName == txtDocName.Text.Trim()).Count() > 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4050", OdowUtil.getResource(OdowUtil.ResourceKeys.lblDuplicateDocumentName)));
            }
        }

        /// <summary>
        /// Rebuilds the document grid from its current rows plus one new row made from the trimmed
        /// name and description boxes. The new or edited row always goes at the end of the list.
        /// </summary>
        private void fillDocCollectionGrid(bool skipSelected)
        {
            List<McsPermitDefDocDtoVo> dataList = GetRowsFromDocumentCollectionGrid(skipSelected);
            McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
            mcsPermitDefDocDtoVo.DocName = txtDocName.Text.Trim();
            mcsPermitDefDocDtoVo.DocDesc = txtDocDesc.Text.Trim();
            dataList.Add(mcsPermitDefDocDtoVo);

            grvDocCollection.DataSource = dataList;
            // Clearing the selection after the rebind returns the grid to add mode, so a later
            // skipSelected read does not drop a row by a stale index.
            grvDocCollection.SelectedIndex = -1;
            grvDocCollection.DataBind();
            if (dataList.Count > 0)
            {
                pnlDocCollectionGridContainer.Visible = true;
            }
            else
            {
                pnlDocCollectionGridContainer.Visible = false;
            }
        }

        /// <summary>
        /// Loads the saved documents for the permit type identified by BaseJur, PermitCd and
        /// PermitSeqNbr. When there are none, the collapsible panel is left in whatever state it
        /// already had.
        /// </summary>
        private void BindDocCollectionGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            List<McsPermitDefDocDto> mcsPermitDefDocDtoList = odowServiceLocator.getMcsPermitDefDocService().
                getMcsPermitDefDocDto(cdPermitTypesDto.BaseJur, cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr);
            if (mcsPermitDefDocDtoList.Count > 0)
            {
                pnlDocCollectionCollapsible.Collapsed = false;
                // Setting ClientState together with Collapsed makes the expanded state also reach
                // the client-side collapsible extender, not only the server property.
                pnlDocCollectionCollapsible.ClientState = "false";
            }
            BindDocCollectionGridAll(mcsPermitDefDocDtoList);
        }

        /// <summary>
        /// On a null or empty list only the container is hidden; the grid is not rebound, so its
        /// previous DataSource stays as it was.
        /// </summary>
        private void BindDocCollectionGridAll(List<McsPermitDefDocDto> mcsPermitDefDocDtoList)
        {
            if (mcsPermitDefDocDtoList != null && mcsPermitDefDocDtoList.Count > 0)
            {
                pnlDocCollectionGridContainer.Visible = true;
                grvDocCollection.DataSource = mcsPermitDefDocDtoList;
                grvDocCollection.DataBind();
            }
            else
            {
                pnlDocCollectionGridContainer.Visible = false;
            }
        }

        #endregion

        #region Load Chart

        /// <summary>
        /// clearLoadDetails also calls this handler with null arguments, so it must not rely on
        /// sender or e.
        /// </summary>
        protected void ddlLoadCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDisableLoadDetails(true, true);
        }

        /// <summary>
        /// Choosing the sub-category whose value equals OtherLoadCode passes false for the first
        /// flag; any other sub-category passes true. In both cases the second flag is false, unlike
        /// the category handler.
        /// </summary>
        protected void ddlSubCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSubCategory.SelectedItem.Value.Equals(OtherLoadCode))
                enableDisableLoadDetails(false, false);
            else
                enableDisableLoadDetails(true, false);
        }

        /// <summary>
        /// The isUpdate flag given to validateLoadDetails is false here, and fillLoadDetailsGrid is
        /// told not to skip the selected row, so the new row is appended to all existing rows.
        /// </summary>
        protected void btnAddLoadDetails_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateLoadDetails(appErrors, false);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                fillLoadDetailsGrid(false);
                clearLoadDetails();
            }
        }

        /// <summary>
        /// Same order as the add handler, but with true for both flags, so the selected row is left
        /// out and the edited version is appended in its place at the end.
        /// </summary>
        protected void btnUpdateLoadDetails_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateLoadDetails(appErrors, true);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                fillLoadDetailsGrid(true);
                clearLoadDetails();
            }
        }

        protected void btnClearLoadDetails_Click(object sender, EventArgs e)
        {
            clearLoadDetails();
        }

        #region Bind Drop-down

        /// <summary>
        /// The option match ignores case, and any option other than OPT-2 or OPT-3 leaves the list
        /// untouched. For OPT-2 the ALOADCAT codes are split in two: the codes listed in
        /// ANNUAL_OTHER_LOAD_CAT are filled by a second call after the others. The two calls differ
        /// only in the final flag.
        /// </summary>
        private void bindLoadCategory(string Option)
        {
            if (StringUtil.equalsIgnoreCase(Option, "OPT-2"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");
                var results2 =
                    result.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_CAT.Any(b => b == a.TableCode)).ToList();
                result = result.Where(a => !ODOWConstants.ANNUAL_OTHER_LOAD_CAT.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlLoadCategory, result, false, true);
                AppUtil.fillDropdownlistWithoutCode(ddlLoadCategory, results2, false, false);
            }

            if (StringUtil.equalsIgnoreCase(Option, "OPT-3"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
                AppUtil.fillDropdownlistWithoutCode(ddlLoadCategory, result, false, true);
            }
        }

        /// <summary>
        /// Only OPT-2 has sub-categories. For OPT-3 the drop-down is not refilled, which matches
        /// GetUpdatedMcsPermitLoadChartDtoVo leaving the sub-category blank for that option.
        /// </summary>
        private void bindSubCategory(string Option)
        {
            if (StringUtil.equalsIgnoreCase(Option, "OPT-2"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                var results2 =
                    result.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(b => b == a.TableCode)).ToList();
                result = result.Where(a => !ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlSubCategory, result, false, true);
                AppUtil.fillDropdownlistWithoutCode(ddlSubCategory, results2, false, false);
            }
        }

        /// <summary>
        /// OPT-2 fills ALOADTYP in one call. OPT-3 puts the PROJECT_OTHER_LOAD_TYPE codes from
        /// PLOADTYP after the rest. The first call passes true as its third argument and the
        /// trailing call passes false.
        /// </summary>
        private void bindLoadType(string Option)
        {
            if (StringUtil.equalsIgnoreCase(Option, "OPT-2"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                AppUtil.fillDropdownlistWithoutCode(ddlLoadType, result, true, true);
            }

            if (StringUtil.equalsIgnoreCase(Option, "OPT-3"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                var results2 =
                    result.Where(a => ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(b => b == a.TableCode)).ToList();
                result = result.Where(a => !ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlLoadType, result, true, true);
                AppUtil.fillDropdownlistWithoutCode(ddlLoadType, results2, false, false);
            }
        }

        /// <summary>
        /// Both options split their equipment table in the same way, using the annual lists for
        /// OPT-2 and the project lists for OPT-3, with the listed codes filled last.
        /// </summary>
        private void bindLoadEquipmentType(string Option)
        {
            if (StringUtil.equalsIgnoreCase(Option, "OPT-2"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
                var results2 =
                    result.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                result = result.Where(a => !ODOWConstants.ANNUAL_OTHER_LOAD_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlEquipmentType, result, true, true);
                AppUtil.fillDropdownlistWithoutCode(ddlEquipmentType, results2, false, false);
            }

            if (StringUtil.equalsIgnoreCase(Option, "OPT-3"))
            {
                List<CodeTableDto> result = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADETP");
                var results2 =
                    result.Where(a => ODOWConstants.PROJECT_OTHER_LOAD_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                result = result.Where(a => !ODOWConstants.PROJECT_OTHER_LOAD_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlEquipmentType, result, true, true);
                AppUtil.fillDropdownlistWithoutCode(ddlEquipmentType, results2, false, false);
            }
        }

        #endregion

        /// <summary>
        /// Reads every row, without skipping the selected one, and removes those whose delete check
        /// box is ticked. For example, with four rows and two ticked, the grid is rebound with the
        /// two unticked rows. If no row is ticked, error GEN4317 is shown and the grid is left
        /// unchanged.
        /// </summary>
        protected void ibtnDeleteLoadDetails_Click(object sender, EventArgs e)
        {
            var dataList = GetRowsFromLoadDetailsGrid(false);
            var results = dataList.Where(a => a.ChkDeleDte).ToList();
            if (results.Count == 0)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317",
                    Resources.Text.lblLoadDetails));
                SetValidateMessage(appErrors);
            }
            else
            {
                var dataListResults = dataList.Where(a => !a.ChkDeleDte).ToList();
                grvLoadDetails.SelectedIndex = -1;
                BindLoadDetailsGridAll(dataListResults);
            }
        }

        /// <summary>
        /// Resets the detail controls through the category handler, then switches the buttons back
        /// to add mode. Only the two authorizing-description boxes are cleared directly here.
        /// </summary>
        private void clearLoadDetails()
        {
            ddlLoadCategory_SelectedIndexChanged(null, null);
            btnUpdateLoadDetails.Enabled = false;
            btnAddLoadDetails.Enabled = true;

            txtAuthMvtOfE.Text = "";
            txtAuthMvtOfF.Text = "";
        }

        /// <summary>
        /// The edited row moves to the end. With rows A, B, C and B selected, skipSelected true
        /// gives A, C, B'; with false it gives A, B, C plus the new row.
        /// </summary>
        private void fillLoadDetailsGrid(bool skipSelected)
        {
            List<McsPermitLoadChartDtoVo> dataList = GetRowsFromLoadDetailsGrid(skipSelected);
            McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo = GetUpdatedMcsPermitLoadChartDtoVo();
            dataList.Add(mcsPermitLoadChartDtoVo);

            grvLoadDetails.SelectedIndex = -1;
            BindLoadDetailsGridAll(dataList);
        }

        /// <summary>
        /// Builds one load chart row from the input controls. The checked option radio decides
        /// which code table each selected code is looked up in: ALOADCAT, ALOADSCT, ALOADTYP and
        /// ALOADETP for option 2, and LOADDESC, PLOADTYP and PLOADETP for option 3.
        /// </summary>
        private McsPermitLoadChartDtoVo GetUpdatedMcsPermitLoadChartDtoVo()
        {
            const string YES = "Y";
            const string NO = "N";
            McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo = new McsPermitLoadChartDtoVo();
            if (rdoLoadPanelOpt2.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("ALOADCAT", ddlLoadCategory.SelectedValue);
                mcsPermitLoadChartDtoVo.LoadCategoryE = result.TableE;
                mcsPermitLoadChartDtoVo.LoadCategoryF = result.TableF;
                mcsPermitLoadChartDtoVo.LoadCategoryCd = result.TableCode;
            }
            else if (rdoLoadPanelOpt3.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("LOADDESC", ddlLoadCategory.SelectedValue);
                mcsPermitLoadChartDtoVo.LoadCategoryE = result.TableE;
                mcsPermitLoadChartDtoVo.LoadCategoryF = result.TableF;
                mcsPermitLoadChartDtoVo.LoadCategoryCd = result.TableCode;
            }
            // The display text is copied from the drop-down whichever radio is checked. If neither
            // radio is checked, the category code and descriptions stay unset while this text is
            // still filled in.
            mcsPermitLoadChartDtoVo.LoadCategoryString = ddlLoadCategory.SelectedItem.Text;

            // Option 3 never stores a sub-category, even if a value is still selected. This branch
            // sets no LoadSubCategoryString, so that property keeps its default.
            if ((ddlSubCategory.SelectedValue.Trim() == string.Empty) || (rdoLoadPanelOpt3.Checked))
            {
                mcsPermitLoadChartDtoVo.LoadSubCategoryE = string.Empty;
                mcsPermitLoadChartDtoVo.LoadSubCategoryF = string.Empty;
                mcsPermitLoadChartDtoVo.LoadSubCategoryCd = string.Empty;
            }
            else
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("ALOADSCT", ddlSubCategory.SelectedValue);
                mcsPermitLoadChartDtoVo.LoadSubCategoryE = result.TableE;
                mcsPermitLoadChartDtoVo.LoadSubCategoryF = result.TableF;
                // Unlike category and load type, the sub-category and equipment codes are taken
                // from the drop-down value rather than from the looked-up TableCode.
                mcsPermitLoadChartDtoVo.LoadSubCategoryCd = ddlSubCategory.SelectedValue;
                mcsPermitLoadChartDtoVo.LoadSubCategoryString = ddlSubCategory.SelectedItem.Text;
            }

            // A blank selection stores empty load-type fields. With a value selected but neither
            // radio checked, none of the load-type fields are set.
            if (ddlLoadType.SelectedValue.Trim() == string.Empty)
            {
                mcsPermitLoadChartDtoVo.LoadTypeE = string.Empty;
                mcsPermitLoadChartDtoVo.LoadTypeF = string.Empty;
                mcsPermitLoadChartDtoVo.LoadTypeCd = string.Empty;
            }
            else if (rdoLoadPanelOpt2.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("ALOADTYP", ddlLoadType.SelectedValue);
                mcsPermitLoadChartDtoVo.LoadTypeE = result.TableE;
                mcsPermitLoadChartDtoVo.LoadTypeF = result.TableF;
                mcsPermitLoadChartDtoVo.LoadTypeCd = result.TableCode;
                mcsPermitLoadChartDtoVo.LoadTypeString = ddlLoadType.SelectedItem.Text;
            }
            else if (rdoLoadPanelOpt3.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PLOADTYP", ddlLoadType.SelectedValue);
                mcsPermitLoadChartDtoVo.LoadTypeE = result.TableE;
                mcsPermitLoadChartDtoVo.LoadTypeF = result.TableF;
                mcsPermitLoadChartDtoVo.LoadTypeCd = result.TableCode;
                mcsPermitLoadChartDtoVo.LoadTypeString = ddlLoadType.SelectedItem.Text;
            }
            if (ddlEquipmentType.SelectedValue.Trim() == string.Empty)
            {
                mcsPermitLoadChartDtoVo.EquipTypeE = string.Empty;
                mcsPermitLoadChartDtoVo.EquipTypeF = string.Empty;
                // The code is copied from the blank or whitespace selection itself rather than set
                // to string.Empty.
                mcsPermitLoadChartDtoVo.EquipTypeCd = ddlEquipmentType.SelectedValue;
            }
            else if (rdoLoadPanelOpt2.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("ALOADETP", ddlEquipmentType.SelectedValue);
                mcsPermitLoadChartDtoVo.EquipTypeE = result.TableE;
                mcsPermitLoadChartDtoVo.EquipTypeF = result.TableF;
                mcsPermitLoadChartDtoVo.EquipTypeCd = ddlEquipmentType.SelectedValue;
                mcsPermitLoadChartDtoVo.EquipTypeString = ddlEquipmentType.SelectedItem.Text;
            }
            else if (rdoLoadPanelOpt3.Checked)
            {
                CodeTableDto result = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PLOADETP", ddlEquipmentType.SelectedValue);
                mcsPermitLoadChartDtoVo.EquipTypeE = result.TableE;
                mcsPermitLoadChartDtoVo.EquipTypeF = result.TableF;
                mcsPermitLoadChartDtoVo.EquipTypeCd = ddlEquipmentType.SelectedValue;
                mcsPermitLoadChartDtoVo.EquipTypeString = ddlEquipmentType.SelectedItem.Text;
            }

            // "Fillable" takes precedence when both width boxes are ticked. The lane widths are
            // read only when neither box is ticked. A blank box gives zero, for example "" becomes
            // 0 and "4.5" becomes 4.5. Non-numeric text makes Convert.ToDecimal throw a
            // FormatException under the current culture.
            if (chkWidthFillable.Checked)
            {
                mcsPermitLoadChartDtoVo.WidthFillableF = YES;
                mcsPermitLoadChartDtoVo.WidthHtaOnly = NO;
            }
            else if (chkHtaWidth.Checked)
            {
                mcsPermitLoadChartDtoVo.WidthFillableF = NO;
                mcsPermitLoadChartDtoVo.WidthHtaOnly = YES;
            }
            else
            {
                mcsPermitLoadChartDtoVo.WidthFillableF = NO;
                mcsPermitLoadChartDtoVo.WidthHtaOnly = NO;

                mcsPermitLoadChartDtoVo.AllwdWidthTwoLane = txtTwoLane.Text.Trim() == string.Empty
                    ? decimal.Zero
                    : Convert.ToDecimal(txtTwoLane.Text);
                mcsPermitLoadChartDtoVo.AllwdWidthMultiLane = txtMultiLane.Text.Trim() == string.Empty
                    ? decimal.Zero
                    : Convert.ToDecimal(txtMultiLane.Text);
            }

            // Follows the same precedence as width: fillable first, then HTA-only. Otherwise the
            // maximum height is parsed, with a blank box giving zero.
            if (chkHeightFillable.Checked)
            {
                mcsPermitLoadChartDtoVo.HeightFillableF = YES;
                mcsPermitLoadChartDtoVo.HeightHtaOnly = NO;
            }
            else if (chkHtaHeight.Checked)
            {
                mcsPermitLoadChartDtoVo.HeightFillableF = NO;
                mcsPermitLoadChartDtoVo.HeightHtaOnly = YES;
            }
            else
            {
                mcsPermitLoadChartDtoVo.HeightFillableF = NO;
                mcsPermitLoadChartDtoVo.HeightHtaOnly = NO;

                mcsPermitLoadChartDtoVo.AllwdHeight = txtMaxHeight.Text.Trim() == string.Empty
                    ? decimal.Zero
                    : Convert.ToDecimal(txtMaxHeight.Text);
            }

            // Same rule for length. txtMaxLoadLength is parsed only when neither length box is
            // ticked.
            if (chkLengthFillable.Checked)
            {
                mcsPermitLoadChartDtoVo.LengthFillableF = YES;
                mcsPermitLoadChartDtoVo.LengthHtaOnly = NO;
            }
            else if (chkHtaLength.Checked)
            {
                mcsPermitLoadChartDtoVo.LengthFillableF = NO;
                mcsPermitLoadChartDtoVo.LengthHtaOnly = YES;
            }
            else
            {
                mcsPermitLoadChartDtoVo.LengthFillableF = NO;
                mcsPermitLoadChartDtoVo.LengthHtaOnly = NO;

                mcsPermitLoadChartDtoVo.AllwdLength = txtMaxLoadLength.Text.Trim() == string.Empty
                    ? decimal.Zero
                    : Convert.ToDecimal(txtMaxLoadLength.Text);
            }

            // The weight and auto-issuance flags are independent of each other. Each one becomes
            // "Y" or "N" from its own check box, with no precedence between them.
            mcsPermitLoadChartDtoVo.WeightHtaOnly = chkHtaWeight.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.WeightStdOnly = chkStdAnnual.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.WeightSpcOnly = chkSpecialWts.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.WeightEnhOnly = chkEnhancedWgt.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.AllwAutoIssuance = chkAutoIssuanceLD.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.AllwAutoSelected = chkAutoSelected.Checked ? YES : NO;
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescE = txtAuthMvtOfE.Text;
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescF = txtAuthMvtOfF.Text;

            // This runs last, so when the category is OtherLoadCode it overrides any sub-category
            // filled in above, including the display string.
            if (mcsPermitLoadChartDtoVo.LoadCategoryCd == OtherLoadCode)
            {
                mcsPermitLoadChartDtoVo.LoadSubCategoryCd = string.Empty;
                mcsPermitLoadChartDtoVo.LoadSubCategoryE = string.Empty;
                mcsPermitLoadChartDtoVo.LoadSubCategoryF = string.Empty;
                mcsPermitLoadChartDtoVo.LoadSubCategoryString = string.Empty;
            }

            return mcsPermitLoadChartDtoVo;
        }

        /// <summary>
        /// Rebuilds the row objects from the rendered grid. Header, footer and other non-data rows
        /// are skipped. When skipSelected is true, the row at SelectedIndex is left out; with
        /// SelectedIndex at -1, nothing is skipped. An empty grid returns an empty list.
        /// </summary>
        protected List<McsPermitLoadChartDtoVo> GetRowsFromLoadDetailsGrid(bool skipSelected)
        {
            List<McsPermitLoadChartDtoVo> dataList = new List<McsPermitLoadChartDtoVo>();
            foreach (GridViewRow gridViewRow in grvLoadDetails.Rows)
            {
                if (gridViewRow.RowType != DataControlRowType.DataRow)
                {
                    continue;
                }
                if (gridViewRow.RowIndex == grvLoadDetails.SelectedIndex && skipSelected)
                {
                    continue;
                }
                McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo = getMcsPermitLoadChartDtoVo(gridViewRow);
                dataList.Add(mcsPermitLoadChartDtoVo);
            }
            return dataList;
        }

        #endregion
        #endregion
    }
}
