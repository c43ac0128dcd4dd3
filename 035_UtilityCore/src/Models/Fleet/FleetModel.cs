using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.PwrOfAttorney;
using Utility.Core.Models.ReportingService;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.Fleet
{
    /// <summary>
    /// Fleet View Model.
    /// </summary>
    /// <seealso cref="Utility.Core.Models.BaseViewModel" />
    public partial class FleetModel : BaseViewModel
    {
        /// <summary>
        /// Builds the transfer object from this view model, one property at a time. It creates a
        /// new FleetModelVo on every call and does not change this model. Properties left out of
        /// this method, such as ParentRin, suppEffDate, scanVehicleNowOrLater, supplementVM and
        /// OwnerPermissionToRegister, do not reach the transfer object, so a new field needs its
        /// own line here.
        /// </summary>
        public FleetModelVo TofleetModelVo()
        {
            FleetModelVo fleetVo = new FleetModelVo();

            fleetVo.AbrInd = AbrInd;
            fleetVo.AccountName = AccountName;
            fleetVo.AccountNo = AccountNo;
            // Address lists are converted with the ToVOs extension instead of being assigned
            // directly, because the transfer object holds value objects rather than view models.
            fleetVo.Addressess = Addressess.ToVOs();
            // With no authorized representatives the transfer object gets null, not an empty list.
            fleetVo.AuthRepresent = AuthorizedRepresentatives != null ? AuthorizedRepresentatives.getPwrOfAttorneyDtoList() : null;
            fleetVo.AgreementMaintainRecord = AgreementMaintainRecord;
            fleetVo.AgreementMaintainRecordDocNbr= AgreementMaintainRecordDocNbr;
            fleetVo.AgreementMaintainRecordDocNumber= AgreementMaintainRecordDocNumber;
            fleetVo.AllocatedFltF = AllocatedFltF;
            fleetVo.AuditFlag = AuditFlag;
            fleetVo.AuditPotentialF = AuditPotentialF;
            fleetVo.BillOfSale= BillOfSale;
            fleetVo.BillOfSaleDbDocNbr= BillOfSaleDbDocNbr;
            fleetVo.BillOfSaleDocRefNbr= BillOfSaleDocRefNbr;
            fleetVo.BondHolder = BondHolder;
            fleetVo.CarrierType = CarrierType;
            fleetVo.CashOnlyF = CashOnlyF;
            // Select lists are converted to their value object form so the transfer object does
            // not depend on the MVC SelectListItem type.
            fleetVo.CdTblDocumentStatus = CdTblDocumentStatus.ToSelectListItemVos();
            fleetVo.CertificationofPellavel = CertificationofPellavel;
            fleetVo.CertificationofPellavelDocNbr= CertificationofPellavelDocNbr;
            fleetVo.CertificationofPellavelDocNumber= CertificationofPellavelDocNumber;
            fleetVo.changeAddrOnUsdot = changeAddrOnUsdot;
            fleetVo.ChangeVehInsComp = ChangeVehInsComp;
            fleetVo.ChangeVehUsdotTin = ChangeVehUsdotTin;
            fleetVo.CMVFleetType = CMVFleetType;
            fleetVo.Comment = Comment;
            // The null conditional passes null through when no comments model is attached.
            fleetVo.commentsVM1 = commentsVM1?.ToCommentsVo();
            fleetVo.CommodityClass = CommodityClass;
            fleetVo.ContactName = ContactName;
            fleetVo.CountyDistribution = CountyDistribution;
            fleetVo.CountyDistributionList = CountyDistributionList.ToSelectListItemVos();
            fleetVo.CountyReg = CountyReg;
            fleetVo.CountyRegDBDocNbr= CountyRegDBDocNbr;
            fleetVo.CountyRegDocNumber= CountyRegDocNumber;
            fleetVo.CourierAcctNbr = CourierAcctNbr;
            fleetVo.CourierN = CourierN;
            fleetVo.CredLangPref = CredLangPref;
            fleetVo.CurrentbaseStateRegdoc= CurrentbaseStateRegdoc;
            fleetVo.CurrentbaseStateRegdocNbr= CurrentbaseStateRegdocNbr;
            fleetVo.CurrentbaseStateRegdocRefNbr= CurrentbaseStateRegdocRefNbr;
            fleetVo.CustomerType = CustomerType;
            fleetVo.CustomHarvestF = CustomHarvestF;
            fleetVo.DBA = DBA;
            fleetVo.DbaAcronym = DbaAcronym;
            fleetVo.DesignatedAuthority = DesignatedAuthority;
            fleetVo.DesignatedAuthorityDocNbr= DesignatedAuthorityDocNbr;
            fleetVo.DesignatedAuthorityDocNumber= DesignatedAuthorityDocNumber;
            fleetVo.DistanceCertification= DistanceCertification;
            fleetVo.DistanceCertificationDocNbr= DistanceCertificationDocNbr;
            fleetVo.DistanceCertificationDocNumber= DistanceCertificationDocNumber;
            fleetVo.DriverlicenseofContactPerson= DriverlicenseofContactPerson;
            fleetVo.DriverlicenseofContactPersonDocNbr= DriverlicenseofContactPersonDocNbr;
            fleetVo.DriverlicenseofContactPersonDocNumber= DriverlicenseofContactPersonDocNumber;
            fleetVo.EFiller = EFiller;
            fleetVo.ELDCertification = ELDCertification;
            fleetVo.ELDCertificationDocNbr= ELDCertificationDocNbr;
            fleetVo.ELDCertificationDocNumber= ELDCertificationDocNumber;
            fleetVo.Email = Email;
            fleetVo.EstimatedDistanceStatementdoc= EstimatedDistanceStatementdoc;
            fleetVo.EstimatedDistanceStatementdocNbr= EstimatedDistanceStatementdocNbr;
            fleetVo.EstimatedDistanceStatementdocRefNbr= EstimatedDistanceStatementdocRefNbr;
            fleetVo.ExtensionNumber = ExtensionNumber;
            fleetVo.FaxNo = FaxNo;
            fleetVo.FirstName = FirstName;
            fleetVo.FirstOperationDate = FirstOperationDate;
            fleetVo.FlCellNbr = FlCellNbr;
            fleetVo.FlCvor = FlCvor;
            fleetVo.FleetCommodityClass = FleetCommodityClass.ToSelectListItemVos();
            // FleetList is already a list of transfer objects and is shared by reference rather
            // than converted.
            fleetVo.FleetList = FleetList;
            fleetVo.FleetNbr = FleetNbr;
            fleetVo.FleetTypeList = FleetTypeList.ToSelectListItemVos();
            fleetVo.FlFleetRin = FlFleetRin;
            fleetVo.FltEffDate = FltEffDate;
            fleetVo.FltExpDate = FltExpDate;
            fleetVo.FltExpDay = FltExpDay;
            fleetVo.FltExpMonth = FltExpMonth;
            fleetVo.FltExpYear = FltExpYear;
            fleetVo.FltStatus = FltStatus;
            fleetVo.FltStatusEffDate = FltStatusEffDate;
            fleetVo.FltType = FltType;
            fleetVo.GRATISCustomerId = GRATISCustomerId;
            fleetVo.HdnAddressString = HdnAddressString;
            fleetVo.HdnMailAddValidate = HdnMailAddValidate;
            fleetVo.HdnOMMailAddValidate = HdnOMMailAddValidate;
            fleetVo.HdnPhyAddValidate = HdnPhyAddValidate;
            fleetVo.HdnShpAddValidate = HdnShpAddValidate;
            fleetVo.HVUCForm2290DocRefNbr= HVUCForm2290DocRefNbr;
            fleetVo.HVUTDBDocNbr= HVUTDBDocNbr;
            fleetVo.HVUTDocNumber= HVUTDocNumber;
            fleetVo.HVUTForm2290= HVUTForm2290;
            fleetVo.IftaAcctNbr = IftaAcctNbr;
            fleetVo.IftaDistance = IftaDistance;
            fleetVo.IftaMileageChk = IftaMileageChk;
            fleetVo.IftaNoAcctF = IftaNoAcctF;
            fleetVo.IftaWithinCityF = IftaWithinCityF;
            fleetVo.InstallmentAgreement= InstallmentAgreement;
            fleetVo.InstallmentAgreementDocNbr= InstallmentAgreementDocNbr;
            fleetVo.InstallmentAgreementDocNumber= InstallmentAgreementDocNumber;
            fleetVo.InsuranceDocument= InsuranceDocument;
            fleetVo.InsuranceDocumentDocRefNbr= InsuranceDocumentDocRefNbr;
            fleetVo.InsuranceDocumentForFlt= InsuranceDocumentForFlt;
            fleetVo.InsuranceDocumentForFltDocNbr= InsuranceDocumentForFltDocNbr;
            fleetVo.InsuranceDocumentForFltDocNumber= InsuranceDocumentForFltDocNumber;
            fleetVo.InsuranceDocumentNbr= InsuranceDocumentNbr;
            fleetVo.InvoiceAmtDue = InvoiceAmtDue;
            fleetVo.IRP31= IRP31;
            fleetVo.IRP31DocNbr= IRP31DocNbr;
            fleetVo.IRP31DocNumber= IRP31DocNumber;
            fleetVo.IRPRequirementsForm= IRPRequirementsForm;
            fleetVo.IRPRequirementsFormDocNbr= IRPRequirementsFormDocNbr;
            fleetVo.IRPRequirementsFormDocNumber= IRPRequirementsFormDocNumber;
            fleetVo.IRPSchedule= IRPSchedule;
            fleetVo.IRPScheduleDocNbr= IRPScheduleDocNbr;
            fleetVo.IRPScheduleDocNumber= IRPScheduleDocNumber;
            fleetVo.IsConfirmCancel = IsConfirmCancel;
            fleetVo.isDisplayFlGrid = isDisplayFlGrid;
            fleetVo.isFleetInquiry = isFleetInquiry;
            fleetVo.IsIntrastateFleet = IsIntrastateFleet;
            fleetVo.isOverridenAddrFlag = isOverridenAddrFlag;
            fleetVo.LastAuditDate = LastAuditDate;
            fleetVo.LastName = LastName;
            fleetVo.LastUpdatedUserId = LastUpdatedUserId;
            fleetVo.LastUpdTs = LastUpdTs;
            fleetVo.mcs150LastUpdDate = mcs150LastUpdDate;
            fleetVo.MiddleName = MiddleName;
            fleetVo.MobileIND = MobileIND;
            fleetVo.NaicNbr = NaicNbr;
            fleetVo.Name2 = Name2;
            fleetVo.NameSuffix = NameSuffix;
            fleetVo.NextYearBondF = NextYearBondF;
            fleetVo.NoQuartPaymentDt = NoQuartPaymentDt;
            fleetVo.NumberOfVehicle = NumberOfVehicle;
            fleetVo.OfficeId = OfficeId;
            fleetVo.OldAccountNbr = OldAccountNbr;
            fleetVo.OldFltNbr = OldFltNbr;
            fleetVo.OUserName = OUserName;
            fleetVo.OverrideReasonList = OverrideReasonList.ToSelectListItemVos();
            fleetVo.OwnerPermissionToRegisterNbr= OwnerPermissionToRegisterNbr;
            fleetVo.OwnerPermissionToRegisterRefNbr= OwnerPermissionToRegisterRefNbr;
            // The password is copied into the transfer object as well, so whatever receives the
            // object receives it too.
            fleetVo.Password = Password;
            fleetVo.PhoneNumber = PhoneNumber;
            fleetVo.POADBDocNbr= POADBDocNbr;
            fleetVo.POADocNumber= POADocNumber;
            fleetVo.PowerOfAttorney= PowerOfAttorney;
            fleetVo.PrefOfficeLocation = PrefOfficeLocation.ToSelectListItemVos();
            fleetVo.ProofOfOwnership= ProofOfOwnership;
            fleetVo.ProofOfOwnershipDocRefNbr= ProofOfOwnershipDocRefNbr;
            fleetVo.ProofOfOwnershipNbr= ProofOfOwnershipNbr;
            fleetVo.ProofofPaidUCR= ProofofPaidUCR;
            fleetVo.ProofofPaidUCRDocNbr= ProofofPaidUCRDocNbr;
            fleetVo.ProofofPaidUCRDocNumber= ProofofPaidUCRDocNumber;
            fleetVo.PropertyTax= PropertyTax;
            fleetVo.PropertyTaxDocNbr= PropertyTaxDocNbr;
            fleetVo.PropertyTaxDocNumber= PropertyTaxDocNumber;
            fleetVo.RegAcronym = RegAcronym;
            fleetVo.RegistrantName = RegistrantName;
            fleetVo.RenewalRecvDate = RenewalRecvDate;
            // A null reporting services model gives a null value here. After setServiceProvider it
            // is never null, only possibly empty.
            fleetVo.reportingServices = reportingServices?.ToReportingServiceVo();
            fleetVo.SafetyResponsibilityForm= SafetyResponsibilityForm;
            fleetVo.SafetyResponsibilityFormNbr= SafetyResponsibilityFormNbr;
            fleetVo.SafetyResponsibilityFormRefNbr= SafetyResponsibilityFormRefNbr;
            fleetVo.SalesTaxExemptF = SalesTaxExemptF;
            fleetVo.scanDocumentNowOrLater = scanDocumentNowOrLater;
            fleetVo.selectedOverrideReason = selectedOverrideReason;
            fleetVo.SGNDBDocNbr= SGNDBDocNbr;
            fleetVo.SGNDocNumber= SGNDocNumber;
            fleetVo.SignaturePage= SignaturePage;
            fleetVo.SrvcLocation = SrvcLocation;
            fleetVo.SrvcProviderId = SrvcProviderId;
            fleetVo.StatementOfUnderstanding= StatementOfUnderstanding;
            fleetVo.StatementOfUnderstandingDocNbr= StatementOfUnderstandingDocNbr;
            fleetVo.StatementOfUnderstandingDocNumber= StatementOfUnderstandingDocNumber;
            fleetVo.Tier = Tier;
            fleetVo.TinNbr = TinNbr;
            fleetVo.TinType = TinType;
            fleetVo.TitleDocument= TitleDocument;
            fleetVo.TitleDocumentDocRefNbr= TitleDocumentDocRefNbr;
            fleetVo.TitleDocumentNbr= TitleDocumentNbr;
            fleetVo.TrailerFlag = TrailerFlag;
            // The tree view nodes are passed as the same enumerable instance, not copied.
            fleetVo.TreeView = TreeView;
            fleetVo.UCRInd = UCRInd;
            fleetVo.UcrRegistration = UcrRegistration;
            // The USDOT change addresses are converted the same way as Addressess.
            fleetVo.UsDotChangeAddress = UsDotChangeAddress.ToVOs();
            fleetVo.UsdotNbr = UsdotNbr;
            fleetVo.UserId = UserId;
            fleetVo.VerificationofDOT= VerificationofDOT;
            fleetVo.VerificationofDOTDocNbr= VerificationofDOTDocNbr;
            fleetVo.VerificationofDOTDocNumber= VerificationofDOTDocNumber;
            fleetVo.VerificationofSecretaryofState= VerificationofSecretaryofState;
            fleetVo.VerificationofSecretaryofStateDocNbr= VerificationofSecretaryofStateDocNbr;
            fleetVo.VerificationofSecretaryofStateDocNumber= VerificationofSecretaryofStateDocNumber;
            fleetVo.WyIntraStF = WyIntraStF;
            fleetVo.BN = BN;
            // The insurance and business document fields at the end are mapped after the
            // alphabetical block, so keep new fields in whichever block matches their group.
            fleetVo.InsuranceCompany = InsuranceCompany;
            fleetVo.PolicyNbr = PolicyNbr;
            fleetVo.InsuranceExpiryDate = InsuranceExpiryDate;
            fleetVo.ChangeVehInsCom = ChangeVehInsCom;
            fleetVo.PlaceofBusQuesDoc = PlaceofBusQuesDoc;
            fleetVo.PlaceofBusQuesDocNbr = PlaceofBusQuesDocNbr;
            fleetVo.PlaceofBusQuesDocRefNbr = PlaceofBusQuesDocRefNbr;
            fleetVo.BusRegDoc = BusRegDoc;
            fleetVo.BusRegDocNbr = BusRegDocNbr;
            fleetVo.BusRegDocRefNbr = BusRegDocRefNbr;
            fleetVo.LetterofAuthDoc = LetterofAuthDoc;
            fleetVo.LetterofAuthDocNbr = LetterofAuthDocNbr;
            fleetVo.LetterofAuthDocRefNbr = LetterofAuthDocRefNbr;
            return fleetVo;
        }

        /// <summary>
        /// Gets or sets the addressess.
        /// </summary>
        /// <value>
        /// The addressess.
        /// </value>
        public List<AddressVM> Addressess { get; set; }
        /// <summary>
        /// if fleet has more than one representative then we can view
        /// those details by this drop down list model
        /// </summary>
        public PwrOfAttorneyVM AuthorizedRepresentatives { get; set; }
        /// <summary>
        /// Registrant Number.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }
        /// <summary>
        /// Gets or sets the Abr Ind.
        /// </summary>
        /// <value>
        /// The Abr Ind.
        /// </value>
        public string AbrInd { get; set; }
        /// <summary>
        /// Gets or sets the name of the account.
        /// </summary>
        /// <value>
        /// The name of the account.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string AccountName { get; set; }
        /// <summary>
        /// Gets or sets the allocated flt f.
        /// </summary>
        /// <value>
        /// The allocated flt f.
        /// </value>
        public string AllocatedFltF { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [audit flag].
        /// </summary>
        /// <value>
        /// <c>true</c> if [audit flag]; otherwise, <c>false</c>.
        /// </value>
        public bool AuditFlag { get; set; }
        /// <summary>
        /// Gets or sets the audit potential f.
        /// </summary>
        /// <value>
        /// The audit potential f.
        /// </value>
        public string AuditPotentialF { get; set; }
        /// <summary>
        /// Gets or sets the bond holder.
        /// </summary>
        /// <value>
        /// The bond holder.
        /// </value>
        public string BondHolder { get; set; }
        /// <summary>
        /// Gets or sets the change veh ins comp.
        /// </summary>
        /// <value>
        /// The change veh ins comp.
        /// </value>
        public string ChangeVehInsComp { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [change veh usdot tin]
        /// </summary>
        /// <value>
        ///   <c>true</c> if [change veh usdot tin]; otherwise, <c>false</c>.
        /// </value>
        public bool ChangeVehUsdotTin { get; set; }
        /// <summary>
        /// Gets or sets the type of the CMV fleet.
        /// </summary>
        /// <value>
        /// The type of the CMV fleet.
        /// </value>
        public string CMVFleetType { get; set; }
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        public string Comment { get; set; }
        /// <summary>
        /// Gets or sets the comments v m1.
        /// </summary>
        /// <value>
        /// The comments v m1.
        /// </value>
        public CommentsVM commentsVM1 { get; set; }
        /// <summary>
        /// Gets or sets the reporting services.
        /// </summary>
        /// <value>
        /// The reporting services.
        /// </value>
        public ReportingServiceVM reportingServices { get; set; }
        /// <summary>
        /// Gets or sets the name of the o user.
        /// </summary>
        /// <value>
        /// The name of the o user.
        /// </value>
        public string OUserName { get; set; }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
        /// <summary>
        /// Gets or sets the selected override reason.
        /// </summary>
        /// <value>
        /// The selected override reason.
        /// </value>
        [Display(Name = "lblOverrideReason", ResourceType = typeof(AppResources))]
        public string selectedOverrideReason { get; set; }
        /// <summary>
        /// Gets or sets the override reason list.
        /// </summary>
        /// <value>
        /// The override reason list.
        /// </value>
        public List<SelectListItem> OverrideReasonList { get; set; }
        /// <summary>
        /// Gets or sets the commodity class.
        /// </summary>
        /// <value>
        /// The commodity class.
        /// </value>
        public string CommodityClass { get; set; }
        /// <summary>
        /// Gets or sets the name of the contact.
        /// </summary>
        /// <value>
        /// The name of the contact.
        /// </value>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
        [cIsAlphaNumericSpaceValidator]
        public string ContactName { get; set; }
        /// <summary>
        /// Gets or sets the courier acct nbr.
        /// </summary>
        /// <value>
        /// The courier acct nbr.
        /// </value>
        [cTextBoxMaxlength(20)]
        [Display(Name = "lblCourierAccountNumber", ResourceType = typeof(AppResources))]
        public string CourierAcctNbr { get; set; }
        /// <summary>
        /// Gets or sets the courier n.
        /// </summary>
        /// <value>
        /// The courier n.
        /// </value>
        [cTextBoxMaxlength(50)]
        [Display(Name = "lblCourierName", ResourceType = typeof(AppResources))]
        public string CourierN { get; set; }
        /// <summary>
        /// Gets or sets the cred lang pref.
        /// </summary>
        /// <value>
        /// The cred lang pref.
        /// </value>
        public string CredLangPref { get; set; }
        /// <summary>
        /// Gets or sets the custom harvest f.
        /// </summary>
        /// <value>
        /// The custom harvest f.
        /// </value>
        public string CustomHarvestF { get; set; }
        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        [Display(Name = "lblOperatingAs", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }
        /// <summary>
        /// Gets or sets the database acronym.
        /// </summary>
        /// <value>
        /// The database acronym.
        /// </value>
        public string DbaAcronym { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets the extension number.
        /// </summary>
        /// <value>
        /// The extension number.
        /// </value>
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ExtensionNumber { get; set; }
        /// <summary>
        /// Gets or sets the fax no.
        /// </summary>
        /// <value>
        /// The fax no.
        /// </value>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string FirstName { get; set; }
        /// <summary>
        /// Gets or sets the first operation date.
        /// </summary>
        /// <value>
        /// The first operation date.
        /// </value>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [Display(Name = "lblFirstOperated", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string FirstOperationDate { get; set; }
        /// <summary>
        /// Gets or sets the FL cell number.
        /// </summary>
        /// <value>
        /// The FL cell number.
        /// </value>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblCellNo", ResourceType = typeof(AppResources))]
        public string FlCellNbr { get; set; }
        /// <summary>
        /// Gets or sets the FL CVOR.
        /// </summary>
        /// <value>
        /// The FL CVOR.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblcvor", ResourceType = typeof(AppResources))]
        public string FlCvor { get; set; }
        /// <summary>
        /// Gets or sets the fleet NBR.
        /// </summary>
        /// <value>
        /// The fleet NBR.
        /// </value>
        [cTextBoxMaxlength(3)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]  // keeps leading zeros in the fleet number
        public string FleetNbr { get; set; }
        /// <summary>
        /// Gets or sets the fl fleet rin.
        /// </summary>
        /// <value>
        /// The fl fleet rin.
        /// </value>
        public int FlFleetRin { get; set; }
        /// <summary>
        /// Gets or sets the FLT eff date.
        /// </summary>
        /// <value>
        /// The FLT eff date.
        /// </value>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string FltEffDate { get; set; }
        /// <summary>
        /// Gets or sets the FLT exp day.
        /// </summary>
        /// <value>
        /// The FLT exp day.
        /// </value>
        public short FltExpDay { get; set; }
        /// <summary>
        /// Gets or sets the FLT exp month.
        /// </summary>
        /// <value>
        /// The FLT exp month.
        /// </value>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short FltExpMonth { get; set; }
        /// <summary>
        /// Gets or sets the FLT exp year.
        /// </summary>
        /// <value>
        /// The FLT exp year.
        /// </value>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FltExpYear { get; set; }
        /// <summary>
        /// Gets or sets the FLT status.
        /// </summary>
        /// <value>
        /// The FLT status.
        /// </value>
        public string FltStatus { get; set; }
        /// <summary>
        /// Gets or sets the status EFF date.
        /// </summary>
        /// <value>
        /// The status EFF date.
        /// </value>
        public DateTime FltStatusEffDate { get; set; }
        /// <summary>
        /// Gets or sets the type of the flt.
        /// </summary>
        /// <value>
        /// The type of the flt.
        /// </value>
        public string FltType { get; set; }
        /// <summary>
        /// Gets or sets the ifta acct nbr.
        /// </summary>
        /// <value>
        /// The ifta acct nbr.
        /// </value>
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [Display(Name = "lblIFTAAccountNo", ResourceType = typeof(AppResources))]
        [cDisplayFormat(ConvertEmptyStringToNull = false)]   // a blank number binds as "", which the format check (IRPFLT73) reads
        public string IftaAcctNbr { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [ifta mileage chk].
        /// </summary>
        /// <value>
        /// <c>true</c> if [ifta mileage chk]; otherwise, <c>false</c>.
        /// </value>
        public bool IftaMileageChk { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [ifta no acct f].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ifta no acct f]; otherwise, <c>false</c>.
        /// </value>
        public bool IftaNoAcctF { get; set; }
        /// <summary>
        /// Gets or sets the ifta within city f.
        /// </summary>
        /// <value>
        /// The ifta within city f.
        /// </value>
        public string IftaWithinCityF { get; set; }
        /// <summary>
        /// Gets or sets the tier.
        /// </summary>
        /// <value>
        /// The tier.
        /// </value>
        public string Tier { get; set; }
        /// <summary>
        /// Gets or sets the invoice amt due.
        /// </summary>
        /// <value>
        /// The invoice amt due.
        /// </value>
        public decimal InvoiceAmtDue { get; set; }
        /// <summary>
        /// Gets or sets the last audit date.
        /// </summary>
        /// <value>
        /// The last audit date.
        /// </value>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)] // mask for date type
        public DateTime? LastAuditDate { get; set; }
        /// <summary>
        /// Gets or sets the last upd ts.
        /// </summary>
        /// <value>
        /// The last upd ts.
        /// </value>
        public string LastUpdTs { get; set; }
        /// <summary>
        /// Gets or sets the naic nbr.
        /// </summary>
        /// <value>
        /// The naic nbr.
        /// </value>
        public int NaicNbr { get; set; }
        /// <summary>
        /// Gets or sets the name2.
        /// </summary>
        /// <value>
        /// The name2.
        /// </value>
        public string Name2 { get; set; }
        /// <summary>
        /// Gets or sets the name of the suffix.
        /// </summary>
        /// <value>
        /// The name of the suffix.
        /// </value>
        [cTextBoxMaxlength(3)]
        public string NameSuffix { get; set; }
        /// <summary>
        /// Gets or sets the next year bond f.
        /// </summary>
        /// <value>
        /// The next year bond f.
        /// </value>
        public string NextYearBondF { get; set; }
        /// <summary>
        /// Gets or sets the no quart payment dt.
        /// </summary>
        /// <value>
        /// The no quart payment dt.
        /// </value>
        public DateTime NoQuartPaymentDt { get; set; }
        /// <summary>
        /// Gets or sets the office identifier.
        /// </summary>
        /// <value>
        /// The office identifier.
        /// </value>
        public string OfficeId { get; set; }
        /// <summary>
        /// Gets or sets the old account NBR.
        /// </summary>
        /// <value>
        /// The old account NBR.
        /// </value>
        public long OldAccountNbr { get; set; }
        /// <summary>
        /// Gets or sets the old FLT NBR.
        /// </summary>
        /// <value>
        /// The old FLT NBR.
        /// </value>
        public string OldFltNbr { get; set; }
        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string LastName { get; set; }
        /// <summary>
        /// Gets or sets the middle name.
        /// </summary>
        /// <value>
        /// The middle name.
        /// </value>
        [cTextBoxMaxlength(55)]
        public string MiddleName { get; set; }
        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Gets or sets the reg acronym.
        /// </summary>
        /// <value>
        /// The reg acronym.
        /// </value>
        public string RegAcronym { get; set; }
        /// <summary>
        /// Gets or sets the name of the registrant.
        /// </summary>
        /// <value>
        /// The name of the registrant.
        /// </value>
        [cTextBoxMaxlength(72)]
        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
        [cIsAlphaNumericSpaceValidator]
        public string RegistrantName { get; set; }
        /// <summary>
        /// Gets or sets the renewal recv date.
        /// </summary>
        /// <value>
        /// The renewal recv date.
        /// </value>
        public DateTime RenewalRecvDate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sales tax exempt f].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sales tax exempt f]; otherwise, <c>false</c>.
        /// </value>
        public bool SalesTaxExemptF { get; set; }
        /// <summary>
        /// Gets or sets the SRVC location.
        /// </summary>
        /// <value>
        /// The SRVC location.
        /// </value>
        public string SrvcLocation { get; set; }
        /// <summary>
        /// Gets or sets the SRVC provider identifier.
        /// </summary>
        /// <value>
        /// The SRVC provider identifier.
        /// </value>
        public int SrvcProviderId { get; set; }
        /// <summary>
        /// Gets or sets the TIN nbr.
        /// </summary>
        /// <value>
        /// The TIN nbr.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TinNbr { get; set; }

        /// <summary>
        /// Supplement effective date as text. It has no input rules and is not copied to the
        /// transfer object.
        /// </summary>
        public string suppEffDate { get; set; }
        /// <summary>
        /// Gets or sets the type of the tin.
        /// </summary>
        /// <value>
        /// The type of the tin.
        /// </value>
        public string TinType { get; set; }
        /// <summary>
        /// Gets or sets the trailer flag.
        /// </summary>
        /// <value>
        /// The trailer flag.
        /// </value>
        public string TrailerFlag { get; set; }
        /// <summary>
        /// Gets or sets the UCR ind.
        /// </summary>
        /// <value>
        /// The UCR ind.
        /// </value>
        public string UCRInd { get; set; }
        /// <summary>
        /// Gets or sets the usdot nbr.
        /// </summary>
        /// <value>
        /// The usdot nbr.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }
        /// <summary>
        /// Gets or sets the parent rin.
        /// </summary>
        /// <value>
        /// The parent rin.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        public string ParentRin { get; set; }
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>
        /// The user identifier.
        /// </value>
        public string UserId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [wy intra st f].
        /// </summary>
        /// <value>
        /// <c>true</c> if [wy intra st f]; otherwise, <c>false</c>.
        /// </value>
        public bool WyIntraStF { get; set; }
        /// <summary>
        /// Gets or sets the type of the carrier.
        /// </summary>
        /// <value>
        /// The type of the carrier.
        /// </value>
        public string CarrierType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [change address on usdot].
        /// </summary>
        /// <value>
        /// <c>true</c> if [change address on usdot]; otherwise, <c>false</c>.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public bool changeAddrOnUsdot { get; set; }

        /// <summary>
        /// Gets or sets the MCSDOT last upd date.
        /// </summary>
        /// <value>
        /// The MCSDOT last upd date.
        /// </value>
        public string mcs150LastUpdDate { get; set; }
        /// <summary>
        /// Gets or sets the FLT exp date.
        /// </summary>
        /// <value>
        /// The FLT exp date.
        /// </value>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [Display(Name = "lblExpirationDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string FltExpDate { get; set; }
        /// <summary>
        /// Gets or sets the fleet type list.
        /// </summary>
        /// <value>
        /// The fleet type list.
        /// </value>
        public List<SelectListItem> FleetTypeList { get; set; }
        /// <summary>
        /// Gets or sets the fleet commodity class.
        /// </summary>
        /// <value>
        /// The fleet commodity class.
        /// </value>
        public List<SelectListItem> FleetCommodityClass { get; set; }
        /// <summary>
        /// Gets or sets the preference office location.
        /// </summary>
        /// <value>
        /// The preference office location.
        /// </value>
        public List<SelectListItem> PrefOfficeLocation
        {
            // Backed by a field that starts as an empty list, so reading the property before any
            // assignment returns an empty list rather than null.
            get
            {
                return prefOfficeLocation;
            }
            // The setter accepts null, and null replaces the default empty list.
            set
            {
                prefOfficeLocation = value;
            }
        }

        /// <summary>
        /// Nodes for a tree display. Copied to the transfer object unchanged.
        /// </summary>
        public IEnumerable<TreeViewNode> TreeView { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [is overriden address flag].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is overriden address flag]; otherwise, <c>false</c>.
        /// </value>
        public bool isOverridenAddrFlag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is display fl grid].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is display fl grid]; otherwise, <c>false</c>.
        /// </value>
        public bool isDisplayFlGrid { get; set; }
        /// <summary>
        /// fleet details.
        /// </summary>
        public List<FleetDto> FleetList { get; set; }

        /// <summary>
        /// Gets or sets the ifta distance.
        /// </summary>
        /// <value>
        /// The ifta distance.
        /// </value>
        public string IftaDistance { get; set; }
        /// <summary>
        /// Gets or sets the ucr registration.
        /// </summary>
        /// <value>
        /// The ucr registration.
        /// </value>
        public string UcrRegistration { get; set; }

        /// <summary>
        /// Gets or sets the CDTBL document status.
        /// </summary>
        /// <value>
        /// The CDTBL document status.
        /// </value>
        public List<SelectListItem> CdTblDocumentStatus { get; set; }

        /// <summary>
        /// Gets or sets the gratis customer id.
        /// </summary>
        /// <value>
        /// The gratis customer id.
        /// </value>
        public string GRATISCustomerId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [cash only f].
        /// </summary>
        /// <value>
        /// <c>true</c> if [cash only f]; otherwise, <c>false</c>.
        /// </value>
        public bool CashOnlyF { get; set; }

        /// <summary>
        /// Gets or sets the type of the customer.
        /// </summary>
        /// <value>
        /// The type of the customer.
        /// </value>
        public string CustomerType { get; set; }

        /// <summary>
        /// Gets or sets the name of the last updated user.
        /// </summary>
        /// <value>
        /// The name of the last updated user.
        /// </value>
        public string LastUpdatedUserId { get; set; }

        /// <summary>
        /// Gets or sets the USDOT change address.
        /// </summary>
        /// <value>
        /// The USDOT change address.
        /// </value>
        public List<AddressVM> UsDotChangeAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is fleet inquiry].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is fleet inquiry]; otherwise, <c>false</c>.
        /// </value>
        public bool isFleetInquiry { get; set; }

        /// <summary>
        /// Hidden Field to hold the Addressvalidation for verify Address.
        /// </summary>
        public string HdnAddressString { get; set; }
        /// <summary>
        /// Gets or sets the HDN phy add validate.
        /// </summary>
        /// <value>
        /// The HDN phy add validate.
        /// </value>
        public string HdnPhyAddValidate { get; set; }
        /// <summary>
        /// Gets or sets the HDN mail add validate.
        /// </summary>
        /// <value>
        /// The HDN mail add validate.
        /// </value>
        public string HdnMailAddValidate { get; set; }
        /// <summary>
        /// Gets or sets the HDN om mail add validate.
        /// </summary>
        /// <value>
        /// The HDN om mail add validate.
        /// </value>
        public string HdnOMMailAddValidate { get; set; }
        /// <summary>
        /// Gets or sets the HDN shp add validate.
        /// </summary>
        /// <value>
        /// The HDN shp add validate.
        /// </value>
        public string HdnShpAddValidate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is confirm cancel.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is confirm cancel; otherwise, <c>false</c>.
        /// </value>
        public bool IsConfirmCancel { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is e filler.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is e filler; otherwise, <c>false</c>.
        /// </value>
        public bool EFiller { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is intrastate fleet.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is intrastate fleet; otherwise, <c>false</c>.
        /// </value>
        public bool IsIntrastateFleet { get; set; }
        /// <summary>
        /// Gets or sets the scan document now or later.
        /// </summary>
        /// <value>
        /// The scan document now or later.
        /// </value>
        public string scanDocumentNowOrLater { get; set; }
        /// <summary>
        /// Gets or sets the scan vehicle now or later.
        /// </summary>
        /// <value>
        /// The scan vehicle now or later.
        /// </value>
        public string scanVehicleNowOrLater { get; set; }
        /// <summary>
        /// Gets or sets the county credential.
        /// </summary>
        /// <value>
        /// The county credential.
        /// </value>
        [Display(Name = "lblCountyCredential", ResourceType = typeof(AppResources))]
        public string CountyDistribution { get; set; }
        /// <summary>
        /// Gets or sets the county distribution list.
        /// </summary>
        /// <value>
        /// The county distribution list.
        /// </value>
        public List<SelectListItem> CountyDistributionList { get; set; }

        /// <summary>
        /// Number of the vehicle in supplement
        /// </summary>
        [Display(Name = "lblNoOfVehInSupp", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NumberOfVehicle { get; set; }

        /// <summary>
        /// Store Mobile Indicator
        /// </summary>
        [Display(Name = "lblMobileNotification", ResourceType = typeof(AppResources))]
        public bool MobileIND { get; set; }

        /// <summary>
        /// Business Number for NAC
        /// </summary>
        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BN { get; set; }

        /// <summary>
        /// Store the Insurance Company Name
        /// </summary>
        public string InsuranceCompany { get; set; }

        /// <summary>
        /// Store the insurance policy number
        /// </summary>
        [cTextBoxMaxlength(30)]
        [Display(Name = "lblInsurancePolicyNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string PolicyNbr { get; set; }

        /// <summary>
        /// Insurance Expiry Date
        /// </summary>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblInsuranceExpiryDate1", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string InsuranceExpiryDate { get; set; }

        /// <summary>
        /// stores insurance vehicle changed flag
        /// </summary>
        public bool ChangeVehInsCom { get; set; }


        /// <summary>
        /// Supplement details used alongside the fleet. Not copied to the transfer object by
        /// TofleetModelVo.
        /// </summary>
        public SupplementVM supplementVM { get; set; }



        /// <summary>
        /// binding the service provider from the base client
        /// like client name, dba name and adr id
        /// </summary>
        /// <param name="Client"></param>
        /// <returns></returns>
        public FleetModel setServiceProvider(EntClientDto Client)
        {

            // reportingServices is always reset first. A client that is not of type "S" leaves an
            // empty ReportingServiceVM rather than null, and any earlier service provider data is
            // dropped.
            reportingServices = new ReportingServiceVM();
            // Only clients of type "S" fill in service provider details. The comparison is ordinal
            // and case sensitive, so "s" does not match.
            if (Client.clientType == "S")
            {

                // The provider is built in a local object and assigned to reportingServices only
                // at the end. If reading the business client throws partway through, the empty
                // instance set above stays in place.
                ReportingServiceVM reportingService = new ReportingServiceVM();
                // The client number is stored as text because ServiceProviderID is a string. For
                // example, a can of 12345 becomes "12345".
                reportingService.ServiceProviderID = Client.can.ToString();
                // Sets the power of attorney check by default for every service provider client.
                reportingService.checkedPwrattoony = true;
                // Precondition: bussClient is not null for type "S" clients; it is dereferenced
                // here without a check.
                reportingService.LegalName = Client.bussClient.BussName;
                reportingService.DBAName = Client.bussClient.dbaName;
                reportingService.EmailID = Client.bussClient.emailId;

                // The phone number is copied only when it has exactly 10 characters after
                // trimming. For example, " 3075551234 " is copied as "3075551234", while an 11
                // character or empty value leaves PhoneNo unset. busPhone must not be null,
                // because Trim is called on it directly.
                if (Client.bussClient.busPhone.Trim().Length.Equals(10))
                {
                    reportingService.PhoneNo = Client.bussClient.busPhone.Trim();
                    // The extension is copied only with a number that passes the length check, and
                    // only when it is not blank after trimming. It is stored untrimmed.
                    // busPhoneExt must not be null whenever the phone number passes the length
                    // check.
                    if (!Client.bussClient.busPhoneExt.Trim().Equals(string.Empty))
                    {
                        reportingService.PhoneExt = Client.bussClient.busPhoneExt;
                    }
                }

                // Replaces the empty instance created above, so callers see provider data only for
                // type "S" clients.
                reportingServices = reportingService;
            }

            // Returns this instance for chaining.
            return this;
        }


        /// <summary>
        /// binding the fleet properties from the base client like
        /// fleet address and county distribution
        /// </summary>
        /// <param name="clientDto"></param>
        /// <returns></returns>
        public FleetModel setFleetModel(EntClientDto clientDto)
        {

            // Copies the physical, mailing and shipping addresses from the client record onto the
            // matching entries in Addressess. Precondition: Addressess is not null and holds
            // exactly one entry each of type "P", "M" and "S". Single throws when a type is
            // missing or repeated, and the checks run for every client address, so a missing type
            // fails even when the client has no address of that type.
            foreach (EntClientAddressDto addressDto in clientDto.address)
            {
                // A client address updates the existing physical entry only; it is never appended,
                // so client addresses of other types are ignored. If the client lists several "P"
                // addresses, the last one wins because each one overwrites the same entry.
                if (Addressess.Single(a => a.AddressType == "P")?.AddressType == "P" && addressDto.addrType == "P")
                {
                    Addressess.Single(a => a.AddressType == "P").AddrLine1 = addressDto.addrlineOne;
                    Addressess.Single(a => a.AddressType == "P").AddrLine2 = addressDto.addrlineTwo;
                    Addressess.Single(a => a.AddressType == "P").City = addressDto.city;
                    Addressess.Single(a => a.AddressType == "P").Country = addressDto.country;
                    Addressess.Single(a => a.AddressType == "P").County = addressDto.county;
                    Addressess.Single(a => a.AddressType == "P").Zip = addressDto.zip;
                    // The type written back is the one just matched, so the entry keeps its "P"
                    // key and later lookups in this loop still find it.
                    Addressess.Single(a => a.AddressType == "P").AddressType = addressDto.addrType;
                    Addressess.Single(a => a.AddressType == "P").Jur = addressDto.juris;

                }

                // The mailing entry takes the same fields as the physical one plus the override
                // flag and the attention line.
                if (Addressess.Single(a => a.AddressType == "M")?.AddressType == "M" && addressDto.addrType == "M")
                {
                    Addressess.Single(a => a.AddressType == "M").AddrLine1 = addressDto.addrlineOne;
                    Addressess.Single(a => a.AddressType == "M").AddrLine2 = addressDto.addrlineTwo;
                    Addressess.Single(a => a.AddressType == "M").City = addressDto.city;
                    Addressess.Single(a => a.AddressType == "M").Country = addressDto.country;
                    Addressess.Single(a => a.AddressType == "M").County = addressDto.county;
                    Addressess.Single(a => a.AddressType == "M").Zip = addressDto.zip;
                    Addressess.Single(a => a.AddressType == "M").AddressType = addressDto.addrType;
                    Addressess.Single(a => a.AddressType == "M").Jur = addressDto.juris;
                    // A client ValidAddressInd of "O" maps to "Y"; any other value, including
                    // null, maps to "N". A mailing address marked "O" therefore reaches the screen
                    // already flagged as overridden.
                    Addressess.Single(a => a.AddressType == "M").addressOverridenFlag = addressDto.ValidAddressInd == "O" ? "Y" : "N";
                    // AttnTo is copied only for mailing and shipping addresses, never for the
                    // physical one.
                    Addressess.Single(a => a.AddressType == "M").AttnTo = addressDto.AttnTo;
                }

                // The shipping entry takes the same fields as the mailing one but not the override
                // flag, so any flag it already had is left unchanged.
                if (Addressess.Single(a => a.AddressType == "S")?.AddressType == "S" && addressDto.addrType == "S")
                {
                    Addressess.Single(a => a.AddressType == "S").AddrLine1 = addressDto.addrlineOne;
                    Addressess.Single(a => a.AddressType == "S").AddrLine2 = addressDto.addrlineTwo;
                    Addressess.Single(a => a.AddressType == "S").City = addressDto.city;
                    Addressess.Single(a => a.AddressType == "S").Country = addressDto.country;
                    Addressess.Single(a => a.AddressType == "S").County = addressDto.county;
                    Addressess.Single(a => a.AddressType == "S").Zip = addressDto.zip;
                    Addressess.Single(a => a.AddressType == "S").AddressType = addressDto.addrType;
                    Addressess.Single(a => a.AddressType == "S").Jur = addressDto.juris;
                    Addressess.Single(a => a.AddressType == "S").AttnTo = addressDto.AttnTo;
                }

            }
            // Returns this instance so the call can be chained with setServiceProvider or used
            // directly as the view model.
            return this;
        }

        /// <summary>
        /// Gets or sets the power of attorney.
        /// </summary>
        /// <value>
        /// The power of attorney.
        /// </value>
        public string PowerOfAttorney { get; set; }
        /// <summary>
        /// Gets or sets the power of attorney document number.
        /// </summary>
        /// <value>
        /// The power of attorney document number.
        /// </value>
        public string POADocNumber { get; set; }
        /// <summary>
        /// Gets or sets the power of attorney database document NBR.
        /// </summary>
        /// <value>
        /// The power of attorney database document NBR.
        /// </value>
        public string POADBDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the signature page.
        /// </summary>
        /// <value>
        /// The signature page.
        /// </value>
        public string SignaturePage { get; set; }
        /// <summary>
        /// Gets or sets the signature document number.
        /// </summary>
        /// <value>
        /// The signature document number.
        /// </value>
        public string SGNDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the signature database document NBR.
        /// </summary>
        /// <value>
        /// The signature database document NBR.
        /// </value>
        public string SGNDBDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the agreement maintain record.
        /// </summary>
        /// <value>
        /// The agreement maintain record.
        /// </value>
        public string AgreementMaintainRecord { get; set; }
        /// <summary>
        /// Gets or sets the agreement maintain record document number.
        /// </summary>
        /// <value>
        /// The agreement maintain record document number.
        /// </value>
        public string AgreementMaintainRecordDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the agreement maintain record document NBR.
        /// </summary>
        /// <value>
        /// The agreement maintain record document NBR.
        /// </value>
        public string AgreementMaintainRecordDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the irp schedule.
        /// </summary>
        /// <value>
        /// The irp schedule.
        /// </value>
        public string IRPSchedule { get; set; }
        /// <summary>
        /// Gets or sets the irp schedule document number.
        /// </summary>
        /// <value>
        /// The irp schedule document number.
        /// </value>
        public string IRPScheduleDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the irp schedule document NBR.
        /// </summary>
        /// <value>
        /// The irp schedule document NBR.
        /// </value>
        public string IRPScheduleDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the property tax.
        /// </summary>
        /// <value>
        /// The property tax.
        /// </value>
        public string PropertyTax { get; set; }
        /// <summary>
        /// Gets or sets the property tax document number.
        /// </summary>
        /// <value>
        /// The property tax document number.
        /// </value>
        public string PropertyTaxDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the property tax document NBR.
        /// </summary>
        /// <value>
        /// The property tax document NBR.
        /// </value>
        public string PropertyTaxDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the certificationof pellavel.
        /// </summary>
        /// <value>
        /// The certificationof pellavel.
        /// </value>
        public string CertificationofPellavel { get; set; }
        /// <summary>
        /// Gets or sets the certificationof pellavel document number.
        /// </summary>
        /// <value>
        /// The certificationof pellavel document number.
        /// </value>
        public string CertificationofPellavelDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the certificationof pellavel document NBR.
        /// </summary>
        /// <value>
        /// The certificationof pellavel document NBR.
        /// </value>
        public string CertificationofPellavelDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the designated authority.
        /// </summary>
        /// <value>
        /// The designated authority.
        /// </value>
        public string DesignatedAuthority { get; set; }
        /// <summary>
        /// Gets or sets the designated authority document number.
        /// </summary>
        /// <value>
        /// The designated authority document number.
        /// </value>
        public string DesignatedAuthorityDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the designated authority document NBR.
        /// </summary>
        /// <value>
        /// The designated authority document NBR.
        /// </value>
        public string DesignatedAuthorityDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the irp requirements form.
        /// </summary>
        /// <value>
        /// The irp requirements form.
        /// </value>
        public string IRPRequirementsForm { get; set; }
        /// <summary>
        /// Gets or sets the irp requirements form document number.
        /// </summary>
        /// <value>
        /// The irp requirements form document number.
        /// </value>
        public string IRPRequirementsFormDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the irp requirements form document NBR.
        /// </summary>
        /// <value>
        /// The irp requirements form document NBR.
        /// </value>
        public string IRPRequirementsFormDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the statement of understanding.
        /// </summary>
        /// <value>
        /// The statement of understanding.
        /// </value>
        public string StatementOfUnderstanding { get; set; }
        /// <summary>
        /// Gets or sets the statement of understanding document number.
        /// </summary>
        /// <value>
        /// The statement of understanding document number.
        /// </value>
        public string StatementOfUnderstandingDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the statement of understanding document NBR.
        /// </summary>
        /// <value>
        /// The statement of understanding document NBR.
        /// </value>
        public string StatementOfUnderstandingDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the installment agreement.
        /// </summary>
        /// <value>
        /// The installment agreement.
        /// </value>
        public string InstallmentAgreement { get; set; }
        /// <summary>
        /// Gets or sets the installment agreement document number.
        /// </summary>
        /// <value>
        /// The installment agreement document number.
        /// </value>
        public string InstallmentAgreementDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the installment agreement document NBR.
        /// </summary>
        /// <value>
        /// The installment agreement document NBR.
        /// </value>
        public string InstallmentAgreementDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the distance certification.
        /// </summary>
        /// <value>
        /// The distance certification.
        /// </value>
        public string DistanceCertification { get; set; }
        /// <summary>
        /// Gets or sets the distance certification document number.
        /// </summary>
        /// <value>
        /// The distance certification document number.
        /// </value>
        public string DistanceCertificationDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the distance certification document NBR.
        /// </summary>
        /// <value>
        /// The distance certification document NBR.
        /// </value>
        public string DistanceCertificationDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the insurance document for flt.
        /// </summary>
        /// <value>
        /// The insurance document for flt.
        /// </value>
        public string InsuranceDocumentForFlt { get; set; }
        /// <summary>
        /// Gets or sets the insurance document for flt document number.
        /// </summary>
        /// <value>
        /// The insurance document for flt document number.
        /// </value>
        public string InsuranceDocumentForFltDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the insurance document for flt document NBR.
        /// </summary>
        /// <value>
        /// The insurance document for flt document NBR.
        /// </value>
        public string InsuranceDocumentForFltDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the electronic logging device certification.
        /// </summary>
        /// <value>
        /// The electronic logging device certification.
        /// </value>
        public string ELDCertification { get; set; }
        /// <summary>
        /// Gets or sets the electronic logging device certification document number.
        /// </summary>
        /// <value>
        /// The electronic logging device certification document number.
        /// </value>
        public string ELDCertificationDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the electronic logging device certification document NBR.
        /// </summary>
        /// <value>
        /// The electronic logging device certification document NBR.
        /// </value>
        public string ELDCertificationDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the IRP31.
        /// </summary>
        /// <value>
        /// The IRP31.
        /// </value>
        public string IRP31 { get; set; }
        /// <summary>
        /// Gets or sets the IRP31 document number.
        /// </summary>
        /// <value>
        /// The IRP31 document number.
        /// </value>
        public string IRP31DocNumber { get; set; }
        /// <summary>
        /// Gets or sets the IRP31 document NBR.
        /// </summary>
        /// <value>
        /// The IRP31 document NBR.
        /// </value>
        public string IRP31DocNbr { get; set; }
        /// <summary>
        /// Gets or sets the verificationof dot.
        /// </summary>
        /// <value>
        /// The verificationof dot.
        /// </value>
        public string VerificationofDOT { get; set; }
        /// <summary>
        /// Gets or sets the verificationof dot document number.
        /// </summary>
        /// <value>
        /// The verificationof dot document number.
        /// </value>
        public string VerificationofDOTDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the verificationof dot document NBR.
        /// </summary>
        /// <value>
        /// The verificationof dot document NBR.
        /// </value>
        public string VerificationofDOTDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the verificationof secretaryof state.
        /// </summary>
        /// <value>
        /// The verificationof secretaryof state.
        /// </value>
        public string VerificationofSecretaryofState { get; set; }
        /// <summary>
        /// Gets or sets the verificationof secretaryof state document number.
        /// </summary>
        /// <value>
        /// The verificationof secretaryof state document number.
        /// </value>
        public string VerificationofSecretaryofStateDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the verificationof secretaryof state document NBR.
        /// </summary>
        /// <value>
        /// The verificationof secretaryof state document NBR.
        /// </value>
        public string VerificationofSecretaryofStateDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the prooffpaid UCR.
        /// </summary>
        /// <value>
        /// The prooffpaid UCR.
        /// </value>
        public string ProofofPaidUCR { get; set; }
        /// <summary>
        /// Gets or sets the prooffpaid UCR document number.
        /// </summary>
        /// <value>
        /// The prooffpaid UCR document number.
        /// </value>
        public string ProofofPaidUCRDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the prooffpaid UCR document NBR.
        /// </summary>
        /// <value>
        /// The prooffpaid UCR document NBR.
        /// </value>
        public string ProofofPaidUCRDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the driverlicenseof contact person.
        /// </summary>
        /// <value>
        /// The driverlicenseof contact person.
        /// </value>
        public string DriverlicenseofContactPerson { get; set; }
        /// <summary>
        /// Gets or sets the driverlicenseof contact person document number.
        /// </summary>
        /// <value>
        /// The driverlicenseof contact person document number.
        /// </value>
        public string DriverlicenseofContactPersonDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the driverlicenseof contact person document NBR.
        /// </summary>
        /// <value>
        /// The driverlicenseof contact person document NBR.
        /// </value>
        public string DriverlicenseofContactPersonDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the HVUT document number.
        /// </summary>
        /// <value>
        /// The HVUT document number.
        /// </value>
        public string HVUTDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the hvutdocument NBR.
        /// </summary>
        /// <value>
        /// The hvutdocument NBR.
        /// </value>
        public string HVUTDBDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the HVUT form2290.
        /// </summary>
        /// <value>
        /// The HVUT form2290.
        /// </value>
        public string HVUTForm2290 { get; set; }
        /// <summary>
        /// Gets or sets the hvucform2290 document reference NBR.
        /// </summary>
        /// <value>
        /// The hvucform2290 document reference NBR.
        /// </value>
        public string HVUCForm2290DocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the county reg document number.
        /// </summary>
        /// <value>
        /// The county reg document number.
        /// </value>
        public string CountyRegDocNumber { get; set; }
        /// <summary>
        /// Gets or sets the county reg.
        /// </summary>
        /// <value>
        /// The county reg.
        /// </value>
        public string CountyReg { get; set; }
        /// <summary>
        /// Gets or sets the countyregdocument NBR.
        /// </summary>
        /// <value>
        /// The countyregdocument NBR.
        /// </value>
        public string CountyRegDBDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the bill of sale.
        /// </summary>
        /// <value>
        /// The bill of sale.
        /// </value>
        public string BillOfSale { get; set; }
        /// <summary>
        /// Gets or sets the bill of sale document reference NBR.
        /// </summary>
        /// <value>
        /// The bill of sale document reference NBR.
        /// </value>
        public string BillOfSaleDocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the billof sale db document NBR.
        /// </summary>
        /// <value>
        /// The billof sale db document NBR.
        /// </value>
        public string BillOfSaleDbDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the title document.
        /// </summary>
        /// <value>
        /// The title document.
        /// </value>
        public string TitleDocument { get; set; }
        /// <summary>
        /// Gets or sets the title document NBR.
        /// </summary>
        /// <value>
        /// The title document NBR.
        /// </value>
        public string TitleDocumentNbr { get; set; }
        /// <summary>
        /// Gets or sets the title document reference NBR.
        /// </summary>
        /// <value>
        /// The title document reference NBR.
        /// </value>
        public string TitleDocumentDocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the insurance document.
        /// </summary>
        /// <value>
        /// The insurance document.
        /// </value>
        public string InsuranceDocument { get; set; }
        /// <summary>
        /// Gets or sets the insurance document NBR.
        /// </summary>
        /// <value>
        /// The insurance document NBR.
        /// </value>
        public string InsuranceDocumentNbr { get; set; }
        /// <summary>
        /// Gets or sets the insurance document reference NBR.
        /// </summary>
        /// <value>
        /// The insurance document reference NBR.
        /// </value>
        public string InsuranceDocumentDocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the safety responsibility form.
        /// </summary>
        /// <value>
        /// The safety responsibility form.
        /// </value>
        public string SafetyResponsibilityForm { get; set; }
        /// <summary>
        /// Gets or sets the safety responsibility form NBR.
        /// </summary>
        /// <value>
        /// The safety responsibility form NBR.
        /// </value>
        public string SafetyResponsibilityFormNbr { get; set; }
        /// <summary>
        /// Gets or sets the safety responsibility form reference NBR.
        /// </summary>
        /// <value>
        /// The safety responsibility form reference NBR.
        /// </value>
        public string SafetyResponsibilityFormRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the owner permission to register.
        /// </summary>
        /// <value>
        /// The owner permission to register.
        /// </value>
        public string OwnerPermissionToRegister { get; set; }
        /// <summary>
        /// Gets or sets the owner permission to register NBR.
        /// </summary>
        /// <value>
        /// The owner permission to register NBR.
        /// </value>
        public string OwnerPermissionToRegisterNbr { get; set; }
        /// <summary>
        /// Gets or sets the owner permission to register reference NBR.
        /// </summary>
        /// <value>
        /// The owner permission to register reference NBR.
        /// </value>
        public string OwnerPermissionToRegisterRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the estimated distancestatementdoc.
        /// </summary>
        /// <value>
        /// The estimated distancestatementdoc.
        /// </value>
        public string EstimatedDistanceStatementdoc { get; set; }
        /// <summary>
        /// Gets or sets the estimated distancestatementdocument NBR.
        /// </summary>
        /// <value>
        /// The estimated distancestatementdocument NBR.
        /// </value>
        public string EstimatedDistanceStatementdocNbr { get; set; }
        /// <summary>
        /// Gets or sets the estimated distancestatementdocument reference NBR.
        /// </summary>
        /// <value>
        /// The estimated distancestatementdocument reference NBR.
        /// </value>
        public string EstimatedDistanceStatementdocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the currentbase state regdoc.
        /// </summary>
        /// <value>
        /// The currentbase state regdoc.
        /// </value>
        public string CurrentbaseStateRegdoc { get; set; }
        /// <summary>
        /// Gets or sets the currentbase state registration document NBR.
        /// </summary>
        /// <value>
        /// The currentbase state registration document NBR.
        /// </value>
        public string CurrentbaseStateRegdocNbr { get; set; }
        /// <summary>
        /// Gets or sets the currentbase state registration document reference NBR.
        /// </summary>
        /// <value>
        /// The currentbase state registration document reference NBR.
        /// </value>
        public string CurrentbaseStateRegdocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the proof of ownership.
        /// </summary>
        /// <value>
        /// The proof of ownership.
        /// </value>
        public string ProofOfOwnership { get; set; }
        /// <summary>
        /// Gets or sets the proof of ownership NBR.
        /// </summary>
        /// <value>
        /// The proof of ownership NBR.
        /// </value>
        public string ProofOfOwnershipNbr { get; set; }
        /// <summary>
        /// Gets or sets the proof of ownership document reference NBR.
        /// </summary>
        /// <value>
        /// The proof of ownership document reference NBR.
        /// </value>
        public string ProofOfOwnershipDocRefNbr { get; set; }

        /// <summary>
        /// Gets or sets the place of bus ques document.
        /// </summary>
        /// <value>
        /// The place of bus ques document.
        /// </value>
        public string PlaceofBusQuesDoc { get; set; }
        /// <summary>
        /// Gets or sets the place of bus ques document NBR.
        /// </summary>
        /// <value>
        /// The place of bus ques document NBR.
        /// </value>
        public string PlaceofBusQuesDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the place of bus ques document reference NBR.
        /// </summary>
        /// <value>
        /// The place of bus ques document reference NBR.
        /// </value>
        public string PlaceofBusQuesDocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the bus reg document.
        /// </summary>
        /// <value>
        /// The bus reg document.
        /// </value>
        public string BusRegDoc { get; set; }
        /// <summary>
        /// Gets or sets the bus reg document NBR.
        /// </summary>
        /// <value>
        /// The bus reg document NBR.
        /// </value>
        public string BusRegDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the bus reg document reference NBR.
        /// </summary>
        /// <value>
        /// The bus reg document reference NBR.
        /// </value>
        public string BusRegDocRefNbr { get; set; }
        /// <summary>
        /// Gets or sets the letter of authentication document.
        /// </summary>
        /// <value>
        /// The letter of authentication document.
        /// </value>
        public string LetterofAuthDoc { get; set; }
        /// <summary>
        /// Gets or sets the letter of authentication document NBR.
        /// </summary>
        /// <value>
        /// The letter of authentication document NBR.
        /// </value>
        public string LetterofAuthDocNbr { get; set; }
        /// <summary>
        /// Gets or sets the letter of authentication document reference NBR.
        /// </summary>
        /// <value>
        /// The letter of authentication document reference NBR.
        /// </value>
        public string LetterofAuthDocRefNbr { get; set; }

        #region PrivateFields

        /// <summary>
        /// Starts as an empty list so that PrefOfficeLocation is never null unless null is assigned
        /// to it.
        /// </summary>
        private List<SelectListItem> prefOfficeLocation = new List<SelectListItem>();

        #endregion

    }
}
