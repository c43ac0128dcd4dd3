/*
 * Holds six values: payment status, payment reference id, an integer financial transaction id,
 * message, app type and can. Each is reachable through a property and a matching get/set method
 * pair over one backing field, with no logic beyond storing the value.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// [Serializable] lets .NET runtime serialization copy the private fields, so renaming or
    /// retyping a field changes the serialized form.
    /// </summary>
    [Serializable]
    public class PaymentCollectionResponseDto
    {
          
        private string paymentStatus;
		
        private string paymentRefId;
		
        /// <summary>
        /// An int that stays 0 until set; the string fields stay null until set.
        /// </summary>
        private int financialTransId;
		
        private string message;
		
        private string appType;
		
        private string can;

        public string PaymentStatus
        {
            get { return this.paymentStatus; }
            set { this.paymentStatus = value; }
        }

        public string getPaymentStatus()
        {
            return this.paymentStatus;
        }
        public void setPaymentStatus(string value)
        {
            this.paymentStatus = value;
        }

        public string PaymentRefId
        {
            get { return this.paymentRefId; }
            set { this.paymentRefId = value; }
        }

        public string getPaymentRefId()
        {
            return this.paymentRefId;
        }
        public void setPaymentRefId(string value)
        {
            this.paymentRefId = value;
        }

        public int FinancialTransId
        {
            get { return this.financialTransId; }
            set { this.financialTransId = value; }
        }

        public int getFinancialTransId()
        {
            return this.financialTransId;
        }
        /// <summary>
        /// Writes the same field as the FinancialTransId property setter.
        /// </summary>
        public void setFinancialTransId(int i)
        {
            this.financialTransId = i;
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public string getMessage()
        {
            return this.message;
        }
        public void setMessage(string value)
        {
            this.message = value;
        }

        public string AppType
        {
            get { return this.appType; }
            set { this.appType = value; }
        }

        public string getAppType()
        {
            return this.appType;
        }
        public void setAppType(string value)
        {
            this.appType = value;
        }

        public string Can
        {
            get { return this.can; }
            set { this.can = value; }
        }

        public string getCan()
        {
            return this.can;
        }
        public void setCan(string value)
        {
            this.can = value;
        }


    }
}
