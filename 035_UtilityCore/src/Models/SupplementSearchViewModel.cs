/*
 * Maps a search form's state to and from SupplementSearchViewVo. The vo constructor copies
 * thirty-nine members in, and ToSupplementSearchViewVo copies the same thirty-nine back into a new
 * vo. Every member is assigned directly except DocStatusList, which is converted between the vo's
 * list type and List<SelectListItem> by extension methods from Utility.Core.Extensions. The
 * parameterless constructor lets MVC model binding create the model on post, after which
 * ToSupplementSearchViewVo hands the bound values on. Validation attributes sit only on the typed
 * key and date fields; the many document strings carry none.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Extensions;

namespace Utility.Core.Models
{
    public class SupplementSearchViewModel : BaseViewModel
    {
        /// <summary>
        /// Needed by model binding, which builds the model through a parameterless constructor. It
        /// leaves every property at its default, so DocStatusList is null until set.
        /// </summary>
        public SupplementSearchViewModel() { }

        /// <summary>
        /// The argument must not be null, or the first read throws NullReferenceException. This
        /// constructor also reads the vo's InspectionFeeCompliance.
        /// </summary>
        public SupplementSearchViewModel(SupplementSearchViewVo supplementSearchViewVo)
        {
            // Each line reads one vo member and writes one property, and no step depends on
            // another, so the order here does not matter. A property added to this class must be
            // added both here and in ToSupplementSearchViewVo, or it is lost on a round trip.
            AccountNo = supplementSearchViewVo.AccountNo;
            FleetNbr = supplementSearchViewVo.FleetNbr;
            FltExpMonth = supplementSearchViewVo.FltExpMonth;
            FltExpYear = supplementSearchViewVo.FltExpYear;
            fleetType = supplementSearchViewVo.fleetType;
            SupplementNo = supplementSearchViewVo.SupplementNo;
            suppEffectiveDate = supplementSearchViewVo.suppEffectiveDate;
            LastInactiveDate = supplementSearchViewVo.LastInactiveDate;
            isDisplayCustGrid = supplementSearchViewVo.isDisplayCustGrid;

            HVUT = supplementSearchViewVo.HVUT;
            SignaturePage = supplementSearchViewVo.SignaturePage;
            PowerOfAttorney = supplementSearchViewVo.PowerOfAttorney;
            LeaseContract = supplementSearchViewVo.LeaseContract;
            InsuranceDocument = supplementSearchViewVo.InsuranceDocument;
            DesignatedAuthority = supplementSearchViewVo.DesignatedAuthority;
            PrivilegeTax = supplementSearchViewVo.PrivilegeTax;
            PSCForm4 = supplementSearchViewVo.PSCForm4;
            IRPRequirementsForm = supplementSearchViewVo.IRPRequirementsForm;
            StatementOfUnderstanding = supplementSearchViewVo.StatementOfUnderstanding;
            InstallmentAgreement = supplementSearchViewVo.InstallmentAgreement;
            SafetyResponsibilityForm = supplementSearchViewVo.SafetyResponsibilityForm;
            OwnerPermissionToRegister = supplementSearchViewVo.OwnerPermissionToRegister;
            InspectionReport = supplementSearchViewVo.InspectionReport;
            InspectionFeeCompliance = supplementSearchViewVo.InspectionFeeCompliance;
            DistanceCertification = supplementSearchViewVo.DistanceCertification;
            InsuranceDocumentForFlt = supplementSearchViewVo.InsuranceDocumentForFlt;
            TitleDocument = supplementSearchViewVo.TitleDocument;
            VinInspection = supplementSearchViewVo.VinInspection;
            ProofOfOwnership = supplementSearchViewVo.ProofOfOwnership;
            FederalAnnualDOTInspection = supplementSearchViewVo.FederalAnnualDOTInspection;
            InspectorQualifications = supplementSearchViewVo.InspectorQualifications;
            PermitLetterForDumpTrucks = supplementSearchViewVo.PermitLetterForDumpTrucks;
            SalvageInspection = supplementSearchViewVo.SalvageInspection;
            // This is the only member not copied by plain assignment: the vo's list is passed
            // through ToSelectListItems to get the List<SelectListItem> this property needs, and
            // how a null list fares depends on that extension.
            DocStatusList = supplementSearchViewVo.DocStatusList.ToSelectListItems();
            hfAccountNo = supplementSearchViewVo.hfAccountNo;
            hfFleetNo = supplementSearchViewVo.hfFleetNo;
            hfFleetExpYr = supplementSearchViewVo.hfFleetExpYr;
            hfFleetExpMn = supplementSearchViewVo.hfFleetExpMn;
            CarryForwardOverlenPermit = supplementSearchViewVo.CarryForwardOverlenPermit;
        }

        /// <summary>
        /// Builds a fresh vo on each call rather than reusing the one given to the constructor, so
        /// reassigning properties on the returned vo does not touch this model. Members of the vo
        /// not listed here keep what its parameterless constructor gives them.
        /// </summary>
        public SupplementSearchViewVo ToSupplementSearchViewVo()
        {
            var supplementSearchViewVo = new SupplementSearchViewVo();
            supplementSearchViewVo.AccountNo = AccountNo;
            supplementSearchViewVo.CarryForwardOverlenPermit = CarryForwardOverlenPermit;
            supplementSearchViewVo.DesignatedAuthority = DesignatedAuthority;
            supplementSearchViewVo.DistanceCertification = DistanceCertification;
            // This reverses the constructor's conversion: ToSelectListItemVos turns the bound
            // List<SelectListItem> back into the vo's list type, and every other line is a direct
            // copy.
            supplementSearchViewVo.DocStatusList = DocStatusList.ToSelectListItemVos();
            supplementSearchViewVo.FederalAnnualDOTInspection = FederalAnnualDOTInspection;
            supplementSearchViewVo.FleetNbr = FleetNbr;
            supplementSearchViewVo.fleetType = fleetType;
            supplementSearchViewVo.FltExpMonth = FltExpMonth;
            supplementSearchViewVo.FltExpYear = FltExpYear;
            supplementSearchViewVo.hfAccountNo = hfAccountNo;
            supplementSearchViewVo.hfFleetExpMn = hfFleetExpMn;
            supplementSearchViewVo.hfFleetExpYr = hfFleetExpYr;
            supplementSearchViewVo.hfFleetNo = hfFleetNo;
            supplementSearchViewVo.HVUT = HVUT;
            supplementSearchViewVo.InspectionFeeCompliance = InspectionFeeCompliance;
            supplementSearchViewVo.InspectionReport = InspectionReport;
            supplementSearchViewVo.InspectorQualifications = InspectorQualifications;
            supplementSearchViewVo.InstallmentAgreement = InstallmentAgreement;
            supplementSearchViewVo.InsuranceDocument = InsuranceDocument;
            supplementSearchViewVo.InsuranceDocumentForFlt = InsuranceDocumentForFlt;
            supplementSearchViewVo.IRPRequirementsForm = IRPRequirementsForm;
            supplementSearchViewVo.isDisplayCustGrid = isDisplayCustGrid;
            supplementSearchViewVo.LastInactiveDate = LastInactiveDate;
            supplementSearchViewVo.LeaseContract = LeaseContract;
            supplementSearchViewVo.OwnerPermissionToRegister = OwnerPermissionToRegister;
            supplementSearchViewVo.PermitLetterForDumpTrucks = PermitLetterForDumpTrucks;
            supplementSearchViewVo.PowerOfAttorney = PowerOfAttorney;
            supplementSearchViewVo.PrivilegeTax = PrivilegeTax;
            supplementSearchViewVo.ProofOfOwnership = ProofOfOwnership;
            supplementSearchViewVo.PSCForm4 = PSCForm4;
            supplementSearchViewVo.SafetyResponsibilityForm = SafetyResponsibilityForm;
            supplementSearchViewVo.SalvageInspection = SalvageInspection;
            supplementSearchViewVo.SignaturePage = SignaturePage;
            supplementSearchViewVo.StatementOfUnderstanding = StatementOfUnderstanding;
            supplementSearchViewVo.suppEffectiveDate = suppEffectiveDate;
            supplementSearchViewVo.SupplementNo = SupplementNo;
            supplementSearchViewVo.TitleDocument = TitleDocument;
            supplementSearchViewVo.VinInspection = VinInspection;
            return supplementSearchViewVo;
        }

        /// <summary>
        /// Display names with ResourceType are keys on AppResources; properties below without
        /// ResourceType, such as Fleet Exp Month, show their literal text. The range, length and
        /// numeric filter checks here select their limits by the AccountNo type rather than by a
        /// number.
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRangeAttribute(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public short? FleetNbr { get; set; }

        /// <summary>
        /// Unlike FltExpYear below, the month has only a range check and a literal label, with no
        /// length cap or numeric filter.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "Fleet Exp Month")]
        public short? FltExpMonth { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FltExpYear { get; set; }

        [Display(Name = "Fleet Type")]
        public string fleetType { get; set; }

        /// <summary>
        /// Held as a string despite the numeric filter and range check, so it is copied to the vo
        /// as text with no parsing; SupplementVM holds its SupplementNo as short? instead.
        /// </summary>
        [Display(Name = "Supplement No.")]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SupplementNo { get; set; }

        /// <summary>
        /// Both dates carry the same stack: length and mask for the Date pattern, a mask length
        /// check, a format check and a date range. As DateTime?, an empty field binds to null.
        /// </summary>
        [Display(Name = "Supplement Effective Date")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? suppEffectiveDate { get; set; }

        [Display(Name = "lblLastInactiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? LastInactiveDate { get; set; }

        public bool isDisplayCustGrid { get; set; }

        /// <summary>
        /// Each document string from here to SalvageInspection is copied one-to-one in both
        /// directions with no attributes or conversion, so whatever value convention the vo uses
        /// passes through untouched.
        /// </summary>
        public string HVUT { get; set; }

        public string SignaturePage { get; set; }

        public string PowerOfAttorney { get; set; }

        public string LeaseContract { get; set; }

        public string InsuranceDocument { get; set; }

        public string DesignatedAuthority { get; set; }

        public string PrivilegeTax { get; set; }

        public string PSCForm4 { get; set; }

        public string IRPRequirementsForm { get; set; }

        public string StatementOfUnderstanding { get; set; }

        public string InstallmentAgreement { get; set; }

        public string SafetyResponsibilityForm { get; set; }

        public string OwnerPermissionToRegister { get; set; }

        public string InspectionReport { get; set; }

        public string InspectionFeeCompliance { get; set; }

        public string DistanceCertification { get; set; }

        public string InsuranceDocumentForFlt { get; set; }

        public string TitleDocument { get; set; }

        public string VinInspection { get; set; }

        public string ProofOfOwnership { get; set; }

        public string FederalAnnualDOTInspection { get; set; }

        public string InspectorQualifications { get; set; }

        public string PermitLetterForDumpTrucks { get; set; }

        public string SalvageInspection { get; set; }

        /// <summary>
        /// Bound as SelectListItem entries for the view, and converted at both ends of the mapping,
        /// unlike every other property.
        /// </summary>
        public List<SelectListItem> DocStatusList { get; set; }

        /// <summary>
        /// These four strings sit beside the typed AccountNo, FleetNbr, FltExpYear and FltExpMonth
        /// and are copied separately; nothing here keeps them in step with those values.
        /// </summary>
        public string hfAccountNo { get; set; }

        public string hfFleetNo { get; set; }

        public string hfFleetExpYr { get; set; }

        public string hfFleetExpMn { get; set; }

        /// <summary>
        /// This is the last member in both mappings; as a non-nullable bool it is false unless the
        /// vo or the form sets it.
        /// </summary>
        public bool CarryForwardOverlenPermit { get; set; }
    }
}
