/*
 * Serves as both the request and the row type for a cab card reprint. The outer object holds
 * account, fleet, plate, VIN and unit keys and the delivery choice. reprintcabcardVM holds rows of
 * this same class, each with isSelected and IssueNewDecal.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintcabcardVo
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
        public bool ReprintAllVehicle { get; set; }
        public bool isDisplayCabCardGrid { get; set; }
        public bool isSelected { get; set; }
        /// <summary>
        /// Elements are full ReprintcabcardVo objects; an element's own list stays null unless
        /// assigned.
        /// </summary>
        public List<ReprintcabcardVo> reprintcabcardVM { get; set; }
        public bool IssueNewDecal { get; set; }

    }
}
