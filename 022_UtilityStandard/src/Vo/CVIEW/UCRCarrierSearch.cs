/*
 * UCR carrier search results: a wrapper holding a list of rows, each giving USDOT, company
 * identification, base state, fee paid, update date and year as strings.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.CVIEW
{
    public class UCRCarrierSearch
    {
        public UCRCarrierSearch()
        {
            // A new instance starts with an empty list rather than null.
            UCRCarrierSearchData = new List<UCRCarrierSearchData>();
        }
        public List<UCRCarrierSearchData> UCRCarrierSearchData { get; set; }

    }
    public class UCRCarrierSearchData
    {
        public string USDOT { get; set; }
        public string CompanyIdentification { get; set; }
        public string RegistrationBaseState { get; set; }
        public string RegistrationFeePaid { get; set; }
        public string RegistrationUpdateDate { get; set; }
        public string RegistrationYear { get; set; }
    }
}
