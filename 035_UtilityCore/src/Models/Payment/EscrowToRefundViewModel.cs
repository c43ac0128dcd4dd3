/*
 * View model for refunding escrow credit. An account number, an escrow type code and description
 * with EscrowTypeList for the choices, and two nullable amounts make up the form. The name fields,
 * a session number and a grid flag ride along with it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment
{
    public class EscrowToRefundViewModel : BaseViewModel
    {
		[cTextBoxMaxlength(9)]
		[Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }
        public string escrowTypeCode { get; set; }
		public string escrowType { get; set; }
        [Display(Name = "lblCredAval", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal? CreditAvailable { get; set; }
        /// <summary>
        /// Only RefundAmt carries cIsAmount, while CreditAvailable has just the length and decimal
        /// filter attributes.
        /// </summary>
        [Display(Name = "lblRefundAmt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public decimal? RefundAmt { get; set; }
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }
        [cTextBoxMaxlength(55)]
        public string DBAName { get; set; }
        /// <summary>
        /// The backing list starts empty, so EscrowTypeList is non-null until the setter assigns
        /// something else.
        /// </summary>
        List<SelectListItem> escrowTypeList = new List<SelectListItem>();
        public List<SelectListItem> EscrowTypeList { get { return escrowTypeList; } set { escrowTypeList = value; } }
        /// <summary>
        /// This is a non-nullable int, so it reads 0 when never set.
        /// </summary>
        public int sessionNbr { get; set; }
		public bool isGridDisplay { get; set; }
	}
}
