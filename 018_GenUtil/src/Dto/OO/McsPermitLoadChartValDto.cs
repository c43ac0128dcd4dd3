/*
 * Carries a load-chart entry together with vehicle details (make, model, serial and unit numbers,
 * VIN, axle counts, rear overhang, load type and quantity) as get/set properties over private
 * fields. getString encrypts each value on its own with DtoEncryptDecrypt and joins the results
 * with "##". setObject decrypts the string into 35 slots and assigns them back in the same order.
 * Nullable members are written as empty slots when they have no value, and setObject skips
 * assignment for blank nullable slots. The slot count, the order and this blank handling must stay
 * aligned between the two methods.
 */
using System;
using GenUtil.Util;

/// <summary>
/// Summary description for McsPermitLoadChartValDto
/// </summary>
namespace GenUtil.Dto.OO
{
	public class McsPermitLoadChartValDto
	{
		#region Data Members

        private Decimal allwdHeight;
        private Decimal allwdLength;
        private Decimal allwdWidthMultiLane;
        private Decimal allwdWidthTwoLane;
        private String heightHtaOnly;
        /// <summary>
        /// DateTime.MinValue, the default, is written as an empty slot rather than as a formatted
        /// date.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String lengthHtaOnly;
        /// <summary>
        /// LoadChartUid, LoadId and AxleUid are plain ints, always written as digits and parsed
        /// back without a blank check.
        /// </summary>
        private int loadChartUid;
        private int loadId;
        private String officeId;
        private String otherLdCat;
        private String weightHtaOnly;
        private string weightSpcOnly;
        private string weightStdOnly;
        private string weightEnhOnly;
        private String widthHtaOnly;
        private string make;
        private string modelNbr;
        private string serialNbr;
        private string unitNbr;
        private string vin;
        /// <summary>
        /// int? so that no value can be told apart from 0. Its ToString gives an empty string when
        /// null, and setObject recognises that empty slot as blank.
        /// </summary>
        private int? nbrOfAxle;
        /// <summary>
        /// decimal? with the same handling as NbrOfAxle: null is written as an empty slot, and a
        /// blank slot is not assigned on read.
        /// </summary>
        private decimal? rearOverhang;
        private string loadType;
        /// <summary>
        /// Plain int, so it is always written as digits. setObject trims the slot before parsing
        /// it.
        /// </summary>
        private int loadTypeQuantity;
        private string vehicleType;
        private int axleUid;
        private string vceFileNbr;
        private string vceWeightType;
        private string authorizingLoadDescE;
        private string authorizingLoadDescF;
        /// <summary>
        /// Non-nullable, but setObject turns a blank slot into 0 instead of throwing.
        /// </summary>
        private int nbrOfAxlePwrUnit;
        /// <summary>
        /// Nullable like NbrOfAxle; a blank slot leaves it unassigned in setObject.
        /// </summary>
        private int? nbrOfAxleBoomDly;


        #endregion Data Members

        #region Constructors

        public McsPermitLoadChartValDto()
        {
        }
        /// <summary>
        /// This is a copy constructor.
        /// </summary>
        public McsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartVal)
        {
            // Copies all 35 members that getString encodes, including the auto-property
            // IsCommercialVehicle. Members are value types, nullable value types or immutable
            // strings, so nothing mutable is shared with the source. A null argument throws
            // NullReferenceException.
            this.allwdHeight = mcsPermitLoadChartVal.AllwdHeight;
            this.allwdLength = mcsPermitLoadChartVal.AllwdLength;
            this.allwdWidthMultiLane = mcsPermitLoadChartVal.AllwdWidthMultiLane;
            this.allwdWidthTwoLane = mcsPermitLoadChartVal.AllwdWidthTwoLane;
            this.heightHtaOnly = mcsPermitLoadChartVal.HeightHtaOnly;
            this.lastUpdTs = mcsPermitLoadChartVal.LastUpdTs;
            this.lastUpdUserid = mcsPermitLoadChartVal.LastUpdUserid;
            this.lengthHtaOnly = mcsPermitLoadChartVal.LengthHtaOnly;
            this.loadChartUid = mcsPermitLoadChartVal.LoadChartUid;
            this.loadId = mcsPermitLoadChartVal.LoadId;
            this.officeId = mcsPermitLoadChartVal.OfficeId;
            this.otherLdCat = mcsPermitLoadChartVal.OtherLdCat;
            this.weightHtaOnly = mcsPermitLoadChartVal.WeightHtaOnly;
            this.weightSpcOnly = mcsPermitLoadChartVal.WeightSpcOnly;
            this.weightStdOnly = mcsPermitLoadChartVal.WeightStdOnly;
            this.WeightEnhOnly = mcsPermitLoadChartVal.WeightEnhOnly;
            this.widthHtaOnly = mcsPermitLoadChartVal.WidthHtaOnly;
            this.Make = mcsPermitLoadChartVal.Make;
            this.ModelNbr = mcsPermitLoadChartVal.ModelNbr;
            this.SerialNbr = mcsPermitLoadChartVal.SerialNbr;
            this.UnitNbr = mcsPermitLoadChartVal.UnitNbr;
            this.Vin = mcsPermitLoadChartVal.Vin;
            this.NbrOfAxle = mcsPermitLoadChartVal.NbrOfAxle;
            this.RearOverhang = mcsPermitLoadChartVal.RearOverhang;
            this.LoadType = mcsPermitLoadChartVal.LoadType;
            this.LoadTypeQuantity = mcsPermitLoadChartVal.LoadTypeQuantity;
            this.VehicleType = mcsPermitLoadChartVal.VehicleType;
            this.AxleUid = mcsPermitLoadChartVal.AxleUid;
            this.VceFileNbr = mcsPermitLoadChartVal.VceFileNbr;
            this.VceWeightType = mcsPermitLoadChartVal.VceWeightType;
            this.AuthorizingLoadDescE = mcsPermitLoadChartVal.AuthorizingLoadDescE;
            this.AuthorizingLoadDescF = mcsPermitLoadChartVal.authorizingLoadDescF;
            this.NbrOfAxlePwrUnit = mcsPermitLoadChartVal.NbrOfAxlePwrUnit;
            this.NbrOfAxleBoomDly = mcsPermitLoadChartVal.NbrOfAxleBoomDly;
            this.IsCommercialVehicle = mcsPermitLoadChartVal.IsCommercialVehicle;

        }

        #endregion Constructors

        #region Properties

        public Decimal AllwdHeight
		{
			get { return allwdHeight; }
			set { allwdHeight = value; }
		}

		public Decimal AllwdLength
		{
			get { return allwdLength; }
			set { allwdLength = value; }
		}

		public Decimal AllwdWidthMultiLane
		{
			get { return allwdWidthMultiLane; }
			set { allwdWidthMultiLane = value; }
		}

		public Decimal AllwdWidthTwoLane
		{
			get { return allwdWidthTwoLane; }
			set { allwdWidthTwoLane = value; }
		}

		public String HeightHtaOnly
		{
			get { return heightHtaOnly; }
			set { heightHtaOnly = value; }
		}

		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		public String LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}

		public String LengthHtaOnly
		{
			get { return lengthHtaOnly; }
			set { lengthHtaOnly = value; }
		}

		public int LoadChartUid
		{
			get { return loadChartUid; }
			set { loadChartUid = value; }
		}

		public int LoadId
		{
			get { return loadId; }
			set { loadId = value; }
		}

		public String OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		public String OtherLdCat
		{
			get { return otherLdCat; }
			set { otherLdCat = value; }
		}

		public String WeightHtaOnly
		{
			get { return weightHtaOnly; }
			set { weightHtaOnly = value; }
		}

		public string WeightSpcOnly
		{
			get { return weightSpcOnly; }
			set { weightSpcOnly = value; }
		}

        public string WeightStdOnly
        {
            get { return weightStdOnly; }
            set { weightStdOnly = value; }
        }

        public string WeightEnhOnly
        {
            get { return weightEnhOnly; }
            set { weightEnhOnly = value; }
        }

		public String WidthHtaOnly
		{
			get { return widthHtaOnly; }
			set { widthHtaOnly = value; }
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

        public string SerialNbr
        {
            get { return serialNbr; }
            set { serialNbr = value; }
        }

        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }

        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }

        public Nullable<int> NbrOfAxle
        {
            get { return nbrOfAxle; }
            set { nbrOfAxle = value; }
        }

        public Nullable<decimal> RearOverhang
        {
            get { return rearOverhang; }
            set { rearOverhang = value; }
        }

        public string LoadType
        {
            get { return loadType; }
            set { loadType = value; }
        }
        /// <summary>
        /// Auto-property with no field among the data members; it is encoded as the 35th and final
        /// slot.
        /// </summary>
        public string IsCommercialVehicle { get; set; }

        public int LoadTypeQuantity
        {
            get { return loadTypeQuantity; }
            set { loadTypeQuantity = value; }
        }

        public string VehicleType
        {
            get { return vehicleType; }
            set { vehicleType = value; }
        }

        public int AxleUid
        {
            get { return axleUid; }
            set { axleUid = value; }
        }

        public string VceFileNbr
        {
            get { return vceFileNbr; }
            set { vceFileNbr = value; }
        }

        public string VceWeightType
        {
            get { return vceWeightType; }
            set { vceWeightType = value; }
        }

        public string AuthorizingLoadDescE
        {
            get { return authorizingLoadDescE; }
            set { authorizingLoadDescE = value; }
        }

        public string AuthorizingLoadDescF
        {
            get { return authorizingLoadDescF; }
            set { authorizingLoadDescF = value; }
        }
        public int NbrOfAxlePwrUnit
        {
            get { return nbrOfAxlePwrUnit; }
            set { nbrOfAxlePwrUnit = value; }
        }
        public Nullable<int> NbrOfAxleBoomDly
        {
            get { return nbrOfAxleBoomDly; }
            set { nbrOfAxleBoomDly = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// This method encrypts data members individually and concatenates them and returns resulting string.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            // Builds 35 encrypted slots, each followed by "##", in a fixed order that setObject
            // mirrors. WeightEnhOnly and IsCommercialVehicle come last, after NbrOfAxleBoomDly,
            // not next to the other weight fields.
            string tempString = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                // Decimals are formatted with the current culture, and setObject parses them under
                // the current culture too, so both ends must use the same culture.
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdHeight)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdLength)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdWidthMultiLane)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.AllwdWidthTwoLane)) + "##";
                // A null string becomes an empty slot, so every later field keeps its position;
                // other strings are trimmed before encryption.
                tempString = tempString + dtoEncDec.stringEncryption(this.HeightHtaOnly == null ? "" : this.HeightHtaOnly.Trim()) + "##";
                // StringUtil.DateTimeToString must produce text that StringUtil.ConvertToDateTime
                // in setObject can read back.
                tempString = tempString + dtoEncDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LengthHtaOnly == null ? "" : this.LengthHtaOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.LoadChartUid)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(Convert.ToString(this.LoadId)) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.OtherLdCat == null ? "" : this.OtherLdCat.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightHtaOnly == null ? "" : this.WeightHtaOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightSpcOnly == null ? "" : this.WeightSpcOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightStdOnly == null ? "" : this.WeightStdOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.WidthHtaOnly == null ? "" : this.WidthHtaOnly.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.Make == null ? "" : this.Make.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.ModelNbr == null ? "" : this.ModelNbr.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.SerialNbr == null ? "" : this.SerialNbr.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.UnitNbr == null ? "" : this.UnitNbr.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.Vin == null ? "" : this.Vin.Trim()) + "##";
                // Nullable ToString returns an empty string when there is no value, so a null
                // NbrOfAxle becomes an empty slot while 3 becomes "3"; setObject relies on that
                // empty text.
                tempString = tempString + dtoEncDec.stringEncryption(this.NbrOfAxle.ToString()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.RearOverhang.ToString()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadType == null ? string.Empty : this.LoadType.Trim()) + "##";
                // LoadTypeQuantity is a plain int, so this slot is never empty; the value is 0
                // when unset.
                tempString = tempString + dtoEncDec.stringEncryption(this.LoadTypeQuantity.ToString()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.VehicleType == null ? string.Empty : this.VehicleType.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.AxleUid.ToString()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.VceFileNbr == null ? string.Empty : this.VceFileNbr.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.VceWeightType == null ? string.Empty : this.VceWeightType.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.AuthorizingLoadDescE == null ? string.Empty : this.authorizingLoadDescE.Trim()) + "##";
                tempString = tempString + dtoEncDec.stringEncryption(this.AuthorizingLoadDescF == null ? string.Empty : this.authorizingLoadDescF.Trim()) + "##";
                // NbrOfAxlePwrUnit is non-nullable and always written as digits, though setObject
                // also accepts a blank slot for it.
                tempString = tempString + dtoEncDec.stringEncryption(this.NbrOfAxlePwrUnit.ToString()) + "##";
                // Same empty-slot behaviour as NbrOfAxle when NbrOfAxleBoomDly has no value.
                tempString = tempString + dtoEncDec.stringEncryption(this.NbrOfAxleBoomDly.ToString()) + "##";
                // These two strings use ToString, which returns the string itself, instead of
                // Trim, so unlike the other text fields they keep surrounding spaces through a
                // round trip.
                tempString = tempString + dtoEncDec.stringEncryption(this.WeightEnhOnly == null ? string.Empty : this.WeightEnhOnly.ToString()) + "##"; 
                tempString = tempString + dtoEncDec.stringEncryption(this.IsCommercialVehicle == null ? string.Empty : this.IsCommercialVehicle.ToString()) + "##" ;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return tempString;
        }

        /// <summary>
        /// This method sets the data members by decrypting the input string individually.
        /// </summary>
        /// <param name="tempString">string</param>
        public void setObject(string tempString)
		{
			// 35 equals the number of slots getString writes and is the count handed to
			// stringDecryption.
			int arrLen = 35;
			DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
			try
			{
				// i advances once per slot, in getString's order, including for the blank nullable
				// slots skipped below.
				int i = 0;
				String[] strArr = dtoEncDec.stringDecryption(tempString, arrLen);
				// Decimal and int slots read without a blank check throw FormatException if their
				// text is empty.
				this.AllwdHeight = Convert.ToDecimal(strArr[i++]);
				this.AllwdLength = Convert.ToDecimal(strArr[i++]);
				this.AllwdWidthMultiLane = Convert.ToDecimal(strArr[i++]);
				this.AllwdWidthTwoLane = Convert.ToDecimal(strArr[i++]);
				this.HeightHtaOnly = strArr[i++];
				// An empty slot here comes from a DateTime.MinValue timestamp.
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
				this.LastUpdUserid = strArr[i++];
				this.LengthHtaOnly = strArr[i++];
				this.LoadChartUid = Convert.ToInt32(strArr[i++]);
				this.LoadId = Convert.ToInt32(strArr[i++]);
				this.OfficeId = strArr[i++];
				this.OtherLdCat = strArr[i++];
				this.WeightHtaOnly = strArr[i++];
				this.WeightSpcOnly = strArr[i++];
				this.WeightStdOnly = strArr[i++];
				this.WidthHtaOnly = strArr[i++];
				this.Make = strArr[i++];
				this.ModelNbr = strArr[i++];
				this.SerialNbr = strArr[i++];
				this.UnitNbr = strArr[i++];
				this.Vin = strArr[i++];
                // For a nullable slot, a blank value leaves the property unassigned and only
                // advances i, keeping the index in step. On a reused object the earlier value
                // therefore stays instead of becoming null. For example, if slot 21 is empty,
                // NbrOfAxle keeps its value and i moves to 22 for RearOverhang.
                if (!StringUtil.isBlank(strArr[i]))
                {
                    this.NbrOfAxle = Convert.ToInt32(strArr[i++]);
                }
                else
                {
                    i++;
                }
                // Slot 22, handled the same way: blank leaves RearOverhang as it was.
                if (!StringUtil.isBlank(strArr[i]))
                {
                    this.RearOverhang = Convert.ToDecimal(strArr[i++]);
                }
                else
                {
                    i++;
                }
                // Slots 23 to 30 are read in order; 24 and 26 are parsed as ints and the rest are
                // assigned as decoded.
                this.LoadType = strArr[i++];
                // The slot is trimmed before parsing, yet an empty slot still makes
                // Convert.ToInt32 throw FormatException.
                this.LoadTypeQuantity = Convert.ToInt32(strArr[i++].Trim());
                this.VehicleType = strArr[i++];
                this.AxleUid = Convert.ToInt32(strArr[i++]);
                this.VceFileNbr = strArr[i++];
                this.VceWeightType = strArr[i++];
                AuthorizingLoadDescE = strArr[i++];
                AuthorizingLoadDescF = strArr[i++];
                // Unlike the nullable slots, a blank value here sets 0. The ternary reads
                // strArr[i] without incrementing, which is why i is advanced on the next line.
                this.NbrOfAxlePwrUnit = StringUtil.isNotBlank(strArr[i]) == true ? Convert.ToInt32(strArr[i]) : 0;
                i++;
                // Slot 32; blank leaves NbrOfAxleBoomDly unchanged, as with NbrOfAxle.
                if (!StringUtil.isBlank(strArr[i]))
                {
                    this.NbrOfAxleBoomDly = Convert.ToInt32(strArr[i++]);
                }
                else
                {
                    i++;
                }
                // Slot 33, where getString put WeightEnhOnly, near the end rather than after
                // WeightStdOnly.
                this.WeightEnhOnly = strArr[i++];
                // Index 34, the last of the 35 slots. New fields must be appended here and in
                // getString at the same position, with arrLen raised to match.
                this.IsCommercialVehicle = strArr[i++];
            }
			catch(Exception exception)
			{
				throw exception;
			}
		}

		#endregion Methods
	}
}
