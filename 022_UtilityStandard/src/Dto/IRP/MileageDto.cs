/*
 * Holds one mileage row for an account and fleet, and carries it between layers in two forms. Each
 * stored value sits in a private field that is reachable through Java-style get/set methods and
 * through C# properties, so a write through either path is seen by the other. getString turns
 * sixteen of those values into text, encrypts each one through DtoEncryptDecrypt, and joins them
 * with "##". setObject decodes such a string and passes the pieces back through the setters in the
 * same order, so the two methods must always change together. The remaining members hold extra
 * per-row values that take no part in the string form.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    ///  This Data Transfer Object Class is used for Mileage processing.  
    /// These values populate the MILEAGE table. 
    /// </summary>
    [Serializable]
    [DataContract]

    public class MileageDto
    {
        /// <summary>
        /// Used by getString and setObject to log a fatal entry with the exception before that
        /// exception is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MileageDto));

        /// <summary>
        /// Backing fields for the row itself. Each one is read and written both by a get/set method
        /// pair and by a DataMember property below, and neither path checks range or null.
        /// </summary>
        private int accountNumber;
        private short fleetNumber;
        private short fltExpYear;
        private short fltExpMonth;
        private string jur;
        private long mileageNumber;
        private decimal mileagePercentage;
        private string mileagePlan;
        private string mileageEffYear;
        private string mileageEffMonth;
        private short suppNumber;
        private string mileageType;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        private string workStationId;

        public int getAccountNumber()
        {
            return this.accountNumber;
        }

        public short getFleetNumber()
        {
            return this.fleetNumber;
        }

        public short getFltExpMonth()
        {
            return this.fltExpMonth;
        }

        public short getFltExpYear()
        {
            return this.fltExpYear;
        }

        public string getJur()
        {
            return this.jur;
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public string getMileageEffMonth()
        {
            return this.mileageEffMonth;
        }

        public string getMileageEffYear()
        {
            return this.mileageEffYear;
        }

        public long getMileageNumber()
        {
            return this.mileageNumber;
        }

        public decimal getMileagePercentage()
        {
            return this.mileagePercentage;
        }

        public string getMileagePlan()
        {
            return this.mileagePlan;
        }

        public string getMileageType()
        {
            return this.mileageType;
        }

        public short getSuppNumber()
        {
            return this.suppNumber;
        }

        public void setAccountNumber(int i)
        {
            this.accountNumber = i;
        }

        public void setFleetNumber(short s)
        {
            this.fleetNumber = s;
        }

        public void setFltExpMonth(short s)
        {
            this.fltExpMonth = s;
        }

        public void setFltExpYear(short s)
        {
            this.fltExpYear = s;
        }

        public void setJur(string value)
        {
            this.jur = value;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        public void setMileageEffMonth(string value)
        {
            this.mileageEffMonth = value;
        }

        public void setMileageEffYear(string value)
        {
            this.mileageEffYear = value;
        }

        public void setMileageNumber(long i)
        {
            this.mileageNumber = i;
        }

        public void setMileagePercentage(decimal d)
        {
            this.mileagePercentage = d;
        }

        public void setMileagePlan(string value)
        {
            this.mileagePlan = value;
        }

        public void setMileageType(string value)
        {
            this.mileageType = value;
        }

        public void setSuppNumber(short short1)
        {
            this.suppNumber = short1;
        }

        /// <summary>
        /// Starts as "N", so an untouched instance reports "N". It is not part of the string form,
        /// and because its property has no DataMember attribute, data-contract serialization does
        /// not carry it.
        /// </summary>
        private string within100Per = "N";

        /// <summary>
        /// OfficeId is set only through this property, but getString and setObject read and write
        /// the officeId field directly.
        /// </summary>
        [DataMember]
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		/// <summary>
		/// This property has no DataMember attribute, so data-contract serialization leaves
		/// WorkStationId out even though the string form includes it.
		/// </summary>
		public string WorkStationId
		{
			get { return workStationId; }
			set { workStationId = value; }
		}



        /// <summary>
        /// Builds the wire string. Each value is turned into text, encrypted on its own, and
        /// followed by "##", so the result always ends with a separator and holds sixteen segments
        /// in a fixed order. Numbers go through Convert.ToString, and null strings become "" while
        /// non-null strings are trimmed. For example, accountNumber 1234 becomes the encryption of
        /// "1234" followed by "##".
        /// </summary>
        public string getString()
        {
            string strValues = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();

            try
            {
                strValues = dtoEncrypt.stringEncryption(Convert.ToString(getAccountNumber())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getFleetNumber())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getFltExpYear())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getFltExpMonth())) + "##";
                // Null maps to "", and setObject maps "" back to null, so a null string and an
                // empty string both come back as null after a round trip.
                strValues = strValues + dtoEncrypt.stringEncryption(getJur() == null ? "" : getJur().Trim()) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getMileageNumber())) + "##";
                // Convert.ToString here and Convert.ToDecimal in setObject both follow the current
                // culture, so the decimal separator must match on both sides for the value to read
                // back.
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getMileagePercentage())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(getMileagePlan() == null ? "" : getMileagePlan().Trim()) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(getMileageEffYear() == null ? "" : getMileageEffYear().Trim()) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(getMileageEffMonth() == null ? "" : getMileageEffMonth().Trim()) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(getSuppNumber())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(getMileageType() == null ? "" : getMileageType().Trim()) + "##";
                // The timestamp is written with StringUtil.DateTimeToString and read back with
                // StringUtil.ConvertToDateTime, so the two helpers must agree on the format.
                strValues = strValues + dtoEncrypt.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                // officeId and WorkStationId skip the trim and the null-to-"" mapping that the
                // other strings get, and setObject also restores them differently.
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(this.officeId)) + "##";
                strValues = strValues + dtoEncrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception ex) 
            {
                // Any failure while building the string is logged as fatal with its message and
                // then rethrown, so the caller still receives the exception.
                logger.fatal("Exception occured in MileageDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            return strValues;
        }

        /// <summary>
        /// Reverses getString. The helper splits and decrypts addString into an array of arraySize
        /// slots, and slots 0 to 15 are read in the exact order getString wrote them. Numeric slots
        /// are parsed with Convert, so an empty or non-numeric segment throws; that exception is
        /// logged and rethrown. String slots that come back empty are stored as null.
        /// </summary>
        public void setObject(string addString)
        {
            // Passed to stringDecryption as the slot count; the code below reads only indexes 0 to
            // 15.
            int arraySize = 17;
            string[] strValue = new string[arraySize];

            DtoEncryptDecrypt dtoDecrypt = new DtoEncryptDecrypt();

            logger.debug("Entering - MileageDto.setObject()");
            try
            {
                strValue = dtoDecrypt.stringDecryption(addString, arraySize);

                // For example, a slot holding "1234" sets accountNumber to 1234, while a slot
                // holding "" makes Convert.ToInt32 throw a FormatException.
                setAccountNumber(Convert.ToInt32(strValue[0]));
                setFleetNumber(Convert.ToInt16(strValue[1]));
                setFltExpYear(Convert.ToInt16(strValue[2]));
                setFltExpMonth(Convert.ToInt16(strValue[3]));
                setJur(strValue[4].Equals("") ? null : strValue[4]);
                setMileageNumber(Convert.ToInt64(strValue[5]));
                setMileagePercentage(Convert.ToDecimal(strValue[6]));
                setMileagePlan(strValue[7].Equals("") ? null : strValue[7]);
                setMileageEffYear(strValue[8].Equals("") ? null : strValue[8]);
                setMileageEffMonth(strValue[9].Equals("") ? null : strValue[9]);
                setSuppNumber(Convert.ToInt16(strValue[10]));
                setMileageType(strValue[11].Equals("") ? null : strValue[11]);
                // An empty slot yields DateTime.MinValue instead of being parsed.
                setLastUpdTs(strValue[12].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(strValue[12]));
                setLastUpdUserId(strValue[13].Equals("") ? null : strValue[13]);
                // Unlike the other strings, an empty officeId stays string.Empty. WorkStationId on
                // the next line is stored exactly as decoded, with no empty check.
                this.officeId = strValue[14].Equals("") ? string.Empty : strValue[14];
                this.WorkStationId = strValue[15];
            }
            catch (Exception ex) 
            {
                logger.fatal("Exception occured in MileageDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("Exiting MileageDto.setObject()");
        }

        #region Properties

		/// <summary>
		/// Added these extra properties to make IRP code compatible with both WS call and Entity framework based solution.
		/// </summary>

		[DataMember]
		public int AccountNbr
		{
			// AccountNbr reads and writes the same accountNumber field as getAccountNumber and
			// setAccountNumber, and the properties below follow the same pattern for their own
			// fields.
			get
			{
				return this.accountNumber;
			}
			set
			{
				this.accountNumber = value;
			}
		}

		[DataMember]
		public short FleetNumber
		{
			get
			{
				return this.fleetNumber;
			}
			set
			{
				this.fleetNumber = value;
			}
		}

		[DataMember]
		public short FltExpYear
		{
			get
			{
				return this.fltExpYear;
			}
			set
			{
				this.fltExpYear = value;
			}
		}

		[DataMember]
		public short FltExpMonth
		{
			get
			{
				return this.fltExpMonth;
			}
			set
			{
				this.fltExpMonth = value;
			}
		}

		[DataMember]
		public string Jur
		{
			get
			{
				return this.jur;
			}
			set
			{
				this.jur = value;
			}
		}

		[DataMember]
		public long MileageNumber
		{
			get
			{
				return this.mileageNumber;
			}
			set
			{
				this.mileageNumber = value;
			}
		}
		[DataMember]
		public decimal MileagePercentage
		{
			get
			{
				return this.mileagePercentage;
			}
			set
			{
				this.mileagePercentage = value;
			}
		}
		
		[DataMember]
		public string MileagePlan
		{
			get
			{
				return this.mileagePlan;
			}
			set
			{
				this.mileagePlan = value;
			}
		}

		[DataMember]
		public string MileageEffYear
		{
			get
			{
				return this.mileageEffYear;
			}
			set
			{
				this.mileageEffYear = value;
			}
		}

		[DataMember]
		public string MileageEffMonth
		{
			get
			{
				return this.mileageEffMonth;
			}
			set
			{
				this.mileageEffMonth = value;
			}
		}

		[DataMember]
		public short SuppNumber
		{
			get
			{
				return this.suppNumber;
			}
			set
			{
				this.suppNumber = value;
			}
		}
		[DataMember]
		public string MileageType
		{
			get
			{
				return this.mileageType;
			}
			set
			{
				this.mileageType = value;
			}
		}

		[DataMember]
		public DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}

		[DataMember]
		public string LastUpdUserId
		{
			get
			{
				return this.lastUpdUserId;
			}
			set
			{
				this.lastUpdUserId = value;
			}
		}

		/// <summary>
		/// MileageTypeIndex, MileagePercentageStr, Visibility, MileageTypeString and the Disable
		/// flags have no get/set method pair and are not part of getString or setObject. They move
		/// only by direct assignment or by data-contract serialization.
		/// </summary>
		[DataMember]
		public int MileageTypeIndex
		{
			get
			{
				return this.mileageTypeIndex;
			}
			set
			{
				this.mileageTypeIndex = value;
			}
		}

		[DataMember]
		public string MileagePercentageStr
		{
			get
			{
				// mileagePercentageStr is its own field and is not derived from mileagePercentage,
				// so the two values can differ.
				return this.mileagePercentageStr;
			}
			set
			{
				this.mileagePercentageStr = value;
			}
		}

		[DataMember]
		public int Visibility
		{
			get
			{
				return this.visibility;
			}
			set
			{
				this.visibility = value;
			}
		}

		[DataMember]
		public string MileageTypeString
		{
			get
			{
				return this.mileageTypeString;
			}
			set
			{
				this.mileageTypeString = value;
			}
		}

		public string Within100Per
		{
			get { return within100Per; }
			set { within100Per = value; }
		}

		[DataMember]
		public bool DisableJur
		{
			get
			{
				return this.disableJur;
			}
			set
			{
				this.disableJur = value;
			}
		}

		[DataMember]
		public bool DisableDistanceAndType
		{
			get
			{
				return this.disableDistanceAndType;
			}
			set
			{
				this.disableDistanceAndType = value;
			}
		}

		[DataMember]
		public bool DisableMonthYear
		{
			get
			{
				return this.disableMonthYear;
			}
			set
			{
				this.disableMonthYear = value;
			}
		}

		[DataMember]
		public bool DisableSelectChkBox
		{
			get
			{
				return this.disableSelectChkBox;
			}
			set
			{
				this.disableSelectChkBox = value;
			}
		}
        /// <summary>
        /// Defaults to false. Like Within100Per, its property has no DataMember attribute.
        /// </summary>
        private bool isFRPPrevious = false;
        public bool IsFRPPrevious
        {
            get { return isFRPPrevious; }
            set { isFRPPrevious = value; }
        }
        /// <summary>
        /// used for FRP check 
        /// </summary>
        [DataMember]
        public DateTime MileageStartDate
        {
            // mileageStartDate and mileageEndDate have no initializer, so both read as
            // DateTime.MinValue until assigned, and neither is part of the string form.
            get { return mileageStartDate; }
            set { mileageStartDate = value; }
        }
        [DataMember]
        public DateTime MileageEndDate
		{
            get { return mileageEndDate; }
			set { mileageEndDate = value; }
		}

		/// <summary>
		/// Backing fields for the properties in this region; getString and setObject touch none of
		/// them.
		/// </summary>
		private int mileageTypeIndex;
		private string mileagePercentageStr;
		private int visibility;
		private string mileageTypeString;
		private bool disableJur;
		private bool disableDistanceAndType;
		private bool disableMonthYear;
		private bool disableSelectChkBox;
        private DateTime mileageStartDate;
        private DateTime mileageEndDate;

		#endregion

    }
}
