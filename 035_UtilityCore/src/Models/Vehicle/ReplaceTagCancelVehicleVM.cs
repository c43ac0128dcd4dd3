/*
 * A settable property set for the replace-tag cancel vehicle page, with no behavior. It nests
 * other view models (a ReplaceTagVM, its grid rows, a vehicle details model and vehicle-tracking
 * rows) beside flat account, fleet and supplement values.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// View model of the ReplaceTagCancelVehicle page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReplaceTagCancelVehicleVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string CancelBtnText { get; set; }
        public string CMVFleetType { get; set; }
        public string CurrentPage { get; set; }
        public string DbaName { get; set; }
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetNo { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpMonthYear { get; set; }
        public string FltExpYear { get; set; }
        public string IrpFunction { get; set; }
        public bool isPermanentTrlFlt { get; set; }
        public string OriginalOwnerShip { get; set; }
        public string PlateNbr { get; set; }
        public string PoliceReport { get; set; }
        public string RegIdHField { get; set; }
        public string RegistrantName { get; set; }
        public ReplaceTagVM ReplaceTagVM { get; set; }
        /// <summary>
        /// ReplaceTagVMList uses the row type nested in ReplaceTagVM and is independent of the
        /// ReplaceTagVM property above it.
        /// </summary>
        public List<ReplaceTagVM.ReplaceTagGridRowVM> ReplaceTagVMList { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        public string Srlv6 { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public string SupplementType { get; set; }
        /// <summary>
        /// Tin is a string here, unlike the int? Tin of the fleet vehicle models.
        /// </summary>
        public string Tin { get; set; }
        public string UnitNbr { get; set; }
        public string UsdotNbr { get; set; }
        public string VehicleIdTxt { get; set; }
        /// <summary>
        /// The property named VehicleInquiryDetailsVM is of type VehicleDetailsVM, not the
        /// VehicleInquiryDetailsVM class.
        /// </summary>
        public VehicleDetailsVM VehicleInquiryDetailsVM { get; set; }
        public string VehiclesProcessed { get; set; }
        /// <summary>
        /// Tracking rows reuse the row type nested in VehicleRenewalEntryVM.
        /// </summary>
        public List<VehicleRenewalEntryVM.VehicleTrackingGridRowVM> VehicleTrackingGridRows { get; set; }
        public string ViewType { get; set; }
        public string Vin { get; set; }
    }
}
