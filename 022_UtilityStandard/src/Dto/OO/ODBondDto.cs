/*
 * Holds one bond record for an account as plain mutable state: account number, effective and
 * status dates, cash and surety bond details, bondholder name, comment and create/update audit
 * stamps. Each value can be reached two ways, through a getX/setX method pair and through a C#
 * property. Both routes read and write the same private field, so a value set through one is seen
 * through the other. No member validates, copies or converts anything, and calls may come in any
 * order. Unset DateTime fields read as DateTime.MinValue, unset decimals as 0 and unset strings as
 * null.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class ODBondDto
    {
        /// <summary>
        /// A plain int, so an account number that was never set reads as 0 and cannot be told apart
        /// from an explicit 0.
        /// </summary>
        private int accNo;
        /// <summary>
        /// DateTime is a value type, so an unset date here reads as DateTime.MinValue rather than
        /// null; every date field in the class behaves this way.
        /// </summary>
        private DateTime bondEffDate;
        private String bondStatus;
        private DateTime bondStatusDate;
        /// <summary>
        /// Cash and surety amounts are decimal, so currency values keep exact base-10 digits (0.10
        /// + 0.20 is exactly 0.30) instead of binary rounding.
        /// </summary>
        private decimal cashBondAmount;
        private DateTime cashBondPostedDate;
        private decimal suretyBondAmount;
        private String suretyBondCompany;
        private DateTime suretyBondExpiryDate;
        private String suretyBondNbr;
        /// <summary>
        /// The audit stamps are only stored here. Setting another field does not touch them, so
        /// whoever builds or changes the record must fill them in.
        /// </summary>
        private DateTime createTs;
        private String createUserId;
        private DateTime lastupdTs;
        private String lastupdUserId;
        /// <summary>
        /// Declared with the lowercase string alias while its neighbours use String. Both name
        /// System.String, so there is no difference in behaviour.
        /// </summary>
        private string cashBondNo;
        private String bondholderName;
        private String comment;

        /// <summary>
        /// getAccNo/setAccNo and the AccNo property below all go through accNo, and the same
        /// three-way pattern repeats for every field in the class.
        /// </summary>
        public int getAccNo()
        {
            return this.accNo;
        }
        public void setAccNo(int accNo)
        {
            this.accNo = accNo;
        }
        public int AccNo
        {
            get { return this.accNo; }
            set { this.accNo = value; }
        }

        public DateTime getBondEffDate()
        {
            return this.bondEffDate;
        }
        public void setBondEffDate(DateTime bondEffDate)
        {
            this.bondEffDate = bondEffDate;
        }

        public DateTime BondEffDate
        {
            get { return this.bondEffDate; }
            set { this.bondEffDate = value; }

        }

        /// <summary>
        /// Status text is stored exactly as given, with no check against a set of allowed values.
        /// Changing it does not update bondStatusDate, so a caller changing one must set the other
        /// itself.
        /// </summary>
        public String getBondStatus()
        {
            return this.bondStatus;
        }
        public void setBondStatus(String bondStatus)
        {
            this.bondStatus = bondStatus;
        }

        public String BondStatus
        {
            get { return this.bondStatus; }
            set { this.bondStatus = value; }
        }

        public DateTime getBondStatusDate()
        {
            return this.bondStatusDate;
        }
        public void setBondStatusDate(DateTime bondStatusDate)
        {
            this.bondStatusDate = bondStatusDate;
        }


        public DateTime BondStatusDate
        {
            get { return this.bondStatusDate; }
            set { this.bondStatusDate = value; }
        }

        /// <summary>
        /// No sign or range check: zero or negative amounts are stored and returned unchanged.
        /// </summary>
        public decimal getCashBondAmount()
        {

            return this.cashBondAmount;
        }
        public void setCashBondAmount(decimal cashBondAmount)
        {
            this.cashBondAmount = cashBondAmount;

        }

        public decimal CashBondAmount
        {
            get { return this.cashBondAmount; }
            set { this.cashBondAmount = value; }
        }

        public DateTime getCashBondPostedDate()
        {
            return this.cashBondPostedDate;
        }
        public void setCashBondPostedDate(DateTime cashBondPostedDate)
        {
            this.cashBondPostedDate = cashBondPostedDate;
        }

        public DateTime CashBondPostedDate
        {
            get { return this.cashBondPostedDate; }
            set { this.cashBondPostedDate = value; }
        }

        /// <summary>
        /// The surety amount is independent of cashBondAmount; nothing here sums them or requires
        /// one of them to be zero.
        /// </summary>
        public decimal getSuretyBondAmount()
        {
            return this.suretyBondAmount;
        }
        public void setSuretyBondAmount(decimal suretyBondAmount)
        {

            this.suretyBondAmount = suretyBondAmount;

        }
        public decimal SuretyBondAmount
        {
            get { return this.suretyBondAmount; }
            set { this.suretyBondAmount = value; }
        }

        public String getSuretyBondCompany()
        {
            return this.suretyBondCompany;
        }
        public void setSuretyBondCompany(String suretyBondCompany)
        {
            this.suretyBondCompany = suretyBondCompany;

        }
        public String SuretyBondCompany
        {
            get { return this.suretyBondCompany; }
            set { this.suretyBondCompany = value; }
        }

        /// <summary>
        /// The expiry date is not compared with BondEffDate or with the current time anywhere in
        /// the class, so an expiry earlier than the effective date is stored as given.
        /// </summary>
        public DateTime getSuretyBondExpiryDate()
        {
            return this.suretyBondExpiryDate;
        }

        public void setSuretyBondExpiryDate(DateTime suretyBondExpiryDate)
        {

            this.suretyBondExpiryDate = suretyBondExpiryDate;

        }
        public DateTime SuretyBondExpiryDate
        {
            get { return this.suretyBondExpiryDate; }
            set { this.suretyBondExpiryDate = value; }
        }

        public String getSuretyBondNbr()
        {
            return this.suretyBondNbr;
        }
        public void setSuretyBondNbr(String suretyBondNbr)
        {
            this.suretyBondNbr = suretyBondNbr;

        }
        public String SuretyBondNbr
        {
            get { return this.suretyBondNbr; }
            set { this.suretyBondNbr = value; }
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }
        public void setCreateTs(DateTime createTs)
        {
            this.createTs = createTs;

        }
        public DateTime CreateTs
        {
            get { return this.createTs; }
            set { this.createTs = value; }
        }

        public String getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(String createUserId)
        {
            this.createUserId = createUserId;

        }
        public String CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        /// <summary>
        /// lastupdTs changes only when it is set explicitly; the other setters leave it alone.
        /// </summary>
        public DateTime getLastupdTs()
        {
            return this.lastupdTs;
        }

        public void setLastupdTs(DateTime lastupdTs)
        {
            this.lastupdTs = lastupdTs;

        }
        public DateTime LastupdTs
        {
            get { return this.lastupdTs; }
            set { this.lastupdTs = value; }
        }

        public String getLastupdUserId()
        {
            return this.lastupdUserId;
        }
        public void setLastupdUserId(String lastupdUserId)
        {
            this.lastupdUserId = lastupdUserId;

        }
        public String LastupdUserId
        {
            get { return this.lastupdUserId; }
            set { this.lastupdUserId = value; }
        }

        /// <summary>
        /// The cash bond number is kept as text, so whatever characters are set, leading zeros
        /// included, come back unchanged.
        /// </summary>
        public string getCashBondNo()
        {
            return this.cashBondNo;
        }
        public void setCashBondNo(string cashBondNo)
        {
            this.cashBondNo = cashBondNo;
        }

        public string CashBondNo
        {
            get { return this.cashBondNo; }
            set { this.cashBondNo = value; }
        }
      
        
        public String getBondholderName()
        {
            return this.bondholderName;
        }
        public void setBondholderName(String bondholderName)
        {
            this.bondholderName = bondholderName;
        }

        public String BondholderName
        {
            get { return this.bondholderName; }
            set { this.bondholderName = value; }
        }

        /// <summary>
        /// The comment is kept at any length, and null and empty are both accepted and returned as
        /// given.
        /// </summary>
        public String getComment()
        {
            return this.comment;
        }
        public void setComment(String comment)
        {
            this.comment = comment;
        }

        public String Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

    }
}
