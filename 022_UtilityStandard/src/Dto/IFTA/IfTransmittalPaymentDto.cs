/*
 * Holds one payment transmittal line as private fields behind plain get/set properties, with no
 * validation. PayM is a decimal, so it keeps exact decimal fractions, unlike the double amounts in
 * IfTransmittalReportVO. Moving a value between the two needs an explicit cast. Unset members stay
 * 0, null or DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalPaymentDto
    {
        /// <summary>
        /// PaymntTransId has the same name and int type as IfTransmittalTrackingDto.PaymntTransId.
        /// Neither it nor SeqNbr is checked for uniqueness or order by this class.
        /// </summary>
        private int paymntTransId;
        private int seqNbr;
        /// <summary>
        /// PaymntDt is a full DateTime, so it carries a time of day as well as a date. An unset
        /// value reads as DateTime.MinValue, never null.
        /// </summary>
        private DateTime paymntDt;
        private decimal payM;
        private String payRefNbr;
        /// <summary>
        /// PayRefNbr and PayType are free strings that default to null, with no trimming or length
        /// checks.
        /// </summary>
        private String payType;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private DateTime createTs;
        private String createUserid;
        private String officeId;
        private String workstationId;
        public int PaymntTransId
        {
            get
            {
                return paymntTransId;
            }

            set
            {
                paymntTransId = value;
            }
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

        public DateTime PaymntDt
        {
            get
            {
                return paymntDt;
            }

            set
            {
                paymntDt = value;
            }
        }

        public decimal PayM
        {
            get
            {
                return payM;
            }

            set
            {
                payM = value;
            }
        }

        public string PayRefNbr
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

        public string PayType
        {
            get
            {
                return payType;
            }

            set
            {
                payType = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }

            set
            {
                createUserid = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }
    }
}
