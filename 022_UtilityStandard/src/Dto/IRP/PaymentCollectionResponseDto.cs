/*
 * Holds the result of a payment collection as plain values: status, reference id, financial
 * transaction id, message, app type, can, session and stran numbers, and amount. Each value is
 * kept in one private field that is reached both by a property and by a get/set method pair, so a
 * write through either path is seen by the other. Nothing is validated or converted, and no call
 * order is required.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Runtime serialization formatters write the private fields by name, so renaming a field
    /// changes the serialized form.
    /// </summary>
    [Serializable]
    public class PaymentCollectionResponseDto
    {
        /// <summary>
        /// These fields are the only state. Strings stay null until they are set.
        /// </summary>
        private string paymentStatus;
        private string paymentRefId;
        /// <summary>
        /// An int that was never set reads as 0, so an unset id looks the same as a real zero.
        /// </summary>
        private int financialTransId;
        private string message;
        private string appType;
        private string can;
        private int phxSessionNbr;
        private int phxStransNbr;
        /// <summary>
        /// Defaults to 0m. The stored value keeps whatever scale the caller passed in.
        /// </summary>
        private decimal paymentAmt;

        public string PaymentStatus
        {
            get { return paymentStatus; }
            set { paymentStatus = value; }
        }

        /// <summary>
        /// Returns the same field as the PaymentStatus property.
        /// </summary>
        public string getPaymentStatus() { return paymentStatus; }

        public void setPaymentStatus(string value)
        {
            paymentStatus = value;
        }

        public string PaymentRefId
        {
            get { return paymentRefId; }
            set { paymentRefId = value; }
        }

        public string getPaymentRefId() { return paymentRefId; }

        public void setPaymentRefId(string value)
        {
            paymentRefId = value;
        }

        public int FinancialTransId
        {
            get { return financialTransId; }
            set { financialTransId = value; }
        }

        public int getFinancialTransId() { return financialTransId; }

        public void setFinancialTransId(int i)
        {
            financialTransId = i;
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string getMessage() { return message; }

        public void setMessage(string value)
        {
            message = value;
        }

        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        public string getAppType() { return appType; }

        public void setAppType(string value)
        {
            appType = value;
        }

        public string Can
        {
            get { return can; }
            set { can = value; }
        }

        public string getCan() { return can; }

        public void setCan(string value)
        {
            can = value;
        }

        public int PhxSessionNbr
        {
            get { return phxSessionNbr; }
            set { phxSessionNbr = value; }
        }

        public int getPhxSessionNbr() { return phxSessionNbr; }

        public void setPhxSessionNbr(int i)
        {
            phxSessionNbr = i;
        }

        public int PhxStransNbr
        {
            get { return phxStransNbr; }
            set { phxStransNbr = value; }
        }

        public int getPhxStransNbr() { return phxStransNbr; }

        public void setPhxStransNbr(int i)
        {
            phxStransNbr = i;
        }

        public decimal PaymentAmt
        {
            get { return paymentAmt; }
            set { paymentAmt = value; }
        }

        public decimal getPaymentAmt() { return paymentAmt; }

        /// <summary>
        /// The parameter hides the field, so the assignment needs this. to reach the field. Without
        /// it, the parameter would be assigned to itself and the field would stay unchanged.
        /// </summary>
        public void setPaymentAmt(decimal paymentAmt)
        {
            this.paymentAmt = paymentAmt;
        }
    }
}
