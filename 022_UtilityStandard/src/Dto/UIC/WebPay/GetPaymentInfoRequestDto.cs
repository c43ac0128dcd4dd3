/*
 * Pairs an MvWebPayDto with a SessionContext that XmlSerializer skips, so XML output carries only
 * WebPayDto.
 */
using System.Xml.Serialization;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetPaymentInfoRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public MvWebPayDto WebPayDto { get; set; }
    }
}
