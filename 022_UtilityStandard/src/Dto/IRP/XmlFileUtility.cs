/*
 * Static helpers for file-based XML and PDF work. They open an indented XML writer in a folder
 * created when absent, open an XML reader that skips comments, count the pages of a PDF with
 * iTextSharp, and pull the text between the first matching start and end tags of an XML string.
 * The helpers share only a static logger and can be called in any order. Each writer or reader
 * they return belongs to the caller, who must close it.
 */
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Xml;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class XmlFileUtility
    {
        private static AppLogger logger = new AppLogger(typeof(XmlFileUtility));

        public static XmlWriter getXmlWriter(string folderName, string fileName)
        {
            logger.debug("Entering XmlFileUtility : getXmlWriter()");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = true;
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = "\r\n";

            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            // The path is built by plain concatenation with no separator added, so folderName must
            // end with one: "out\" and "a.xml" give "out\a.xml", while "out" gives "outa.xml".
            // WriteStartDocument(true) writes the declaration with standalone="yes", and because
            // CloseOutput is set, closing the writer also closes the file.
            XmlWriter objWriter = XmlWriter.Create(folderName + fileName, settings);
            objWriter.WriteStartDocument(true);
            logger.debug("Exiting XmlFileUtility : getXmlWriter()");
            return objWriter;
        }

        public static XmlReader getXmlReader(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.CloseInput = true;

            XmlReader objReader = XmlReader.Create(fileName, settings);
            return objReader;

        }

        public static int getNoOfPagesOfPdfReport(string fileNameWithFullPath)
        {
            // The method returns -1 when the file does not exist. Any iTextSharp failure is logged
            // and rethrown wrapped, and the finally block closes the reader either way.
            int noOfPages = -1;

            if (!System.IO.File.Exists(fileNameWithFullPath))
                return -1;
            else
            {
                iTextSharp.text.Document doc = null;
                PdfReader reader = null;
                try
                {
                    reader = new PdfReader(fileNameWithFullPath);
                    reader.ConsolidateNamedDestinations();
                    noOfPages = reader.NumberOfPages;

                }
                catch (Exception exp)
                {
                    logger.fatal("Exception in XmlFileUtility.getNoOfPagesOfPdfReport():" + exp.Message, exp);
                    throw new Exception("Exception in XmlFileUtility.getNoOfPagesOfPdfReport():" + exp.Message, exp);
                }
                finally
                {
                    if (doc != null)
                        doc.Close();
                    if (reader != null)
                        reader.Close();
                }
                return noOfPages;
            }
        }

        public static string getXmlNodeValue(string xml, string xmlNodeName)
        {
            string nodeValue = "";
            string startTag = "<" + xmlNodeName + ">";
            string endTag = "</" + xmlNodeName + ">";
            int startIndex = xml.IndexOf(startTag);
            if (startIndex < 0)
                return nodeValue;
            int endIndex = xml.IndexOf(endTag, startIndex);
            // For example, xml "<a><b>7</b></a>" and name "b" give startIndex 3 and endIndex 7.
            // The content starts at 3+1+2=6, its length is 7-3-1-2=1, and the result is "7". When
            // no end tag follows, endIndex is -1, which fails this check and the method returns
            // "". Matching is plain text, so a start tag that carries attributes is not found.
            if (!(endIndex < startIndex + xmlNodeName.Length + 2))
            {
                nodeValue = xml.Substring(startIndex + xmlNodeName.Length + 2, endIndex - startIndex - xmlNodeName.Length - 2);
            }
            return nodeValue;
        }
    }
}
