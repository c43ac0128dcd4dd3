/*
 * Drives the mobile payment endpoint against one IrpSite that is shared by the class fixture and
 * started with a local payment gateway's port. The test builds a customer and bills a weight group
 * supplement until it is INVOICED. It then gets a session token from the JSON auth service and
 * calls InitPaymentAddToCart twice: first with a broken token, then with the real one. The cart,
 * amount and web payment row in the answer are checked against the database.
 */
using System;
using System.Text.Json;
using Enterprise.Tests.IRPMvc;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The mobile app's payment of an invoiced IRP supplement (004's v1 InitPaymentAddToCart): 005 asks 019 to put the
    /// invoice in a cart (019 asks 004's cart service), then readies the cart for the card processor's web payment.
    /// </summary>
    [Collection("IRP site")]
    public class MobilePaymentTests : IClassFixture<MobilePaymentTests.Site>
    {
        /// <summary>
        /// The fixture is built once for the class. The gateway is created first so that its Port
        /// can be passed to the IrpSite constructor.
        /// </summary>
        public sealed class Site : IDisposable
        {
            private readonly MIWebPayment.Gateway gateway = new MIWebPayment.Gateway(0);
            public readonly IrpSite Program;
            public Site() { Program = new IrpSite(permitService: true, gatewayPort: gateway.Port); }
            /// <summary>
            /// The program is disposed before the gateway it was pointed at.
            /// </summary>
            public void Dispose() { Program.Dispose(); gateway.Dispose(); }
        }

        private readonly IrpSite program;

        public MobilePaymentTests(Site site) { program = site.Program; }

        [Fact]
        public void An_invoiced_supplement_is_put_in_a_cart_for_the_apps_payment_and_a_bad_token_is_refused()
        {
            const int can = 564051;
            // The account number is reused below as the VIN suffix, which keeps the tractor's VIN
            // unique to this test.
            VehicleTests.Customer(program, can, "MOBILE PAY LINES");
            IrpSite.User user = BillingTests.OnBilling(program, can, PaymentTests.atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ" + can, "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            // Marks all four billing forms complete ('C') so that billing can continue to the
            // invoice.
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue", ("Chk30daysTear", "false"));   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.Contains("INVOICED", user.Page);
            // Supplement 0 is the account's supplement, and its invoice number is what the app
            // pays.
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            string token = JsonDocument.Parse(user.PostJson("/Enterprise/v1/UserAuthJSONService", "{\"UserId\":\"ADMIN\",\"Password\":\"Admin#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}")).RootElement.GetProperty("TokenID").GetString();
            // The local function posts the same invoice with whatever token it is given, so only
            // the token differs between the two calls.
            JsonElement pay(string tokenId) => JsonDocument.Parse(user.PostJson("/Enterprise/v1/InitPaymentAddToCart", "{\"CORE_APP_VRSN\":\"1.0.0\",\"UserId\":\"ADMIN\",\"TOKEN_ID\":\"" + tokenId + "\",\"InvoiceNo\":\"" + invoice + "\"}")).RootElement;

            // Prefixing "NOT" guarantees a token that differs from the issued one.
            JsonElement refused = pay("NOT" + token).GetProperty("ProblemDtos");
            // A refused token gives PassFailFlag 4 and the expired-session message instead of a
            // cart.
            Assert.Equal(4, refused.GetProperty("PassFailFlag").GetInt32());
            Assert.Equal("The session token is not valid or has expired.", refused.GetProperty("Messages").GetString());
            JsonElement answer = pay(token);
            // The answer's CartId must be the cart that the invoice was linked to in
            // MV_CART_INVOICE_PAY. It is compared as text.
            Assert.Equal(program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice).ToString(), answer.GetProperty("CartId").GetString());
            // TotalAmount comes back as a string, so it is parsed to decimal and compared with the
            // invoice's USD amount due.
            Assert.Equal(Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)), decimal.Parse(answer.GetProperty("TotalAmount").GetString()));
            // UniqueID is the new web payment's key. Its status 'W' shows the cart was readied for
            // the processor.
            Assert.Equal("W", program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + answer.GetProperty("UniqueID").GetString()));
        }
    }
}
