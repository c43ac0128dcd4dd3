/*
 * Serves as both the request and the row type for a TA reprint. The outer object holds the keys,
 * the delivery and TA type choices and the extension fields. reprintTAVM holds rows of this same
 * class, each with isSelected.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintTAVo
    {
        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMonth { get; set; }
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
        public bool isDisplayTAGrid { get; set; }
        public bool isSelected { get; set; }
        /// <summary>
        /// Elements are full ReprintTAVo objects; an element's own list stays null unless assigned.
        /// </summary>
        public List<ReprintTAVo> reprintTAVM { get; set; }
        public List<SelectListItemVo> TATypes { get; set; }
        public string SelectedTAType { get; set; }
        /// <summary>
        /// TAEffectiveDate, NewTAExpirationDate and NoOfDays are all strings, so the class does no
        /// date arithmetic and leaves any link between them to the code that fills it.
        /// </summary>
        public string TAEffectiveDate { get; set; }
        public string NewTAExpirationDate { get; set; }
        public string NoOfDays { get; set; }
        public bool isTAExtended { get; set; }
        
    }
}
