/*
 * Builds reprinted temporary authorization documents for a fleet's vehicles and delivers them by
 * download, e-mail, fax or printer. RerintTA_Generate validates the request, loads the fleet,
 * supplement and vehicle records, checks closed supplements and day limits, and queues vehicle
 * ids. generateTear turns one queued batch into PDF files through a container-resolved
 * TaCabCardPrint, adding them to a shared file list and copying its errors into the controller's
 * appErrors. MergeFilesForTA joins the collected files into one named PDF before delivery. The
 * steps share state through webContext: the account, fleet and supplement numbers written there
 * shape the session context each print step builds, so they must be set before generateTear runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models.ReprintIrp;
using IRPServiceLayer.Standard;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Microsoft.AspNetCore.Html;
using static Utility.Standard.Util.Constants;
using System.Web;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using Microsoft.AspNetCore.Server.IIS.Core;
using Serilog;
using Microsoft.AspNetCore.Http.HttpResults;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        /// <summary>
        /// Not routable; an action elsewhere in the controller passes the posted view model. Every
        /// path ends in returnReprintTA with the grid shown, and errors and messages reach the view
        /// by being copied from appErrors into ModelState.
        /// </summary>
        [NonAction]
        ActionResult RerintTA_Generate(ReprintTAVM model)
        {

            if (ModelState.IsValid)
            {
                // The value object is taken before ModelState is cleared, and the model is rebuilt
                // from it below, so later reads use the converted values rather than the raw
                // posted ones.
                var reprintTAVo = model.toReprintTAVo();
                // Clearing drops posted values and earlier validation entries, so the view renders
                // the rebuilt model and shows only the errors added from here on.
                ModelState.Clear();
                model.isDisplayTAGrid = true;
                // This snapshot is taken before webContext's account and fleet fields are
                // rewritten below; the supplement batching and the download branch later use this
                // earlier snapshot.
                var sessionContext = webContext.ToSessionContext();
                string[] grid_argument_Arry;
                if (Request.Form["grid_argument"].ToString() != null)
                {
                    grid_argument_Arry = Request.Form["grid_argument"].ToString().Split('#');
                }

                // The supplement number passed here comes from webContext as it stood when the
                // request began, because the posted keys are written into webContext only after
                // this check.
                appErrors = _iReprintQueryService.validateReprintTAGenerateBtn(reprintTAVo, webContext.SupplementNbr);

                model = new ReprintTAVM(reprintTAVo);

                // A non-null result means at least one error-level entry exists; copying it into
                // ModelState makes the following IsValid check false, so nothing is generated.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

                if (ModelState.IsValid)
                {
                    // A value of -1 marks a key the form left empty and is passed to the services
                    // unchanged; a supplement number of -1 selects the vehicle lookup that ignores
                    // supplements.
                    int acnbr = -1;
                    int vehId = -1;
                    short flnbr = -1;
                    short flyear = -1;
                    short flmonth = -1;
                    short supnbr = -1;
                    string vin = "";
                    string plate = "";
                    string unit = "";
                    string mesg = "";
                    List<int> vehicleIdsToGenerateTear = new List<int>();


                    acnbr = model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo);
                    flnbr = model.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr); 
                    flyear = model.FltExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
                    flmonth = model.FltExpMonth == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
                    supnbr = model.SupNbr == null ? Convert.ToInt16(-1) : (Int16)model.SupNbr;
                    // Empty strings stand for no filter, so blank or whitespace-only VIN and plate
                    // values do not narrow the vehicle search.
                    vin = (model.VIN == null || model.VIN.Trim().Length == 0) == true ? "" : Convert.ToString(model.VIN.Trim());
                    plate = (model.PlateNbr == null || model.PlateNbr.Trim().Length == 0) == true ? "" : Convert.ToString(model.PlateNbr.Trim());
                    // The unit check tests length before trimming, but a whitespace-only value
                    // still ends up as an empty string after Trim.
                    unit = (model.UnitNbr == null || model.UnitNbr.Length == 0) == true ? "" : Convert.ToString(model.UnitNbr.Trim());

                    // Holds the supplement number of the batch being queued in the
                    // selected-vehicle branch; -1 means no batch has started yet.
                    var currentSupNo = -1;

                    var sessionContext1 = webContext.ToSessionContext();
                    FleetDto fleet;
                    SupplementDto supplement;
                    IRPServiceLayer.Standard.Util.TaCabCardPrint taCabCardPrint = null;

                    // When the fleet record is found, its stored expiry month replaces the posted
                    // month, and that value is used by the supplement lookup and every later call.
                    fleet = _iFleetQueryService.getFleet(acnbr, flnbr, flyear, flmonth);
                    if (fleet != null)
                    {
                        flmonth = fleet.FltExpMonth;
                    }

                    supplement = _iSupplementQueryService.getSupplement(acnbr, flnbr, flyear, flmonth, supnbr);

                    // These keys are written into webContext so every session context built from
                    // it later, including the ones generateTear builds, carries this account,
                    // fleet and supplement.
                    webContext.AccountNumber = acnbr;
                    webContext.FleetNumber = flnbr;
                    webContext.FleetExpCcYy = flyear;
                    webContext.FleetExpMm = flmonth;
                    webContext.SupplementNbr = supnbr;

                    List<string> taPdfFiles = new List<string>();
                    List<VehicleSupplementDto> vehicleSuppl = null;

                    List<int> vehicleIds = new List<int>();

                    // Extending temporary authority on a supplement whose state indicator is "C"
                    // is refused with GEN1409; internal and external users get the same message.
                    if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "EXT"))
                    {
                        if (supplement != null
                            && StringUtil.equalsIgnoreCase(supplement.SuppStateInd, "C"))
                        {
                            if (webContext.IsInternal)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                            }
                            else
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                            }
                        }
                    }
                    // Returning here keeps the vehicle lookups and any document generation from
                    // running when the extend request was refused.
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        model.isDisplayTAGrid = true;
                        return returnReprintTA(model);
                    }

                    // With a supplement number, records whose service type is "VCF" are dropped;
                    // without one, the fleet's vehicle supplement records are fetched without that
                    // filter.
                    if (supnbr != -1)
                    {
                        vehicleSuppl = _iVehicleQueryService.fetchVehicleSuppDetails(acnbr, flnbr, flyear, flmonth, supnbr).ToList<VehicleSupplementDto>();
                        vehicleSuppl = vehicleSuppl.Where(a => a.SrvcTypeInd != "VCF").ToList<VehicleSupplementDto>();
                    }
                    else
                        vehicleSuppl = _iVehicleQueryService.fetchVehicleSuppDetailsWithoutSuppNo(acnbr, flnbr, flyear, flmonth).ToList<VehicleSupplementDto>();

                    // With no vehicle records, no files are produced and no delivery happens; only
                    // the final copy of appErrors into ModelState still runs.
                    if (vehicleSuppl.Count > 0)
                    {

                        int recordCnt = 0;

                        // Set when a vehicle in the all-vehicle path does not qualify for the
                        // chosen TA type; it produces a single GEN1410 message however many
                        // vehicles were skipped.
                        var extendFlag = false;

                        // The all-vehicle path takes every row of the search dataset but acts only
                        // on vehicles that getVehiclesForTaAssignment also returns as eligible.
                        if (model.ReprintAllVehicle == true)
                        {
                            System.Data.DataSet ds = null;

                            int totalcount = 0;

                            bool otdb = false;
                            // Page 1 with a page size of -1, sorted by UNIT_NBR ascending; the
                            // otdb flag set here is passed on to the eligibility lookup.
                            ds = _iVehicleQueryService.fetchvehiclesupplementforreprintTA(1, -1, "UNIT_NBR", SortDirection.Ascending, acnbr, -1, -1, "", flnbr, flyear, flmonth, supnbr, (short)-1, "", vin, plate, "", unit, "", -1, out otdb, ref totalcount, model.ReprintAllVehicle, model.SelectedTAType, webContext.IsInternal);

                            webContext.AccountNumber = acnbr;
                            webContext.FleetNumber = flnbr;
                            webContext.FleetExpCcYy = flyear;
                            webContext.FleetExpMm = flmonth;
                            webContext.SupplementNbr = supnbr;

                            var vehicleSupp = getVehiclesForTaAssignment(1, -1, "UNIT_NBR", SortDirection.Ascending, acnbr, flnbr, flyear, flmonth, supnbr, vin, plate, unit, model.SelectedTAType, otdb, ref recordCnt, webContext.IsInternal, fleet, supplement);

                            // Each dataset row supplies one VEH_ID; rows whose vehicle is not in
                            // the eligible list are skipped.
                            foreach (System.Data.DataRow d in ds.Tables[0].Rows)
                            {
                                vehId = Convert.ToInt32(d["VEH_ID"]);
                                if (!vehicleSupp.Any(a => a.VehId == vehId))

                                    continue;

                                // First throws if no fetched vehicle supplement record has this
                                // id, so every eligible row must also appear in vehicleSuppl.
                                var currentVeh = vehicleSuppl.First(a => a.VehID == vehId);

                                // Because && binds tighter than ||, REP always qualifies, while
                                // EXT and REI qualify only when NewPlateF is not "A"; for example,
                                // EXT with NewPlateF "A" goes to the else branch and sets
                                // extendFlag.
                                if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "REP") || StringUtil.equalsIgnoreCaseOr(model.SelectedTAType,"EXT", "REI") && currentVeh.NewPlateF != "A")
                                {
                                    // The inner loop visits every eligible vehicle for each
                                    // dataset row and looks up each one's supplement, so the
                                    // closed-supplement check can add GEN1409 on every row; only
                                    // the item whose VehId matches the row reaches the day check.
                                    foreach (var item in vehicleSupp)
                                    {
                                        var result = _iSupplementQueryService.getSupplement(item.AccountNo, item.FleetNo, item.FltExpYr, item.FltExpMnth, item.SuppNo);
                                        if (result != null)
                                        {
                                            if (StringUtil.equalsIgnoreCase(result.SuppStateInd, "C"))
                                            {
                                                if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "EXT"))
                                                {
                                                    if (webContext.IsInternal)
                                                    {
                                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                                                    }
                                                    else
                                                    {
                                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                                                    }
                                                }
                                            }
                                        }
                                        if (vehId == item.VehId)
                                        {
                                            // If the vehicle's or its supplement's stored day
                                            // count exceeds the requested NoOfDays, EXT is refused
                                            // with IRPVEH405, while REP and REI are still queued;
                                            // for example, stored 30 and requested 20 gives an
                                            // error for EXT and a queued vehicle for REP.
                                            if ((item.TmpAuthDaysNbr > Convert.ToInt32(model.NoOfDays) || result.TempAuthDaysNbr > Convert.ToInt32(model.NoOfDays)) && item.VehId == vehId)
                                            {
                                                if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "EXT"))
                                                {
                                                    appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH405), item.VinId, item.TmpAuthDaysNbr.ToString()));
                                                }
                                                else
                                                {
                                                    // FillMethod only queues the vehicle id; the
                                                    // documents are produced later, in one batch, by
                                                    // generateTear.
                                                    FillMethod(out taCabCardPrint, acnbr, vehId, flnbr, flyear, flmonth, supnbr, taPdfFiles, ref mesg, vehicleIdsToGenerateTear);
                                                }
                                            }
                                            else
                                            {
                                                FillMethod(out taCabCardPrint, acnbr, vehId, flnbr, flyear, flmonth, supnbr, taPdfFiles, ref mesg, vehicleIdsToGenerateTear);

                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    extendFlag = true;
                                }

                            }
                            // Any error raised during the loop empties the queue, so no document
                            // is produced for any vehicle in this request.
                            if (AppUtil.extractErrors(appErrors) != null)
                            {
                                vehicleIdsToGenerateTear.Clear();
                            }
                        }
                        else
                        {
                            // The selected path acts only on vehicles the user ticked in the
                            // posted grid.
                            var vehids = new List<VehicleSuppSearchDto>();
                            bool otb = false;
                            List<VehicleSuppSearchDto> vehicleSuppSearch = _iVehicleQueryService.fetchvehiclesupplementforreprintTA(1, -1, "UNIT_NBR", SortDirection.Ascending, acnbr, flnbr, flyear, flmonth, supnbr, vin, plate, unit, model.SelectedTAType, out otb, ref recordCnt, webContext.IsInternal);

                            foreach (var item in vehicleSuppSearch)
                            {
                                // Grid rows are matched by VIN and supplement number; a search
                                // result with no matching row, or whose row is not ticked, is left
                                // out.
                                var selectedModel = model.reprintTAVM.Find(a => a.VIN == item.VinId && a.SupNbr == item.SuppNo);
                                if (selectedModel != null && selectedModel.isSelected == true)
                                {
                                    vehids.Add(item);
                                }
                            }

                            // If nothing was ticked, no documents are generated and no error is
                            // added here.
                            if (vehids.Count > 0)
                            {
                                if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "EXT"))
                                {
                                    foreach (var item in vehids)
                                    {
                                        var suppresult = _iSupplementQueryService.getSupplement(item.AccountNo, item.FleetNo, item.FltExpYr, item.FltExpMnth, item.SuppNo);
                                        if (suppresult != null)
                                        {
                                            if (StringUtil.equalsIgnoreCase(suppresult.SuppStateInd, "C"))
                                            {
                                                if (webContext.IsInternal)
                                                {
                                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                                                }
                                                else
                                                {
                                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, new string[] { AppResources.lblExtend }));
                                                }
                                            }
                                        }

                                        // TANoOfDays holds comma-separated day caps: index 0 for
                                        // CMV fleet type "C" and index 1 for other types, with
                                        // neither applied when BaseJuris is "ID"; for example,
                                        // with "30,60", fleet type "C" and 45 requested days,
                                        // IRPVEH459 cites 30.
                                        if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "C")
                                                && Convert.ToInt16(model.NoOfDays) > StringUtil.ConvertToInt(UtilSettings.TANoOfDays.Split(',')[0])
                                                && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                                        {
                                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH459), item.VinId, UtilSettings.TANoOfDays.Split(',')[0].ToString()));
                                        }
                                        else
                                        {
                                            if (item.TmpAuthDaysNbr > Convert.ToInt32(model.NoOfDays))
                                            {
                                                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH405), item.VinId, item.TmpAuthDaysNbr.ToString()));
                                            }
                                        }
                                        // Both cap checks run for each vehicle. When a cap does
                                        // not apply, its else branch repeats the IRPVEH405 check;
                                        // AppErrors keeps one copy of a repeated message.
                                        if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "C")
                                                    && StringUtil.ConvertToInt(model.NoOfDays) > StringUtil.ConvertToInt(UtilSettings.TANoOfDays.Split(',')[1])
                                                    && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                                        {
                                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH459), item.VinId, UtilSettings.TANoOfDays.Split(',')[1].ToString()));
                                        }
                                        else
                                        {
                                            if (item.TmpAuthDaysNbr > Convert.ToInt32(model.NoOfDays))
                                            {
                                                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH405), item.VinId, item.TmpAuthDaysNbr.ToString()));
                                            }
                                        }
                                    }
                                    // Errors from the EXT checks return before any vehicle is
                                    // queued or printed.
                                    if (AppUtil.extractErrors(appErrors) != null)
                                    {
                                        _CoreUtil.setModelErrors(appErrors, ModelState);
                                        model.isDisplayTAGrid = true;
                                        return returnReprintTA(model);
                                    }
                                }

                                // Vehicles are queued in runs that share a supplement number, and
                                // each run is printed when the supplement number changes.
                                if (AppUtil.extractErrors(appErrors) == null)
                                {
                                    for (int i = 0; i < vehids.Count; i++)
                                    {
                                        // Only entries with a positive VehId are queued.
                                        if (vehids[i].VehId > 0)
                                        {
                                            // The expiry month is not copied from the vehicle, so
                                            // webContext keeps the month set earlier in the
                                            // request.
                                            webContext.AccountNumber = vehids[i].AccountNo;
                                            webContext.FleetNumber = vehids[i].FleetNo;
                                            webContext.FleetExpCcYy = vehids[i].FltExpYr;
                                            webContext.SupplementNbr = vehids[i].SuppNo;

                                            if (currentSupNo == -1)
                                                currentSupNo = webContext.SupplementNbr;

                                            // For supplements 1, 1, 2, 1 on vehicles a, b, c, d: a
                                            // and b are queued; at c, [a, b] is printed under
                                            // supplement 1 and the queue becomes [c]; at d, [c] is
                                            // printed under supplement 2 and the queue becomes
                                            // [d]; [d] is printed after this branch.
                                            if (currentSupNo == webContext.SupplementNbr)
                                            {
                                                vehicleIdsToGenerateTear.Add(vehids[i].VehId);
                                            }
                                            else
                                            {
                                                // prevSupNo holds the new vehicle's supplement.
                                                // webContext is set back to the finished batch's
                                                // number for the print, because generateTear builds
                                                // its session context from webContext, and is then
                                                // restored.
                                                var prevSupNo = webContext.SupplementNbr;
                                                webContext.SupplementNbr = Convert.ToInt16(currentSupNo);
                                                taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
                                                taCabCardPrint.Init(sessionContext, 0, vehicleIdsToGenerateTear);
                                                generateTear(taPdfFiles, ref mesg, vehicleIdsToGenerateTear, model);
                                                vehicleIdsToGenerateTear.Clear();
                                                vehicleIdsToGenerateTear.Add(vehids[i].VehId);
                                                webContext.SupplementNbr = prevSupNo;
                                                currentSupNo = prevSupNo;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Added as an application message rather than through ModelState directly,
                        // so it is copied with the rest of appErrors at the end.
                        if (extendFlag)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1410));
                        }

                        // Prints the last open batch: the final run in the selected path, or the
                        // whole queue under the request's supplement number in the all-vehicle
                        // path.
                        if(vehicleIdsToGenerateTear !=null && vehicleIdsToGenerateTear.Count>0)
                        {
                            generateTear(taPdfFiles, ref mesg, vehicleIdsToGenerateTear, model);
                        }

                        // Set only for printer delivery, where it carries the reason text returned
                        // by the last generateTear call.
                        string canCelReason = "";

                        // Without generated files there is no delivery and no event log entry.
                        if (taPdfFiles.Count > 0)
                        {

                            string mergeFile;
                            string mergeFileName = string.Empty;
                            // Download: the merged file is turned into a URL that the view
                            // receives through ViewBag.JavaScript, and webContext is then given
                            // the session context snapshot taken at the start of the request.
                            if (model.SelectedElectronicDelieveryType == "D")
                            {
                                MergeFilesForTA(acnbr, flnbr, flyear, supnbr, flmonth,taPdfFiles, out mergeFile, out mergeFileName);
                                var url = "";
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(mergeFileName, AppResources.lstItmTEAR, "D", UtilSettings.AppUrl, out url, webContext));
                                ViewBag.JavaScript = url;
                                webContext.FromSessionContextVO(sessionContext);

                            }
                            else if (model.SelectedElectronicDelieveryType == "E")
                            {
                                MergeFilesForTA(acnbr, flnbr, flyear, supnbr, flmonth, taPdfFiles, out mergeFile,out mergeFileName);
                                EmailVo emailVo = new EmailVo();
                                // The subject follows the same jurisdiction rule as the merged
                                // file name: "TVR" wording for MO, "Tear" otherwise.
                                emailVo.Subject = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO") ? "Reprint TVR" : "Reprint Tear";
                                var emailTemplate = EmailTemplateTxt.Template;
                                emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                                // The e-mail result is added to appErrors, alongside messages
                                // gathered earlier in this request.
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { mergeFileName }, emailVo, model.EmailId, emailTemplate, "Email", null));

                            }
                            else if (model.SelectedElectronicDelieveryType == "F")
                            {
                                MergeFilesForTA(acnbr, flnbr, flyear, supnbr, flmonth, taPdfFiles, out mergeFile, out mergeFileName);
                                // The fleet is read again, and the fax is sent only if it still
                                // exists and a merged file name was produced; success adds GEN1133
                                // with the fax number, failure adds GEN1262.
                                FleetDto fleetdto = _iFleetQueryService.getFleet(acnbr, flnbr, flyear, flmonth);
                                if (fleetdto != null)
                                {
                                    string faxNo = model.FaxNo;
                                    bool success = false;
                                    PhoneFaxForm phonefaxform = new PhoneFaxForm(faxNo);

                                    if (mergeFileName.Trim().Length > 0)
                                    {
                                        success = FaxSender.doFax(faxNo, mergeFileName);
                                        if (success)
                                        {
                                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1133, new string[] { model.FaxNo }));
                                        }
                                        else
                                        {
                                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[] { FaxSubject.TA }));
                                        }
                                    }
                                }
                            }
                            else if (model.SelectedElectronicDelieveryType == "P")
                            {
                                // Printer delivery merges nothing: generateTear already ran in
                                // print output mode, and only its reason text is kept for display.
                                canCelReason = mesg;
                            }

                            // mergeFileName is set only by the download, e-mail and fax branches,
                            // so printer delivery and any other type write no event log entry.
                            if (StringUtil.isNotBlank(mergeFileName))
                            {
                                McsEventLogDto eventDto = new McsEventLogDto();
                                int accountNumber = acnbr;                                
                                short flNumber = Convert.ToInt16(flnbr);
                                short flExpyear = Convert.ToInt16(flyear);
                                short supplementNo = supnbr;
                                short flExpMonth = Convert.ToInt16(flmonth);

                                eventDto.AccountNbr = accountNumber;
                                eventDto.FlNbr = flNumber;
                                eventDto.FlExpCcyy = flExpyear;
                                eventDto.FlExpMm = flExpMonth;
                                eventDto.SupNbr = supplementNo;
                                // The event data is "Reprint", the command separator, the account
                                // number and a closing separator.
                                eventDto.Eventdata = "Reprint" + CmndStrSep + eventDto.AccountNbr + CmndStrSep;
                                eventDto.EventTs = DateTime.Now;
                                eventDto.EventType = EventLog.REPRINT_TVC;
                                eventDto.ApplicationType = "IRP";
                                eventDto.WorkStationId = webContext.WorkstationId;
                                _iMcsEventLogCommandService.insertMcsEventLogDto(eventDto, sessionContext);
                            }
                        }
                        if (canCelReason != "")
                        {
                            // Added under the empty key, so it shows as a model-level message
                            // rather than against a field.
                            ModelState.AddModelError(string.Empty, canCelReason);
                        }
                    }
                    // Errors are copied when present; otherwise any informational messages, such
                    // as the fax confirmation, are copied so the user still sees them.
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    else
                    {
                        if (AppUtil.extractMessages(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                }
            }

            model.isDisplayTAGrid = true;

            return returnReprintTA(model);
        }

        /// <summary>
        /// Fetches the vehicle and supplement records and prepares a TaCabCardPrint for one
        /// vehicle, but the effect the caller relies on is the id added to the queue; taPdfFiles
        /// and mesg are not changed here.
        /// </summary>
        private void FillMethod(out IRPServiceLayer.Standard.Util.TaCabCardPrint taCabCardPrint,int accountno , int vehId, short fleetno, short fleetexpyear, short fleetexpmonth, short suppno , List<string> taPdfFiles, ref string mesg, List<int> vehicleIdsToGenerateTear)
        {
            VehicleSupplementDto vehicle = _iVehicleQueryService.fetchVehicleSupplementDetails(accountno, fleetno, fleetexpyear, fleetexpmonth, suppno, vehId);
            SupplementDto supplement = _iSupplementQueryService.getSupplement(accountno, fleetno, fleetexpyear, fleetexpmonth, suppno);
            int EditTempAuthDays = vehicle.TmpAuthDaysNbr > 0 ? vehicle.TmpAuthDaysNbr : supplement.TempAuthDaysNbr;

            var sessionContext1 = webContext.ToSessionContext();

            taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            // Initialized for a single vehicle with no id list, unlike generateTear, which passes
            // id 0 and the whole batch.
            taCabCardPrint.Init(sessionContext1, vehId, null);                      
            vehicleIdsToGenerateTear.Add(vehId);
        }
        /// <summary>
        /// Prints one batch of queued vehicles as reprints. It adds the resulting files to the
        /// caller's list, overwrites mesg, and merges any errors into the controller's appErrors.
        /// </summary>
        private void generateTear(List<string> taPdfFiles, ref string mesg, List<int> vehicleIdsToGenerateTear, ReprintTAVM model)
        {

            var sessionContext1 = webContext.ToSessionContext();
            TaCabCardPrint taCabCardPrint1 = _iUnityContainer.Resolve<TaCabCardPrint>();
            // Vehicle id 0 together with the id list puts the print object in batch mode, and
            // RePrintFlag marks the output as a reprint.
            taCabCardPrint1.Init(sessionContext1, 0, vehicleIdsToGenerateTear);
            taCabCardPrint1.RePrintFlag = true;

            // Only printer delivery sets print output mode; other delivery types keep the default
            // output, whose files are merged afterwards.
            if (model.SelectedElectronicDelieveryType == "P")
            {
                taCabCardPrint1.OutPutMode = TaCabCardPrint.OUTPUT_PRINT;
            }
            // This local appErrors shadows the controller field; print4Supplement writes into it,
            // and it is copied into this.appErrors below only when it holds errors.
            var appErrors = new AppErrors();
            var appErrorspint = new AppErrors();
            string exemptOtherReason = "";
            Dictionary<int, CVIEWSingleUSDOTSearch> dicUSDOTCac = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            AppErrors errors1 = new AppErrors();
            var noOfDays = model.NoOfDays;
            // Prints temporary authority for the requested days, TA type, delivery type and
            // printer; the exempt reason text and the USDOT lookup dictionary come back by
            // reference.
            taCabCardPrint1.print4Supplement(TaCabCardPrint.TA, noOfDays, ref appErrors, sessionContext1, model.SelectedElectronicDelieveryType, model.Printer, model.SelectedTAType, ref exemptOtherReason, ref dicUSDOTCac, false);

            // The session and transaction numbers are copied back from the session context used
            // for printing into webContext.
            webContext.SessionNbr = sessionContext1.SessionNbr;
            webContext.TransectionId = sessionContext1.TransectionId;
            // Files are appended, so the list collects the output of every batch printed in the
            // request.
            taPdfFiles.AddRange(taCabCardPrint1.getTaCabcardFiles());
            // Each batch overwrites mesg, so the caller sees only the reason text from the last
            // batch printed.
            mesg = exemptOtherReason;
            if (AppUtil.extractErrors(appErrors) != null)
            {
                this.appErrors.addAppErrors(appErrors);
            }
            if (AppUtil.extractErrors(errors1) != null)
            {
                this.appErrors.addAppErrors(errors1);
            }
        }


        /// <summary>
        /// The parameter order puts the supplement number before the expiry month, and callers pass
        /// them in that order; the first out value is the base report name, the second the merged
        /// file name used for delivery.
        /// </summary>
        void MergeFilesForTA(int accountno, short fleetno, short fleetexpyear, short suppno, short fleetexpmonth, List<string> taPdfFiles, out string mergePdfFile, out string MergeFile)
        {
            // The millisecond timestamp keeps names different when the same fleet is reprinted
            // more than once.
            var timeStamp = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            var TAFileName = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO") ? "TVR" : "TA";
            // The name is "ReprintTVR_" for MO or "ReprintTA_" otherwise, followed by account,
            // fleet, expiry year, expiry month, supplement and timestamp joined by dots; an empty
            // supplement appears as -1.
            mergePdfFile = "Reprint" + TAFileName + "_" + accountno.ToString() + "." + fleetno.ToString() + "." + fleetexpyear.ToString() + "." + fleetexpmonth.ToString() + "." + suppno.ToString() + "." + timeStamp;
            // getReportFileName adds the PDF suffix and the user id; the files are then merged
            // into IrpSettings.MergeFilePath, and the resulting name is kept in
            // webContext.CurrentData.
            mergePdfFile = AppUtil.getReportFileName(mergePdfFile, CredentialFileSuffix.PDF, webContext.UserId);
            MergeFile = AppUtil.mergePdfFiles(taPdfFiles, IrpSettings.MergeFilePath, mergePdfFile, false);
            webContext.CurrentData = MergeFile;
        }
    }
}
