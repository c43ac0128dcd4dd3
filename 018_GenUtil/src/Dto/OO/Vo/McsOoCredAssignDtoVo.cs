/*
 * Extends McsOoCredAssignDto with print options and invoice, supplement, payment and permit
 * details. The class is marked both Serializable and DataContract. Under the data contract
 * serializer only members marked DataMember are written, and each of the thirteen properties here
 * carries that mark. Each property reads and writes its field with no checks, and DateTime values
 * start at DateTime.MinValue when unset.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    [DataContract]
    public class McsOoCredAssignDtoVo : McsOoCredAssignDto
    {
        /// <summary>
        /// The print selection and duplex flags start false, and Option is null until set.
        /// </summary>
        private bool selectForPrinting;
        private string option;
        /// <summary>
        /// Exposed through the DuplexPrinting property.
        /// </summary>
        private bool duplextPrinting;

        /// <summary>
        /// Zero until set; nothing here ties it to InvoiceDate.
        /// </summary>
        private int invoiceNbr;
        private DateTime invoiceDate;

        private DateTime supEffDate;
        private string supTypeInd;
        /// <summary>
        /// SupEffDate, PaymentDate and InvoiceDate are independent, and no ordering between them is
        /// checked.
        /// </summary>
        private DateTime paymentDate;
        private string supStatInd;
        private string legalName;
        private int applicationNbr;
        /// <summary>
        /// Held as strings, so no number format is enforced.
        /// </summary>
        private string tempPermitNbr;
        private string permitType;

        [DataMember]
        public bool SelectForPrinting
        {
            get { return selectForPrinting; }
            set { selectForPrinting = value; }
        }

        [DataMember]
        public string Option
        {
            get { return option; }
            set { option = value; }
        }

        [DataMember]
        public bool DuplexPrinting
        {
            get { return duplextPrinting; }
            set { duplextPrinting = value; }
        }

        [DataMember]
        public int InvoiceNbr
        {
            get { return this.invoiceNbr; }
            set { this.invoiceNbr = value; }
        }

        [DataMember]
        public DateTime InvoiceDate
        {
            get { return this.invoiceDate; }
            set { this.invoiceDate = value; }
        }

        [DataMember]
        public DateTime SupEffDate
        {
            get { return this.supEffDate; }
            set { this.supEffDate = value; }
        }

        [DataMember]
        public string SupTypeInd
        {
            get { return this.supTypeInd; }
            set { this.supTypeInd = value; }
        }

        [DataMember]
        public DateTime PaymentDate
        {
            get { return this.paymentDate; }
            set { this.paymentDate = value; }
        }

        [DataMember]
        public string SupStatInd
        {
            get { return this.supStatInd; }
            set { this.supStatInd = value; }
        }

        [DataMember]
        public string LegalName
        {
            get { return this.legalName; }
            set { this.legalName = value; }
        }

        [DataMember]
        public int ApplicationNbr
        {
            get { return this.applicationNbr; }
            set { this.applicationNbr = value; }
        }

        [DataMember]
        public string TempPermitNbr
        {
            get { return this.tempPermitNbr; }
            set { this.tempPermitNbr = value; }
        }

        [DataMember]
        public string PermitType
        {
            get { return this.permitType; }
            set { this.permitType = value; }
        }
    }
}
