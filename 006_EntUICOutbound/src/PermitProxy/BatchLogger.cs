using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "BatchLogger", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
    public class BatchLogger
    {
        private string BatchModuleField;

        private string CommonMessageField;

        private string FilePrefixField;

        private System.Nullable<System.DateTime> FilePrefixDatetimeField;

        private string FinalPathField;

        private System.DateTime StartTimeField;
        
        [DataMemberAttribute()]
        public string BatchModule
        {
            get
            {
                return this.BatchModuleField;
            }
            set
            {
                this.BatchModuleField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string CommonMessage
        {
            get
            {
                return this.CommonMessageField;
            }
            set
            {
                this.CommonMessageField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string FilePrefix
        {
            get
            {
                return this.FilePrefixField;
            }
            set
            {
                this.FilePrefixField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> FilePrefixDatetime
        {
            get
            {
                return this.FilePrefixDatetimeField;
            }
            set
            {
                this.FilePrefixDatetimeField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string FinalPath
        {
            get
            {
                return this.FinalPathField;
            }
            set
            {
                this.FinalPathField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime StartTime
        {
            get
            {
                return this.StartTimeField;
            }
            set
            {
                this.StartTimeField = value;
            }
        }
    }
}
