/*
 * Holds the permit definition inquiry's grid and refinement flags and two dropdowns, each a
 * selected string (PermitCategory, PermitType) paired with an option list. Both lists start empty
 * rather than null, and their setters store whatever is assigned, null included.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace Utility.Core.Models.OO.Inquiry
{
    public class PermitDefInquirySearchVM : OOBaseViewModel
    {
        public bool IsDisplayGrid { get; set; }
        public bool IsShowRefinements { get; set; }
        public string PermitCategory { get; set; }

        private List<SelectListItem> _CdTblPermitCategory = new List<SelectListItem>();
        public List<SelectListItem> CdTblPermitCategory
        {
            get { return _CdTblPermitCategory; }
            set
            {
                _CdTblPermitCategory = value;
            }
        }
        public string PermitType { get; set; }

        private List<SelectListItem> _CdPermitType = new List<SelectListItem>();
        public List<SelectListItem> CdPermitType
        {
            get { return _CdPermitType; }
            set
            {
                _CdPermitType = value;
            }
        }

    }
}
