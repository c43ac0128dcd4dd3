/*
 * Serves the same mobile operations as V1_MobileServiceController, but under the "v2" route
 * prefix, with identical action routes, operation codes and request and response types. Each POST
 * action packs its bound body into a UICInput with interface "MOBILE" and an operation code. It
 * then asks IRPServiceLayer.UnityConfig.InterfaceGetInstance for a UICConnector, using the stored
 * Unity container and the body's CORE_APP_VRSN. Finally it returns the connector's ResponseDto
 * cast to the action's return type. The prefix therefore only chooses which controller handles the
 * call, and the version value in the body is what gets passed to the connector lookup.
 */
using Microsoft.AspNetCore.Mvc;
using Unity;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;

namespace IRPMvc.Core.Controllers.V2
{
    /// <summary>
    /// Every action answers at "v2/&lt;action route&gt;", for example POST v2/GetSupplementList.
    /// </summary>
    [Route("v2")]
    public class V2_MobileServiceController : Controller
    {
        /// <summary>
        /// Set once by the constructor. Each action passes it on to InterfaceGetInstance instead of
        /// resolving anything from it directly.
        /// </summary>
        private IUnityContainer _container;


        /// <summary>
        /// Only stores the container. The connector depends on a per-request version field, so it
        /// cannot be resolved at construction time.
        /// </summary>
        public V2_MobileServiceController(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Operation "GBD". As in every action here, a null body makes the CORE_APP_VRSN read throw
        /// NullReferenceException. A ResponseDto of an unexpected type makes the explicit cast
        /// throw InvalidCastException. Neither case is caught in this controller.
        /// </summary>
        [HttpPost, Route("GetBasicDetails")]
        public virtual MBasicDto GetBasicDetails([FromBody] MBasicReqDto mBasicReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GBD";
            uICInput.ParameterDto = mBasicReqDto;
            // The lookup is repeated on each call with the request's own version value. Any choice
            // between connector instances therefore happens per request, not per controller.
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mBasicReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MBasicDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GAD", with MAccountReqDto in and MAccountDto out.
        /// </summary>
        [HttpPost, Route("GetAccountDetail")]
        public virtual MAccountDto GetAccountDetail([FromBody] MAccountReqDto mAccountReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GAD";
            uICInput.ParameterDto = mAccountReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mAccountReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MAccountDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GFL", the list form paired with "GFD" below.
        /// </summary>
        [HttpPost, Route("GetFleetList")]
        public virtual MFleetListDto GetFleetList([FromBody] MFleetListReqDto mFleetListReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GFL";
            uICInput.ParameterDto = mFleetListReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mFleetListReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MFleetListDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GFD", taking MFleetReqDto rather than the list request type.
        /// </summary>
        [HttpPost, Route("GetFleetDetail")]
        public virtual MFleetDto GetFleetDetail([FromBody] MFleetReqDto mFleetReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GFD";
            uICInput.ParameterDto = mFleetReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mFleetReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MFleetDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GVL". Its request type is reused by GetVehicleDetail.
        /// </summary>
        [HttpPost, Route("GetVehicleList")]
        public virtual MVehicleListDto GetVehicleList([FromBody] MVehicleListReqDto mVehicleListReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GVL";
            uICInput.ParameterDto = mVehicleListReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mVehicleListReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MVehicleListDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Shares MVehicleListReqDto with GetVehicleList, so the connector can tell the two apart
        /// only by the code "GVD" versus "GVL".
        /// </summary>
        [HttpPost, Route("GetVehicleDetail")]
        public virtual MVehicleDto GetVehicleDetail([FromBody] MVehicleListReqDto mVehicleListReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GVD";
            uICInput.ParameterDto = mVehicleListReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mVehicleListReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MVehicleDto)authOutput.ResponseDto;
        }

        [HttpPost, Route("GetSupplementList")]
        public virtual MSupplementListDto GetSupplementList([FromBody] MSupplementReqDto mSupplementReqDto)
        {
            // Normalizes a lone "_" in Statuses to an empty string and leaves every other value,
            // null included, as sent. For example, "_" becomes "" and "A,B" stays "A,B". The
            // rewrite happens on the bound object before it becomes ParameterDto.
            mSupplementReqDto.Statuses = mSupplementReqDto.Statuses == "_" ? "" : mSupplementReqDto.Statuses;
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GSL";
            uICInput.ParameterDto = mSupplementReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mSupplementReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MSupplementListDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Repeats the Statuses normalization on the same MSupplementReqDto type and sends code
        /// "GSD" instead of "GSL".
        /// </summary>
        [HttpPost, Route("GetSupplementDetail")]
        public virtual MSupplementDto GetSupplementDetail([FromBody] MSupplementReqDto mSupplementReqDto)
        {
            mSupplementReqDto.Statuses = mSupplementReqDto.Statuses == "_" ? "" : mSupplementReqDto.Statuses;
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GSD";
            uICInput.ParameterDto = mSupplementReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mSupplementReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MSupplementDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GCL", returning the credential list.
        /// </summary>
        [HttpPost, Route("GetCredentialList")]
        public virtual MCredentialListDto GetCredentialList([FromBody] MCredentialReqDto mCredentialReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GCL";
            uICInput.ParameterDto = mCredentialReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mCredentialReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MCredentialListDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Exposed as "DownloadCredential" but implemented by GetCredential with code "DCP". It
        /// takes the same MCredentialReqDto as GetCredentialList.
        /// </summary>
        [HttpPost, Route("DownloadCredential")]
        public virtual MDownCredentialDto GetCredential([FromBody] MCredentialReqDto mCredentialReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "DCP";
            uICInput.ParameterDto = mCredentialReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mCredentialReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MDownCredentialDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GRC", cast to MReasonDto.
        /// </summary>
        [HttpPost, Route("GetReasonCodeList")]
        public virtual MReasonDto GetReasonCodeList([FromBody] MReasonCodeListReqDto mReasonCodeListReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GRC";
            uICInput.ParameterDto = mReasonCodeListReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mReasonCodeListReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MReasonDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// The method PostTransactionProcess answers at route "TransactionProcess" and sends "TRP".
        /// </summary>
        [HttpPost, Route("TransactionProcess")]
        public virtual MTranscationRespDto PostTransactionProcess([FromBody] MTranscationReqDto mTranscationReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "TRP";
            uICInput.ParameterDto = mTranscationReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mTranscationReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MTranscationRespDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "VAV", with MValidateVehicleReqDto in and MValidateVehicleRespDto out.
        /// </summary>
        [HttpPost, Route("ValidateVehicle")]
        public virtual MValidateVehicleRespDto ValidateVehicle([FromBody] MValidateVehicleReqDto mValidateVehicleReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "VAV";
            uICInput.ParameterDto = mValidateVehicleReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mValidateVehicleReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MValidateVehicleRespDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "VAS", with MSuppValReqDto in and MSuppValRespDto out.
        /// </summary>
        [HttpPost, Route("ValidateSupplement")]
        public virtual MSuppValRespDto ValidateSupplement([FromBody] MSuppValReqDto mSuppValReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "VAS";
            uICInput.ParameterDto = mSuppValReqDto;
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mSuppValReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MSuppValRespDto)authOutput.ResponseDto;
        }

    }
}
