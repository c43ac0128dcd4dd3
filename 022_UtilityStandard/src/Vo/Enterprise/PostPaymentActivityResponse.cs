/*
 * A response type with both DataMember and JsonProperty attributes. It serves
 * DataContractSerializer using the C# property names and Newtonsoft.Json using the camelCase keys
 * given. It carries execution status, report paths, success and error text, and an AppErrors
 * object.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class PostPaymentActivityResponse
    {
        [DataMember]
        [JsonProperty(PropertyName = "execStatusDesc")]
        public string ExecStatusDesc { get; set; }
        /// <summary>
        /// An int status code reads 0 when the payload omits it, so 0 cannot be told apart from a
        /// missing code.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "execStatusCode")]
        public int ExecStatusCode { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "finalPath")]
        public string FinalPath { get; set; }
        //successResponse
        [DataMember]
        [JsonProperty(PropertyName = "success")]
        public string Success { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The initializer makes ApplErrors non-null when the object is created through its
        /// constructor. DataContractSerializer builds instances without running constructors or
        /// field initializers, so after that path this can be null if appError is absent.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        [DataMember]
        [JsonProperty(PropertyName = "scriptToOpenActiveXForCredential")]
        public string ScriptToOpenActiveXForCredential { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "mergePermitReportPath")]
        public string MergePermitReportPath { get; set; }

        /// <summary>
        /// The C# name ApplErrors maps to the JSON key "appError", so renaming the property does
        /// not change the JSON key.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "appError")]
        public AppErrors ApplErrors
        {
            get { return appErrors; }
            set { appErrors = value; }
        }
        [DataMember]
        [JsonProperty(PropertyName = "mergeIRPReportPath")]
        public string MergeIRPReportPath { get; set; }
    }
}
