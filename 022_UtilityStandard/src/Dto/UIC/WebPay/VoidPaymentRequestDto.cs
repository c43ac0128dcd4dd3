/*
 * Pairs an MvWebPayDto and an MvCartDto with a SessionContext that XmlSerializer skips.
 */
using System.Xml.Serialization;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class VoidPaymentRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public MvWebPayDto WebPayDto { get; set; }

        public MvCartDto CartDto { get; set; }
    }
}
