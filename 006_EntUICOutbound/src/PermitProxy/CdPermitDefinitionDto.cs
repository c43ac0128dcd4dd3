using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "CdPermitDefinitionDto", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class CdPermitDefinitionDto
    {
        private string BaseJurField;

        private int DefinitionSeqNbrField;

        private string GenSvcPermitNameField;

        private bool IsDeleteField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUseridField;

        private string Office_idField;

        private string PermitCdField;

        private int PermitSeqNbrField;

        private int PropertyIdField;

        private string PropertyValueField;

        [DataMemberAttribute()]
        public string BaseJur
        {
            get
            {
                return this.BaseJurField;
            }
            set
            {
                this.BaseJurField = value;
            }
        }
       
        [DataMemberAttribute()]
        public int DefinitionSeqNbr
        {
            get
            {
                return this.DefinitionSeqNbrField;
            }
            set
            {
                this.DefinitionSeqNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string GenSvcPermitName
        {
            get
            {
                return this.GenSvcPermitNameField;
            }
            set
            {
                this.GenSvcPermitNameField = value;
            }
        }
        
        [DataMemberAttribute()]
        public bool IsDelete
        {
            get
            {
                return this.IsDeleteField;
            }
            set
            {
                this.IsDeleteField = value;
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
        public string LastUpdUserid
        {
            get
            {
                return this.LastUpdUseridField;
            }
            set
            {
                this.LastUpdUseridField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Office_id
        {
            get
            {
                return this.Office_idField;
            }
            set
            {
                this.Office_idField = value;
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
        public int PropertyId
        {
            get
            {
                return this.PropertyIdField;
            }
            set
            {
                this.PropertyIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string PropertyValue
        {
            get
            {
                return this.PropertyValueField;
            }
            set
            {
                this.PropertyValueField = value;
            }
        }
    }
}
