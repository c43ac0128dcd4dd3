using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's menu swept as ADMIN: each page's main button pressed with empty or plain input shows the code's message as text
    /// (texts written from the callers' names: GEN1228, GEN02, GEN4223, ENTPERMIT00 and the field labels they name; a search with
    /// no criterion and no field names to give GEN01 shows GEN6028).
    /// </summary>
    [Collection("EntMvc host")]
    public class MenuSweepTests
    {
        [Fact]
        public void Searches_without_a_criterion_name_what_is_missing()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");

            site.menu("CANCEL_PAYMENT");
            site.post("CancelPayment/ProcessRequest/CancelPaymentDisplay", ("form_button_Name", "Search"));
            Assert.Contains("Enter at least one search criterion.", site.Text);
            Assert.DoesNotContain("<span> is required.", site.Page);

            site.menu("IRPUNLADENWGTPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITSEARCH", ("form_button_Name", "PROCEED"));
            Assert.Contains("Account No is required.", site.Text);           // ENTPERMIT00
            Assert.DoesNotContain("ENTPERMIT00", site.Text);

            site.menu("BATCH INQUIRY");
            site.post("BatchProcesses/ProcessRequest/InqBatchProcess", ("form_button_Name", "Save"));
            Assert.Contains("Run From Date is required.", site.Text);
            Assert.Contains("Run To Date is required.", site.Text);

            site.menu("ADD_LOCATION");
            site.post("Location/ProcessRequest/LOCATION", ("form_button_Name", "NEXT"));
            Assert.Contains("Location Id is required.", site.Text);
            Assert.Contains("Location Name is required.", site.Text);
        }

        [Fact]
        public void A_date_out_of_format_or_range_is_refused_in_words()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");

            site.menu("HandWrittenPermitReport");
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", "15/12/2026"), ("IssuedToDate", "12/16/2026"));
            Assert.Contains("Issued From Date is not a valid date.", site.Text);   // GEN02: the page's dates are MM/dd/yyyy
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", "12/15/2026"), ("IssuedToDate", ""));
            Assert.Contains("Issued To Date is required.", site.Text);             // GEN4223

            site.menu("UPDATE_BUSINESS_DAY");
            site.post("BusinessDay/ProcessRequest/BusinessDay", ("form_button_Name", "Update"));
            Assert.Contains("Business Date must be a date between the years 1900 and 2100.", site.Text);   // GEN1228: no date posts as 01/01/0001
        }
    }
}
