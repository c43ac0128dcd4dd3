/*
 * Holds one permit's application number, permit number, effective and expiry dates as text, and
 * contact phone and email.
 */
namespace GenUtil.Util
{
    public class PermitDetailsVO
    {
        public int ApplicationNbr { get; set; }
        public string PermitNumber { get; set; }
        public string PermitEffectiveDate { get; set; }
        public string PermitExpiryDate { get; set; }
        public string ContactNumber { get; set; }
        public string EmailID { get; set; }
    }
}
