/*
 * Carries both the criteria and the results of a customer inquiry search. The criteria are numeric
 * and name filters, each decorated with length, range, character-filter or alphanumeric
 * attributes. The results are a list of matching clients, a tree of nodes, and flags that choose
 * between grid and single-record display. Identifier fields such as TIN, USDOTNo, ParentRin and BN
 * are strings, while AccountNo is a nullable int.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Vo;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.Customer
{
    public class CustomerInquirySearchVM : BaseViewModel
    {
        
        /// <summary>
        /// Kept as a string so leading zeros survive binding. Parsed as an int, "001234567" would
        /// become 1234567.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// Nullable, so an empty field binds to null instead of becoming 0. Nine digits always fit,
        /// since 999,999,999 is below int.MaxValue.
        /// </summary>
        [Display(Name="lblAccountNo",ResourceType=typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Allows up to 72 characters, more than the 55 used for LegalName in the other search
        /// models.
        /// </summary>
        [Display(Name="lblLegalName",ResourceType=typeof(AppResources))]
                
        [cTextBoxMaxlength(72)]
        [cIsAlphaNumericSpaceValidator]
        public string LegalName
        {
            get;
            set;
        }

        [Display(Name = "lblNscNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string NscNumber { get; set; }

        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.ParentRin)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }

        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.BN)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BN{get;set;}

        [Display(Name = "lblFirstName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cIsAlphaNumericSpaceValidator]
        public string FirstName
        {
            get;
            set;
        }

        [Display(Name = "lblLastName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(25)]
        [cIsAlphaNumericSpaceValidator]
        public string LastName 
        { 
            get; 
            set; 
        }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        /// <summary>
        /// Holds the result rows as EntClientDto items next to the criteria, so a single instance
        /// carries both the search input and its output.
        /// </summary>
        public List<EntClientDto> AccountList { get; set; }

        public bool isDisplayGrid { get; set; }

        public bool isOneRecord { get; set; }

        public string ValueForTree { get; set; }

        //for history check
        public bool isHistoryCheck { get; set; }

        /// <summary>
        /// A string counterpart to the bool isHistoryCheck. Nothing in the class keeps the two in
        /// agreement, so code that sets one must set the other itself.
        /// </summary>
        public string histChk { get; set; }

        public IEnumerable<TreeViewNode> TreeView { get; set; }

        public string clientType { get; set; }

        public List<SelectListItem> clientTypeList { get; set; }
    }
}
