/*
 * Carries a result back to the caller: a status code and description, a success string, an error
 * message, two report paths, a script string and an AppErrors object. DataContractSerializer
 * writes only members marked [DataMember], which here means every property. The private fields
 * behind them carry no attributes.
 */
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.vo
{
    [DataContract]

    public class PostPaymentActivityResponse
    {
        private string execStatusDesc;
        private int execStatusCode;
        private string finalPath;
        private string success;
        private string errorMessage;
        /// <summary>
        /// The initializer gives every new instance an AppErrors object, so ApplErrors is not null
        /// after construction. DataContractSerializer runs no constructors or field initializers
        /// when it deserializes, so a payload without ApplErrors leaves it null.
        /// </summary>
        AppErrors applErrors = new AppErrors();
        private string scriptToOpenActiveXForCredential;
        private string mergePermitReportPath;
        private string mergeIRPReportPath;


        [DataMember]
        public string ExecStatusDesc
        {
            get { return execStatusDesc; }
            set { execStatusDesc = value; }
        }

        [DataMember]
        public int ExecStatusCode
        {
            get { return execStatusCode; }
            set { execStatusCode = value; }
        }

        [DataMember]
        public string FinalPath
        {
            get { return finalPath; }
            set { finalPath = value; }
        }

        [DataMember]
        public string Success
        {
            get { return success; }
            set { success = value; }
        }

        [DataMember]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [DataMember]
        public string ScriptToOpenActiveXForCredential
        {
            get { return scriptToOpenActiveXForCredential; }
            set { scriptToOpenActiveXForCredential = value; }
        }

        [DataMember]
        public string MergePermitReportPath
        {
            get { return mergePermitReportPath; }
            set { mergePermitReportPath = value; }
        }

        [DataMember]
        public string MergeIRPReportPath
        {
            get { return mergeIRPReportPath; }
            set { mergeIRPReportPath = value; }
        }

        [DataMember]
        public AppErrors ApplErrors
        {
            get { return applErrors; }
            set { applErrors = value; }
        }

    }
}
