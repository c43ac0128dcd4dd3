/*
 * One row of the refund grid: the account, case and transaction it belongs to, its amounts in two
 * currencies, and its status and reason codes. RefundVM holds a list of these.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Refund
{
    /// <summary>
    /// View model of the RefundGridRow page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class RefundGridRowVM : BaseViewModel
    {
        public int AccountNo { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no admin-fee decision at all, as distinct from false.
        /// </summary>
        public bool? ApplyAdminFeeFlag { get; set; }
        public int CaseNbr { get; set; }
        public string CurrentStatus { get; set; }
        public string DeniedReasonCode { get; set; }
        public bool Duplicate { get; set; }
        public int FinancialTrans { get; set; }
        public string ReasonCode { get; set; }
        /// <summary>
        /// Amounts are decimals, one per currency, and neither is derived from the other here.
        /// </summary>
        public decimal RefundAmountCad { get; set; }
        public decimal RefundAmountUsd { get; set; }
        public string RefundStatus { get; set; }
        public int RefundTransNo { get; set; }
        public string RefundType { get; set; }
        public string RemittedDate { get; set; }
        public string TransactionDescription { get; set; }
        public string TransactionType { get; set; }
    }
}
