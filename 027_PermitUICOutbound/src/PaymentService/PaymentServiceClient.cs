namespace PermitUICOutbound.PaymentService {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PaymentServiceClient : System.ServiceModel.ClientBase<IPaymentService>, IPaymentService {
        
        public PaymentServiceClient() {
        }
        
        public PaymentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PaymentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PaymentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PaymentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, System.Collections.Generic.List<string> programArea, System.Collections.Generic.List<int> sessionId, System.Collections.Generic.List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF) {
            return base.Channel.getMaxAvailableProcessedCustCrEscrowDtoList(can, programArea, sessionId, paymentList, escrowPaymentStatus, considerCurAmtF);
        }
        
        public void updateWebPay(int can, GenUtil.Dto.Enterprise.MvWebPayDto mvWebPayDto, string posPadResponse) {
            base.Channel.updateWebPay(can, mvWebPayDto, posPadResponse);
        }
        
        public void updateEscrowDetails(int can, GenUtil.Dto.Enterprise.MvWebPayDto mvWebPayDto, string posPadResponse) {
            base.Channel.updateEscrowDetails(can, mvWebPayDto, posPadResponse);
        }
        
        public GenUtil.Dto.Enterprise.MvWebPayDto fetchWebPay(string WebPayUid) {
            return base.Channel.fetchWebPay(WebPayUid);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvWebPayDto> getMvWebPayDtoList(int payRefId) {
            return base.Channel.getMvWebPayDtoList(payRefId);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvFinPayMethodDto> getMvFinPayDtos(int finTranId) {
            return base.Channel.getMvFinPayDtos(finTranId);
        }
    }
}
