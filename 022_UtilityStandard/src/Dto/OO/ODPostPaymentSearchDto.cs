/*
 * Carries a set of permit and payment values as nine plain fields: mostly ints, plus a permit code
 * string and a payment date. Each value lives in one private field that can be reached two ways,
 * through a .NET property and through a matching get/set method pair. Both ways write the same
 * field, so a value stored one way is read back unchanged the other way. Nothing here checks,
 * converts or combines values.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// [Serializable] lets the runtime's serializer copy instances; every field is an int, a string
    /// or a DateTime.
    /// </summary>
    [Serializable()]
    public class ODPostPaymentSearchDto
    {
        /// <summary>
        /// Every field starts initialized: ints at 0, permitCode at the empty string and paymentDt
        /// at DateTime.MinValue. A fresh object therefore never returns null from getPermitCode
        /// unless null is assigned, and any value the caller never sets reads as zero or MinValue.
        /// </summary>
        private int permitAccountNo = 0;
        private String permitCode = "";
        private int permitCCYY = 0;
        private int seqNbr = 0;
        private int permitNo = 0;
        /// <summary>
        /// DateTime.MinValue is the starting value. The queue DTOs in this namespace write that
        /// value as an empty string, though nothing in this class interprets it.
        /// </summary>
        private DateTime paymentDt = DateTime.MinValue;
        private int payRefNbr = 0;
        private int supNbr = 0;
        private int financialTransId = 0;

        /// <summary>
        /// The property and getPermitAccountNo/setPermitAccountNo share permitAccountNo, and the
        /// same pairing holds for every value below. Renaming or retyping a value therefore means
        /// changing three members together.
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

        public String PermitCode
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


        public String getPermitCode()
        {
            return permitCode;
        }

        public void setPermitCode(String value)
        {
            permitCode = value;
        }

        /// <summary>
        /// Stored as a plain int with no range or format check; any int the caller passes is kept
        /// as given.
        /// </summary>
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

        /// <summary>
        /// The date is stored exactly as passed, with no time-zone or time-of-day handling.
        /// </summary>
        public DateTime PaymentDt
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

        public DateTime getPaymentDt()
        {
            return paymentDt;
        }

        public void setPaymentDt(DateTime value)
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
        /// Like the others, the setter accepts any int, including 0, which is also the starting
        /// value and so cannot be told apart from a value that was never set.
        /// </summary>
        public int FinancialTransId
        {
            get
            {
                return financialTransId;
            }
            set
            {
                financialTransId = value;
            }
        }
        public int getFinancialTransId()
        {
            return financialTransId;
        }
        public void setFinancialTransId(int value)
        {
            financialTransId = value;
        }
    }
}
