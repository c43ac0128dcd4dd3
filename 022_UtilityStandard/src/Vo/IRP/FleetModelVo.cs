/*
 * Carries fleet account data for a view as a plain property bag with no behaviour of its own.
 * Nested view objects and lists hold addresses, authorized representatives, comments, reporting
 * services and related fleets. Dropdown lists of SelectListItemVo sit beside the string fields
 * that hold the chosen value. Most scalar fields are strings, so whoever fills or reads the object
 * must parse any dates and numbers. From PowerOfAttorney onward, each supporting document is
 * described by a group of string properties, usually a value plus two number fields.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Purpose : Defining a model view class to support the view model bindings
    /// </summary>
    public class FleetModelVo 
    {
        /// <summary>
        /// Both address lists start out null, as does every list property in this class, so code
        /// that adds items must create the list first.
        /// </summary>
        public List<AddressVo> Addressess { get; set; }
        public List<PwrOfAttorneyDto> AuthRepresent { get; set; }

        /// <summary>
        /// These two nested view objects are null until assigned, so a view that reads their
        /// members needs them set first or it raises a null reference.
        /// </summary>
        public CommentsVo commentsVM1 { get; set; }
        public ReportingServiceVo reportingServices { get; set; }

        /// <summary>
        /// AccountNo is nullable, so a missing account number reads null and stays distinct from 0,
        /// while FlFleetRin and NaicNbr below are plain int and read 0 when never set.
        /// </summary>
        public int? AccountNo { get; set; }
        public string AbrInd { get; set; }
        public string AccountName { get; set; }
        public string AllocatedFltF { get; set; }
        /// <summary>
        /// AuditFlag is a bool, but AuditPotentialF and AllocatedFltF are strings, and the class
        /// itself places no limit on what values those strings hold.
        /// </summary>
        public bool AuditFlag { get; set; }
        public string AuditPotentialF { get; set; }
        public string BondHolder { get; set; }
        public string ChangeVehInsComp { get; set; }
        public bool ChangeVehUsdotTin { get; set; }
        public string CMVFleetType { get; set; }
        public string Comment { get; set; }
        public string OUserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// selectedOverrideReason holds the chosen value for the options in OverrideReasonList, but
        /// nothing here ties the two together, so a value missing from the list is kept as it is.
        /// </summary>
        public string selectedOverrideReason { get; set; }
        public List<SelectListItemVo> OverrideReasonList { get; set; }
        public string CommodityClass { get; set; }
        public string ContactName { get; set; }
        public string CourierAcctNbr { get; set; }
        public string CourierN { get; set; }
        public string CredLangPref { get; set; }
        public string CustomHarvestF { get; set; }
        public string DBA { get; set; }
        public string DbaAcronym { get; set; }
        public string Email { get; set; }
        public string ExtensionNumber { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// Dates are split between string properties such as FirstOperationDate and FltEffDate and
        /// DateTime properties such as FltStatusEffDate. The non-nullable DateTime fields read
        /// DateTime.MinValue when never set, while LastAuditDate is nullable and reads null.
        /// </summary>
        public string FirstOperationDate { get; set; }
        public string FlCellNbr { get; set; }
        public string FlCvor { get; set; }
        public string FleetNbr { get; set; }
        public int FlFleetRin { get; set; }
        public string FltEffDate { get; set; }
        /// <summary>
        /// Expiry is held both as separate Int16 parts, where only the year is nullable, and as the
        /// FltExpDate string further down; setting one leaves the other unchanged, because the
        /// class keeps no link between them.
        /// </summary>
        public Int16 FltExpDay { get; set; }
        public Int16 FltExpMonth { get; set; }
        public Int16? FltExpYear { get; set; }
        public string FltStatus { get; set; }
        public DateTime FltStatusEffDate { get; set; }
        public string FltType { get; set; }
        public string IftaAcctNbr { get; set; }
        public Boolean IftaMileageChk { get; set; }
        public Boolean IftaNoAcctF { get; set; }
        public string IftaWithinCityF { get; set; }
        public string Tier { get; set; }
        /// <summary>
        /// InvoiceAmtDue is decimal, so money keeps exact base-ten values; for example, 0.10 plus
        /// 0.20 gives exactly 0.30, unlike with double.
        /// </summary>
        public decimal InvoiceAmtDue { get; set; }
        public DateTime? LastAuditDate { get; set; }
        public string LastUpdTs { get; set; }
        public int NaicNbr { get; set; }
        public string Name2 { get; set; }
        public string NextYearBondF { get; set; }
        public DateTime NoQuartPaymentDt { get; set; }
        public string OfficeId { get; set; }
        /// <summary>
        /// OldAccountNbr is a long while AccountNo is an int?, so a value such as 3,000,000,000
        /// fits here but exceeds the 2,147,483,647 limit of AccountNo.
        /// </summary>
        public long OldAccountNbr { get; set; }
        public string OldFltNbr { get; set; }
        public string PhoneNumber { get; set; }
        public string RegAcronym { get; set; }
        public string RegistrantName { get; set; }
        public DateTime RenewalRecvDate { get; set; }
        public Boolean SalesTaxExemptF { get; set; }
        public string SrvcLocation { get; set; }
        public int SrvcProviderId { get; set; }
        public string TinNbr { get; set; }
        public string TinType { get; set; }
        public string TrailerFlag { get; set; }
        public string UCRInd { get; set; }
        public string UsdotNbr { get; set; }
        public string UserId { get; set; }
        public Boolean WyIntraStF { get; set; }
        public string CarrierType { get; set; }
        public Boolean changeAddrOnUsdot { get; set; }
        public string mcs150LastUpdDate { get; set; }
        public string FltExpDate { get; set; }
        public List<SelectListItemVo> FleetTypeList { get; set; }
        public List<SelectListItemVo> FleetCommodityClass { get; set; }
        public List<SelectListItemVo> PrefOfficeLocation { get; set; }
        /// <summary>
        /// TreeView is typed as IEnumerable, so it may hold a deferred query that runs again on
        /// each enumeration in the view; a list assigned here is read only through the interface.
        /// </summary>
        public IEnumerable<TreeViewNode> TreeView { get; set; }
        public Boolean isOverridenAddrFlag { get; set; }
        public Boolean isDisplayFlGrid { get; set; }
        /// <summary>
        /// FleetList and AuthRepresent hold Dto types from Utility.Standard.Dto.IRP directly,
        /// rather than view objects like the other lists.
        /// </summary>
        public List<FleetDto> FleetList { get; set; }
        public string IftaDistance { get; set; }
        public string UcrRegistration { get; set; }
        public List<SelectListItemVo> CdTblDocumentStatus { get; set; }
        public string GRATISCustomerId { get; set; }
        public Boolean CashOnlyF { get; set; }
        public string CustomerType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string NameSuffix { get; set; }
        public string LastUpdatedUserId { get; set; }
        public List<AddressVo> UsDotChangeAddress { get; set; }
        public bool isFleetInquiry { get; set; }
        public string HdnAddressString { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnOMMailAddValidate { get; set; }
        public string HdnShpAddValidate { get; set; }
        public bool IsConfirmCancel { get; set; }
        public bool EFiller { get; set; }
        public bool IsIntrastateFleet { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        public string CountyDistribution { get; set; }
        public List<SelectListItemVo> CountyDistributionList { get; set; }
        public string NumberOfVehicle { get; set; }
        public bool MobileIND { get; set; }
        public string BN { get; set; }
        public string InsuranceCompany { get; set; }
        public string PolicyNbr { get; set; }
        public string InsuranceExpiryDate { get; set; }
        /// <summary>
        /// ChangeVehInsCom is a bool and is separate from the string ChangeVehInsComp near the top,
        /// so the two hold independent values.
        /// </summary>
        public bool ChangeVehInsCom { get; set; }
        /// <summary>
        /// From here, each supporting document has one property for the document and usually two
        /// more for its numbers; for example, PowerOfAttorney goes with POADocNumber and
        /// POADBDocNbr. The suffixes vary between groups (DocRefNbr, Nbr, RefNbr, DbDocNbr), so
        /// code that maps these groups must use each exact name. If the view binds by property
        /// name, a renamed property stops receiving its value without any error.
        /// </summary>
        public string PowerOfAttorney { get; set; }
        public string POADocNumber { get; set; }
        public string POADBDocNbr { get; set; }
        public string SignaturePage { get; set; }
        public string SGNDocNumber { get; set; }
        public string SGNDBDocNbr { get; set; }
        public string AgreementMaintainRecord { get; set; }
        public string AgreementMaintainRecordDocNumber { get; set; }
        public string AgreementMaintainRecordDocNbr { get; set; }
        public string IRPSchedule { get; set; }
        public string IRPScheduleDocNumber { get; set; }
        public string IRPScheduleDocNbr { get; set; }
        public string PropertyTax { get; set; }
        public string PropertyTaxDocNumber { get; set; }
        public string PropertyTaxDocNbr { get; set; }
        public string CertificationofPellavel { get; set; }
        public string CertificationofPellavelDocNumber { get; set; }
        public string CertificationofPellavelDocNbr { get; set; }
        public string DesignatedAuthority { get; set; }
        public string DesignatedAuthorityDocNumber { get; set; }
        public string DesignatedAuthorityDocNbr { get; set; }
        public string IRPRequirementsForm { get; set; }
        public string IRPRequirementsFormDocNumber { get; set; }
        public string IRPRequirementsFormDocNbr { get; set; }
        public string StatementOfUnderstanding { get; set; }
        public string StatementOfUnderstandingDocNumber { get; set; }
        public string StatementOfUnderstandingDocNbr { get; set; }
        public string InstallmentAgreement { get; set; }
        public string InstallmentAgreementDocNumber { get; set; }
        public string InstallmentAgreementDocNbr { get; set; }
        public string DistanceCertification { get; set; }
        public string DistanceCertificationDocNumber { get; set; }
        public string DistanceCertificationDocNbr { get; set; }
        public string InsuranceDocumentForFlt { get; set; }
        public string InsuranceDocumentForFltDocNumber { get; set; }
        public string InsuranceDocumentForFltDocNbr { get; set; }
        public string ELDCertification { get; set; }
        public string ELDCertificationDocNumber { get; set; }
        public string ELDCertificationDocNbr { get; set; }
        public string IRP31 { get; set; }
        public string IRP31DocNumber { get; set; }
        public string IRP31DocNbr { get; set; }
        public string VerificationofDOT { get; set; }
        public string VerificationofDOTDocNumber { get; set; }
        public string VerificationofDOTDocNbr { get; set; }
        public string VerificationofSecretaryofState { get; set; }
        public string VerificationofSecretaryofStateDocNumber { get; set; }
        public string VerificationofSecretaryofStateDocNbr { get; set; }
        public string ProofofPaidUCR { get; set; }
        public string ProofofPaidUCRDocNumber { get; set; }
        public string ProofofPaidUCRDocNbr { get; set; }
        public string DriverlicenseofContactPerson { get; set; }
        public string DriverlicenseofContactPersonDocNumber { get; set; }
        public string DriverlicenseofContactPersonDocNbr { get; set; }
        /// <summary>
        /// In the HVUT and CountyReg groups the number fields come before or around the document
        /// field, but declaration order has no effect on binding by name.
        /// </summary>
        public string HVUTDocNumber { get; set; }
        public string HVUTDBDocNbr { get; set; }
        public string HVUTForm2290 { get; set; }
        public string HVUCForm2290DocRefNbr { get; set; }
        public string CountyRegDocNumber { get; set; }
        public string CountyReg { get; set; }
        public string CountyRegDBDocNbr { get; set; }
        public string BillOfSale { get; set; }
        public string BillOfSaleDocRefNbr { get; set; }
        public string BillOfSaleDbDocNbr { get; set; }
        public string TitleDocument { get; set; }
        public string TitleDocumentNbr { get; set; }
        public string TitleDocumentDocRefNbr { get; set; }
        public string InsuranceDocument { get; set; }
        public string InsuranceDocumentNbr { get; set; }
        public string InsuranceDocumentDocRefNbr { get; set; }
        public string SafetyResponsibilityForm { get; set; }
        public string SafetyResponsibilityFormNbr { get; set; }
        public string SafetyResponsibilityFormRefNbr { get; set; }
        public string OwnerPermissionToRegister { get; set; }
        public string OwnerPermissionToRegisterNbr { get; set; }
        public string OwnerPermissionToRegisterRefNbr { get; set; }
        public string EstimatedDistanceStatementdoc { get; set; }
        public string EstimatedDistanceStatementdocNbr { get; set; }
        public string EstimatedDistanceStatementdocRefNbr { get; set; }
        public string CurrentbaseStateRegdoc { get; set; }
        public string CurrentbaseStateRegdocNbr { get; set; }
        public string CurrentbaseStateRegdocRefNbr { get; set; }
        public string ProofOfOwnership { get; set; }
        public string ProofOfOwnershipNbr { get; set; }
        public string ProofOfOwnershipDocRefNbr { get; set; }
        public string PlaceofBusQuesDoc { get; set; }
        public string PlaceofBusQuesDocNbr { get; set; }
        public string PlaceofBusQuesDocRefNbr { get; set; }
        public string BusRegDoc { get; set; }
        public string BusRegDocNbr { get; set; }
        public string BusRegDocRefNbr { get; set; }
        public string LetterofAuthDoc { get; set; }
        public string LetterofAuthDocNbr { get; set; }
        public string LetterofAuthDocRefNbr { get; set; }
    }  
}
