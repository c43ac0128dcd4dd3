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
        public string ApplyAdminFeeFlag { get; set; }
        public string DeniedReasonCode { get; set; }
        public string ReasonCode { get; set; }
        public string RefundStatus { get; set; }
    }
}
