namespace PermitUICOutbound.AddToCartService {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AddToCartService.IMaintainCart")]
    public interface IMaintainCart {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaintainCart/pushInvoiceTocart", ReplyAction="http://tempuri.org/IMaintainCart/pushInvoiceTocartResponse")]
        GenUtil.Dto.vo.MaintainCartResponse pushInvoiceTocart(GenUtil.Dto.vo.MaintainCartRequest request);
    }
}

namespace PermitUICOutbound.CustomerService {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CustomerService.ICustomerService")]
    public interface ICustomerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustomerDto", ReplyAction="http://tempuri.org/ICustomerService/getMvCustomerDtoResponse")]
        GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDto(int can);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustIndividualDto", ReplyAction="http://tempuri.org/ICustomerService/getMvCustIndividualDtoResponse")]
        GenUtil.Dto.Enterprise.MvCustIndividualDto getMvCustIndividualDto(int can);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustOrgDto", ReplyAction="http://tempuri.org/ICustomerService/getMvCustOrgDtoResponse")]
        GenUtil.Dto.Enterprise.MvCustOrgDto getMvCustOrgDto(int can);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustomerDtoByTin", ReplyAction="http://tempuri.org/ICustomerService/getMvCustomerDtoByTinResponse")]
        GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtoByTin(int tin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustomerDtoByUsdot", ReplyAction="http://tempuri.org/ICustomerService/getMvCustomerDtoByUsdotResponse")]
        GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtoByUsdot(int usdot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustomerDtosByCustType", ReplyAction="http://tempuri.org/ICustomerService/getMvCustomerDtosByCustTypeResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustomerDto> getMvCustomerDtosByCustType(string custType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustomerDtobycvorParentRin", ReplyAction="http://tempuri.org/ICustomerService/getMvCustomerDtobycvorParentRinResponse")]
        GenUtil.Dto.Enterprise.MvCustomerDto getMvCustomerDtobycvorParentRin(int parentRin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMvCustAddrDtos", ReplyAction="http://tempuri.org/ICustomerService/getMvCustAddrDtosResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustAddrDto> getMvCustAddrDtos(int can);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getEntClientDtoByCan", ReplyAction="http://tempuri.org/ICustomerService/getEntClientDtoByCanResponse")]
        GenUtil.Dto.Enterprise.EntClientDto getEntClientDtoByCan(int can);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getCustomerByCvorOrAccountNoOrParentrinRin", ReplyAction="http://tempuri.org/ICustomerService/getCustomerByCvorOrAccountNoOrParentrinRinRe" +
            "sponse")]
        GenUtil.Dto.Enterprise.EntClientDto getCustomerByCvorOrAccountNoOrParentrinRin(int accountNo, int cvor, int parent_rin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateClient", ReplyAction="http://tempuri.org/ICustomerService/UpdateClientResponse")]
        void UpdateClient(GenUtil.Dto.Enterprise.EntClientDto entClientDto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getClientStatus", ReplyAction="http://tempuri.org/ICustomerService/getClientStatusResponse")]
        string getClientStatus(int can, GenUtil.Util.AppErrors mcsErrors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateAccount", ReplyAction="http://tempuri.org/ICustomerService/UpdateAccountResponse")]
        int UpdateAccount(GenUtil.Dto.Enterprise.EntClientDto entClientDto, GenUtil.Util.SessionContext irpContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getEntClientInfo", ReplyAction="http://tempuri.org/ICustomerService/getEntClientInfoResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> getEntClientInfo(System.Collections.Generic.List<int> clientIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/entClientDtoByClient_Type", ReplyAction="http://tempuri.org/ICustomerService/entClientDtoByClient_TypeResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> entClientDtoByClient_Type(string clientType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getCustomerByCvorOrAccountNoOrbn", ReplyAction="http://tempuri.org/ICustomerService/getCustomerByCvorOrAccountNoOrbnResponse")]
        GenUtil.Dto.Enterprise.EntClientDto getCustomerByCvorOrAccountNoOrbn(int accountNo, int cvor, int bn, int parentRin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getSearchClientBYAccountNoOrNscNoOrCVOR", ReplyAction="http://tempuri.org/ICustomerService/getSearchClientBYAccountNoOrNscNoOrCVORResponse")]
        GenUtil.Dto.Enterprise.EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getSearchClientBYAccountNoOrNscNoOrCVOROrLegalNam" +
            "e", ReplyAction="http://tempuri.org/ICustomerService/getSearchClientBYAccountNoOrNscNoOrCVOROrLegalNameR" +
            "esponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMaxCan", ReplyAction="http://tempuri.org/ICustomerService/getMaxCanResponse")]
        int getMaxCan(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getIrpAccountNbr", ReplyAction="http://tempuri.org/ICustomerService/getIrpAccountNbrResponse")]
        int getIrpAccountNbr(int LegacyAccounNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/getMcsClientAddByUid", ReplyAction="http://tempuri.org/ICustomerService/getMcsClientAddByUidResponse")]
        GenUtil.Dto.Enterprise.EntClientAddressDto getMcsClientAddByUid(int uid);
    }
    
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
        
        public GenUtil.Dto.Enterprise.EntClientAddressDto getMcsClientAddByUid(int uid) {
            return base.Channel.getMcsClientAddByUid(uid);
        }
    }
}
