/*
 * Search keys for customer inquiry, given explicit values 0 to 9, with TPID as the zero default.
 */
namespace Utility.Standard.Vo.MCE
{
    public enum MCECustomerInquirySearchTypes
    {
        TPID = 0
        , USDOT = 1
        , MCSID = 2        
        , TIN = 3
        , FEIN = 4
        , NscNo = 5
        , RIN = 6
        , MCENumber = 7
        , ClientRIN = 8
        , BY_DOT = 9
    }
}
