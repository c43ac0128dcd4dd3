/*
 * Serves as both the search form and the row type for a vehicle reprint or delete screen. The
 * outer object holds account, fleet and vehicle keys and the delivery options.
 * ReprintDeleteVehicleVMList holds rows of this same class, each marked with isSelected.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintDeleteVehicleVo
    {
        public int? AccountNo { get; set; }
        /// <summary>
        /// FleetNbr is a string here, while the expiry year and month are short?.
        /// </summary>
        public string FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMonth { get; set; }
        public string SupNo { get; set; }
        public string PlateNbr { get; set; }
        public string UnitNbr { get; set; }
        public string VIN { get; set; }
        public bool ReprintAllVehicle { get; set; }
        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public bool isDisplayGrid { get; set; }
        /// <summary>
        /// Each element carries every property of this class, including its own list, which stays
        /// null unless assigned.
        /// </summary>
        public List<ReprintDeleteVehicleVo> ReprintDeleteVehicleVMList { get; set; }
        public bool isSelected { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }

    }
}
