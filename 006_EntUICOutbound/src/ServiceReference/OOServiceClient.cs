#pragma warning disable 1591

namespace ServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OOServiceClient : System.ServiceModel.ClientBase<ServiceReference.IOOService>, ServiceReference.IOOService {
        
        public OOServiceClient() : 
                base(OOServiceClient.GetDefaultBinding(), OOServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IOOService.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), OOServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OOServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OOServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<ServiceReference.McsPermitContactsDto[]> getMcsPermitContactsDtoByAccountUidAsync(int clientId, int clientUid) {
            return base.Channel.getMcsPermitContactsDtoByAccountUidAsync(clientId, clientUid);
        }
        
        public System.Threading.Tasks.Task insertMcsPermitContactsDtoListAsync(ServiceReference.McsPermitContactsDto[] mcsPermitContactsDtoList, ServiceReference.EntClientDto entClientDto, ServiceReference.SessionContext context) {
            return base.Channel.insertMcsPermitContactsDtoListAsync(mcsPermitContactsDtoList, entClientDto, context);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOOService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = 2147483647;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IOOService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:2860/WCF/OOService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OOServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IOOService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OOServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IOOService);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IOOService,
        }
    }
}
#pragma warning restore 1591
