/*
 * Holds one vehicle supplement record as a long list of private fields and auto-properties, most
 * reachable both through a PascalCase property and through a pair of get/set methods that read and
 * write the same storage. The copy constructor builds a new instance by assigning a source
 * instance's values one by one. getString turns the object into one string by converting each
 * value to text, passing it to DtoEncryptDecrypt.stringEncryption and appending "##", in one fixed
 * order. setObject reverses this: stringDecryption turns such a string into an array, and a
 * running index assigns each slot to the field written at that position, so both methods must
 * always list fields in the same order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Helper class
    /// </summary>
    [Serializable]
    public class VehicleSupplementDto
    {

        /// <summary>
        /// Each private field below is the only storage for its value. Where a field has both a
        /// property and get/set methods, both routes reach this same field, so a value set through
        /// one is returned by the other. Fields without an initializer start at zero, null or
        /// DateTime.MinValue by type until something assigns them.
        /// </summary>
        private int vehId;
        private int seqNo;
        private int regId;
        /// <summary>
        /// accountno is the first value getString writes and slot 0 that setObject reads; it is
        /// exposed as AccountNo and through getAccountNo/setAccountNo.
        /// </summary>
        private int accountno;
        /// <summary>
        /// The short fields such as fleetno are written with Convert.ToString and read back through
        /// StringUtil.ConvertToShort, so 0 is written as "0" and never as an empty value.
        /// </summary>
        private short fleetno;
        /// <summary>
        /// fltExpYr goes by two different names: the property FltExpYr and the methods
        /// getFltExpCcYy/setFltExpCcYy. getString and setObject use the methods, so both names must
        /// keep pointing at this one field.
        /// </summary>
        private short fltExpYr;
        /// <summary>
        /// fltExpM likewise sits behind the property FltExpM and the methods
        /// getFltExpMm/setFltExpMm.
        /// </summary>
        private short fltExpM;
        /// <summary>
        /// suppNo's methods are getSupNo/setSupNo, spelled with one p, while the property is
        /// SuppNo.
        /// </summary>
        private short suppNo;
        /// <summary>
        /// vehicleSrvcTs is always written through StringUtil.DateTimeToString, even while it still
        /// holds DateTime.MinValue, unlike the effective and delete dates, which are written as
        /// empty when unset.
        /// </summary>
        private DateTime vehicleSrvcTs;
        private int srvcTransId;
        /// <summary>
        /// String fields like cabCardF start as null. getString writes a null one as an empty value
        /// and trims any other before encrypting it, so " Y " is encrypted as "Y" and surrounding
        /// spaces are not kept in the record.
        /// </summary>
        private string cabCardF;
        private string cabCardPrintf;
        private string invAssignf;
        private string admF;
        private string titleF;
        private string tmpAuthF;
        private string fedVehUseTaxF;
        private string chngSupEffDTF;
        private string plateReturnedF;
        private string tfrPlateType;
        private string tfrPlateCcYy;
        private short tfrFrmFleetCcYy;
        private short tfrFrmFleetMm;
        private string calrarioF;
        private string calrarioTrlF;
        private string safeF;
        private string cntyPlateType;
        private string cntyUseTaxExempt;
        private string newPlateF;
        /// <summary>
        /// newStkrF starts as an empty string instead of null, so getNewStkrF on a fresh instance
        /// returns ""; getString writes null and "" alike.
        /// </summary>
        private string newStkrF = "";
        private string personalizedF;
        private string mfrmUpdtF;
        private string mfrmPayId;
        private string oldMfrmPayId;
        private string distinctiveTagF ;
        private string advalorenF;
        private string salesTaxF;
        private string nonUseF;
        private string citationF;
        private string wgtIncrsF;
        private string chngOwnerF;
        private string otherDocF;
        private string vehUsedF;
        private string mcoF;
        private string tfr180DayF;
        private string cabCardReturnF;
        private string tfrPlateNbr;
        private int tfrFrmAcNbr;
        private short tfrFrmFleetNbr;
        private short tfrFrmSupNbr;
        private string cntyPlateNbr;
        private short tmpAuthDaysNbr;
        private short creditMm;
        private string srvcTypeInd;
        private string ralrorelSpecialTrkInd;
        private string delReasonInd;
        /// <summary>
        /// vehSupEffDt and delDt use DateTime.MinValue to mean no date: getString writes MinValue
        /// as an encrypted empty value, and setObject turns an empty slot back into MinValue.
        /// </summary>
        private DateTime vehSupEffDt;
        private DateTime delDt;
        /// <summary>
        /// createTs is written with StringUtil.DateTimeToString and no MinValue test; on reading,
        /// an empty slot for it becomes MinValue and anything else is parsed with
        /// StringUtil.ConvertToDateTime.
        /// </summary>
        private DateTime createTs;
        private string createUserId;
        private DateTime lastUpdTs;
        /// <summary>
        /// getString writes a null or all-space lastUpdUserId as an empty value, and setObject
        /// stores an empty slot for it as null, while the other string fields keep "" as read.
        /// </summary>
        private string lastUpdUserId;
        private string overrideF;
        private string moreDocsF;
        private string comments;
        /// <summary>
        /// shortTermLeageFlag starts as string.Empty, so ShortTermLeageFlag is never null on a
        /// newly built instance.
        /// </summary>
        private string shortTermLeageFlag = string.Empty;
        /// <summary>
        /// chargeReplaceVehiclePermitF and stickerFeeOverride have properties only, no get/set
        /// methods; getString, setObject and the copy constructor all go through those properties.
        /// </summary>
        private string chargeReplaceVehiclePermitF;
        private string stickerFeeOverride;
        private string feeCompInd;
        private string otherStatePlateNo;
        /// <summary>
        /// otherStateExpDate is written with DateTime.ToString(), which formats with the current
        /// culture rather than through StringUtil, and only when it differs from MinValue;
        /// otherwise an empty value is written.
        /// </summary>
        private DateTime otherStateExpDate;
        /// <summary>
        /// plateType and stickerType start as a single space and have only
        /// getPlateType/setPlateType and getStickerType/setStickerType as accessors, no properties.
        /// </summary>
        private string plateType = " ";
        private string stickerType = " ";

        // back portion of wingts and fees
        private DateTime backRegExpCcYyMm ;
        /// <summary>
        /// backRegExpCcYyMm above is a DateTime despite its CcYyMm suffix, while regExpCcYyMm below
        /// is a String; the first is written with DateTime.ToString() and parsed back with
        /// ConvertToDateTime, the second is trimmed and kept as text. backWgt, backMonthQ and
        /// regMonthQ are written with plain ToString() and read back with ConvertToInt or
        /// ConvertToShort.
        /// </summary>
        private int backWgt;
        private short backMonthQ;
        private String regExpCcYyMm;
        private short regMonthQ;
        /// <summary>
        /// cntyWgt is an int? and starts as null. getString writes it with the nullable ToString,
        /// which gives an empty string for null, and setObject hands ConvertToInt's int result to
        /// setCntyWgt, so after reading it always holds a number.
        /// </summary>
        private int? cntyWgt;
        /// <summary>
        /// trlFeeInvDate follows the otherStateExpDate scheme: ToString() when set, empty when
        /// MinValue; on reading, a slot that trims to empty becomes MinValue.
        /// </summary>
        private DateTime trlFeeInvDate;

        private string hvutTyp;    // use fuel ind HVUT ILRS
        private string pltFeeOvrrdF;
        private string cabCardFeeOvrrdF;
        private string stkrAssignF;
        private string tearFeeOvrrd;

        /// <summary>
        /// lesseeCustNo is read by getLesseeCust and set by setLesseeCustNo, two different method
        /// stems; getString writes it without trimming, unlike most string fields.
        /// </summary>
        private String lesseeCustNo;
        /// <summary>
        /// latePenaltyFlag starts as an empty string; the copy constructor reads this field of the
        /// source directly rather than through getLatePenaltyFlag.
        /// </summary>
        private string latePenaltyFlag = "";

        /// <summary>
        /// officeId has only the OfficeId property; in the record it sits between LatePenaltyFlag
        /// and ChargeReplaceVehiclePermitF.
        /// </summary>
        private string officeId;

        #region IRPVehicle
        /// <summary>
        /// The fields in this region have properties only. getString writes them through those
        /// properties, and the copy constructor reaches some through the property and some through
        /// the source's private field, which C# allows because the source is the same class.
        /// </summary>
        private string forReporting;
        private string existingPlateF;
        private string existingPlateNbr;
        private string waiveF;
        /// <summary>
        /// plateReturnDate is written through StringUtil.DateToString when set and as empty when
        /// MinValue; setObject assigns this field directly, using MinValue when the slot trims to
        /// empty.
        /// </summary>
        private DateTime plateReturnDate;
        private string refundInd;
        /// <summary>
        /// The decimal fields here start at 0 and are written with decimal.ToString(), which
        /// follows the current culture and keeps the value's scale, so 12.50m becomes "12.50" where
        /// the decimal separator is a period; setObject reads them with
        /// StringUtil.ConvertToDecimal.
        /// </summary>
        private decimal taxAdjAmount;
        private decimal countyCreditConsumedAmt;
        /// <summary>
        /// lienHolder and luggageF are written without trimming; only a null one is replaced by an
        /// empty value.
        /// </summary>
        private string lienHolder;
        private string workStationId;
        /// <summary>
        /// cntyCreditAmt is exposed as CNTYCreditAmt and is stored apart from the
        /// CntyStateCreditAmt and CntyStateCreditConAmt auto-properties; each of the three has its
        /// own slot in the record.
        /// </summary>
        private decimal cntyCreditAmt;
        private string luggageF;
        private int horsePower;
        /// <summary>
        /// vinOverrideF and leaseType are exposed as VINOverrideF and LEASEType, and setObject
        /// stores their slots exactly as they come from stringDecryption.
        /// </summary>
        private string vinOverrideF;
        private string leaseType;

        #endregion IRPVehicle
        /// <summary>
        /// The auto-properties from here down have compiler-generated storage, so the copy
        /// constructor, getString and setObject can reach them only through the property; their
        /// defaults are MinValue, 0 or null by type.
        /// </summary>
        public DateTime CntyPlateExpDT { get; set; }
        public decimal CntyStateCreditAmt { get; set; }
        public decimal CntyStateCreditConAmt { get; set; }
        public decimal CntyStateAmt { get; set; }
        public decimal CntyFee { get; set; }
        public string CalrarioSptruckF { get; set; }
        public string ChangePurchaseDateF { get; set; }
        public string BaseJurCreditWaiveF { get; set; }
        /// <summary>
        /// CreditPermitAmount and ActualCreditPermitAmount are two separate amounts; both are
        /// written with decimal.ToString() and read back with ConvertToDecimal, just ahead of
        /// PermitNo and PermitIssueDate in the record.
        /// </summary>
        public decimal CreditPermitAmount { get; set; }
        public decimal ActualCreditPermitAmount { get; set; }
        /// <summary>
        /// getString passes PermitNo through Convert.ToString(string), which returns its argument,
        /// so a null PermitNo reaches stringEncryption as null rather than as "".
        /// </summary>
        public string PermitNo { get; set; }
        /// <summary>
        /// PermitIssueDate is written through StringUtil.DateToString when set and as empty at
        /// MinValue; setObject maps a slot that trims to empty back to MinValue.
        /// </summary>
        public DateTime PermitIssueDate { get; set; }

        /// <summary>
        /// getString writes the three current inspection fees and ParkingFee first and the three
        /// Original* fees after them, so ParkingFee sits between the two fee groups in the record;
        /// setObject reads them in that same order.
        /// </summary>
        public decimal InspectionFee { get; set; }
        public decimal ReInspectionFee { get; set; }
        public decimal LateInspectionFee { get; set; }
        public decimal OriginalInspectionFee { get; set; }
        public decimal OriginalReInspectionFee { get; set; }
        public decimal OriginalLateInspectionFee { get; set; }
        public decimal ParkingFee { get; set; }

        /// <summary>
        /// The three *Ovrrd strings start as empty strings; each is trimmed when written and
        /// assigned unchanged when read.
        /// </summary>
        private string inspectionFeeOvrrd = "";
        private string reInspectionFeeOvrrd = "";
        private string lateInspectionFeeOvrrd = "";
        public string InspectionFeeOvrrd
        {
            get { return inspectionFeeOvrrd; }
            set { inspectionFeeOvrrd = value; }
        }
        public string ReInspectionFeeOvrrd
        {
            get { return reInspectionFeeOvrrd; }
            set { reInspectionFeeOvrrd = value; }
        }
        public string LateInspectionFeeOvrrd
        {
            get { return lateInspectionFeeOvrrd; }
            set { lateInspectionFeeOvrrd = value; }
        }

        /// <summary>
        /// Mileage is a long and is read back with StringUtil.ConvertToLongInt, not ConvertToInt,
        /// so it can hold values beyond the int range.
        /// </summary>
        public long Mileage { get; set; }
        public string MileageType { get; set; }
        /// <summary>
        /// CountyCode and HighwayDistCode are ints written with ToString() and read with
        /// ConvertToInt, so an unset code travels as "0".
        /// </summary>
        public int CountyCode { get; set; }
        public int HighwayDistCode { get; set; }
        public string OperationTypeCode { get; set; }
        /// <summary>
        /// remanufacture, pltExpDT and ActualDistanceV start as empty strings. Remanufacture and
        /// ActualDistanceVerified are written without trimming, with only null replaced by an empty
        /// value.
        /// </summary>
        private string remanufacture = "";
        private string pltExpDT = "";
        /// <summary>
        /// ActualDistanceV is the storage behind the ActualDistanceVerified property below; the
        /// field name differs from the property name.
        /// </summary>
        private string ActualDistanceV = "";
        public string Remanufacture
        {
            get { return remanufacture; }
            set { remanufacture = value; }
        }
        public string PltExpDT
        {
            get { return pltExpDT; }
            set { pltExpDT = value; }
        }
        public string ActualDistanceVerified
        {
            get { return ActualDistanceV; }
            set { ActualDistanceV = value; }
        }

        /// <summary>
        /// These four auto-properties are written through StringUtil.trimToEmpty and read back
        /// unchanged from their slots.
        /// </summary>
        public string PortLocation { get; set; }
        public string BadgeNumber { get; set; }
        public string SecondPlateF { get; set; }
        public string SecondPlateFeeOverrideF { get; set; }

        /// <summary>
        /// The fields from mcs150F to hstExemptionCd start as empty strings, and the int? and
        /// decimal? fields after them start as null.
        /// </summary>
        private string mcs150F = "";
        private string privateDealerF = "";
        private string dealerName = "";
        private string dealerPlateState = "";
        private string purchLoc = "";
        private string hstSalesTypeInd = "";
        private string hstExemptionCd = "";
        /// <summary>
        /// The hst numbers are int? and are written with Convert.ToString, which turns a null into
        /// an empty string; setObject stores ConvertToInt's result, so each holds a number after
        /// reading.
        /// </summary>
        private int? hstNbr;
        private int? hstSellDealerNbr;
        private int? hstSellDealerOvrNbr;
        private int? hstBuyerDealerNbr;
        private int? hstBuyerDealerOvrNbr;
        /// <summary>
        /// taxableM is a decimal?: the TaxableM property can set it to null, but setTaxableM
        /// accepts only a plain decimal.
        /// </summary>
        private decimal? taxableM;

        /// <summary>
        /// chargeReplaceValueStickerF starts as an empty string; getString tests the property for
        /// null and then trims this field, which is the same value.
        /// </summary>
        private string chargeReplaceValueStickerF = "";

        //added for issue 78011
        private string cabCardComment = " ";


        /// <summary>
        /// The parameterless constructor leaves every field at its initializer or type default,
        /// giving an instance that setObject can fill from a record string.
        /// </summary>
        public VehicleSupplementDto()
        {
        }
        //For New SP

        public int VehID
        {
            // VehID ends in a capital D while the methods are getVehId/setVehId; all three use
            // vehId, which is slot 5 of the record.
            get { return vehId; }
            set { vehId = value; }
        }

        /// <summary>
        /// Get/set method pairs like this one do nothing beyond the matching property. The copy
        /// constructor, getString and setObject mostly call these methods, so renaming or removing
        /// one breaks those callers.
        /// </summary>
        public int getVehId()
        {
            return vehId;
        }
        public void setVehId(int value)
        {
            vehId = value;
        }

        public int SeqNo
        {
            // seqNo and regId are written after the audit fields, at slots 58 and 59, not next to
            // vehId.
            get { return seqNo; }
            set { seqNo = value; }
        }
        public int getSeqNo()
        {
            return seqNo;
        }
        public void setSeqNo(int value)
        {
            seqNo = value;
        }

        public int RegId
        {
            get { return regId; }
            set { regId = value; }
        }
        public int getRegId()
        {
            return regId;
        }
        public void setRegId(int value)
        {
            regId = value;
        }

        public int AccountNo
        {
            get { return accountno; }
            set { accountno = value; }
        }
        public int getAccountNo()
        {
            return accountno;
        }
        public void setAccountNo(int value)
        {
            accountno = value;
        }

        public short FleetNo
        {
            get { return fleetno; }
            set { fleetno = value; }
        }
        public short getFleetNo()
        {
            return fleetno;
        }
        public void setFleetNo(short value)
        {
            fleetno = value;
        }

        public short FltExpYr
        {
            get { return fltExpYr; }
            set { fltExpYr = value; }
        }
        public short getFltExpCcYy()
        {
            return fltExpYr;
        }
        public void setFltExpCcYy(short value)
        {
            fltExpYr = value;
        }

        public short FltExpM
        {
            get { return fltExpM; }
            set { fltExpM = value; }
        }
        public short getFltExpMm()
        {
            return fltExpM;
        }
        public void setFltExpMm(short value)
        {
            fltExpM = value;
        }

        public short SuppNo
        {
            get { return suppNo; }
            set { suppNo = value; }
        }
        public short getSupNo()
        {
            return suppNo;
        }
        public void setSupNo(short value)
        {
            suppNo = value;
        }

        public DateTime VehicleSrvcTs
        {
            get { return vehicleSrvcTs; }
            set { vehicleSrvcTs = value; }
        }
        public DateTime getVehicleSrvcTs()
        {
            return vehicleSrvcTs;
        }
        public void setVehicleSrvcTs(DateTime value)
        {
            vehicleSrvcTs = value;
        }

        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }
        public int getSrvcTransId()
        {
            return srvcTransId;
        }
        public void setSrvcTransId(int value)
        {
            srvcTransId = value;
        }

        public string CabCardF
        {
            // cabCardF is slot 8, the first of the string flags; it follows the numeric keys and
            // the service timestamp.
            get { return cabCardF; }
            set { cabCardF = value; }
        }
        public string getCabCardF()
        {
            return cabCardF;
        }
        public void setCabCardF(string value)
        {
            cabCardF = value;
        }

        public string CabCardPrintf
        {
            get { return cabCardPrintf; }
            set { cabCardPrintf = value; }
        }
        public string getCabCardPrintf()
        {
            return cabCardPrintf;
        }
        public void setCabCardPrintf(string value)
        {
            cabCardPrintf = value;
        }

        public string InvAssignf
        {
            get { return invAssignf; }
            set { invAssignf = value; }
        }
        public string getInvAssignf()
        {
            return invAssignf;
        }
        public void setInvAssignf(string value)
        {
            invAssignf = value;
        }

        public string AdmF
        {
            get { return admF; }
            set { admF = value; }
        }
        public string getAdmF()
        {
            return admF;
        }
        public void setAdmF(string value)
        {
            admF = value;
        }

        public string TitleF
        {
            get { return titleF; }
            set { titleF = value; }
        }
        public string getTitleF()
        {
            return titleF;
        }
        public void setTitleF(string value)
        {
            titleF = value;
        }

        public string TmpAuthF
        {
            get { return tmpAuthF; }
            set { tmpAuthF = value; }
        }
        public string getTmpAuthF()
        {
            return tmpAuthF;
        }
        public void setTmpAuthF(string value)
        {
            tmpAuthF = value;
        }

        public string FedVehUseTaxF
        {
            get { return fedVehUseTaxF; }
            set { fedVehUseTaxF = value; }
        }
        public string getFedVehUseTaxF()
        {
            return fedVehUseTaxF;
        }
        public void setFedVehUseTaxF(string value)
        {
            fedVehUseTaxF = value;
        }

        public string ChngSupEffDTF
        {
            get { return chngSupEffDTF; }
            set { chngSupEffDTF = value; }
        }
        public string getChngSupEffDTF()
        {
            return chngSupEffDTF;
        }
        public void setChngSupEffDTF(string value)
        {
            chngSupEffDTF = value;
        }

        public string PlateReturnedF
        {
            get { return plateReturnedF; }
            set { plateReturnedF = value; }
        }
        public string getPlateReturnedF()
        {
            return plateReturnedF;
        }
        public void setPlateReturnedF(string value)
        {
            plateReturnedF = value;
        }

        public string TfrPlateType
        {
            get { return tfrPlateType; }
            set { tfrPlateType = value; }
        }
        public string getTfrPlateType()
        {
            return tfrPlateType;
        }
        public void setTfrPlateType(string value)
        {
            tfrPlateType = value;
        }

        public string TfrPlateCcYy
        {
            // TfrPlateCcYy is text, while TfrFrmFleetCcYy below is a short, so the two year values
            // go through different conversions in getString and setObject.
            get { return tfrPlateCcYy; }
            set { tfrPlateCcYy = value; }
        }
        public string getTfrPlateCcYy()
        {
            return tfrPlateCcYy;
        }
        public void setTfrPlateCcYy(string value)
        {
            tfrPlateCcYy = value;
        }

        public short TfrFrmFleetCcYy
        {
            get { return tfrFrmFleetCcYy; }
            set { tfrFrmFleetCcYy = value; }
        }
        public short getTfrFrmFleetCcYy()
        {
            return tfrFrmFleetCcYy;
        }
        public void setTfrFrmFleetCcYy(short value)
        {
            tfrFrmFleetCcYy = value;
        }

        public short TfrFrmFleetMm
        {
            get { return tfrFrmFleetMm; }
            set { tfrFrmFleetMm = value; }
        }
        public short getTfrFrmFleetMm()
        {
            return tfrFrmFleetMm;
        }
        public void setTfrFrmFleetMm(short value)
        {
            tfrFrmFleetMm = value;
        }

        public string CalrarioF
        {
            get { return calrarioF; }
            set { calrarioF = value; }
        }
        public string getCalrarioF()
        {
            return calrarioF;
        }
        public void setCalrarioF(string value)
        {
            calrarioF = value;
        }

        public string CalrarioTrlF
        {
            get { return calrarioTrlF; }
            set { calrarioTrlF = value; }
        }
        public string getCalrarioTrlF()
        {
            return calrarioTrlF;
        }
        public void setCalrarioTrlF(string value)
        {
            calrarioTrlF = value;
        }

        public string SafeF
        {
            get { return safeF; }
            set { safeF = value; }
        }
        public string getSafeF()
        {
            return safeF;
        }
        public void setSafeF(string value)
        {
            safeF = value;
        }

        public string CntyPlateType
        {
            get { return cntyPlateType; }
            set { cntyPlateType = value; }
        }
        public string getCntyPlateType()
        {
            return cntyPlateType;
        }
        public void setCntyPlateType(string value)
        {
            cntyPlateType = value;
        }

        public string CntyUseTaxExempt
        {
            // CntyUseTaxExempt is declared beside CntyPlateType but written much later in the
            // record, right after TearFeeOvrrd, and setObject reads it at that later position.
            get { return cntyUseTaxExempt; }
            set { cntyUseTaxExempt = value; }
        }
        public string getCntyUseTaxExempt()
        {
            return cntyUseTaxExempt;
        }
        public void setCntyUseTaxExempt(string value)
        {
            cntyUseTaxExempt = value;
        }

        public string NewPlateF
        {
            get { return newPlateF; }
            set { newPlateF = value; }
        }
        public string getNewPlateF()
        {
            return newPlateF;
        }
        public void setNewPlateF(string value)
        {
            newPlateF = value;
        }

        public string NewStkrF
        {
            get { return newStkrF; }
            set { newStkrF = value; }
        }
        public string getNewStkrF()
        {
            return newStkrF;
        }
        public void setNewStkrF(string value)
        {
            newStkrF = value;
        }

        public string PersonalizedF
        {
            get { return personalizedF; }
            set { personalizedF = value; }
        }
        public string getPersonalizedF()
        {
            return personalizedF;
        }
        public void setPersonalizedF(string value)
        {
            personalizedF = value;
        }

        public string MfrmUpdtF
        {
            get { return mfrmUpdtF; }
            set { mfrmUpdtF = value; }
        }
        public string getMfrmUpdtF()
        {
            return mfrmUpdtF;
        }
        public void setMfrmUpdtF(string value)
        {
            mfrmUpdtF = value;
        }

        public string MfrmPayId
        {
            get { return mfrmPayId; }
            set { mfrmPayId = value; }
        }
        public string getMfrmPayId()
        {
            return mfrmPayId;
        }
        public void setMfrmPayId(string value)
        {
            mfrmPayId = value;
        }

        public string OldMfrmPayId
        {
            get { return oldMfrmPayId; }
            set { oldMfrmPayId = value; }
        }
        public string getOldMfrmPayId()
        {
            return oldMfrmPayId;
        }
        public void setOldMfrmPayId(string value)
        {
            oldMfrmPayId = value;
        }

        public string DistinctiveTagF
        {
            get { return distinctiveTagF; }
            set { distinctiveTagF = value; }
        }
        public string getDistinctiveTagF()
        {
            return distinctiveTagF;
        }
        public void setDistinctiveTagF(string value)
        {
            distinctiveTagF = value;
        }

        public string AdvalorenF
        {
            get { return advalorenF; }
            set { advalorenF = value; }
        }
        public string getAdvalorenF()
        {
            return advalorenF;
        }
        public void setAdvalorenF(string value)
        {
            advalorenF = value;
        }

        public string SalesTaxF
        {
            get { return salesTaxF; }
            set { salesTaxF = value; }
        }
        public string getSalesTaxF()
        {
            return salesTaxF;
        }
        public void setSalesTaxF(string value)
        {
            salesTaxF = value;
        }

        public string NonUseF
        {
            get { return nonUseF; }
            set { nonUseF = value; }
        }
        public string getNonUseF()
        {
            return nonUseF;
        }
        public void setNonUseF(string value)
        {
            nonUseF = value;
        }

        public string CitationF
        {
            get { return citationF; }
            set { citationF = value; }
        }
        public string getCitationF()
        {
            return citationF;
        }
        public void setCitationF(string value)
        {
            citationF = value;
        }

        public string WgtIncrsF
        {
            get { return wgtIncrsF; }
            set { wgtIncrsF = value; }
        }
        public string getWgtIncrsF()
        {
            return wgtIncrsF;
        }
        public void setWgtIncrsF(string value)
        {
            wgtIncrsF = value;
        }

        public string ChngOwnerF
        {
            get { return chngOwnerF; }
            set { chngOwnerF = value; }
        }
        public string getChngOwnerF()
        {
            return chngOwnerF;
        }
        public void setChngOwnerF(string value)
        {
            chngOwnerF = value;
        }

        public string OtherDocF
        {
            get { return otherDocF; }
            set { otherDocF = value; }
        }
        public string getOtherDocF()
        {
            return otherDocF;
        }
        public void setOtherDocF(string value)
        {
            otherDocF = value;
        }

        public string VehUsedF
        {
            get { return vehUsedF; }
            set { vehUsedF = value; }
        }
        public string getVehUsedF()
        {
            return vehUsedF;
        }
        public void setVehUsedF(string value)
        {
            vehUsedF = value;
        }

        public string McoF
        {
            // McoF is written after RegId, away from the other document flags, and through
            // Convert.ToString rather than a null check and Trim, so its text is not trimmed.
            get { return mcoF; }
            set { mcoF = value; }
        }
        public string getMcoF()
        {
            return mcoF;
        }
        public void setMcoF(string value)
        {
            mcoF = value;
        }

        public string Tfr180DayF
        {
            get { return tfr180DayF; }
            set { tfr180DayF = value; }
        }
        public string getTfr180DayF()
        {
            return tfr180DayF;
        }
        public void setTfr180DayF(string value)
        {
            tfr180DayF = value;
        }

        public string CabCardReturnF
        {
            get { return cabCardReturnF; }
            set { cabCardReturnF = value; }
        }
        public string getCabCardReturnF()
        {
            return cabCardReturnF;
        }
        public void setCabCardReturnF(string value)
        {
            cabCardReturnF = value;
        }

        public string TfrPlateNbr
        {
            get { return tfrPlateNbr; }
            set { tfrPlateNbr = value; }
        }
        public string getTfrPlateNbr()
        {
            return tfrPlateNbr;
        }
        public void setTfrPlateNbr(string value)
        {
            tfrPlateNbr = value;
        }

        public int TfrFrmAcNbr
        {
            get { return tfrFrmAcNbr; }
            set { tfrFrmAcNbr = value; }
        }
        public int getTfrFrmAcNbr()
        {
            return tfrFrmAcNbr;
        }
        public void setTfrFrmAcNbr(int value)
        {
            tfrFrmAcNbr = value;
        }

        public short TfrFrmFleetNbr
        {
            get { return tfrFrmFleetNbr; }
            set { tfrFrmFleetNbr = value; }
        }
        public short getTfrFrmFleetNbr()
        {
            return tfrFrmFleetNbr;
        }
        public void setTfrFrmFleetNbr(short value)
        {
            tfrFrmFleetNbr = value;
        }

        public short TfrFrmSupNbr
        {
            get { return tfrFrmSupNbr; }
            set { tfrFrmSupNbr = value; }
        }
        public short getTfrFrmSupNbr()
        {
            return tfrFrmSupNbr;
        }
        public void setTfrFrmSupNbr(short value)
        {
            tfrFrmSupNbr = value;
        }

        public string CntyPlateNbr
        {
            get { return cntyPlateNbr; }
            set { cntyPlateNbr = value; }
        }
        public string getCntyPlateNbr()
        {
            return cntyPlateNbr;
        }
        public void setCntyPlateNbr(string value)
        {
            cntyPlateNbr = value;
        }

        public short TmpAuthDaysNbr
        {
            get { return tmpAuthDaysNbr; }
            set { tmpAuthDaysNbr = value; }
        }
        public short getTmpAuthDaysNbr()
        {
            return tmpAuthDaysNbr;
        }
        public void setTmpAuthDaysNbr(short value)
        {
            tmpAuthDaysNbr = value;
        }

        public short CreditMm
        {
            get { return creditMm; }
            set { creditMm = value; }
        }
        public short getCreditMm()
        {
            return creditMm;
        }
        public void setCreditMm(short value)
        {
            creditMm = value;
        }

        public string SrvcTypeInd
        {
            get { return srvcTypeInd; }
            set { srvcTypeInd = value; }
        }
        public string getSrvcTypeInd()
        {
            return srvcTypeInd;
        }
        public void setSrvcTypeInd(string value)
        {
            srvcTypeInd = value;
        }

        public string RalrorelSpecialTrkInd
        {
            get { return ralrorelSpecialTrkInd; }
            set { ralrorelSpecialTrkInd = value; }
        }
        public string getRalrorelSpecialTrkInd()
        {
            return ralrorelSpecialTrkInd;
        }
        public void setRalrorelSpecialTrkInd(string value)
        {
            ralrorelSpecialTrkInd = value;
        }

        public string DelReasonInd
        {
            get { return delReasonInd; }
            set { delReasonInd = value; }
        }
        public string getDelReasonInd()
        {
            return delReasonInd;
        }
        public void setDelReasonInd(string value)
        {
            delReasonInd = value;
        }

        public DateTime VehSupEffDt
        {
            // VehSupEffDt holds DateTime.MinValue when no effective date is set; that is the value
            // getString writes as empty.
            get { return vehSupEffDt; }
            set { vehSupEffDt = value; }
        }
        public DateTime getVehSupEffDt()
        {
            return vehSupEffDt;
        }
        public void setVehSupEffDt(DateTime value)
        {
            vehSupEffDt = value;
        }

        public DateTime DelDt
        {
            get { return delDt; }
            set { delDt = value; }
        }
        public DateTime getDelDt()
        {
            return delDt;
        }
        public void setDelDt(DateTime value)
        {
            delDt = value;
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public DateTime getCreateTs()
        {
            return createTs;
        }
        public void setCreateTs(DateTime value)
        {
            createTs = value;
        }

        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        public string getCreateUserId()
        {
            return createUserId;
        }
        public void setCreateUserId(string value)
        {
            createUserId = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserId
        {
            // LastUpdUserId is the one string property setObject sets to null when its slot is
            // empty.
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        public string OverrideF
        {
            get { return overrideF; }
            set { overrideF = value; }
        }
        public string getOverrideF()
        {
            return overrideF;
        }
        public void setOverrideF(string value)
        {
            overrideF = value;
        }

        public string MoreDocsF
        {
            get { return moreDocsF; }
            set { moreDocsF = value; }
        }
        public string getMoreDocsF()
        {
            return moreDocsF;
        }
        public void setMoreDocsF(string value)
        {
            moreDocsF = value;
        }

        public string Comments
        {
            // Comments has its property here but its get/set methods after
            // ChargeReplaceVehiclePermitF and StickerFeeOverride, which have no methods of their
            // own.
            get { return comments; }
            set { comments = value; }
        }
        public string ChargeReplaceVehiclePermitF
        {
            get { return chargeReplaceVehiclePermitF; }
            set { chargeReplaceVehiclePermitF = value; }
        }
        public string StickerFeeOverride
        {
            get { return stickerFeeOverride; }
            set { stickerFeeOverride = value; }
        }

        public string getComments()
        {
            return comments;
        }
        public void setComments(string value)
        {
            comments = value;
        }


        public string ShortTermLeageFlag
        {
            get { return shortTermLeageFlag; }
            set { shortTermLeageFlag = value; }
        }
        public string getShortTermLeageFlag()
        {
            return shortTermLeageFlag;
        }
        public void setShortTermLeageFlag(string value)
        {
            shortTermLeageFlag = value;
        }

        public string FeeCompInd
        {
            get { return feeCompInd; }
            set { feeCompInd = value; }
        }
        public string getFeeCompInd()
        {
            return feeCompInd;
        }
        public void setFeeCompInd(string value)
        {
            feeCompInd = value;
        }

        public string OtherStatePlateNo
        {
            get { return otherStatePlateNo; }
            set { otherStatePlateNo = value; }
        }
        public string getOtherStatePlateNo()
        {
            return otherStatePlateNo;
        }
        public void setOtherStatePlateNo(string value)
        {
            otherStatePlateNo = value;
        }

        public DateTime OtherStateExpDate
        {
            get { return otherStateExpDate; }
            set { otherStateExpDate = value; }
        }
        public DateTime getOtherStateExpDate()
        {
            return otherStateExpDate;
        }
        public void setOtherStateExpDate(DateTime value)
        {
            otherStateExpDate = value;
        }

        public string getPlateType()
        {
            // getPlateType/setPlateType are the only accessors for plateType; no PlateType
            // property exists, so code using property syntax cannot reach it.
            return plateType;
        }
        public void setPlateType(string value)
        {
            plateType = value;
        }

        public string getStickerType()
        {
            return stickerType;
        }
        public void setStickerType(string value)
        {
            stickerType = value;
        }

        public DateTime BackRegExpCcYyMm
        {
            get { return backRegExpCcYyMm; }
            set { backRegExpCcYyMm = value; }
        }
        public DateTime getBackRegExpCcYyMm()
        {
            return backRegExpCcYyMm;
        }
        public void setBackRegExpCcYyMm(DateTime backRegExpCcYyMm)
        {
            // The parameter carries the field's name, so this. is what selects the field; without
            // it the assignment would only change the parameter and leave the field untouched.
            this.backRegExpCcYyMm = backRegExpCcYyMm;
        }

        public int BackWgt
        {
            get { return backWgt; }
            set { backWgt = value; }
        }
        public int getBackWgt()
        {
            return backWgt;
        }
        public void setBackWgt(int backWgt)
        {
            this.backWgt = backWgt;
        }

        public short BackMonthQ
        {
            get { return backMonthQ; }
            set { backMonthQ = value; }
        }
        public short getBackMonthQ()
        {
            return backMonthQ;
        }
        public void setBackMonthQ(short backMonthQ)
        {
            this.backMonthQ = backMonthQ;
        }

        public string RegExpCcYyMm
        {
            get { return regExpCcYyMm; }
            set { regExpCcYyMm = value; }
        }
        public String getRegExpCcYyMm()
        {
            // getRegExpCcYyMm returns the raw text; getString trims it and setObject stores the
            // decrypted slot unchanged.
            return regExpCcYyMm;
        }
        public void setRegExpCcYyMm(String regExpCcYyMm)
        {
            this.regExpCcYyMm = regExpCcYyMm;
        }

        public short RegMonthQ
        {
            get { return regMonthQ; }
            set { regMonthQ = value; }
        }
        public short getRegMonthQ()
        {
            return regMonthQ;
        }
        public void setRegMonthQ(short regMonthQ)
        {
            this.regMonthQ = regMonthQ;
        }

        public int? CntyWgt
        {
            get { return cntyWgt; }
            set { cntyWgt = value; }
        }
        public int? getCntyWgt()
        {
            // getCntyWgt returns the int? as is, null included; getString then turns a null into
            // an empty value.
            return cntyWgt;
        }
        public void setCntyWgt(int? cntyWgt)
        {
            this.cntyWgt = cntyWgt;
        }

        public DateTime TrlFeeInvDate
        {
            get { return trlFeeInvDate; }
            set { trlFeeInvDate = value; }
        }
        public DateTime getTrlFeeInvDate()
        {
            return trlFeeInvDate;
        }
        public void setTrlFeeInvDate(DateTime trlFeeInvDate)
        {
            this.trlFeeInvDate = trlFeeInvDate;
        }

        public string HVUTTyp
        {
            get { return hvutTyp; }
            set { hvutTyp = value; }
        }
        public string getHVUTTyp()
        {
            return hvutTyp;
        }
        public void setHVUTTyp(string value)
        {
            hvutTyp = value;
        }

        public string PltFeeOvrrdF
        {
            get { return pltFeeOvrrdF; }
            set { pltFeeOvrrdF = value; }
        }
        public string getPltFeeOvrrdF()
        {
            return pltFeeOvrrdF;
        }
        public void setPltFeeOvrrdF(string value)
        {
            pltFeeOvrrdF = value;
        }

        public string CabCardFeeOvrrdF
        {
            get { return cabCardFeeOvrrdF; }
            set { cabCardFeeOvrrdF = value; }
        }
        public string getCabCardFeeOvrrdF()
        {
            return cabCardFeeOvrrdF;
        }
        public void setCabCardFeeOvrrdF(string value)
        {
            cabCardFeeOvrrdF = value;
        }

        public string StkrAssignF
        {
            get { return stkrAssignF; }
            set { stkrAssignF = value; }
        }
        public string getStkrAssignF()
        {
            return stkrAssignF;
        }
        public void setStkrAssignF(string value)
        {
            stkrAssignF = value;
        }

        public string TearFeeOvrrd
        {
            get { return tearFeeOvrrd; }
            set { tearFeeOvrrd = value; }
        }
        public string getTearFeeOvrrd()
        {
            return tearFeeOvrrd;
        }
        public void setTearFeeOvrrd(string value)
        {
            tearFeeOvrrd = value;
        }

        public string LesseeCustNo
        {
            get { return lesseeCustNo; }
            set { lesseeCustNo = value; }
        }
        public String getLesseeCust()
        {
            // The getter is named getLesseeCust while the setter is setLesseeCustNo; both reach
            // lesseeCustNo.
            return lesseeCustNo;
        }
        public void setLesseeCustNo(String leCustNo)
        {
            lesseeCustNo = leCustNo;
        }

        public string LatePenaltyFlag
        {
            get { return latePenaltyFlag; }
            set { latePenaltyFlag = value; }
        }
        public string getLatePenaltyFlag()
        {
            return latePenaltyFlag;
        }
        public void setLatePenaltyFlag(string value)
        {
            latePenaltyFlag = value;
        }

        public string OfficeId
        {
            // OfficeId has no get/set method pair; getString, setObject and the copy constructor
            // use the property or the officeId field.
            get { return officeId; }
            set { officeId = value; }
        }
        public string ForReporting
        {
            get { return forReporting; }
            set { forReporting = value; }
        }
        public string ExistingPlateF
        {
            get { return existingPlateF; }
            set { existingPlateF = value; }
        }
        public string ExistingPlateNbr
        {
            get { return existingPlateNbr; }
            set { existingPlateNbr = value; }
        }
        public string WaiveF
        {
            get { return waiveF; }
            set { waiveF = value; }
        }
        public DateTime PlateReturnDate
        {
            // PlateReturnDate holds MinValue until a return date is set; getString writes MinValue
            // as empty.
            get { return plateReturnDate; }
            set { plateReturnDate = value; }
        }
        public string RefundInd
        {
            get { return refundInd; }
            set { refundInd = value; }
        }
        public decimal TaxAdjAmount
        {
            get { return taxAdjAmount; }
            set { taxAdjAmount = value; }
        }
        public decimal CountyCreditConsumedAmt
        {
            get { return countyCreditConsumedAmt; }
            set { countyCreditConsumedAmt = value; }
        }

        public string LienHolder
        {
            get { return lienHolder; }
            set { lienHolder = value; }
        }
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        public decimal CNTYCreditAmt
        {
            // CNTYCreditAmt is written with decimal.ToString() right after WorkStationId and read
            // back with ConvertToDecimal.
            get { return cntyCreditAmt; }
            set { cntyCreditAmt = value; }
        }
        public string LuggageF
        {
            get { return luggageF; }
            set { luggageF = value; }
        }
        public int HorsePower
        {
            get { return horsePower; }
            set { horsePower = value; }
        }
        public string VINOverrideF
        {
            get { return vinOverrideF; }
            set { vinOverrideF = value; }
        }
        public string LEASEType
        {
            get { return leaseType; }
            set { leaseType = value; }
        }

        public string Mcs150F
        {
            get { return mcs150F; }
            set { mcs150F = value; }
        }
        public string getMcs150F()
        {
            return mcs150F;
        }
        public void setMcs150F(string value)
        {
            mcs150F = value;
        }

        public string PrivateDealerF
        {
            get { return privateDealerF; }
            set { privateDealerF = value; }
        }
        public string getPrivateDealerF()
        {
            return privateDealerF;
        }
        public void setPrivateDealerF(string privateDealerF)
        {
            // The parameter shares the field's name, so this. picks the field as the assignment
            // target.
            this.privateDealerF = privateDealerF;
        }

        public string DealerName
        {
            get { return dealerName; }
            set { dealerName = value; }
        }
        public string getDealerName()
        {
            return dealerName;
        }
        public void setDealerName(string value)
        {
            dealerName = value;
        }

        public string DealerPlateState
        {
            get { return dealerPlateState; }
            set { dealerPlateState = value; }
        }
        public string getDealerPlateState()
        {
            return dealerPlateState;
        }
        public void setDealerPlateState(string value)
        {
            dealerPlateState = value;
        }

        public string PurchLoc
        {
            // PurchLoc is a property only, and getString reads the purchLoc field directly; both
            // routes reach the same value.
            get { return purchLoc; }
            set { purchLoc = value; }
        }
        public string HstSalesTypeInd
        {
            get { return hstSalesTypeInd; }
            set { hstSalesTypeInd = value; }
        }
        public int? HstNbr
        {
            get { return hstNbr; }
            set { hstNbr = value; }
        }
        public int? HstSellDealerNbr
        {
            get { return hstSellDealerNbr; }
            set { hstSellDealerNbr = value; }
        }
        public int? HstSellDealerOvrNbr
        {
            get { return hstSellDealerOvrNbr; }
            set { hstSellDealerOvrNbr = value; }
        }
        public int? HstBuyerDealerNbr
        {
            get { return hstBuyerDealerNbr; }
            set { hstBuyerDealerNbr = value; }
        }
        public int? HstBuyerDealerOvrNbr
        {
            get { return hstBuyerDealerOvrNbr; }
            set { hstBuyerDealerOvrNbr = value; }
        }
        public string HstExemptionCd
        {
            get { return hstExemptionCd; }
            set { hstExemptionCd = value; }
        }
        public decimal? TaxableM
        {
            get { return taxableM; }
            set { taxableM = value; }
        }
        public decimal? getTaxableM()
        {
            // getTaxableM returns the decimal?, so it can return null, while setTaxableM below
            // cannot store null.
            return taxableM;
        }
        public void setTaxableM(decimal value)
        {
            // A decimal argument is wrapped into the decimal? field, so after this call taxableM
            // always has a value; only the TaxableM property can clear it.
            taxableM = value;
        }

        public string ChargeReplaceValueStickerF
        {
            get { return chargeReplaceValueStickerF; }
            set { chargeReplaceValueStickerF = value; }
        }



        //Added for issue 78011
        public string CabCardComment
        {
            // cabCardComment starts as a single space rather than null or empty; getString writes
            // it through StringUtil.trimToEmpty as the last value of the record.
            get { return cabCardComment; }
            set { cabCardComment = value; }
        }
        public string getCabCardComment()
        {
            // getCabCardComment is what the copy constructor uses to read the source's comment.
            return cabCardComment;
        }
        public void setCabCardComment(string value)
        {
            cabCardComment = value;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="vehSuppDto"></param>
        public VehicleSupplementDto(VehicleSupplementDto vehSuppDto)
        {
            // Each value is copied from the source by plain assignment: value types are
            // duplicated, and strings are shared references, which cannot be altered because C#
            // strings are immutable. A null argument throws NullReferenceException here, before
            // any field is set.
            this.accountno = vehSuppDto.getAccountNo();
            this.fleetno = vehSuppDto.getFleetNo();
            this.fltExpYr = vehSuppDto.getFltExpCcYy();
            this.suppNo = vehSuppDto.getSupNo();
            this.fltExpM = vehSuppDto.getFltExpMm();
            this.cabCardReturnF = vehSuppDto.getCabCardReturnF();
            this.advalorenF = vehSuppDto.getAdvalorenF();
            this.titleF = vehSuppDto.getTitleF();
            this.citationF = vehSuppDto.getCitationF();
            this.fedVehUseTaxF = vehSuppDto.getFedVehUseTaxF();
            this.otherDocF = vehSuppDto.getOtherDocF();
            this.chngOwnerF = vehSuppDto.getChngOwnerF();
            this.salesTaxF = vehSuppDto.getSalesTaxF();
            this.nonUseF = vehSuppDto.getNonUseF();
            this.chngSupEffDTF = vehSuppDto.getChngSupEffDTF();
            // The audit values (creating and last-updating user and time) are copied too, so the
            // new object carries the source's timestamps rather than new ones.
            this.lastUpdUserId = vehSuppDto.getLastUpdUserId();
            this.lastUpdTs = vehSuppDto.getLastUpdTs();
            this.createUserId = vehSuppDto.getCreateUserId();
            this.createTs = vehSuppDto.getCreateTs();
            this.delDt = vehSuppDto.getDelDt();
            this.vehSupEffDt = vehSuppDto.getVehSupEffDt();
            this.delReasonInd = vehSuppDto.getDelReasonInd();
            this.ralrorelSpecialTrkInd = vehSuppDto.getRalrorelSpecialTrkInd();
            this.srvcTypeInd = vehSuppDto.getSrvcTypeInd();
            this.creditMm = vehSuppDto.getCreditMm();
            this.tmpAuthDaysNbr = vehSuppDto.getTmpAuthDaysNbr();
            this.cntyPlateNbr = vehSuppDto.getCntyPlateNbr();
            this.tfrFrmSupNbr = vehSuppDto.getTfrFrmSupNbr();
            this.tfrFrmFleetNbr = vehSuppDto.getTfrFrmFleetNbr();
            this.tfrFrmAcNbr = vehSuppDto.getTfrFrmAcNbr();
            this.tfrPlateNbr = vehSuppDto.getTfrPlateNbr();
            this.tfr180DayF = vehSuppDto.getTfr180DayF();
            this.mcoF = vehSuppDto.getMcoF();
            this.vehUsedF = vehSuppDto.getVehUsedF();
            this.wgtIncrsF = vehSuppDto.getWgtIncrsF();
            this.distinctiveTagF = vehSuppDto.getDistinctiveTagF();
            this.oldMfrmPayId = vehSuppDto.getOldMfrmPayId();
            this.mfrmPayId = vehSuppDto.getMfrmPayId();
            this.mfrmUpdtF = vehSuppDto.getMfrmUpdtF();
            this.personalizedF = vehSuppDto.getPersonalizedF();
            this.newStkrF = vehSuppDto.getNewStkrF();
            this.newPlateF = vehSuppDto.getNewPlateF();
            this.cntyPlateType = vehSuppDto.getCntyPlateType();
            this.cntyUseTaxExempt = vehSuppDto.getCntyUseTaxExempt();
            this.safeF = vehSuppDto.getSafeF();
            this.calrarioTrlF = vehSuppDto.getCalrarioTrlF();
            this.calrarioF = vehSuppDto.getCalrarioF();
            this.tfrFrmFleetMm = vehSuppDto.getTfrFrmFleetMm();
            this.tfrFrmFleetCcYy = vehSuppDto.getTfrFrmFleetCcYy();
            this.tfrPlateCcYy = vehSuppDto.getTfrPlateCcYy();
            this.tfrPlateType = vehSuppDto.getTfrPlateType();
            this.plateReturnedF = vehSuppDto.getPlateReturnedF();
            this.tmpAuthF = vehSuppDto.getTmpAuthF();
            this.admF = vehSuppDto.getAdmF();
            this.invAssignf = vehSuppDto.getInvAssignf();
            this.cabCardPrintf = vehSuppDto.getCabCardPrintf();
            this.cabCardF = vehSuppDto.getCabCardF();
            this.srvcTransId = vehSuppDto.getSrvcTransId();
            this.vehicleSrvcTs = vehSuppDto.getVehicleSrvcTs();
            this.regId = vehSuppDto.getRegId();
            this.seqNo = vehSuppDto.getSeqNo();
            // vehId, seqNo and regId are copied as well, so the new object holds the same vehId,
            // seqNo and regId values as the source.
            this.vehId = vehSuppDto.getVehId();
            this.overrideF = vehSuppDto.getOverrideF();
            this.moreDocsF = vehSuppDto.getMoreDocsF();
            this.comments = vehSuppDto.getComments();
            this.shortTermLeageFlag = vehSuppDto.getShortTermLeageFlag();
            this.feeCompInd = vehSuppDto.getFeeCompInd();
            this.otherStatePlateNo = vehSuppDto.getOtherStatePlateNo();
            this.otherStateExpDate = vehSuppDto.getOtherStateExpDate();

            //back reg items
            this.backRegExpCcYyMm = vehSuppDto.getBackRegExpCcYyMm();
            // The back-registration weight and month counts are copied along with the expiration
            // values.
            this.backWgt = vehSuppDto.getBackWgt();
            this.backMonthQ = vehSuppDto.getBackMonthQ();
            this.regExpCcYyMm = vehSuppDto.getRegExpCcYyMm();
            this.regMonthQ = vehSuppDto.getRegMonthQ();
            // Here the CabCardComment property on this object is assigned from the source's
            // getCabCardComment, mixing the two accessor styles; both reach cabCardComment.
            this.CabCardComment = vehSuppDto.getCabCardComment();
            //end back reg
            this.cntyWgt = vehSuppDto.getCntyWgt();
            this.trlFeeInvDate = vehSuppDto.getTrlFeeInvDate();
            this.lesseeCustNo = vehSuppDto.getLesseeCust();
            // latePenaltyFlag is read straight from the source's private field; C# allows that
            // because the source is an instance of the same class.
            this.latePenaltyFlag = vehSuppDto.latePenaltyFlag;
            this.ChargeReplaceVehiclePermitF = vehSuppDto.ChargeReplaceVehiclePermitF;
            this.StickerFeeOverride = vehSuppDto.StickerFeeOverride;


            // The IRPVehicle values are copied partly field to field and partly through
            // properties; each route ends at the same storage.
            this.existingPlateF = vehSuppDto.existingPlateF;
            this.plateReturnDate = vehSuppDto.PlateReturnDate;
            this.existingPlateNbr = vehSuppDto.existingPlateNbr;
            this.waiveF = vehSuppDto.waiveF;
            this.ForReporting = vehSuppDto.ForReporting;
            this.officeId = vehSuppDto.officeId;
            this.hvutTyp = vehSuppDto.hvutTyp;
            this.pltFeeOvrrdF = vehSuppDto.pltFeeOvrrdF;
            this.cabCardFeeOvrrdF = vehSuppDto.cabCardFeeOvrrdF;
            this.stkrAssignF = vehSuppDto.StkrAssignF;
            this.TearFeeOvrrd = vehSuppDto.TearFeeOvrrd;




            // The decimal amounts are copied through their properties, so the copy's amounts equal
            // the source's to the last digit and scale.
            this.TaxAdjAmount = vehSuppDto.TaxAdjAmount;
            this.CountyCreditConsumedAmt = vehSuppDto.CountyCreditConsumedAmt;
            this.RefundInd = vehSuppDto.RefundInd;
            this.lienHolder = vehSuppDto.lienHolder;
            this.workStationId = vehSuppDto.WorkStationId;
            this.cntyCreditAmt = vehSuppDto.CNTYCreditAmt;
            this.luggageF = vehSuppDto.LuggageF;
            this.horsePower = vehSuppDto.HorsePower;
            this.vinOverrideF = vehSuppDto.VINOverrideF;
            this.leaseType = vehSuppDto.LEASEType;



            // Auto-properties can be copied only through their properties, since their storage has
            // no name in code.
            CntyPlateExpDT = vehSuppDto.CntyPlateExpDT;
            CntyStateCreditAmt = vehSuppDto.CntyStateCreditAmt;
            CntyStateCreditConAmt = vehSuppDto.CntyStateCreditConAmt;
            CntyStateAmt = vehSuppDto.CntyStateAmt;
            CntyFee = vehSuppDto.CntyFee;
            CalrarioSptruckF = vehSuppDto.CalrarioSptruckF;
            ChangePurchaseDateF = vehSuppDto.ChangePurchaseDateF;
            BaseJurCreditWaiveF = vehSuppDto.BaseJurCreditWaiveF;

            // The current fees, ParkingFee and the Original* fees are copied separately, so the
            // copy keeps both the current and the original amounts.
            InspectionFee = vehSuppDto.InspectionFee;
            ReInspectionFee = vehSuppDto.ReInspectionFee;
            LateInspectionFee = vehSuppDto.LateInspectionFee;
            ParkingFee = vehSuppDto.ParkingFee;

            OriginalInspectionFee = vehSuppDto.OriginalInspectionFee;
            OriginalReInspectionFee = vehSuppDto.OriginalReInspectionFee;
            OriginalLateInspectionFee = vehSuppDto.OriginalLateInspectionFee;

            InspectionFeeOvrrd = vehSuppDto.InspectionFeeOvrrd;
            ReInspectionFeeOvrrd = vehSuppDto.ReInspectionFeeOvrrd;
            LateInspectionFeeOvrrd = vehSuppDto.LateInspectionFeeOvrrd;

            Mileage = vehSuppDto.Mileage;
            MileageType = vehSuppDto.MileageType;
            CountyCode = vehSuppDto.CountyCode;
            HighwayDistCode = vehSuppDto.HighwayDistCode;
            OperationTypeCode = vehSuppDto.OperationTypeCode;
            Remanufacture = vehSuppDto.Remanufacture;
            ActualDistanceVerified = vehSuppDto.ActualDistanceVerified;

            CreditPermitAmount = vehSuppDto.CreditPermitAmount;
            ActualCreditPermitAmount = vehSuppDto.ActualCreditPermitAmount;
            PermitNo = vehSuppDto.PermitNo;
            PermitIssueDate = vehSuppDto.PermitIssueDate;

            PortLocation = vehSuppDto.PortLocation;
            BadgeNumber = vehSuppDto.BadgeNumber;
            SecondPlateF = vehSuppDto.SecondPlateF;
            SecondPlateFeeOverrideF = vehSuppDto.SecondPlateFeeOverrideF;

            //IFTA fields.
            mcs150F = vehSuppDto.mcs150F;
            // The dealer and purchase fields are assigned field to field from the source.
            privateDealerF = vehSuppDto.privateDealerF;
            dealerName = vehSuppDto.dealerName;
            dealerPlateState = vehSuppDto.dealerPlateState;
            purchLoc = vehSuppDto.purchLoc;

            hstSalesTypeInd = vehSuppDto.hstSalesTypeInd;
            // The nullable numbers keep null when the source holds null, since the copy is a
            // direct assignment.
            hstNbr = vehSuppDto.hstNbr;
            hstSellDealerNbr = vehSuppDto.hstSellDealerNbr;
            hstSellDealerOvrNbr = vehSuppDto.hstSellDealerOvrNbr;
            hstBuyerDealerNbr = vehSuppDto.hstBuyerDealerNbr;
            hstBuyerDealerOvrNbr = vehSuppDto.hstBuyerDealerOvrNbr;
            hstExemptionCd = vehSuppDto.hstExemptionCd;

            chargeReplaceValueStickerF = vehSuppDto.chargeReplaceValueStickerF;

            // taxableM is copied as a decimal?, so a null in the source stays null here.
            taxableM = vehSuppDto.taxableM;



        }


        #region Serialization and Deserialization

        /// <summary>
        /// TRANSACTION LEVEL FIELDS(getString method)
        /// Formats a string using the data object
        /// </summary>
        /// <returns>the formatted string</returns>
        public string getString()
        {
            // record grows by concatenation, one encrypted value and one "##" separator for each
            // field.
            string record = "";
            // A new DtoEncryptDecrypt is created for each call and used for every field of the
            // record.
            DtoEncryptDecrypt endec = new DtoEncryptDecrypt();

            try
            {
                // AccountNo comes first with no separator before it, and every value, the last one
                // included, is followed by "##": three fields a, b and c become
                // enc(a)##enc(b)##enc(c)##. Each value is encrypted alone, so the separators stay
                // as plain text between them.
                record = (endec.stringEncryption(Convert.ToString(getAccountNo()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getFleetNo()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getFltExpCcYy()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getFltExpMm()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getSupNo()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getVehId())))
                    + "##";
                // StringUtil.DateTimeToString produces the text here; the Convert.ToString around
                // it returns that string as it is.
                record = record + (endec.stringEncryption(Convert.ToString(StringUtil.DateTimeToString(getVehicleSrvcTs())))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getSrvcTransId())))
                       + "##";
                // For string flags the pattern is that null becomes "", anything else is trimmed,
                // and the result is encrypted.
                record = record + (endec.stringEncryption((getCabCardF() == null) ? "" : getCabCardF().Trim())) + "##";
                record = record + (endec.stringEncryption((getCabCardPrintf() == null) ? "" : getCabCardPrintf().Trim())) + "##";
                record = record + (endec.stringEncryption((getInvAssignf() == null) ? "" : getInvAssignf().Trim())) + "##";
                record = record + (endec.stringEncryption((getAdmF() == null) ? "" : getAdmF().Trim())) + "##";
                record = record + (endec.stringEncryption((getTitleF() == null) ? "" : getTitleF().Trim())) + "##";
                record = record + (endec.stringEncryption((getTmpAuthF() == null) ? "" : getTmpAuthF().Trim())) + "##";
                record = record + (endec.stringEncryption((getFedVehUseTaxF() == null) ? "" : getFedVehUseTaxF().Trim())) + "##";
                record = record + (endec.stringEncryption((getChngSupEffDTF() == null) ? "" : getChngSupEffDTF().Trim())) + "##";
                record = record + (endec.stringEncryption((getPlateReturnedF() == null) ? "" : getPlateReturnedF().Trim())) + "##";
                record = record + (endec.stringEncryption((getTfrPlateType() == null) ? "" : getTfrPlateType().Trim())) + "##";
                record = record + (endec.stringEncryption((getTfrPlateCcYy() == null) ? "" : getTfrPlateCcYy().Trim())) + "##";
                // Short and int values use Convert.ToString, so 0 is written as "0", never as an
                // empty value.
                record = record + (endec.stringEncryption(Convert.ToString(getTfrFrmFleetCcYy()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getTfrFrmFleetMm()))) + "##";
                record = record + (endec.stringEncryption((getCalrarioF() == null) ? "" : getCalrarioF().Trim())) + "##";
                record = record + (endec.stringEncryption((getCalrarioTrlF() == null) ? "" : getCalrarioTrlF().Trim())) + "##";
                record = record + (endec.stringEncryption((getSafeF() == null) ? "" : getSafeF().Trim())) + "##";
                record = record + (endec.stringEncryption((getCntyPlateType() == null) ? "" : getCntyPlateType().Trim())) + "##";
                record = record + (endec.stringEncryption((getNewPlateF() == null) ? "" : getNewPlateF().Trim())) + "##";
                record = record + (endec.stringEncryption((getNewStkrF() == null) ? "" : getNewStkrF().Trim())) + "##";
                record = record + (endec.stringEncryption((getPersonalizedF() == null) ? "" : getPersonalizedF().Trim())) + "##";

                record = record + (endec.stringEncryption((getMfrmUpdtF() == null) ? "" : getMfrmUpdtF().Trim())) + "##";
                record = record + (endec.stringEncryption((getMfrmPayId() == null) ? "" : getMfrmPayId().Trim())) + "##";
                record = record + (endec.stringEncryption((getOldMfrmPayId() == null) ? "" : getOldMfrmPayId().Trim())) + "##";
                record = record + (endec.stringEncryption((getDistinctiveTagF() == null) ? "" : getDistinctiveTagF().Trim())) + "##";
                record = record + (endec.stringEncryption((getAdvalorenF() == null) ? "" : getAdvalorenF().Trim())) + "##";
                record = record + (endec.stringEncryption((getSalesTaxF() == null) ? "" : getSalesTaxF().Trim())) + "##";
                record = record + (endec.stringEncryption((getNonUseF() == null) ? "" : getNonUseF().Trim())) + "##";
                record = record + (endec.stringEncryption((getCitationF() == null) ? "" : getCitationF().Trim())) + "##";
                record = record + (endec.stringEncryption((getWgtIncrsF() == null) ? "" : getWgtIncrsF().Trim())) + "##";
                record = record + (endec.stringEncryption((getChngOwnerF() == null) ? "" : getChngOwnerF().Trim())) + "##";
                record = record + (endec.stringEncryption((getOtherDocF() == null) ? "" : getOtherDocF().Trim())) + "##";
                record = record + (endec.stringEncryption((getVehUsedF() == null) ? "" : getVehUsedF().Trim())) + "##";


                record = record + (endec.stringEncryption((getTfr180DayF() == null) ? "" : getTfr180DayF().Trim())) + "##";
                record = record + (endec.stringEncryption((getCabCardReturnF() == null) ? "" : getCabCardReturnF().Trim())) + "##";
                record = record + (endec.stringEncryption((getTfrPlateNbr() == null) ? "" : getTfrPlateNbr().Trim())) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getTfrFrmAcNbr()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getTfrFrmFleetNbr()))) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getTfrFrmSupNbr()))) + "##";
                record = record + (endec.stringEncryption((getCntyPlateNbr() == null) ? "" : getCntyPlateNbr().Trim())) + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getTmpAuthDaysNbr()))) + "##";

                record = record + (endec.stringEncryption(Convert.ToString(getCreditMm()))) + "##";
                record = record + (endec.stringEncryption((getSrvcTypeInd() == null) ? "" : getSrvcTypeInd().Trim())) + "##";
                record = record + (endec.stringEncryption((getRalrorelSpecialTrkInd() == null) ? "" : getRalrorelSpecialTrkInd().Trim())) + "##";
                record = record + (endec.stringEncryption((getDelReasonInd() == null) ? "" : getDelReasonInd().Trim())) + "##";

                // For VehSupEffDt and DelDt, MinValue becomes an encrypted empty value and any
                // other date goes through StringUtil.DateToString; both branches append "##", so
                // the field count is the same either way.
                record = record + ((getVehSupEffDt() != DateTime.MinValue) ? (endec.stringEncryption(StringUtil.DateToString(getVehSupEffDt()))) + "##" : (endec.stringEncryption(""))+ "##");
                record = record + ((getDelDt() != DateTime.MinValue) ? (endec.stringEncryption(StringUtil.DateToString(getDelDt()))) + "##" : (endec.stringEncryption("")) + "##");

                // CreateTs and LastUpdTs go through DateTimeToString with no MinValue test, so an
                // unset timestamp is written as whatever DateTimeToString gives for MinValue.
                record = record + (endec.stringEncryption(StringUtil.DateTimeToString(getCreateTs()))) + "##";
                record = record + (endec.stringEncryption((getCreateUserId() == null) ? "" : getCreateUserId().Trim())) + "##";
                record = record + (endec.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
                record = record + (endec.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()))

                                + "##";

                // SeqNo, RegId and McoF follow the audit fields, at slots 58, 59 and 60; setObject
                // reads them at the same positions.
                record = record + (endec.stringEncryption(Convert.ToString(getSeqNo())))
                      + "##";
                record = record + (endec.stringEncryption(Convert.ToString(getRegId())))
                      + "##";
                // Convert.ToString(string) returns its argument, so McoF is neither trimmed nor
                // replaced by "" when null.
                record = record + (endec.stringEncryption(Convert.ToString(getMcoF())))
                      + "##";
                record = record + (endec.stringEncryption((getOverrideF() == null) ? "" : getOverrideF().Trim()))
                      + "##";
                record = record + (endec.stringEncryption((getMoreDocsF() == null) ? "" : getMoreDocsF().Trim()))
                      + "##";
                // Comments is trimmed like the flags, so leading and trailing spaces in free text
                // are dropped before encryption.
                record = record + (endec.stringEncryption((getComments() == null) ? "" : getComments().Trim()))
                      + "##";

                record = record + (endec.stringEncryption((getShortTermLeageFlag() == null) ? "" : getShortTermLeageFlag().Trim()))
                      + "##";

                record = record + (endec.stringEncryption((getFeeCompInd() == null) ? "" : getFeeCompInd().Trim()))
                      + "##";
                record = record + (endec.stringEncryption((getOtherStatePlateNo() == null) ? "" : getOtherStatePlateNo().Trim()))
                      + "##";

                // OtherStateExpDate is formatted with DateTime.ToString(), that is, the current
                // culture's default date and time format, not a StringUtil format.
                record = record + (endec.stringEncryption((getOtherStateExpDate() != DateTime.MinValue) ? getOtherStateExpDate().ToString() : "")) + "##";

                //back items
                record = record + (endec.stringEncryption((getBackRegExpCcYyMm() != DateTime.MinValue) ? getBackRegExpCcYyMm().ToString() : "")) + "##";
                // BackWgt and BackMonthQ use plain ToString(), so zero is written as "0".
                record = record + (endec.stringEncryption((getBackWgt()).ToString())) + "##";
                record = record + (endec.stringEncryption((getBackMonthQ()).ToString())) + "##";
                // RegExpCcYyMm is text, so it gets the string null check and Trim, not a date
                // conversion.
                record = record + (endec.stringEncryption((getRegExpCcYyMm() == null) ? "" : getRegExpCcYyMm().Trim())) + "##";
                record = record + (endec.stringEncryption((getRegMonthQ()).ToString())) + "##";

                // For an int? with no value, ToString() gives "", so a null CntyWgt is written as
                // an empty value.
                record = record + (endec.stringEncryption((getCntyWgt()).ToString())) + "##";
                record = record + (endec.stringEncryption((getTrlFeeInvDate() != DateTime.MinValue) ? getTrlFeeInvDate().ToString() : "")) + "##";
                // LesseeCust is not trimmed; only null is replaced by "".
                record = record + (endec.stringEncryption((getLesseeCust() == null) ? "" : getLesseeCust()))
                      + "##";

                record = record + (endec.stringEncryption((getLatePenaltyFlag() == null) ? "" : getLatePenaltyFlag().Trim()))
                     + "##";

                // OfficeId is read through the property, with the same null check and Trim as the
                // flags.
                record = record + (endec.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((ChargeReplaceVehiclePermitF == null) ? "" : ChargeReplaceVehiclePermitF.Trim()))
                     + "##";

                record = record + (endec.stringEncryption((StickerFeeOverride == null) ? "" : StickerFeeOverride.Trim()))
                     + "##";

                //IRPVehicle
                record = record + (endec.stringEncryption((ExistingPlateF == null) ? "" : ExistingPlateF.Trim()))
                     + "##";
                // ExistingPlateNbr is trimmed like the flags, so a plate number padded with spaces
                // is written without them.
                record = record + (endec.stringEncryption((ExistingPlateNbr == null) ? "" : ExistingPlateNbr.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((WaiveF == null) ? "" : WaiveF.Trim()))
                     + "##";

                record = record + (endec.stringEncryption((ForReporting == null) ? "" : ForReporting.Trim()))
                     + "##";

                record = record + (endec.stringEncryption((HVUTTyp == null) ? "" : HVUTTyp.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((PltFeeOvrrdF == null) ? "" : PltFeeOvrrdF.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((CabCardFeeOvrrdF == null) ? "" : CabCardFeeOvrrdF.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((StkrAssignF == null) ? "" : StkrAssignF.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((TearFeeOvrrd == null) ? "" : TearFeeOvrrd.Trim()))
                     + "##";
                // CntyUseTaxExempt is written here, after TearFeeOvrrd, and not next to
                // CntyPlateType.
                record = record + (endec.stringEncryption((CntyUseTaxExempt == null) ? "" : CntyUseTaxExempt.Trim()))
                     + "##";
                // Decimal amounts use decimal.ToString(), which follows the current culture, so
                // the separator in the text depends on the culture in effect.
                record = record + (endec.stringEncryption((TaxAdjAmount).ToString()))
                    + "##";
                record = record + (endec.stringEncryption((CountyCreditConsumedAmt).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((RefundInd == null) ? string.Empty : RefundInd.Trim()))
                     + "##";
                // PlateReturnDate goes through StringUtil.DateToString, unlike OtherStateExpDate,
                // which uses DateTime.ToString().
                record = record + (endec.stringEncryption((PlateReturnDate != DateTime.MinValue) ? StringUtil.DateToString(PlateReturnDate) : ""))
                    + "##";
                // lienHolder is read from the field directly and written without trimming.
                record = record + (endec.stringEncryption((lienHolder == null) ? "" : lienHolder))
                     + "##";
                record = record + (endec.stringEncryption((WorkStationId == null) ? string.Empty : WorkStationId.Trim()))
                     + "##";
                record = record + (endec.stringEncryption((CNTYCreditAmt).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((LuggageF == null) ? "" : LuggageF))
                     + "##";
                record = record + (endec.stringEncryption((HorsePower).ToString()))
                    + "##";
                // VINOverrideF, LEASEType, CalrarioSptruckF, ChangePurchaseDateF and
                // BaseJurCreditWaiveF are passed to the encryption as they are, with no
                // empty-string substitute for null.
                record = record + (endec.stringEncryption((VINOverrideF)))
                     + "##";
                record = record + (endec.stringEncryption((LEASEType)))
                     + "##";


                // CntyPlateExpDT is written through DateToString when set and as string.Empty at
                // MinValue.
                record = record + (endec.stringEncryption((CntyPlateExpDT != DateTime.MinValue) ? StringUtil.DateToString(CntyPlateExpDT) : string.Empty))
                     + "##";
                record = record + (endec.stringEncryption((CntyStateCreditAmt).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((CntyStateCreditConAmt).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((CntyStateAmt).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((CntyFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((CalrarioSptruckF)))
                     + "##";
                record = record + (endec.stringEncryption((ChangePurchaseDateF)))
                     + "##";
                record = record + (endec.stringEncryption((BaseJurCreditWaiveF)))
                     + "##";
                // The current fees are written before ParkingFee and the Original* fees after it;
                // setObject reads them in this order.
                record = record + (endec.stringEncryption((InspectionFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((ReInspectionFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((LateInspectionFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((ParkingFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((OriginalInspectionFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((OriginalReInspectionFee).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((OriginalLateInspectionFee).ToString()))
                     + "##";
                // The *Ovrrd strings are trimmed, with null written as empty.
                record = record + (endec.stringEncryption((InspectionFeeOvrrd == null) ? "" : InspectionFeeOvrrd.Trim()).ToString())
                     + "##";
                record = record + (endec.stringEncryption((ReInspectionFeeOvrrd == null) ? "" : ReInspectionFeeOvrrd.Trim()).ToString())
                     + "##";
                record = record + (endec.stringEncryption((LateInspectionFeeOvrrd == null) ? "" : LateInspectionFeeOvrrd.Trim()).ToString())
                     + "##";

                // Mileage is a long written with ToString(), read back with ConvertToLongInt.
                record = record + (endec.stringEncryption((Mileage).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((MileageType == null) ? "" : MileageType.Trim()).ToString())
                     + "##";
                record = record + (endec.stringEncryption((CountyCode).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((HighwayDistCode).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((OperationTypeCode == null) ? "" : OperationTypeCode.Trim()).ToString())
                     + "##";
                // Remanufacture and ActualDistanceVerified are not trimmed; only null becomes "".
                record = record + (endec.stringEncryption((Remanufacture == null) ? "" : Remanufacture).ToString())
                     + "##";
                record = record + (endec.stringEncryption((ActualDistanceVerified == null) ? "" : ActualDistanceVerified).ToString())
                     + "##";
                record = record + (endec.stringEncryption((CreditPermitAmount).ToString()))
                     + "##";
                record = record + (endec.stringEncryption((ActualCreditPermitAmount).ToString()))
                     + "##";
                // Convert.ToString(string) returns PermitNo as it is, null included.
                record = record + (endec.stringEncryption(Convert.ToString(PermitNo)))
                     + "##";
                // PermitIssueDate uses DateToString when set and string.Empty at MinValue.
                record = record + (endec.stringEncryption((PermitIssueDate != DateTime.MinValue) ? StringUtil.DateToString(PermitIssueDate) : string.Empty))
                     + "##";
                // These four auto-properties go through StringUtil.trimToEmpty instead of the
                // inline null check.
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(PortLocation)))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(BadgeNumber)))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(SecondPlateF)))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(SecondPlateFeeOverrideF)))
                    + "##";

                //Added Back for Sprint 4
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(getMcs150F())))
                    + "##";
                // The dealer values are read through their get methods and passed through
                // trimToEmpty.
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(getPrivateDealerF())))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(getDealerName())))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(getDealerPlateState())))
                    + "##";

                // purchLoc is read from the field, since it has no get method.
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(purchLoc)))
                    + "##";
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(HstSalesTypeInd)))
                    + "##";
                // Convert.ToString on an int? uses the object overload, which returns an empty
                // string for null, so a missing number is written as empty.
                record = record + (endec.stringEncryption(Convert.ToString(HstNbr)))
                    + "##";
                record = record + (endec.stringEncryption(Convert.ToString(HstSellDealerNbr)))
                    + "##";
                record = record + (endec.stringEncryption(Convert.ToString(HstSellDealerOvrNbr)))
                    + "##";
                record = record + (endec.stringEncryption(Convert.ToString(HstBuyerDealerNbr)))
                    + "##";
                record = record + (endec.stringEncryption(Convert.ToString(HstBuyerDealerOvrNbr)))
                    + "##";
                record = record + (endec.stringEncryption((HstExemptionCd == null) ? "" : HstExemptionCd.Trim()))
                    + "##";

                // The null check reads the property and the Trim the field; both are the same
                // value.
                record = record + (endec.stringEncryption((ChargeReplaceValueStickerF == null) ? "" : chargeReplaceValueStickerF.Trim()))
                    + "##";

                // Convert.ToString on a null taxableM gives an empty string, so the slot is
                // written as empty.
                record = record + (endec.stringEncryption(Convert.ToString(taxableM)))
                + "##";

                // CabCardComment is the last value, slot 148, which brings the record to 149
                // values.
                record = record + (endec.stringEncryption(StringUtil.trimToEmpty(CabCardComment)))
                    + "##";

            }
            catch (Exception e)
            {
                // Any exception from a conversion or from encryption is thrown again, so the
                // caller gets no partial record.
                throw e;
            }

            // The returned string ends with "##", since every value is followed by one.
            return record;
        }


        /// <summary>
        /// Parsing CCO_USER string(setObject method)
        /// Formats the data object using the string
        /// </summary>
        /// <returns> formatted data object</returns>
        public void setObject(string fleetVehicleString)
        {
            // 150 is handed to stringDecryption as the number of values to expect; getString
            // writes 149, so slots 0 to 148 are the ones read below.
            int noOfProperties = 150;
            String[] strArray = new String[noOfProperties];
            DtoEncryptDecrypt endec = new DtoEncryptDecrypt();
            try
            {
                // i walks the array in getString's order; each read either post-increments it
                // inline or, where a slot is used more than once, advances it in a statement of
                // its own.
                int i = 0;

                // Every read below indexes into this array, so an array with fewer slots than an
                // index throws IndexOutOfRangeException, which the catch throws again.
                strArray = endec.stringDecryption(fleetVehicleString, noOfProperties);

                // Numeric slots go through StringUtil conversions; string slots below are assigned
                // as decrypted, without trimming, so any trimming comes from getString.
                setAccountNo(StringUtil.ConvertToInt(strArray[i++]));
                setFleetNo(StringUtil.ConvertToShort(strArray[i++]));
                setFltExpCcYy(StringUtil.ConvertToShort(strArray[i++]));
                setFltExpMm(StringUtil.ConvertToShort(strArray[i++]));
                setSupNo(StringUtil.ConvertToShort(strArray[i++]));
                setVehId(StringUtil.ConvertToInt(strArray[i++]));
                setVehicleSrvcTs(((StringUtil.ConvertToDateTime(strArray[i]))).Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i]));
                // The index moves on in its own statement because the slot is read twice in the
                // statement above; folding i++ into the first read would make the second read take
                // the next field.
                i++;
                setSrvcTransId(StringUtil.ConvertToInt(strArray[i++]));
                // String flags are stored exactly as the slot holds them, so a value written as ""
                // comes back as "", not null.
                setCabCardF(strArray[i++]);
                setCabCardPrintf(strArray[i++]);
                setInvAssignf(strArray[i++]);
                setAdmF(strArray[i++]);
                setTitleF(strArray[i++]);

                setTmpAuthF(strArray[i++]);

                setFedVehUseTaxF(strArray[i++]);
                setChngSupEffDTF(strArray[i++]);
                setPlateReturnedF(strArray[i++]);
                setTfrPlateType(strArray[i++]);
                setTfrPlateCcYy(strArray[i++]);
                // TfrFrmFleetCcYy and TfrFrmFleetMm go through ConvertToShort, while TfrPlateCcYy
                // above stays text.
                setTfrFrmFleetCcYy(StringUtil.ConvertToShort(strArray[i++]));
                setTfrFrmFleetMm(StringUtil.ConvertToShort(strArray[i++]));
                setCalrarioF(strArray[i++]);
                setCalrarioTrlF(strArray[i++]);
                setSafeF(strArray[i++]);
                setCntyPlateType(strArray[i++]);
                setNewPlateF(strArray[i++]);
                setNewStkrF(strArray[i++]);
                setPersonalizedF(strArray[i++]);
                setMfrmUpdtF(strArray[i++]);
                setMfrmPayId(strArray[i++]);
                setOldMfrmPayId(strArray[i++]);
                setDistinctiveTagF(strArray[i++]);
                setAdvalorenF(strArray[i++]);
                setSalesTaxF(strArray[i++]);
                setNonUseF(strArray[i++]);
                setCitationF(strArray[i++]);
                setWgtIncrsF(strArray[i++]);
                setChngOwnerF(strArray[i++]);
                setOtherDocF(strArray[i++]);
                setVehUsedF(strArray[i++]);

                setTfr180DayF(strArray[i++]);
                setCabCardReturnF(strArray[i++]);
                setTfrPlateNbr(strArray[i++]);
                setTfrFrmAcNbr(StringUtil.ConvertToInt(strArray[i++]));
                setTfrFrmFleetNbr(StringUtil.ConvertToShort(strArray[i++]));
                setTfrFrmSupNbr(StringUtil.ConvertToShort(strArray[i++]));
                setCntyPlateNbr(strArray[i++]);
                setTmpAuthDaysNbr(StringUtil.ConvertToShort(strArray[i++]));
                setCreditMm(StringUtil.ConvertToShort(strArray[i++]));
                setSrvcTypeInd(strArray[i++]);
                setRalrorelSpecialTrkInd(strArray[i++]);
                setDelReasonInd(strArray[i++]);


                // The slot is parsed into dt, and dt then goes through the DateTime overload of
                // ConvertToDateTime before it is stored.
                DateTime dt = StringUtil.ConvertToDateTime(strArray[i]);
                dt = StringUtil.ConvertToDateTime(dt);
                // An empty slot stores MinValue, matching how getString writes an unset date; dt
                // is used only otherwise. If the slot is null, Equals throws
                // NullReferenceException, which the catch throws again.
                setVehSupEffDt(strArray[i].Equals("") ? System.DateTime.MinValue : dt);
                i++;

                // Here the empty check comes before parsing, so an empty slot is never handed to
                // the string overload of ConvertToDateTime.
                DateTime dt1 = (strArray[i].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i]));
                dt1 = StringUtil.ConvertToDateTime(dt1);
                setDelDt(strArray[i].Equals("") ? System.DateTime.MinValue : dt1);
                i++;

                // An empty CreateTs slot becomes MinValue; otherwise the text is parsed.
                setCreateTs(strArray[i].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i]));
                i++;

                setCreateUserId(strArray[i++]);
                setLastUpdTs(((StringUtil.ConvertToDateTime(strArray[i]))).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i]));
                i++;
                // An empty slot is stored as null, so after reading, LastUpdUserId is either null
                // or a non-empty string.
                setLastUpdUserId(((strArray[i]).Equals("") ? null : strArray[i]));
                i++;
                // SeqNo, RegId and McoF are read at slots 58 to 60, where getString put them after
                // the audit fields.
                setSeqNo(StringUtil.ConvertToInt(strArray[i++]));
                setRegId(StringUtil.ConvertToInt(strArray[i++]));
                setMcoF(strArray[i++]);
                setOverrideF(strArray[i++]);
                setMoreDocsF(strArray[i++]);
                setComments(strArray[i++]);
                setShortTermLeageFlag(strArray[i++]);
                setFeeCompInd(strArray[i++]);
                setOtherStatePlateNo(strArray[i++]);

                // For strings, != compares contents in C#, so an empty slot gives MinValue and
                // anything else is parsed.
                setOtherStateExpDate(((strArray[i] != "") ? StringUtil.ConvertToDateTime(strArray[i]) : System.DateTime.MinValue));
                i++;

                //back for Reg Items
                setBackRegExpCcYyMm(((strArray[i] != "") ? StringUtil.ConvertToDateTime(strArray[i]) : System.DateTime.MinValue));
                // The index advances separately because the slot is read in both the test and the
                // parse above.
                i++;

                // The back weight and month counts are read as int and short, matching their
                // ToString() text.
                setBackWgt(StringUtil.ConvertToInt(strArray[i++]));
                setBackMonthQ(StringUtil.ConvertToShort(strArray[i++]));
                // RegExpCcYyMm is stored as text, with no date parsing.
                setRegExpCcYyMm(strArray[i++]);
                setRegMonthQ(StringUtil.ConvertToShort(strArray[i++]));
                // ConvertToInt's int result is wrapped into the int?, so CntyWgt has a value after
                // this call.
                setCntyWgt(StringUtil.ConvertToInt(strArray[i++]));


                // The slot is trimmed before the test, so a whitespace-only slot counts as empty
                // and gives MinValue; a null slot throws at Trim.
                setTrlFeeInvDate(((strArray[i].Trim() != "") ? StringUtil.ConvertToDateTime(strArray[i]) : System.DateTime.MinValue));
                i++;

                // setLesseeCustNo stores the slot as it is, matching the untrimmed value getString
                // wrote.
                setLesseeCustNo(strArray[i++]);

                setLatePenaltyFlag(strArray[i++]);

                // OfficeId is assigned through its property, since it has no set method.
                OfficeId = strArray[i++];

                //IRPVehicle
                ChargeReplaceVehiclePermitF = strArray[i++];
                // The IRPVehicle values are assigned through their properties in the order
                // getString wrote them.
                StickerFeeOverride = strArray[i++];

                ExistingPlateF = strArray[i++];
                ExistingPlateNbr = strArray[i++];
                WaiveF = strArray[i++];
                ForReporting = strArray[i++];
                HVUTTyp = strArray[i++];
                PltFeeOvrrdF = strArray[i++];
                CabCardFeeOvrrdF = strArray[i++];
                StkrAssignF = strArray[i++];
                TearFeeOvrrd = strArray[i++];
                CntyUseTaxExempt = strArray[i++];
                // Amounts are read with StringUtil.ConvertToDecimal, the counterpart of
                // decimal.ToString() in getString.
                TaxAdjAmount = StringUtil.ConvertToDecimal(strArray[i++]);
                CountyCreditConsumedAmt = StringUtil.ConvertToDecimal(strArray[i++]);
                RefundInd = strArray[i++];
                // plateReturnDate is assigned as a field; a slot that trims to empty gives
                // MinValue.
                plateReturnDate = strArray[i].Trim() != string.Empty ? StringUtil.ConvertToDateTime(strArray[i]) : System.DateTime.MinValue;
                i++;
                lienHolder = strArray[i++];
                WorkStationId = strArray[i++];
                CNTYCreditAmt = StringUtil.ConvertToDecimal(strArray[i++]);
                LuggageF = strArray[i++];
                // HorsePower is read with ConvertToInt, matching the int ToString() written by
                // getString.
                HorsePower = StringUtil.ConvertToInt(strArray[i++]);
                VINOverrideF = strArray[i++];
                LEASEType = strArray[i++];

                // StringUtil.isEmptyTrim decides between MinValue and parsing the slot as a date.
                CntyPlateExpDT = StringUtil.isEmptyTrim(strArray[i]) ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[i]);
                i++;
                CntyStateCreditAmt = StringUtil.ConvertToDecimal(strArray[i++]);
                CntyStateCreditConAmt = StringUtil.ConvertToDecimal(strArray[i++]);
                CntyStateAmt = StringUtil.ConvertToDecimal(strArray[i++]);
                CntyFee = StringUtil.ConvertToDecimal(strArray[i++]);
                CalrarioSptruckF = strArray[i++];
                ChangePurchaseDateF = strArray[i++];
                BaseJurCreditWaiveF = strArray[i++];

                // The fee order here matches getString: three current fees, ParkingFee, then the
                // three Original* fees.
                InspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);
                ReInspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);
                LateInspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);
                ParkingFee = StringUtil.ConvertToDecimal(strArray[i++]);

                OriginalInspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);
                OriginalReInspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);
                OriginalLateInspectionFee = StringUtil.ConvertToDecimal(strArray[i++]);

                InspectionFeeOvrrd = strArray[i++];
                ReInspectionFeeOvrrd = strArray[i++];
                LateInspectionFeeOvrrd = strArray[i++];


                // Mileage is read with ConvertToLongInt because the property is a long.
                Mileage = StringUtil.ConvertToLongInt(strArray[i++]);
                MileageType = strArray[i++];
                CountyCode = StringUtil.ConvertToInt(strArray[i++]);
                HighwayDistCode = StringUtil.ConvertToInt(strArray[i++]);
                OperationTypeCode = strArray[i++];

                Remanufacture = strArray[i++];
                ActualDistanceVerified = strArray[i++];

                CreditPermitAmount = StringUtil.ConvertToDecimal(strArray[i++]);
                ActualCreditPermitAmount = StringUtil.ConvertToDecimal(strArray[i++]);
                PermitNo = strArray[i++];
                // PermitIssueDate gives MinValue for a slot that trims to empty.
                PermitIssueDate = strArray[i].Trim() != string.Empty ? StringUtil.ConvertToDateTime(strArray[i]) : System.DateTime.MinValue;
                i++;
                PortLocation = strArray[i++];
                BadgeNumber = strArray[i++];
                SecondPlateF = strArray[i++];
                SecondPlateFeeOverrideF = strArray[i++];

                //Added Back for sprint 4
                setMcs150F(strArray[i++]);
                // The dealer values are stored through their set methods, unchanged.
                setPrivateDealerF(strArray[i++]);
                setDealerName(strArray[i++]);
                setDealerPlateState(strArray[i++]);


                // From purchLoc on, a null slot becomes "" and any other value is trimmed, so
                // these fields are never null after reading.
                purchLoc = (strArray[i] == null) ? "" : strArray[i].Trim();
                i++;
                HstSalesTypeInd = (strArray[i] == null) ? "" : strArray[i].Trim();
                i++;
                // The hst numbers receive ConvertToInt's int result, so each int? holds a value
                // after reading.
                HstNbr = StringUtil.ConvertToInt(strArray[i++]);
                HstSellDealerNbr = StringUtil.ConvertToInt(strArray[i++]);
                HstSellDealerOvrNbr = StringUtil.ConvertToInt(strArray[i++]);
                HstBuyerDealerNbr = StringUtil.ConvertToInt(strArray[i++]);
                HstBuyerDealerOvrNbr = StringUtil.ConvertToInt(strArray[i++]);
                HstExemptionCd = (strArray[i] == null) ? "" : strArray[i].Trim();
                i++;

                // ChargeReplaceValueStickerF gets the same null-to-empty and trim handling as the
                // values before it.
                ChargeReplaceValueStickerF = (strArray[i] == null) ? "" : strArray[i].Trim();
                i++;

                // taxableM receives ConvertToDecimal's result, so it holds a value after reading.
                taxableM = StringUtil.ConvertToDecimal(strArray[i++]);

                // CabCardComment is the last value read, slot 148.
                CabCardComment = (strArray[i] == null) ? "" : strArray[i].Trim();
                // After this increment i is 149, the number of values consumed.
                i++;





            }
            catch (Exception ex)
            {
                // The exception is thrown again; fields assigned before the failing slot keep
                // their new values, and the rest keep what they held before the call.
                throw ex;
            }

        }

        #endregion
    }

}
