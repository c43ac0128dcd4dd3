/*
 * A flat property set with no behavior for the vehicle inquiry details page. It covers account and
 * fleet values, the vehicle description, owner and garage addresses, registration and title data,
 * fees, document references and audit stamps. Most values are strings. Counts, weights and prices
 * use non-nullable numeric types that stay 0 when not set. A few nested models carry comments and
 * USDOT change addresses.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// View model of the VehicleInquiryDetails page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VehicleInquiryDetailsVM : BaseViewModel
    {
        /// <summary>
        /// AccountNo is int?, so an absent account stays null. OwnedAccountNo further down is an
        /// int and reads 0 instead.
        /// </summary>
        public int? AccountNo { get; set; }
        /// <summary>
        /// Axles and Seats are short, and CombineAxles and EmptyWeigt are int. None is nullable, so
        /// 0 cannot be told apart from not set.
        /// </summary>
        public short Axles { get; set; }
        public string BackFeePenaltyDate { get; set; }
        /// <summary>
        /// Each supporting document has a value plus a DocRefNbr and a DbDocNbr: BillOfSale,
        /// ProofOfSale, ProofOfTotaled and TerminatedLease. Plate return uses PlateReturndoc with
        /// PlateReturndocNbr and PlateReturndocRefNbr.
        /// </summary>
        public string BillOfSale { get; set; }
        public string BillOfSaleDbDocNbr { get; set; }
        public string BillOfSaleDocRefNbr { get; set; }
        public string CabCardIssueDate { get; set; }
        public string CdTblMake { get; set; }
        public string CMVFleetType { get; set; }
        public string Color { get; set; }
        public int CombineAxles { get; set; }
        /// <summary>
        /// CommentsVM1 nests the comments model and is null until assigned.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }
        public string CompanyOwned { get; set; }
        public string CreateTimeStamp { get; set; }
        public string CreateUserId { get; set; }
        /// <summary>
        /// cviewCheckDt is nullable and is the only DateTime in this class. The other dates are
        /// strings, so this class does not parse or validate them.
        /// </summary>
        public DateTime? cviewCheckDt { get; set; }
        public string cviewError { get; set; }
        public string DBA { get; set; }
        public string DbaName { get; set; }
        public int EmptyWeigt { get; set; }
        public string ExistingPlate { get; set; }
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        /// <summary>
        /// FactoryPrice and PurchasePrice are decimals that default to 0.
        /// </summary>
        public decimal FactoryPrice { get; set; }
        /// <summary>
        /// FleetExpMonth and FleetExpYear are short?, while ExpirationMonth and ExpirationYear are
        /// strings; they are separate members.
        /// </summary>
        public short? FleetExpMonth { get; set; }
        public short? FleetExpYear { get; set; }
        public string FleetNo { get; set; }
        public string fleetSelected { get; set; }
        public string FleetType { get; set; }
        public string FuelType { get; set; }
        /// <summary>
        /// The garage physical address is held in five parts. The owner address below uses the same
        /// five parts under Owner names.
        /// </summary>
        public string GrgPhysicalAddrCity { get; set; }
        public string GrgPhysicalAddrCounty { get; set; }
        public string GrgPhysicalAddrJurisdiction { get; set; }
        public string GrgPhysicalAddrStreet { get; set; }
        public string GrgPhysicalAddrZip { get; set; }
        public string hfVINValidated { get; set; }
        public string InsideCityLimit { get; set; }
        /// <summary>
        /// The fees (InspectionFee, LateInspectionFee, ParkingFee, ReinspectionFee) are strings, so
        /// any arithmetic on them needs parsing first.
        /// </summary>
        public string InspectionFee { get; set; }
        public string IrpFunction { get; set; }
        public bool IsBoldUsdot { get; set; }
        public bool IsIntrastate { get; set; }
        public bool IsTearIndicator { get; set; }
        public string LastUpdatedTimeStamp { get; set; }
        public string LastUpdatedUserID { get; set; }
        public string LateInspectionFee { get; set; }
        public string LegalName { get; set; }
        public string LienHolder { get; set; }
        public string Make { get; set; }
        public string MaxDesiredWeight { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// NbrOfVehicle (int) and NoOfVehicle (string) are two independent counts, and setting one
        /// does not update the other.
        /// </summary>
        public int NbrOfVehicle { get; set; }
        /// <summary>
        /// The New members hold values kept apart from the current VIN, Make and Year, which have
        /// their own properties.
        /// </summary>
        public string NewDalvaroTitleRequired { get; set; }
        public string NewPlateRequired { get; set; }
        public string NewSystemVIN { get; set; }
        public string NewVehDtlMake { get; set; }
        public string NewVehDtlYear { get; set; }
        public string NewVIN { get; set; }
        public string NoOfVehicle { get; set; }
        public int OwnedAccountNo { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerCounty { get; set; }
        public string OwnerJurisdiction { get; set; }
        public string OwnerName { get; set; }
        public string OwnerStreet { get; set; }
        public string OwnerZip { get; set; }
        public string ParkingFee { get; set; }
        public string PlateNo { get; set; }
        public string PlateReturndoc { get; set; }
        public string PlateReturndocNbr { get; set; }
        public string PlateReturndocRefNbr { get; set; }
        public string PlateType { get; set; }
        public string PlateYear { get; set; }
        public string ProofOfSale { get; set; }
        public string ProofOfSaleDbDocNbr { get; set; }
        public string ProofOfSaleDocRefNbr { get; set; }
        public string ProofOfTotaled { get; set; }
        public string ProofOfTotaledDbDocNbr { get; set; }
        public string ProofOfTotaledDocRefNbr { get; set; }
        public string PurchaseDate { get; set; }
        public decimal PurchasePrice { get; set; }
        public string RegistrationEffDate { get; set; }
        public string RegistrationExpDate { get; set; }
        public string RegistrationIssueDate { get; set; }
        public string RegistrationLastUpdatedTimeTs { get; set; }
        public string RegistrationLastUpdatedUserId { get; set; }
        public string RegistrationStatus { get; set; }
        public string RegTitleIssueDate { get; set; }
        public string RegTitleNo { get; set; }
        public string ReinspectionFee { get; set; }
        public string SafetyChange { get; set; }
        /// <summary>
        /// SafetyTIN and SafetyUSDOT are ints that default to 0, separate from the string members
        /// Tin, USDOT and VehDtlSafetyUsdot.
        /// </summary>
        public int SafetyTIN { get; set; }
        public int SafetyUSDOT { get; set; }
        public string SalesTaxPaid { get; set; }
        public short Seats { get; set; }
        public string SeqNoTxt { get; set; }
        public int ServiceTransID { get; set; }
        public string ServiceType { get; set; }
        public string ServiceTypeCd { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescription { get; set; }
        public string SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public string TempAuthority { get; set; }
        public string TerminatedLease { get; set; }
        public string TerminatedLeaseDbDocNbr { get; set; }
        public string TerminatedLeaseDocRefNbr { get; set; }
        public string Tin { get; set; }
        public string TitleDocumentType { get; set; }
        public string TitleJurisdiction { get; set; }
        public string TitleNo { get; set; }
        /// <summary>
        /// The ToVehicle members hold a plate, unit and VIN separate from PlateNo, UnitNo and VIN.
        /// </summary>
        public string ToVehiclePlateNo { get; set; }
        public string ToVehicleUnitNo { get; set; }
        public string ToVehicleVIN { get; set; }
        public string UnitNo { get; set; }
        public string USDOT { get; set; }
        /// <summary>
        /// A list of AddressVM values, null until assigned.
        /// </summary>
        public List<AddressVM> UsDotChangeAddress { get; set; }
        public string UseExistingPlate { get; set; }
        public string VehDtlBodyStyle { get; set; }
        public string VehDtlMaxDesiredWeight { get; set; }
        public string VehDtlSafetyUsdot { get; set; }
        public string VehDtlVin { get; set; }
        public string VehicleIdTxt { get; set; }
        public string VehicleType { get; set; }
        public string VIN { get; set; }
        public bool VisiblePnlOverride { get; set; }
        public string WeightGroupNo { get; set; }
        public string Year { get; set; }
    }
}
