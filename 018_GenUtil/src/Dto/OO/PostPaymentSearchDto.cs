/*
 * Holds nine values, from PermitAccountNo to FinancialTransId, each in a private field. Each field
 * is exposed by a property and by a get/set method pair that share it. Unlike the numeric fields,
 * permitCode and paymentDt get explicit starting values.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class PostPaymentSearchDto
    {
        #region Data-fields

        private int permitAccountNo;
        /// <summary>
        /// permitCode starts as an empty string, so PermitCode on a fresh instance gives "" rather
        /// than null. It becomes null only if a caller assigns null.
        /// </summary>
        private string permitCode = "";
        /// <summary>
        /// permitCCYY is an int here, while PermitFlexDto and PermitWebProcessDto keep their CCYY
        /// field as short. Moving a value between them needs a cast.
        /// </summary>
        private int permitCCYY;
        private int seqNbr;
        private int permitNo;
        /// <summary>
        /// paymentDt is set to DateTime.MinValue, the same value a DateTime field gets by default.
        /// The other DTOs here treat that value as unset.
        /// </summary>
        private System.DateTime paymentDt = System.DateTime.MinValue;
        /// <summary>
        /// The int fields start at 0, so a payRefNbr or financialTransId of 0 cannot be told apart
        /// from a value never set.
        /// </summary>
        private int payRefNbr;
        private int supNbr;
        private int financialTransId;
        #endregion

        #region Get/Set Methods
        /// <summary>
        /// No setter validates anything, so negative or zero numbers are stored as given.
        /// </summary>
        public int PermitAccountNo
        { 
            get 
            { 
                return permitAccountNo; 
            } 
            set 
            { 
                permitAccountNo = value; 
            } 
        }

        public int getPermitAccountNo()
        {
            return permitAccountNo;
        }

        public void setPermitAccountNo(int value)
        {
            permitAccountNo = value;
        }

        public string PermitCode 
        { 
            get 
            { 
                return permitCode; 
            } 
            set 
            { 
                permitCode = value; 
            } 
        }

        public string getPermitCode()
        {
            return permitCode;
        }

        public void setPermitCode(string value)
        {
            permitCode = value;
        }

        public int PermitCCYY 
        { 
            get 
            { 
                return permitCCYY; 
            } 
            set 
            { 
                permitCCYY = value; 
            }
        }

        public int getPermitCCYY()
        {
            return permitCCYY;
        }

        public void setPermitCCYY(int value)
        {
            permitCCYY = value;
        }

        public int SeqNbr 
        { 
            get 
            { 
                return seqNbr; 
            } 
            set 
            { 
                seqNbr = value; 
            } 
        }

        public int getSeqNbr()
        {
            return seqNbr;
        }

        public void setSeqNbr(int value)
        {
            seqNbr = value;
        }

        public int PermitNo 
        { 
            get 
            { 
                return permitNo; 
            } 
            set 
            { 
                permitNo = value; 
            } 
        }

        public int getPermitNo()
        {
            return permitNo;
        }

        public void setPermitNo(int value)
        {
            permitNo = value;
        }

        public System.DateTime PaymentDt 
        { 
            get 
            { 
                return paymentDt; 
            } 
            set 
            { 
                paymentDt = value; 
            } 
        }

        public System.DateTime getPaymentDt()
        {
            return paymentDt;
        }

        public void setPaymentDt(System.DateTime value)
        {
            paymentDt = value;
        }

        public int PayRefNbr 
        { 
            get 
            { 
                return payRefNbr; 
            } 
            set 
            { 
                payRefNbr = value;
            } 
        }

        public int getPayRefNbr()
        {
            return payRefNbr;
        }

        public void setPayRefNbr(int value)
        {
            payRefNbr = value;
        }

        public int SupNbr 
        { 
            get 
            { 
                return supNbr; 
            } 
            set 
            { 
                supNbr = value; 
            } 
        }

        public int getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(int value)
        {
            supNbr = value;
        }


        /// <summary>
        /// FinancialTransId uses one-line accessors but behaves like the other properties and also
        /// has its method pair.
        /// </summary>
        public int FinancialTransId
        {
            get { return financialTransId; }
            set { financialTransId = value; }
        }

        public int getFinancialTransId()
        {
            return financialTransId;
        }

        public void setFinancialTransId(int value)
        {
            financialTransId = value;
        }
        #endregion
    }
}
