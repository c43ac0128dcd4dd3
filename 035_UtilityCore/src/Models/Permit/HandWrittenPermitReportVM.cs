/*
 * Carries the handwritten permit report page's date range, permit types, service location and
 * delivery choices as settable properties with no behaviour. Dates, fax numbers and addresses stay
 * plain strings, so whoever reads them does any format checking.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the HandWrittenPermitReport page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class HandWrittenPermitReportVM : BaseViewModel
    {
        public string EDC { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string Email { get; set; }
        public string EmailId { get; set; }
        public string Fax { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// Both dates are text, and nothing here checks that IssuedFromDate comes before
        /// IssuedToDate.
        /// </summary>
        public string IssuedFromDate { get; set; }
        public string IssuedToDate { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string ServiceLocation { get; set; }
        /// <summary>
        /// SelectListItem entries for a drop-down. The list starts null until a caller fills it.
        /// </summary>
        public List<SelectListItem> ServiceLovationList { get; set; }
        public string UserId { get; set; }
        public bool VendorF { get; set; }
    }
}
