using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// The workflow dimension configuration as the issuer runs it: signed in on 004, the permit menu's WORKFLOW DIMENSION, a
    /// queue's assignment changed and saved to WorkFlowEditMatrix.xml. Only the CERTIFICATE queue is changed (no certificate
    /// permit type ships, so no other test's queue reads it).
    /// </summary>
    [Collection("PermitSite")]
    public class WorkFlowDimensionConfigurationTests
    {
        const string M = "ctl00$MainContent$";
        readonly PermitSite site;
        public WorkFlowDimensionConfigurationTests(PermitSite site) { this.site = site; }

        /// <summary>The page's form posted as a browser posts it: a checked box as "on" (none has a value), an empty list not at all.</summary>
        static void Press(EntCounter user, params (string, string)[] fields)
        {
            var form = user.Form();
            form.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET" || (f.Item1.StartsWith(M + "lst") && f.Item2 == ""));
            for (int i = 0; i < form.Item2.Count; i++)
                if (form.Item2[i].Item1.StartsWith(M + "chk")) form.Item2[i] = (form.Item2[i].Item1, "on");
            foreach (var f in fields) { form.Item2.RemoveAll(x => x.Item1 == f.Item1); form.Item2.Add(f); }
            user.Post(new Uri(new Uri(user.Address), form.Item1).ToString(), form.Item2.ToArray());
        }

        /// <summary>The issuer at the page, its CERTIFICATE queue picked.</summary>
        static EntCounter CertificateQueue(PermitSite site)
        {
            var issuer = new EntCounter(site.EntUrl, "ISSUER", "Issuer#2000");
            issuer.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            Press(issuer, ("__EVENTTARGET", "UcAodaMenu1$lnkBtnWORKFLOW_DIMENSION"));
            Assert.EndsWith("/PermitWebApp/Permit/WorkFlowDimensionConfiguration.aspx", issuer.Address);
            Press(issuer, ("__EVENTTARGET", M + "ddlQueueType"), (M + "ddlQueueType", "CERTIFICATE"));
            return issuer;
        }

        static string Assigned(EntCounter user)
        {
            return Regex.Match(user.Page, "<select name=\"ctl00\\$MainContent\\$lstAssigned\".*?</select>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void TheIssuerSavesAQueuesHoldDaysAndSeesThemBack()
        {
            var issuer = CertificateQueue(site);
            Assert.Equal("0", issuer.Field(M + "txtQueueHoldDays"));
            Assert.Contains("<option selected=\"selected\" value=\"60\">ISSUER</option>", issuer.Page); // the default group, his role
            Press(issuer, (M + "txtQueueHoldDays", "4"), (M + "btnSave", "Save"));
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", issuer.Address);

            issuer = CertificateQueue(site);
            Assert.Equal("4", issuer.Field(M + "txtQueueHoldDays"));
            Press(issuer, ("__EVENTTARGET", M + "ddlQueueType"), (M + "ddlQueueType", "ANNUAL"));
            Assert.Equal("0", issuer.Field(M + "txtQueueHoldDays"));
        }

        [Fact]
        public void AQueueSavedWithNoWorkGroupKeepsItsGroups()
        {
            // The queue's default group (its only one) can't be moved out of the assigned list; the save keeps it.
            var issuer = CertificateQueue(site);
            Press(issuer, (M + "lstAssigned", "ISSUER"), (M + "btnAddtoLeft", "<"));
            Assert.Contains(">ISSUER</option>", Assigned(issuer));
            Press(issuer, (M + "btnSave", "Save"));
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", issuer.Address);
            Assert.Contains("<option value=\"ISSUER\">ISSUER</option>", Assigned(CertificateQueue(site)));
        }
    }
}
