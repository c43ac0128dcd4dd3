/*
 * Records an address-validation call in the UIC master audit table and returns its output.
 * realExecute inserts a new audit row built from the input and session. For the ValidateAddress
 * operation it then hands off to validateAddress, unless the configured validation type is N.
 * validateAddress stores the serialized request on that same row, turns any exception into a
 * failed UICOutput, and writes the error details back to the row. The row lives in the uicMaster
 * field, so validateAddress depends on realExecute having reassigned it earlier in the same call.
 */
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.AddressValidation;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.AddressValidation.Service.Impl
{
    class AddressValidationInterfaceImpl : AddressValidationInterface, ExternalServiceInterface
    {
        private readonly UICMasterDao _UICMasterDao;
        readonly IAppUtil appUtil;
        AppLogger logger = new AppLogger(typeof(AddressValidationInterfaceImpl));
        /// <summary>
        /// Shared by the two methods: realExecute replaces it with a fresh row on each call, and
        /// validateAddress reads and updates that same instance.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();
        public AddressValidationInterfaceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            this._UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }

        #region External Service Interface methods

        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering AddressValidationInterfaceImpl.realExecute()");
            UICOutput uICOutput = null;
            SessionContext context = sentContext;
            // This is the default result: when the operation is not ValidateAddress, or validation
            // is switched off, the caller gets this empty output rather than null.
            uICOutput = new UICOutput();

            try
            {
                if (uICOutput != null)
                {
                    AppErrors appErrors = new AppErrors();
                    // LastUpdUser falls back to an empty string when UNAME is null. WorkStation
                    // and OfficeId come from the session, so a null context fails here and is
                    // rethrown by the catch below.
                    uicMaster = new UICMasterDto()
                    {
                        InterfaceType = input.InterfaceName,
                        Operation = input.OperationName,
                        RequestXml = string.Empty,
                        LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                        LastUpdUser = (input.UNAME == null) ? string.Empty : input.UNAME,
                        WorkStation = context.WorkstationId,
                        OfficeId = context.OfficeId
                    };
                    // The row is inserted before dispatch, so every call is recorded, including
                    // calls that run no operation.
                    _UICMasterDao.InsertUICMaster(uicMaster);
                    switch (input.OperationName)
                    {
                        case "ValidateAddress":
                            // ParameterDto must be an AddressValidationRequestDto; any other type
                            // throws InvalidCastException, which the catch wraps and rethrows.
                            AddressValidationRequestDto addresRequestDto = (AddressValidationRequestDto)input.ParameterDto;
                            // Validation runs for any AddressValidationType other than N, and the
                            // comparison ignores case, so a lowercase n also disables it.
                            if (!StringUtil.equalsIgnoreCase("N", UtilSettings.AddressValidationType))
                                uICOutput = validateAddress(addresRequestDto, appErrors, context);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering AddressValidationInterfaceImpl.realExecute():" + e.Message, e);
                // Rethrown as a plain Exception whose message puts the method name before the
                // original text, with the original kept as InnerException.
                throw new Exception("Entering AddressValidationInterfaceImpl.realExecute():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting AddressValidationInterfaceImpl.realExecute()");
            return uICOutput;
        }

        private UICOutput validateAddress(AddressValidationRequestDto requestDto, AppErrors appErrors, SessionContext sentContext)
        {
            logger.debug("Entering AddressValidationInterfaceImpl.validateAddress()");
            UICOutput retUICOutput = null;
            string requestString = string.Empty;
            string responseXml = string.Empty;
            string responseString = string.Empty;
            SessionContext context = sentContext;
            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                requestString = StringUtil.getSerializedXml(typeof(AddressValidationRequestDto), requestDto);
                logger.info("AddressValidationInterfaceImpl.validateAddress Request XML: " + requestString);
                // The request XML is saved to the audit row first, so the request is kept even
                // when the catch path runs.
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                throw new Exception("Not implemented");
            }
            catch (Exception e)
            {
                logger.fatal("Entering AddressValidationInterfaceImpl.validateAddress():" + e.Message, e);
                // GEN1307 is filled with the method name and the exception message. The output's
                // Status of "1" is set only on this failure path, while the CMVS services use "0"
                // for a produced reply.
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "validateAddress", e.Message }));
                retUICOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                retUICOutput.AppErrors.addAppErrors(appErrors);
            }
            finally
            {
                // responseXml is never set in the try block, so when errors were recorded it is
                // filled with the extracted error text. That text is what gets logged and stored
                // as ResponseXml.
                if (StringUtil.isEmptyTrim(responseXml) && retUICOutput != null && appUtil.extractErrors(retUICOutput.AppErrors) != null)
                {
                    responseXml = appUtil.extractString(retUICOutput.AppErrors);
                }

                logger.info("AddressValidationInterfaceImpl.validateAddress Response XML: " + responseXml);
                // ResponseDto is always null on this path, so the audit row is updated whenever
                // an output exists.
                if (retUICOutput != null)
                {
                    uicMaster.ResponseXml = responseXml;
                    uicMaster.FailureCode = retUICOutput.ErrorCode;
                    uicMaster.FailureReason = retUICOutput.ErrorMessage;
                    uicMaster.ReturnStatus = retUICOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.info("End Time : " + DateTime.Now.ToString());
                logger.debug("Exiting AddressValidationInterfaceImpl.validateAddress()");
            }
            return retUICOutput;
        }

        #endregion
    }
}
