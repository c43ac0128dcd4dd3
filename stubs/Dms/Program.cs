// Stand-in for the document management system (DMS) that 012 GenOutBound's DMSInterfaceImpl calls over SOAP and whose
// pages the apps open in the browser (Config.xml DMSUrl). Called members only:
//  - EndpointAddresses:DocumentScanQueueUpdate, generateAndInsertScanDocumentQueue: each document of the request gets a
//    scan queue entry (a new queue id), answered with its type, number and queue id;
//  - EndpointAddresses:DMSScanQueue, uploadFile: the file content given (Base64, with or without its data: prefix) is kept
//    in the store folder under a new document number, answered with success 0 and that number as fileId (and, for a
//    file linked to another queue entry, as fileRefId);
//  - EndpointAddresses:DMSFileDonwloadService, documentDownload: the file kept under the document number asked for,
//    answered with success 1 and its format and content, or an error message when none is kept;
//  - DMSUrl, opr QUEUE (the scan popup of getDMSUrlPopup: its pairs posted as form fields, values Base64): a page with a
//    file field per queue id; the files posted from it are kept under new document numbers, which are reported to the
//    agency's app as the DMS does (004 API/UpdateDocumentRefNoFromDMS/UpdateDocumentRefNumberFromDMS at --app-url);
//  - DMSUrl, opr QUEUE_VIEW (getDmsRedirectionUrlForView's link): the kept file itself.
// Start: dotnet Dms.dll --port 5592 --store <folder> --app-url http://localhost:5000/Enterprise/
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Dms
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Queue = "http://scanqueueupdate.service.web.celtic.dms";
        static readonly XNamespace Upload = "http://scanQueueFileUpload.service.web.celtic.dms";
        static readonly XNamespace Download = "http://FileDownload.service.web.celtic.dms";
        static string store = Path.Combine(Path.GetTempPath(), "dms-store"), appUrl = "http://localhost:5000/Enterprise/";
        static readonly object numbers = new object();

        public static void Main(string[] args)
        {
            int port = 5592;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--store") store = args[i + 1];
                if (args[i] == "--app-url") appUrl = args[i + 1].TrimEnd('/') + "/";
            }
            Directory.CreateDirectory(store);
            WebApplication app = WebApplication.Create();
            app.Urls.Add("http://localhost:" + port);
            ((IApplicationBuilder)app).Run(Handle);
            Console.WriteLine("DMS stand-in on http://localhost:" + port + "/, files kept in " + store);
            app.Run();
        }

        static async System.Threading.Tasks.Task Handle(HttpContext context)
        {
            HttpRequest request = context.Request;
            if (request.Method == "POST" && (request.ContentType ?? "").Contains("xml"))
            {
                XElement call = (await XDocument.LoadAsync(request.Body, LoadOptions.None, default)).Root.Element(Soap + "Body").Elements().First();
                context.Response.ContentType = "text/xml; charset=utf-8";
                await context.Response.WriteAsync("<s:Envelope xmlns:s=\"" + Soap + "\"><s:Body>" + Answer(call) + "</s:Body></s:Envelope>");
                return;
            }
            IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : null;
            string Field(string name) => form != null && form.ContainsKey(name) ? (string)form[name] : (string)request.Query[name];
            string Decoded(string name)
            {
                string value = Field(name);
                try { return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value)); } catch (FormatException) { return value; }
            }
            string opr = Decoded("opr");
            if (opr == "QUEUE_VIEW")
            {
                string file = Kept(Decoded("documentNbr"));
                if (file == null)
                {
                    context.Response.StatusCode = 404;
                    await context.Response.WriteAsync("Document " + Decoded("documentNbr") + " not found");
                    return;
                }
                string kept = File.ReadAllText(file);
                context.Response.ContentType = kept.StartsWith("data:") ? kept.Substring(5, kept.IndexOf(';') - 5) : "application/octet-stream";
                await context.Response.Body.WriteAsync(Convert.FromBase64String(Content(kept)));
            }
            else if (opr == "QUEUE" && form != null && form.Files.Count > 0)
            {
                // The scanned files of the queue entries: each kept, the numbers reported to the app.
                var reported = form.Files.Where(f => f.Length > 0).Select(f =>
                {
                    using var memory = new MemoryStream();
                    f.CopyTo(memory);
                    long documentNbr = Next("document");
                    File.WriteAllText(Path.Combine(store, "document-" + documentNbr), "data:" + f.ContentType + ";base64," + Convert.ToBase64String(memory.ToArray()));
                    return new { QUEUE_ID = long.Parse(f.Name.Substring("file_".Length)), DOCUMENT_NO = documentNbr.ToString() };
                }).ToList();
                using var client = new HttpClient();
                var message = new HttpRequestMessage(HttpMethod.Post, appUrl + "API/UpdateDocumentRefNoFromDMS/UpdateDocumentRefNumberFromDMS")
                { Content = new StringContent(JsonSerializer.Serialize(reported), Encoding.UTF8, "application/json") };
                message.Headers.Referrer = new Uri(appUrl);
                HttpResponseMessage answer = await client.SendAsync(message);
                context.Response.ContentType = "text/html";
                await context.Response.WriteAsync("<html><body><ul>" + string.Concat(reported.Select(r => "<li>Queue " + r.QUEUE_ID + ": document " + r.DOCUMENT_NO + "</li>"))
                    + "</ul><p>" + WebUtility.HtmlEncode(await answer.Content.ReadAsStringAsync()) + "</p></body></html>");
            }
            else if (opr == "QUEUE")
            {
                // The scan page of the queue entries the popup names.
                string[] queueIds = (Decoded("queueIdArray") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
                context.Response.ContentType = "text/html";
                await context.Response.WriteAsync("<html><body><form method=\"post\" enctype=\"multipart/form-data\" action=\"" + request.Path + "\">"
                    + "<input type=\"hidden\" name=\"opr\" value=\"" + Field("opr") + "\" />"
                    + string.Concat(queueIds.Select(q => "<label>Queue " + WebUtility.HtmlEncode(q) + " <input type=\"file\" name=\"file_" + WebUtility.HtmlEncode(q) + "\" /></label><br/>"))
                    + "<input type=\"submit\" value=\"Upload\" /></form></body></html>");
            }
            else
            {
                context.Response.StatusCode = 404;
                await context.Response.WriteAsync("The DMS stand-in does not answer " + request.Path + " opr " + opr);
            }
        }

        static string Answer(XElement call)
        {
            XElement request = call.Elements().First();
            string Value(string name) => (string)request.Element(call.Name.Namespace + name);
            switch (call.Name.LocalName)
            {
                case "generateAndInsertScanDocumentQueue":
                {
                    var details = new StringBuilder();
                    foreach (XElement document in request.Element(Queue + "queueDetails")?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        long queueId = Next("queue");
                        details.Append("<QueueDetailsVO><docType>" + SecurityElement.Escape((string)document.Element(Queue + "docType")) + "</docType><documentNo>"
                            + ((long?)document.Element(Queue + "documentNo") ?? 0) + "</documentNo><queueId>" + queueId + "</queueId><requiredF>"
                            + (string)document.Element(Queue + "requiredF") + "</requiredF></QueueDetailsVO>");
                    }
                    return "<generateAndInsertScanDocumentQueueResponse xmlns=\"" + Queue + "\"><generateAndInsertScanDocumentQueueReturn><errorCode>0</errorCode><errorMsg></errorMsg><queueDetails>"
                        + details + "</queueDetails></generateAndInsertScanDocumentQueueReturn></generateAndInsertScanDocumentQueueResponse>";
                }
                case "uploadFile":
                {
                    string content = Value("fileContent");
                    string answer;
                    if (string.IsNullOrEmpty(content)) answer = "<errorMessage>No file content for queue " + SecurityElement.Escape(Value("queueId")) + "</errorMessage><success>1</success>";
                    else
                    {
                        long documentNbr = Next("document");
                        File.WriteAllText(Path.Combine(store, "document-" + documentNbr), content);
                        string linked = Value("linkQueueId");
                        answer = "<errorMessage></errorMessage><fileId>" + documentNbr + "</fileId><fileRefId>" + (string.IsNullOrEmpty(linked) || linked == "0" ? "" : documentNbr.ToString()) + "</fileRefId><success>0</success>";
                    }
                    return "<uploadFileResponse xmlns=\"" + Upload + "\"><uploadFileReturn>" + answer + "</uploadFileReturn></uploadFileResponse>";
                }
                case "documentDownload":
                {
                    string file = Kept(Value("docNbr"));
                    string answer = file == null ? "<errorMessage>Document " + SecurityElement.Escape(Value("docNbr")) + " not found</errorMessage><success>0</success>"
                        : "<errorMessage></errorMessage><fileDownloadContents><FileDownloadContent><fileContent>" + Content(File.ReadAllText(file))
                          + "</fileContent><fileFormat>" + Format(File.ReadAllText(file)) + "</fileFormat></FileDownloadContent></fileDownloadContents><success>1</success>";
                    return "<documentDownloadResponse xmlns=\"" + Download + "\"><documentDownloadReturn>" + answer + "</documentDownloadReturn></documentDownloadResponse>";
                }
                default:
                    throw new InvalidOperationException("The DMS stand-in does not answer " + call.Name);
            }
        }

        static string Kept(string documentNbr)
        {
            string file = long.TryParse(documentNbr, out long number) ? Path.Combine(store, "document-" + number) : null;
            return file != null && File.Exists(file) ? file : null;
        }

        static string Content(string kept) => kept.StartsWith("data:") ? kept.Substring(kept.IndexOf(',') + 1) : kept;

        static string Format(string kept) => kept.StartsWith("data:") ? kept.Substring(kept.IndexOf('/') + 1, kept.IndexOf(';') - kept.IndexOf('/') - 1) : "";

        /// <summary>The next number of a kind (queue ids, document numbers), kept in the store so a restart goes on from it.</summary>
        static long Next(string kind)
        {
            lock (numbers)
            {
                string counter = Path.Combine(store, kind + ".next");
                long next = File.Exists(counter) ? long.Parse(File.ReadAllText(counter)) : 1;
                File.WriteAllText(counter, (next + 1).ToString());
                return next;
            }
        }
    }
}
