using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "OnlineBatchProcessDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto")]
    public class OnlineBatchProcessDto
    {
        private string BatchCodeField;

        private int BatchIdField;

        private string CreateUserIdField;

        private string EmailAddrField;

        private System.DateTime EndTsField;

        private string IPAddressField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUserIdField;

        private string OfficeIdField;

        private System.DateTime StartTsField;

        private string StatusField;

        private string StatusDescField;

        private string WorkStationIdField;

        [DataMemberAttribute()]
        public string BatchCode
        {
            get
            {
                return this.BatchCodeField;
            }
            set
            {
                this.BatchCodeField = value;
            }
        }

        [DataMemberAttribute()]
        public int BatchId
        {
            get
            {
                return this.BatchIdField;
            }
            set
            {
                this.BatchIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string CreateUserId
        {
            get
            {
                return this.CreateUserIdField;
            }
            set
            {
                this.CreateUserIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string EmailAddr
        {
            get
            {
                return this.EmailAddrField;
            }
            set
            {
                this.EmailAddrField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime EndTs
        {
            get
            {
                return this.EndTsField;
            }
            set
            {
                this.EndTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string IPAddress
        {
            get
            {
                return this.IPAddressField;
            }
            set
            {
                this.IPAddressField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime LastUpdTs
        {
            get
            {
                return this.LastUpdTsField;
            }
            set
            {
                this.LastUpdTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string LastUpdUserId
        {
            get
            {
                return this.LastUpdUserIdField;
            }
            set
            {
                this.LastUpdUserIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime StartTs
        {
            get
            {
                return this.StartTsField;
            }
            set
            {
                this.StartTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }

        [DataMemberAttribute()]
        public string StatusDesc
        {
            get
            {
                return this.StatusDescField;
            }
            set
            {
                this.StatusDescField = value;
            }
        }

        [DataMemberAttribute()]
        public string WorkStationId
        {
            get
            {
                return this.WorkStationIdField;
            }
            set
            {
                this.WorkStationIdField = value;
            }
        }
    }
}
