/*
 * Holds permit values such as account number, PermitCD, PermitCCYY, SeqNbr, SuppNbr, PermitMm,
 * permit and application numbers, effective and expiry dates, status, queue, legal name,
 * SupTypeInd, email and contact id. Each is a plain get/set property over its own field, with no
 * serialization attributes and no logic.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class PermitVo
    {
        /// <summary>
        /// Numeric fields default to 0 and string fields to null.
        /// </summary>
        private int accountNbr = 0;
        private string permitCD;
        /// <summary>
        /// PermitCCYY, SuppNbr and PermitMm are Int16, so they hold at most 32767, and casting a
        /// larger int into them wraps around in an unchecked context.
        /// </summary>
        private Int16 permitCCYY = 0;
        private int seqNbr = 0;
        private Int16 suppNbr = 0;
        private Int16 permitMm = 0;
        /// <summary>
        /// PermitNbr is a string kept apart from the numeric parts; the class never builds it from
        /// them.
        /// </summary>
        private string permitNbr;
        private int applicationNbr = 0;
        /// <summary>
        /// Both date fields start as new DateTime(), which equals DateTime.MinValue, so an unset
        /// date is that value rather than null; compare against MinValue to detect it. These two
        /// fields have no access modifier and so are private like the rest.
        /// </summary>
        DateTime permitEffDT = new DateTime();
        DateTime permitExpDT = new DateTime();
        private string permitAppStatus;
        private int queueId = 0;
        private string legalName;
        private string supTypeInd;
        private string emailId;
        private string supTypeDescription;
        private int contactUid = 0;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public string PermitCD
        {
            get { return permitCD; }
            set { permitCD = value; }
        }

        public Int16 PermitCCYY
        {
            get { return permitCCYY; }
            set { permitCCYY = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public Int16 PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        public string PermitNbr
        {
            get { return permitNbr; }
            set { permitNbr = value; }
        }

        public int ApplicationNbr
        {
            get { return applicationNbr; }
            set { applicationNbr = value; }
        }

        public DateTime PermitEffDT
        {
            get { return permitEffDT; }
            set { permitEffDT = value; }
        }

        public DateTime PermitExpDT
        {
            get { return permitExpDT; }
            set { permitExpDT = value; }
        }

        public string PermitAppStatus
        {
            get { return permitAppStatus; }
            set { permitAppStatus = value; }
        }

        public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }

        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }

        public string SupTypeInd
        {
            get { return supTypeInd; }
            set { supTypeInd = value; }
        }

        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }

        public string SupTypeDescription
        {
            get { return supTypeDescription; }
            set { supTypeDescription = value; }
        }

        public int ContactUid
        {
            get { return contactUid; }
            set { contactUid = value; }
        }
    }
}
