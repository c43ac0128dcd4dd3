/*
 * Describes a customer address record in two serialized forms set by attributes, plus a third in
 * code. Newtonsoft.Json uses camel-case keys and routes all five DateTime values through
 * MicrosecondEpochConverter. DataContractSerializer uses the property names themselves. getString
 * and setObject handle twenty values, each encrypted alone by DtoEncryptDecrypt, separated by
 * "##", and written and read in the same alphabetical order of property name.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Converters.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
        /// <summary>
        /// With [DataContract], DataContractSerializer includes only [DataMember] members; each of
        /// the twenty properties is marked, and each is named by its C# property name because no
        /// Name is given.
        /// </summary>
        [DataContract]
    public class MvCustAddrDto
    {
        public MvCustAddrDto()
        {
        }

        /// <summary>
        /// Copies all twenty properties; a null argument throws NullReferenceException on the first
        /// read.
        /// </summary>
        public MvCustAddrDto(MvCustAddrDto mvCustAddr)
        {
            this.AddrEffDt = mvCustAddr.AddrEffDt;
            this.AddrExpDt = mvCustAddr.AddrExpDt;
            this.AddrLine1 = mvCustAddr.AddrLine1;
            this.AddrLine2 = mvCustAddr.AddrLine2;
            this.AddrStatDt = mvCustAddr.AddrStatDt;
            this.AddrStatus = mvCustAddr.AddrStatus;
            this.AddrType = mvCustAddr.AddrType;
            this.Can = mvCustAddr.Can;
            this.City = mvCustAddr.City;
            this.Cnty = mvCustAddr.Cnty;
            this.CntyCd = mvCustAddr.CntyCd;
            this.Country = mvCustAddr.Country;
            this.CreateTs = mvCustAddr.CreateTs;
            this.CreateUserid = mvCustAddr.CreateUserid;
            this.Jur = mvCustAddr.Jur;
            this.LastUpdTs = mvCustAddr.LastUpdTs;
            this.LastUpdUserid = mvCustAddr.LastUpdUserid;
            this.PostCd = mvCustAddr.PostCd;
            this.VehId = mvCustAddr.VehId;
            this.WorkstationId = mvCustAddr.WorkstationId;
        }
        /// <summary>
        /// The JSON key is fixed here, so renaming the C# property keeps the JSON name but changes
        /// the DataContract member name.
        /// </summary>
        [JsonProperty(PropertyName = "addrEffDt")]
        [DataMember]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime AddrEffDt { get; set; }
        [JsonProperty(PropertyName = "addrExpDt")]
        [DataMember]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime AddrExpDt { get; set; }
        [JsonProperty(PropertyName = "addrLine1")]
        [DataMember]
        public string AddrLine1 { get; set; }
        [JsonProperty(PropertyName = "addrLine2")]
        [DataMember]
        public string AddrLine2 { get; set; }
        [JsonProperty(PropertyName = "addrStatDt")]
        [DataMember]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime AddrStatDt { get; set; }
        [JsonProperty(PropertyName = "addrStatus")]
        [DataMember]
        public string AddrStatus { get; set; }
        [JsonProperty(PropertyName = "addrType")]
        [DataMember]
        public string AddrType { get; set; }
        /// <summary>
        /// Can, CntyCd and VehId are plain ints, so a missing JSON key or an unset value leaves 0,
        /// which getString writes as "0".
        /// </summary>
        [JsonProperty(PropertyName = "can")]
        [DataMember]
        public int Can { get; set; }
        [JsonProperty(PropertyName = "city")]
        [DataMember]
        public string City { get; set; }
        [JsonProperty(PropertyName = "cnty")]
        [DataMember]
        public string Cnty { get; set; }
        [JsonProperty(PropertyName = "cntyCd")]
        [DataMember]
        public int CntyCd { get; set; }
        [JsonProperty(PropertyName = "country")]
        [DataMember]
        public string Country { get; set; }
        [JsonProperty(PropertyName = "createTs")]
        [DataMember]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime CreateTs { get; set; }
        [JsonProperty(PropertyName = "createUserId")]
        [DataMember]
        public string CreateUserid { get; set; }
        [JsonProperty(PropertyName = "jur")]
        [DataMember]
        public string Jur { get; set; }
        [JsonProperty(PropertyName = "lastUpdTs")]
        [DataMember]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime LastUpdTs { get; set; }
        /// <summary>
        /// Same key-versus-property spelling difference as CreateUserid.
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdUserId")]
        [DataMember]
        public string LastUpdUserid { get; set; }
        [JsonProperty(PropertyName = "postCd")]
        [DataMember]
        public string PostCd { get; set; }
        [JsonProperty(PropertyName = "vehId")]
        [DataMember]
        public int VehId { get; set; }
        /// <summary>
        /// The JSON key workStationId has a capital S, unlike the property name.
        /// </summary>
        [JsonProperty(PropertyName = "workStationId")]
        [DataMember]
        public string WorkstationId { get; set; }
        /// <summary>
        /// Writes the twenty values in declaration order, each as an encrypted token plus "##".
        /// Null strings and DateTime.MinValue dates become empty tokens, strings are trimmed, and
        /// ints are written in full.
        /// </summary>
        public string getString()
        {
            String strMvCustAddrDto = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Dates here use DateTime.ToString in the current culture, not the
                // MicrosecondEpochConverter that serves JSON, so the two forms of one date differ
                // and this one drops milliseconds.
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrEffDt == DateTime.MinValue ? "" : this.AddrEffDt.ToString()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrExpDt == DateTime.MinValue ? "" : this.AddrExpDt.ToString()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrLine1 == null ? "" : this.AddrLine1.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrLine2 == null ? "" : this.AddrLine2.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrStatDt == DateTime.MinValue ? "" : this.AddrStatDt.ToString()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrStatus == null ? "" : this.AddrStatus.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.AddrType == null ? "" : this.AddrType.Trim()) + "##";
                // Can is written with Convert.ToString, so 1001 becomes "1001".
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.City == null ? "" : this.City.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.Cnty == null ? "" : this.Cnty.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CntyCd)) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.Country == null ? "" : this.Country.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.Jur == null ? "" : this.Jur.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.PostCd == null ? "" : this.PostCd.Trim()) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.VehId)) + "##";
                strMvCustAddrDto = strMvCustAddrDto + objDtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strMvCustAddrDto;
        }
        /// <summary>
        /// Walks the tokens with iIndex++ in the order getString writes them, so index 0 is
        /// AddrEffDt and index 19 is WorkstationId. A new value has to be inserted at the same spot
        /// in both methods, and the count of 20 raised to match.
        /// </summary>
        public void setObject(String tempString)
        {
            int iMvCustAddrDtoTokens = 20;
            String[] objMvCustAddrTokens = new String[iMvCustAddrDtoTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int iIndex = 0;
                objMvCustAddrTokens = objDtoEncryptDecrypt.stringDecryption(tempString, iMvCustAddrDtoTokens);
                this.AddrEffDt = StringUtil.ConvertToDateTime(objMvCustAddrTokens[iIndex++]);
                this.AddrExpDt = StringUtil.ConvertToDateTime(objMvCustAddrTokens[iIndex++]);
                this.AddrLine1 = objMvCustAddrTokens[iIndex++];
                this.AddrLine2 = objMvCustAddrTokens[iIndex++];
                this.AddrStatDt = StringUtil.ConvertToDateTime(objMvCustAddrTokens[iIndex++]);
                this.AddrStatus = objMvCustAddrTokens[iIndex++];
                this.AddrType = objMvCustAddrTokens[iIndex++];
                // Convert.ToInt32 throws FormatException on an empty token; the catch then
                // rethrows, and the values already read stay assigned.
                this.Can = Convert.ToInt32(objMvCustAddrTokens[iIndex++]);
                this.City = objMvCustAddrTokens[iIndex++];
                this.Cnty = objMvCustAddrTokens[iIndex++];
                this.CntyCd = Convert.ToInt32(objMvCustAddrTokens[iIndex++]);
                this.Country = objMvCustAddrTokens[iIndex++];
                this.CreateTs = StringUtil.ConvertToDateTime(objMvCustAddrTokens[iIndex++]);
                this.CreateUserid = objMvCustAddrTokens[iIndex++];
                this.Jur = objMvCustAddrTokens[iIndex++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(objMvCustAddrTokens[iIndex++]);
                this.LastUpdUserid = objMvCustAddrTokens[iIndex++];
                this.PostCd = objMvCustAddrTokens[iIndex++];
                this.VehId = Convert.ToInt32(objMvCustAddrTokens[iIndex++]);
                this.WorkstationId = objMvCustAddrTokens[iIndex++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
