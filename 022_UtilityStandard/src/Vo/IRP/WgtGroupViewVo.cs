/*
 * Holds one weight group view: the account, fleet, supplement and expiry keys, names, the fleet
 * type and a supplement date and description. It also holds the group number and type, the weight
 * limits and UsdotNbr.
 */
using System;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class WgtGroupViewVo
    {
        public int? AccountNo { get; set; }
        public string FleetNbr { get; set; }
        public string SupNbr { get; set; }
        public string LegalName { get; set; }
        public string DBA { get; set; }
        /// <summary>
        /// FltExpMonth is a string while FltExpYear is short?, so the two expiry parts need
        /// different handling.
        /// </summary>
        public string FltExpMonth { get; set; }
        public short? FltExpYear { get; set; }
        public string fleetType { get; set; }
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue rather than null, unlike the
        /// DateTime? in SupplementSearchViewVo.
        /// </summary>
        public DateTime suppEffectiveDate { get; set; }
        public string SuppDesc { get; set; }
        public bool isDisplayCustGrid { get; set; }
        public int? WgtGroupNo { get; set; }        
        public string WgtGroupType { get; set; }
        public int? MaxGrossWeight { get; set; }
        public int? MaxGrossWeightCA { get; set; }
        public int? BaseJurWgt { get; set; }
        public string UsdotNbr { get; set; }
    }
}
