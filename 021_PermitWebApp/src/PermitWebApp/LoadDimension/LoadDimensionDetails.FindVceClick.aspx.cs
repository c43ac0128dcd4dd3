/*
 * Handles the find-VCE lookup on the load dimension page for two weight slots, plus two related
 * helpers. A click on either find button picks that slot's controls, checks that a number and a
 * weight type were entered, and looks up the supplement for that number. The supplement then goes
 * through checks for evaluation-only status, account match and load category, which depend on
 * LoadPanelType. If all checks pass, its axle weights are loaded read-only into the slot's axle
 * control. A separate handler rebinds the first axle control from JSON kept in the session, and a
 * private check runs single-trip superload rules against the entered dimensions and the requested
 * axle weights.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using System.Xml.Linq;
using GenServiceLayer.service;
using PermitGenUtil.Util;
using GenUtil;
#endregion

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        #region Events

        /// <summary>
        /// Shared click handler for btnFindVce and btnFindVce2. The button ID picks the controls
        /// for one slot, and the same validation and binding code then runs on them. Errors build
        /// up in one AppErrors collection. SetValidateMessage is called after each stage, and its
        /// result gates the next stage, so later lookups run only while no error has been recorded.
        /// </summary>
        protected void btnFindVce_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            HiddenField hfSVceNo = null;
            UserControl.UCAxleDescription UCAxleDescriptionEditWithVceNo = null;
            RadioButtonList rbtnListVceWeightType = null;
            string SVceNO = string.Empty;
            string SpcWgtNbr = string.Empty;
            // Slot 1 and slot 2 differ only in their textbox, hidden field, radio list, axle
            // control and SpcWgtNbr value. Any other sender leaves these locals null.
            if (((Button)sender).ID == "btnFindVce")
            {
                UCAxleDescriptionEditWithVceNo = UCAxleDescriptionEdit;
                SVceNO = txtSVceNO.Text.Trim();
                hfSVceNo = this.hfSVceNo;
                // SpcWgtNbr ties the slot to the load-details grid row with the same SpcWgtNbr
                // ("1" or "2"), which supplies the load category checked later.
                SpcWgtNbr = "1";
                rbtnListVceWeightType = this.rbtnListVceWeightType;
            }
            else if (((Button)sender).ID == "btnFindVce2")
            {
                UCAxleDescriptionEditWithVceNo = UCAxleDescriptionEdit2;
                SVceNO = txtSVceNO2.Text.Trim();
                hfSVceNo = this.hfSVceNo2;
                SpcWgtNbr = "2";
                rbtnListVceWeightType = this.rbtnListVceWeightType2;
            }
            AppErrors appErrors = new AppErrors();
            // The number is trimmed first, so input made only of spaces counts as empty and gives
            // GEN4223.
            if (SVceNO == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Resources.Text.lblVceNo.ToString() }));
            }
            // Both checks run before validation, so an empty number and a missing weight type are
            // reported together.
            if (rbtnListVceWeightType.SelectedValue == "" || rbtnListVceWeightType.SelectedValue == null)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4097"));
            }
            IsValid = SetValidateMessage(appErrors);
            if (IsValid)
            {
                    //-------------FIND VCE AXLE WGT-------------//
                    String cnstLoadCategoryAnnualSP = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew( "ALOADCAT", ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = null;

                    // A null result means no supplement has this number. That case goes to the
                    // final else, which resets the axle control and reports GEN4251.
                    ODSupplementDto supplementDtoVceNbr = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr( SVceNO);
                    if (supplementDtoVceNbr != null) 
                    {
                     // EvalCAN is true when the permit behind the supplement is flagged
                     // evaluation-only (EvaluationOnlyF equals YES). Such numbers are rejected
                     // with GEN4170 instead of being loaded.
                     bool EvalCAN = odowServiceLocator.getPermitService().getPermitDto(supplementDtoVceNbr.AccountNbr, supplementDtoVceNbr.PermitCode,(int)supplementDtoVceNbr.PermitYear, supplementDtoVceNbr.SupplimentSeqNbr, supplementDtoVceNbr.PermitMm).EvaluationOnlyF.Equals(Constants.YES);
                    
                    if (!EvalCAN)
                    {
                        ODLoadDimensionService oDLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                        // This load dimension record of the looked-up supplement supplies
                        // BoomScoped for the boom check and NbrOfAxlePwrUnit for non-crane
                        // permits.
                        McsPermitOdowLoadDimDto permitOdowLoadDimDto = oDLoadDimensionService.fetchLoadDimensionRecord(supplementDtoVceNbr.LdUid);
                       

                        // The account typed on the page is compared with the supplement's account,
                        // trimmed and ignoring case. On a mismatch the axle control is reset to
                        // five editable rows with null data, since no weights have been fetched
                        // yet. The hidden number is also cleared, so no number stays recorded for
                        // the slot.
                        if (!StringUtil.equalsIgnoreCase(txtAccNo.Text.Trim(), supplementDtoVceNbr.AccountNbr.ToString()))
                        {
                            if (supplementDtoVceNbr != null)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4130", new String[] { Resources.Text.lblVceNo.ToString(), txtAccNo.Text.Trim() }));
                                UCAxleDescriptionEditWithVceNo.NoOfRows = 5;
                                UCAxleDescriptionEditWithVceNo.Data = permitAxleWgtDtoVos;
                                UCAxleDescriptionEditWithVceNo.setEnable = true;
                                UCAxleDescriptionEditWithVceNo.setCleartBtn = true;
                                UCAxleDescriptionEditWithVceNo.DataBind();
                                hfSVceNo.Value = "";
                            }
                        }
                        else
                        {
                            if (SVceNO != String.Empty)
                            {
                                // Takes the first grid row for this slot. If there is none, the
                                // category stays empty and the OPT-2 and OPT-3 category checks are
                                // skipped.
                                PermitLoadChartValDtoVo permitLoadChartValDtoVo = GetRowsFromLoadDetailsGrid(false).Where(a => a.SpcWgtNbr == SpcWgtNbr).ToList().FirstOrDefault();
                                string sLoadCategoryVCESelected = string.Empty;
                                if (permitLoadChartValDtoVo != null)
                                {
                                    sLoadCategoryVCESelected = permitLoadChartValDtoVo.LoadCategory;
                                }
                                // Code table descriptions are compared with the grid category
                                // after Trim and ToUpper on both sides, so case and outer spaces
                                // don't matter.
                                String cnstLoadCategoryMOBILE_CRANES = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew( "ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                                String cnstLoadCategoryROAD_BUILDING_MACHINES = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew( "ALOADCAT", ODOWConstants.LoadCategoryCodes.ROAD_BUILDING_MACHINES);

                                // OPT-2 rules: a Mobile Cranes category needs the VCE permit code
                                // in MobileCraneVCEApplication, and Road Building Machines needs
                                // it in RoadBuildingMachineVCEApplication, otherwise GEN4035. The
                                // other way round, a crane or road-building permit code with any
                                // other category except annual self-propelled gives GEN4034.
                                // Example: category Mobile Cranes and a permit code missing from
                                // the crane list gives GEN4035. Contains on the split array is an
                                // exact, case-sensitive match, so spaces around the commas in a
                                // setting stop a match.
                                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))//OPT-2 
                                {
                                    if (sLoadCategoryVCESelected != String.Empty)
                                    {
                                        if (sLoadCategoryVCESelected.Trim().ToUpper() == cnstLoadCategoryMOBILE_CRANES.Trim().ToUpper() &&
                                                 !ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new String[] { sLoadCategoryVCESelected.ToString(), Resources.Text.lblLoadCategory, sLoadCategoryVCESelected, Resources.Text.lblVceNo }));
                                        }
                                        else if (sLoadCategoryVCESelected.Trim().ToUpper() == cnstLoadCategoryROAD_BUILDING_MACHINES.Trim().ToUpper() &&
                                                !ODOWSettings.RoadBuildingMachineVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new String[] { sLoadCategoryVCESelected.ToString(), Resources.Text.lblLoadCategory, sLoadCategoryVCESelected, Resources.Text.lblVceNo }));
                                        }
                                        if (sLoadCategoryVCESelected.Trim().ToUpper() != cnstLoadCategoryMOBILE_CRANES.Trim().ToUpper() &&
                                                 sLoadCategoryVCESelected.Trim().ToUpper() != cnstLoadCategoryROAD_BUILDING_MACHINES.Trim().ToUpper() &&
                                                sLoadCategoryVCESelected.Trim().ToUpper() != cnstLoadCategoryAnnualSP.Trim().ToUpper() 
                                                && (ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode)
                                                || ODOWSettings.RoadBuildingMachineVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode)))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", new String[] { Resources.Text.lblVceNo, Resources.Text.lblLoadCategory }));
                                        }
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-3"))//OPT-3 
                                {
                                    // The description of LOADDESC code "O" is what OPT-3 compares
                                    // the grid row's value against.
                                    String cnstLoadDescriptionOverSize = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew( "LOADDESC", "O");
                                    if (sLoadCategoryVCESelected != String.Empty)
                                    {
                                        // OPT-3 rules: that description with a permit code in
                                        // neither list gives GEN4035. Any other description with a
                                        // code in either list gives GEN4034.
                                        if (sLoadCategoryVCESelected.Trim().ToUpper() == cnstLoadDescriptionOverSize.Trim().ToUpper() &&
                                             !ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode) &&
                                             !ODOWSettings.RoadBuildingMachineVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new String[] { sLoadCategoryVCESelected.ToString(), Resources.Text.lblLoadDescription, cnstLoadCategoryMOBILE_CRANES + " or " + cnstLoadCategoryROAD_BUILDING_MACHINES, Resources.Text.lblVceNo }));
                                        }
                                        if (sLoadCategoryVCESelected.Trim().ToUpper() != cnstLoadDescriptionOverSize.Trim().ToUpper() &&
                                                (ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode)
                                                || ODOWSettings.RoadBuildingMachineVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode)))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", new String[] { Resources.Text.lblVceNo, Resources.Text.lblLoadDescription }));
                                        }
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-1"))// Overide and allow the PWSuperload SC
                                {
                                    // For OPT-1 the collection is replaced by the result of
                                    // validateVCENbr, so the OPT-1 outcome comes only from that
                                    // call.
                                    appErrors = validateVCENbr(supplementDtoVceNbr);
                                }
                                //POINT #4
                                if (ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode) && permitOdowLoadDimDto.BoomScoped != null && permitOdowLoadDimDto.BoomScoped.Trim() != string.Empty)
                                {
                                    List<PermitLoadChartValDtoVo> loadChardData1 = GetRowsFromLoadDetailsGrid(true);
                                    // Keeps grid rows that carry a VCE file number, and only the
                                    // first of these is checked. Example: rows with file numbers
                                    // "", "A1", "B2" leave "A1" to be checked.
                                    loadChardData1 = loadChardData1.Where(a => a.VceFileNbr != string.Empty).ToList();
                                    if (loadChardData1.Count > 0)
                                    {
                                        ODSupplementDto supplementDtoVceNbr1 = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr( loadChardData1[0].VceFileNbr);
                                        if (supplementDtoVceNbr1 == null)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new String[] { Resources.Text.lblVceNo.ToString() }));
                                        }
                                        else
                                        {
                                            permitOdowLoadDimDto = oDLoadDimensionService.fetchLoadDimensionRecord(supplementDtoVceNbr1.LdUid);
                                            // If the other VCE's record is also boom scoped,
                                            // GEN4163 is raised.
                                            if (permitOdowLoadDimDto.BoomScoped != null && permitOdowLoadDimDto.BoomScoped.Trim() != string.Empty)
                                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", new String[] { Resources.Text.lblVceNo }));
                                        }
                                    }
                                }
                            }
                            // Axle weights are fetched only if no category, boom or OPT-1 error
                            // was added.
                            IsValid = SetValidateMessage(appErrors);
                            if (IsValid)
                            {
                                Boolean isVceRelevant = false;
                                // isVceRelevant is true only for OPT-1 with GrossWeightHtaF set to
                                // YES. In every other case false is passed to
                                // getExistingWeightDetails.
                                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                                {
                                    if (UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == Constants.YES)
                                    {
                                        isVceRelevant = true;
                                    }
                                }
                                permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getExistingWeightDetails(SVceNO, rbtnListVceWeightType.SelectedValue, supplementDtoVceNbr, isVceRelevant);
                                // A null list binds nothing and sets no hidden value. The final
                                // SetValidateMessage then shows whatever errors are in the
                                // collection.
                                if (permitAxleWgtDtoVos != null)
                                {
                                    IsValid = SetValidateMessage(appErrors);
                                    if (IsValid && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                                    {
                                        // The power-unit axle count is set only for OPT-1. Crane
                                        // and road-building permits count leading power-unit rows
                                        // with countPowerUnit. Other permits take the stored
                                        // NbrOfAxlePwrUnit.
                                        int nbrOfAxlePowerUnit = 0;
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode) ||
                                            ODOWSettings.RoadBuildingMachineVCEApplication.Split(new Char[] { ',' }).Contains(supplementDtoVceNbr.PermitCode))
                                        {
                                            nbrOfAxlePowerUnit = countPowerUnit(permitAxleWgtDtoVos);
                                        }
                                        else
                                        {
                                            nbrOfAxlePowerUnit = permitOdowLoadDimDto.NbrOfAxlePwrUnit;
                                        }
                                        UCAxleDescriptionEditWithVceNo.NoOfAxlesPowerUnit = nbrOfAxlePowerUnit;
                                    }
                                    // The requested total treats -1 as 0. Example: per-axle values
                                    // 12000, -1 and 8000 give 20000.
                                    int reqTotalWgt = permitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                                        // validateWeightVCE adds any errors to the same appErrors
                                        // instance, which the next SetValidateMessage call then
                                        // reads.
                                        odowServiceLocator.getODLoadDimensionService().validateWeightVCE(reqTotalWgt, appErrors, string.Empty, UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value);
                                    IsValid = SetValidateMessage(appErrors);
                                    if (IsValid)
                                    {

                                        // The hidden field gets the number only after every check
                                        // has passed, so it marks a successfully loaded VCE for
                                        // this slot.
                                        hfSVceNo.Value = SVceNO;
                                        // The row count is set to the number of fetched axles, so
                                        // the control shows exactly those rows.
                                        UCAxleDescriptionEditWithVceNo.NoOfRows = permitAxleWgtDtoVos.Count;
                                        UCAxleDescriptionEditWithVceNo.Data = permitAxleWgtDtoVos;
                                        // Axles loaded from a number are read-only; the clear
                                        // button is hidden only when the number textbox is
                                        // read-only. Each lookup checks its own number
                                        // textbox.
                                        UCAxleDescriptionEditWithVceNo.setEnable = false;
                                        if ((((Button)sender).ID == "btnFindVce2" ? txtSVceNO2 : txtSVceNO).ReadOnly)
                                        {
                                            UCAxleDescriptionEditWithVceNo.setCleartBtn = false;
                                        }
                                        else
                                        {
                                            UCAxleDescriptionEditWithVceNo.setCleartBtn = true;
                                        }
                                        UCAxleDescriptionEditWithVceNo.DataBind();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the VCE's permit is evaluation-only. No axle data is bound.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4170"));

                    }
                }
                    else
                    {
                        // Resets the slot to five blank, editable rows with its clear button and
                        // clears the hidden number before reporting GEN4251.
                        UCAxleDescriptionEditWithVceNo.NoOfRows = 5;
                        UCAxleDescriptionEditWithVceNo.Data = permitAxleWgtDtoVos;
                        UCAxleDescriptionEditWithVceNo.setEnable = true;
                        UCAxleDescriptionEditWithVceNo.setCleartBtn = true;
                        UCAxleDescriptionEditWithVceNo.DataBind();
                        hfSVceNo.Value = "";
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new String[] { Resources.Text.lblVceNo.ToString() }));
                    }
                    //-------------FIND VCE AXLE WGT-------------//
                    IsValid = SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// Counts how many axle rows, from the first, have an equipment type in the power-unit code
        /// list. Common-type grid rules are loaded, filtered to the PWRUNT reference code, and the
        /// first match is turned into a rule VO whose CodeList holds the allowed types.
        /// </summary>
        private int countPowerUnit(List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            int powerUnitCount = 0;
            List<XElement> ruleSetChildList = new List<XElement>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            ruleSetChildList.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.PERMIT_COMMON_TYPE, SpecConditionConstants.XmlValidation.ExecutionType.GRID_EXECUTION, 0,false));
            ruleSetChildList = specialConditionService.GetRulsetCollectionByRefCode(ruleSetChildList, SpecConditionConstants.XmlValidation.BusinessrefCode.PWRUNT.ToString()).ToList();
            XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(ruleSetChildList.FirstOrDefault(), sessionContext);
            foreach (PermitAxleWgtDtoVo permitAxleWgtDtoVo in permitAxleWgtDtoVos)
            {
                // The loop stops at the first non-power-unit type, so only the leading run is
                // counted. Example: types P, P, T, P with only P listed give 2.
                if (!xMLGenericBussinessRuleVO.CodeList.Contains(permitAxleWgtDtoVo.EquipType))
                    break;
                powerUnitCount++;
            }
            return powerUnitCount;
        }


        /// <summary>
        /// Rebinds the first axle control from the JSON list kept in CurrentData2.
        /// </summary>
        public void btnUpdateAxle_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;

            UCAxleDescriptionEdit.Data = SerializationUtil.JsonDeSerializeObject<List<PermitAxleWgtDtoVo>>(sessionContext.CurrentData2);
            UCAxleDescriptionEdit.DataBind();
            // CurrentData2 is cleared after binding, so a later click can't rebind the same stored
            // data.
            sessionContext.CurrentData2 = null;
        }

        /// <summary>
        /// Checks the single-trip superload rules of the current session's permit code against five
        /// named decimal parameters. Four come from the dimension control, and the fifth is the
        /// requested axle total, with -1 counted as 0. Each rule's validation errors are added in
        /// turn.
        /// </summary>
        private AppErrors SuperLoadThreshHold()
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<PermitRuleParamVo> permitRuleParamVos = new List<PermitRuleParamVo>();
            AppErrors appErrors = new AppErrors();
            List<XElement> ruleSetChildList = new List<XElement>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.Can, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            PermitRuleParamVo permitRuleParamVo1 = new PermitRuleParamVo();
            permitRuleParamVo1.ParamName = "OVER ALL HEIGHT";
            permitRuleParamVo1.DataType = "DECIMAL";
            permitRuleParamVo1.ParamValue = UCSingleDimensionDetailsEdit.OverAllHeight;
            PermitRuleParamVo permitRuleParamVo2 = new PermitRuleParamVo();
            permitRuleParamVo2.ParamName = "OVERALL WIDTH";
            permitRuleParamVo2.DataType = "DECIMAL";
            permitRuleParamVo2.ParamValue = UCSingleDimensionDetailsEdit.OverAllWidth;
            PermitRuleParamVo permitRuleParamVo3 = new PermitRuleParamVo();
            permitRuleParamVo3.ParamName = "OVERALL LENGTH";
            permitRuleParamVo3.DataType = "DECIMAL";
            permitRuleParamVo3.ParamValue = UCSingleDimensionDetailsEdit.OverAllLength;
            PermitRuleParamVo permitRuleParamVo4 = new PermitRuleParamVo();
            permitRuleParamVo4.ParamName = "LOAD WEIGHT";
            permitRuleParamVo4.DataType = "DECIMAL";
            permitRuleParamVo4.ParamValue = UCSingleDimensionDetailsEdit.LdWeigth;
            PermitRuleParamVo permitRuleParamVo5 = new PermitRuleParamVo();
            permitRuleParamVo5.ParamName = "TOTAL WEIGHT REQUESTED";
            permitRuleParamVo5.DataType = "DECIMAL";
            // getPermitAxleWgtDtoVosConfirm(false) reads rows from the first axle control only,
            // and the sum is passed as a string like the other parameter values.
            permitRuleParamVo5.ParamValue = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false).Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum().ToString();
            permitRuleParamVos.Add(permitRuleParamVo1);
            permitRuleParamVos.Add(permitRuleParamVo2);
            permitRuleParamVos.Add(permitRuleParamVo3);
            permitRuleParamVos.Add(permitRuleParamVo4);
            permitRuleParamVos.Add(permitRuleParamVo5);
            ruleSetChildList.AddRange(specialConditionService.GetRulsetCollectionByPermit(SpecConditionConstants.XmlValidation.XmlCollectionElement.VEHICLE, SpecConditionConstants.XmlValidation.ExecutionType.GRID_EXECUTION, sessionContext.PermitCd, null));
            // Keeps only vehicle grid rules that carry the SINGLE_TRIP_SUPERLOAD reference code.
            ruleSetChildList = specialConditionService.GetRulsetCollectionByRefCode(ruleSetChildList, SpecConditionConstants.XmlValidation.BusinessrefCode.SINGLE_TRIP_SUPERLOAD.ToString()).ToList();
            foreach (XElement xElementGridBussinessrule in ruleSetChildList)
            {
                bool isValidationError = false;
                XMLEditBusinessRuleVO xMLEditBusinessRuleGridVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElementGridBussinessrule, sessionContext);
                appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleGridVO, permitRuleParamVos, out isValidationError));
                // When a rule fails and its action list contains HS, its English message is added
                // as well and no further rules are checked.
                if (isValidationError && xMLEditBusinessRuleGridVO.XMLValCommonVOObj.ActionList.Contains(SpecConditionConstants.XmlValidation.Action.HS.ToString()))
                {
                    appErrors.addAppError(xMLEditBusinessRuleGridVO.XMLValCommonVOObj.EnMessage);
                    break;
                }
            }
            return appErrors;

        }
        #endregion
    }
}
