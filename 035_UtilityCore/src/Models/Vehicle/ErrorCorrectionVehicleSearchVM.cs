/*
 * A flat bag of settable properties with no behavior. It holds account, fleet, supplement and
 * vehicle-detail values, dropdown option lists and display switches, each at its default until
 * assigned.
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
    /// View model of the ErrorCorrectionVehicleSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ErrorCorrectionVehicleSearchVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        /// <summary>
        /// AccountNo and AccountNO differ only in case and are separate properties, so assigning
        /// one leaves the other unchanged.
        /// </summary>
        public string AccountNO { get; set; }
        /// <summary>
        /// Option lists for the page's dropdowns, null until assigned.
        /// </summary>
        public List<SelectListItem> CdTblDocumentStatus { get; set; }
        public List<SelectListItem> CdTblErrorCorrSupliment { get; set; }
        public List<SelectListItem> CdTblPlateStatus { get; set; }
        public string CMVFleetType { get; set; }
        public string CmvFlType { get; set; }
        public string Cvor { get; set; }
        public string DBA { get; set; }
        public string DbaName { get; set; }
        public string DelReasonIndForUndoHField { get; set; }
        public bool DisplayConfirmCancel { get; set; }
        public string ErrorCorrectionSuppliment { get; set; }
        /// <summary>
        /// The fleet expiration appears as four month/year pairs: ExpirationMonth/Year,
        /// FleetExpirationMonth/Year, FleetExpiryMonth/Year and FltExpMonth/Year. They are
        /// independent strings, so each must be set where it is read.
        /// </summary>
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
        public string FleetExpirationYear { get; set; }
        public string FleetExpiryMonth { get; set; }
        public string FleetExpiryYear { get; set; }
        public string FleetNo { get; set; }
        /// <summary>
        /// fleetSelected holds a whole FleetDto from Utility.Standard.Dto.IRP rather than a single
        /// value.
        /// </summary>
        public Utility.Standard.Dto.IRP.FleetDto fleetSelected { get; set; }
        public string FleetToNo { get; set; }
        public string FleetType { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public string FltType { get; set; }
        public string IsDelVehSelPage { get; set; }
        public bool isDisplayGrid { get; set; }
        public bool IsDisplayVehicleList { get; set; }
        public string LegalName { get; set; }
        public string NoOfVehicle { get; set; }
        /// <summary>
        /// Bounds of a payment date range; either may be null, and the class puts no order between
        /// them.
        /// </summary>
        public DateTime? paymentDateFrom { get; set; }
        public DateTime? paymentDateTo { get; set; }
        public string RegistrantName { get; set; }
        public string SuppDesc { get; set; }
        public string SuppEffectiveDate { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescription { get; set; }
        /// <summary>
        /// SupplementEffDate is a non-nullable DateTime, so it is default(DateTime) until set.
        /// SuppEffectiveDate is a separate string.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public SupplementVM supplementVM { get; set; }
        public int? Tin { get; set; }
        /// <summary>
        /// USDOT, UsdotNbr, USDOTNo and UsdotNo are four distinct properties, so a value in one is
        /// not visible through the others.
        /// </summary>
        public string USDOT { get; set; }
        public string UsdotNbr { get; set; }
        public string USDOTNo { get; set; }
        public string UsdotNo { get; set; }
        /// <summary>
        /// The VehDtl members carry vehicle detail values as text, including axle counts and the
        /// weight group.
        /// </summary>
        public string VehDtlAxles { get; set; }
        public string VehDtlBodyStyle { get; set; }
        public string VehDtlCombinedAxles { get; set; }
        public string VehDtlFuleType { get; set; }
        public string VehDtlWeightGroupNo { get; set; }
        public string VehicleIdTxt { get; set; }
        public string VehPlateNo { get; set; }
        public string VehUnitNo { get; set; }
        public string VehVIN { get; set; }
    }
}
