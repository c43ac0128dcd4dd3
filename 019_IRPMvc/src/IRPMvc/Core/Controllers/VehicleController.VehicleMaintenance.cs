/*
 * Backs the vehicle maintenance screens of the vehicle controller. A paged grid search returns
 * JSON rows, and each row carries an encoded link string. A loader fills a details model from
 * fleet, supplement, vehicle and registrant lookups. A save action decodes its argument string,
 * validates it, and may push plate-status and vehicle-status changes through the connector
 * service, each wrapped in a trans log start/finish pair, before writing local registrant,
 * vehicle, event-log and activity records. A button dispatcher handles the vehicle transaction
 * inquiry page.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http.Features;
using static System.Net.Mime.MediaTypeNames;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region VehicleMaintenance
        /// <summary>
        /// Serves a DataTables-style request. Filters come from the posted form fields, not from
        /// param; param only supplies paging, sorting and the echo value. The reply is JSON in the
        /// legacy sEcho/aaData shape.
        /// </summary>
        public ActionResult getVehicleListForMaintenance(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only field becomes the sentinel -1; otherwise the raw text is
            // converted. For example "  " gives -1 and "123" gives 123.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt((string)Request.Form["AccountNo"]);
            short fleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : StringUtil.ConvertToShort((string)Request.Form["FleetNo"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? System.Convert.ToInt16(-1) : StringUtil.ConvertToShort((string)Request.Form["FleetExpYear"]);
            // The blank test trims, but VIN, plate, title and status keep their untrimmed text
            // when non-blank; only UnitNo is passed trimmed.
            string VIN = Request.Form["VIN"].ToString().Trim() == string.Empty ? "" : Request.Form["VIN"].ToString();
            string plateNo = Request.Form["PlateNo"].ToString().Trim() == string.Empty ? "" : Request.Form["PlateNo"].ToString();
            string unitNo = Request.Form["UnitNo"].ToString().Trim() == string.Empty ? "" : Request.Form["UnitNo"].ToString().Trim();
            string title = Request.Form["Title"].ToString().Trim() == string.Empty ? "" : Request.Form["Title"].ToString();
            string vehicleStatus = Request.Form["VehicleStatus"].ToString().Trim() == string.Empty ? "" : Request.Form["VehicleStatus"].ToString();
            // USDOT stays a string here; a blank value becomes "-1" and is converted to an int
            // only at the search call.
            string dot = Request.Form["USDOT"].ToString().Trim() == string.Empty ? "-1" : Request.Form["USDOT"].ToString();
            string CMVFleetType = Request.Form["CMVFleetType"].ToString().Trim() == string.Empty ? "" : Request.Form["CMVFleetType"].ToString();
            string permitNo = Request.Form["PermitNo"].ToString().Trim() == string.Empty ? "-1" : Request.Form["PermitNo"].ToString();
            // Filled by reference from the search with the total match count, which feeds both
            // total-record fields of the reply.
            int vehiclecount = -1;
            SortDirection sortOrder = SortDirection.Asc;
            string sortColumn = string.Empty;
            // Position n names the database sort column for grid column n. The blank first grid
            // column and the account column both sort by ACCOUNT_NBR, and positions 9 and 10 both
            // sort by VEH_STATUS_IND.
            string[] columnNames = {"ACCOUNT_NBR","ACCOUNT_NBR","FL_NBR","CMV_FL_TYPE","FL_EXP_CCYY","VIN_ID","PLATE_NBR","UNIT_NBR","USDOT_NBR"
                            ,"VEH_STATUS_IND","VEH_STATUS_IND","TITLE_NBR","LCS_VEHICLE_STATUS"};
            // Sets sortColumn and sortOrder from the request and param, using columnNames to map
            // the clicked column.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortColumn, out sortOrder);
            // Falls back to account-number order when no usable sort column came back.
            if (StringUtil.isBlank(sortColumn)) { sortColumn = "ACCOUNT_NBR"; }
            DataSet dataSet = null;
            // Page number is iDisplayStart / iDisplayLength + 1, so a start of 50 and a length of
            // 25 ask for page 3. Rows per block come from the BLOCK_SIZE setting, not from
            // iDisplayLength.
            dataSet = _iVehicleQueryService.commonSearchVehicle(accountNo, StringUtil.ConvertToInt(dot), fleetNo, fleetExpYear
                                                               , VIN, plateNo, title, unitNo, vehicleStatus, "", "", param.iDisplayStart / param.iDisplayLength + 1
                                                               , sortColumn, sortOrder, StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE), ref vehiclecount, CMVFleetType, false);
            // Each row becomes an object array in grid column order. The fleet number is padded to
            // three digits (7 gives "007"), the expiry shows as two-digit month, "/", then year,
            // and spaces in the unit number become &nbsp; so the HTML grid keeps them. Null status
            // codes reach getVehilceType as empty strings. The last cell is a link string built by
            // getZenleVikForUrl from the VehicleMaintenanceFromVIR page value and the row's key
            // fields, joined by CmndStrSep.
            var data = dataSet.Tables[0].AsEnumerable().Select(t => new object[]
                {
                    "",
                    t.Field<object>("ACCOUNT_NBR").ToString(),
                    Convert.ToInt32(t.Field<object>("FL_NBR")).ToString("000"),
                    t.Field<object>("FL_CARRIER_TYPE_IND"),
                    Convert.ToInt32(t.Field<object>("FL_EXP_MM")).ToString("00") + "/" + t.Field<object>("FL_EXP_CCYY").ToString(),
                    t.Field<object>("VIN_ID"),
                    t.Field<object>("PLATE_NBR"),
                    t.Field<object>("UNIT_NBR").ToString().Replace(" ","&nbsp;"),
                    t.Field<object>("USDOT_NBR").ToString(),
                    t.Field<object>("MCSIP_LEVEL").ToString(),
                    getVehilceType((t.Field<string>("VEH_STATUS_IND") ?? string.Empty).ToString(),(t.Field<string>("REG_STATUS_CD") ?? string.Empty).ToString()),
                    t.Field<object>("TITLE_NBR").ToString(),
                    t.Field<object>("LCS_VEHICLE_STATUS").ToString(),
                    _serviceUtil.getZenleVikForUrl(((int)Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenanceFromVIR).ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("FL_NBR").ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("Fl_EXP_CCYY")?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("SUP_NBR").ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("UNIT_NBR").ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("FL_EXP_MM").ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + t.Field<object>("VEH_ID").ToString())
                });
            // Stays empty unless exactly one row matched. In that case it holds a link to
            // VehicleRenewalInquiry for that row, built from the same key fields in the same order
            // as the per-row links.
            string ulrString = string.Empty;
            if (dataSet.Tables[0].Rows.Count == 1)
            {
                ulrString = _serviceUtil.getZenleVikForUrl(((int)Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleRenewalInquiry).ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["FL_NBR"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["SUP_NBR"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["UNIT_NBR"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString()
                                                             + Utility.Standard.Util.Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["VEH_ID"]?.ToString()
                                                            ).ToString();
            }
            // Both total counts use vehiclecount, which can exceed the rows in aaData for one
            // page. isReccountExceeded flags counts above CLIENT_SIDE_MAX_RECORDS, and
            // ValueForTree is the single-match link URL-decoded, or empty.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = vehiclecount,
                iTotalDisplayRecords = vehiclecount,
                aaData = data,
                isReccountExceeded = (vehiclecount > Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                ValueForTree = HttpUtility.UrlDecode(ulrString)
            }); ;
        }

        /// <summary>
        /// Each model key is converted with Convert, so a non-numeric value throws a
        /// FormatException. The fleet's CMV type sets IsIntrastate. Vehicle and registrant are
        /// fetched only when a supplement exists for the vehicle, and the model is filled by
        /// filVehicleInqiry only when all three lookups returned data.
        /// </summary>
        public void fillVehicleMaintenanceDetails(VehicleDetailsVM mdlVehicleInquiryDetails)
        {
            VehicleDto vehicleDto = null;
            RegistrantDto registrantDto = new RegistrantDto();
            FleetVehicleDto fleetVehicleDto = null;
            FleetDto fleetDto = new FleetDto();
            // Looks up the fleet by account, fleet number, expiry year and expiry month; the
            // result is read directly on the next line.
            fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(mdlVehicleInquiryDetails.AccountNo),
                                      Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                                      Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear),
                                      Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth));
            // True only when the fleet's CMV fleet type equals the RESTRICTED constant.
            mdlVehicleInquiryDetails.IsIntrastate = fleetDto.CMVFleetType == Utility.Standard.Util.Constants.CMV_FLEET_TYPES.RESTRICTED;
            fleetVehicleDto = _iVehicleQueryService.getFleetVehicleDetail(
                                        Convert.ToInt32(mdlVehicleInquiryDetails.AccountNo),
                                        Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                                        Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear),
                                        Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth),
                                        Convert.ToInt32(mdlVehicleInquiryDetails.VehicleIdTxt));
            // Fetches the supplement with the highest supplement number for this fleet-year-month
            // and vehicle; its vehicle id, sequence number and registrant id drive the next two
            // lookups.
            VehicleSupplementDto vehicleSupplementDto =
                _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(Convert.ToInt32(mdlVehicleInquiryDetails.AccountNo),
                                    Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                                    Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear),
                                    Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth),
                                    Convert.ToInt32(mdlVehicleInquiryDetails.VehicleIdTxt));

            if (vehicleSupplementDto != null)
            {
                vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
            }

            // registrantDto starts as a new instance, so it becomes null only if the registrant
            // fetch itself returned null.
            if (vehicleDto != null && registrantDto != null && vehicleSupplementDto != null)
            {
                filVehicleInqiry(mdlVehicleInquiryDetails);
            }
        }

        /// <summary>
        /// For each document, reads its status code from the document service and turns it into a
        /// hyphenated code-table description in the user's language preference. An empty list makes
        /// no lookups.
        /// </summary>
        private void FillDocumentDetails(List<DocumentsVo> DocumentsVoList, VehicleInquiryDetailsVM mdlVehicleInquiryDetails)
        {
            foreach (DocumentsVo documentVo in DocumentsVoList)
            {
                string DocCategoryDesc, DocStatusDesc;
                string _DocStatusCode = _iDocumentQueryService.getMcsDocumentDto(documentVo.DocNo).DocStatInd;
                DocStatusDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", _DocStatusCode, webContext.UserLanguagePref);
                string _DocumentCatCode = documentVo.DocumentCode;
                DocCategoryDesc = _DocumentCatCode;
            }

        }

        /// <summary>
        /// Splits args on CmndStrSep and decrypts the first segment with getCelticDecrypted. The
        /// decrypted parts come first and the remaining plain segments follow them. The combined
        /// array must hold the marker at [0] and ten entries in all; with fewer, an
        /// IndexOutOfRangeException reaches the catch below and is rethrown.
        /// </summary>
        public ActionResult SaveVehicleMaintenance(string args)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // working over the Arguments from Celtic
                string[] strarr = args.Split(Utility.Standard.Util.Constants.CmndStrSep);
                // One session context is built here and reused for every connector call, trans log
                // entry and activity record below.
                SessionContext SessionCntxt = webContext.ToSessionContext();

                var encyKey = _serviceUtil.getCelticDecrypted(strarr[0]).Split(Utility.Standard.Util.Constants.CmndStrSep);
                // Drops the already-decrypted first segment and keeps the other segments in order.
                strarr = strarr.Where((val, index) => index != 0).ToArray();

                encyKey = encyKey.Concat(strarr.ToList()).ToArray();

                // Work is done only when the first combined entry is the literal
                // "VehicleMaintenance". Otherwise the action returns JSON built from an empty
                // error set, with showPopUp false.
                if (encyKey[0].Equals("VehicleMaintenance"))   // Checking Celtic Hash Key Condition
                {
                    // Positions 1 to 9 are: account, registrant id, original account, VIN, vehicle
                    // id, sequence number, requested vehicle status, requested plate status and
                    // plate. A blank entry leaves the default 0 or "".
                    int AccountNo = 0, OrgAccountNo = 0, regId = 0;
                    string ChangeVehicleStatus = "", Vin = "";
                    string OrgPlateStatus = "";
                    int vehId = 0, SeqNo = 0;
                    string LcsPlate = "";


                    if (encyKey[1] != "" && encyKey[1] != null)
                    {
                        AccountNo = StringUtil.ConvertToInt(encyKey[1]);
                    }
                    if (encyKey[2] != "" && encyKey[2] != null)
                    {
                        regId = StringUtil.ConvertToInt(encyKey[2]);
                    }
                    if (encyKey[3] != "" && encyKey[3] != null)
                    {
                        OrgAccountNo = StringUtil.ConvertToInt(encyKey[3]);
                    }
                    if (encyKey[4] != "" && encyKey[4] != null)
                    {
                        Vin = encyKey[4];
                    }
                    if (encyKey[5] != "" && encyKey[5] != null)
                    {
                        vehId = StringUtil.ConvertToInt(encyKey[5]);
                    }
                    if (encyKey[6] != "" && encyKey[6] != null)
                    {
                        SeqNo = StringUtil.ConvertToInt(encyKey[6]);
                    }

                    if (encyKey[7] != "" && encyKey[7] != null)
                    {
                        ChangeVehicleStatus = encyKey[7];
                    }
                    if (encyKey[8] != "" && encyKey[8] != null)
                    {
                        OrgPlateStatus = encyKey[8];
                    }

                    if (encyKey[9] != "" && encyKey[9] != null)
                    {
                        LcsPlate = encyKey[9];
                    }

                    // The registrant found by regId supplies the account, fleet, expiry and
                    // supplement keys used by every later lookup and log entry. The vehicle row is
                    // found by vehId and SeqNo.
                    Utility.Standard.Dto.IRP.RegistrantDto regDto = _iVehicleQueryService.fetchRegistrantDetails(regId);
                    VehicleSupplementDto vehSupDto = _iVehicleQueryService.fetchVehicleSupplementDetails(regDto.AccountNo, regDto.FleetNo, regDto.FlExpCcYy, regDto.FltExpMm, regDto.SupNo, regDto.VehicleID);

                    VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(vehId, SeqNo);

                    // Validation: when the vehicle already has an LCS status but no new status was
                    // sent, an IRPWGTGRP01 error names "Change Vehicle Status". The plate check
                    // does the same for the registrant's LCS plate status. Either error blocks all
                    // connector work below.
                    if (StringUtil.isBlank(ChangeVehicleStatus) && !StringUtil.isBlank(vehDto.LcsVehicleStatus)) appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP01, new string[] { "Change Vehicle Status" }));
                    if (StringUtil.isBlank(OrgPlateStatus) && !StringUtil.isBlank(regDto.LcsPlateStatus)) appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP01, new string[] { "Change Plate Status" }));

                    // Both values are reset to 0 before any trans log insert, which reads
                    // TransectionId from this context.
                    SessionCntxt.setTransectionId(0);
                    SessionCntxt.setSessionNbr(0);

                    Utility.Standard.Dto.UIC.LCS.LcsVehicleDto Vehstatusobj = new Utility.Standard.Dto.UIC.LCS.LcsVehicleDto();
                    Utility.Standard.Dto.UIC.UICInput uicinput = null;
                    Utility.Standard.Dto.UIC.UICOutput uicOutput = null;
                    // Connector calls and local status writes run only when validation left no
                    // errors.
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        // The plate branch needs both a requested plate status and a plate. A
                        // vehicle status change can proceed without it.
                        if (StringUtil.isNotBlank(OrgPlateStatus) && StringUtil.isNotBlank(LcsPlate))
                        {
                            // Looks up current registration data by plate number. The request
                            // carries the shared appErrors, which the check below reads.
                            Utility.Standard.Dto.UIC.LCS.LcsGetVehicleRegInfoRequest getvehRequest = new Utility.Standard.Dto.UIC.LCS.LcsGetVehicleRegInfoRequest
                            {
                                plate = LcsPlate.Trim(),
                                systemVin = 0,
                                vin = string.Empty,
                                searchCriteria = "PlateNbr",
                                appErrors = appErrors,
                            };

                            uicinput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = getvehRequest, InterfaceName = "VELLENOService", UNAME = SessionCntxt.UserId, OperationName = "GetVehicleRegInfo" };
                            uicOutput = _iUICConnectorQueryService.execute(uicinput, SessionCntxt);
                            Utility.Standard.Dto.UIC.LCS.LcsVehicleDto lcsVehicleRes = new Utility.Standard.Dto.UIC.LCS.LcsVehicleDto();
                            // When the connector gives no output or no response, lcsVehicleRes
                            // stays a fresh default instance rather than null. The update then
                            // proceeds only if that instance has LcsPlateInfo.
                            if (uicOutput != null)
                            {
                                if (uicOutput.ResponseDto != null)
                                {
                                    lcsVehicleRes = (Utility.Standard.Dto.UIC.LCS.LcsVehicleDto)uicOutput.ResponseDto;
                                }
                            }

                            if (lcsVehicleRes != null && Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                            {
                                // Updates only when the current plate status differs from the
                                // requested one and the returned plate matches the requested
                                // plate, ignoring case. Otherwise the plate is left unchanged.
                                if (lcsVehicleRes.LcsPlateInfo != null && !lcsVehicleRes.LcsPlateInfo.Status.Equals(OrgPlateStatus) && StringUtil.equalsIgnoreCase(lcsVehicleRes.LcsPlateInfo.Plate, LcsPlate))
                                {
                                    // The returned plate info is reused as the update payload,
                                    // with the requested plate, the requested status and a fixed
                                    // permit value.
                                    lcsVehicleRes.LcsPlateInfo.Plate = LcsPlate; ;
                                    lcsVehicleRes.LcsPlateInfo.Status = OrgPlateStatus; ;
                                    lcsVehicleRes.LcsPlateInfo.Permit = "00000000";
                                    // Call for starttranslog
                                    long transId = _irpTransLog.insertTransLog(SessionCntxt, SessionCntxt.TransectionId, Utility.Standard.Util.DBTablesNames.PLATESTATUSUPDATE, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, string.Empty);
                                    Utility.Standard.Dto.IRP.PhxRegFailDto phxRegDto = new Utility.Standard.Dto.IRP.PhxRegFailDto();

                                    Utility.Standard.Dto.UIC.LCS.PlateStatusUpdateRequest plateStatusRequest = new Utility.Standard.Dto.UIC.LCS.PlateStatusUpdateRequest
                                    {
                                        appErrors = appErrors,
                                        plateInfo = lcsVehicleRes.LcsPlateInfo,
                                        phxRegFailDto = new Utility.Standard.Dto.IRP.PhxRegFailDto(),
                                    };
                                    uicinput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = plateStatusRequest, InterfaceName = "VELLENOService", UNAME = SessionCntxt.UserId, OperationName = "PlateStatusUpdate" };
                                    uicOutput = _iUICConnectorQueryService.execute(uicinput, SessionCntxt);
                                    Utility.Standard.Dto.UIC.LCS.LcsResponse plateresponse = new Utility.Standard.Dto.UIC.LCS.LcsResponse();
                                    if (uicOutput != null)
                                    {
                                        // Each connector error or message is copied into
                                        // appErrors. Entries whose text contains "[E]" get a
                                        // "plate status is not updated" suffix and are built with
                                        // the first flag true; the rest are built with it false.
                                        if (Utility.Standard.Util.Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                                        {
                                            foreach (var appError in uicOutput.AppErrors.getIrpError())
                                            {
                                                AppError objAppError = new AppError();
                                                if (StringUtil.contains(appError.Message, "[E]"))
                                                {
                                                    string strMsg = " [PLATE STATUS IS NOT UPDATED.]";
                                                    appError.Message += strMsg;
                                                    objAppError = new AppError(appError.getMessage(), true, false);
                                                }
                                                else
                                                {
                                                    objAppError = new AppError(appError.getMessage(), false, false);
                                                }
                                                appErrors.addAppError(objAppError);

                                            }
                                        }
                                        if (uicOutput.ResponseDto != null)
                                        {
                                            plateresponse = (Utility.Standard.Dto.UIC.LCS.LcsResponse)uicOutput.ResponseDto;
                                        }
                                    }

                                    // Endtranslog
                                    Utility.Standard.Dto.Enterprise.TransLogDto transLogDto = _iTransLogQueryService.getTanslogDto(transId, SessionCntxt.getTransectionId());
                                    lcsVehicleRes.LcsPlateInfo.Plate = LcsPlate;
                                    // On success the trans log row receives the provider
                                    // timestamp. The registrant gets today's effective date, the
                                    // new plate status, update time, user and office, and
                                    // IRPVEH489 is added as a non-error message. In both cases
                                    // appErrors is copied to the web context.
                                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                                    {
                                        transLogDto.Row_Image_Text = plateresponse.ServiceProviderTimestamp;
                                        _iTransLogCommandService.updateTransLogDto(transLogDto);

                                        regDto.setRegEffDt(DateTime.Today);
                                        regDto.LcsPlateStatus = OrgPlateStatus;
                                        regDto.setLastUpdTs(DateTime.Now);
                                        regDto.setLastUpdUserId(SessionCntxt.getUserId());
                                        regDto.OfficeId = webContext.OfficeId;
                                        _iVehicleCommandService.updateRegistrant(regDto);

                                        appErrors.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH489), false));
                                        webContext.AppErrors.AddAppErrors(appErrors);
                                    }
                                    else
                                    {
                                        webContext.AppErrors.AddAppErrors(appErrors);
                                    }

                                }
                            }
                        }
                        // The vehicle status part runs whenever validation passed, whatever the
                        // plate branch did. It collects its own results in vehstatuerrors.
                        Vehstatusobj = new Utility.Standard.Dto.UIC.LCS.LcsVehicleDto();
                        AppErrors vehstatuerrors = new AppErrors();
                        // Looks up the vehicle's current registration data in the connector by
                        // VIN.
                        Utility.Standard.Dto.UIC.LCS.LcsGetVehicleRegInfoRequest request = new Utility.Standard.Dto.UIC.LCS.LcsGetVehicleRegInfoRequest
                        {
                            plate = string.Empty,
                            systemVin = 0,
                            vin = Vin,
                            searchCriteria = "vin",
                            appErrors = vehstatuerrors,
                        };

                        uicinput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = request, InterfaceName = "VELLENOService", UNAME = SessionCntxt.UserId, OperationName = "GetVehicleRegInfo" };
                        uicOutput = _iUICConnectorQueryService.execute(uicinput, SessionCntxt);
                        Utility.Standard.Dto.UIC.LCS.LcsVehicleDto response = new Utility.Standard.Dto.UIC.LCS.LcsVehicleDto();
                        if (uicOutput != null)
                        {
                            if (uicOutput.ResponseDto != null)
                            {
                                response = (Utility.Standard.Dto.UIC.LCS.LcsVehicleDto)uicOutput.ResponseDto;
                            }
                        }

                        // The connector update runs only when the current LCS status differs from
                        // the requested one. When they match, no connector call is made, but the
                        // local update and IRPVEH217 message below still happen.
                        if (response != null && !response.Status.Equals(ChangeVehicleStatus))
                        {
                            // Payload identity comes from the local vehicle id and VIN, not from
                            // the looked-up values.
                            response.SystemVin = Convert.ToInt32(vehId);
                            response.Vin = Vin;
                            // SSC number order: the registrant's value first, then the value the
                            // connector returned, then the IrpSettings default when both are
                            // blank.
                            if (StringUtil.isNotBlank(regDto.SSCNbr))
                            {
                                response.SscNbr = regDto.SSCNbr;
                            }
                            else
                            {
                                if (StringUtil.isEmpty(response.SscNbr))
                                    response.SscNbr = Utility.Standard.Util.Constants.IrpSettings.SSCNbr;
                            }
                            // Clears the plate info so the status request carries no plate data,
                            // then sets the requested status and the fixed permit value.
                            response.LcsPlateInfo = null;
                            response.Status = ChangeVehicleStatus;
                            response.PermitNbr = "00000000";
                            if (response.LcsPlateInfo != null)
                                response.LcsPlateInfo.Plate = LcsPlate;

                            // Call for starttranslog
                            long transId = _irpTransLog.insertTransLog(SessionCntxt, SessionCntxt.getTransectionId(), Utility.Standard.Util.DBTablesNames.VEHICLESTATUSUPDATE, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, string.Empty);

                            Utility.Standard.Dto.UIC.LCS.VehicleStatusUpdateRequest vehReq = new Utility.Standard.Dto.UIC.LCS.VehicleStatusUpdateRequest
                            {
                                vehicleInfo = response,
                                appErrors = vehstatuerrors,
                                Context = SessionCntxt
                            };

                            uicinput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = vehReq, InterfaceName = "VELLENOService", UNAME = SessionCntxt.UserId, OperationName = "VehicleStatusUpdate" };
                            uicOutput = _iUICConnectorQueryService.execute(uicinput, SessionCntxt);
                            Utility.Standard.Dto.UIC.LCS.LcsResponse vehstatusresponse = new Utility.Standard.Dto.UIC.LCS.LcsResponse();
                            if (uicOutput != null)
                            {
                                // When the reply carries no messages its response is kept.
                                // Otherwise all of its errors and messages go into vehstatuerrors,
                                // which blocks finishing the trans log and the local vehicle
                                // write.
                                if (Utility.Standard.Util.Constants.AppUtil.extractMessages(uicOutput.AppErrors) == null)
                                {
                                    if (uicOutput.ResponseDto != null)
                                    {
                                        vehstatusresponse = (Utility.Standard.Dto.UIC.LCS.LcsResponse)uicOutput.ResponseDto;
                                    }
                                }
                                else
                                {
                                    vehstatuerrors.addAppErrors(uicOutput.AppErrors);
                                }
                            }
                            // Finishes the trans log row by storing the provider timestamp. If the
                            // reply had no response, the default LcsResponse supplies the
                            // timestamp.
                            if (Utility.Standard.Util.Constants.AppUtil.extractMessages(vehstatuerrors) == null)
                            {
                                // Endtranslog
                                Utility.Standard.Dto.Enterprise.TransLogDto transLogDto = _iTransLogQueryService.getTanslogDto(transId, SessionCntxt.getTransectionId());
                                transLogDto.Row_Image_Text = vehstatusresponse.ServiceProviderTimestamp;
                                _iTransLogCommandService.updateTransLogDto(transLogDto);
                            }
                        }

                        // The local vehicle row is updated only when vehstatuerrors holds no
                        // messages. This test uses extractMessages, while the plate branch uses
                        // extractErrors.
                        if (Utility.Standard.Util.Constants.AppUtil.extractMessages(vehstatuerrors) == null)
                        {

                            vehDto.LcsVehicleStatus = ChangeVehicleStatus;
                            vehDto.LastUpdTs = DateTime.Now;
                            vehDto.OfficeId = SessionCntxt.OfficeId;
                            vehDto.LastUpdUserId = SessionCntxt.UserId;
                            _iVehicleCommandService.updateVehicle(vehDto);

                            // Adding IRPVEH217 makes the next condition true on success too, so
                            // success messages are also merged into appErrors and the web context.
                            vehstatuerrors.addAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH217), false));
                        }
                        if (Utility.Standard.Util.Constants.AppUtil.extractMessages(vehstatuerrors) != null || Utility.Standard.Util.Constants.AppUtil.extractErrors(vehstatuerrors) != null)
                        {
                            // Pass the errors to appErrors and get the final message displayed
                            appErrors.addAppErrors(vehstatuerrors);
                            webContext.AppErrors.AddAppErrors(vehstatuerrors);
                        }
                    }

                    // The supplement is fetched even when validation failed; only its type
                    // indicator is used, in the event log.
                    Utility.Standard.Dto.IRP.SupplementDto supplementDto = _iSupplementQueryService.getSupplement(regDto.AccountNo, regDto.FleetNo, regDto.FlExpCcYy, regDto.FltExpMm, regDto.SupNo);
                    // An event log row is written only when a vehicle status was requested and
                    // appErrors holds no errors after the merges above.
                    if (StringUtil.isNotBlank(ChangeVehicleStatus) && Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        Utility.Standard.Dto.Enterprise.McsEventLogDto mcsEventLogDTO = new Utility.Standard.Dto.Enterprise.McsEventLogDto();
                        mcsEventLogDTO.AccountNbr = Convert.ToInt32(AccountNo);
                        mcsEventLogDTO.EventTs = DateTime.Now;
                        mcsEventLogDTO.EventType = Utility.Standard.Util.Constants.EventLog.REMOVE_PLATE;
                        mcsEventLogDTO.FlNbr = regDto.FleetNo;
                        mcsEventLogDTO.FlExpCcyy = regDto.FlExpCcYy;
                        mcsEventLogDTO.FlExpMm = regDto.FltExpMm;
                        mcsEventLogDTO.SupNbr = Convert.ToInt32(regDto.SupNo);
                        mcsEventLogDTO.SupType = supplementDto.SuppTypeInd;
                        mcsEventLogDTO.VehId = vehDto.VehicleID;
                        mcsEventLogDTO.RegId = regDto.RegID;
                        mcsEventLogDTO.VinI = vehDto.VIN;
                        mcsEventLogDTO.PlateNbr = regDto.PlateNbr;
                        mcsEventLogDTO.WgtGroupNbr = regDto.WeightGroupNo;
                        mcsEventLogDTO.CreateTs = DateTime.Now;
                        mcsEventLogDTO.CreateUserid = SessionCntxt.UserId;
                        mcsEventLogDTO.ApplicationType = SessionCntxt.ApplicationType;
                        mcsEventLogDTO.OfficeId = SessionCntxt.getOfficeId();
                        // The new Uid is the current maximum plus one; a maximum of 41 gives 42.
                        int max = _iMcsEventLogQueryService.getMaxUid();
                        mcsEventLogDTO.Uid = max + 1;
                        _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDTO, webContext.ToSessionContext());
                    }


                    // An activity record tagged VEH_MAINTENANCE is written on every call that
                    // passes the marker check, including calls stopped by validation.
                    _activityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.IRP), SessionCntxt.getUserId(), SessionCntxt.getOfficeId(),
                                                    SessionCntxt.getWorkstationId(), SessionCntxt.IPAddress, "VEH_MAINTENANCE", AccountNo,
                                                      Convert.ToInt32(regDto.FleetNo), Convert.ToInt32(regDto.FlExpCcYy), Convert.ToInt32(regDto.FltExpMm), SessionCntxt);

                }
            }
            catch (Exception exp)
            {
                // Any failure is logged as fatal and rethrown wrapped with a prefixed message, so
                // the caller gets an exception instead of the JSON result.
                logger.fatal("Exception in UserControl_InquiryView.SaveVehicleMaintenance():" + exp.Message, exp);
                throw new Exception("Exception in UserControl_InquiryView.SaveVehicleMaintenance():" + exp.Message, exp);
            }
            // highLightText joins the collected messages for display. showPopUp is true only when
            // appErrors holds errors, so a success message alone shows no popup.
            var resultData = new
            {
                returnPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenanceFromVIR,
                highLightText = Utility.Standard.Util.Constants.AppUtil.extractString((AppErrors)appErrors),
                showPopUp = Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null
            };

            return Json(resultData);
        }
        #endregion







        /// <summary>
        /// Binds the posted form into a new model, with IrpFunction set before binding, so a posted
        /// field of the same name replaces it. On postback the pressed button picks the handler.
        /// LambdaCheckAcct and any unmatched button leave result null. A first load renders the
        /// inquiry page. The model name from the result is passed to DoWebProLogicForIrpOO in every
        /// case.
        /// </summary>
        public ActionResult HandleVehicleTransactionInquiry(IFormCollection incommingFormCollection)
        {
            VehicleTransactionInquiryVM mdl = new VehicleTransactionInquiryVM();

            ActionResult result = null;
            mdl.IrpFunction = "VehicleTransactionInquiry";
            // Binding runs synchronously by blocking on the task; its success flag is not checked.
            TryUpdateModelAsync(mdl).GetAwaiter().GetResult();
            if (IsPostBack)
            {
                switch (mdl.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = VehicleTransactionInquiry_btnProceed(mdl, incommingFormCollection);
                        break;
                    case Buttons.Refresh:
                        result = VehicleTransactionInquiry_btnRefresh();
                        break;
                    case Buttons.Quit:
                        result = VehicleTransactionInquiry_btnQuit();
                        break;
                    case Buttons.LambdaCheckAcct:
                        break;
                }
            }
            else
            {
                result = VehicleTransactionInquiry(mdl);
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }
    }
}
