/*
 * Gathers the inputs for one request: a SessionContext that XmlSerializer skips, an MvWebPayDto,
 * invoice and address lists, a client, a location, a payment method and a token. The lists and
 * objects stay null until set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetRedirectionUrlRequestDto
    {
        [XmlIgnore]
        public SessionContext Context { get; set; }

        public MvWebPayDto WebPayDto { get; set; }

        public List<EntInvoiceDto> InvoiceDtos { get; set; }

        public BusinessClientDto ClientDto { get; set; }

        public List<EntClientAddressDto> EntClientAddressDto { get; set; }

        public CdLocationDto LocationDto { get; set; }

        public string PaymentMethod { get; set; }

        public string Token { get; set; }
    }
}
