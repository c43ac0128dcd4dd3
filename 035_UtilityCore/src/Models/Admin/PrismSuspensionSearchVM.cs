/*
 * Holds carrier search inputs and details: the identifiers TIN, USDOTNo, AccountNo and FleetNbr,
 * the carrier name, address fields, a suspension type with its option list, and some flags and
 * counters. ToPrismSuspensionSearchVo converts the whole form into a PrismSuspensionSearchVo.
 * Identifier fields carry a length limit and a Numbers filter; TIN, AccountNo and FleetNbr also
 * carry cRange.
 */
#region References

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo;

#endregion

namespace Utility.Core.Models.Admin
{
    public class PrismSuspensionSearchVM : BaseViewModel
    {
        #region Properties
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        /// <summary>
        /// Same length and filter as TIN but without cRange.
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        public bool IsDisplayGrid { get; set; }
        public bool IsInfoPage { get; set; }

        [Display(Name = "lblCarrierName", ResourceType = typeof(AppResources))]
        public string carrierName { get; set; }

        [Display(Name = "lblEnclosureInfo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(512)]
        public string addressInfo { get; set; }

        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        public string street { get; set; }

        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        public string zipCode { get; set; }

        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string jur { get; set; }

        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        public string city { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        public string county { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        public string country { get; set; }


        public string function { get; set; }
        /// <summary>
        /// A plain int, so it is 0 when the form sends no value.
        /// </summary>
        public int commentNbr { get; set; }

        public List<SelectListItemVo> PrismSuspensionTypeList { get; set; }
        [Display(Name = "lblPrismSuspensionType", ResourceType = typeof(AppResources))]
        public string prismsuspensiontype { get; set; }

        [cTextBoxMaxlength(3)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string FleetNbr { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new Vo on each call and assigns all 18 properties declared in this class by
        /// name, only reading from this object; the view model is left unchanged and nothing
        /// inherited from BaseViewModel is set. A property added to the class reaches the Vo only
        /// if a line is added here.
        /// </summary>
        public PrismSuspensionSearchVo ToPrismSuspensionSearchVo()
        {
            PrismSuspensionSearchVo vo = new PrismSuspensionSearchVo();
            vo.AccountNo = this.AccountNo;
            vo.addressInfo = this.addressInfo;
            vo.carrierName = this.carrierName;
            vo.city = this.city;
            vo.commentNbr = this.commentNbr;
            vo.country = this.country;
            vo.county = this.county;
            vo.FleetNbr = this.FleetNbr;
            vo.function = this.function;
            vo.IsDisplayGrid = this.IsDisplayGrid;
            vo.IsInfoPage = this.IsInfoPage;
            vo.jur = this.jur;
            vo.prismsuspensiontype = this.prismsuspensiontype;
            vo.PrismSuspensionTypeList = this.PrismSuspensionTypeList;
            vo.street = this.street;
            vo.TIN = this.TIN;
            vo.USDOTNo = this.USDOTNo;
            vo.zipCode = this.zipCode;
            return vo;
        }
        #endregion
    }
}
