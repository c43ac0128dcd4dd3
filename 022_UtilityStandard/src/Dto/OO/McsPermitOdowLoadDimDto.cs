/*
 * Holds the load size, axle, vehicle, crane and permit flag values of one load dimension record as
 * plain get/set properties, and turns that record into a single string and back. getString
 * converts 99 of the values to text, encrypts each one with DtoEncryptDecrypt and appends "##"
 * after it. setObject passes such a string with the same count of 99 to stringDecryption, then
 * hands the resulting array to getFields, which assigns the entries back in the same order. The
 * write order in getString and the read order in getFields are the only link between the two
 * sides, so a value added, removed or moved in one must change at the same position in the other,
 * and the count in setObject must change with it. equals compares a subset of the stored values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// Value Object for MCS_OO_TOWLOAD_DIM
	/// </summary>
	public class McsPermitOdowLoadDimDto
	{
        /// <summary>
        /// A new logger is created for every instance. getString and setObject use it to write a
        /// debug line at their start and end, and to write a fatal entry with the exception before
        /// rethrowing it.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(McsPermitOdowLoadDimDto));

        /// <summary>
        /// Unlike the other string fields, which start as null, this one starts as an empty string.
        /// getString still applies the null check to it, and getFields overwrites it with whatever
        /// decrypted entry sits at position 62.
        /// </summary>
        private string boomScoped = string.Empty;
		//Columns
		private int seqNo;
		/// <summary>
		/// getString writes this first and getFields reads it first, so it is index 0 of the
		/// decrypted array.
		/// </summary>
		private int loadUID;
		private string loadCode;
		private double loadWidth;
		private double loadHeight;
		private double loadLength;
		private string loadMfg;
		/// <summary>
		/// getString trims this value and turns null into an empty string before encrypting it.
		/// </summary>
		private string otherLoadType;        
        private string serialNo;
		/// <summary>
		/// The spacing and weight are strings, and getString writes them untrimmed through
		/// Convert.ToString. equals trims them before comparing, so "12 " and "12" count as equal.
		/// </summary>
		private string axleSpacing;
		private string axleWeight;
		private double groupWeight;
		/// <summary>
		/// This is written as text and read back with Convert.ToInt16. Text above 32767 would
		/// overflow there, but any value that came from this short fits.
		/// </summary>
		private short axles;
		private double totalAxleSpacing;
		/// <summary>
		/// The four deck values and the two overhangs are doubles at entries 14 to 19 of the
		/// string, in the order FNT used, FNT not used, RAR used, RAR not used, FNT overhang, RAR
		/// overhang.
		/// </summary>
		private double fntDeckUsed;
		private double fntDeckNotUsed;
		private double rarDeckUsed;
		private double rarDeckNotUsed;
		private double fntOverhang;
        /// <summary>
        /// This is written trimmed as entry 97, near the end of the string, after the WP02 flags.
        /// equals does not compare it.
        /// </summary>
        private string workStationId;
        private double rarOverhang;
        /// <summary>
        /// This is the 99th and last entry getString writes. getFields reads it back with
        /// StringUtil.ConvertToDecimal rather than Convert.ToDecimal.
        /// </summary>
        private Decimal midwayPoint;
        /// <summary>
        /// These three fields are public and are also exposed through the properties below. Both
        /// routes reach the same storage. getString trims all three.
        /// </summary>
        public string houseMoveLicNbr,houseMoverLicNbr,comment ;
		/// <summary>
		/// The default DateTime.MinValue is written as an empty entry, and getFields turns an empty
		/// entry back into DateTime.MinValue. An unset timestamp therefore survives the round trip.
		/// </summary>
		private DateTime lastUpdTs;
		private string lastUpdUserId;

		/// <summary>
		/// SeqNo is not written by getString or read by getFields. After setObject it still holds
		/// the value it had before.
		/// </summary>
		public int SeqNo
		{
			get{return seqNo;}
			set{seqNo = value;}
		}

		public int LoadUID
		{
			get{return loadUID;}
			set{loadUID = value;}
		}

		public string LoadCode
		{
			get{return loadCode;}
			set{loadCode = value;}
		}

		public double LoadWidth
		{
			get{return loadWidth;}
			set{loadWidth = value;}
		}

		public double LoadHeight
		{
			get{return loadHeight;}
			set{loadHeight = value;}
		}

		public double LoadLength
		{
			get{return loadLength;}
			set{loadLength = value;}
		}

		public string LoadMfg
		{
			get{return loadMfg;}
			set{loadMfg = value;}
		}

		public string OtherLoadType
		{
			get{return otherLoadType;}
			set{otherLoadType = value;}
		}

		public string SerialNo
		{
			get{return serialNo;}
			set{serialNo = value;}
		}

		public string AxleSpacing
		{
			get{return axleSpacing;}
			set{axleSpacing = value;}
		}

		public string AxleWeight
		{
			get{return axleWeight;}
			set{axleWeight = value;}
		}

		public double GroupWeight
		{
			get{return groupWeight;}
			set{groupWeight = value;}
		}

		public short Axles
		{
			get{return axles;}
			set{axles = value;}
		}

		public double TotalAxleSpacing
		{
			get{return totalAxleSpacing;}
			set{totalAxleSpacing = value;}
		}

		public double FNTDeckUsed
		{
			get{return fntDeckUsed;}
			set{fntDeckUsed = value;}
		}

		public double FNTDeckNotUsed
		{
			get{return fntDeckNotUsed;}
			set{fntDeckNotUsed = value;}
		}

		public double RARDeckUsed
		{
			get{return rarDeckUsed;}
			set{rarDeckUsed = value;}
		}

		public double RARDeckNotUsed
		{
			get{return rarDeckNotUsed;}
			set{rarDeckNotUsed = value;}
		}

		public double FNTOverhang
		{
			get{return fntOverhang;}
			set{fntOverhang = value;}
		}

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

		public double RAROverhang
		{
			get{return rarOverhang;}
			set{rarOverhang = value;}
		}

		public Decimal MidwayPoint
		{
			get{return midwayPoint;}
			set{midwayPoint = value;}
		}

		public string HouseMoveLicNbr
		{
			get{return houseMoveLicNbr;}
			set{houseMoveLicNbr = value;}
		}

		public string HouseMoverLicNbr
		{
			get{return houseMoverLicNbr;}
			set{houseMoverLicNbr = value;}
		}

		public string Comment
		{
			get{return comment;}
			set{comment = value;}
		}

		public DateTime LastUpdTs
		{
			get{return lastUpdTs;}
			set{lastUpdTs = value;}
		}

		public string LastUpdUserId
		{
			get{return lastUpdUserId;}
			set{lastUpdUserId = value;}
		}

        // MOVE RADIUS
        private int no;
        /// <summary>
        /// No and VehicleUnitNo take no part in the string or in equals. NoOfTires, TireWidth,
        /// TireRating and OfficeId are written trimmed as entries 25 to 28.
        /// </summary>
        private string vehicleUnitNo;
        private string noOfTires;
        private string tireWidth;
        private string tireRating;
        private string officeId;


        public int No
        {
            get { return no; }
            set { no = value; }
        }

        public string VehicleUnitNo
        {
            get { return vehicleUnitNo; }
            set { vehicleUnitNo = value; }
        }

        public string NoOfTires
        {
            get { return noOfTires; }
            set { noOfTires = value; }
        }

        public string TireWidth
        {
            get { return tireWidth; }
            set { tireWidth = value; }
        }

        public string TireRating
        {
            get { return tireRating; }
            set { tireRating = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /* 30-04-2012  changes for 3.Specialized Weight */
        private int axleUid;
        /// <summary>
        /// Both sides keep LoadChartUid ahead of AxleUid. getFields reads the two with int.Parse,
        /// which throws FormatException on an empty entry. setObject logs that exception and
        /// rethrows it.
        /// </summary>
        private int loadChartUid;
        /// <summary>
        /// From this field on, most strings are written with null turned into empty but without
        /// trimming.
        /// </summary>
        private string specialWgtF;
        public int AxleUid
        {
            get { return axleUid; }
            set { axleUid = value; }
        }

        public int LoadChartUid
        {
            get { return loadChartUid; }
            set { loadChartUid = value; }
        }

        public string SpecialWgtF
        {
            get { return specialWgtF; }
            set { specialWgtF = value; }
        }

        /// <summary>
        /// getString writes null and an empty string as the same entry, so setObject cannot bring
        /// back a null. equals treats null and empty as different, so a copy rebuilt from the
        /// string can fail equals against the original when one of these strings was null.
        /// </summary>
        private string carrriersIdentification;
        private string vceFileNbr;
        private string unitNbrGroup;
        private string vinGroup, plateNbrGroup;
        private string ldDesc, make, modelNbr;

        /// <summary>
        /// decimal keeps its scale in ToString, so with the same culture 12.50 is written as
        /// "12.50" and Convert.ToDecimal reads back 12.50. equals compares decimals by value, so
        /// 12.5 and 12.50 also match.
        /// </summary>
        private decimal vehLength, trailerWidth, trailerLength;
        /// <summary>
        /// Both are read back with Convert.ToInt32. An empty entry would throw FormatException, but
        /// getString always writes at least "0" for them.
        /// </summary>
        private int ldWeigth, mfgRating;

        private string billLadingNbr;
        private string grossWeightHtaF;
        private int regGrossVehWeight;
        /// <summary>
        /// The overall dimensions are decimals at entries 48 to 50, in the order length, width,
        /// height.
        /// </summary>
        private decimal overAllLength, overAllWidth, overAllHeight;


        private string disassembleLoadF;
        /// <summary>
        /// These flag and number strings fill entries 52 to 55. They are written untrimmed, with
        /// null turned into empty.
        /// </summary>
        private string elreriaCarrierF, irpApportionedCabcardF,
            vceAnPermitNbr, vceWeightType;

        /// <summary>
        /// This is entry 56, the last value before the axle and crane block.
        /// </summary>
        private string codeType;

        // Axle Information Fields
        private string boomF, counterWgtF, outTriggerF,
            auxillaryWinchF, boomScopedF, craneWgtF, craneWgtLoc;
        /// <summary>
        /// This follows the same rule as LastUpdTs: DateTime.MinValue is written as empty, and an
        /// empty entry is read back as DateTime.MinValue.
        /// </summary>
        private DateTime craneWgtDate;
        /// <summary>
        /// Entry 66. getFields maps a blank entry to 0 instead of throwing, so an empty value reads
        /// back as 0.
        /// </summary>
        private int nbrOfAxlePwrUnit;
        /// <summary>
        /// This is written trimmed as entry 98, just before MidwayPoint.
        /// </summary>
        private string bridgeCalcOverrideF;

        public string CarrriersIdentification
        {
            get { return this.carrriersIdentification; }
            set { this.carrriersIdentification = value; }
        }

        public string VceFileNbr
        {
            get { return this.vceFileNbr; }
            set { this.vceFileNbr = value; }
        }

        public string UnitNbrGroup
        {
            get { return this.unitNbrGroup; }
            set { this.unitNbrGroup = value; }
        }

        public string VinGroup
        {
            get { return this.vinGroup; }
            set { this.vinGroup = value; }
        }

        public string PlateNbrGroup
        {
            get { return this.plateNbrGroup; }
            set { this.plateNbrGroup = value; }
        }

        public string LdDesc
        {
            get { return this.ldDesc; }
            set { this.ldDesc = value; }
        }

        public string Make
        {
            get { return this.make; }
            set { this.make = value; }
        }

        public string ModelNbr
        {
            get { return this.modelNbr; }
            set { this.modelNbr = value; }
        }

        public decimal VehLength
        {
            get { return this.vehLength; }
            set { this.vehLength = value; }
        }

        public decimal TrailerWidth
        {
            get { return this.trailerWidth; }
            set { this.trailerWidth = value; }
        }

        public decimal TrailerLength
        {
            get { return this.trailerLength; }
            set { this.trailerLength = value; }
        }

        public int LdWeigth
        {
            get { return this.ldWeigth; }
            set { this.ldWeigth = value; }
        }

        public string BillLadingNbr
        {
            get { return this.billLadingNbr; }
            set { this.billLadingNbr = value; }
        }

        public string GrossWeightHtaF
        {
            get { return this.grossWeightHtaF; }
            set { this.grossWeightHtaF = value; }
        }

        public int RegGrossVehWeight
        {
            get { return this.regGrossVehWeight; }
            set { this.regGrossVehWeight = value; }
        }

        public decimal OverAllLength
        {
            get { return this.overAllLength; }
            set { this.overAllLength = value; }
        }

        public decimal OverAllWidth
        {
            get { return this.overAllWidth; }
            set { this.overAllWidth = value; }
        }

        public decimal OverAllHeight
        {
            get { return this.overAllHeight; }
            set { this.overAllHeight = value; }
        }

        public string DisassembleLoadF
        {
            get { return this.disassembleLoadF; }
            set { this.disassembleLoadF = value; }
        }

        public string ElreriaCarrierF
        {
            get { return this.elreriaCarrierF; }
            set { this.elreriaCarrierF = value; }
        }

        public string IrpApportionedCabcardF
        {
            get { return this.irpApportionedCabcardF; }
            set { this.irpApportionedCabcardF = value; }
        }

        public string VceAnPermitNbr
        {
            get { return this.vceAnPermitNbr; }
            set { this.vceAnPermitNbr = value; }
        }

        public string VceWeightType
        {
            get { return this.vceWeightType; }
            set { this.vceWeightType = value; }
        }

        public int MfgRating
        {
            set { mfgRating = value; }
            get { return mfgRating; }
        }

        // exist page

        public string CodeType
        {
            get { return this.codeType; }
            set { this.codeType = value; }
        }

        public string BoomF
        {
            get { return this.boomF; }
            set { this.boomF = value; }
        }

        public string CounterWgtF
        {
            get { return this.counterWgtF; }
            set { this.counterWgtF = value; }
        }

        public string OutTriggerF
        {
            get { return this.outTriggerF; }
            set { this.outTriggerF = value; }
        }

        public string AuxillaryWinchF
        {
            get { return this.auxillaryWinchF; }
            set { this.auxillaryWinchF = value; }
        }

        /// <summary>
        /// BoomScopedF and BoomScoped are two separate fields, stored as entries 61 and 62.
        /// Swapping them on one side only would mix them up on a round trip.
        /// </summary>
        public string BoomScopedF
        {
            get { return this.boomScopedF; }
            set { this.boomScopedF = value; }
        }

        public string BoomScoped
        {
            get { return this.boomScoped; }
            set { boomScoped = value; }
        }

        public string CraneWgtF
        {
            get { return this.craneWgtF; }
            set { this.craneWgtF = value; }
        }

        public string CraneWgtLoc
        {
            get { return this.craneWgtLoc; }
            set { this.craneWgtLoc = value; }
        }

        /// <summary>
        /// Here DateTime.MinValue stands for an unset date in both getString and getFields.
        /// </summary>
        public DateTime CraneWgtDate
        {
            get { return this.craneWgtDate; }
            set { this.craneWgtDate = value; }
        }

        public int NbrOfAxlePwrUnit
        {
            get { return this.nbrOfAxlePwrUnit; }
            set { this.nbrOfAxlePwrUnit = value; }
        }

        public string BridgeCalcOverrideF
        {
            get { return this.bridgeCalcOverrideF; }
            set { this.bridgeCalcOverrideF = value; }
        }


        /* 30-04-2012  changes for 3.Specialized Weight */

        /* 30-04-2012  changes for Trunnions page */
        public string IsTrunnions { get; set; }

        /// <summary>
        /// WidthA, WidthB and WidthC are written with decimal.ToString and read back with
        /// StringUtil.ConvertToDecimal, as entries 68 to 70.
        /// </summary>
        public decimal WidthA { get; set; }

        public decimal WidthB { get; set; }

        public decimal WidthC { get; set; }

        public string IsOverwgtOnBridge { get; set; }

        // WP02 - START //
        // shifted from exist page
        /* 30-04-2012 For Permit Term/Size */
        public string TermSizePmtType { get; set; }

        public string TermSizePmtSubType { get; set; }

        /* 27-04-2012 For Second Escort Privilege Zone */
        public int ExcessWgt { get; set; }

        /* 27-04-2012 changes for Plated page */
        public string TrailerPlatedF{ get; set; }

        public string SaddlePlatedF {get; set; }

        public string PlateType {get; set; }

        public string TrailerPlateNbr {get; set; }

        public string State { get; set; }

        public string TempTruckF {get; set; }

        public string TempTrailer1F {get; set; }

        public string TempTrailer2F {get; set; }

        public string TempTrailer3F {get; set; }

        /* 20-03-2012 For Local Access Exist or Special Haul */
        public string TermPmtNbr1 {get; set; }

        public string TermPmtNbr2 {get; set; }

        public string SpecialToleranceF {get; set; }

        /// <summary>
        /// Load Owner for Permit
        /// </summary>
        public string LdOwnerName { get; set; }

        /// <summary>
        /// No. of Moves for Permit
        /// </summary>
        public int NbrOfMoves{get; set; }

        public string AcknowledgementF {get; set; }

        public string AgreePayF { get; set; }

        public string InvolveConstructF {get; set; }

        public string UtilitiesContactF {get; set; }

        public string CoordinatedF { get; set; }

        public string RequireRemovalF { get; set; }

        public string TrafficImpactF { get; set; }

        public string OverSizeF { get; set; }

        // WP02 - END //
		//Serialize And Deserailize the DTO into Single String

        /* Added for bug no:5516 PH:9.0.7 Dated:1/10/2010 */
        /*This function converts the Dto object into a 
        @ Separated String for storing in the Session object*/
        public virtual string getString()
        {
            // The string grows one entry at a time. If any step throws, the partial string is
            // dropped, because the catch block rethrows.
            string loadDimensionString = string.Empty;
            // A new encryptor is made on every call and used for every entry. setObject makes its
            // own instance to decrypt.
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODLoadDimensionDto.getString()");
            try
            {
                // For example, a LoadUID of 42 is turned into "42", encrypted and followed by
                // "##". getFields later reads it back with Convert.ToInt32("42").
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.LoadUID)) + "##";
                // A null string becomes empty, and any other string is trimmed, so " AB " is
                // stored as "AB".
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LoadCode == null ? string.Empty : this.LoadCode.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.LoadWidth)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.LoadHeight)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.LoadLength)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LoadMfg == null ? string.Empty : this.LoadMfg.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.OtherLoadType == null ? string.Empty : this.OtherLoadType.Trim()) + "##";
                // Convert.ToString on a string returns that string, so these three are stored
                // untrimmed and skip the null-to-empty step used by their neighbours.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.SerialNo)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.AxleSpacing)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.AxleWeight)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.GroupWeight)) + "##";
                // Axles is a short and is written as plain digits, such as "4".
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.Axles)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.TotalAxleSpacing)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.FNTDeckUsed)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.FNTDeckNotUsed)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.RARDeckUsed)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.RARDeckNotUsed)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.FNTOverhang)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.RAROverhang)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.HouseMoveLicNbr == null ? string.Empty : this.HouseMoveLicNbr.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.HouseMoverLicNbr == null ? string.Empty : this.HouseMoverLicNbr.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.Comment == null ? string.Empty : this.Comment.Trim()) + "##";
                // An unset timestamp becomes an empty entry. Any other value goes through
                // StringUtil.DateTimeToString, and getFields reverses it with
                // StringUtil.ConvertToDateTime.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LastUpdUserId == null ? string.Empty : this.LastUpdUserId.Trim()) + "##";
                // The tire and office values are trimmed, which places them at entries 25 to 28.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.NoOfTires == null ? string.Empty : this.NoOfTires.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TireWidth == null ? string.Empty : this.TireWidth.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TireRating == null ? string.Empty : this.TireRating.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.OfficeId == null ? string.Empty : this.OfficeId.Trim()) + "##";

                /* 30-04-2012  changes for 3.Specialized Weight */
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LoadChartUid.ToString()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.AxleUid.ToString()) + "##";
                // From here on, null becomes empty but the text itself is not trimmed.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.SpecialWgtF == null ? string.Empty : this.SpecialWgtF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.CarrriersIdentification == null ? string.Empty : this.CarrriersIdentification) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.VceFileNbr == null ? string.Empty : this.VceFileNbr) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.UnitNbrGroup == null ? string.Empty : this.UnitNbrGroup) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.VinGroup == null ? string.Empty : this.VinGroup) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.PlateNbrGroup == null ? string.Empty : this.PlateNbrGroup) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LdDesc == null ? string.Empty : this.LdDesc) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.Make == null ? string.Empty : this.Make) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.ModelNbr == null ? string.Empty : this.ModelNbr) + "##";
                // Vehicle and trailer sizes are decimals written with Convert.ToString, entries 40
                // to 42.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.VehLength)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.TrailerWidth)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.TrailerLength)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.LdWeigth)) + "##";
                // MfgRating is entry 44. Convert.ToString on an int gives digits only, so the
                // int.Parse-style read in getFields accepts it.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.MfgRating)) + "##";

                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.BillLadingNbr == null ? string.Empty : this.BillLadingNbr) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.GrossWeightHtaF == null ? string.Empty : this.GrossWeightHtaF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.RegGrossVehWeight)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.OverAllLength)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.OverAllWidth)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.OverAllHeight)) + "##";

                // The null check uses the property and the value comes from the field, which both
                // refer to the same storage.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.DisassembleLoadF == null ? string.Empty : this.disassembleLoadF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.ElreriaCarrierF == null ? string.Empty : this.ElreriaCarrierF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.IrpApportionedCabcardF == null ? string.Empty : this.IrpApportionedCabcardF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.VceAnPermitNbr == null ? string.Empty : this.VceAnPermitNbr) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.VceWeightType == null ? string.Empty : this.VceWeightType) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.CodeType == null ? string.Empty : this.CodeType) + "##";

                // The axle and crane values are read from their fields rather than their
                // properties, which gives the same result.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.boomF == null ? string.Empty : this.boomF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.counterWgtF == null ? string.Empty : this.counterWgtF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.outTriggerF == null ? string.Empty : this.outTriggerF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.auxillaryWinchF == null ? string.Empty : this.auxillaryWinchF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.boomScopedF == null ? string.Empty : this.boomScopedF) + "##";
                // A null here becomes empty, although the field starts as an empty string.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.boomScoped == null ? string.Empty : this.boomScoped) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.craneWgtF == null ? string.Empty : this.craneWgtF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.craneWgtLoc == null ? string.Empty : this.craneWgtLoc) + "##";
                // This uses the same MinValue-to-empty rule as LastUpdTs.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.craneWgtDate == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.CraneWgtDate)) + "##";
                // A count of 0 is written as "0". getFields would also read a blank entry here as
                // 0.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.NbrOfAxlePwrUnit.ToString()) + "##";
                // This entry goes through StringUtil.trimToEmpty instead of the inline null check.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(StringUtil.trimToEmpty(this.IsTrunnions)) + "##";
                // The three widths are written with decimal.ToString under the current culture.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.WidthA.ToString()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.WidthB.ToString()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.WidthC.ToString()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(StringUtil.trimToEmpty(this.IsOverwgtOnBridge)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(StringUtil.trimToEmpty(this.TermSizePmtType)) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(StringUtil.trimToEmpty(this.TermSizePmtSubType)) + "##";
                // Entry 74. The int is written as digits.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.ExcessWgt.ToString()) + "##";
                // WP02 - START //
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TrailerPlatedF == null ? string.Empty : this.TrailerPlatedF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.SaddlePlatedF == null ? string.Empty : this.SaddlePlatedF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.PlateType == null ? string.Empty : this.PlateType) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TrailerPlateNbr == null ? string.Empty : this.TrailerPlateNbr) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.State == null ? string.Empty : this.State) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TempTruckF == null ? string.Empty : this.TempTruckF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TempTrailer1F == null ? string.Empty : this.TempTrailer1F) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TempTrailer2F == null ? string.Empty : this.TempTrailer2F) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TempTrailer3F == null ? string.Empty : this.TempTrailer3F) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TermPmtNbr1 == null ? string.Empty : this.TermPmtNbr1) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TermPmtNbr2 == null ? string.Empty : this.TermPmtNbr2) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.SpecialToleranceF == null ? string.Empty : this.SpecialToleranceF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.LdOwnerName == null ? string.Empty : this.LdOwnerName) + "##";
                // NbrOfMoves is entry 88 and is written as digits.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.NbrOfMoves.ToString()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.AcknowledgementF == null ? string.Empty : this.AcknowledgementF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.AgreePayF == null ? string.Empty : this.AgreePayF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.InvolveConstructF == null ? string.Empty : this.InvolveConstructF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.UtilitiesContactF == null ? string.Empty : this.UtilitiesContactF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.CoordinatedF == null ? string.Empty : this.CoordinatedF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.RequireRemovalF == null ? string.Empty : this.RequireRemovalF) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.TrafficImpactF == null ? string.Empty : this.TrafficImpactF) + "##";
                // Among the WP02 values, only OverSizeF goes through StringUtil.trimToEmpty.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(StringUtil.trimToEmpty(this.OverSizeF)) + "##";
                // WP02 - END //
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(this.BridgeCalcOverrideF == null ? "" : this.BridgeCalcOverrideF.Trim()) + "##";
                // This is the 99th and last entry, so its count matches Loadsize in setObject and
                // the final index in getFields.
                loadDimensionString = loadDimensionString + dtoEncrypt.stringEncryption(Convert.ToString(this.midwayPoint)) + "##";
            }
            catch (Exception exp)
            {
                // The exception is logged with its base exception and rethrown to the caller. No
                // partial string is returned.
                logger.fatal("Exception - ODLoadDimensionDto.getString() : " + exp.GetBaseException(), exp);
                throw (exp);
            }
            logger.debug("end - ODLoadDimensionDto.getString()");
            // The end debug line is written only on success, before the full string is returned.
            return loadDimensionString;
        }

       
        /* Added for bug no:5516 PH:9.0.7 Dated:1/10/2010 */
        /*
        This function converts the Dto object into required object attribute.
        */
        public void setObject(string LoadDimensionString)
        {
            // This must equal the number of entries getString writes and getFields reads, which is
            // 99 each.
            int Loadsize = 99;
            string[] LoadFields = new string[Loadsize];
            int i = 0;
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODLoadDimensionDto.setObject()");
            try
            {
                // The array returned by stringDecryption replaces the one allocated above.
                // getFields relies on it having at least 99 entries in getString order.
                LoadFields = dtoEncrypt.stringDecryption(LoadDimensionString, Loadsize);
                // Reading starts at index 0. The returned next index, 99, is not used here.
                i = getFields(LoadFields, i);
            }
            catch (Exception exp)
            {
                // Any failure in decryption or conversion is logged and rethrown. Properties
                // already assigned by getFields before the failure keep their new values.
                logger.fatal("Exception - ODLoadDimensionDto.setObject() : " + exp.GetBaseException(), exp);
                throw (exp);
            }
            logger.debug("end - ODLoadDimensionDto.setObject()");
        }

        /// <summary>
        /// getFields assigns the entries starting at index i, advancing i once per entry in
        /// getString order, and returns the index after the last entry read, which is i + 99. An
        /// array shorter than that throws IndexOutOfRangeException partway through.
        /// </summary>
        public int getFields(string[] fields, int i)
        {
            // The numeric reads use Convert, so an empty entry throws FormatException. A value
            // that getString wrote never comes out empty.
            this.LoadUID = Convert.ToInt32(fields[i++]);
            this.LoadCode = fields[i++];
            this.LoadWidth = Convert.ToDouble(fields[i++]);
            this.LoadHeight = Convert.ToDouble(fields[i++]);
            this.LoadLength = Convert.ToDouble(fields[i++]);
            this.LoadMfg = fields[i++];
            this.OtherLoadType = fields[i++];
            // These three came in untrimmed and are stored exactly as decrypted.
            this.SerialNo = fields[i++];
            this.AxleSpacing = fields[i++];
            this.AxleWeight = fields[i++];
            this.GroupWeight = Convert.ToDouble(fields[i++]);
            // The value is read back into a short, matching the type that getString wrote.
            this.Axles = Convert.ToInt16(fields[i++]);
            this.TotalAxleSpacing = Convert.ToDouble(fields[i++]);
            this.FNTDeckUsed = Convert.ToDouble(fields[i++]);
            this.FNTDeckNotUsed = Convert.ToDouble(fields[i++]);
            this.RARDeckUsed = Convert.ToDouble(fields[i++]);
            this.RARDeckNotUsed = Convert.ToDouble(fields[i++]);
            this.FNTOverhang = Convert.ToDouble(fields[i++]);
            this.RAROverhang = Convert.ToDouble(fields[i++]);
            this.HouseMoveLicNbr = fields[i++];
            this.HouseMoverLicNbr = fields[i++];
            this.Comment = fields[i++];
            // The index is advanced on its own line because fields[i] is used twice in this
            // statement. An empty entry gives DateTime.MinValue, which matches what getString
            // writes for an unset timestamp.
            this.LastUpdTs = fields[i].Equals(string.Empty) ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[i]);
            i++;
            this.LastUpdUserId = fields[i++];
            this.NoOfTires = fields[i++];
            this.TireWidth = fields[i++];
            this.TireRating = fields[i++];
            this.OfficeId = fields[i++];

            /* 30-04-2012  changes for 3.Specialized Weight */
            this.LoadChartUid = int.Parse(fields[i++]);
            this.AxleUid = int.Parse(fields[i++]);
            this.SpecialWgtF = fields[i++];

            this.CarrriersIdentification = fields[i++];
            this.VceFileNbr = fields[i++];
            this.UnitNbrGroup = fields[i++];
            this.VinGroup = fields[i++];
            this.PlateNbrGroup = fields[i++];

            this.LdDesc = fields[i++];
            this.Make = fields[i++];
            this.ModelNbr = fields[i++];
            // Convert.ToDecimal reads back the scale that getString wrote, so "12.50" becomes
            // 12.50.
            this.VehLength = Convert.ToDecimal(fields[i++]);

            this.TrailerWidth = Convert.ToDecimal(fields[i++]);
            this.TrailerLength = Convert.ToDecimal(fields[i++]);
            this.LdWeigth = Convert.ToInt32(fields[i++]);

            this.MfgRating = Convert.ToInt32(fields[i++]);
            this.BillLadingNbr = fields[i++];
            this.GrossWeightHtaF = fields[i++];
            this.RegGrossVehWeight = Convert.ToInt32(fields[i++]);

            this.OverAllLength = Convert.ToDecimal(fields[i++]);
            this.OverAllWidth = Convert.ToDecimal(fields[i++]);
            this.OverAllHeight = Convert.ToDecimal(fields[i++]);

            this.DisassembleLoadF = fields[i++];
            this.ElreriaCarrierF = fields[i++];
            this.IrpApportionedCabcardF = fields[i++];
            this.VceAnPermitNbr = fields[i++];
            this.VceWeightType = fields[i++];
            this.CodeType = fields[i++];

            this.boomF = fields[i++];
            this.counterWgtF = fields[i++];
            this.outTriggerF = fields[i++];
            this.auxillaryWinchF = fields[i++];
            this.boomScopedF = fields[i++];
            // This takes the decrypted entry as it is. The index is then advanced on the next
            // line.
            this.boomScoped = fields[i].Equals(null) ? string.Empty : fields[i];
            i++;
            this.craneWgtF = fields[i++];
            this.craneWgtLoc = fields[i++];
            // This mirrors LastUpdTs: an empty entry becomes DateTime.MinValue, and i is advanced
            // separately.
            this.craneWgtDate = fields[i].Equals(string.Empty) ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[i]);
            i++;
            // A blank entry gives 0 and anything else goes through Convert.ToInt32. For example,
            // "3" gives 3 and "" gives 0.
            this.NbrOfAxlePwrUnit = (StringUtil.isNotBlank(fields[i])) ? Convert.ToInt32(fields[i]) : 0;
            i++;

            // IsTrunnions and IsOverwgtOnBridge are stored as decrypted, after getString has
            // already trimmed them.
            this.IsTrunnions = fields[i++];
            // The widths use StringUtil.ConvertToDecimal, unlike VehLength and the other decimals,
            // which use Convert.ToDecimal.
            this.WidthA = StringUtil.ConvertToDecimal(fields[i++]);
            this.WidthB = StringUtil.ConvertToDecimal(fields[i++]);
            this.WidthC = StringUtil.ConvertToDecimal(fields[i++]);
            this.IsOverwgtOnBridge = fields[i++];

            /* 30-04-2012  For Permit Term/Size */
            this.TermSizePmtType = fields[i++];
            this.TermSizePmtSubType = fields[i++];

            // Index 73 is read as an int through StringUtil.ConvertToInt.
            this.ExcessWgt = StringUtil.ConvertToInt(fields[i++]);

            // WP02 - START //
            this.TrailerPlatedF = fields[i++];
            this.SaddlePlatedF = fields[i++];
            this.PlateType = fields[i++];
            this.TrailerPlateNbr = fields[i++];
            this.State = fields[i++];
            this.TempTruckF = fields[i++];
            this.TempTrailer1F = fields[i++];
            this.TempTrailer2F = fields[i++];
            this.TempTrailer3F = fields[i++];
            this.TermPmtNbr1 = fields[i++];
            this.TermPmtNbr2 = fields[i++];
            this.SpecialToleranceF = fields[i++];
            this.LdOwnerName = fields[i++];
            // NbrOfMoves, at index 87, is the only non-string value in the WP02 block.
            this.NbrOfMoves = StringUtil.ConvertToInt(fields[i++]);
            this.AcknowledgementF = fields[i++];
            this.AgreePayF = fields[i++];
            this.InvolveConstructF = fields[i++];
            this.UtilitiesContactF = fields[i++];
            this.CoordinatedF = fields[i++];
            this.RequireRemovalF = fields[i++];
            this.TrafficImpactF = fields[i++];
            this.OverSizeF = fields[i++];
            // WP02 - END //
            this.WorkStationId = fields[i++];
            this.BridgeCalcOverrideF = fields[i++];
            this.MidwayPoint = StringUtil.ConvertToDecimal(fields[i++]);

            // When reading starts at 0, this returns 99, the same value as Loadsize.
            return i;
        }

        /// <summary>
        /// This is a lower-case equals, so it does not override object.Equals and is not used by
        /// collections or ==. It is true only when o has exactly this runtime type (a subclass
        /// never matches) and every listed field matches. Several fields are left out of the
        /// comparison, including SeqNo, the timestamps, user, tire, office, crane, boom,
        /// workstation and bridge override fields. LoadCode, LoadMfg, AxleSpacing and AxleWeight
        /// are trimmed before comparing, and a null one is compared as null. The other strings are
        /// compared exactly, and null is not equal to empty.
        /// </summary>
        public bool equals(Object o)
		{
			// result stays false unless the type check and every comparison pass.
			var result = false;
			// Comparing GetType exactly, instead of using "is", is what keeps subclass instances
			// from ever matching.
			if(o != null && (o.GetType())==(typeof(McsPermitOdowLoadDimDto)))
			{
				if(o!=null)
				{
					// The cast cannot fail, because the runtime type was checked just above.
					var rhs = (McsPermitOdowLoadDimDto) o;
					// Object.Equals on boxed numbers uses the numeric type's own Equals. Two NaN
					// doubles therefore match, and decimals match by value whatever their scale.
					// The string comparisons are ordinal and case-sensitive.
					if((Equals(LoadUID,rhs.LoadUID))&&(string.Equals(trimOrNull(LoadCode),trimOrNull(rhs.LoadCode)))&&(Equals(LoadWidth,rhs.LoadWidth))&&(Equals(LoadHeight,rhs.LoadHeight))&&(Equals(LoadLength,rhs.LoadLength))&&(string.Equals(trimOrNull(LoadMfg),trimOrNull(rhs.LoadMfg)))&&(string.Equals(OtherLoadType,rhs.OtherLoadType))&&(string.Equals(SerialNo,rhs.SerialNo))&&(string.Equals(trimOrNull(AxleSpacing),trimOrNull(rhs.AxleSpacing)))&&(string.Equals(trimOrNull(AxleWeight),trimOrNull(rhs.AxleWeight)))&&(Equals(GroupWeight,rhs.GroupWeight))&&(Equals(Axles,rhs.Axles))&&(Equals(TotalAxleSpacing,rhs.TotalAxleSpacing))&&(Equals(FNTDeckUsed,rhs.FNTDeckUsed))&&(Equals(FNTDeckNotUsed,rhs.FNTDeckNotUsed))&&(Equals(RARDeckUsed,rhs.RARDeckUsed))&&(Equals(RARDeckNotUsed,rhs.RARDeckNotUsed))&&(Equals(FNTOverhang,rhs.FNTOverhang))&&(Equals(RAROverhang,rhs.RAROverhang))&&(string.Equals(HouseMoveLicNbr,rhs.HouseMoveLicNbr))&&(string.Equals(HouseMoverLicNbr,rhs.HouseMoverLicNbr))&&(string.Equals(Comment,rhs.Comment))&&(Equals(LoadChartUid, rhs.LoadChartUid)) && (Equals(AxleUid, rhs.AxleUid)) && (string.Equals(SpecialWgtF, rhs.SpecialWgtF))
                        && (string.Equals(CarrriersIdentification, rhs.CarrriersIdentification))
                        && (string.Equals(VceFileNbr, rhs.VceFileNbr))
                        && (string.Equals(UnitNbrGroup, rhs.UnitNbrGroup))
                        && (string.Equals(VinGroup, rhs.VinGroup)) && (string.Equals(PlateNbrGroup, rhs.PlateNbrGroup))
                        && (string.Equals(LdDesc, rhs.LdDesc)) && (string.Equals(Make, rhs.Make)) && (string.Equals(ModelNbr, rhs.ModelNbr))
                        && (Equals(VehLength, rhs.VehLength))
                        && (Equals(TrailerWidth, rhs.TrailerWidth)) && (Equals(TrailerLength, rhs.TrailerLength))
                        && (Equals(LdWeigth, rhs.LdWeigth)) && (Equals(MfgRating, rhs.MfgRating))
                        && (string.Equals(BillLadingNbr, rhs.BillLadingNbr)) && (string.Equals(GrossWeightHtaF, rhs.GrossWeightHtaF))
                        && (Equals(RegGrossVehWeight, rhs.RegGrossVehWeight)) && (Equals(OverAllLength, rhs.OverAllLength))
                        && (Equals(OverAllWidth, rhs.OverAllWidth)) && (Equals(OverAllHeight, rhs.OverAllHeight))
                        && (string.Equals(DisassembleLoadF, rhs.DisassembleLoadF)) && (string.Equals(ElreriaCarrierF, rhs.ElreriaCarrierF))
                        && (string.Equals(IrpApportionedCabcardF, rhs.IrpApportionedCabcardF)) && (string.Equals(VceAnPermitNbr, rhs.VceAnPermitNbr))
                        && (string.Equals(VceWeightType, rhs.VceWeightType)) && (string.Equals(CodeType, rhs.CodeType))
                        && (string.Equals(IsTrunnions, rhs.IsTrunnions)) && (Equals(WidthA, rhs.WidthA)) && (Equals(WidthB, rhs.WidthB))
                        && (Equals(WidthC, rhs.WidthC)) && (string.Equals(IsOverwgtOnBridge, rhs.IsOverwgtOnBridge))
                        // WP02 - START //
                        && (string.Equals(TermSizePmtType, rhs.TermSizePmtType))
                        && (string.Equals(TermSizePmtSubType, rhs.TermSizePmtSubType))
                        // WP02 - END //
                        && (Equals(ExcessWgt, rhs.ExcessWgt))
                        && (string.Equals(TrailerPlatedF, rhs.TrailerPlatedF)) && (string.Equals(SaddlePlatedF, rhs.SaddlePlatedF))
                        && (string.Equals(PlateType, rhs.PlateType)) && (string.Equals(TrailerPlateNbr, rhs.TrailerPlateNbr))
                        && (string.Equals(State, rhs.State)) && (string.Equals(TempTruckF, rhs.TempTruckF))
                        && (string.Equals(TempTrailer1F, rhs.TempTrailer1F)) && (string.Equals(TempTrailer2F, rhs.TempTrailer2F))
                        && (string.Equals(TempTrailer3F, rhs.TempTrailer3F)) && (string.Equals(TermPmtNbr1, rhs.TermPmtNbr1))
                        && (string.Equals(TermPmtNbr2, rhs.TermPmtNbr2)) && (string.Equals(SpecialToleranceF, rhs.SpecialToleranceF))
                        && (string.Equals(LdOwnerName, rhs.LdOwnerName)) && (Equals(NbrOfMoves, rhs.NbrOfMoves))
                        && (string.Equals(AcknowledgementF, rhs.AcknowledgementF)) && (string.Equals(AgreePayF, rhs.AgreePayF))
                        && (string.Equals(InvolveConstructF, rhs.InvolveConstructF)) && (string.Equals(UtilitiesContactF, rhs.UtilitiesContactF))
                        && (string.Equals(CoordinatedF, rhs.CoordinatedF)) && (string.Equals(RequireRemovalF, rhs.RequireRemovalF))
                        && (string.Equals(TrafficImpactF, rhs.TrafficImpactF)) && (string.Equals(OverSizeF, rhs.OverSizeF)) 
                        // WP02 - END //
                        && (Equals(MidwayPoint, rhs.MidwayPoint)))
						result = true;
				}
			}
			// The result is false for null, for any other type and for any field that differs.
			return result;
		}

		/// <summary>
		/// Trims a value for comparison and keeps null as null, so "  ab " matches "ab" but null
		/// does not match "" or "   ".
		/// </summary>
		private static string trimOrNull(string value)
		{
			return value == null ? null : value.Trim();
		}
	}
}
