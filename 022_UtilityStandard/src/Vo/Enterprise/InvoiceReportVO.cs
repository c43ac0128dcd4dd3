/*
 * Flat record for one invoice in a report: invoice id, fee type description, fee amounts in three
 * forms, payment type, date and amount, customer and person name parts, transaction details,
 * program area, session number, and the FeeOverrideVO entries for that invoice. Most properties
 * wrap private fields, written in block or expression-bodied style with the same effect;
 * IndividualName alone is an auto-property. Nothing here computes one value from another, so
 * totals, rounding and name joining happen in the code that fills the object.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class InvoiceReportVO{
        
        private string invId;
        private string srvcTransFeeTypeDesc;
        private decimal srvcFeeAmt;
        /// <summary>
        /// SrvcFeeAmtUs and SrvcFeeAmtUsRound are independent fields; the rounded one is not
        /// derived here, so setting one leaves the other unchanged.
        /// </summary>
        private decimal srvcFeeAmtUs;
        private decimal srvcFeeAmtUsRound;
        private string payTypeDesc;
        /// <summary>
        /// PayDt is a string, not a DateTime, so its format is whatever the caller wrote and no
        /// date parsing happens here.
        /// </summary>
        private string payDt;
        private decimal payAmt;
        private string customerName;
        private string transDetails;
        /// <summary>
        /// Defaults to null rather than an empty list, so readers must check before iterating.
        /// </summary>
        private List<FeeOverrideVO> feeOverrideVOs;
        private string pgmArea;
        private int sessionNbr;
        /// <summary>
        /// CustomerName2 and the four name-part fields sit beside CustomerName and IndividualName
        /// with no link; none is built from the others in this class.
        /// </summary>
        private string customerName2;
        private string firstName;
        private string middleName;
        private string lastName;
        private string nameSuffix;
        
        public string InvId{
            get{
                return invId;
            }
            set{
                invId = value;
            }
        }
        
        public string SrvcTransFeeTypeDesc{
            get{
                return srvcTransFeeTypeDesc;
            }
            set{
                srvcTransFeeTypeDesc = value;
            }
        }

        public decimal SrvcFeeAmt{
            get{
                return srvcFeeAmt;
            }
            set{
                srvcFeeAmt = value;
            }
        }
        
        public decimal SrvcFeeAmtUs
        {
            get
            {
                return srvcFeeAmtUs;
            }
            set
            {
                srvcFeeAmtUs = value;
            }
        }
        
        
        public decimal SrvcFeeAmtUsRound
        {
            get
            {
                return srvcFeeAmtUsRound;
            }
            set
            {
                srvcFeeAmtUsRound = value;
            }
        }

        public string PayTypeDesc{
            get{
                return payTypeDesc;
            }
            set{
                payTypeDesc = value;
            }
        }
        
        public string PayDt{
            get{
                return payDt;
            }
            set{
                payDt = value;
            }
        }
        
        public decimal PayAmt{
            get{
                return payAmt;
            }
            set{
                payAmt = value;
            }
        }
        
        public string CustomerName{
            get{
                return customerName;
            }
            set{
                customerName = value;
            }
        }
        
        public string TransDetails
        {
            get
            {
                return transDetails;
            }
            set
            {
                transDetails = value;
            }
        }

        public string IndividualName { get; set; }

        public List<FeeOverrideVO> FeeOverrideVOs { get => feeOverrideVOs; set => feeOverrideVOs = value; }
        public string PgmArea { get => pgmArea; set => pgmArea = value; }
        public int SessionNbr { get => sessionNbr; set => sessionNbr = value; }
        public string CustomerName2 { get => customerName2; set => customerName2 = value; }
        public string FirstName { get => firstName; set => firstName = value; }
        public string MiddleName { get => middleName; set => middleName = value; }
        public string LastName { get => lastName; set => lastName = value; }
        public string NameSuffix { get => nameSuffix; set => nameSuffix = value; }
    }
}
