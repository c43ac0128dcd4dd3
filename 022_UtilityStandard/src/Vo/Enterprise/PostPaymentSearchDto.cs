/*
 * Holds post-payment search criteria as private fields behind properties, with no serialization
 * attributes and no logic. Unset ints read 0, unset DateTimes read DateTime.MinValue and
 * InvoiceNbrs reads null, so code that builds a query has to treat these defaults as "no filter"
 * itself.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class PostPaymentSearchDto
    {
        /// <summary>
        /// The numeric keys here, AccountNo, InvoiceNbr, PaymentRefNbr, Tin and CartId, are
        /// non-nullable ints. A search that leaves one unset sends 0, so "no value" and an actual 0
        /// look the same.
        /// </summary>
        private int accountNo;
        private int invoiceNbr;
        /// <summary>
        /// InvoiceNbrs is separate from the single InvoiceNbr and has no initializer, so it must be
        /// assigned before items are added.
        /// </summary>
        private List<int> invoiceNbrs;
        /// <summary>
        /// Both dates are non-nullable DateTime values that default to DateTime.MinValue when not
        /// set. That sentinel has to be checked before using either as a range bound.
        /// </summary>
        private DateTime paymentDt;
        private DateTime inVoiceDt;
        private int paymentRefNbr;
        private int tin;
        private int cartId;
        private string cartStatus;
        private string transactionStatus;
        private string transactionType;
        private string legalName;
        private string accname2;
        private string firstName;
        private string lastName;
        private string applicationType;
        /// <summary>
        /// visiblity defaults to false, so Visiblity is off unless set.
        /// </summary>
        private bool visiblity;
        /// <summary>
        /// The explicit 0 initializers match the default int value, so PriorityId and
        /// FinancialTrans read 0 until assigned.
        /// </summary>
        private int priorityId = 0;
        private int financialTrans = 0;
        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }
        public List<int> InvoiceNbrs
        {
            get { return invoiceNbrs; }
            set { invoiceNbrs = value; }
        }
        public DateTime PaymentDt
        {
            get { return paymentDt; }
            set { paymentDt = value; }
        }
        public DateTime InVoiceDt
        {
            get { return inVoiceDt; }
            set { inVoiceDt = value; }
        }
        public int PaymentRefNbr
        {
            get { return paymentRefNbr; }
            set { paymentRefNbr = value; }
        }
        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        public string CartStatus
        {
            get { return cartStatus; }
            set { cartStatus = value; }
        }

        //For cancel transactions
        public string TransactionStatus
        {
            get { return transactionStatus; }
            set { transactionStatus = value; }
        }

        public string TransactionType
        {
            get { return transactionType; }
            set { transactionType = value; }
        }
        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }
        public string Accname2
        {
            get { return accname2; }
            set { accname2 = value; }
        }
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        public string ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }
        public bool Visiblity
        {
            get { return visiblity; }
            set { visiblity = value; }
        }
        /// <summary>
        /// The expression-bodied accessors behave exactly like the block-bodied ones above.
        /// </summary>
        public int PriorityId { get => priorityId; set => priorityId = value; }
        public int FinancialTrans { get => financialTrans; set => financialTrans = value; }
    }
}
