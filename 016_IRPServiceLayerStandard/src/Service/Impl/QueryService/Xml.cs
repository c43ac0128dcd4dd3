/*
 * Writes the opening of an XML message to an XmlWriter, and creates that writer on a file.
 * XmlUtility.getXmlWriter makes the folder if needed and opens the file. One of the message
 * classes then does all its work in its constructor: it writes the xml processing instruction,
 * opens the root element named by messageName, and adds header elements chosen by isForIDR and the
 * SAFERSCHEMA setting. Every constructor leaves the root element open, so the caller must write
 * the body, then close the root and the writer.
 */
using System;
using System.Xml;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class XmlMessageNew
    {
        /// <summary>
        /// runDate is used only in the SAFER header. The IDR branch stamps the current clock
        /// instead, so the two branches can carry different times.
        /// </summary>
        public XmlMessageNew(string messageName, DateTime runDate, XmlWriter xw,bool isForIDR)
        {
            // This has to be the first node the writer receives, because XmlWriter rejects an xml
            // declaration after other content.
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {// Save and process an 'idr' instance...
                xw.WriteStartElement(messageName, string.Empty);
                // Quoted literals keep the separators fixed in every culture. The trailing Z marks
                // the value as UTC, which matches the ToUniversalTime conversion.
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {// Save and process a 'mcs150' instance...
                // This is an ordinal, case-sensitive comparison, so only exactly "Y" selects the
                // SAFER header. Null, "y" or any other value writes a bare root element.
                if (Utility.Standard.Util.Constants.UtilSettings.SAFERSCHEMA != "Y")
                {
                    xw.WriteStartElement(messageName, "");
                }
                else
                {
                    // Save and process a 'newentry' instance...
                    xw.WriteStartElement(messageName, string.Empty);
                    
                    // INTERFACE and TRANSACTION are children of the root. Each is closed by its
                    // own WriteEndElement, so the root is again the open element afterwards.
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();
                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    xw.WriteElementString("OPERATION", "REPLACE");
                    // Unlike TRANSACTION_TIME, the colons here are unquoted, so they follow the
                    // current culture's time separator. HH gives a 24-hour value, and no offset is
                    // written; TZ carries "CT" separately.
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd")+ "T"+ runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }
    /// <summary>
    /// This writes the same opening as XmlMessageNew, including the REPLACE operation in the SAFER
    /// header.
    /// </summary>
    public class XmlMessageUpdVer
    {
        public XmlMessageUpdVer(string messageName, DateTime runDate, XmlWriter xw,string version,bool isForIDR, bool isForCviewCopy = false)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {// Save and process an 'idr' instance...
                xw.WriteStartElement(messageName, string.Empty);
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {
                if (Utility.Standard.Util.Constants.UtilSettings.SAFERSCHEMA != "Y")
                {
					xw.WriteStartElement(messageName, "");
				}
                else
                {// Save and process an 'update version' instance...
                    xw.WriteStartElement(messageName, string.Empty);
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();
                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    xw.WriteElementString("OPERATION", "REPLACE");
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }
    /// <summary>
    /// This matches XmlMessageUpdVer except that the SAFER header declares OPERATION DELETE.
    /// </summary>
    public class XmlMessageDeleteVer
    {
        public XmlMessageDeleteVer(string messageName, DateTime runDate, XmlWriter xw, string version, bool isForIDR, bool isForCviewCopy = false)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {// Save and process an 'idr' instance...
                xw.WriteStartElement(messageName, string.Empty);
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {
                if (Utility.Standard.Util.Constants.UtilSettings.SAFERSCHEMA != "Y")
                {
                    xw.WriteStartElement(messageName, "");
				}
                else
                {// Save and process a 'delete version' instance...
                    xw.WriteStartElement(messageName, string.Empty);
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();
                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    // DELETE here is the only difference from the update header.
                    xw.WriteElementString("OPERATION", "DELETE");
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    xw.WriteEndElement();
                }
            }
        }
    }
    public class XmlUtility
    {
        /// <summary>
        /// The path is plain concatenation, so folderName must end with a separator. For example,
        /// "out" and "a.xml" create the folder "out" but write the file "outa.xml".
        /// </summary>
        public static XmlWriter getXmlWriter(string folderName, string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Auto lets the writer infer document or fragment conformance from the first content
            // written.
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.CheckCharacters = true;
            // Closing or disposing the returned writer also closes the underlying file stream.
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = "\r\n";

            // CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(folderName))
            {
                System.IO.Directory.CreateDirectory(folderName);
            }
            // Creating the writer from a path truncates any existing file with that name.
            XmlWriter xw = System.Xml.XmlWriter.Create(folderName + fileName,settings);
            return xw;
        }
    }
    
    /// <summary>
    /// This is the opening for a delete entry; it matches XmlMessageNew except that OPERATION is
    /// DELETE.
    /// </summary>
    public class XmlMessageDeleteNew
    {
        public XmlMessageDeleteNew(string messageName, DateTime runDate, XmlWriter xw, bool isForIDR)
        {
            xw.WriteProcessingInstruction("xml", "version='1.0'");
            if (isForIDR)
            {// Save and process an 'idr' instance...
                xw.WriteStartElement(messageName, string.Empty);
                xw.WriteElementString("TRANSACTION_TIME", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
            }
            else
            {// Save and process a 'mcs150' instance...
                if (Utility.Standard.Util.Constants.UtilSettings.SAFERSCHEMA != "Y")
                {
                    xw.WriteStartElement(messageName, "");
                }
                else
                {
                    // Save and process a 'delete entry' instance...
                    xw.WriteStartElement(messageName, string.Empty);
                    
                    xw.WriteStartElement("INTERFACE");
                    xw.WriteElementString("NAME", "SAFER");
                    xw.WriteElementString("VERSION", "04.03");
                    xw.WriteEndElement();
                    xw.WriteStartElement("TRANSACTION");
                    xw.WriteElementString("VERSION", "01.00");
                    // OPERATION is the only header value that differs from XmlMessageNew.
                    xw.WriteElementString("OPERATION", "DELETE");
                    xw.WriteElementString("DATE_TIME", runDate.ToString("yyyy-MM-dd") + "T" + runDate.ToString("HH:mm:ss"));
                    xw.WriteElementString("TZ", "CT");
                    // After this, only the root element remains open for the caller.
                    xw.WriteEndElement();
                }
            }
        }
    }
}
