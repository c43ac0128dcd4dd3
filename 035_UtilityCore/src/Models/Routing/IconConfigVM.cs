/*
 * Routing view model holding one chosen restriction category string and RestrictionCategoryList of
 * options, which has no initialiser and stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Routing
{
    public class IconConfigVM:RoutingBaseViewModel
    {
        #region Variable_Declarations
        public String RestrictionCategory { get; set; }

        public List<SelectListItem> RestrictionCategoryList { get; set; }
        #endregion Variable_Declarations

    }
}
