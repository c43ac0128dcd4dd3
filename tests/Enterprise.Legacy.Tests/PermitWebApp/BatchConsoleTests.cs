using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// 021's batch console (the menu's function BatchProcess, BatchProcesses/BatchProcess.aspx) and its Batch Enquiry, the batch
    /// process inquiry (BatchProcesses/BatchProcessInquiry.aspx): the O/O batch runs of a code, status and days, and one run's steps.
    /// </summary>
    [Collection("PermitSite")]
    public class BatchConsoleTests
    {
        const string Console = "BatchProcesses/BatchProcess.aspx", Inquiry = "BatchProcesses/BatchProcessInquiry.aspx";
        readonly PermitSite site;
        public BatchConsoleTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AHoldQueueRunIsFoundByTheConsolesEnquiryAndViewedWithItsSteps()
        {
            // A hold queue run through the BatchProcesses web service, as its scheduler calls it.
            string today = System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00";
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "WebServices/BatchProcesses.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/executeHoldQueueBatchProcess\"";
            byte[] body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><executeHoldQueueBatchProcess xmlns=\"http://tempuri.org/\">"
                + "<validateDate>" + today + "</validateDate><processDate>" + today + "</processDate><operationCode>U</operationCode></executeHoldQueueBatchProcess></s:Body></s:Envelope>");
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse()) Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string run = site.Scalar("SELECT MAX(BATCH_ID) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'HQB'").ToString();

            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit);
            Assert.EndsWith("/" + Console, entry.Headers["Location"]);
            entry.Close();
            string console = PermitSite.Body(site.Get(Console, visit));
            Assert.Contains("<option value=\"HQB\">HOLD QUEUE BATCH</option>", console);
            Assert.Contains("/BatchProcesses/BatchProcessInquiry.aspx", PermitSite.Body(site.PostBack(Console, visit, console, "ctl00$MainContent$btnBatchEnquiry", "Batch Enquiry")));

            string inquiry = PermitSite.Body(site.Get(Inquiry, visit));
            string day = System.DateTime.Today.ToString("dd/MM/yyyy");
            string found = PermitSite.Body(site.PostBack(Inquiry, visit, inquiry, "ctl00$MainContent$BatchCodeDdl", "HQB",
                "ctl00$MainContent$FromDtTxt", day, "ctl00$MainContent$ToDtTxt", day, "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Matches("<td>" + run + "</td><td>HQB</td><td>[^<]*</td><td>COMPLETED</td>", found); // the newest run first
            string view = PermitSite.Body(site.PostBack(Inquiry, visit, found, "__EVENTTARGET", "ctl00$MainContent$batchProcessGrid$ctl02$ViewLnk"));
            Assert.Contains("BatchIdTxt\">" + run + "<", view);
            Assert.Contains("<td>START</td>", view);
            Assert.Contains("<td>END</td>", view);
        }

        [Fact]
        public void TheEnquiryFindsNoRunOnDaysWithoutOneAndRefusesADateThatIsNone()
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit).Close();
            string inquiry = PermitSite.Body(site.Get(Inquiry, visit));
            System.Func<string, string, string> search = (from, to) => PermitSite.Body(site.PostBack(Inquiry, visit, inquiry, "ctl00$MainContent$BatchCodeDdl", "HQB",
                "ctl00$MainContent$FromDtTxt", from, "ctl00$MainContent$ToDtTxt", to, "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("No records found.", search("01/01/2000", "31/12/2000")); // ENTCLT104
            string refused = search("31/02/2026", "");
            Assert.Contains("ENTUSER06", refused);
            Assert.Contains("GEN1226", refused); // the To date is required too (AppUtil.ValidateDate)
            Assert.DoesNotContain("batchProcessGrid", refused);
        }

        [Fact]
        public void TheConsoleRefusesAnExpiryRunDatedInTheFuture()
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit).Close();
            string console = PermitSite.Body(site.PostBack(Console, visit, PermitSite.Body(site.Get(Console, visit)),
                "__EVENTTARGET", "ctl00$MainContent$ddlBatchProcess", "ctl00$MainContent$ddlBatchProcess", "EXP")); // its run date and mode shown
            string refused = PermitSite.Body(site.PostBack(Console, visit, console, "ctl00$MainContent$ddlBatchProcess", "EXP",
                "ctl00$MainContent$txtRunDate", "01/01/2099", "ctl00$MainContent$ddlOperationMode", "R", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("ENTUSER37 : Date cannot be a future date.", refused);
        }
    }
}
