/*
 * Holds one set of load-dimension, axle, tire, vehicle and crane values in plain fields, and
 * converts them to and from a single string in which each value is encrypted on its own and
 * followed by "##". getString writes 66 values in a fixed order, and setObject reads the same 66
 * positions back by index in that same order. Adding, removing or reordering a value means
 * changing both methods and the count in setObject together. The older fields can be reached
 * through both a property and a get/set method pair over one backing field. equals compares only a
 * subset of the fields and trims some strings first.
 */
using System;
using System.Runtime.CompilerServices;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
	/// ===========================================================================
	/// AOGDIDTO - ODLoadDimension Dto Class ( ODLoadDimension Detail )
	/// ===========================================================================
	public class McsPermitOdowLoadDimDto
	{
		/// <summary>
		/// Backed by boomScoped, which starts as an empty string while most other string fields
		/// start as null. getString writes "" in either case, so the two starting states give the
		/// same token.
		/// </summary>
		public string BoomScoped
		{
			get { return boomScoped; }
			set { boomScoped = value; }
		}

		/// <summary>
		/// These four auto-properties are the last four tokens (positions 62 to 65) in getString
		/// and setObject, and equals does not compare them.
		/// </summary>
		public string CraneWgtF { get; set; }

		public string CraneWgtLoc { get; set; }

		/// <summary>
		/// DateTime.MinValue, the default for a new instance, means "no date". getString writes it
		/// as an empty token, and setObject turns an empty token back into MinValue.
		/// </summary>
		public DateTime CraneWgtDate { get; set; }

		/// <summary>
		/// setObject reads this from the final token and falls back to 0 when that token is blank.
		/// </summary>
		public int NbrOfAxlePwrUnit { get; set; }
		#region Declaration
		/// *******************************************************************
		///  Property variables
		/// ********************************************************************

		private int seqNo = 0;
		/// <summary>
		/// Numeric fields start at 0 and most string fields at null. getString writes null strings
		/// as "", so after a round trip through the string form, null and empty cannot be told
		/// apart.
		/// </summary>
		private int loadUID = 0;
		private string loadCode = null;
		private double loadWidth = 0;
		private double loadHeight = 0;
		private double loadLength = 0;
		private string loadMfg = null;
		private string otherLoadType = null;
		private string serialNo = null;
		private string axleSpacing = null;
		private string axleWeight = null;
		private double groupWeight = 0;
		private short axles = 0;
		private double totalAxleSpacing = 0;
		private double fntDeckUsed = 0;
		private double fntDeckNotUsed = 0;
		private double rarDeckUsed = 0;
		private double rarDeckNotUsed = 0;
		private double fntOverhang = 0;
		private double rarOverhang = 0;
		/// <summary>
		/// These three backing fields are public, so code can read or write them directly as well
		/// as through HouseMoveLicNbr, HouseMoverLicNbr, Comment and their get/set methods. All of
		/// these paths share one storage location.
		/// </summary>
		public string houseMoveLicNbr = null;
		public string houseMoverLicNbr = null;
		public string comment = null;
		/// <summary>
		/// MinValue marks "never set". getString and setObject translate it to and from an empty
		/// token.
		/// </summary>
		private DateTime lastUpdTs = DateTime.MinValue;
		private string lastUpdUserId = null;
		/// <summary>
		/// no and vehicleUnitNo have accessors, but getString, setObject and equals never use them,
		/// so their values do not survive the string form.
		/// </summary>
		private int no = 0;
		private string vehicleUnitNo = null;
		private string noOfTires = null;
		private string tireWidth = null;
		private string tireRating = null;
		/// <summary>
		/// The fields from here down have no initializers, so they take language defaults: null for
		/// strings, 0 for int and decimal.
		/// </summary>
		private string officeId;
		private int axleUid;
		private int loadChartUid;
		private string specialWgtF;
		private string carrriersIdentification;
		private string vceFileNbr;
		private string unitNbrGroup;
		private string vinGroup;
		private string plateNbrGroup;
		private string ldDesc;
		private string make;
		private string modelNbr;
		/// <summary>
		/// The decimal values are written with Convert.ToString and read with Convert.ToDecimal,
		/// and both use the current culture. The writer and the reader of the string must therefore
		/// share a culture. For example, 12.5 is written as "12,5" under a comma-decimal culture.
		/// </summary>
		private decimal vehLength;
		private decimal trailerWidth;
		private decimal trailerLength;
		private int ldWeigth;
		private int mfgRating;
		private string billLadingNbr;
		private string grossWeightHtaF;
		private int regGrossVehWeight;
		private decimal overAllLength;
		private decimal overAllWidth;
		private decimal overAllHeight;
		private string disassembleLoadF;
		private string elreriaCarrierF;
		private string irpApportionedCabcardF;
		private string vceAnPermitNbr;
		private string vceWeightType;
		private string codeType;
		private string boomF;
		private string counterWgtF;
		private string outTriggerF;
		private string auxillaryWinchF;
		private string boomScopedF;

		#endregion
		#region Property

		#region Public Properties

		/// <summary>
		/// SeqNo is not written by getString, read by setObject or compared by equals, so it is
		/// lost in the string form.
		/// </summary>
		public int SeqNo
		{
			get { return seqNo; }
			set { seqNo = value; }
		}
		/// <summary>
		/// The property and the getLoadUID/setLoadUID pair read and write the same field. getString
		/// and equals go through the methods and setObject through setLoadUID, but either path sees
		/// the same value.
		/// </summary>
		public int LoadUID
		{
			get { return loadUID; }
			set { loadUID = value; }
		}
		public int getLoadUID()
		{
			return loadUID;
		}
		public void setLoadUID(int value)
		{
			loadUID = value;
		}
		/// <summary>
		/// LoadCode is trimmed before it is written in getString and before it is compared in
		/// equals. Leading or trailing spaces therefore do not reach the string form and do not
		/// affect equality.
		/// </summary>
		public string LoadCode
		{
			get { return loadCode; }
			set { loadCode = value; }
		}
		public string getLoadCode()
		{
			return loadCode;
		}
		public void setLoadCode(string value)
		{
			loadCode = value;
		}
		public double LoadWidth
		{
			get { return loadWidth; }
			set { loadWidth = value; }
		}
		public double getLoadWidth()
		{
			return loadWidth;
		}
		public void setLoadWidth(double value)
		{
			loadWidth = value;
		}
		public double LoadHeight
		{
			get { return loadHeight; }
			set { loadHeight = value; }
		}

		public double getLoadHeight()
		{
			return loadHeight;
		}
		public void setLoadHeight(double value)
		{
			loadHeight = value;
		}
		public double LoadLength
		{
			get { return loadLength; }
			set { loadLength = value; }
		}
		public double getLoadLength()
		{
			return loadLength;
		}
		public void setLoadLength(double value)
		{
			loadLength = value;
		}
		public string LoadMfg
		{
			get { return loadMfg; }
			set { loadMfg = value; }
		}
		public string getLoadMfg()
		{
			return loadMfg;
		}
		public void setLoadMfg(string value)
		{
			loadMfg = value;
		}
		public string OtherLoadType
		{
			get { return otherLoadType; }
			set { otherLoadType = value; }
		}
		public string getOtherLoadType()
		{
			return otherLoadType;
		}
		public void setOtherLoadType(string value)
		{
			otherLoadType = value;
		}
		/// <summary>
		/// SerialNo is neither trimmed in getString nor compared through trimOrNull in equals.
		/// Unlike LoadCode, its surrounding spaces therefore matter.
		/// </summary>
		public string SerialNo
		{
			get { return serialNo; }
			set { serialNo = value; }
		}
		public string getSerialNo()
		{
			return serialNo;
		}
		public void setSerialNo(string value)
		{
			serialNo = value;
		}
		public string AxleSpacing
		{
			get { return axleSpacing; }
			set { axleSpacing = value; }
		}
		public string getAxleSpacing()
		{
			return axleSpacing;
		}
		public void setAxleSpacing(string value)
		{
			axleSpacing = value;
		}
		public string AxleWeight
		{
			get { return axleWeight; }
			set { axleWeight = value; }
		}
		public string getAxleWeight()
		{
			return axleWeight;
		}
		public void setAxleWeight(string value)
		{
			axleWeight = value;
		}
		public double GroupWeight
		{
			get { return groupWeight; }
			set { groupWeight = value; }
		}
		public double getGroupWeight()
		{
			return groupWeight;
		}
		public void setGroupWeight(double value)
		{
			groupWeight = value;
		}
		/// <summary>
		/// Axles is a short, and setObject reads it with Convert.ToInt16. A token above 32767 or
		/// below -32768 makes setObject throw an OverflowException.
		/// </summary>
		public short Axles
		{
			get { return axles; }
			set { axles = value; }
		}
		public short getAxles()
		{
			return axles;
		}
		public void setAxles(short value)
		{
			axles = value;
		}
		public double TotalAxleSpacing
		{
			get { return totalAxleSpacing; }
			set { totalAxleSpacing = value; }
		}
		public double getTotalAxleSpacing()
		{
			return totalAxleSpacing;
		}
		public void setTotalAxleSpacing(double value)
		{
			totalAxleSpacing = value;
		}
		public double FNTDeckUsed
		{
			get { return fntDeckUsed; }
			set { fntDeckUsed = value; }
		}
		public double getFNTDeckUsed()
		{
			return fntDeckUsed;
		}
		public void setFNTDeckUsed(double value)
		{
			fntDeckUsed = value;
		}
		public double FNTDeckNotUsed
		{
			get { return fntDeckNotUsed; }
			set { fntDeckNotUsed = value; }
		}
		public double getFNTDeckNotUsed()
		{
			return fntDeckNotUsed;
		}
		public void setFNTDeckNotUsed(double value)
		{
			fntDeckNotUsed = value;
		}
		public double RARDeckUsed
		{
			get { return rarDeckUsed; }
			set { rarDeckUsed = value; }
		}
		public double getRARDeckUsed()
		{
			return rarDeckUsed;
		}
		public void setRARDeckUsed(double value)
		{
			rarDeckUsed = value;
		}
		public double RARDeckNotUsed
		{
			get { return rarDeckNotUsed; }
			set { rarDeckNotUsed = value; }
		}
		public double getRARDeckNotUsed()
		{
			return rarDeckNotUsed;
		}
		public void setRARDeckNotUsed(double value)
		{
			rarDeckNotUsed = value;
		}
		public double FNTOverhang
		{
			get { return fntOverhang; }
			set { fntOverhang = value; }
		}
		public double getFNTOverhang()
		{
			return fntOverhang;
		}
		public void setFNTOverhang(double value)
		{
			fntOverhang = value;
		}
		public double RAROverhang
		{
			get { return rarOverhang; }
			set { rarOverhang = value; }
		}
		public double getRAROverhang()
		{
			return rarOverhang;
		}
		public void setRAROverhang(double value)
		{
			rarOverhang = value;
		}
		/// <summary>
		/// This property wraps the public field houseMoveLicNbr. The value is trimmed in getString
		/// and compared trimmed in equals.
		/// </summary>
		public string HouseMoveLicNbr
		{
			get { return houseMoveLicNbr; }
			set { houseMoveLicNbr = value; }
		}
		public string getHouseMoveLicNbr()
		{
			return houseMoveLicNbr;
		}
		public void setHouseMoveLicNbr(string value)
		{
			houseMoveLicNbr = value;
		}
		public string HouseMoverLicNbr
		{
			get { return houseMoverLicNbr; }
			set { houseMoverLicNbr = value; }
		}
		public string getHouseMoverLicNbr()
		{
			return houseMoverLicNbr;
		}
		public void setHouseMoverLicNbr(string value)
		{
			houseMoverLicNbr = value;
		}
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
		public string getComment()
		{
			return comment;
		}
		public void setComment(string value)
		{
			comment = value;
		}
		/// <summary>
		/// getString writes LastUpdTs through StringUtil.DateTimeToString, and setObject reads it
		/// back with StringUtil.ConvertToDateTime. The two must therefore agree on the date text.
		/// equals ignores this value.
		/// </summary>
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
		/// <summary>
		/// No is reachable through the property and the getNo/setNo pair, but it is not part of the
		/// string form or equals.
		/// </summary>
		public int No
		{
			get { return no; }
			set { no = value; }
		}
		public int getNo()
		{
			return no;
		}
		public void setNo(int value)
		{
			no = value;
		}
		public string VehicleUnitNo
		{
			get { return vehicleUnitNo; }
			set { vehicleUnitNo = value; }
		}
		public string getVehicleUnitNo()
		{
			return vehicleUnitNo;
		}
		public void setVehicleUnitNo(string value)
		{
			vehicleUnitNo = value;
		}
		/// <summary>
		/// The tire values are strings in the string form, trimmed on write. equals does not
		/// compare them.
		/// </summary>
		public string NoOfTires
		{
			get { return noOfTires; }
			set { noOfTires = value; }
		}
		public string getNoOfTires()
		{
			return noOfTires;
		}
		public void setNoOfTires(string value)
		{
			noOfTires = value;
		}
		public string TireWidth
		{
			get { return tireWidth; }
			set { tireWidth = value; }
		}
		public string getTireWidth()
		{
			return tireWidth;
		}
		public void setTireWidth(string value)
		{
			tireWidth = value;
		}
		public string TireRating
		{
			get { return tireRating; }
			set { tireRating = value; }
		}
		public string getTireRating()
		{
			return tireRating;
		}
		public void setTireRating(string value)
		{
			tireRating = value;
		}

		/// <summary>
		/// From OfficeId onward, values are reachable only through properties, and setObject
		/// assigns them through those properties. OfficeId is the last value that getString trims.
		/// </summary>
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		public int AxleUid
		{
			get { return axleUid; }
			set { axleUid = value; }
		}

		/// <summary>
		/// setObject reads LoadChartUid with int.Parse, so an empty or non-numeric token throws
		/// FormatException. getString always writes a number here, because an int is never null.
		/// </summary>
		public int LoadChartUid
		{
			get { return loadChartUid; }
			set { loadChartUid = value; }

		}

		/// <summary>
		/// Flag strings like this one are written untrimmed, with null written as "". In equals
		/// they are compared by exact text, without trimming.
		/// </summary>
		public string SpecialWgtF
		{
			get { return specialWgtF; }
			set { specialWgtF = value; }

		}

		public string CarrriersIdentification
		{
			get { return carrriersIdentification; }
			set { carrriersIdentification = value; }
		}

		public string VceFileNbr
		{
			get { return vceFileNbr; }
			set { vceFileNbr = value; }
		}

		public string UnitNbrGroup
		{
			get { return unitNbrGroup; }
			set { unitNbrGroup = value; }
		}

		public string VinGroup
		{
			get { return vinGroup; }
			set { vinGroup = value; }
		}

		public string PlateNbrGroup
		{
			get { return plateNbrGroup; }
			set { plateNbrGroup = value; }
		}

		public string LdDesc
		{
			get { return ldDesc; }
			set { ldDesc = value; }
		}

		public string Make
		{
			get { return make; }
			set { make = value; }
		}

		public string ModelNbr
		{
			get { return modelNbr; }
			set { modelNbr = value; }
		}

		/// <summary>
		/// VehLength and the other decimal measures default to 0. getString writes 0 as the text
		/// "0", and setObject parses it back with Convert.ToDecimal.
		/// </summary>
		public decimal VehLength
		{
			get { return vehLength; }
			set { vehLength = value; }
		}

		public decimal TrailerWidth
		{
			get { return trailerWidth; }
			set { trailerWidth = value; }
		}

		public decimal TrailerLength
		{
			get { return trailerLength; }
			set { trailerLength = value; }
		}

		/// <summary>
		/// Read in setObject with Convert.ToInt32, which throws FormatException on an empty token.
		/// </summary>
		public int LdWeigth
		{
			get { return ldWeigth; }
			set { ldWeigth = value; }
		}

		public int MfgRating
		{
			get { return mfgRating; }
			set { mfgRating = value; }
		}

		public string BillLadingNbr
		{
			get { return billLadingNbr; }
			set { billLadingNbr = value; }
		}

		public string GrossWeightHtaF
		{
			get { return grossWeightHtaF; }
			set { grossWeightHtaF = value; }
		}

		public int RegGrossVehWeight
		{
			get { return regGrossVehWeight; }
			set { regGrossVehWeight = value; }
		}

		public decimal OverAllLength
		{
			get { return overAllLength; }
			set { overAllLength = value; }
		}

		public decimal OverAllWidth
		{
			get { return overAllWidth; }
			set { overAllWidth = value; }
		}

		public decimal OverAllHeight
		{
			get { return overAllHeight; }
			set { overAllHeight = value; }
		}

		public string DisassembleLoadF
		{
			get { return disassembleLoadF; }
			set { disassembleLoadF = value; }
		}

		public string ElreriaCarrierF
		{
			get { return elreriaCarrierF; }
			set { elreriaCarrierF = value; }
		}

		public string IrpApportionedCabcardF
		{
			get { return irpApportionedCabcardF; }
			set { irpApportionedCabcardF = value; }
		}

		public string VceAnPermitNbr
		{
			get { return vceAnPermitNbr; }
			set { vceAnPermitNbr = value; }
		}

		public string VceWeightType
		{
			get { return vceWeightType; }
			set { vceWeightType = value; }
		}

		public string CodeType
		{
			get { return codeType; }
			set { codeType = value; }
		}

		/// <summary>
		/// The boom, counter-weight, out-trigger, auxiliary-winch and boom-scoped flags are written
		/// and read as tokens 56 to 60, but equals does not compare them.
		/// </summary>
		public string BoomF
		{
			get { return boomF; }
			set { boomF = value; }
		}

		public string CounterWgtF
		{
			get { return counterWgtF; }
			set { counterWgtF = value; }
		}

		public string OutTriggerF
		{
			get { return outTriggerF; }
			set { outTriggerF = value; }
		}

		public string AuxillaryWinchF
		{
			get { return auxillaryWinchF; }
			set { auxillaryWinchF = value; }
		}

		/// <summary>
		/// BoomScopedF and BoomScoped have separate fields and occupy adjacent, separate tokens:
		/// boomScopedF at position 60 and boomScoped at 61.
		/// </summary>
		public string BoomScopedF
		{
			get { return boomScopedF; }
			set { boomScopedF = value; }
		}

		#endregion
		#endregion

		/// =========================================================================
		/// DESCRIPTION
		/// This method is used to get string into a format for ObjectTransfer
		/// =========================================================================
		/// PARAMETERS
		/// null
		/// 
		/// RETURN VALUE
		/// Returns the string containing the values of all the properties 
		/// of ODLoadDimensionDto converted into string format
		/// =========================================================================
		public virtual string getString()
		{
			// The result grows by concatenation, one encrypted token plus "##" per value, and ends
			// with "##" after the last value too.
			string properties = "";
			// One encryptor instance encrypts every token in this call.
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

			// The logger field is declared lower in the class, but instance field initializers run
			// before any method can be called, so it is already set here.
			logger.debug("start - ODLoadDimensionDto.getString()");

			try
			{
				// Token 0. For example, a LoadUID of 42 becomes "42", is encrypted, and is
				// followed by "##". Each later line appends the next position, so the order here
				// is the order that setObject must read.
				properties = properties + enc.stringEncryption(Convert.ToString(getLoadUID())) + "##";
				// For nullable strings, null is written as "" and other values are trimmed before
				// encryption.
				properties = properties + enc.stringEncryption(getLoadCode() == null ? "" : getLoadCode().Trim()) + "##";
				// Doubles are formatted with the current culture, so a height of 4.15 may become
				// "4.15" or "4,15" depending on the machine.
				properties = properties + enc.stringEncryption(Convert.ToString(getLoadWidth())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getLoadHeight())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getLoadLength())) + "##";
				properties = properties + enc.stringEncryption(getLoadMfg() == null ? "" : getLoadMfg().Trim()) + "##";
				properties = properties + enc.stringEncryption(getOtherLoadType() == null ? "" : getOtherLoadType().Trim()) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getSerialNo())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getAxleSpacing())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getAxleWeight())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getGroupWeight())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getAxles())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getTotalAxleSpacing())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getFNTDeckUsed())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getFNTDeckNotUsed())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getRARDeckUsed())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getRARDeckNotUsed())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getFNTOverhang())) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(getRAROverhang())) + "##";
				properties = properties + enc.stringEncryption(getHouseMoveLicNbr() == null ? "" : getHouseMoveLicNbr().Trim()) + "##";
				properties = properties + enc.stringEncryption(getHouseMoverLicNbr() == null ? "" : getHouseMoverLicNbr().Trim()) + "##";
				properties = properties + enc.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
				// Token 22. A LastUpdTs of MinValue is written as "", and any other date is
				// written in the text form of StringUtil.DateTimeToString.
				properties = properties + enc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				properties = properties + enc.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
				properties = properties + enc.stringEncryption(getNoOfTires() == null ? "" : getNoOfTires().Trim()) + "##";
				properties = properties + enc.stringEncryption(getTireWidth() == null ? "" : getTireWidth().Trim()) + "##";
				properties = properties + enc.stringEncryption(getTireRating() == null ? "" : getTireRating().Trim()) + "##";
				// Token 27. OfficeId is the last trimmed value. LoadChartUid and AxleUid follow as
				// tokens 28 and 29, in that order, matching setObject.
				properties = properties + enc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				properties = properties + enc.stringEncryption(LoadChartUid.ToString()) + "##";
				properties = properties + enc.stringEncryption(AxleUid.ToString()) + "##";
				// From here on, strings are written untrimmed, and only null is replaced with "".
				properties = properties + enc.stringEncryption(SpecialWgtF == null ? "" : SpecialWgtF) + "##";
				properties = properties + enc.stringEncryption(CarrriersIdentification == null ? "" : CarrriersIdentification) + "##";
				properties = properties + enc.stringEncryption(VceFileNbr == null ? "" : VceFileNbr) + "##";
				properties = properties + enc.stringEncryption(UnitNbrGroup == null ? "" : UnitNbrGroup) + "##";
				properties = properties + enc.stringEncryption(VinGroup == null ? "" : VinGroup) + "##";
				properties = properties + enc.stringEncryption(PlateNbrGroup == null ? "" : PlateNbrGroup) + "##";
				properties = properties + enc.stringEncryption(LdDesc == null ? "" : LdDesc) + "##";
				properties = properties + enc.stringEncryption(Make == null ? "" : Make) + "##";
				properties = properties + enc.stringEncryption(ModelNbr == null ? "" : ModelNbr) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(VehLength)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(TrailerWidth)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(TrailerLength)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(LdWeigth)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(MfgRating)) + "##";
				properties = properties + enc.stringEncryption(BillLadingNbr == null ? "" : BillLadingNbr) + "##";
				properties = properties + enc.stringEncryption(GrossWeightHtaF == null ? "" : GrossWeightHtaF) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(RegGrossVehWeight)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(OverAllLength)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(OverAllWidth)) + "##";
				properties = properties + enc.stringEncryption(Convert.ToString(OverAllHeight)) + "##";
				properties = properties + enc.stringEncryption(DisassembleLoadF == null ? "" : disassembleLoadF) + "##";
				properties = properties + enc.stringEncryption(ElreriaCarrierF == null ? "" : ElreriaCarrierF) + "##";
				properties = properties + enc.stringEncryption(IrpApportionedCabcardF == null ? "" : IrpApportionedCabcardF) + "##";
				properties = properties + enc.stringEncryption(VceAnPermitNbr == null ? "" : VceAnPermitNbr) + "##";
				properties = properties + enc.stringEncryption(VceWeightType == null ? "" : VceWeightType) + "##";
				properties = properties + enc.stringEncryption(CodeType == null ? "" : CodeType) + "##";
				properties = properties + enc.stringEncryption(boomF == null ? "" : boomF) + "##";
				properties = properties + enc.stringEncryption(counterWgtF == null ? "" : counterWgtF) + "##";
				properties = properties + enc.stringEncryption(outTriggerF == null ? "" : outTriggerF) + "##";
				properties = properties + enc.stringEncryption(auxillaryWinchF == null ? "" : auxillaryWinchF) + "##";
				properties = properties + enc.stringEncryption(boomScopedF == null ? "" : boomScopedF) + "##";
				// Token 61 writes the boomScoped field that backs the BoomScoped property.
				properties = properties + enc.stringEncryption(boomScoped == null ? "" : boomScoped) + "##";
				properties = properties + enc.stringEncryption(CraneWgtF == null ? "" : CraneWgtF) + "##";
				properties = properties + enc.stringEncryption(CraneWgtLoc == null ? "" : CraneWgtLoc) + "##";
				// Token 64. As with LastUpdTs, MinValue is written as an empty token.
				properties = properties + enc.stringEncryption(CraneWgtDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CraneWgtDate)) + "##";
				// Token 65, the last one. It is always numeric, and 0 when it was never set.
				properties = properties + enc.stringEncryption(NbrOfAxlePwrUnit.ToString()) + "##";

			}
			catch (Exception e)
			{
				// Any failure while building the string is logged with its base exception and then
				// rethrown to the caller, and the partly built string is dropped.
				logger.fatal("Exception - ODLoadDimensionDto.getString() : " + e.GetBaseException().ToString(), e);
				throw e;
			}

			logger.debug("end - ODLoadDimensionDto.getString()");

			return properties;
		}
		/// =========================================================================
		/// DESCRIPTION
		/// This method Reconstructs the Object from the String Object
		/// =========================================================================
		/// PARAMETERS
		/// LoadDimensionString string containing all the properties values
		/// 
		/// RETURN VALUE
		/// null
		/// =========================================================================

		private AppLogger logger = new AppLogger(typeof(McsPermitOdowLoadDimDto));
		private string boomScoped = String.Empty;

		/// <summary>
		/// Overwrites this instance's fields from a string in the form that getString produces. The
		/// value at position i of the decrypted tokens goes to the i-th field in getString's order.
		/// </summary>
		public void setObject(string LoadDimensionString)
		{
			// This count must equal the number of values getString appends, currently 66. It is
			// passed to the decryption call, and the reads below use indexes 0 to 65.
			int numberOfProperties = 66;
			string[] token = new string[numberOfProperties];
			int k = 0; ;
			DtoEncryptDecrypt dec = new DtoEncryptDecrypt();

			logger.debug("start - ODLoadDimensionDto.setObject()");

			try
			{
				// The index k advances by one after each read, so each line below consumes exactly
				// one position. Skipping or adding a read shifts every later field.
				token = dec.stringDecryption(LoadDimensionString, numberOfProperties);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric token. Fields
				// already assigned before a failure keep their new values, so a failing call can
				// leave the instance partly updated.
				setLoadUID(Convert.ToInt32(token[k++]));
				setLoadCode(token[k++]);
				setLoadWidth(Convert.ToDouble(token[k++]));
				setLoadHeight(Convert.ToDouble(token[k++]));
				setLoadLength(Convert.ToDouble(token[k++]));
				setLoadMfg(token[k++]);
				setOtherLoadType(token[k++]);
				setSerialNo(token[k++]);
				setAxleSpacing(token[k++]);
				setAxleWeight(token[k++]);
				setGroupWeight(Convert.ToDouble(token[k++]));
				setAxles(Convert.ToInt16(token[k++]));
				setTotalAxleSpacing(Convert.ToDouble(token[k++]));
				setFNTDeckUsed(Convert.ToDouble(token[k++]));
				setFNTDeckNotUsed(Convert.ToDouble(token[k++]));
				setRARDeckUsed(Convert.ToDouble(token[k++]));
				setRARDeckNotUsed(Convert.ToDouble(token[k++]));
				setFNTOverhang(Convert.ToDouble(token[k++]));
				setRAROverhang(Convert.ToDouble(token[k++]));
				setHouseMoveLicNbr(token[k++]);
				setHouseMoverLicNbr(token[k++]);
				setComment(token[k++]);
				// An empty token restores MinValue, and any other text goes through
				// StringUtil.ConvertToDateTime. k is advanced separately because the token is read
				// twice on this line.
				setLastUpdTs((token[k]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(token[k])); k++;
				setLastUpdUserId(token[k++]);
				setNoOfTires(token[k++]);
				setTireWidth(token[k++]);
				setTireRating(token[k++]);
				// OfficeId and the string tokens below are assigned as decrypted, with no
				// trimming.
				OfficeId = token[k++];
				// Positions 28 and 29 are read in the same order getString wrote them:
				// LoadChartUid first, then AxleUid.
				LoadChartUid = int.Parse(token[k++]);
				AxleUid = int.Parse(token[k++]);
				SpecialWgtF = token[k++];
				CarrriersIdentification = token[k++];
				VceFileNbr = token[k++];
				UnitNbrGroup = token[k++];
				VinGroup = token[k++];
				PlateNbrGroup = token[k++];
				LdDesc = token[k++];
				Make = token[k++];
				ModelNbr = token[k++];
				// Convert.ToDecimal parses with the current culture, mirroring the
				// Convert.ToString used in getString.
				VehLength = Convert.ToDecimal(token[k++]);
				TrailerWidth = Convert.ToDecimal(token[k++]);
				TrailerLength = Convert.ToDecimal(token[k++]);
				LdWeigth = Convert.ToInt32(token[k++]);
				MfgRating = Convert.ToInt32(token[k++]);
				BillLadingNbr = token[k++];
				GrossWeightHtaF = token[k++];
				RegGrossVehWeight = Convert.ToInt32(token[k++]);
				OverAllLength = Convert.ToDecimal(token[k++]);
				OverAllWidth = Convert.ToDecimal(token[k++]);
				OverAllHeight = Convert.ToDecimal(token[k++]);
				DisassembleLoadF = token[k++];
				ElreriaCarrierF = token[k++];
				IrpApportionedCabcardF = token[k++];
				VceAnPermitNbr = token[k++];
				VceWeightType = token[k++];
				CodeType = token[k++];
				boomF = token[k++];
				counterWgtF = token[k++];
				outTriggerF = token[k++];
				auxillaryWinchF = token[k++];
				boomScopedF = token[k++];
				// Position 61 goes straight into the field that backs the BoomScoped property.
				boomScoped = token[k].Equals(null) ? String.Empty : token[k]; k++;
				CraneWgtF = token[k++];
				CraneWgtLoc = token[k++];
				// Same empty-token rule as LastUpdTs: "" becomes MinValue.
				CraneWgtDate = (token[k]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(token[k]); k++;
				// The last position, 65, is not followed by k++ because nothing is read after it.
				// A blank token yields 0 instead of throwing.
				NbrOfAxlePwrUnit = StringUtil.isNotBlank(token[k]) ? Convert.ToInt32(token[k]) : 0;


			}
			catch (Exception e)
			{
				// The failure is logged and rethrown. Fields assigned before the failing token are
				// not rolled back.
				logger.fatal("Exception - ODLoadDimensionDto.setObject() : " + e.GetBaseException().ToString(), e);
				throw e;
			}

			logger.debug("end - ODLoadDimensionDto.setObject()");

		}


		/// <summary>
		/// Lower-case equals does not override Object.Equals, so ==, Dictionary and HashSet keep
		/// using reference equality. It returns true only when o is exactly this type and every
		/// compared field matches. A subclass instance never compares equal.
		/// </summary>
		public bool equals(Object o)
		{
			bool isEqual = false;
			if (o != null)
			{
				if (o.GetType() == typeof(McsPermitOdowLoadDimDto))
				{
					McsPermitOdowLoadDimDto ODLoadDimensionDto = (McsPermitOdowLoadDimDto)o;
					// Only the fields from LoadUID through CodeType are compared. The tire values,
					// OfficeId, the last-update values, the boom and crane values and
					// NbrOfAxlePwrUnit are ignored. Strings passed through trimOrNull ignore
					// surrounding spaces: a LoadCode of "AB " equals "AB". The later strings, such
					// as Make, must match exactly, so "AB " does not equal "AB".
					if (Object.Equals(this.getLoadUID(), ODLoadDimensionDto.getLoadUID()) &&
						String.Equals(trimOrNull(this.getLoadCode()), trimOrNull(ODLoadDimensionDto.getLoadCode())) &&
						Object.Equals(this.getLoadWidth(), ODLoadDimensionDto.getLoadWidth()) &&
						Object.Equals(this.getLoadHeight(), ODLoadDimensionDto.getLoadHeight()) &&
						Object.Equals(this.getLoadLength(), ODLoadDimensionDto.getLoadLength()) &&
						String.Equals(trimOrNull(this.getLoadMfg()), trimOrNull(ODLoadDimensionDto.getLoadMfg())) &&
						String.Equals(trimOrNull(this.getOtherLoadType()), trimOrNull(ODLoadDimensionDto.getOtherLoadType())) &&
						String.Equals(this.getSerialNo(), ODLoadDimensionDto.getSerialNo()) &&
						String.Equals(trimOrNull(this.getAxleSpacing()), trimOrNull(ODLoadDimensionDto.getAxleSpacing())) &&
						String.Equals(trimOrNull(this.getAxleWeight()), trimOrNull(ODLoadDimensionDto.getAxleWeight())) &&
						Object.Equals(this.getGroupWeight(), ODLoadDimensionDto.getGroupWeight()) &&
						Object.Equals(this.getAxles(), ODLoadDimensionDto.getAxles()) &&
						Object.Equals(this.getTotalAxleSpacing(), ODLoadDimensionDto.getTotalAxleSpacing()) &&
						Object.Equals(this.getFNTDeckUsed(), ODLoadDimensionDto.getFNTDeckUsed()) &&
						Object.Equals(this.getFNTDeckNotUsed(), ODLoadDimensionDto.getFNTDeckNotUsed()) &&
						Object.Equals(this.getRARDeckUsed(), ODLoadDimensionDto.getRARDeckUsed()) &&
						Object.Equals(this.getRARDeckNotUsed(), ODLoadDimensionDto.getRARDeckNotUsed()) &&
						Object.Equals(this.getFNTOverhang(), ODLoadDimensionDto.getFNTOverhang()) &&
						Object.Equals(this.getRAROverhang(), ODLoadDimensionDto.getRAROverhang()) &&
						String.Equals(trimOrNull(this.getHouseMoveLicNbr()), trimOrNull(ODLoadDimensionDto.getHouseMoveLicNbr())) &&
						String.Equals(trimOrNull(this.getHouseMoverLicNbr()), trimOrNull(ODLoadDimensionDto.getHouseMoverLicNbr())) &&
						String.Equals(trimOrNull(this.getComment()), trimOrNull(ODLoadDimensionDto.getComment())) &&
						Object.Equals(this.LoadChartUid, ODLoadDimensionDto.LoadChartUid) &&
						Object.Equals(this.AxleUid, ODLoadDimensionDto.AxleUid) &&
						String.Equals(this.SpecialWgtF, ODLoadDimensionDto.SpecialWgtF) &&
						String.Equals(this.CarrriersIdentification, ODLoadDimensionDto.CarrriersIdentification) &&
						String.Equals(this.VceFileNbr, ODLoadDimensionDto.VceFileNbr) &&
						String.Equals(this.UnitNbrGroup, ODLoadDimensionDto.UnitNbrGroup) &&
						String.Equals(this.VinGroup, ODLoadDimensionDto.VinGroup) &&
						String.Equals(this.PlateNbrGroup, ODLoadDimensionDto.PlateNbrGroup) &&
						String.Equals(this.LdDesc, ODLoadDimensionDto.LdDesc) &&
						String.Equals(this.Make, ODLoadDimensionDto.Make) &&
						String.Equals(this.ModelNbr, ODLoadDimensionDto.ModelNbr) &&
						Object.Equals(this.VehLength, ODLoadDimensionDto.VehLength) &&
						Object.Equals(this.TrailerWidth, ODLoadDimensionDto.TrailerWidth) &&
						Object.Equals(this.TrailerLength, ODLoadDimensionDto.TrailerLength) &&
						Object.Equals(this.LdWeigth, ODLoadDimensionDto.LdWeigth) &&
						Object.Equals(this.MfgRating, ODLoadDimensionDto.MfgRating) &&
						String.Equals(this.BillLadingNbr, ODLoadDimensionDto.BillLadingNbr) &&
						String.Equals(this.GrossWeightHtaF, ODLoadDimensionDto.GrossWeightHtaF) &&
						Object.Equals(this.RegGrossVehWeight, ODLoadDimensionDto.RegGrossVehWeight) &&
						Object.Equals(this.OverAllLength, ODLoadDimensionDto.OverAllLength) &&
						Object.Equals(this.OverAllWidth, ODLoadDimensionDto.OverAllWidth) &&
						Object.Equals(this.OverAllHeight, ODLoadDimensionDto.OverAllHeight) &&
						String.Equals(this.DisassembleLoadF, ODLoadDimensionDto.DisassembleLoadF) &&
						String.Equals(this.ElreriaCarrierF, ODLoadDimensionDto.ElreriaCarrierF) &&
						String.Equals(this.IrpApportionedCabcardF, ODLoadDimensionDto.IrpApportionedCabcardF) &&
						String.Equals(this.VceAnPermitNbr, ODLoadDimensionDto.VceAnPermitNbr) &&
						String.Equals(this.VceWeightType, ODLoadDimensionDto.VceWeightType) &&
						String.Equals(this.CodeType, ODLoadDimensionDto.CodeType)
						)
						isEqual = true;
				}
			}
			// False for null, for any other type, or when any compared field differs.
			return isEqual;
		}

		/// <summary>
		/// Keeps null distinct from blank. For example, "  " and "" both become "" and compare
		/// equal, but null and "" do not.
		/// </summary>
		private static string trimOrNull(string value)
		{
			return value == null ? null : value.Trim();
		}
	}
}
