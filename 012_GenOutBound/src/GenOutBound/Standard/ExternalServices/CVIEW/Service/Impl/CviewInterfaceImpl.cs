/*
 * Sends CVIEW interface requests to one of five handlers, chosen by operation name; each handler
 * calls the CVIEW client service and wraps the result in a UICOutput. realExecute first inserts a
 * new UICMasterDto exchange record and stores it in the shared uicMaster field. The chosen handler
 * then updates that same record twice: once with the serialized request before the remote call,
 * and again afterwards with the response text, error code, error message and status. realExecute
 * must therefore run before any handler. Each handler turns exceptions from its try block into an
 * output whose ErrorCode is "Error". Service results become application messages, such as targeted
 * VINs, unsafe carrier levels, unpaid carrier registrations, and inactive, intrastate or excluded
 * carrier types.
 */
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.UIC;
using GenDataLayer.Standard.Dao;
using System.Linq;
using Utility.Standard.Vo.CVIEW;
using Utility.Standard.Dto.CVIEW;
using GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService;

namespace GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl
{
    /// <summary>
    /// Holds the exchange record for the call in progress in the uicMaster field, so realExecute
    /// and the handler it picks work on the same object rather than passing it as an argument.
    /// </summary>
    class CviewInterfaceImpl : CviewInterface
    {
        /// <summary>
        /// Collaborators supplied through the constructor; being readonly, they stay the same for
        /// the life of the instance.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        private readonly CodeTableDao _CodeTableDao;
        private readonly CviewInqDao _CviewInqDao;
        private readonly IAppUtil appUtil;
        private readonly CviewClientService cviewClientService;
        AppLogger logger = new AppLogger(typeof(CviewInterfaceImpl));
        /// <summary>
        /// Shared exchange record. realExecute replaces it with a new instance on every call.
        /// Handlers change its fields and save it again through UpdateUICMaster, so each update
        /// carries all the fields set earlier in the call.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();

        public CviewInterfaceImpl(UICMasterDao uICMasterDao, CodeTableDao codeTableDao, CviewInqDao cviewInqDao, IAppUtil appUtil, CviewClientService cviewClientService)
        {
            this._UICMasterDao = uICMasterDao;
            this._CodeTableDao = codeTableDao;
            this._CviewInqDao = cviewInqDao;
            this.appUtil = appUtil;
            this.cviewClientService = cviewClientService;
        }

        /// <summary>
        /// ToString gives the member name, so UICOutput.ErrorCode and the record's FailureCode hold
        /// the text "Error" or "NoError", not 1 or 0.
        /// </summary>
        public enum ErrorCode
        {
            Error = 1,
            NoError = 0
        }

        /// <summary>
        /// Stores the exchange record before dispatch, so a record exists even for an operation
        /// name that matches no case. For such a name, and for CVIEW cases skipped by the
        /// availability setting, the empty UICOutput created below is returned as it is.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering CviewInterfaceImpl.realExecute()");
            UICOutput output = null;
            SessionContext context = sentContext;

            output = new UICOutput();
            try
            {
                if (output != null)
                {
                    AppErrors appErrors = new AppErrors();

                    // A fresh DTO is built here instead of reusing the field's earlier value, so
                    // response and failure fields from a previous call are not carried into this
                    // record.
                    uicMaster = new UICMasterDto();
                    uicMaster.InterfaceType = input.InterfaceName;
                    uicMaster.Operation = input.OperationName;
                    // The request stays empty until the handler serializes its own input and
                    // updates the record.
                    uicMaster.RequestXml = string.Empty;
                    uicMaster.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                    uicMaster.LastUpdUser = input.UNAME;
                    uicMaster.WorkStation = context.WorkstationId;
                    uicMaster.OfficeId = context.OfficeId;

                    // The insert must come before the switch, because every handler saves this
                    // same DTO again through UpdateUICMaster.
                    _UICMasterDao.InsertUICMaster(uicMaster);

                    switch (input.OperationName)
                    {
                        case "CviewPrismVehicleByVin":
                            CviewRequestObj objCviewPrismVin = (CviewRequestObj)input.ParameterDto;
                            // Any value of IsCVIEWPrismAvailable other than "N" (ignoring case),
                            // including "Y", lets the search run. With "N" the empty output
                            // created above is returned.
                            if (!StringUtil.equalsIgnoreCase("N", UtilSettings.IsCVIEWPrismAvailable)) output = getPrismVehicleByVin(objCviewPrismVin, appErrors, context);
                            break;

                        case "CviewLetsVinSearch":
                            CviewRequestObj objCview = (CviewRequestObj)input.ParameterDto;
                            if (!StringUtil.equalsIgnoreCase("N", UtilSettings.IsCVIEWPrismAvailable)) output = getLetsVinSearch(objCview, appErrors, context);
                            break;

                        case "CviewCarrierUCR":
                            // ParameterDto must be a List<string> with at least four items in the
                            // order USDOT, year, application type, office ID. A shorter list makes
                            // the indexer throw, and the catch below wraps and rethrows that
                            // exception.
                            var list = (List<string>)input.ParameterDto;
                            string usdot = list[0];
                            string year = list[1];
                            string appType = list[2];
                            string officeId = list[3];
                            // This case is not gated on the availability setting here.
                            // getCarrierUCR checks IsCVIEWPrismAvailable and IsUCRValidation
                            // itself and still returns an output when either one is off.
                            output = getCarrierUCR(usdot, year, input.UNAME, appErrors, appType, officeId, context);
                            break;

                        case "GetSingleUSDOTSearchData":
                            CviewRequestObj singleUSDOT = (CviewRequestObj)input.ParameterDto;
                            string entity = input.Enitity;
                            if (!StringUtil.equalsIgnoreCase("N", UtilSettings.IsCVIEWPrismAvailable)) output = getSingleUSDOTSearchData(singleUSDOT, entity, context);
                            break;

                        case "CviewPermitImport":
                            CviewPermitUploadRequestDto singlePermit = (CviewPermitUploadRequestDto)input.ParameterDto;
                            // The permit import runs whatever the availability setting is.
                            output = (uploadPermitCviewData(singlePermit, context));
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions that reach this point come from outside the handlers' own try blocks,
                // for example a failed insert or a ParameterDto of the wrong type. The original
                // exception is kept as the inner exception of the one rethrown.
                logger.fatal("Entering CviewInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering CviewInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting CviewInterfaceImpl.realExecute()");
            return output;
        }


        /// <summary>
        /// Serializes the request, saves it on the record, calls the targeted-vehicle search and
        /// maps the result. A "Y" validation flag marks the VIN as targeted and adds an unsafe or
        /// targeted message. Any other flag gives a plain NoError output, and a null result gives
        /// Error.
        /// </summary>
        private UICOutput getPrismVehicleByVin(CviewRequestObj objCview, AppErrors appErrors, SessionContext sentContext)
        {
            logger.debug("Entering CviewInterfaceImpl.getPrismVehicleByVin()");
            UICOutput output = null;
            string requestXmlString = string.Empty;
            string responseXmlString = string.Empty;
            string vin = string.Empty;
            SessionContext context = sentContext;

            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                requestXmlString = StringUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CviewInterfaceImpl.GetPrismTargetedVehicleSearch Request XML: " + requestXmlString);

                // The request XML is saved before the remote call, so the record shows what was
                // sent even when the call throws.
                uicMaster.RequestXml = requestXmlString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                PRISMTargetedVehicleSearch targetedVehDtos = cviewClientService.GetPrismTargetedVehicleSearch(uicMaster, objCview, context);

                responseXmlString = StringUtil.getSerializedXml(typeof(PRISMTargetedVehicleSearch), targetedVehDtos);

                // Every branch below replaces this output with one that sets no Status. The
                // ReturnStatus written in the finally block therefore comes from that replacement,
                // not from this "0".
                output = new UICOutput();
                output.ResponseDto = targetedVehDtos;
                output.Status = "0";

                if (targetedVehDtos != null)
                {
                    // A non-null result is expected to carry PRISMTargetedVehicleSearchData. If it
                    // is null, this line throws and the catch replaces the output with an Error
                    // one.
                    if (targetedVehDtos.PRISMTargetedVehicleSearchData.VALIDATION_FLAG == "Y")
                    {

                        output = (new UICOutput()
                        {
                            ResponseDto = targetedVehDtos,
                            ErrorCode = CviewInterfaceImpl.ErrorCode.NoError.ToString(),
                            ErrorMessage = "VIN [" + targetedVehDtos.PRISMTargetedVehicleSearchData.VIN + "] is Targeted."
                        });

                        // If MCSIP_STEP matches a key of VehicleUnsafeCode.UnsafeCode (ignoring
                        // case), GEN1357 is added with the VIN, the safety carrier and the
                        // IOOSMSGS code table entry shown as "code - description". Any other step,
                        // or no step, adds GEN1408 with just the VIN.
                        if (targetedVehDtos.PRISMTargetedVehicleSearchData.MCSIP_STEP != null && VehicleUnsafeCode.UnsafeCode.Any(a => StringUtil.equalsIgnoreCase(a.Key, targetedVehDtos.PRISMTargetedVehicleSearchData.MCSIP_STEP)))
                        {
                            // If the DAO returns null for this step, the next line throws and the
                            // catch turns the targeted result into an Error output.
                            CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode("IOOSMSGS", targetedVehDtos.PRISMTargetedVehicleSearchData.MCSIP_STEP);
                            output.AppErrors.addAppError(String.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1357), targetedVehDtos.PRISMTargetedVehicleSearchData.VIN, targetedVehDtos.PRISMTargetedVehicleSearchData.SAFETY_CARRIER, codeTableDto.TableCode + " - " + codeTableDto.TableE));
                        }
                        else
                        {
                            output.AppErrors.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1408), targetedVehDtos.PRISMTargetedVehicleSearchData.VIN), false, false, context.IsInternal));
                        }
                    }
                    else
                    {
                        output = (new UICOutput()
                        {
                            ResponseDto = targetedVehDtos,
                            ErrorCode = CviewInterfaceImpl.ErrorCode.NoError.ToString()
                        });
                    }
                }
                else
                {
                    // If the service returns null, ResponseDto stays null, and the finally block
                    // still writes the error code to the record.
                    output = new UICOutput()
                    {
                        ResponseDto = null,
                        ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString(),
                        ErrorMessage = string.Empty
                    };
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Entering CviewInterfaceImpl.getPrismVehicleByVin():" + ex.Message, ex);
                // Replaces any partial output, so a response that arrived but failed during
                // mapping is still reported as Error with ResponseDto null. The GEN26 message
                // carries the operation label and the exception text.
                output = new UICOutput
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString()
                };
                output.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN26", new string[] { "GetPrismVehicle_ByVin", ex.Message }));
            }
            finally
            {
                // When no response XML was produced, for example because the remote call threw,
                // the collected error text is saved as the response so the record holds the reason
                // for the failure.
                if (StringUtil.isEmptyTrim(responseXmlString))
                {
                    if (output != null && appUtil.extractErrors(output.AppErrors) != null)
                    {
                        responseXmlString = appUtil.extractString(output.AppErrors);
                    }
                }
                logger.info("CVIEW CviewInterfaceImpl.GetPrismTargetedVehicleSearch Response XML: " + responseXmlString);

                // The catch sets ResponseDto to null; failed calls still write response,
                // failure code and status to the exchange record.
                if (output != null)
                {
                    uicMaster.ResponseXml = responseXmlString;
                    uicMaster.FailureCode = output.ErrorCode;
                    uicMaster.FailureReason = output.ErrorMessage;
                    uicMaster.ReturnStatus = output.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    // This second update runs on both success and failure. The first update only
                    // held the request.
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.info("End Time : " + DateTime.Now.ToString());
                logger.debug("Exiting CviewInterfaceImpl.getPrismVehicleByVin()");
            }
            return output;
        }

        /// <summary>
        /// Uses the same record flow as getPrismVehicleByVin but inspects no flags: any non-null
        /// vehicle search result is NoError, and a null result is Error with an empty message.
        /// </summary>
        private UICOutput getLetsVinSearch(CviewRequestObj objCview, AppErrors appErrors, SessionContext sentContext)
        {
            logger.debug("Entering CviewInterfaceImpl.getLetsVinSearch()");
            UICOutput output = null;
            string requestXmlString = string.Empty;
            string responseXmlString = string.Empty;
            string vin = string.Empty;
            SessionContext context = sentContext;

            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                requestXmlString = StringUtil.getSerializedXml(typeof(CviewRequestObj), objCview);
                logger.info("CVIEW CviewInterfaceImpl.getLetsVinSearch Request XML: " + requestXmlString);

                uicMaster.RequestXml = requestXmlString;
                uicMaster.WorkStation = context.WorkstationId;
                // The request is saved before the call so that it is on the record if the service
                // throws.
                _UICMasterDao.UpdateUICMaster(uicMaster);

                CVIEWVehicleSearch targetedVehDtos = cviewClientService.GetLetsVinSearch(uicMaster, objCview, context);

                responseXmlString = StringUtil.getSerializedXml(typeof(CVIEWVehicleSearch), targetedVehDtos);

                // Both branches below replace this output without setting Status, and the catch
                // sets Status to null, so ReturnStatus is saved as null on every path.
                output = new UICOutput();
                output.ResponseDto = targetedVehDtos;
                output.Status = "0";

                if (targetedVehDtos != null)
                {
                    output = (new UICOutput()
                    {
                        ResponseDto = targetedVehDtos,
                        ErrorCode = CviewInterfaceImpl.ErrorCode.NoError.ToString(),
                    });
                }
                else
                {
                    output = new UICOutput()
                    {
                        ResponseDto = null,
                        ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString(),
                        ErrorMessage = string.Empty
                    };
                }
            }
            catch (Exception ex)
            {
                // The catch discards any result already received and reports GEN26 with this
                // operation's label and the exception text.
                logger.fatal("Entering CviewInterfaceImpl.getLetsVinSearch():" + ex.Message, ex);
                output = new UICOutput
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString()
                };
                output.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN26", new string[] { "getLetsVinSearch", ex.Message }));
            }
            finally
            {
                // As in the targeted search, the error text stands in for the response XML when
                // serialization never happened.
                if (StringUtil.isEmptyTrim(responseXmlString))
                {
                    if (output != null && appUtil.extractErrors(output.AppErrors) != null)
                    {
                        responseXmlString = appUtil.extractString(output.AppErrors);
                    }
                }
                logger.info("CVIEW CviewInterfaceImpl.getLetsVinSearch Response XML: " + responseXmlString);

                if (output != null)
                {
                    uicMaster.ResponseXml = responseXmlString;
                    uicMaster.FailureCode = output.ErrorCode;
                    uicMaster.FailureReason = output.ErrorMessage;
                    uicMaster.ReturnStatus = output.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.info("End Time : " + DateTime.Now.ToString());
                logger.debug("Exiting CviewInterfaceImpl.getLetsVinSearch()");
            }
            return output;
        }
        /// <summary>
        /// Checks a carrier's Unified Carrier Registration. The remote search runs only when
        /// IsCVIEWPrismAvailable and IsUCRValidation are both "Y" (ignoring case). Otherwise resXml
        /// stays an empty UCRCarrierSearch and the no-record warning path is taken. When rows
        /// exist, the last row decides the outcome: Status "Y" if its year matches and its fee is
        /// paid, otherwise Status "N" with a GEN6006 warning.
        /// </summary>
        private UICOutput getCarrierUCR(string usdot, string year, string userId, AppErrors appErrors, string appType, string officeId, SessionContext sessionContext)
        {
            logger.debug("Entering CviewInterfaceImpl.getCarrierUCR()");

            UICOutput output = null;
            // Starts with an empty data list so that the Count check below works when the remote
            // search is skipped. If the service returns null instead, that check throws and the
            // catch handles it.
            var resXml = new UCRCarrierSearch();
            resXml.UCRCarrierSearchData = new List<UCRCarrierSearchData>();
            List<UCRCarrierSearchData> ucrCarrierSearchData = new List<UCRCarrierSearchData>();
            string reqXml = string.Empty;
            string resXmlString = string.Empty;
            string responseXml = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                var cview = new CviewRequestObj()
                {
                    USDOT = usdot,
                    YEAR = year,
                    APPTYPE = appType,
                    OFFICEID = officeId
                };
                // The request is built from the four list items that realExecute unpacked, so the
                // record shows the USDOT, year, application type and office that were checked.
                reqXml = StringUtil.getSerializedXml(typeof(CviewRequestObj), cview);

                uicMaster.RequestXml = reqXml;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                if (StringUtil.equalsIgnoreCase(UtilSettings.IsCVIEWPrismAvailable, "Y") && StringUtil.equalsIgnoreCase(UtilSettings.IsUCRValidation, "Y"))
                {
                    // A new SessionContext built from the caller's receives the user and office
                    // from the request. The caller's own context object is not given these values
                    // here.
                    var sessionContextCarrierSearch = new SessionContext(sessionContext);
                    sessionContextCarrierSearch.UserId = userId;
                    sessionContextCarrierSearch.OfficeId = officeId;

                    resXml = cviewClientService.GetUCRCarrierSearch(uicMaster, cview, sessionContextCarrierSearch);
                }

                // ErrorCode is left unset on this output, so the no-record path below saves a null
                // FailureCode even though it reports a warning.
                output = new UICOutput()
                {
                    ResponseDto = resXml,
                    Status = "0"
                };

                resXmlString = StringUtil.getSerializedXml(typeof(UCRCarrierSearch), resXml);

                // With no registration rows, IRPFLT109 is formatted with the USDOT and Status
                // becomes "N". The error text then replaces the serialized response, so the record
                // shows the warning rather than an empty result.
                if (resXml.UCRCarrierSearchData.Count == 0)
                {
                    var showWarning = UtilSettings.ErrorMessages(ErrorMessages.IRPFLT109, true);
                    output.AppErrors.addAppError(
                        new AppError(string.Format(showWarning, usdot.ToString()), (!Constants.ShowWarningForUCR)));
                    output.Status = "N";
                    resXmlString = appUtil.extractString(output.AppErrors);
                }
                else
                {
                    bool showStatus = false;
                    // Only the last row, the one LastOrDefault returns, is checked. With current
                    // year C and requested year R, a last row whose RegistrationYear equals C or
                    // R, as text and ignoring case, goes on to the fee check. Any other year goes
                    // to the else branch with GEN6006.
                    if (StringUtil.equalsIgnoreCase(resXml.UCRCarrierSearchData.LastOrDefault().RegistrationYear, DateTime.Now.Year.ToString()))
                    {
                        showStatus = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(resXml.UCRCarrierSearchData.LastOrDefault().RegistrationYear, year.ToString()))
                    {
                        showStatus = true;
                    }

                    if (showStatus)
                    {
                        // On a matching year, any fee flag other than "Y" gives ErrorCode Error,
                        // Status "N" and the GEN6006 warning. This is the same outcome as a year
                        // mismatch.
                        if (!StringUtil.equalsIgnoreCase(resXml.UCRCarrierSearchData.LastOrDefault().RegistrationFeePaid, "Y"))
                        {
                            output = new UICOutput()
                            {
                                ResponseDto = resXml,
                                ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString(),
                                ErrorMessage = string.Empty,
                                Status = "N"
                            };
                            AppError showWarning = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6006)),
                            (!Constants.ShowWarningForUCR));
                            output.AppErrors.addAppError(showWarning);
                        }
                        else
                        {
                            // The only passing path: a matching year with the fee paid gives
                            // NoError and Status "Y", with no messages.
                            output = new UICOutput()
                            {
                                ResponseDto = resXml,
                                ErrorCode = CviewInterfaceImpl.ErrorCode.NoError.ToString(),
                                ErrorMessage = string.Empty,
                                Status = "Y"
                            };
                        }
                    }
                    else
                    {
                        // A year mismatch is reported in the same way as an unpaid fee, so callers
                        // cannot tell the two apart from Status or ErrorCode.
                        output = new UICOutput()
                        {
                            ResponseDto = resXml,
                            ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString(),
                            ErrorMessage = string.Empty,
                            Status = "N"
                        };
                        AppError showWarning = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6006)),
                                  (!Constants.ShowWarningForUCR));
                        output.AppErrors.addAppError(showWarning);
                    }
                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewInterfaceImpl.getCarrierUCR():" + ex.Message, ex);
                // Uses GEN1359 rather than the GEN26 used by the vehicle searches. Status stays
                // null and ResponseDto is cleared.
                output = new UICOutput
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString()
                };
                output.AppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1359, new string[] { "GetCarrierUCR", ex.Message }));
            }
            finally
            {
                // Request and response are logged only here, after the call has finished or
                // failed. The vehicle search handlers log their request before the remote call.
                logger.info("CVIEW CviewInterfaceImpl.getCarrierUCR Request XML: " + reqXml);
                logger.info("CVIEW CviewInterfaceImpl.getCarrierUCR Response XML: " + resXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            logger.debug("Exiting CviewInterfaceImpl.getCarrierUCR()");
            // The record is updated after the finally block whenever an output exists, so the
            // catch path also writes its failure to the record.
            if (output != null)
            {
                // resXmlString holds whatever was last assigned before any failure: the serialized
                // result, the warning text, or an empty string if the failure came before
                // serialization.
                uicMaster.ResponseXml = resXmlString;
                uicMaster.FailureCode = output.ErrorCode;
                uicMaster.FailureReason = output.ErrorMessage;
                uicMaster.ReturnStatus = output.Status;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }
            return output;
        }

        /// <summary>
        /// Looks up a carrier by USDOT or TIN and turns the result's ValidationFlag into messages.
        /// "N" means no record was found. "Y" runs the active, safety, intrastate and carrier-type
        /// checks. "M" adds GEN6004 with the TIN. Any other flag, or a null result or data section,
        /// returns the Status "0" output with no messages.
        /// </summary>
        private UICOutput getSingleUSDOTSearchData(CviewRequestObj objCview, string entity, SessionContext context)
        {
            logger.debug("Entering CviewInterfaceImpl.getSingleUSDOTSearchData()");
            string reqXmlString = string.Empty;
            string resXmlString = string.Empty;
            UICOutput output = null;

            try
            {
                reqXmlString = StringUtil.getSerializedXml(typeof(CviewRequestObj), objCview);

                logger.info("Start Time : " + DateTime.Now.ToString());
                logger.info("CVIEW CviewInterfaceImpl.GetSingleUSDOTSearchData Request XML: " + reqXmlString);

                uicMaster.RequestXml = reqXmlString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                // The request is saved before the call, as in the other handlers, so it is kept on
                // the record if the service throws.
                CVIEWSingleUSDOTSearch temp = cviewClientService.GetSingleUSDOTSearchData(uicMaster, objCview, context);

                // The response XML is serialized before the special-character decoding below. The
                // record therefore keeps the encoded text, while the returned DTO carries the
                // decoded name and addresses.
                resXmlString = StringUtil.getSerializedXml(typeof(CVIEWSingleUSDOTSearch), temp);

                output = new UICOutput()
                {
                    ResponseDto = temp,
                    Status = "0"
                };

                if (temp != null && temp.CVIEWSingleUSDOTSearchData != null)
                {
                    if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.Customer_Name))
                    {
                        // Only non-blank fields are decoded, which also keeps null values away
                        // from the string Replace calls in the helper.
                        temp.CVIEWSingleUSDOTSearchData.Customer_Name = getXmlUnEscapeSeqForSpecialCharFromCVIEW(temp.CVIEWSingleUSDOTSearchData.Customer_Name);
                    }
                    if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.Physical_Address_1))
                    {
                        temp.CVIEWSingleUSDOTSearchData.Physical_Address_1 = getXmlUnEscapeSeqForSpecialCharFromCVIEW(temp.CVIEWSingleUSDOTSearchData.Physical_Address_1);
                    }
                    if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.Mailing_Address_1))
                    {
                        temp.CVIEWSingleUSDOTSearchData.Mailing_Address_1 = getXmlUnEscapeSeqForSpecialCharFromCVIEW(temp.CVIEWSingleUSDOTSearchData.Mailing_Address_1);
                    }


                    if (temp.CVIEWSingleUSDOTSearchData.ValidationFlag == "N")
                    {
                        string errmsg = string.Empty;
                        // A blank USDOT is set to "0" on the caller's request object, and "0" then
                        // fails the > 0 test, so only a positive USDOT is named. For example,
                        // "123" becomes " USDOT [000000123]" in the message.
                        objCview.USDOT = StringUtil.isNotBlank(objCview.USDOT) ? objCview.USDOT : "0";
                        if (StringUtil.isNotBlank(objCview.USDOT) && StringUtil.ConvertToInt(objCview.USDOT) > 0)
                        {
                            errmsg = errmsg + " USDOT [" + objCview.USDOT.PadLeft(9, '0') + "]";
                        }

                        // The TIN is padded to nine digits in the same way. Both parts, one part
                        // or neither can appear, and with neither the message parameter is an
                        // empty string.
                        if (StringUtil.isNotBlank(objCview.TIN))
                        {
                            errmsg = errmsg + " TIN [" + objCview.TIN.PadLeft(9, '0') + "]";
                        }
                        // The GEN6002 code and the assembled text are passed as parameters to the
                        // CVIEW_RECORD_NOT_FOUND application message.
                        output.AppErrors.addAppError(UtilSettings.ApplicationMessages(CviewErrorCodes.CVIEW_RECORD_NOT_FOUND, new string[] { ErrorMessages.GEN6002, errmsg }));
                    }

                    else if (temp.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                    {
                        // A search made without a USDOT, by TIN alone, reports GEN1395 with the
                        // TIN and USDOT that were found.
                        if (StringUtil.isBlank(objCview.USDOT))
                        {
                            output.AppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1395, new string[] { temp.CVIEWSingleUSDOTSearchData.TIN, temp.CVIEWSingleUSDOTSearchData.USDOT }));
                        }
                        // Any CarrierStatus other than "A" (ignoring case), including none, adds
                        // USDOT_NOT_ACTIVE_CVIEW with GEN27.
                        if (!StringUtil.equalsIgnoreCase(temp.CVIEWSingleUSDOTSearchData.CarrierStatus, "A"))
                        {
                            output.AppErrors.addAppError(new AppError(CviewErrorCodes.USDOT_NOT_ACTIVE_CVIEW, string.Format(UtilSettings.ErrorMessages("GEN27"), temp.CVIEWSingleUSDOTSearchData.USDOT), "GEN27"));
                        }

                        // The unsafe check uses the same VehicleUnsafeCode keys and IOOSMSGS code
                        // table as the targeted-vehicle search, but shows the entry as
                        // "code-description" with no spaces.
                        if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.MCSIPLevel) && VehicleUnsafeCode.UnsafeCode.Any(a => StringUtil.equalsIgnoreCase(a.Key, temp.CVIEWSingleUSDOTSearchData.MCSIPLevel.ToString())))
                        {
                            CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode("IOOSMSGS", temp.CVIEWSingleUSDOTSearchData.MCSIPLevel);

                            // IFTA requests pass an extra false to AppError. Other application
                            // types use the three-argument form, and both carry GEN6001 with the
                            // USDOT.
                            if (StringUtil.equalsIgnoreCase(objCview.APPTYPE, "IFTA"))
                            {

                                output.AppErrors.addAppError(new AppError(CviewErrorCodes.USDOT_NOT_SAFE_CVIEW,
                                    string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6001), temp.CVIEWSingleUSDOTSearchData.USDOT
                                    , codeTableDto.TableCode + "-" + codeTableDto.TableE
                                    ), ErrorMessages.GEN6001, false));
                            }
                            else
                            {
                                output.AppErrors.addAppError(new AppError(CviewErrorCodes.USDOT_NOT_SAFE_CVIEW,
                                  string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6001), temp.CVIEWSingleUSDOTSearchData.USDOT
                                  , codeTableDto.TableCode + "-" + codeTableDto.TableE
                                  ), ErrorMessages.GEN6001));
                            }

                            // For the Fleet, Vehicle and ReprintCabCard modules, the inquiry is
                            // also stored. The list returned by insertIntoCviewInq holds its own
                            // GEN6001 error, which is added next to the one above.
                            if (StringUtil.equalsIgnoreCaseOr(context.ModuleName, "Fleet", "Vehicle", "ReprintCabCard"))
                            {
                                output.AppErrors.addAppErrors(insertIntoCviewInq(context, StringUtil.ConvertToInt(objCview.USDOT), StringUtil.ConvertToInt(temp.CVIEWSingleUSDOTSearchData.CviewTIN), string.Empty, temp.CVIEWSingleUSDOTSearchData.MCSIPLevel, temp.CVIEWSingleUSDOTSearchData.VIN));
                            }
                        }


                        // An IntraStateFlag of "1", after trimming, on a search that supplied a
                        // USDOT adds GEN28 with the USDOT, the CVIEW TIN and the flag.
                        if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.IntraStateFlag) && StringUtil.equalsIgnoreCase(temp.CVIEWSingleUSDOTSearchData.IntraStateFlag.Trim(), "1") && StringUtil.isNotBlank(objCview.USDOT))
                        {
                            output.AppErrors.addAppError(
                                new AppError(CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT, string.Format(UtilSettings.ErrorMessages("GEN28"), temp.CVIEWSingleUSDOTSearchData.USDOT, temp.CVIEWSingleUSDOTSearchData.CviewTIN, temp.CVIEWSingleUSDOTSearchData.IntraStateFlag.Trim()), "GEN28", false));
                        }

                        // A CarrierType of "S" or "I", after trimming, adds GEN1346 with the type
                        // and USDOT.
                        if (StringUtil.isNotBlank(temp.CVIEWSingleUSDOTSearchData.CarrierType) && StringUtil.equalsIgnoreCaseOr(temp.CVIEWSingleUSDOTSearchData.CarrierType.Trim(), "S", "I"))
                        {
                            output.AppErrors.addAppError(
                                new AppError(CviewErrorCodes.ENTITY_TYPE_NOT_ALLOWED_USDOT, string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1346), temp.CVIEWSingleUSDOTSearchData.CarrierType.Trim(), temp.CVIEWSingleUSDOTSearchData.USDOT), ErrorMessages.GEN1346));
                        }
                    }
                    else if (temp.CVIEWSingleUSDOTSearchData.ValidationFlag == "M")
                    {
                        // For "M", GEN6004 is formatted with the TIN from the result, not the TIN
                        // from the request.
                        output.AppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages("GEN6004"), temp.CVIEWSingleUSDOTSearchData.TIN)));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CviewInterfaceImpl.getSingleUSDOTSearchData():" + ex.Message, ex);
                // The catch also receives exceptions rethrown by insertIntoCviewInq. Replacing the
                // output discards every message already collected and keeps only the
                // ERROR_FROM_CVIEW one.
                output = new UICOutput
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString()
                };
                output.AppErrors.addAppError(UtilSettings.ApplicationMessages(CviewErrorCodes.ERROR_FROM_CVIEW, new string[] { "GEN26", "GetSingleUSDOTSearchData", ex.Message }));
            }
            finally
            {
                logger.info("CVIEW CviewInterfaceImpl.GetSingleUSDOTSearchData Response XML: " + resXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            // The record is updated after the finally block on both the success and the catch
            // path. The saved response is the encoded XML captured before decoding.
            if (output != null)
            {
                uicMaster.ResponseXml = resXmlString;
                uicMaster.FailureCode = output.ErrorCode;
                uicMaster.FailureReason = output.ErrorMessage;
                uicMaster.ReturnStatus = output.Status;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }
            return output;
        }

        /// <summary>
        /// Stores one inquiry row built from the session's account and fleet details and the given
        /// carrier numbers. It then returns a new error list holding a GEN6001 not-safe message
        /// built from the IOOSMSGS entry for the MCSIP level. Exceptions are logged and rethrown
        /// with the original as the inner exception.
        /// </summary>
        public AppErrors insertIntoCviewInq(SessionContext context, int usdotNbr, int tin, string mcsIpFlag, string mcsIpLevel, string vin)
        {
            logger.debug("Entering CviewInqSeviceImpl.insertIntoCviewInq()");
            AppErrors appErrors = new AppErrors();
            try
            {
                CviewInqDto cviewInqDto = new CviewInqDto();
                cviewInqDto.AccountNbr = context.AccountNumber;
                cviewInqDto.FlNbr = context.getFleetNumber();
                cviewInqDto.FlExpCCYY = context.getFleetExpCcYy();
                cviewInqDto.FlExpMM = context.getFleetExpMm();
                // A null VIN is stored as an empty string. The MCSIP flag is stored as given, and
                // the only caller in this class passes an empty string.
                cviewInqDto.VIN = vin ?? "";
                cviewInqDto.USDOT = usdotNbr;
                cviewInqDto.TIN = tin;
                cviewInqDto.EntryDate = DateTime.Today;
                cviewInqDto.MCSPFlag = mcsIpFlag;
                cviewInqDto.MCSIPLevel = mcsIpLevel;
                string operationType = "";
                // "Fleet" maps to FLT, "Vehicle" to VEH and any other module to RPC. string.Equals
                // is case-sensitive, so any other spelling, such as "fleet", falls through to RPC.
                if (context.ModuleName.Equals("Fleet"))
                {
                    operationType = "FLT";
                }
                else if (context.ModuleName.Equals("Vehicle"))
                {
                    operationType = "VEH";
                }
                else
                {
                    operationType = "RPC";
                }
                cviewInqDto.OperationType = operationType;
                // EntryDate holds only today's date, while LastUpdTs keeps the full current time.
                cviewInqDto.LastUpdTs = DateTime.Now;
                cviewInqDto.LastUpdUserId = context.getUserId() ?? "";
                cviewInqDto.OfficeId = context.OfficeId;
                cviewInqDto.WorkStationId = context.WorkstationId;

                // The row is inserted before the code table lookup, so an exception in the lookup
                // or in the message formatting is thrown after this insert call has already run.
                _CviewInqDao.insertIntoCviewInq(cviewInqDto);

                CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode("IOOSMSGS", cviewInqDto.MCSIPLevel);

                appErrors.addAppError(new AppError(CviewErrorCodes.USDOT_NOT_SAFE_CVIEW, string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6001), cviewInqDto.USDOT.ToString(), codeTableDto.TableCode + "-" + codeTableDto.TableE), ErrorMessages.GEN6001));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CviewInqSeviceImpl.insertIntoCviewInq():", ex);
                throw new Exception("Exception in fetching CviewInqSeviceImpl.insertIntoCviewInq():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting PrismCensusServiceImpl.insertIntoCviewInq()");
            return appErrors;
        }

        /// <summary>
        /// Uploads one permit. Status is "0" on success and "1" otherwise. A null response makes
        /// IsSuccess throw, which the catch turns into an Error output written to the record.
        /// </summary>
        private UICOutput uploadPermitCviewData(CviewPermitUploadRequestDto objCview, SessionContext context)
        {
            logger.debug("Entering CviewInterfaceImpl.uploadPermitCviewData()");

            string reqXmlString = string.Empty;
            string resXmlString = string.Empty;
            UICOutput output = null;
            try
            {
                // The request is serialized and saved before the import call, so the record shows
                // the permit that was sent even when the service fails.
                reqXmlString = StringUtil.getSerializedXml(typeof(CviewPermitUploadRequestDto), objCview);

                logger.info("Start Time : " + DateTime.Now.ToString());
                logger.info("CVIEW CviewInterfaceImpl.UploadPermitCviewData Request XML: " + reqXmlString);

                uicMaster.RequestXml = reqXmlString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                CviewPermitUploadResponseDto temp = cviewClientService.ImportPermitInformation(uicMaster, objCview, context);

                resXmlString = StringUtil.getSerializedXml(typeof(Utility.Standard.Dto.UIC.CVIEW.PermitImportResponse), temp);

                // ErrorCode is not set here, so only the catch path saves a FailureCode. An
                // unsuccessful import shows up only as ReturnStatus "1".
                output = new UICOutput()
                {
                    ResponseDto = temp,
                    Status = temp.IsSuccess ? "0" : "1"
                };
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CviewInterfaceImpl.uploadPermitCviewData():" + ex.Message, ex);
                output = new UICOutput
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = CviewInterfaceImpl.ErrorCode.Error.ToString()
                };
                output.AppErrors.addAppError(UtilSettings.ApplicationMessages(CviewErrorCodes.ERROR_FROM_CVIEW, new string[] { "GEN26", "CviewPermitImport", ex.Message }));
            }
            finally
            {
                logger.info("CVIEW CviewInterfaceImpl.UploadPermitCviewData Response XML: " + resXmlString);
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            // As in the other handlers, this update runs after the finally block and writes the
            // catch path's Error code along with a successful result.
            if (output != null)
            {
                uicMaster.ResponseXml = resXmlString;
                uicMaster.FailureCode = output.ErrorCode;
                uicMaster.FailureReason = output.ErrorMessage;
                uicMaster.ReturnStatus = output.Status;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }
            return output;
        }



        /// <summary>
        /// Replaces four XML entities, with &amp;amp; last, so decoding goes only one level:
        /// "&amp;amp;lt;" becomes "&amp;lt;", not "&lt;". Other entities, such as &amp;apos; or
        /// numeric references, are left as they are.
        /// </summary>
        private string getXmlUnEscapeSeqForSpecialCharFromCVIEW(string encodedXmlString)
        {
            return encodedXmlString.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
        }
    }
}
