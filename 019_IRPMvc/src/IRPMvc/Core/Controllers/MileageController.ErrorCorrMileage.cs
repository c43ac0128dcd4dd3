/*
 * Validates posted mileage rows during error correction, recalculates jurisdiction percentages and
 * distance totals, then either shows the detail page again with errors or moves on to the mileage
 * view. ErrorCorrMileageDetails_Proceed runs the page and audit validations. For FRP fleets it
 * adds base-jurisdiction and E2 checks, whose severity depends on whether the user is internal and
 * whether comments were posted. It passes overridable errors through an override authenticator
 * read from RouteData. ErrorCorrOrganisedMileageData calls BindSuppNos, then builds the percentage
 * rows and writes the distance totals back onto the model. ErrorCorrMileageView_btnProceed saves
 * the corrected mileage and returns the next forward from the error program predictor.
 */
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Core.Util;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using Utility.Core.Models.Mileage;
using System.Linq;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core.Models;
using Utility.Core.Extensions;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using System.Data;
using System.Drawing;
using System;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        [NonAction]
        public ActionResult ErrorCorrMileageDetails_Proceed(MileageVM model, IFormCollection incomingFormCollection)
        {
            // Clearing ModelState means ModelState.IsValid below ignores binding errors from the
            // posted form; only errors added later by this method count.
            ModelState.Clear();
            SessionContext sessionContext = webContext.ToSessionContext();
            List<CommentDtoVO> commentDtoList = new List<CommentDtoVO>();
            if (model.CommentsVM1 != null) commentDtoList = getCommentList(model.CommentsVM1.CommentList);
            AppErrors errors = new AppErrors();
            List<MileageDto> convertedMileageDtos = ConvertToMileageDtoList(model.MileageDataVMList);
            // This page-level result replaces the empty AppErrors. The method goes on only when
            // extractErrors returns null for it; otherwise it falls to the final else branch,
            // which shows the page again.
            errors = _iMileageQueryService.ValidateMileagePage(model.TomileageVo(), convertedMileageDtos, webContext.ToSessionContext());
            List<string> jurisAuditList = new List<string>();        

            if (ModelState.IsValid && Constants.AppUtil.extractErrors(errors) == null)
            {
                // Rows are put in SortMileageDtos order before any estimation or audit validation
                // reads them.
                convertedMileageDtos.Sort(SortMileageDtos);
                if (webContext.IsFRPFleet)
                {

                    // For FRP fleets the effective year of the stored fleet is passed as the
                    // version to getEstimatedMileages. If the fleet is not found, 0 is passed.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    short fltVsn = 0;
                    if (fleetDto != null)
                    {
                        fltVsn = Convert.ToInt16(fleetDto.getFltEffDate().Year);
                    }
                    convertedMileageDtos = getEstimatedMileages(convertedMileageDtos, fltVsn, model);
                }
                // This assignment replaces the page-validation AppErrors, which had no extracted
                // errors at this point, with the audit validation result; later checks add to this
                // object.
                errors = _iAuditMileageQueryService.validate(convertedMileageDtos, sessionContext);


                // Only when the base jurisdiction setting is "ID" or "MO" (case-insensitive). A
                // separate copy of the posted rows is turned into type "E" with zero mileage and
                // percentage, then estimated from the year of model.FleetEffDate.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "MO"))
                {
                    List<MileageDto> EstimatedMileageDtos = ConvertToMileageDtoList(model.MileageDataVMList);
                    EstimatedMileageDtos.ForEach(a =>
                    {
                        a.MileageType = "E";
                        a.MileageTypeString = "E";
                        a.MileageNumber = 0;
                        a.MileagePercentage = 0;
                    });
                    EstimatedMileageDtos = getEstimatedMileages(EstimatedMileageDtos, Convert.ToInt16(StringUtil.ConvertToDateTime(model.FleetEffDate).Year), model);
                    if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                    {

                        foreach (MileageVM.MileageDataVM Vo in model.MileageDataVMList)
                        {

                            // Only actual ("A") rows whose mileage text converts to a non-zero
                            // integer are checked. Blank or zero rows are skipped.
                            if (Vo.Mileage != null && Vo.MileageTypeString.Trim() == "A" && StringUtil.ConvertToInt(Vo.Mileage) != 0)
                            {
                                // If the posted actual mileage text equals the estimated mileage
                                // for the same jurisdiction, that jurisdiction code is added in
                                // trimmed upper case.
                                if (EstimatedMileageDtos.Any(x => x.Jur == Vo.JurCode && StringUtil.equalsIgnoreCase(x.MileageNumber.ToString(), Vo.Mileage)))
                                {
                                    jurisAuditList.Add(Vo.JurCode.Trim().ToUpper());
                                }
                            }
                        }
                    }
                    if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                    {
                        foreach (MileageVM.MileageDataVM Vo in model.MileageDataVMList)
                        {
                            if (Vo.Mileage != null && Vo.MileageTypeString.Trim() == "A" && StringUtil.ConvertToInt(Vo.Mileage) != 0)
                            {
                                // DistanceEndsValueForActual is read as a comma-separated list of
                                // suffixes. An actual mileage string that ends with any of them
                                // adds its jurisdiction, so a jurisdiction that matches both loops
                                // appears twice.
                                List<string> endWithList = Constants.DistanceEndsValueForActual.Split(',').ToList();
                                if (endWithList.Any(x => Vo.Mileage.EndsWith(x)))
                                {
                                    jurisAuditList.Add(Vo.JurCode.Trim().ToUpper());
                                }
                            }
                        }
                    }
                }

                // The remaining validations are added to the same AppErrors, so blocking errors
                // from every check are reported together.
                errors.addAppErrors(_iMileageQueryService.validate(convertedMileageDtos, sessionContext, Constants.UtilSettings.BaseJuris));
                errors.addAppErrors(validateForOverrideContiguous(convertedMileageDtos, errors, model));
                if (Constants.IsActualDistanceVerifiedFlagAllowed)
                {
                    errors.addAppErrors(validateForActualDistanceConfirmation(errors, model));
                }
                string appendCmtMessage = string.Empty;
                var e2Size = new AppErrors();
                if (webContext.IsFRPFleet && !errors.isErrorFound())
                {
                    // IsErrorCorr is true only when the IRP function is "EOD". Later it makes the
                    // E2 message non-blocking and forces the internal E2 flag passed to the
                    // percentage calculation.
                    IsErrorCorr = webContext.IrpFunction == "EOD";
                    // The condition reduces to "comments were posted and the list is not empty".
                    // In that case nothing is appended; otherwise the IRPMLG66 text, with "[E]"
                    // removed, is appended to the messages below.
                    appendCmtMessage = (model.CommentsVM1 != null
                                                    && (model.CommentsVM1 == null || model.CommentsVM1.getCommentList().Count != 0))
                                                    ? "" : Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG66, false).Replace("[E]", "");
                    // Posted comments reset hdfE2Frpallow to "N". The branches below set it back
                    // to "Y" whenever they raise an internal E2-style message.
                    model.hdfE2Frpallow = model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0 ? "N" : model.hdfE2Frpallow;
                    if (convertedMileageDtos.Where(a => a.Jur.Equals(Constants.UtilSettings.BaseJuris)).ToList().Count > 0)
                    {
                        // The base row has zero mileage while another row is non-zero. External
                        // users get a blocking IRPMLG61 error. Internal users get IRPMLG64, which
                        // blocks only when no comments were posted.
                        if (convertedMileageDtos.Where(a => a.Jur.Equals(Constants.UtilSettings.BaseJuris)).First().MileageNumber == 0 && convertedMileageDtos.Where(a => a.MileageNumber != 0).ToList().Count > 0)
                        {
                            if (!webContext.IsInternal)
                                errors.addAppError(new AppError("Mileage.BaseJurisType", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG61), "IRPFL:00020"));
                            else
                            {
                                errors.addAppError(new AppError("Mileage.BaseJurisType", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG64) + appendCmtMessage, "IRPFL:00020")
                                { IsError = model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0) });
                                model.hdfE2Frpallow = "Y";
                            }
                        }
                    }
                    else
                    {
                        // No base-jurisdiction row at all. Without comments the IRPMLG64 error is
                        // blocking and goes into errors. With comments it is marked non-blocking
                        // and goes into e2Size instead.
                        AppError e2BaseJur = new AppError("Mileage.BaseJurisType", "errors.required", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG64) + appendCmtMessage, "IRPFL:00020");
                        if (model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0))
                        {
                            e2BaseJur.IsError = true;
                            model.hdfE2Frpallow = "Y";
                            errors.addAppError(e2BaseJur);
                        }
                        else
                        {
                            e2BaseJur.IsError = false;
                            e2Size.addAppError(e2BaseJur);
                        }
                    }
                    var mileageDataListFRP = new List<MileageDto>();
                    // organisedMileageData receives a new list holding the same DTO objects, so
                    // the list convertedMileageDtos is not itself passed in.
                    mileageDataListFRP.AddRange(convertedMileageDtos);
                    bool isE2Present = false;
                    MileageDto[] convertedMileage = _iMileageQueryService.organisedMileageData(mileageDataListFRP, sessionContext, model.TomileageVo(), false, ref isE2Present);

                    // If the organised rows contain an E2 type: internal users get IRPMLG62,
                    // non-blocking in error-correction mode and otherwise blocking only without
                    // comments; external users get IRPMLG57.
                    if (convertedMileage.Any(a => a.MileageType == "E2"))
                    {
                        if (webContext.IsInternal)
                        {
                            AppError e2Unreasonable = new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG62));
                            if (IsErrorCorr)
                            {
                                e2Unreasonable.IsError = false;
                            }
                            else
                            {
                                e2Unreasonable.IsError = model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0);
                                e2Unreasonable.Message += appendCmtMessage;
                            }
                            errors.addAppError(e2Unreasonable);
                            model.hdfE2Frpallow = "Y";
                        }
                        else errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG57));
                    }

                    // Applies when FRPMlgQuetion is "Y" and only the base jurisdiction has
                    // non-zero mileage. For example, base 5000 and every other row 0 triggers it,
                    // while all rows 0 does not.
                    if (StringUtil.equalsIgnoreCase(model.FRPMlgQuetion, "Y") && mileageDataListFRP.Where(a => a.MileageNumber != 0 && a.Jur != Constants.UtilSettings.BaseJuris).Count() == 0 && convertedMileageDtos.Where(a => a.MileageNumber != 0).ToList().Count > 0)
                    {
                        if (webContext.IsInternal)
                        {
                            AppError e2MileageOfZero = new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG65) + appendCmtMessage);
                            e2MileageOfZero.IsError = model.CommentsVM1 == null || (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count == 0);
                            errors.addAppError(e2MileageOfZero);
                            model.hdfE2Frpallow = "Y";
                        }
                        else errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG32));
                    }

                    // If every row has zero mileage, IRPMLG00 is added.
                    if (convertedMileageDtos.Where(a => a.MileageNumber != 0).ToList().Count == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG00));
                    }

                }
                bool isExpOveride = true;
                // Trailer fleets never see the override authenticator. For other fleets,
                // overridable errors require the authenticator VM that the caller put in RouteData
                // under "overrideAuthenticatorVM"; the cast assumes it is present.
                if (Constants.AppUtil.extractOverridableErrors(errors) != null && !webContext.IsTrailerFleet)
                {
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    model.ShowOverrideAuthenticator = true;
                    OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    // Once authenticated, the overridable errors are attached to the authenticator
                    // and processing continues. Without authentication isExpOveride turns false
                    // and the page is shown again.
                    if (overrideAuthenticatorVM.IsAuthenticated == true)
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        isExpOveride = true;

                        model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    }
                    else
                    {
                        isExpOveride = false;
                        model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    }
                }
                if (!isExpOveride && !webContext.IsTrailerFleet)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);

                    FillJurisdictionList(model);
                    BindSuppNos(model);
                    return View(DisplayPage.ErrorCorrMileageDetails.ToString(), model);
                }
                else
                {
                    bool isInternalFRPE2Userchecker = false;
                    // Any blocking error that is still left shows the detail page again before the
                    // percentages are recalculated.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                        FillJurisdictionList(model);
                        BindSuppNos(model);
                        return View(DisplayPage.ErrorCorrMileageDetails.ToString(), model);
                    }
                    else
                    {
                        // This flag is passed by ref into ErrorCorrOrganisedMileageData and
                        // calculatePercentage. It is forced true in FRP error correction;
                        // otherwise it needs an internal FRP user with at least one comment.
                        if (IsErrorCorr && webContext.IsFRPFleet)
                        {
                            isInternalFRPE2Userchecker = true;
                        }
                        else
                        {
                            isInternalFRPE2Userchecker = webContext.IsFRPFleet ? model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0 && webContext.IsInternal : false;
                        }

                    }
                    MileageDto[] organisedMileageData = ErrorCorrOrganisedMileageData(convertedMileageDtos, model, ref isInternalFRPE2Userchecker);
                    organisedMileageData = _iMileageQueryService.sortMileageDto(organisedMileageData.ToArray(), true);

                    // The model's rows are rebuilt from the organised and sorted data, so the page
                    // that follows shows the recalculated types and percentages.
                    model.MileageDataVMList = ConvertMileageDataDtostoViewModel(ConvertMileageDtosToMileageDataDtos(organisedMileageData), false);

                    decimal totalPerc = 0;
                    for (int i = 0; i < organisedMileageData.Length; i++)
                    {
                        totalPerc += Convert.ToDecimal(organisedMileageData[i].getMileagePercentage());
                    }
                    // The "#######.00000" format keeps five decimals, for example 100 gives
                    // "100.00000". Only a total above 100 turns the label red; exactly 100 stays
                    // black.
                    model.TotalPercentage = totalPerc.ToString("#######.00000");
                    if (Convert.ToDecimal(model.TotalPercentage) > Convert.ToDecimal("100"))
                    {
                        model.TotalPercentageLabelColor = System.Drawing.Color.Red.ToString();
                    }
                    else
                    {
                        model.TotalPercentageLabelColor = System.Drawing.Color.Black.ToString();
                    }

                    List<MileageDataDto> organisedMileageDataDto = new List<MileageDataDto>();
                    for (int i = 0; i < organisedMileageData.Length; i++)
                    {
                        MileageDataDto organisedMileageDto = new MileageDataDto();
                        organisedMileageDto.JurCode = organisedMileageData[i].getJur();
                        organisedMileageDto.SuppNbr = (int)organisedMileageData[i].SuppNumber;
                        organisedMileageDto.MileageType = organisedMileageData[i].getMileageType().Trim();
                        organisedMileageDto.MileageTypeString = organisedMileageData[i].MileageTypeString;
                        organisedMileageDto.Mileage = organisedMileageData[i].getMileageNumber();
                        organisedMileageDto.MonthNbr = Convert.ToInt32(organisedMileageData[i].getMileageEffMonth());
                        organisedMileageDto.YearNbr = Convert.ToInt32(organisedMileageData[i].getMileageEffYear());
                        organisedMileageDto.Percent = Convert.ToDecimal(organisedMileageData[i].getMileagePercentage());
                        organisedMileageDto.VisibilityFlag = Convert.ToInt32(organisedMileageData[i].Visibility);
                        organisedMileageDto.Within100Per = organisedMileageData[i].Within100Per;
                        organisedMileageDataDto.Add(organisedMileageDto);
                    }

                    // Total-mile validation runs on the rebuilt model rows, after the distance
                    // totals were set inside ErrorCorrOrganisedMileageData.
                    errors.addAppErrors(ValidateTotalMiles(model));

                    webContext.SupComment = "";
                    // Non-trailer fleets with blocking errors return to the detail page with
                    // fields disabled. Trailer fleets go on to the view page even when errors
                    // exist.
                    if (Constants.AppUtil.extractErrors(errors) != null && !webContext.IsTrailerFleet)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                        FillJurisdictionList(model);
                        DisableOnMileagePage(model);
                        return View(DisplayPage.ErrorCorrMileageDetails.ToString(), model);
                    }
                    else
                    {
                        SetValuesForViewPanel(organisedMileageData, model);
                        // ModelState is cleared before MileageView is shown. If extractString
                        // finds text, only the errors and messages are copied back, so they still
                        // show on the view.
                        ModelState.Clear();
                        if (Constants.AppUtil.extractString(errors) != null)
                        {
                            AppErrors temp = new AppErrors();
                            temp.addAppErrors(Constants.AppUtil.extractErrors(errors));
                            temp.addAppErrors(Constants.AppUtil.extractMessages(errors));
                            _CoreUtil.setModelErrors(temp, ModelState);
                        }
                        return View("MileageView", model);
                    }
                }
            }
            else
            {
                // The page-level validation failed, so the detail page is shown again with its
                // jurisdiction list and supplement numbers.
                _CoreUtil.setModelErrors(errors, ModelState);
                FillJurisdictionList(model);
                BindSuppNos(model);
                return View(DisplayPage.ErrorCorrMileageDetails.ToString(), model);
            }
        }
        /// <summary>
        /// Marks each row's month and year as disabled when its jurisdiction code also appears in
        /// MileageDataVMOriList; both lists must be non-null.
        /// </summary>
        private static void setSelectFlagForAudit(MileageVM model)
        {
            model.MileageDataVMList.ForEach(a => a.DisableMonthYear = model.MileageDataVMOriList.Any(b => a.JurCode == b.JurCode));
        }
        /// <summary>
        /// Computes percentage rows for the supplements from BindSuppNos and fills the actual,
        /// estimated and total fleet distance fields on the model. The base jurisdiction gets 100
        /// percent when every non-"N" row is E2. Otherwise, when the base is E2 and the other
        /// supplement-0 rows do not total exactly 100, the sorted rows go to
        /// addExtraPercToOtherJur. isE2 is passed by ref to calculatePercentage. Rows of type "N"
        /// are counted but add nothing to the totals.
        /// </summary>
        protected MileageDto[] ErrorCorrOrganisedMileageData(List<MileageDto> convertedMileageDtos, MileageVM model, ref bool isE2)
        {
            BindSuppNos(model);
            List<MileageDto> mileageDtos = new List<MileageDto>();
            String baseJur = Constants.UtilSettings.BaseJuris;
            for (short i = 0; model.SuppNoList != null && i < model.SuppNoList.Count; i++)
            {
                // Each call replaces mileageDtos, so the list used below comes from the last entry
                // in SuppNoList. With a null or empty list it stays empty.
                mileageDtos = _iMileageQueryService.calculatePercentage(convertedMileageDtos, webContext.ToSessionContext(), Convert.ToInt16(model.SuppNoList[i].Value), ref isE2);
            }

            bool IsExpenseToDisplay = false;
            Int64 etotalMileage = 0, actualMileage = 0, estimatedMileage = 0, fleetMileage = 0, actualToDisPlay = 0;
            decimal mileagePer = 0;
            int countMileageTypeE2 = 0;
            int mileageTypeNCount = 0;
            bool isE2InMileage = false;
            foreach (MileageDto mileageDto in mileageDtos)
            {
                if (mileageDto == null) continue;

                if (StringUtil.equalsIgnoreCase(mileageDto.getJur().Trim(), Constants.UtilSettings.BaseJuris) &&
                       mileageDto.getMileageType().Equals("E2"))
                {
                    isE2InMileage = true;
                }

                if (mileageDto.getMileageType().Equals("N"))
                {
                    mileageTypeNCount++;
                    continue;
                }
                String mileageType = "";
                // The stored row for this jurisdiction is read only to get its saved type. A
                // stored type of "N" stops a visibility-4 row from counting toward mileagePer.
                MileageDto mileageDtoInDb = _iMileageQueryService.fetchMileage(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, mileageDto.getJur());
                if (mileageDtoInDb != null)
                {
                    mileageType = mileageDtoInDb.getMileageType();
                }
                if (StringUtil.equalsIgnoreCase(mileageDto.getMileageType().Trim().ToUpper(), "E2"))
                {
                    countMileageTypeE2++;
                }
                // mileagePer adds supplement-0 A/E1/E rows that are either visibility 4, unless
                // stored as "N", or actual rows marked Within100Per "Y".
                if (mileageDto.getSuppNumber() == 0
                    && StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType(), "A", "E1", "E")
                    && ((mileageDto.Visibility == 4 && mileageType != "N")
                      || (mileageDto.Within100Per == "Y" && StringUtil.equalsIgnoreCase(mileageDto.getMileageType(), "A")
                      && mileageDto.SuppNumber == 0)))
                {
                    mileagePer += mileageDto.getMileagePercentage();
                }
                // Distances are sorted into buckets. For example, A 1000, E 500 and E2 200 give
                // actual 1000, estimated 500 + 200 = 700 and fleet 1500 + 200 = 1700. E-prefixed
                // types other than E1 and E count only toward etotalMileage.
                if (mileageDto.getMileageType().Equals("A"))
                {
                    actualMileage += mileageDto.getMileageNumber();
                    fleetMileage += mileageDto.getMileageNumber();
                }
                else if (StringUtil.equalsIgnoreCaseOr(mileageDto.getMileageType(), "E1", "E"))
                {
                    estimatedMileage += mileageDto.getMileageNumber();
                    fleetMileage += mileageDto.getMileageNumber();
                }
                else if (mileageDto.getMileageType().StartsWith("E"))
                {
                    etotalMileage += mileageDto.getMileageNumber();
                }
            }
            bool isZeroPercentAdded = false;
            // For example, 3 rows with 1 "N" and 2 "E2" give 3 − 1 = 2, so the base row becomes
            // 100 percent. With no rows the test passes, but nothing is set and isZeroPercentAdded
            // stays false.
            if ((mileageDtos.Count - mileageTypeNCount) == countMileageTypeE2)
            {
                for (int i = 0; i < mileageDtos.Count; i++)
                {
                    if (StringUtil.equalsIgnoreCase(mileageDtos[i].getJur().Trim().ToUpper(), Constants.UtilSettings.BaseJuris))
                    {
                        mileageDtos[i].setMileagePercentage(Convert.ToDecimal("100"));
                        isZeroPercentAdded = true;
                        break;
                    }
                }
            }
            bool isRemainigPerToBeAdded = false;
            decimal extraPerc = 0.0M;
            if (isE2InMileage && isZeroPercentAdded == false)
            {
                for (int i = 0; i < mileageDtos.Count; i++)
                {
                    // Only non-base, supplement-0 rows of type E1, A or E are summed. A sum of 40
                    // + 60 = 100 skips the extra step; 40 + 55 = 95 triggers it.
                    if (!StringUtil.equalsIgnoreCase(mileageDtos[i].getJur(), Constants.UtilSettings.BaseJuris) && StringUtil.equalsIgnoreCaseOr(mileageDtos[i].getMileageType(), "E1", "A", "E")
                        && mileageDtos[i].SuppNumber == 0)
                    {
                        extraPerc = extraPerc + mileageDtos[i].getMileagePercentage();
                    }
                }
                if (extraPerc != 100)
                {
                    isRemainigPerToBeAdded = true;
                }
            }
            if (isRemainigPerToBeAdded)
            {
                MileageDto[] mileageDtosAll = _iMileageQueryService.sortMileageDto(mileageDtos.ToArray(), true);
                mileageDtos.Clear();
                mileageDtos.AddRange(mileageDtosAll);
                addExtraPercToOtherJur(mileageDtos, extraPerc);
            }


            model.ActualDistanceGen = Convert.ToString(actualMileage);
            model.ActualDistance = Convert.ToString(actualMileage);

            model.EstimatedDistanceGen = Convert.ToString(estimatedMileage + etotalMileage);
            model.EstimatedDistance = Convert.ToString(estimatedMileage + etotalMileage);

            model.TotalFleetDistanceGen = Convert.ToString(fleetMileage + etotalMileage);
            model.TotalFleetDistance = Convert.ToString(fleetMileage + etotalMileage);

            // Applies only to trailer fleets whose counted percentage is not 100 and whose base
            // row was not already set to 100. The remainder is added to the base row in the
            // caller's convertedMileageDtos list.
            if (mileagePer != 100 && !IsExpenseToDisplay && webContext.IsTrailerFleet)
            {
                if (!isZeroPercentAdded)
                {
                    if (webContext.IsFRPFleet) addExtraPercToBaseJurFRP(convertedMileageDtos, mileagePer);
                    else addExtraPercToBaseJurForAudit(convertedMileageDtos, mileagePer);
                }
            }
            return mileageDtos.ToArray();
        }
        /// <summary>
        /// Adds the gap between totPerc and 100 to every non-E2 row of the base jurisdiction. For
        /// example, totPerc 97.5 gives 2.5, so 40.25 becomes 42.75, rounded to three decimals by
        /// the "#####.000" format and parsed again. A totPerc above 100 lowers the percentage. Null
        /// rows are skipped.
        /// </summary>
        [NonAction]
        private void addExtraPercToBaseJurForAudit(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal rem = 100 - totPerc;
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                MileageDto mileageDto = convertedMileageDtos[i];
                if (mileageDto == null) continue;
                if (mileageDto.getJur() == Constants.UtilSettings.BaseJuris)
                {
                    if (!mileageDto.getMileageType().Trim().ToUpper().Equals("E2"))
                    {
                        decimal perc = mileageDto.getMileagePercentage();
                        perc = perc + rem;
                        perc = Convert.ToDecimal(perc.ToString("#####.000"));
                        mileageDto.setMileagePercentage(perc);
                    }
                }
            }
        }
        /// <summary>
        /// The form is bound into a new MileageVM synchronously. On postback the button name picks
        /// proceed or back, and any other name returns null. A first load shows MileageView.
        /// </summary>
        [NonAction]
        public ActionResult HandleErrorCorrMileageView(IFormCollection incommingFormCollection)
        {
            MileageVM model = new MileageVM();
            ModelState.Clear();
            ActionResult forward = null;
            TryUpdateModelAsync(model).GetAwaiter().GetResult();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnProceed:
                        forward = ErrorCorrMileageView_btnProceed(model);
                        break;
                    case Buttons.btnBack:
                        forward = MileageView_btnBack(model);
                        break;
                }
            }
            else
            {
                forward = MileageView(model);
            }
            return forward;
        }
        /// <summary>
        /// Fills SuppNoList with the supplement numbers from the audit query, formatted as three
        /// digits for both text and value; 7 becomes "007", which Convert.ToInt16 later reads back
        /// as 7. A null result leaves the list empty.
        /// </summary>
        [NonAction]
        private void BindSuppNos(MileageVM model)
        {
            SupplementDto[] supNbr = _iAuditMileageQueryService.fetchSupNbr(webContext.ToSessionContext());
            List<short> supNoList = new List<short>();
            model.SuppNoList = new List<SelectListItem>();
            for (int i = 0; supNbr != null && i < supNbr.Length; i++)
            {
                model.SuppNoList.Add(new SelectListItem { Text = supNbr[i].SuppNbr.ToString("000"), Value = supNbr[i].SuppNbr.ToString("000") });
            }
        }
        /// <summary>
        /// Saves the corrected rows, with percentages, together with the posted comments and the
        /// current supplement. The supplement's NonuseFeeOverF is set to "Y" or "N" from
        /// OverrideContJur before the insert.
        /// </summary>
        [NonAction]
        protected ActionResult ErrorCorrMileageView_btnProceed(MileageVM model)
        {
            List<MileageDto> mileageDtos = ConvertToMileageDtosWithPercentage(model);
            List<CommentDtoVO> commentDtos = new List<CommentDtoVO>();
            SessionContext sessionContext = webContext.ToSessionContext();
            if (model.CommentsVM1 != null)
            {
                commentDtos = getCommentList(model.CommentsVM1.CommentList);
            }
            string SupCmt = "";
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (model.OverrideContJur)
            {
                supplementDto.NonuseFeeOverF = "Y";
            }
            else
            {
                supplementDto.NonuseFeeOverF = "N";
            }
            if (Constants.IsActualDistanceVerifiedFlagAllowed)
            {
                // When actual-distance verification is allowed, the correction fleet row for this
                // supplement's UId is updated with the confirmation flag and the current time
                // before the mileage is inserted.
                CorrectionFleetDto correctionFleetDto = _iErrorCorrectionFleetQueryService.getCorrFlDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, supplementDto.UId);
                correctionFleetDto.ActualDistanceVerified = model.ActualDistConfirmation ? "Y" : "N";
                correctionFleetDto.LastUpdTs = DateTime.Now;
                _iErrorCorrectionFleetCommandService.updateCorrectionFl(correctionFleetDto);
            }
            _iAuditMileageCommandService.insertToCorrectionMileage(mileageDtos, sessionContext, SupCmt, commentDtos, supplementDto);

            // The transaction id and session number are read from sessionContext after the insert,
            // so any values the command service stored there reach webContext before the next page
            // is chosen.
            webContext.TransectionId = sessionContext.TransectionId;
            webContext.SessionNbr = sessionContext.SessionNbr;
            return _errorProgramPredictor.getEditForwardErrorCorr(webContext);
        }
        /// <summary>
        /// Each read queries the "YES&amp;NO" code table in the user's language preference; the
        /// result is not cached between reads.
        /// </summary>
        public List<SelectListItem> YesNoSelectListItems
        {
            get
            {
                var _yes_No_Codes = _iCodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
                return Constants.AppUtil.getSelectListItemsWithCode(_yes_No_Codes, false).ToSelectListItems();
            }
        }

        /// <summary>
        /// The posted form is not used; the request is passed straight to ResetEstimatedMileages
        /// with the bound model.
        /// </summary>
        public ActionResult MileageView_btnBackWithRefresh(MileageVM model, IFormCollection incommingFormCollection)
        {
            return ResetEstimatedMileages(model);
        }
    }

}
