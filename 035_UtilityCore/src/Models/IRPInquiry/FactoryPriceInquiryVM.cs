/*
 * Holds a selected body style and the dropdown items it is chosen from, with no logic of its own.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace Utility.Core.Models.IRPInquiry
{
    public class FactoryPriceInquiryVM : BaseViewModel
    {
        public string BodyStyle { get; set; }
        public List<SelectListItem> BodyStyleList { get; set; }

        public FactoryPriceInquiryVM () { }
    }

}
