/*
 * Gathers the inputs for a token request: a SessionContext skipped by XmlSerializer, invoices, an
 * MvWebPayDto, a client, client addresses, an MvCartDto and a swipe string. Every member is null
 * until set.
 */
using System.Collections.Generic; 
using System.Xml.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetTokenRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public List<EntInvoiceDto> EntInvoiceDtos { get; set; }

        public MvWebPayDto WebPayDto { get; set; }

        public EntClientDto ClientDto { get; set; }

        public List<EntClientAddressDto> ClientAddressDtos { get; set; }

        public MvCartDto CartDto { get; set; }

        public string SwipeString { get; set; }
    }
}
