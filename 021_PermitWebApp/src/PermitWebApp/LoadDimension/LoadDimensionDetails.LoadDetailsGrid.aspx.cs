/*
 * Builds and rebinds the page's load-details grid. fillLoadDetailsGrid reads the existing rows and
 * builds a new row from the form through GetUpdatedPermitLoadChartValDtoVo. It gives that row a
 * special-weight slot of "1" or "2" and appends it, then syncs the VCE boxes and axle editors
 * before calling substitudeLoadDetails and BindLoadDetailsGridAll. BindLoadDetailsGridAll shows or
 * hides the grid, sets the mobile-crane flag on the axle editors, and enables one, both or neither
 * axle group by how many rows have WeightSpcOnly "Y". Slot 1 pairs txtSVceNO, btnFindVce,
 * pnlAxleDtlGroup and UCAxleDescriptionEdit; slot 2 pairs their counterparts ending in 2. State
 * passes through hidden fields, ViewState and these controls, not through return values.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Adds the form's current load to the grid. skipSelected is passed to
        /// GetRowsFromLoadDetailsGrid. It also decides whether the new row keeps the selected row's
        /// slot and whether the VCE copy lifts ReadOnly first.
        /// </summary>
        private void fillLoadDetailsGrid(bool skipSelected)
        {
            // Collects errors from validateVCeNbr for SetValidateMessage below.
            AppErrors l_AppErrors = new AppErrors();

            var grid = GetRowsFromLoadDetailsGrid(skipSelected);

            // Only the first row with WeightSpcOnly "Y" supplies spWgtNo, and it stays empty when
            // there is none. Example: one existing special row on slot "1" makes spWgtNo "1", so a
            // new special row gets "2".
            int weightExists = grid.Where(a => a.WeightSpcOnly == "Y").Count();
            String spWgtNo = String.Empty;
            if (weightExists > 0)
            { spWgtNo = grid.Where(a => a.WeightSpcOnly == "Y").ToList().FirstOrDefault().SpcWgtNbr; }

            var newRow = GetUpdatedPermitLoadChartValDtoVo();
            var selectedRow = GetselectedFromLoadDetailsGrid();

            // A special-weight row takes slot "1" when no special row exists or the existing one
            // holds "2". An edited row instead keeps the selected row's slot, or "1" if that was
            // empty. It takes "2" when the existing row holds "1". Any other spWgtNo leaves
            // SpcWgtNbr unset, because GetUpdatedPermitLoadChartValDtoVo never assigns it.
            if (newRow.WeightSpcOnly.Equals("Y"))
            {
                if (spWgtNo.Equals(string.Empty) || spWgtNo.Equals("2"))
                {
                    if (!skipSelected)
                    {
                        newRow.SpcWgtNbr = "1";
                    }
                    else
                    {
                        if (skipSelected && string.IsNullOrEmpty(selectedRow.SpcWgtNbr))
                        {
                            newRow.SpcWgtNbr = "1";
                        }
                        else
                        {
                            newRow.SpcWgtNbr = selectedRow.SpcWgtNbr;
                        }
                    }
                }
                else if (spWgtNo.Equals("1"))
                {
                    newRow.SpcWgtNbr = "2";
                }
            }

            // Appended last. A slot set above is kept by BindLoadDetailsGridAll, which only fills
            // slots that are still empty, and it fills them by list position.
            grid.Add(newRow);

            // Passed as the sender to btnFindVce_Click. It becomes btnFindVce or btnFindVce2 by
            // slot, and stays a plain object if SpcWgtNbr is neither "1" nor "2".
            object objFindVCE = new object();

            #region Load VEC Details
            // Only when a VCE number is typed and special weights is checked is the number
            // validated. It is then copied into its slot's box, that box is made read-only, and
            // the find handler runs as if that slot's button had been clicked.
            if (StringUtil.isNotBlank(txtVCENoAn.Text) && chkSpecialWts.Checked)
            {
                validateVCeNbr(l_AppErrors, txtVCENoAn.Text);

                // On a validation error IsValid is false, so no copy or lookup happens and the
                // slot boxes keep their old values.
                IsValid = SetValidateMessage(l_AppErrors);
                if (IsValid)
                {
                    if (!skipSelected)
                    {
                        if (newRow.SpcWgtNbr == "1")
                        {
                            txtSVceNO.Text = txtVCENoAn.Text;
                            txtSVceNO.ReadOnly = true;
                            objFindVCE = btnFindVce;
                        }
                        else if (newRow.SpcWgtNbr == "2")
                        {
                            txtSVceNO2.Text = txtVCENoAn.Text;
                            txtSVceNO2.ReadOnly = true;
                            objFindVCE = btnFindVce2;
                        }
                        btnFindVce_Click(objFindVCE, new EventArgs());
                    }
                    else
                    {
                        // For an edited row, ReadOnly is lifted before Text is written and set
                        // again after. This branch and the one below take the same steps; they
                        // differ only in whether the selected row already had a VceFileNbr.
                        if (StringUtil.isNotBlank(selectedRow.VceFileNbr) && txtVCENoAn.Text.Trim() != string.Empty)
                        {
                            if (newRow.SpcWgtNbr == "1")
                            {
                                txtSVceNO.ReadOnly = false;
                                txtSVceNO.Text = txtVCENoAn.Text;
                                txtSVceNO.ReadOnly = true;
                                objFindVCE = btnFindVce;
                            }
                            else if (newRow.SpcWgtNbr == "2")
                            {
                                txtSVceNO2.ReadOnly = false;
                                txtSVceNO2.Text = txtVCENoAn.Text;
                                txtSVceNO2.ReadOnly = true;
                                objFindVCE = btnFindVce2;
                            }
                            btnFindVce_Click(objFindVCE, new EventArgs());
                        }
                        else
                        {
                            if (StringUtil.isBlank(selectedRow.VceFileNbr) && txtVCENoAn.Text.Trim() != "")
                            {
                                if (newRow.SpcWgtNbr == "1")
                                {
                                    txtSVceNO.ReadOnly = false;
                                    txtSVceNO.Text = txtVCENoAn.Text;
                                    txtSVceNO.ReadOnly = true;
                                    objFindVCE = btnFindVce;
                                }
                                else if (newRow.SpcWgtNbr == "2")
                                {
                                    txtSVceNO2.ReadOnly = false;
                                    txtSVceNO2.Text = txtVCENoAn.Text;
                                    txtSVceNO2.ReadOnly = true;
                                    objFindVCE = btnFindVce2;
                                }
                                btnFindVce_Click(objFindVCE, new EventArgs());
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when special weights is unchecked or no VCE number is typed. It acts
                // only if the selected row had a VCE number and the box is now blank. Slot 1's box
                // is then cleared and made editable. Slot 2's box gets the typed value, blank
                // after trimming, and is made read-only.
                if (StringUtil.isNotBlank(selectedRow.VceFileNbr) && txtVCENoAn.Text.Trim() == string.Empty)
                {
                    // This null list becomes the editor's Data after the clear handler has run and
                    // the editor is set to five rows with Clear enabled.
                    List<PermitAxleWgtDtoVo> l_dummy = null;
                    if (newRow.SpcWgtNbr == "1")
                    {
                        txtSVceNO.ReadOnly = false;
                        txtSVceNO.Text = "";
                        UCAxleDescriptionEdit_ClearbtnClicked(new object(), new EventArgs());

                        UCAxleDescriptionEdit.NoOfRows = 5;
                        UCAxleDescriptionEdit.setEnable = true;
                        UCAxleDescriptionEdit.setCleartBtn = true;

                        UCAxleDescriptionEdit.Data = l_dummy;
                        UCAxleDescriptionEdit.DataBind();
                        // Panel enabling follows the special-weights checkbox.
                        if (chkSpecialWts.Checked)
                            pnlAxleDtlGroup.Enabled = true;
                        else
                            pnlAxleDtlGroup.Enabled = false;
                    }
                    else if (newRow.SpcWgtNbr == "2")
                    {
                        txtSVceNO2.Text = txtVCENoAn.Text;
                        txtSVceNO2.ReadOnly = true;
                        UCAxleDescriptionEdit2_ClearbtnClicked(new object(), new EventArgs());

                        UCAxleDescriptionEdit2.NoOfRows = 5;
                        UCAxleDescriptionEdit2.setEnable = true;
                        UCAxleDescriptionEdit2.setCleartBtn = true;

                        UCAxleDescriptionEdit2.Data = l_dummy;
                        UCAxleDescriptionEdit2.DataBind();

                        if (chkSpecialWts.Checked)
                        { pnlAxleDtlGroup2.Enabled = true; }
                        else
                        { pnlAxleDtlGroup2.Enabled = false; }
                    }
                }
            }

            // Runs after every branch above. With no VCE number, both slot boxes become read-only
            // and both weight-type lists are disabled.
            if (txtVCENoAn.Text.Trim() == string.Empty)
            {
                txtSVceNO.ReadOnly = true;
                txtSVceNO2.ReadOnly = true;
                rbtnListVceWeightType.Enabled = false;
                rbtnListVceWeightType2.Enabled = false;
            }
            #endregion

            // Receives the full list, new row included, before it is bound.
            substitudeLoadDetails(grid);

            BindLoadDetailsGridAll(grid);
            // No row is left selected after the rebind.
            gvLoadDetails.SelectedIndex = -1;
        }

        /// <summary>
        /// Builds a PermitLoadChartValDtoVo from the form controls. LoadPanelType "OPT-2" uses the
        /// ALOADCAT, OEQUPTYP, ALOADTYP and ALOADSCT code tables and the text boxes without the Pr
        /// suffix. Any other value uses PLOADETP and PLOADTYP and the Pr boxes. Code-table entries
        /// are matched by display text in the user's language: TableE for English, TableF
        /// otherwise. As a side effect it may set IsMobileCrane on both axle editors.
        /// </summary>
        private PermitLoadChartValDtoVo GetUpdatedPermitLoadChartValDtoVo()
        {
            // These hidden fields hold display text, which is why the lookups below compare
            // against TableE and TableF rather than TableCode.
            string loadCat = hdfLoadCategoryVal.Value;
            string subCat = hdfSubCategoryVal.Value;
            string loadTyp = hdfLoadTypeVal.Value;
            string equipTyp = hdfEquipTypeVal.Value;

            PermitLoadChartValDtoVo newLoadDetails = new PermitLoadChartValDtoVo();
            var context = UtilSettings.SessionContext;
            string contType = string.Empty;
            var usrCons = new PermitWebApp.UserControl.UCAxleDescription();

            //Get Code table description for code "MOBILE_CRANESCONST" to check whether it is mobiile cranes type permit (annual, special)
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                contType = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                // The comparison is trimmed and case-insensitive. Here IsMobileCrane is only ever
                // set to "Y". A non-matching category leaves the earlier value until
                // BindLoadDetailsGridAll sets it.
                if (loadCat.Trim().ToUpper() == contType.Trim().ToUpper())
                {
                    UCAxleDescriptionEdit.IsMobileCrane = "Y";
                    UCAxleDescriptionEdit2.IsMobileCrane = "Y";
                }
            }

            // This is the OTHER equipment-type entry. When the chosen equipment type equals its
            // text in the user's language, the matching free-text box supplies VehicleType and is
            // copied into hdfOtherEquipmentTypeTextVal. Otherwise VehicleType stays unset.
            CodeTableDto codeOther = null;
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            { codeOther = GenServiceFactory.getCodeTableService().getCodeTableDesc("OEQUPTYP", ODOWConstants.EquipmentTypeCodes.OTHER); }
            else
            { codeOther = GenServiceFactory.getCodeTableService().getCodeTableDesc("PLOADETP", ODOWConstants.EquipmentTypeCodes.OTHER); }

            string englishNree = string.Empty;
            if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                englishNree = codeOther.TableE;
            else
                englishNree = codeOther.TableF;

            if (equipTyp == englishNree)
            {
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    hdfOtherEquipmentTypeTextVal.Value = txtOtherEquipmentType.Text;
                    newLoadDetails.VehicleType = txtOtherEquipmentType.Text;
                }
                else
                {
                    hdfOtherEquipmentTypeTextVal.Value = txtOtherEquipmentTypePr.Text;
                    newLoadDetails.VehicleType = txtOtherEquipmentTypePr.Text;
                }
            }

            newLoadDetails.LoadCategory = loadCat;
            newLoadDetails.LoadSubCategory = subCat;
            newLoadDetails.AuthorizingLoadDescE = hfAuthMvtOfE.Value.Trim();
            newLoadDetails.AuthorizingLoadDescF = hfAuthMvtOfF.Value.Trim();
            // For OPT-2, ALoadType is set either way. OtherLdCat is filled from txtLoadType only
            // when the subcategory code is in ANNUAL_OTHER_LOAD_SUB_CAT or the load-type code is
            // in ANNUAL_OTHER_LOAD_TYPE. If the subcategory has no code-table match, neither field
            // is set, even when the load type would match.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                var loadTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");

                CodeTableDto loadTypecode = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    loadTypecode = loadTypes.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    loadTypecode = loadTypes.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }

                var loadSubCategories = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                CodeTableDto code = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    code = loadSubCategories.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    code = loadSubCategories.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }

                if (code != null)
                {
                    if (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => StringUtil.equalsIgnoreCase(a, code.TableCode)) || (loadTypecode != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => StringUtil.equalsIgnoreCase(a, loadTypecode.TableCode))))
                    {
                        newLoadDetails.ALoadType = loadTyp;
                        newLoadDetails.OtherLdCat = txtLoadType.Text.Trim();
                    }
                    else
                        newLoadDetails.ALoadType = loadTyp;
                }
            }
            else
            {
                // Here ALoadType is set even when the load type is not found. OtherLdCat is filled
                // from txtLoadTypePr only when the code is in PROJECT_OTHER_LOAD_TYPE, compared
                // exactly.
                var loadTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");

                CodeTableDto code = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    // Unlike the annual branch, this match is exact and case-sensitive.
                    code = loadTypes.Where(a => a.TableE == hdfLoadTypeVal.Value.Trim()).FirstOrDefault();
                }
                else
                {
                    code = loadTypes.Where(a => a.TableF == hdfLoadTypeVal.Value.Trim()).FirstOrDefault();
                }

                if (code != null && ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == code.TableCode))
                {
                    newLoadDetails.ALoadType = loadTyp;
                    newLoadDetails.OtherLdCat = txtLoadTypePr.Text.Trim();
                }
                else
                    newLoadDetails.ALoadType = loadTyp;
            }

            newLoadDetails.EquipType = equipTyp;
            // Each HTA-only flag becomes Constants.YES or NO. The matching allowed dimension is
            // read only while its box is unchecked, so a checked box leaves it at its default. An
            // empty text box gives 0, and text that is not a number makes Convert.ToDecimal throw.
            newLoadDetails.WidthHtaOnly = chkHtaWidth.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaWidth.Checked)
            {
                newLoadDetails.AllwdWidthTwoLane = txtTwoLane.Text == string.Empty ? 0 : Convert.ToDecimal(txtTwoLane.Text);
                newLoadDetails.AllwdWidthMultiLane = txtMultiLane.Text == string.Empty ? 0 : Convert.ToDecimal(txtMultiLane.Text);
            }

            newLoadDetails.HeightHtaOnly = chkHtaHeight.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaHeight.Checked)
                newLoadDetails.AllwdHeight = txtMaxHeight.Text == string.Empty ? 0 : Convert.ToDecimal(txtMaxHeight.Text);

            newLoadDetails.LengthHtaOnly = chkHtaLength.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaLength.Checked)
                newLoadDetails.AllwdLength = txtMaxLoadLength.Text == string.Empty ? 0 : Convert.ToDecimal(txtMaxLoadLength.Text);

            newLoadDetails.WeightHtaOnly = chkHtaWeight.Checked ? Constants.YES : Constants.NO;
            newLoadDetails.WeightStdOnly = chkStdAnnual.Checked ? Constants.YES : Constants.NO;
            newLoadDetails.WeightSpcOnly = chkSpecialWts.Checked ? Constants.YES : Constants.NO;
            newLoadDetails.WeightEnhOnly = chkEnhancedWgt.Checked ? Constants.YES : Constants.NO;
            // hdfLoadId must hold an integer, or int.Parse throws.
            newLoadDetails.LoadId = int.Parse(hdfLoadId.Value);
            // Rear overhang uses TryParse, so bad text becomes 0 instead of throwing. Example:
            // "1.5" gives 1.5 and "abc" gives 0. An empty box gives 0 as well.
            if (txtRearOverhang.Text.Trim() != string.Empty)
            {
                var rearOverHang = 0.0m;
                decimal.TryParse(txtRearOverhang.Text.Trim(), out rearOverHang);
                newLoadDetails.RearOverhang = rearOverHang;
            }
            else
                newLoadDetails.RearOverhang = Convert.ToDecimal(0.00);

            // Make, model, serial, unit, VIN, VCE number and axle count are copied only while
            // txtMake is enabled. An empty axle box gives null, not 0.
            if (txtMake.Enabled)
            {
                newLoadDetails.Make = txtMake.Text.Trim();
                newLoadDetails.ModelNbr = txtModelNo.Text.Trim();
                newLoadDetails.SerialNbr = txtSerialNo.Text.Trim();
                newLoadDetails.UnitNbr = txtUnitNo.Text.Trim();
                newLoadDetails.Vin = txtVin.Text.Trim();
                newLoadDetails.VceFileNbr = txtVCENoAn.Text;
                if (txtNoOfAxle.Text.Trim() == string.Empty)
                {
                    newLoadDetails.NbrOfAxle = null;
                }
                else
                {
                    newLoadDetails.NbrOfAxle = Convert.ToInt32(txtNoOfAxle.Text.Trim());
                }
            }

            // The boom-dolly axle count is read only when its box is enabled, editable and
            // non-empty; otherwise NbrOfAxleBoomDly stays unset.
            if (txtNoOfAxleOfBoomDolly.Enabled && !txtNoOfAxleOfBoomDolly.ReadOnly && txtNoOfAxleOfBoomDolly.Text.Trim() != string.Empty)
            {
                newLoadDetails.NbrOfAxleBoomDly = Convert.ToInt32(txtNoOfAxleOfBoomDolly.Text.Trim());
            }
            // Any state other than rdoYes checked, including neither button checked, gives "N".
            if (rdoYes.Checked)
                newLoadDetails.IsCommercialVehicle = Constants.YES;
            else
                newLoadDetails.IsCommercialVehicle = Constants.NO;

            return newLoadDetails;
        }

        /// <summary>
        /// Rebinds gvLoadDetails and brings the special-weight controls in line with the list. A
        /// null list is treated as empty. With more than two special-weight rows an error is raised
        /// and the grid is not rebound. The closing steps still run in that case:
        /// GetSpecilWeightCount, EnableDesableAxleVechicleDetails, hdfSWgtRequsted and
        /// bindAxleDefaultAxleDetails.
        /// </summary>
        private void BindLoadDetailsGridAll(System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo> mcsPermitLoadChartDtoVos)
        {
            AppErrors errors = new AppErrors();
            var Context = UtilSettings.SessionContext;
            if (mcsPermitLoadChartDtoVos == null)
                mcsPermitLoadChartDtoVos = new System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo>();

            // An empty list hides the container and sets hdfSWgtRequsted to "N"; that flag is set
            // again near the end from the rows.
            if (mcsPermitLoadChartDtoVos != null && mcsPermitLoadChartDtoVos.Count > 0)
            {
                pnLoadDetailsGridContainer.Visible = true;
            }
            else
            {
                hdfSWgtRequsted.Value = "N";
                pnLoadDetailsGridContainer.Visible = false;
            }

            if (mcsPermitLoadChartDtoVos.Count > 0)
            {
                // For OPT-2, the first row's category is compared with the MOBILE_CRANES text and
                // stored in ViewState["loadcat"]. For OPT-1 the flag comes from
                // UCSingleLoadDetailsEdit.SLoadType and only the first editor is set. Otherwise it
                // becomes "Y" when PermitCd appears in the comma-separated
                // MobileCraneVCEApplication setting, and is left unchanged if not.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    var contType = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                    var currLoadCat = mcsPermitLoadChartDtoVos.Select(a => a.LoadCategory).First();
                    ViewState["loadcat"] = currLoadCat;

                    if (currLoadCat.Trim().ToUpper() == contType.Trim().ToUpper())
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "Y";
                        UCAxleDescriptionEdit2.IsMobileCrane = "Y";
                    }
                    else
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "N";
                        UCAxleDescriptionEdit2.IsMobileCrane = "N";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    if (UCSingleLoadDetailsEdit.SLoadType.Trim() == ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE)
                        UCAxleDescriptionEdit.IsMobileCrane = "Y";
                    else
                        UCAxleDescriptionEdit.IsMobileCrane = "N";
                }
                else if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(Context.PermitCd))
                {
                    UCAxleDescriptionEdit.IsMobileCrane = "Y";
                }
            }

            // Two rows get "1" and "2" by list order where empty, both groups are enabled and both
            // find buttons disabled. One row defaults to "1" and enables only its own slot,
            // blanking the other slot's box and editor. No rows disables and blanks both slots.
            // Example: rows with "" and "2" become "1" and "2". Because the list holds the same
            // row objects, these slot values reach the bound grid.
            var specialweight = mcsPermitLoadChartDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
            if (specialweight.Count > 2)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4137", "2"));
            }
            else if (specialweight.Count == 2)
            {
                specialweight[0].SpcWgtNbr = (specialweight[0].SpcWgtNbr == string.Empty || specialweight[0].SpcWgtNbr == null) ? "1" : specialweight[0].SpcWgtNbr;
                specialweight[1].SpcWgtNbr = (specialweight[1].SpcWgtNbr == string.Empty || specialweight[1].SpcWgtNbr == null) ? "2" : specialweight[1].SpcWgtNbr;

                pnlAxleDtlGroup.Enabled = true;
                pnlAxleDtlGroup2.Enabled = true;
                UCAxleDescriptionEdit.doEnabled();
                UCAxleDescriptionEdit2.doEnabled();
                btnFindVce.Enabled = false;
                btnFindVce2.Enabled = false;

                // A slot that already has a VCE number gets its editor's Clear button turned off;
                // an empty slot gets it turned on.
                if (StringUtil.isNotEmpty(txtSVceNO.Text))
                    UCAxleDescriptionEdit.setCleartBtn = false;
                else
                    UCAxleDescriptionEdit.setCleartBtn = true;

                if (StringUtil.isNotEmpty(txtSVceNO2.Text))
                    UCAxleDescriptionEdit2.setCleartBtn = false;
                else
                    UCAxleDescriptionEdit2.setCleartBtn = true;
            }
            else if (specialweight.Count == 1)
            {
                specialweight[0].SpcWgtNbr = (specialweight[0].SpcWgtNbr == string.Empty || specialweight[0].SpcWgtNbr == null) ? "1" : specialweight[0].SpcWgtNbr;


                // A lone row whose slot is neither "1" nor "2" matches no branch and leaves the
                // controls as they were.
                if (specialweight[0].SpcWgtNbr.Equals("2"))
                {
                    pnlAxleDtlGroup2.Enabled = true;
                    UCAxleDescriptionEdit2.doEnabled();
                    pnlAxleDtlGroup.Enabled = false;
                    txtSVceNO.Text = string.Empty;
                    UCAxleDescriptionEdit.setBlank();
                    if (StringUtil.isNotEmpty(txtSVceNO2.Text))
                    {
                        btnFindVce2.Enabled = false;
                        UCAxleDescriptionEdit2.setCleartBtn = false;
                    }
                    else
                    {
                        btnFindVce2.Enabled = true;
                        UCAxleDescriptionEdit2.setCleartBtn = true;
                    }

                }
                else if (specialweight[0].SpcWgtNbr.Equals("1"))
                {
                    pnlAxleDtlGroup.Enabled = true;
                    txtSVceNO.ReadOnly = true;
                    pnlAxleDtlGroup2.Enabled = false;
                    UCAxleDescriptionEdit.doEnabled();
                    txtSVceNO2.Text = string.Empty;
                    UCAxleDescriptionEdit2.setBlank();
                    if (StringUtil.isNotEmpty(txtSVceNO.Text))
                    {
                        btnFindVce.Enabled = false;
                        UCAxleDescriptionEdit.setCleartBtn = false;
                    }
                    else
                    {
                        btnFindVce.Enabled = true;
                        UCAxleDescriptionEdit.setCleartBtn = true;
                    }
                }
            }
            else
            {
                pnlAxleDtlGroup.Enabled = false;
                pnlAxleDtlGroup2.Enabled = false;
                txtSVceNO.Text = string.Empty;
                txtSVceNO2.Text = string.Empty;
                UCAxleDescriptionEdit.setBlank();
                UCAxleDescriptionEdit2.setBlank();
            }

            // At this point IsValid depends only on the special-weight count check above.
            IsValid = SetValidateMessage(errors);
            if (IsValid)
            {
                gvLoadDetails.DataSource = mcsPermitLoadChartDtoVos;
                gvLoadDetails.DataBind();

                // For OPT-2 with rows, hdfLoadCatForDisable gets the first row's category.
                // Otherwise AN10 and codes in SELF_ISSUING_SINGLE_TRIP_PERMITS get fixed
                // code-table texts. Permit codes outside PERMIT_TYPES_DISABLE_LOAD_CAT get an
                // empty value. Codes inside it keep the previous value.
                if (mcsPermitLoadChartDtoVos.Count > 0 && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    hdfLoadCatForDisable.Value = mcsPermitLoadChartDtoVos[0].LoadCategory;
                }
                else if (StringUtil.equalsIgnoreCase(Context.PermitCd, "AN10"))
                {
                    var contType = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);
                    hdfLoadCatForDisable.Value = contType;
                }
                else if (StringUtil.equalsIgnoreCaseOr(Context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    var contType = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.GENERAL);
                    hdfLoadCatForDisable.Value = contType;
                }
                else if (!StringUtil.equalsIgnoreCaseOr(Context.PermitCd, ODOWConstants.PERMIT_TYPES_DISABLE_LOAD_CAT))
                {
                    hdfLoadCatForDisable.Value = string.Empty;
                }
            }
            // GetSpecilWeightCount takes no argument, so this count comes from page state rather
            // than from mcsPermitLoadChartDtoVos. A count above zero enables the axle and vehicle
            // details.
            int count = GetSpecilWeightCount();
            EnableDesableAxleVechicleDetails(count > 0);
            // hdfSWgtRequsted ends up showing whether any row has WeightSpcOnly "Y", even when the
            // grid was not rebound because of the error above.
            if (mcsPermitLoadChartDtoVos.Where(a => a.WeightSpcOnly == "Y").Count() > 0)
            {
                hdfSWgtRequsted.Value = "Y";
            }
            else
            {
                hdfSWgtRequsted.Value = "N";
            }
            // Runs on every call, after the enable states above are settled.
            bindAxleDefaultAxleDetails();
        }
    }
}
