/*
 * Serves as both the request and the row type for an Mv1Mv2 reprint. The outer object holds
 * account, fleet, plate, VIN and unit keys and the delivery choice. reprintMv1Mv2VM holds rows of
 * this same class, each with isSelected and IssueNewDecal.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintMv1Mv2Vo
    {
        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMM { get; set; }
        public short? SupNbr { get; set; }
        public string PlateNbr { get; set; }
        public string VIN { get; set; }
        public string UnitNbr { get; set; }
        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }

        public bool isDisplayMv1Mv2Grid { get; set; }
        public bool isSelected { get; set; }
        /// <summary>
        /// Elements are full ReprintMv1Mv2Vo objects; an element's own list stays null unless
        /// assigned.
        /// </summary>
        public List<ReprintMv1Mv2Vo> reprintMv1Mv2VM { get; set; }
        public bool IssueNewDecal { get; set; }
        public string Mv1Mv2 { get; set; }

    }
}
