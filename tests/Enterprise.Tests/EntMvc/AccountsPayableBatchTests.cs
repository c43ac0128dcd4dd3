using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The accounts payable batch (API/ENTBatchProcess/executeAPBatchProcess) on a refund the refund jobs paid: an IRP
    /// escrow whose payment is a cash payment at the cart, 100.00 of it refunded, approved and paid by the approved refunds
    /// batch; the batch in load mode (L) writes the refund's AP line (MV_REFUND_AP) from the payment's fee distribution and
    /// stamps the refund distributed; run again it loads nothing; the process mode (P) sends no line without a vendor.
    /// </summary>
    public class AccountsPayableBatchTests
    {
        [Fact]
        public void The_AP_batch_loads_a_paid_refund_once_and_sends_no_line_without_a_vendor()
        {
            using var program = new CashierProgram();
            program.Configure("config", "StartMonthForFiscal", "7");
            program.Configure("config", "CartExpDays", "0");   // carts expire as made: the fee's payment below leaves out the deposit left unpaid in the clerk's cart (an IRP invoice, whose area the cart would ask 026, not hosted here)
            program.Execute("UPDATE dbo.CD_GL_CODE SET EVREVAN_ACCOUNT = '400100', EVREVAN_ORG = '1234' WHERE GL_CD = '4100'");   // the agency's ledger account of the fee's GL code
            program.Execute("UPDATE dbo.MCS_CLIENT SET PRE_PAID_F = 'Y' WHERE CAN = 500001; INSERT INTO dbo.MCS_IR_CLIENT (ACCOUNT_NBR) VALUES (500001);");
            CashierProgram.Cashier clerk = program.SignIn();                                        // an IRP escrow deposit of 250.00 (EscrowRefundTests.escrow)
            clerk.Menu("ESCROW_DEPOSIT");
            clerk.Press("CONTINUE", ("AccountNo", "500001"), ("ApplicationType", "IRP"), ("EscrowType", "UIESCIRP"), ("EscrowDepAmt", "250.00"), ("USDDepositAmt", "250.00"));
            clerk.Press("Proceed");
            CashierProgram.Cashier cashier = program.SignIn();
            program.OpenDayAndDrawer();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            object finance = program.Scalar("SELECT FINANCIAL_TRANS FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice);

            program.Execute("UPDATE dbo.MV_CUST_CR_ESCROW SET ESCROW_STAT_IND = 'AVL', FINANCIAL_TRANS = " + finance);   // paid at the cart: that cash payment
            EscrowRefundTests.refund(clerk, "100.00");
            string refund = program.Scalar("SELECT MAX(REFUND_TRANS) FROM dbo.MCS_REFUND_TRANS WHERE REFUND_STATUS_IND = 'PEN'").ToString();
            clerk.Menu("REFUND_APPROVAL");
            clerk.Press("PROCEED", ("ApplicationType", "I"), ("RefundStatus", "PEN"), ("AccountNo", "500001"));
            clerk.Press("REFUNDUPDATE", ("RefundGridRows[0].AccountNo", "500001"), ("RefundGridRows[0].RefundTransNo", refund), ("RefundGridRows[0].RefundStatus", "APP"), ("RefundGridRows[0].ReasonCode", "PREPAID"));
            clerk.Press("PROCEED");
            clerk.Get("/API/ENTBatchProcess/executeApprovedRefundsBatchProcess?runDate=" + DateTime.Today.ToString("yyyy-MM-dd") + "&operationMode=U&officeId=HQ");
            Assert.Equal("PYD", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            JsonElement load = JsonDocument.Parse(clerk.Get("/API/ENTBatchProcess/executeAPBatchProcess?operationMode=L")).RootElement;
            Assert.True(load.GetProperty("SuccessFlag").GetBoolean(), load.ToString());
            Assert.Equal(1, load.GetProperty("TotalRecords").GetInt32());
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_REFUND_AP")));
            Assert.Equal(500001, program.Scalar("SELECT ACCOUNT_NBR FROM dbo.MV_REFUND_AP WHERE FINANCIAL_TRANS = " + finance));
            Assert.Equal(("400100", "001234", "R", "N"), ((string)program.Scalar("SELECT EVREVAN_ACCOUNT FROM dbo.MV_REFUND_AP"), (string)program.Scalar("SELECT EVREVAN_ORG FROM dbo.MV_REFUND_AP"),
                (string)program.Scalar("SELECT REFUND_TYPE FROM dbo.MV_REFUND_AP"), (string)program.Scalar("SELECT AP_STATUS FROM dbo.MV_REFUND_AP")));   // no vendor on the account: 'N'
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT AP_DISTRIBUTION_DT FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            JsonElement again = JsonDocument.Parse(clerk.Get("/API/ENTBatchProcess/executeAPBatchProcess?operationMode=L")).RootElement;
            Assert.Equal(0, again.GetProperty("TotalRecords").GetInt32());                                // loaded once
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_REFUND_AP")));

            JsonElement send = JsonDocument.Parse(clerk.Get("/API/ENTBatchProcess/executeAPBatchProcess?operationMode=P")).RootElement;
            Assert.True(send.GetProperty("SuccessFlag").GetBoolean(), send.ToString());
            Assert.Equal(0, send.GetProperty("TotalRecords").GetInt32());                                 // the 'N' line is not sent
            Assert.Equal("N", program.Scalar("SELECT AP_STATUS FROM dbo.MV_REFUND_AP"));
        }
    }
}
