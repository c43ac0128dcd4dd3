namespace GenOutBound.PCLookupProxy {
    using System.Xml.Serialization;

    // The PC Lookup service contract (RPC/encoded), with the message wrappers and data types that
    // PCLookupClient and VELLENOServiceImpl use.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:PCLookup", ConfigurationName="PCLookupProxy.PCLookup")]
    public interface PCLookup {

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="getMailAddressChoicesReturn")]
        PcFindAddressResponse getMailAddressChoices(string @in0);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="validateMailAddressAgainstChoiceReturn")]
        PcGenericResponse validateMailAddressAgainstChoice(MailAddress in0, MailAddressChoice in1);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="getChoicesFromPartialAddressReturn")]
        PcFindAddressResponse getChoicesFromPartialAddress(MailAddress mailAddr);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        getChoicesFromPartialAddressResponse1 getChoicesFromPartialAddress1(getChoicesFromPartialAddressRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        validateMailAddressesResponse1 validateMailAddresses(validateMailAddressesRequest1 request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PcFindAddressResponse))]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public class PcGenericResponse : object, System.ComponentModel.INotifyPropertyChanged {

        private string errCodeField;

        private string errMsgField;

        private string statusField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string errCode {
            get {
                return this.errCodeField;
            }
            set {
                this.errCodeField = value;
                this.RaisePropertyChanged("errCode");
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string errMsg {
            get {
                return this.errMsgField;
            }
            set {
                this.errMsgField = value;
                this.RaisePropertyChanged("errMsg");
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    // No caller reads or fills the members of an address or of a choice, so none is mapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public class MailAddress {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public class MailAddressChoice {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChoicesFromPartialAddress", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public class getChoicesFromPartialAddressRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string mailAddr;

        public getChoicesFromPartialAddressRequest1() {
        }

        public getChoicesFromPartialAddressRequest1(string mailAddr) {
            this.mailAddr = mailAddr;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChoicesFromPartialAddressResponse", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public class getChoicesFromPartialAddressResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public PcFindAddressResponse getChoicesFromPartialAddressReturn;

        public getChoicesFromPartialAddressResponse1() {
        }

        public getChoicesFromPartialAddressResponse1(PcFindAddressResponse getChoicesFromPartialAddressReturn) {
            this.getChoicesFromPartialAddressReturn = getChoicesFromPartialAddressReturn;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateMailAddresses", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public class validateMailAddressesRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string[] in0;

        public validateMailAddressesRequest1() {
        }

        public validateMailAddressesRequest1(string[] in0) {
            this.in0 = in0;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateMailAddressesResponse", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public class validateMailAddressesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public PcGenericResponse[] validateMailAddressesReturn;

        public validateMailAddressesResponse1() {
        }

        public validateMailAddressesResponse1(PcGenericResponse[] validateMailAddressesReturn) {
            this.validateMailAddressesReturn = validateMailAddressesReturn;
        }
    }
}
