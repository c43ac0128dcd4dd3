/*
 * Carries one row of an online payment summary for a carrier account. It covers fleet, supplement,
 * payment and return details, exposed as plain get/set properties with no validation. It is not
 * marked Serializable.
 */
using System;


namespace Utility.Standard.Dto.IRP
{

    public class WebSummaryDto
    {

        /// <summary>
        /// Numeric fields start at zero and strings start at null until assigned, so a zero
        /// AccountNbr cannot be told apart from an unset one.
        /// </summary>
        private int accountNbr;
        private string carrierName;
        private short fltNbr;
        private short fltExpYear;
        private short fltExpMonth;
        private short suppNbr;
        /// <summary>
        /// amtPaid is decimal, so amounts keep their exact base-10 cents instead of picking up
        /// binary floating-point rounding.
        /// </summary>
        private decimal amtPaid;
        private string confirmationNbr;
        private string payType;
        private string suppStatus;
        private string paymentStatus;
        private string orderNbr;
        private int returnYear;
        private int returnQtr;
        private int amndNbr;
        private string returnStatus;
        /// <summary>
        /// paymentDate is a public field that the PaymentDate property also wraps. A write through
        /// either one is seen through the other, and the field bypasses the property.
        /// </summary>
        public DateTime paymentDate;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }
        public string CarrierName
        {
            get { return carrierName; }
            set { this.carrierName = value; }
        }
        public short FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }
        public short FltExpYear
        {
            get { return fltExpYear; }
            set { this.fltExpYear = value; }
        }
        public short FltExpMonth
        {
            get { return fltExpMonth; }
            set { this.fltExpMonth = value; }
        }
        public short SuppNbr
        {
            get { return suppNbr; }
            set { this.suppNbr = value; }
        }
        public decimal AmtPaid
        {
            get { return amtPaid; }
            set { this.amtPaid = value; }
        }
        public string ConfirmationNbr
        {
            get { return confirmationNbr; }
            set { this.confirmationNbr = value; }
        }
        public string PayType
        {
            get { return payType; }
            set { this.payType = value; }
        }
        public string SuppStatus
        {
            get { return suppStatus; }
            set { this.suppStatus = value; }
        }
        public string PaymentStatus
        {
            get { return paymentStatus; }
            set { this.paymentStatus = value; }
        }
        public string OrderNbr
        {
            get { return orderNbr; }
            set { this.orderNbr = value; }
        }
        public int ReturnYear
        {
            get { return returnYear; }
            set { this.returnYear = value; }
        }
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { this.returnQtr = value; }
        }
        public int AmndNbr
        {
            get { return amndNbr; }
            set { this.amndNbr = value; }
        }
        public string ReturnStatus
        {
            get { return returnStatus; }
            set { this.returnStatus = value; }
        }
        /// <summary>
        /// The property reads and writes the same public paymentDate field, which reads as
        /// default(DateTime) until set.
        /// </summary>
        public DateTime PaymentDate
        {
            get { return paymentDate; }
            set { this.paymentDate = value; }
        }

    }
}
