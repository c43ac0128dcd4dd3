using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;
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
        [Display(Name = "lblFeesDLLVerison", ResourceType = typeof(AppResources))]
        public string FeesDLLVerion { get; set; }
        [Display(Name = "Pop-up Blocker")]
        public string PopUpBlocker { get; set; }
    }
}
