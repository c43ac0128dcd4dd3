/*
 * Returns the payment confirmation result: header, invoice, amount, a cab card count, a string
 * SuccessFlag, a list of CmcsError entries and a list of cab cards to print.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC
{
    public class ZENNEVANPayConfirmResponseDto
    {
        public ZENNEVANWebServiceHeader Header { get; set; }
        public int Invoice_Nbr { get; set; }
        public decimal Payment_Amt { get; set; }
        public int Cabcard_Count { get; set; }
        public string SuccessFlag { get; set; }
        public List<CmcsError> ZENNEVANPayConfirmError { get; set; }
        public List<CmcsIrpCabCardPrint> ZENNEVANCabCardPrint { get; set; }
    }
}
