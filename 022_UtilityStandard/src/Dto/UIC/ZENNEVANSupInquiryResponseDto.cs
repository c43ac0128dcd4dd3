/*
 * Returns invoice, amount, customer name, vehicle counts, New_Plate_Required as a string, and
 * CmcsError entries. TransID is a long here but an int in ZENNEVANPayConfirmRequestDto, so passing
 * it on needs a cast.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC
{
    public class ZENNEVANSupInquiryResponseDto
    {
        public ZENNEVANWebServiceHeader Header { get; set; }
        public int Invoice_Nbr { get; set; }
        public long TransID { get; set; }
        public decimal Payment_Amt { get; set; }
        public string Customer_Name { get; set; }
        public int Total_Vehicle_Count { get; set; }
        public int Valid_Vehicle_Count { get; set; }
        public string New_Plate_Required { get; set; }
        public List<CmcsError> ZENNEVANSupInquiryError { get; set; }
    }
}
