/*
 * Calls a REST inspection-fee service for one VIN and records each call in the UIC master audit
 * table. realExecute builds a master row from the input and session, inserts it, and dispatches on
 * the operation name. CallVIDInspectionService then updates that same row with the serialized
 * request, performs an HTTP GET, and turns the reply into a UICOutput. It also writes the
 * response, status and failure text back to the row. The row and the supplement text live in
 * instance fields, so realExecute must run before CallVIDInspectionService, and calls that share
 * one instance share this state.
 */
using System;
using System.Net.Http;
using GenDataLayer.Standard.Dao;
using Newtonsoft.Json;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VIDInspection;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VIDInspection.Service.Impl
{
    internal class VIDInspectionServiceImpl : VIDInspectionInterface, ExternalServiceInterface
    {
        #region Initialization

        /// <summary>
        /// Data access for the UIC master audit table; every insert and update in this class goes
        /// through it.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        private readonly IAppUtil appUtil;
        private AppLogger logger = new AppLogger(typeof(VIDInspectionServiceImpl));
        /// <summary>
        /// The audit row for the current call; realExecute replaces it at the start of each call,
        /// and CallVIDInspectionService then changes it and saves it again.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();
        /// <summary>
        /// Copied from the input in realExecute and only written to the log by
        /// CallVIDInspectionService.
        /// </summary>
        private string supplementDetails = "";

        public VIDInspectionServiceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }

        #endregion Initialization

        #region Execute

        /// <summary>
        /// Returns null when the operation name matches no case; any exception is logged and
        /// rethrown, wrapped with the method name as prefix.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext context = null)
        {
            logger.debug("Entering VIDInspectionServiceImpl.realExecute()");
            UICOutput output = null;

            AppErrors appError = new AppErrors();

            try
            {
                // RequestXml starts empty and is filled in only after the request is serialized,
                // so the row exists before the outbound call is attempted.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId,
                };

                InsertIntoUicMaster(uicMaster);

                supplementDetails = input.SuppDetails;

                switch (input.OperationName)
                {
                    case "InspectionFeeInquiry":
                        {
                            // The cast throws InvalidCastException if ParameterDto is another
                            // type, and the catch below rethrows it; the session passed on is the
                            // one carried by the request DTO, not the context argument.
                            DecodeVINRequestDto vinRequestDto = (DecodeVINRequestDto)input.ParameterDto;
                            output = CallVIDInspectionService(vinRequestDto, appError, vinRequestDto.Context);
                            break;
                        }
                }
            }
            catch (Exception exs)
            {
                logger.fatal("Entering VIDInspectionServiceImpl.realExecute():" + exs.Message, exs);
                throw new Exception("Entering VIDInspectionServiceImpl.realExecute():" + exs.Message, exs);
            }
            finally
            {
                // Attaches the collected errors to the output only when there is at least one
                // error or message.
                if (appUtil.extractErrors(appError) != null || appUtil.extractMessages(appError) != null)
                {
                    output.AppErrors = appError;
                }
            }

            logger.debug("Exiting VIDInspectionServiceImpl.realExecute()");
            return output;
        }

        #endregion Execute

        #region Private Methods

        /// <summary>
        /// Returns Status "1" with a null ResponseDto on transport failure, empty body, null
        /// deserialization or exception; returns Status "0" with the DTO when the service answered,
        /// adding a message when inspection or fee data is missing.
        /// </summary>
        private UICOutput CallVIDInspectionService(Utility.Standard.Dto.UIC.VINDecoder.DecodeVINRequestDto requestDto, AppErrors appError, SessionContext context)
        {
            logger.debug("Entering into VIDInspectionServiceImpl.CallVIDInspectionService()");
            logger.info("Start Time : " + DateTime.Now.ToString());
            UICOutput uicOutput = null;
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            AppErrors appErr = new AppErrors();
            string errMsgPrefix = "VID Inspection: ";
            bool successCode = false;
            string strOtherStatus = string.Empty;
            try
            {
                // The VIN is appended directly to the configured base URL, so the setting must end
                // exactly where the VIN belongs.
                var url = Constants.UtilSettings.VIDInspUrl + requestDto.VIN;
                // The chained assignment keeps the serialized XML both in the local used for
                // logging and on the audit row saved just below.
                uicMaster.RequestXml = requestXml = StringUtil.getSerializedXml(typeof(DecodeVINRequestDto), requestDto);
                logger.info("Supplement Detail: " + supplementDetails);
                logger.info("VIDInspectionServiceImpl.CallVIDInspectionService Request XML: " + requestXml);
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(url);
                    //Adding headers
                    client.DefaultRequestHeaders.Add("ENTITY_ID", Constants.UtilSettings.VID_ENTITY_ID);
                    client.DefaultRequestHeaders.Add("API_KEY_ID", Constants.UtilSettings.VID_API_KEY_ID);
                    client.DefaultRequestHeaders.Add("API_KEY", Constants.UtilSettings.VID_API_KEY);
                    //To Support TLS1.2
                    appUtil.ApplyTLS1Configuration();

                    using (var httpContent = new StringContent(requestDto.VIN))
                    {
                        // Blocks on .Result, so the calling thread waits for the whole response;
                        // the VIN travels in the URL of the GET.
                        using (var response = client.GetAsync(url).Result)
                        {
                            successCode = response.IsSuccessStatusCode;
                            if (response.IsSuccessStatusCode)
                            {
                                // The body arrives as a quoted, escaped JSON string; removing
                                // backslashes and newlines, then one leading and one trailing
                                // quote, turns "{\"A\":1}" into {"A":1}.
                                responseXml = StringUtil.removeEnd(StringUtil.removeStart(response.Content.ReadAsStringAsync().Result.Replace("\\", "").Replace("\n", ""), "\""), "\"");
                            }
                            else
                            {
                                // strOtherStatus keeps only the status code for the user message,
                                // while responseXml keeps code, reason and body for the log and
                                // the audit row.
                                strOtherStatus = "StatusCode: " + response.StatusCode.ToString();
                                responseXml = "StatusCode: " + response.StatusCode.ToString() + ", ReasonPhrase: " + response.ReasonPhrase + ", \n Message:" +
                                              response.Content.ReadAsStringAsync().Result;
                            }
                        }
                    }
                }

                // A success status with an empty body is handled the same way as a failed status.
                if (!successCode || StringUtil.isBlank(responseXml))
                {
                    // When the body is blank the status text is dropped, so VIND10 gets an empty
                    // third argument; a 404 with a body yields "StatusCode: NotFound" instead.
                    var otherVIDFailedStatus = StringUtil.isBlank(responseXml) ? string.Empty : strOtherStatus;
                    appErr.addAppError(new AppError(string.Format
                    (Constants.UtilSettings.MTInterfacesErrorMessages("VIND10", true), requestDto.VIN, errMsgPrefix, otherVIDFailedStatus)));

                    uicOutput = new UICOutput
                    {
                        ResponseDto = null,
                        Status = "1",
                        ErrorCode = string.Empty,
                        ErrorMessage = appUtil.extractString(appErr),
                        AppErrors = appErr
                    };
                }
                else
                {
                    // A body such as "null" deserializes to null, which the next branch reports as
                    // VIND10.
                    VIDInspectionRespDto responseDto = (VIDInspectionRespDto)JsonConvert.DeserializeObject(responseXml, typeof(VIDInspectionRespDto));
                    if (responseDto == null)
                    {
                        appErr.addAppError(new AppError(string.Format
                              (Constants.UtilSettings.MTInterfacesErrorMessages("VIND10", true), requestDto.VIN, errMsgPrefix, string.Empty)));

                        uicOutput = new UICOutput
                        {
                            ResponseDto = null,
                            Status = "1",
                            ErrorCode = string.Empty,
                            ErrorMessage = appUtil.extractString(appErr),
                            AppErrors = appErr
                        };
                    }
                    else
                        if (!(responseDto.INSPECTION_DATA_FOUND) || !(responseDto.INSPECTION_DATA.FEE_DATA_FOUND))
                    {
                        // The || short-circuits, so INSPECTION_DATA is read only when
                        // INSPECTION_DATA_FOUND is true; the message says "Data" when no
                        // inspection was found and "Fee records" when only fees are missing, and
                        // Status stays "0" with the DTO returned.
                        appErr.addAppError(new AppError(errMsgPrefix + string.Format
                                (Constants.UtilSettings.MTInterfacesErrorMessages("VIND11", true),
                                !(responseDto.INSPECTION_DATA_FOUND) ? "Data" : "Fee records", requestDto.VIN), false));

                        uicOutput = new UICOutput
                        {
                            ResponseDto = responseDto,
                            Status = "0",
                            ErrorCode = string.Empty,
                            AppErrors = appErr
                        };
                    }
                    else
                    {
                        uicOutput = new UICOutput
                        {
                            ResponseDto = responseDto,
                            Status = "0"
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Entering VIDInspectionServiceImpl.CallVIDInspectionService():" + ex.Message, ex);
                // Any exception here, including network errors raised through .Result, becomes a
                // GEN1307 message instead of reaching realExecute.
                appErr.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1307, new string[] { errMsgPrefix, ex.Message }));
                // ErrorMessage is cut to its first 50 characters; the finally block also stores
                // this value as the audit row's FailureReason.
                uicOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message,
                    AppErrors = appErr
                };
            }
            finally
            {
                logger.info("VIDInspectionServiceImpl.CallVIDInspectionService Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());

                // Writes the outcome to the audit row once an output exists; responseXml is
                // whatever was captured, which is empty when the call failed before a reply.
                if (uicOutput != null)
                {
                    uicMaster.ResponseXml = responseXml;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;

                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting from VIDInspectionServiceImpl.CallVIDInspectionService()");
            }

            return uicOutput;
        }

        /// <summary>
        /// Logs the row's response XML and saves the row, wrapping any DAO exception with the
        /// method name.
        /// </summary>
        private void UpdateUicMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering into VIDInspectionServiceImpl.UpdateUicMaster().");
            try
            {
                logger.info("Response XML: " + uicMaster.InterfaceType + ": " + uicMaster.Operation + " :" + uicMaster.ResponseXml);
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VIDInspectionServiceImpl.UpdateUicMaster():" + ex);
                throw new Exception("Exception in VIDInspectionServiceImpl.UpdateUicMaster():" + ex.Message, ex);
            }
            logger.debug("Exiting from VIDInspectionServiceImpl.UpdateUicMaster().");
        }

        /// <summary>
        /// Logs the row's request XML and inserts a new audit row; DAO exceptions are rethrown
        /// wrapped, so realExecute's catch logs them again.
        /// </summary>
        private void InsertIntoUicMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering into VIDInspectionServiceImpl.InsertIntoUicMaster().");
            try
            {
                logger.info("Request XML: " + uicMaster.InterfaceType + ": " + uicMaster.Operation + " :" + uicMaster.RequestXml);
                _UICMasterDao.InsertUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VIDInspectionServiceImpl.InsertIntoUicMaster():" + ex);
                throw new Exception("Exception in VIDInspectionServiceImpl.InsertIntoUicMaster():" + ex.Message, ex);
            }
            logger.debug("Exiting from VIDInspectionServiceImpl.InsertIntoUicMaster().");
        }

        #endregion Private Methods
    }
}
