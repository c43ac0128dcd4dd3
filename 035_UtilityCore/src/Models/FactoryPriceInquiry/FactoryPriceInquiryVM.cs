/*
 * Carries a selected body style, its option list, and a flag that says whether to show the results
 * grid.
 */
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.FactoryPriceInquiry
{
    public class FactoryPriceInquiryVM : BaseViewModel
    {
        public string BodyStyle { get; set; }
        public List<SelectListItem> BodyStyleList { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
