namespace ServiceReference {
    using System;
    using System.Collections.Generic;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IOOService")]
    public interface IOOService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUid", ReplyAction="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUidResponse")]
        System.Threading.Tasks.Task<McsPermitContactsDto[]> getMcsPermitContactsDtoByAccountUidAsync(int clientId, int clientUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertMcsPermitContactsDtoList", ReplyAction="http://tempuri.org/IOOService/insertMcsPermitContactsDtoListResponse")]
        System.Threading.Tasks.Task insertMcsPermitContactsDtoListAsync(McsPermitContactsDto[] mcsPermitContactsDtoList, EntClientDto entClientDto, SessionContext context);
    }
}
