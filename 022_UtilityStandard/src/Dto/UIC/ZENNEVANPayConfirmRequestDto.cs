/*
 * Sends a payment confirmation with the shared ZENNEVANWebServiceHeader, card and terminal
 * details, the IDs and invoice number as ints, the amount as a decimal and Request_Ts as a
 * DateTime.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class ZENNEVANPayConfirmRequestDto
    {
        public ZENNEVANWebServiceHeader Header { get; set; }
        public string CC_Mask_Nbr { get; set; }
        public string Confirmation_Nbr { get; set; }
        public string Card_Type { get; set; }
        public string Kiosk_Terminal_Id { get; set; }
        public int PayTransID { get; set; }
        public decimal Payment_Amt { get; set; }
        public DateTime Request_Ts { get; set; }
        public int Invoice_Nbr { get; set; }
        public int TransID { get; set; }
    }
}
