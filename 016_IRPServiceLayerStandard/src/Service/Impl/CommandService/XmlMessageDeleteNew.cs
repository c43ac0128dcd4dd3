/*
 * Writes the opening of a delete message to a caller-supplied XmlWriter from inside the
 * constructor, so creating the object is its whole effect. It emits the xml declaration and then
 * opens a root element named after the message. The IDR form adds a UTC TRANSACTION_TIME child,
 * and the SAFER form adds INTERFACE and TRANSACTION blocks with OPERATION set to DELETE. The
 * remaining form writes a bare root. The root element is left open, so the caller writes the body
 * and closes it.
 */
using System;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class XmlMessageDeleteNew
    {
        public XmlMessageDeleteNew(string messageName, DateTime runDate, XmlWriter xw, bool isForIDR)
        {
            // Written as a processing instruction, so it must come before any element.
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {
                xw.WriteStartElement(messageName, string.Empty);
                string schemaNS = "http://www.irpdata.org/namespaces/" + messageName + "V1";
                // Uses the current clock converted to UTC, not runDate, in the form
                // yyyy-MM-ddTHH:mm:ssZ.
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));

            }
            else
            {
                // The comparison is exact and case-sensitive, so any value other than "Y",
                // including "y", selects the plain-root form.
                if (UtilSettings.SAFERSCHEMA != "Y")
                {
                    string vendorNS = "http://www.vendor.example/namespaces/";
                    string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    string sch = vendorNS + " " + messageName + ".xsd";
                    xw.WriteStartElement(messageName, "");

                }
                else
                {
                    string saferNS = "http://www.safersys.org/namespaces/" + messageName + "V1";
                    xw.WriteStartElement(messageName, string.Empty);
                    string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    string sch = saferNS + " " + messageName + "V1.xsd";
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();

                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    xw.WriteElementString("OPERATION", "DELETE");
                    // runDate is written as given, as yyyy-MM-ddTHH:mm:ss with no offset. The zone
                    // is carried separately in the TZ element.
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));

                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }

}
