//-----------------------------------------------------------------------------
//   File Name   : CdPermitTypes
//   Creation Date : 10-Mar-14
//   Description : This file defines the Dto class(Business object) for
//                       <TableInstance> - CDPermitTypes#
//-----------------------------------------------------------------------------

using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// <h2>Description of CdPermitTypesDto.</h2>
    ///This Dto class to act as a mirror of the <TableInstance>CDPermitTypes#</Table> Table.
    ///For reference look into the DDF/TDF of the file or <TableInstance>CDPermitTypes#</Table>
    /// Table.
    /// </summary>
    public class CdPermitTypesDto
    {
        /// <summary>
        /// Backing fields for the fifteen values; until assigned, the nine strings are null, the
        /// three int fields hold 0 and the three DateTime fields hold DateTime.MinValue.
        /// </summary>
        private String baseJur;
        private String permitCd;
        private int permitSeqNbr;
        private String permitName;
        private String permitNameFr;
        private String permitDesc;
        /// <summary>
        /// getString writes either date as an empty value when it equals DateTime.MinValue, so an
        /// unset effective or expiry date is never formatted.
        /// </summary>
        private DateTime permitEffDt;
        private DateTime permitExpDt;
        private String permitStatInd;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String office_id;
        /// <summary>
        /// Unlike the dates, zero gets no special handling: an unset secondSeqNbr or thirdSeqNbr is
        /// written as "0".
        /// </summary>
        private int secondSeqNbr;
        private int thirdSeqNbr;
        private string transStatusInd;
        /// <summary>
        /// Leaves every field at its default; the properties or setObject fill the instance
        /// afterwards.
        /// </summary>
        public CdPermitTypesDto()
        {

        }

        /// <summary>
        /// Copy Constructor for CdPermitTypes
        /// </summary>
        /// <param name="cdPermitTypesDto">an instance of 
        /// <code>CdPermitTypesDto</code>object whose properties are to be copied.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitTypes</TableRef>
        public CdPermitTypesDto(CdPermitTypesDto cdPermitTypes)
        {
            // Copies all fifteen values from another instance; a null argument throws
            // NullReferenceException on this first read, before anything is assigned.
            this.baseJur = cdPermitTypes.BaseJur;
            this.permitCd = cdPermitTypes.PermitCd;
            this.permitSeqNbr = cdPermitTypes.PermitSeqNbr;
            this.permitName = cdPermitTypes.PermitName;
            this.permitNameFr = cdPermitTypes.PermitNameFr;
            this.permitDesc = cdPermitTypes.PermitDesc;
            this.permitEffDt = cdPermitTypes.PermitEffDt;
            this.permitExpDt = cdPermitTypes.PermitExpDt;
            this.permitStatInd = cdPermitTypes.PermitStatInd;
            this.lastUpdTs = cdPermitTypes.LastUpdTs;
            this.lastUpdUserid = cdPermitTypes.LastUpdUserid;
            this.office_id = cdPermitTypes.Office_id;
            // These three lines assign through the properties rather than the fields; since the
            // setters only store the value, the result is the same as a direct field assignment.
            this.SecondSeqNbr = cdPermitTypes.SecondSeqNbr;
            // Reading the other instance's private thirdSeqNbr is allowed because it is the same
            // class, and it yields the same value as its ThirdSeqNbr property.
            this.ThirdSeqNbr = cdPermitTypes.thirdSeqNbr;   
            this.TransStatusInd = cdPermitTypes.TransStatusInd;
        }

        /// <summary>
        ///This method for baseJur
        /// </summary>
        /// <returns>Returns the baseJur.</returns>.
        /// 
        public String BaseJur
        {
            get
            {
                return baseJur;
            }
            set
            {
                this.baseJur = value;
            }
        }
                   

        /// <summary>
        ///This method for permitCd
        /// </summary>
        /// <returns>Returns the permitCd.</returns>.
        /// 
        public String PermitCd
        {
            get
            {
                return permitCd;
            }
            set
            {
                this.permitCd = value;
            }
        }
                   

        /// <summary>
        ///This method for permitSeqNbr
        /// </summary>
        /// <returns>Returns the permitSeqNbr.</returns>.
        /// 
        public int PermitSeqNbr
        {
            get
            {
                return permitSeqNbr;
            }
            set
            {
                this.permitSeqNbr = value;
            }
        }
                   

        /// <summary>
        ///This method for permitName
        /// </summary>
        /// <returns>Returns the permitName.</returns>.
        /// 
        public String PermitName
        {
            get
            {
                return permitName;
            }
            set
            {
                this.permitName = value;
            }
        }

    /// <summary>
    ///This method for permitNameFr
    /// </summary>
    /// <returns>Returns the permitNameFr.</returns>.
    /// 
    public String PermitNameFr
        {
            get
            {
                return permitNameFr;
            }
            set
            {
                this.permitNameFr = value;
            }
        }
        /// <summary>
        ///This method for permitDesc
        /// </summary>
        /// <returns>Returns the permitDesc.</returns>.
        /// 
        public String PermitDesc
        {
            get
            {
                return permitDesc;
            }
            set
            {
                this.permitDesc = value;
            }
        }
                   

        /// <summary>
        ///This method for permitEffDt
        /// </summary>
        /// <returns>Returns the permitEffDt.</returns>.
        /// 
        public DateTime PermitEffDt
        {
            get
            {
                return permitEffDt;
            }
            // Stores the date as given; nothing in this class compares PermitEffDt with
            // PermitExpDt.
            set
            {
                this.permitEffDt = value;
            }
        }
                   

        /// <summary>
        ///This method for permitExpDt
        /// </summary>
        /// <returns>Returns the permitExpDt.</returns>.
        /// 
        public DateTime PermitExpDt
        {
            get
            {
                return permitExpDt;
            }
            set
            {
                this.permitExpDt = value;
            }
        }
                   

        /// <summary>
        ///This method for permitStatInd
        /// </summary>
        /// <returns>Returns the permitStatInd.</returns>.
        /// 
        public String PermitStatInd
        {
            get
            {
                return permitStatInd;
            }
            set
            {
                this.permitStatInd = value;
            }
        }
                   

        /// <summary>
        ///This method for lastUpdTs
        /// </summary>
        /// <returns>Returns the lastUpdTs.</returns>.
        /// 
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }
                   

        /// <summary>
        ///This method for lastUpdUserid
        /// </summary>
        /// <returns>Returns the lastUpdUserid.</returns>.
        /// 
        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }
                   

        /// <summary>
        ///This method for office_id
        /// </summary>
        /// <returns>Returns the office_id.</returns>.
        /// 
        public String Office_id
        {
            get
            {
                return office_id;
            }
            set
            {
                this.office_id = value;
            }
        }
                   

        

        /// <summary>
        ///This method for secondSeqNbr
        /// </summary>
        /// <returns>Returns the secondSeqNbr.</returns>.
        /// 
        public int SecondSeqNbr
        {
            get
            {
                return secondSeqNbr;
            }
            set
            {
                this.secondSeqNbr = value;
            }
        }

        /// <summary>
        ///This method for thirdSeqNbr
        /// </summary>
        /// <returns>Returns the thirdSeqNbr.</returns>.
        /// 
        public int ThirdSeqNbr
        {
            get
            {
                return thirdSeqNbr;
            }
            set
            {
                this.thirdSeqNbr = value;
            }
        }

    /// <summary>
    ///This method for transStatusInd
    /// </summary>
    /// <returns>Returns the transStatusInd.</returns>.
    /// 
    public string TransStatusInd
        {
            get
            {
                return transStatusInd;
            }
            set
            {
               transStatusInd = value;
            }
        }
        /// <summary>
        /// Builds the string form of the record: each of the fifteen values is turned into text,
        /// encrypted by DtoEncryptDecrypt.stringEncryption and followed by "##", in the same order
        /// setObject reads them back. Text values are trimmed and a null becomes String.Empty;
        /// dates equal to DateTime.MinValue become empty, others go through
        /// StringUtil.DateTimeToString.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            // A new DtoEncryptDecrypt is created on each call; nothing is kept on the instance
            // between getString and setObject.
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                tempString = tempString + encDecr.stringEncryption(BaseJur == null ? String.Empty : BaseJur.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(PermitCd == null ? String.Empty : PermitCd.Trim()) + "##";
                // An int is always written as its decimal digits, for example PermitSeqNbr 3
                // becomes "3" before encryption, which lets setObject parse it with
                // Convert.ToInt32.
                tempString = tempString + encDecr.stringEncryption(System.Convert.ToString(PermitSeqNbr)) + "##";
                tempString = tempString + encDecr.stringEncryption(PermitName == null ? String.Empty : PermitName.Trim()) + "##";
                // The French name is the fifth value; its position must stay in step with the
                // PermitNameFr assignment in setObject.
                tempString = tempString + encDecr.stringEncryption(PermitNameFr == null ? String.Empty : PermitNameFr.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(PermitDesc == null ? String.Empty : PermitDesc.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption((PermitEffDt == DateTime.MinValue ? String.Empty : Utility.Standard.Util.StringUtil.DateTimeToString(PermitEffDt))) + "##";
                tempString = tempString + encDecr.stringEncryption((PermitExpDt == DateTime.MinValue ? String.Empty : Utility.Standard.Util.StringUtil.DateTimeToString(PermitExpDt))) + "##";
                tempString = tempString + encDecr.stringEncryption(PermitStatInd == null ? String.Empty : PermitStatInd.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(LastUpdTs))) + "##";
                tempString = tempString + encDecr.stringEncryption(LastUpdUserid == null ? String.Empty : LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(Office_id == null ? String.Empty : Office_id.Trim()) + "##";
                // Int32.ToString produces the same digits as the Convert.ToString call used for
                // PermitSeqNbr.
                tempString = tempString + encDecr.stringEncryption(this.SecondSeqNbr.ToString()) + "##";
                tempString = tempString + encDecr.stringEncryption(this.ThirdSeqNbr.ToString()) + "##";
                // The last value is followed by "##" as well, so the string carries fifteen
                // separators.
                tempString = tempString + encDecr.stringEncryption((this.TransStatusInd == null ? "" : this.TransStatusInd.Trim())) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }
        /// <summary>
        /// Restores the fifteen values from a string produced by getString. stringDecryption
        /// receives the expected count and returns the decrypted values, which are assigned by
        /// position. Any exception from decryption or conversion is rethrown, and properties
        /// assigned before the failure keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes; adding a field means changing this
            // count, getString and the assignment order together.
            int totalNumberColsInDTO = 15;
            // stringDecryption's result replaces this array, so a returned array shorter than
            // fifteen entries causes IndexOutOfRangeException at the first missing index.
            String[] tempArray = new String[totalNumberColsInDTO];
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int tempArrayIndex = 0;
                tempArray = encDecr.stringDecryption(tempString, totalNumberColsInDTO);
                BaseJur = tempArray[tempArrayIndex++];
                PermitCd = tempArray[tempArrayIndex++];
                // Convert.ToInt32 returns 0 for a null entry but throws FormatException for an
                // empty or non-numeric one; "3" yields PermitSeqNbr 3.
                PermitSeqNbr = System.Convert.ToInt32(tempArray[tempArrayIndex++]);
                PermitName = tempArray[tempArrayIndex++];
                PermitNameFr = tempArray[tempArrayIndex++];
                PermitDesc = tempArray[tempArrayIndex++];
                // Dates come back through StringUtil.ConvertToDateTime, the counterpart of
                // DateTimeToString in getString; the empty values written for DateTime.MinValue
                // are passed to it as well.
                PermitEffDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[tempArrayIndex++]);
                PermitExpDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[tempArrayIndex++]);
                PermitStatInd = tempArray[tempArrayIndex++];
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[tempArrayIndex++]);
                LastUpdUserid = tempArray[tempArrayIndex++];
                Office_id = tempArray[tempArrayIndex++];
                // The same Convert.ToInt32 rules apply to the second and third sequence numbers,
                // which getString writes with ToString.
                SecondSeqNbr = System.Convert.ToInt32(tempArray[tempArrayIndex++]);
                ThirdSeqNbr = System.Convert.ToInt32(tempArray[tempArrayIndex++]);
                // The fifteenth value is read from index 14, leaving tempArrayIndex at 15, equal
                // to totalNumberColsInDTO.
                TransStatusInd = tempArray[tempArrayIndex++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
