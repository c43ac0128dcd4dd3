/*
 * Holds one postal address for a form, along with the jurisdiction and township dropdown lists and
 * flags for read-only and view modes. The AddressVo constructor and ToAddressVo copy the address
 * fields one by one in opposite directions and convert both dropdown lists through extension
 * methods between SelectListItem and its Vo counterpart. index, isOverridenAddrFlag and
 * IsNonDeliverableAddr are copied in neither direction, so they keep their defaults after a round
 * trip through AddressVo.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Extensions;

namespace Utility.Core.Models.Address
{
    public class AddressVM : BaseViewModel
    {
        /// <summary>
        /// Starts both dropdown lists empty so the view can render them before any options are
        /// loaded.
        /// </summary>
        public AddressVM()
        {
            JurList = new List<SelectListItem>();
            TownshipList = new List<SelectListItem>();
        }

        /// <summary>
        /// Builds the view model from addressVo, which must not be null since every field is read
        /// from it; both lists pass through ToSelectListItems on the way in.
        /// </summary>
        public AddressVM(AddressVo addressVo)
        {
            addressOverridenFlag = addressVo.addressOverridenFlag;
            AddressType = addressVo.AddressType;
            AddrLine1 = addressVo.AddrLine1;
            AddrLine2 = addressVo.AddrLine2;
            AttnTo = addressVo.AttnTo;
            City = addressVo.City;
            Country = addressVo.Country;
            County = addressVo.County;
            CountyCode = addressVo.CountyCode;
            EffDate = addressVo.EffDate;
            ExpDate = addressVo.ExpDate;
            Jur = addressVo.Jur;
            JurList = addressVo.JurList.ToSelectListItems();
            NoPhyAddr = addressVo.NoPhyAddr;
            OwnerName = addressVo.OwnerName;
            ParentPropertyName = addressVo.ParentPropertyName;
            ReadOnlyMode = addressVo.ReadOnlyMode;
            Township = addressVo.Township;
            TownShipId = addressVo.TownShipId;
            TownshipList = addressVo.TownshipList.ToSelectListItems();
            ValidAddressInd = addressVo.ValidAddressInd;
            ViewMode = addressVo.ViewMode;
            Zip = addressVo.Zip;
        }

        /// <summary>
        /// Creates a fresh AddressVo, converting both lists back with ToSelectListItemVos; it
        /// mirrors the constructor above field for field.
        /// </summary>
        public AddressVo ToAddressVo()
        {
            AddressVo addressVo = new AddressVo();
            addressVo.addressOverridenFlag = addressOverridenFlag;
            addressVo.AddressType = AddressType;
            addressVo.AddrLine1 = AddrLine1;
            addressVo.AddrLine2 = AddrLine2;
            addressVo.AttnTo = AttnTo;
            addressVo.City = City;
            addressVo.Country = Country;
            addressVo.County = County;
            addressVo.CountyCode = CountyCode;
            addressVo.EffDate = EffDate;
            addressVo.ExpDate = ExpDate;
            addressVo.Jur = Jur;
            addressVo.JurList = JurList.ToSelectListItemVos();
            addressVo.NoPhyAddr = NoPhyAddr;
            addressVo.OwnerName = OwnerName;
            addressVo.ParentPropertyName = ParentPropertyName;
            addressVo.ReadOnlyMode = ReadOnlyMode;
            addressVo.Township = Township;
            addressVo.TownShipId = TownShipId;
            addressVo.TownshipList = TownshipList.ToSelectListItemVos();
            addressVo.ValidAddressInd = ValidAddressInd;
            addressVo.ViewMode = ViewMode;
            addressVo.Zip = Zip;
            return addressVo;
        }

        /// <summary>
        /// index is set by the caller only; neither conversion touches it, unlike
        /// ParentPropertyName, which both copy.
        /// </summary>
        public int index { get; set; }
        public string? ParentPropertyName { get; set; }
        public bool ReadOnlyMode { get; set; }
        public bool ViewMode { get; set; }
        public string? AddressType { get; set; }

        /// <summary>
        /// Street and attention lines allow 50 characters and county 40 here, longer than the
        /// 35-character limits in CHAddressVM.
        /// </summary>
        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string? AddrLine1 { get; set; }

        [Display(Name = "lblStreet2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string? AddrLine2 { get; set; }

        [Display(Name = "lblAttnTo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string? AttnTo { get; set; }

        [Display(Name = "lblNoPhysicalAddress", ResourceType = typeof(AppResources))]
        public bool NoPhyAddr { get; set; }


        [Display(Name = "lblJurisdictionShortF", ResourceType = typeof(AppResources))]
        public string? Jur { get; set; }
        

        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(40)]
        public string? City { get; set; }

        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string? Zip { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(40)]
        public string? County { get; set; }
        /// <summary>
        /// CountyCode has no label or limits and is copied by both conversions alongside County.
        /// </summary>
        public string? CountyCode { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        public string? Country { get; set; }
        public List<SelectListItem>? JurList { get; set; }
        public string?  ValidAddressInd { get; set; }
        public DateTime? EffDate { get; set; }
        public DateTime? ExpDate { get; set; }
        public string? addressOverridenFlag { get; set; }
        /// <summary>
        /// isOverridenAddrFlag is a bool separate from the string addressOverridenFlag above; only
        /// the string crosses to AddressVo.
        /// </summary>
        public bool isOverridenAddrFlag { get; set; }


        /// <summary>
        /// IsNonDeliverableAddr likewise stays on the view model only and is lost when converting
        /// to AddressVo.
        /// </summary>
        [Display(Name = "lblNonDeliverableAddr", ResourceType = typeof(AppResources))]
        public bool IsNonDeliverableAddr { get; set; }
        public string? TownShipId { get; set; }
        /// <summary>
        /// Declared non-nullable, unlike JurList, though nothing stops a null being assigned; the
        /// parameterless constructor fills it with an empty list.
        /// </summary>
        public List<SelectListItem> TownshipList { get; set; }

        [Display(Name = "lblTownship", ResourceType = typeof(AppResources))]
        public string? Township { get; set; }

        [cTextBoxMaxlength(55)]
        public string? OwnerName { get; set; }
    }
}
