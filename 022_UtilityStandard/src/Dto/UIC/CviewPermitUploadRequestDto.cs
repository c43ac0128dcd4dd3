/*
 * Shapes a batch of permits for upload. The top-level list holds one CviewPermitUploadDetail per
 * permit, each pairing a CustomerDetail with a PermitDetail, and each PermitDetail in turn carries
 * lists of route and vehicle entries. All types are plain settable properties, and every list is
 * null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC
{
    public class CviewPermitUploadRequestDto
    {
        public List<CviewPermitUploadDetail> CviewPermitUploadDetails { get; set; }

        /// <summary>
        /// Nothing links CustomerDetail.UsdotNbr to PermitDetail.UsdotNbr, so keeping them equal is
        /// up to whoever fills in the record.
        /// </summary>
        public class CviewPermitUploadDetail
        {
            public CustomerDetail CustomerDetail { get; set; }
            public PermitDetail PermitDetail { get; set; }
        }

        public class CustomerDetail
        {
            public string BusName { get; set; }
            public int UsdotNbr { get; set; }
            public int TIN { get; set; }
            public string AddrLine1 { get; set; }
            public string City { get; set; }
            public string Jur { get; set; }
            public string Zip { get; set; }
        }

        public class PermitDetail
        {
            public string PermitNbr { get; set; }
            public string PermitName { get; set; }
            public int UsdotNbr { get; set; }
            public string ContactName { get; set; }
            /// <summary>
            /// The three start and end date pairs are fixed fields rather than a list, and an
            /// unused pair stays at DateTime.MinValue because the type is non-nullable.
            /// </summary>
            public DateTime PermitStartDate1 { get; set; }
            public DateTime PermitEndDate1 { get; set; }
            public DateTime PermitStartDate2 { get; set; }
            public DateTime PermitEndDate2 { get; set; }
            public DateTime PermitStartDate3 { get; set; }
            public DateTime PermitEndDate3 { get; set; }
            public string PermitStatus { get; set; }
            public DateTime PermitIssueTs { get; set; }
            public decimal IndividualFee { get; set; }
            public decimal OverAllHeight { get; set; }
            public decimal OverAllWidth { get; set; }
            public decimal OverAllLength { get; set; }
            /// <summary>
            /// RearOverhang and GroupWeight use double, a binary floating type, while the fee,
            /// height, width, length and trailer length around them use decimal.
            /// </summary>
            public double RearOverhang { get; set; }
            public double GroupWeight { get; set; }
            public int TotalNoOfAxles { get; set; }
            public string AxleDesc { get; set; }
            public string InterAxleSpacing { get; set; }
            public decimal TrailerLength { get; set; }
            public string Restrictions { get; set; }
            public string LoadCategories { get; set; }
            public List<PermitRouteDetail> PermitRouteDetails { get; set; }
            public List<PermitVehicleDetail> PermitVehicleDetails { get; set; }
        }

        public class PermitRouteDetail
        {
            public string Origination { get; set; }
            public string Destination { get; set; }
            public string ViaRoutes { get; set; }
            public string ViaPoints { get; set; }
            public int TotalMiles { get; set; }
        }

        public class PermitVehicleDetail
        {
            public string VinId { get; set; }
            public string Jurisdiction { get; set; }
            public string UnitNbr { get; set; }
            public string PlateNbr { get; set; }
            public string ModelMakeInd { get; set; }
            public string VehicleType { get; set; }
            /// <summary>
            /// ModelCcYy is a short, so it holds values only up to 32767.
            /// </summary>
            public short ModelCcYy { get; set; }
        }
    }
}
