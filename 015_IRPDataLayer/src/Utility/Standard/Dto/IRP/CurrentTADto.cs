/*
 * Holds the fields of one temporary authority record: account, fleet and supplement numbers, the
 * authority number, unit and VIN, its effective and expiry dates, and a supplement state
 * indicator. Each value has a property and a matching set method that write the same private
 * field, so a value set either way is the one the property returns. No setter validates or
 * converts its input.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One temporary authority issued on a supplement vehicle (FleetVehicleDaoSql.GenerateCurrentTA).
    /// </summary>
    public class CurrentTADto
    {
        private int accountNo;
        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }
        public void setAccountNo(int value)
        {
            accountNo = value;
        }

        /// <summary>
        /// FltNbr and SupNo are short, so a caller holding an int must narrow it to the range
        /// -32768 to 32767 before assigning.
        /// </summary>
        private short fltNbr;
        public short FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }
        public void setFltNbr(short value)
        {
            fltNbr = value;
        }

        private short supNo;
        public short SupNo
        {
            get { return supNo; }
            set { supNo = value; }
        }
        public void setSupNo(short value)
        {
            supNo = value;
        }

        /// <summary>
        /// The string fields start as null until set.
        /// </summary>
        private string tmpAuthNbr;
        public string TmpAuthNbr
        {
            get { return tmpAuthNbr; }
            set { tmpAuthNbr = value; }
        }
        public void setTmpAuthNbr(string value)
        {
            tmpAuthNbr = value;
        }

        private string unitNo;
        public string UnitNo
        {
            get { return unitNo; }
            set { unitNo = value; }
        }
        public void setUnitNo(string value)
        {
            unitNo = value;
        }

        private string vin;
        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        public void setVin(string value)
        {
            vin = value;
        }

        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime tmpAuthEffDt;
        public DateTime TmpAuthEffDt
        {
            get { return tmpAuthEffDt; }
            set { tmpAuthEffDt = value; }
        }
        public void setTmpAuthEffDt(DateTime value)
        {
            tmpAuthEffDt = value;
        }

        private DateTime tmpAuthExpDt;
        public DateTime TmpAuthExpDt
        {
            get { return tmpAuthExpDt; }
            set { tmpAuthExpDt = value; }
        }
        public void setTmpAuthExpDt(DateTime value)
        {
            tmpAuthExpDt = value;
        }

        private string suppStateInd;
        public string SuppStateInd
        {
            get { return suppStateInd; }
            set { suppStateInd = value; }
        }
        public void setSuppStateInd(string value)
        {
            suppStateInd = value;
        }
    }
}
