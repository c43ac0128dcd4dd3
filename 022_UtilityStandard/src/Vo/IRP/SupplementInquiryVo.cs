/*
 * Holds the inputs for a supplement inquiry: account, fleet, expiry, USDOTNo, Tin, invoice and
 * supplement numbers. Fleet type, status and supplement type each come as an option list beside a
 * chosen string. Flags cover a single result and grid display.
 */
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace Utility.Standard.Vo.IRP
{
    public class SupplementInquiryVo
    {
        public int? AccountNO { get; set; }
        public short? FleetNo { get; set; }
        public short? FleetExpiryYear { get; set; }
        public short? FleetExpiryMonth { get; set; }
        public int? USDOTNo { get; set; }
        /// <summary>
        /// Tin and USDOTNo are int? here, whereas AccountDetailVo holds TIN and USDOTNo as strings.
        /// </summary>
        public int? Tin { get; set; }
        public int? invoiceNbr { get; set; }
        public short? SupplementNo { get; set; }
        public List<SelectListItemVo> cmvFleetTypeListItems { get; set; }
        public string cmvFleetType { get; set; }
        /// <summary>
        /// Typed as IList, unlike the List properties around it, so any IList implementation may be
        /// assigned.
        /// </summary>
        public IList<SelectListItemVo> SupplementStatusListItems { get; set; }
        public string SupplementStatus { get; set; }
        public bool isOneRecord { get; set; }
        public string ValueForTree { get; set; }
        public bool isDisplayGrid { get; set; }
        public string LegalName { get; set; }
        public string SupplementType { get; set; }
        public List<SelectListItemVo> SupplementTypeList { get; set; }
        public int? CVOR { get; set; }
    }
}
