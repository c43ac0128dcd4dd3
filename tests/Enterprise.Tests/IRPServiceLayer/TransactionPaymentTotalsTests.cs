/*
 * Calls the private payment-type totaler by reflection with a formatted amount and a row whose
 * only column is the payment type, then checks the matching running total.
 */
using System.Data;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>The cashier transaction inquiry's running totals by payment type (TransactionQueryService).</summary>
    public class TransactionPaymentTotalsTests
    {
        [Fact]
        public void An_electronic_funds_amount_is_added_to_its_running_total()
        {
            TransactionQueryService service = new IrpFakes().Build<TransactionQueryService>();
            DataTable table = new DataTable();
            table.Columns.Add("UICEF");
            object[] args = { "$12.50", "UICEF", table.NewRow(), 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m };

            typeof(TransactionQueryService).GetMethod("setAmountAccordingToPaymentType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(service, args);

            // Reflection copies by-reference arguments back into args, so the last of the eight
            // totals, args[10], holds "$12.50" parsed as 12.50.
            Assert.Equal(12.50m, args[10]);
        }
    }
}
