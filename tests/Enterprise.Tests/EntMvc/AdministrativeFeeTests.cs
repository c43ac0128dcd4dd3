/*
 * Works the administrative fee screens through an EntSite in each test. An ADD or EDIT on the
 * entry page leads to a view page, whose PROCEED commits the change. The tests check the fee table
 * directly and read the JSON of the fee and exchange-rate grids. A later amount added for a fee
 * type must end the current amount on the day before; an amount of zero must be refused with
 * nothing written.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>Administrative functions: a fee type's new amount from a date, entered from the menu, and its amount rule.</summary>
    public class AdministrativeFeeTests
    {
        [Fact]
        public void A_new_amount_for_a_fee_type_starts_on_its_date_and_closes_the_current_one_the_day_before()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADMINISTRATIVE_FEES");
            // DUPRC at 7.50 from a future start, with an open-ended expiry and GL code 4100.
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "ADD"), ("AdminFeeType", "DUPRC"), ("FeeAmt", "7.50"),
                ("ServiceEffectiveDate", "01/01/2027"), ("ServiceExpirationDate", "12/31/9999"), ("GlCode", "4100"));
            // The view page's PROCEED commits the staged entry; the message below follows it.
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFeesView", ("form_button_Name", "PROCEED"));

            Assert.Contains("Record added successfully.", site.Text);
            Assert.Equal(new DateTime(2027, 1, 1), Convert.ToDateTime(site.scalar("SELECT SRVC_FEE_TYPE_EFF_DT FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'DUPRC' AND SRVC_FEE_AMT = 7.50")));
            // The existing DUPRC row of amount 5 now ends on the day before the new amount starts.
            Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(site.scalar("SELECT CD_EXP_DT FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'DUPRC' AND SRVC_FEE_AMT = 5")));
        }

        [Fact]
        public void A_fee_amount_of_nothing_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADMINISTRATIVE_FEES");
            // RCHKF with an amount of 0.
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "ADD"), ("AdminFeeType", "RCHKF"), ("FeeAmt", "0"),
                ("ServiceEffectiveDate", "01/01/2027"), ("ServiceExpirationDate", "12/31/9999"), ("GlCode", "4200"));

            Assert.Contains("The fee amount must be more than 0.00 and at most 99999.99.", site.Text);
            // Still one RCHKF row, the one that was there before the request.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE = 'RCHKF'")));
        }

        [Fact]
        public void A_fee_picked_from_the_list_is_edited_and_an_exchange_rate_added_is_listed()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADMINISTRATIVE_FEES");
            string fees = site.grid("AdministrativeFunction/BindAdminFeeGrid");
            // Each row holds an empty first cell, the type with its description, the effective and
            // expiry dates, the amount, the GL code and the type again.
            Assert.Contains("[\"\",\"RINST - REINSTATEMENT FEE\",\"01/01/2000\",\"12/31/9999\",\"25.00\",\"4100\",\"RINST\"]", fees);
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "EDIT"), ("grid_target", "AdminFeeGrid"),
                ("grid_argument", "RINST#01/01/2000#12/31/9999#25.00#4100"));   // the row's Select: its type, dates, amount and GL code
            // Only FeeAmt is posted on the view page; the row keeps its dates, as the grid check
            // below shows.
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFeesView", ("form_button_Name", "PROCEED"), ("FeeAmt", "30.00"));
            Assert.Contains("Record updated successfully.", site.Text);
            Assert.Contains("\"RINST - REINSTATEMENT FEE\",\"01/01/2000\",\"12/31/9999\",\"30.00\"", site.grid("AdministrativeFunction/BindAdminFeeGrid"));

            // An exchange rate for CA that starts ten days from today at 1.35, posted under the
            // field name ExchangeReate.
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFees", ("form_button_Name", "ADD"), ("FeeType", "EXR"), ("CountryCode", "CA"),
                ("ServiceEffectiveDateForExr", DateTime.Today.AddDays(10).ToString("MM/dd/yyyy")), ("ExchangeReate", "1.35"));
            site.post("AdministrativeFunction/ProcessRequest/AdministrativeFeesView", ("form_button_Name", "PROCEED"));
            Assert.Contains("Record added successfully.", site.Text);
            // The grid shows the rate with six decimals, 1.350000.
            Assert.Contains("[\"\",\"CA\",\"" + DateTime.Today.AddDays(10).ToString("MM/dd/yyyy") + "\",\"1.350000\"]", site.grid("AdministrativeFunction/BindExchangeRateGrid"));
        }
    }
}
