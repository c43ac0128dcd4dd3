namespace PermitProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPermitDtoListByPermitAccountNbr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getPermitDtoListByPermitAccountNbrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int accountNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int from;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int to;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int totalCount;
        
        public getPermitDtoListByPermitAccountNbrRequest() {
        }
        
        public getPermitDtoListByPermitAccountNbrRequest(int accountNo, int from, int to, int totalCount) {
            this.accountNo = accountNo;
            this.from = from;
            this.to = to;
            this.totalCount = totalCount;
        }
    }
}
