/*
 * Serves as both the request and the row type for a vehicle permit reprint. The outer object holds
 * the keys, the delivery choice and the print side choice. reprintvehiclepermitVM holds rows of
 * this same class, each with isSelected, IssueNewDecal and PermitNo.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintVehiclePermitVo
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
        public bool isDisplayVehiclePermitGrid { get; set; }
        public bool isSelected { get; set; }
        /// <summary>
        /// Elements are full ReprintVehiclePermitVo objects; an element's own list stays null
        /// unless assigned.
        /// </summary>
        public List<ReprintVehiclePermitVo> reprintvehiclepermitVM { get; set; }
        public bool IssueNewDecal { get; set; }
        public string PermitNo { get; set; }
        /// <summary>
        /// Follows the list-plus-Selected-string pattern used for delivery type, so the chosen
        /// value is held apart from the options.
        /// </summary>
        public List<SelectListItemVo> PrintSide { get; set; }
        public string SelectedPrintSide { get; set; }


    }
}
