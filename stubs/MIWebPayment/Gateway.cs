// Stand-in for the MI web payment gateway (the card-payment service 012's MIProxyImpl calls at
// EndpointAddresses:MIWebPayment, and its hosted payment page at CCIURL). A billing service: it takes the order
// (PreparePaymentv2 gives the order a token), its payment page declines every card and sends the payer back to the
// order's failure page, and GetPaymentInfo reports the order declined. Only a test's own call (Approve) makes an
// order answer paid. The same host serves the web user's card payment gateway under /PaymentService (PaymentService.cs).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace MIWebPayment
{
    public sealed class Gateway : IDisposable
    {
        private const string Ns = "http://localhost/MIWebPayment/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private sealed class Order
        {
            public string Amount, PayType, HrefSuccess, HrefFailure;
            public string AuthCode;   // set only by Approve
            public DateTime Paid;
        }

        private static readonly ConcurrentDictionary<string, Order> orders = new ConcurrentDictionary<string, Order>();
        private static long nextOrderId = 1000;
        private readonly HttpListener listener = new HttpListener();

        public int Port { get; }

        public Gateway(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>A test's own call: the order of this token answers paid, with this authorisation code.</summary>
        public static void Approve(string token, string authCode)
        {
            if (orders.TryGetValue(token, out Order order)) { order.AuthCode = authCode; order.Paid = DateTime.Now; }
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch { return; }
                try { Answer(context); } catch (Exception e) { Reply(context, 500, "text/plain", e.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.Url.AbsolutePath.StartsWith("/PaymentService", StringComparison.OrdinalIgnoreCase)) { PaymentService.Answer(context, Reply); return; }
            if (request.HttpMethod == "GET")
            {
                // The hosted payment page: the card is declined and the payer goes back to the order's failure page.
                string token = request.QueryString["token"] ?? string.Empty;
                if (!orders.TryGetValue(token, out Order order)) { Reply(context, 404, "text/plain", "No order for this token."); return; }
                // An order a test has approved goes to its success page instead. Either way, this
                // page redirects at once and never asks for a card, where a real hosted payment
                // page takes the payer's card before sending them back.
                string back = order.AuthCode != null ? order.HrefSuccess : order.HrefFailure;
                context.Response.Redirect(back + (back.Contains("?") ? "&" : "?") + "token=" + Uri.EscapeDataString(token));
                context.Response.Close();
                return;
            }
            var doc = new XmlDocument();
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) doc.LoadXml(reader.ReadToEnd());
            var names = new XmlNamespaceManager(doc.NameTable);
            names.AddNamespace("s", SoapNs);
            names.AddNamespace("m", Ns);
            XmlElement operation = (XmlElement)doc.SelectSingleNode("/s:Envelope/s:Body/*", names);
            string result;
            switch (operation.LocalName)
            {
                case "PreparePaymentv2":
                    {
                        XmlNode info = operation.SelectSingleNode("m:paymentInfo", names);
                        string token = Guid.NewGuid().ToString("N");
                        orders[token] = new Order
                        {
                            Amount = Field(info, "AMOUNT", names),
                            PayType = Field(info, "PAYTYPE", names),
                            HrefSuccess = Field(info, "HREFSUCCESS", names),
                            HrefFailure = Field(info, "HREFFAILURE", names),
                        };
                        result = "<ERRORCODE>0</ERRORCODE><ERRORMESSAGE></ERRORMESSAGE><TOKEN>" + token + "</TOKEN>";
                        break;
                    }
                case "GetPaymentInfo":
                    {
                        string token = Field(operation, "token", names);
                        if (!orders.TryGetValue(token, out Order order))
                            result = "<FAILCODE>ERROR</FAILCODE><FAILMESSAGE>NO ORDER FOR THIS TOKEN</FAILMESSAGE><ORDERID>0</ORDERID>";
                        else if (order.AuthCode == null)
                            result = "<FAILCODE>Y</FAILCODE><FAILMESSAGE>THE CARD WAS DECLINED</FAILMESSAGE><ORDERID>0</ORDERID>";
                        else
                            result = "<FAILCODE>N</FAILCODE><AUTHCODE>" + order.AuthCode + "</AUTHCODE><ORDERID>" + System.Threading.Interlocked.Increment(ref nextOrderId)
                                + "</ORDERID><TOTALAMOUNT>" + order.Amount + "</TOTALAMOUNT><RECEIPTDATE>" + order.Paid.ToString("MM/dd/yyyy")
                                + "</RECEIPTDATE><RECEIPTTIME>" + order.Paid.ToString("hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture)
                                + "</RECEIPTTIME><PAYTYPE>" + (string.IsNullOrEmpty(order.PayType) ? "CC" : order.PayType) + "</PAYTYPE>";   // 004 orders with PAYTYPE empty
                        break;
                    }
                default:
                    Reply(context, 500, "text/xml", "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown operation "
                        + operation.LocalName + "</faultstring></s:Fault></s:Body></s:Envelope>");
                    return;
            }
            Reply(context, 200, "text/xml; charset=utf-8", "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body><" + operation.LocalName + "Response xmlns=\"" + Ns + "\"><"
                + operation.LocalName + "Result>" + result + "</" + operation.LocalName + "Result></" + operation.LocalName + "Response></s:Body></s:Envelope>");
        }

        private static string Field(XmlNode parent, string name, XmlNamespaceManager names) =>
            parent?.SelectSingleNode("m:" + name, names)?.InnerText ?? string.Empty;

        private static void Reply(HttpListenerContext context, int status, string type, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
