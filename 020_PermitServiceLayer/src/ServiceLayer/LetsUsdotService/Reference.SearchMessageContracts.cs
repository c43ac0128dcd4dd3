namespace ServiceLayer.LetsUsdotService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30319")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://permits.example")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HeaderCredentials", Namespace="http://permits.example")]
    public partial class HeaderCredentials : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string passwordField;
        
        private string usernameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVehicleUSDOTSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVehicleUSDOTSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetLetsVehicleUSDOTSearchDataResult;
        
        public GetLetsVehicleUSDOTSearchDataResponse() {
        }
        
        public GetLetsVehicleUSDOTSearchDataResponse(string GetLetsVehicleUSDOTSearchDataResult) {
            this.GetLetsVehicleUSDOTSearchDataResult = GetLetsVehicleUSDOTSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVINSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVINSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string vin;
        
        public GetLetsVINSearchDataRequest() {
        }
        
        public GetLetsVINSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string vin) {
            this.HeaderCredentials = HeaderCredentials;
            this.vin = vin;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVINSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVINSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetLetsVINSearchDataResult;
        
        public GetLetsVINSearchDataResponse() {
        }
        
        public GetLetsVINSearchDataResponse(string GetLetsVINSearchDataResult) {
            this.GetLetsVINSearchDataResult = GetLetsVINSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVehicleTAGSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVehicleTAGSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string TAG;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=1)]
        public string State;
        
        public GetLetsVehicleTAGSearchDataRequest() {
        }
        
        public GetLetsVehicleTAGSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string TAG, string State) {
            this.HeaderCredentials = HeaderCredentials;
            this.TAG = TAG;
            this.State = State;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVehicleTAGSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVehicleTAGSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetLetsVehicleTAGSearchDataResult;
        
        public GetLetsVehicleTAGSearchDataResponse() {
        }
        
        public GetLetsVehicleTAGSearchDataResponse(string GetLetsVehicleTAGSearchDataResult) {
            this.GetLetsVehicleTAGSearchDataResult = GetLetsVehicleTAGSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleListUSDOTSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetVehicleListUSDOTSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetVehicleListUSDOTSearchDataRequest() {
        }
        
        public GetVehicleListUSDOTSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleListUSDOTSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetVehicleListUSDOTSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetVehicleListUSDOTSearchDataResult;
        
        public GetVehicleListUSDOTSearchDataResponse() {
        }
        
        public GetVehicleListUSDOTSearchDataResponse(string GetVehicleListUSDOTSearchDataResult) {
            this.GetVehicleListUSDOTSearchDataResult = GetVehicleListUSDOTSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListVehiclesByTIN", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetListVehiclesByTINRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string TIN;
        
        public GetListVehiclesByTINRequest() {
        }
        
        public GetListVehiclesByTINRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string TIN) {
            this.HeaderCredentials = HeaderCredentials;
            this.TIN = TIN;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListVehiclesByTINResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetListVehiclesByTINResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetListVehiclesByTINResult;
        
        public GetListVehiclesByTINResponse() {
        }
        
        public GetListVehiclesByTINResponse(string GetListVehiclesByTINResult) {
            this.GetListVehiclesByTINResult = GetListVehiclesByTINResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPscUsdotSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPscUsdotSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetPscUsdotSearchDataRequest() {
        }
        
        public GetPscUsdotSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPscUsdotSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPscUsdotSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetPscUsdotSearchDataResult;
        
        public GetPscUsdotSearchDataResponse() {
        }
        
        public GetPscUsdotSearchDataResponse(string GetPscUsdotSearchDataResult) {
            this.GetPscUsdotSearchDataResult = GetPscUsdotSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermitUsdotSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPermitUsdotSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetPermitUsdotSearchDataRequest() {
        }
        
        public GetPermitUsdotSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermitUsdotSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPermitUsdotSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetPermitUsdotSearchDataResult;
        
        public GetPermitUsdotSearchDataResponse() {
        }
        
        public GetPermitUsdotSearchDataResponse(string GetPermitUsdotSearchDataResult) {
            this.GetPermitUsdotSearchDataResult = GetPermitUsdotSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIFTARevokeByUsdot", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetIFTARevokeByUsdotRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetIFTARevokeByUsdotRequest() {
        }
        
        public GetIFTARevokeByUsdotRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIFTARevokeByUsdotResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetIFTARevokeByUsdotResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetIFTARevokeByUsdotResult;
        
        public GetIFTARevokeByUsdotResponse() {
        }
        
        public GetIFTARevokeByUsdotResponse(string GetIFTARevokeByUsdotResult) {
            this.GetIFTARevokeByUsdotResult = GetIFTARevokeByUsdotResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIFTARevokeByTIN", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetIFTARevokeByTINRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string TIN;
        
        public GetIFTARevokeByTINRequest() {
        }
        
        public GetIFTARevokeByTINRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string TIN) {
            this.HeaderCredentials = HeaderCredentials;
            this.TIN = TIN;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIFTARevokeByTINResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetIFTARevokeByTINResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetIFTARevokeByTINResult;
        
        public GetIFTARevokeByTINResponse() {
        }
        
        public GetIFTARevokeByTINResponse(string GetIFTARevokeByTINResult) {
            this.GetIFTARevokeByTINResult = GetIFTARevokeByTINResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUCRCarrierByUsdot", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetUCRCarrierByUsdotRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetUCRCarrierByUsdotRequest() {
        }
        
        public GetUCRCarrierByUsdotRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUCRCarrierByUsdotResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetUCRCarrierByUsdotResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetUCRCarrierByUsdotResult;
        
        public GetUCRCarrierByUsdotResponse() {
        }
        
        public GetUCRCarrierByUsdotResponse(string GetUCRCarrierByUsdotResult) {
            this.GetUCRCarrierByUsdotResult = GetUCRCarrierByUsdotResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCarrierByName", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetCarrierByNameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string CarrierName;
        
        public GetCarrierByNameRequest() {
        }
        
        public GetCarrierByNameRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string CarrierName) {
            this.HeaderCredentials = HeaderCredentials;
            this.CarrierName = CarrierName;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCarrierByNameResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetCarrierByNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetCarrierByNameResult;
        
        public GetCarrierByNameResponse() {
        }
        
        public GetCarrierByNameResponse(string GetCarrierByNameResult) {
            this.GetCarrierByNameResult = GetCarrierByNameResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermitSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPermitSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string PermitId;
        
        public GetPermitSearchDataRequest() {
        }
        
        public GetPermitSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string PermitId) {
            this.HeaderCredentials = HeaderCredentials;
            this.PermitId = PermitId;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermitSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetPermitSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetPermitSearchDataResult;
        
        public GetPermitSearchDataResponse() {
        }
        
        public GetPermitSearchDataResponse(string GetPermitSearchDataResult) {
            this.GetPermitSearchDataResult = GetPermitSearchDataResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GETLETSGetCarrierBySafetyCarrierIDSearch", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GETLETSGetCarrierBySafetyCarrierIDSearchRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GETLETSGetCarrierBySafetyCarrierIDSearchRequest() {
        }
        
        public GETLETSGetCarrierBySafetyCarrierIDSearchRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GETLETSGetCarrierBySafetyCarrierIDSearchResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GETLETSGetCarrierBySafetyCarrierIDSearchResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GETLETSGetCarrierBySafetyCarrierIDSearchResult;
        
        public GETLETSGetCarrierBySafetyCarrierIDSearchResponse() {
        }
        
        public GETLETSGetCarrierBySafetyCarrierIDSearchResponse(string GETLETSGetCarrierBySafetyCarrierIDSearchResult) {
            this.GETLETSGetCarrierBySafetyCarrierIDSearchResult = GETLETSGetCarrierBySafetyCarrierIDSearchResult;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCarrierByDBAName", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetCarrierByDBANameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string DbaName;
        
        public GetCarrierByDBANameRequest() {
        }
        
        public GetCarrierByDBANameRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string DbaName) {
            this.HeaderCredentials = HeaderCredentials;
            this.DbaName = DbaName;
        }
    }
}

namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCarrierByDBANameResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetCarrierByDBANameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetCarrierByDBANameResult;
        
        public GetCarrierByDBANameResponse() {
        }
        
        public GetCarrierByDBANameResponse(string GetCarrierByDBANameResult) {
            this.GetCarrierByDBANameResult = GetCarrierByDBANameResult;
        }
    }
}
