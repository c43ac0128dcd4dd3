/*
 * Entry point of the VIN decoder interface: realExecute creates a UICMaster audit row for the call
 * and, for the "DecodeVIN" operation, passes the request to DecodeVIN. DecodeVIN forwards it with
 * that row to the injected VINDecoderClientService and wraps the result in a UICOutput. The audit
 * row and the supplement details live in instance fields that realExecute sets and DecodeVIN
 * reads, so DecodeVIN depends on realExecute running first on the same instance, and concurrent
 * calls on one instance share those fields. Any other operation name returns an empty UICOutput.
 */
using System;
using System.Text;
using Unity;

using GenDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Util;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService;

namespace GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl
{
    class VINDecoderInterfaceImpl :VinDecoderInterface, ExternalServiceInterface
    {
        
        private readonly UICMasterDao _UICMasterDao;
        private readonly VINDecoderClientService vINDecoderClientService;
        AppLogger logger = new AppLogger(typeof(VINDecoderInterfaceImpl));
        /// <summary>
        /// Per-call audit row, replaced on each realExecute and then filled in by DecodeVIN.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();
        String supplementDetails = "";

        public VINDecoderInterfaceImpl(UICMasterDao uICMasterDao, VINDecoderClientService vINDecoderClientService)
        {
            _UICMasterDao = uICMasterDao;
            this.vINDecoderClientService = vINDecoderClientService;
        }   

        /// <summary>
        /// Exceptions from the audit insert, the parameter cast or DecodeVIN are logged and
        /// rethrown wrapped, with the original as the inner exception; failures inside DecodeVIN's
        /// own try are returned as a failed UICOutput instead.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext sessionContext)
        {
            logger.debug("Entering VINDecoderInterfaceImpl.realExecute()");
            UICOutput output = null;

            output = new UICOutput();
            try
            {
                if (output != null)
                {
                    uicMaster = new UICMasterDto();
                    uicMaster.InterfaceType = input.InterfaceName;
                    uicMaster.Operation = input.OperationName;
                    uicMaster.RequestXml = string.Empty;
                    uicMaster.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                    uicMaster.LastUpdUser = input.UNAME;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    uicMaster.OfficeId = sessionContext.OfficeId;
                    // The row is inserted with an empty RequestXml; DecodeVIN later updates the
                    // same row with the serialized request and the outcome.
                    _UICMasterDao.InsertUICMaster(uicMaster);
                    supplementDetails = input.SuppDetails;

                    switch (input.OperationName)
                    {
                        case "DecodeVIN":

                            // ParameterDto must be a DecodeVINRequestDto; any other type throws
                            // InvalidCastException, which the catch rethrows wrapped.
                            DecodeVINRequestDto decodeVinRequestDto = (DecodeVINRequestDto)input.ParameterDto;
                            output = DecodeVIN(decodeVinRequestDto);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Entering VINDecoderInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering VINDecoderInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting VINDecoderInterfaceImpl.realExecute()");
            return output;
        }

        /// <summary>
        /// The Status of the returned UICOutput comes from the client service's response, or is "1"
        /// when serialization or the service call throws; the session context comes from the
        /// request DTO, not from realExecute's argument.
        /// </summary>
        private UICOutput DecodeVIN(DecodeVINRequestDto decodeVinRequestDto)
        {
            logger.debug("Entering VINDecoderInterfaceImpl.DecodeVIN()");
            UICOutput output = null;
            string requestXml = string.Empty;
            String responseXml = string.Empty;

            String transactionName = "VIN Decoder - DecodeVIN";
            SessionContext sessionContext = decodeVinRequestDto.Context;
            logger.info("Supplement Detail: " + supplementDetails);
            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();

            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(DecodeVINRequestDto), decodeVinRequestDto);
                logger.info("VINDecoderInterfaceImpl.DecodeVIN Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);


                // The client service writes its own audit row and reports decode problems through
                // appErrors rather than exceptions, so the same appErrors object goes into the
                // output.
                DecodeVINResponseDto decodeVINResponseDto = vINDecoderClientService.DecodeVIN(uicMaster, decodeVinRequestDto, sessionContext, appErrors);
                responseXml = StringUtil.getSerializedXml(typeof(DecodeVINResponseDto), decodeVINResponseDto);

                output = new UICOutput() { ResponseDto = decodeVINResponseDto, Status = decodeVINResponseDto.Status, AppErrors = appErrors };

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VINDecoderInterfaceImpl.DecodeVIN():" + ex.Message, ex);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { transactionName, ex.Message }));
                // ErrorMessage, and with it the audit FailureReason, keeps at most 50 characters:
                // a 120-character message keeps only its first 50, while the full text stays in
                // the GEN1307 message and the log.
                output = new UICOutput() { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message };
                output.AppErrors = appErrors;
            }
            finally
            {
                logger.info("VINDecoderInterfaceImpl.DecodeVIN Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                // The response fields of the audit row are written whenever an output was built, so
                // a failure built by the catch also stores its status, code and reason here.
                if (output != null)
                {
                    uicMaster.ResponseXml = responseXml;
                    uicMaster.FailureCode = output.ErrorCode;
                    uicMaster.FailureReason = output.ErrorMessage;
                    uicMaster.ReturnStatus = output.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }

            }
            logger.debug("Exiting VINDecoderInterfaceImpl.DecodeVIN()");
            return output;
        }
    }
}
