/*
 * Holds a VIN and a SessionContext; XmlSerializer skips Context, so only VIN is written.
 */
using System.Xml.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.VINDecoder
{
    public class DecodeVINRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public string VIN { get; set; }
    }
}
