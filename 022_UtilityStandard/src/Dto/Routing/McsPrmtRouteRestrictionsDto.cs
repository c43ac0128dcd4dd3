/*
 * Carries twelve values for one route restriction record (route and restriction identifiers, an
 * override flag and reason, and create and update audit fields). It converts them to and from one
 * delimited string. The class is marked Serializable and DataContract, and every property is a
 * DataMember, so DataContractSerializer includes all twelve. getString encrypts each value with
 * DtoEncryptDecrypt.stringEncryption in a fixed order and ends each with "##". setObject passes
 * the string to stringDecryption with a count of 12 and assigns the entries back by index.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: class definition for prmt.route_restrict table.
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsPrmtRouteRestrictionsDto
    {
        public McsPrmtRouteRestrictionsDto()
        {

        }

        /// <summary>
        /// Copies all twelve properties from the source, in the same set that both string methods
        /// handle.
        /// </summary>
        public McsPrmtRouteRestrictionsDto(McsPrmtRouteRestrictionsDto mcsPrmtRouteRestrictionsDto)
        {
            this.RouteUid = mcsPrmtRouteRestrictionsDto.RouteUid;
            this.RouteSeqNbr = mcsPrmtRouteRestrictionsDto.RouteSeqNbr;
            this.RestrictionUid = mcsPrmtRouteRestrictionsDto.RestrictionUid;
            this.RestrictionSeqNbr = mcsPrmtRouteRestrictionsDto.RestrictionSeqNbr;
            this.OverrideF = mcsPrmtRouteRestrictionsDto.OverrideF;
            this.OverrideReason = mcsPrmtRouteRestrictionsDto.OverrideReason;
            this.CreateTs = mcsPrmtRouteRestrictionsDto.CreateTs;
            this.CreateUserid = mcsPrmtRouteRestrictionsDto.CreateUserid;
            this.LastUpdTs = mcsPrmtRouteRestrictionsDto.LastUpdTs;
            this.LastUpdUserid = mcsPrmtRouteRestrictionsDto.LastUpdUserid;
            this.WorkstationId = mcsPrmtRouteRestrictionsDto.WorkstationId;
            this.OfficeId = mcsPrmtRouteRestrictionsDto.OfficeId;
        }

        /// <summary>
        /// DataMember marks each property for data-contract serialization, which is separate from
        /// the "##"-delimited string produced by getString.
        /// </summary>
        [DataMember]
        public int RouteUid { get; set; }
        [DataMember]
        public int RouteSeqNbr { get; set; }

        [DataMember]
        public int RestrictionUid { get; set; }
        [DataMember]
        public int RestrictionSeqNbr { get; set; }
        [DataMember]
        public string OverrideF { get; set; }
        [DataMember]
        public string OverrideReason { get; set; }
        [DataMember]
        public DateTime CreateTs { get; set; }
        [DataMember]
        public string CreateUserid { get; set; }
        [DataMember]
        public DateTime LastUpdTs { get; set; }
        [DataMember]
        public string LastUpdUserid { get; set; }
        [DataMember]
        public string WorkstationId { get; set; }
        [DataMember]
        public string OfficeId { get; set; }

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
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RouteUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RouteSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RestrictionUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RestrictionSeqNbr)) + "##";
                // Unlike the other route DTOs, these strings are not trimmed. A value of " Y" is
                // written with its leading space. The choice between an empty entry and the raw
                // value goes through StringUtil.equalsIgnoreCase.
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.equalsIgnoreCase(this.OverrideF, string.Empty) ? string.Empty : this.OverrideF) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.equalsIgnoreCase(this.OverrideReason, string.Empty) ? string.Empty : this.OverrideReason) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                // The user id fields use a plain null check instead of equalsIgnoreCase: null is
                // written as empty and any other value is written as is, untrimmed.
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid) + "##";
                // An unset LastUpdTs equals DateTime.MinValue and is written as an empty entry,
                // the same as CreateTs above.
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.equalsIgnoreCase(this.WorkstationId, string.Empty) ? string.Empty : this.WorkstationId) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.equalsIgnoreCase(this.OfficeId, string.Empty) ? string.Empty : this.OfficeId) + "##";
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
            // Twelve entries, matching getString. Adding a DataMember does not add it to the
            // string form; that needs changes here, in getString and in the assignments below.
            int stringSize = 12;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // Assignments follow getString's order exactly, from RouteUid at index 0 to
                // OfficeId at index 11.
                this.RouteUid = StringUtil.ConvertToInt(values[i++]);
                this.RouteSeqNbr = StringUtil.ConvertToInt(values[i++]);
                this.RestrictionUid = StringUtil.ConvertToInt(values[i++]);
                this.RestrictionSeqNbr = StringUtil.ConvertToInt(values[i++]);
                this.OverrideF = values[i++];
                this.OverrideReason = values[i++];
                this.CreateTs = StringUtil.ConvertToDateTime(values[i++]);
                this.CreateUserid = values[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
                this.LastUpdUserid = values[i++];
                this.WorkstationId = values[i++];
                this.OfficeId = values[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
