/*
 * Declares the customer client contract and a factory for it. Every operation takes a UICMasterDto
 * and a SessionContext with its own input and returns a typed response Vo. That input is a request
 * Vo, a customer id string or an int transaction id. The three status methods share
 * StatusResponseVo as their return type. Callers get an implementation through CreateInstance on
 * MCECustomerClientServiceFactory rather than by naming a concrete class.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.MCE;
using System;
using Newtonsoft.Json;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService
{
    /// <summary>
    /// Both interfaces in this file have no access modifier, so by C# default they are internal to
    /// their assembly.
    /// </summary>
    interface MCECustomerClientService 
    {
        CustomerInfoResponseVo CustomerInformationResponse(CustomerInfoRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        QueryProgramInfoVo QueryProgramInfoResponse(String custID, UICMasterDto uicMasterDto, SessionContext context);

        PostEPaymentResponseVo doPostEPaymentProcess(PostEPaymentRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        CreditResponseVo doProcessCreditTransaction(CreditRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        VerifyEPaymentResponseVo VerifyEPaymentResponse(int transactionId, UICMasterDto uicMasterDto, SessionContext context);
        StatusResponseVo IFTAStatusUpdatebacktoMCE(IFTAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);
        StatusResponseVo IRPStatusUpdatebacktoMCE(IRPStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        StatusResponseVo OPAStatusUpdatebacktoMCE(OPAStatusRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        InsuranceReponseVo InsuranceInformationResponse(String custID, UICMasterDto uicMasterDto, SessionContext context);

        NSFResponseVo doPostNSFUpdatetoMCE(NSFRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

    }

    interface MCECustomerClientServiceFactory
    {
        MCECustomerClientService CreateInstance();
    }
}
