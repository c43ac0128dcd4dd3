
/*
 * Reprints cab cards for a fleet and drives the reprint shipping page. For cab cards, the posted
 * model is validated twice, once by model binding and once by the query service, and then the
 * vehicles are gathered. The vehicles are either every one that matches the filter or only the
 * grid rows the user selected. Each vehicle is printed with its own TaCabCardPrint instance, the
 * resulting PDFs are merged, an event is logged, and the merged file is downloaded, emailed, faxed
 * or printed. The shared webContext is rewritten along the way with the account, fleet, supplement
 * and session numbers, and the merge step later reads it for the user id. For shipping, the posted
 * form is bound, dispatched by button name, and the page is rendered with its dropdowns and
 * required or disabled fields.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Microsoft.Extensions.Options;


using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;

using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using Unity;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Utility.Standard.Util;


using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        #region Reprint Cabcard

        /// <summary>
        /// Turns the filter into query values, using -1 for each missing number and "" for blank
        /// text. It then prints either every vehicle the filter matches or the selected grid rows,
        /// merges and delivers the files, and moves all collected errors and messages into
        /// ModelState. Each return goes through returnReprintCabcard with the grid shown, so the
        /// same page re-renders with whatever ModelState holds.
        /// </summary>
        [NonAction]
        ActionResult RerintCabcard_Generate(ReprintcabcardVM model)
        {
            
            // Binding errors stop the request before any service call. The error CSS class is
            // handed to the view through ViewBag.
            if (!ModelState.IsValid)
            {
                ViewBag.AccountNumberErrorClass = "text-input-error-refresh";
                model.isDisplayCabCardGrid = true;
                return returnReprintCabcard(model);
            }

            // The service validates the Vo, and the model is then rebuilt from that same Vo, so
            // any change the service makes to the Vo is carried into the view model.
            ReprintcabcardVo reprintcabcardVo = model.toReprintcabcardVo();
            appErrors = _iReprintQueryService.validateReprintCabcardGenerateBtn(reprintcabcardVo);
            model = new ReprintcabcardVM(reprintcabcardVo);
           
            // A non-null result from extractErrors is treated as having errors. They are copied
            // into ModelState so that the IsValid check below rejects the request.
            if ((Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null))
            {   _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            
            if (!ModelState.IsValid)
            {
                ViewBag.AccountNumberErrorClass = "text-input-error-refresh";

                model.isDisplayCabCardGrid = true;
                return returnReprintCabcard(model);
            }


            // reprintErrors gathers problems from the print loops and is shown at the end. -1
            // marks an id or key part that was not supplied.
            AppErrors reprintErrors = new AppErrors();
            int accountno = -1;
            int vehicleId = -1;
            short reprintFleetNo = -1;
            short reprintFltExpYear = -1;
            short reprintFltExpMonth = -1;
            short reprintSuppNo = -1;
            String reprintVin = "", reprintPlateNbr = "", reprintUnitNbr = "";
            List<int> vehicleIds = new List<int>();
            Dictionary<int, CVIEWSingleUSDOTSearch> carrierSearchResParams = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            TaCabCardPrint taCabCardPrint = null;
            if (model.AccountNo.HasValue)
                accountno = Convert.ToInt32(model.AccountNo);
            // A null FleetNbr becomes -1, while FleetNbr 3 stays 3. Convert.ToInt16 throws
            // OverflowException for a value outside the short range.
            reprintFleetNo = (!model.FleetNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            reprintFltExpYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            reprintFltExpMonth = (!model.FltExpMM.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
            reprintSuppNo = (!model.SupNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);

            // Surrounding spaces are trimmed and an all-blank value becomes "", so " 1ABC " turns
            // into "1ABC".
            reprintVin = (model.VIN == null || model.VIN.Trim().Length == 0) ? "" : Convert.ToString(model.VIN.Trim());
            reprintPlateNbr = (model.PlateNbr == null || model.PlateNbr.Trim().Length == 0) ? "" : Convert.ToString(model.PlateNbr.Trim());
            reprintUnitNbr = (model.UnitNbr == null || model.UnitNbr.Length == 0) ? "" : Convert.ToString(model.UnitNbr.Trim());
            String alertErrorMsg = "";

            var appErrorTmp = new AppErrors();

            // Get fleet if not prompt for plate nbr.
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountno, reprintFleetNo, reprintFltExpYear, reprintFltExpMonth);
            // When the fleet is found, its stored expiry month replaces the posted one before
            // webContext and the vehicle queries use it. A missing month (-1) is filled this way.
            if (fleetDto != null)
                reprintFltExpMonth = fleetDto.getFltExpMonth();
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

            List<String> taPdfFiles = new List<string>();
            List<String> TaPdfFiles2 = new List<string>();

            // webContext is loaded with the filter key before two SessionContext snapshots are
            // taken. sessionContext is passed to every print call, and its session and transaction
            // numbers are copied back afterwards. sessionContext2 is only read for the internal
            // flag, user id and language.
            webContext.AccountNumber = accountno;
            webContext.FleetNumber = reprintFleetNo;
            webContext.FleetExpCcYy = reprintFltExpYear;
            webContext.FleetExpMm = reprintFltExpMonth;
            webContext.SupplementNbr = reprintSuppNo;
            webContext.ModuleName = "ReprintCabCard";

            SessionContext sessionContext = webContext.ToSessionContext();
            SessionContext sessionContext2 = webContext.ToSessionContext();

            int totalCount = 0;

            // All-vehicles branch: the printed vehicles come from the filter, and the grid
            // selection is not used.
            if (model.ReprintAllVehicle == true)
            {
                disableCCGenerate = true;
                DataSet dataSet = null;
                var vMoreRecord = false;
                webContext.IsInternal = sessionContext2.IsInternal;

                // The DataSet query uses page 1 and -1 as its size argument. totalCount is then
                // reset so the second, paged query with BLOCK_SIZE starts counting from zero.
                dataSet = _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(
                        1, -1, "UNIT_NBR", SortDirection.Ascending, accountno, -1, -1, "",
                        reprintFleetNo, reprintFltExpYear, reprintFltExpMonth, reprintSuppNo, -1, "", reprintVin,
                        reprintPlateNbr, "", reprintUnitNbr, "", -1, out vMoreRecord, ref totalCount, true);
                int pageIndex = 1;
                totalCount = 0;
                // Internal users pass DateTime.MinValue as the date argument, and other users pass
                // today's date. This second query decides whether anything is printed.
                VehicleSelectionDto[] VehicleSelectionDto = _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(
                        "UNIT_NBR", SortDirection.Ascending, reprintSuppNo, accountno, reprintFleetNo,
                        reprintFltExpYear, reprintFltExpMonth, reprintPlateNbr, reprintVin, reprintUnitNbr, pageIndex,
                        Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalCount, sessionContext2.IsInternal?DateTime.MinValue:DateTime.Now.Date);

                // If the dated query finds nothing, the DataSet is discarded and no vehicle is
                // printed, even when the first query returned rows.
                if (VehicleSelectionDto.Length == 0)
                {
                    dataSet = null;
                }
                webContext.UserId = sessionContext2.getUserId();
                webContext.UserLanguagePref = sessionContext2.getUserLanguagePref();
                // The FRP flag is computed once, from the filter's fleet key, for the whole
                // branch.
                var isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                webContext.IsFRPFleet = isFRPFleet;

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        bool isDisplayStickerError = false;
                        // Every VEH_ID is collected before any printing. A VIN longer than 17
                        // characters ends the request at once, so nothing has been printed when it
                        // fires.
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            vehicleId = Convert.ToInt32(dr["VEH_ID"]);
                            vehicleIds.Add(vehicleId);
                            String vin = dr["VIN_ID"].ToString();
                            if (vin.Length > 17)
                            {

                                reprintErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN06", AppResources.lblVin).getMessage());
                                    
                                _CoreUtil.setModelErrors(reprintErrors, ModelState);
                                model.isDisplayCabCardGrid = true;
                                return returnReprintCabcard(model);
                            }
                            // The `as String` cast gives null for DBNull. trimToEmpty turns that
                            // into "", so such a row never raises the sticker error.
                            String strNewDecal = dr["STKR_ASSIGN_F"] as String;
                            if (!isDisplayStickerError && StringUtil.trimToEmpty(strNewDecal) == "N" && model.IssueNewDecal) { 
                                isDisplayStickerError = true;
                            }
                        }
                        // A single IRPCRED28 error is added no matter how many rows matched.
                        // Printing still goes ahead, and the error is shown together with the
                        // results.
                        if (isDisplayStickerError)
                        {
                            reprintErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED28));
                        }

                    }
                }
                if (vehicleIds != null && vehicleIds.Count > 0)
                {
                    // Each vehicle gets a fresh TaCabCardPrint initialised with a one-id list, so
                    // every call adds that vehicle's files to taPdfFiles. reprintErrors,
                    // alertErrorMsg and carrierSearchResParams are passed by ref, so they
                    // accumulate across all the calls.
                    foreach (int grp in vehicleIds)
                    {
                        taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
                        taCabCardPrint.Init(sessionContext, 0, new List<int>(){grp});
                        taCabCardPrint.IssueNewDecal = model.IssueNewDecal;
                        // OutPutMode is set only for "P". The other delivery types keep whatever
                        // mode the resolved instance starts with.
                        if (model.SelectedElectronicDelieveryType == "P")
                            taCabCardPrint.OutPutMode = TaCabCardPrint.OUTPUT_PRINT;
                        taCabCardPrint.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref reprintErrors, sessionContext, model.SelectedElectronicDelieveryType, model.Printer, null, ref alertErrorMsg, ref carrierSearchResParams, false);

                        // The print call can update the session and transaction numbers on
                        // sessionContext. Copying them into webContext after each vehicle keeps
                        // the page's context in step.
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        taPdfFiles.AddRange(taCabCardPrint.getTaCabcardFiles());
                    }
                }
            }
            else
            {
                // Selected-rows branch: only rows flagged isSelected count. With none selected,
                // fullVehicleList stays empty, nothing is printed, and the page returns with any
                // reprintErrors.
                int reprintCount = 0;
                if (model.reprintcabcardVM != null)
                    reprintCount = (model.reprintcabcardVM.Where(a => a.isSelected == true)).Count();
                bool reprintSelectedRow = false;
                if (reprintCount > 0)
                    reprintSelectedRow = true;
                List<int> vehicleIds2 = new List<int>();
                int vehicleId2 = -1;
                List<VehicleSelectionDto> fullVehicleList = new List<VehicleSelectionDto>();

                Dictionary<String, String> dictBlankVIN = new Dictionary<String, String>();

                if (reprintSelectedRow)
                {
                    fullVehicleList = new List<VehicleSelectionDto>();
                    // The vehicle list for the current webContext key is fetched without paging,
                    // and each vehicle is matched to a posted row by VIN and supplement number.
                    // Find takes the first matching row, and a vehicle is kept only when that row
                    // is selected.
                    VehicleSelectionDto[] vehicleArray =
                        _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(webContext.SupplementNbr, Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, reprintPlateNbr,
                        reprintVin, reprintUnitNbr);

                    bool isDisplayStickerError = false;
                    foreach (VehicleSelectionDto vDto in vehicleArray)
                    {
                        ReprintcabcardVM result = model.reprintcabcardVM.Find(a => (((a.VIN) == vDto.Vin) && (a.SupNbr == vDto.SuppNo)));
                        if (result != null && result.isSelected)
                        {
                            if (!isDisplayStickerError && vDto.StickerAssignF == "N" && model.IssueNewDecal)
                            {
                                isDisplayStickerError = true;
                            }
                            fullVehicleList.Add(vDto);
                        }
                    }

                    // As in the other branch, the sticker error is added once and the selected
                    // vehicles are still printed.
                    if (isDisplayStickerError)
                    {
                        reprintErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED28));
                    }
                }

                // Only vehicles with a positive VehicleId are checked. Entries with an id of 0 or
                // less are also skipped by the print loop below.
                if (fullVehicleList.Any(v => v.VehicleId > 0 && v.Vin.Length > 17))
                {
                    reprintErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN06", AppResources.lblVin).getMessage());
                    _CoreUtil.setModelErrors(reprintErrors, ModelState);
                    model.isDisplayCabCardGrid = true;
                    return returnReprintCabcard(model);
                }

                for (int intVeh = 0; intVeh < fullVehicleList.Count; intVeh++)
                {
                    // Non-positive ids are not printed. For them, only the file check at the
                    // bottom of the loop runs.
                    if (fullVehicleList[intVeh].VehicleId > 0)
                    {
                        String vin = fullVehicleList[intVeh].Vin;
                        // As in the all-vehicles branch, the same check runs before the print
                        // loop, so no vehicle has been printed when it fires.
                        if (vin.Length > 17)
                        {
                            reprintErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN06", AppResources.lblVin).getMessage());
                            _CoreUtil.setModelErrors(reprintErrors, ModelState);
                            model.isDisplayCabCardGrid = true;
                            return returnReprintCabcard(model);
                        }
                        // Unlike the all-vehicles branch, webContext is re-keyed from each
                        // vehicle's own account, fleet, expiry and supplement, and the FRP flag is
                        // worked out per vehicle.
                        webContext.AccountNumber = fullVehicleList[intVeh].AccountNo;
                        webContext.FleetNumber = fullVehicleList[intVeh].FleetNo;
                        webContext.FleetExpCcYy = fullVehicleList[intVeh].FltExpYear;
                        webContext.FleetExpMm = fullVehicleList[intVeh].FltExpMonth;
                        webContext.SupplementNbr = fullVehicleList[intVeh].SuppNo;
                        var isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        webContext.IsFRPFleet = isFRPFleet;
                        // A supplement of type "SHP" (checked case-insensitively) whose
                        // cross-reference equals the current supplement number swaps in its own
                        // number. For example, current supplement 5 with an SHP record whose
                        // SuppNbrXref is 5 and SuppNbr is 7 gives 7. A supplement of -1 skips the
                        // lookup.
                        if (webContext.SupplementNbr != -1)
                        {
                            SupplementDto suppShippingDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                            if (suppShippingDto != null && StringUtil.equalsIgnoreCase(suppShippingDto.getSuppTypeInd(), "SHP"))
                                if (suppShippingDto.getSuppNbrXref() == webContext.SupplementNbr)
                                {
                                        webContext.SupplementNbr = suppShippingDto.getSuppNbr();
                                }
                        }
                        webContext.UserId = sessionContext2.getUserId();
                        webContext.UserLanguagePref = sessionContext2.getUserLanguagePref();
                        vehicleIds.Add(fullVehicleList[intVeh].VehicleId);
                        // vehicleIds2 holds one id per call and is cleared after printing, so each
                        // TaCabCardPrint is initialised with a single vehicle. vehicleIds keeps
                        // the full list of printed ids.
                        taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
                        vehicleIds2.Add(fullVehicleList[intVeh].VehicleId);
                        taCabCardPrint.Init(sessionContext, 0, vehicleIds2);
                        taCabCardPrint.IssueNewDecal = model.IssueNewDecal;
                        if (model.SelectedElectronicDelieveryType == "P")
                            taCabCardPrint.OutPutMode = TaCabCardPrint.OUTPUT_PRINT;
                        taCabCardPrint.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref reprintErrors, sessionContext, model.SelectedElectronicDelieveryType, model.Printer, null, ref alertErrorMsg, ref carrierSearchResParams, false);

                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        vehicleIds2.Clear();
                    }
                    // Setting taCabCardPrint to null after its files are appended stops a later
                    // skipped entry (id not positive) from appending the same files again.
                    if (taCabCardPrint != null && taCabCardPrint.getTaCabcardFiles() != null && taCabCardPrint.getTaCabcardFiles().Count > 0)
                    {
                        taPdfFiles.AddRange(taCabCardPrint.getTaCabcardFiles());
                        taCabCardPrint = null;
                    }
                }
            }


            // With no PDFs produced, there is no merge, logging or delivery, and only
            // reprintErrors are shown.
            if (taPdfFiles.Count > 0)
            {
                String mergePdfFile = null, taMergePdfFile = null;
                // The merged file's path comes back in taMergePdfFile. Delivery and event logging
                // depend on it.
                MergeFilesForReprintCabcard(accountno, reprintFleetNo, reprintFltExpYear, reprintSuppNo, reprintFltExpMonth, taPdfFiles, out mergePdfFile, out taMergePdfFile);

                // The event is logged only when the merge returned a non-blank path. It records
                // the filter key, not the per-vehicle keys the selected-rows branch may have
                // switched to.
                if (StringUtil.isNotBlank(taMergePdfFile))
                {
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    mcsEventLogDto.AccountNbr = accountno;
                    mcsEventLogDto.FlNbr = Convert.ToInt16(reprintFleetNo);
                    mcsEventLogDto.FlExpCcyy = Convert.ToInt16(reprintFltExpYear);
                    mcsEventLogDto.SupNbr = (int)Convert.ToInt16(reprintSuppNo);
                    mcsEventLogDto.FlExpMm = Convert.ToInt16(reprintFltExpMonth);
                    // Eventdata is "Reprint", then CmndStrSep, then the account number, then a
                    // closing CmndStrSep.
                    mcsEventLogDto.Eventdata = "Reprint" + Constants.CmndStrSep + mcsEventLogDto.AccountNbr + Constants.CmndStrSep;
                    mcsEventLogDto.EventTs = DateTime.Now;
                    mcsEventLogDto.EventType = Constants.EventLog.REPRINT_CAB_CARD;
                    mcsEventLogDto.ApplicationType = "IRP";
                    mcsEventLogDto.WorkStationId = webContext.WorkstationId;
                    _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, sessionContext);
                }
                // "D" turns the merged file into a URL, which the view receives through
                // ViewBag.JavaScript. Any errors from that step join appErrors.
                if (model.SelectedElectronicDelieveryType == "D")
                {
                    String outUrl = null;
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(taMergePdfFile, AppResources.hdrCabCard, "D", Constants.UtilSettings.AppUrl, out outUrl, webContext));
                    ViewBag.JavaScript = outUrl;
                    webContext.FromSessionContextVO(sessionContext);

                    webContext.FromSessionContextVO(sessionContext);
                }
                else if (model.SelectedElectronicDelieveryType == "E")
                {
                    // Added below code for send file as email
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = "Reprint Cab Card";
                    String emailContentFilePath = EmailTemplateTxt.CREDENTIALTEMPLATE;
                    emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                    // The merged PDF is emailed to model.EmailId with the credential template. The
                    // service's result goes to appErrorTmp so it is shown below.
                    appErrorTmp = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<String> { taMergePdfFile }, emailVo, model.EmailId, emailContentFilePath, "Email");
                }
                else if (model.SelectedElectronicDelieveryType == "F")
                {
                    bool isFaxSent = false;
                    String FaxNbr = model.FaxNo;
                    PhoneFaxForm phoneFaxForm = new PhoneFaxForm(FaxNbr);
                    // When the merge produced no path, no fax is attempted and isFaxSent stays
                    // false, so the failure message GEN1262 is shown.
                    if (StringUtil.isNotBlank(taMergePdfFile))
                    {
                        isFaxSent = FaxSender.doFax(FaxNbr, taMergePdfFile);

                    }

                    if (isFaxSent)
                    {
                        appErrorTmp.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, FaxSubject.CabCard, model.FaxNo));
                    }
                    else
                    {
                        appErrorTmp.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, FaxSubject.CabCard));
                    }
                }
                else if (model.SelectedElectronicDelieveryType == "P")
                {
                    // For "P" the cards were already sent while printing each vehicle, so only the
                    // alert text gathered from those calls is added, as a non-error AppError.
                    appErrors.addAppError(new AppError(alertErrorMsg, false));
                }

                // ModelState receives delivery results first, then print errors, then appErrors.
                // appErrors still holds the service validation result plus any download-step
                // additions.
                if ((Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrorTmp) != null || Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrorTmp) != null))
                {
                    _CoreUtil.setModelErrors(appErrorTmp, ModelState);
                }

                if ((Utility.Standard.Util.Constants.AppUtil.extractMessages(reprintErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractErrors(reprintErrors) != null))
                {
                    _CoreUtil.setModelErrors(reprintErrors, ModelState);
                }

                // Both branches pass the whole appErrors, so it reaches ModelState whenever it
                // holds errors or messages.
                if ((Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null))
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }

            }
            else
            {
                // Without merged files, only the print-loop errors, such as the sticker error, are
                // reported.
                if ((Utility.Standard.Util.Constants.AppUtil.extractMessages(reprintErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractErrors(reprintErrors) != null))
                {
                    _CoreUtil.setModelErrors(reprintErrors, ModelState);
                }
            }
            model.isDisplayCabCardGrid = true;
            return returnReprintCabcard(model);
        }
        /// <summary>
        /// This is the only exit used by the cab card flow. Page-load data is set up first, and
        /// fleetDto stays null for every call here, before the fixed view path is rendered.
        /// </summary>
        [NonAction]
        ActionResult returnReprintCabcard(ReprintcabcardVM model, FleetDto fleetDto = null)
        {
            setPageLoadForReprintCabcard(model, fleetDto);
            return View("~/Views/Reprint/ReprintCabcard.cshtml", model);
        }

        /// <summary>
        /// Builds the base name as account.fleet.year.month.supplement.timestamp, with the
        /// timestamp to the second. For example, account 1234, fleet 2, missing month -1 and
        /// supplement 0 give "ReprintCabcard_1234.2.&lt;year&gt;.-1.0.&lt;time&gt;". The caller
        /// passes supplement before month, and this method reorders them into the name. The merged
        /// path is returned and also stored in webContext.CurrentData.
        /// </summary>
        private void MergeFilesForReprintCabcard(int accountno, short fleetno, short fleetexpyear, short suppno, short fleetexpmonth, List<String> taPdfFiles, out String mergePdfFile, out String MergeFile)
        {
            String dtStr = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            mergePdfFile = "ReprintCabcard_" + accountno + "." + fleetno + "." + fleetexpyear + "." + fleetexpmonth + "." + suppno + "." + dtStr;
            mergePdfFile = Constants.AppUtil.getReportFileName(mergePdfFile, CredentialFileSuffix.PDF, webContext.UserId);
            MergeFile = Constants.AppUtil.mergePdfFiles(taPdfFiles, Constants.IrpSettings.MergeFilePath, mergePdfFile);
            webContext.CurrentData = MergeFile;
        }
        #endregion
        
        #region Reprint Shipping
        /// <summary>
        /// Binds the posted form into a new ReprintShippingVM and blocks on the async binding with
        /// Wait. On postback it dispatches by form_button_Name: FormResumeValNo, and any name not
        /// listed, leave actionResult null, and that null is what is returned. Quit returns
        /// straight away and bypasses DoWebProLogicForIrpOO. A first load shows the blank form.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintShipping(IFormCollection incommingFormCollection)
        {
            var model = new ReprintShippingVM();
            ActionResult actionResult = null;
            Task<Boolean> modelUpdated = TryUpdateModelAsync<ReprintShippingVM>(model);
            modelUpdated.Wait();

            if (IsPostBack)
                switch (model.form_button_Name)
                {
                    case Buttons.FormResumeValNo:
                        break;
                    case Buttons.FormProceed:
                        actionResult = RerintShipping_Proceed(model);
                        break;
                    case Buttons.GridEdit:
                        actionResult = ReprintShipping_Select(model);
                        break;
                    case Buttons.FormQuit:
                        return Quit();
                    case Buttons.FormReset:
                        actionResult = ReprintShipping(model);
                        break;
                }
            else
                actionResult = ReprintShipping(model);


            // The model name is read from the chosen result and passed, with webContext, to the
            // shared page logic before returning.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }
        /// <summary>
        /// grid_argument is decrypted and split on CmndStrSep into account, fleet, expiry month,
        /// expiry year and supplement, in that order, with month before year. Fewer than five parts
        /// throws IndexOutOfRangeException. The request then continues as if Proceed had been
        /// pressed.
        /// </summary>
        ActionResult ReprintShipping_Select(ReprintShippingVM model)
        {

            model.grid_argument = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument);
                string[] grid_args = model.grid_argument.Split(Constants.CmndStrSep);


                model.AccountNo = StringUtil.ConvertToInt(grid_args[0]);
                model.FleetNbr = StringUtil.ConvertToShort(grid_args[1]);
                model.FltExpMm = StringUtil.ConvertToShort(grid_args[2]);
                model.FltExpYear = StringUtil.ConvertToShort(grid_args[3]);
                model.SupNbr = StringUtil.ConvertToShort(grid_args[4]);
            

            return RerintShipping_Proceed(model);
        }

        [NonAction]
        public ActionResult ReprintShipping(ReprintShippingVM model)
        {
            // Clearing ModelState and replacing the model drops every posted value, so the view
            // shows empty inputs rather than the values that were bound.
            ModelState.Clear();
            model =new ReprintShippingVM();
            return returnReprintshipping(model);
        }

        [NonAction]
        void setPageLoadForReprintShipping(ReprintShippingVM model)
        {

            // The delivery dropdown, mailing methods and required/disabled fields are prepared on
            // each render of the shipping page.
            bindElecronicDelieveryDdl(Utility.Standard.Util.ControllerConstants.DisplayPage.Reprint_Shipping_IndexOld, null, null, null, model, null, null, null, null);

            bindMailingMethodDdl(model);
            setRequiredFieldsForReprintShipping(model);
        }

        private void bindMailingMethodDdl(ReprintShippingVM model)
        {

            SessionContext context = webContext.ToSessionContext();
            Dictionary<String, String> selectedValueDDL;
            // Mailing methods come from the MAILTYPE code table in the user's language. External
            // users with no choice get "E" preselected, while internal users keep the blank
            // selection.
            selectedValueDDL = _iCodeTableQueryService.getAllCodeTable("MAILTYPE", webContext.UserLanguagePref);

            model.MailingMethod = Constants.AppUtil.getSelectListItemsWithCode(selectedValueDDL, true, "").ToSelectListItems();

            if (!webContext.IsInternal)
            {
                if (model.SelectedMailingMethod == null || model.SelectedMailingMethod.Trim().Length == 0)
                {
                    model.SelectedMailingMethod = "E";
                }
            }
        }

        [NonAction]
        void setRequiredFieldsForReprintShipping(ReprintShippingVM model)
        {
            List<String> requiredFields = new List<string>();
            List<String> disableFields = new List<String>();

            // Account, fleet, expiry year and supplement are marked required by the ids the helper
            // generates for those properties. Expiry month is not in this list.
            requiredFields.Add(WelvidexGenericHtmlHelper.cIdForController(_ReprintShippingVMHelper, m => m.AccountNo).ToString());
            requiredFields.Add(WelvidexGenericHtmlHelper.cIdForController(_ReprintShippingVMHelper, m => m.FleetNbr).ToString());
            requiredFields.Add(WelvidexGenericHtmlHelper.cIdForController(_ReprintShippingVMHelper, m => m.FltExpYear).ToString());
            requiredFields.Add(WelvidexGenericHtmlHelper.cIdForController(_ReprintShippingVMHelper, m => m.SupNbr).ToString());

            model.setRequiredProps(requiredFields);

            // The role settings are comma-separated lists matched case-insensitively.
            // isBlankShipping is disabled unless the role appears in the collection, super or LBP
            // list. For example, a role found in none of them gets the field disabled.
            String[] superRoles = Constants.UtilSettings.SuperRoles.Split(',');
            String[] stateRoles = Constants.UtilSettings.RoleLBP.Split(',');
            String[] collectionRoles = Constants.UtilSettings.CollectionRoles.Split(',');

            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, collectionRoles) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, superRoles) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, stateRoles))
            {
                disableFields.Add(WelvidexGenericHtmlHelper.cIdForController(_ReprintShippingVMHelper, m => m.isBlankShipping).ToString());
                model.setDisableProp(disableFields);
            }
        }

        /// <summary>
        /// Used by reset and first load, this sets up dropdowns and field rules before rendering
        /// the fixed shipping view.
        /// </summary>
        private ActionResult returnReprintshipping(ReprintShippingVM model)
        {
            setPageLoadForReprintShipping(model);
            return View("~/Views/Reprint/ReprintShipping.cshtml", model);
        }

        #endregion
    }
}
