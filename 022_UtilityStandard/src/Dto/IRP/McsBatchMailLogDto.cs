/*
 * Holds one batch mail log record as thirteen private fields, each exposed through a get/set
 * property that stores and returns the value unchanged. Instances are filled either by setting
 * properties after the empty constructor or by copying every field from an existing instance
 * through the copy constructor.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class McsBatchMailLogDto
    {
        private int accountNbr;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string mailDocType;
        private string officeId;
        private DateTime runDt;
        private short supNbr;
        private int uid1;
        private string workstationId;
        private string elecDelTypeInd;

        /// <summary>
        /// Leaves every field at its type default: numbers 0, both DateTime fields
        /// DateTime.MinValue, strings null.
        /// </summary>
        public McsBatchMailLogDto()
        {
        }

        /// <summary>
        /// Copies each field by reading the source's properties, so a null argument throws
        /// NullReferenceException. A field added to this class must also be copied here, or copies
        /// will keep its default value.
        /// </summary>
        public McsBatchMailLogDto(McsBatchMailLogDto mcsBatchMailLog)
        {
            // Numbers and DateTime values are copied by value; strings share the same immutable
            // instances, so the two objects stay independent.
            accountNbr = mcsBatchMailLog.AccountNbr;
            flExpCcyy = mcsBatchMailLog.FlExpCcyy;
            flExpMm = mcsBatchMailLog.FlExpMm;
            flNbr = mcsBatchMailLog.FlNbr;
            lastUpdTs = mcsBatchMailLog.LastUpdTs;
            lastUpdUserid = mcsBatchMailLog.LastUpdUserid;
            mailDocType = mcsBatchMailLog.MailDocType;
            officeId = mcsBatchMailLog.OfficeId;
            runDt = mcsBatchMailLog.RunDt;
            supNbr = mcsBatchMailLog.SupNbr;
            uid1 = mcsBatchMailLog.Uid1;
            workstationId = mcsBatchMailLog.WorkstationId;
            elecDelTypeInd = mcsBatchMailLog.ElecDelTypeInd;
        }

        /// <summary>
        /// No property validates its input, so negative numbers, null or empty strings and unset
        /// dates pass through as given.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string MailDocType
        {
            get { return mailDocType; }
            set { mailDocType = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public DateTime RunDt
        {
            get { return runDt; }
            set { runDt = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Like the other string fields, this stays null unless set or copied.
        /// </summary>
        public string ElecDelTypeInd
        {
            get { return elecDelTypeInd; }
            set { elecDelTypeInd = value; }
        }
    }
}
