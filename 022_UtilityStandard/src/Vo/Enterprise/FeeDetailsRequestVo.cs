/*
 * Holds a fee amount and fee code for XML serialization. XmlSerializer writes feeAmount and then
 * feeCode as unqualified elements in that order. Each setter raises PropertyChanged with the
 * property's name, even when the new value equals the old one.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise;

public class FeeDetailsRequestVo : INotifyPropertyChanged
{
    private double feeAmountField;

    private string feeCodeField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
    public double feeAmount
    {
        get
        {
            return this.feeAmountField;
        }
        set
        {
            this.feeAmountField = value;
            this.RaisePropertyChanged("feeAmount");
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
    public string feeCode
    {
        get
        {
            return this.feeCodeField;
        }
        set
        {
            this.feeCodeField = value;
            this.RaisePropertyChanged("feeCode");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
        // Copies the handler to a local first, so a handler removed on another thread between the
        // null check and the call cannot cause a null invocation.
        PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if (propertyChanged != null)
        {
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
