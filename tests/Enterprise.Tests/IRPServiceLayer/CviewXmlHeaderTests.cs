/*
 * Checks the root and header elements written by XmlMessageNew and XmlMessageDeleteNew. Each
 * header is written through a helper that closes the open root element and parses the text back
 * into an XElement. The last constructor argument picks the format: false gives the SAFER header
 * with interface name, operation and run date; true gives the IDR header with a single transaction
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Headers of the CVIEW/SAFER and IDR XML files (T0019...T0028): the SAFER header names the
    /// interface and the operation, the IDR header only a UTC transaction time.
    /// </summary>
    public class CviewXmlHeaderTests
    {
        public CviewXmlHeaderTests()
        {
            IrpTestSettings.Install();
        }

        /// <summary>
        /// Lets a header write into an XmlWriter, closes the root element it leaves open, and
        /// parses the finished text so the tests can query the root.
        /// </summary>
        private static XElement write(Action<XmlWriter> header)
        {
            StringWriter text = new StringWriter();
            // Auto conformance lets the writer accept whatever the header writes first, a full
            // document or a fragment.
            using (XmlWriter xw = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto }))
            {
                header(xw);
                // Disposing the writer after this flushes the text before it is parsed.
                xw.WriteEndElement();
            }
            return XDocument.Parse(text.ToString()).Root;
        }

        [Fact]
        public void SaferHeaderOfANewFileReplaces()
        {
            DateTime runDate = new DateTime(2026, 3, 4, 5, 6, 7);
            XElement root = write(xw => new XmlMessageNew("T0019", runDate, xw, false));

            Assert.Equal("T0019", root.Name.LocalName);
            Assert.Equal("SAFER", root.Element("INTERFACE").Element("NAME").Value);
            Assert.Equal("REPLACE", root.Element("TRANSACTION").Element("OPERATION").Value);
            // The run date is written in ISO form without fraction or zone: 4 March 2026 05:06:07
            // becomes 2026-03-04T05:06:07.
            Assert.Equal("2026-03-04T05:06:07", root.Element("TRANSACTION").Element("DATE_TIME").Value);
        }

        [Fact]
        public void SaferHeaderOfADeleteFileDeletes()
        {
            XElement root = write(xw => new XmlMessageDeleteNew("T0022", DateTime.Now, xw, false));

            Assert.Equal("DELETE", root.Element("TRANSACTION").Element("OPERATION").Value);
        }

        [Fact]
        public void IdrHeaderCarriesOnlyAUtcTransactionTime()
        {
            // True selects the IDR header, which has no INTERFACE element.
            XElement root = write(xw => new XmlMessageNew("T0020", DateTime.Now, xw, true));

            Assert.Null(root.Element("INTERFACE"));
            Assert.Single(root.Elements());
            // The trailing Z marks a UTC time, and the value must also parse as a date.
            Assert.EndsWith("Z", root.Element("TRANSACTION_TIME").Value);
            Assert.True(DateTime.TryParse(root.Element("TRANSACTION_TIME").Value, out _));
        }
    }
}
