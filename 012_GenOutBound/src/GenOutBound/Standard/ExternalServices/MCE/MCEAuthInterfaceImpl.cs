/*
 * Sends authorization requests to a remote service, chosen by operation name, and records each
 * call in an audit row through UICMasterDao. realExecute builds and inserts the row from the input
 * and session, then dispatches to DoPostAuthAccess or GetCredentialingAccessToken. Each helper
 * updates the same row before calling the injected client service, and again in its finally block
 * with response XML, status and failure reason. The row is kept in the uicMaster field, which
 * realExecute reassigns on every call and passes to the helper. Helpers catch their own exceptions
 * and report them as Status "1" with AppErrors, so realExecute only rethrows failures from the
 * insert, the cast or the dispatch itself.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.MCE;

namespace GenOutbound.Standard.ExternalServices.MCE
{
    internal class MCEAuthInterfaceImpl
   : MCEAuthInterface
    {
        #region Variables
        private AppLogger logger = new AppLogger(typeof(MCEAuthInterfaceImpl));
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Audit row for the current call. realExecute replaces it at the start of every call, and
        /// the chosen helper changes and updates it in place.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();
        /// <summary>
        /// Client that performs the remote calls. Both helpers hand it the audit row and the
        /// session context along with the request.
        /// </summary>
        private readonly MCEAuthClientService _mCEAuthInterface;
        #endregion
        #region Constructor
        public MCEAuthInterfaceImpl(MCEAuthClientService mCEAuthInterface, UICMasterDao uICMasterDao)
        {
            _mCEAuthInterface = mCEAuthInterface;
            this._UICMasterDao = uICMasterDao;
        }
        #endregion

        public UICOutput realExecute(UICInput input, SessionContext context)
        {
            logger.debug("Entering MCEAuthInterfaceImpl.realExecute()");
            UICOutput uICOutput = null;
            // This empty output is what the caller gets when the operation name matches no case;
            // the audit row has still been inserted by then.
            uICOutput = new UICOutput();
            try
            {
                AppErrors appErrors = new AppErrors();
                // RequestXml starts empty because only the helper serializes a request. The row is
                // inserted first so that it exists even if the dispatch fails.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId
                };
                // The insert has to come before dispatch, because the helpers only ever call
                // UpdateUICMaster on this row.
                _UICMasterDao.InsertUICMaster(uicMaster);
                switch (input.OperationName)
                {
                    case "DoPostAuthAccess":
                        // The cast throws if ParameterDto is not an AuthAccessRequestVo. The catch
                        // below then rethrows it wrapped, and the row keeps an empty RequestXml.
                        AuthAccessRequestVo authAccessRequest = (AuthAccessRequestVo)input.ParameterDto;
                        uICOutput = DoPostAuthAccess(authAccessRequest, uicMaster, context);
                        break;
                     case "GetCredentialingAccessToken":
                        // This operation reads no parameter object; only the audit row and the
                        // session reach the client.
                        uICOutput = GetCredentialingAccessToken(uicMaster, context);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Entering MCEAuthInterfaceImpl.realExecute():" + ex.Message, ex);
                // The original exception is kept as the inner exception, so its stack trace
                // survives the wrap.
                throw new Exception("Entering MCEAuthInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            logger.debug("Exiting MCEAuthInterfaceImpl.realExecute()");
            return uICOutput;
        }
        private UICOutput DoPostAuthAccess(AuthAccessRequestVo request, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCEAuthInterfaceImpl.DoPostAuthAccess()");
            UICOutput uICOutput = null;
            string requestToMCE = string.Empty;
            string responseFromMCE = string.Empty;
            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors localAppErrors = new AppErrors();
            try
            {
                // The request is serialized and stored before the remote call, so the row shows
                // what was sent even if the call throws.
                requestToMCE = StringUtil.getSerializedXml(typeof(AuthAccessRequestVo), request);
                logger.info("MCEAuthInterfaceImpl.DoPostAuthAccess Request XML: " + requestToMCE);
                uicMaster.RequestXml = requestToMCE;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                AuthAccessResponseVo authAccessResponseDto = _mCEAuthInterface.doPostAuthAccess(request, uicMaster, context);
                // Response XML is produced only when the call returns. On failure responseFromMCE
                // stays empty, and that empty value is what the finally block writes.
                responseFromMCE = StringUtil.getSerializedXml(typeof(AuthAccessResponseVo), authAccessResponseDto);
                uICOutput = new UICOutput()
                {
                    ResponseDto = authAccessResponseDto,
                    Status = "0",
                    AppErrors = localAppErrors,
                };
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MCEAuthInterfaceImpl.DoPostAuthAccess():" + ex.Message, ex);
                // GEN1307 is filled with the operation name and the exception text, so the
                // caller's AppErrors say which call failed and why.
                localAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "DoPostAuthAccess", ex.Message }));
                uICOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = (ex.Message.Length > 50) ? ex.Message.Substring(0, 50) : ex.Message
                };
                uICOutput.AppErrors = localAppErrors;
            }
            finally
            {
                logger.info("MCEAuthInterfaceImpl.DoPostAuthAccess Response XML: " + responseFromMCE);
                logger.info("End Time : " + DateTime.Now.ToString());

                // Runs on success and on failure, so error rows also record status and reason.
                if (uICOutput != null)
                {
                    uicMaster.ResponseXml = responseFromMCE;
                    uicMaster.FailureCode = uICOutput.ErrorCode;
                    uicMaster.FailureReason = uICOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCEAuthInterfaceImpl.DoPostAuthAccess()");
            return uICOutput;
        }
        /// <summary>
        /// Follows the same sequence as DoPostAuthAccess but sends no request body, so RequestXml
        /// stays empty and only the workstation is refreshed before the call.
        /// </summary>
        private UICOutput GetCredentialingAccessToken(UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCEAuthInterfaceImpl.GetCredentialingAccessToken()");
            UICOutput uICOutput = null;
            string responseFromMCE = string.Empty;
            logger.info("Start Time : " + System.DateTime.Now.ToString());
            AppErrors localAppErrors = new AppErrors();
            try
            {
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The client gets no request object, only the audit row and the context, and
                // answers with the same response type as DoPostAuthAccess.
                AuthAccessResponseVo authAccessResponseDto  = _mCEAuthInterface.getCredentialingAccessToken(uicMaster, context);
                responseFromMCE =  StringUtil.getSerializedXml(typeof(AuthAccessResponseVo), authAccessResponseDto);
                uICOutput = new UICOutput()
                {
                    ResponseDto = authAccessResponseDto,
                    Status = "0",
                    AppErrors = localAppErrors
                };
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MCEAuthInterfaceImpl.GetCredentialingAccessToken():" + ex.Message, ex);
                localAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "GetCredentialingAccessToken", ex.Message }));
                uICOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = (ex.Message.Length > 50) ? ex.Message.Substring(0, 50) : ex.Message
                };
                uICOutput.AppErrors = localAppErrors;
            }
            finally
            {
                logger.info("MCEAuthInterfaceImpl.GetCredentialingAccessToken Response XML: " + responseFromMCE);
                logger.info("End Time : " + System.DateTime.Now.ToString());

                // This is the same audit write as in DoPostAuthAccess: it runs on both paths, and
                // uICOutput is null here only if building the error output itself threw.
                if (uICOutput != null)
                {
                    uicMaster.ResponseXml = responseFromMCE;
                    uicMaster.FailureCode = uICOutput.ErrorCode;
                    uicMaster.FailureReason = uICOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCEAuthInterfaceImpl.GetCredentialingAccessToken()");
            return uICOutput;
        }
    }
}
