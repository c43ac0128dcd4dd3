/*
 * Carries twelve values for one restriction update record (its own identifier, a restriction type,
 * restriction and reference identifiers, a status and audit fields). It converts them to and from
 * one delimited string. getString encrypts each value with DtoEncryptDecrypt.stringEncryption in a
 * fixed order, trimming strings with StringUtil.trimToEmpty, and ends each entry with "##".
 * setObject passes the string to stringDecryption with a count of 12 and assigns the entries back
 * by index, parsing the integers with Convert.ToInt32.
 */
using System;
using System.ServiceModel;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: DTO for restriction update records.
    /// </summary>
    public class McsPrmtRstrUpdateDto
    {
        public McsPrmtRstrUpdateDto()
        {
        }
        /// <summary>
        /// Copies all twelve properties, the same set that getString and setObject handle.
        /// </summary>
        public McsPrmtRstrUpdateDto(McsPrmtRstrUpdateDto dto)
        {
            this.UID1 = dto.UID1;
            this.RestrictionType = dto.RestrictionType;
            this.RestrictionUID = dto.RestrictionUID;
            this.RestrictionSeqNbr = dto.RestrictionSeqNbr;
            this.RefUID = dto.RefUID;
            this.StatusInd = dto.StatusInd;
            this.WorkStationId = dto.WorkStationId;
            this.CreateTs = dto.CreateTs;
            this.CreateUserId = dto.CreateUserId;
            this.LastUpdTs = dto.LastUpdTs;
            this.LastUpdUserId = dto.LastUpdUserId;
            this.OfficeId = dto.OfficeId;
        }

        public int UID1 { get; set; }
        public string RestrictionType { get; set; }
        public int RestrictionUID { get; set; }
        public int RestrictionSeqNbr { get; set; }
        public int RefUID { get; set; }
        public string StatusInd { get; set; }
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
                // Integers are written with Convert.ToString, so 0 becomes "0" and never an empty
                // entry.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.UID1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.RestrictionType)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RestrictionUID)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RestrictionSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RefUID)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.StatusInd)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.WorkStationId)) + "##";
                // Timestamps are formatted with StringUtil.DateTimeToString even when unset, since
                // there is no DateTime.MinValue check here.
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
            // Twelve entries, matching getString's appends.
            int stringSize = 12;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // The running index must match getString's order. Each Convert.ToInt32 call throws
                // FormatException if its entry holds non-numeric text, so a shifted order can fail
                // instead of silently misassigning.
                this.UID1 = Convert.ToInt32(values[i++]);
                this.RestrictionType = values[i++];
                this.RestrictionUID = Convert.ToInt32(values[i++]);
                this.RestrictionSeqNbr = Convert.ToInt32(values[i++]);
                this.RefUID = Convert.ToInt32(values[i++]);
                this.StatusInd = values[i++];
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
