/*
 * Carries the reconciliation screen for one drawer: business date, location, balances and initial
 * floats in plain and CAD forms, amount and denomination lists per currency, closing floats and
 * comments. It also holds a pay-type popup with its own denominations, and system and user totals
 * of cash, check and certified funds for each side. The Inq-prefixed strings mirror the inquiry
 * screen's date range, status and user filters. As with the other cash-drawer models, the class
 * holds data only and has no methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    public class CashDrawerReconcileVM : BaseViewModel
    {
        [Display(Name = "lblBusinessDate", ResourceType = typeof(AppResources))]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime BusDt { get; set; }
        [Display(Name = "CashDrawerDrawerId", ResourceType = typeof(AppResources))]
        public String CashDrawerId { get; set; }
        [Display(Name = "lblWorkLocation", ResourceType = typeof(AppResources))]
        public String ServiseLoc { get; set; }
        [Display(Name = "CashDrawerCurrentBalanceUs", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal CurrentBal { get; set; }
        [Display(Name = "CashDrawerCurrentBalance", ResourceType = typeof(AppResources))]
		[cIsAmount]
		public decimal CurrentBalCAD { get; set; }
        [Display(Name = "lblCashDrawerInitFloatUs", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal InitialFloat { get; set; }
        [Display(Name = "CashDrawerInitFloat", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal InitialFloatCAD { get; set; }
        [Display(Name = "lblCashDrawerUser", ResourceType = typeof(AppResources))]
        public String CashDrawerUserId { get; set; }
        public List<Denomination> denomination { get; set; }
        public List<Denomination> denominationCAD { get; set; }
        public List<ReconcileCashDrAmtVo> ReconcileCashDrVoList { get; set; }
        public List<ReconcileCashDrAmtVo> ReconcileCashDrVoListCAD { get; set; }
        public decimal Cash { get; set; }
        public decimal Total { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        public int ReconId { get; set; }
        public int UpdCnt { get; set; }
        /// <summary>
        /// A bool binds as false when no value is posted, so an unchecked box and a missing field
        /// look the same here.
        /// </summary>
        [Display(Name = "CashDrawerCloseCashDrawer", ResourceType = typeof(AppResources))]
        public bool CloseCashDrawerFlag { get; set; }
        /// <summary>
        /// Nullable, so a blank entry binds to null instead of 0 or a model-state error. A null
        /// closing float therefore means "not entered", which differs from an entered value of 0.
        /// </summary>
        [cTextBoxMaxlength(8)] [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Display(Name = "CashDrawerClosingFloatUsd", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? ClosingFloat { get; set; }
        [cTextBoxMaxlength(8)] [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Display(Name = "CashDrawerClosingFloatCad", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? ClosingFloatCAD { get; set; }
        public CommentsVM CommentsVM1 { get; set; }
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public bool displayPayTypePopUp { get; set; }
        public bool DenFlag { get; set; }
        /// <summary>
        /// A list separate from denomination and denominationCAD, so filling the popup leaves the
        /// screen's own counts alone unless the same list object is assigned to both.
        /// </summary>
        public List<Denomination> PopUpdenomination { get; set; }
        public bool DisplayPopUpdenomination { get; set; }
        public decimal PopUpCash { get; set; }
        public String CurrentPage { get; set; }
        public String InqBusDtFrom { get; set; }
        public String InqBusDtTo { get; set; }
        public String InqStatus { get; set; }
        public String InqCashDrawerUserId { get; set; }
        /// <summary>
        /// A public field initialized to an empty list: never null on a new instance, but not
        /// filled by model binding, which binds properties only.
        /// </summary>
        public List<PaymentDetailsVo> paymentDetailsVoList = new List<PaymentDetailsVo>();
        public String BankCode { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> BankCodeList { get; set; }
        public String hfLocId { get; set; }
        /// <summary>
        /// All four cash, check and certified-funds totals are nullable, so null means there is no
        /// figure, distinct from a total of 0. SystemTotalOf and UserTotalOf are plain strings with
        /// no link in code to these decimals.
        /// </summary>
        [Display(Name = "lblSystemTotalOfCashCheckCertifiedFunds", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? SystemTotalOfCashCheckCertifiedFunds { get; set; }
        public String SystemTotalOf { get; set; }
        [Display(Name = "lblSystemTotalOfCashCheckCertifiedFundsForCad", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? SystemTotalOfCashCheckCertifiedFundsForCad { get; set; }
        [Display(Name = "lblUserTotalOfCashCheckCertifiedFunds", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? UserTotalOfCashCheckCertifiedFunds { get; set; }
        public String UserTotalOf { get; set; }
        [Display(Name = "lblUserTotalOfCashCheckCertifiedFundsForCad", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? UserTotalOfCashCheckCertifiedFundsForCad { get; set; }
        public DateTime? CREATE_TS { get; set; }
        public string ReconcileDate { get; set; }
        /// <summary>
        /// Defaults to false, so a new instance is not marked as an enquiry until set.
        /// </summary>
        public bool IsReconEnquiry { get; set; }
        /// <summary>The drawers of the reconcile search (Select opens one).</summary>
        public List<ReconcileCashDrawerVO> ReconcileCashDrawerVOList { get; set; }
    }
}
