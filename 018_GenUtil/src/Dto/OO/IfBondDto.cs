/*
 * Holds one bond record of eighteen values in memory, with no conversion, checks or logic. Each
 * value is stored in one private field that is read and written both by a Java-style get/set
 * method pair and by a property. The two styles can therefore be mixed on the same instance and
 * always see the same value. Unset fields keep their type defaults: 0 for numbers, null for text
 * and DateTime.MinValue for dates.
 */
using System;
namespace GenUtil.Dto.OO
{
    public class IfBondDto
    {
        /// <summary>
        /// The class has only the default constructor, so every field starts at its type's default
        /// until it is set.
        /// </summary>
        private int can;
        private int flNbr;
        /// <summary>
        /// Amounts use decimal, so sums and comparisons keep exact base-ten values; for example,
        /// 0.10 + 0.20 equals 0.30 exactly.
        /// </summary>
        private decimal calcBondAmount;
        /// <summary>
        /// Date fields start at DateTime.MinValue. Nothing here tells a set date from an unset one,
        /// so callers that need the difference must compare against MinValue themselves.
        /// </summary>
        private DateTime calcDate;
        /// <summary>
        /// The flag is kept as free text, and no value set through either accessor is checked or
        /// limited.
        /// </summary>
        private string permanentBondFlag;
        private DateTime bondEffDate;
        private string bondStatus;
        private DateTime bondStatusDate;
        private decimal cashBondAmount;
        private DateTime cashBondPostedDate;
        private decimal suretyBondAmount;
        private string suretyBondCompany;
        private DateTime suretyBondExpiryDate;
        private string suretyBondNbr;
        private DateTime createTs;
        private string createUserId;
        private DateTime lastupdTs;
        private string lastupdUserId;

        public int getCan()
        {
            return can;
        }
        /// <summary>
        /// Setter parameters share their field's name, so the this. prefix selects the field;
        /// without it the parameter would be assigned to itself.
        /// </summary>
        public void setCan(int can)
        {
            this.can = can;
        }
        public int Can
        {
            get { return can; }
            set { can = value; }
        }



        public int getFlNbr()
        {
            return flNbr;
        }
        public void setFlNbr(int flNbr)
        {
            this.flNbr = flNbr;
        }
        /// <summary>
        /// FleetNo is the property name for flNbr; it and getFlNbr/setFlNbr read and write the same
        /// field.
        /// </summary>
        public int FleetNo
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public decimal getCalcBondAmount()
        {
            return calcBondAmount;
        }
        public void setCalcBondAmount(decimal calcBondAmount)
        {
            this.calcBondAmount = calcBondAmount;
        }
        /// <summary>
        /// Properties and get/set methods here neither copy nor convert values, so any mix of the
        /// two sees the last value written.
        /// </summary>
        public decimal CalcBondAmount
        {
            get { return calcBondAmount; }
            set { calcBondAmount = value; }
        }

        public DateTime getCalcDate()
        {
            return calcDate;
        }
        public void setCalcDate(DateTime calcDate)
        {
            this.calcDate = calcDate;
        }
        public DateTime CalcDate
        {
            get { return calcDate; }
            set { calcDate = value; }
        }
        public string getPermanentBondFlag()
        {
            return permanentBondFlag;
        }
        public void setPermanentBondFlag(string permanentBondFlag)
        {
            this.permanentBondFlag = permanentBondFlag;
        }
        public string PermanentBondFlag
        {
            get { return permanentBondFlag; }
            set { permanentBondFlag = value; }
        }

        public DateTime getBondEffDate()
        {
            return bondEffDate;
        }
        public void setBondEffDate(DateTime bondEffDate)
        {
            this.bondEffDate = bondEffDate;
        }
        public DateTime BondEffDate
        {
            get { return bondEffDate; }
            set { bondEffDate = value; }
        }

        public string getBondStatus()
        {
            return bondStatus;
        }
        public void setBondStatus(string bondStatus)
        {
            this.bondStatus = bondStatus;
        }
        public string BondStatus
        {
            get { return bondStatus; }
            set { bondStatus = value; }
        }

        public DateTime getBondStatusDate()
        {
            return bondStatusDate;
        }
        public void setBondStatusDate(DateTime bondStatusDate)
        {
            this.bondStatusDate = bondStatusDate;
        }
        public DateTime BondStatusDate
        {
            get { return bondStatusDate; }
            set { bondStatusDate = value; }
        }

        public decimal getCashBondAmount()
        {
            return cashBondAmount;
        }
        public void setCashBondAmount(decimal cashBondAmount)
        {
            this.cashBondAmount = cashBondAmount;
        }
        public decimal CashBondAmount
        {
            get { return cashBondAmount; }
            set { cashBondAmount = value; }
        }

        public DateTime getCashBondPostedDate()
        {
            return cashBondPostedDate;
        }
        public void setCashBondPostedDate(DateTime cashBondPostedDate)
        {
            this.cashBondPostedDate = cashBondPostedDate;
        }
        public DateTime CashBondPostedDate
        {
            get { return cashBondPostedDate; }
            set { cashBondPostedDate = value; }
        }

        public decimal getSuretyBondAmount()
        {
            return suretyBondAmount;
        }
        public void setSuretyBondAmount(decimal suretyBondAmount)
        {
            this.suretyBondAmount = suretyBondAmount;
        }
        public decimal SuretyBondAmount
        {
            get { return suretyBondAmount; }
            set { suretyBondAmount = value; }
        }

        public string getSuretyBondCompany()
        {
            return suretyBondCompany;
        }
        public void setSuretyBondCompany(string suretyBondCompany)
        {
            this.suretyBondCompany = suretyBondCompany;
        }
        public string SuretyBondCompany
        {
            get { return suretyBondCompany; }
            set { suretyBondCompany = value; }
        }

        public DateTime getSuretyBondExpiryDate()
        {
            return suretyBondExpiryDate;
        }
        public void setSuretyBondExpiryDate(DateTime suretyBondExpiryDate)
        {
            this.suretyBondExpiryDate = suretyBondExpiryDate;
        }
        public DateTime SuretyBondExpiryDate
        {
            get { return suretyBondExpiryDate; }
            set { suretyBondExpiryDate = value; }
        }

        public string getSuretyBondNbr()
        {
            return suretyBondNbr;
        }
        public void setSuretyBondNbr(string suretyBondNbr)
        {
            this.suretyBondNbr = suretyBondNbr;
        }
        public string SuretyBondNbr
        {
            get { return suretyBondNbr; }
            set { suretyBondNbr = value; }
        }

        public DateTime getCreateTs()
        {
            return createTs;
        }
        public void setCreateTs(DateTime createTs)
        {
            this.createTs = createTs;
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string getCreateUserId()
        {
            return createUserId;
        }
        public void setCreateUserId(string createUserId)
        {
            this.createUserId = createUserId;
        }
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        public DateTime getLastupdTs()
        {
            return lastupdTs;
        }
        public void setLastupdTs(DateTime lastupdTs)
        {
            this.lastupdTs = lastupdTs;
        }
        /// <summary>
        /// The name uses "Lastupd" with a lowercase u, unlike LastUpdTs in EntPaymentDto. Code that
        /// maps values by property name must match this exact spelling.
        /// </summary>
        public DateTime LastupdTs
        {
            get { return lastupdTs; }
            set { lastupdTs = value; }
        }
        public string getLastupdUserId()
        {
            return lastupdUserId;
        }
        public void setLastupdUserId(string lastupdUserId)
        {
            this.lastupdUserId = lastupdUserId;
        }
        /// <summary>
        /// Like every other member here, this property has no check, so null or empty user ids are
        /// stored as given.
        /// </summary>
        public string LastupdUserId
        {
            get { return lastupdUserId; }
            set { lastupdUserId = value; }
        }
    }
}
