/*
 * Holds one message record: MsgUID, MsgEffCcYy and MsgEffMm, two text lines, create and
 * last-update stamps with user ids, plus office and workstation ids. Most values are reached
 * through both a property and a get/set method pair over one field, so either path sees the
 * other's writes. OfficeId and WorkStationId have only properties. Nothing is computed or checked.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class RenewalDto
    {
        public int MsgUID
        {
            get { return msgUID; }
            set { msgUID = value; }
        }

        public int getMsgUID()
        {
            return msgUID;
        }

        public void setMsgUID(int value)
        {
            msgUID = value;
        }

        /// <summary>
        /// MsgEffCcYy and MsgEffMm are two separate ints, not one date, and both start at 0. Any
        /// int is accepted, so a month of 13 or a year of 0 is stored as given.
        /// </summary>
        public int MsgEffCcYy
        {
            get { return msgEffCcYy; }
            set { msgEffCcYy = value; }
        }

        public int getMsgEffCcYy()
        {
            return msgEffCcYy;
        }

        public void setMsgEffCcYy(int value)
        {
            msgEffCcYy = value;
        }

        public int MsgEffMm
        {
            get { return msgEffMm; }
            set { msgEffMm = value; }
        }

        public int getMsgEffMm()
        {
            return msgEffMm;
        }

        public void setMsgEffMm(int value)
        {
            msgEffMm = value;
        }

        /// <summary>
        /// Both text lines start as string.Empty rather than null, so callers can Trim or measure
        /// them before any set. A set can still store null.
        /// </summary>
        public string MsgTxt1
        {
            get { return msgTxt1; }
            set { msgTxt1 = value; }
        }

        public string getMsgTxt1()
        {
            return msgTxt1;
        }

        public void setMsgTxt1(string value)
        {
            msgTxt1 = value;
        }

        public string MsgTxt2
        {
            get { return msgTxt2; }
            set { msgTxt2 = value; }
        }

        public string getMsgTxt2()
        {
            return msgTxt2;
        }

        public void setMsgTxt2(string value)
        {
            msgTxt2 = value;
        }

        /// <summary>
        /// Unlike the text fields, the two timestamps have no initializer and read
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime value)
        {
            createTs = value;
        }

        /// <summary>
        /// Both user ids default to string.Empty, like the text lines, so an unset record carries
        /// empty ids rather than null.
        /// </summary>
        public string CreateUID
        {
            get { return createUID; }
            set { createUID = value; }
        }

        public string getCreateUID()
        {
            return createUID;
        }

        public void setCreateUID(string value)
        {
            createUID = value;
        }

        public string LastUID
        {
            get { return lastUID; }
            set { lastUID = value; }
        }

        public string getLastUID()
        {
            return lastUID;
        }

        public void setLastUID(string value)
        {
            lastUID = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// OfficeId and WorkStationId have no initializer and no method pair, so they read null
        /// until the property is assigned.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        private int msgUID = 0;    // UID
        private int msgEffCcYy = 0;// EFF_CC_YY
        private int msgEffMm = 0;  // EFF_MM
        private string msgTxt1 = string.Empty; // TXT1
        private string msgTxt2 = string.Empty; // TXT2
        private DateTime createTs; // CREATE_TS
        private string createUID = string.Empty; // CREATE_UID
        private string lastUID = string.Empty; // LAST_UID
        private DateTime lastUpdTs; // LAST_UPD_TS
        private string officeId; // Office Id for which is user is associated with
        private string workStationId;
    }
}
