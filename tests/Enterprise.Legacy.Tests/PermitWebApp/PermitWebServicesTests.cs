using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's .asmx services under stubs/WebHost, called with SOAP as the pages' script clients call them.</summary>
    [Collection("PermitSite")]
    public class PermitWebServicesTests
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        readonly PermitSite site;
        public PermitWebServicesTests(PermitSite site) { this.site = site; }

        XElement Call(string service, string method, params object[] parameters)
        {
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + service);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response) using (var reader = new StreamReader(response.GetResponseStream()))
                return XDocument.Parse(reader.ReadToEnd()).Descendants(Soap + "Body").Single().Elements().Single();
        }

        [Fact]
        public void BothAutoCompleteServicesGiveTheDateSomeDaysOn()
        {
            var later = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 5));
            Assert.Equal("12/25/2026", later.Element(Tempuri + "GetNewDateResult").Value);
            var earlier = Call("AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", -30));
            Assert.Equal("11/20/2026", earlier.Element(Tempuri + "GetNewDateResult").Value);

            // A date the site cannot read is refused as a fault.
            var refused = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "31/02/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 1));
            Assert.Equal(Soap + "Fault", refused.Name);
        }

        [Fact]
        public void TheExpiredPermitBatchExpiresTheIssuedPermitsEndedBeforeItsDate()
        {
            // Two issued permits: one ended yesterday, one ends next month.
            foreach (var permit in new[] { new { Can = 7401, Nbr = "AN26000401", Exp = System.DateTime.Today.AddDays(-1) },
                                           new { Can = 7402, Nbr = "AN26000402", Exp = System.DateTime.Today.AddMonths(1) } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'BATCH HAULING', GETDATE(), 'TEST')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I')", "@c", permit.Can, "@e", permit.Exp);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'NPF', @n, @c)", "@c", permit.Can, "@n", permit.Nbr);
            }
            var response = Call("WebServices/BatchProcesses.asmx", "executeExpiredPermitBatch",
                new XElement(Tempuri + "processDate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"));
            var result = response.Element(Tempuri + "executeExpiredPermitBatchResult");
            Assert.Equal("true", result.Element(Tempuri + "SuccessFlag").Value);
            Assert.True(int.Parse(result.Element(Tempuri + "SuccessRecords").Value) >= 1);
            Assert.Equal("E", site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7401"));
            Assert.Equal("I", site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7402"));
            // The run is logged (code EXP: EXPIRY_PERMIT; its run completed) with the expired permit named in its details.
            Assert.Equal("", Call("WebServices/BatchProcesses.asmx", "getSelectedBatchProcessStatus",
                new XElement(Tempuri + "batchCd", "EXP"), new XElement(Tempuri + "processStat", "P")).Value);
            Assert.True(System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = 'Expired permit AN26000401 of account 7401'")) > 0);
        }

        [Fact]
        public void TheRenewalNoticeBatchNamesThePermitsEndingThisMonthButNotTheConvertedOnes()
        {
            // Two issued permits ending this month, their contact without an e-mail address: one last updated by a clerk,
            // one by the data conversion.
            var end = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            foreach (var permit in new[] { new { Can = 7405, Nbr = "AN26000405", User = "ADMIN" }, new { Can = 7406, Nbr = "AN26000406", User = "CONVERSION" } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'NOTICE HAULING', GETDATE(), 'TEST')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_TYPE_IND, CONTACT_NAME) VALUES (@c, @c, 1, 'P', 'NO MAIL')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, CONTACT_UID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I', @c)", "@c", permit.Can, "@e", end);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'APR', @n, @c, @u)", "@c", permit.Can, "@n", permit.Nbr, "@u", permit.User);
            }
            // Each account's run (the site is shared: other tests' permits of this month have mail addresses, refused outside production).
            foreach (int can in new[] { 7405, 7406 })
            {
                var response = Call("WebServices/BatchProcesses.asmx", "executeRenewalNoticeBatch", new XElement(Tempuri + "operationCode", "U"),
                    new XElement(Tempuri + "month", end.Month), new XElement(Tempuri + "year", end.Year), new XElement(Tempuri + "accountNo", can));
                Assert.Equal("true", response.Element(Tempuri + "executeRenewalNoticeBatchResult").Element(Tempuri + "SuccessFlag").Value);
            }
            // The run's details name the clerk's permit (no notice could be mailed) and leave out the converted one.
            System.Func<string, int> logged = text => System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = @a", "@a", text));
            Assert.Equal(1, logged("Renewal notice not sent (no e-mail address) for permit AN26000405 of account 7405"));
            Assert.Equal(0, logged("Renewal notice not sent (no e-mail address) for permit AN26000406 of account 7406"));
        }

        [Fact]
        public void TheStaleDatedBatchNamesTheApplicationsLeftOpenPastTheirDays()
        {
            // Two open applications: one unchanged since January, one changed today.
            foreach (var application in new[] { new { Can = 7403, Changed = new System.DateTime(2026, 1, 5) }, new { Can = 7404, Changed = System.DateTime.Today } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'STALE HAULING', GETDATE(), 'TEST')", "@c", application.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_APP_STATUS, LAST_UPD_TS) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-05', 'S', @t)", "@c", application.Can, "@t", application.Changed);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'APR', 'O', @c)", "@c", application.Can);
            }
            var response = Call("WebServices/BatchProcesses.asmx", "executeStaleDatedPermitBatch",
                new XElement(Tempuri + "processDate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"));
            var result = response.Element(Tempuri + "executeStaleDatedPermitBatchResult");
            Assert.Equal("true", result.Element(Tempuri + "SuccessFlag").Value);
            // The run names the application left unchanged since January (older than StaleDateForOO's 90 days), not today's.
            System.Func<string, int> logged = text => System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = @a", "@a", text));
            Assert.Equal(1, logged("Stale-dated application 7403"));
            Assert.Equal(0, logged("Stale-dated application 7404"));
        }
    }
}
