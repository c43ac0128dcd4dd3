/*
 * Dispatches a mobile UICInput to one service method selected by its OperationName and returns the
 * result in a UICOutput. For each of nine operation codes, ExecuteMobileRequest casts ParameterDto
 * to that code's DTO. It obtains an IMobileCommandService or IMobileQueryService through
 * UnityConfig.InterfaceGetInstance, using the stored container and the DTO's CORE_APP_VRSN. The
 * service's result is stored in ResponseDto. A catch-all handler logs any failure, so callers see
 * an error as a missing ResponseDto rather than as a thrown exception.
 */
using System;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService
{
    public class UICConnectorImpl_V2 : UICConnector
    {

        /// <summary>
        /// Held for the service lookups made on each request; within this class only the
        /// constructor assigns it.
        /// </summary>
        private IUnityContainer _container;

        private AppLogger logger = new AppLogger(typeof(UICConnectorImpl_V2));

        /// <summary>
        /// Only stores the container; resolution happens per request inside the try block, so
        /// lookup failures are logged rather than thrown from here.
        /// </summary>
        public UICConnectorImpl_V2(IUnityContainer container)
        {
            this._container = container;

        }

        /// <summary>
        /// Builds the UICOutput before the try, so it can be returned whether dispatch succeeds,
        /// matches no code or fails. ResponseDto stays unassigned when OperationName is null or
        /// unrecognized, when uicInput is null, or when ParameterDto is not the expected DTO type.
        /// The same happens when the lookup or service call throws.
        /// </summary>
        public virtual UICOutput ExecuteMobileRequest(UICInput uicInput)
        {
            logger.info("Entering into UICConnectorImpl_V1().ExecuteMobileRequest");
            UICOutput uicOutput = new UICOutput();
            try
            {
                // Plain string switch with exact, case-sensitive comparison and no default branch,
                // so an unknown code yields an empty output and nothing is logged beyond entry and
                // exit.
                switch (uicInput.OperationName)
                {
                    case "AUTH":
                        MAuthRequestDto mAuthReqDto = (MAuthRequestDto)uicInput.ParameterDto;
                        uicOutput.ResponseDto = UnityConfig.InterfaceGetInstance<IMobileCommandService>(_container, mAuthReqDto.CORE_APP_VRSN).UserAuthJSONService((MAuthRequestDto)uicInput.ParameterDto, uicInput.SessionContext);
                        break;

                    // Example: "GRD" with an MRegistrationReqDto passes its CORE_APP_VRSN to the
                    // lookup, then calls ExecuteRegistration with the same DTO and the
                    // SessionContext. An MAuthRequestDto here instead throws InvalidCastException
                    // and ends in the catch.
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
                        // GWL is the one code routed to the query service, and its call takes the
                        // DTO without a SessionContext.
                        MFindLocationReqDto mFindLocationReqDto = (MFindLocationReqDto)uicInput.ParameterDto;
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
                logger.fatal("Exception occurred into UICConnectorImpl_V1().ExecuteMobileRequest, Message:" + ex.Message, ex);
            }

            logger.info("Exiting from UICConnectorImpl_V1().ExecuteMobileRequest");
            return uicOutput;
        }
    }
}
