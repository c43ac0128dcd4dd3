/*
 * Exercises the web processing pending list and its submit page. Rows are either made through the
 * permit pages or seeded directly by Application and Submission, whose application number is
 * account + month; for example, 510700 with month 1 gives 510701, which is the number the tests
 * then look up. Insert queues an application from the pending list, and Open searches that list by
 * account and follows the row's account link to the submit page. Update posts a status on that
 * page, always with priority H, and Status reads back status/priority. Each hand-on uses function
 * "Web Pending" with role ADMINISTRATOR.
 */
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's web processing pending list (function "Web Pending"): a clerk's Insert puts an application on the queue.</summary>
    [Collection("PermitSite")]
    public class WebProcessingPendingTests
    {
        readonly PermitSite site;
        public WebProcessingPendingTests(PermitSite site) { this.site = site; }

        const string Pending = "WebProcess/WebProcessingPending.aspx";

        /// <summary>An application (number = account + month) of the account's single trip, its supplement and permit in the given statuses.</summary>
        void Application(int account, int month, string supplementStatus, string applicationStatus)
        {
            // PERMIT_MM and SEQ_NBR both take the month, so one account can hold several
            // applications in distinct rows. For example, 510710 with month 2 becomes application
            // 510712.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_SEQ_NBR) " +
                "VALUES (@a, 'SN01', 2026, @m, @m, 0, 'NPF', @s, @n, 1)", "@a", account, "@m", month, "@s", supplementStatus, "@n", account + month);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_APP_STATUS) VALUES (@a, 'SN01', 2026, @m, @m, 0, @p)",
                "@a", account, "@m", month, "@p", applicationStatus);
        }

        /// <summary>
        /// Each call starts a new Visit and a fresh hand-on, so two Inserts in one test share no
        /// page state. The ddlWebProcessStatus check confirms the pending page loaded before
        /// posting.
        /// </summary>
        string Insert(int application)
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "Web Pending", role: "ADMINISTRATOR"), visit).Close();
            string page = PermitSite.Body(site.Get(Pending, visit));
            Assert.Contains("ddlWebProcessStatus", page);
            return PermitSite.Body(site.PostBack(Pending, visit, page, "ctl00$MainContent$txtAppNo", application.ToString(),
                "ctl00$MainContent$chkInsert", "on", "ctl00$MainContent$btnProceed", "Proceed"));
        }

        [Fact]
        public void AClerksInsertPutsASubmittedApplicationOnTheQueueInProcessOnce()
        {
            // A single trip of an account made through the pages, billed and waiting for approval; its application number.
            var permits = new PermitApplicationTests(site);
            int can = AccountSearchTests.NewAccount(site, "FERRYSIDE HAULING", "555000051");
            // SingleTripAtItsBill leaves the clerk's Visit in the out variable, positioned at the
            // bill for the next postback.
            permits.SingleTripAtItsBill(can, "FERRYSIDE HAULING", out var clerk, "ADMIN");
            // Only the database effect of Proceed matters here, so the response is closed unread.
            site.PostBack("Billing/Billing.aspx", clerk, PermitSite.Body(site.Get("Billing/Billing.aspx", clerk)), "ctl00$MainContent$ProceedBtn", "ProceedBtn").Close();
            int application = System.Convert.ToInt32(site.Scalar("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can));
            Assert.Contains("The application is added to the web processing queue.", Insert(application)); // GEN4174
            // Status, priority and user are joined into one string so a single scalar checks all
            // three: queued as INP, priority L, by the handing-on user.
            Assert.Equal("INP/L/ADMIN", site.Scalar("SELECT STATUS_IND + '/' + PRIORITY_IND + '/' + WEB_USERID FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = @n", "@n", application));
            Assert.Contains("No records found.", Insert(application)); // already queued
            // The second Insert must add no row, so the count stays at one.
            Assert.Equal(1, System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = @n", "@n", application)));

            // An issued (paid) permit's application is refused.
            can = permits.IssuedSingleTrip("FERRYSIDE CRANES", "555000052", out _, out _);
            application = System.Convert.ToInt32(site.Scalar("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can));
            // The issued permit's application is refused, and the count below proves no queue row
            // was written.
            Assert.Contains("The application is COMPLETED: it cannot be added to the web processing queue.", Insert(application)); // GEN4175
            Assert.Equal(0, System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = @n", "@n", application)));
        }

        /// <summary>A web user's submission (PEN) of the application (account + month), as the web submit leaves it (at office 61).</summary>
        void Submission(int account, int month)
        {
            // The supplement is left at O and the application at S. The queue row is then written
            // as PEN, priority L, office 61, with UID1 and APPLICATION_NBR both set to account +
            // month.
            Application(account, month, "O", "S");
            site.Sql("INSERT INTO coo.MCS_PERMIT_WEB_PROCESS (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, UID1, CREATE_TS, STATUS_IND, SUBMITTED_DT, WEB_USERID, " +
                "SUP_TYPE_IND, PRIORITY_IND, SRVC_LOCATION, APPLICATION_NBR) VALUES (@a, 'SN01', 2026, @m, @m, 0, @n, '2026-12-01 08:00:00', 'PEN', GETDATE(), 'WEBUSER', 'NPF', 'L', '61', @n)",
                "@a", account, "@m", month, "@n", account + month);
        }

        /// <summary>The pending list (PEN preselected) from the menu's hand-on, searched by the account; its row's account opens the submit page.</summary>
        string Open(PermitSite.Visit visit, int account)
        {
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "Web Pending", role: "ADMINISTRATOR"), visit).Close();
            string list = PermitSite.Body(site.PostBack(Pending, visit, PermitSite.Body(site.Get(Pending, visit)),
                "ctl00$MainContent$txtAccountNbr", account.ToString(), "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("PENDING", list);
            Assert.Contains("WEBUSER", list);
            // The pattern matches the first account link button in the grid; since the list was
            // searched by that account, this is the seeded row.
            string link = System.Text.RegularExpressions.Regex.Match(list, @"ctl00\$MainContent\$gvWebProPen\$ctl\d+\$lnkBtnACCOUNT").Value;
            // Posting the button's name as __EVENTTARGET with an empty argument reproduces a click
            // on the link.
            var open = site.PostBack(Pending, visit, list, "__EVENTTARGET", link, "__EVENTARGUMENT", "");
            // The click answers with a redirect to the submit page, which is then fetched in the
            // same Visit.
            Assert.EndsWith("/WebProcess/WebProcessingSubmit.aspx", open.Headers["Location"]);
            open.Close();
            return PermitSite.Body(site.Get("WebProcess/WebProcessingSubmit.aspx", visit));
        }

        /// <summary>
        /// Priority is always posted as H, so a successful update shows /H while a refused one
        /// keeps the seeded L.
        /// </summary>
        string Update(PermitSite.Visit visit, string page, string status)
        {
            return PermitSite.Body(site.PostBack("WebProcess/WebProcessingSubmit.aspx", visit, page,
                "ctl00$MainContent$ddlWPStatus", status, "ctl00$MainContent$ddlPriority", "H", "ctl00$MainContent$ProceedBtn", "Update"));
        }

        string Status(int application)
        {
            // The cast expects a string; a missing row would come back null.
            return (string)site.Scalar("SELECT STATUS_IND + '/' + PRIORITY_IND FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = @n", "@n", application);
        }

        [Fact]
        public void AWebSubmissionIsListedOpenedAndApprovedThenNotChangedAgain()
        {
            Submission(510700, 1);
            var visit = new PermitSite.Visit();
            string page = Open(visit, 510700);
            Assert.Contains("510701", page);
            // The page returned by the update is reused for the next postback so it carries that
            // page's form state.
            string updated = Update(visit, page, "APR");
            Assert.Contains("The web processing status is updated.", updated); // PERMITWEB02
            Assert.Equal("APR/H", Status(510701));
            Assert.Contains("The web submission is Approved: it cannot be changed.", Update(visit, updated, "CLS")); // PERMITWEB03
            // The refused change to CLS leaves both status and priority as they were.
            Assert.Equal("APR/H", Status(510701));
        }

        /// <summary>The clerk sees the submission's office (61, the web submit's) chosen, and his update keeps it.</summary>
        [Fact]
        public void AWebSubmissionShowsItsOfficeWhichItsUpdateKeeps()
        {
            Submission(560700, 1);
            var visit = new PermitSite.Visit();
            string page = Open(visit, 560700);
            Assert.Contains("<option selected=\"selected\" value=\"61\">61-ST CATHARINES</option>", page);
            Assert.Contains("The web processing status is updated.", Update(visit, page, "INP"));
            // The update must not overwrite the seeded office.
            Assert.Equal("61", site.Scalar("SELECT SRVC_LOCATION FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = 560701"));
        }

        [Fact]
        public void ADenialNeedsAComment()
        {
            Submission(510710, 2);
            // The carrier rows are keyed by the account, which is the CAN the denial reads.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (510710, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (510710, 1, 'WEBSTONE HAULING', GETDATE(), 'TEST')"); // the denial's notice reads the carrier
            var visit = new PermitSite.Visit();
            string page = Open(visit, 510710);
            page = Update(visit, page, "DEN");
            Assert.Contains("Comment is required.", page); // GEN4223
            // The refused denial changed nothing: status is still PEN and priority still L.
            Assert.Equal("PEN/L", Status(510712));
            page = PermitSite.Body(site.PostBack("WebProcess/WebProcessingSubmit.aspx", visit, page,
                "ctl00$MainContent$CommentView1$commentTxt", "No route plan attached", "ctl00$MainContent$CommentView1$addUpdateCommentBtn", "add Update Comment"));
            Assert.Contains("The web processing status is updated.", Update(visit, page, "DEN"));
            Assert.Equal("DEN/H", Status(510712));
            // The comment comes back uppercased, found through the relation row of type
            // WEB_PROCESS for the account.
            Assert.Equal("NO ROUTE PLAN ATTACHED", site.Scalar("SELECT C.COMMENT_TXT FROM dbo.MCS_COMMENT C JOIN coo.MCS_COMMENT_REL_CPARS R ON R.COMMENT_NBR = C.COMMENT_NBR WHERE R.ACCOUNT_NBR = 510710 AND R.COMMENT_TYPE = 'WEB_PROCESS'"));
        }

        [Fact]
        public void ADenialMailsTheCarrierWhoHasAnAddress()
        {
            // The denial's letter (WEBPROC) goes to the carrier's address; outside production only to the allowed domains (none shipped).
            Submission(510760, 3);
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (510760, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, EMAIL_ADDR, LAST_UPD_TS, LAST_UPD_USERID) VALUES (510760, 1, 'MILLRACE HAULING', 'dispatch@millrace.example', GETDATE(), 'TEST')");
            var visit = new PermitSite.Visit();
            // The page returned by Open goes straight into the comment postback, so the denial
            // below is the first status change.
            string page = PermitSite.Body(site.PostBack("WebProcess/WebProcessingSubmit.aspx", visit, Open(visit, 510760),
                "ctl00$MainContent$CommentView1$commentTxt", "No escort plan attached", "ctl00$MainContent$CommentView1$addUpdateCommentBtn", "add Update Comment"));
            page = Update(visit, page, "DEN");
            // A failed mail does not block the denial: its message appears beside the success
            // text, and the status still becomes DEN/H.
            Assert.Contains("No e-mail could be sent to dispatch@millrace.example.", page); // GEN4138
            Assert.Contains("The web processing status is updated.", page);
            Assert.Equal("DEN/H", Status(510763));
        }
    }
}
