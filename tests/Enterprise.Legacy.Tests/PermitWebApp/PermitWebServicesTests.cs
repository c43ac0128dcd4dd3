using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's .asmx services under stubs/WebHost, called with SOAP as the pages' script clients call them.</summary>
    [Collection("PermitSite")]
    public class PermitWebServicesTests
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        readonly PermitSite site;
        public PermitWebServicesTests(PermitSite site) { this.site = site; }

        XElement Call(string service, string method, params object[] parameters)
        {
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + service);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response) using (var reader = new StreamReader(response.GetResponseStream()))
                return XDocument.Parse(reader.ReadToEnd()).Descendants(Soap + "Body").Single().Elements().Single();
        }

        [Fact]
        public void BothAutoCompleteServicesGiveTheDateSomeDaysOn()
        {
            var later = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 5));
            Assert.Equal("12/25/2026", later.Element(Tempuri + "GetNewDateResult").Value);
            var earlier = Call("AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", -30));
            Assert.Equal("11/20/2026", earlier.Element(Tempuri + "GetNewDateResult").Value);

            // A date the site cannot read is refused as a fault.
            var refused = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "31/02/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 1));
            Assert.Equal(Soap + "Fault", refused.Name);
        }
    }
}
