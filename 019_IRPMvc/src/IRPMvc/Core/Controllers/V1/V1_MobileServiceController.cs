/*
 * Exposes POST endpoints under the "v1" prefix for a mobile client. Each action wraps its JSON
 * request body in a UICInput tagged with interface "MOBILE" and a three-letter operation code. On
 * every call, the injected Unity container and the request's CORE_APP_VRSN value are passed to
 * IRPServiceLayer.UnityConfig.InterfaceGetInstance to get a UICConnector. That connector's
 * ExecuteMobileRequest does the work, and the action casts the returned ResponseDto to its own
 * response type. Nothing is cached between calls, and no action catches exceptions, so a failure
 * in the lookup or the execution propagates to the ASP.NET Core pipeline.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Unity;
using Utility.Core;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;

namespace IRPMvc.Core.Controllers.V1
{
    /// <summary>
    /// The class-level route puts every action at "v1/&lt;action route&gt;", for example POST
    /// v1/GetFleetList. V2_MobileServiceController declares the same action routes under "v2".
    /// </summary>
    [Route("v1")]
    public class V1_MobileServiceController : Controller
    {
        /// <summary>
        /// Assigned only in the constructor and read by every action as the first argument of the
        /// connector lookup. The container is never queried directly in this class.
        /// </summary>
        private IUnityContainer _container;


        /// <summary>
        /// No connector is resolved here. Lookup is deferred to each action, because it needs the
        /// CORE_APP_VRSN value that only arrives with the request body.
        /// </summary>
        public V1_MobileServiceController(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Sends operation "GBD". Every action follows the same steps: build the input, resolve the
        /// connector, execute, then cast. If the body fails to bind and the parameter is null,
        /// reading CORE_APP_VRSN throws NullReferenceException before any connector is reached. If
        /// ResponseDto holds a type other than the declared return type, the cast throws
        /// InvalidCastException.
        /// </summary>
        [HttpPost, Route("GetBasicDetails")]
        public virtual MBasicDto GetBasicDetails([FromBody] MBasicReqDto mBasicReqDto)
        {
            UICInput uICInput = new UICInput();
            uICInput.InterfaceName = "MOBILE";
            uICInput.OperationName = "GBD";
            uICInput.ParameterDto = mBasicReqDto;
            // The connector is looked up per request, keyed by the version field in the body. Two
            // requests carrying different CORE_APP_VRSN values may therefore get different
            // instances. The OperationName set above tells ExecuteMobileRequest which mobile
            // operation to run.
            UICOutput authOutput = IRPServiceLayer.UnityConfig.
            InterfaceGetInstance<IRPServiceLayer.Standard.Inbound.Service.UICConnector>(_container, (mBasicReqDto.CORE_APP_VRSN)).
            ExecuteMobileRequest(uICInput);
            return (MBasicDto)authOutput.ResponseDto;
        }

        /// <summary>
        /// Operation "GAD". It differs from GetBasicDetails only in its request and response types
        /// and its code.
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
        /// Operation "GFL". The result is cast to MFleetListDto.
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
        /// Operation "GFD", the per-fleet counterpart of "GFL", with its own request type
        /// MFleetReqDto.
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
        /// Operation "GVL", taking MVehicleListReqDto.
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
        /// Binds the same MVehicleListReqDto as GetVehicleList. Only the operation code "GVD"
        /// instead of "GVL", plus the response cast to MVehicleDto, separates a detail request from
        /// a list request.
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
            // A Statuses value of exactly "_" is replaced by an empty string before dispatch,
            // while any other value, null included, is left unchanged. For example, "_" becomes ""
            // but "A" stays "A". The bound request object itself is modified, so ParameterDto
            // carries the rewritten value to the connector.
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
        /// Applies the same "_" to empty-string rewrite as GetSupplementList and reuses
        /// MSupplementReqDto. Operation "GSD" selects the detail behaviour, and the result is cast
        /// to MSupplementDto.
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
        /// Operation "GCL", returning MCredentialListDto.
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
        /// The route "DownloadCredential" maps to the method GetCredential and operation "DCP". It
        /// binds the same MCredentialReqDto as GetCredentialList, so only the code and the
        /// MDownCredentialDto cast differ.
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
        /// Operation "GRC", bound from MReasonCodeListReqDto and cast to MReasonDto.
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
        /// The route is "TransactionProcess" but the method is PostTransactionProcess. It sends
        /// operation "TRP" with MTranscationReqDto.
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
        /// Operation "VAV", cast to MValidateVehicleRespDto.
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
        /// Operation "VAS", bound from MSuppValReqDto and cast to MSuppValRespDto.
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
