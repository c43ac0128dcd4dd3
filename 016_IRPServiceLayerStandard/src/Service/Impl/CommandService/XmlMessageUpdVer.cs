/*
 * Writes the opening of a replace message from its constructor: the xml declaration, then an open
 * root element named by messageName. The IDR form adds a UTC TRANSACTION_TIME. The SAFER form
 * (SAFERSCHEMA exactly "Y") adds INTERFACE and TRANSACTION blocks with OPERATION set to REPLACE
 * and the runDate time. The remaining form writes the root with no attributes. The root stays open
 * for the caller to fill and close.
 */
using System;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class XmlMessageUpdVer
    {
        public XmlMessageUpdVer(string messageName, DateTime runDate, XmlWriter xw, string version, Boolean isForIDR, Boolean isForCviewCopy = false)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {
                xw.WriteStartElement(messageName, string.Empty);
                string idrNS = "http://www.irpdata.org/namespaces/" + messageName + "V1";
                // Uses the current UTC clock time, not runDate, in the form yyyy-MM-ddTHH:mm:ssZ.
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {

                if (UtilSettings.SAFERSCHEMA != "Y")
                {
                    string saferNS = "http://www.safersys.org/namespaces/" + messageName + "V1";
                    // Unlike the matching branch in XmlMessageDeleteVer, this one writes no xsi
                    // attributes, so the root is bare.
                    xw.WriteStartElement(messageName, "");
                    string vendorNS = "http://www.vendor.example/namespaces/";
                    string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    string sch = vendorNS + " " + messageName + ".xsd";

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
                    // REPLACE is the only output difference from the SAFER header in
                    // XmlMessageDeleteVer.
                    xw.WriteElementString("OPERATION", "REPLACE");
                    // runDate is written as given, with no offset, and the zone goes in TZ.
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }
}
