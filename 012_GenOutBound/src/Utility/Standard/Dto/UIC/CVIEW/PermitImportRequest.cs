/*
 * Builds the tree of a permit import. The request holds a list of details, each pairing a hauler
 * (CustomerDetail) with a permit (PermitDetail). The permit in turn holds lists of route and
 * vehicle details. No list is initialized, so each stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.CVIEW
{
    /// <summary>
    /// Permits sent to CVIEW for import: per permit the hauler, the permit with its dimensions,
    /// dates and fee, its routes and its vehicles.
    /// </summary>
    public class PermitImportRequest
    {
        public List<PermitImportDetail> PermitImportDetails { get; set; }

        public class PermitImportDetail
        {
            public CustomerDetail CustomerDetail { get; set; }
            public PermitDetail PermitDetail { get; set; }
        }

        public class CustomerDetail
        {
            public string HaulerName { get; set; }
            public string USDOT { get; set; }
            public string FederalId { get; set; }
            public string StreetAddr { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string ZipCode { get; set; }
        }

        public class PermitDetail
        {
            public string PermitIdNumber { get; set; }
            public string PermitType { get; set; }
            public string PermitStatus { get; set; }
            public string ContactName { get; set; }
            /// <summary>
            /// These DateTime values are not nullable. An unset date, such as an unused second or
            /// third start/expire pair, reads as DateTime.MinValue rather than null.
            /// </summary>
            public DateTime IssueDate { get; set; }
            public DateTime PermitStartDate1 { get; set; }
            public DateTime PermitExpireDate1 { get; set; }
            public DateTime PermitStartDate2 { get; set; }
            public DateTime PermitExpireDate2 { get; set; }
            public DateTime PermitStartDate3 { get; set; }
            public DateTime PermitExpireDate3 { get; set; }
            /// <summary>
            /// The fee is a decimal, so amounts keep exact cents, with no binary rounding.
            /// </summary>
            public decimal PermitFee { get; set; }
            public string PermitRestriction { get; set; }
            public string LoadCodes { get; set; }
            /// <summary>
            /// Axle counts and dimensions are strings, and no unit or format is enforced here.
            /// </summary>
            public string NumberOfAxles { get; set; }
            /// <summary>
            /// This is set apart from CustomerDetail.USDOT, and nothing here keeps the two equal.
            /// </summary>
            public string USDOT { get; set; }
            public string TrlLength { get; set; }
            public string VehicleHeight { get; set; }
            public string VehicleLength { get; set; }
            public string VehicleWidth { get; set; }
            public string VehicleRear { get; set; }
            public string VehicleWeight { get; set; }
            public string VehicleLoads { get; set; }
            public string VehicleSpacing { get; set; }
            public List<PermitRouteDetail> PermitRouteDetails { get; set; }
            public List<PermitVehicleDetail> PermitVehicleDetails { get; set; }
        }

        public class PermitRouteDetail
        {
            public string Origin { get; set; }
            public string Destination { get; set; }
            public string Routes { get; set; }
            public string Points { get; set; }
            /// <summary>
            /// An int that defaults to 0 when a route gives no mileage.
            /// </summary>
            public int TotalMiles { get; set; }
        }

        public class PermitVehicleDetail
        {
            public string Vin { get; set; }
            public string Jur { get; set; }
            public string UnitNbr { get; set; }
            public string VehicleMake { get; set; }
            public string PlateNumber { get; set; }
            public string VehicleType { get; set; }
            /// <summary>
            /// A short holds a four-digit year, for example 2019, well below its limit of 32767.
            /// Unset, it is 0.
            /// </summary>
            public short ModelCcYy { get; set; }
        }
    }
}
