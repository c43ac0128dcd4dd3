/*
 * Carries the renewal entry page's data as plain get/set properties with no behaviour of their
 * own: strings for most header values, ints for the vehicle counts, SelectListItem lists for the
 * drop-downs and a list of nested row objects for the grid. Several groups of near-identical names
 * are separate auto-properties: the fleet expiry month and year, four USDOT fields, and three
 * supplement descriptions. Each holds only what is assigned to it, and nothing keeps them in step.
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
    /// View model of the VehicleRenewalEntry page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VehicleRenewalEntryVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string CancelBtnText { get; set; }
        public string CancelText { get; set; }
        public string CMVFleetType { get; set; }
        public string CmvFlType { get; set; }
        public string Cvor { get; set; }
        public string DBA { get; set; }
        public string DbaName { get; set; }
        /// <summary>
        /// None of the lists has an initializer, so each is null until assigned, and code that
        /// renders them must fill or null-check them first.
        /// </summary>
        public List<SelectListItem> DistanceTypeList { get; set; }
        public List<SelectListItem> DocumentStatusList { get; set; }
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
        public string FleetExpirationYear { get; set; }
        public string FleetExpiryMonth { get; set; }
        public string FleetExpiryYear { get; set; }
        public string FleetNo { get; set; }
        public string FleetToNo { get; set; }
        public string FleetType { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public string FltType { get; set; }
        public string IrpFunction { get; set; }
        public bool IsDisplaygGrid { get; set; }
        public bool IsHideAddVehicle { get; set; }
        public string LegalName { get; set; }
        /// <summary>
        /// The four vehicle counts are ints that read 0 when nothing sets them.
        /// </summary>
        public int NoOfAddVeh { get; set; }
        public int NoOfAmendVeh { get; set; }
        public int NoOfDelVeh { get; set; }
        public int NoOfRenewVeh { get; set; }
        public string PageDetailDesc { get; set; }
        public string RegIdHField { get; set; }
        public string RegistrantName { get; set; }
        public string ReplaceTagVM { get; set; }
        public string SuppDesc { get; set; }
        public string SuppEffectiveDate { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescription { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue, unlike SuppEffectiveDate
        /// beside it, which is a string.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public SupplementVM supplementVM { get; set; }
        /// <summary>
        /// Nullable, so a missing TIN is null rather than 0.
        /// </summary>
        public int? Tin { get; set; }
        public string USDOT { get; set; }
        public string UsdotNbr { get; set; }
        public string USDOTNo { get; set; }
        public string UsdotNo { get; set; }
        public string VehicleAction { get; set; }
        public string VehicleIdTxt { get; set; }
        public string VehicleInquiryDetailsVM { get; set; }
        public List<VehicleRenewalEntryVM.VehicleTrackingGridRowVM> VehicleTrackingGridRows { get; set; }
        public bool VisiblePnlOverride { get; set; }

        /// <summary>
        /// One row of the VehicleTrackingGridRowVM grid.
        /// </summary>
        public class VehicleTrackingGridRowVM
        {
            /// <summary>
            /// Every row value except ActualDistConfirmation is a string, Weight and Distance
            /// included, so any numeric check or total has to parse them first.
            /// </summary>
            public string VehId { get; set; }
            public string Vin { get; set; }
            public string Weight { get; set; }
            public string Distance { get; set; }
            public string DistanceType { get; set; }
            /// <summary>
            /// A plain bool that reads false unless set.
            /// </summary>
            public bool ActualDistConfirmation { get; set; }
            public string EstimatedDistanceDocument { get; set; }
        }
    }
}
