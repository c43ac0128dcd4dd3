/*
 * Holds a flat set of string names as members of one class that has no methods, so callers write
 * PermitCRFields.Name instead of the literal text. Most values repeat the member name letter for
 * letter. Some values carry spaces, trailing periods or a different spelling or case, and several
 * members share one value. The const members are copied into any caller at compile time. The block
 * of static string members is read at run time and can be reassigned. No member refers to another,
 * so the order of declaration has no effect on any value.
 */
using System;
using System.Web;
using System.Web.UI;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// No constructor is declared, so C# supplies a public parameterless one, but every member is
    /// const or static, so an instance gives access to nothing extra.
    /// </summary>
    public class PermitCRFields
    {
        /// <summary>
        /// Where a value matches its member name, renaming the member with a refactoring tool
        /// leaves the string unchanged. The value has to be edited by hand, and code comparing
        /// against the old text then stops matching.
        /// </summary>
        public const string CustomerNo = "CustomerNo";
        public const string UsdotNbr = "UsdotNbr";
        public const string RegistrantName = "RegistrantName";
        public const string PhysicalAddress1 = "PhysicalAddress1";
        public const string PhysicalAddress2 = "PhysicalAddress2";
        public const string PhysicalAddress3 = "PhysicalAddress3";
        /// <summary>
        /// MailingAdderss1 to MailingAdderss3 keep the spelling of their member names.
        /// MailingAddress1 to MailingAddress3 further down hold differently spelled text, so the
        /// two sets are separate keys. Text stored under one set is not found under the other.
        /// </summary>
        public const string MailingAdderss1 = "MailingAdderss1";
        public const string MailingAdderss2 = "MailingAdderss2";
        public const string MailingAdderss3 = "MailingAdderss3";
        public const string OtherAddress1 = "OtherAddress1";
        public const string OtherAddress2 = "OtherAddress2";
        public const string OtherAddress3 = "OtherAddress3";
        public const string Phone = "Phone";
        public const string TIN = "TIN";
        public const string AccountNbr = "AccountNbr";
        public const string EMailId = "EMailId";
        public const string NotificationDate = "NotificationDate";
        public const string FaxNo = "FaxNo";
        public const string PermitNbr = "PermitNbr";
        public const string PermitType = "PermitType";
        public const string PermitYear = "PermitYear";
        /// <summary>
        /// Day1 to Day5 are five independent keys, and nothing here links them into a sequence. A
        /// further day needs its own member and value.
        /// </summary>
        public const string Day1 = "Day1";
        public const string Day2 = "Day2";
        public const string Day3 = "Day3";
        public const string Day4 = "Day4";
        public const string Day5 = "Day5";
        public const string PermitEffDt = "PermitEffDt";
        public const string PermitExpDt = "PermitExpDt";
        public const string PermitIssueDt = "PermitIssueDt";
        public const string RequestedBy = "RequestedBy";
        public const string IssuedBy = "IssuedBy";
        public const string IssuedTo = "IssuedTo";
        public const string PermitStatus = "PermitStatus";
        public const string SuppNo = "SuppNo";
        public const string SuppEffDt = "SuppEffDt";
        public const string TransactionType = "TransactionType";
        public const string SeeCondition = "SeeCondition";
        public const string RunDate = "RunDate";
        public const string Header1 = "Header1";
        public const string Header2 = "Header2";
        public const string Header3 = "Header3";
        public const string Header4 = "Header4";
        public const string UserId = "UserId";
        public const string Date1Label = "Date1Label";
        public const string Date1 = "Date1";
        public const string FromDateLabel = "FromDateLabel";
        public const string FromDate = "FromDate";
        public const string ToDateLabel = "ToDateLabel";
        public const string ToDate = "ToDate";
        public const string OriginState = "OriginState";
        public const string OriginAddress = "OriginAddress";
        public const string DestinationState = "DestinationState";
        public const string DestinationAddress = "DestinationAddress";
        public const string City = "City";
        public const string Route = "Route";
        public const string Vin = "Vin";
        public const string UnitNbr = "UnitNbr";
        public const string BodyStyle = "BodyStyle";
        public const string VehicleType = "VehicleType";
        public const string PlateNbr = "PlateNbr";
        public const string ModelMake = "ModelMake";
        public const string ModelYear = "ModelYear";
        public const string Height = "Height";
        public const string Width = "Width";
        public const string Length = "Length";
        public const string Weight = "Weight";
        public const string SingleAxleWeight = "SingleAxleWeight";
        public const string TandemAxleWeight = "TandemAxleWeight";
        public const string TripleAxleWeight = "TripleAxleWeight";
        public const string QuadAxleWeight = "QuadAxleWeight";
        public const string Owner = "Owner";
        public const string Lessor = "Lessor";
        public const string UnladenWeight = "UnladenWeight";
        public const string TitleJur = "TitleJur";
        public const string TLicNo = "TLicNo";
        public const string LoadType = "LoadType";
        public const string LoadMake = "LoadMake";
        public const string OverhangFront = "OverhangFront";
        public const string OverhangRear = "OverhangRear";
        public const string DeckSpaceUsedFront = "DeckSpaceUsedFront";
        public const string DeckSpaceUsedRear = "DeckSpaceUsedRear";
        public const string DeckSpaceUnusedFront = "DeckSpaceUnusedFront";
        public const string DeckSpaceUnusedRear = "DeckSpaceUnusedRear";
        public const string Warnings = "Warnings";
        /// <summary>
        /// From, To, From_Date, To_Date, FromDate and ToDate hold six different strings, so none of
        /// them matches another in an ordinal comparison.
        /// </summary>
        public const string From = "From";
        public const string To = "To";
        public const string ViaLocation = "ViaLocation";
        public const string Direction = "Direction";
        public const string Distance = "Distance";
        public const string CumulativeDistance = "CumulativeDistance";
        public const string TotalDistance = "TotalDistance";
        public const string Image1 = "Image1";
        public const string Image2 = "Image2";
        public const string Image3 = "Image3";
        public const string WaterMarkText = "WaterMarkText";
        public const string InvoiceNbr = "InvoiceNbr";
        public const string AdminFees = "AdminFees";
        public const string InvoiceDt = "InvoiceDt";
        public const string InvoiceAmtDue = "InvoiceAmtDue";
        public const string DepositAmt = "DepositAmt";
        public const string ManAdjAmt = "ManAdjAmt";
        public const string InvoiceYearMonth = "InvoiceYearMonth";
        public const string StatementNbr = "StatementNbr";
        public const string StatementDt = "StatementDt";
        public const string StatementDueDt = "StatementDueDt";
        public const string InterestAmt = "InterestAmt";
        public const string PenaltyAmt = "PenaltyAmt";
        public const string ControlNbr = "ControlNbr";
        public const string TotalFees = "TotalFees";
        public const string TotalDue = "TotalDue";
        public const string Key1 = "Key1";
        public const string Key2 = "Key2";
        public const string PaymentType = "PaymentType";
        /// <summary>
        /// Each amount from CashAmt to RefundToCarrierAmt has a Total-prefixed counterpart below,
        /// eight pairs in all. PaymentAmt and GrandTotalPayment have no such partner.
        /// </summary>
        public const string PaymentAmt = "PaymentAmt";
        public const string PaymentRefNbr = "PaymentRefNbr";
        public const string CashAmt = "CashAmt";
        public const string CheckAmt = "CheckAmt";
        public const string WireAmt = "WireAmt";
        public const string CreditCardPaymentAmt = "CreditCardPaymentAmt";
        public const string EscrowAmt = "EscrowAmt";
        public const string ECheckPaymentAmt = "ECheckPaymentAmt";
        public const string RefundToEscrowAmt = "RefundToEscrowAmt";
        public const string RefundToCarrierAmt = "RefundToCarrierAmt";
        public const string TotalCashAmt = "TotalCashAmt";
        public const string TotalCheckAmt = "TotalCheckAmt";
        public const string TotalWireAmt = "TotalWireAmt";
        public const string TotalCreditCardPaymentAmt = "TotalCreditCardPaymentAmt";
        public const string TotalEscrowAmt = "TotalEscrowAmt";
        public const string TotalECheckPaymentAmt = "TotalECheckPaymentAmt";
        public const string TotalRefundToEscrowAmt = "TotalRefundToEscrowAmt";
        public const string TotalRefundToCarrierAmt = "TotalRefundToCarrierAmt";
        public const string GrandTotalPayment = "GrandTotalPayment";
        public const string County = "County";
        public const string Serial = "Serial";
        public const string MilePost = "MilePost";
        public const string FeatureCrossed = "FeatureCrossed";
        public const string FaceCarried = "FaceCarried";
        public const string Orientation = "Orientation";
        public const string Restriction = "Restriction";
        /// <summary>
        /// PermitNo and PermitNbr hold different text, so they are separate keys and not
        /// interchangeable.
        /// </summary>
        public const string PermitNo = "PermitNo";
        public const string PermitCd = "PermitCd";
        public const string From_Date = "From_Date";
        public const string To_Date = "To_Date";

        /// <summary>
        /// Permit_Status differs from PermitStatus only by the underscore, which is enough for them
        /// to be distinct keys.
        /// </summary>
        public const string Permit_Status = "Permit_Status";
        /// <summary>
        /// AxleSeqNbr and AxleNbr, NoOfTires and NbrOfTires, and EquipmentType and EquipType are
        /// three pairs of similar names with different values, so each member is its own key.
        /// </summary>
        public const string AxleSeqNbr = "AxleSeqNbr";
        /// <summary>
        /// This member has the same simple name as the class GenUtil.Util.OO.EquipmentType. Inside
        /// PermitCRFields the name EquipmentType resolves to this string constant, so code placed
        /// in this class that needs the class must qualify it with its namespace.
        /// </summary>
        public const string EquipmentType = "EquipmentType";
        public const string NoOfTires = "NoOfTires";
        public const string AxleCapacity = "AxleCapacity";
        public const string TireWidth = "TireWidth";
        public const string TireRating = "TireRating";
        public const string AxleWeight = "AxleWeight";
        public const string AxleSpacing = "AxleSpacing";
        public const string FeeType = "FeeType";
        public const string FeeAmount = "FeeAmount";
        public const string GLCode = "GLCode";
        public const string Waive = "Waive";
        public const string NoOfPermitsReq = "NoOfPermitsReq";
        /// <summary>
        /// From here to SplConditionsNewVal most members come in OldVal/NewVal pairs whose values
        /// differ only in that suffix. The pairs are not always adjacent: MaxGrossWeightNewVal sits
        /// after the fee pairs, far from MaxGrossWeightOldVal.
        /// </summary>
        public const string PNameOldVal = "PNameOldVal";
        public const string PDescOldVal = "PDescOldVal";
        public const string PCatOldVal = "PCatOldVal";
        public const string DurationOldVal = "DurationOldVal";
        public const string EffDateOldVal = "EffDateOldVal";
        public const string ExpDateOldVal = "ExpDateOldVal";
        public const string PStatusOldVal = "PStatusOldVal";
        public const string SuppLoadTypesOldVal = "SuppLoadTypesOldVal";
        public const string DefaultLoadTypeOldVal = "DefaultLoadTypeOldVal";
        public const string NoOfAmendOldVal = "NoOfAmendOldVal";
        public const string NoOfReplaceOldVal = "NoOfReplaceOldVal";
        public const string NoOfHoldOldVal = "NoOfHoldOldVal";
        public const string HoldDurationOldVal = "HoldDurationOldVal";
        public const string PNameNewVal = "PNameNewVal";
        public const string PDescNewVal = "PDescNewVal";
        public const string PCatNewVal = "PCatNewVal";
        public const string DurationNewVal = "DurationNewVal";
        public const string EffDateNewVal = "EffDateNewVal";
        public const string ExpDateNewVal = "ExpDateNewVal";
        public const string PStatusNewVal = "PStatusNewVal";
        public const string SuppLoadTypesNewVal = "SuppLoadTypesNewVal";
        public const string DefaultLoadTypeNewVal = "DefaultLoadTypeNewVal";
        public const string NoOfAmendNewVal = "NoOfAmendNewVal";
        public const string NoOfReplaceNewVal = "NoOfReplaceNewVal";
        public const string NoOfHoldNewVal = "NoOfHoldNewVal";
        public const string HoldDurationNewVal = "HoldDurationNewVal";
        public const string AddrPhyOldVal = "AddrPhyOldVal";
        public const string AddrMailOldVal = "AddrMailOldVal";
        public const string AddrIssuedAtOldVal = "AddrIssuedAtOldVal";
        /// <summary>
        /// AddrRequestedByOld ends in "Old", not "OldVal", and its value matches the member name. A
        /// key formed by appending "OldVal" to "AddrRequestedBy" would therefore not equal it, even
        /// though its partner AddrRequestedByNewVal does follow the NewVal pattern.
        /// </summary>
        public const string AddrRequestedByOld = "AddrRequestedByOld";
        public const string AddrPhyNewVal = "AddrPhyNewVal";
        public const string AddrMailNewVal = "AddrMailNewVal";
        public const string AddrIssuedAtNewVal = "AddrIssuedAtNewVal";
        public const string AddrRequestedByNewVal = "AddrRequestedByNewVal";
        public const string CustMotorCarrierOldVal = "CustMotorCarrierOldVal";
        public const string CustMotorCarrierNewVal = "CustMotorCarrierNewVal";
        public const string LDScrOldVal = "LDScrOldVal";
        public const string LDScrNewVal = "LDScrNewVal";
        public const string RoutingScrOldVal = "RoutingScrOldVal";
        public const string RoutingScrNewVal = "RoutingScrNewVal";
        public const string BillingScrOldVal = "BillingScrOldVal";
        public const string BillingScrNewVal = "BillingScrNewVal";
        public const string PaymentScrOldVal = "PaymentScrOldVal";
        public const string PaymentScrNewVal = "PaymentScrNewVal";
        /// <summary>
        /// TripReqOldval ends in lowercase "val" in both name and value. An ordinal comparison with
        /// "TripReqOldVal" fails, while a case-insensitive one succeeds.
        /// </summary>
        public const string TripReqOldval = "TripReqOldval";
        public const string TripReqNewVal = "TripReqNewVal";
        /// <summary>
        /// The old member's prefix is AddPoweUnit and the new one's is AddPowerUnit. The two keys
        /// of this pair therefore cannot be built from one shared prefix plus OldVal or NewVal.
        /// </summary>
        public const string AddPoweUnitOldVal = "AddPoweUnitOldVal";
        public const string AddPowerUnitNewVal = "AddPowerUnitNewVal";
        public const string PowerUnitOldVal = "PowerUnitOldVal";
        public const string PowerUnitNewVal = "PowerUnitNewVal";
        public const string TrailerOldVal = "TrailerOldVal";
        public const string TrailerNewVal = "TrailerNewVal";
        public const string AddTrailerOldVal = "AddTrailerOldVal";
        public const string AddTrailerNewVal = "AddTrailerNewVal";
        public const string PilotVehOldVal = "PilotVehOldVal";
        public const string PilotVehNewVal = "PilotVehNewVal";
        public const string RegOnlyOldVal = "RegOnlyOldVal";
        public const string RegOnlyNewVal = "RegOnlyNewVal";
        public const string SelfIssuedOldVal = "SelfIssuedOldVal";
        public const string SelfIssuedNewVal = "SelfIssuedNewVal";
        public const string InsuranceReqOldVal = "InsuranceReqOldVal";
        public const string InsuranceReqNewVal = "InsuranceReqNewVal";
        public const string CustPilotServiceOldVal = "CustPilotServiceOldVal";
        public const string CustPilotServiceNewVal = "CustPilotServiceNewVal";
        public const string CustServiceProOldVal = "CustServiceProOldVal";
        public const string CustServiceProNewVal = "CustServiceProNewVal";
        public const string MinHeightOldVal = "MinHeightOldVal";
        public const string MinHeightNewVal = "MinHeightNewVal";
        public const string MinLengthOldVal = "MinLengthOldVal";
        public const string MinWidthOldVal = "MinWidthOldVal";
        public const string MinWidthNewVal = "MinWidthNewVal";
        public const string MinLengthNewVal = "MinLengthNewVal";
        public const string MinGrossWeightOldVal = "MinGrossWeightOldVal";
        public const string MinGrossWeightNewVal = "MinGrossWeightNewVal";
        public const string MaxHeightOldVal = "MaxHeightOldVal";
        public const string MaxHeightNewVal = "MaxHeightNewVal";
        public const string MaxWidthOldVal = "MaxWidthOldVal";
        public const string MaxWidthNewVal = "MaxWidthNewVal";
        public const string MaxLengthOldVal = "MaxLengthOldVal";
        public const string MaxLengthNewVal = "MaxLengthNewVal";
        public const string MaxGrossWeightOldVal = "MaxGrossWeightOldVal";
        public const string SingleAxleOldVal = "SingleAxleOldVal";
        public const string DoubleAxleOldVal = "DoubleAxleOldVal";
        public const string TripleAxleOldVal = "TripleAxleOldVal";
        public const string QuadAxleOldVal = "QuadAxleOldVal";
        /// <summary>
        /// The values of SingleAxleNewVal, DoubleAxleNewVal and TripleAxleNewVal end in lowercase
        /// "Newval", unlike their member names and unlike QuadAxleNewVal. For example,
        /// SingleAxleNewVal yields "SingleAxleNewval", so an ordinal match against
        /// "SingleAxleNewVal" fails. Any matching key elsewhere must use the value's exact casing.
        /// </summary>
        public const string SingleAxleNewVal = "SingleAxleNewval";
        public const string DoubleAxleNewVal = "DoubleAxleNewval";
        public const string TripleAxleNewVal = "TripleAxleNewval";
        public const string QuadAxleNewVal = "QuadAxleNewVal";
        public const string FeeCatOldVal = "FeeCatOldVal";
        public const string FeeCatNewVal = "FeeCatNewVal";
        public const string FeeTypeOldVal = "FeeTypeOldVal";
        public const string FeeTypeNewVal = "FeeTypeNewVal";
        public const string GLCodeOldVal = "GLCodeOldVal";
        public const string GLCodeNewVal = "GLCodeNewVal";
        /// <summary>
        /// FEffDateOldVal and FExpDateOldVal, with their NewVal partners, differ from EffDateOldVal
        /// and ExpDateOldVal by the leading F. These are separate keys.
        /// </summary>
        public const string FEffDateOldVal = "FEffDateOldVal";
        public const string FExpDateOldVal = "FExpDateOldVal";
        public const string FEffDateNewVal = "FEffDateNewVal";
        public const string FExpDateNewVal = "FExpDateNewVal";
        public const string FeeAmountOldVal = "FeeAmountOldVal";
        public const string FeeAmountNewVal = "FeeAmountNewVal";
        public const string MaxGrossWeightNewVal = "MaxGrossWeightNewVal";
        public const string SplFNameOldVal = "SplFNameOldVal";
        public const string SplFNameNewVal = "SplFNameNewVal";
        public const string SplFDescOldVal = "SplFDescOldVal";
        public const string SplFDescNewVal = "SplFDescNewVal";
        public const string SplFTypeOldVal = "SplFTypeOldVal";
        public const string SplFTypeNewVal = "SplFTypeNewVal";
        public const string SplFValidationOldVal = "SplFValidationOldVal";
        public const string SplFValidationNewVal = "SplFValidationNewVal";
        public const string SplFValuesOldVal = "SplFValuesOldVal";
        public const string SplFValuesNewVal = "SplFValuesNewVal";
        public const string SplFStatusOldVal = "SplFStatusOldVal";
        public const string SplFStatusNewVal = "SplFStatusNewVal";
        public const string SplConditionTextOldVal = "SplConditionTextOldVal";
        public const string SplConditionTextNewVal = "SplConditionTextNewVal";
        public const string SplConditionsOldVal = "SplConditionsOldVal";
        public const string SplConditionsNewVal = "SplConditionsNewVal";
        
        /// <summary>
        /// MailingAddress1 to MailingAddress3 differ from MailingAdderss1 to MailingAdderss3 above
        /// and from the static MailingAddress further down, so each is a separate key.
        /// </summary>
        public const string MailingAddress1 = "MailingAddress1";
        public const string MailingAddress2 = "MailingAddress2";
        public const string MailingAddress3 = "MailingAddress3";
        public const string IsBilingual = "IsBilingual";
        public const string CpyOrg = "CpyOrg";
        public const string PSecPaper = "PSecPaper";
        public const string BarcodeImage = "BarcodeImage";
        public const string BarcodeImage2 = "BarcodeImage2";
        public const string ShowAttachment = "ShowAttachment";
        public const string LegalName = "LegalName";
        public const string OperatingAs = "OperatingAs";
        public const string AccountNo = "AccountNo";
        public const string IssuingClerk = "IssuingClerk";
        public const string ApplicationNo = "ApplicationNo";
        public const string NoIfIdenticalPermits = "NoIfIdenticalPermits";
        public const string PermitNoList = "PermitNoList";
        /// <summary>
        /// Add1 to Add3, Address1 to Address4 and the Physical, Mailing and Other address members
        /// all hold different text, so none of them stands in for another.
        /// </summary>
        public const string Add1 = "Add1";
        public const string Add2 = "Add2";
        public const string Add3 = "Add3";
        public const string ReportTitle = "ReportTitle";
        public const string DeliveryMethodCd = "DeliveryMethodCd";
        public const string DeliveryMethod = "DeliveryMethod";
        public const string CourierName = "CourierName";
        public const string CourierAccountNo = "CourierAccountNo";
        public const string CourierPhoneNo = "CourierPhoneNo";
        public const string PickUpLocation = "PickUpLocation";
        public const string Tel = "Tel";
        public const string Fax = "Fax";
        public const string VCEFileNo = "VCEFileNo";
        /// <summary>
        /// The value of CvorNcsLabel is "CvorNscLabel", with two letters in a different order from
        /// the member name. Likewise, CvorNcsVal yields "CvorNscVal", the same text as the static
        /// CvorNscVal below. Those two members are therefore one key under two names, unless the
        /// static one is reassigned.
        /// </summary>
        public const string CvorNcsLabel = "CvorNscLabel";
        public const string CvorNcsVal = "CvorNscVal";
        public const string IssueDate = "IssueDate";
        public const string EvaluatedBy = "EvaluatedBy";
        public const string EvaluationDate = "EvaluationDate";
        public const string EvalOnly = "EvalOnly";
        public const string CarrIdnt = "CarrIdnt";
        public const string EquipType = "EquipType";
        public const string AxleNbr = "AxleNbr";
        public const string NbrOfTires = "NbrOfTires";
        public const string MfgRating = "MfgRating";
        public const string NormalLoad = "NormalLoad";
        public const string ReducedLoad = "ReducedLoad";
        public const string ExceptionalLoad = "ExceptionalLoad";
        public const string N_AGVWR = "N_AGVWR";
        public const string R_AGVWR = "R_AGVWR";
        public const string E_AGVWR = "E_AGVWR";

        public const string TruckImage = "TruckImage";

        public const string KSAddLine1 = "KSAddLine1";
        public const string Signature = "Signature";
        public const string Make = "Make";
        public const string Model = "Model";
        public const string CMR = "CMR";
        /// <summary>
        /// Not every F-suffixed member has an E partner. OverLength, OverWidth and OverHeight pair
        /// their F form with an unsuffixed member, and EnhancedPermitWeightF stands alone. By
        /// contrast, EnText/FrText, SpecialFieldE/F and CvorNscE/F form full pairs.
        /// </summary>
        public const string EnText = "EnText";
        public const string FrText = "FrText";
        public const string SeqNbr = "SeqNbr";
        public const string CondApplyNormalF = "CondApplyNormalF";
        public const string CondApplyReducedF = "CondApplyReducedF";
        public const string CondApplyExceptionalF = "CondApplyExceptionalF";
        public const string PermitName = "PermitName";
        public const string GenSvcPmtName = "GenSvcPmtName";

        public const string SpecialFieldE = "SpecialFieldE";
        public const string SpecialFieldF = "SpecialFieldF";
        /// <summary>
        /// From here through SuppType the members are static fields, not const. Any code may assign
        /// them, and a new value is then seen by every later reader in the process. They cannot
        /// appear in switch case labels or attribute arguments, which accept only constants.
        /// </summary>
        public static string OldDocumentName = "OldDocumentName";
        public static string Status = "Status";
        public static string NewDocumentName = "NewDocumentName";
        public static string PermitFee = "PermitFee";
        public static string Date = "Date";
        public static string Time = "Time";
        public static string Cvor = "Cvor";
        /// <summary>
        /// MailingAddress has no digit suffix and so differs from MailingAddress1 to
        /// MailingAddress3 and MailingAdderss1 to MailingAdderss3.
        /// </summary>
        public static string MailingAddress = "MailingAddress";
        public static string NscNo = "NscNo";
        public static string CvorNscE = "CvorNscE";
        public static string CvorNscF = "CvorNscF";
        public static string CvorNscVal = "CvorNscVal";
        public static string AuthorizingMovementE = "AuthorizingMovementE";
        public static string AuthorizingMovementF = "AuthorizingMovementF";
        public static string StartDate = "StartDate";
        public static string EndDate = "EndDate";
        public static string OverLength = "OverLength";
        public static string OverLengthF = "OverLengthF";
        public static string OverWidth = "OverWidth";
        public static string OverWidthF = "OverWidthF";
        public static string OverHeight = "OverHeight";
        public static string OverHeightF = "OverHeightF";
        public static string OverWeight = "OverWeight";
        public static string EnhancedPermitWeightF = "EnhancedPermitWeightF";
        /// <summary>
        /// originE starts with a lowercase letter in both name and value, so an ordinal comparison
        /// with "OriginE" fails. originF does the same, while DestinationE and DestinationF beside
        /// them start uppercase.
        /// </summary>
        public static string originE = "originE";
        public static string originF = "originF";
        public static string DestinationE = "DestinationE";
        public static string DestinationF = "DestinationF";
        public static string ViaKingHighwayE = "ViaKingHighwayE";
        public static string ViaKingHighwayF = "ViaKingHighwayF";
        public static string AnnualPermitConE = "AnnualPermitConE";
        public static string AnnualPermitConF = "AnnualPermitConF";
        public static string Catagory = "Catagory";
        /// <summary>
        /// There is no StartDate2 or EndDate2. StartDate1, StartDate3 and the unsuffixed StartDate
        /// are three separate keys, and EndDate follows the same pattern.
        /// </summary>
        public static string StartDate1 = "StartDate1";
        public static string EndDate1 = "EndDate1";
        public static string StartDate3 = "StartDate3";
        public static string EndDate3 = "EndDate3";
        public static string HeaderEn = "HeaderEn";
        public static string HeaderFr = "HeaderFr";
        public static string OverWeightE = "OverWeightE";
        public static string OverWeightF = "OverWeightF";
        public static string SuppType = "SuppType";

        /// <summary>
        /// From here many values are display text with spaces or a trailing period, so they differ
        /// from similarly named members above. For example, Account_No yields "Account No." while
        /// AccountNo yields "AccountNo", and Legal_Name yields "Legal Name" while LegalName yields
        /// "LegalName".
        /// </summary>
        public const string Account_No = "Account No.";
        public const string Legal_Name = "Legal Name";
        public const string Origin = "Origin";
        public const string Destination = "Destination";
        public const string TravelDistance = "Travel Distance";

        public const string TravelDateRange = "Travel Date Range";
        public const string OverallWidth = "Overall Width";
        public const string OverallLength = "Overall Length";
        public const string OverallHeight = "Overall Height";
        public const string TotalWeight = "Total Weight";
        /// <summary>
        /// AGWVR has its letters in a different order from the AGVWR part of N_AGVWR, R_AGVWR and
        /// E_AGVWR, so a substring search for one does not find the others.
        /// </summary>
        public const string AGWVR = "AGWVR";
        public const string EscortCategery = "Escort Categery";
        /// <summary>
        /// From ContactName on, the values go back to text without spaces. The spaced style resumes
        /// with Service_Provider.
        /// </summary>
        public const string ContactName = "ContactName";
        public const string Reminder = "Reminder";
        public const string Name = "Name";
        public const string Clerk = "Clerk";
        public const string Address1 = "Address1";
        public const string Address2 = "Address2";
        public const string Address3 = "Address3";
        public const string Address4 = "Address4";
        public const string PermitDetail = "PermitDetail";
        /// <summary>
        /// PermitEffDate and PermitExpDate differ from PermitEffDt and PermitExpDt above, and from
        /// EffDate and ExpDate below. Each is a separate key.
        /// </summary>
        public const string PermitEffDate = "PermitEffDate";
        public const string PermitExpDate = "PermitExpDate";
        public const string AuthorizedMovementOf = "AuthorizedMovementOf";

        public const string Bitfld = "Bitfld";
        public const string Fee = "Fee";

        public const string AssignedUser = "AssignedUser";
        public const string IssuedLocation = "IssuedLocation";
        public const string AssignedWorkgroup = "AssignedWorkgroup";
        public const string IssuedFromDate = "IssuedFromDate";
        public const string IssuedTodate = "IssuedTodate";
        public const string AvgElapsedTime = "AvgElapsedTime";
        public const string Service_Provider = "Service Provider";
        /// <summary>
        /// The value is "LastUpdatedDate", longer than the member name. A text search for the value
        /// will not turn up this member by its name.
        /// </summary>
        public const string LastUpdDate = "LastUpdatedDate";
        public const string Application_No = "Application No.";
        public const string Permit_Type = "Permit Type";
        public const string Transaction_Type = "Transaction Type";
        /// <summary>
        /// This value contains brackets and a slash as well as spaces. Any format that treats those
        /// characters specially has to receive it escaped or quoted.
        /// </summary>
        public const string Submitted_By = "Submitted By [Internal/Web]";
        public const string Application_Entered_By = "Application Entered By";
        public const string Application_Entered_TS = "Application Entered TS";
        public const string Permit_Issued_By = "Permit Issued By";
        public const string Permit_Issued_TS = "Permit Issued TS";
        public const string Elapsed_Time = "Elapsed Time";
        /// <summary>
        /// Assigned_Workgroup and Assigned_User differ from AssignedWorkgroup and AssignedUser
        /// above only by the space in their values.
        /// </summary>
        public const string Assigned_Workgroup = "Assigned Workgroup";
        public const string Assigned_User = "Assigned User";
        public const string Workgroup_Entry_TS = "Workgroup Entry TS";
        public const string Workgroup_Exit_TS = "Workgroup Exit TS";
        public const string Submission_Date = "Submission Date";

        /// <summary>
        /// AccountNbrLedger, PermitTypeLedger and InvNoLedger end with a period, which keeps them
        /// distinct from AccountNbr and PermitType. TransTypeLedger has no period and holds the
        /// same text as TransType further down.
        /// </summary>
        public const string AccountNbrLedger = "AccountNbr.";
        public const string PermitTypeLedger = "PermitType.";
        public const string InvNoLedger = "InvNo.";
        public const string TransTypeLedger = "TransType";

        public const string FromDateLedger = "FromDateLedger";
        public const string ToDateLedger = "ToDateLedger";
        public const string PaymentdateLedger = "PaymentdateLedger";
        public const string OfficeIDLedger = "OfficeIDLedger";
        /// <summary>
        /// These uppercase values match their member names exactly. An ordinal comparison with a
        /// mixed-case form such as "Amendment" or "New_Permit" fails.
        /// </summary>
        public const string AMENDMENT = "AMENDMENT";
        public const string HOLD = "HOLD";
        public const string NEW_FLEET_PERMIT = "NEW_FLEET_PERMIT";
        public const string NEW_PERMIT = "NEW_PERMIT";
        public const string REFUND = "REFUND";
        public const string FLEET_REPLACEMENT = "FLEET_REPLACEMENT";
        public const string FLEET_RENEWAL = "FLEET_RENEWAL";
        public const string RENEWAL = "RENEWAL";
        public const string REPLACEMENT = "REPLACEMENT";
        public const string NEW_VCE = "NEW_VCE";
        public const string UserIdLedger = "UserIdLedger";


        public const string REFUND_Office_Total = "REFUND_Office_Total";
        public const string REFUND_Grand_Total = "REFUND_Grand_Total";
        /// <summary>
        /// LegalNameLedger, SuppNoLedger and PaymentTypeLedger drop the suffix in their values.
        /// They equal LegalName, SuppNo and PaymentType respectively, so each pair is one key under
        /// two names. Editing one value splits the pair.
        /// </summary>
        public const string LegalNameLedger = "LegalName";
        public const string SuppNoLedger = "SuppNo";
        public const string AmountPaidLedger = "AmountPaid";
        public const string AuthCodeLedger = "AuthCode";
        public const string PaymentTypeLedger = "PaymentType";
        public const string SupStatusLedger = "SupStatus";
        public const string PaymentStatusLedger = "PaymentStatus";
        public const string ReportNameLedger = "ReportName";

        /// <summary>
        /// Like the spaced members above, these hold display text. For example, Issue_Date yields
        /// "Issue Date" while IssueDate yields "IssueDate", and Payment_No ends with a period.
        /// </summary>
        public const string Cart_ID = "Cart ID";
        public const string Transaction_Key = "Transaction Key";
        public const string Payment_No = "Payment No.";
        public const string Payment_Method = "Payment Method";
        public const string Payment_Amount = "Payment Amount";
        public const string Payment_Date = "Payment Date";
        public const string Issue_Date = "Issue Date";

        // Automatic Payment Processing Report

        public const string Field1 = "Field1";
        /// <summary>
        /// Field2 to Field7 continue the numbered run begun by Field1. The digit is part of each
        /// value, so the values are distinct only through that digit.
        /// </summary>
        public const string Field2 = "Field2";
        public const string Field3 = "Field3";
        public const string Field4 = "Field4";
        public const string Field5 = "Field5";
        public const string Field6 = "Field6";
        public const string Field7 = "Field7";
        // Ends reports fields

        // Reports fields for Dashboard Knowlegde Share

        //Start Permit Count Report
        public const string OfficeID = "OfficeID";
        public const string PermitCount = "PermitCount";
        public const string Years = "Years";
        public const string DataLabel = "DataLabel";

        //end Permit Count Report

        //Start Permit Renewal Report

        public const string PermitFees = "PermitFees";
        /// <summary>
        /// Region, RestRegion and SearchRegion all hold "Region", so these three names produce one
        /// key.
        /// </summary>
        public const string Region = "Region";
        public const string TransType = "TransType";

        //end Permit Renewal Report

        //Start Permit Report (Permit per Portal)

        public const string OfficeId = "OfficeId";
        /// <summary>
        /// OfficeId in this group differs from OfficeID in the Permit Count group only by the case
        /// of the final letter. An ordinal comparison keeps them apart, while a dictionary built
        /// with StringComparer.OrdinalIgnoreCase would treat them as one key.
        /// </summary>
        public const string AnnualC = "AnnualC";
        /// <summary>
        /// AnnualC/AnnualF, SingleC/SingleF, ProjectC/ProjectF, SVCC/SVCF and
        /// CertificateC/CertificateF form five C/F pairs. Each pair differs only in the last
        /// letter.
        /// </summary>
        public const string AnnualF = "AnnualF";
        public const string SingleC = "SingleC";
        public const string SingleF = "SingleF";
        public const string ProjectC = "ProjectC";
        public const string ProjectF = "ProjectF";
        public const string SVCC = "SVCC";
        public const string SVCF = "SVCF";
        public const string CertificateC = "CertificateC";
        public const string CertificateF = "CertificateF";

        // End Permit Report (Permit per Portal)

        //End Reports fields for Dashboard Knowlegde Share

        // Start Property Restriction Report

        public const string OrderNbr = "OrderNbr";
        public const string DistanceRef = "DistanceRef";
        public const string Identification = "Identification";
        public const string GNO = "GNO";
        public const string Code = "Code";
        public const string RoadWay = "RoadWay";
        public const string HoriClearance = "HoriClearance";
        public const string VertClearance = "VertClearance";
        public const string Lane = "Lane";
        public const string PostLoad = "PostLoad";
        public const string District = "District";
        public const string Site = "Site";
        public const string Rivision = "Rivision";
        public const string Description = "Description";
        /// <summary>
        /// Reason here and RestReason below hold the same text, so they are one key under two
        /// names.
        /// </summary>
        public const string Reason = "Reason";
        public const string Restriction_Eff_Dt = "Restriction_Eff_Dt";
        public const string Restriction_Exp_Dt = "Restriction_Exp_Dt";

        // End Property Restriction Report

        //Start Truck Route Report

        public const string GVW = "GVW";
        public const string Constatus = "Constatus";
        public const string WarningMsg = "WarningMsg";
        public const string ContactInfo = "ContactInfo";
        public const string IsTemporaryError = "IsTemporaryError";
        public const string IsTemporaryWarning = "IsTemporaryWarning";
        public const string IsSeasonalWarning = "IsSeasonalWarning";
        public const string IsEscortWarnig = "IsEscortWarnig";
        public const string TotalHorizClrnce = "TotalHorizClrnce";
        public const string IsPermanentRestriction = "IsPermanentRestriction";

        //End Truck Route Report

        //Start Seasonal Restriction Search Report

        public const string HighwayName = "HighwayName";
        public const string RestStatus = "RestStatus";
        /// <summary>
        /// GVWeight equals GVW, and ReducedWidth, ReducedHeight and ReducedLength equal Width,
        /// Height and Length. The Rest-prefixed members below equal Region, Reason, WarningMsg and
        /// ContactInfo. Because both sides are const, they cannot drift apart at run time, but
        /// editing one value at the source separates the pair.
        /// </summary>
        public const string GVWeight = "GVW";
        public const string ReducedWidth = "Width";
        public const string ReducedHeight = "Height";
        public const string ReducedLength = "Length";
        public const string RestRegion = "Region";
        public const string RestReason = "Reason";
        public const string RestWarningMsg = "WarningMsg";
        public const string RestContactInfo = "ContactInfo";

        // End Seasonal Restriction Search Report

        //Start Seasonal Restriction Details Report

        public const string Closure = "Closure";
        public const string EffDate = "EffDate";
        public const string ExpDate = "ExpDate";
        public const string Comment = "Comment";
        public const string Notified = "Notified";

        // End Seasonal Restriction Details Report

       
        public const string HwayName = "HighwayName";
        public const string SearchRegion = "Region";
        public const string SearchStatus = "Status";
        public const string RestFromDate = "FromDate";
        public const string RestToDate = "ToDate";

        // Start Seasonal Restriction Map/ Schedule Report

        public const string SeasonalRestrictionType = "SeasonalRestrictionType";
        public const string ReducedLoadRestrictionZone = "ReducedLoadRestrictionZone";
        public const string Schedule = "Schedule";

        // End Seasonal Restriction Map/ Schedule Report

       

        public const string SenderFaxNo = "SenderFaxNo";
        public const string SenderPhoneNo = "SenderPhoneNo";
        public const string RecipientFaxNo = "RecipientFaxNo";

        // End Dashboard Pay by Court Order Payment


        public const string Auth_Code = "Auth Code";
        public const string Masked_Credit_Card_Number = "Masked Credit Card Number";



    }
}
