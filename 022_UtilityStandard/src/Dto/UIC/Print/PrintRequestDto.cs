/*
 * A print request holds an interface type, a report title and an IDPrintRequestDto payload.
 * Context is [XmlIgnore], so XmlSerializer output carries only the other properties.
 */
using System.Xml.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.Print
{
    public class PrintRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public string interfaceType { get; set; }
        public string ReportTitle { get; set; }

        public IDPrintRequestDto IDPrintRequestinfo { get; set; }
    }
}
