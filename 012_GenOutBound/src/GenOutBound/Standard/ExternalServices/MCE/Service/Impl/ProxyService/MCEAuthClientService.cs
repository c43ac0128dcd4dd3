/*
 * Declares the authentication client contract: both methods take a UICMasterDto and a
 * SessionContext and return an AuthAccessResponseVo, and only doPostAuthAccess also takes an
 * AuthAccessRequestVo.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.MCE;
using Newtonsoft.Json;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService
{
    public interface MCEAuthClientService
    {
        AuthAccessResponseVo doPostAuthAccess(AuthAccessRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext context);

        AuthAccessResponseVo getCredentialingAccessToken(UICMasterDto uicMasterDto, SessionContext context);
    }
}
