/*
 * Carries the criteria, dropdown options and result-display switches of the permit inquiry screen
 * between controller and view, and holds no logic. Criteria are plain strings, so whatever text is
 * bound arrives unchanged, and any checking or parsing happens outside this class.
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
    /// View model of the PermitInquiry page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class PermitInquiryVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string ApplicationNo { get; set; }
        public string ApplicationStatus { get; set; }
        public string Cvor { get; set; }
        /// <summary>
        /// Options for the delivery-method dropdown; the chosen option's value is held in
        /// SelectedElectronicDelieveryType, not in this list.
        /// </summary>
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// The travel-date and issued-date bounds are strings with no format attribute, so no date
        /// parsing happens at binding.
        /// </summary>
        public string FromPermitTravelDate { get; set; }
        public string IrpFunction { get; set; }
        /// <summary>
        /// IsDisplayGrid and isDisplayPermitGrid are two independent flags, each false until
        /// something sets it.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
        public bool isDisplayPermitGrid { get; set; }
        public string IssuedFromDate { get; set; }
        public string IssuedLocation { get; set; }
        public string IssuedToDate { get; set; }
        public string LegalName { get; set; }
        public string NscNumber { get; set; }
        public string PermitNo { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public string PermitVCEStatus { get; set; }
        public string PermitVCEType { get; set; }
        public string PermitYear { get; set; }
        public string PreviousPermitNo { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string ServiceLocation { get; set; }
        public List<SelectListItem> ServiceLovationList { get; set; }
        public string ToPermitTravelDate { get; set; }
        public string UnitNbr { get; set; }
        public string UserId { get; set; }
        public bool VendorF { get; set; }
    }
}
