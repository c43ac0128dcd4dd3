/*
 * Asks about an invoice, identified by header, terminal id and invoice number, at the time given
 * in Request_ts.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class ZENNEVANSupInquiryRequestDto
    {
        public ZENNEVANWebServiceHeader Header { get; set; }
        public string Kiosk_Terminal_Id { get; set; }
        public int Invoice_Nbr { get; set; }
        public DateTime Request_ts { get; set; }
    }
}
