/*
 * Holds one permit condition record as a serializable set of fields and converts it to and from a
 * single string. getString passes 22 of the field values, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and ends each one with "##". setObject gives such a string to
 * stringDecryption, asks for 22 items, and assigns them back by position in the same order. The
 * copy constructor instead copies all fields directly, including EnText and FrText, which the
 * string form leaves out. Any field added to or moved in one of the two methods must also change
 * in the other and in the count of 22.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Serializable lets the runtime serializer carry every field, enText and frText included,
    /// unlike the getString string form.
    /// </summary>
    [Serializable]
    public class McsPermitOdowCondDto
	{
		#region Property

		/// <summary>
		/// Backing fields. All except enText and frText start at their type defaults, so the other
		/// string fields are null until they are set.
		/// </summary>
		private int accountNbr;
		private string category;
		private int condId;
		private int condVersion;
		private string enText = string.Empty;
		private string escortType;
		private string frText = string.Empty;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private Int16 permitCcyy;
		private string permitCd;
		private int seqNbr;
		private Int16 supNbr;
        private string condApplyF;
        private string sysCondApplyF;
        private int condUid;
        private string weightType;
        private string isEnabled;
        private Int16 permitMm;
        private string notes;
        private string prismCondId;
        private string condcategory;
        private int rowSeqNbr;
        private string workStationId;

        #endregion

        #region Constructor

        public McsPermitOdowCondDto()
        {
        }

        /// <summary>
        /// Copies every field from the given instance, which must not be null because each line
        /// reads from it. Copying goes through the source's getters, so a source whose weightType
        /// is null gives a copy holding "N" rather than null.
        /// </summary>
        public McsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCond)
        {
            accountNbr = mcsPermitOdowCond.AccountNbr;
            category = mcsPermitOdowCond.Category;
            condId = mcsPermitOdowCond.CondId;
            condVersion = mcsPermitOdowCond.CondVersion;
            enText = mcsPermitOdowCond.EnText;
            escortType= mcsPermitOdowCond.EscortType;
            frText = mcsPermitOdowCond.FrText;
            lastUpdTs = mcsPermitOdowCond.LastUpdTs;
            lastUpdUserid = mcsPermitOdowCond.LastUpdUserid;
            officeId = mcsPermitOdowCond.OfficeId;
            permitCcyy = mcsPermitOdowCond.PermitCcyy;
            permitCd = mcsPermitOdowCond.PermitCd;
            seqNbr = mcsPermitOdowCond.SeqNbr;
            supNbr = mcsPermitOdowCond.SupNbr;
            // The lines that assign through a property instead of the field have the same effect,
            // because those setters only store the value.
            CondApplyF = mcsPermitOdowCond.CondApplyF;
            condUid = mcsPermitOdowCond.CondUid;
            weightType = mcsPermitOdowCond.WeightType;
            isEnabled = mcsPermitOdowCond.IsEnabled;
            PermitMm = mcsPermitOdowCond.PermitMm;
            Notes = mcsPermitOdowCond.Notes;
            // Reads the source's private field directly, which is legal because both objects are
            // of the same class.
            prismCondId = mcsPermitOdowCond.prismCondId;
            condcategory = mcsPermitOdowCond.CondCategory;
            rowSeqNbr = mcsPermitOdowCond.RowSeqNbr;
            workStationId = mcsPermitOdowCond.WorkStationId;
            SysCondApplyF = mcsPermitOdowCond.SysCondApplyF;
        }

        #endregion

        #region Accessors and Modifiers

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// Category of this condition.
        /// </summary>
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public int CondId
        {
            get { return condId; }
            set { condId = value; }
        }

        public int CondVersion
        {
            get { return condVersion; }
            set { condVersion = value; }
        }

        /// <summary>
        /// Text for this condition.
        /// </summary>
        public string EnText
        {
            get { return enText; }
            set { enText = value; }
        }
       
            /// <summary>
            /// Escort type required for this condition.
            /// </summary>
            public string EscortType
            {
                get { return escortType; }
                set { escortType = value; }
            }
        
        /// <summary>
        /// French Text for this condition.
        /// </summary>
        public string FrText
        {
            get { return frText; }
            set { frText = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        /// <summary>
        /// Code of office associated with these Conditions.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public Int16 PermitCcyy
        {
            get { return permitCcyy; }
            set { permitCcyy = value; }
        }

        public string PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public Int16 SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

            public string CondApplyF
            {
                get { return condApplyF; }
                set { condApplyF = value; }
            }

        public string SysCondApplyF
        {
            get
            {
             return sysCondApplyF;
            }
            set
            {
                sysCondApplyF = value;
            }
        }

            public int CondUid
        {
            get { return condUid; }
            set { condUid = value; }
        }

        /// <summary>
        /// Reading never yields null: an unset or null-assigned value reads as "N", while the field
        /// itself keeps null. getString and the copy constructor both read through this getter.
        /// </summary>
        public string WeightType
        {
            get
            {
                if (weightType == null) 
                      return "N";
                else
            
                    return weightType;
                
            }
            set { weightType = value; }
        }

        public string IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public Int16 PermitMm
        {
            get
            {
                return permitMm;
            }
            set
            {
                permitMm = value;

            }
        }

        public string Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;

            }
        }

        public string PrismCondId
        {
            get
            {
                return prismCondId;
            }
            set
            {
                prismCondId = value;

            }
        }

        public string CondCategory
        {
            get
            {
                return condcategory;
            }
            set
            {
                condcategory = value;

            }
        }

        public int RowSeqNbr
        {
            get
            {
                return rowSeqNbr;
            }
            set
            {
                rowSeqNbr = value;

            }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the string by appending, for each of 22 values, the encrypted text followed by
        /// "##", so the result ends with the separator. Numbers are converted to text first; for
        /// example, a CondId of 15 becomes "15" before encryption. Most string fields are trimmed
        /// and null becomes "", so a Category of " A " comes back from setObject as "A".
        /// </summary>
        public string getString()
        {
            string sAllString = "";

            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Category == null ? "" : Category.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CondId)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CondVersion)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(EscortType == null ? "" : EscortType.Trim()) + "##";
                // DateTime.MinValue, the default for an unset timestamp, is written as an empty
                // value rather than formatted.
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitCcyy)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                // CondApplyF and WeightType are passed without the null check or trim that the
                // other strings get. WeightType cannot be null here because of its getter.
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(CondApplyF) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CondUid)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(WeightType) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(PermitMm.ToString()) + "##";
                // Notes is not trimmed, so leading and trailing spaces survive the round trip.
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Notes == null ? "" : Notes.ToString()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(PrismCondId == null ? "" : PrismCondId.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(CondCategory == null ? "" : CondCategory.Trim()) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(RowSeqNbr)) + "##";
                // Position is the only label each value has. setObject reads the values back by
                // index, so this order must match its order exactly.
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                sAllString = sAllString + objDtoEncryptDecrypt.stringEncryption(SysCondApplyF == null ? "" : SysCondApplyF.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Throw the exception back to the calling function
                throw ex;
            }
            return sAllString;
        }

        /// <summary>
        /// Populate the Object with the tokenized data passed as a parameter.
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString writes. It is passed to stringDecryption
            // as the number of items to expect.
            int noOfItems = 22; // 22 fields in this Dto.

            string[] result = new string[noOfItems];

            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // Values are read back with a running index i, in exactly the order getString
                // wrote them.
                result = objDtoEncryptDecrypt.stringDecryption(tempString, noOfItems);

                // Numeric fields are parsed with Convert, so a null entry gives 0, but an empty or
                // non-numeric entry throws FormatException. The catch passes that exception on to
                // the caller, and any assignments made before the failure stay on the object.
                AccountNbr = Convert.ToInt32(result[i++]);
                Category = result[i++];
                CondId = Convert.ToInt32(result[i++]);
                CondVersion = Convert.ToInt32(result[i++]);
                EscortType = result[i++];
                // The empty text that getString writes for an unset timestamp is not special-cased
                // here; StringUtil.ConvertToDateTime parses it.
                LastUpdTs = StringUtil.ConvertToDateTime(result[i++]);
                LastUpdUserid = result[i++];
                OfficeId = result[i++];
                // PermitCcyy, SupNbr and PermitMm are Int16, so Convert.ToInt16 throws
                // OverflowException for text outside -32768 to 32767.
                PermitCcyy = Convert.ToInt16(result[i++]);
                PermitCd = result[i++];
                SeqNbr = Convert.ToInt32(result[i++]);
                SupNbr = Convert.ToInt16(result[i++]);
                CondApplyF = result[i++];
                CondUid = Convert.ToInt32(result[i++]);
                // Assigning null here stores null, but the getter still reads "N".
                WeightType = result[i++];
                PermitMm = Convert.ToInt16(result[i++]);
                Notes = result[i++];
                PrismCondId = result[i++];
                CondCategory = result[i++];
                RowSeqNbr = Convert.ToInt32(result[i++]);
                WorkStationId = result[i++];
                // EnText and FrText are not read, so they keep whatever values the object already
                // had, which is empty strings on a new instance.
                SysCondApplyF = result[i++];

            }
            catch (Exception ex)
            {
                // Throw the exception back to the calling function
                throw ex;
            }
        }

        #endregion
    }//End of Class
}//End of namespace
