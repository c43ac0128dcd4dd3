/*
 * Holds one history record as plain fields, read and written through Java-style get and set
 * methods. The fields are uid and historyTs, the indClientUid, entClientUid and busClientUid
 * values, entClientAddrUid, can, and the lastUpdTs and lastUpdUserId pair. No method checks or
 * converts its input, and no field depends on another, so callers fill and read each value on its
 * own.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class EntHistoryDto
    {
        private int can;
        private int uid;
        /// <summary>
        /// historyTs stays at DateTime.MinValue until setHistoryTs is called, because nothing else
        /// assigns it. lastUpdTs behaves the same way.
        /// </summary>
        private DateTime historyTs;
        private int indClientUid;
        private int entClientUid;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private int busClientUid;
        private int entClientAddrUid;
        //******* EntHistory  Start  ********\\
        public int getBusClientUid()
        {
            return busClientUid;
        }
        public int getEntClientAddrUid()
        {
            return entClientAddrUid;
        }
        public int getEntClientUid()
        {
            return entClientUid;
        }
        public DateTime getHistoryTs()
        {
            return historyTs;
        }
        public int getIndClientUid()
        {
            return indClientUid;
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public int getUid()
        {
            return uid;
        }
        //******* EntHistory  Setter Method  ********\\
        public void setBusClientUid(int i)
        {
            busClientUid = i;
        }
        public void setEntClientAddrUid(int i)
        {
            entClientAddrUid = i;
        }
        public void setEntClientUid(int i)
        {
            entClientUid = i;
        }
        public void setHistoryTs(DateTime timestamp)
        {
            historyTs = timestamp;
        }
        public void setIndClientUid(int i)
        {
            indClientUid = i;
        }
        public void setLastUpdTs(DateTime timestamp)
        {
            lastUpdTs = timestamp;
        }
        /// <summary>
        /// Stores the value as given, null included; unlike the serializing DTOs next to this one,
        /// nothing here trims it.
        /// </summary>
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
        public void setUid(int i)
        {
            uid = i;
        }
        //******* EntHistory End ********\\

        public int getCan()
        {
            return can;
        }

        public void setCan(int i)
        {
            can = i;
        }
    }
}
