/*
 * Builds the IRP pre-payment page for the current customer from the pro-rated IRP records fetched
 * by customer id. When records exist, the view model takes its account, fleet and application
 * details from the first record, totals the pro-rated amounts, and marks the deposit as IRP
 * escrow. When there are none, an empty model is rendered instead.
 */
namespace EntMvc.Core.Controllers
{
public partial class PaymentController
{
    public IActionResult IrpPrePaymentPage(int? pSearch)
    {
        // This default model is what the view receives when the service returns null or an empty
        // list.
        EscrowDepositVM viewTemp = new EscrowDepositVM();

        var proRatedIrpList = _irpService.GetProRationedRandomIrpList(_customerId);
        if (proRatedIrpList != null && proRatedIrpList.Any())
        {
            // Null amounts are skipped, so 10, null and 5 give a total of 15.
            decimal? totalAmount = proRatedIrpList.Sum(s => s.ProRatedAmt);
            // The deposit comes from the first record whose pro-rated amount is set, and stays
            // null if no record has one.
            decimal? prePayAmt = proRatedIrpList.FirstOrDefault(i => i.ProRatedAmt != null)?.DepositAmt;
            viewTemp = new EscrowDepositVM()
            {
                CustomerId = _customerId,
                LegalName = proRatedIrpList[0].LegalName ?? "",
                DbaName = proRatedIrpList[0].DBAName ?? "",
                AccountNo = proRatedIrpList[0].AccountNo,
                FleetNo = proRatedIrpList[0].FleetNumber ?? "",
                FleetExpiryYear = proRatedIrpList[0].FleetExpiryYear ?? 0,
                fleetExpMonth = proRatedIrpList[0].FleetExpiryMonth,
                SupplementNo = proRatedIrpList[0].SupplementNo ?? "",
                EscrowType = "IRP",
                ApplicationType = proRatedIrpList[0].ApplicationCategory ?? "",
                DepositAmt = prePayAmt,
                UseEscrow =  true,
                EscrowID = 0,
                AccountID = string.Empty,
                LiabilityAmount = 0,
                TotalAmount = totalAmount ?? 0,
                UsedAmount = 0,
                BalanceAmount = 0,
                Timestamp = null,
                ProRatedIRPs = proRatedIrpList ?? new(),

            };
        }

        return View("~/views/Payment/IrpPrePaymentView.cshtml", viewTemp);
    }
}
}
