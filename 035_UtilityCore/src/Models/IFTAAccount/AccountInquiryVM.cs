using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.IFTAAccount
{
    /// <summary>
    /// View model of the AccountInquiry page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class AccountInquiryVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
    }
}
