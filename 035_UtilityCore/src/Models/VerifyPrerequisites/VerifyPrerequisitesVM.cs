using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.VerifyPrerequisites
{
    /// <summary>
    /// View model of the VerifyPrerequisites page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VerifyPrerequisitesVM : BaseViewModel
    {
        public string FeesDLLVerion { get; set; }
        public string PopUpBlocker { get; set; }
    }
}
