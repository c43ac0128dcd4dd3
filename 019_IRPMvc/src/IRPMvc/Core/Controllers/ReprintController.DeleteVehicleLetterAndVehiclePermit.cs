/*
 * Drives two reprint screens: delete-vehicle letters and vehicle permits. The generate action
 * validates the request and turns the posted fleet key into numbers, using -1 for absent values.
 * It then builds letter PDFs through a container-resolved GenerateReport, merges them with
 * MergeFilesForReprintDeleteVehicleLetter and delivers the result by display, email, fax or
 * printer before writing an event log row. FillDeleteVehicleGrid serves the paged JSON rows that
 * the letter grid selects from. The permit handlers bind a view model and dispatch on the posted
 * button name. Both letter actions overwrite the fleet fields on the shared webContext, and the
 * generate action sets disableCCGenerate, which setPropertiesForReprintDeleteVehicleLetter reads
 * to decide whether the generate button is disabled.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using System;
using Unity;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Util;
using Fees;
using GenOutbound;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Security.Claims;
using Serilog;
using Microsoft.AspNetCore.Http.Features;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Authentication;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        #region RerintDeleteVehicle_Generate

        /// <summary>
        /// Reprints delete-vehicle letters in one of two ways: for every vehicle of one supplement
        /// when ReprintAllVehicle is set, or one set of letters per selected grid row otherwise.
        /// Whether validation passes or fails, it ends by clearing the grid list and rendering
        /// through returnReprintDeleteVehicle.
        /// </summary>
        public ActionResult RerintDeleteVehicle_Generate(ReprintDeleteVehicleVM model)
        {
            if (this.ModelState.IsValid)
            {
                Utility.Standard.Vo.IRP.ReprintDeleteVehicleVo reprintDeleteVehicleVo = model.toReprintDeleteVehicleVo();

                // Binding errors are dropped here, so the second IsValid check below reflects only
                // the errors returned by validateReprintCabcardGenerateBtn.
                this.ModelState.Clear();

                appErrors = _iReprintQueryService.validateReprintCabcardGenerateBtn(reprintDeleteVehicleVo);

                // The model is rebuilt from the VO that was passed to validation, so the page
                // shows the VO's values rather than the raw posted ones.
                model = new ReprintDeleteVehicleVM(reprintDeleteVehicleVo);
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }


                if (this.ModelState.IsValid)
                {
                    AppErrors appErrors1 = new AppErrors();
                    // -1 marks an absent numeric key and "" an absent text filter; these are the
                    // values the queries below receive when a field is blank.
                    int accountNo = -1;
                    short? fltExpYear = -1;
                    short? fltExpMonth = -1;
                    short? fleetNo = -1;
                    short? suppNo = -1;
                    string vinNo = "";
                    string plateNo = "";
                    string unitNo = "";
                    // Passed where FillDeleteVehicleGrid passes a page number, so the reprint-all
                    // fetch asks for the first block only; its rows are used just to test whether
                    // any vehicle matches.
                    int totalRecords = 1;
                    int count = 0;
                    List<int> selectedLocationList = new List<int>();
                    Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch> MangeSelectedDataStaus = new Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch>();

                    // A null field becomes -1, and a value such as "3" becomes 3. Convert.ToInt16
                    // throws on text that is not numeric or lies outside the short range.
                    accountNo = model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo);
                    fleetNo = model.FleetNbr == null ? System.Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
                    fltExpYear = model.FltExpYear == null ? System.Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
                    fltExpMonth = model.FltExpMonth == null ? System.Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
                    suppNo = model.SupNo == null ? System.Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);
                    vinNo = (model.VIN == null || model.VIN.Trim().Length == 0) ? "" : Convert.ToString(model.VIN.Trim());
                    plateNo = (model.PlateNbr == null || model.PlateNbr.Trim().Length == 0) ? "" : Convert.ToString(model.PlateNbr.Trim());
                    unitNo = (model.UnitNbr == null || model.UnitNbr.Length == 0) ? "" : Convert.ToString(model.UnitNbr.Trim());

                    string response = "";
                    AppErrors appError = new AppErrors();

                    // These are written before ToSessionContext is called, so anything the session
                    // contexts take from webContext reflects this request. They hold the posted
                    // month, not the month that the fleet lookup below may substitute.
                    webContext.AccountNumber = accountNo;
                    webContext.FleetNumber = (short)fleetNo;
                    webContext.FleetExpCcYy = (Int16)fltExpYear;
                    webContext.FleetExpMm = (Int16)fltExpMonth;
                    webContext.SupplementNbr = (short)suppNo;

                    Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
                    Utility.Standard.Util.SessionContext oSessionContext = webContext.ToSessionContext();

                    List<string> mergePDFList = new List<string>();
                    // When a fleet is found, its stored expiry month replaces the posted one. For
                    // example, a posted -1 with a stored month of 6 makes every later query and
                    // the merged file name use 6.
                    Utility.Standard.Dto.IRP.FleetDto fleet = _iFleetQueryService.getFleet(accountNo, (short)fleetNo, (short)fltExpYear, (short)fltExpMonth);
                    if (fleet != null)
                        fltExpMonth = fleet.getFltExpMonth();
                    sessionContext.setUserId(webContext.UserId);
                    sessionContext.setUserLanguagePref(webContext.UserLanguagePref);
                    // Fixed sort for the reprint-all fetch; the grid action instead takes its sort
                    // from the DataTables request.
                    string id = "UNIT_NBR";
                    SortDirection direction = SortDirection.ASCENDING;
                    // The report generator comes from the Unity container. For printer delivery
                    // its delivery type and printer are set before any letter is generated, and
                    // its Message is read back after merging.
                    IRPServiceLayer.Standard.Util.GenerateReport oGenerateReport = (IRPServiceLayer.Standard.Util.GenerateReport)_iUnityContainer.Resolve((typeof(IRPServiceLayer.Standard.Util.GenerateReport)));

                    if (model.SelectedElectronicDelieveryType == "P")
                    {
                        oGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                        oGenerateReport.ElectronicDeliveryDetails = model.Printer;
                    }


                    if (model.ReprintAllVehicle)
                    {
                        // Reprint-all runs only for a supplement number other than 0 and -1.
                        // Otherwise mergePDFList stays empty, and no delivery, event log or
                        // message handling happens.
                        if (suppNo != 0 && suppNo != -1)
                        {
                            Utility.Standard.Dto.IRP.SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNo, (short)fleetNo, (short)fltExpYear, (short)fltExpMonth, (short)suppNo);
                            if (supplementDto != null)
                            {
                                // Internal users pass DateTime.MinValue and all other users pass
                                // DateTime.Now as the date argument.
                                Utility.Standard.Dto.IRP.VehicleSelectionDto[] allSelectedVehicleDto = _iVehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter(id, direction, accountNo, (short)fleetNo, (Int16)fltExpYear, (Int16)fltExpMonth, (short)suppNo, plateNo, vinNo, unitNo, webContext.IsInternal ? System.DateTime.MinValue : System.DateTime.Now, totalRecords, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref count);
                                bool isMergePdf = true;
                                if (allSelectedVehicleDto.Length > 0)
                                {
                                    mergePDFList.Add(oGenerateReport.DeleteVehicleLetters(supplementDto, new Utility.Standard.Util.AppErrors(), sessionContext, ref isMergePdf));
                                }

                            }
                        }

                    }
                    else
                    {
                        List<short?> selectedSuppNo = new List<short?>();
                        if (model.ReprintDeleteVehicleVMList != null)
                        {
                            // Only rows ticked in the grid are used. Each row's VIN and supplement
                            // number select one vehicle-supplement record.
                            List<ReprintDeleteVehicleVM> reprintVehicleList = new List<ReprintDeleteVehicleVM>
                            (model.ReprintDeleteVehicleVMList.Where(a => a.isSelected));
                            List<Utility.Standard.Dto.IRP.VehicleSupplementDto> vehiclesuppdtoList = new List<Utility.Standard.Dto.IRP.VehicleSupplementDto>();
                            foreach (ReprintDeleteVehicleVM reprintVehicleRow in reprintVehicleList)
                            {
                                Utility.Standard.Dto.IRP.VehicleSupplementDto supplementVeh = _iVehicleQueryService.fetchVehicleSuppDetailsByVinInd(accountNo, (short)fleetNo, (short)fltExpYear, (short)fltExpMonth, StringUtil.ConvertToShort(reprintVehicleRow.SupNo), reprintVehicleRow.VIN);
                                vehiclesuppdtoList.Add(supplementVeh);
                            }
                            if (vehiclesuppdtoList.Count > 0)
                            {
                                foreach (Utility.Standard.Dto.IRP.VehicleSupplementDto vehiclesuppDto in vehiclesuppdtoList)
                                {
                                    // The supplement is looked up again from each record's own
                                    // supplement number, so rows from different supplements each
                                    // get their own supplement and fleet.
                                    Utility.Standard.Dto.IRP.SupplementDto supplement = _iSupplementQueryService.getSupplement(accountNo, (short)fleetNo, (short)fltExpYear, (short)fltExpMonth, StringUtil.ConvertToShort(vehiclesuppDto.getSupNo()));
                                    Utility.Standard.Dto.IRP.FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm);

                                    // The address with code "M" is used first, and the "P" address
                                    // is the fallback when none is found.
                                    Utility.Standard.Dto.IRP.AddressDto accountAddress = _iAddressQueryService.getAddress(supplement.AccountNbr, "M", "I", supplement.FltNbr, supplement.FltExpCcYy);
                                    if (accountAddress == null)
                                        accountAddress = _iAddressQueryService.getAddress(supplement.AccountNbr, "P", "I", supplement.FltNbr, supplement.FltExpCcYy);
                                    Utility.Standard.Dto.IRP.RegistrantDto registrant = _iVehicleQueryService.fetchRegistrantDetails(vehiclesuppDto.RegId);
                                    Utility.Standard.Dto.IRP.VehicleDto vehicle = _iVehicleQueryService.fetchVehicleDetails(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, vehiclesuppDto.VehID);
                                    // Every vehicle gets letter 1. It also gets the jurisdiction
                                    // letter when BaseJuris equals "MO" ignoring case; otherwise
                                    // it gets letter 2 unless the fleet's CMVFleetType is
                                    // INTRASTATE. So a non-"MO" intrastate fleet adds one file per
                                    // vehicle, and every other case adds two.
                                    mergePDFList.Add(oGenerateReport.generateDeleteVehicleLetter1(supplement, fleetDto, accountAddress, vehiclesuppDto, registrant, vehicle, sessionContext));
                                    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
                                    {
                                        mergePDFList.Add(oGenerateReport.generateDeleteVehicleLetterJur(supplement, fleetDto, accountAddress, vehiclesuppDto, registrant, vehicle, sessionContext));
                                    }
                                    else
                                    {
                                        if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                                        {
                                            mergePDFList.Add(oGenerateReport.generateDeleteVehicleLetter2(supplement, fleetDto, accountAddress, vehiclesuppDto, registrant, vehicle, sessionContext));
                                        }
                                    }
                                }

                            }
                        }
                    }

                    // Delivery, the event log and message transfer all depend on at least one file
                    // having been produced.
                    if (mergePDFList.Count > 0)
                    {
                        string log, response1;
                        // The first out value receives the generated report file name. The second
                        // receives the value mergePdfFiles returns, and that value is what every
                        // delivery branch and the event log use.
                        MergeFilesForReprintDeleteVehicleLetter(accountNo, (short)fleetNo, (short)fltExpYear, (short)suppNo, (short)fltExpMonth, mergePDFList, out log, out response1);
                        // Display delivery puts the command string from ShowOrPrintReport into
                        // ViewBag.JavaScript and then copies the session context back into
                        // webContext.
                        if (model.SelectedElectronicDelieveryType == "D")
                        {
                            string cmdStr;
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(response1, AppResources.lblDeleteVehicleLetter, "D", Constants.UtilSettings.AppUrl, out cmdStr, webContext));
                            ViewBag.JavaScript = cmdStr;
                            webContext.FromSessionContextVO(sessionContext);
                        }
                        else
                            if (model.SelectedElectronicDelieveryType == "E")
                        {
                            // Email delivery sends the merged file as a single-item list to
                            // model.EmailId, using the fixed template text as the body.
                            Utility.Standard.Vo.Enterprise.EmailVo emailVo = new Utility.Standard.Vo.Enterprise.EmailVo();
                            emailVo.Subject = AppResources.lblReprintDeleteVehicleLetter;
                            String body = Utility.Standard.Util.Constants.EmailTemplateTxt.Template;
                            emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                            appError = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { response1 }, emailVo, model.EmailId, body, "Email", null);
                        }
                        else
                            if (model.SelectedElectronicDelieveryType == "F")
                        {
                            // A fax is attempted only when the merged file value is non-blank. A
                            // blank value leaves isSuccess false, so the GEN1262 failure message
                            // is added.
                            Boolean isSuccess = false;
                            string faxNo = model.FaxNo;
                            Utility.Standard.Util.PhoneFaxForm faxPhoneTemp = new Utility.Standard.Util.PhoneFaxForm(faxNo);
                            if (response1.Trim().Length > 0)
                            {
                                isSuccess = FaxSender.doFax(faxNo, response1);
                            }
                            if (isSuccess)
                            {
                                appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[] { FaxSubject.DeleteVehicleLetter, model.FaxNo }));
                            }
                            else
                            {
                                appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[] { FaxSubject.DeleteVehicleLetter }));
                            }
                        }
                        else
                            if (model.SelectedElectronicDelieveryType == "P")
                        {
                            // With a printer chosen, the generator's Message is added as a
                            // non-error entry. Without one, IRPPAY67 goes into appErrors and is
                            // shown as an error.
                            if (model.Printer != null)
                            {
                                response = oGenerateReport.Message;
                                appError.addAppError(new AppError(response, false));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                            }
                        }
                        // The event row is written whenever a merged file value exists, whatever
                        // the delivery outcome. For account 1234, Eventdata is "Reprint", the
                        // separator, 1234, and the separator again. SupNbr is -1 when no
                        // supplement was given.
                        if (StringUtil.isNotBlank(response1))
                        {
                            Utility.Standard.Dto.Enterprise.McsEventLogDto eventLogDto = new Utility.Standard.Dto.Enterprise.McsEventLogDto();
                            Int32? _accountNbr = Convert.ToInt32(accountNo);
                            Int16? _fleetNbr = Convert.ToInt16(fleetNo);
                            Int16? _fleetExpCcyy = Convert.ToInt16(fltExpYear);
                            Int16? _suppNbr = Convert.ToInt16(suppNo);
                            Int16? _fleetExpMm = Convert.ToInt16(fltExpMonth);

                            eventLogDto.AccountNbr = (int)_accountNbr;
                            eventLogDto.FlNbr = (Int16)_fleetNbr;
                            eventLogDto.FlExpCcyy = (Int16)_fleetExpCcyy;
                            eventLogDto.FlExpMm = (Int16)_fleetExpMm;
                            eventLogDto.SupNbr = (int)_suppNbr;
                            eventLogDto.Eventdata = "Reprint" + Utility.Standard.Util.Constants.CmndStrSep + eventLogDto.AccountNbr + Utility.Standard.Util.Constants.CmndStrSep;
                            eventLogDto.EventTs = System.DateTime.Now;
                            eventLogDto.EventType = Utility.Standard.Util.Constants.EventLog.REPRINT_DELETE_VEHICLE_LETTER;
                            eventLogDto.ApplicationType = "IRP";
                            eventLogDto.WorkStationId = webContext.WorkstationId;
                            _iMcsEventLogCommandService.insertMcsEventLogDto(eventLogDto, webContext.ToSessionContext());
                        }
                        // Delivery outcomes are copied to ModelState first, then appErrors1, and
                        // then appErrors; for appErrors, its messages are copied only when it
                        // holds no errors.
                        if (Constants.AppUtil.extractMessages(appError) != null || Constants.AppUtil.extractErrors(appError) != null)
                        {
                            _CoreUtil.setModelErrors(appError, this.ModelState);
                        }
                        if (Constants.AppUtil.extractMessages(appErrors1) != null || Constants.AppUtil.extractErrors(appErrors1) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors1, this.ModelState);
                        }
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        }
                        else
                        {
                            if (Constants.AppUtil.extractMessages(appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                            }
                        }
                    }

                }

            }
            // Runs on every path, valid or not, so the page always shows the grid, with its rows
            // reloaded rather than echoed from the post.
            model.ReprintDeleteVehicleVMList = null;
            model.isDisplayGrid = true;
            disableCCGenerate = true;
            ActionResult actionResult = returnReprintDeleteVehicle(model);
            return actionResult;
        }

        /// <summary>
        /// Binds the delivery dropdown for the delete-vehicle page, then sets the required fields
        /// and the disabled buttons on the model.
        /// </summary>
        private void setPageLoadForReprintDeleteVehicleLetter(ReprintDeleteVehicleVM model)
        {
            bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_Delete_Vehicle, null, null, null, null, null, model, null, null);
            setPropertiesForReprintDeleteVehicleLetter(model);
        }


        /// <summary>
        /// Marks account, fleet number and expiry year as required. When disableCCGenerate is
        /// false, the generate-letters button name is added to the disabled list; otherwise the
        /// list stays empty.
        /// </summary>
        private void setPropertiesForReprintDeleteVehicleLetter(ReprintDeleteVehicleVM model)
        {
            List<String> requiredProps = new List<String>();

            requiredProps.Add("AccountNo");
            requiredProps.Add("FleetNbr");
            requiredProps.Add("FltExpYear");

            model.setRequiredProps(requiredProps);

            List<string> disablePropsList = new List<string>();

            if (!disableCCGenerate)
            {
                disablePropsList.Add(buttonPrefix + Buttons.REPRINT_DELETE_VEHICLE_LETTERS.ToString());
            }
            model.setDisableProp(disablePropsList);
        }

        #endregion RerintDeleteVehicle_Generate
        /// <summary>
        /// Returns one page of the delete-vehicle grid for a DataTables request. Its inputs are
        /// read straight from form keys, whose names (FleetNo, VinNbr, plateNbr and so on) differ
        /// from the model's property names.
        /// </summary>
        public ActionResult FillDeleteVehicleGrid(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            int count = 0;
            Utility.Core.Models.ReprintIrp.ReprintDeleteVehicleVM model = new Utility.Core.Models.ReprintIrp.ReprintDeleteVehicleVM();
            // An absent or blank key reads as an empty string and becomes -1 or "". Non-numeric
            // text makes the conversion throw.
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : System.Convert.ToInt32(this.Request.Form["AccountNo"]);
            short fleetNumber = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : System.Convert.ToInt16(this.Request.Form["FleetNo"]);
            short fleetExpCcYy = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : System.Convert.ToInt16(this.Request.Form["FleetExpYear"]);
            short suppNo = this.Request.Form["SupNbr"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : System.Convert.ToInt16(this.Request.Form["SupNbr"]);
            short fleetExpMm = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : System.Convert.ToInt16(this.Request.Form["FleetExpMonth"]);
            string vinNo = this.Request.Form["VinNbr"].ToString().Trim() == string.Empty ? "" : System.Convert.ToString(this.Request.Form["VinNbr"]).Trim();
            string plateNo = this.Request.Form["plateNbr"].ToString().Trim() == string.Empty ? "" : System.Convert.ToString(this.Request.Form["plateNbr"]).Trim();
            string unitNo = this.Request.Form["unitNbr"].ToString().Trim() == string.Empty ? "" : System.Convert.ToString(this.Request.Form["unitNbr"]).Trim();
            bool isFRPFleet = false;
            string id = string.Empty;
            SortDirection direction = SortDirection.DESCENDING;
            // Column positions in the table map to these sort columns. The helper sets both the
            // column name and the direction, so the DESCENDING default above is always replaced;
            // only a blank column name falls back to SUP_NBR.
            string[] colsArray = { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, colsArray, out id, out direction);
            if (StringUtil.isBlank(id))
            {
                id = "SUP_NBR";
            }
            // The fleet's stored month replaces the posted one here before webContext is updated,
            // so webContext receives the fleet's month.
            Utility.Standard.Dto.IRP.FleetDto fleet = _iFleetQueryService.getFleet(accountNo, fleetNumber, fleetExpCcYy, fleetExpMm);
            if (fleet != null)
                fleetExpMm = fleet.getFltExpMonth();

            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNumber;
            webContext.FleetExpCcYy = fleetExpCcYy;
            webContext.FleetExpMm = fleetExpMm;
            webContext.SupplementNbr = suppNo;
            sessionContext.setUserId(webContext.UserId);
            sessionContext.setUserLanguagePref(webContext.UserLanguagePref);
            Boolean isFRP = _iFleetSupplementQueryService.isFRPFleet(System.Convert.ToInt32(sessionContext.AccountNumber), sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);
            sessionContext.IsFRPFleet = isFRP;
            // An INTRASTATE fleet (compared ignoring case) sets the local flag, which skips the
            // fetch. The grid then returns no rows and a total of 0.
            if (fleet != null)
            {
                if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    isFRPFleet = true;
                }
            }
            List<Utility.Standard.Dto.IRP.VehicleSelectionDto> allSelectedVehicleDto = new List<Utility.Standard.Dto.IRP.VehicleSelectionDto>();
            if (!isFRPFleet)
            {
                // Integer division turns the row offset into a 1-based page number. For example,
                // with a block size of 50 and iDisplayStart 100, the page is 3.
                int pageNum = param.iDisplayStart / System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE) + 1;
                allSelectedVehicleDto = _iVehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter(id, direction, accountNo, fleetNumber, fleetExpCcYy, fleetExpMm, suppNo, plateNo, vinNo, unitNo, sessionContext.IsInternal ? System.DateTime.MinValue : System.DateTime.Now, pageNum, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref count).ToList();
            }
            model.isDisplayGrid = true;
            Utility.Standard.Dto.IRP.VehicleSelectionDto[] vehicleList = allSelectedVehicleDto.ToArray();
            // Each row is a string array whose first cell is "false", the initial checkbox state.
            // The month is padded to two digits, so month 3 is shown as "03", followed by "/" and
            // the year.
            var result = from t in vehicleList select new[] { "false", t.UnitNo.ToString(), t.Vin.ToString(), t.PlateNo.ToString(), (t.FltExpMonth.ToString("00") + "/" + t.FltExpYear.ToString()).ToString(), t.SuppNo.ToString() };
            // Both totals are the count reported by the service. isAllRecordsSelect becomes true
            // only when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = result,
                isAllRecordsSelect = count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
            });
        }
        /// <summary>
        /// Builds a unique report name from the fleet key plus a timestamp to the millisecond; a
        /// missing supplement appears as "-1". The name is turned into a user-specific PDF file
        /// name, the PDFs are merged under MergeFilePath, and the merged result is stored in
        /// webContext.CurrentData.
        /// </summary>
        private void MergeFilesForReprintDeleteVehicleLetter(int accountno, short fleetno, short fleetexpyear, short suppno, short fleetexpmonth, List<string> taPdfFiles, out string mergePdfFile,out string MergeFile)
        {
            string sDateTime = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            mergePdfFile = "ReprintDeleteVehicleLetter_" + accountno.ToString() + "." + fleetno.ToString() + "." + fleetexpyear.ToString() + "." + fleetexpmonth.ToString() + "." + suppno.ToString() + "." + sDateTime;
            mergePdfFile = Utility.Standard.Util.Constants.AppUtil.getReportFileName(mergePdfFile, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, webContext.UserId);
            MergeFile = Utility.Standard.Util.Constants.AppUtil.mergePdfFiles(taPdfFiles, Utility.Standard.Util.Constants.IrpSettings.MergeFilePath, mergePdfFile, false);
            webContext.CurrentData = MergeFile;
        }

        #region Vehiclepermit(Reprint)
        /// <summary>
        /// Entry point for the permit page; NonAction keeps it from being routed directly. The
        /// model is bound synchronously by waiting on TryUpdateModelAsync. A postback dispatches on
        /// the clicked button. Cancel returns at once and so skips the post-processing below, and
        /// an unmatched button leaves returnView null.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintVehiclePermit(IFormCollection incommingFormCollection)
        {
            var model = new Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM();
            ActionResult returnView = null;
            webContext.ModuleName = "ReprintVehiclePermit";
            base.TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons
                    .REPRINT_VPERMIT_SEARCH:
                        returnView = ReprintVehiclePermit_Search(model); break;
                    // Search and Generate receive the bound model, while Clear goes through
                    // ReprintVehiclePermit, which discards it.
                    case Buttons.REPRINT_VPERMIT_GENERATE:
                        returnView = ReprintVehiclePermit_Generate(model); break;
                    case Buttons.REPRINT_VPERMIT_CANCEL:
                        return Quit();
                    case Buttons
                    .REPRINT_VPERMIT_CLEAR:
                        returnView = ReprintVehiclePermit(model); break;
                }
            }
            else
            {
                returnView = ReprintVehiclePermit(model);
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnView), webContext);
            // Cleared after every handled request except Cancel, so the credential script does not
            // carry over into a later response.
            webContext.ScriptToOpenActiveXForCredential = null;
            return returnView;

        }
        /// <summary>
        /// Entry point for the permit view page. On first load it keeps the bound model instead of
        /// starting a fresh one. Unlike the search page, it leaves ScriptToOpenActiveXForCredential
        /// untouched.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintVehiclePermitView(IFormCollection incommingFormCollection)
        {
            var model = new Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM();
            ActionResult returnView = null;
            webContext.ModuleName = "ReprintVehiclePermitView";
            base.TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons
                    .REPRINT_VPERMIT_PROCEED:
                        returnView = ReprintVehiclePermit_Proceed(model); break;
                    case Buttons.REPRINT_VPERMIT_VSEARCH:
                        returnView = ReprintVehiclePermit_Search(model); break;
                    case Buttons.REPRINT_VPERMIT_VCANCEL:
                        return Quit();
                }
            }
            else
            {
                returnView = ReprintVehiclePermitView(model, incommingFormCollection);
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnView), webContext);

            return returnView;

        }

        /// <summary>
        /// Replaces the incoming model with an empty one. When the current action is CUST_DASHBOARD
        /// (ignoring case), it prefills the account number from webContext.
        /// </summary>
        [NonAction]
        public ActionResult ReprintVehiclePermit(Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM model)
        {
            this.ModelState.Clear();
            model = new Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM();
            setPageLoadForReprintVehiclePermit(model);
            if (StringUtil.equalsIgnoreCase(webContext.CurrentAction,"CUST_DASHBOARD"))
                model.AccountNo = webContext.AccountNumber;
            return View("ReprintVehiclePermit", model);
        }
        /// <summary>
        /// Keeps the bound model's values and only refreshes the dropdowns and property settings
        /// before rendering the view page.
        /// </summary>
        [NonAction]
        public ActionResult ReprintVehiclePermitView(Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM model, IFormCollection incommingFormCollection)
        {
            this.ModelState.Clear();
            setPageLoadForReprintVehiclePermit(model);
            if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, "CUST_DASHBOARD"))
                model.AccountNo = webContext.AccountNumber;
            return View("ReprintVehiclePermitView", model);
        }

        /// <summary>
        /// Uses the nine-argument dropdown overload, with the permit model in its last slot, then
        /// sets the properties and the print-side options.
        /// </summary>
        private void setPageLoadForReprintVehiclePermit(Utility.Core.Models.ReprintIrp.ReprintVehiclePermitVM model)
        {
            bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_VehiclePermit_index, null, null, null, null, null, null, null, model);
            setPropertiesForReprintVehiclePermit(model);
            bindPrintSideDdl(model);
        }

        /// <summary>
        /// Offers print as the only delivery option and selects "P" when nothing is chosen or the
        /// choice is blank.
        /// </summary>
        private void bindElecronicDelieveryDdl(ReprintVehiclePermitVM model)
        {
            model.ElectronicDelieveryType = new List<SelectListItem>();
            model.ElectronicDelieveryType.Add(new SelectListItem() { Text = AppResources.btnPrint, Value = "P" });
            if (model.SelectedElectronicDelieveryType == null || model.SelectedElectronicDelieveryType.Trim().Length == 0) model.SelectedElectronicDelieveryType = "P";
        }

        /// <summary>
        /// Offers both sides, vehicle side or plate side. This "P" is a print-side value, separate
        /// from the delivery "P", and no default selection is set here.
        /// </summary>
        private void bindPrintSideDdl(ReprintVehiclePermitVM reprintVehiclePermitVM)
        {
            reprintVehiclePermitVM.PrintSide = new List<SelectListItem>();
            reprintVehiclePermitVM.PrintSide.Add(new SelectListItem() { Text = AppResources.lblBoth, Value = "B" });
            reprintVehiclePermitVM.PrintSide.Add(new SelectListItem() { Text = AppResources.lblVehSide, Value = "V" });
            reprintVehiclePermitVM.PrintSide.Add(new SelectListItem() { Text = AppResources.lblPlateSide, Value = "P" });
        }






        #endregion
    }
}
