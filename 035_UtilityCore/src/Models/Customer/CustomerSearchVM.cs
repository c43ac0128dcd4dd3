/*
 * Holds the criteria of the main customer search form plus the dropdown list and grid flag the
 * view needs. Each input carries a resource-keyed label, and most add length, range or
 * character-filter attributes. The constructor gives the CVIEW checkbox a starting value of true.
 * Identifiers such as TIN, USDOTNo and ParentRin are strings, while Can is a nullable int.
 */
using Utility.Standard.Resources;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Utility.Core.Models.Customer
{
    public class CustomerSearchVM:BaseViewModel
    {

        /// <summary>
        /// Sets cviewCheck to true so a fresh form starts checked. Model binding runs this
        /// constructor first, so when a request carries no cviewCheck value the true stays in place
        /// rather than becoming false.
        /// </summary>
        public CustomerSearchVM()
        {
            this.cviewCheck = true;
        }
        #region TIN
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }
        #endregion

        #region USDotNo
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }
        #endregion

        #region LegalName
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }
        #endregion

        #region ZipCode
        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public string ZipCode { get; set; }
        #endregion

        #region CustomerType
        /// <summary>
        /// Holds only the selected value. The options come from CustomerTypeList, which shares the
        /// same label key.
        /// </summary>
        [Display(Name = "lblCustomerType", ResourceType = typeof(AppResources))]
        public string CustomerTypeID { get; set; }        
        #endregion

        #region CustomerTypeList
        [Display(Name = "lblCustomerType", ResourceType = typeof(AppResources))]
        public List<SelectListItem> CustomerTypeList { get; set; }

        #endregion

        #region IsDisplayGrid
        public bool IsDisplayGrid { get; set; }
        #endregion

        #region CViewCheck
        [Display(Name = "CVIEW")]
        public bool cviewCheck { get; set; }
        #endregion

        #region Can
        /// <summary>
        /// Nullable, so a blank field binds to null. The nine-character limit stays inside int
        /// range, as 999,999,999 is below 2,147,483,647.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? Can { get; set; }
        #endregion

        #region DBA
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }
        #endregion

        #region FirstName
        [Display(Name = "lblFirstName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string FirstName { get; set; }
        #endregion

        #region LastName
        [Display(Name = "lblLastName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(25)]
        public string LastName { get; set; }
        #endregion

        #region NscNumber
        [Display(Name = "lblNscNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string NscNumber { get; set; }
        #endregion
        
        #region ChkExempCode
        /// <summary>
        /// A checkbox flag rather than a code value, and it carries no length or filter attributes.
        /// </summary>
        [Display(Name="lblExemptionCode",ResourceType=typeof(AppResources))]
        public bool ChkExempCode { get; set; }
        #endregion

        #region Parentrin
        /// <summary>
        /// A string like TIN and USDOTNo, so leading zeros in the nine characters are kept.
        /// </summary>
        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.ParentRin)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }
        #endregion
    }

}
