using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// One extra field value entered for a permit. Each get/set method pair and its property share
    /// one backing field, so either style reads and writes the same state.
    /// </summary>
    public class McsPermitSpecialFieldValueDto
    {
        private int accountNbr;

        private string permitCd;

        private Int16 permitCcyy;

        private int supSeqNbr;

        private Int16 supNbr;

        private int screenId;

        private int userControlId;

        private int specialFieldId;

        private string fieldValue;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private string officeId;

        private int rowId;

        private Int16 permitMm;

        private string workStationId;
        /// <summary> 
        /// This is zero argement constructor of MscPermitSpecialFieldValue DTO Class
        /// </summary>
        public McsPermitSpecialFieldValueDto()
        {
        }

        /*********************************************************************
        /// This is argument constructor of MscPermitSpecialFieldValue DTO Class
        /// @param MscPermitSpecialFieldValue mscPermitSpecialFieldValue
        ********************************************************************/
        public McsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValue)
        {
            // Copies all 15 fields from the source. A null source throws NullReferenceException on
            // this first read. String fields end up sharing the same string instances as the
            // source.
            this.accountNbr = mcsPermitSpecialFieldValue.getAccountNbr();
            this.permitCd = mcsPermitSpecialFieldValue.getPermitCd();
            this.permitCcyy = mcsPermitSpecialFieldValue.getPermitCcyy();
            this.supSeqNbr = mcsPermitSpecialFieldValue.getSupSeqNbr();
            this.supNbr = mcsPermitSpecialFieldValue.getSupNbr();
            this.screenId = mcsPermitSpecialFieldValue.getScreenId();
            this.userControlId = mcsPermitSpecialFieldValue.getUserControlId();
            this.specialFieldId = mcsPermitSpecialFieldValue.getSpecialFieldId();
            this.fieldValue = mcsPermitSpecialFieldValue.getFieldValue();
            this.lastUpdTs = mcsPermitSpecialFieldValue.getLastUpdTs();
            this.lastUpdUserid = mcsPermitSpecialFieldValue.getLastUpdUserid();
            this.RowId = mcsPermitSpecialFieldValue.RowId;
            this.OfficeId = mcsPermitSpecialFieldValue.OfficeId;
            this.PermitMm = mcsPermitSpecialFieldValue.PermitMm;
            this.WorkStationId = mcsPermitSpecialFieldValue.WorkStationId;
        }

        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue AccountNbr Field Value
		/// @return Returning the Mscpermitspecialfieldvalue AccountNbr Field Value
        /// </summary>
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue AccountNbr Field Value
        /// </summary>
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public string PermitCd { get => permitCd; set => permitCd = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue PermitCd Field Value
		/// @return Returning the Mscpermitspecialfieldvalue PermitCd Field Value
        /// </summary>
        public string getPermitCd()
        {
            return this.permitCd;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue PermitCd Field Value
        /// </summary>
        public void setPermitCd(string value)
        {
            this.permitCd = value;
        }

        public Int16 PermitCcyy { get => permitCcyy; set => permitCcyy = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue PermitCcyy Field Value
		/// @return Returning the Mscpermitspecialfieldvalue PermitCcyy Field Value
        /// </summary>
        public Int16 getPermitCcyy()
        {
            return this.permitCcyy;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue PermitCcyy Field Value
        /// </summary>
        public void setPermitCcyy(Int16 value)
        {
            this.permitCcyy = value;
        }

        public int SupSeqNbr { get => supSeqNbr; set => supSeqNbr = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue SupSeqNbr Field Value
		/// @return Returning the Mscpermitspecialfieldvalue SupSeqNbr Field Value
        /// </summary>
        public int getSupSeqNbr()
        {
            return this.supSeqNbr;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue SupSeqNbr Field Value
        /// </summary>
        public void setSupSeqNbr(int value)
        {
            this.supSeqNbr = value;
        }

        public Int16 SupNbr { get => supNbr; set => supNbr = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue SupNbr Field Value
		/// @return Returning the Mscpermitspecialfieldvalue SupNbr Field Value
        /// </summary>
        public Int16 getSupNbr()
        {
            return this.supNbr;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue SupNbr Field Value
        /// </summary>
        public void setSupNbr(Int16 value)
        {
            this.supNbr = value;
        }

        public int ScreenId { get => screenId; set => screenId = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue ScreenId Field Value
		/// @return Returning the Mscpermitspecialfieldvalue ScreenId Field Value
        /// </summary>
        public int getScreenId()
        {
            return this.screenId;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue ScreenId Field Value
        /// </summary>
        public void setScreenId(int value)
        {
            this.screenId = value;
        }

        public int UserControlId { get => userControlId; set => userControlId = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue UserControlId Field Value
		/// @return Returning the Mscpermitspecialfieldvalue UserControlId Field Value
        /// </summary>
        public int getUserControlId()
        {
            return this.userControlId;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue UserControlId Field Value
        /// </summary>
        public void setUserControlId(int value)
        {
            this.userControlId = value;
        }

        public int SpecialFieldId { get => specialFieldId; set => specialFieldId = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue SpecialFieldId Field Value
		/// @return Returning the Mscpermitspecialfieldvalue SpecialFieldId Field Value
        /// </summary>
        public int getSpecialFieldId()
        {
            return this.specialFieldId;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue SpecialFieldId Field Value
        /// </summary>
        public void setSpecialFieldId(int value)
        {
            this.specialFieldId = value;
        }

        public string FieldValue { get => fieldValue; set => fieldValue = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue FieldValue Field Value
		/// @return Returning the Mscpermitspecialfieldvalue FieldValue Field Value
        /// </summary>
        public String getFieldValue()
        {
            return this.fieldValue;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue FieldValue Field Value
        /// </summary>
        public void setFieldValue(String value)
        {
            this.fieldValue = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue LastUpdTs Field Value
		/// @return Returning the Mscpermitspecialfieldvalue LastUpdTs Field Value
        /// </summary>
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue LastUpdTs Field Value
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        /// <summary> 
        /// This method is used to get the Mscpermitspecialfieldvalue LastUpdUserid Field Value
		/// @return Returning the Mscpermitspecialfieldvalue LastUpdUserid Field Value
        /// </summary>
        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        /// <summary> 
        /// This method is used to set the Mscpermitspecialfieldvalue LastUpdUserid Field Value
        /// </summary>
        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        public string OfficeId { get => officeId; set => officeId = value; }
        public int RowId { get => rowId; set => rowId = value; }
        public short PermitMm { get => permitMm; set => permitMm = value; }
        public string WorkStationId { get => workStationId; set => workStationId = value; }




        /// <summary> 
        /// This method is used to get Mscpermitspecialfieldvalue Object Values in a String format
        /// </summary>
        public string getString()
        {
            // Builds the wire form. Each of the 15 fields is encrypted on its own and followed by
            // "##", so the result always ends with "##": 15 encrypted segments, 15 separators.
            // This order is the contract with setObject on the other tier. Adding, removing or
            // reordering a field here without the same change there breaks decoding.
            string tempBuffer = "";
            DtoEncryptDecrypt inputDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                // Null and empty strings both go out as an empty field, and edge whitespace is
                // trimmed. A round trip therefore cannot bring back a null or leading or trailing
                // spaces.
                tempBuffer += inputDecrypt.stringEncryption(this.getPermitCd() == null ? "" : this.getPermitCd().Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getPermitCcyy())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getSupSeqNbr())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getScreenId())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getUserControlId())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(this.getSpecialFieldId())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(this.getFieldValue() == null ? "" : this.getFieldValue().Trim()) + "##";
                // DateTime.MinValue, the default of an unset DateTime, is sent as an empty field
                // rather than a formatted date.
                tempBuffer += inputDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                tempBuffer += inputDecrypt.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
                // RowId, OfficeId, PermitMm and WorkStationId take positions 12 to 15. setObject
                // reads them back in this same order.
                tempBuffer += inputDecrypt.stringEncryption(RowId.ToString()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(permitMm)) + "##";
                tempBuffer += inputDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
            }
            catch (Exception e)
            {

                // An exception from any encryption call reaches the caller, and no partial string
                // is returned.
                throw e;
            }
            return tempBuffer;
        }

        /***************************************************************************
        /// This method is used to set the MscPermitSpecialFieldValue Fields with the String passed 
        ***************************************************************************/
        public void setObject(string tempString)
        {
            // 16 is one more than the 15 values read below, because getString ends every field,
            // the last included, with "##". This count has to stay in step with the number of
            // fields getString writes.
            int noOfField = 16;
            string[] getObjectValues = new String[noOfField];
            DtoEncryptDecrypt outputDecrypt = new DtoEncryptDecrypt();
            try
            {
                int getObjectCount = 0;
                getObjectValues = outputDecrypt.stringDecryption(tempString, noOfField);
                // Values are taken strictly in getString's order through the running index.
                // Convert.ToInt32 throws FormatException on an empty or non-numeric segment and
                // OverflowException beyond the Int32 range.
                this.setAccountNbr(Convert.ToInt32(getObjectValues[getObjectCount++]));
                this.setPermitCd(getObjectValues[getObjectCount++]);
                // Convert.ToInt16 accepts only -32768 to 32767. Text outside that range throws
                // OverflowException.
                this.setPermitCcyy(Convert.ToInt16(getObjectValues[getObjectCount++]));
                this.setSupSeqNbr(Convert.ToInt32(getObjectValues[getObjectCount++]));
                this.setSupNbr(Convert.ToInt16(getObjectValues[getObjectCount++]));
                this.setScreenId(Convert.ToInt32(getObjectValues[getObjectCount++]));
                this.setUserControlId(Convert.ToInt32(getObjectValues[getObjectCount++]));
                this.setSpecialFieldId(Convert.ToInt32(getObjectValues[getObjectCount++]));
                this.setFieldValue(getObjectValues[getObjectCount++]);
                // An empty segment here stands for a DateTime.MinValue that getString left blank.
                // StringUtil.ConvertToDateTime decides what it becomes.
                this.setLastUpdTs(StringUtil.ConvertToDateTime(getObjectValues[getObjectCount++]));
                this.setLastUpdUserid(getObjectValues[getObjectCount++]);
                this.RowId = Convert.ToInt32(getObjectValues[getObjectCount++]);
                this.OfficeId = getObjectValues[getObjectCount++];
                this.permitMm = Convert.ToInt16(getObjectValues[getObjectCount++]);
                this.WorkStationId = getObjectValues[getObjectCount++];
            }
            catch (Exception e)
            {
                // Failures reach the caller. Fields assigned before the failing one keep their new
                // values, so the object can be left partly updated.
                throw e;
            }
        }
    }
}
