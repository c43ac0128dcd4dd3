/*
 * Routes a mobile request to a service method chosen by its operation code and wraps the result in
 * a UICOutput. ExecuteMobileRequest switches on OperationName and casts ParameterDto to the DTO
 * type that code expects. It then asks UnityConfig.InterfaceGetInstance for a mobile command or
 * query service from the injected container, passing the DTO's CORE_APP_VRSN. The service's return
 * value becomes ResponseDto. Exceptions raised during dispatch are caught and logged, so callers
 * get a UICOutput back instead of an exception and must check ResponseDto.
 */
using System;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService
{
    public class UICConnectorImpl_V1 : UICConnector
    {

        /// <summary>
        /// Container handed to UnityConfig.InterfaceGetInstance on every dispatch; stored as given,
        /// with no null check.
        /// </summary>
        private IUnityContainer _container;

        private AppLogger logger = new AppLogger(typeof(UICConnectorImpl_V1));

        /// <summary>
        /// Nothing is resolved here, so a container problem surfaces only when a request is
        /// dispatched, inside the try block.
        /// </summary>
        public UICConnectorImpl_V1(IUnityContainer container)
        {
            this._container = container;

        }

        /// <summary>
        /// Returns the UICOutput created here. An OperationName matching none of the nine codes,
        /// null included, skips the switch and leaves ResponseDto unset. A null uicInput, a
        /// ParameterDto of the wrong type (InvalidCastException) or a failure in the lookup or
        /// service call is logged as fatal and also leaves ResponseDto unset.
        /// </summary>
        public virtual UICOutput ExecuteMobileRequest(UICInput uicInput)
        {
            logger.info("Entering into UICConnectorImpl_V1().ExecuteMobileRequest");
            UICOutput uicOutput = new UICOutput();
            try
            {
                // Codes match exactly and case-sensitively, so "auth" or "AUTH " falls through
                // with no response.
                switch (uicInput.OperationName)
                {
                    case "AUTH":
                        // This first cast only reads CORE_APP_VRSN, which is passed to the lookup;
                        // the call below casts ParameterDto again.
                        MAuthRequestDto mAuthReqDto = (MAuthRequestDto)uicInput.ParameterDto;
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mAuthReqDto.CORE_APP_VRSN).UserAuthJSONService((MAuthRequestDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "GRD":
                        MRegistrationReqDto mRegistrationReqDto = ((MRegistrationReqDto)uicInput.ParameterDto);
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mRegistrationReqDto.CORE_APP_VRSN).ExecuteRegistration((MRegistrationReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "IPA":
                        MInitPaymentReqDto mInitPaymentReqDto = ((MInitPaymentReqDto)uicInput.ParameterDto);
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mInitPaymentReqDto.CORE_APP_VRSN).InitPaymentAddToCart((MInitPaymentReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "GPH":
                        MAccountReqDto mAccountReqDto = (MAccountReqDto)uicInput.ParameterDto;
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mAccountReqDto.CORE_APP_VRSN).GetPaymentHistory((MAccountReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "ALS":
                        MAlertStatusDtoList mAlertStatusDtoList = (MAlertStatusDtoList)uicInput.ParameterDto;
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mAlertStatusDtoList.CORE_APP_VRSN).AlertsStatusProcess((MAlertStatusDtoList)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "GAS":
                        MAlertStatusDtoList mAlertStatusDtoList2 = (MAlertStatusDtoList)uicInput.ParameterDto;
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mAlertStatusDtoList2.CORE_APP_VRSN).GetAlertsStatus((MAlertStatusDtoList)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "GWL":
                        MFindLocationReqDto mFindLocationReqDto = (MFindLocationReqDto)uicInput.ParameterDto;
                        // Unlike the other eight codes, GWL goes to IMobileQueryService, and its
                        // call receives no SessionContext.
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileQueryService>(_container, mFindLocationReqDto.CORE_APP_VRSN).GetWeightLocation((MFindLocationReqDto)uicInput.ParameterDto);
                        break;

                    case "EFP":
                        MForgotPasswordReqDto mForgotPasswordReqDto = ((MForgotPasswordReqDto)uicInput.ParameterDto);
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mForgotPasswordReqDto.CORE_APP_VRSN).ExecuteForgotPassword((MForgotPasswordReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    case "SUEL":
                        MblErrorLogReqDto mblErrorLogReqDto = ((MblErrorLogReqDto)uicInput.ParameterDto);
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mblErrorLogReqDto.CORE_APP_VRSN).SendUserErrorLogDetail((MblErrorLogReqDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;
                }

            }
            catch (Exception ex)
            {
                // Because the exception is swallowed, the caller sees the failure only as a
                // UICOutput without a ResponseDto.
                logger.fatal("Exception occurred into UICConnectorImpl_V1().ExecuteMobileRequest, Message:" + ex.Message, ex);
            }

            logger.info("Exiting from UICConnectorImpl_V1().ExecuteMobileRequest");
            return uicOutput;
        }
    }
}
