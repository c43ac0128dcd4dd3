/*
 * Drives the alert notification page through a signed-in session. A PROCEED with no alert fields
 * is answered without saving, a change allowing account-status alerts by email is confirmed on the
 * view page and saved, and then the stored flags and history rows are read back with SQL.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's alert notification (AdministrativeFunction AlertNotification) from the menu: the mobile alerts a carrier may
    /// be sent, changed, confirmed and saved with their history.
    /// </summary>
    [Collection("EntMvc host")]
    public class AlertNotificationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own EntSite, and
        /// Dispose releases it when that test ends.
        /// </summary>
        private readonly EntSite site = new EntSite();

        public void Dispose() => site.Dispose();

        [Fact]
        public void An_alert_allowed_by_email_is_saved_and_a_proceed_without_change_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ALERT_NOTIFICATION");
            Assert.Contains("IRP ACCOUNT STATUS", site.Text);
            // Only the button is posted, with no alert fields at all; the check matches just the
            // tail of the message the page returns.
            site.post("AdministrativeFunction/ProcessRequest/AlertNotification", ("form_button_Name", "PROCEED"));
            Assert.Contains("has been changed.", site.Text);

            site.post("AdministrativeFunction/ProcessRequest/AlertNotification", ("form_button_Name", "PROCEED"), ("IRPAccountAllow", "true"), ("IRPAccountStatus_Email", "true"));
            Assert.Contains("AlertNotificationView", site.Page);                             // the change to confirm
            site.post("AdministrativeFunction/ProcessRequest/AlertNotificationView", ("form_button_Name", "PROCEED"));

            Assert.Contains("The alert notifications are saved.", site.Text);
            // The four flags are concatenated in the order ALLOW, EMAIL, TEXT_MESSAGE,
            // MOBILE_NOTIFICATION, so "YYNN" means allowed and sent by email only.
            Assert.Equal("YYNN", site.scalar("SELECT CONCAT(ALLOW, EMAIL, TEXT_MESSAGE, MOBILE_NOTIFICATION) FROM dbo.MCS_MBL_ALERT WHERE TYPE = 'ACC_STATUS'"));
            // FL_STATUS stays all "N", which shows that only the posted type changed.
            Assert.Equal("NNNN", site.scalar("SELECT CONCAT(ALLOW, EMAIL, TEXT_MESSAGE, MOBILE_NOTIFICATION) FROM dbo.MCS_MBL_ALERT WHERE TYPE = 'FL_STATUS'"));
            // Exactly one history row is written for the saved change, stamped with the signed-in
            // user.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_MBL_ALERT_HIST WHERE TYPE = 'ACC_STATUS' AND LAST_UPD_USERID = 'ADMIN'")));
        }
    }
}
