/*
 * Runs the renewal vehicle page: VehicleRenewalEntry builds the page model from session state held
 * in webContext, gathers messages from redirects, service checks and jurisdiction rules into one
 * AppErrors, and renders the RenewalVehicle view. The private handlers for Proceed,
 * CheckRegistration, UpdateFromPreYear and Cancel each handle one user action. Each either
 * redisplays the same view with model errors or redirects to ProcessRequest on the VEHICLE or
 * General controller. Shared state lives in webContext: account, fleet, expiry and supplement
 * numbers, IrpFunction, VehSupp, TransectionId and AppErrors. setTextCancelButton and
 * SetVehiclesCountForRenewal are reused after actions so that button text and counts match the
 * current supplement rows.
 */
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;
using Unity;
using Utility.Core.MVC;
using Utility.Standard.Util;
using System;
using System.Linq;
using Utility.Core.Models;
using Utility.Standard.Dto.IRP;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using IRPServiceLayer.Standard.Util;
using static Utility.Standard.Resources.AppResources;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Resources;
namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Builds the renewal page on every load. ModelState is cleared first so the view renders
        /// the values set on the model below rather than values posted with the request.
        /// </summary>
        public ActionResult VehicleRenewalEntry(VehicleRenewalEntryVM model)
        {
            this.ModelState.Clear();
            // This session context is what compareVehicleFromPrevYear receives further down.
            SessionContext iRPContext = base.webContext.ToSessionContext();

            //throw errors came from redirection
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null ||
                    Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                // Messages left in webContext.AppErrors by an earlier action before a redirect are
                // moved into ModelState so this page shows them, and the store is then cleared so
                // they do not appear again on the next load.
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
                webContext.AppErrors.Clear();
            }

            //set session transactionID
            ITransLogQueryService _transLogQueryService = this._iTransLogQueryService;
            // Collects every page-load message; nothing from it reaches ModelState until the end
            // of the method.
            AppErrors errors = new AppErrors();
            // The transaction id is looked up from the session number on each load, and
            // VehicleRenewalEntry_Cancel later passes webContext.TransectionId to backOut.
            webContext.TransectionId = _transLogQueryService.getOldServiceTransId(webContext.SessionNbr);

            // Default text only; setTextCancelButton overwrites it below from the count of added
            // vehicles.
            model.CancelText = AppResources.btnCancel;

            // IrpMessage is a one-shot message: a blank or whitespace-only value is ignored,
            // otherwise it is added once and then set to null.
            if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != "")
            {
                errors.addAppError(new AppError(webContext.IrpMessage));
                webContext.IrpMessage = null;
            }

            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
            {
                errors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }

            // Only the CMB and RWC functions set both program markers to VEHICLE_RENEWAL; any
            // other function leaves them as they are.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CMB", "RWC"))
            {
                webContext.ToProgram = "VEHICLE_RENEWAL";
                webContext.FromProgram = "VEHICLE_RENEWAL";
            }

            setTextCancelButton(model);

            // Counts, dropdowns and header fields are filled from webContext and the services, not
            // from posted model values.
            SetVehiclesCountForRenewal(model);
            bindAllDropdowns(model);
            loadSupplementDetails(model);

            // RWC gets the renewal heading, plus the inventory-year warning when BaseJuris is WY.
            // CMB gets the plain heading, and any other function leaves PageDetailDesc as posted.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                model.PageDetailDesc = "Renewal Vehicle Processing";
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                {
                    errors.addAppErrors(SetWarningMessageOnPageLoadForRenewal(model));
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB"))
            {
                model.PageDetailDesc = "Vehicle Processing";
            }

            // The comparison with the previous year runs for every function, and its messages join
            // the others.
            errors.addAppErrors(_iVehicleQueryService.compareVehicleFromPrevYear(iRPContext));

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    // For MO renewals, this finds vehicles that are active in the old fleet year
                    // but have no row in the current renewal supplement, matching on VehId.
                    // Example: old vehicles 10, 11 and 12 with supplement rows for 10 and 12 leave
                    // only 11, whose VIN is listed.
                    FleetVehicleDto[] vehicles = _iVehicleQueryService.fetchActiveVehicle(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                    VehicleSupplementDto[] renewalVehicleSupplementDtos = _iVehicleQueryService.getVehicleSupplementFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                    List<string> vinLst = new List<string>();
                    var lstVehIdSeqNo = vehicles.Where(o => !renewalVehicleSupplementDtos.Any(r => r.VehID == o.VehId))
                                                            .Select(x => new { VehId = x.VehId, SeqNo = x.SeqNo }).ToList();
                    foreach (var vehIdSeqNo in lstVehIdSeqNo)
                    {
                        // Each vehicle is fetched by id and sequence number; any that is not found
                        // is skipped without a message.
                        VehicleDto vehicleDtos = _iVehicleQueryService.fetchVehicleDetails(vehIdSeqNo.VehId, vehIdSeqNo.SeqNo);
                        if (vehicleDtos != null)
                        {
                            vinLst.Add(vehicleDtos.VIN.ToString());
                        }
                    }

                    // All missing VINs are comma-joined into a single IRPVEH483 message, which is
                    // added only when at least one VIN was found.
                    if (vinLst.Count > 0)
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH483), string.Join(',', vinLst.ToArray()), false)));


                }
            }

            // ModelState receives the messages when errors holds errors, or failing that when
            // extractString returns a value; when both are null, ModelState stays empty.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            else if (Constants.AppUtil.extractString(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }

            return this.View(DisplayPage.RenewalVehicle.ToString(), model);
        }
        /// <summary>
        /// Button text depends on how many vehicles were added in this renewal: zero shows
        /// btnCancel, and any other count shows btnVehList. For CMB, zero adds the key "btn" plus
        /// btnDone to the disabled properties. A nonzero count strips that text out of the
        /// DisableProp string with Replace, which removes every occurrence of it and leaves the
        /// other entries.
        /// </summary>
        private void setTextCancelButton(VehicleRenewalEntryVM model)
        {
            SessionContext iRPContext = webContext.ToSessionContext();
            int vehicleAdded = _iVehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal(iRPContext);
            if (vehicleAdded == 0)
            {
                model.CancelText = AppResources.btnCancel;
            }
            else
            {
                model.CancelText = AppResources.btnVehList;
            }

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB"))
            {
                if (vehicleAdded == 0)
                {
                    model.setDisableProp(new List<string> { "btn" + AppResources.btnDone });
                }
                else
                {
                    if (model.DisableProp != null && model.DisableProp.Contains("btn" + AppResources.btnDone))
                        model.DisableProp = model.DisableProp.Replace("btn" + AppResources.btnDone, "");
                }
            }
        }

        /// <summary>
        /// Only when BaseJuris is ID are the distance-type list (DISTTYPE codes) and
        /// document-status list (DOCSTAT codes) filled, in the user's language. Other jurisdictions
        /// get the model back unchanged. The caller ignores the return value, since the same
        /// instance is changed in place.
        /// </summary>
        private VehicleRenewalEntryVM bindAllDropdowns(VehicleRenewalEntryVM model)
        {
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                Dictionary<string, string> iddlocodes = _iCodeTableQueryService.getAllCodeTable("DISTTYPE", webContext.UserLanguagePref);
                model.DistanceTypeList = Constants.AppUtil.getSelectListItemsWithCode(iddlocodes, true, "").ToSelectListItems();

                Dictionary<string, string> docstatcodes = _iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
                model.DocumentStatusList = Constants.AppUtil.getSelectListItemsWithCode(docstatcodes, false, "").ToSelectListItems();
                FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // The grid is shown only for RWC when the fleet type is one of the three listed
                // CMVFleetTypes.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") &&
                    StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVFleetTypes.Foreign_Power_Fleet, CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Full_Fee_Power))
                {
                    model.IsDisplaygGrid = true;
                }
            }
            return model;
        }

        /// <summary>
        /// Makes four separate count calls for the current supplement, one per service type
        /// indicator: AVE fills NoOfAddVeh, CVF fills NoOfAmendVeh, DEV fills NoOfDelVeh and RWC
        /// fills NoOfRenewVeh.
        /// </summary>
        private void SetVehiclesCountForRenewal(VehicleRenewalEntryVM model)
        {
            model.NoOfAddVeh = _iVehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh(webContext.AccountNumber,
                                     webContext.FleetNumber, webContext.FleetExpCcYy,
                                         webContext.FleetExpMm, webContext.SupplementNbr, "AVE");

            model.NoOfAmendVeh = _iVehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh(webContext.AccountNumber,
                                      webContext.FleetNumber, webContext.FleetExpCcYy,
                                          webContext.FleetExpMm, webContext.SupplementNbr, "CVF");

            model.NoOfDelVeh = _iVehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh(webContext.AccountNumber,
                                     webContext.FleetNumber, webContext.FleetExpCcYy,
                                         webContext.FleetExpMm, webContext.SupplementNbr, "DEV");
            int noOfRenewVeh = _iVehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh(webContext.AccountNumber,
                                     webContext.FleetNumber, webContext.FleetExpCcYy,
                                         webContext.FleetExpMm, webContext.SupplementNbr, "RWC");
            model.NoOfRenewVeh = noOfRenewVeh;
        }

        /// <summary>
        /// Resolves CredencialAssignment from the Unity container and initializes it with the
        /// session context before asking for the POWERUNIT inventory year for the fleet's
        /// expiration year. IRPVEH434, carrying that year, is added only when the two years are
        /// equal. An empty AppErrors is returned otherwise, and the caller merges it.
        /// </summary>
        private AppErrors SetWarningMessageOnPageLoadForRenewal(VehicleRenewalEntryVM model)
        {
            AppErrors errors = new AppErrors();
            FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            CredencialAssignment credential = _iUnityContainer.Resolve<CredencialAssignment>();
            credential.Init(webContext.ToSessionContext());
            short inventoryYear = credential.GetInventoryYear(PlateType.POWERUNIT, fleetDto.FltExpYear);
            if (fleetDto != null && inventoryYear == fleetDto.FltExpYear)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH434, new string[] { inventoryYear.ToString() }));
            }
            return errors;
        }

        /// <summary>
        /// Fills the page header from webContext. DbaName is uppercased when present, and a null
        /// value stays null.
        /// </summary>
        private void loadSupplementDetails(VehicleRenewalEntryVM model)
        {
            model.AccountNo = webContext.AccountNumber.ToString();
            model.LegalName = webContext.RegistrantName;
            if (webContext.DbaName != null)
            {
                model.DbaName = webContext.DbaName.ToUpper();
            }
            else
            {
                model.DbaName = webContext.DbaName;
            }

            // Fixed-width formatting: supplement 7 becomes "007", fleet 5 becomes "005", and month
            // 3 becomes "03".
            model.SupplementNo = webContext.SupplementNbr.ToString("000");
            model.FleetNo = webContext.FleetNumber.ToString().PadLeft(3, '0');
            model.ExpirationMonth = webContext.FleetExpMm.ToString("00");
            model.ExpirationYear = webContext.FleetExpCcYy.ToString();
            model.SuppDesc = webContext.SupplementDescHeader.ToUpper();

            FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            // Intrastate fleets take their description from the FLTTYPEI table without
            // uppercasing; all others use the FLTTYPE table and are uppercased.
            model.FleetType = (webContext.IsIntrastateFleet == true ? _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref) : _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper());

            // A positive USDOT number is padded to nine digits (12345 becomes "000012345"); zero
            // or a negative number gives an empty string.
            model.USDOT = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
            model.Tin = fleetDto.TinNbr;

            // The effective date is set only when the current supplement is found; otherwise
            // SupplementEffDate keeps its posted value.
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), ConvertToShort(webContext.SupplementNbr));
            if (suppDto != null)
            {
                model.SupplementEffDate = suppDto.SuppEffDate;
            }

            // For MO, the previous-year supplement is looked up through the old expiry year, month
            // and supplement number, and when its type is REI the Add Vehicle option is hidden.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                SupplementDto oldSuppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.OldFleetExpCcYy), Convert.ToInt16(webContext.OldFleetExpMm), ConvertToShort(webContext.OldSupplementNbr));

                if (oldSuppDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(oldSuppDto.SuppTypeInd, "REI"))
                    {
                        model.IsHideAddVehicle = true;
                    }
                }
            }
        }
        /// <summary>
        /// Routes the chosen VehicleAction. A missing action records IRPVEH048. For RWC and CMB,
        /// AVE always redirects to the add list, while CVF and DEV redirect only when vehicles
        /// exist to work on, and otherwise record IRPVEH046. VehSupp stores the chosen action only
        /// when a redirect is set, so the list page knows which flow it serves.
        /// </summary>
        private ActionResult VehicleRenewalEntry_Proceed(VehicleRenewalEntryVM model)
        {
            this.ModelState.Clear();

            AppErrors nonOverridableErrors = new AppErrors();
            ActionResult? result = null;

            if (model.VehicleAction == null)
                nonOverridableErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH048)));

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                model.PageDetailDesc = "Renewal Vehicle Processing";
                // For RWC, the current renewal supplement rows are fetched once up front; CVF and
                // DEV need at least one row, and AVE needs none.
                VehicleSupplementDto[] vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetailsRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                if (StringUtil.equalsIgnoreCase(model.VehicleAction, "AVE"))
                {
                    webContext.VehSupp = "AVE";
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForAdd });
                }
                else if (StringUtil.equalsIgnoreCase(model.VehicleAction, "CVF"))
                {
                    model.PageDetailDesc = "Vehicle Processing";
                    if (vehicleSupplementDto != null && vehicleSupplementDto.Length > 0)
                    {
                        webContext.VehSupp = "CVF";
                        // CVF goes to the same VehicleListForAdd page as AVE; only DEV goes to
                        // VehicleListForDelete.
                        result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForAdd });
                    }
                    else
                    {
                        nonOverridableErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH046)));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.VehicleAction, "DEV"))
                {
                    if (vehicleSupplementDto != null && vehicleSupplementDto.Length > 0)
                    {
                        webContext.VehSupp = "DEV";
                        result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForDelete });
                    }
                    else
                    {
                        nonOverridableErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH046)));
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB"))
            {
                if (StringUtil.equalsIgnoreCase(model.VehicleAction, "AVE"))
                {
                    webContext.VehSupp = "AVE";
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForAdd });
                }
                else
                {
                    // For CMB, the non-AVE actions instead check the active vehicle list, built
                    // with the SUSPENDED status passed in the status array, and need at least one
                    // entry.
                    List<VehicleSelectionDto> lstVehicleSelectionDto = _iVehicleQueryService.fetchActiveVehciles(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "", "", new string[] { RegistrantDto.RegistrationStatus.SUSPENDED });

                    if (StringUtil.equalsIgnoreCase(model.VehicleAction, "CVF"))
                    {
                        if (lstVehicleSelectionDto != null && lstVehicleSelectionDto.Count > 0)
                        {
                            webContext.VehSupp = "CVF";
                            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForAdd });
                        }
                        else
                        {
                            nonOverridableErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH046)));
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.VehicleAction, "DEV"))
                    {
                        if (lstVehicleSelectionDto != null && lstVehicleSelectionDto.Count > 0)
                        {
                            webContext.VehSupp = "DEV";
                            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VehicleListForDelete });
                        }
                        else
                        {
                            nonOverridableErrors.addAppError(new AppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH046)));
                        }
                    }
                }
            }
            // Any recorded error redisplays the renewal page with the messages instead of
            // returning the redirect.
            if (Constants.AppUtil.extractErrors(nonOverridableErrors) != null)
            {
                _CoreUtil.setModelErrors(nonOverridableErrors, this.ModelState);
                return this.View(DisplayPage.RenewalVehicle.ToString(), model);
            }
            return result;
        }

        /// <summary>
        /// For each vehicle in the current supplement with service type RWC, compares the
        /// registrant's plate with the plate returned by GetVehicleRegInfo on the VELLENOService
        /// interface, searched by system VIN. Messages accumulate in the controller's errors field
        /// rather than in a local list. No RWC rows at all records IRPSUPP44.
        /// </summary>
        private ActionResult VehicleRenewalEntry_CheckRegistration(VehicleRenewalEntryVM model)
        {
            bool plateMismatch = false;
            List<VehicleSupplementDto> vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, new string[] { "RWC" });
            if (vehicleSupplementDtos != null && vehicleSupplementDtos.Count > 0)
            {
                for (int i = 0; i < vehicleSupplementDtos.Count; i++)
                {
                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDtos[i].VehID);
                    RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[i].RegId);
                    UICInput uICInput = null;
                    UICOutput uICOutput = null;
                    LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest
                    {
                        plate = string.Empty,
                        systemVin = vehicleDto.getPhoenixVehId(),
                        vin = string.Empty,
                        searchCriteria = "SystemVin"
                    };

                    uICInput = new UICInput()
                    {
                        ParameterDto = lcsGetVehicleRegInfoRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = webContext.UserId,
                        OperationName = "GetVehicleRegInfo"
                    };

                    // One external call is made per vehicle; a null output or null response adds
                    // no message for that vehicle.
                    uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());

                    if (uICOutput != null)
                    {
                        if (uICOutput.ResponseDto != null)
                        {
                            LcsVehicleDto responseDto = (LcsVehicleDto)uICOutput.ResponseDto;

                            if (responseDto != null)
                            {
                                // When both plates are present they are compared ignoring case.
                                // When only one is present, that alone counts as a mismatch and
                                // the missing side is shown as empty; for example, local "ABC123"
                                // with no remote plate reports "ABC123" and "". When both are
                                // missing, nothing is reported.
                                if (responseDto.LcsPlateInfo != null && registrantDto.PlateNbr != null)
                                {
                                    if (!StringUtil.equalsIgnoreCase(responseDto.LcsPlateInfo.Plate, registrantDto.PlateNbr))
                                    {
                                        plateMismatch = true;
                                        this.errors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH488, new string[] { vehicleDto.VIN, registrantDto.PlateNbr, responseDto.LcsPlateInfo.Plate }));
                                    }
                                }
                                else if (responseDto.LcsPlateInfo != null || registrantDto.PlateNbr != null)
                                {
                                    plateMismatch = true;
                                    this.errors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH488, new string[] { vehicleDto.VIN, (registrantDto.PlateNbr == null ? "" : registrantDto.PlateNbr), (responseDto.LcsPlateInfo == null ? "" : responseDto.LcsPlateInfo.Plate) }));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.errors.addAppError(UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP44));
            }

            // The success message IRPVEH487 is added only when no errors were extracted and no
            // plate mismatch was seen.
            if (Constants.AppUtil.extractErrors(this.errors) == null && !plateMismatch)
            {
                this.errors.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH487));
            }

            _CoreUtil.setModelErrors(this.errors, this.ModelState);
            return this.View(DisplayPage.RenewalVehicle.ToString(), model);
        }
        /// <summary>
        /// Copies vehicle data from the previous year into the current renewal. Negative session
        /// and transaction numbers are reset to zero before the copy. Afterwards the button text
        /// and counts are recomputed so the page reflects the copied vehicles; the header and
        /// dropdown fields are not reloaded here.
        /// </summary>
        private ActionResult VehicleRenewalEntry_UpdateFromPreYear(VehicleRenewalEntryVM model)
        {
            this.ModelState.Clear();

            model.PageDetailDesc = "Renewal Vehicle Processing";
            SessionContext iRPContext = base.webContext.ToSessionContext();

            if (webContext.SessionNbr < 0)
            {
                webContext.SessionNbr = 0;
            }

            if (webContext.TransectionId < 0)
            {
                webContext.TransectionId = 0;
            }

            // The client IP address is passed along with the session context, and any errors or
            // messages returned are shown on the page.
            AppErrors errors = _iVehicleCommandService.copyVehicleFromPrevYear(iRPContext, webContext.IPAddress);

            if (Constants.AppUtil.extractErrors(errors) != null ||
             Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }

            setTextCancelButton(model);
            SetVehiclesCountForRenewal(model);

            return this.View(DisplayPage.RenewalVehicle.ToString(), model);
        }

        /// <summary>
        /// When vehicles have already been added to the renewal, this redirects to
        /// PageRenewalCancelConfirmation. Otherwise it tries to back out the transaction, subject
        /// to the vehicle-count check and any override.
        /// </summary>
        [NonAction]
        private ActionResult VehicleRenewalEntry_Cancel(VehicleRenewalEntryVM model)
        {
            this.ModelState.Clear();
            SessionContext sessionContext = webContext.ToSessionContext();
            int vehicleAdded = _iVehicleQueryService.fetchVehicleSuppCountForAddedVehicleRenewal(sessionContext);
            bool proceedWithCancel = true;

            ActionResult result = View(DisplayPage.RenewalVehicle.ToString(), model);

            AppErrors nonOverridableErrors = new AppErrors();

            if (vehicleAdded == 0)
            {
                String transType = "";
                String juris = UtilSettings.BaseJuris;
                AppErrors errors = new AppErrors();

                bool isOverrideCancel = false;
                // Marks this as an override cancel when the posted button name equals
                // Buttons.Cancel.
                if (StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Utility.Core.Util.Buttons.Cancel.ToString()))
                {
                    isOverrideCancel = true;
                }
                // The count check runs only when IrpFunction appears in the comma-separated
                // AllowedSuppCancel4LargeVehicles setting; its results are copied into errors as
                // well, so both lists hold the same entries.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction(), UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',')))
                {
                    nonOverridableErrors.addAppErrors(_iIrpTransLogQueryService.checkCountVehicle(sessionContext, isOverrideCancel));
                    errors.addAppErrors(nonOverridableErrors);
                }
                // When overridable errors exist, the override authenticator is shown. The
                // authenticator stored in RouteData under overrideAuthenticatorVM receives those
                // errors, and only an authenticated override lets the cancel continue.
                if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                {
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    model.ShowOverrideAuthenticator = true;

                    OverrideAuthenticatorVM auth = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                    auth.Errors = Constants.AppUtil.extractOverridableErrors(errors);

                    if (auth.IsAuthenticated)
                    {
                        proceedWithCancel = true;
                    }
                    else
                    {
                        proceedWithCancel = false;
                        model.overrideAuthenticatorVM = auth;
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                    }
                }

                // Blocking errors stop the cancel and are shown. Non-overridable messages are
                // shown and the page is returned without backing out. In that case, if the count
                // check produced entries, the button text becomes ConfirmCancel.
                if (proceedWithCancel)
                {
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                    }
                    else
                    {
                        if (Constants.AppUtil.extractMessagesNonOverridable(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                            if (nonOverridableErrors.size() > 0)
                            {
                                model.CancelText = cancelButtonText.ConfirmCancel;
                            }
                            return this.View(DisplayPage.RenewalVehicle.ToString(), model);
                        }
                        // call backout and leave trans session
                        errors = this._iIrpTransLogCommandService.backOut(Convert.ToInt32(webContext.TransectionId), "", webContext.ToSessionContext(), transType, juris, null);

                        // If backOut fails, its errors are shown; on success, its messages are
                        // stored in webContext.AppErrors so they survive the redirect to the
                        // General RenewalModel page.
                        if (Constants.AppUtil.extractErrors(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                        }
                        else
                        {
                            sessionContext.AppErrors = errors;
                            webContext.AppErrors.Set(sessionContext.AppErrors);
                            result = this.RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.RenewalModel });
                        }
                    }
                }

            }
            else
            {
                result = this.RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.PageRenewalCancelConfirmation });
            }
            // Unless a redirect was chosen, this is the renewal view created at the start of the
            // method.
            return result;
        }

    }
}
