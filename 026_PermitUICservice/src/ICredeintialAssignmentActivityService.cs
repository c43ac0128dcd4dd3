/*
 * Declares a WCF contract with two operations: one fetches credential-assignment value objects for
 * a request number, a reprint flag and a post-payment request, and the other updates a list of
 * them.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;

namespace PermitUIC.service
{
    [ServiceContract]
    public interface ICredeintialAssignmentActivityService
    {
        [OperationContract]
        List<McsOoCredAssignDtoVo> getMcsOoCredAssignDtoVosByRequestNbr(string RequestNbr, bool fromRePrint, PostpaymentActivityRequest request);
        [OperationContract]
        void updateMcsOoCredAssignDtoVos(List<McsOoCredAssignDtoVo> mcsOoCredAssignDtoVos);
    }
}
