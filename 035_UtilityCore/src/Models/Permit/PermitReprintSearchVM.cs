/*
 * Holds the permit reprint search screen: the criteria, the dropdown options for permit type and
 * delivery method, the delivery targets (email, fax, printer) and the flags that decide which
 * grids the view shows. It is a plain data holder with no behavior.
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
    /// View model of the PermitReprintSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class PermitReprintSearchVM : BaseViewModel
    {
        /// <summary>
        /// Nullable, so an empty account field binds as null rather than zero.
        /// </summary>
        public int? AccountNo { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string IrpFunction { get; set; }
        public bool IsDisplayGrid { get; set; }
        public bool isDisplayPermitGrid { get; set; }
        /// <summary>
        /// Kept as a string rather than a bool, so any text the form posts is taken as is.
        /// </summary>
        public string isPostBack { get; set; }
        public string LegalName { get; set; }
        public string PermitNo { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public string PermitYear { get; set; }
        public string PreviousPermitNo { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string UnitNbr { get; set; }
        public bool VendorF { get; set; }
    }
}
