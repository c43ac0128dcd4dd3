/*
 * Holds the SOAP-encoded data types of the postal-code look-up. PcGenericResponse carries status,
 * error code and error message, and the XmlInclude/SoapInclude attributes let the serializer read
 * PcFindAddressResponse as a subtype of it. Each setter stores its value first and then raises
 * PropertyChanged with the property's name. MailAddress has no members, and MailAddressChoice
 * holds plain string auto-properties that raise no notifications.
 */
namespace PCLookupProxy {


    /// <summary>
    /// Result of a postal-code look-up: a status ("OK" when the address is valid) with an error
    /// code and message. Raises PropertyChanged as the generated types do.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PcFindAddressResponse))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PcFindAddressResponse))]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public partial class PcGenericResponse : object, System.ComponentModel.INotifyPropertyChanged {

        private string statusField;

        private string errCodeField;

        private string errMsgField;

        /// <summary>
        /// IsNullable=true makes a null value serialize as a nil element rather than be left out.
        /// </summary>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                // The event is raised after the field is stored, so handlers read the new value.
                // It is raised on every assignment, even when the value is unchanged.
                this.RaisePropertyChanged("status");
            }
        }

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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local before the null check. If another thread unsubscribes
        /// between the check and the call, the call cannot then hit a null reference.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// An address sent for validation.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public partial class MailAddress {
    }

    /// <summary>
    /// One address the look-up offers for a postal code: street and suite ranges, street name,
    /// type and direction, municipality, province and postal code.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public partial class MailAddressChoice {

        /// <summary>
        /// Every member is a string, so suite and street numbers, suffixes and the postal code
        /// arrive as text. Null means the element was absent.
        /// </summary>
        public string suiteFromNumber { get; set; }

        public string suiteToNumber { get; set; }

        public string streetFromNumber { get; set; }

        public string streetFromSuffix { get; set; }

        public string streetToNumber { get; set; }

        public string streetToSuffix { get; set; }

        public string streetName { get; set; }

        public string streetType { get; set; }

        public string streetDirection { get; set; }

        public string municipality { get; set; }

        public string province { get; set; }

        public string postalCode { get; set; }

        public string type { get; set; }

        public string description { get; set; }
    }
}
