/*
 * Handles the reprint of vehicle permits, keeping the selected account, fleet and supplement in
 * the shared webContext between requests. FillReprintVehiclePermitGrid parses the search form,
 * writes those keys into webContext and returns the matching vehicles as DataTables JSON rows.
 * ReprintVehiclePermit_Proceed later reads those same webContext values and takes the stored old
 * supplement number once. It may queue a WebSocket credential request, always logs a reprint
 * event, and then re-runs the search. The remaining helpers look up LCS registration data, copy it
 * onto the view model, turn supplement DataRows into grid string arrays and merge PDF files into
 * one file whose path is kept in webContext.CurrentData.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.WebSocket;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        /// <summary>
        /// Completes a reprint: it queues the credential request, writes the event log row and then
        /// hands back to the search. NonAction keeps MVC from treating it as an endpoint.
        /// </summary>
        [NonAction]
        private ActionResult ReprintVehiclePermit_Proceed(ReprintVehiclePermitVM model)
        {
            // With no webContext nothing is queued or logged, but the search below still runs.
            if (webContext != null)
            {
                // The value is copied before webContext is reset to -1, so it is consumed once. A
                // second call in the same context would read -1, and both the request and the log
                // row would carry -1.
                int zero = webContext.OldSupplementNbr;
                webContext.OldSupplementNbr = -1;


                // Only delivery type "P" builds the credential request. Every other type just logs
                // the event.
                if (model.SelectedElectronicDelieveryType == "P")
                {
                    string path = UtilSettings.CredentialsActivityPath;
                    string DocType = CredentialDocumentTypes.VEHICLE_PERMIT;
                    var _requestArgJObject = new JObject();
                    _requestArgJObject["AccountNo"] = webContext.Can;
                    _requestArgJObject["FleetNo"] = webContext.FleetNumber;
                    _requestArgJObject["FleetExPYr"] = webContext.FleetExpCcYy;
                    _requestArgJObject["FleetExpMn"] = webContext.FleetExpMm;
                    // This uses the captured local value, not the -1 that webContext now holds.
                    _requestArgJObject["SuppNo"] = zero;
                    _requestArgJObject["VehId"] = webContext.OldVehId;
                    _requestArgJObject["ServiceUrl"] = path;
                    _requestArgJObject["UserId"] = webContext.UserId;
                    _requestArgJObject["OfficeId"] = webContext.OfficeId;
                    _requestArgJObject["VehDocType"] = DocType;
                    _requestArgJObject["UserLanguagePref"] = webContext.UserLanguagePref;

                    var _finalRequestJObject = new JObject();
                    _finalRequestJObject["ApplicationType"] = WebSocketRequestType.Credential;
                    _finalRequestJObject["Operation"] = WebSocketRequestType.IrpCredential;
                    // RequestArgs is stored as a serialized JSON string inside the outer object,
                    // so the receiver must parse the envelope and then parse this field again.
                    _finalRequestJObject["RequestArgs"] = _requestArgJObject.ToString();

                    
                    var webSocketCallForCredential = _finalRequestJObject.ToString();
                    var ScriptToOpenActiveXForCredential = "setTimeout(function(){callWebSocket(" + webSocketCallForCredential + ");},500);";

                    // The JSON payload is stored only when no earlier request is pending, so a
                    // queued request is never overwritten by a later one.
                    if (StringUtil.isBlank(webContext.ScriptToOpenActiveXForCredential))
                        webContext.ScriptToOpenActiveXForCredential = webSocketCallForCredential;
                }

                McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                int plateAccNbr = webContext.Can;
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767.
                // FillReprintVehiclePermitGrid stores these fleet fields from shorts, so they
                // normally fit.
                short plateFleetNbr = Convert.ToInt16(webContext.FleetNumber);
                short plateFleetExpYr = Convert.ToInt16(webContext.FleetExpCcYy);
                short plateFleetSupNbr = Convert.ToInt16(zero);
                short plateFleetExpMn = Convert.ToInt16(webContext.FleetExpMm);

                mcsEventLogDto.AccountNbr = plateAccNbr;
                mcsEventLogDto.FlNbr = plateFleetNbr;
                mcsEventLogDto.FlExpCcyy = plateFleetExpYr;
                mcsEventLogDto.FlExpMm = plateFleetExpMn;
                mcsEventLogDto.SupNbr = plateFleetSupNbr;

                // This builds "Reprint", the separator, the account number and a trailing
                // separator. For account 12345 the result is "Reprint" + sep + "12345" + sep.
                mcsEventLogDto.Eventdata = "Reprint" + Constants.CmndStrSep + mcsEventLogDto.AccountNbr + Constants.CmndStrSep;
                mcsEventLogDto.EventTs = System.DateTime.Now;
                mcsEventLogDto.EventType = Constants.EventLog.REPRINT_VEHICLE_PERMIT;
                mcsEventLogDto.ApplicationType = "IRP";
                mcsEventLogDto.WorkStationId = webContext.WorkstationId;

                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
            }

            // Both paths end here, so the caller always gets the refreshed search result.
            return ReprintVehiclePermit_Search(model);
        }

        /// <summary>
        /// This is the server-side DataTables source for the vehicle grid. It expects the filter
        /// fields as form values alongside the DataTables paging and sort parameters.
        /// </summary>
        public ActionResult FillReprintVehiclePermitGrid(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = 0;
            var model = new ReprintVehiclePermitVM();

            // A blank or whitespace field becomes -1 for numbers or "" for strings. Non-numeric
            // text makes Convert throw FormatException. For example, "  " gives -1 and "7" gives
            // 7.
            int accountNo = !Request.Form["AccountNo"].ToString().Trim().Equals(string.Empty) ? Convert.ToInt32((string)Request.Form["AccountNo"]) : -1;
            short fleetNo = !Request.Form["FleetNo"].ToString().Trim().Equals(string.Empty) ? Convert.ToInt16((string)Request.Form["FleetNo"]) : Convert.ToInt16(-1);
            short fleetExpYear = !Request.Form["FleetExpYear"].ToString().Trim().Equals(string.Empty) ? Convert.ToInt16((string)Request.Form["FleetExpYear"]) : Convert.ToInt16(-1);
            short suppNbr = !Request.Form["SupNbr"].ToString().Trim().Equals(string.Empty) ? Convert.ToInt16((string)Request.Form["SupNbr"]) : Convert.ToInt16(-1);
            short fleetExpMonth = !Request.Form["FleetExpMonth"].ToString().Trim().Equals(string.Empty) ? Convert.ToInt16((string)Request.Form["FleetExpMonth"]) : Convert.ToInt16(-1);
            string vinNbr = !Request.Form["VinNbr"].ToString().Trim().Equals(string.Empty) ? Convert.ToString((string)Request.Form["VinNbr"]).Trim() : "";
            string plateNbr = !Request.Form["plateNbr"].ToString().Trim().Equals(string.Empty) ? Convert.ToString((string)Request.Form["plateNbr"]).Trim() : "";
            string unitNbr = !Request.Form["unitNbr"].ToString().Trim().Equals(string.Empty) ? Convert.ToString((string)Request.Form["unitNbr"]).Trim() : "";

            SortDirection sortDirection = SortDirection.ASCENDING;
            string sortExpression = string.Empty;

            string[] columnsMap = { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "SUP_NBR" };
            // A sort column index is mapped through columnsMap. When no sort column is resolved,
            // the results sort by SUP_NBR.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnsMap, out sortExpression, out sortDirection);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "SUP_NBR";
            }

            // If the fleet exists, its stored expiry month replaces the month from the form.
            // Otherwise the form value, possibly -1, is kept.
            var fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetExpYear, fleetExpMonth);

            if (fleetDto != null)
                fleetExpMonth = fleetDto.getFltExpMonth();

            // These keys are saved before the query so that ReprintVehiclePermit_Proceed and the
            // other actions read the same fleet later.
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = fleetExpYear;
            webContext.FleetExpMm = fleetExpMonth;
            webContext.SupplementNbr = suppNbr;

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId(webContext.UserId);
            sessionContext.setUserLanguagePref(webContext.UserLanguagePref);

            // The FRP flag is computed from the session context built just above, so it reflects
            // the values stored in this request.
            bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(sessionContext.AccountNumber), sessionContext.FleetNumber
                , sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);
            sessionContext.IsFRPFleet = isFRPFleet;

            int pageSize = (param.iDisplayStart / Convert.ToInt32(UtilSettings.BLOCK_SIZE)) + 1;
            VehicleSelectionDto[] dto = _iVehicleQueryService.fetchVehicleforReprintVehiclePermit(suppNbr, accountNo, fleetNo, fleetExpYear, fleetExpMonth, plateNbr, vinNbr, unitNbr);
            // The service returns every match without paging, so the total and the display count
            // are the same array length.
            totalRecordsCount = dto.Length;

            model.isDisplayVehiclePermitGrid = true;

            // Each row starts with the constant "false", followed by unit, VIN, plate and
            // supplement. Those columns follow the columnsMap order shifted by one column.
            var result = dto.Select(t => new[] { "false", t.UnitNo.ToString(), t.Vin.ToString(), t.PlateNo.ToString(), t.SuppNo.ToString() });

            // clientSideProcessing is true only when the row count exceeds
            // CLIENT_SIDE_MAX_RECORDS. For example, with a limit of 500, 501 rows give true and
            // 500 give false.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecordsCount, iTotalDisplayRecords = totalRecordsCount, aaData = result, clientSideProcessing = (totalRecordsCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }

        /// <summary>
        /// Queries LCS for registration data by system VIN only. Plate and VIN are sent blank, with
        /// the criteria "SystemVin". The raw UICOutput goes back to the caller, which must check
        /// and unpack it.
        /// </summary>
        private UICOutput LCSGetVehicleRegInfo(VehicleDto vehicleDto)
        {
            UICInput uicInput = null;
            UICOutput uicOutput = null;

            LcsGetVehicleRegInfoRequest GetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest();

            GetVehicleRegInfoRequest.plate = string.Empty;
            GetVehicleRegInfoRequest.systemVin = vehicleDto.getPhoenixVehId();
            GetVehicleRegInfoRequest.vin = string.Empty;
            GetVehicleRegInfoRequest.searchCriteria = "SystemVin";


            uicInput = new UICInput()
            {
                ParameterDto = GetVehicleRegInfoRequest,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetVehicleRegInfo"
            };

            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

            return uicOutput;
        }

        /// <summary>
        /// Copies LCS vehicle, registrant and plate data onto the view model. A null DTO leaves the
        /// model unchanged. Each address is set only when its first line is non-blank, in the form
        /// "line1, city, JurName- postal", for example "1 Main St, Town, JurName- A1B2C3". A blank
        /// first line leaves the earlier model value in place.
        /// </summary>
        private void fillE10VehicleEnquiry(LcsVehicleDto lcsVehDto, ref ReprintVehiclePermitVM model)
        {
            if (lcsVehDto != null)
            {
                model.RegName = lcsVehDto.RegInfo.Name;
                if (StringUtil.isNotBlank(lcsVehDto.RegInfo.AddrLine1))
                {
                    model.RegPhysicalAddr = lcsVehDto.RegInfo.AddrLine1 + ", " + lcsVehDto.RegInfo.City + ", " + _iCdJurQueryService.getIrpJurName((lcsVehDto.RegInfo.Jur)) + "- " + lcsVehDto.RegInfo.PostalCode;
                }
                if (StringUtil.isNotBlank(lcsVehDto.RegInfo.MailAddrLine1))
                {
                    model.RegMailingAddr = lcsVehDto.RegInfo.MailAddrLine1 + ", " + lcsVehDto.RegInfo.MailCity + ", " + _iCdJurQueryService.getIrpJurName((lcsVehDto.RegInfo.MailJur)) + "- " + lcsVehDto.RegInfo.MailPostalCode;
                }
                model.VehVIN = lcsVehDto.Vin;
                model.VehRIN = lcsVehDto.Rin;
                model.VehMake = lcsVehDto.Make;
                model.VehModel = lcsVehDto.Model;
                model.VehModelYear = lcsVehDto.Year;
                model.VehBodyType = lcsVehDto.BodtType;
                model.VehCylinder = lcsVehDto.Cylinders;
                model.VehColor = lcsVehDto.Colour;
                model.VehEmptyWeight = lcsVehDto.EmptyWeight;
                model.VehAxles = lcsVehDto.Axles;

                model.VehPlateNo = lcsVehDto.LcsPlateInfo.Plate;
                model.VehBrand = lcsVehDto.Brand;
                model.VehStatus = lcsVehDto.Status;

                model.PlateNo = lcsVehDto.LcsPlateInfo.Plate;
                // The check is case-insensitive, so a body type of "bs" also gives "BPR". Any
                // other body type, including null, gives "CPR".
                if (StringUtil.equalsIgnoreCase(lcsVehDto.BodtType, "BS"))
                {
                    model.PlateType = "BPR";
                }
                else
                {
                    model.PlateType = "CPR";
                }
                model.PlateStatus = lcsVehDto.LcsPlateInfo.Status;
                model.PlateOwnerRIN = lcsVehDto.LcsPlateInfo.Rin;
                model.PlateValStickerNo = lcsVehDto.LcsPlateInfo.ValTag;
                model.PlateMaxGrossWeight = lcsVehDto.LcsPlateInfo.RgwNum;
            }
        }

        /// <summary>
        /// Page-load data is set up before the view renders, so every return path to the reprint
        /// page shows the same dropdowns and state.
        /// </summary>
        private ActionResult returnReprintVehiclePermit(ReprintVehiclePermitVM model)
        {
            setPageLoadForReprintVehiclePermit(model);
            return View("~/Views/Reprint/ReprintVehiclePermit.cshtml", model);
        }
        /// <summary>
        /// A single logger is shared by every ReprintController instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ReprintController));

        /// <summary>
        /// Builds one supplement grid row of nine strings. The first string is getZenleVikForUrl
        /// applied to ACCOUNT_NBR, FL_NBR, the trimmed FL_EXP_MM, FL_EXP_CCYY, SUP_NBR and
        /// SUP_TYPE_IND, each followed by the separator. Fleet and supplement numbers are padded to
        /// three digits and the month to two, so 5 becomes "005" and 3 becomes "03". INVOICE_NBR
        /// comes last.
        /// </summary>
        private string[] MapSupplementRowWithInvoice(DataRow t) => new[] { _serviceUtil.getZenleVikForUrl((t.Field<object>("ACCOUNT_NBR") + Constants.CmndStrSep.ToString() + t.Field<object>("FL_NBR") + Constants.CmndStrSep.ToString()
                        + t.Field<object>("FL_EXP_MM").ToString().Trim() + Constants.CmndStrSep.ToString() + t.Field<object>("FL_EXP_CCYY") + Constants.CmndStrSep.ToString() + t.Field<object>("SUP_NBR") + Constants.CmndStrSep.ToString()
                        + t.Field<object>("SUP_TYPE_IND") + Constants.CmndStrSep.ToString())),
                        t.Field<object>("ACCOUNT_NBR").ToString(),
                        t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                        t.Field<object>("FL_EXP_CCYY").ToString(),
                        t.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
                        t.Field<object>("SUP_NBR").ToString().PadLeft(3,'0'),
                        t.Field<object>("SUP_TYPE_IND").ToString(),
                        t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0'),
                        t.Field<object>("INVOICE_NBR").ToString()
                        };

        /// <summary>
        /// This row is the same as the invoice variant minus INVOICE_NBR, giving eight strings. The
        /// key is built the same way, so both variants produce matching first cells.
        /// </summary>
        private string[] MapSupplementRow(DataRow t) => new[] { _serviceUtil.getZenleVikForUrl((t.Field<object>("ACCOUNT_NBR") + Constants.CmndStrSep.ToString() + t.Field<object>("FL_NBR") + Constants.CmndStrSep.ToString()
                        + t.Field<object>("FL_EXP_MM").ToString().Trim() + Constants.CmndStrSep.ToString() + t.Field<object>("FL_EXP_CCYY") + Constants.CmndStrSep.ToString() + t.Field<object>("SUP_NBR") + Constants.CmndStrSep.ToString()
                        + t.Field<object>("SUP_TYPE_IND") + Constants.CmndStrSep.ToString())),
                        t.Field<object>("ACCOUNT_NBR").ToString(),
                        t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                        t.Field<object>("FL_EXP_CCYY").ToString(),
                        t.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
                        t.Field<object>("SUP_NBR").ToString().PadLeft(3,'0'),
                        t.Field<object>("SUP_TYPE_IND").ToString(),
                        t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0')
                        };

        /// <summary>
        /// Merges the given PDFs into one report file for the fleet supplement. The base name holds
        /// the account, fleet, expiry year, expiry month, supplement and a timestamp, in that
        /// order. The month comes after the year here, unlike the parameter order, and no number is
        /// padded, so fleet 2 appears as "2".
        /// </summary>
        private void MergeFilesForReprintVehiclePermit(int accountno, short fleetno,
                short fleetexpyear, short suppno, short fleetexpmonth,
                List<string> taPdfFiles, out string mergePdfFile, out string MergeFile)
        {
            string date = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            mergePdfFile = "ReprintVehiclePermit_" + accountno.ToString() + "." + fleetno.ToString() + "." + fleetexpyear.ToString()
                + "." + fleetexpmonth.ToString() + "." + suppno.ToString() + "." + date;
            mergePdfFile = Constants.AppUtil.getReportFileName(mergePdfFile, Constants.CredentialFileSuffix.PDF, webContext.UserId);

            // The merged file path goes into webContext.CurrentData so a later request can find
            // the file. The same path is also returned through MergeFile.
            MergeFile = Constants.AppUtil.mergePdfFiles(taPdfFiles, IrpSettings.MergeFilePath, mergePdfFile, false);
            webContext.CurrentData = MergeFile;
        }
    }
}
