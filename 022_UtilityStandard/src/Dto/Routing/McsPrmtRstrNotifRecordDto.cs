/*
 * Carries sixteen values for one restriction notification record (identifiers, an account number,
 * permit code, year, month and supplement numbers, a status, restriction text for an email, and
 * audit fields). It converts them to and from one delimited string. getString passes each value
 * through DtoEncryptDecrypt.stringEncryption in a fixed order, using StringUtil.trimToEmpty for
 * strings, and ends each entry with "##". setObject passes the string to stringDecryption with a
 * count of 16 and parses numbers with Convert.ToInt32 or Convert.ToInt16. The copy constructor
 * duplicates all sixteen properties.
 */
using System;
using System.ServiceModel;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: DTO for prmt.rstr_notif_record
    /// </summary>
    public class McsPrmtRstrNotifRecordDto
    {
        public McsPrmtRstrNotifRecordDto()
        {
        }

        /// <summary>
        /// Copies all sixteen properties. A null argument throws NullReferenceException.
        /// </summary>
        public McsPrmtRstrNotifRecordDto(McsPrmtRstrNotifRecordDto dto)
        {
            this.UID1 = dto.UID1;
            this.RestrictionUpdateUID1 = dto.RestrictionUpdateUID1;
            this.AccountNbr = dto.AccountNbr;
            this.PermitCd = dto.PermitCd;
            this.PermitCcYy = dto.PermitCcYy;
            this.SuppSeqNbr = dto.SuppSeqNbr;
            this.SuppNo = dto.SuppNo;
            this.PermitMm = dto.PermitMm;
            this.StatusInd = dto.StatusInd;
            this.EmailRestrictionInfo = dto.EmailRestrictionInfo;
            this.WorkStationId = dto.WorkStationId;
            this.CreateTs = dto.CreateTs;
            this.CreateUserId = dto.CreateUserId;
            this.LastUpdTs = dto.LastUpdTs;
            this.LastUpdUserId = dto.LastUpdUserId;
            this.OfficeId = dto.OfficeId;
        }

        public int UID1 { get; set; }
        public int RestrictionUpdateUID1 { get; set; }
        public int AccountNbr { get; set; }
        public string PermitCd { get; set; }
        /// <summary>
        /// PermitCcYy, SuppNo and PermitMm are shorts, so they hold -32768 to 32767 and are parsed
        /// with Convert.ToInt16 in setObject.
        /// </summary>
        public short PermitCcYy { get; set; }
        public int SuppSeqNbr { get; set; }
        public short SuppNo { get; set; }
        public short PermitMm { get; set; }
        public string StatusInd { get; set; }
        public string EmailRestrictionInfo { get; set; }
        public string WorkStationId { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
        public string OfficeId { get; set; }

        public String getString()
        {
            String tempString = "";
            var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.UID1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RestrictionUpdateUID1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // String fields go through StringUtil.trimToEmpty instead of the inline null check
                // and Trim used by other DTOs.
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.PermitCd)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PermitCcYy)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SuppSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SuppNo)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PermitMm)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.StatusInd)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.EmailRestrictionInfo)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.WorkStationId)) + "##";
                // Timestamps are formatted without first checking for DateTime.MinValue, so an
                // unset timestamp still goes through StringUtil.DateTimeToString instead of being
                // written as empty.
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.CreateUserId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.LastUpdUserId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.OfficeId)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // Sixteen entries, one for each value appended in getString.
            int stringSize = 16;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // Convert.ToInt32 throws FormatException for non-numeric text, including an empty
                // entry, and OverflowException for values outside the int range. Entries written
                // by getString always hold Convert.ToString output, such as "42", so they parse
                // back.
                this.UID1 = Convert.ToInt32(values[i++]);
                this.RestrictionUpdateUID1 = Convert.ToInt32(values[i++]);
                this.AccountNbr = Convert.ToInt32(values[i++]);
                this.PermitCd = values[i++];
                this.PermitCcYy = Convert.ToInt16(values[i++]);
                this.SuppSeqNbr = Convert.ToInt32(values[i++]);
                this.SuppNo = Convert.ToInt16(values[i++]);
                this.PermitMm = Convert.ToInt16(values[i++]);
                this.StatusInd = values[i++];
                this.EmailRestrictionInfo= values[i++];
                this.WorkStationId = values[i++];
                this.CreateTs = StringUtil.ConvertToDateTime(values[i++]);
                this.CreateUserId = values[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
                this.LastUpdUserId = values[i++];
                this.OfficeId = values[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
