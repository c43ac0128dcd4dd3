/*
 * Writes the opening of a replace message to a caller-supplied XmlWriter from its constructor: the
 * xml declaration, then an open root element named by messageName. The IDR form adds a UTC
 * TRANSACTION_TIME taken from the clock. The SAFER form (SAFERSCHEMA exactly "Y") adds INTERFACE
 * and TRANSACTION blocks built from runDate. The remaining form writes only the bare root. The
 * root is never closed here, so the caller must write the body and end it.
 */
using System;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class XmlMessageNew
    {
        public XmlMessageNew(string messageName, DateTime runDate, XmlWriter xw, bool isForIDR)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {
                xw.WriteStartElement(messageName, string.Empty);
                string schemaNS = "http://www.irpdata.org/namespaces/" + messageName + "V1";
                // Uses the current UTC clock time, not runDate, in the form yyyy-MM-ddTHH:mm:ssZ.
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {
                // The comparison is case-sensitive, so "y" takes this plain-root branch.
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
                    // This OPERATION value is the only output difference from XmlMessageDeleteNew,
                    // which writes DELETE here.
                    xw.WriteElementString("OPERATION", "REPLACE");
                    // runDate is written as given, with no offset, and the zone is carried in TZ.
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));

                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }

        }
    }

}
