/*
 * Handles the submit of the mileage details page: it validates the posted MileageVM, turns its
 * grid rows into MileageDto lists, runs a chain of controller and service checks, and then either
 * re-renders the details page with errors or renders "MileageView". Three error collections are
 * kept apart: lobjApp for field-level results, errors for page and service checks, and
 * lobjappError for FRP notices that reach ModelState only on the success path. Overridable errors
 * go through an OverrideAuthenticatorVM read from RouteData, and the outcome decides whether the
 * details page is re-rendered. SetValuesForViewPanel then totals the organized rows by mileage
 * type for the summary panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Mileage;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        #region ETA Mileage Page

        /// <summary>
        /// NonAction keeps this out of routing, so it runs only when called from another action
        /// with an already bound model and form collection.
        /// </summary>
        [NonAction]
        public ActionResult MileageDetails_Proceed(MileageVM model, IFormCollection incomingFormCollection)
        {
            // This context is built once and reused for service validation, organisedMileageData
            // and the reinstatement estimate; other calls build a fresh one from webContext.
            Utility.Standard.Util.SessionContext securityContext = webContext.ToSessionContext();
            // lobjApp gets field-level errors, and on success its messages are copied to
            // ModelState; lobjappError gets the FRP notices raised for internal users who have
            // comments.
            AppErrors lobjApp = new AppErrors();
            AppErrors lobjappError = new AppErrors();
            // Collects upper-cased jurisdiction codes whose actual distance was flagged by the
            // ID/MO checks further down.
            List<string> lobjTemp = new List<string>();
            if (ModelState.IsValid)
            {
                // Clearing ModelState lets the view show the model values changed below instead of
                // the posted form values.
                ModelState.Clear();
                model.ActualDistanceGen = model.ActualDistance;
                model.EstimatedDistanceGen = model.EstimatedDistance;

                // The answer decides which distance counts as the fleet total; for example "Y"
                // with ActualDistance "125000" sets both totals to "125000" and zeroes
                // EstimatedDistance. Any other answer sets only TotalFleetDistance to "0" and
                // leaves TotalFleetDistanceGen as it was.
                if (model.FRPMlgQuetion == "Y")
                {
                    model.TotalFleetDistanceGen = model.ActualDistanceGen != "0" ? model.ActualDistanceGen : "0";
                    model.TotalFleetDistance = model.ActualDistanceGen != "0" ? model.ActualDistanceGen : "0";
                    model.EstimatedDistance = "0";
                }
                else if (model.FRPMlgQuetion == "N")
                {
                    model.TotalFleetDistanceGen = model.EstimatedDistanceGen != "0" ? model.EstimatedDistanceGen : "0";
                    model.TotalFleetDistance = model.EstimatedDistanceGen != "0" ? model.EstimatedDistanceGen : "0";
                    model.ActualDistance = "0";
                }
                else
                {
                    model.TotalFleetDistance = "0";
                }
                List<CommentDtoVO> CommentList = new List<CommentDtoVO>();
                if (model.CommentsVM1 != null)
                {
                    // Deleted comments are dropped from the model itself, so every later comment
                    // count sees only kept comments.
                    model.CommentsVM1.CommentList = model.CommentsVM1.CommentList.Where(a => !a.CmntDeleted).ToList();
                    CommentList = getCommentList(model.CommentsVM1.CommentList);
                }
                if (model.MileageDataVMList != null && model.MileageDataVMList.Count() > 0)
                {
                    // Grid rows without a jurisdiction code are removed before validation and DTO
                    // conversion.
                    model.MileageDataVMList = model.MileageDataVMList.Where(a => a.JurCode != null && a.JurCode != "").ToList();
                }
                #region "Field Level Validation"

                lobjApp.addAppErrors(validateFieldLevel(model));

                // The IFTA distance check runs only when field-level validation found nothing and
                // the IsIFTADistanceExists setting is on.
                if (AppUtil.extractErrors(lobjApp) == null)
                {
                    if (Constants.IsIFTADistanceExists)
                    {
                        lobjApp.addAppErrors(validateIftaDistance(model));
                    }
                }
                #endregion "Field Level Validation"
                // Blank declarations default to the NOTREQUIRED status even when errors were
                // found, so a re-rendered page shows the default.
                model.EstimatedDistanceDeclaration = StringUtil.isNotBlank(model.EstimatedDistanceDeclaration) ? model.EstimatedDistanceDeclaration : Constants.DocumentStatus.NOTREQUIRED;
                model.InitialRegDistanceDeclaration = StringUtil.isNotBlank(model.InitialRegDistanceDeclaration) ? model.InitialRegDistanceDeclaration : Constants.DocumentStatus.NOTREQUIRED;


                // Any field-level error skips everything below and re-renders the details page
                // from lobjApp.
                if (AppUtil.extractErrors(lobjApp) == null)
                {
                    List<MileageDto> mileageDtos = ConvertToMileageDtoList(model.MileageDataVMList);

                    // Only for the "AJU" function (case-insensitive) are supplement numbers set on
                    // the rows before estimates are computed.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AJU"))
                    {
                        mileageDtos = SetSupNbrForNTypeJur(mileageDtos);
                    }
                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

                    // The year stays 0 when no fleet is found, and that 0 reaches both
                    // getEstimatedMileages and validateForChangedEstimatedMlg.
                    short fltEffDateYear = 0; if (fleetDto != null) { fltEffDateYear = Convert.ToInt16(fleetDto.getFltEffDate().Year); }
                    mileageDtos = getEstimatedMileages(mileageDtos, fltEffDateYear, model);
                    // Sorts in place with the SortMileageDtos comparison, so the validations below
                    // see the rows in that order.
                    mileageDtos.Sort(SortMileageDtos);

                    // validations except state specific
                    AppErrors errors = new AppErrors();
                    // The remaining checks run only if the service page validation yields no
                    // errors; each of them also receives the errors gathered so far.
                    errors.addAppErrors(_iMileageQueryService.ValidateMileagePage(model.TomileageVo(), mileageDtos, webContext.ToSessionContext()));
                    if (AppUtil.extractErrors(errors) == null)
                    {
                        errors.addAppErrors(
                            _iMileageQueryService.validate(mileageDtos, securityContext, UtilSettings.BaseJuris));

                        errors.addAppErrors(validateForNewJurisdiction(mileageDtos, errors));
                        errors.addAppErrors(validateForEstimateMileageChart(mileageDtos, errors, model));
                        errors.addAppErrors(validateForOverrideContiguous(mileageDtos, errors, model));
                        errors.addAppErrors(validateForChangedEstimatedMlg(mileageDtos, errors, fltEffDateYear, model));
                        errors.addAppErrors(validateForActualDistanceConfirmation(errors, model));
                        errors.addAppErrors(Validateactualdistance(errors, model));
                    }


                    // For "RWC" the effective-year check runs even if the earlier checks failed.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                    {
                        errors.addAppErrors(
                            validateForMlgEffYearChanges(mileageDtos, errors));
                    }
                    // For base jurisdiction "ID" or "MO", estimates are recomputed from the posted
                    // rows with every row reset to type "E" and zero mileage and percentage, using
                    // the model's fleet effective year.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new String[] { "ID", "MO" }))
                    {

                        List<MileageDto> finalMileageData = ConvertToMileageDtoList(model.MileageDataVMList);
                        finalMileageData.ForEach        (a => { 
                        a.MileageType = "E";
                        a.MileageTypeString = "E";
                        a.MileageNumber = 0;
                        a.MileagePercentage = 0;
                        });
                            finalMileageData = getEstimatedMileages(finalMileageData, Convert.ToInt16(StringUtil.ConvertToDateTime(model.FleetEffDate).Year), model);

                        if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                        {
                            foreach (Utility.Core.Models.Mileage.MileageVM.MileageDataVM Vo in model.MileageDataVMList)
                            {
                                // An actual row with non-zero mileage is flagged when the
                                // recomputed estimate for its jurisdiction has the same number as
                                // text; for example actual "4500" against a recomputed 4500
                                // matches.
                                if (Vo.Mileage != null && Vo.MileageTypeString.Trim() == "A" && StringUtil.ConvertToInt(Vo.Mileage) != 0)
                                {
                                    if (finalMileageData.Any(x => x.Jur == Vo.JurCode &&
                                   Utility.Standard.Util.StringUtil.equalsIgnoreCase(x.MileageNumber.ToString(), Vo.Mileage)))
                                    {
                                        lobjTemp.Add(Vo.JurCode.Trim().ToUpper());
                                    }
                                }
                            }
                        }
                        // Outside "MO", actual mileages are also flagged when they end with any
                        // comma-separated suffix from DistanceEndsValueForActual; if that setting
                        // held "00", "12300" would match.
                        if(!Utility.Standard.Util.StringUtil.equalsIgnoreCase(model.BaseJuris, "MO"))
                        {
                        if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                        {
                            foreach (Utility.Core.Models.Mileage.MileageVM.MileageDataVM Vo in model.MileageDataVMList)
                            {
                                if (Vo.Mileage != null && Vo.MileageTypeString.Trim() == "A" && StringUtil.ConvertToInt(Vo.Mileage) != 0)
                                {
                                    List<string> finalIrp = Constants.DistanceEndsValueForActual.Split(',').ToList();
                                    if (finalIrp.Any(x => Vo.Mileage.EndsWith(x)))
                                    {
                                        lobjTemp.Add(Vo.JurCode.Trim().ToUpper());
                                    }
                                }
                            }
                        }
                        // This check sits inside the non-MO branch. Flagged jurisdictions add
                        // IRPMLG75 unless the user ticked the actual distance confirmation.
                        if (lobjTemp.Count > 0 && !model.ActualDistConfirmation)
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG75), true));
                        }
                    }
                    }

                    // FRP-specific checks run only when no errors have been found so far.
                    if (webContext.IsFRPFleet && !errors.isErrorFound())
                    {
                        // When there are no comments, a hint from IRPMLG66 with "[E]" removed is
                        // appended to the internal FRP messages below; otherwise the hint is
                        // empty.
                        string FRPCommentErrRep = (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0)) ? Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG66, false, true).Replace("[E]", "") : "";
                        // Having comments resets the flag to "N"; the blocking branches below set
                        // it back to "Y".
                        model.hdfE2Frpallow = (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0) ? "N" : model.hdfE2Frpallow;

                        // Fires when the base jurisdiction row has zero mileage while some other
                        // row is non-zero. External users always get a blocking IRPMLG61. Internal
                        // users get IRPMLG64, which blocks only while there are no comments and
                        // otherwise becomes a non-blocking notice in lobjappError.
                        if (
                     mileageDtos.Where(a => a.Jur.Equals(Constants.UtilSettings.BaseJuris)).First().MileageNumber == 0 &&
                     mileageDtos.Where(a => a.MileageNumber != 0).ToList().Count > 0)
                        {
                            if (!webContext.IsInternal)
                                errors.addAppError(new AppError("Mileage.BaseJurisType", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG61), "IRPFL:00020"));
                            else
                            {
                                AppError FRPError = new AppError(
                                "Mileage.BaseJurisType", "errors.required",
                                Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG64) + FRPCommentErrRep, "IRPFL:00020"
                                );
                                if (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0))
                                { FRPError.IsError = true; model.hdfE2Frpallow = "Y"; errors.addAppError(FRPError); }
                                else { FRPError.IsError = false; lobjappError.addAppError(FRPError); }
                            }
                        }

                        List<MileageDto> lobjMileageData = new List<MileageDto>();
                        // The new list holds the same elements, so this organizing pass runs on a
                        // separate list instead of mileageDtos.
                        lobjMileageData.AddRange(mileageDtos);
                        bool isNonAppChanged = false;
                        MileageDto[] organizedMileageData = _iMileageQueryService.organisedMileageData(lobjMileageData, securityContext, model.TomileageVo(), false, ref isNonAppChanged);

                        // The supplement lookup uses the old fleet expiry year and supplement
                        // number 0, and only its type indicator is read below.
                        SupplementDto objSupplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.FleetExpMm, 0);
                        // Any row organized as "E2" needs handling. Internal users follow the same
                        // comment rule as above with IRPMLG62. External users get IRPMLG57, except
                        // for an "REI" supplement under RWC or RNC, where the error is avoided
                        // only if the reinstatement estimate returns "E".
                        if (organizedMileageData.Any(a => a.MileageType == "E2"))
                        {
                            if (webContext.IsInternal)
                            { 
                                AppError FRPError = new AppError(
                                    Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG62) + FRPCommentErrRep
                                 );
                                if (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0))
                                { FRPError.IsError = true; errors.addAppError(FRPError); model.hdfE2Frpallow = "Y"; }
                                else { FRPError.IsError = false; lobjappError.addAppError(FRPError); }
                            }
                            else
                            {
                                if(objSupplementDto != null && StringUtil.equalsIgnoreCase(objSupplementDto.SuppTypeInd,"REI") && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction,"RWC","RNC"))
                                {
                                    string reinstateCalcEstimatesResult = _iMileageQueryService.calculateEstimatesForReinstatement(securityContext);
                                    if (!reinstateCalcEstimatesResult.Equals("E"))
                                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG57));
                                }
                                else
                                {
                                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG57));
                                }
                               
                            }
                        }

                        // Fires when the answer is "Y", no row outside the base jurisdiction is
                        // non-zero, and at least one row is non-zero, meaning only the base row
                        // carries mileage. Internal users get IRPMLG65 under the comment rule, and
                        // external users get IRPMLG32.
                        if ((StringUtil.equalsIgnoreCase(model.FRPMlgQuetion, "Y") && lobjMileageData.Where(a => a.MileageNumber != 0 && a.Jur != Constants.UtilSettings.BaseJuris).ToList().Count == 0) &&
                            mileageDtos.Where(a => a.MileageNumber != 0).ToList().Count > 0)
                        {
                            if (webContext.IsInternal)
                            {
                                AppError FRPError = new AppError(
                                    Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG65) + FRPCommentErrRep
                                 );
                                if (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0))
                                { FRPError.IsError = true; errors.addAppError(FRPError); model.hdfE2Frpallow = "Y"; }
                                else { FRPError.IsError = false; lobjappError.addAppError(FRPError); }
                            }
                            else
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG32));
                        }

                        // For an "MO" base, actual mileages ending with a configured suffix raise
                        // IRPMLG25 only into lobjappError, not into errors.
                        if (StringUtil.equalsIgnoreCase(model.BaseJuris, "MO"))
                        {
                            List<string> lobjTemp1 = new List<string>();
                            if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                            {
                                foreach (Utility.Core.Models.Mileage.MileageVM.MileageDataVM Vo in model.MileageDataVMList)
                                {
                                    if (Vo.Mileage != null && Vo.MileageTypeString.Trim() == "A" && StringUtil.ConvertToInt(Vo.Mileage) != 0)
                                    {
                                        List<string> finalIrp = Constants.DistanceEndsValueForActual.Split(',').ToList();
                                        if (finalIrp.Any(x => Vo.Mileage.EndsWith(x)))
                                        {
                                            lobjTemp1.Add(Vo.JurCode.Trim().ToUpper());
                                        }
                                    }
                                }
                            }
                            if (lobjTemp1.Count > 0)
                            {
                                AppError FRPError = new AppError(
                                    Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG25) + FRPCommentErrRep
                                 );                                
                                    lobjappError.addAppError(FRPError); 
                            }
                        }
                    }
                    bool loadView = true;
                    // The override prompt applies only to overridable errors and never to trailer
                    // fleets.
                    if (AppUtil.extractOverridableErrors(errors) != null && !webContext.IsTrailerFleet)
                    {
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;
                        // The authenticator state must already be in RouteData under
                        // "overrideAuthenticatorVM". Once authenticated, the overridable errors
                        // are attached to it and the flow continues; otherwise loadView becomes
                        // false and the errors go to ModelState.
                        Utility.Core.Models.OverrideAuthenticatorVM isn = (Utility.Core.Models.OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                        if (isn.IsAuthenticated)
                        {
                            isn.Errors = AppUtil.extractOverridableErrors(errors);
                            loadView = true;
                            model.overrideAuthenticatorVM = isn;
                        }
                        else
                        {
                            loadView = false;
                            model.overrideAuthenticatorVM = isn;
                            _CoreUtil.setModelErrors(errors, ModelState);
                        }
                    }

                    // Re-render path for a pending override or for hard errors. The grid is
                    // rebuilt from mileageDtos, sorted by the service, so the user sees the
                    // converted and estimated rows.
                    if ((!loadView || AppUtil.extractErrors(errors) != null) && !webContext.IsTrailerFleet)
                    {
                        FillJurisdictionList(model);

                        List<MileageDataDto> mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDtos.ToArray(), null);
                        model.MileageDataVMList = ConvertMileageDataDtostoViewModel(_iMileageQueryService.sortMilageDataDto(mileageDataDtos), false);
                        // With loadView false nothing is returned here, and control falls through
                        // to the final MileageDetails view carrying the authenticator.
                        if (loadView)
                        {
                            this._CoreUtil.setModelErrors(errors, ModelState);
                            FillJurisdictionList(model);
                            DisableOnMileagePage(model);
                            fillDocumentDDl(model);
                            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.MileageDetails.ToString(), model);
                        }
                    }
                    else
                    {
                        // Success path: ModelState is cleared so the organized values below are
                        // rendered.
                        ModelState.Clear();

                        if (AppUtil.extractMessages(errors) != null)
                        {
                            FillJurisdictionList(model);
                        }

                        
                        bool IsFunreint = false;
                        if (webContext.IsFRPFleet)
                        {
                            // IsFunreint starts true only for an FRP fleet with an internal user
                            // who has comments. It is passed by ref, so the service may change it.
                            IsFunreint = (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0 && webContext.IsInternal) ? true : false;
                        }
                        MileageDto[] organizedMileageData = _iMileageQueryService.organisedMileageData(mileageDtos, securityContext, model.TomileageVo(), false, ref IsFunreint);
                  
                    // The organized rows are sorted again with the flag set to true before they
                    // replace the grid.
                    organizedMileageData = _iMileageQueryService.sortMileageDto(organizedMileageData.ToArray<MileageDto>(), true);
                    MileageDto[] updatedMileageData = organizedMileageData;

                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(ConvertMileageDtosToMileageDataDtos(updatedMileageData, null), false);


                    // Percentages are summed and formatted with five decimals; for example 60.5
                    // and 39.5 give "100.00000", while a zero total formats as ".00000", which
                    // still parses back to 0.
                    decimal totalMileagePercent = 0;
                    for (int i = 0; i < updatedMileageData.Length; i++)
                    {
                        totalMileagePercent += Convert.ToDecimal(updatedMileageData[i].getMileagePercentage());
                    }

                    model.TotalPercentage = totalMileagePercent.ToString("#######.00000");
                    // A total above 100, for example "100.25000", shows the label in red.
                    // Color.ToString yields text like "Color [Red]", not a bare name.
                    if (Convert.ToDecimal(model.TotalPercentage) > Convert.ToDecimal("100"))
                    {
                        model.TotalPercentageLabelColor = Color.Red.ToString();
                    }
                    else
                    {
                        model.TotalPercentageLabelColor = Color.Black.ToString();
                    }

                    List<MileageDataDto> tempList = new List<MileageDataDto>();
                    // Each organized row is copied into a MileageDataDto, casting the supplement
                    // number to int and trimming the mileage type.
                    for (int i = 0; i < updatedMileageData.Length; i++)
                    {
                        MileageDataDto tempMileage = new MileageDataDto();
                        tempMileage.JurCode = updatedMileageData[i].getJur();
                        tempMileage.SuppNbr = (int)updatedMileageData[i].SuppNumber;
                        tempMileage.MileageType = updatedMileageData[i].getMileageType().Trim();
                        tempMileage.MileageTypeString = updatedMileageData[i].MileageTypeString;
                        tempMileage.Mileage = updatedMileageData[i].getMileageNumber();
                        tempMileage.MonthNbr = Convert.ToInt32(updatedMileageData[i].getMileageEffMonth());
                        tempMileage.YearNbr = Convert.ToInt32(updatedMileageData[i].getMileageEffYear());
                        tempMileage.Percent = Convert.ToDecimal(updatedMileageData[i].getMileagePercentage());
                        tempMileage.VisibilityFlag = Convert.ToInt32(updatedMileageData[i].Visibility);
                        tempMileage.Within100Per = updatedMileageData[i].Within100Per;
                        tempMileage.IsFRPPrevious = updatedMileageData[i].IsFRPPrevious;
                        tempList.Add(tempMileage);
                    }

                    // The total-miles check runs, and after SupComment is cleared the service page
                    // validation runs again on mileageDtos, not on the organized rows.
                    errors.addAppErrors(ValidateTotalMiles(model));

                    webContext.SupComment = string.Empty;
                    errors.addAppErrors(_iMileageQueryService.ValidateMileagePage(model.TomileageVo(), mileageDtos, webContext.ToSessionContext()));
                    if (!webContext.IsTrailerFleet)
                    {
                        // The check for the base jurisdiction "A" type combined with E2 or N is
                        // skipped for trailer fleets.
                        errors.addAppErrors(validateForBaseJurAandE2orNCombination(mileageDtos, errors));
                    }
                    // Hard errors at this stage re-render the details page, but without
                    // DisableOnMileagePage.
                    if (AppUtil.extractErrors(errors) != null && !webContext.IsTrailerFleet)
                    {
                        this._CoreUtil.setModelErrors(errors, ModelState);
                        FillJurisdictionList(model);
                        fillDocumentDDl(model);
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.MileageDetails.ToString(), model);
                    }
                    else {

                        // For RWC, RNC, AAC and AFL with a non-MO base, a non-trailer fleet and no
                        // comments, current errors go to ModelState and the comment panel is
                        // shown, but MileageView is still rendered.
                        if(StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC", "AAC", "AFL"))
                        {
                            if (!StringUtil.equalsIgnoreCase(model.BaseJuris, "MO"))
                            {
                                if (!webContext.IsTrailerFleet && !(model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0))
                                {
                                    this._CoreUtil.setModelErrors(errors, ModelState);
                                    FillJurisdictionList(model);
                                    fillDocumentDDl(model);
                                    model.CommentVMView1 = true;
                                }
                            }
                        }
                        if (webContext.IsFRPFleet)
                        {
                            // FRP notices from lobjappError and field-level messages from lobjApp
                            // are surfaced only on this success path.
                            if (AppUtil.extractString(lobjappError) != null)
                                this._CoreUtil.setModelErrors(lobjappError, ModelState);
                        }
                            if (AppUtil.extractMessages(lobjApp) != null)
                            this._CoreUtil.setModelErrors(lobjApp, ModelState);
                        // The panel totals are taken from the organized rows, not from the posted
                        // grid.
                        SetValuesForViewPanel(updatedMileageData, model);
                        fillDocumentDDl(model);
                        return View("MileageView", model);
                    }
                }
                }
                else
                {
                    // Field-level errors from lobjApp are shown on the details page with
                    // DisableOnMileagePage applied.
                    this._CoreUtil.setModelErrors(lobjApp, ModelState);
                    FillJurisdictionList(model);
                    DisableOnMileagePage(model);
                    fillDocumentDDl(model);
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.MileageDetails.ToString(), model);
                }
            }
            else
            {
                // ModelState was invalid, so nothing was checked and lobjApp is still empty; the
                // posted model is re-rendered with its ModelState intact.
                this._CoreUtil.setModelErrors(lobjApp, ModelState);
                FillJurisdictionList(model);
                DisableOnMileagePage(model);
                fillDocumentDDl(model);
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.MileageDetails.ToString(), model);
            }
            // Reached only when an override is pending (loadView false), with the errors already
            // placed in ModelState.
            fillDocumentDDl(model);
            return View("MileageDetails", model);
        }
        /// <summary>
        /// Sums mileage numbers by type: "E" and "E1" go into the first-year estimate, "E2" into
        /// the second year and "N" into non-apportioned, while other types are ignored. For example
        /// E 1000, E1 500, E2 300 and N 200 give 1500, 300 and 200, and a null array leaves all
        /// three at 0.
        /// </summary>
        protected void SetValuesForViewPanel(MileageDto[] convertedMileageDtos, MileageVM model)
        {
            long finalDtNo = 0; long dt = 0;
            long NAPMile = 0;
            if (convertedMileageDtos != null)
            {
                foreach (MileageDto mlgdto in convertedMileageDtos)
                {
                    if (StringUtil.equalsIgnoreCaseOr(mlgdto.getMileageType(), "E", "E1"))
                    {
                        finalDtNo += mlgdto.getMileageNumber();
                    }
                    else if (StringUtil.equalsIgnoreCase(mlgdto.getMileageType(), "E2"))
                    {
                        dt += mlgdto.getMileageNumber();
                    }
                    if (StringUtil.equalsIgnoreCase(mlgdto.getMileageType(), "N"))
                    {
                        NAPMile += mlgdto.getMileageNumber();
                    }
                }
            }

            model.FirstYearEstimatedMileage = StringUtil.longToString(finalDtNo);
            model.SecondyearEstimatedMileage = StringUtil.longToString(dt);
            model.NonAportioned = StringUtil.longToString(NAPMile);
        }
        #endregion ETA Mileage Page
    }
}
