using System;
using System.Net;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    [Collection("PermitSite")]
    public class ArrivalTests
    {
        readonly PermitSite site;
        public ArrivalTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AUserHandedOnWithATokenLandsOnThePermitHomeSignedIn()
        {
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("PERMITCLERK"), visit);
            Assert.Equal(HttpStatusCode.Found, entry.StatusCode);
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", entry.Headers["Location"]);
            entry.Close();

            var home = site.Get("ODOW_Default.aspx", visit);
            Assert.Equal(HttpStatusCode.OK, home.StatusCode);
            string body = PermitSite.Body(home);
            Assert.Contains("id=\"form1\"", body);
            Assert.DoesNotContain("communicationString", body);
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM dbo.MCS_SESSION_SERIALIZE WHERE USER_TOKEN LIKE 'PERMITCLERK%'")));
        }

        [Fact]
        public void AVisitWithoutSignInIsSentToTheTimeOutPage()
        {
            string body = PermitSite.Body(site.Get("ODOW_Default.aspx", new PermitSite.Visit()));
            Assert.Contains("/Enterprise/GeneralPublic/ProcessRequest/TimeOut?MCSToken=", body);
        }

        [Fact]
        public void AnUnknownTokenIsSentToTheTimeOutPage()
        {
            string body = PermitSite.Body(site.Get("ODOWEnterprise.aspx?MCSToken=" + Uri.EscapeDataString(new Base64Encoder().getEncoded(
                ZenleVik.ZenleVik.EncryptData("NOSUCHTOKEN", "CELTICENC", AppUtil.getCanadianTime()))), new PermitSite.Visit()));
            Assert.Contains("top.location = 'http://localhost:5000/Enterprise/GeneralPublic/ProcessRequest/TimeOut'", body);
        }
    }
}
