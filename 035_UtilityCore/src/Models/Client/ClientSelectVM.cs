using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Client
{
    /// <summary>
    /// View model of the ClientSelect page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ClientSelectVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public List<SelectListItem> AccountNos { get; set; }
        public List<SelectListItem> AppTypeList { get; set; }
        public string FlNoFlExYr { get; set; }
        public List<SelectListItem> FlNoFlExYrs { get; set; }
    }
}
