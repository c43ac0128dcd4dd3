/*
 * Checks a VCE number against the supplement and permit it points to, and adds any failures as
 * messages to an AppErrors list. validateVCeNbr looks up the supplement by number and confirms it
 * belongs to the entered account and is not evaluation-only. It then checks the page's load
 * category and subcategory against the comma-separated VCE permit-code lists in ODOWSettings,
 * using different rules for LoadPanelType OPT-2 and OPT-3, and checks boom attachments against the
 * first VCE row in the load details grid. It finishes by checking gross weight against the VCE's
 * axle weights. validateVCENbr applies the same category rules to the single-load type and returns
 * its own AppErrors without setting IsValid.
 */
#region

using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

#endregion

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Adds messages to the caller's appErrors rather than returning them, and sets IsValid
        /// twice through SetValidateMessage: once before the weight step, which runs only if that
        /// call returns true, and again at the very end so weight errors are reflected too. A
        /// missing supplement gives GEN4251; an account mismatch gives GEN4130 and skips every
        /// later check, the weight step included.
        /// </summary>
        private void validateVCeNbr(AppErrors appErrors, string VCENbr)
        {
            List<PermitAxleWgtDtoVo> axleWgtDtoVoList = null;
            var userSessionContext = UtilSettings.SessionContext;

            // The supplement found here drives everything below: its AccountNbr, the permit key
            // fields, PermitCode and LdUid all come from this one record.
            var result = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(VCENbr);

            if (result != null)
            {
                // The account textbox is trimmed and compared with the supplement's account number
                // rendered as text, so any other formatting of the number in the textbox counts as
                // a mismatch.
                if (!StringUtil.equalsIgnoreCase(txtAccNo.Text.Trim(), result.AccountNbr.ToString()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4130", Resources.Text.lblVceNo.ToString(), txtAccNo.Text.Trim()));                   
                }
                else 
                {
                    // The permit is fetched with the supplement's account, permit code, year,
                    // sequence number and month, so it is the permit that owns this supplement.
                    var permitResult = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(result.AccountNbr, result.PermitCode, (int)result.PermitYear, result.SupplimentSeqNbr, result.PermitMm);
                    // Only permits whose EvaluationOnlyF is not YES get the category checks; an
                    // evaluation-only permit gets GEN4170 but still reaches the weight step below.
                    if (!permitResult.EvaluationOnlyF.Equals(Constants.YES))
                    {
                        // Category and boom checks run only when txtVCENoAn has non-blank text;
                        // otherwise the flow goes straight to the weight step.
                        if (txtVCENoAn.Text.Trim() != string.Empty)
                        {
                            var strLoadCategory = string.Empty;
                            // Category and subcategory come from hidden fields, already trimmed,
                            // and hold descriptions, which are then matched against code-table
                            // descriptions rather than codes.
                            strLoadCategory = hdfLoadCategoryVal.Value.Trim();
                            var strLoadSubCategory = string.Empty;
                            strLoadSubCategory = hdfSubCategoryVal.Value.Trim();

                            // Descriptions come from ALOADCAT for categories and ALOADSCT for
                            // subcategories; since every check compares these description texts,
                            // editing a description in the code table changes which branch
                            // matches.
                            var mobileCranes = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                            var roadBuildingMachines = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ROAD_BUILDING_MACHINES);
                            var annualSelfPropelled = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);

                            var concretePump = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.CONCRETE_PUMP);
                            var drillRig = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.DRILL_RIG);
                            var loader = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.LOADER);
                            var mobileCrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.MOBILE_CRANES);
                            var mobileCraneBoomDolly = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.MOBILE_CRANES_BOOM_DOLLY);
                            var subCatOther = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", ODOWConstants.LoadSubCategoryCodes.OTHER);

                            // Panel types other than OPT-2 and OPT-3 skip all category and boom
                            // checks.
                            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                            {
                                if (strLoadCategory != string.Empty)
                                {
                                    // Split(',') followed by Contains matches list entries exactly
                                    // as split, with no trimming or case folding. The else-if
                                    // means this pair yields at most one GEN4035: for a
                                    // mobile-cranes category whose PermitCode is not in the crane
                                    // list, one GEN4035 is added and the road-building test is not
                                    // evaluated.
                                    if (StringUtil.equalsIgnoreCase(strLoadCategory, mobileCranes) && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", strLoadCategory.ToString(), Resources.Text.lblLoadCategory, strLoadCategory, Resources.Text.lblVceNo));
                                    }
                                    else if (StringUtil.equalsIgnoreCase(strLoadCategory, roadBuildingMachines) && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(result.PermitCode))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", strLoadCategory.ToString(), Resources.Text.lblLoadCategory, strLoadCategory, Resources.Text.lblVceNo));
                                    }

                                    //Do not allow Annual Self Propelled Vehicle for any other VCE applications
                                    if (StringUtil.equalsIgnoreCase(strLoadCategory, annualSelfPropelled) && (!StringUtil.equalsIgnoreCaseOr(result.PermitCode, ODOWConstants.VCECodes.COVENTIONAL_VCE_APPLICATION, ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION)))
                                    {
                                        // Reached only for the annual self-propelled category with
                                        // a permit code other than the conventional and
                                        // self-propelled VCE codes. The two inner tests are
                                        // independent, so a code in both lists can add two GEN4337
                                        // messages. For example, a road-building code passes with
                                        // subcategory Loader but fails with the mobile crane
                                        // subcategory.
                                        if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(result.PermitCode) && !StringUtil.equalsIgnoreCaseOr(strLoadSubCategory, concretePump, drillRig, loader, subCatOther))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4337", roadBuildingMachines, Resources.Text.lblVceNo, Resources.Text.lblSubCategory, strLoadSubCategory.ToString()));
                                        }
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode) && !StringUtil.equalsIgnoreCaseOr(strLoadSubCategory, mobileCrane, mobileCraneBoomDolly))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4337", mobileCranes, Resources.Text.lblVceNo, Resources.Text.lblSubCategory, strLoadSubCategory.ToString()));
                                        }
                                    }
                                    // Catches the converse case: the category is none of the
                                    // three, yet the VCE is a crane or road-building application,
                                    // which gives GEN4034. Both sides are trimmed and upper-cased
                                    // here, while the equalsIgnoreCase tests above compare
                                    // untrimmed code-table descriptions.
                                    if ((strLoadCategory.Trim().ToUpper() != mobileCranes.Trim().ToUpper()) && (strLoadCategory.Trim().ToUpper() != roadBuildingMachines.Trim().ToUpper()) && (strLoadCategory.Trim().ToUpper() != annualSelfPropelled.Trim().ToUpper()))
                                    {
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode) ||
                                            ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(result.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", Resources.Text.lblVceNo, Resources.Text.lblLoadCategory));
                                        }
                                    }

                                    //To Check BoomScoped for only Mobile Crane Vce
                                    if ((strLoadCategory.Trim().ToUpper() == mobileCranes.Trim().ToUpper()) && ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode))//Check BoomScoped for only Mobile Crane VCE
                                    {
                                        // The VCE's own load dimension record is read first, and
                                        // the grid is consulted only when its BoomScoped is
                                        // non-blank.
                                        var odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();

                                        var loadDimensionDtoRecord = odLoadDimensionService.fetchLoadDimensionRecord(result.LdUid);

                                        if (loadDimensionDtoRecord.BoomScoped != null && loadDimensionDtoRecord.BoomScoped.Trim() != string.Empty)
                                        {
                                            //Check whether a super load VCE is a Boom attached to Construction Equipment
                                            var loadChartAddition = GetRowsFromLoadDetailsGrid(true);
                                            // The filter keeps rows whose VceFileNbr differs from
                                            // the empty string. Only the first kept row is checked
                                            // below, so any further VCE rows in the grid are not
                                            // examined.
                                            loadChartAddition = loadChartAddition.Where(a => a.VceFileNbr != string.Empty).ToList();
                                            if (loadChartAddition.Count > 0)
                                            {
                                                // If the grid's VCE number has no supplement,
                                                // GEN4251 is added. Otherwise its load dimension
                                                // record replaces the first one in the same
                                                // variable, and GEN4163 is added when it too has
                                                // BoomScoped set, so it fires when both VCEs are
                                                // boom-scoped.
                                                var odSupplementDtoRecord = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(loadChartAddition[0].VceFileNbr);
                                                if (odSupplementDtoRecord == null)
                                                {
                                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblVceNo.ToString()));
                                                }
                                                else
                                                {
                                                    loadDimensionDtoRecord = odLoadDimensionService.fetchLoadDimensionRecord(odSupplementDtoRecord.LdUid);

                                                    if (loadDimensionDtoRecord.BoomScoped != null && loadDimensionDtoRecord.BoomScoped.Trim() != string.Empty)
                                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", Resources.Text.lblVceNo));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                            {
                                // Self Left Duty as Opt-3 is Dependent on Road Building Machines and Mobile Crane Load Category
                                var selfLifDuty = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "O") ;
                                // OPT-3 compares the category with the LOADDESC description for
                                // code "O" instead of the three ALOADCAT descriptions, and it has
                                // no subcategory or annual self-propelled rule.
                                if (strLoadCategory != string.Empty)
                                {
                                    // Chosen self-lift duty with a permit code in neither list
                                    // gives GEN4035, whose message names both the crane and
                                    // road-building descriptions joined by " or ".
                                    if (strLoadCategory.Trim().ToUpper() == selfLifDuty.Trim().ToUpper() && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode) && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(result.PermitCode))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", strLoadCategory.ToString(), Resources.Text.lblLoadDescription, mobileCranes + " or " + roadBuildingMachines, Resources.Text.lblVceNo)); //Load Description must be Mobile Cranes or Road Building Machines when a VCE Application Number is given.    
                                    }

                                    // Converse rule: any other description with a crane or
                                    // road-building permit code gives GEN4034, naming the load
                                    // description label rather than the load category label.
                                    if ((strLoadCategory.Trim().ToUpper() != selfLifDuty.Trim().ToUpper()))
                                    {
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode) ||
                                            ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(result.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", Resources.Text.lblVceNo, Resources.Text.lblLoadDescription));
                                        }
                                    }
                                    //To Check BoomScoped for only Mobile Crane Vce
                                    if ((strLoadCategory.Trim().ToUpper() == selfLifDuty.Trim().ToUpper()) && ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(result.PermitCode))//Check BoomScoped for only Mobile Crane VCE
                                    {
                                        // Same boom check as in OPT-2, keyed here on the
                                        // self-lift-duty description and only for crane-list
                                        // permit codes.
                                        var odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();

                                        var loadDimensionDtoRecord = odLoadDimensionService.fetchLoadDimensionRecord(result.LdUid);

                                        if (loadDimensionDtoRecord.BoomScoped != null && loadDimensionDtoRecord.BoomScoped.Trim() != string.Empty)
                                        {
                                            //Check whether a super load VCE is a Boom attached to Construction Equipment
                                            var loadChartAddition = GetRowsFromLoadDetailsGrid(true);
                                            loadChartAddition = loadChartAddition.Where(a => a.VceFileNbr != string.Empty).ToList();
                                            if (loadChartAddition.Count > 0)
                                            {
                                                var odSupplementDtoRecord = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(loadChartAddition[0].VceFileNbr);

                                                if (odSupplementDtoRecord == null)
                                                {
                                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblVceNo.ToString()));
                                                }
                                                else
                                                {
                                                    loadDimensionDtoRecord = odLoadDimensionService.fetchLoadDimensionRecord(odSupplementDtoRecord.LdUid);

                                                    if (loadDimensionDtoRecord.BoomScoped != null && loadDimensionDtoRecord.BoomScoped.Trim() != string.Empty)
                                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", Resources.Text.lblVceNo));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Evaluation-only permits skip the category checks but do not skip the
                        // weight step that follows.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4170"));
                    }

                    //Validate Weight based on VCE Weight
                    IsValid = SetValidateMessage(appErrors);
                    if (IsValid)
                    {
                        // Reached only when SetValidateMessage returned true for the errors so
                        // far. The weight details are selected by the chosen VCE weight type, and
                        // a null list skips the weight check.
                        axleWgtDtoVoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getExistingWeightDetails(VCENbr, rbtnListVceWeightType.SelectedValue, result, false);
                        if (axleWgtDtoVoList != null)
                        {
                            // A -1 per-axle weight counts as 0 in the sum; for axles 12000, -1 and
                            // 8000 the sum is 20000.
                            int Sum = axleWgtDtoVoList.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                            // The summed VCE weight is passed with the gross-weight HTA flag from
                            // the single dimension control, and any errors are added to the same
                            // appErrors.
                            odowServiceLocator.getODLoadDimensionService().validateWeightVCE((int)Sum, appErrors, string.Empty, UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value);                        
                        }
                    }
                }
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblVceNo.ToString()));
            }
            // Runs on every path, so IsValid always reflects every message added above, including
            // weight errors.
            IsValid = SetValidateMessage(appErrors);
        }

        /// <summary>
        /// Single-load counterpart of the OPT-2 category rules, without the subcategory, annual
        /// self-propelled and boom checks. It reads UCSingleLoadDetailsEdit.SLoadType, converts it
        /// to its SLOADTYP description and returns a new AppErrors, leaving display and IsValid to
        /// the caller. oDSupplementDto is dereferenced whenever that description is non-empty, so
        /// it must not be null then.
        /// </summary>
        public AppErrors validateVCENbr(ODSupplementDto oDSupplementDto)
        {
            AppErrors appErrors = new AppErrors();
            string mobileCranes = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew
                   ("SLOADTYP", ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE);
            string roadBuildingMachines = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew
                   ("SLOADTYP", ODOWConstants.LoadTypeCodes.ROAD_BUILDING_MACHINES_SINGLE);
            var strLoadType = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew
                ("SLOADTYP", UCSingleLoadDetailsEdit.SLoadType);

            // A load type with an empty description skips every check, and an empty AppErrors is
            // returned.
            if (strLoadType != string.Empty)
            {
                // Same exact-match list lookup as the page method; the else-if limits this pair to
                // one GEN4035.
                if (strLoadType.Trim().ToUpper() == mobileCranes.Trim().ToUpper() && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", strLoadType.ToString(), Resources.Text.lblLoadType, strLoadType, Resources.Text.lblVceNo));
                }
                else if (strLoadType.Trim().ToUpper() == roadBuildingMachines.Trim().ToUpper() && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", strLoadType.ToString(), Resources.Text.lblLoadType, strLoadType, Resources.Text.lblVceNo));
                }

                // A load type that is neither cranes nor road-building machines, used with a
                // permit code from either list, gives GEN4034 with the load type label.
                if ((strLoadType.Trim().ToUpper() != mobileCranes.Trim().ToUpper()) && (strLoadType.Trim().ToUpper() != roadBuildingMachines.Trim().ToUpper()))
                {
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) ||
                        ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", Resources.Text.lblVceNo, Resources.Text.lblLoadType));
                    }
                }
            }
            return appErrors;
        }
    }
}
