/*
 * Carries a payment amount, reference and type as an XML-serializable value object that also
 * reports each change through INotifyPropertyChanged. Every setter stores the value and then calls
 * RaisePropertyChanged with that property's own name, so listeners hear about every assignment,
 * including one that leaves the value unchanged.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentDetailsRequestVo : object, INotifyPropertyChanged
    {

        private double payAmountField;

        private string payRefNbrField;

        private string payTypeField;

        /// <summary>
        /// Order values fix the element sequence XmlSerializer writes and expects (payAmount,
        /// payRefNbr, payType), and Unqualified writes the element names without a namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public double payAmount
        {
            get
            {
                return this.payAmountField;
            }
            set
            {
                this.payAmountField = value;
                this.RaisePropertyChanged("payAmount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string payRefNbr
        {
            get
            {
                return this.payRefNbrField;
            }
            set
            {
                this.payRefNbrField = value;
                this.RaisePropertyChanged("payRefNbr");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string payType
        {
            get
            {
                return this.payTypeField;
            }
            set
            {
                this.payTypeField = value;
                this.RaisePropertyChanged("payType");
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the event into a local once makes the null check and the call use the same
            // delegate; with no subscribers nothing is raised.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
