using System;
using System.Collections.Generic;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    [Collection("PermitSite")]
    public class AccountSearchTests
    {
        readonly PermitSite site;
        public AccountSearchTests(PermitSite site) { this.site = site; }

        static void Press(EntCounter user, params (string, string)[] fields)
        {
            var form = user.Form();
            foreach (var f in fields) { form.Item2.RemoveAll(x => x.Item1 == f.Item1); form.Item2.Add(f); }
            user.Post(new Uri(new Uri(user.Address), form.Item1).ToString(), form.Item2.ToArray());
        }

        static EntCounter OpenSearch(PermitSite site)
        {
            // PERMITS on 004's side bar: the permit home, whose menu's ACCOUNT SEARCH opens the account search.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
            Press(admin, ("__EVENTTARGET", "UcAodaMenu1$lnkBtnACCOUNT_SEARCH"));
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            return admin;
        }

        [Fact]
        public void AnAccountFoundByItsNumberOpensItsDetails()
        {
            int can = 520501;
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, NSC, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', 'NSC520501', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'BIRCH HAULING', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, @c, 'P', '12 BIRCH RD', 'TORONTO', 'ON', 'M5V1A1', 'CA', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_NAME, BUS_PHONE, EMAIL_ID) VALUES (@c, @c, 1, 'ROWAN BIRCH', '4165550101', 'rowan@birch.test')", "@c", can);
            var admin = OpenSearch(site);
            Press(admin, ("ctl00$MainContent$txtUOOAccountNo", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/Account/AccountDetails.aspx", admin.Address);
            // The details show the account found: its number, legal name, NSC and its permit contact and physical address.
            Assert.Contains("value=\"520501\"", admin.Page);
            Assert.Contains("value=\"BIRCH HAULING\"", admin.Page);
            Assert.Contains("value=\"NSC520501\"", admin.Page);
            Assert.Contains("ROWAN BIRCH", admin.Page);
            Assert.Contains("12 BIRCH RD", admin.Page);
        }

        [Fact]
        public void ASearchByTwoCriteriaIsRefused()
        {
            var admin = OpenSearch(site);
            Press(admin, ("ctl00$MainContent$txtUOOAccountNo", "520502"), ("ctl00$MainContent$txtULegalName", "BIRCH"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            Assert.Contains("Enter only one search criterion.", admin.Page);
        }
    }
}
