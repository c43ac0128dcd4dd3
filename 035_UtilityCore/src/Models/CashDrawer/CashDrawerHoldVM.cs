/*
 * Defines two view models for a cash-drawer screen. CashDrawerHoldVM carries one drawer's business
 * date, balances, floats and totals, with most amounts held twice: once plain and once as a
 * CAD-suffixed twin. It also carries the dropdown lists and hidden values a form posts back.
 * MvCdReconPayTypeVM is one row per pay type, with a count, a system total and an entered total,
 * and CashDrawerHoldVM keeps two lists of these rows, the second named for CA. Neither type
 * contains logic; the cTextboxFilter, cIsAmount and cDisplayFormat attributes only attach hints to
 * the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>
    /// Every property is a plain auto-property without an initializer. On a new instance the lists,
    /// strings and CommentsVM1 are null, decimals are 0 and bools are false until a caller sets
    /// them.
    /// </summary>
    public class CashDrawerHoldVM : BaseViewModel
    {
        [Display(Name = "lblBusinessDate", ResourceType = typeof(AppResources))]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime BusDt { get; set; }
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime BusDtStartTs { get; set; }
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime? BusDtEndTs { get; set; }
        public String CashDrawerId { get; set; }
        public String CashDrawerUserId { get; set; }
        public String ServiseLoc { get; set; }
        /// <summary>
        /// Each plain amount and its CAD twin are separate values, and nothing in this class keeps
        /// them in step.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)] [cIsAmount]
        public decimal CurrentBal { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)] [cIsAmount]
        public decimal CurrentBalCAD { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)] [cIsAmount]
        public decimal InitialFloat { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)] [cIsAmount]
        public decimal MinFloatAmt { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)] [cIsAmount]
        public decimal MinFloatAmtCAD { get; set; }
        public string EntryFuncion { get; set; }
        /// <summary>
        /// Both denomination lists are null until assigned, so code that loops over them on a fresh
        /// instance throws a NullReferenceException.
        /// </summary>
        public List<Denomination> denomination { get; set; }
        public List<Denomination> denominationCAD { get; set; }
        /// <summary>
        /// Float, Cash and the totals below carry the DecimalNumbers filter but not cIsAmount,
        /// unlike CurrentBal through MinFloatAmtCAD above.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Float { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal FloatCAD { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Cash { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Total { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public Decimal TotalCAD { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal Withdrawal { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal WithdrawalCAD { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal GrandTotal { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal GrandTotalCAD { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal SystemTotal { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal SystemTotalCAD { get; set; }
        /// <summary>
        /// MvCdReconPayTypeVM has no currency field, so the list a row sits in is the only thing
        /// that marks its currency side.
        /// </summary>
        public List<MvCdReconPayTypeVM> MvCdReconPayTypeVMList { get; set; }
        public List<MvCdReconPayTypeVM> MvCdReconPayTypeVMListForCa { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        /// <summary>
        /// An HTML form posts only the chosen value, which binds to selectCashDrawerUserId. Users
        /// itself comes back null after a post and must be refilled before the view is shown again.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> Users { get; set; }
        public String selectCashDrawerUserId { get; set; }
        public string OperationType { get; set; }
        public bool isDisplay { get; set; }
        public decimal PaymentReceived { get; set; }
        public String Status { get; set; }
        public bool DenFlag { get; set; }
        public CommentsVM CommentsVM1 { get; set; }
        public string UOperationType { get; set; }
        public String BankCode { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> BankCodeList { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> LocationList { get; set; }
    }

    /// <summary>
    /// One pay-type row: count is a whole number under the Numbers filter, while both totals take
    /// decimals and pass false to cIsAmount, unlike the bare cIsAmount on the holder's balances.
    /// </summary>
    public class MvCdReconPayTypeVM
    {
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int count { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount(false)]
        public decimal SystemTotal { get; set; }
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount(false)]
        public decimal Total { get; set;}
        public String ReasonCode { get; set; }
        public String PayType { get; set; }
        public String PayDesc { get; set; }
        /// <summary>
        /// Each row has its own option list for ReasonCode, null until filled, so every row that
        /// shows a choice needs its list assigned.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReasonCodeList { get; set; }
    }
}
