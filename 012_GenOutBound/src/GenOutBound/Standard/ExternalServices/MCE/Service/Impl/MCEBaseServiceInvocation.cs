/*
 * Base for MCE service proxies that supplies a RestManager already carrying the integration client
 * secret and an access token. The token is read from a cache under one fixed key. When it is
 * absent, it is fetched through the auth interface's GetCredentialingAccessToken operation and
 * cached for one minute less than the lifetime the response reports. Subclasses call
 * GetMCERestManager for each request and add their own URL and payload.
 */
using System;
using GenOutbound.Standard.ExternalServices.MCE.Service;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.MCE;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl
{
    internal  abstract class MCEBaseServiceInvocation : BaseInvocation
    {
        private readonly ICacheManager _cacheManager;
        private readonly MCEAuthInterface _mCEAuthInterface;
        private readonly IAppUtil _appUtil;

        /// <summary>
        /// MCE service credential token key 
        /// </summary>
        private string tokenCacheKey = "MCE_SVC_TOKEN";

       

 /// <summary>
 /// Assigns only the auth interface; the cache manager and app util are assigned only by the public
 /// constructor.
 /// </summary>
 protected MCEBaseServiceInvocation(MCEAuthInterface mCEAuthInterface)
  {
    _mCEAuthInterface = mCEAuthInterface;
  }
        public MCEBaseServiceInvocation(ICacheManager cacheManager, MCEAuthInterface mCEAuthInterface, IAppUtil appUtil)
        {
            _cacheManager = cacheManager;
            _mCEAuthInterface = mCEAuthInterface;
            _appUtil = appUtil;
        }
        private string GetMCEIntegrationServiceClientSecretKey()
        {
            return _appUtil.getPasswordDecrypted(UtilSettings.MCEIntegrationServiceSecretKey, new DateTime(2001, 1, 1), "");
        }

        private string GetAccessToken(SessionContext context)
        {
            // A null value covers both a token never fetched and one the cache has dropped after
            // expiry.
            string accessToken = _cacheManager.GetData<string>(tokenCacheKey);

            if (accessToken == null)
            {
                UICOutput result = _mCEAuthInterface.realExecute(new UICInput() { InterfaceName = "AuthService", OperationName = "GetCredentialingAccessToken", UNAME = context.UserId }, context);
                // The cast assumes the auth operation returns an AuthAccessResponseVo as its
                // ResponseDto.
                AuthAccessResponseVo vo = (AuthAccessResponseVo)result.ResponseDto;
                // Expires_In is read as minutes and shortened by one, so a value of 60 caches the
                // token for 59 minutes and it is refetched before the service stops accepting it.
                TimeSpan expirationTimeSpan = TimeSpan.FromMinutes(vo.Expires_In - 1);
                _cacheManager.SetData(tokenCacheKey, vo.AccessToken, expirationTimeSpan);
                accessToken = vo.AccessToken;
            }

            return accessToken;
        }

        /// <summary>
        /// Returns rest manager which invokes rest call to MCE service
        /// </summary>
        /// <returns></returns>
        protected RestManager GetMCERestManager(SessionContext context)
        {
            RestManager restManager = RestManagerFactory.CreateRestManager();
            restManager.addHeader("ClientIdSecret", GetMCEIntegrationServiceClientSecretKey());
            // GetAccessToken may call the auth service when the cache is empty, so building a
            // manager can make a network call.
            restManager.addHeader("AccessToken", GetAccessToken(context));

            return restManager;
        }
    }
}
