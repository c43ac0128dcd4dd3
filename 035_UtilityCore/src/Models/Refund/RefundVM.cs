/*
 * Backs the refund screen: the search filters, the dropdown options for application type, status
 * and reason codes, and the resulting rows along with paging and display flags. It holds data
 * only, and the grid rows are RefundGridRowVM instances.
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
    /// View model of the Refund page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class RefundVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string ApplicationType { get; set; }
        public List<SelectListItem> ApplicationTypeList { get; set; }
        public string CaseNbr { get; set; }
        /// <summary>
        /// Defaults to 0 when not posted.
        /// </summary>
        public int CurrentPage { get; set; }
        public string Date { get; set; }
        public List<SelectListItem> DeniedReasonCodeList { get; set; }
        /// <summary>
        /// DisplayGrid and DisplayGridRecord are independent switches, both false by default.
        /// </summary>
        public bool DisplayGrid { get; set; }
        public bool DisplayGridRecord { get; set; }
        public List<SelectListItem> GridRefundStatusList { get; set; }
        public string InvoiceNbr { get; set; }
        /// <summary>
        /// Amounts here are strings, unlike the decimal amounts on each grid row, so entered text
        /// is not parsed at binding.
        /// </summary>
        public string RefundAmount { get; set; }
        public string RefundAmountCad { get; set; }
        public List<RefundGridRowVM> RefundGridRows { get; set; }
        public List<SelectListItem> RefundReasonCodeList { get; set; }
        public string RefundStatus { get; set; }
        public List<SelectListItem> RefundStatusList { get; set; }
        public string StatusFromDate { get; set; }
        public string StatusToDate { get; set; }
    }
}
