/*
 * Holds the search criteria and the shown result for a cash-drawer inquiry screen. The criteria
 * are a user, a business-date range kept as text and a status, each with its option list. The
 * result is the selected drawer's date, balances, floats and withdrawals, plus two lists of
 * pay-type DTO rows, the second named for CA. The Display attributes look up label text in
 * AppResources by key, and the other strings and flags carry page and hidden-field state between
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CashDrawer
{
    public class CashDrawerInquiryVM : BaseViewModel
    {
        [Display(Name = "lblCashDrawerUser", ResourceType = typeof(AppResources))]
        public string CashDrawerUserId { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> UserList { get; set; }
        /// <summary>
        /// Both ends of the range are strings under a date mask, so a posted value binds as typed
        /// text with no date parse. Turning them into dates, and comparing From with To, is left to
        /// whatever reads them.
        /// </summary>
        [Display(Name = "lblBusinessDtFrom", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public String BusDtFrom { get; set; }
        [Display(Name = "lblBusinessDtTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public String BusDtTo { get; set; }
        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> StatusList { get; set; }
        /// <summary>
        /// Unlike the text range above, BusDt is a non-nullable DateTime, so it always holds a date
        /// value, which is DateTime.MinValue when unset.
        /// </summary>
        [Display(Name = "lblBusinessDate", ResourceType = typeof(AppResources))]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime BusDt { get; set; }
        [Display(Name = "lblCashDrawerId", ResourceType = typeof(AppResources))]
        public String CashDrawerId { get; set; }
        [Display(Name = "lblWorkLocation", ResourceType = typeof(AppResources))]
        public String ServiseLoc { get; set; }
        [Display(Name = "CashDrawerCurrentBalanceUs", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal CurrentBal { get; set; }
        [Display(Name = "CashDrawerCurrentBalanceUs", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal CurrentBalCAD { get; set; }
        [Display(Name = "lblCashDrawerInitFloatUs", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal InitialFloat { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Float { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal FloatCAD { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Withdrawal { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal WithdrawalCAD { get; set; }
        public bool isDisplayGrid { get; set; }
        /// <summary>
        /// An int has no null, so an unset id reads as 0 and cannot be told apart from an id of 0
        /// by this field alone.
        /// </summary>
        public int ReconId { get; set; }
        public String CurrentPage { get; set; }
        /// <summary>
        /// Public fields initialized to empty lists, so they are never null on a new instance.
        /// ASP.NET Core model binding fills only properties, so after a post these lists stay empty
        /// unless reloaded.
        /// </summary>
        public List<MvCdReconPayTypeDto> MvCdReconPayTypeList = new List<MvCdReconPayTypeDto>();
        public List<MvCdReconPayTypeDto> MvCdReconPayTypeListForCa = new List<MvCdReconPayTypeDto>();
        public String InqStatus { get; set; }
        public bool fromBack { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        public CommentsVM CommentsVM1 { get; set; }
        public bool hfBankCodeReqF { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> LocationList { get; set; }
        public string hfLocId { get; set; }
    }
}
