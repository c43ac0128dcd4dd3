/*
 * Carries an audit percentage assessment for an account and fleet, with invoice date, supNbr, and
 * last-update timestamp, user, office and workstation, all held as strings.
 */
namespace Utility.Standard.Vo.AuditTracking
{
    public class ClientAuditPercentVo
    {
        public string accountNbr { get; set; }
        public string flExpCcyy { get; set; }
        public string flExpMm { get; set; }
        public string flNbr { get; set; }
        public string invoiceDt { get; set; }
        public string lastUpdTs { get; set; }
        public string lastUpdUserid { get; set; }
        public string percentAssessed { get; set; }
        public string supNbr { get; set; }
        public string officeId { get; set; }
        public string workstationId { get; set; }
    }
}
