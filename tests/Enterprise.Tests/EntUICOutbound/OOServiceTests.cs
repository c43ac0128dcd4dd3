/*
 * Runs the permit query client and the RMS activity agent against a live permit host that the
 * shared collection fixture starts. The constructor points an IAppSettings proxy at the host's two
 * endpoint URLs and puts it, with a fresh AppUtil, into the static Constants. It then registers
 * both UnityConfigs in one container and resolves the two clients. Dispose puts back the Constants
 * saved at construction. Tests seed rows through the host's SQL and check what comes back over
 * WCF.
 */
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
    /// OOService at EndpointAddresses:PermitService with the WS binding AppUtil.GetWSHttpBinding gives; 019's RMS agent
    /// (028's client, its UnityConfig) calling 026's RMSService at EndpointAddresses:RmsService.</summary>
    [Collection("PermitUicHost")]
    public class OOServiceTests : IDisposable
    {
        /// <summary>The settings these calls read: the permit service's and the RMS service's addresses.</summary>
        public class Settings : DispatchProxy
        {
            /// <summary>
            /// These are static because DispatchProxy.Create builds the proxy instance itself, so
            /// the constructor sets them before it creates the proxy.
            /// </summary>
            public static string PermitService, RmsService;
            /// <summary>
            /// Only the two endpoint address getters answer; every other member read through the
            /// proxy returns null.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == "get_EndPointAEndpointAddress_PermitService" ? PermitService
                : targetMethod.Name == "get_EndPointAEndpointAddress_RmsService" ? RmsService : null;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the published
        /// Constants before they are overwritten, and Dispose can restore them.
        /// </summary>
        private readonly (IAppUtil, IAppSettings) published = (Constants.AppUtil, Constants.AppSettings);
        private readonly PermitUicHost host;
        private readonly IOOQueryService query;
        private readonly global::RMSAgent.Standard.RMSOutBound.Service.OORMSActivityService rms;

        public OOServiceTests(PermitUicHost host)
        {
            this.host = host;
            Settings.PermitService = host.Url("/WCF/OOService.svc/ws");
            Settings.RmsService = host.Url("/WCF/RMSService.svc");
            // Both Constants are replaced before the UnityConfig registrations and resolutions
            // below run, which come later in this constructor.
            Constants.AppUtil = new Utility.Core.Util.AppUtil(new HttpContextAccessor(), null);
            Constants.AppSettings = DispatchProxy.Create<IAppSettings, Settings>();
            IUnityContainer container = new UnityContainer();
            global::EntUICOutbound.Standard.UnityConfig.RegisterType(container);
            query = container.Resolve<IOOQueryService>();
            // The RMS registrations go into the same container after the query service has already
            // been resolved from it.
            global::RMSAgent.Standard.UnityConfig.RegisterType(container);
            rms = container.Resolve<global::RMSAgent.Standard.RMSOutBound.Service.OORMSActivityService>();
        }

        public void Dispose() => (Constants.AppUtil, Constants.AppSettings) = published;

        [Fact]
        public void APermitAccountIsFoundWithItsNewestDetails()
        {
            // Two rows share account and CAN 4100001 and differ by ACCOUNT_UID. The asserts expect
            // the UID 2 row to win (USDOT 222, status S).
            host.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, AC_STAT_IND, USDOT_NBR, OFFICE_ID) VALUES " +
                     "(4100001, 1, 4100001, 'A', 111, 'HQ'), (4100001, 2, 4100001, 'S', 222, 'HQ')");

            ODAccountDto account = query.getAccount(4100001);

            // Only CAN 4100001 was seeded, so 4100002 must report as absent.
            Assert.True(query.isCanExist(4100001));
            Assert.False(query.isCanExist(4100002));
            Assert.Equal(222, account.USDOTNo);
            Assert.Equal("S", account.AcStatusInd);
        }
    
        [Fact]
        public void RmsAgentGetsThePermitCategoryOfAPermitType()
        {
            Assert.Equal("SINGLE", rms.getPermitCategoryByPermitCd("SN01"));
            Assert.Equal("ANNUAL", rms.getPermitCategoryByPermitCd("AN01"));
            // An unknown permit code yields an empty string rather than null.
            Assert.Equal("", rms.getPermitCategoryByPermitCd("ZZ99"));
        }
    }
}
