/*
 * Helpers for the mileage screen. They reset estimated distances, validate inquiry and mileage
 * input, derive per-jurisdiction distances from IFTA quarterly totals, and accept a CSV distance
 * upload. IFTA distances come from getIfMlgDetailsForRenewal records for the TIN and fleet expiry
 * year. Each jurisdiction sums Q3+Q4 of one year and Q1+Q2 of the next, with the years picked by
 * the fleet effective month. getIFTAMilesForNewAccNewFleet turns those sums into actual or
 * estimated rows plus a hidden string on the model, and validateIftaDistance uses getIFTAMiles to
 * decide whether a renewal needs comments. Validators collect messages in AppErrors and return
 * them rather than throwing, reading account, fleet, supplement and user details from the shared
 * webContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Core.Extensions;
using System.Data;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models.Mileage;
using Utility.Core.Models;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using Utility.Standard.Resources;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using IRPMvc.Core.Models;
using Unity;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// Zeroes the estimated rows of the current supplement, converts them back to view rows
        /// sorted by the query service, and redisplays through the back-button path. When the
        /// conversion yields no rows, the model keeps its existing MileageDataVMList untouched.
        /// </summary>
        private ActionResult ResetEstimatedMileages(MileageVM model)
        {
            // set mileage type to estimated
            List<MileageDto> mileageDtos = resetEstimatedMlg(webContext.SupplementNbr, model);
            List<MileageDataDto> mileageDataDtoList = ConvertMileageDtosToMileageDataDtos(mileageDtos.ToArray(), null);
            if (mileageDataDtoList.Count > 0)
            {
                model.MileageDataVMList = model.setMileageDataDtoList(_iMileageQueryService.sortMilageDataDto(mileageDataDtoList));
            }
            setMilesAfterBack(false, ref model);
            return MileageView_btnBack(model);
        }

        /// <summary>
        /// Works on the dtos produced by ConvertToMileageDtoList, not on the view rows, so the
        /// model list changes only when the caller writes the returned list back.
        /// </summary>
        private List<MileageDto> resetEstimatedMlg(short supNbr, MileageVM model)
        {
            List<MileageDto> mileageDtos = ConvertToMileageDtoList(model.MileageDataVMList);

            for (int x = 0; x < mileageDtos.Count; x++)
            {
                MileageDto mileageDto = mileageDtos[x];
                // Null slots are passed through unchanged and still appear in the returned list.
                if (mileageDto == null)
                {
                    continue;
                }
                // Only rows of the given supplement whose trimmed type is "E" in any case are
                // reset; actual rows and rows of other supplements keep their numbers.
                if ((supNbr == mileageDto.getSuppNumber())
                     && (StringUtil.equalsIgnoreCase(mileageDto.MileageTypeString.Trim(), "E")))
                {
                    // Both the distance and its percentage become 0, so a later percentage
                    // calculation starts from a blank estimate.
                    mileageDto.setMileageNumber(Convert.ToInt32("0"));
                    mileageDto.setMileagePercentage(Convert.ToInt32("0"));
                }
            }
            return mileageDtos;
        }

        /// <summary>
        /// A null, empty or blank TIN produces no errors, so the TIN is optional here.
        /// </summary>
        public AppErrors validateTin(string TIN)
        {
            AppErrors appErrors = new AppErrors();
            TIN = TIN ?? string.Empty;
            if (!StringUtil.isEmptyTrim(TIN))
            {
                // The length and value checks are independent, so a single TIN can collect both
                // errors.
                if (TIN.Length != 9)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1352, new string[] { AppResources.lblTin }));
                }
                // Any value that ConvertToInt turns into 0 is reported against the 000000001 to
                // 999999999 range.
                if (StringUtil.ConvertToInt(TIN) == 0)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Each identifier is checked only when supplied; a value that converts to 0 adds that
        /// field's message, and all messages are gathered rather than stopping at the first.
        /// </summary>
        private AppErrors ValidateMileageInquiry(MileageInquiryVM model)
        {
            AppErrors appErrors = new AppErrors();
            if (model.AccountNo != null && StringUtil.ConvertToInt(model.AccountNo) == 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1075));
            }
            if ((model.FleetNo != null) && StringUtil.ConvertToInt(model.FleetNo) == 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1080));
            }

            // The year bound comparison converts the configured MinYear and MaxYear strings on
            // every call; a null year skips the check.
            if (model.FleetExpYear != null && (model.FleetExpYear < StringUtil.ConvertToInt(Utility.Standard.Util.Constants.IrpSettings.MinYear) || model.FleetExpYear > StringUtil.ConvertToInt(Utility.Standard.Util.Constants.IrpSettings.MaxYear)))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFleetExpirationYear, Utility.Standard.Util.Constants.UtilSettings.MinYear, Utility.Standard.Util.Constants.UtilSettings.MaxYear }));
            }
            // TIN errors are merged into the same list, so a blank TIN adds nothing.
            appErrors.addAppErrors(validateTin(model.TIN));
            if (model.USDOTNo != null && StringUtil.ConvertToInt(model.USDOTNo) == 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1077));
            }
            return appErrors;
        }

        /// <summary>
        /// Returns an empty array unless the account has no other fleet and the IRP function is AAC
        /// or AFL. Only in that case are the passed-in rows copied into the result, followed by
        /// IFTA-derived rows when the fleet reports IFTA mileage.
        /// </summary>
        MileageDto[] getIFTAMilesForNewAccNewFleet(MileageDto[] mileageDtos, int currSuppEffMm, int currSuppEffCcYy, MileageVM model)
        {
            List<MileageDto> iftaMileageDtos = new List<MileageDto>();
            List<MileageDto> combinedBaseJrsMileage = new List<MileageDto>();
            FleetDto[] fleetDtos = _iFleetQueryService.searchFleetForAcc(webContext.AccountNumber);
            // The current fleet is excluded, so "new fleet" here means the account holds no other
            // fleet of any type.
            fleetDtos = fleetDtos.Where(a => (a.FleetNbr != webContext.FleetNumber)).ToArray();

            bool isNewFleet = fleetDtos.Count() == 0;

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
            {
                if (isNewFleet)
                {

                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    combinedBaseJrsMileage.AddRange(mileageDtos);
                    // IFTA rows are added only for fleets flagged "Y"; otherwise the result is
                    // just the passed-in rows.
                    if (StringUtil.equalsIgnoreCase(fleetDto.getIftaMileage(), "Y"))
                    {
                        IfMileageDto[] ifMlgDtls = _iMileageQueryService.getIfMlgDetailsForRenewal(webContext.Tin, webContext.FleetExpCcYy, 0);
                        List<string> listJuris = getDistinctIFTAJuris(ifMlgDtls);
                        List<string> lstJurDone = new List<string>();
                        // Holds the year of the fleet effective date and is the anchor for the
                        // quarter years below.
                        int currFleetMm = fleetDto.FltEffDate.Year;
                        // Cleared before building, so a fleet with no non-zero jurisdiction leaves
                        // the hidden field empty.
                        model.hdfIftaDistances = "";

                        bool isActual = false;

                        for (int jur = 0; jur < listJuris.Count; jur++)
                        {
                            MileageDto currIftaMilesDto = new MileageDto();
                            long iftaMilePerJur = 0;

                            for (int x = 0; x < ifMlgDtls.Length; x++)
                            {
                                long prevMile = 0;
                                long currMile = 0;
                                // Both codes are compared trimmed and upper-cased. lstJurDone
                                // holds jurisdictions already totalled, so a code listed twice in
                                // listJuris adds its distance only once.
                                if (listJuris[jur].ToUpper() == ifMlgDtls[x].JurCode.Trim().ToUpper() && !lstJurDone.Contains(ifMlgDtls[x].JurCode.Trim().ToUpper()))
                                {
                                    long q1 = ifMlgDtls[x].Q1TotalMil;
                                    long q2 = ifMlgDtls[x].Q2TotalMil;
                                    long q3 = ifMlgDtls[x].Q3TotalMil;
                                    long q4 = ifMlgDtls[x].Q4TotalMil;

                                    // Example: a fleet effective in November of year Y sums Q3+Q4
                                    // of Y-1 and Q1+Q2 of Y, while a fleet effective in March of Y
                                    // sums Q3+Q4 of Y-2 and Q1+Q2 of Y-1. Records of any other
                                    // year add 0.
                                    if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltEffDate.Month.ToString(), "10", "11", "12"))
                                    {
                                        if (ifMlgDtls[x].Reg_YR_CCYY == currFleetMm - 1)
                                        {
                                            prevMile = q3 + q4;
                                        }
                                        else if (ifMlgDtls[x].Reg_YR_CCYY == currFleetMm)
                                        {
                                            currMile = q1 + q2;
                                        }
                                    }
                                    else
                                    {
                                        if (ifMlgDtls[x].Reg_YR_CCYY == currFleetMm - 2)
                                        {
                                            prevMile = q3 + q4;
                                        }
                                        else if (ifMlgDtls[x].Reg_YR_CCYY == currFleetMm - 1)
                                        {
                                            currMile = q1 + q2;
                                        }
                                    }
                                    // Several records of the same jurisdiction and year all add to
                                    // the running total.
                                    iftaMilePerJur = iftaMilePerJur + (currMile + prevMile);

                                }
                            }

                            currIftaMilesDto.Jur = listJuris[jur].Trim().ToString();
                            currIftaMilesDto.MileageNumber = Convert.ToInt64(iftaMilePerJur);
                            // A non-zero total marks the row as actual and records it in the
                            // hidden field as "JUR#miles", with entries joined by "##". For
                            // example, two jurisdictions give "MO#1200##KS#300".
                            if (iftaMilePerJur != 0)
                            {
                                if (model.hdfIftaDistances != "") model.hdfIftaDistances += "##";
                                model.hdfIftaDistances += currIftaMilesDto.Jur + "#" + currIftaMilesDto.MileageNumber.ToString();
                                currIftaMilesDto.MileageType = "A";
                                currIftaMilesDto.MileageTypeString = "A";
                                isActual = true;
                            }
                            else
                            {
                                // A jurisdiction whose total is 0 is still returned, but as an
                                // estimated row with distance 0.
                                currIftaMilesDto.MileageType = "E";
                                currIftaMilesDto.MileageTypeString = "E";
                            }
                            // Every IFTA row takes the current supplement's effective month and
                            // year, a 0 percentage, visibility 5 and the session's supplement
                            // number.
                            currIftaMilesDto.MileageEffMonth = currSuppEffMm.ToString();
                            currIftaMilesDto.MileageEffYear = currSuppEffCcYy.ToString();
                            currIftaMilesDto.MileagePercentage = Convert.ToDecimal("0");
                            currIftaMilesDto.Visibility = Convert.ToInt32("5");
                            currIftaMilesDto.SuppNumber = webContext.SupplementNbr;
                            lstJurDone.Add(currIftaMilesDto.Jur);
                            iftaMileageDtos.Add(currIftaMilesDto);
                        }

                        if (isActual)
                        {
                            // The "A_" prefix tells the reader of the hidden field that at least
                            // one actual distance is present, for example "A_MO#1200##KS#300".
                            model.hdfIftaDistances = (isActual ? "A" : "E") + "_" + model.hdfIftaDistances;
                        }

                        if (iftaMileageDtos.Count > 0)
                        {
                            // FilterForIFTAMiles receives the base rows and the IFTA rows before
                            // the IFTA rows are appended, so it sees the two sets apart.
                            FilterForIFTAMiles(combinedBaseJrsMileage, iftaMileageDtos);
                            combinedBaseJrsMileage.AddRange(iftaMileageDtos);

                        }
                    }
                }
            }
            return combinedBaseJrsMileage.ToArray();
        }

        /// <summary>
        /// Adds IRPMLG63 when an internal user on an FRP fleet leaves the FRP question as neither
        /// "Y" nor "N", and IRPMLG20 when no row carries the base jurisdiction.
        /// </summary>
        private AppErrors validateFieldLevel(MileageVM model)
        {
            AppErrors sc = new AppErrors();
            List<string> listJuris = new List<string>();
            int baseJuris = 0;
            try
            {
                if (webContext.IsFRPFleet && model.FRPMlgQuetion != "Y" && model.FRPMlgQuetion != "N" && webContext.IsInternal) sc.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG63));
                if (model.MileageDataVMList != null && model.MileageDataVMList.Count > 0)
                {
                    foreach (MileageVM.MileageDataVM mileageVM in model.MileageDataVMList)
                    {
                        // Jurisdiction codes are trimmed and compared case-insensitively, so " mo"
                        // matches a base jurisdiction of "MO".
                        if (StringUtil.equalsIgnoreCase(mileageVM.JurCode.ToUpper().Trim(), UtilSettings.BaseJuris))
                        {
                            baseJuris++;
                        }

                        if (mileageVM.MileageTypeString != "N")
                        {

                            if (!(webContext.IsFRPFleet && mileageVM.MileageTypeString.Trim() == "A") || (mileageVM.Mileage != null && (!StringUtil.equalsIgnoreCaseOr(mileageVM.Mileage, "0", ""))))
                                listJuris.Add(mileageVM.JurCode.Trim().ToUpper());
                        }
                    }
                }
                // A null or empty row list also lands here, since the counter stays 0.
                if (baseJuris == 0)
                {
                    sc.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG20));
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sc;
        }

        /// <summary>
        /// Applies only to RWC or RNC supplements of a fleet flagged for IFTA mileage that has no
        /// other non-trailer fleet and no mileage saved for the session. It then judges the
        /// positive IFTA distances from getIFTAMiles.
        /// </summary>
        AppErrors validateIftaDistance(MileageVM model)
        {
            AppErrors er = new AppErrors();
            FleetDto[] fleetDtos = _iFleetQueryService.searchFleetForAcc(webContext.AccountNumber);
            fleetDtos = fleetDtos.Where(a => (a.FleetNbr != webContext.FleetNumber)).ToArray();

            // Trailer fleets are ignored here, so an account holding only trailers besides this
            // fleet still counts as new.
            bool isNewFleet = fleetDtos.Where(a => a.FltType != FleetTypes.Trailer).Count() == 0;
            SupplementDto suppDto = new SupplementDto();
            suppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                   webContext.FleetExpMm, webContext.SupplementNbr);
            if (suppDto != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "RWC", "RNC"))
                {
                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    if (isNewFleet)
                    {
                        if (StringUtil.equalsIgnoreCase(fleetDto.getIftaMileage(), "Y"))
                        {
                            MileageDto[] mileageDtos = _iMileageQueryService.getMileageFor(webContext.AccountNumber, webContext.FleetNumber,
                                webContext.FleetExpCcYy, webContext.FleetExpMm, (short)webContext.SessionNbr);

                            // Mileage already stored for the session skips the whole IFTA check.
                            if (mileageDtos.Length == 0)
                            {
                                int suppEffMm = 0;
                                int suppEffCcYy = 0;

                                SupplementDto currSuppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                                webContext.FleetExpMm, webContext.SupplementNbr);
                                if (currSuppDto != null)
                                {
                                    suppEffMm = Convert.ToInt32(currSuppDto.getSuppEffDate().Month);
                                    suppEffCcYy = Convert.ToInt32(currSuppDto.getSuppEffDate().Year);
                                }
                                mileageDtos = getIFTAMiles();
                                // Jurisdictions with zero distance are dropped, so only positive
                                // IFTA distances decide the outcome.
                                mileageDtos = mileageDtos.Where(a => a.MileageNumber > 0).ToArray();
                                if (mileageDtos.Length != 0)
                                {
                                    MileageDto[] baseJurMileage = null;
                                    baseJurMileage = mileageDtos.Where(a => a.Jur == UtilSettings.BaseJuris).ToArray();
                                    // Having the base jurisdiction among several positive
                                    // jurisdictions raises no error; only a base jurisdiction
                                    // standing alone does.
                                    if (baseJurMileage.Length != 0)
                                    {
                                        if (mileageDtos.Length == 1)
                                        {
                                            //when agent user
                                            if (webContext.IsInternal)
                                            {
                                                if (model.CommentsVM1 == null)
                                                {
                                                    model.isIFTADistance = true;
                                                    er.addAppError(UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG71, new string[] { AppResources.lblcommentsis }));
                                                }
                                            }
                                            else //when ptv user
                                            {
                                                er.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG71, new string[] { "" }));
                                            }
                                        }
                                    }
                                    else // when jurisdiction is not a base jurisdiction
                                    {
                                        //when agent user
                                        if (webContext.IsInternal)
                                        {
                                            // A comment lets an internal user proceed when the
                                            // IFTA distances omit the base jurisdiction.
                                            if (model.CommentsVM1 == null)
                                            {
                                                model.isIFTADistance = true;
                                                er.addAppError(UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG70, new string[] { AppResources.lblMT, AppResources.lblcommentsis }));
                                            }
                                        }
                                        else //when ptv user
                                        {
                                            er.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG69, new string[] { "for " + AppResources.lblMT }));
                                        }
                                    }
                                }
                                else // When no ifta miles
                                {
                                    //when agent user
                                    if (webContext.IsInternal)
                                    {
                                        // With no positive IFTA distance at all, internal users
                                        // must comment and external users are always stopped with
                                        // IRPMLG69.
                                        if (model.CommentsVM1 == null)
                                        {
                                            model.isIFTADistance = true;
                                            er.addAppError(UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG69, new string[] { AppResources.lblcommentsis }));
                                        }
                                    }
                                    else //when ptv user
                                    {
                                        er.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG69, new string[] { "" }));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return er;
        }

        /// <summary>
        /// Returns one entry per jurisdiction from getDistinctIFTAJuris with its upper-cased code
        /// and summed distance, using the same quarter rule as getIFTAMilesForNewAccNewFleet. It
        /// returns an empty array when the fleet is missing, its IFTA flag is not "Y", or the
        /// IftaFlag setting is not "Y".
        /// </summary>
        private MileageDto[] getIFTAMiles()
        {
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            List<MileageDto> mileageDtoList = new List<MileageDto>();
            if (fleetDto != null)
            {
                if (StringUtil.equalsIgnoreCase(fleetDto.getIftaMileage(), "Y"))
                {
                    if (Utility.Standard.Util.Constants.IrpSettings.IftaFlag == "Y")
                    {
                        IfMileageDto[] ifMlgDtls = _iMileageQueryService.getIfMlgDetailsForRenewal(webContext.Tin, webContext.FleetExpCcYy, 0);
                        List<string> listJuris = getDistinctIFTAJuris(ifMlgDtls);
                        int fleetMm = 0;
                        int fleetCcYy = 0;
                        // Unlike the other builder, these hold the real month and year, and the
                        // month alone selects the quarter years below.
                        fleetMm = fleetDto.FltEffDate.Month;
                        fleetCcYy = fleetDto.FltEffDate.Year;
                        for (int jur = 0; jur < listJuris.Count; jur++)
                        {
                            MileageDto mileageDto = new MileageDto();
                            long iftaMilePerJur = 0;
                            for (int x = 0; x < ifMlgDtls.Length; x++)
                            {
                                long prevMile = 0;
                                long currMile = 0;
                                // No per-jurisdiction done list is kept here, so each listed
                                // jurisdiction sums all matching records on its own.
                                if (listJuris[jur].ToUpper() == ifMlgDtls[x].JurCode.Trim().ToUpper())
                                {
                                    long q1 = ifMlgDtls[x].Q1TotalMil;
                                    long q2 = ifMlgDtls[x].Q2TotalMil;
                                    long q3 = ifMlgDtls[x].Q3TotalMil;
                                    long q4 = ifMlgDtls[x].Q4TotalMil;

                                    if (StringUtil.equalsIgnoreCaseOr(fleetMm.ToString(), "10", "11", "12"))
                                    {
                                        if (ifMlgDtls[x].Reg_YR_CCYY == fleetCcYy - 1)
                                        {
                                            prevMile = q3 + q4;
                                        }
                                        else if (ifMlgDtls[x].Reg_YR_CCYY == fleetCcYy)
                                        {
                                            currMile = q1 + q2;
                                        }
                                    }
                                    else
                                    {
                                        if (ifMlgDtls[x].Reg_YR_CCYY == fleetCcYy - 2)
                                        {
                                            prevMile = q3 + q4;
                                        }
                                        else if (ifMlgDtls[x].Reg_YR_CCYY == fleetCcYy - 1)
                                        {
                                            currMile = q1 + q2;
                                        }
                                    }

                                    iftaMilePerJur = iftaMilePerJur + (currMile + prevMile);
                                }
                            }
                            mileageDto.Jur = listJuris[jur].ToUpper();
                            // Only Jur and MileageNumber are set; type, dates and percentage are
                            // left at their defaults, so the result is meant for checks rather
                            // than for display.
                            mileageDto.MileageNumber = Convert.ToInt64(iftaMilePerJur);
                            mileageDtoList.Add(mileageDto);
                        }
                    }
                }
            }
            return (mileageDtoList.ToArray());
        }


        /// <summary>
        /// With bit 0, returns a new array of the same length filled with fresh empty dtos; any
        /// other value returns the caller's array itself, not a copy. A null array with bit 0
        /// throws at Length.
        /// </summary>
        public IfCdIfJurDto[] setJurisdiction(IfCdIfJurDto[] ifCdjur, int bit)
        {
            if (bit == 0)
            {
                IfCdIfJurDto[] newjurDto = new IfCdIfJurDto[ifCdjur.Length];
                for (int x = 0; x < newjurDto.Length; x++) newjurDto[x] = new IfCdIfJurDto();
                return newjurDto;
            }
            else
            {
                return ifCdjur;
            }
        }

        private AppErrors Validateactualdistance(AppErrors errorList1, MileageVM model)
        {
            // Runs only for base jurisdiction "MO". Each row whose distance converts to exactly 1,
            // 10, 25 or 100 adds its own IRPMLG10, so three such rows add three errors.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))
            {
                for (int x = 0; x < model.MileageDataVMList.Count; x++)
                {
                    int resultCheck = StringUtil.ConvertToInt(model.MileageDataVMList[x].Mileage);
                    if (resultCheck == 1 || resultCheck == 10 || resultCheck == 25 || resultCheck == 100)
                    {
                        errorList1.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPMLG10)));
                    }
                }
            }
            // The caller's list is filled in place and the same instance is returned.
            return errorList1;
        }

        private AppErrors validateForActualDistanceConfirmation(AppErrors errorList1, MileageVM model)
        {
            bool isActualType = model.MileageDataVMList.Select(x => x).Where(x => StringUtil.equalsIgnoreCase(x.MileageTypeString, "A")).Count() > 0;
            // Skipped for base jurisdiction "ID", trailer fleets, rows with no actual type, an
            // already confirmed distance, and the EOD and AUD functions.
            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && !webContext.IsTrailerFleet && isActualType && !model.ActualDistConfirmation && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "AUD"))
            {
                int countTotalMileage = 0;
                for (int x = 0; x < model.MileageDataVMList.Count; x++)
                {
                    // Counts non-zero distances divisible by 5. For example, 1200, 333 and 0 give
                    // a count of 1, because 0 is skipped and 333 % 5 is 3.
                    int mileage = StringUtil.ConvertToInt(model.MileageDataVMList[x].Mileage);
                    if (mileage != 0)
                    {
                        if (mileage % 5 == 0)
                        {
                            countTotalMileage++;
                        }
                    }
                }
                if (countTotalMileage > 0)
                {
                    // Even with a positive count, IRPMLG25 is added once and only when the model's
                    // base jurisdiction is "MO".
                    if (((BaseViewModel)model).BaseJuris == "MO")
                    {
                        errorList1.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG25));
                    }

                }
            }
            return errorList1;
        }

        /// <summary>
        /// Returns the model's existing supplementVM reference when present; otherwise it builds
        /// one from the mileage model's string fields through StringUtil conversions. The TIN is
        /// taken from Cvor, and the module name is fixed to "MILEAGE".
        /// </summary>
        public static SupplementVM CopySupplementVMData(MileageVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            else
            {
                SupplementVM supplementVM = new SupplementVM();
                supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
                supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
                supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
                supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
                supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
                supplementVM.Tin = model.Cvor;
                supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
                supplementVM.DBA = model.DBAName;
                supplementVM.FleetType = model.CMVFleetType;
                supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
                supplementVM.SupplementDesc = model.SupplementDesc;
                supplementVM.RegistrantName = model.RegistrantName;
                supplementVM.ModulesName = "MILEAGE";
                return supplementVM;
            }
        }

        [NonAction]
        private ActionResult UploadDistanceFile(IFormCollection incommingFormCollection, MileageVM model)
        {
            AppErrors er = new AppErrors();
            MileageVM newModel = new MileageVM();

            // The file is read from the request form field "UploadFilePath".
            IFormFile postedFile = Request.Form.Files["UploadFilePath"];

            //To validate file format        
            if (!StringUtil.isNull(postedFile))
            {
                ActionResult view = null;
                // Binds a fresh model from the request synchronously, then clears ModelState so
                // binding messages do not appear on the redisplayed page.
                TryUpdateModelAsync(newModel).GetAwaiter().GetResult();
                ModelState.Clear();

                // The distance type list is reloaded in the user's language because newModel
                // starts without the dropdown items.
                var distancetype = _iCodeTableQueryService.getAllCodeTable("DISTTYPE", webContext.UserLanguagePref);
                newModel.DistanceTypeList = AppUtil.getSelectListItemsWithCode(distancetype, true, "").ToSelectListItems();

                //check for correct file extensions
                if (System.IO.Path.GetExtension(postedFile.FileName) == ".csv")
                {
                    if (AppUtil.extractErrors(er) == null)
                    {

                        if (StringUtil.isNotBlank(postedFile.FileName))
                        {
                            string fileName = string.Empty;
                            // The 32-character GUID prefix keeps two uploads of the same file name
                            // from overwriting each other.
                            fileName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(postedFile.FileName);
                            string filelocation = ReportFolderPath.IRP.IRPDistanceFilePath;
                            if (!Directory.Exists(filelocation))
                            {
                                Directory.CreateDirectory(filelocation);
                            }
                            // The folder setting and file name are joined without a separator, so
                            // the configured folder must end with one.
                            newModel.UploadFilePath = filelocation + fileName;
                            postedFile.SaveAs(newModel.UploadFilePath);
                            // FileMode.Create truncates the file already written at that path, and
                            // CopyTo then writes the upload into it again.
                            using (FileStream stream = new FileStream(newModel.UploadFilePath, FileMode.Create))
                            {
                                postedFile.CopyTo(stream);
                            }
                        }
                    }
                    // MileageDetail receives the newly bound model with UploadFilePath pointing at
                    // the saved copy, not the model passed in.
                    view = MileageDetail(newModel);
                    return view;
                }
                else
                {
                    er.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, new string[] { AppResources.fileTypeCSV }).Message);
                    _CoreUtil.setModelErrors(er, ModelState);
                    // Errors are pushed into ModelState and the original model is shown again on
                    // the MileageDetails view.
                    return View("MileageDetails", model);
                }
            }
            else
            {
                er.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD46).Message);
                _CoreUtil.setModelErrors(er, ModelState);
                return View("MileageDetails", model);
            }
        }

        /// <summary>
        /// Splits on plain commas with no quote handling. Columns are named from the untrimmed
        /// first line, while data values are trimmed. An empty file makes ReadLine return null and
        /// the header Split throw, and repeated header names make Columns.Add throw.
        /// </summary>
        public static DataTable ConvertCSVtoDataTable(string strFilePath)
        {
            DataTable dt = new DataTable();
            using (StreamReader sr = new StreamReader(strFilePath))
            {
                string[] headers = sr.ReadLine().Split(',');
                foreach (string header in headers)
                {
                    dt.Columns.Add(header);
                }
                while (!sr.EndOfStream)
                {
                    string[] rows = sr.ReadLine().Split(',');
                    // Lines with fewer than two fields, including blank lines, are skipped. For
                    // example, the header "JUR,MILES" followed by "MO, 1200 " gives one row with
                    // "MO" and "1200".
                    if (rows.Length > 1)
                    {
                        DataRow dr = dt.NewRow();
                        // Fields beyond the header count are dropped, and missing trailing fields
                        // stay DBNull.
                        for (int i = 0; i < headers.Length && i < rows.Length; i++)
                        {
                            dr[i] = rows[i].Trim();
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }


    }
}
