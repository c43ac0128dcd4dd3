/*
 * Turns a mobile request into a call on IMobileCommandService, choosing the operation by the exact
 * three-letter OperationName code and returning the result inside a UICOutput. For each code,
 * ExecuteMobileRequest casts ParameterDto to the expected request type. That request's
 * CORE_APP_VRSN is handed to InterfaceGetInstance on the Unity container to get the service
 * instance. Session values are passed on as each method's signature requires, and the credential
 * download also receives the session's IPAddress. Failures are logged and swallowed, so the caller
 * gets back an output whose ResponseDto was never set.
 */
namespace IRPServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService
{
    using System;
    using Unity;
    using Utility.Standard.Dto.Mobile;
    using Utility.Standard.Dto.UIC;
    using Utility.Standard.Util;

    /// <summary>
    /// Implements UICConnector with a virtual dispatch method that subclasses may override.
    /// </summary>
    public class UICConnectorImpl_V2 : UICConnector
    {

        /// <summary>
        /// Injected once through the constructor and used for every request to obtain the command
        /// service.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Logger bound to this class type, used for the entry, exit and failure messages around
        /// each request.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(UICConnectorImpl_V2));

        /// <summary>
        /// Stores the container without validating it. Any problem with it appears on the first
        /// request and is caught by the handler there.
        /// </summary>
        public UICConnectorImpl_V2(IUnityContainer container)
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
            // Allocated outside the try block so that the method can return it after an exception.
            // ResponseDto is set only by a successful case.
            UICOutput uicOutput = new UICOutput();
            try
            {
                // Codes are compared exactly and case-sensitively. An unknown code leaves the
                // output empty and logs nothing beyond entry and exit. A null uicInput throws here
                // and is handled by the catch.
                switch (uicInput.OperationName)
                {
                    // In each case, a wrong DTO type raises InvalidCastException. A null
                    // ParameterDto raises NullReferenceException when CORE_APP_VRSN is read. Both
                    // are caught.
                    case "GBD":
                        {
                            MBasicReqDto mBasicReqDto = (MBasicReqDto)uicInput.ParameterDto;
                            // Null-conditional access means a missing SessionContext sends null
                            // language and workstation values rather than failing. For example,
                            // "GAD" with an MAccountReqDto leads to GetAccountDetail(dto,
                            // language, workstation) on the service chosen by that DTO's
                            // CORE_APP_VRSN.
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mBasicReqDto.CORE_APP_VRSN).GetBasicDetails((MBasicReqDto)uicInput.ParameterDto, uicInput.SessionContext?.UserLanguagePref, uicInput.SessionContext?.WorkstationId);
                            break;
                        }
                    case "GAD":
                        {
                            MAccountReqDto mAccountReqDto = (MAccountReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mAccountReqDto.CORE_APP_VRSN).GetAccountDetail((MAccountReqDto)uicInput.ParameterDto, uicInput.SessionContext?.UserLanguagePref, uicInput.SessionContext?.WorkstationId);
                            break;
                        }

                    // The fleet list is called with the workstation id only, and no language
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
                    // Starting here, each operation receives the entire SessionContext, which can
                    // be null. The service decides how to treat that.
                    case "GVL":
                        {
                            MVehicleListReqDto mVehicleListReqDto = (MVehicleListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mVehicleListReqDto.CORE_APP_VRSN).GetVehicleList((MVehicleListReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Vehicle detail takes an MVehicleListReqDto, the same type that "GVL" uses.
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
                    case "DCP":
                        {
                            MCredentialReqDto mCredentialReqDto = (MCredentialReqDto)uicInput.ParameterDto;
                            // The session's IPAddress is passed as the second argument, or null
                            // when SessionContext is missing, along with the full session context.
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mCredentialReqDto.CORE_APP_VRSN).DownloadCredential((MCredentialReqDto)uicInput.ParameterDto, uicInput.SessionContext?.IPAddress, uicInput.SessionContext);
                            break;
                        }

                    case "GRC":
                        {
                            MReasonCodeListReqDto mReasonCodeListReqDto = (MReasonCodeListReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mReasonCodeListReqDto.CORE_APP_VRSN).GetReasonCodeList((MReasonCodeListReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Transaction processing gets null as its second argument, even though
                    // IPAddress is available in the session.
                    case "TRP":
                        {
                            MTranscationReqDto mTranscationReqDto_ = (MTranscationReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mTranscationReqDto_.CORE_APP_VRSN).TransactionProcess((MTranscationReqDto)uicInput.ParameterDto, null, uicInput.SessionContext);
                            break;
                        }
                    // Validation requests follow the same pattern: cast, use CORE_APP_VRSN to get
                    // the service, then call the method with the session.
                    case "VAV":
                        {
                            MValidateVehicleReqDto mValidateVehicleReqDto = (MValidateVehicleReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mValidateVehicleReqDto.CORE_APP_VRSN).ValidateVehicle((MValidateVehicleReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                    // Supplement validation takes MSuppValReqDto, not the MSupplementReqDto used
                    // by "GSL" and "GSD".
                    case "VAS":
                        {
                            MSuppValReqDto mSuppValReqDto = (MSuppValReqDto)uicInput.ParameterDto;
                            uicOutput.ResponseDto = this._container.InterfaceGetInstance<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService>(mSuppValReqDto.CORE_APP_VRSN).ValidateSupplement((MSuppValReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // The failure is logged at fatal level with the exception attached. No rethrow
                // happens, so the caller cannot tell a failure from an unknown code except by the
                // missing ResponseDto.
                logger.fatal("Exception occurred into UICConnectorImpl_V1().ExecuteMobileRequest, Message:" + e.Message, e);
            }
            logger.info("Exiting from UICConnectorImpl_V1().ExecuteMobileRequest");
            // Carries the service result after a matched, successful code. Otherwise it comes back
            // with ResponseDto unassigned.
            return uicOutput;
        }


        #endregion
    }
}
