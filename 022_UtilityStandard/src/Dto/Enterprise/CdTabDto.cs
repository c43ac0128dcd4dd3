/*
 * Holds one tab record (application type, function id, name, description, level, parent, sequence
 * number, disabled flag, effective and expiry dates, audit fields) and exposes it in two forms.
 * Json.NET attributes give most properties a lower-camel JSON name, and the four DateTime
 * properties pass through MicrosecondEpochConverter. getString and setObject convert seventeen
 * values to and from one string through DtoEncryptDecrypt, and that string form depends on both
 * methods using the same order.
 */
using Newtonsoft.Json;
using System;
using Utility.Standard.Converters.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// With no arguments, [JsonObject] keeps Json.NET's default opt-out member mode, so every
    /// public property is serialized unless it is ignored.
    /// </summary>
    [Serializable]
    [JsonObject]

    public class CdTabDto
    {
        private string functionUrl;

        public CdTabDto()
        {
        }

        /// <summary>
        /// Copies the seventeen properties that the string form also carries. They are strings,
        /// ints, a nullable int and DateTimes, so nothing mutable is shared with the source.
        /// </summary>
        public CdTabDto(CdTabDto cdTab)
        {
            ApplicationType = cdTab.ApplicationType;
            CreateTs = cdTab.CreateTs;
            CreateUserid = cdTab.CreateUserid;
            FunctionId = cdTab.FunctionId;
            LastUpdTs = cdTab.LastUpdTs;
            LastUpdUserid = cdTab.LastUpdUserid;
            TabDesc = cdTab.TabDesc;
            TabDisabledF = cdTab.TabDisabledF;
            TabEffDt = cdTab.TabEffDt;
            TabExpDt = cdTab.TabExpDt;
            TabId = cdTab.TabId;
            TabLevel = cdTab.TabLevel;
            TabName = cdTab.TabName;
            TabNamef = cdTab.TabNamef;
            TabParent = cdTab.TabParent;
            TabSeqNbr = cdTab.TabSeqNbr;
            WorkstationId = cdTab.WorkstationId;
        }

        /// <summary>
        /// The JSON name comes from PropertyName, so renaming the C# property leaves the JSON
        /// contract unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "applicationType")]
        public string ApplicationType { get; set; }

        /// <summary>
        /// In JSON, each DateTime property uses MicrosecondEpochConverter instead of Json.NET's
        /// default date handling.
        /// </summary>
        [JsonProperty(PropertyName = "createTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime CreateTs { get; set; }

        [JsonProperty(PropertyName = "createUserid")]
        public string CreateUserid { get; set; }

        /// <summary>
        /// Nullable, so an absent function id can be held as null. The string form writes null as
        /// an empty entry.
        /// </summary>
        [JsonProperty(PropertyName = "functionId")]
        public Nullable<int> FunctionId { get; set; }

        [JsonProperty(PropertyName = "lastUpdTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime LastUpdTs { get; set; }

        [JsonProperty(PropertyName = "lastUpdUserid")]
        public string LastUpdUserid { get; set; }

        [JsonProperty(PropertyName = "tabDesc")]
        public string TabDesc { get; set; }

        [JsonProperty(PropertyName = "tabDisabledF")]
        public string TabDisabledF { get; set; }

        [JsonProperty(PropertyName = "tabEffDt")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]

        public DateTime TabEffDt { get; set; }

        [JsonProperty(PropertyName = "tabExpDt")]

        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime TabExpDt { get; set; }

        [JsonProperty(PropertyName = "tabId")]
        public int TabId { get; set; }

        [JsonProperty(PropertyName = "tabLevel")]
        public int TabLevel { get; set; }

        [JsonProperty(PropertyName = "tabName")]
        public string TabName { get; set; }

        /// <summary>
        /// The positional JsonProperty argument sets the same name that PropertyName would.
        /// </summary>
        [JsonProperty("tabNamef")]
        public string TabNamef { get; set; }

        [JsonProperty(PropertyName = "tabParent")]
        public int TabParent { get; set; }

        [JsonProperty(PropertyName = "tabSeqNbr")]
        public int TabSeqNbr { get; set; }

        [JsonProperty(PropertyName = "workstationId")]
        public string WorkstationId { get; set; }

        [JsonProperty(PropertyName = "remark")]
        public string Remark { get; set; }

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Each value is encoded and followed by "##". Strings are trimmed, with null
                // turned into empty, and DateTime.MinValue becomes empty.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; 
              // Convert.ToString receives the nullable value boxed. A null FunctionId becomes an
              // empty string, while 12 becomes "12".
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FunctionId)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabDesc == null ? "" : TabDesc.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabDisabledF == null ? "" : TabDisabledF.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabEffDt == DateTime.MinValue ? "" : TabEffDt.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabExpDt == DateTime.MinValue ? "" : TabExpDt.ToString()) + "##"; 
              // Non-nullable ints are always written as digits, including 0.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TabId)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TabLevel)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabName == null ? "" : TabName.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(TabNamef == null ? "" : TabNamef.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TabParent)) + "##";
            tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TabSeqNbr)) + "##";
            tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##"; 
          }
            catch (System.Exception nex)
          {
            // Any exception during encoding ends the call, so no partial string is returned.
            throw nex;
          }
      return tempString;
    }

    public void setObject(string tempString)
    {
      // Must match the seventeen values getString writes.
      int noPa = 17;
      string[] paValues = new string[noPa];
      DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
      try
      {
        int paInd = 0;
        // The returned entries are read by position. If there are fewer than seventeen, the read
        // past the end throws IndexOutOfRangeException.
        paValues = dtoEncryptDecrypt.stringDecryption(tempString, noPa);
        ApplicationType = paValues[paInd++]; 
          CreateTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          CreateUserid = paValues[paInd++]; 
          // An empty value from a null FunctionId is read back as null, so
          // a null FunctionId survives the round trip.
          string functionIdValue = paValues[paInd++];
          FunctionId = string.IsNullOrEmpty(functionIdValue) ? (int?)null : Convert.ToInt32(functionIdValue); 
          LastUpdTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          LastUpdUserid = paValues[paInd++]; 
          TabDesc = paValues[paInd++]; 
          TabDisabledF = paValues[paInd++]; 
          TabEffDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          TabExpDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
          // Convert.ToInt32 throws FormatException on an empty entry. TabId, TabLevel, TabParent
          // and TabSeqNbr therefore need digits, which getString always supplies for them.
          TabId = Convert.ToInt32(paValues[paInd++]); 
          TabLevel = Convert.ToInt32(paValues[paInd++]); 
          TabName = paValues[paInd++]; 
          TabNamef = paValues[paInd++]; 
          TabParent = Convert.ToInt32(paValues[paInd++]); 
          TabSeqNbr = Convert.ToInt32(paValues[paInd++]); 
          WorkstationId = paValues[paInd++]; 
      }
        catch (System.Exception nex)
      {
        // Properties assigned before the failing entry keep their new values, so the object can be
        // left partly updated.
        throw nex;
      }
    }

        /// <summary>
        /// Has no JsonProperty attribute, so in opt-out mode Json.NET writes it under the name
        /// FunctionUrl.
        /// </summary>
        public string FunctionUrl
        {
            get { return functionUrl; }
            set { functionUrl = value; }
        }
    }
}
