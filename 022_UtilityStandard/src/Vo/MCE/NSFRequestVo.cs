/*
 * An NSF request names a customer and the creating user. The response returns the customer id, a
 * status id and text, and a message. It also returns issue, effective, creation and
 * replacement-check dates and users, all as strings.
 */
namespace Utility.Standard.Vo.MCE
{
    public class NSFRequestVo
    {
        public string CustomerID { get; set; }
        public string CreatedUser { get; set; }
    }

    public class NSFResponseVo
    {
        public string CustomerID { get; set; }
        public string StatusID { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public string IssuedDate { get; set; }
        public string EffectiveDate { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedUser { get; set; }
        public string ReplacementChkDt { get; set; }
        public string ReplacementChkUser { get; set; }
    }
}
