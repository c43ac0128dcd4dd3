/*
 * Holds the inputs for a suspension search screen: TIN, USDOTNo, account and fleet keys, the
 * carrier name and address parts, display flags, and a SelectListItemVo list with the chosen
 * suspension type.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;

namespace Utility.Standard.Vo.IRP
{
    public class PrismSuspensionSearchVo
    {
        public string TIN { get; set; }
        public string USDOTNo { get; set; }
        /// <summary>
        /// Nullable, so an empty search field reads as null rather than 0.
        /// </summary>
        public int? AccountNo { get; set; }
        public bool IsDisplayGrid { get; set; }
        public bool IsInfoPage { get; set; }
        public string carrierName { get; set; }
        public string addressInfo { get; set; }
        public string street { get; set; }
        public string zipCode { get; set; }
        public string jur { get; set; }
        public string city { get; set; }
        public string county { get; set; }
        public string country { get; set; }
        public string function { get; set; }
        /// <summary>
        /// Not nullable, so it reads 0 when unset, and a real 0 cannot be told apart from no value.
        /// </summary>
        public int commentNbr { get; set; }
        public List<SelectListItemVo> PrismSuspensionTypeList { get; set; }
        public string prismsuspensiontype { get; set; }
        public string FleetNbr { get; set; }

    }
}
