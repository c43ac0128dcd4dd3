#pragma warning disable 1591

namespace VinDecoderServiceProxy {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShortVinPrefixSymbol", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getShortVinPrefixSymbolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SymbolGroup;
        
        public getShortVinPrefixSymbolRequest() {
        }
        
        public getShortVinPrefixSymbolRequest(string Year, string Make, string VehicleType, string Model, string SymbolGroup) {
            this.Year = Year;
            this.Make = Make;
            this.VehicleType = VehicleType;
            this.Model = Model;
            this.SymbolGroup = SymbolGroup;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShortVinPrefixSymbolResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getShortVinPrefixSymbolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VinPrefix", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VinDecoderServiceProxy.vinPrefixResponse[] VinPrefix;
        
        public getShortVinPrefixSymbolResponse() {
        }
        
        public getShortVinPrefixSymbolResponse(VinDecoderServiceProxy.vinPrefixResponse[] VinPrefix) {
            this.VinPrefix = VinPrefix;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSymbolGroupNames", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getSymbolGroupNamesRequest {
        
        public getSymbolGroupNamesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSymbolGroupNamesResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getSymbolGroupNamesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SymbolGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] SymbolGroup;
        
        public getSymbolGroupNamesResponse() {
        }
        
        public getSymbolGroupNamesResponse(string[] SymbolGroup) {
            this.SymbolGroup = SymbolGroup;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinPrefixPremium", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinPrefixPremiumRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Make;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VehicleType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model;
        
        public getVinPrefixPremiumRequest() {
        }
        
        public getVinPrefixPremiumRequest(string Year, string Make, string VehicleType, string Model) {
            this.Year = Year;
            this.Make = Make;
            this.VehicleType = VehicleType;
            this.Model = Model;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVinPrefixPremiumResponse", WrapperNamespace="http://webservice.vindecoder.polk.com/", IsWrapped=true)]
    public class getVinPrefixPremiumResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.vindecoder.polk.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VinPrefix", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VinDecoderServiceProxy.vinPrefixResponse[] VinPrefix;
        
        public getVinPrefixPremiumResponse() {
        }
        
        public getVinPrefixPremiumResponse(VinDecoderServiceProxy.vinPrefixResponse[] VinPrefix) {
            this.VinPrefix = VinPrefix;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    public class VinDecoderClient : System.ServiceModel.ClientBase<VinDecoderServiceProxy.VinDecoder>, VinDecoderServiceProxy.VinDecoder {
        
        public VinDecoderClient() : 
                base(VinDecoderClient.GetDefaultBinding(), VinDecoderClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.VinDecoderPort.ToString();
        }
        
        public VinDecoderClient(EndpointConfiguration endpointConfiguration) : 
                base(VinDecoderClient.GetBindingForEndpoint(endpointConfiguration), VinDecoderClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VinDecoderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(VinDecoderClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VinDecoderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(VinDecoderClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public VinDecoderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.decodeVinResponse> VinDecoderServiceProxy.VinDecoder.decodeVinAsync(VinDecoderServiceProxy.decodeVinRequest request) {
            return base.Channel.decodeVinAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.decodeVinResponse> decodeVinAsync(VinDecoderServiceProxy.VinRequest[] VinRequest, string RequestedFields) {
            VinDecoderServiceProxy.decodeVinRequest inValue = new VinDecoderServiceProxy.decodeVinRequest();
            inValue.VinRequest = VinRequest;
            inValue.RequestedFields = RequestedFields;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).decodeVinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getMakesResponse> VinDecoderServiceProxy.VinDecoder.getMakesAsync(VinDecoderServiceProxy.getMakesRequest request) {
            return base.Channel.getMakesAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getMakesResponse> getMakesAsync(string Year, string VehicleType) {
            VinDecoderServiceProxy.getMakesRequest inValue = new VinDecoderServiceProxy.getMakesRequest();
            inValue.Year = Year;
            inValue.VehicleType = VehicleType;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getMakesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getModelsResponse> VinDecoderServiceProxy.VinDecoder.getModelsAsync(VinDecoderServiceProxy.getModelsRequest request) {
            return base.Channel.getModelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getModelsResponse> getModelsAsync(string Year, string Make, string VehicleType) {
            VinDecoderServiceProxy.getModelsRequest inValue = new VinDecoderServiceProxy.getModelsRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getModelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getModels2Response> VinDecoderServiceProxy.VinDecoder.getModels2Async(VinDecoderServiceProxy.getModels2Request request) {
            return base.Channel.getModels2Async(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getModels2Response> getModels2Async(string Year, string Make, string[] VehicleType) {
            VinDecoderServiceProxy.getModels2Request inValue = new VinDecoderServiceProxy.getModels2Request();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getModels2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getNapaDataResponse> VinDecoderServiceProxy.VinDecoder.getNapaDataAsync(VinDecoderServiceProxy.getNapaDataRequest request) {
            return base.Channel.getNapaDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getNapaDataResponse> getNapaDataAsync(string[] ModelPattern, string RequestedFields) {
            VinDecoderServiceProxy.getNapaDataRequest inValue = new VinDecoderServiceProxy.getNapaDataRequest();
            inValue.ModelPattern = ModelPattern;
            inValue.RequestedFields = RequestedFields;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getNapaDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getNCICMakesResponse> VinDecoderServiceProxy.VinDecoder.getNCICMakesAsync(VinDecoderServiceProxy.getNCICMakesRequest request) {
            return base.Channel.getNCICMakesAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getNCICMakesResponse> getNCICMakesAsync(string Year, string VehicleType) {
            VinDecoderServiceProxy.getNCICMakesRequest inValue = new VinDecoderServiceProxy.getNCICMakesRequest();
            inValue.Year = Year;
            inValue.VehicleType = VehicleType;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getNCICMakesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getRvDataResponse> VinDecoderServiceProxy.VinDecoder.getRvDataAsync(VinDecoderServiceProxy.getRvDataRequest request) {
            return base.Channel.getRvDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getRvDataResponse> getRvDataAsync(string[] Vin, string RequestedFields) {
            VinDecoderServiceProxy.getRvDataRequest inValue = new VinDecoderServiceProxy.getRvDataRequest();
            inValue.Vin = Vin;
            inValue.RequestedFields = RequestedFields;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getRvDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getVehicleTypesResponse> VinDecoderServiceProxy.VinDecoder.getVehicleTypesAsync(VinDecoderServiceProxy.getVehicleTypesRequest request) {
            return base.Channel.getVehicleTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getVehicleTypesResponse> getVehicleTypesAsync(string Year, string Make) {
            VinDecoderServiceProxy.getVehicleTypesRequest inValue = new VinDecoderServiceProxy.getVehicleTypesRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getVehicleTypesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinDataResponse> VinDecoderServiceProxy.VinDecoder.getVinDataAsync(VinDecoderServiceProxy.getVinDataRequest request) {
            return base.Channel.getVinDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinDataResponse> getVinDataAsync(string ModelPattern, string RequestedFields) {
            VinDecoderServiceProxy.getVinDataRequest inValue = new VinDecoderServiceProxy.getVinDataRequest();
            inValue.ModelPattern = ModelPattern;
            inValue.RequestedFields = RequestedFields;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getVinDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinPrefixesResponse> VinDecoderServiceProxy.VinDecoder.getVinPrefixesAsync(VinDecoderServiceProxy.getVinPrefixesRequest request) {
            return base.Channel.getVinPrefixesAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinPrefixesResponse> getVinPrefixesAsync(string Year, string Make, string VehicleType, string Model) {
            VinDecoderServiceProxy.getVinPrefixesRequest inValue = new VinDecoderServiceProxy.getVinPrefixesRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            inValue.Model = Model;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getVinPrefixesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getYearsResponse> VinDecoderServiceProxy.VinDecoder.getYearsAsync(VinDecoderServiceProxy.getYearsRequest request) {
            return base.Channel.getYearsAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getYearsResponse> getYearsAsync(string Make, string VehicleType) {
            VinDecoderServiceProxy.getYearsRequest inValue = new VinDecoderServiceProxy.getYearsRequest();
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getYearsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getShortVinPrefixResponse> VinDecoderServiceProxy.VinDecoder.getShortVinPrefixAsync(VinDecoderServiceProxy.getShortVinPrefixRequest request) {
            return base.Channel.getShortVinPrefixAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getShortVinPrefixResponse> getShortVinPrefixAsync(string Year, string Make, string VehicleType, string Model) {
            VinDecoderServiceProxy.getShortVinPrefixRequest inValue = new VinDecoderServiceProxy.getShortVinPrefixRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            inValue.Model = Model;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getShortVinPrefixAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getShortVinPrefixSymbolResponse> VinDecoderServiceProxy.VinDecoder.getShortVinPrefixSymbolAsync(VinDecoderServiceProxy.getShortVinPrefixSymbolRequest request) {
            return base.Channel.getShortVinPrefixSymbolAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getShortVinPrefixSymbolResponse> getShortVinPrefixSymbolAsync(string Year, string Make, string VehicleType, string Model, string SymbolGroup) {
            VinDecoderServiceProxy.getShortVinPrefixSymbolRequest inValue = new VinDecoderServiceProxy.getShortVinPrefixSymbolRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            inValue.Model = Model;
            inValue.SymbolGroup = SymbolGroup;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getShortVinPrefixSymbolAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getSymbolGroupNamesResponse> VinDecoderServiceProxy.VinDecoder.getSymbolGroupNamesAsync(VinDecoderServiceProxy.getSymbolGroupNamesRequest request) {
            return base.Channel.getSymbolGroupNamesAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getSymbolGroupNamesResponse> getSymbolGroupNamesAsync() {
            VinDecoderServiceProxy.getSymbolGroupNamesRequest inValue = new VinDecoderServiceProxy.getSymbolGroupNamesRequest();
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getSymbolGroupNamesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinPrefixPremiumResponse> VinDecoderServiceProxy.VinDecoder.getVinPrefixPremiumAsync(VinDecoderServiceProxy.getVinPrefixPremiumRequest request) {
            return base.Channel.getVinPrefixPremiumAsync(request);
        }
        
        public System.Threading.Tasks.Task<VinDecoderServiceProxy.getVinPrefixPremiumResponse> getVinPrefixPremiumAsync(string Year, string Make, string VehicleType, string Model) {
            VinDecoderServiceProxy.getVinPrefixPremiumRequest inValue = new VinDecoderServiceProxy.getVinPrefixPremiumRequest();
            inValue.Year = Year;
            inValue.Make = Make;
            inValue.VehicleType = VehicleType;
            inValue.Model = Model;
            return ((VinDecoderServiceProxy.VinDecoder)(this)).getVinPrefixPremiumAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.VinDecoderPort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.VinDecoderPort)) {
                return new System.ServiceModel.EndpointAddress("https://vintelligence3.polk.com/vindecoder/VinDecoderService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return VinDecoderClient.GetBindingForEndpoint(EndpointConfiguration.VinDecoderPort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return VinDecoderClient.GetEndpointAddress(EndpointConfiguration.VinDecoderPort);
        }
        
        public enum EndpointConfiguration {
            
            VinDecoderPort,
        }
    }
}
#pragma warning restore 1591
