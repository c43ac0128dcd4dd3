namespace PermitUICOutbound.AddToCartService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MaintainCartClient : System.ServiceModel.ClientBase<IMaintainCart>, IMaintainCart {
        
        public MaintainCartClient() {
        }
        
        public MaintainCartClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MaintainCartClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MaintainCartClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MaintainCartClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GenUtil.Dto.vo.MaintainCartResponse pushInvoiceTocart(GenUtil.Dto.vo.MaintainCartRequest request) {
            return base.Channel.pushInvoiceTocart(request);
        }
    }
}
