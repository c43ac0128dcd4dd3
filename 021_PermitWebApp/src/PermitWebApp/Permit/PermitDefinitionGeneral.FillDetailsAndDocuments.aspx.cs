/*
 * Loads a stored permit type definition into the edit form and handles the form's category,
 * load-panel and document-collection interactions. FillAllDetails reads the permit type's
 * definition rows and walks them once, setting each control by property id. It then derives grids
 * and dependent enable states from that same list. PermitCategoryDdl_SelectedIndexChanged first
 * resets shared controls to defaults, then applies category-specific rules, and finally rebinds
 * the load dropdowns and calls loadPanelVisibility, so its steps must stay in that order. The
 * document handlers rebuild McsPermitDefDocDtoVo objects from the document grid's rows and
 * checkboxes through GetRowsFromDocumentCollectionGrid and getMcsPermitDefDocDto, then rebind the
 * grid with the result.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitGenUtil;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        #region FILL
        /// <summary>
        /// Fills the form from one permit type. Header fields come from the dto itself; everything
        /// else comes from its definition rows, fetched by base jurisdiction, permit code and
        /// sequence number. Most controls are only set and not cleared first, so a property with no
        /// row keeps whatever the control already showed.
        /// </summary>
        private void FillAllDetails(CdPermitTypesDto cdPermitTypesDto)
        {
            SessionContext sessionContextProvider = UtilSettings.SessionContext;
            txtPermitNameEn.Text = cdPermitTypesDto.getPermitName();
            txtPermitNameFr.Text = cdPermitTypesDto.PermitNameFr;
            // txtPermitCode is read back a few lines below for the other-load-configuration
            // lookup, so it must be filled before that call.
            txtPermitCode.Text = cdPermitTypesDto.getPermitCd();
            txtPermitDesc.Text = cdPermitTypesDto.getPermitDesc();
            // A DateTime.MinValue date stands for no date and is shown as an empty box rather than
            // as a formatted minimum date.
            txtEffDate.Text = cdPermitTypesDto.getPermitEffDt() == DateTime.MinValue ? "" : StringUtil.DateToString(cdPermitTypesDto.getPermitEffDt());
            txtExpDate.Text = cdPermitTypesDto.getPermitExpDt() == DateTime.MinValue ? "" : StringUtil.DateToString(cdPermitTypesDto.getPermitExpDt());
            // SelectedValue expects the stored status to be among ddlPermitStatus's items, so the
            // status list has to be bound before this method runs.
            ddlPermitStatus.SelectedValue = cdPermitTypesDto.getPermitStatInd();

            // Holds every definition row for the type. The loop below dispatches on each row's
            // property id, and later queries filter this same list for documents, service rows and
            // citation roles.
            IList<CdPermitDefinitionDto> cdPermitDefinitionDtoList = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(cdPermitTypesDto.getBaseJur(), cdPermitTypesDto.getPermitCd(), cdPermitTypesDto.getPermitSeqNbr());

            // The panel's visibility comes from a separate lookup, not from the row list. The
            // lookup uses Constants.BASEJURIS and the code just written to txtPermitCode. A
            // case-insensitive match on OPT2 or OPT3 shows the panel; any other value hides it.
            string PermitClassOtherloadConfigurationProperty = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefDto(Constants.BASEJURIS, txtPermitCode.Text, PropertyId.OTHER_LOAD_CONFIGURATION).PropertyValue;
            if (StringUtil.equalsIgnoreCaseOr(PermitClassOtherloadConfigurationProperty, new string[] { Constants.LOADPANEL_OPT2, Constants.LOADPANEL_OPT3 }))
            {
                pnlOtherConfiguration.Visible = true;
            }
            else
            {
                pnlOtherConfiguration.Visible = false;
            }
            // Makes one pass over the rows. Each property id hits at most one branch of the chain,
            // and ids not listed are ignored. If a property occurs in several rows, later rows
            // overwrite earlier ones for text and checkbox fields, while the check-list branches
            // add to their selections.
            for (int i = 0; i < cdPermitDefinitionDtoList.Count; i++)
            {
                if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PERMIT_CATEGORY))
                {
                    CodeTableDto codeTableDto = new CodeTableDto();
                    // Translates the stored category value through the OOPMTCAT code table; the
                    // returned entry's TableCode is the key the category dropdown uses. The
                    // dropdown is then locked, so an existing type's category cannot be changed
                    // from this form.
                    codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableCd(CodeTableConstant.OOPMTCAT, cdPermitDefinitionDtoList[i].getPropertyValue());
                    ddlPermitCategory.SelectedValue = codeTableDto.TableCode;
                    // DI 610
                    ddlPermitCategory.Enabled = false;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ESTIMATED_DURATION))
                {
                    // The stored duration is a single code, a value starting with N, or a number
                    // and unit separated by a space. Example: "3 Days" is longer than one
                    // character and does not start with N, so txtDuration gets "3" and ddlDuration
                    // gets "D", the unit's first letter.
                    string durationValue = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    // This test comes before the length tests, so a one-letter "N" also lands
                    // here. The branch selects only the first character "N" in ddlDuration and
                    // leaves txtDuration untouched.
                    if (durationValue.StartsWith("N"))
                    {
                        ddlDuration.SelectedValue = durationValue.Split(' ')[0].Substring(0, 1);
                    }
                    //Code starts added for  MI--5965  
                    else if (durationValue.Length == 1)
                    {
                        txtDuration.Text = string.Empty;
                        ddlDuration.SelectedValue = durationValue;
                    }
                    else if (durationValue.Length > 1)
                    {
                        txtDuration.Text = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[0];
                        ddlDuration.SelectedValue = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[1].Substring(0, 1);
                    }
                    //Code Ends for  MI--5965
                    //  Re - MI 1384, Unable to save duration. Cannot add new duration , prepopulation of existing duration for repeated save
                    ddlDuration_selectedIndexChanged(null, null);
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ESTIMATED_DURATION_EDIT_LOGIC))
                {
                    string durationEditLogic = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    // The edit-logic name and its parameter go into hidden fields, which carry
                    // them across postbacks without being shown.
                    hdfDurationEditLogic.Value = durationEditLogic;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ESTIMATED_DURATION_EDIT_LOGIC_PARAM))
                {
                    string durationEditLogicParam = cdPermitDefinitionDtoList[i].getPropertyValue().Trim();
                    hdfDurationEditLogicParam.Value = durationEditLogicParam;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PERMIT_TYPE))
                {
                    // Defect ID: 3825 : Error Message for CoR Template.
                    string permitTemplate = cdPermitDefinitionDtoList[i].getPropertyValue();
                    // Appends the stored template file name to the report template folder path.
                    // The template is selected only when that file exists; otherwise the dropdown
                    // keeps its prior selection and the PERMITCORR26 message is shown.
                    if (File.Exists(PermitServiceUtil.getReportTemplatePathForOO() + permitTemplate))
                    {
                        ddlPermitTemplate.SelectedValue = cdPermitDefinitionDtoList[i].getPropertyValue();
                    }
                    else
                    {
                        AppErrors appErrors = new AppErrors();
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITCORR26"));
                        SetValidateMessage(appErrors);
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PRINT_ON_SECURE_PAPER))
                {
                    // Flag pattern used for most checkboxes in this chain: only an exact,
                    // case-sensitive match on Constants.NO clears the box. Any other value,
                    // including an empty one, checks it.
                    chkPrintOnSecurePaper.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PRINT_ON_SECURE_PAPER_FOR_AMEND))
                {
                    chkPrintOnSecurePaperForAmend.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_RENEWAL))
                {
                    chkAllowRenewal.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_AMENDMENT))
                {
                    chkAllowAmendment.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                    // Dependent inputs are enabled only when the flag is on. Nothing here disables
                    // them when it is off, so they keep their enabled state from before the fill.
                    if (chkAllowAmendment.Checked == true)
                    {
                        this.txtNoOfAmendments.Enabled = true;
                        txtNoOfElementsForAutoIss.Enabled = true;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_AMENDMENTS))
                {
                    // Set whether or not the box is enabled, so a stored count still shows while
                    // amendments are turned off.
                    txtNoOfAmendments.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_ELEMENTS_FOR_AIAMND))
                {
                    txtNoOfElementsForAutoIss.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_REPLACEMENT))
                {
                    chkAllowReplace.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                    if (chkAllowReplace.Checked == true)
                    {
                        this.txtNoOfReplace.Enabled = true;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_REPLACEMENT))
                {
                    txtNoOfReplace.Text = cdPermitDefinitionDtoList[i].getPropertyValue();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_CANCELLATION))
                {
                    chkAllowCancellation.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_ONHOLD))
                {
                    chkAllowHold.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                    if (chkAllowHold.Checked == true)
                    {
                        // Hold duration, its unit and the number of holds are unlocked together
                        // when holds are allowed.
                        this.txtHoldDuration.Enabled = true;
                        this.ddlHoldDuration.Enabled = true;
                        this.txtNoOftimesHold.Enabled = true;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.HOLD_DURATION))
                {
                    // Uses the same number-and-unit format as the estimated duration. Example: "2
                    // Weeks" gives "2" in the box and "W" in the unit list. A value without a
                    // space throws at index 1.
                    txtHoldDuration.Text = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[0];
                    ddlHoldDuration.SelectedValue = cdPermitDefinitionDtoList[i].getPropertyValue().Split(' ')[1].Substring(0, 1);
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_ONHOLD))
                {
                    txtNoOftimesHold.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_IDENTICAL_PERMIT))
                {
                    chkAllowIdenticalPermits.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                    if (chkAllowIdenticalPermits.Checked == true)
                    {
                        this.txtNoOfidenticalPermit.Enabled = true;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_IDENTICAL_PERMIT))
                {
                    txtNoOfidenticalPermit.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.EXEMPT_VEHICLE_EVALUATION))
                {
                    chkAllowVehEvlConfNo.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.RUN_BRIDGE_FORMULA))
                {
                    chkRunBridgeFormula.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.LOADANDDIM))
                {
                    chkLoadAndDimention.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.IS_SVC_CONFIGURED))
                {
                    chkSVC.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ROUTEING))
                {
                    chkRouting.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.SELF_ISSUANCE))
                {
                    chkSelfIssuance.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.AUTO_ISSUANCE))
                {
                    chkAutoIssuance.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.FORWARD_TO_HEADOFFICE))
                {
                    chkForwardToHeadOffice.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.FORWARD_TO_THUNDERBAY))
                {
                    chkForwToThunderBay.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.AUTO_ISSUANCE_RENEWAL))
                {
                    chkAutoIssuanceRenwl.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                // Defect Id : 4114 : Issuance Priority
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.AUTO_ISSUANCE_REPLACEMENT))
                {
                    chkAutoIssuanceRepl.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_FLEETPERMIT))
                {
                    // M1--4454--start
                    chkAllowFleetPermit.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                    // M1--4454--end
                }
                // Start-- DI 1125--Payment For "Fee Exempt" and "ENF Officer" Users
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.NO_OF_CERTIFICATE))
                {
                    //bug fix 5004
                    txtNoOfCertificate.Text = cdPermitDefinitionDtoList[i].getPropertyValue().ToString();
                }
                // End-- DI 1125--Payment For "Fee Exempt" and "ENF Officer" Users
                // Start DI 1081 Payment Should be Performed Immediately for Vehicle Class Permits
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PAYMENT))
                {
                    chkPayment.Checked = cdPermitDefinitionDtoList[i].getPropertyValue().Equals(Constants.NO) ? false : true;
                }
                // End DI 1081 Payment Should be Performed Immediately for Vehicle Class Permits
                // Start - DI 1194 ( Allowable Weight for Optional Info)
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_WEIGHT_SINGLE_LOADS))
                {
                    //DI 2133--DI 2134--Threshold enhancements - Task 4 Show Tie Down, Steerable axle Group, Max Axle weights
                    foreach (ListItem item in chklistSinglLoads.Items)
                    {
                        // Marks the first checklist item whose trimmed value equals the row's
                        // trimmed value, then stops. Selections are added and never cleared, so
                        // several rows with this property id each select their own item.
                        if (item.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_WEIGHT_SINGLE_LOADS_CARRYING))
                {
                    //DI 2133--DI 2134--Threshold enhancements - Task 4 Show Tie Down, Steerable axle Group, Max Axle weights
                    foreach (ListItem item in chklistSinglLoadsCarry.Items)
                    {
                        // The carrying and operating lists follow the same first-match rule. A
                        // value missing from the list selects nothing and raises no error.
                        if (item.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.ALLOW_WEIGHT_SINGLE_LOADS_OPERATING))
                {
                    //DI 2133--DI 2134--Threshold enhancements - Task 4 Show Tie Down, Steerable axle Group, Max Axle weights
                    foreach (ListItem item in chklistSinglLoadsOperate.Items)
                    {
                        if (item.Value.Trim() == cdPermitDefinitionDtoList[i].PropertyValue.Trim())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                // End - DI 1194 ( Allowable Weight for Optional Info)
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.Stale_Dated_Applications))
                {
                    txtStaleDatedApplications.Text = cdPermitDefinitionDtoList[i].PropertyValue.Trim();
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.IS_LOAD_NO_NEED_TO_CONFIGURED))
                {
                    // Unlike the flags above, this flag and the percentage-rule flag compare with
                    // Constants.NO case-insensitively, so "no" in any casing clears the box.
                    chkAllowNoOfLoads.Checked = (StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.NO)) ? false : true;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.IS_PERCENTAGE_CONFIGURED))
                {
                    chkAllowPercentageRule.Checked = (StringUtil.equalsIgnoreCase(cdPermitDefinitionDtoList[i].getPropertyValue(), Constants.NO)) ? false : true;
                    if (chkAllowPercentageRule.Checked == true)
                    {
                        this.txtPercentageValue.Enabled = true;
                        this.txtAllowNoOfPermit.Enabled = true;
                    }
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PERCENTAGE))
                {
                    // The percentage and allowed-count text are filled even when the rule is off,
                    // in the same way as the amendment count.
                    txtPercentageValue.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.PERCENTAGE_ALLOW_PERMIT_NO))
                {
                    txtAllowNoOfPermit.Text = cdPermitDefinitionDtoList[i].PropertyValue;
                }
                else if (cdPermitDefinitionDtoList[i].getPropertyId().Equals(PropertyId.OTHER_LOAD_CONFIGURATION))
                {
                    // Exactly one of the four load-panel radios is checked for a recognised
                    // option. An unrecognised value leaves all four as they were.
                    string OtherLoadConfig = cdPermitDefinitionDtoList[i].PropertyValue;
                    if (StringUtil.equalsIgnoreCase(OtherLoadConfig, Constants.LOADPANEL_OPT0_NONE))
                    {
                        rdoLoadPanelOpt0.Checked = true;
                        rdoLoadPanelOpt1.Checked = false;
                        rdoLoadPanelOpt2.Checked = false;
                        rdoLoadPanelOpt3.Checked = false;
                    }
                    else if (StringUtil.equalsIgnoreCase(OtherLoadConfig, Constants.LOADPANEL_OPT1))
                    {
                        rdoLoadPanelOpt0.Checked = false;
                        rdoLoadPanelOpt1.Checked = true;
                        rdoLoadPanelOpt2.Checked = false;
                        rdoLoadPanelOpt3.Checked = false;
                    }
                    else if (StringUtil.equalsIgnoreCase(OtherLoadConfig, Constants.LOADPANEL_OPT2))
                    {
                        rdoLoadPanelOpt0.Checked = false;
                        rdoLoadPanelOpt2.Checked = true;
                        rdoLoadPanelOpt1.Checked = false;
                        rdoLoadPanelOpt3.Checked = false;
                    }
                    else if (StringUtil.equalsIgnoreCase(OtherLoadConfig, Constants.LOADPANEL_OPT3))
                    {
                        rdoLoadPanelOpt0.Checked = false;
                        rdoLoadPanelOpt3.Checked = true;
                        rdoLoadPanelOpt1.Checked = false;
                        rdoLoadPanelOpt2.Checked = false;
                    }
                }
            }
            // Called once all rows have been applied. Its out error is discarded here, whereas
            // PermitCategoryDdl_SelectedIndexChanged passes it on to the load dropdown binders.
            string error = string.Empty;
            enableDisableLoadsection(out error);

            //Defect Id : 4479 : Permit Definitions : Document Collection not saved.

            IList<CdPermitDefinitionDto> PermitDefinitionDocDtoList = (from a in cdPermitDefinitionDtoList
                                                                       where a.PropertyId == PropertyId.DOCCOLLCONSOL
                                                                       select a).ToList();

            // The documents grid is bound only when document rows exist. With none, gvDocuments
            // and the delete button keep their earlier state.
            if (PermitDefinitionDocDtoList.Count > 0)
            {
                gvDocuments.DataSource = PermitDefinitionDocDtoList;
                gvDocuments.DataBind();
                btnDeleteAttachments.Visible = true;

            }

            //End

            IList<CdPermitDefinitionDto> SVCDtoList = (from a in cdPermitDefinitionDtoList
                                                       where a.PropertyId == PropertyId.MVTAUTH_SVC_DESC || a.PropertyId == PropertyId.MVTAUTH_SVC_AREA
                                                       select a).ToList();

            if (SVCDtoList.Count > 0)
            {
                // Builds one SvcAuthMvtOfDto for each definition sequence number that has a
                // description row, passing it every description and area row with that number. The
                // Where check compares each built entry's SeqNbr with the row's DefinitionSeqNbr
                // and skips sequences already built. Example: rows (DESC,1), (AREA,1) and (AREA,2)
                // give one entry for 1 holding two rows; sequence 2 has no description row and is
                // dropped.
                List<SvcAuthMvtOfDto> svcAuthMvtOfDtoList = new List<SvcAuthMvtOfDto>();
                foreach (CdPermitDefinitionDto svcdtos in SVCDtoList)
                {
                    if (svcAuthMvtOfDtoList.Where(a => a.SeqNbr == svcdtos.DefinitionSeqNbr).Count() <= 0 && svcdtos.PropertyId == PropertyId.MVTAUTH_SVC_DESC)
                    {
                        SvcAuthMvtOfDto dt = new SvcAuthMvtOfDto(SVCDtoList.Where(a => a.DefinitionSeqNbr == svcdtos.DefinitionSeqNbr).ToList<CdPermitDefinitionDto>());
                        svcAuthMvtOfDtoList.Add(dt);
                    }
                }
                bindGvAuthMvtOf(svcAuthMvtOfDtoList);
            }
            // Runs after the loop so it sees the loaded auto-issuance flag and category. For an SV
            // category with auto issuance, both forward boxes are cleared and locked. Otherwise
            // they are unlocked but keep their loaded checked state.
            if (chkAutoIssuance.Checked && ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.SV))
            {
                chkForwardToHeadOffice.Checked = false;
                chkForwToThunderBay.Checked = false;
                chkForwardToHeadOffice.Enabled = false;

                chkForwToThunderBay.Enabled = false;

            }
            else
            {
                chkForwardToHeadOffice.Enabled = true;

                chkForwToThunderBay.Enabled = true;
            }
            // The remaining grids are bound from the permit type itself rather than from the row
            // list above.
            BindDocCollectionGrid(cdPermitTypesDto);

            // Defect ID: 3622 : Roles for Configuring Permit Role to Load what roles are needed.

            BindLoadDetailsGrid(cdPermitTypesDto);

            BindSpecialFieldGrid(cdPermitTypesDto);


            IList<CdPermitDefinitionDto> CitationRoleDtoList = (from a in cdPermitDefinitionDtoList
                                                                where a.PropertyId == PropertyId.Citation_Role
                                                                select a).ToList();

            // Roles are bound only when at least one citation-role row exists; otherwise the roles
            // grid is left untouched.
            if (CitationRoleDtoList != null && CitationRoleDtoList.Any())
            {
                // Each role row takes its position in the list as its row index in the roles
                // grid.
                var rolesAssignedDto = CitationRoleDtoList.Select((x, idx) => new RoleAssignedDto { RoleName = x.PropertyValue, RowIndex = idx }).ToList();
                bindGvRolesOf(rolesAssignedDto);
            }
        }
        #endregion FILL DETAIL 
        #region INDEX CHANGE
        /// <summary>
        /// Runs when the category changes. Every shared control is first put back to its default,
        /// the chosen category then overrides some of them, and the load dropdowns and panel
        /// visibility are rebuilt last so they see the final state. Moving a default below the
        /// category branches would undo that category's rule.
        /// </summary>
        protected void PermitCategoryDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // defect 5003,5004 
            txtNoOfCertificate.Enabled = false;
            // Payment starts disabled, and only the VC branch turns it back on.
            chkPayment.Enabled = false;
            this.pnlLoadGroup.Visible = false;
            pnlAnnualLoadDtl.Visible = false;
            // All load panels start hidden. The category branches and the visibility rule below
            // reopen the ones that apply.
            pnlSingleLoadDtl.Visible = false;
            pnlOtherConfiguration.Visible = false;
            // defect 5003
            spanDurEst.Visible = true;
            // The duration box and unit list are made editable here; the SN branch locks them
            // again.
            txtDuration.ReadOnly = false;
            // end
            this.ddlDuration.Enabled = true;
            this.chkAllowIdenticalPermits.Enabled = true;
            this.txtNoOfidenticalPermit.ReadOnly = false;
            this.chkAllowPercentageRule.Enabled = true;
            this.txtPercentageValue.ReadOnly = false;
            this.txtAllowNoOfPermit.ReadOnly = false;
            //DI 2138--DI 2134--Threshold enhancements - Additional controls, auto approval change and threshold changes
            btnClearLoadDetails_Click(null, null);
            // After the clear handler has run with null arguments, the grid's data source is
            // dropped and rebound, so no load rows from the previous category remain.
            grvLoadDetails.DataSource = null;
            grvLoadDetails.DataBind();
            chkAllowVehEvlConfNo.Checked = false;
            chkAllowVehEvlConfNo.Enabled = true;
            chkAllowNoOfLoads.Checked = false;
            chkAllowNoOfLoads.Enabled = true;
            // These rebuilds run before the category branches, so the branches can still lock or
            // override the duration and related controls afterwards.
            setPermitCDFromPermitCategory(ddlPermitCategory.SelectedValue.Trim());
            bindDurationDdl();
            bindPermitTypeDdl();

            // Defect Id : DI 2225, DI 2226, DI 2227, DI 2228--Threshold changes for Multilane / Transitional / SMC Annual/ VC
            ResetLoadPanel();

            // Recomputed after the reset at the top: the other-configuration panel shows only for
            // the AN or PR categories.
            this.pnlOtherConfiguration.Visible = StringUtil.equalsIgnoreCaseOr(ddlPermitCategory.SelectedValue.Trim(), new string[] { PermitConstant.PERMIT_CATEGORY.AN, PermitConstant.PERMIT_CATEGORY.PR }) ? true : false;

            #region ONLIGHT
            // The VC, AN, SN, PR and CF branches form one else-if chain, so at most one applies. A
            // category outside the chain keeps the defaults set above.
            if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.VC))
            {
                // DI 1081 Payment Should be Performed Immediately for Vehicle Class Permits
                chkPayment.Enabled = true;
                // end DI 1081 Payment Should be Performed Immediately for Vehicle Class Permits
                //DI 610
                spanDurEst.Visible = false;

                // For VC the identical-permit option is cleared and locked, and its count is
                // emptied and made read-only.
                this.chkAllowIdenticalPermits.Checked = false;
                this.chkAllowIdenticalPermits.Enabled = false;
                this.txtNoOfidenticalPermit.Text = "";
                this.txtNoOfidenticalPermit.ReadOnly = true;

                // Load-and-dimension is forced on and locked for VC, AN, SN and PR, forced off and
                // locked for SV, and left unchecked but editable for CF. Any other category keeps
                // its current state.
                chkLoadAndDimention.Checked = true;
                chkLoadAndDimention.Enabled = false;

                chkAllowVehEvlConfNo.Checked = false; // DI 610
                chkAllowVehEvlConfNo.Enabled = false; // DI 610
            }
            #endregion ONLIGHT

            else if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.AN))
            {
                // Defect Id : DI 2225, DI 2226, DI 2227, DI 2228--Threshold changes for Multilane / Transitional / SMC Annual/ VC
                pnlLoadGroup.Visible = true;
                lblStdAnnual.Text = Resources.Text.lblStdAnnual;
                // Column indexes 7, 8 and 16 are positions in grvLoadDetails as declared in the
                // page markup, so adding or moving a column shifts them. AN shows the multi-lane
                // column 8 and relabels columns 7 and 16.
                grvLoadDetails.Columns[8].Visible = true;
                grvLoadDetails.Columns[7].HeaderText = Resources.Text.lblTwoLane;
                grvLoadDetails.Columns[16].HeaderText = Resources.Text.lblStdAnnual;
                chkLoadAndDimention.Checked = true;
                chkLoadAndDimention.Enabled = false;

                lblTwoLane.Text = Resources.Text.lblTwoLane;
                lblMultiLane.Visible = true;
                txtMultiLane.Visible = true;
                lblColon.Visible = true;

                //DI 2238  Start
                chkAllowNoOfLoads.Checked = false;
                // AN turns the number-of-loads option off and locks it, while PR enables it again.
                chkAllowNoOfLoads.Enabled = false;
                //DI 2238 End

            }
            //DI 609
            else if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.SN))
            {
                //DI 2133--DI 2134--Threshold enhancements - Task 4 Show Tie Down, Steerable axle Group, Max Axle weights
                pnlLoadGroup.Visible = true;
                // SN hides the duration estimate and locks both duration inputs, overriding the
                // defaults set at the top.
                spanDurEst.Visible = false;
                txtDuration.ReadOnly = true;
                ddlDuration.Enabled = false;

                chkLoadAndDimention.Checked = true; // Defect Id:  DI 2213; R2-SNP-01_UNP_DI 1165_Threshold configured for "Annual/Special Carrying"
                chkLoadAndDimention.Enabled = false; // Defect Id:  DI 2213; R2-SNP-01_UNP_DI 1165_Threshold configured for "Annual/Special Carrying"

            }//Code Ends DI 609
            // Start Defect Id : DI 2225, DI 2226, DI 2227, DI 2228--Threshold changes for Multilane / Transitional / SMC Annual/ VC
            else if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.PR))
            {
                // PR relabels the same columns and labels as AN with its own texts, and hides the
                // multi-lane column, label, box and colon.
                pnlLoadGroup.Visible = true;
                lblStdAnnual.Text = Resources.Text.lblStdProject;
                grvLoadDetails.Columns[7].HeaderText = Resources.Text.lblMaxWidth;
                grvLoadDetails.Columns[16].HeaderText = Resources.Text.lblStdProject;
                chkLoadAndDimention.Checked = true;
                chkLoadAndDimention.Enabled = false;
                lblTwoLane.Text = Resources.Text.lblMaxWidth;
                lblMultiLane.Visible = false;
                txtMultiLane.Visible = false;
                grvLoadDetails.Columns[8].Visible = false;

                lblColon.Visible = false;
                //DI 2238  Start
                chkAllowNoOfLoads.Enabled = true;
                //DI 2238 End
            }
            // End Defect Id : DI 2225, DI 2226, DI 2227, DI 2228--Threshold changes for Multilane / Transitional / SMC Annual/ VC
            //M1--MI-4385
            else if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.CF))
            {
                pnlLoadGroup.Visible = true;
                chkLoadAndDimention.Checked = false;
                chkLoadAndDimention.Enabled = true;
            }
            //DI 1102 Changes for Super Load Permit Class

            if (ddlPermitCategory.SelectedValue.Trim().Equals(PermitConstant.PERMIT_CATEGORY.SV))
            {
                // This test stands apart from the chain above, so it runs for every category. Only
                // SV enables the SVC box and shows the authority panel; every other category
                // disables the box and hides the panel.
                chkSVC.Enabled = true;
                chkLoadAndDimention.Checked = false;
                chkLoadAndDimention.Enabled = false;
                //  Defect Id: DI 2259; R2-SNP-01_UNP_DI 1171 Changing the "Permit Definition - Auth to M/O" tab GridView to "CoreDatagrid" type
                pnlAuthMvtOfGroup.Visible = true;
            }
            else
            {
                chkSVC.Enabled = false;
                pnlAuthMvtOfGroup.Visible = false;
            }
            //  DI 2214; Defect Id: DI 1772;DI1773 DI1774-  R2_SNP-01_UNP_Hawk Configuration - Overall view all loads for SMC  WantIdWork 1998
            string error = string.Empty;
            // The error text from enableDisableLoadsection is handed to each load dropdown binder,
            // unlike in FillAllDetails, where it is dropped.
            this.enableDisableLoadsection(out error);

            bindLoadCategory(error);
            bindSubCategory(error);
            bindLoadType(error);
            bindLoadEquipmentType(error);

            //end  DI 2214; Defect Id: DI 1772;DI1773 DI1774-  R2_SNP-01_UNP_Hawk Configuration - Overall view all loads for SMC  WantIdWork 1998
            loadPanelVisibility();
        }
        #endregion INDEX CHANGE

        /// <summary>
        /// Toggles the load grid columns and form cells for the chosen load-panel radio. Option 2
        /// shows the auto-issue, sub-category and auto-selected cells and grid columns 2 and 18.
        /// Option 3 hides them and relabels the category field as a description. With neither radio
        /// checked nothing changes, so the last applied layout stays.
        /// </summary>
        protected void loadPanelVisibility()
        {
            if (rdoLoadPanelOpt2.Checked == true)
            {
                #region for GridView
                this.tdLoadAutoIssu1.Visible = true;
                this.tdLoadAutoIssu2.Visible = true;
                this.tdLoadAutoIssu3.Visible = true;
                lblLoadCategory.Text = Resources.Text.lblLoadCategory;
                // Only this branch sets column 1's header. Option 3 changes the form label but
                // leaves the grid header as it was.
                grvLoadDetails.Columns[1].HeaderText = Resources.Text.lblLoadCategory;
                grvLoadDetails.Columns[2].Visible = true;
                grvLoadDetails.Columns[18].Visible = true;
                this.tdSubCat1.Visible = true;
                this.tdSubCat2.Visible = true;
                this.tdSubCat3.Visible = true;

                this.tdLoadAutoSelected1.Visible = true;
                this.tdLoadAutoSelected2.Visible = true;
                this.tdLoadAutoSelected3.Visible = true;
                #endregion for GridView
            }
            else if (rdoLoadPanelOpt3.Checked == true)
            {
                this.tdLoadAutoIssu1.Visible = false;
                this.tdLoadAutoIssu2.Visible = false;
                this.tdLoadAutoIssu3.Visible = false;
                lblLoadCategory.Text = Resources.Text.lblLoadDescription;
                #region for GridView
                grvLoadDetails.Columns[2].Visible = false;
                grvLoadDetails.Columns[18].Visible = false;
                #endregion for GridView


                this.tdSubCat1.Visible = false;
                this.tdSubCat2.Visible = false;
                this.tdSubCat3.Visible = false;
                this.tdLoadAutoSelected1.Visible = false;
                this.tdLoadAutoSelected2.Visible = false;
                this.tdLoadAutoSelected3.Visible = false;
            }
        }

        #region DOCUMENT COLLECTIOn
        /// <summary>
        /// Adds one document taken from the type dropdown. The selected value becomes the name and
        /// its display text the description, and both are set before validation runs.
        /// </summary>
        protected void btnAddDoc_Click(object sender, EventArgs e)
        {
            //Start Defect Id: 4578 Error while adding  Document Collections     
            txtDocName.Text = ddlDocType.SelectedValue.Trim();
            txtDocDesc.Text = ddlDocType.SelectedItem.Text.Trim();
            //End Defect Id: 4578
            AppErrors appErrors = new AppErrors();
            // Passing false marks this as an add, while the update handler passes true. The grid
            // is changed and the entry fields cleared only when the page is valid after the
            // messages have been set.
            validateDocCollection(appErrors, false);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                fillDocCollectionGrid(false);
                clearDocumentCollection();
            }
        }

        protected void btnUpdateDoc_Click(object sender, EventArgs e)
        {
            txtDocName.Text = ddlDocType.SelectedValue;
            txtDocDesc.Text = ddlDocType.SelectedItem.Text.Trim();
            AppErrors appErrors = new AppErrors();

            // Follows the same flow as adding, with true passed to mark an update of the current
            // entry.
            validateDocCollection(appErrors, true);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                fillDocCollectionGrid(true);
                clearDocumentCollection();
            }
        }

        protected void btnClearDoc_Click(object sender, EventArgs e)
        {
            clearDocumentCollection();
        }

        protected void btnDeleteDoc_Click(object sender, EventArgs e)
        {
            // Reads every row, including the selected one, then splits them into the rows to keep
            // and the count of rows ticked for deletion.
            IList<McsPermitDefDocDtoVo> docCollections = GetRowsFromDocumentCollectionGrid(false);
            IEnumerable<McsPermitDefDocDtoVo> docCollectionsCheckDel = docCollections.Where(a => a.ChkDeleDte == false);
            int chkCount = docCollections.Where(a => a.ChkDeleDte == true).Count();

            // With nothing ticked, the GEN4317 message is raised with the document label, and the
            // grid is left as it was.
            if (chkCount == 0)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", new string[] { Resources.Text.lblDocument }));
                SetValidateMessage(appErrors);
            }
            else
            {
                // The selection is reset because row indexes shift once ticked rows are removed.
                // Example: three rows with row 1 ticked rebind as two rows, the old row 2 becoming
                // row 1.
                grvDocCollection.SelectedIndex = -1;
                grvDocCollection.DataSource = docCollectionsCheckDel;
                grvDocCollection.DataBind();
            }
            // Container visibility follows the kept rows even when nothing was deleted; an empty
            // grid hides the container.
            if (docCollectionsCheckDel.Count() > 0)
            {
                pnlDocCollectionGridContainer.Visible = true;
            }
            else
            {
                pnlDocCollectionGridContainer.Visible = false;
            }

        }

        /// <summary>
        /// Empties the name and description boxes and enables Add again; the grid itself is
        /// untouched.
        /// </summary>
        private void clearDocumentCollection()
        {
            txtDocName.Text = "";
            txtDocDesc.Text = "";
            btnAddDoc.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the grid's current content from its controls in row order, excluding header and
        /// footer rows. With skipSelected true the selected row is left out: three rows with row 1
        /// selected give rows 0 and 2. With false, or with no selection (SelectedIndex -1), every
        /// data row is returned.
        /// </summary>
        protected List<McsPermitDefDocDtoVo> GetRowsFromDocumentCollectionGrid(bool skipSelected)
        {
            List<McsPermitDefDocDtoVo> docCollections = new List<McsPermitDefDocDtoVo>();
            foreach (GridViewRow row in grvDocCollection.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    if (!(row.RowIndex == grvDocCollection.SelectedIndex && skipSelected))
                    {
                        McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = getMcsPermitDefDocDto(row);
                        docCollections.Add(mcsPermitDefDocDtoVo);
                    }
                }
            }
            return docCollections;
        }

        /// <summary>
        /// Reads one row through FindControl, so each ID must match the grid's item template. A
        /// missing control yields null, which throws on the next member access.
        /// </summary>
        private McsPermitDefDocDtoVo getMcsPermitDefDocDto(GridViewRow row)
        {
            McsPermitDefDocDtoVo mcsPermitDefDoc = new McsPermitDefDocDtoVo();

            LinkButton lbtnDocName = (LinkButton)row.FindControl("lbtnDocName");
            mcsPermitDefDoc.DocName = lbtnDocName.Text.Trim();

            Label lblDocDesc = (Label)row.FindControl("lblDocDesc");
            mcsPermitDefDoc.DocDesc = lblDocDesc.Text;

            CheckBox chkDelDocCollection = (CheckBox)row.FindControl("chkDelDocCollection");
            // Each checkbox state is copied into its own boolean field on the value object.
            mcsPermitDefDoc.ChkDeleDte = chkDelDocCollection.Checked ? true : false;

            CheckBox chkNew = (CheckBox)row.FindControl("chkNew");
            mcsPermitDefDoc.IsMandatoryForNew = chkNew.Checked ? true : false;

            CheckBox chkRenewal = (CheckBox)row.FindControl("chkRenewal");
            mcsPermitDefDoc.IsMandatoryForRenewal = chkRenewal.Checked ? true : false;

            CheckBox chkReplacement = (CheckBox)row.FindControl("chkReplacement");
            mcsPermitDefDoc.IsMandatoryForReplacement = chkReplacement.Checked ? true : false;

            CheckBox chkAmendment = (CheckBox)row.FindControl("chkAmendment");
            mcsPermitDefDoc.IsMandatoryForAmendment = chkAmendment.Checked ? true : false;

            CheckBox chkHold = (CheckBox)row.FindControl("chkHold");
            mcsPermitDefDoc.IsMandatoryForHold = chkHold.Checked ? true : false;

            CheckBox chkCancellation = (CheckBox)row.FindControl("chkCancellation");
            mcsPermitDefDoc.IsMandatoryForCancellation = chkCancellation.Checked ? true : false;

            // IsMandatory packs the six flags into one string in a fixed order: new, renewal,
            // replacement, amendment, hold, cancellation. Example: with only New and Hold ticked,
            // it joins YES, NO, NO, NO, YES, NO from Constants without separators, so anything
            // reading it depends on this order.
            mcsPermitDefDoc.IsMandatory = (chkNew.Checked ? Constants.YES : Constants.NO) +
                                            (chkRenewal.Checked ? Constants.YES : Constants.NO) +
                                            (chkReplacement.Checked ? Constants.YES : Constants.NO) +
                                            (chkAmendment.Checked ? Constants.YES : Constants.NO) +
                                            (chkHold.Checked ? Constants.YES : Constants.NO) +
                                            (chkCancellation.Checked ? Constants.YES : Constants.NO);
            return mcsPermitDefDoc;
        }
        #endregion DOCUMENT COLLECTION
    }
}
