/*
 * Describes one function entry (id, text, URL, target, flags and audit fields). It can be
 * serialized to JSON through Newtonsoft.Json and can also be converted to and from a
 * "##"-delimited string. The JsonProperty attributes fix camelCase names in JSON, and the two
 * timestamps use MicrosecondEpochConverter instead of the default date handling. The string path
 * is separate: getString writes the eleven properties in declaration order through
 * stringEncryption, and setObject reads them back from stringDecryption with a count of 11 in that
 * same order.
 */
using System;
using Utility.Standard.Util;
using Newtonsoft.Json;

namespace Utility.Standard.Dto.Enterprise
{
    [JsonObject]
    [Serializable]
    public class CdFunctionDto
    {
        /// <summary>
        /// CreateTs and LastUpdTs are the only members with a custom JsonConverter; the other
        /// properties use Newtonsoft.Json's default handling under the names given here.
        /// </summary>
        [JsonProperty(PropertyName = "createTs")]
        [JsonConverter(typeof(Converters.Json.MicrosecondEpochConverter))]
        public DateTime CreateTs { get; set; }

        [JsonProperty(PropertyName = "createUserid")]
        public string CreateUserid { get; set; }

        [JsonProperty(PropertyName = "feeRelatedInd")]
        public string FeeRelatedInd { get; set; }

        [JsonProperty(PropertyName = "functionDisabledF")]
        public string FunctionDisabledF { get; set; }

        [JsonProperty(PropertyName = "functionId")]
        public int FunctionId { get; set; }

        [JsonProperty(PropertyName = "functionTxt")]
        public string FunctionTxt { get; set; }

        [JsonProperty(PropertyName = "functionUrl")]
        public string FunctionUrl { get; set; }

        [JsonProperty(PropertyName = "lastUpdTs")]
        [JsonConverter(typeof(Converters.Json.MicrosecondEpochConverter))]
        public DateTime LastUpdTs { get; set; }

        [JsonProperty(PropertyName = "lastUpdUserid")]
        public string LastUpdUserid { get; set; }

        [JsonProperty(PropertyName = "target")]
        public string Target { get; set; }

        [JsonProperty(PropertyName = "workstationId")]
        public string WorkstationId { get; set; }

        public CdFunctionDto()
        {
        }

        /// <summary>
        /// Copies all eleven properties. They are strings, an int and DateTimes, so the copy shares
        /// no changeable state with the source.
        /// </summary>
        public CdFunctionDto(CdFunctionDto cdFunction)
        {
            this.CreateTs = cdFunction.CreateTs;
            this.CreateUserid = cdFunction.CreateUserid;
            this.FeeRelatedInd = cdFunction.FeeRelatedInd;
            this.FunctionDisabledF = cdFunction.FunctionDisabledF;
            this.FunctionId = cdFunction.FunctionId;
            this.FunctionTxt = cdFunction.FunctionTxt;
            this.FunctionUrl = cdFunction.FunctionUrl;
            this.LastUpdTs = cdFunction.LastUpdTs;
            this.LastUpdUserid = cdFunction.LastUpdUserid;
            this.Target = cdFunction.Target;
            this.WorkstationId = cdFunction.WorkstationId;
        }

        /// <summary>
        /// Writes eleven pieces, each a stringEncryption result plus "##". Null strings become
        /// empty and other strings are trimmed, so a null and an empty value are written the same
        /// way.
        /// </summary>
        public string getString()
        {
            string encryptString = "";
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                // Unlike the county treasurer and distribution factor DTOs, dates here are written
                // with DateTime.ToString(), which follows the current culture's date and time
                // pattern; DateTime.MinValue is written as empty.
                encryptString = encryptString + edVal.stringEncryption((CreateTs == DateTime.MinValue ? "" : CreateTs.ToString())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((FeeRelatedInd == null ? "" : FeeRelatedInd.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((FunctionDisabledF == null ? "" : FunctionDisabledF.Trim())) + @"##";
                // FunctionId is always written, so an id of 0 goes out as "0" rather than empty.
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(FunctionId)) + @"##";
                encryptString = encryptString + edVal.stringEncryption((FunctionTxt == null ? "" : FunctionTxt.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((FunctionUrl == null ? "" : FunctionUrl.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((Target == null ? "" : Target.Trim())) + @"##";
                encryptString = encryptString + edVal.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + @"##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return encryptString;
        }

        /// <summary>
        /// Assigns tokens in the order getString wrote them. numberParam must stay equal to the
        /// eleven fields written there.
        /// </summary>
        public void setObject(string tempString)
        {
            int numberParam = 11;
            string[] tokens = new string[numberParam];
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                int ind = 0;
                tokens = edVal.stringDecryption(tempString, numberParam);
                CreateTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                CreateUserid = tokens[ind++];
                FeeRelatedInd = tokens[ind++];
                FunctionDisabledF = tokens[ind++];
                // Convert.ToInt32 throws FormatException if this token is empty or not a number.
                FunctionId = Convert.ToInt32(tokens[ind++]);
                FunctionTxt = tokens[ind++];
                FunctionUrl = tokens[ind++];
                LastUpdTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                LastUpdUserid = tokens[ind++];
                Target = tokens[ind++];
                WorkstationId = tokens[ind++];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
