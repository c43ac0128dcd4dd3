/*
 * Converts one insurance-relation history record to and from a single string of separately
 * encrypted values, and copies such records. getString encrypts ten values in a fixed order and
 * ends each one with "##". setObject passes the whole string to DtoEncryptDecrypt.stringDecryption
 * with a count of ten and reads the returned array back in that same order, so the two sequences
 * must stay in step. Uid1 is the only value this type adds to what it inherits.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// McsLicInsuranceRelationHistDto  was created for each entity McsLicInsuranceRelationHist.
    /// </summary>
    public class McsLicInsuranceRelationHistDto : McsLicInsuranceRelationDto
    {
        #region Attributes  
        /* Entries for attributes of entity McsLicInsuranceRelationHist */

        private int uid1;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates the DTO instance.
        /// </summary>
        public McsLicInsuranceRelationHistDto()
        {
        }

        /// <summary>
        /// Delegates entirely to the base copy constructor, so Uid1 stays at its default of 0 in
        /// the new instance.
        /// </summary>
        public McsLicInsuranceRelationHistDto(McsLicInsuranceRelationDto mcsLicInsuranceRelationDto) : base(mcsLicInsuranceRelationDto)
        {
        }

        /// <summary>
        /// Runs the base default constructor, then copies through the property setters all ten
        /// values that getString writes, Uid1 included.
        /// </summary>
        public McsLicInsuranceRelationHistDto(McsLicInsuranceRelationHistDto mcsLicInsuranceRelationHist) 
        {
            this.Can = mcsLicInsuranceRelationHist.Can;
            this.CreateTs = mcsLicInsuranceRelationHist.CreateTs;
            this.CreateUserid = mcsLicInsuranceRelationHist.CreateUserid;
            this.InsuranceId = mcsLicInsuranceRelationHist.InsuranceId;
            this.LastUpdTs = mcsLicInsuranceRelationHist.LastUpdTs;
            this.LastUpdUserid = mcsLicInsuranceRelationHist.LastUpdUserid;
            this.LicNbr = mcsLicInsuranceRelationHist.LicNbr;
            this.OfficeId = mcsLicInsuranceRelationHist.OfficeId;
            this.Uid1 = mcsLicInsuranceRelationHist.Uid1;
            this.WorkstationId = mcsLicInsuranceRelationHist.WorkstationId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// UID1 property associate with McsLicInsuranceRelationHist
        /// </summary>
        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        #endregion

        #region Method

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                // Each value becomes one encrypted entry followed by "##", the last one included,
                // so ten values give ten separators; Can = 0 is written as "0", not as an empty
                // entry.
                tempString = tempString + dtoED.stringEncryption(Convert.ToString(Can)) + "##";
                // DateTime.MinValue, the default of an unset DateTime, is written as an empty
                // entry instead of a formatted date.
                tempString = tempString + dtoED.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null strings become empty entries and other strings are trimmed, so setObject
                // restores the trimmed text.
                tempString = tempString + dtoED.stringEncryption(CreateUserid == null ? ("") : (CreateUserid.Trim())) + "##";
                tempString = tempString + dtoED.stringEncryption(Convert.ToString(InsuranceId)) + "##";
                tempString = tempString + dtoED.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoED.stringEncryption(LastUpdUserid == null ? ("") : (LastUpdUserid.Trim())) + "##";
                tempString = tempString + dtoED.stringEncryption(Convert.ToString(LicNbr)) + "##";
                tempString = tempString + dtoED.stringEncryption(OfficeId == null ? ("") : (OfficeId.Trim())) + "##";
                tempString = tempString + dtoED.stringEncryption(Convert.ToString(Uid1)) + "##";
                tempString = tempString + dtoED.stringEncryption(WorkstationId == null ? ("") : (WorkstationId.Trim())) + "##";
            }
            catch (Exception e)
            {
                // Any failure during encryption or formatting reaches the caller, and no partial
                // string is returned.
                throw e;
            }
            return tempString;
        }

        public void setObject(string tempString)
        {
            // Must equal the number of entries getString writes; stringDecryption receives it as
            // the expected field count.
            int member_count = 10;
            string[] fields = new string[member_count];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int temp = 0;
                fields = dtoED.stringDecryption(tempString, member_count);
                // Entries are read by position in the order getString wrote them. Convert.ToInt32
                // turns "0" back into 0, but an empty or non-numeric entry throws FormatException,
                // and properties assigned before it keep their new values.
                Can = Convert.ToInt32(fields[temp++]);
                CreateTs = StringUtil.ConvertToDateTime(fields[temp++]);
                // String entries are assigned as decrypted, with no trimming or null handling
                // here.
                CreateUserid = (fields[temp++]);
                InsuranceId = Convert.ToInt32(fields[temp++]);
                LastUpdTs = StringUtil.ConvertToDateTime(fields[temp++]);
                LastUpdUserid = (fields[temp++]);
                LicNbr = Convert.ToInt32(fields[temp++]);
                OfficeId = (fields[temp++]);
                Uid1 = Convert.ToInt32(fields[temp++]);
                WorkstationId = (fields[temp++]);

            }
            catch (Exception e)
            {
                // The object may already be partly overwritten when the exception propagates.
                throw e;
            }
        }

        #endregion
    }
}
