/*
 * Turns the page's controls into the definition's general property rows and keeps the permit code
 * in step with the chosen category. PermitTypeDdl_SelectedIndexChanged either clears the form for
 * a new type or fills it from the latest stored definition. getPermitDefDtoList reads the controls
 * at the moment it is called and builds one row per property through getCdPermitDefinitionDto.
 * Each row gets the base jurisdiction, the typed permit code, the current time and the session
 * user. Check box lists become one row per ticked item through AddSelected, and number-plus-unit
 * fields become single text values.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral
    {
        /// <summary>
        /// "N" starts a new permit type (the code begins with the category's code); any other
        /// value loads that permit type's stored definition into the page.
        /// </summary>
        protected void PermitTypeDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is trimmed before the compare, so a padded "N " still counts as a new
            // permit type.
            if (ddlPermitType.SelectedValue.Trim().Equals("N"))
            {
                // Only these six text boxes are cleared here; check boxes, lists and the other
                // inputs keep what they showed.
                txtPermitCode.Text = string.Empty;
                txtPermitNameEn.Text = string.Empty;
                txtPermitNameFr.Text = string.Empty;
                txtPermitDesc.Text = string.Empty;
                txtEffDate.Text = string.Empty;
                txtExpDate.Text = string.Empty;
                // The code box was just emptied, so the new code is the category code alone; with
                // a category of "AB" the box becomes "AB".
                setPermitCDFromPermitCategory(ddlPermitCategory.SelectedValue.Trim());
                return;
            }
            // Reads the latest stored version of the selected type for the base jurisdiction.
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService()
                .getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, ddlPermitType.SelectedValue.Trim());
            // When no stored version is found, the page keeps what it already showed.
            if (cdPermitTypesDto != null)
            {
                FillAllDetails(cdPermitTypesDto);
            }
        }

        /// <summary>
        /// The first two characters of a permit code are its category's code: a new code starts
        /// with them, and what was typed after them is kept.
        /// </summary>
        private void setPermitCDFromPermitCategory(string permitCategory)
        {
            // Runs only for a new permit type; for an existing type, or when the category is
            // blank, the code is left as typed.
            if (!ddlPermitType.SelectedValue.Trim().Equals("N") || StringUtil.isBlank(permitCategory))
            {
                return;
            }
            string permitCode = txtPermitCode.Text.Trim();
            // The first two characters are always dropped, whatever the category's length: "XY123"
            // with category "AB" gives "AB123", and "XY" gives just "AB".
            txtPermitCode.Text = permitCategory + (permitCode.Length > 2 ? permitCode.Substring(2) : string.Empty);
        }

        /// <summary>
        /// One property row of the definition being saved.
        /// </summary>
        private CdPermitDefinitionDto getCdPermitDefinitionDto(int propertyId, string propertyValue)
        {
            // PermitCd comes from the text box, not the session, so every row carries whatever
            // code is typed at save time.
            CdPermitDefinitionDto dto = new CdPermitDefinitionDto();
            dto.BaseJur = ODOWSettings.BaseJuris;
            dto.PermitCd = txtPermitCode.Text.Trim();
            dto.PropertyId = propertyId;
            dto.PropertyValue = propertyValue;
            // Each row reads the clock on its own, so rows built in one call can carry slightly
            // different timestamps.
            dto.LastUpdTs = DateTime.Now;
            dto.LastUpdUserid = UtilSettings.SessionContext.UserId;
            return dto;
        }

        private static string YesNo(bool value)
        {
            return value ? Constants.YES : Constants.NO;
        }

        /// <summary>
        /// The general properties of the definition as the page shows them, in the forms
        /// FillAllDetails reads back (flags Y/N, durations "&lt;number&gt; &lt;unit&gt;").
        /// </summary>
        private List<CdPermitDefinitionDto> getPermitDefDtoList()
        {
            List<CdPermitDefinitionDto> list = new List<CdPermitDefinitionDto>();
            // The category is stored as its code table description (getTableE) when the code table
            // has an entry for it, and as the raw code otherwise.
            CodeTableDto category = GenServiceFactory.getCodeTableService().getCodeTableDesc(CodeTableConstant.OOPMTCAT, ddlPermitCategory.SelectedValue.Trim());
            list.Add(getCdPermitDefinitionDto(PropertyId.PERMIT_CATEGORY, category != null ? category.getTableE() : ddlPermitCategory.SelectedValue.Trim()));

            // With no number typed, the duration is the dropdown's value alone. Otherwise it is
            // the number plus the unit's display text, so "3" with a unit shown as "Days" gives "3
            // Days".
            string duration = StringUtil.isBlank(txtDuration.Text.Trim())
                ? ddlDuration.SelectedValue.Trim()
                : txtDuration.Text.Trim() + " " + ddlDuration.SelectedItem.Text.Trim();
            list.Add(getCdPermitDefinitionDto(PropertyId.ESTIMATED_DURATION, duration));
            list.Add(getCdPermitDefinitionDto(PropertyId.ESTIMATED_DURATION_EDIT_LOGIC, hdfDurationEditLogic.Value));
            list.Add(getCdPermitDefinitionDto(PropertyId.ESTIMATED_DURATION_EDIT_LOGIC_PARAM, hdfDurationEditLogicParam.Value));
            list.Add(getCdPermitDefinitionDto(PropertyId.PERMIT_TYPE, ddlPermitTemplate.SelectedValue));
            list.Add(getCdPermitDefinitionDto(PropertyId.PRINT_ON_SECURE_PAPER, YesNo(chkPrintOnSecurePaper.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.PRINT_ON_SECURE_PAPER_FOR_AMEND, YesNo(chkPrintOnSecurePaperForAmend.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_RENEWAL, YesNo(chkAllowRenewal.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_AMENDMENT, YesNo(chkAllowAmendment.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_AMENDMENTS, txtNoOfAmendments.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_ELEMENTS_FOR_AIAMND, txtNoOfElementsForAutoIss.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_REPLACEMENT, YesNo(chkAllowReplace.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_REPLACEMENT, txtNoOfReplace.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_CANCELLATION, YesNo(chkAllowCancellation.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_ONHOLD, YesNo(chkAllowHold.Checked)));
            // A hold duration row is added only when holds are allowed and a number is given.
            // Without it the list has no HOLD_DURATION row at all, while the other properties
            // always get a row, even an empty one.
            if (chkAllowHold.Checked && StringUtil.isNotBlank(txtHoldDuration.Text.Trim()))
            {
                // The hold duration uses the unit's display text, not its value, the same as the
                // estimated duration above.
                list.Add(getCdPermitDefinitionDto(PropertyId.HOLD_DURATION, txtHoldDuration.Text.Trim() + " " + ddlHoldDuration.SelectedItem.Text.Trim()));
            }
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_ONHOLD, txtNoOftimesHold.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_IDENTICAL_PERMIT, YesNo(chkAllowIdenticalPermits.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_IDENTICAL_PERMIT, txtNoOfidenticalPermit.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.EXEMPT_VEHICLE_EVALUATION, YesNo(chkAllowVehEvlConfNo.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.RUN_BRIDGE_FORMULA, YesNo(chkRunBridgeFormula.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.LOADANDDIM, YesNo(chkLoadAndDimention.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.IS_SVC_CONFIGURED, YesNo(chkSVC.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.ROUTEING, YesNo(chkRouting.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.SELF_ISSUANCE, YesNo(chkSelfIssuance.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.AUTO_ISSUANCE, YesNo(chkAutoIssuance.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.FORWARD_TO_HEADOFFICE, YesNo(chkForwardToHeadOffice.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.FORWARD_TO_THUNDERBAY, YesNo(chkForwToThunderBay.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.AUTO_ISSUANCE_RENEWAL, YesNo(chkAutoIssuanceRenwl.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.AUTO_ISSUANCE_REPLACEMENT, YesNo(chkAutoIssuanceRepl.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.ALLOW_FLEETPERMIT, YesNo(chkAllowFleetPermit.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.NO_OF_CERTIFICATE, txtNoOfCertificate.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.PAYMENT, YesNo(chkPayment.Checked)));
            AddSelected(list, PropertyId.ALLOW_WEIGHT_SINGLE_LOADS, chklistSinglLoads);
            AddSelected(list, PropertyId.ALLOW_WEIGHT_SINGLE_LOADS_CARRYING, chklistSinglLoadsCarry);
            AddSelected(list, PropertyId.ALLOW_WEIGHT_SINGLE_LOADS_OPERATING, chklistSinglLoadsOperate);
            list.Add(getCdPermitDefinitionDto(PropertyId.Stale_Dated_Applications, txtStaleDatedApplications.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.IS_LOAD_NO_NEED_TO_CONFIGURED, YesNo(chkAllowNoOfLoads.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.IS_PERCENTAGE_CONFIGURED, YesNo(chkAllowPercentageRule.Checked)));
            list.Add(getCdPermitDefinitionDto(PropertyId.PERCENTAGE, txtPercentageValue.Text.Trim()));
            list.Add(getCdPermitDefinitionDto(PropertyId.PERCENTAGE_ALLOW_PERMIT_NO, txtAllowNoOfPermit.Text.Trim()));
            // The first checked button wins, in the order 1, 2, 3. When none is checked, the value
            // falls back to OPT0_NONE, so the property always gets exactly one row.
            string loadPanel = rdoLoadPanelOpt1.Checked ? Constants.LOADPANEL_OPT1
                : rdoLoadPanelOpt2.Checked ? Constants.LOADPANEL_OPT2
                : rdoLoadPanelOpt3.Checked ? Constants.LOADPANEL_OPT3
                : Constants.LOADPANEL_OPT0_NONE;
            list.Add(getCdPermitDefinitionDto(PropertyId.OTHER_LOAD_CONFIGURATION, loadPanel));
            return list;
        }

        /// <summary>One row per ticked item, as FillAllDetails ticks one item per row.</summary>
        private void AddSelected(List<CdPermitDefinitionDto> list, int propertyId, CheckBoxList checkBoxList)
        {
            // Unticked items add nothing, so a list with no ticks writes no row for its property.
            foreach (ListItem item in checkBoxList.Items)
            {
                if (item.Selected)
                {
                    list.Add(getCdPermitDefinitionDto(propertyId, item.Value.Trim()));
                }
            }
        }
    }
}
