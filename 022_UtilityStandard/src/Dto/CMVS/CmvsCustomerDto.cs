/*
 * Holds one customer record that travels as JSON through Newtonsoft property names, through data
 * contract serialization, and as a packed string of encrypted fields. getString encrypts twelve
 * scalar fields one by one with DtoEncryptDecrypt and joins them with "##". setObject passes the
 * whole string to stringDecryption and assigns the parts back in the same order, so both methods
 * must list the fields in the same sequence. Phone, Cell, Fax and the two escrow flags have no
 * DataMember and are not packed. PhoneFaxUtil is the shape used for each phone or fax value.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using Utility.Standard.Converters.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.CMVS
{
    [DataContract]
    public class CmvsCustomerDto
    {
        public CmvsCustomerDto()
        {
        }

        /// <summary>
        /// Copies only the twelve fields that getString packs; Phone, Cell, Fax, EscrowAllowed and
        /// EscrowToRefundFlag stay null on the copy. A null argument throws NullReferenceException
        /// on the first read.
        /// </summary>
        public CmvsCustomerDto(CmvsCustomerDto mvCustomer)
        {
            Can = mvCustomer.Can;
            CreateTs = mvCustomer.CreateTs;
            CreateUserId = mvCustomer.CreateUserId;
            CustStatInd = mvCustomer.CustStatInd;
            CustStatTs = mvCustomer.CustStatTs;
            CustType = mvCustomer.CustType;
            Email = mvCustomer.Email;
            InfoRelInd = mvCustomer.InfoRelInd;
            LastUpdTs = mvCustomer.LastUpdTs;
            LastUpdUserId = mvCustomer.LastUpdUserId;
            WorkstationId = mvCustomer.WorkstationId;
            ClientId = mvCustomer.ClientId;
        }

        [JsonProperty(PropertyName = "can")]
        [DataMember]
        public int Can { get; set; }

        /// <summary>
        /// Reads and writes this timestamp through MicrosecondEpochConverter instead of
        /// Newtonsoft's default date handling; CustStatTs and LastUpdTs do the same.
        /// </summary>
        [JsonProperty(PropertyName = "createTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        [DataMember]
        public DateTime CreateTs { get; set; }

        [JsonProperty(PropertyName = "createUserId")]
        [DataMember]
        public string CreateUserId { get; set; }

        [JsonProperty(PropertyName = "custStatInd")]
        [DataMember]
        public string CustStatInd { get; set; }

        [JsonProperty(PropertyName = "custStatTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        [DataMember]
        public DateTime CustStatTs { get; set; }

        [JsonProperty(PropertyName = "custType")]
        [DataMember]
        public string CustType { get; set; }

        /// <summary>
        /// The JSON key is "emailId", not "email", so renaming the property does not change the
        /// wire name, but changing this attribute does.
        /// </summary>
        [JsonProperty(PropertyName = "emailId")]
        [DataMember]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "infoRelInd")]
        [DataMember]
        public string InfoRelInd { get; set; }

        [JsonProperty(PropertyName = "lastUpdTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        [DataMember]
        public DateTime LastUpdTs { get; set; }

        [JsonProperty(PropertyName = "lastUpdUserId")]
        [DataMember]
        public string LastUpdUserId { get; set; }

        /// <summary>
        /// The key spells "workStationId" with a capital S, unlike the property name.
        /// </summary>
        [JsonProperty(PropertyName = "workStationId")]
        [DataMember]
        public string WorkstationId { get; set; }

        [JsonProperty(PropertyName = "clientId")]
        [DataMember]
        public string ClientId { get; set; }

        /// <summary>
        /// Has no DataMember, so under the class's DataContract it is skipped by data contract
        /// serialization but still written to JSON through JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "phone")]
        public PhoneFaxUtil Phone { get; set; }

        [JsonProperty(PropertyName = "cell")]
        public PhoneFaxUtil Cell { get; set; }

        [JsonProperty(PropertyName = "fax")]
        public PhoneFaxUtil Fax { get; set; }

        [JsonProperty(PropertyName = "escrowAllowed")]
        public string EscrowAllowed { get; set; }

        [JsonProperty(PropertyName = "escrowToRefundFlag")]
        public string EscrowToRefundFlag { get; set; }


        /// <summary>
        /// This method packs the CmvsCustomerDto object into a single string
        /// </summary>
        /// <returns> A String with the concatenated attribute values of the CmvsCustomerDto </returns>
        public string getString()
        {
            // Each field adds its encrypted value plus "##", including the last one, so the result
            // always ends with the separator. For example, Can = 5 adds the encryption of "5"
            // followed by "##".
            string tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                // Can is always written, even when it is 0, because it is a non-nullable int.
                tempString = tempString + encDec.stringEncryption(Convert.ToString(Can)) + "##";

                // DateTime.MinValue, the value of an unset DateTime, is written as an empty
                // string. Any other value goes through ToString(), so its text follows the current
                // culture.
                tempString = tempString + encDec.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";

                // Null strings are written as empty strings and all others are trimmed, so the
                // packed form never holds leading or trailing spaces. The same applies to every
                // string field below.
                tempString = tempString + encDec.stringEncryption(CreateUserId == null ? "" : CreateUserId.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(CustStatInd == null ? "" : CustStatInd.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(CustStatTs == DateTime.MinValue ? "" : CustStatTs.ToString()) + "##";

                tempString = tempString + encDec.stringEncryption(CustType == null ? "" : CustType.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(Email == null ? "" : Email.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(InfoRelInd == null ? "" : InfoRelInd.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";

                tempString = tempString + encDec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

                tempString = tempString + encDec.stringEncryption(ClientId == null ? "" : ClientId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// This method splits the concatenated string and assigns the values to the corresponding attribute of the CmvsCustomerDto Object
        /// </summary>
        /// <param name="tempString"> A String with concatenated attribute values for an CmvsCustomerDto object</param>
        public void setObject(string tempString)
        {
            // Passes 15 as the expected part count, but only the first twelve entries of the
            // result are read.
            int numOfAttributes = 15;
            string[] splitString = new string[numOfAttributes];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int ind = 0;
                splitString = encDec.stringDecryption(tempString, numOfAttributes);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric part, and that
                // exception leaves through the catch below.
                Can = Convert.ToInt32(splitString[ind++]);
                // The ind++ sequence must follow the order used in getString. Moving a line here
                // without moving it there would assign values to the wrong properties.
                CreateTs =  StringUtil.ConvertToDateTime( splitString[ind++]);
                CreateUserId = splitString[ind++];
                CustStatInd = splitString[ind++];
                CustStatTs = StringUtil.ConvertToDateTime(splitString[ind++]);
                CustType = splitString[ind++];
                Email = splitString[ind++];
                InfoRelInd = splitString[ind++];
                LastUpdTs = StringUtil.ConvertToDateTime(splitString[ind++]);
                LastUpdUserId = splitString[ind++];
                WorkstationId = splitString[ind++];
                ClientId = splitString[ind++];
            }
            catch (Exception e)
            {
                throw e;
            }

        }

    }
    /// <summary>
    /// Serves as the type for phone, cell and fax alike. It carries number, extension, phone and
    /// fax keys, all held as strings with no parsing.
    /// </summary>
    public class PhoneFaxUtil
    {
        [JsonProperty(PropertyName = "ext")]
        public string Ext { get; set; }

        [JsonProperty(PropertyName = "fax")]
        public string Fax { get; set; }

        [JsonProperty(PropertyName = "number")]
        public string Number { get; set; }

        [JsonProperty(PropertyName = "phone")]
        public string Phone { get; set; }
    }
}
