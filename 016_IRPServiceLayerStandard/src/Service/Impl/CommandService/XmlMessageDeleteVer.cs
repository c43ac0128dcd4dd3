/*
 * Writes the opening of a delete message from its constructor: the xml declaration, then an open
 * root element named by messageName. The IDR form adds a UTC TRANSACTION_TIME. The SAFER form adds
 * INTERFACE and TRANSACTION blocks with OPERATION set to DELETE and the runDate time. The
 * remaining form gives the root an xsi namespace declaration and a schemaLocation attribute. The
 * root stays open for the caller to fill and close.
 */
using System;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class XmlMessageDeleteVer
    {
        public XmlMessageDeleteVer(string messageName, DateTime runDate, XmlWriter xw, string version, Boolean isForIDR, Boolean isForCviewCopy = false)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {
                xw.WriteStartElement(messageName, string.Empty);
                string idrNS = "http://www.irpdata.org/namespaces/" + messageName + "V1";
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {

                // Only an exact, case-sensitive "Y" selects the SAFER header. Any other value
                // takes this branch.
                if (UtilSettings.SAFERSCHEMA != "Y")
                {
                    string saferNS = "http://www.safersys.org/namespaces/" + messageName + version;
                    xw.WriteStartElement(messageName, "");
                    string vendorNS = "http://www.vendor.example/namespaces/";
                    string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    string sch = vendorNS + " " + messageName + ".xsd";
                    // Declares the xsi prefix first so the next attribute can use it. Both
                    // attributes must be written before any child node, while the root start tag
                    // is still open.
                    xw.WriteAttributeString("xmlns", "xsi", null, xsi);
                    // The value is the vendor namespace, a space and the schema file name. For
                    // example, messageName T0020 ends the value with "T0020.xsd".
                    xw.WriteAttributeString("xsi", "schemaLocation", null, sch);

                }
                else
                {
                    string saferNS = "http://www.safersys.org/namespaces/" + messageName + version;
                    xw.WriteStartElement(messageName, string.Empty);
                    string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    string sch = saferNS + " " + messageName + version + ".xsd";
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();
                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    xw.WriteElementString("OPERATION", "DELETE");
                    // runDate is written as given, as yyyy-MM-ddTHH:mm:ss with no offset, and the
                    // zone goes in TZ.
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }
}
