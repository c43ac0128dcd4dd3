using System;
using System.Reflection;
using EntUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Unity;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntUICOutbound
{
    /// <summary>004's permit calls: 006's client (registered by its UnityConfig, as 004 registers it) calling 026's
    /// OOService at EndpointAddresses:PermitService with the WS binding AppUtil.GetWSHttpBinding gives.</summary>
    [Collection("PermitUicHost")]
    public class OOServiceTests : IDisposable
    {
        /// <summary>The one setting these calls read: the permit service's address.</summary>
        public class Settings : DispatchProxy
        {
            public static string PermitService;
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == "get_EndPointAEndpointAddress_PermitService" ? PermitService : null;
        }

        private readonly (IAppUtil, IAppSettings) published = (Constants.AppUtil, Constants.AppSettings);
        private readonly PermitUicHost host;
        private readonly IOOQueryService query;

        public OOServiceTests(PermitUicHost host)
        {
            this.host = host;
            Settings.PermitService = host.Url("/WCF/OOService.svc/ws");
            Constants.AppUtil = new Utility.Core.Util.AppUtil(new HttpContextAccessor(), null);
            Constants.AppSettings = DispatchProxy.Create<IAppSettings, Settings>();
            IUnityContainer container = new UnityContainer();
            global::EntUICOutbound.Standard.UnityConfig.RegisterType(container);
            query = container.Resolve<IOOQueryService>();
        }

        public void Dispose() => (Constants.AppUtil, Constants.AppSettings) = published;

        [Fact]
        public void APermitAccountIsFoundWithItsNewestDetails()
        {
            host.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, AC_STAT_IND, USDOT_NBR, OFFICE_ID) VALUES " +
                     "(4100001, 1, 4100001, 'A', 111, 'HQ'), (4100001, 2, 4100001, 'S', 222, 'HQ')");

            ODAccountDto account = query.getAccount(4100001);

            Assert.True(query.isCanExist(4100001));
            Assert.False(query.isCanExist(4100002));
            Assert.Equal(222, account.USDOTNo);
            Assert.Equal("S", account.AcStatusInd);
        }
    }
}
