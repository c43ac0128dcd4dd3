/*
 * Declares one lookup that returns the service-provider DTO list for an integer self-registration
 * key.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegSrvcProvideQueryService
    {
        List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtoList(int SelfRegUid1);
    }
}
