/*
 * Holds one supplement's keys, status, flags and descriptive names as flat values, with no option
 * lists. SupplementEffDate is a string, unlike the DateTime? suppEffectiveDate in
 * SupplementSearchViewVo.
 */
using Utility.Standard.Vo.IRP;

namespace Utility.Standard.Vo.IRP
{
    public class SupplementVo
    {
        public int? AccountNO { get; set; }
        public short? FleetNo { get; set; }
        public short? FleetExpiryYear { get; set; }
        public short? FleetExpiryMonth { get; set; }
        public int? USDOTNo { get; set; }
        public int? Tin { get; set; }
        public int? invoiceNbr { get; set; }
        public short? SupplementNo { get; set; }
        public string cmvFleetType { get; set; }
        public string SupplementStatus { get; set; }
        public bool isOneRecord { get; set; }
        /// <summary>
        /// A string carried along with the keys; the class puts no format on it.
        /// </summary>
        public string ValueForTree { get; set; }
        public string ModulesName { get; set; }
        public string DBA { get; set; }
        public string FleetType { get; set; }
        public string SupplementEffDate { get; set; }
        public string SupplementDesc { get; set; }
        public string RegistrantName { get; set; }
    }
}
