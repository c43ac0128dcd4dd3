/*
 * Holds one history entry for an enterprise client: a can, its own uid, a history timestamp, the
 * indClientUid, entClientUid, busClientUid and entClientAddrUid values, and the last update time
 * and user. It has only get and set method pairs, no properties, and none of them check their
 * input.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class EntHistoryDto
    {
        /// <summary>
        /// Ids start at 0 and timestamps at DateTime.MinValue until a setter runs, so an unset id
        /// cannot be told apart from a stored 0.
        /// </summary>
        private int can = 0;
        private int uid = 0;
        private DateTime historyTs = DateTime.MinValue;
        private int indClientUid = 0;
        private int entClientUid = 0;
        private DateTime lastUpdTs = DateTime.MinValue;
        private string lastUpdUserId = null;
        private int busClientUid = 0;
        private int entClientAddrUid = 0;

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

		public void setLastUpdUserId(string value)
		{
			lastUpdUserId = value;
		}

		public void setUid(int i)
		{
			uid = i;
		}

		public int getCan() {
            return can;
        }
    
        public void setCan(int i) {
            this.can = i;
        }
    
        /// <summary>
        /// Sets nothing; the field initializers supply every default.
        /// </summary>
        public EntHistoryDto() {
            // no OP
        }
        
    }
}
