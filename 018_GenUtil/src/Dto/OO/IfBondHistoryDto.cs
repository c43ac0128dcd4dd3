/*
 * Holds one bond history record as plain state, with no conversion, validation or encoding. Each
 * of the nineteen private fields can be reached in two ways: a Java-style get/set method pair and
 * a C# property. Both read and write the same backing field, so a value set one way is seen the
 * other way. Unset DateTime fields hold DateTime.MinValue and unset String fields hold null, and
 * nothing else marks a field as set or unset.
 */
using System;
using GenUtil.Util;



namespace GenUtil.Dto.OO
    {
    /// <summary>
    /// No constructor is declared, so the default parameterless one leaves every int and decimal at
    /// 0, every DateTime at DateTime.MinValue and every String at null until a setter or property
    /// assigns it.
    /// </summary>
    public class IfBondHistoryDto 
    {

        /// <summary>
        /// Backing field shared by getCan, setCan and the Can property; all three must keep
        /// pointing at this one field for the method and property styles to agree.
        /// </summary>
        private int can;
        /// <summary>
        /// Exposed under two different names: the getFlNbr/setFlNbr pair and the FleetNo property.
        /// Renaming one side does not rename the other, though both still reach this field.
        /// </summary>
        private int flNbr;
        private int bondUID;
        /// <summary>
        /// Stored as decimal, so base-10 amounts stay exact; for example 0.10 plus 0.20 gives
        /// exactly 0.30.
        /// </summary>
        private decimal calcBondAmount;
        /// <summary>
        /// Holds DateTime.MinValue until assigned, which callers can test for to tell a missing
        /// calculation date from a real one.
        /// </summary>
        private DateTime calcDate;
        /// <summary>
        /// Any text is accepted, including null; no member limits the flag to particular values.
        /// </summary>
        private String permanentBondFlag;
        private DateTime bondEffDate;
        private String bondStatus;
        private DateTime bondStatusDate;
        /// <summary>
        /// Kept separate from calcBondAmount and suretyBondAmount; no member sums, compares or
        /// derives one amount from another.
        /// </summary>
        private decimal cashBondAmount;
        private DateTime cashBondPostedDate;
        private decimal suretyBondAmount;
        private String suretyBondCompany;
        /// <summary>
        /// No member ties this to bondEffDate, so an expiry earlier than the effective date is
        /// stored as given.
        /// </summary>
        private DateTime suretyBondExpiryDate;
        private String suretyBondNbr;
        /// <summary>
        /// The create and last-update fields below are stored as given; nothing here stamps the
        /// current time or user automatically.
        /// </summary>
        private DateTime createTs;
        private String createUserId;
        private DateTime lastupdTs;
        private String lastupdUserId;

        public int getCan()
        {
            return can;
        }
        /// <summary>
        /// The this. prefix separates the field from the parameter of the same name. Without it,
        /// the assignment would set the parameter to itself and leave the field unchanged. The same
        /// pattern holds in every setter below.
        /// </summary>
        public void setCan(int can)
        {
            this.can = can;
        }
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        public int getBondUID()
        {
            return bondUID;
        }
        public void setBondUID(int bondUID)
        {
            this.bondUID = bondUID;
        }

        public int BondUID
        {
            get { return bondUID; }
            set { this.bondUID = value; }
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
        /// The property name differs from both its field and its accessor pair, so code that binds
        /// by property name sees FleetNo while code that calls methods uses getFlNbr and setFlNbr.
        /// </summary>
        public int FleetNo
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }



        public decimal getCalcBondAmount()
        {
            return calcBondAmount;
        }
        public void setCalcBondAmount(decimal calcBondAmount)
        {
            this.calcBondAmount = calcBondAmount;
        }

        public decimal CalcBondAmount
        {
            get { return calcBondAmount; }
            set { this.calcBondAmount = value; }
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
            set { this.calcDate = value; }
        }

        public String getPermanentBondFlag()
        {
            return permanentBondFlag;
        }
        public void setPermanentBondFlag(String permanentBondFlag)
        {
            this.permanentBondFlag = permanentBondFlag;
        }

        public String PermanentBondFlag
        {
            get { return permanentBondFlag; }
            set { this.permanentBondFlag = value; }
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
            set { this.bondEffDate = value; }
        }

        public String getBondStatus()
        {
            return bondStatus;
        }
        public void setBondStatus(String bondStatus)
        {
            this.bondStatus = bondStatus;
        }

        public String BondStatus
        {
            get { return bondStatus; }
            set { this.bondStatus = value; }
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
            set { this.bondStatusDate = value; }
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
            set { this.cashBondAmount = value; }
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
            set { this.cashBondPostedDate = value; }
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
            set { this.suretyBondAmount = value; }
        }

        public String getSuretyBondCompany()
        {
            return suretyBondCompany;
        }
        public void setSuretyBondCompany(String suretyBondCompany)
        {
            this.suretyBondCompany = suretyBondCompany;
        }

        public String SuretyBondCompany
        {
            get { return suretyBondCompany; }
            set { this.suretyBondCompany = value; }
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
            set { this.suretyBondExpiryDate = value; }
        }

        public String getSuretyBondNbr()
        {
            return suretyBondNbr;
        }
        public void setSuretyBondNbr(String suretyBondNbr)
        {
            this.suretyBondNbr = suretyBondNbr;
        }

        public String SuretyBondNbr
        {
            get { return suretyBondNbr; }
            set { this.suretyBondNbr = value; }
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
            set { this.createTs = value; }
        }

        public String getCreateUserId()
        {
            return createUserId;
        }
        public void setCreateUserId(String createUserId)
        {
            this.createUserId = createUserId;
        }

        public String CreateUserId
        {
            get { return createUserId; }
            set { this.createUserId = value; }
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
        /// Spelled with a lower-case "upd", unlike LastUpdTs in the other DTOs here, so any code
        /// that matches properties by exact name must use this spelling.
        /// </summary>
        public DateTime LastupdTs
        {
            get { return lastupdTs; }
            set { this.lastupdTs = value; }
        }

        public String getLastupdUserId()
        {
            return lastupdUserId;
        }
        public void setLastupdUserId(String lastupdUserId)
        {
            this.lastupdUserId = lastupdUserId;
        }

        public String LastupdUserId
        {
            get { return lastupdUserId; }
            set { this.lastupdUserId = value; }
        }

    }

}
