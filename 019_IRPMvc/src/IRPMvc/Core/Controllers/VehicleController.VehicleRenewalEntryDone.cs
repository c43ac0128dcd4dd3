/*
 * Completes the vehicle renewal entry step for the fleet supplement identified by the account,
 * fleet, expiry and supplement keys in webContext. It gathers validation errors, sets inspection
 * and parking fees on each supplement row, and then either re-shows the entry page with errors or
 * redirects onward. When the IRP function is RWC, it also checks for active vehicles, power units
 * and vehicles used in other fleets. It queries CVIEW per USDOT and sorts the results into errors
 * that stop the step, errors that need override authentication, and plain messages. The CVIEW
 * returns happen before any fees are written, but the final error check comes after the
 * per-vehicle fee updates, so a refusal at that point leaves them saved.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using IRPServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Vehicle Authorization
        /// <summary>
        /// NonAction keeps ASP.NET Core from exposing this method as a routable action, so it only
        /// runs when called from controller code.
        /// </summary>
        [NonAction]
        ActionResult VehicleRenewalEntry_Done(VehicleRenewalEntryVM model)
        {
            var sessionContext = this.webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            var irpTransLog = _irpTransLog;
            // This array serves both the suspension check and the fee loop, and the loop writes
            // fee values back into its elements before saving them.
            var vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSupplementDetailsRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // Errors collected in appErrors decide the final refusal at the end of the method,
            // unless an earlier return is taken.
            appErrors.addAppErrors(_iSupplementQueryService.validateForVehicleSuspensionInMCS(vehicleSupplementDtos));
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
            {
                // This second fetch is used only to count non-DEV vehicles; the comparison here is
                // case-sensitive.
                List<VehicleSupplementDto> lstVehicle = _iVehicleQueryService.getVehicleSupplementFor(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
                lstVehicle = lstVehicle.Where(x => x.SrvcTypeInd != "DEV").ToList();
                // An internal user whose role is not in the comma-separated SuperRoles setting
                // gets IRPFLT108 when no vehicle is left. An external user gets IRPFLT110 instead.
                // An internal super-role user gets neither.
                if (lstVehicle.Count == 0 && webContext.IsInternal && !StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.SuperRoles.Split(new char[] { ',' })))
                {
                    appErrors.addAppError(new AppError("NO ACTIVE VEHICLE", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT108), true, true, sessionContext.IsInternal));
                }
                else if (lstVehicle.Count == 0 && webContext.IsInternal == false)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT110));
                }
                appErrors.addAppErrors(ValidateForPowerUnits());
                // The empty last argument is passed through as given to the other-fleet check.
                appErrors.addAppErrors(_iVehicleQueryService.checkVehiclesUsedInOtherFleetForRenewal(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, ""));
                bool isDetailPage = false;
                AppErrors appErrorsCviewRenewal = new AppErrors();
                UICOutput uicOutput = null;
                var appErrorsTIN = new AppErrors();
                List<RegistrantDto> registrantResult = new List<RegistrantDto>();
                var vehicleSupplements = vehicleSupplementDtos.Where(a => !StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "DEV")).ToList();
                // The ref arguments come back filled: TIN-related errors in appErrorsTIN,
                // registrants in registrantResult, and the detail-page flag. Only the Key of each
                // returned pair is used below, as the USDOT.
                List<KeyValuePair<int, int>> distinctTINList = _iIRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate(vehicleSupplements, DisplayPage.M, ref appErrorsTIN, ref registrantResult, ref isDetailPage,webContext.ToSessionContext(),false);
                if (distinctTINList.Count > 0)
                {
                    foreach (KeyValuePair<int, int> tin in distinctTINList)
                    {
                        int USDOT = tin.Key;
                        var cviewRequestObjRenewal = new CviewRequestObj();
                        // A key of zero or below sends an empty USDOT, and TIN and VIN are always
                        // sent empty.
                        cviewRequestObjRenewal.USDOT = USDOT > 0 ? USDOT.ToString() : string.Empty;
                        cviewRequestObjRenewal.TIN = string.Empty;
                        cviewRequestObjRenewal.VIN = string.Empty;
                        cviewRequestObjRenewal.APPTYPE = Constants.AppTypes.IRP;
                        cviewRequestObjRenewal.OFFICEID = webContext.OfficeId;

                        var uicInputRenewal = new UICInput
                        {
                            ParameterDto = cviewRequestObjRenewal,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = webContext.UserId,
                            Enitity = Constants.Entity.BILLING
                        };
                        // The CVIEW call runs only when IsCVIEWPrismAvailable is "Y" or the proxy
                        // value, ignoring case. Otherwise no CVIEW errors are added for this
                        // USDOT.
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                        {
                            uicOutput = _iUICConnectorQueryService.execute(uicInputRenewal, sessionContext);
                            string usdotOrTin = "";
                            if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                            {

                                // Each CVIEW error is rebuilt before queuing. Internal users get a
                                // "CVIEW OVERRIDE" error, with both flags false for intrastate
                                // fleets and true otherwise. External users get the bare message
                                // flagged true. How each version is later treated depends on
                                // extractOverridableErrors.
                                foreach (AppError appError in uicOutput.AppErrors.getIrpError())
                                {
                                    AppError appErrorOverrideCview = new AppError();
                                    if (webContext.IsInternal)
                                    {
                                        if (webContext.IsIntrastateFleet)
                                        {
                                            appErrorOverrideCview = new AppError("CVIEW OVERRIDE", appError.getMessage(), false, false, sessionContext.IsInternal);
                                        }
                                        else
                                        {
                                            appErrorOverrideCview = new AppError("CVIEW OVERRIDE", appError.getMessage(), true, true, sessionContext.IsInternal);
                                        }
                                    }
                                    else
                                    {
                                        appErrorOverrideCview = new AppError(appError.getMessage(), true);
                                    }
                                    appErrorsCviewRenewal.addAppError(appErrorOverrideCview);
                                    // The text is built as FieldName#message pairs joined by {##},
                                    // so two errors give "F1#m1{##}F2#m2". getErrorMessageType may
                                    // rewrite errorMsg through its ref parameter before it is
                                    // appended.
                                    if ((StringUtil.isNotBlank(usdotOrTin)))
                                    {
                                        usdotOrTin += "{##}";
                                    }
                                    string errorMsg = appError.getMessage();
                                    string errorType = Constants.AppUtil.getErrorMessageType(appError, ref errorMsg);
                                    usdotOrTin += appError.FieldName + "#" + errorMsg;
                                }

                            }

                        }
                    }

                }
                if (appErrorsTIN != null)
                {
                    // TIN errors from the distinct-list call go through the same
                    // internal/intrastate mapping as the CVIEW service errors.
                    if (appErrorsTIN.IrpError != null && Constants.AppUtil.extractString(appErrorsTIN) != null)
                    {
                        if (webContext.IsInternal)
                        {
                            if (webContext.IsIntrastateFleet)
                            {
                                foreach (AppError appError in appErrorsTIN.getIrpError())
                                {
                                    appErrorsCviewRenewal.addAppError(new AppError("CVIEW OVERRIDE", appError.getMessage(), false, false, sessionContext.IsInternal));
                                }
                            }
                            else
                            {
                                foreach (AppError appError in appErrorsTIN.getIrpError())
                                {
                                    appErrorsCviewRenewal.addAppError(new AppError("CVIEW OVERRIDE", appError.getMessage(), true, true, sessionContext.IsInternal));
                                }
                            }
                        }
                        else
                            appErrorsCviewRenewal.addAppErrors(appErrorsTIN);
                    }

                }
                var appErrorsCviewRenewalOver = new AppErrors();
                var appErrorsCviewRenewalOth = new AppErrors();
                // For external users, overridable CVIEW errors are tested first and stop the step
                // at once. For internal users they join the other overridable errors in the
                // override panel. Plain CVIEW messages are queued for display and do not block.
                appErrorsCviewRenewalOver.addAppErrors(Constants.AppUtil.extractOverridableErrors(appErrorsCviewRenewal));
                // This set pools overridable errors from the general checks with the CVIEW ones,
                // so an internal user authenticates once for all of them.
                appErrorsCviewRenewalOth.addAppErrors(Constants.AppUtil.extractOverridableErrors(appErrors));
                appErrorsCviewRenewalOth.addAppErrors(Constants.AppUtil.extractOverridableErrors(appErrorsCviewRenewal));
                if (Constants.AppUtil.extractOverridableErrors(appErrorsCviewRenewalOver) != null && !webContext.IsInternal)
                {
                    // Only the CVIEW subset is placed in ModelState on this return; errors already
                    // in appErrors are not shown with it.
                    _CoreUtil.setModelErrors(appErrorsCviewRenewalOver, this.ModelState);
                    return View(DisplayPage.Vehicle_Renewal_Entry.ToString(), model);
                }
                else if (Constants.AppUtil.extractOverridableErrors(appErrorsCviewRenewalOth) != null)
                {
                    // The override view model must already be in route data under this key. The
                    // combined errors are attached so the override panel lists them.
                    OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                    overrideAuthenticatorVM.Errors = appErrorsCviewRenewalOth;
                    string[] overrideActivityCodes = overrideAuthenticatorVM.OverrideUserActivityCode.Split(new char[] { ',' });
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    // Until the override is authenticated, the panel is shown and the step stops.
                    // Once it is authenticated, the panel is hidden and processing continues past
                    // these errors.
                    if (!overrideAuthenticatorVM.IsAuthenticated)
                    {
                        model.VisiblePnlOverride = true;
                        _CoreUtil.setModelErrors(appErrorsCviewRenewalOth, this.ModelState);
                        return View(DisplayPage.Vehicle_Renewal_Entry.ToString(), model);
                    }
                    model.VisiblePnlOverride = false;
                }
                else if (Constants.AppUtil.extractMessages(appErrorsCviewRenewal) != null)
                {
                    webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(appErrorsCviewRenewal));
                }
            }
            // voilations is filled by the VID inspection lookup, vehicleAppErrorsI by parking-fee
            // notices, and zeroMileageVins by the heavy-vehicle zero-mileage test. Each is turned
            // into errors after the loop.
            AppErrors voilations = new AppErrors();
            AppErrors vehicleAppErrorsI = new AppErrors();
            string zeroMileageVins = "";
            // The fleet is fetched once here, and its type gates the zero-mileage test inside the
            // loop.
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            model.VehicleTrackingGridRows = new List<VehicleRenewalEntryVM.VehicleTrackingGridRowVM>();   // the page a refusal returns (Vehicle_Renewal_Entry) lists them, each with its distance (RenewButton)
            // The loop walks every row from the first fetch, DEV rows included, unlike the counts
            // above.
            for (int ctr = 0; ctr < vehicleSupplementDtos.Length; ctr++)
            {
                var vehicle = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDtos[ctr].VehID);
                // If no registrant is found, the null-conditional calls leave Weight null rather
                // than throwing.
                model.VehicleTrackingGridRows.Add(new VehicleRenewalEntryVM.VehicleTrackingGridRowVM { VehId = vehicleSupplementDtos[ctr].VehID.ToString(), Vin = vehicle?.VIN, Weight = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[ctr].RegId)?.GrossWgtQ.ToString(), Distance = vehicleSupplementDtos[ctr].Mileage.ToString(), DistanceType = vehicleSupplementDtos[ctr].MileageType });
                // model1 stays at its defaults unless the VID inspection interface is available,
                // in which case fillFieldsWithVIDInspection fills its fee fields and may add
                // violations.
                var model1 = new VehicleDetailsVM();
                var vehicleSupplement = new VehicleSupplementDto();
                // The stored row is fetched separately so the update below receives both the
                // stored row and the edited one.
                var vehicleSupplementOrg = _iVehicleQueryService.fetchVehicleSupplementDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleSupplementDtos[ctr].VehID);
                if (Constants.InterfacesAvailable.IsVIDInspectionInterfaceAvailable)
                {
                    model1.VehDtlVin = vehicle.VIN;
                    fillFieldsWithVIDInspection(model1, ref voilations, false);

                }
                vehicleSupplementDtos[ctr].InspectionFee = StringUtil.ConvertToDecimal(model1.InspectionFee);
                vehicleSupplementDtos[ctr].ReInspectionFee = StringUtil.ConvertToDecimal(model1.ReinspectionFee);
                vehicleSupplementDtos[ctr].LateInspectionFee = StringUtil.ConvertToDecimal(model1.LateInspectionFee);
                vehicleSupplementDtos[ctr].OriginalInspectionFee = StringUtil.ConvertToDecimal(model1.OriginalInspectionFee);
                vehicleSupplementDtos[ctr].OriginalReInspectionFee = StringUtil.ConvertToDecimal(model1.OriginalReinspectionFee);
                vehicleSupplementDtos[ctr].OriginalLateInspectionFee = StringUtil.ConvertToDecimal(model1.OriginalLateInspectionFee);
                vehicleSupplementDtos[ctr].ParkingFee = StringUtil.ConvertToDecimal(model1.ParkingFee);
                // Override flags are stored as "Y"/"N" strings.
                vehicleSupplementDtos[ctr].InspectionFeeOvrrd = model1.InspectionFeeOverride ? "Y" : "N";
                vehicleSupplementDtos[ctr].ReInspectionFeeOvrrd = model1.ReInspectionFeeOverride ? "Y" : "N";
                vehicleSupplementDtos[ctr].LateInspectionFeeOvrrd = model1.LateInspectionFeeOverride ? "Y" : "N";
                _iVehicleCommandService.updateVehSuppWithTransLogForInspectionFees(vehicleSupplementOrg, vehicleSupplementDtos[ctr], sessionContext);
                // After each update, the session and transaction numbers on sessionContext are
                // copied back so webContext holds the latest values.
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                // Any positive parking fee queues an IRPVEH444 notice carrying the VIN and fee.
                if (StringUtil.ConvertToDecimal(model1.ParkingFee) > 0)
                {
                    vehicleAppErrorsI.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH444, new string[] { model1.VehDtlVin, model1.ParkingFee }));
                }
                // Only the three listed fleet types are checked. A vehicle with zero mileage and a
                // registrant gross weight of 62000 or more adds its VIN followed by ", ".
                if (fleetDto != null && StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                {
                    RegistrantDto regV = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[ctr].RegId);
                    if (vehicle != null && vehicleSupplementDtos[ctr].Mileage == 0)
                    {
                        if (regV != null && regV.GrossWgtQ >= 62000)
                        {
                            zeroMileageVins += vehicle.VIN.ToString() + ", ";
                        }
                    }
                }
                RegistrantDto registrant = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[ctr].RegId);
                if (registrant != null)
                {
                    String LastUpdDate = null;
                    Boolean showCCPermFOption = true;
                    DateTime LastUpdTs = registrant.LastUpdTs;
                    // Both sides are formatted as dd/MM/yyyy strings, so only the calendar day
                    // matters. A timestamp earlier on the same day produces the same string as
                    // now, and the two compare equal.
                    LastUpdDate = (registrant.LastUpdTs.ToString("dd/MM/yyyy") != "" ? registrant.LastUpdTs.ToString("dd/MM/yyyy") : "");
                    String currentDate = System.DateTime.Now.ToString("dd/MM/yyyy");
                    // A CcPermnentF of "Y" last updated today suppresses the E12 inquiry for this
                    // registrant.
                    if (StringUtil.equalsIgnoreCase(registrant.CcPermnentF, "Y") && LastUpdDate == currentDate)
                    {
                        showCCPermFOption = false;
                    }
                    // This test reads the function from sessionContext, while the block above read
                    // it from webContext.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, "RWC"))
                    {
                        if (showCCPermFOption)
                        {
                            // After the inquiry, the registrant is stamped with the user and the
                            // current time and saved. When its flag is "Y", that stamp makes a
                            // later run on the same day skip this branch.
                            this.CallE12Inquiry(registrant, vehicle, vehicleSupplementOrg, sessionContext);
                            registrant.setLastUpdUserId(sessionContext.getUserId());
                            registrant.setLastUpdTs(DateTime.Now);
                            _iVehicleCommandService.updateRegistrantForCCPermanentF(registrant);
                        }
                    }
                }
            }
            if (zeroMileageVins != "")
            {
                // The last two characters are cut off to drop the trailing ", ", so "V1, V2, "
                // becomes "V1, V2". The resulting error is flagged true.
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH473), zeroMileageVins.Substring(0, zeroMileageVins.Length - 2)), true));
            }
            // Violations are grouped by the VIND10, VIND11 and VIND12 codes, and each group
            // becomes a single error joined by ", ". A message containing two codes lands in both
            // groups, and one containing none is dropped.
            if (Constants.AppUtil.extractString(voilations) != null && StringUtil.isNotBlank(Constants.AppUtil.extractString(voilations)) && voilations.getIrpError().ToList().Count > 0)
            {
                string err10 = string.Empty;
                string err11 = string.Empty;
                string err12 = string.Empty;
                foreach (AppError error in voilations.getIrpError().ToList())
                {
                    if (error.Message.Contains("VIND10"))
                    {
                        err10 = StringUtil.isBlank(err10) ? error.Message : err10 + ", " + error.Message;
                    }
                    if (error.Message.Contains("VIND11"))
                    {
                        err11 = StringUtil.isBlank(err11) ? error.Message : err11 + ", " + error.Message;
                    }
                    if (error.Message.Contains("VIND12"))
                    {
                        err12 = StringUtil.isBlank(err12) ? error.Message : err12 + ", " + error.Message;
                    }
                }
                if (StringUtil.isNotBlank(err10))
                {
                    appErrors.addAppError(new AppError(err10, false));
                }
                if (StringUtil.isNotBlank(err11))
                {
                    appErrors.addAppError(new AppError(err11, false));
                }
                if (StringUtil.isNotBlank(err12))
                {
                    appErrors.addAppError(new AppError(err12, false));
                }
                // The whole appErrors collection, including errors from earlier checks, is queued
                // on webContext here.
                webContext.AppErrors.AddAppErrors(appErrors);
            }
            if (Constants.AppUtil.extractString(vehicleAppErrorsI) != null && StringUtil.isNotBlank(Constants.AppUtil.extractString(vehicleAppErrorsI)) && vehicleAppErrorsI.getIrpError().ToList().Count > 0)
            {
                string errI = string.Empty;
                foreach (AppError error in vehicleAppErrorsI.getIrpError().ToList())
                {
                    // Only notices whose text contains the IRPVEH444 value are merged into one
                    // error.
                    if (error.Message.Contains(Constants.ErrorMessages.IRPVEH444))
                    {
                        errI = StringUtil.isBlank(errI) ? error.Message : errI + ", " + error.Message;
                    }
                }
                if (StringUtil.isNotBlank(errI))
                {
                    appErrors.addAppError(new AppError(errI, false));
                }
                webContext.AppErrors.AddAppErrors(appErrors);
            }
            // Any error in appErrors at this point refuses the step. The errors go into ModelState
            // and the queued webContext messages are cleared before the entry page is returned
            // with the rows built in the loop.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                webContext.AppErrors.Clear();
                return View(DisplayPage.Vehicle_Renewal_Entry.ToString(), model);
            }

            var registrant1 = _iWebProcessingQueryService.fetchRecordForUpdate(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr, new string[] { "I", "R" });
            if (!webContext.IsInternal && registrant1 != null && registrant1.StatusInd != "APR")
            {
                return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleRenewalandRecordAuth });
            }
            else if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV", "AXT", "CVF", "CVN", "RTG", "RWC", "AAC", "AFL", "CMB"))
            {
                return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleRenewalandRecordAuth });
            }
            else
                return RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.RenewalBillingProcessor });
        }
        #endregion
    }
}
