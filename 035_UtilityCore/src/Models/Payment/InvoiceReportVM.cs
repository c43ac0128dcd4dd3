/*
 * Holds one invoice-report entry for display and converts it to and from InvoiceReportVO. The
 * constructor copies every property from the vo, and ToInvoiceReportVO builds a new vo from the
 * same properties, so the two types stay alike field for field. Most properties read and write
 * private backing fields; IndividualName is an auto-property with no explicit field.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Payment
{
    public class InvoiceReportVM
    {
        /// <summary>
        /// These are the backing fields for the properties below. Each property only reads or
        /// writes its own field, with no checks or conversion, so setting a property and reading
        /// its field always give the same value.
        /// </summary>
        private string invId;
        private string srvcTransFeeTypeDesc;
        private decimal srvcFeeAmt;
        private decimal srvcFeeAmtUs;
        private decimal srvcFeeAmtUsRound;
        private string payTypeDesc;
        private string payDt;
        private decimal payAmt;
        private string customerName;
        private string transDetails;
        private List<FeeOverrideVO> feeOverrideVOs;
        private string pgmArea;
        private int sessionNbr;
        private string customerName2;
        private string firstName;
        private string middleName;
        private string lastName;
        private string nameSuffix;

        /// <summary>
        /// This constructor leaves the strings and the FeeOverrideVOs list null and the numbers at
        /// 0.
        /// </summary>
        public InvoiceReportVM() { }
        /// <summary>
        /// invoiceReportVO must not be null, or the first member access throws a
        /// NullReferenceException. The assignments go through the properties straight into the
        /// backing fields. FeeOverrideVOs is assigned by reference, so this model and the vo share
        /// one list.
        /// </summary>
        public InvoiceReportVM(InvoiceReportVO invoiceReportVO)
        {
            InvId = invoiceReportVO.InvId;
            SrvcTransFeeTypeDesc = invoiceReportVO.SrvcTransFeeTypeDesc;
            SrvcFeeAmt = invoiceReportVO.SrvcFeeAmt;
            SrvcFeeAmtUs = invoiceReportVO.SrvcFeeAmtUs;
            SrvcFeeAmtUsRound = invoiceReportVO.SrvcFeeAmtUsRound;
            PayTypeDesc = invoiceReportVO.PayTypeDesc;
            PayDt = invoiceReportVO.PayDt;
            PayAmt = invoiceReportVO.PayAmt;
            CustomerName = invoiceReportVO.CustomerName;
            TransDetails = invoiceReportVO.TransDetails;
            FeeOverrideVOs = invoiceReportVO.FeeOverrideVOs;
            PgmArea = invoiceReportVO.PgmArea;
            SessionNbr = invoiceReportVO.SessionNbr;
            CustomerName2 = invoiceReportVO.CustomerName2;
            FirstName = invoiceReportVO.FirstName;
            MiddleName = invoiceReportVO.MiddleName;
            LastName = invoiceReportVO.LastName;
            NameSuffix = invoiceReportVO.NameSuffix;
            IndividualName = invoiceReportVO.IndividualName;

        }

        /// <summary>
        /// Returns a new InvoiceReportVO on each call. FeeOverrideVOs is again passed by reference,
        /// so changes to that list after conversion show in both objects. A new property must be
        /// added here and in the constructor to survive a round trip.
        /// </summary>
        public InvoiceReportVO ToInvoiceReportVO()
        {
            return new InvoiceReportVO()
            {
                InvId = InvId,
                SrvcTransFeeTypeDesc = SrvcTransFeeTypeDesc,
                SrvcFeeAmt = SrvcFeeAmt,
                SrvcFeeAmtUs = SrvcFeeAmtUs,
                SrvcFeeAmtUsRound = SrvcFeeAmtUsRound,
                PayTypeDesc = PayTypeDesc,
                PayDt = PayDt,
                PayAmt = PayAmt,
                CustomerName = CustomerName,
                TransDetails = TransDetails,
                FeeOverrideVOs = FeeOverrideVOs,
                PgmArea = PgmArea,
                SessionNbr = SessionNbr,
                CustomerName2 = CustomerName2,
                FirstName = FirstName,
                MiddleName = MiddleName,
                LastName = LastName,
                NameSuffix = NameSuffix,
                IndividualName = IndividualName
            };
        }

        public string InvId { get => invId; set => invId = value; }
        public string SrvcTransFeeTypeDesc { get => srvcTransFeeTypeDesc; set => srvcTransFeeTypeDesc = value; }

        [cIsAmount(false)]
        public decimal SrvcFeeAmt { get => srvcFeeAmt; set => srvcFeeAmt = value; }

        [cIsAmount(false)]
        public decimal SrvcFeeAmtUs { get => srvcFeeAmtUs; set => srvcFeeAmtUs = value; }

        [cIsAmount(false)]
        public decimal SrvcFeeAmtUsRound { get => srvcFeeAmtUsRound; set => srvcFeeAmtUsRound = value; }
        public string PayTypeDesc { get => payTypeDesc; set => payTypeDesc = value; }
        /// <summary>
        /// PayDt is a string, so no date parsing or checking happens in this model.
        /// </summary>
        public string PayDt { get => payDt; set => payDt = value; }
        public decimal PayAmt { get => payAmt; set => payAmt = value; }
        public string CustomerName { get => customerName; set => customerName = value; }
        public string TransDetails { get => transDetails; set => transDetails = value; }
        public List<FeeOverrideVO> FeeOverrideVOs { get => feeOverrideVOs; set => feeOverrideVOs = value; }
        public string PgmArea { get => pgmArea; set => pgmArea = value; }
        public int SessionNbr { get => sessionNbr; set => sessionNbr = value; }
        public string CustomerName2 { get => customerName2; set => customerName2 = value; }
        public string FirstName { get => firstName; set => firstName = value; }
        public string MiddleName { get => middleName; set => middleName = value; }
        public string LastName { get => lastName; set => lastName = value; }
        public string NameSuffix { get => nameSuffix; set => nameSuffix = value; }
        /// <summary>
        /// IndividualName is an auto-property with no backing field, but both mappings copy it like
        /// the others.
        /// </summary>
        public string IndividualName { get; set; }
    }
}
