/*
 * Carries eleven values for one route envelope record (route and envelope identifiers, an envelope
 * flag, and create and update audit fields) and converts them to and from one delimited string.
 * All values are auto-properties. getString encrypts each through
 * DtoEncryptDecrypt.stringEncryption in a fixed order and ends each with "##". setObject passes
 * the string to stringDecryption with a count of 11 and assigns the entries back by index. The
 * copy constructor and both string methods cover the same eleven properties.
 */
using System;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: DTO for prmt.route_envelope table.
    /// </summary>
    public class McsPrmtRouteEnvelopeDto
    {
        public McsPrmtRouteEnvelopeDto()
        {
        }

        /// <summary>
        /// Copies all eleven properties from the source. A null source throws
        /// NullReferenceException when its first property is read.
        /// </summary>
        public McsPrmtRouteEnvelopeDto(McsPrmtRouteEnvelopeDto mcsPrmtRouteEnvelope)
        {
            this.RouteUid = mcsPrmtRouteEnvelope.RouteUid;
            this.RouteSeqNbr = mcsPrmtRouteEnvelope.RouteSeqNbr;
            this.EnvelopeUid = mcsPrmtRouteEnvelope.EnvelopeUid;
            this.EnvSeqNbr = mcsPrmtRouteEnvelope.EnvSeqNbr;
            this.EnvelopeF = mcsPrmtRouteEnvelope.EnvelopeF;
            this.CreateUserid = mcsPrmtRouteEnvelope.CreateUserid;
            this.CreateTs = mcsPrmtRouteEnvelope.CreateTs;
            this.LastUpdUserid = mcsPrmtRouteEnvelope.LastUpdUserid;
            this.LastUpdTs = mcsPrmtRouteEnvelope.LastUpdTs;
            this.OfficeId = mcsPrmtRouteEnvelope.OfficeId;
            this.WorkstationId = mcsPrmtRouteEnvelope.WorkstationId;
        }

        /// <summary>
        /// The declaration order here does not matter. The string form starts with RouteUid and
        /// then RouteSeqNbr, as written in getString and read in setObject.
        /// </summary>
        public int RouteSeqNbr { get; set; }

        public int RouteUid { get; set; }

        public int EnvelopeUid { get; set; }

        public int EnvSeqNbr { get; set; }

        public string EnvelopeF { get; set; }

        public string CreateUserid { get; set; }

        public DateTime CreateTs { get; set; }

        public string LastUpdUserid { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string OfficeId { get; set; }

        public string WorkstationId { get; set; }

        /// <summary>
        /// Purpose: Returns the string
        /// Description: Public method, allows the user to get an encrypted string of the object
        /// </summary>
        /// <returns>string tempString</returns>
        public String getString()
        {
            String tempString = string.Empty;
            var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

            try
            {
                // Integer fields are turned into text with Convert.ToString, so a route identifier
                // of 0 is written as "0", never as an empty entry.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RouteUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RouteSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvelopeUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.EnvelopeF == null ? string.Empty : this.EnvelopeF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? string.Empty : this.CreateUserid.Trim()) + "##";
                // Both timestamps write DateTime.MinValue, the value of an unset DateTime, as an
                // empty entry. Other values are formatted with StringUtil.DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? string.Empty : Utility.Standard.Util.StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? string.Empty : this.LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? string.Empty : Utility.Standard.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? string.Empty : this.OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? string.Empty : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Purpose: Populates the DTO class with the string
        /// Description: Public method, allows the user to populate the object with an encrypted string
        /// </summary>
        /// <param name="tempString">string tempString contains all the members of the class</param> 

        public void setObject(String tempString)
        {
            // Eleven entries, matching the eleven that getString appends.
            int stringSize = 11;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // The index advances once per property in the same sequence as getString.
                // Reordering one side only would put values into the wrong properties.
                this.RouteUid = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.RouteSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.EnvelopeUid = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.EnvSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.EnvelopeF = values[i++];
                this.CreateUserid = values[i++];
                this.CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[i++]);
                this.LastUpdUserid = values[i++];
                this.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[i++]);
                this.OfficeId = values[i++];
                this.WorkstationId = values[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
