/*
 * Holds the fields of the cash drawer deposit page with no logic of its own; most figures come in
 * pairs, one for the US side and one for CAD or Ca, such as the denominations, end float, drawer
 * lists and pay type totals. DepositPayTypeTotalVM is the row type of the four pay type total
 * lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>
    /// View model of the CashDrawerDeposit page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CashDrawerDepositVM : BaseViewModel
    {
        public int DepId { get; set; }
        /// <summary>
        /// BusDt and DepositDt are non-nullable, so unless set they hold DateTime.MinValue, while
        /// the search range in BusDtFrom and BusDtTo is kept as strings.
        /// </summary>
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime BusDt { get; set; }
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime DepositDt { get; set; }
        public string ServiseLoc { get; set; }
        public List<SelectListItem> LocationList { get; set; }
        public string hfLocId { get; set; }
        public string hfButtonName { get; set; }
        /// <summary>
        /// The hf flags are bools, so a missing value binds as false.
        /// </summary>
        public bool hfIsCheckDetails { get; set; }
        public bool hffromDepositSearch { get; set; }
        public bool DenFlag { get; set; }
        public List<Denomination> denomination { get; set; }
        public List<Denomination> denominationCAD { get; set; }
        /// <summary>
        /// Amounts are decimals defaulting to 0; an unset amount cannot be told apart from a zero
        /// amount.
        /// </summary>
        [cIsAmount]
        public decimal EndFloatAmt { get; set; }
        [cIsAmount]
        public decimal EndFloatAmtCAD { get; set; }
        [cIsAmount]
        [Display(Name = "lblTotAmount", ResourceType = typeof(AppResources))]
        public decimal TotalAmt { get; set; }
        [cIsAmount]
        [Display(Name = "lblAmountDeposited", ResourceType = typeof(AppResources))]
        public decimal ActualDepositAmt { get; set; }
        /// <summary>
        /// Each drawer list has a Ca twin of the same element type; none is initialised, so both
        /// stay null until set.
        /// </summary>
        public List<DepositCashDrawerVO> DepositCashDrawerVOList { get; set; }
        public List<DepositCashDrawerVO> DepositCashDrawerVOListForCA { get; set; }
        public List<ReconcileCashDrawerVO> ReconcileCashDrawerVOList { get; set; }
        public List<ReconcileCashDrawerVO> ReconcileCashDrawerVOListForCa { get; set; }
        public List<DepositPayTypeTotalVM> totalByPaymentTypeUs { get; set; }
        public List<DepositPayTypeTotalVM> totalByPaymentTypeCa { get; set; }
        public List<DepositPayTypeTotalVM> ActualDepositByPaymentTypeUs { get; set; }
        public List<DepositPayTypeTotalVM> ActualDepositByPaymentTypeCa { get; set; }
        public string ElecDelType { get; set; }
        public List<SelectListItem> ElecDelTypeList { get; set; }
        public string ElecDelTypeValue { get; set; }
        public CommentsVM CommentsVM1 { get; set; }
        /// <summary>The business dates of the deposit search (drawers open, held and reconciled per date).</summary>
        public List<DepositSearchVo> DepositSearchVoList { get; set; }
        public string BusDtFrom { get; set; }
        public string BusDtTo { get; set; }
    }

    /// <summary>A deposit total of one pay type (the system total or the amount deposited).</summary>
    public class DepositPayTypeTotalVM
    {
        /// <summary>
        /// A plain string, so any pay type text binds; nothing here ties it to the page's drop-down
        /// values.
        /// </summary>
        public string payType { get; set; }
        [cIsAmount]
        public decimal TotalAmt { get; set; }
    }
}
