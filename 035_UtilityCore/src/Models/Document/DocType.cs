/*
 * Lists the supporting document kinds, each paired through a DescriptionAttribute with a display
 * label that ends in a parenthesised code. The members carry no explicit values, so the compiler
 * numbers them from zero in declaration order, and any stored or compared integer depends on that
 * order.
 */
using System.ComponentModel;

namespace Utility.Core.Models.Document
{
    /// <summary>
    /// Adding a member anywhere but the end shifts every later integer value by one: inserting one
    /// before HVUTForm2290 would change that member from 1 to 2.
    /// </summary>
    public enum DocType
    {
        /// <summary>
        /// The integer value and the code in the label are unrelated: PowerOfAttorney is 0 while
        /// its label reads IRPP2, and the codes skip numbers such as 4 and 7.
        /// </summary>
        [Description("Power Of Attorney (IRPP2)")]
        PowerOfAttorney,
        [Description("HVUT Form 2290 (IRPP3)")]
        HVUTForm2290,
        [Description("Proof of Residency (IRPP5)")]
        ProofOfResidency,
        [Description("Proof of Business Affiliation (IRPP6)")]
        ProofOfBusinessAffiliation,
        [Description("County Registration (IRPP14)")]
        CountyRegistration,
        [Description("Bill of Sale (IRPP16)")]
        BillOfSale,
        [Description("Lease Contract (IRPP17)")]
        LeaseContract,
        [Description("Title Document (IRPP18)")]
        TitleDocument,
        [Description("Insurance Document (IRPP20)")]
        InsuranceDocument,
        [Description("Sales Tax Receipt (IRPP21)")]
        SalesTaxReceipt,
        [Description("County Ad Valorem (IRPP22)")]
        CountyAdValorem,
        [Description("Proof of Insurance (IRPP23)")]
        ProofOfInsurance,
        [Description("Privilege Tax (IRPP24)")]
        PrivilegeTax,
        /// <summary>
        /// Member name and label differ here (PSCForm4 against Form Four), so code matching on
        /// label text must use the full description, not the name.
        /// </summary>
        [Description("PSC Form Four (IRPP25)")]
        PSCForm4,
        [Description("Safety Responsibility Form (IRPP26)")]
        SafetyResponsibilityForm,
        [Description("Owner Permission To Register (IRPP27)")]
        OwnerPermissionToRegister,
        [Description("Distance Certification (IRPP28)")]
        DistanceCertification,
        [Description("Insurance Document For Flt (IRPP29)")]
        InsuranceDocumentForFlt,
        [Description("Inspection Report (IRPP31)")]
        InspectionReport,
        [Description("Inspection Fee Compliance (IRPP32)")]
        InspectionFeeCompliance,
        [Description("VIN Inspection (IRPP33)")]
        VinInspection,
        [Description("Proof of Ownership (IRPP34)")]
        ProofOfOwnership,
        /// <summary>
        /// The member keeps DOT in capitals, so a name lookup with Enum.Parse must match that
        /// casing unless it is told to ignore case.
        /// </summary>
        [Description("Federal Annual DOT Inspection (IRPP38)")]
        FederalAnnualDOTInspection,
        [Description("Inspector Qualifications (IRPP39)")]
        InspectorQualifications,
        [Description("Permit Letter For Dump Trucks (IRPP40)")]
        PermitLetterForDumpTrucks,
        [Description("Salvage Inspection (IRPP41)")]
        SalvageInspection,
        [Description("Plate Return (IRPP42)")]
        PlateReturn,
        /// <summary>
        /// The label writes SP-1 with a hyphen while the member is SP1, so turning the label back
        /// into a member needs the attribute text, not Enum.Parse.
        /// </summary>
        [Description("SP-1 (IRPP43)")]
        SP1,
        [Description("SP-2 (IRPP44)")]
        SP2,
        [Description("SP-3 (IRPP45)")]
        SP3,
        [Description("SP-4 (IRPP46)")]
        SP4,
        [Description("SP-5 (IRPP47)")]
        SP5,
        [Description("Estimated Distance Document (IRPP50)")]
        EstimatedDistanceDocument,
        [Description("Current State Base Registration (IRPP51)")]
        CurrentStateBaseRegistration,
        [Description("Proof of Sale (IRPP52)")]
        ProofOfSale,
        [Description("Proof of Totaled (IRPP53)")]
        ProofOfTotaled,
        [Description("Terminated Lease (IRPP54)")]
        TerminatedLease,
        /// <summary>
        /// From here to the end each label starts with the member name itself, then a dash and a
        /// description, as PBQUE does here.
        /// </summary>
        [Description("PBQUE - Purchase Agreement, Bill of Sale, Cancellation of Title, or Unable to Execute (IRPP55)")]
        PBQUE,
        [Description("BSREG - Bill of Sale, Registration, Abandoned Vehicle Affidavit, and Lease Contract (IRPP56)")]
        BSREG,
        [Description("LAUTH - Lease Contract, Proof of New Insurance, Dated Bill of Sale, and USDOT Number (IRPP57)")]
        LAUTH,
        [Description("LAPV - Lease Contract, Bill of Sale, County Ad Valorem, and County Registration (IRPP58)")]
        LAPV,
        [Description("BOSL - Unregistered Bill of Sale, Proof of Insurance, and County Ad Valorem (IRPP59)")]
        BOSL,
        [Description("OPOAT - Power of Attorney (IRPP60)")]
        OPOAT,
        [Description("OOSP - OOSP Authorization (IRPP61)")]
        OOSP,
        [Description("OSSCF - Service Fee Authorization (IRPP62)")]
        OSSCF,
        [Description("EMTST - Emissions Test Notice to IL (IRPP63)")]
        EMTST,
        [Description("ONVIS - Non-Visual Inspection Authorization (IRPP64)")]
        ONVIS,
        [Description("OOPRV - Proof of Address (IRPP65)")]
        OOPRV,
        [Description("OTLE - Termination of Lease (IRPP66)")]
        OTLE,
        [Description("OCFO - County Fee Authorization (IRPP67)")]
        OCFO,
        [Description("OPCNL - Purchase Agreement, Bill of Sale, Certificate of Cancellation, or Unable to Execute (IRPP68)")]
        OPCNL,
        [Description("LRELS - Proof of Lease (IRPP69)")]
        LRELS,
        [Description("SRLV6 - Short Term Lever Locking Device (IRPP70)")]
        SRLV6,
        [Description("OCSTF - County Service Fee Authorization (IRPP71)")]
        OCSTF,
        /// <summary>
        /// Codes jump from IRPP71 to IRPP76 here, so the label numbers cannot serve as an index
        /// into this enum.
        /// </summary>
        [Description("IRPPL - Placard Letter (IRPP76)")]
        IRPPL,
        [Description("PLCRP - Proof of Location of Records and Place of Business (IRPP77)")]
        PLCRP,
        [Description("PRSZP - Personalized Plate Certificate of Authorization (IRPP78)")]
        PRSZP,
        [Description("STFMG - Request for Manual Prorate Entry (IRPP79)")]
        STFMG,
        [Description("STRNU - Request for New Unit (IRPP80)")]
        STRNU,
        [Description("ADENS - Annual Driver Enrollment Affidavit (IRPP81)")]
        ADENS,
        [Description("B3CSF - Clear Stop CSF (IRPP82)")]
        B3CSF,
        /// <summary>
        /// The trailing comma is allowed by C# and lets a new member be appended below without
        /// touching this line; appending keeps all earlier values.
        /// </summary>
        [Description("OWGTS - Owner Weights And Measures (IRPP83)")]
        OWGTS,
    }
}
