/*
 * Dispatches a mobile request to one IMobileCommandService operation, picked by the three-letter
 * OperationName code, and wraps that operation's result in a UICOutput. ExecuteMobileRequest casts
 * uicInput.ParameterDto to the request type each code expects and reads that request's
 * CORE_APP_VRSN. It passes that value to InterfaceGetInstance on the injected Unity container to
 * get the service, then calls the matching method. Depending on the operation's signature, it
 * forwards the language preference, the workstation id or the whole SessionContext. Exceptions are
 * logged rather than rethrown, so a failed call still returns a UICOutput with ResponseDto left
 * unassigned.
 */
namespace IRPServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService
{
    using System;
    using Unity;
    using Utility.Standard.Dto.Mobile;
    using Utility.Standard.Dto.UIC;
    using Utility.Standard.Util;

    /// <summary>
    /// Implements UICConnector. ExecuteMobileRequest is virtual, so a subclass can override the
    /// whole dispatch.
    /// </summary>
    public class UICConnectorImpl_V1 : UICConnector
    {

        /// <summary>
        /// Injected through the constructor and read on every request to get the command service
        /// instance. Nothing reassigns it after construction.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Per-instance logger bound to this class type. It records entry, exit and any failure of
        /// each request.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(UICConnectorImpl_V1));

        /// <summary>
        /// Keeps the container exactly as given. There is no null check here, so a bad container
        /// only shows up when the first request tries to use it.
        /// </summary>
        public UICConnectorImpl_V1(IUnityContainer container)
        {
            this._container = container;
        }

        #region Mobile



        /// <summary>
        /// To Execute Mobile Request
        /// </summary>
        /// <param name="uicInput">UICInput</param>
        /// <returns>UICOutput</returns>
        public virtual UICOutput ExecuteMobileRequest(UICInput uicInput)
        {
            logger.info("Entering into UICConnectorImpl_V1().ExecuteMobileRequest");
            // Created before the try block so it can still be returned when dispatch throws.
            // ResponseDto stays at its default until a case assigns it.
            UICOutput uicOutput = new UICOutput();
            try
            {
                // This is an exact, case-sensitive string match. A code such as "gbd", or any code
                // not listed, falls through without an error and returns the empty output. A null
                // uicInput fails here, inside the try, and is handled by the catch.
                switch (uicInput.OperationName)
                {
                    // Every case first casts ParameterDto to its request type. A DTO of another
                    // type throws InvalidCastException. A null ParameterDto casts to null and then
                    // throws NullReferenceException when CORE_APP_VRSN is read. Both are caught
                    // below.
                    case "GBD":
                        {
                            MBasicReqDto mBasicReqDto = (MBasicReqDto)uicInput.ParameterDto;
                            // The ?. operators let a request without a SessionContext through,
                            // sending null language and workstation values instead of throwing.
                            // For example, "GBD" with an MBasicReqDto gets the service for that
                            // DTO's CORE_APP_VRSN and calls GetBasicDetails(dto, language,
                            // workstation).
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mBasicReqDto.CORE_APP_VRSN).GetBasicDetails((MBasicReqDto)uicInput.ParameterDto, uicInput.SessionContext?.UserLanguagePref, uicInput.SessionContext?.WorkstationId);
                            break;
                        }
                    case "GAD":
                        {
                            MAccountReqDto mAccountReqDto = (MAccountReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mAccountReqDto.CORE_APP_VRSN).GetAccountDetail((MAccountReqDto)uicInput.ParameterDto, uicInput.SessionContext?.UserLanguagePref, uicInput.SessionContext?.WorkstationId);
                            break;
                        }

                    // The fleet list call receives only the workstation id, with no language
                    // preference.
                    case "GFL":
                        {
                            MFleetListReqDto mAccountReqDto = (MFleetListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mAccountReqDto.CORE_APP_VRSN).GetFleetList((MFleetListReqDto)uicInput.ParameterDto, uicInput.SessionContext?.WorkstationId);
                            break;
                        }
                    case "GFD":
                        {
                            MFleetReqDto mAccountReqDto = (MFleetReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mAccountReqDto.CORE_APP_VRSN).GetFleetDetail((MFleetReqDto)uicInput.ParameterDto, uicInput.SessionContext?.UserLanguagePref, uicInput.SessionContext?.WorkstationId);
                            break;
                        }
                    // From this case on, each operation receives the whole SessionContext, which
                    // may be null. Any null handling is left to the service method.
                    case "GVL":
                        {
                            MVehicleListReqDto mVehicleListReqDto = (MVehicleListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mVehicleListReqDto.CORE_APP_VRSN).GetVehicleList((MVehicleListReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Vehicle detail reads the same MVehicleListReqDto type as "GVL", so callers
                    // send one DTO shape for both the list and the detail.
                    case "GVD":
                        {
                            MVehicleListReqDto mVehicleListReqDto = (MVehicleListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mVehicleListReqDto.CORE_APP_VRSN).GetVehicleDetail((MVehicleListReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    case "GSL":
                        {
                            MSupplementReqDto mSupplementReqDto = (MSupplementReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mSupplementReqDto.CORE_APP_VRSN).GetSupplementList((MSupplementReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    case "GSD":
                        {
                            MSupplementReqDto mSupplementReqDto = (MSupplementReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mSupplementReqDto.CORE_APP_VRSN).GetSupplementDetail((MSupplementReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    case "GCL":
                        {
                            MCredentialReqDto mCredentialReqDto = (MCredentialReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mCredentialReqDto.CORE_APP_VRSN).GetCredentialList((MCredentialReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // The credential download is called with null as its second argument, followed
                    // by the session context.
                    case "DCP":
                        {
                            MCredentialReqDto mCredentialReqDto = (MCredentialReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mCredentialReqDto.CORE_APP_VRSN).DownloadCredential((MCredentialReqDto)uicInput.ParameterDto, null, uicInput.SessionContext);
                            break;
                        }

                    case "GRC":
                        {
                            MReasonCodeListReqDto mReasonCodeListReqDto = (MReasonCodeListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mReasonCodeListReqDto.CORE_APP_VRSN).GetReasonCodeList((MReasonCodeListReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Transaction processing likewise gets null as its middle argument and the
                    // full session context as its last.
                    case "TRP":
                        {                          
                            MTranscationReqDto mTranscationReqDto_ = (MTranscationReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mTranscationReqDto_.CORE_APP_VRSN).TransactionProcess((MTranscationReqDto)uicInput.ParameterDto, null, uicInput.SessionContext);
                            break;
                        }
                    // The vehicle validation request is cast to MValidateVehicleReqDto, and its
                    // CORE_APP_VRSN selects the service like every other case.
                    case "VAV":
                        {
                            MValidateVehicleReqDto mValidateVehicleReqDto = (MValidateVehicleReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mValidateVehicleReqDto.CORE_APP_VRSN).ValidateVehicle((MValidateVehicleReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Supplement validation uses MSuppValReqDto, which is a different type from
                    // the MSupplementReqDto read by "GSL" and "GSD".
                    case "VAS":
                        {
                            MSuppValReqDto mSuppValReqDto= (MSuppValReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mSuppValReqDto.CORE_APP_VRSN).ValidateSupplement((MSuppValReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // The exception is logged at fatal level with its message and the exception
                // object. Each assignment to ResponseDto happens only after the service call
                // returns, so a throw leaves the output empty.
                logger.fatal("Exception occurred into UICConnectorImpl_V1().ExecuteMobileRequest, Message:" + e.Message, e);
            }
            logger.info("Exiting from UICConnectorImpl_V1().ExecuteMobileRequest");
            // Returned after a matched code with the service result, or after an unmatched code or
            // a caught failure with no ResponseDto.
            return uicOutput;
        }


        #endregion
    }
}
