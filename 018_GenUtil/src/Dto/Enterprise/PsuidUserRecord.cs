/*
 * Holds one user record as five settable string properties with no validation; each stays null
 * until set.
 */
namespace GenUtil.Dto.Enterprise
{
    public class PsuidUserRecord
    {
        public string UserId { get; set; }
        public string UserStatusInd { get; set; }
        public string SsoOid { get; set; }
        public string AccountNbr { get; set; }
        public string RoleName { get; set; }
    }
}
