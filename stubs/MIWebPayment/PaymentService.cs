// Stand-in for the web user's card payment gateway (the SOAP PaymentService 006's WebUserCardPaymentQueryService and
// WebUserCardPaymentCommandService call at EndpointAddresses:WebUserCardPaymentServiceProxy, served by this host under
// /PaymentService). A billing service: GetPreAuthRedirectInfo opens a transaction for the amount and names this host's
// payment page, which declines every card and sends the payer back to the request's return page with the transaction's
// trnId; QueryPaymentTransaction and SettlePreAuth report the transaction declined, and Refund refuses (nothing settled).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace MIWebPayment
{
    internal static class PaymentService
    {
        private const string Ns = "http://payments.example/PaymentService";

        private sealed class Transaction { public string Amount, ReturnUrl; public DateTime Opened; }

        private static readonly ConcurrentDictionary<string, Transaction> transactions = new ConcurrentDictionary<string, Transaction>();
        private static long nextTransactionId = 700000;

        public static void Answer(HttpListenerContext context, Action<HttpListenerContext, int, string, string> reply)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod == "GET")
            {
                // The payment page: the card is declined and the payer goes back to the transaction's return page.
                string id = request.QueryString["transactionId"] ?? string.Empty;
                if (!transactions.TryGetValue(id, out Transaction found)) { reply(context, 404, "text/plain", "No transaction " + id + "."); return; }
                // Every transaction gets this redirect at once with trnApproved=0, and no card is
                // asked for, where a real payment page takes the card first. Nothing here ever
                // marks a transaction approved, so the inquiry, settle and refund answers below
                // can only decline.
                context.Response.Redirect(found.ReturnUrl + (found.ReturnUrl.Contains("?") ? "&" : "?") + "trnApproved=0&trnId=" + id + "&messageText=DECLINED");
                context.Response.Close();
                return;
            }
            var doc = new XmlDocument();
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) doc.LoadXml(reader.ReadToEnd());
            XmlElement body = null;
            foreach (XmlNode node in doc.DocumentElement.ChildNodes) if (node.LocalName == "Body") body = (XmlElement)node;
            XmlElement message = null;
            foreach (XmlNode node in body.ChildNodes) if (node is XmlElement element) message = element;
            string Field(string name) { foreach (XmlNode n in message.ChildNodes) if (n.LocalName == name) return n.InnerText; return string.Empty; }
            string Url(string page) { foreach (XmlNode n in message.ChildNodes) if (n.LocalName == page) return n["url", Ns]?.InnerText ?? n.InnerText; return string.Empty; }
            Transaction transaction;
            string response;
            switch (message.LocalName)
            {
                case "PreAuthRedirectInfoRequest":
                    {
                        string id = System.Threading.Interlocked.Increment(ref nextTransactionId).ToString();
                        transactions[id] = new Transaction { Amount = Field("amount"), ReturnUrl = Url("returnPage"), Opened = DateTime.Now };
                        string page = "http://localhost:" + request.Url.Port + "/PaymentService/Pay?transactionId=" + id;
                        response = "<PreAuthRedirectInfoResponse xmlns=\"" + Ns + "\"><result>success</result><code>1</code><transactionId>" + id
                            + "</transactionId><encodedMessage></encodedMessage><provider>STAND-IN</provider><providerUrl>" + SecurityElement(page)
                            + "</providerUrl><accessId></accessId><accessPassword></accessPassword></PreAuthRedirectInfoResponse>";
                        break;
                    }
                case "TransactionInquiryRequest":
                    response = transactions.TryGetValue(Field("transactionId"), out transaction)
                        ? "<TransactionInquiryResponse xmlns=\"" + Ns + "\"><result>decline</result><code>DECLINED</code><message>THE CARD WAS DECLINED</message><txnDateTime>"
                            + transaction.Opened.ToString("yyyy-MM-dd HH:mm:ss") + "</txnDateTime><amount>" + transaction.Amount + "</amount></TransactionInquiryResponse>"
                        : "<TransactionInquiryResponse xmlns=\"" + Ns + "\"><result>error</result><code>NOTFOUND</code><message>NO SUCH TRANSACTION</message></TransactionInquiryResponse>";
                    break;
                case "AuthSettleRequest":
                    response = "<AuthSettleResponse xmlns=\"" + Ns + "\"><result>" + (transactions.ContainsKey(Field("transactionId")) ? "decline</result><code>DECLINED" : "error</result><code>NOTFOUND")
                        + "</code></AuthSettleResponse>";
                    break;
                case "RefundRequest":
                    response = "<RefundResponse xmlns=\"" + Ns + "\"><result>decline</result><code>NOTSETTLED</code><message>TRANSACTION " + SecurityElement(Field("transactionId"))
                        + " WAS NOT SETTLED: NOTHING TO REFUND</message></RefundResponse>";
                    break;
                default:
                    reply(context, 500, "text/xml", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown operation "
                        + message.LocalName + "</faultstring></s:Fault></s:Body></s:Envelope>");
                    return;
            }
            reply(context, 200, "text/xml; charset=utf-8", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + response + "</s:Body></s:Envelope>");
        }

        private static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);
    }
}
