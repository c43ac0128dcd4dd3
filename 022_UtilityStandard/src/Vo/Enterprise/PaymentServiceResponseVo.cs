/*
 * Carries the outcome of a payment service call as an XML-serializable value object: error code,
 * message and type, a response status, and an optional array of failed cart records. Each setter
 * stores the value and then raises PropertyChanged with the property's name, even when the value
 * is unchanged.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentServiceResponseVo : object, INotifyPropertyChanged
    {

        private string errorCodeField;

        private string errorMessageField;

        private string errorTypeField;

        private string responseStatusField;

        private CartErrorDescVo[] failedRecordListField;


        /// <summary>
        /// Order values 0 to 4 fix the element sequence XmlSerializer writes and expects, and
        /// Unqualified leaves the element names without a namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string errorCode
        {
            get
            {
                return this.errorCodeField;
            }
            set
            {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
                this.RaisePropertyChanged("errorMessage");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string errorType
        {
            get
            {
                return this.errorTypeField;
            }
            set
            {
                this.errorTypeField = value;
                this.RaisePropertyChanged("errorType");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string responseStatus
        {
            get
            {
                return this.responseStatusField;
            }
            set
            {
                this.responseStatusField = value;
                this.RaisePropertyChanged("responseStatus");
            }
        }

        /// <summary>
        /// Because XmlElement sits on an array, each CartErrorDescVo is written as its own
        /// failedRecordList element with no wrapping element; IsNullable lets a null entry be
        /// written as an element marked xsi:nil instead of being dropped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("failedRecordList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public CartErrorDescVo[]? failedRecordList
        {
            get
            {
                return this.failedRecordListField;
            }
            set
            {
                this.failedRecordListField = value;
                this.RaisePropertyChanged("failedRecordList");
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is read once into a local so the null check and the call see the same
            // delegate; with no subscribers nothing is raised.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
