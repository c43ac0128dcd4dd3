namespace PermitProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPermitDtoListByPermitAccountNbrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getPermitDtoListByPermitAccountNbrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PermitProxy.ODPermitDto[] getPermitDtoListByPermitAccountNbrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int totalCount;
        
        public getPermitDtoListByPermitAccountNbrResponse() {
        }
        
        public getPermitDtoListByPermitAccountNbrResponse(PermitProxy.ODPermitDto[] getPermitDtoListByPermitAccountNbrResult, int totalCount) {
            this.getPermitDtoListByPermitAccountNbrResult = getPermitDtoListByPermitAccountNbrResult;
            this.totalCount = totalCount;
        }
    }
}
