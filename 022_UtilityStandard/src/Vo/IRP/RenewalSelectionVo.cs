/*
 * Holds the account, fleet number and fleet expiry year and month for a renewal selection. It also
 * holds the chosen delivery type, its email, fax or printer destination, and a flag for the notice
 * grid.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class RenewalSelectionVo
    {

        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMonth { get; set; }
        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public bool isDisplayRenwalNoticeGrid { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }

        public string Printer { get; set; }

    }
}
