/*
 * Calls the application-status endpoint with a JSON body and a Basic authorization header, then
 * checks its answers against rows the test seeds. Post returns the status together with the body
 * and takes the response out of a WebException, so 403 and 401 answers can be asserted like a 200.
 * The seeded rows give one web user and two issued permits, one on its own account and one on
 * another account.
 */
using System;
using System.Net;
using System.Text;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's application-status API (POST api/v1/oo/application-status, Basic auth) under stubs/WebHost.</summary>
    [Collection("PermitSite")]
    public class ApplicationStatusApiTests
    {
        readonly PermitSite site;
        public ApplicationStatusApiTests(PermitSite site) { this.site = site; }

        (HttpStatusCode, string) Post(string user, string password, string body)
        {
            // Each call builds a new request with no cookies, so authorization rests only on the
            // header.
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "api/v1/oo/application-status");
            request.Method = "POST";
            request.ContentType = "application/json";
            // User and password are joined by a colon, UTF-8 encoded, then Base64 encoded; for
            // example, "A" and "B" give "A:B" and the header "Basic QTpC".
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            HttpWebResponse response;
            // A 401 or 403 makes GetResponse throw; the exception's Response is used so the status
            // can still be returned.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            return (response.StatusCode, PermitSite.Body(response));
        }

        [Fact]
        public void TheStatusOfTheUsersOwnApplicationIsGivenAndAnotherAccountsIsNot()
        {
            // The caller: the shipped STATUSAPI (administrator role, its password held in Base64 as 009's DAO reads it).
            // The carrier's web user (PSUID PSU-7070, account 7070) and two issued single trips: its own and account 7071's.
            site.Sql("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, ACCOUNT_NBR) VALUES ('CARRIER7070', 'STATUS CARRIER 7070', 'W', 'A', 7070)");
            // SSO_OID holds the PSUID the request body names, linking the request to CARRIER7070
            // and its account 7070.
            site.Sql("INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, SSO_OID) VALUES ('CARRIER7070', GETDATE(), 'PSU-7070')");
            // Role 2 at location WEB, effective from a fixed past date so that it is already in
            // force.
            site.Sql("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT) VALUES ('CARRIER7070', 2, 'WEB', '2000-01-01')");
            // Each account gets a permit and its supplement whose APPLICATION_NBR equals the
            // account and whose PERMIT_NBR is "SN" plus the account, so 7070 gives application
            // 7070 and permit SN7070.
            foreach (int can in new[] { 7070, 7071 })
            {
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, PERMIT_APP_STATUS) " +
                    "VALUES (@c, 'SN01', 2026, 1, 1, 0, '2026-12-01', '2026-12-31', 'I', 'IS')", "@c", can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR) " +
                    "VALUES (@c, 'SN01', 2026, 1, 1, 0, 'NPF', 'C', @c, @n)", "@c", can, "@n", "SN" + can);
            }
            // Both applications are asked for in one request: the answer is OK overall, with a
            // per-application result for each.
            var (status, body) = Post("STATUSAPI", "Status#2000", "{\"PSUID\":\"PSU-7070\",\"applicationNo\":[\"7070\",\"7071\"]}");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("\"PSUID\":\"PSU-7070\"", body);
            Assert.Contains("\"permitNo\":\"SN7070\"", body);
            Assert.Contains("\"applicationStatus\":\"IS\"", body);
            // The other account's application comes back as an item with errorCode FORBIDDEN
            // rather than failing the whole request.
            Assert.Contains("\"applicationNo\":\"7071\",\"errorCode\":\"FORBIDDEN\"", body);
            // Only the other account's application asked for: refused as a whole; a wrong password is refused first.
            Assert.Equal(HttpStatusCode.Forbidden, Post("STATUSAPI", "Status#2000", "{\"PSUID\":\"PSU-7070\",\"applicationNo\":[\"7071\"]}").Item1);
            // Only the password differs from an accepted call, so the 401 comes from the
            // credentials alone.
            Assert.Equal(HttpStatusCode.Unauthorized, Post("STATUSAPI", "wrong", "{\"PSUID\":\"PSU-7070\",\"applicationNo\":[\"7070\"]}").Item1);
        }
    }
}
