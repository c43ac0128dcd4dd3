/*
 * Carries one permit row: account and permit identifying numbers, effective and expiry dates,
 * application status, queue id, account holder names, a supplement type indicator and description,
 * an email and a contact id. Every member is a plain field behind a pass-through property, with no
 * checks and no derived values.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
    public class PermitVo
    {
        #region Property Members


        /// <summary>
        /// AccountNbr, PermitCD, PermitCCYY, SeqNbr and SuppNbr are stored apart from PermitNbr;
        /// nothing in this class builds one from the others or keeps them in step, so a caller that
        /// changes one part must update PermitNbr itself.
        /// </summary>
        private int    accountNbr     ; 
        private string permitCD       ; 
        /// <summary>
        /// PermitCCYY, SuppNbr and PermitMm are stored as short, so each holds at most 32767.
        /// </summary>
        private short  permitCCYY     ; 
        private int    seqNbr         ; 
        private short  suppNbr        ; 
        private short  permitMm           ;                             
        private string permitNbr      ; 
        private int    applicationNbr ; 
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null;
        /// code testing for a missing date has to compare against that value.
        /// </summary>
        private DateTime permitEffDT    ;                               
        private DateTime permitExpDT    ;                               
        private string permitAppStatus; 
        /// <summary>
        /// Numeric members such as queueId and contactUid read as 0 until set.
        /// </summary>
        private int       queueId;                                 
        private string    legalName; 
        private string    dbaName; 
        private string supTypeInd;
        private string emailId;
        private string supTypeDescription;
        private int contactUid;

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

        public short PermitCCYY
        {
            get { return permitCCYY; }
            set { permitCCYY = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public short PermitMm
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

        public string DbaName
        {
            get { return dbaName; }
            set { dbaName = value; }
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

        #endregion
    }
}
