/*
 * Serves the mobile app's calls as POST endpoints under the v2 route prefix. Each action forwards
 * the request body to the service layer and returns the service's answer as JSON. Every action
 * builds a UICInput with interface name MOBILE, an operation code and the body as ParameterDto. It
 * then obtains a UICConnector from UnityConfig.InterfaceGetInstance, using the injected Unity
 * container and the request's CORE_APP_VRSN. It calls ExecuteMobileRequest and casts ResponseDto
 * to its own return type. Apart from the container, nothing is stored on the controller.
 */
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Inbound.Service;
using Microsoft.AspNetCore.Mvc;
using Unity;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.User;

namespace EntMvc.Core.Controllers.V2
{
    /// <summary>
    /// The class prefix combines with each action's Route attribute. For example, PostRegistration
    /// answers POST v2/ExecuteRegistration.
    /// </summary>
    [Route("v2")]
    public class V2_MobileServiceController : Controller
    {
        /// <summary>
        /// Held only to be passed into UnityConfig.InterfaceGetInstance on every call, so the
        /// connector is resolved per request.
        /// </summary>
        private IUnityContainer _container;

        public V2_MobileServiceController(IUnityContainer container)
        {
            _container = container;          
        }

        /// <summary>
        /// Operation code AUTH. The caller receives whatever MUserDto the connector produced.
        /// </summary>
        [HttpPost]
        [Route("UserAuthJSONService")]
        public virtual MUserDto PostAuthenticationService([FromBody] MAuthRequestDto mAuthRequestDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "AUTH";
            uicInput.ParameterDto = mAuthRequestDto;
            // The connector lookup depends on the container and the body's CORE_APP_VRSN. The v2
            // prefix is not passed to it.
            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mAuthRequestDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);

            // A ResponseDto of a different type makes this cast throw InvalidCastException. A null
            // one comes back as null.
            return (MUserDto)output.ResponseDto;
        }

        /// <summary>
        /// Operation code GRD, with the registration body passed through as the parameter.
        /// </summary>
        [HttpPost]
        [Route("ExecuteRegistration")]
        public virtual MRegistrationRespDto PostRegistration([FromBody] MRegistrationReqDto mRegRequestpDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "GRD";
            uicInput.ParameterDto = mRegRequestpDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mRegRequestpDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MRegistrationRespDto)output.ResponseDto;
        }

        /// <summary>
        /// Operation code IPA. This is the only action in this controller that sets a
        /// SessionContext field before the call.
        /// </summary>
        [HttpPost]
        [Route("InitPaymentAddToCart")]
        public virtual MPaymentRespDto PostAddToCart([FromBody] MInitPaymentReqDto mInitPaymentReqDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "IPA";
            uicInput.ParameterDto = mInitPaymentReqDto;
            uicInput.SessionContext.IPAddress = HttpContext.Connection.RemoteIpAddress.ToString(); // the caller's address, which the payment's activity log records

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mInitPaymentReqDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MPaymentRespDto)output.ResponseDto;
        }

        /// <summary>
        /// Bound to POST despite the Get name, because the account query is read from the JSON
        /// body. Operation code GPH.
        /// </summary>
        [HttpPost]
        [Route("GetPaymentHistory")]
        public virtual MPaymentHistListDto GetPaymentHistory([FromBody] MAccountReqDto mAccountReqDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "GPH";
            uicInput.ParameterDto = mAccountReqDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mAccountReqDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MPaymentHistListDto)output.ResponseDto;
        }

        /// <summary>
        /// ALS and GAS share MAlertStatusDtoList as input. ALS answers with an MAlertStatusRespDto,
        /// while GAS answers with the list type.
        /// </summary>
        [HttpPost]
        [Route("AlertsStatusProcess")]
        public virtual MAlertStatusRespDto PostAlertsStatusProcess([FromBody] MAlertStatusDtoList mdAlertStatusDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "ALS";
            uicInput.ParameterDto = mdAlertStatusDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mdAlertStatusDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MAlertStatusRespDto)output.ResponseDto;
        }

        [HttpPost]
        [Route("GetAlertsStatus")]
        public virtual MAlertStatusDtoList GetAlertsStatus([FromBody] MAlertStatusDtoList mdAlertStatusDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "GAS";
            uicInput.ParameterDto = mdAlertStatusDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mdAlertStatusDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MAlertStatusDtoList)output.ResponseDto;
        }

        /// <summary>
        /// Operation code GWL.
        /// </summary>
        [HttpPost]
        [Route("GetWeightLocation")]
        public virtual MFindLocationRespDto GetWeightLocation([FromBody] MFindLocationReqDto mFindLocationReqDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "GWL";
            uicInput.ParameterDto = mFindLocationReqDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mFindLocationReqDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MFindLocationRespDto)output.ResponseDto;
        }

        /// <summary>
        /// Operation code EFP.
        /// </summary>
        [HttpPost]
        [Route("ExecuteForgotPassword")]
        public virtual MForgotPasswordRespDto PostForgotPassword([FromBody] MForgotPasswordReqDto mForgotPasswordReqDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "EFP";
            uicInput.ParameterDto = mForgotPasswordReqDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mForgotPasswordReqDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            return (MForgotPasswordRespDto)output.ResponseDto;
        }

        [HttpPost]
        [Route("SendUserErrorLogDetail")]
        public virtual bool PostSendUserErrorLogDetail([FromBody] MblErrorLogReqDto mblErrorLogReqDto)
        {
            UICInput uicInput = new UICInput();
            uicInput.InterfaceName = "MOBILE";
            uicInput.OperationName = "SUEL";
            uicInput.ParameterDto = mblErrorLogReqDto;

            UICOutput output = UnityConfig.InterfaceGetInstance<UICConnector>(_container, mblErrorLogReqDto.CORE_APP_VRSN).ExecuteMobileRequest(uicInput);
            // The result must be a boxed bool. A null ResponseDto throws NullReferenceException on
            // unboxing, and another type throws InvalidCastException.
            return (bool)output.ResponseDto;
        }
    }
}
