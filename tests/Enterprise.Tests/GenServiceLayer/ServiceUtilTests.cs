/*
 * Checks that a URL token made by getZenleVikForUrl at one time of day is turned back into the
 * same query string by getCelticDecryptionForUrl later that day. Both IAppUtil and IIrpSettings
 * are proxied by Settings, which answers the clock, the environment name and the key. Any other
 * member throws NotSupportedException, so the test fails at once if the token code starts reading
 * something else.
 */
using System;
using System.Reflection;
using System.Web;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Interface;
using Xunit;

namespace Enterprise.Tests.GenServiceLayer
{
    public class ServiceUtilTests
    {
        /// <summary>Answers what the token methods read: the agency's clock and the passphrase settings.</summary>
        public class Settings : DispatchProxy
        {
            /// <summary>
            /// Set only on the IAppUtil proxy; the IIrpSettings proxy keeps the default DateTime.
            /// </summary>
            public DateTime Now;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "getTimeAccordingToTimeZone": return Now;
                    case "get_EnvironmentVariable": return "QA";
                    case "CryptographyKey": return "K";
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>
        /// Every other constructor argument is null, so the token methods must not touch those
        /// services.
        /// </summary>
        private static ServiceUtil serviceUtilAt(DateTime now)
        {
            IAppUtil appUtil = DispatchProxy.Create<IAppUtil, Settings>();
            ((Settings)(object)appUtil).Now = now;
            IIrpSettings irpSettings = DispatchProxy.Create<IIrpSettings, Settings>();
            return new ServiceUtil(null, null, null, null, null, null, null, null, appUtil, irpSettings, null, null, null, null);
        }

        [Fact]
        public void UrlTokenDecryptsBackOnTheSameDay()
        {
            string token = serviceUtilAt(new DateTime(2024, 3, 6, 9, 15, 0)).getZenleVikForUrl("accountNbr=1029&fleetNbr=3");

            // After URL-decoding, the account number must not appear in the token in plain text.
            Assert.DoesNotContain("1029", HttpUtility.UrlDecode(token));
            // A second ServiceUtil with a different hour and minute but the same day still
            // decrypts the token.
            Assert.Equal("accountNbr=1029&fleetNbr=3",
                serviceUtilAt(new DateTime(2024, 3, 6, 17, 40, 0)).getCelticDecryptionForUrl(HttpUtility.UrlDecode(token)));
        }
    }
}
