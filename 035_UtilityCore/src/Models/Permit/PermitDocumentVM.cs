using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the PermitDocument page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class PermitDocumentVM : BaseViewModel
    {
        public long DocRefNbr { get; set; }
    }
}
