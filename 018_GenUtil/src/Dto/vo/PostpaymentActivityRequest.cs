/*
 * Carries the inputs of one request: cart, invoice, transaction, session and cash drawer ids, user
 * and workstation details, delivery settings, report path and script strings, six bool switches,
 * office and plan values, and a list of remaining quarters. [DataContract] with [DataMember] on
 * each of the 27 properties makes DataContractSerializer write all of them under their property
 * names. The class only holds values and checks none of them.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
namespace GenUtil.Dto.vo
{
    [DataContract]

    public class PostpaymentActivityRequest
    {
        private string workStationId;
        /// <summary>
        /// The int ids (CartId, InvoiceId, FinTransId, TransId, SessionNbr, CashDrawId) default to
        /// 0. A payload that omits one leaves it at 0, so an omitted id cannot be told apart from
        /// an explicit zero.
        /// </summary>
        private int cartId;
        private string processUserID;
        private string locationId;
        private string deliveryTxt;
        private int invoiceId;
        private string deliveryType;
        private string fromApp;
        /// <summary>
        /// PaymentDate is kept as a string; nothing here parses or checks its format, so the code
        /// that sets it and the code that reads it must agree on the layout.
        /// </summary>
        private string paymentDate;
        private string userLangPref;
        private int finTransId;
        private int transId;
        private int sessionNbr;
        private string mainFrameUserId;
        private string ipAddress;
        /// <summary>
        /// The bool switches (Isinternal, IsLastInvRecord, IsFromPostPaymentSearch, IsICCBatch,
        /// IsQuarterlyPayment, IsSkipRecord) default to false, and one omitted from a payload
        /// deserializes as false.
        /// </summary>
        private bool isinternal;
        private string mergePermitReportPath;
        private string scriptToOpenActiveXForCredential;
        private bool isLastInvRecord;
        private int cashDrawId;
        private bool isFromPostPaymentSearch;
        private bool isICCBatch;
        private bool isQuarterlyPayment;
        private bool isSkipRecord;
        private string officeId;
        private string planNo;
        /// <summary>
        /// With no initializer, RemainingQuarters is null until assigned, so code that adds to it
        /// must create the list first. The getter returns the stored list itself, so changes made
        /// through it change this request.
        /// </summary>
        private List<string> remainingQuarters;

        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        [DataMember]
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        [DataMember]
        public string ProcessUserID
        {
            get { return processUserID; }
            set { processUserID = value; }
        }

        [DataMember]
        public string LocationId
        {
            get { return locationId; }
            set { locationId = value; }
        }

        [DataMember]
        public string DeliveryTxt
        {
            get { return deliveryTxt; }
            set { deliveryTxt = value; }
        }

        [DataMember]
        public int InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }

        [DataMember]
        public string DeliveryType
        {
            get { return deliveryType; }
            set { deliveryType = value; }
        }

        [DataMember]
        public string FromApp
        {
            get { return fromApp; }
            set { fromApp = value;  }
        }

        [DataMember]
        public string PaymentDate
        {
            get { return paymentDate; }
            set { paymentDate = value; }
        }

        [DataMember]
        public string UserLangPref
        {
            get { return userLangPref; }
            set { userLangPref = value; }
        }

        [DataMember]
        public int FinTransId
        {
            get { return finTransId; }
            set { finTransId = value; }
        }

        [DataMember]
        public int TransId
        {
            get { return transId; }
            set { transId = value; }
        }

        [DataMember]
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        [DataMember]
        public string MainFrameUserId
        {
            get { return mainFrameUserId; }
            set { mainFrameUserId = value; }
        }

        /// <summary>
        /// The property is IPAddress while its field is ipAddress, and the serialized name follows
        /// the property: IPAddress.
        /// </summary>
        [DataMember]
        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        [DataMember]
        public bool Isinternal
        {
            get { return isinternal; }
            set { isinternal = value; }
        }

        [DataMember]
        public string MergePermitReportPath
        {
            get { return mergePermitReportPath; }
            set { mergePermitReportPath = value; }
        }

        [DataMember]
        public string ScriptToOpenActiveXForCredential
        {
            get { return scriptToOpenActiveXForCredential; }
            set { scriptToOpenActiveXForCredential = value; }
        }

        [DataMember]
        public bool IsLastInvRecord
        {
            get { return isLastInvRecord; }
            set { isLastInvRecord = value; }
        }

        [DataMember]
        public int CashDrawId
        {
            get { return cashDrawId; }
            set { cashDrawId = value; }
        }

        [DataMember]
        public bool IsFromPostPaymentSearch
        {
            get { return isFromPostPaymentSearch; }
            set { isFromPostPaymentSearch = value; }
        }

        [DataMember]
        public bool IsICCBatch
        {
            get { return isICCBatch; }
            set { isICCBatch = value; }
        }

        [DataMember]
        public bool IsQuarterlyPayment
        {
            get { return isQuarterlyPayment; }
            set { isQuarterlyPayment = value; }
        }

        [DataMember]
        public bool IsSkipRecord
        {
            get { return isSkipRecord; }
            set { isSkipRecord = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public string PlanNo
        {
            get { return planNo; }
            set { planNo = value; }
        }

        [DataMember]
        public List<string> RemainingQuarters
        {
            get { return remainingQuarters; }
            set { remainingQuarters = value; }
        }
    }
}
