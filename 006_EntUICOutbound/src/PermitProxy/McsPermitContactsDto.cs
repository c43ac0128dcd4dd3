namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitContactsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public partial class McsPermitContactsDto : object {
        
        private int AccountNbrField;
        
        private int AccountUidField;
        
        private string BusPhoneField;
        
        private string BusPhoneExtField;
        
        private string CellPhoneField;
        
        private string ContactNameField;
        
        private string ContactTypeIndField;
        
        private int ContactUidField;
        
        private string EmailIdField;
        
        private string FaxField;
        
        private bool IsSelectField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private string OfficeIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNbr {
            get {
                return this.AccountNbrField;
            }
            set {
                this.AccountNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountUid {
            get {
                return this.AccountUidField;
            }
            set {
                this.AccountUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BusPhone {
            get {
                return this.BusPhoneField;
            }
            set {
                this.BusPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BusPhoneExt {
            get {
                return this.BusPhoneExtField;
            }
            set {
                this.BusPhoneExtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CellPhone {
            get {
                return this.CellPhoneField;
            }
            set {
                this.CellPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactName {
            get {
                return this.ContactNameField;
            }
            set {
                this.ContactNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactTypeInd {
            get {
                return this.ContactTypeIndField;
            }
            set {
                this.ContactTypeIndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactUid {
            get {
                return this.ContactUidField;
            }
            set {
                this.ContactUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailId {
            get {
                return this.EmailIdField;
            }
            set {
                this.EmailIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this.FaxField;
            }
            set {
                this.FaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelect {
            get {
                return this.IsSelectField;
            }
            set {
                this.IsSelectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get {
                return this.LastUpdTsField;
            }
            set {
                this.LastUpdTsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserid {
            get {
                return this.LastUpdUseridField;
            }
            set {
                this.LastUpdUseridField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.OfficeIdField;
            }
            set {
                this.OfficeIdField = value;
            }
        }
    }
}
