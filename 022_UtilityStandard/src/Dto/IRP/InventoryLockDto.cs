/*
 * Holds the lock state of one fleet inventory record, along with its account, fleet, expiry and
 * supplement numbers and the last-update user and time. Every field except the office id is
 * private and reached only through a get/set method pair. The office id alone uses a property.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IRP
{
    public class InventoryLockDto
    {
        /// <summary>
        /// Null until setLockFlag is called, and any string is accepted.
        /// </summary>
        string LOCK_FLAG;
        /// <summary>
        /// Defaults to DateTime.MinValue, and the integer fields to 0, until a setter is called.
        /// </summary>
        DateTime LAST_UPD_TS;
        int ACCOUNT_NBR;
        int FL_NBR;
        int FL_EXP_CCYY;
        int FL_EXP_MM;
        int SUP_NBR;
        string LAST_UPD_USERID;
        string officeId;

        public void setLockFlag(string flag)
        {
            LOCK_FLAG = flag;
        }

        public string getLockFlag()
        {
            return LOCK_FLAG;
        }

        public void setLastUpdTs(DateTime time)
        {
            LAST_UPD_TS = time;
        }

        public DateTime getLastUpdTs()
        {
            return LAST_UPD_TS;
        }

        public void setAccountNbr(int accountNbr)
        {
            ACCOUNT_NBR = accountNbr;
        }

        public int getAccountNbr()
        {
            return ACCOUNT_NBR;
        }

        public void setFleetNbr(int fleetNo)
        {
            FL_NBR = fleetNo;
        }

        public int getFleetNbr()
        {
            return FL_NBR;
        }

        public void setFleetExpCcYy(int flExpCcYy)
        {
            FL_EXP_CCYY = flExpCcYy;
        }

        public int getFleetExpCcYy()
        {
            return FL_EXP_CCYY;
        }

        public void setFleetExpiryMonth(int flExpMonth)
        {
            FL_EXP_MM = flExpMonth;
        }

        /// <summary>
        /// Returns the value stored by setFleetExpiryMonth; the two methods are named differently
        /// but share FL_EXP_MM.
        /// </summary>
        public int getExpiryMonth()
        {
            return FL_EXP_MM;
        }

        public void setSuppNbr(int suppNbr)
        {
            SUP_NBR = suppNbr;
        }

        public int getSuppNbr()
        {
            return SUP_NBR;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            LAST_UPD_USERID = lastUpdUserId;
        }

        public string getLastUpdUserId()
        {
            return LAST_UPD_USERID;
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
    }
}
