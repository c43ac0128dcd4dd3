namespace RoutingUICOutbound.CustomerService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerServiceClient : System.ServiceModel.ClientBase<ICustomerService>, ICustomerService {
        
        public CustomerServiceClient() {
        }
        
        public CustomerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CustomerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDto(int can) {
            return base.Channel.getMvCustomerDto(can);
        }
        
        public GenUtil.Dto.Enterprise.MvCustIndividualDto getMvCustIndividualDto(int can) {
            return base.Channel.getMvCustIndividualDto(can);
        }
        
        public GenUtil.Dto.Enterprise.MvCustOrgDto getMvCustOrgDto(int can) {
            return base.Channel.getMvCustOrgDto(can);
        }
        
        public GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtoByTin(int tin) {
            return base.Channel.getMvCustomerDtoByTin(tin);
        }
        
        public GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtoByUsdot(int usdot) {
            return base.Channel.getMvCustomerDtoByUsdot(usdot);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustomerDto> getMvCustomerDtosByCustType(string custType) {
            return base.Channel.getMvCustomerDtosByCustType(custType);
        }
        
        public GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtobycvorParentRin(int parentRin) {
            return base.Channel.getMvCustomerDtobycvorParentRin(parentRin);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustAddrDto> getMvCustAddrDtos(int can) {
            return base.Channel.getMvCustAddrDtos(can);
        }
        
        public GenUtil.Dto.Enterprise.EntClientDto getEntClientDtoByCan(int can) {
            return base.Channel.getEntClientDtoByCan(can);
        }
        
        public GenUtil.Dto.Enterprise.EntClientDto getCustomerByCvorOrAccountNoOrParentrinRin(int accountNo, int cvor, int parent_rin) {
            return base.Channel.getCustomerByCvorOrAccountNoOrParentrinRin(accountNo, cvor, parent_rin);
        }
        
        public void UpdateClient(GenUtil.Dto.Enterprise.EntClientDto entClientDto) {
            base.Channel.UpdateClient(entClientDto);
        }
        
        public string getClientStatus(int can, GenUtil.Util.AppErrors mcsErrors) {
            return base.Channel.getClientStatus(can, mcsErrors);
        }
        
        public int UpdateAccount(GenUtil.Dto.Enterprise.EntClientDto entClientDto, GenUtil.Util.SessionContext irpContext) {
            return base.Channel.UpdateAccount(entClientDto, irpContext);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> getEntClientInfo(System.Collections.Generic.List<int> clientIds) {
            return base.Channel.getEntClientInfo(clientIds);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> entClientDtoByClient_Type(string clientType) {
            return base.Channel.entClientDtoByClient_Type(clientType);
        }
        
        public GenUtil.Dto.Enterprise.EntClientDto getCustomerByCvorOrAccountNoOrbn(int accountNo, int cvor, int bn, int parentRin) {
            return base.Channel.getCustomerByCvorOrAccountNoOrbn(accountNo, cvor, bn, parentRin);
        }
        
        public GenUtil.Dto.Enterprise.EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor) {
            return base.Channel.getSearchClientBYAccountNoOrNscNoOrCVOR(accountNo, nscNo, cvor);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName) {
            return base.Channel.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, nscNo, cvor, legalName);
        }
        
        public int getMaxCan(string userId) {
            return base.Channel.getMaxCan(userId);
        }
        
        public int getIrpAccountNbr(int LegacyAccounNo) {
            return base.Channel.getIrpAccountNbr(LegacyAccounNo);
        }
        
        public GenUtil.Dto.Enterprise.EntClientAddressDto getMcsClientAddByUid(int uid)
        {
            return base.Channel.getMcsClientAddByUid(uid);
        }
    }
}
