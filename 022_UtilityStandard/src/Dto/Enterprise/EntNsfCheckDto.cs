/*
 * Holds one record's values as plain get/set properties with no logic: integer keys, a decimal
 * amount, a check number and date, and last-update user, timestamp, workstation and office.
 */
using System;

namespace Utility.Standard.Dto.Enterprise {
    public class EntNsfCheckDto {
        public int uid { get; set; }
        public int CustUid { get; set; }
        public int accNo { get; set; }
        public decimal  CheckAmt { get; set; }
        public string CheckNo { get; set; }
        public DateTime CheckDate { get; set; }
        public DateTime lastUpdTs { get; set; }
        public string lastUpdUserid { get; set; }
        public string workStationId { get; set; }
        public string officeId { get; set; }

    }
}
