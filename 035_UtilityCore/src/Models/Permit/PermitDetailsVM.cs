/*
 * Gathers what the permit details page shows and posts back as settable properties with no
 * methods: account and owner data, vehicle and trailer data, fees, documents, comments and
 * delivery choices. Three nested classes describe its composite parts. Document is created along
 * with the model. The FeeDetailRow, TrailerDetailRow and AddressVM lists start null until
 * something fills them. Most dates, amounts and codes travel as strings, so parsing and format
 * checks happen outside this class. Only the fee amounts, the totals and two int counters are
 * numeric.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the PermitDetails page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class PermitDetailsVM : BaseViewModel
    {
        /// <summary>
        /// AccountNbr and AccountNo are separate members, so setting one leaves the other
        /// untouched.
        /// </summary>
        public string AccountNbr { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// Starts null. It has the same AddressVM type as VehicleOwnerDetails, but nothing in this
        /// class links the two lists.
        /// </summary>
        public List<AddressVM> Addressess { get; set; }
        public string BillOfSale { get; set; }
        public string BN { get; set; }
        public string BodyType { get; set; }
        public List<SelectListItem> BodyTypeList { get; set; }
        /// <summary>
        /// An int, so it is 0 when unset or when a posted form leaves it out.
        /// </summary>
        public int Can { get; set; }
        public List<SelectListItem> CdTblMake { get; set; }
        public List<SelectListItem> CdTblTrailerMake { get; set; }
        public bool chkOwnership { get; set; }
        public string CitationNbr { get; set; }
        /// <summary>
        /// Two independent CommentsVM panels. Both start null until assigned.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }
        public CommentsVM CommentsVM2 { get; set; }
        public bool commentVisible { get; set; }
        public string Commodity { get; set; }
        public string CopyPlateNo { get; set; }
        public string CopyTrailerMake { get; set; }
        public string CopyTrailerModelYear { get; set; }
        public string CopyTrailerVIN { get; set; }
        public string CopyUnitNo { get; set; }
        public string copyVIN { get; set; }
        public string CreateTs { get; set; }
        /// <summary>
        /// CreateUserId and CreateUserid differ only in case. C# keeps them as two members with
        /// separate values.
        /// </summary>
        public string CreateUserId { get; set; }
        public string CreateUserid { get; set; }
        public string CvorRin { get; set; }
        public string CvorRinType { get; set; }
        public List<SelectListItem> CvorRinTypeList { get; set; }
        public string DbaName { get; set; }
        public string delEmail { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// The only nested object created up front, so a new model's Document is never null and its
        /// string fields can be set without a null check.
        /// </summary>
        public PermitDetailsVM.DocumentDetail Document { get; set; } = new PermitDetailsVM.DocumentDetail();
        public List<SelectListItem> DocumentStatusList { get; set; }
        public string DriverName { get; set; }
        public string Duration { get; set; }
        public List<SelectListItem> DurationList { get; set; }
        public string EDC { get; set; }
        public List<SelectListItem> EDCList { get; set; }
        public string EffDate { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string Email { get; set; }
        public string EmailId { get; set; }
        public string EpaNbr { get; set; }
        public string ErrorMessage { get; set; }
        public string ExemptionType { get; set; }
        public List<SelectListItem> ExemptionTypeList { get; set; }
        public string ExpDate { get; set; }
        public string Ext { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// Fax and fax differ only in case and are distinct members. FaxNo is a third, separate
        /// string.
        /// </summary>
        public string fax { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// Starts null. Its rows hold decimal amounts, while HdnFeeDetailRows is a single string,
        /// and nothing in this class converts one into the other.
        /// </summary>
        public List<PermitDetailsVM.FeeDetailRow> FeeDetailRows { get; set; }
        public bool feeOverrideCmntVisible { get; set; }
        public string FleetNo { get; set; }
        public string FlExpCcyy { get; set; }
        public string FlNbr { get; set; }
        public string GVW { get; set; }
        public List<SelectListItem> GVWList { get; set; }
        public string GVWTxt { get; set; }
        public bool HandIssuedF { get; set; }
        public string HandIssuedNbr { get; set; }
        public string HdnAddressString { get; set; }
        public string hdnCopyTrailerVIN { get; set; }
        /// <summary>
        /// A day count that defaults to 0. Duration is a separate string, and nothing here derives
        /// one from the other.
        /// </summary>
        public int HdnDurationInDays { get; set; }
        public string HdnFeeDetailRows { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnVehAddressString { get; set; }
        public string HdnVehAddValidate { get; set; }
        public string hdnVIN { get; set; }
        /// <summary>
        /// Plain bools that default to false. They are separate from the WaiveF flag on each
        /// FeeDetailRow.
        /// </summary>
        public bool hdnWaiveF1 { get; set; }
        public bool hdnWaiveF2 { get; set; }
        public string hfTrlVINValidated { get; set; }
        public string hfVINValidated { get; set; }
        public string IdentificationDetails { get; set; }
        public bool IDViewed { get; set; }
        public string IrpFunction { get; set; }
        public bool isDisplayGrid { get; set; }
        /// <summary>
        /// isDisplayGrid and IsDisplayGrid differ only in case and hold independent values.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
        public bool IsShowVinDecoderModalPopup { get; set; }
        /// <summary>
        /// Kept as text, with no check that the from date precedes the to date.
        /// </summary>
        public string IssuedFromDate { get; set; }
        public string IssuedToDate { get; set; }
        public string LastUpdatedTimeTs { get; set; }
        public string LastUpdatedUserId { get; set; }
        public string LastUpdUserid { get; set; }
        public string LegalName { get; set; }
        public string Lessee { get; set; }
        public string LoadApplication { get; set; }
        public string Make { get; set; }
        public string ManifestNbr { get; set; }
        public string modelYear { get; set; }
        public string NADAHdnFld { get; set; }
        public string NumberOfPermits { get; set; }
        public List<SelectListItem> NumberOfPermitsList { get; set; }
        public string OfficeId { get; set; }
        public string OMake { get; set; }
        public string OOwnerMAdd { get; set; }
        public string OOwnerPAdd { get; set; }
        public string OOwnerTxt { get; set; }
        public string OPlate { get; set; }
        public string Origin { get; set; }
        public string Other { get; set; }
        public string OUnitNbr { get; set; }
        public string OverWeightAmt { get; set; }
        public string OverWeightType { get; set; }
        public List<SelectListItem> OverWeightTypeList { get; set; }
        public string OVIN { get; set; }
        public string Owner { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerCountry { get; set; }
        public string OwnerCounty { get; set; }
        public string OwnerJur { get; set; }
        public List<SelectListItem> OwnerJurList { get; set; }
        public string OwnerMailAddr { get; set; }
        public string OwnerPhyAddr { get; set; }
        public string OwnerStreet { get; set; }
        public string OwnerZip { get; set; }
        public string OYear { get; set; }
        public string PermitDtlMakeCd { get; set; }
        public string PermitDtlTrailerMakeCd { get; set; }
        public string PermitDtlTrailerMakeOther { get; set; }
        public string PermitNo { get; set; }
        public string PermitStatus { get; set; }
        public List<SelectListItem> PermitStatusList { get; set; }
        public string PermittingPerson { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public string Permityear { get; set; }
        /// <summary>
        /// Permityear and PermitYear are distinct members that differ only in case.
        /// </summary>
        public string PermitYear { get; set; }
        public string PhoneNo { get; set; }
        public string Plate { get; set; }
        public string PreviousPermitNbr { get; set; }
        public string PrimaryContactName { get; set; }
        public string Printer { get; set; }
        public string RegistrantTypeID { get; set; }
        public List<SelectListItem> RegistrantTypeList { get; set; }
        public string removeIndex { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string selPermitTypeInquiry { get; set; }
        public string sender_button { get; set; }
        public string ServiceLocation { get; set; }
        public List<SelectListItem> ServiceLovationList { get; set; }
        public string ShippingName { get; set; }
        public string SupDocument { get; set; }
        public string SupNbr { get; set; }
        public string SupplementNo { get; set; }
        /// <summary>
        /// SupNbr, SupplementNo and SuppNo are three independent strings. Setting one does not fill
        /// the others.
        /// </summary>
        public string SuppNo { get; set; }
        public string supStatus { get; set; }
        public string SwornAffidavit { get; set; }
        public string SystemVin { get; set; }
        public string TIN { get; set; }
        public string TitleJur { get; set; }
        public List<SelectListItem> TitleJurList { get; set; }
        /// <summary>
        /// A decimal that stays 0 until assigned. It is not summed from FeeDetailRows in this
        /// class, so it changes only when something writes it.
        /// </summary>
        public decimal TotalAmtDue { get; set; }
        /// <summary>
        /// Starts null. The single TrailerMake, TrailerModelYear and TrailerVIN strings below exist
        /// beside these rows and are not kept in step with them here.
        /// </summary>
        public List<PermitDetailsVM.TrailerDetailRow> TrailerDetailRows { get; set; }
        public string TrailerMake { get; set; }
        public string TrailerModelYear { get; set; }
        public string TrailerVIN { get; set; }
        public string TransactionType { get; set; }
        public string TripPermit { get; set; }
        public string TrlMake { get; set; }
        /// <summary>
        /// A bool, whereas VINOverride is a string, so the two override markers are read
        /// differently.
        /// </summary>
        public bool TrlVINOverride { get; set; }
        public string UnitNbr { get; set; }
        public string UnladenWgt { get; set; }
        public string USDOTNo { get; set; }
        public string UserId { get; set; }
        public string ValidAddrInd { get; set; }
        /// <summary>
        /// Starts null, like Addressess.
        /// </summary>
        public List<AddressVM> VehicleOwnerDetails { get; set; }
        public string VehiclePortionOfPermit { get; set; }
        public string VehId { get; set; }
        public bool VendorF { get; set; }
        public string VIN { get; set; }
        public string VinDecoderModalPopupContent { get; set; }
        public string VINOverride { get; set; }
        public string WgtIncreasedTo { get; set; }
        public List<SelectListItem> WgtIncreasedToList { get; set; }
        public string WgtIncreasedToTxt { get; set; }
        public string WorkstationId { get; set; }
        /// <summary>
        /// Year, OYear and modelYear are separate strings, and no range check on any of them
        /// happens here.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// Status, reference number and database number of each document the permit supplement
        /// collects (vehicle portion of permit, bill of sale, sworn affidavit, supporting
        /// documentation, load application, other).
        /// </summary>
        public class DocumentDetail
        {
            /// <summary>
            /// Each document uses three strings in the same order: the document's own field, then
            /// its number, then its DB number. The prefixes VPOP, BOS, SA, SD, LA and Oth mark
            /// which document a field belongs to.
            /// </summary>
            public string VehiclePortionofPermit { get; set; }
            public string VPOPDocNumber { get; set; }
            public string VPOPDBDocNumber { get; set; }
            public string BillofSale { get; set; }
            public string BOSDocNumber { get; set; }
            public string BOSDBDocNumber { get; set; }
            public string SwornAffidavit { get; set; }
            public string SADocNbr { get; set; }
            public string SADBDocNbr { get; set; }
            public string SupportingDocumentation { get; set; }
            public string SDDocNbr { get; set; }
            public string SDDBDocNbr { get; set; }
            public string LoadApplication { get; set; }
            public string LADocNbr { get; set; }
            public string LADBDocNbr { get; set; }
            /// <summary>
            /// The last triple follows the same order as the others. All eighteen strings start
            /// null on the instance the outer model creates.
            /// </summary>
            public string Other { get; set; }
            public string OthDocNumber { get; set; }
            public string OthDBDocNumber { get; set; }
        }

        /// <summary>
        /// One row of the TrailerDetailRow grid.
        /// </summary>
        public class TrailerDetailRow
        {
            /// <summary>
            /// Three text fields per trailer. The model year is a string, and nothing here requires
            /// any field to be filled.
            /// </summary>
            public string TrailerMake { get; set; }
            public string TrailerModelYear { get; set; }
            public string TrailerVIN { get; set; }
        }

        /// <summary>
        /// One row of the FeeDetailRow grid.
        /// </summary>
        public class FeeDetailRow
        {
            /// <summary>
            /// Adjustment, ManualAdjAmt and hdfManualAdjAmt are strings, so adjustment amounts must
            /// be parsed before they can be combined with the decimal fee fields.
            /// </summary>
            public string Adjustment { get; set; }
            public string DisplayInFooter { get; set; }
            /// <summary>
            /// FeeAmount, OriginalFeeAmount and TotalDue are decimals that default to 0, unlike the
            /// string FeeAmount of BulkRenewalPermitDetailsVM.FeeDetail. No member recomputes
            /// TotalDue from the others, so it holds whatever was assigned.
            /// </summary>
            public decimal FeeAmount { get; set; }
            public string FeeCode { get; set; }
            public string FeeDescription { get; set; }
            public string GlCode { get; set; }
            public string hdfManualAdjAmt { get; set; }
            /// <summary>
            /// isWaivable and VisibleF are strings while WaiveF is a bool, so comparing them needs
            /// a conversion.
            /// </summary>
            public string isWaivable { get; set; }
            public string Jur { get; set; }
            public string ManualAdjAmt { get; set; }
            public decimal OriginalFeeAmount { get; set; }
            /// <summary>
            /// Quntity and Vehiclecount are text, not numbers, so they need parsing before any
            /// arithmetic.
            /// </summary>
            public string Quntity { get; set; }
            public string SrvfeeAmt { get; set; }
            public string SrvFeeType { get; set; }
            public decimal TotalDue { get; set; }
            public string Vehiclecount { get; set; }
            public string VisibleF { get; set; }
            public bool WaiveF { get; set; }
            /// <summary>
            /// A single string, not a list, so only one value fits per fee row.
            /// </summary>
            public string WaiverReasonsSelect { get; set; }
        }
    }
}
