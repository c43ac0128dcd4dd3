/*
 * Holds the account, fleet, expiry and supplement keys for a shipping reprint. Mailing method and
 * delivery type are each a SelectListItemVo list with a Selected string. Two flags sit beside
 * them, isDisplayShippingGrid and isBlankShipping.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintShippingVo
    {
        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMm { get; set; }
        /// <summary>
        /// int? here, where the other reprint classes use short? for the supplement number.
        /// </summary>
        public int? SupNbr { get; set; }
        public List<SelectListItemVo> MailingMethod { get; set; }
        public string SelectedMailingMethod { get; set; }
        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public bool isDisplayShippingGrid { get; set; }
        public bool isBlankShipping { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }

    }
}
