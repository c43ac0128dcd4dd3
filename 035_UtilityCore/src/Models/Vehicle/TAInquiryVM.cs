/*
 * Holds the criteria and result shapes for a TA inquiry. TAInquiryVM holds the search criteria a
 * user enters, with literal length limits, numbers-only filters and range categories on the
 * numeric keys. TaInquiryViewVM carries one found record as display strings, together with its
 * address list and JurWgt entries. None of the types contain logic; isDisplayGrid on the criteria
 * model is a plain flag for showing results.
 */
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Vehicle
{
    public class TAInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Limits here are literal counts such as 9, 3 and 4 rather than the named length
        /// categories used by the other vehicle models.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblAccountNo))]
        public string AccountNbr { get; set; }

        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetNo))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string FleetNbr { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = nameof(AppResources.lblFleetExpirationYear), ResourceType = typeof(AppResources))]
        public string FleetExpirationYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = nameof(AppResources.lblFleetExpirationMonth), ResourceType = typeof(AppResources))]
        public string FleetExpirationMonth { get; set; }

        /// <summary>
        /// Vin, UnitNbr, PlateNbr and Ta have only a length limit, with no character filter or
        /// range.
        /// </summary>
        [cTextBoxMaxlength(17)]
        public string Vin { get; set; }

        [cTextBoxMaxlength(10)]
        public string UnitNbr { get; set; }

        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNbr { get; set; }

        [cTextBoxMaxlength(10)]
        public string PlateNbr { get; set; }

        /// <summary>
        /// CmvFlType holds the value picked from CmvFlTypeList, and the list is null until filled.
        /// </summary>
        public string CmvFlType { get; set; }
        public List<SelectListItem> CmvFlTypeList { get; set; }

        [cTextBoxMaxlength(18)]
        public string Ta { get; set; }

        public bool isDisplayGrid { get; set; }

    }

    public class TaInquiryViewVM : BaseViewModel
    {
        /// <summary>
        /// Every value, including dates and the TIN, is a string, so formatting is decided by
        /// whoever fills this model.
        /// </summary>
        public string AccountNbr { get; set; }
        public string FleetNbr { get; set; }
        public string FleetExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        public string SupplementNbr { get; set; }
        public string TaNbr { get; set; }
        public string IssueDate { get; set; }
        public string ExpirationDate { get; set; }
        public string UsdotNbr { get; set; }
        public string TIN { get; set; }
        /// <summary>
        /// Addressess is null until assigned, unlike JurWgtList.
        /// </summary>
        public List<Address.AddressVM> Addressess { get; set; }
        public string FltType { get; set; }
        public string UnitNbr { get; set; }
        public string VIN { get; set; }
        public string GVW { get; set; }
        public string Year { get; set; }
        public string Make { get; set; }
        public string PlateNbr { get; set; }
        public string LastUpdUserId { get; set; }
        public string LastUpdTs { get; set; }
        /// <summary>
        /// This public field is initialized to an empty list, so it is never null on a new
        /// instance. Being a field rather than a property, it is not filled by ASP.NET Core model
        /// binding from a posted form.
        /// </summary>
        public List<JurWgt> JurWgtList = new List<JurWgt>();
    }

    /// <summary>
    /// Both parts are strings, so Wgt is carried as text rather than as a number.
    /// </summary>
    public class JurWgt
    {
        public string Jur { get; set; }
        public string Wgt { get; set; }

    }


}
