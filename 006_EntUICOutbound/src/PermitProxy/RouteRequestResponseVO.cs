using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "RouteRequestResponseVO", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing.VO")]
    public class RouteRequestResponseVO
    {
        private bool IsSucceedField;

        private string OfficeIdField;

        private int PermitAccountNoField;

        private short PermitCcYyField;

        private string PermitCdField;

        private int PermitSeqNbrField;

        private int PermitSupSeqNoField;

        private int RouteSeqNbrField;

        private int RouteUidField;

        private int SessionNoField;

        private short SupplementNbrField;

        private int TransectionIdField;

        private string UserIdField;

        [DataMemberAttribute()]
        public bool IsSucceed
        {
            get
            {
                return this.IsSucceedField;
            }
            set
            {
                this.IsSucceedField = value;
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
        public int PermitAccountNo
        {
            get
            {
                return this.PermitAccountNoField;
            }
            set
            {
                this.PermitAccountNoField = value;
            }
        }
        
        [DataMemberAttribute()]
        public short PermitCcYy
        {
            get
            {
                return this.PermitCcYyField;
            }
            set
            {
                this.PermitCcYyField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string PermitCd
        {
            get
            {
                return this.PermitCdField;
            }
            set
            {
                this.PermitCdField = value;
            }
        }
        private short PermitMmField;

        [DataMemberAttribute()]
        public short PermitMm
        {
            get
            {
                return this.PermitMmField;
            }
            set
            {
                this.PermitMmField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int PermitSeqNbr
        {
            get
            {
                return this.PermitSeqNbrField;
            }
            set
            {
                this.PermitSeqNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int PermitSupSeqNo
        {
            get
            {
                return this.PermitSupSeqNoField;
            }
            set
            {
                this.PermitSupSeqNoField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int RouteSeqNbr
        {
            get
            {
                return this.RouteSeqNbrField;
            }
            set
            {
                this.RouteSeqNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int RouteUid
        {
            get
            {
                return this.RouteUidField;
            }
            set
            {
                this.RouteUidField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int SessionNo
        {
            get
            {
                return this.SessionNoField;
            }
            set
            {
                this.SessionNoField = value;
            }
        }
        
        [DataMemberAttribute()]
        public short SupplementNbr
        {
            get
            {
                return this.SupplementNbrField;
            }
            set
            {
                this.SupplementNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int TransectionId
        {
            get
            {
                return this.TransectionIdField;
            }
            set
            {
                this.TransectionIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                this.UserIdField = value;
            }
        }
    }
}
