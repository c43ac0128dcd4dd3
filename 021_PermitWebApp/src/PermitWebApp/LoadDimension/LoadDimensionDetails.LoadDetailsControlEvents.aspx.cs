/*
 * Fills placeholder tokens in the authorizing load descriptions and drives several controls on the
 * load dimension page. substitudeLoadDetails rewrites each item's English and French description
 * in place. It resolves load type, sub category and equipment type through code tables chosen by
 * the page's load panel type and the user's language, then fills the make, model, serial and axle
 * tokens. The two RowDataBound handlers pick per-language text from hidden fields in each grid row
 * and adjust the weight and width labels. The checkbox and text box handlers keep the width and
 * length fields in step with configured values, and the validation helpers turn AppErrors into
 * validator messages and the page's IsValid state.
 */
using GenServiceLayer.service;
using GenUtil.Dto.OO.Vo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using static GenUtil.Util.Constants;
using System.Data;
using GenUtil.Dto;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : GenUtil.Util.McsPage
    {
        const string yesFlag = "Y";
        const string noFlag = "N";

        public string initialize = "function initialize() {}";

        /// <summary>
        /// Changes each item in place and returns nothing. Each item goes through the same order of
        /// steps: type-specific tokens first, then the VehicleType fallback for equipment, then the
        /// generic tokens. Because of this order, a token already resolved from a code table is
        /// never overwritten by the fallback.
        /// </summary>
        private void substitudeLoadDetails(List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            foreach (var item in PermitLoadChartValDtoVos)
            {
                // Both templates are upper-cased before any token is replaced, so tokens match
                // even if they are stored in lower case, while inserted values keep their own
                // case. Example: the template "Carry <<#MAKE#>> <<#MODEL NO.#>>" with Make "Cat"
                // and ModelNbr "D9" ends as "CARRY Cat D9".
                string loadDescriptionE = item.AuthorizingLoadDescE.ToUpper();
                string loadDescriptionF = item.AuthorizingLoadDescF.ToUpper();

                // Turns a null OtherLdCat into an empty string so that the OtherLdCat.ToString()
                // calls below insert nothing instead of throwing.
                item.OtherLdCat = item.OtherLdCat != null ? item.OtherLdCat : string.Empty;

                // The OPT-3 panel resolves tokens from the PLOADTYP and PLOADETP tables. Every
                // other panel uses ALOADTYP, ALOADSCT and ALOADETP and may also set RearOverhang.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    var loadType = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                    CodeTableDto code = null;
                    // Lookups in this branch compare the item's value with the localized display
                    // text (TableE or TableF) by exact, case-sensitive equality, not with
                    // TableCode, and the first match wins.
                    if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                    {
                        code = loadType.Where(a => a.TableE == item.ALoadType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        code = loadType.Where(a => a.TableF == item.ALoadType.ToString()).FirstOrDefault();
                    }

                    // When the matched code is one of the project "other" load types, the
                    // free-text OtherLdCat replaces the token. When no code matched, the token is
                    // left in the text.
                    if (code != null && ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == code.TableCode))
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                    }
                    else if (code != null)
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#LOAD TYPE#>>", code.TableE.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#LOAD TYPE#>>", code.TableF.ToString());
                    }

                    var projectEquip = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADETP");
                    CodeTableDto codeEquipmentType = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                    {
                        codeEquipmentType = projectEquip.Where(a => a.TableE == item.EquipType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        codeEquipmentType = projectEquip.Where(a => a.TableF == item.EquipType.ToString()).FirstOrDefault();
                    }

                    // Equipment follows the same pattern. An "other" equipment code inserts the
                    // item's VehicleType text, a normal code inserts its localized names, and no
                    // match leaves the token for the fallback after this branch.
                    if (codeEquipmentType != null && ODOWConstants.OTHER_EQUIPMENTS.Any(a => a == codeEquipmentType.TableCode))
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                    }
                    else if (codeEquipmentType != null)
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableE.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableF.ToString());
                    }
                }
                else
                {
                    var aLdTyp = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                    CodeTableDto aLdTypcode = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                    {
                        // The load type is taken first from the page's hidden field, trimmed and
                        // matched case-insensitively. The item's own ALoadType is tried only when
                        // that lookup finds nothing and ALoadType is not blank.
                        aLdTypcode = aLdTyp.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();

                    }
                    else
                    {
                        aLdTypcode = aLdTyp.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                    }

                    if (aLdTypcode == null && StringUtil.isNotBlank(item.ALoadType))
                    {
                        if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                        {
                            aLdTypcode = aLdTyp.Where(a => StringUtil.equalsIgnoreCase(a.TableE, item.ALoadType.Trim())).FirstOrDefault();
                        }
                        else
                        {
                            aLdTypcode = aLdTyp.Where(a => StringUtil.equalsIgnoreCase(a.TableF, item.ALoadType.Trim())).FirstOrDefault();
                        }
                    }

                    var aloadSubCat = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                    CodeTableDto code = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                    {
                        // Sub category matching is case-insensitive against the localized text of
                        // ALOADSCT.
                        code = aloadSubCat.Where(a => StringUtil.equalsIgnoreCase(a.TableE, item.LoadSubCategory.ToString())).FirstOrDefault();
                    }
                    else
                    {
                        code = aloadSubCat.Where(a => StringUtil.equalsIgnoreCase(a.TableF, item.LoadSubCategory.ToString())).FirstOrDefault();
                    }

                    // When either the sub category or the load type is an annual "other" code,
                    // OtherLdCat fills both the LOAD TYPE and SUB CATEGORY tokens, so the free
                    // text takes precedence over any code-table names.
                    if ((code != null && ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == code.TableCode)) || (aLdTypcode != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => a == aLdTypcode.TableCode)))
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());

                        loadDescriptionE = loadDescriptionE.Replace("<<#SUB CATEGORY#>>", item.OtherLdCat.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#SUB CATEGORY#>>", item.OtherLdCat.ToString());
                    }
                    else
                    {
                        // Load type and sub category are replaced independently here, so one of
                        // them can resolve while the other token stays in the text.
                        if (aLdTypcode != null)
                        {
                            loadDescriptionE = loadDescriptionE.Replace("<<#LOAD TYPE#>>", aLdTypcode.TableE.ToString());
                            loadDescriptionF = loadDescriptionF.Replace("<<#LOAD TYPE#>>", aLdTypcode.TableF.ToString());
                        }

                        // A LoadSubCategory that matches no ALOADSCT entry leaves the placeholder
                        // for later steps, and the permit check below skips it as well.
                        if (code != null)
                        {
                            loadDescriptionE = loadDescriptionE.Replace("<<#SUB CATEGORY#>>", code.TableE.ToString());
                            loadDescriptionF = loadDescriptionF.Replace("<<#SUB CATEGORY#>>", code.TableF.ToString());
                        }
                    }

                    // For the three listed permit subtypes, a towed device or apparatus sub
                    // category sets RearOverhang to the value parsed from the literal 7.5. A null
                    // sub category code skips this step. The permit code is read from
                    // UtilSettings' session context, while the language checks in this method read
                    // ODOWSettings'.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd,
                        new string[] {ODOWConstants.AnnualSubtypes.ANNUAL_GENERAL_LOADS,
                            ODOWConstants.AnnualSubtypes.ENHANCED_GENERAL_LOADS,
                            ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS
                        }) && code != null && StringUtil.equalsIgnoreCase(code.TableCode, ODOWConstants.LoadSubCategoryCodes.TOWED_DEVICE_OR_APPARATUS))
                    {
                        decimal.TryParse("7.5", out decimal plfInTandemAxleSpacing);
                        item.RearOverhang = plfInTandemAxleSpacing;
                    }

                    // Mirrors the project equipment step, but looks up ALOADETP.
                    var aloadEquip = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
                    CodeTableDto codeEquipmentType = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                    {
                        codeEquipmentType = aloadEquip.Where(a => a.TableE == item.EquipType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        codeEquipmentType = aloadEquip.Where(a => a.TableF == item.EquipType.ToString()).FirstOrDefault();
                    }

                    if (codeEquipmentType != null && ODOWConstants.OTHER_EQUIPMENTS.Any(a => a == codeEquipmentType.TableCode))
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                    }
                    else if (codeEquipmentType != null)
                    {
                        loadDescriptionE = loadDescriptionE.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableE.ToString());
                        loadDescriptionF = loadDescriptionF.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableF.ToString());
                    }
                }

                // Fallback for the equipment token: if neither branch replaced it, a non-null
                // VehicleType fills it. When VehicleType is null, the token remains in the text.
                if (item.VehicleType != null)
                {
                    loadDescriptionE = loadDescriptionE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                    loadDescriptionF = loadDescriptionF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                }

                // The generic tokens apply to every panel type. String.Replace removes a token
                // outright when the replacement, such as a null Make, is null.
                loadDescriptionE = loadDescriptionE.Replace("<<#NO. OF AXLE#>>", item.NbrOfAxle.ToString());
                loadDescriptionF = loadDescriptionF.Replace("<<#NO. OF AXLE#>>", item.NbrOfAxle.ToString());
                loadDescriptionE = loadDescriptionE.Replace("<<#MAKE#>>", item.Make);
                loadDescriptionF = loadDescriptionF.Replace("<<#MAKE#>>", item.Make);
                loadDescriptionE = loadDescriptionE.Replace("<<#MODEL NO.#>>", item.ModelNbr);
                loadDescriptionF = loadDescriptionF.Replace("<<#MODEL NO.#>>", item.ModelNbr);
                loadDescriptionE = loadDescriptionE.Replace("<<#SERIAL NO.#>>", item.SerialNbr);
                loadDescriptionF = loadDescriptionF.Replace("<<#SERIAL NO.#>>", item.SerialNbr);
                loadDescriptionE = loadDescriptionE.Replace("<<#NO. OF AXLE OF BOOM DOLLY#>>", item.NbrOfAxleBoomDly.ToString());
                loadDescriptionF = loadDescriptionF.Replace("<<#NO. OF AXLE OF BOOM DOLLY#>>", item.NbrOfAxleBoomDly.ToString());
                // Writing the results back onto the items is how they reach the caller.
                item.AuthorizingLoadDescE = loadDescriptionE;
                item.AuthorizingLoadDescF = loadDescriptionF;
            }
        }

        /// <summary>
        /// Runs once per grid row and skips header, footer and pager rows. Each data row carries
        /// both language versions of its movement text in hidden fields, and the visible link text
        /// is chosen at bind time from the session language.
        /// </summary>
        protected void gvLoadDetails_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var sessionContext = UtilSettings.SessionContext;
                LinkButton lbtnAuthMvtOf = e.Row.FindControl("lbtnAuthMvtOf") as LinkButton;
                HiddenField hfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;
                Label lblWeightStdOnly = e.Row.FindControl("lblWeightStdOnly") as Label;
                HiddenField hfWeightStdOnly = e.Row.FindControl("hfWeightStdOnly") as HiddenField;
                if (sessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfE.Value;
                }
                else
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }
                // Applies to project permits only. A trimmed "Y" in hfWeightStdOnly swaps in the
                // project standard label. When hfWidthHtaOnly equals Constants.NO, the two-lane
                // width label takes the hidden value and the multi-lane label is blanked.
                if (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    if (hfWeightStdOnly.Value.Trim().Equals("Y"))
                    {
                        lblWeightStdOnly.Text = Resources.Text.lblStdProject;
                    }

                    if ((e.Row.FindControl("hfWidthHtaOnly") as HiddenField).Value == Constants.NO)
                    {
                        Label lblAllwdWidthTwoLane = e.Row.FindControl("lblAllwdWidthTwoLane") as Label;
                        HiddenField hfAllwdWidthTwoLane = e.Row.FindControl("hfAllwdWidthTwoLane") as HiddenField;
                        Label lblAllwdWidthMultiLane = e.Row.FindControl("lblAllwdWidthMultiLane") as Label;
                        lblAllwdWidthTwoLane.Text = hfAllwdWidthTwoLane.Value;
                        lblAllwdWidthMultiLane.Text = string.Empty;
                    }
                }

                Label lblWeightSpcOnly = e.Row.FindControl("lblWeightSpcOnly") as Label;
                HiddenField hfWeightSpcOnly = e.Row.FindControl("hfWeightSpcOnly") as HiddenField;
                HiddenField hdfSpcWgtNbr = e.Row.FindControl("hdfSpcWgtNbr") as HiddenField;
                // Special weight rows show the resource label, a dash and the number, for example
                // "<label> - 3" when hdfSpcWgtNbr holds 3. The flag must be exactly "Y", since it
                // is compared without trimming.
                if (hfWeightSpcOnly.Value.Equals("Y"))
                {
                    lblWeightSpcOnly.Text = Resources.Text.lblSpecialWts + " - " + hdfSpcWgtNbr.Value;
                }
            }
        }

        /// <summary>
        /// Repeats the row logic of gvLoadDetails_RowDataBound for the confirmation grid, where the
        /// movement text sits in a Label rather than a LinkButton. Both handlers need to change
        /// together to keep the two grids consistent.
        /// </summary>
        protected void gvLoadDetailsConfirm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var sessionContext = UtilSettings.SessionContext;
                Label lbtnAuthMvtOf = e.Row.FindControl("lbtnAuthMvtOf") as Label;
                HiddenField hfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;
                Label lblWeightStdOnly = e.Row.FindControl("lblWeightStdOnly") as Label;
                HiddenField hfWeightStdOnly = e.Row.FindControl("hfWeightStdOnly") as HiddenField;
                if (sessionContext.UserLanguagePref == LanguagePreferences.ENGLISH)
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfE.Value;
                }
                else
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }

                if (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    if (hfWeightStdOnly.Value.Trim().Equals("Y"))
                    {
                        lblWeightStdOnly.Text = Resources.Text.lblStdProject;
                    }
                    
                    if ((e.Row.FindControl("hfWidthHtaOnly") as HiddenField).Value == Constants.NO)
                    {
                        Label lblAllwdWidthTwoLane = e.Row.FindControl("lblAllwdWidthTwoLane") as Label;
                        HiddenField hfAllwdWidthTwoLane = e.Row.FindControl("hfAllwdWidthTwoLane") as HiddenField;
                        Label lblAllwdWidthMultiLane = e.Row.FindControl("lblAllwdWidthMultiLane") as Label;
                        lblAllwdWidthTwoLane.Text = hfAllwdWidthTwoLane.Value;
                        lblAllwdWidthMultiLane.Text = string.Empty;
                    }
                }

                Label lblWeightSpcOnly = e.Row.FindControl("lblWeightSpcOnly") as Label;
                HiddenField hfWeightSpcOnly = e.Row.FindControl("hfWeightSpcOnly") as HiddenField;
                HiddenField hdfSpcWgtNbr = e.Row.FindControl("hdfSpcWgtNbr") as HiddenField;
                if (hfWeightSpcOnly.Value.Equals("Y"))
                {
                    lblWeightSpcOnly.Text = Resources.Text.lblSpecialWts + " - " + hdfSpcWgtNbr.Value;
                }
            }
        }
        /// <summary>
        /// Checking the box fills the width with the configured value and locks the field.
        /// Unchecking clears the field and unlocks it, so any earlier user entry is lost.
        /// </summary>
        protected void chkHTA_CheckedChanged(object sender, EventArgs e)
        {
            var htaWidth = ODOWSettings.HTA_WIDTH;
            if(chkHTA.Checked)
            {

                txtWidth.Text = htaWidth;
                txtWidth.ReadOnly = true;
            }
            else
            {
                txtWidth.Text = "";
                txtWidth.ReadOnly = false;
            }
            
        }
        /// <summary>
        /// Works like chkHTA_CheckedChanged, but for length, using the single-operate length
        /// setting.
        /// </summary>
        protected void chkLengthHTA_CheckedChanged(object sender, EventArgs e)
        {
            var htaLength = ODOWSettings.HTA_LENGTH_SINGLE_OPERATE;
            if (chkLengthHTA.Checked)
            {
                txtLength.Text = htaLength;
                txtLength.ReadOnly = true;
            }
            else
            {
                txtLength.Text = "";
                txtLength.ReadOnly = false;
            }

            
        }

        protected void txtWidth_TextChanged(object sender, EventArgs e)
        {
            var htaWidth = ODOWSettings.HTA_WIDTH;
            double enteredWidth;
            if (double.TryParse(txtWidth.Text, out enteredWidth) && Convert.ToDouble(htaWidth) == enteredWidth)
            {
                txtWidth.ReadOnly = true;
                chkHTA.Checked = true;
            }
            else
            {
                txtWidth.ReadOnly = false;
                chkHTA.Checked = false;
            }
        }

        /// <summary>
        /// Length counterpart of txtWidth_TextChanged, compared against the single-operate length
        /// setting.
        /// </summary>
        protected void txtLength_TextChanged(object sender, EventArgs e)
        {
            var htaLength = ODOWSettings.HTA_LENGTH_SINGLE_OPERATE;
            double enteredLength;
            if (double.TryParse(txtLength.Text.Trim(), out enteredLength) && Convert.ToDouble(htaLength) == enteredLength)
            {
                txtLength.ReadOnly = true;
                chkLengthHTA.Checked = true;
            }
            else
            {
                txtLength.ReadOnly = false;
                chkLengthHTA.Checked = false;
            }
        }

        /// <summary>
        /// Sets the tow, carry and operate labels from the LOADDESC table using codes T, C and O.
        /// Each code must exist, because Find returns null for a missing entry and reading TableE
        /// or TableF would then throw. Any language value other than "E" gets the French text.
        /// </summary>
        private void FillRbtnListLoadDescription()
        {
            var codeTableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");

            if (UtilSettings.SessionContext.UserLanguagePref == "E")
            {
                lblTow.Text = codeTableDtoList.Find(a => a.TableCode == "T").TableE;
                lblCarry.Text = codeTableDtoList.Find(a => a.TableCode == "C").TableE;
                lblOperate.Text = codeTableDtoList.Find(a => a.TableCode == "O").TableE;

            }
            else
            {
                lblTow.Text = codeTableDtoList.Find(a => a.TableCode == "T").TableF;
                lblCarry.Text = codeTableDtoList.Find(a => a.TableCode == "C").TableF;
                lblOperate.Text = codeTableDtoList.Find(a => a.TableCode == "O").TableF;
            }

        }

        /// <summary>
        /// Button Event:CLICK
        /// 
        /// Validates the VCE number and populates the VCE details when it is valid.
        /// </summary>
        protected void btnPopulateVCEDet_Click(object sender, EventArgs e)
        {
            _ = ODOWSettings.SessionContext;
            AppErrors localAppErrors = new AppErrors();

            // A blank number adds GEN4223 with the label's text as its argument and skips
            // validation.
            if (StringUtil.isBlank(txtVCENoAn.Text))
            {
                localAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblVCENoAn.Text));
            }
            else
            {
                // Details are filled only when validation finds no blocking error. An overridable
                // error that has not been authenticated also blocks.
                validateVCeNbr(localAppErrors, txtVCENoAn.Text.Trim());

                IsValid = SetValidateMessage(localAppErrors);

                if (IsValid)
                {
                    fillDetailsFromVCENbr();
                }
            }

            // Runs for both paths so that the blank-input error is displayed. In the non-blank
            // path it applies the same collection a second time.
            IsValid = SetValidateMessage(localAppErrors);

        }

        #region " Validations "
        /// <summary>
        /// Merges hard errors, overridable errors and warnings into one collection in that order,
        /// so messages appear in that order. SetValidateMessage then decides the result.
        /// </summary>
        private bool SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            AppErrors localAppErrors = new AppErrors();
            localAppErrors.addAppErrors(appErrors);
            localAppErrors.addAppErrors(appErrorsOverridable);
            localAppErrors.addAppErrors(appWarnings);

            return SetValidateMessage(localAppErrors);
        }
        /// <summary>
        /// Returns false only for blocking errors. Warnings are still shown through
        /// CustomValidator1 but leave the result true. The override control is hidden first and
        /// shown again only when it is needed.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            OverrideAuthenticator1.Visible = false;
            // Overridable errors block until OverrideAuthenticator1 is authenticated. The
            // displayed message then lists the whole collection, not only the overridable part.
            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                isValid = false;
                OverrideAuthenticator1.Visible = true;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
            }
            else
            {
                // Once the override is authenticated, or when there are no overridable errors,
                // overridable entries are dropped. Example: a collection holding only a warning
                // reaches the else-if, shows the warning and returns true.
                AppErrors appErrors1 = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(appErrors1) != null)
                {
                    isValid = false;
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors1);
                    CustomValidator1.IsValid = false;
                }
                else if (AppUtil.extractMessages(appErrors1) != null)
                {
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors1);
                    CustomValidator1.IsValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Checking rdoNo adds GEN4336. The page's IsValid is set from the shared message logic.
        /// </summary>
        protected void CustomValidator2_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors localAppErrors = new AppErrors();

            if (rdoNo.Checked)
            {
                localAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4336"));
            }
            IsValid = this.SetValidateMessage(localAppErrors);
        }
        #endregion
    }
}
