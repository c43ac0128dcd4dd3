/*
 * Drives the vehicle search and selection steps of error correction. ErrorCorrVehSearch_bindGrid
 * takes the posted search model, checks the vehicle count and the function held in webContext (EOD
 * or EOU), and finds matching vehicles through the private ErrorCorrVehSearch_GetVehicleList. When
 * exactly one vehicle matches, it runs validate, an edit-matrix check, an overdue installment
 * check and a future-supplement check before redirecting to ProcessRequest for the
 * error-correction vehicle page. The public JSON overload of ErrorCorrVehSearch_GetVehicleList
 * feeds a DataTables grid from the same search, and ErrorCorrVehSearch_InitModel fills the search
 * page's drop-down lists and its fleet. HandleErrorCorrectionVehicleSelect runs the selection
 * page, using ShowFields and ShowVehilcles on first load and dispatching the Back or Continue
 * button on postback. Every method reads the account, fleet, expiry and supplement keys from the
 * shared webContext, so those must be set before any of them runs.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Utility.Core.MVC;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Models.Vehicle;
using Serilog;
using IRPServiceLayer.Standard;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using IRP = Utility.Standard.Dto.IRP;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Returns a redirect to the correction vehicle page, or null when the search page should
        /// be shown again. Problems go into the controller's errors collection rather than being
        /// thrown; only EOD with DEV throws. A null result also comes back when several vehicles
        /// match, with IsDisplayVehicleList set so the page lists them.
        /// </summary>
        private ActionResult ErrorCorrVehSearch_bindGrid(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
        {
            ActionResult actionResult = null;

            string irpFunction = webContext.IrpFunction;
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = webContext.FleetNumber;
            short fleetExpCcYy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            // suppNbr is the old supplement number, not webContext.SupplementNbr. The supplement,
            // registrant and correction lookups below are keyed on this older supplement.
            short suppNbr = webContext.OldSupplementNbr;
            int corUID = webContext.CorUid;
            string registrantName = string.Empty;
            string errorCorrectionSuppliment = errorCorrectionVehicleSearchVM.ErrorCorrectionSuppliment;
            SessionContext sessionContext = webContext.ToSessionContext();
            IRP.FleetDto currentlySelectedFleetDto = errorCorrectionVehicleSearchVM.fleetSelected;

            // The fleet arrives on the posted model. Its registrant and DBA names replace the
            // session values only when non-blank, so a blank name leaves the earlier webContext
            // value in place.
            registrantName = currentlySelectedFleetDto.RegistrationName;
            if (StringUtil.isNotBlank(registrantName))
                webContext.RegistrantName = registrantName;
            if (StringUtil.isNotBlank(currentlySelectedFleetDto.DBA))
                webContext.DbaName = currentlySelectedFleetDto.DBA;

            // EOD with AVE skips the vehicle search entirely. When the count is zero, only VehSupp
            // is stored and the user goes straight to the correction page with no VehicleId.
            if (StringUtil.equalsIgnoreCase(irpFunction, "EOD") &&
                StringUtil.equalsIgnoreCase(errorCorrectionSuppliment, "AVE"))
            {
                // NoOfVehicle goes through Convert.ToInt32, so a null value becomes 0 and lets the
                // flow continue. Any positive count blocks the correction with IRPERRCORR00 and
                // leaves actionResult null.
                int NoOfVehicles = Convert.ToInt32(errorCorrectionVehicleSearchVM.NoOfVehicle);
                if (NoOfVehicles > 0)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR00));
                }
                else
                {
                    webContext.VehSupp = errorCorrectionSuppliment;

                    actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE });
                }
            }
            else
            {
                // Same count rule as the AVE branch. A count of 1 or more stops here before any
                // search is run.
                int NoOfVehicles = Convert.ToInt32(errorCorrectionVehicleSearchVM.NoOfVehicle);
                if (NoOfVehicles > 0)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR00));
                }
                else
                {
                    webContext.VehSupp = errorCorrectionVehicleSearchVM.ErrorCorrectionSuppliment;

                    SearchVehilceDto[] searchVehicleDtoList = null;

                    // The search runs under the current IrpFunction and can return null when that
                    // function is neither EOD nor EOU.
                    searchVehicleDtoList = ErrorCorrVehSearch_GetVehicleList
                        (errorCorrectionVehicleSearchVM.VehVIN, errorCorrectionVehicleSearchVM.VehUnitNo,
                         errorCorrectionVehicleSearchVM.VehPlateNo, webContext.SupplementNbr);

                    // Three outcomes follow. An empty array adds GEN1000, exactly one match drives
                    // validation and the redirect, and anything else (several matches, or null)
                    // falls to the final else and shows the vehicle list.
                    if (searchVehicleDtoList != null && searchVehicleDtoList.Length == 0)
                    {
                        // Error for vehicle List. 
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000));
                    }

                    else if (searchVehicleDtoList != null && searchVehicleDtoList.Length == 1)
                    {
                        // The single match overwrites the search fields with the stored VIN, unit
                        // and plate, so validate sees full values. For example, a search by plate
                        // alone still passes the check that rejects a blank VIN together with a
                        // blank unit number.
                        errorCorrectionVehicleSearchVM.VehVIN = searchVehicleDtoList[0].VIN;
                        errorCorrectionVehicleSearchVM.VehUnitNo = searchVehicleDtoList[0].UnitNo;
                        errorCorrectionVehicleSearchVM.VehPlateNo = searchVehicleDtoList[0].PlateNo;
                        // validate returns its own AppErrors rather than writing to errors. The
                        // edit-matrix, installment and future-supplement checks below add to this
                        // same collection, and it is inspected only after all of them.
                        AppErrors appErrors = validate(errorCorrectionVehicleSearchVM, searchVehicleDtoList[0]);

                        // vehicleList[0] is read without a length check, so this path relies on
                        // the old supplement holding at least one vehicle row. That row's
                        // registrant supplies the weight group number passed to editMatrix.
                        VehicleSupplementDto[] vehicleList = _iVehicleQueryService.fetchVehicleSuppDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNbr);
                        RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleList[0].getRegId());

                        AppErrors appErrors2 =
                        _iVehicleSupplementQueryService.editMatrix(sessionContext, searchVehicleDtoList[0].VehId, registrantDto.getWgtGrpNo());
                        appErrors.addAppErrors(appErrors2);
                        // The overdue-installment check runs only when installment plans are
                        // allowed, the function is EOU, and the fleet type is none of the three
                        // trailer fleet types or the logo fleet type.
                        if ( Constants.IsInstallmentPlanAllowed && irpFunction == "EOU")
                        {
                            if (currentlySelectedFleetDto != null && !StringUtil.equalsIgnoreCaseOr(currentlySelectedFleetDto.FltType, new string[]{
                                Constants.CMVFleetTypes.Permanent_Trailer_Fleet,
                                Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                                Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                                Constants.CMVFleetTypes.Logo_Fleet_Type 
                            }))
                            {
                                // Looks up the supplement in which this vehicle was added, keyed
                                // only by account, fleet number and vehicle. When nothing is
                                // found, the installment check is skipped.
                                VehicleSupplementDto vehicleSuppDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(Convert.ToInt32(webContext.AccountNumber),
                                                                      webContext.FleetNumber, searchVehicleDtoList[0].VehId);
                                if (vehicleSuppDto != null)
                                {
                                    bool isPaymentPlanApplicable = true;
                                    RegistrantDto registrant = _iVehicleQueryService.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                                    // Intrastate fleets whose registrant gross weight is below
                                    // MinimumWeightForInstallment are exempt.
                                    // isPaymentPlanApplicable turns false, so no plan entry can
                                    // raise IRPVEH362.
                                    if (StringUtil.equalsIgnoreCase(currentlySelectedFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) &&
                                        registrant.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                    {
                                        isPaymentPlanApplicable = false;
                                    }

                                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                    // Payment plan entries are fetched by the account, expiry,
                                    // fleet and supplement of the adding supplement found above,
                                    // not by the current webContext keys.
                                    var mcsPaymentPlanDtos = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos
                                                    (vehicleSuppDto.AccountNo, vehicleSuppDto.FltExpYr, vehicleSuppDto.FltExpM,
                                                    vehicleSuppDto.FleetNo, vehicleSuppDto.SuppNo);
                                    if (mcsPaymentPlanDtos != null)
                                    {

                                        foreach (var mcsPaymentPlanDto in mcsPaymentPlanDtos)
                                        {
                                            // Each entry not PAID is checked separately, so two
                                            // overdue instalments add the IRPVEH362 message twice.
                                            // The message is formatted with the unit number and
                                            // VIN after stripping newline characters.
                                            if (!StringUtil.equalsIgnoreCase(mcsPaymentPlanDto.PayPlanStatus, Constants.InvoiceStatus.PAID) && (isPaymentPlanApplicable))
                                            {
                                                DateTime currentDateString = DateTime.Now;
                                                // The time is dropped before comparing. A PayDueDate
                                                // of today at midnight compares equal (0) and is not
                                                // overdue; only a due date before today gives a
                                                // positive CompareTo.
                                                currentDateString = currentDateString.Date;
                                                if (currentDateString.CompareTo(mcsPaymentPlanDto.PayDueDate) > 0)
                                                {
                                                    appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH362), searchVehicleDtoList[0].UnitNo.Replace("\n", String.Empty), searchVehicleDtoList[0].VIN.Replace("\n", String.Empty))));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A null from extractErrors is taken to mean no blocking errors. Otherwise
                        // every collected error is shown on the search page.
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            int vehID = searchVehicleDtoList[0].VehId;

                            // checkFutureSupp is passed an empty string and the base jurisdiction.
                            // Its results join the same collection, so its errors block the
                            // redirect just like the earlier checks.
                            appErrors.addAppErrors(_iErrorCorrectionQueryService.checkFutureSupp(sessionContext, vehID, "", Constants.UtilSettings.BaseJuris));
                            if (Constants.AppUtil.extractErrors(appErrors) == null)
                            {
                                // When only non-error messages remain, they are copied to
                                // webContext.AppErrors so they survive the redirect to the next
                                // page.
                                if (Constants.AppUtil.extractMessages(appErrors) != null)
                                {
                                    webContext.AppErrors.AddAppErrors(appErrors);
                                }

                                webContext.VehSupp = errorCorrectionSuppliment;
                                // A second session context is built after VehSupp is stored,
                                // unlike sessionContext at the top. Its supplement number is
                                // changed below before documents are inserted.
                                SessionContext sessionContext1 = webContext.ToSessionContext();
                                if (irpFunction == "EOU")
                                {
                                    // For AXV under EOU, the correction record for this vehicle
                                    // and corUID supplies the VehID used for documents and the
                                    // redirect, instead of the searched vehicle's id.
                                    if (errorCorrectionSuppliment == "AXV")
                                    {
                                        Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto correctionVehicleSupplementDto =
                                        _iVehicleErrorCorrectionQueryService.getFromCorrOriVehSuppAXV(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNbr, corUID, vehID);

                                        // OldVehId keeps the searched vehicle's id in the session,
                                        // while the redirect carries the correction record's
                                        // VehID.
                                        webContext.OldVehId = searchVehicleDtoList[0].getVehId().ToString();
                                        List<DocumentsVo> documentsVos = ErrorCorrVehSearch_getDocumentVos(errorCorrectionVehicleSearchVM);

                                        VehicleSupplementDto currentSupplementMatchedVehicleSupDto = null;
                                        // If the vehicle exists in the previous maximum
                                        // supplement, documents are filed under that supplement
                                        // number. Otherwise sessionContext1 keeps the number it
                                        // got from ToSessionContext.
                                        currentSupplementMatchedVehicleSupDto = _iVehicleQueryService.vehicleExistsInPreviousMaxSupplement(
                                                                                       webContext.AccountNumber,
                                                                                       webContext.FleetNumber,
                                                                                       webContext.FleetExpCcYy,
                                                                                       webContext.FleetExpMm,
                                                                                       webContext.OldSupplementNbr,
                                                                                       correctionVehicleSupplementDto.VehID);
                                        if (currentSupplementMatchedVehicleSupDto != null)
                                            sessionContext1.setSupplementNbr(currentSupplementMatchedVehicleSupDto.SuppNo);
                                        // documentsVos comes from
                                        // ErrorCorrVehSearch_getDocumentVos, which returns an
                                        // empty list, so this call receives no documents.
                                        _iVehicleCommandService.insertPOEDoc(documentsVos, sessionContext1, correctionVehicleSupplementDto.VehID);
                                        // Both route values pass through getCelticEncrypted.
                                        // PlateStatus carries the trimmed
                                        // DelReasonIndForUndoHField, which is the empty string
                                        // when that field is null or blank.
                                        actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                                        {
                                            displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE,
                                            VehicleId = _serviceUtil.getCelticEncrypted(correctionVehicleSupplementDto.VehID.ToString()),
                                            PlateStatus = _serviceUtil.getCelticEncrypted(StringUtil.trimToEmpty(errorCorrectionVehicleSearchVM.DelReasonIndForUndoHField))
                                        });
                                    }
                                    else
                                    {
                                        List<DocumentsVo> documentsVos = ErrorCorrVehSearch_getDocumentVos(errorCorrectionVehicleSearchVM);

                                        // Every EOU supplement other than AXV files its documents
                                        // under the old supplement number and uses the searched
                                        // vehicle's id.
                                        sessionContext1.setSupplementNbr(webContext.OldSupplementNbr);

                                        _iVehicleCommandService.insertPOEDoc(documentsVos, sessionContext1, searchVehicleDtoList[0].getVehId());

                                        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                                        {
                                            IIrpTransLogQueryService iIrpTransLogQueryService = _iIrpTransLogQueryService;
                                            appErrors.addAppErrors(iIrpTransLogQueryService.checkForTA(sessionContext, Convert.ToInt32(searchVehicleDtoList[0].getVehId())));
                                        }
                                        actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                                        {
                                            displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE,
                                            VehicleId = _serviceUtil.getCelticEncrypted(searchVehicleDtoList[0].VehId.ToString()),
                                            PlateStatus = _serviceUtil.getCelticEncrypted(StringUtil.trimToEmpty(errorCorrectionVehicleSearchVM.DelReasonIndForUndoHField))
                                        });
                                    }
                                }
                                else if (irpFunction == "EOD")
                                {
                                    if (errorCorrectionSuppliment == "DEV")
                                    {
                                        // Under EOD a DEV supplement reaching this point is not
                                        // redirected but raises a plain Exception with this
                                        // message.
                                        throw new Exception("Wrong Condition.");

                                    }
                                    else if (errorCorrectionSuppliment == "AXV")
                                    {
                                        // AXV under EOD stores the searched vehicle as OldVehId
                                        // and sends the plate status along. The other EOD
                                        // supplements below redirect with VehicleId only.
                                        webContext.OldVehId = searchVehicleDtoList[0].VehId.ToString();
                                        actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                                        {
                                            displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE,
                                            VehicleId = _serviceUtil.getCelticEncrypted(searchVehicleDtoList[0].VehId.ToString()),
                                            PlateStatus = _serviceUtil.getCelticEncrypted(StringUtil.trimToEmpty(errorCorrectionVehicleSearchVM.DelReasonIndForUndoHField))
                                        });
                                    }

                                    else
                                    {
                                        actionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                                        {
                                            displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE,
                                            VehicleId = _serviceUtil.getCelticEncrypted(searchVehicleDtoList[0].VehId.ToString())
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // Errors from checkFutureSupp move to the controller's errors
                                // collection and actionResult stays null, so the search page is
                                // redisplayed.
                                errors.addAppErrors(appErrors);
                            }
                        }
                        else
                        {
                            // Errors from validate, the edit matrix or the installment check move
                            // to the controller's errors collection. actionResult stays null, so
                            // no redirect happens.
                            errors.addAppErrors(appErrors);
                        }
                    }
                    else
                    {
                        // With several matches or a null result, no redirect is made; the flag
                        // tells the search page to show the vehicle grid so the user can narrow
                        // the choice.
                        errorCorrectionVehicleSearchVM.IsDisplayVehicleList = true;
                    }
                }
            }

            return actionResult;
        }

        /// <summary>
        /// Chooses the query by IrpFunction. EOD searches active vehicles with the session context,
        /// EOU searches vehicle supplements with the correction id, and any other function returns
        /// null. VIN and plate are trimmed to empty, while the unit number is passed as given.
        /// </summary>
        private SearchVehilceDto[] ErrorCorrVehSearch_GetVehicleList(string vinId, string unitNo, string plateNo, short currSupNbr)
        {
            SearchVehilceDto[] searchVehicleDtoList = null;

            string irpFunction = webContext.IrpFunction;
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = webContext.FleetNumber;
            short fleetExpCcYy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            short suppNbr = webContext.OldSupplementNbr;
            int corUID = webContext.CorUid;
            string newVinId = StringUtil.trimToEmpty(vinId);
            string newUnitNo = unitNo;
            string newPlateNo = StringUtil.trimToEmpty(plateNo);

            short newSuppNo = webContext.SupplementNbr;

            SessionContext sessionContext = webContext.ToSessionContext();

            if (irpFunction == "EOD")
            {
                // Both queries use the old supplement number from webContext as the supplement
                // key.
                searchVehicleDtoList = _iVehicleErrorCorrectionQueryService.errorCorrActiveVeh(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNbr, newVinId, newUnitNo, newPlateNo, sessionContext);
            }
            else if (irpFunction == "EOU")
            {
                searchVehicleDtoList = _iVehicleErrorCorrectionQueryService.searchVehiclesupp(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, suppNbr, newVinId, newUnitNo, newPlateNo, corUID);
            }
            return searchVehicleDtoList;
        }

        /// <summary>
        /// Serves the DataTables grid. It reads the VIN, unit and plate filters from the form, runs
        /// the same search as the bind path, and returns every match as rows in one JSON reply.
        /// iTotalRecords and iTotalDisplayRecords are both set to the computed count.
        /// </summary>
        public ActionResult ErrorCorrVehSearch_GetVehicleList(JQueryDataTableParamModel param)
        {
            string sVin = (string)Request.Form["VIN"];
            string sUnitNo = (string)Request.Form["UnitNo"];
            string sPlateNo = (string)Request.Form["VehPlateNo"];
            int iDisplayStart = 0;
            int iDisplayLength = Constants.UtilSettings.BlockSize;
            int iSortCol = Convert.ToInt32((string)this.Request.Form["iSortCol_0"]);
            StringValues sortDir = this.Request.Form["sSortDir_0"];

            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.ASC;

            string sortExpression = string.Empty;
            // Grid column names for getSortExpressionsForDataTable, in display order after the
            // blank first column.
            string[] columnNameArray = new string[] { "VIN", "UnitNo", "PlateNo" };


            // Without sColumns in the request, the sort falls back to UNIT_NBR, the same default
            // used when the helper gives back a blank expression.
            if (param.sColumns == null)
            {
                sortExpression = "UNIT_NBR";
            }
            else
            {
                _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNameArray, out sortExpression, out sortDirection);

                if (StringUtil.isBlank(sortExpression))
                {
                    sortExpression = "UNIT_NBR"; // default sort column == Unit Number
                }

            }

            SearchVehilceDto[] searchVehicleDtoList = ErrorCorrVehSearch_GetVehicleList(sVin, sUnitNo, sPlateNo, webContext.SupplementNbr);

            int totalRecordCount = -1;

            // totalRecordCount stays -1 for an empty result. Otherwise it takes the number of
            // vehicles found.
            if (searchVehicleDtoList.Count() > 0)
            {
                totalRecordCount = searchVehicleDtoList.Count();
            }


            // Each row holds a blank first cell, the unit, the VIN, the trimmed plate, and an
            // encrypted key joining those three with '#'. For example, unit U1, VIN V1 and a null
            // plate encrypt the string "U1#V1#".
            var result = from t in searchVehicleDtoList
                         select new string[]
                         {
                             #region Modify
                             "",
                                 t.UnitNo.ToString(),
                                 t.VIN.ToString(),
                                 StringUtil.trimToEmpty(t.PlateNo),
                                 _serviceUtil.getCelticEncrypted(t.UnitNo.ToString()+"#"+t.VIN.ToString()+"#"+StringUtil.trimToEmpty(t.PlateNo))
                             #endregion

                         };
            // sEcho is returned unchanged so the grid can pair this reply with the request that
            // asked for it.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = result
            });


        }

        /// <summary>
        /// Returns a new empty list on each call; both insertPOEDoc calls in the bind path use this
        /// list.
        /// </summary>
        private List<DocumentsVo> ErrorCorrVehSearch_getDocumentVos(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
        {
            List<DocumentsVo> documentsVos = new List<DocumentsVo>();
            return documentsVos;
        }

        /// <summary>
        /// Returns a fresh AppErrors and never throws for a failed check. Every check runs, so one
        /// call can report several errors at once.
        /// </summary>
        private AppErrors validate(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM, SearchVehilceDto searchVehicleDto)
        {
            AppErrors appErrors = new AppErrors();

            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService = _iCodeTableQueryService;


            // Blank VIN and blank unit number together give IRPERRCORR01; either one alone is
            // enough to pass.
            if (StringUtil.isBlank(errorCorrectionVehicleSearchVM.VehVIN) && StringUtil.isBlank(errorCorrectionVehicleSearchVM.VehUnitNo))
            {
                AppError appError = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR01));
                appErrors.addAppError(appError);
            }

            // A blank error-correction supplement gives IRPERRCORR02.
            if (StringUtil.isBlank(errorCorrectionVehicleSearchVM.ErrorCorrectionSuppliment))
            {
                AppError appError = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR02));
                appErrors.addAppError(appError);
            }

            // A NoOfVehicle above zero gives IRPERRCORR00, the same message used by the count
            // check in the bind path.
            if (Convert.ToInt32(errorCorrectionVehicleSearchVM.NoOfVehicle) > 0)
            {
                AppError appError = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR00));
                appErrors.addAppError(appError);
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
            {
                // Under EOU the old supplement is read. Only a DEV supplement leads to the refund
                // check below.
                SupplementDto suppDto = _iSupplementQueryService.getSupplement
                                               (webContext.AccountNumber, webContext.FleetNumber,
                                                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.OldSupplementNbr);

                if (suppDto != null && StringUtil.equalsIgnoreCase(suppDto.getSuppTypeInd(), "DEV"))
                {
                    VehicleRefundFeeDto vehicleRefundFeeDto = _iRefundTransQueryService.searchVehicleRefundFeeDto
                                                              (suppDto.getAccountNbr(), suppDto.getFltNbr(),
                                                               suppDto.getFltExpCcYy(), suppDto.getFltExpMm(),
                                                               suppDto.getSuppNbr(), searchVehicleDto.getVehId());

                    // A refund for this vehicle in status APP, PYD or PEN blocks the undo.
                    // IRPERRCORR87 is formatted with that status's RFNDSTS code-table description
                    // in the user's language.
                    if (vehicleRefundFeeDto != null)
                    {
                        Utility.Standard.Dto.Enterprise.McsRefundTransDto mcsRefundTransDto = _iRefundTransQueryService.getRefund(vehicleRefundFeeDto.getRefundTrans());
                        if (mcsRefundTransDto != null && StringUtil.equalsIgnoreCaseOr(mcsRefundTransDto.getRefundStatusInd(), new string[] { "APP", "PYD", "PEN" }))
                        {
                            appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR87),
                                iCodeTableQueryService.getAllCodeTable("RFNDSTS", webContext.UserLanguagePref)[mcsRefundTransDto.getRefundStatusInd()]),false));
                        }
                    }
                }
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
            {
                // EOU also needs a plate status choice in DelReasonIndForUndoHField; a blank value
                // adds IRPVEH033.
                if (StringUtil.isBlank(errorCorrectionVehicleSearchVM.DelReasonIndForUndoHField))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH033)));

                }
            }
            return appErrors;
        }

        /// <summary>
        /// Fills the search page model with document statuses, the selectable error-correction
        /// supplements and the selected fleet. The plate status list is added under EOU only.
        /// </summary>
        private void ErrorCorrVehSearch_InitModel(ErrorCorrectionVehicleSearchVM errorCorrectionVehicleSearchVM)
        {
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService = _iCodeTableQueryService;
            IFleetQueryService iFleetQueryService = _iFleetQueryService;

            SessionContext sessionContext = webContext.ToSessionContext();

            

            errorCorrectionVehicleSearchVM.CdTblDocumentStatus = Constants.AppUtil.getSelectListItemsWithCode(iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref),
                                                                             false, String.Empty).ToSelectListItems();

            // Each code from operationStatus that has a SUPPTYPE description becomes a list item
            // showing code, hyphen and description, with the bare code as value; for example, code
            // AXV with description D shows "AXV-D". Codes without a description are left out.
            var faultySuppCodes = _iVehicleErrorCorrectionQueryService.operationStatus(sessionContext,string.Empty);
            List<SelectListItem> errorCorrectionSupList = new List<SelectListItem>();
            foreach (string s in faultySuppCodes)
            {
                string displaySuppCode = s;
                string valueSuppCode = s;
                string suppCodeMeaning = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",s,webContext.UserLanguagePref);

                if(suppCodeMeaning != null)
                {
                    displaySuppCode = displaySuppCode + "-" + suppCodeMeaning;

                    errorCorrectionSupList.Add(new SelectListItem() { Text = displaySuppCode, Value = valueSuppCode });
                    // The list is assigned inside the loop, so when no code has a description the
                    // model's CdTblErrorCorrSupliment keeps whatever value it already had.
                    errorCorrectionVehicleSearchVM.CdTblErrorCorrSupliment = errorCorrectionSupList;
                }
            }
            // This fleet is the fleetSelected that ErrorCorrVehSearch_bindGrid later reads
            // registrant, DBA and fleet types from.
            errorCorrectionVehicleSearchVM.fleetSelected = iFleetQueryService.fetchFleetDto
                                                            (Convert.ToInt32(webContext.AccountNumber),
                                                             Convert.ToInt16(webContext.FleetNumber),
                                                             Convert.ToInt16(webContext.FleetExpCcYy),
                                                             Convert.ToInt16(webContext.FleetExpMm)
                                                            );
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
            {
                errorCorrectionVehicleSearchVM.CdTblPlateStatus = Constants.AppUtil.getSelectListItemsWithCode(iCodeTableQueryService.getAllCodeTable("PLATSTAT", webContext.UserLanguagePref),
                                                                             true, String.Empty).ToSelectListItems();

            }
        }

        /// <summary>
        /// Runs the selection page. A first load fills the header fields and the vehicle-list flag;
        /// a postback binds the form into a new model and dispatches on the pressed button. The
        /// bind is awaited synchronously with GetAwaiter().GetResult().
        /// </summary>
        private ActionResult HandleErrorCorrectionVehicleSelect(IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;

            var errorCorrectionVehicleSelectionVM = new ErrorCorrectionVehicleSelectionVM();


            if (!IsPostBack)


            {

                ShowFields(errorCorrectionVehicleSelectionVM);
                ShowVehilcles(errorCorrectionVehicleSelectionVM);


            }

            else
            {
            
                TryUpdateModelAsync(errorCorrectionVehicleSelectionVM).GetAwaiter().GetResult();
                if (this.ModelState.IsValid)
                {
                    // ModelState is cleared so the view renders from the model's values rather
                    // than the posted values kept in ModelState.
                    ModelState.Clear();
                    switch (errorCorrectionVehicleSelectionVM.form_button_Name)
                    {
                        case Buttons.Back:
                            actionResult = ErrorCorrVehSelect_Back(errorCorrectionVehicleSelectionVM);
                            break;
                        case Buttons.Continue:
                            actionResult = ErrorCorrVehSelect_GridSelect(errorCorrectionVehicleSelectionVM);
                            break;
                    };
                }
            }

            // An invalid model, an unmatched button, or a handler returning null all end up
            // redisplaying the selection view with the model as bound.
            if (actionResult == null)
            {
                actionResult = View(ControllerConstants.DisplayPage.Error_Correction_Vehicle_Select.ToString(), errorCorrectionVehicleSelectionVM);
            }

            return actionResult;

        }

        /// <summary>
        /// Fills the page header. Fleet number and supplement are padded to three digits (7 becomes
        /// "007") and the expiry month to two (3 becomes "03").
        /// </summary>
        private void ShowFields(ErrorCorrectionVehicleSelectionVM errorCorrectionVehicleSelectionVM)
        {
            errorCorrectionVehicleSelectionVM.AccountNo = webContext.AccountNumber.ToString();
            errorCorrectionVehicleSelectionVM.LegalName = webContext.RegistrantName;

            errorCorrectionVehicleSelectionVM.DbaName = webContext.DbaName != null ? webContext.DbaName.ToUpper() : string.Empty;
            errorCorrectionVehicleSelectionVM.FleetNo = webContext.FleetNumber.ToString("000");
            errorCorrectionVehicleSelectionVM.ExpirationYear = webContext.FleetExpCcYy.ToString();
            errorCorrectionVehicleSelectionVM.ExpirationMonth = webContext.FleetExpMm.ToString("00");
            errorCorrectionVehicleSelectionVM.SupplementNo = webContext.SupplementNbr.ToString("000");


            IRP.FleetDto fleetDto = _iFleetQueryService.getFleet(
            StringUtil.ConvertToInt(errorCorrectionVehicleSelectionVM.AccountNo), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            errorCorrectionVehicleSelectionVM.Tin = fleetDto.FlCvor;
            // Legal and DBA names first come from webContext and are then replaced by the fleet
            // record's values, with a blank value becoming an empty string. The upper-cased
            // session DBA is therefore not what the page shows.
            errorCorrectionVehicleSelectionVM.LegalName = StringUtil.isNotBlank(fleetDto.RegistrantName) ? fleetDto.RegistrantName : string.Empty;
            errorCorrectionVehicleSelectionVM.DbaName = StringUtil.isNotBlank(fleetDto.DBA) ? fleetDto.DBA : string.Empty;

            // get finest description available
            if (StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
            {
                errorCorrectionVehicleSelectionVM.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref);
            }
            else
            {
                errorCorrectionVehicleSelectionVM.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);
            }

            // Under EOD or EOU the header uses a resource label for the operation. Any other
            // function shows the session's SupplementDescHeader upper-cased.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU" }))
            {

                string suppDescription = "";
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                {
                    // Under EOD, an operation level matching the Vehicle module (after
                    // upper-casing and trimming) gets the do-vehicle label, and every other level
                    // gets the do-distance label.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new string[] { Constants.ErrorCorrectionModule.Vehicle }))
                    {
                        suppDescription = Utility.Standard.Resources.AppResources.lblerrCorrDoVeh;
                    }
                    else
                    {
                        suppDescription = Utility.Standard.Resources.AppResources.lblerrCorrDodist;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                {
                    suppDescription = Utility.Standard.Resources.AppResources.lblerrCorrUnDoVeh;
                }
                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
                {
                    suppDescription = "Do-Fleet";
                }
                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
                {
                    suppDescription = "Do-Weight";
                }
                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
                {
                    suppDescription = "Do-Distance";
                }
                errorCorrectionVehicleSelectionVM.SupplementDescription = suppDescription.ToUpper();

            }
            else
            {
                errorCorrectionVehicleSelectionVM.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
            }

            // The effective date comes from billing's supplement lookup on the current
            // SupplementNbr. It is left unset when no supplement is found.
            SupplementDto supp = _iBillingQueryService.searchSupplementsFor
                                    (webContext.AccountNumber, webContext.FleetNumber,
                                     webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            if (supp != null)
            {
                errorCorrectionVehicleSelectionVM.SupplementEffDate = supp.SuppEffDate;
            }
        }


        /// <summary>
        /// Sets IsDisplayVehicleList only when correction vehicle records exist for the old
        /// supplement and the current correction id. The records themselves are not put on the
        /// model.
        /// </summary>
        private void ShowVehilcles(ErrorCorrectionVehicleSelectionVM errorCorrectionVehicleSelectionVM)
        {
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = webContext.FleetNumber;
            short currSupNbr = webContext.SupplementNbr;
            short fleetExpCcYy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            short suppNbr = webContext.OldSupplementNbr;
            int corUID = webContext.CorUid;

            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto[] correctionVehicleSupplementDto =
            _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(accountNumber,
                                                                     fleetNumber,
                                                                     fleetExpCcYy,
                                                                     fleetExpMm,
                                                                     suppNbr,
                                                                     corUID);


            // With an empty result the flag keeps the value it had on the newly created model.
            if (correctionVehicleSupplementDto.Length != 0)
            {
                errorCorrectionVehicleSelectionVM.IsDisplayVehicleList = true;
            }
        }
    }
}
