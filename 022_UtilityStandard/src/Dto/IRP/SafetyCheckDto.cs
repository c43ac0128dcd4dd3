/*
 * Holds one safety-check record for an account and fleet: McsipF, McsipLevel, TIN, UsdotNo, VINId,
 * the fleet expiry values, SuppNo, an entry date, a comment, an operation type, office and
 * workstation ids, and two timestamps. Most values have one private field reached by both a
 * property and a method pair, so either path sees the other's writes. A few method names do not
 * match their property. Nothing is validated or derived.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class SafetyCheckDto
    {
        // To write in log file
        private readonly AppLogger logger = new AppLogger(typeof(SafetyCheckDto));

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        /// <summary>
        /// short is the same type as Int16, so FleetNbr, FltExpCcYy, FltExpmm and SuppNo hold
        /// -32768 to 32767 and need a cast from int.
        /// </summary>
        public short FleetNbr
        {
            get
            {
                return fleetNbr;
            }

            set
            {
                fleetNbr = value;
            }
        }

        public void setFleetNbr(short s)
        {
            fleetNbr = s;
        }

        public short getFleetNbr()
        {
            return fleetNbr;
        }

        public string McsipF
        {
            get { return mcsipF; }
            set { mcsipF = value; }
        }
        public string getMcsipF()
        {
            return mcsipF;
        }

        public void setMcsipF(string value)
        {
            mcsipF = value;
        }

        /// <summary>
        /// TIN is stored as text, so its characters are kept exactly as given. UsdotNo is an int
        /// and keeps only a number.
        /// </summary>
        public string TIN
        {
            get { return tin; }
            set { tin = value; }
        }
        public string getTin()
        {
            return tin;
        }

        public void setTin(string value)
        {
            tin = value;
        }

        public short FltExpCcYy
        {
            get { return fltExpCcYy; }
            set { fltExpCcYy = value; }
        }

        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }

        /// <summary>
        /// FltExpmm and fltExpmm use a lowercase m, unlike FltExpCcYy, so any lookup of the member
        /// by its name string must match that casing.
        /// </summary>
        public short FltExpmm
        {
            get
            {
                return fltExpmm;
            }

            set
            {
                fltExpmm = value;
            }
        }

        public short getFltExpmm()
        {
            return fltExpmm;
        }

        public void setFltExpmm(short value)
        {
            fltExpmm = value;
        }

        public short SuppNo
        {
            get { return suppNo; }
            set { suppNo = value; }
        }

        public short getSuppNo()
        {
            return suppNo;
        }

        public void setSuppNo(short value)
        {
            suppNo = value;
        }

        /// <summary>
        /// McsipLevel has no range check, so any int is stored as given.
        /// </summary>
        public int McsipLevel
        {
            get { return mcsipLevel; }
            set { mcsipLevel = value; }
        }

        public int getMcsipLevel()
        {
            return mcsipLevel;
        }

        public void setMcsipLevel(int value)
        {
            mcsipLevel = value;
        }

        public int UsdotNo
        {
            get { return usdotNo; }
            set { usdotNo = value; }
        }

        public int getUsdotNo()
        {
            return usdotNo;
        }

        public void setUsdotNo(int i)
        {
            this.usdotNo = i;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        /// <summary>
        /// MCSIPTs has its own field, separate from LastUpdTs, so setting one does not change the
        /// other. Both read DateTime.MinValue until set.
        /// </summary>
        public DateTime MCSIPTs
        {
            get { return mcsipTs; }
            set { mcsipTs = value; }
        }

        public DateTime getMCSIPTs()
        {
            return this.mcsipTs;
        }

        public void setMCSIPTs(DateTime timestamp)
        {
            this.mcsipTs = timestamp;
        }

        public string VINId
        {
            get { return vinId; }
            set { vinId = value; }
        }

        public string getVINId()
        {
            return vinId;
        }

        public void setVINId(string value)
        {
            vinId = value;
        }

        public int UID1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public int getUID1()
        {
            return uid1;
        }

        public void setUID1(int value)
        {
            uid1 = value;
        }

        /// <summary>
        /// The ENTRY_DT and MCS_COMMENT properties are paired with getEntryDt/setEntryDt and the
        /// getMcsComment overloads, not with methods named after the properties.
        /// </summary>
        public DateTime ENTRY_DT
        {
            get { return entry_Dt; }
            set { entry_Dt = value; }
        }

        public DateTime getEntryDt()
        {
            return entry_Dt;
        }

        public void setEntryDt(DateTime value)
        {
            entry_Dt = value;
        }

        public string MCS_COMMENT
        {
            get { return mcs_comment; }
            set { mcs_comment = value; }
        }

        public string getMcsComment()
        {
            return mcs_comment;
        }

        /// <summary>
        /// This one-argument overload of getMcsComment stores its argument into mcs_comment and
        /// returns nothing. The no-argument overload reads the value back.
        /// </summary>
        public void getMcsComment(string mcsComment)
        {
            this.mcs_comment = mcsComment;
        }

        /// <summary>
        /// OPERATION_TYPE starts as "" and is also read and written by getOperationType and
        /// setOperationType.
        /// </summary>
        public string OPERATION_TYPE
        {
            get { return operationType; }
            set { operationType = value; }
        }

        /// <summary>
        /// OfficeId has setOfficeId but no get method, so method-style callers must read it through
        /// the property.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        public string getOperationType()
        {
            return operationType;
        }

        public void setOperationType(string value)
        {
            operationType = value;
        }

        /// <summary>
        /// WorkStationId has only the property, with no method pair.
        /// </summary>
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        private int accountNbr;
        private short fleetNbr;
        private string mcsipF;
        private string tin;
        private short fltExpCcYy;
        private short fltExpmm;
        private short suppNo;
        private int mcsipLevel;
        private int usdotNo;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private DateTime mcsipTs;
        private string vinId;
        private int uid1;
        /// <summary>
        /// The explicit MinValue matches the default for a DateTime field. mcs_comment and
        /// operationType start as "", so they read empty rather than null. tin, vinId and the other
        /// strings read null until set.
        /// </summary>
        private DateTime entry_Dt = DateTime.MinValue;
        private string mcs_comment = "";
        private string operationType = "";

        private string officeId;
        private string workStationId;
    }
}
