/*
 * Builds the mileage rows and drop-down lists for the renewal mileage screen of a fleet, using the
 * account, fleet, expiry period and function code held in webContext. For a renewal,
 * getMileageForRenewal uses the new period's mileage if any exists. Otherwise it uses the previous
 * period's rows with their figures zeroed and may add IFTA-reported distances, merged through
 * FilterForIFTAMiles. FillJurisdictionList calls BindDistanceTypeDdl to build the base
 * jurisdiction list, then inserts group options such as "All" or "Remaining" depending on the
 * function and on mileage already saved. SetEstimatedMileageChart and getNoOfPowerUnits set the
 * power unit count and a comment-view flag on the same MileageVM.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Serilog;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto;
using static Utility.Standard.Util.Constants;
using Utility.Core.Extensions;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Core.Models.Account;
using Utility.Core.Models.Mileage;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Fees;
using Microsoft.Extensions.DependencyInjection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http.Features;
using System.Security.Claims;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        #region Private Methods
        /// <summary>
        /// Returns the renewal mileage rows: the new period's rows if present, else the previous
        /// period's rows as a zeroed template, followed by any IFTA-derived rows. allA is set true
        /// when an actual, non-zero distance or an "E2" row is found, and isAsync reports whether
        /// the new period already had mileage.
        /// </summary>
        private MileageDto[] getMileageForRenewal(int currSuppEffMm, int currSuppEffCcYy, MileageVM model, ref bool allA, ref bool isAsync)
        {
            // Used only when asking the mileage service for a reinstatement estimate further down.
            SessionContext sessionCtx = webContext.ToSessionContext();
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            var searchFleetForAcc = _iFleetQueryService.searchFleetForAcc(webContext.AccountNumber);
            // Keeps the account's other fleets that are active, not intrastate and not trailer
            // fleets.
            searchFleetForAcc = searchFleetForAcc.Where(a => a.FleetNbr != webContext.FleetNumber && a.CMVFleetType != Constants.CMV_FLEET_TYPES.INTRASTATE && a.FltType != Constants.FleetTypes.Trailer && a.FltStatus == Constants.ACTIVE_CD).ToArray();
            // True when no such other fleet exists. This decides between pre-filling IFTA
            // distances and adding error IRPMLG73.
            bool isFirstTimeRenewedFleet = searchFleetForAcc.Count() == 0 ? true : false;
            int fleetEffMonth = 0;
            int fleetEffCcYear = 0;

            // The fleet effective month and year select which IFTA quarters are summed below.
            fleetEffMonth = fleetDto.FltEffDate.Month;
            fleetEffCcYear = fleetDto.FltEffDate.Year;

            var IftaMileageDataDtos = new List<MileageDto>();
            MileageDto[] mileageDtos = null;
            var mileageDataDtos = new List<MileageDto>();
            mileageDtos = _iMileageQueryService.searchMileageForRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            // Set before any fallback, so it reflects only the mileage already saved for the new
            // expiry period.
            isAsync = mileageDtos.Length > 0;
            if (webContext.IsFRPFleet)   // #6736
            {


                if (mileageDtos.Length > 0)
                {
                    // For FRP fleets, addAllJur is given the model's fleet effective date. allA
                    // becomes true if any row is actual ("A") with a positive number, or is of
                    // type "E2".
                    mileageDtos = this._iMileageQueryService.addAllJur(mileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));
                    allA = mileageDtos.Where(a => (a.MileageType.Equals("A") && a.MileageNumber > 0) || a.MileageType.Equals("E2")).ToList().Count > 0;
                }

            }
            if (webContext.IsAync && mileageDtos.Length > 0)
            {
                // Reads the previous expiry year with the current expiry month and keeps only
                // actual rows with positive mileage.
                var mileageDtoOld = _iMileageQueryService.searchMileageForRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.FleetExpMm);
                mileageDtoOld = mileageDtoOld.Where(a => a.MileageType == "A" && a.MileageNumber > 0).ToArray();
                // Each current row gets IsFRPPrevious true when last year's actual mileage has the
                // same jurisdiction, and false otherwise.
                mileageDtos.ToList().ForEach(a => a.IsFRPPrevious = mileageDtoOld.Any(b => b.Jur.Equals(a.Jur)) ? true : false);
            }
            // When the new period has no rows this adds nothing and the fallback below supplies
            // the rows.
            mileageDataDtos.AddRange(mileageDtos);
            if (mileageDtos.Length == 0)
            {
                // Falls back to the previous expiry period's rows to use as a template.
                mileageDtos = _iMileageQueryService.searchMileageForRenewal(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                // Supplement number 0 of the previous period. Its type indicator is checked for
                // "REI" twice below.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement((webContext.AccountNumber), webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, 0);
                if (webContext.IsFRPFleet)
                {
                    // Flags last year's positive actual rows before addAllJur runs, then
                    // recomputes allA on the extended set.
                    mileageDtos.Where(a => a.MileageType == "A" && a.MileageNumber > 0).ToList().ForEach(a => a.IsFRPPrevious = true);
                    mileageDtos = this._iMileageQueryService.addAllJur(mileageDtos, StringUtil.ConvertToDateTime(model.FleetEffDate));
                    allA = mileageDtos.Where(a => (a.MileageType.Equals("A") && a.MileageNumber > 0) || a.MileageType.Equals("E2")).ToList().Count > 0;
                    if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "REI"))
                    {
                        // For a previous "REI" supplement, every row in an FRP fleet becomes
                        // estimated ("E").
                        mileageDtos.ToList().ForEach(a => { a.MileageType = "E"; a.MileageTypeString = "E"; });
                    }

                }
                // Every template row keeps its jurisdiction but has its percentage and distance
                // reset to 0, so no prior figures are carried into the new period.
                for (int i = 0; i < mileageDtos.Length; i++)
                {
                    mileageDtos[i].setMileagePercentage(Convert.ToDecimal("0.0"));
                    mileageDtos[i].setMileageNumber(Convert.ToInt32("0"));
                }
                if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "REI"))
                {
                    // For a reinstatement, the row effective month and year are moved to the
                    // current supplement's only when the service returns "E".
                    string chkForEstimate = _iMileageQueryService.calculateEstimatesForReinstatement(sessionCtx);
                    if (StringUtil.equalsIgnoreCase(chkForEstimate, "E"))
                    {
                        mileageDtos.ToList().ForEach(a => { a.MileageEffMonth = currSuppEffMm.ToString(); a.MileageEffYear = currSuppEffCcYy.ToString(); });
                    }
                }
                mileageDataDtos.AddRange(mileageDtos);
                // IFTA pre-fill and its error are applied only for function "RWC".
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    if (isFirstTimeRenewedFleet)
                    {
                        if (StringUtil.equalsIgnoreCase(fleetDto.getIftaMileage(), "Y"))
                        {
                            // Needs both the fleet's IFTA mileage flag and the system IFTA flag
                            // set to "Y".
                            if (IrpSettings.IftaFlag == "Y")
                            {
                                // IFTA mileage records for the taxpayer ID and the new expiry
                                // year.
                                var ifMlgDto = _iMileageQueryService.getIfMlgDetailsForRenewal(webContext.Tin, webContext.FleetExpCcYy, 0);
                                var distinctIFTAJuris = getDistinctIFTAJuris(ifMlgDto);
                                var IftaJuris = new List<string>();
                                // Hidden field format is "JUR#miles" joined by "##", for example
                                // "AZ#1200##CA#300". An "A_" prefix may be added after the loop.
                                model.hdfIftaDistances = "";
                                // Builds one MileageDto for each distinct jurisdiction, summing
                                // all IFTA records with that code.
                                for (int j = 0; j < distinctIFTAJuris.Count; j++)
                                {
                                    MileageDto mileageDto = new MileageDto();
                                    long totalMileage = 0;
                                    for (int k = 0; k < ifMlgDto.Length; k++)
                                    {
                                        long add = 0;
                                        long and = 0;
                                        // Codes are compared trimmed and upper-cased, matching how
                                        // getDistinctIFTAJuris builds its list.
                                        if (distinctIFTAJuris[j].ToUpper() == ifMlgDto[k].JurCode.Trim().ToUpper() && !IftaJuris.Contains(ifMlgDto[k].JurCode.Trim().ToUpper())) //#9073  GIT 8913 for distance having ifmileages
                                        {
                                            long Q1TotalMileage = ifMlgDto[k].Q1TotalMil;
                                            long Q2TotalMileage = ifMlgDto[k].Q2TotalMil;
                                            long Q3TotalMileage = ifMlgDto[k].Q3TotalMil;
                                            long Q4TotalMileage = ifMlgDto[k].Q4TotalMil;
                                            // The sum spans Q3+Q4 of one year and Q1+Q2 of the
                                            // next. Effective November 2024 uses Q3+Q4 of 2023 and
                                            // Q1+Q2 of 2024. Effective March 2024 uses Q3+Q4 of
                                            // 2022 and Q1+Q2 of 2023.
                                            if (StringUtil.equalsIgnoreCaseOr(fleetEffMonth.ToString(), "10", "11", "12"))
                                            {
                                                if (ifMlgDto[k].Reg_YR_CCYY == (fleetEffCcYear - 1))
                                                    add = Q3TotalMileage + Q4TotalMileage;
                                                else if (ifMlgDto[k].Reg_YR_CCYY == fleetEffCcYear)
                                                    and = Q1TotalMileage + Q2TotalMileage;
                                            }
                                            else
                                            {
                                                if (ifMlgDto[k].Reg_YR_CCYY == (fleetEffCcYear - 2))
                                                    add = Q3TotalMileage + Q4TotalMileage;
                                                else if (ifMlgDto[k].Reg_YR_CCYY == (fleetEffCcYear - 1))
                                                    and = Q1TotalMileage + Q2TotalMileage;
                                            }
                                            // A record adds at most one of the two half-year sums,
                                            // since its registration year matches only one branch.
                                            totalMileage = totalMileage + and + add;
                                        }

                                    }
                                    mileageDto.Jur = distinctIFTAJuris[j].Trim().ToString();
                                    mileageDto.MileageNumber = Convert.ToInt64(totalMileage);
                                    // A non-zero total becomes an actual row and is written to the
                                    // hidden field. A zero total becomes an estimated row.
                                    if (totalMileage != 0)
                                    {
                                        if (model.hdfIftaDistances != "") model.hdfIftaDistances += "##";
                                        model.hdfIftaDistances = model.hdfIftaDistances + mileageDto.Jur + "#" + mileageDto.MileageNumber;
                                        mileageDto.MileageType = "A";
                                        mileageDto.MileageTypeString = "A";
                                        allA = true;
                                    }
                                    else
                                    {
                                        mileageDto.MileageType = "E";
                                        mileageDto.MileageTypeString = "E";
                                    }
                                    mileageDto.MileageEffMonth = currSuppEffMm.ToString();
                                    mileageDto.MileageEffYear = currSuppEffCcYy.ToString();
                                    mileageDto.MileagePercentage = Convert.ToDecimal("0");
                                    // IFTA rows start with visibility 5. FilterForIFTAMiles
                                    // changes this to 2 for rows that match a renewal row.
                                    mileageDto.Visibility = Convert.ToInt32("5");
                                    mileageDto.SuppNumber = webContext.SupplementNbr;
                                    IftaJuris.Add(mileageDto.Jur);

                                    IftaMileageDataDtos.Add(mileageDto);
                                }
                                // Whenever allA is true, including when it was set by the FRP step
                                // earlier, the field gets an "A_" prefix, even if no distances
                                // were appended.
                                if (allA)
                                {
                                    model.hdfIftaDistances = (allA ? "A" : "E") + "_" + model.hdfIftaDistances;
                                }
                                if (IftaMileageDataDtos.Count > 0)
                                {
                                    // Must run before AddRange. It removes the matched renewal
                                    // rows, so the IFTA row takes the place of each one instead of
                                    // being added as a duplicate jurisdiction.
                                    FilterForIFTAMiles(mileageDataDtos, IftaMileageDataDtos);
                                    mileageDataDtos.AddRange(IftaMileageDataDtos);

                                }


                            }
                        }
                    }
                    else if (!isFirstTimeRenewedFleet)
                    {
                        if (StringUtil.equalsIgnoreCase(fleetDto.getIftaMileage(), "Y"))
                        {
                            // A fleet that is not the account's first renewed fleet cannot use
                            // IFTA mileage. The error is queued on webContext and the rows are
                            // still returned.
                            AppErrors appErrors = new AppErrors();
                            appErrors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMLG73));
                            webContext.AppErrors.AddAppErrors(appErrors);
                        }
                    }
                }

            }
            // Result order is the new-period rows or the zeroed template rows, then the IFTA rows.
            return mileageDataDtos.ToArray();
        }
        /// <summary>
        /// Merges each IFTA row with the first renewal row of the same jurisdiction, compared
        /// case-insensitively. The IFTA row takes that row's effective month and year and its
        /// IsFRPPrevious flag, a type of "N" when the renewal row has it, and visibility 2. The
        /// renewal row is then removed from mileageDataDtos.
        /// </summary>
        private void FilterForIFTAMiles(List<MileageDto> mileageDataDtos, List<MileageDto> IftaMileageDataDtos)
        {

            for (int iI = 0; iI < IftaMileageDataDtos.Count; iI++)
            {

                bool _match = false;
                for (int jI = 0; jI < mileageDataDtos.Count; jI++)
                {
                    if (IftaMileageDataDtos[iI].Jur.ToUpper() == mileageDataDtos[jI].Jur.ToUpper())
                    {
                        if (mileageDataDtos[jI].MileageType.Trim().Equals("N"))
                        {
                            IftaMileageDataDtos[iI].MileageType = mileageDataDtos[jI].MileageType;
                            IftaMileageDataDtos[iI].MileageTypeString = mileageDataDtos[jI].MileageTypeString;
                        }
                        IftaMileageDataDtos[iI].MileageEffYear = mileageDataDtos[jI].MileageEffYear;
                        IftaMileageDataDtos[iI].MileageEffMonth = mileageDataDtos[jI].MileageEffMonth;
                        IftaMileageDataDtos[iI].Visibility = Convert.ToInt32("2");
                        IftaMileageDataDtos[iI].IsFRPPrevious = mileageDataDtos[jI].IsFRPPrevious; //4127 isFRPPrevious flag
                        // Removing the matched row and breaking means a second IFTA row for the
                        // same code would match only a later duplicate, if any exists.
                        mileageDataDtos.RemoveAt(jI);
                        jI--;
                        _match = true;
                        break;
                    }
                }
                // An IFTA jurisdiction with no renewal row becomes "N", replacing the "A" or "E"
                // set from its total.
                if (!_match)
                {
                    IftaMileageDataDtos[iI].MileageType = "N";
                    IftaMileageDataDtos[iI].MileageTypeString = "N";
                }

            }
        }
        //#9073 GIT 8913
        private List<string> getDistinctIFTAJuris(IfMileageDto[] ifMlgDto)
        {

            // Returns trimmed, upper-cased jurisdiction codes in first-seen order. An empty input
            // gives an empty list.
            List<string> distinctStrings = new List<string>();
            string distinctString = "";
            for (int jI = 0; jI < ifMlgDto.Length; jI++)
            {
                distinctString = ifMlgDto[jI].JurCode.Trim().ToUpper();
                if (!distinctStrings.Contains(distinctString))
                {
                    distinctStrings.Add(distinctString);
                }
            }
            return distinctStrings;

        }
        /// <summary>
        /// Sets the power unit count for "RWC" and "AJU" from getNoOfPowerUnits, and uses "1" for
        /// other functions. It also sets CommentVMView1.
        /// </summary>
        private void SetEstimatedMileageChart(MileageVM model)
        {

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "AJU"))
            {

                //#6565  AJU added 
                model.NoOfPowerVehicle = Convert.ToString(getNoOfPowerUnits(model));
                model.NoOfPowerVehicleForHidden = model.NoOfPowerVehicle;
            }
            else
            {
                model.NoOfPowerVehicle = "1";
            }
            // CommentVMView1 ends up false only when EstimatedDistanceChart is true and
            // OverrideContJur is false. Every other combination sets it true.
            if (!model.EstimatedDistanceChart || model.OverrideContJur)
            {
                model.CommentVMView1 = true;
            }
            else if (model.EstimatedDistanceChart || !model.OverrideContJur)
            {
                model.CommentVMView1 = false;
            }
        }
        /// <summary>
        /// #6565-getting no of Power Units
        /// </summary>
        private int getNoOfPowerUnits(MileageVM mileageModel)
        {

            int noOfPowerUnits = 0;
            if (webContext.IrpFunction == "AJU")
            {
                // For "AJU" the service counts power units for the current expiry period.
                noOfPowerUnits = _iVehicleQueryService.getCountOfPowerUnitsForAJU(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            }
            else
            {
                // In every other case it counts the previous period's active vehicles, making two
                // or three service calls per vehicle.
                Utility.Standard.Dto.IRP.FleetVehicleDto[] vehiclesLists = _iVehicleQueryService.fetchActiveVehicle(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                noOfPowerUnits = 0;
                foreach (Utility.Standard.Dto.IRP.FleetVehicleDto vehicle in vehiclesLists)
                {
                    Utility.Standard.Dto.IRP.VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicle.VehId);
                    if (vehicleDto != null)
                    {
                        // A vehicle counts only if its details exist, its body style is not a
                        // trailer body type, and its registrant exists and is not transferred.
                        if (!StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes.ToArray()))
                        {
                            var registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicle.RegId);
                            if (registrantDto != null && !StringUtil.equalsIgnoreCase(registrantDto.RegStsCd, RegistrantDto.RegistrationStatus.TRANSFERRED))
                            {
                                noOfPowerUnits++;
                            }
                        }
                    }
                }

            }
            return noOfPowerUnits;

        }
        /// <summary>
        /// Comparison for sorting that puts the base jurisdiction first and orders the rest by
        /// upper-cased code. If the base were "ID", then "wa", "ID", "AZ" would sort as ID, AZ, WA.
        /// </summary>
        private int SortMileageDataDtos(MileageDataDto obj1, MileageDataDto obj2)
        {
            // If both Jurisdiction Codes Are Base 
            if (obj1.JurCode == Constants.UtilSettings.BaseJuris && obj2.JurCode == Constants.UtilSettings.BaseJuris)
                return 0;

            // If first Jurisdiction Codes is Base but second is not 
            if (obj1.JurCode == Constants.UtilSettings.BaseJuris)
                return -1;

            // If second Jurisdiction Code is Base but first is not  
            if (obj2.JurCode == Constants.UtilSettings.BaseJuris)
                return 1;

            /* Ignore Case comparision between Jurisdiction codes */
            return string.Compare(obj1.JurCode.ToUpper(), obj2.JurCode.ToUpper());
        }
        private void FillJurisdictionList(MileageVM mileageModel)
        {
            MileageDto[] mileageDto = null;
            // Must run first. It rebuilds JurisdictionList as "-- Select --", then the base
            // jurisdiction, then the others, and the inserts below rely on that first entry being
            // at index 0.
            BindDistanceTypeDdl(mileageModel);
            List<MileageDataDto> mileageDataDtos = new List<MileageDataDto>();

            mileageDto = _iMileageQueryService.getMileageFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, (short)webContext.SessionNbr);

            if (!(mileageDto.Length < 0))
            {
                // The number of converted rows decides whether "Remaining" or "All" options are
                // offered below.
                mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDto, null);
            }
            // Group options and the NU removal apply only to English users. Other languages keep
            // the list exactly as BindDistanceTypeDdl built it.
            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, LanguagePreferences.ENGLISH))
            {
                var jurisdictionList = new List<SelectListItem>();
                jurisdictionList.AddRange(mileageModel.JurisdictionList);
                if (IsAudit)
                {
                    // In audit mode four group options are inserted between "-- Select --" and the
                    // base jurisdiction.
                    jurisdictionList.Insert(1, new SelectListItem() { Text = "Spreadsheet", Value = "S" });
                    jurisdictionList.Insert(2, new SelectListItem() { Text = "All Jurisdictions", Value = "A" });
                    jurisdictionList.Insert(3, new SelectListItem() { Text = "All US Jurisdictions", Value = "US" });
                    jurisdictionList.Insert(4, new SelectListItem() { Text = "Surrounding Jurisdictions", Value = "SJ" });

                }
                else //IF other than audit
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AFL", "AAC", "EOD",
                                                                        "AJU", "RWC"))
                    {
                        // When mileage already exists for the session, only the remaining US and
                        // remaining all jurisdiction choices are offered.
                        if (mileageDataDtos.Count > 0)
                        {
                            jurisdictionList.Insert(1, new SelectListItem() { Text = "Remaining US Jurisdiction", Value = "RUS" });
                            jurisdictionList.Insert(2, new SelectListItem() { Text = "Remaining All Jurisdiction", Value = "RA" });
                        }
                        else if (mileageDataDtos.Count == 0 && webContext.IrpFunction.Equals("RWC"))
                        {
                            // For "RWC" with no current mileage, the previous period's mileage
                            // decides between the "Remaining" and "All" groups.
                            mileageDto = _iMileageQueryService.getMileageFor(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, (short)webContext.SessionNbr);
                            if (mileageDto.Length != 0)
                            {
                                jurisdictionList.Insert(1, new SelectListItem() { Text = "Remaining US Jurisdiction", Value = "RUS" });
                                jurisdictionList.Insert(2, new SelectListItem() { Text = "Remaining All Jurisdiction", Value = "RA" });

                            }
                            else
                            {
                                jurisdictionList.Insert(1, new SelectListItem() { Text = "All  Jurisdictions", Value = "A" });
                                jurisdictionList.Insert(2, new SelectListItem() { Text = "All US Jurisdictions", Value = "US" });
                                jurisdictionList.Insert(3, new SelectListItem() { Text = "Surrounding Jurisdictions", Value = "SJ" });
                            }
                        }
                        else
                        {
                            jurisdictionList.Insert(1, new SelectListItem() { Text = "All  Jurisdictions", Value = "A" });
                            jurisdictionList.Insert(2, new SelectListItem() { Text = "All US Jurisdictions", Value = "US" });
                            jurisdictionList.Insert(3, new SelectListItem() { Text = "Surrounding Jurisdictions", Value = "SJ" });
                        }
                    }
                }
                mileageModel.JurisdictionList = jurisdictionList;
                // When the base jurisdiction is "ID", the "NU" entry is removed after the group
                // options are placed.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID")) //#6202 added for NU
                {
                    mileageModel.JurisdictionList = mileageModel.JurisdictionList.Where(a => a.Value != "NU").ToList();
                }
            }
        }
        /// <summary>
        /// Fills the distance type and mileage type lists from the "DISTTYPE" code table in the
        /// user's language, and builds the jurisdiction list with the base jurisdiction second.
        /// </summary>
        private void BindDistanceTypeDdl(MileageVM mileageModel)
        {
            Dictionary<string, string> mileageTypeList = _iCodeTableQueryService.getAllCodeTable("DISTTYPE", webContext.UserLanguagePref);
            mileageModel.DistanceTypeList = AppUtil.getSelectListItemsWithCode(mileageTypeList, true).ToSelectListItems();
            // Function "AUD" uses a fixed A, E or N type list instead of the code table entries.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD"))
            {

                mileageModel.Type = new List<SelectListItem>();
                mileageModel.Type.Add(new SelectListItem() { Text = "A", Value = "A" });
                mileageModel.Type.Add(new SelectListItem() { Text = "E", Value = "E" });
                mileageModel.Type.Add(new SelectListItem() { Text = "N", Value = "N" });

            }
            else
            {
                mileageModel.Type = AppUtil.getSelectListItemsWithCode(mileageTypeList, true).ToSelectListItems();
            }
            // Mileage type defaults to actual ("A").
            mileageModel.TypeId = "A";
            var jurisdictionDtos = _iCdJurQueryService.getAllJurisdiction().ToArray();

            // Relies on the base jurisdiction being present in the returned list, since its entry
            // is built from baseJurDto directly.
            var baseJurDto = jurisdictionDtos.Where(a => a.Jur.Equals(Constants.UtilSettings.BaseJuris)).FirstOrDefault();
            jurisdictionDtos = jurisdictionDtos.Where(a => a.Jur != Constants.UtilSettings.BaseJuris).ToArray();
             // Demo mode also drops "NU" from the list.
             if (Constants.IsDemo)
            {
                jurisdictionDtos = jurisdictionDtos.Where(a => a.Jur != "NU").ToArray();
            }
            mileageModel.JurisdictionList = new List<SelectListItem>();
            mileageModel.JurisdictionList.Add(new SelectListItem() { Text = "-- Select --", Value = "SL" });
            mileageModel.JurisdictionList.Add(new SelectListItem() { Text = baseJurDto.Jur + " - " + baseJurDto.JurName, Value = baseJurDto.Jur });
            mileageModel.JurisdictionList.AddRange(AppUtil.getJurisdictionSelectListItemsWithCode(jurisdictionDtos).ToSelectListItems());

        }
       
        /// <summary>
        /// Returns the same list with every row that is not NOT_ENABLED changed to
        /// INSERTION_DISABLED. Rows that are NOT_ENABLED are left as they are.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForNewAccountNewFleet(List<MileageDataDto> mileageDataDtos)
        {
            int tmpAccountNbr = Convert.ToInt32(webContext.AccountNumber);
            short tmpFleetNbr = Convert.ToInt16(webContext.FleetNumber);
            short tmpFleetMonth = Convert.ToInt16(webContext.FleetExpMm);
            short tmpFleetYear = Convert.ToInt16(webContext.FleetExpCcYy);
            short tmpSuppNbr = Convert.ToInt16(webContext.SupplementNbr);

            for (int i = 0; i < mileageDataDtos.Count; i++)
            {
                if (mileageDataDtos[i].VisibilityFlag ==
                            Convert.ToInt32(Constants.JurMileageTypeEnability.NOT_ENABLED))
                {
                    continue;
                }
                mileageDataDtos[i].VisibilityFlag =
                                Convert.ToInt32(Constants.JurMileageTypeEnability.INSERTION_DISABLED);
            }
            return mileageDataDtos;
        }

      
        #endregion
    }
}
