/*
 * Handles a send-file request and records it in an audit row. realExecute inserts the row, using
 * the session's IP address as workstation, casts the parameter to SendFileRequest and hands it to
 * sendFile. sendFile stores the serialized request on the row and reads the API credentials from
 * settings. When the request has no PutFileRequestList, it returns a SendFileResponse with an
 * empty APIResponseDtoList and Status "0". The row lives in the uicMaster field, which realExecute
 * sets and sendFile reads, so sendFile relies on realExecute having run first. Neither method
 * rethrows: failures come back as ErrorCode "1" with a null Status and a message cut to 50
 * characters.
 */
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.SendFile;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.SendFile.Service.Impl
{
    public class SendFileInterfaceImpl
	: SendFileInterfaceService

    {
        private readonly UICMasterDao _UICMasterDao;
        private readonly IAppUtil appUtil;
        private AppLogger logger = new AppLogger(typeof(SendFileInterfaceImpl));
        /// <summary>
        /// Audit row shared by realExecute, which replaces and inserts it, and sendFile, which
        /// updates it twice.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();
 
        public SendFileInterfaceImpl(
            UICMasterDao uICMasterDao,
            IAppUtil appUtil
            )
        {
            this._UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }

        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering SendFileInterfaceImpl.realExecute()");
            UICOutput uICOutput = null;
            AppErrors appErrors = new AppErrors();
            SessionContext sessCtxt = sentContext;
            try
            {
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = StringUtil.isNotBlank(sessCtxt.IPAddress) ? sessCtxt.IPAddress : string.Empty,
                    OfficeId = sessCtxt.OfficeId
                };
                _UICMasterDao.InsertUICMaster(uicMaster);
                // ParameterDto must be a SendFileRequest; any other type throws here and the
                // method returns the error output.
                SendFileRequest sendFileRequest = (SendFileRequest)input.ParameterDto;
                // sendFile catches its own exceptions, so the catch below only sees failures from
                // building the row, the insert or the cast.
                uICOutput = sendFile(sendFileRequest);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  SendFileInterfaceImpl.realExecute():" + ex.Message, ex);
                // Failure is signalled by ErrorCode "1" with a null Status, and no AppErrors entry
                // is added on this path.
                uICOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = "1",
                    ErrorMessage = (ex.Message.Length > 50) ? ex.Message.Substring(0, 50) : ex.Message
                };
            }
            // Error output when anything before or inside the cast throws, because the catch
            // does not rethrow the exception.
            return uICOutput;
        }
        private UICOutput sendFile(SendFileRequest requestDto)
        {
            logger.debug("Entering SendFileInterfaceImpl.sendFile()");
            string request = string.Empty;
            string response = string.Empty;
            UICOutput uICOutput = null;
            try
            {
                // The serialized request is written to the row before anything else, so it is
                // recorded even if credential lookup fails.
                request = StringUtil.getSerializedXml(typeof(SendFileRequest), requestDto);
                uicMaster.RequestXml = request;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                logger.info("Start Time : " + DateTime.Now.ToString());
                logger.info("SendFileInterfaceImpl.sendFile Request XML: " + request);
                string userId = string.Empty;
                string passWord = string.Empty;
                string providerAPIaddress = string.Empty;

                userId = UtilSettings.SendFileAPIUserID;
                // The configured password is decrypted through appUtil, using a date parsed from
                // Constants.PasswordDecryptDate.
                passWord = appUtil.getPasswordDecrypted(UtilSettings.SendFileAPIPassword,
                 StringUtil.ConvertToDateTime(Constants.PasswordDecryptDate), string.Empty);
                providerAPIaddress = "api/IrpPutIrpReg";

                //Initialize dto/list
                SendFileResponse sendFileRes = new SendFileResponse();
                // With no entries added, the response carries an empty list rather than null.
                System.Collections.Generic.List<APIResponseDto> lstAPIRespDto = new System.Collections.Generic.List<APIResponseDto>();
                if (requestDto != null && requestDto.PutFileRequestList != null)
                {
                    throw new Exception("Not implemented");
                }

                sendFileRes.APIResponseDtoList = lstAPIRespDto;
                // This XML becomes the row's ResponseXml in the finally block; on failure it stays
                // an empty string.
                response = StringUtil.getSerializedXml(typeof(SendFileResponse), sendFileRes);
                uICOutput = new UICOutput()
                {
                    ResponseDto = sendFileRes,
                    Status = "0"
                };
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  SendFileInterfaceImpl.sendFile():" + ex.Message, ex);
                uICOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = null,
                    ErrorCode = "1",
                    ErrorMessage = (ex.Message.Length > 50) ? ex.Message.Substring(0, 50) : ex.Message
                };
                // The AppErrors entry is built from ERROR_FROM_CVIEW with "GEN26", a fixed name
                // and the exception text.
                uICOutput.AppErrors.addAppError(UtilSettings.ApplicationMessages(CviewErrorCodes.ERROR_FROM_CVIEW, new string[] { "GEN26", "CviewPermitImport", ex.Message }));
            }
            finally
            {

                logger.info("SendFileInterfaceImpl.sendFile Response XML: " + response);
                logger.info("End Time : " + DateTime.Now.ToString());

                // On failure ResponseDto is null; the failure code and reason are still written
                // to the audit row.
                if (uICOutput != null)
                {
                    uicMaster.ResponseXml = response;
                    uicMaster.FailureCode = uICOutput.ErrorCode;
                    uicMaster.FailureReason = uICOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICOutput.Status;
                    // On success the row's FailureCode and FailureReason come from an output that
                    // never set ErrorCode or ErrorMessage.
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            return uICOutput;
        }
    }
}
