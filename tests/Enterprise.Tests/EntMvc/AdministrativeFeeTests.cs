using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>Issue 30, administrative functions: a fee type's new amount from a date, entered from the menu, and its amount rule.</summary>
    public class AdministrativeFeeTests
    {
        [Fact]
        public void A_new_amount_for_a_fee_type_starts_on_its_date_and_closes_the_current_one_the_day_before()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADMINISTRATIVE_FEES");
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "ADD"), ("AdminFeeType", "DUPRC"), ("FeeAmt", "7.50"),
                ("ServiceEffectiveDate", "01/01/2027"), ("ServiceExpirationDate", "12/31/9999"), ("GlCode", "4100"));
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFeesView", ("form_button_Name", "PROCEED"));

            Assert.Contains("Record added successfully.", site.Text);
            Assert.Equal(new DateTime(2027, 1, 1), Convert.ToDateTime(site.scalar("SELECT SRVC_FEE_TYPE_EFF_DT FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'DUPRC' AND SRVC_FEE_AMT = 7.50")));
            Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(site.scalar("SELECT CD_EXP_DT FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'DUPRC' AND SRVC_FEE_AMT = 5")));
        }

        [Fact]
        public void A_fee_amount_of_nothing_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADMINISTRATIVE_FEES");
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "ADD"), ("AdminFeeType", "RCHKF"), ("FeeAmt", "0"),
                ("ServiceEffectiveDate", "01/01/2027"), ("ServiceExpirationDate", "12/31/9999"), ("GlCode", "4200"));

            Assert.Contains("The fee amount must be more than 0.00 and at most 99999.99.", site.Text);
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'RCHKF'")));
        }
    }
}
