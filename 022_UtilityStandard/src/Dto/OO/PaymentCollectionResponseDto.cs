/*
 * Holds the result of a payment collection: status, reference id, financial transaction id,
 * message, application type and Can. Each value is reachable through a property and through a
 * get/set method pair that share one private field.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Marked serializable so the runtime can serialize its six private fields; all state lives in
    /// those fields, so nothing is lost when an instance is serialized.
    /// </summary>
    [Serializable]
    public class PaymentCollectionResponseDto
    {

        private String paymentStatus;
        private String paymentRefId;
        private int financialTransId;
        private String message;
        private String appType;
        private String can;

        public String PaymentStatus { get { return paymentStatus; } set { paymentStatus = value; } }
        public String getPaymentStatus()
        {
            return paymentStatus;
        }
        public void setPaymentStatus(String value)
        {
            this.paymentStatus = value;
        }

        public String PaymentRefId { get { return paymentRefId; } set { paymentRefId = value; } }
        public String getPaymentRefId()
        {
            return paymentRefId;
        }
        public void setPaymentRefId(String value)
        {
            this.paymentRefId = value;
        }

        /// <summary>
        /// FinancialTransId is the only non-string value and defaults to 0 until set.
        /// </summary>
        public int FinancialTransId { get { return financialTransId; } set { financialTransId = value; } }
        public int getFinancialTransId()
        {
            return financialTransId;
        }
        /// <summary>
        /// Writes the same field as the FinancialTransId property, so both see the same value.
        /// </summary>
        public void setFinancialTransId(int i)
        {
            this.financialTransId = i;
        }

        public String Message { get { return message; } set { message = value; } }
        public String getMessage()
        {
            return message;
        }
        public void setMessage(String value)
        {
            this.message = value;
        }
        public String AppType { get { return appType; } set { appType = value; } }
        public String getAppType()
        {
            return appType;
        }
        public void setAppType(String value)
        {
            this.appType = value;
        }
        public String Can { get { return can; } set { can = value; } }
        public String getCan()
        {
            return can;
        }
        public void setCan(String value)
        {
            this.can = value;
        }
    }
}
