/*
 * Exposes one POST endpoint that builds a merged PDF cab card for the vehicles matching a request
 * and logs each call as a UIC master record. getCabCard serializes the request to XML and inserts
 * the log record first, then calls generateReport, which looks up the vehicles, prints a cab card
 * file per vehicle, merges the files and fills the response. Afterwards it turns any collected
 * error into errorMessage and writes the response XML back onto the same log record. The uicMaster
 * field carries that record from the insert to the update, so the insert must run first.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using Unity;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// API controller answering at API/IRPCabCardCredential; it returns the response DTO directly,
    /// with errors carried inside it rather than as HTTP status codes.
    /// </summary>
    [Controller]
    [Route("API/IRPCabCardCredential")]
    public class IRPCabCardCredentialController : ControllerBase
    {
        private IUnityContainer _iUnityContainer;
        /// <summary>
        /// Holds the log record created by insertIntoUICMaster so updateUICMaster can fill in the
        /// response on the same object.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        protected readonly Microsoft.AspNetCore.Http.ISession session;
        protected readonly WebSessionContext webContext;
        private readonly ISessionQueryService _iSessionQueryService;
        private readonly IUICMasterCommandService _iUICMasterCommandService;

        public IRPCabCardCredentialController
        (
            FleetDao fleetDao
            , MileageDao mileageDao
            , RegistrantDao registrantDao
            , IVehicleQueryService iVehicleQueryService
            , IrpTransLog irpTransLog
            , IUICMasterCommandService iUICMasterCommandService
            , IUnityContainer iUnityContainer,
            ISessionQueryService iSessionQueryService,
            Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor)
        {
            this._iUICMasterCommandService = iUICMasterCommandService;
            this._iUnityContainer = iUnityContainer;
            this._iSessionQueryService = iSessionQueryService;
            this._iVehicleQueryService = iVehicleQueryService;
            this._fleetDao = fleetDao;
            this._irpTransLog = irpTransLog;
            this._mileageDao = mileageDao;
            this._registrantDao = registrantDao;
            // The session and its context are read once, at construction; generateReport later
            // writes request and print values into webContext.
            this.session = httpContextAccessor.HttpContext.Session;
            this.webContext = session.GetSessionContext();
        }


        /// <summary>
        /// Get the cab card credential for the requested vehicle selection.
        /// </summary>
        /// <param name="requestDto"></param>
        [HttpPost]
        [Route("getCabCard")]
        public IRPCabCardServiceResponse getCabCard([FromBody] IRPCabCardServiceRequest requestDto)
        {
            IRPCabCardServiceResponse responseDto = new IRPCabCardServiceResponse();
            string xmlRequestMsgToDb = string.Empty;
            string xmlResponseMsgToDb = string.Empty;
            AppErrors sysErrors = new AppErrors();
            try
            {
                // The request is serialized and logged before any work, so a record exists even if
                // report generation throws.
                xmlRequestMsgToDb = GratisUtil.getSerializedXml(typeof(IRPCabCardServiceRequest), requestDto);
                insertIntoUICMaster(xmlRequestMsgToDb);
                // generateReport fills responseDto's link, data, size and flags itself; its return
                // value is the Base64 text of the merged file, or empty when nothing was merged.
                responseDto.FileBase64 = generateReport(requestDto, ref responseDto, ref sysErrors);

                // An empty cabCardLink means no cards were merged, for example when no vehicle
                // matched or printing produced no files, so a generic error is added.
                if (StringUtil.isEmpty(responseDto.cabCardLink))
                {
                    sysErrors.addAppError(Constants.UtilSettings.ApplicationMessages("AX360-03"));
                }

                if (Constants.AppUtil.extractErrors(sysErrors) != null || Constants.AppUtil.extractMessages(sysErrors) != null)
                {
                    // Only the first error's message reaches the caller, even when several were
                    // collected.
                    responseDto.errorMessage = Constants.AppUtil.extractErrors(sysErrors).IrpError[0].getMessage();
                }

                // The response is serialized after errorMessage is set, so the logged XML includes
                // it.
                xmlResponseMsgToDb = GratisUtil.getSerializedXml(typeof(IRPCabCardServiceResponse), responseDto);
            }
            catch (Exception e)
            {
                // On failure the full exception text is logged as the response XML in place of
                // serialized output.
                xmlResponseMsgToDb = e.ToString();
                // The error goes to sysErrors only; the returned response keeps whatever
                // errorMessage it already had.
                sysErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC003, new string[] { e.Message }).getMessage(), true));
            }
            finally
            {
                //update response into uic master
                try
                {
                    // A failure while updating the log record is swallowed, so logging never
                    // changes what the caller receives.
                    updateUICMaster(responseDto, xmlResponseMsgToDb);
                }
                catch (Exception)
                { }
            }
            return responseDto;
        }

        /// <summary>
        /// Generate Credential Report File and data
        /// </summary>
        /// <param name="requestDto"></param>
        /// <param name="responseDto"></param>
        /// <param name="errors"></param>
        /// <returns>base64 content of the merged cab card file</returns>
        private string generateReport(IRPCabCardServiceRequest requestDto, ref IRPCabCardServiceResponse responseDto, ref AppErrors errors)
        {
            // Exceptions caught here are recorded in this local list, not in the caller's errors.
            // The caller then sees only the empty cabCardLink.
            AppErrors sysErrors = new();
            SessionContext userSession = webContext.ToSessionContext();
            string base64String = string.Empty, strTransactionDatetime = string.Empty, dynamicGeneratedFileName = string.Empty, sMergeFileName = string.Empty, fileName = string.Empty;
            TaCabCardPrint printCabCard = null;
            List<string> cabCardList = new();
            Dictionary<int, CVIEWSingleUSDOTSearch> carrierInfoMap = new();
            // The request's account, fleet, expiry and supplement are copied into the session
            // context before the lookup, and UserId is cleared.
            webContext.AccountNumber = requestDto.AccountNbr;
            webContext.FleetNumber = requestDto.FlNbr;
            webContext.FleetExpCcYy = requestDto.FlExpYear;
            webContext.FleetExpMm = requestDto.FlExpMonth;
            webContext.SupplementNbr = requestDto.SupNbr;
            webContext.UserId = string.Empty;
            try
            {
                // strTransactionDatetime is still empty when passed here; it receives a timestamp
                // only later, for the file name.
                var vehicleList = _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(requestDto.SupNbr, requestDto.AccountNbr, requestDto.FlNbr, requestDto.FlExpYear, requestDto.FlExpMonth, requestDto.PlateNbr, requestDto.VIN, strTransactionDatetime);
                VehicleSelectionDto selectedVehicle = null;

                if (vehicleList != null && vehicleList.Count() > 0)
                {
                    // When both plate and VIN are given and SupNbr is negative, only the vehicle
                    // with the highest SuppNo is kept. For example, matches with SuppNo 3 and 5
                    // leave just the one with 5.
                    if (!StringUtil.isBlank(requestDto.PlateNbr) && !StringUtil.isBlank(requestDto.VIN) && requestDto.SupNbr < 0)
                    {
                        selectedVehicle = vehicleList.OrderByDescending(x => x.SuppNo).FirstOrDefault();
                        vehicleList = new[] { selectedVehicle };
                    }

                    foreach (VehicleSelectionDto vehicle in vehicleList)
                    {
                        // Each vehicle's own supplement number is placed in the session context
                        // before its card is printed.
                        webContext.SupplementNbr = vehicle.SuppNo;
                        // A fresh printer is resolved for every vehicle, so files from a previous
                        // vehicle are not collected again.
                        printCabCard = _iUnityContainer.Resolve<TaCabCardPrint>();
                        printCabCard.Init(userSession, vehicle.getVehicleId(), null);
                        //for Cabcard
                        printCabCard.print4Supplement(TaCabCardPrint.CAB_CARD, string.Empty, ref sysErrors, userSession, "D", null, null, ref sMergeFileName, ref carrierInfoMap, false);
                        //update session context
                        webContext.SessionNbr = userSession.SessionNbr;
                        // The session and transaction numbers set by printing are copied back into
                        // the web session context.
                        webContext.TransectionId = userSession.TransectionId;
                        // Vehicles whose printing produced no files add nothing, and the loop
                        // continues with the next vehicle.
                        if (printCabCard != null && printCabCard.getTaCabcardFiles() != null && printCabCard.getTaCabcardFiles().Count > 0)
                        {
                            cabCardList.AddRange(printCabCard.getTaCabcardFiles());
                            printCabCard = null;
                        }
                    }

                    if (cabCardList.Count > 0)
                    {
                        string tempSMergeFileName = string.Empty;
                        base64String = string.Empty;
                        strTransactionDatetime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        // The name joins account, fleet, expiry year and month and the current
                        // timestamp. For account 1001 and fleet 2 it begins "CabCard_1001.2." and
                        // then continues with year, month and timestamp.
                        fileName = "CabCard_" + requestDto.AccountNbr.ToString() + "." + requestDto.FlNbr.ToString() + "." + requestDto.FlExpYear.ToString() + "." + requestDto.FlExpMonth.ToString() + "." + strTransactionDatetime;
                        dynamicGeneratedFileName = Constants.AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userId: webContext.ToSessionContext().getUserId());

                        // Every collected card file is merged into one PDF under the configured
                        // merge path; the returned path is empty when no file was produced.
                        sMergeFileName = Constants.AppUtil.mergePdfFiles(cabCardList, Constants.IrpSettings.MergeFilePath, dynamicGeneratedFileName, false);
                        tempSMergeFileName = sMergeFileName;
                        if (!StringUtil.isEmpty(tempSMergeFileName))
                        {
                            var fileInfo = new FileInfo(tempSMergeFileName);
                            using (var filestream = fileInfo.OpenRead())
                            {
                                // Convert.ToInt32 throws OverflowException for a file longer than
                                // int.MaxValue bytes; the outer catch records it.
                                int FileSize = Convert.ToInt32(filestream.Length);
                                byte[] FileBuffer = new byte[FileSize];
                                // The whole file is read with a single Read call into a buffer
                                // sized to the file's length.
                                filestream.Read(FileBuffer, 0, FileSize);
                                filestream.Close();
                                base64String = System.Convert.ToBase64String(FileBuffer);
                                // The same bytes are returned twice: as raw data here and as
                                // Base64 through the method's return value.
                                responseDto.cabCardData = FileBuffer;
                            }
                            if (fileInfo.Exists && !StringUtil.isEmpty(fileInfo.FullName))
                            {
                                responseDto.cabCardSize = Convert.ToString(fileInfo.Length);
                            }
                        }
                        // The link is assigned even when empty; that empty value then drives
                        // successFlag "N" and the caller's error.
                        responseDto.cabCardLink = sMergeFileName;
                    }
                }
                else
                {
                    //Vehicle details not found for the selection criteria provided
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC007, new string[] { requestDto.AccountNbr.ToString(), requestDto.FlNbr.ToString(), requestDto.FlExpMonth.ToString(), requestDto.FlExpYear.ToString(), requestDto.VIN, requestDto.PlateNbr }));
                }
                if (!StringUtil.isEmpty(responseDto.cabCardLink))
                {
                    responseDto.successFlag = "Y";
                }
                else
                {
                    responseDto.successFlag = "N";
                }
                // The format is set to PDF whether or not a file was produced.
                responseDto.cabCardFormat = "PDF";
            }
            catch (Exception ex)
            {
                sysErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC003, new string[] { ex.Message }).getMessage(), true));
            }
            return base64String;
        }

        /// <summary>
        /// This method will be used to insert request into uic master.
        /// </summary>
        /// <param name="requestXml"></param>
        private void insertIntoUICMaster(string requestXml)
        {
            try
            {
                // A new record replaces the field's previous value, and the later update modifies
                // this same instance.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "IRPCABCARDSERVICE",
                    Operation = "IRPCabCard",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = string.Empty,
                    WorkStation = string.Empty,
                    OfficeId = string.Empty
                };

                // Insertion failures are rethrown, which sends getCabCard to its catch block
                // before any report is generated.
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method will be used to update response into uic master.
        /// </summary>
        /// <param name="responseDto"></param>
        /// <param name="responseXml"></param>
        private void updateUICMaster(IRPCabCardServiceResponse responseDto, string responseXml)
        {
            try
            {
                if (responseDto != null)
                {
                    uicMaster.ResponseXml = responseXml;
                    // FailureReason and ReturnStatus both depend only on errorMessage: "1" with
                    // the message when it is present, "0" and null when it is empty.
                    uicMaster.FailureReason = !StringUtil.isEmpty(responseDto.errorMessage) ? responseDto.errorMessage : null;
                    uicMaster.ReturnStatus = !StringUtil.isEmpty(responseDto.errorMessage) ? "1" : "0";
                    uicMaster.WorkStation = string.Empty;
                    // The update is skipped when responseDto is null, leaving the inserted record
                    // without response XML.
                    _iUICMasterCommandService.UpdateUICMaster(uicMaster);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


    }
}
