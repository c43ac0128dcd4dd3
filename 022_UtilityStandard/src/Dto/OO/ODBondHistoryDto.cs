/*
 * Holds one history entry for a bond. It carries the same account, date, cash, surety, bondholder,
 * comment and audit fields as ODBondDto, plus an int bondUID that ODBondDto does not have. Each
 * value has a getX/setX pair and a property over the same private field, so both routes always
 * agree. Nothing in the class copies values from an ODBondDto, so whatever builds an entry must
 * set every field itself, bondUID included. There is no validation and no required order of calls.
 * Unset dates read as DateTime.MinValue, unset numbers as 0 and unset strings as null.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class ODBondHistoryDto
    {
        private int accNo;
        /// <summary>
        /// An int, so an entry whose bondUID was never set reads as 0. A caller that relies on this
        /// value to tell entries apart must set it explicitly.
        /// </summary>
        private int bondUID;
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null,
        /// and the same holds for every date field below.
        /// </summary>
        private DateTime bondEffDate;
        private String bondStatus;
        private DateTime bondStatusDate;
        /// <summary>
        /// The amounts are decimal, which keeps currency values exact in base 10.
        /// </summary>
        private decimal cashBondAmount;
        private DateTime cashBondPostedDate;
        private decimal suretyBondAmount;
        private String suretyBondCompany;
        private DateTime suretyBondExpiryDate;
        private String suretyBondNbr;
        private DateTime createTs;
        private String createUserId;
        private DateTime lastupdTs;
        private String lastupdUserId;
        /// <summary>
        /// These three use the lowercase string alias while the rest use String. Both are
        /// System.String, so mixing them changes nothing.
        /// </summary>
        private string cashBondNo;
        private string bondholderName;
        private string comment;

        //getters and setters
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

        /// <summary>
        /// getBondUID, setBondUID and the BondUID property all read and write bondUID, so a value
        /// set one way is returned by the others.
        /// </summary>
        public int getBondUID()
        {
            return this.bondUID;
        }
        public void setBondUID(int bondUID)
        {
            this.bondUID = bondUID;

        }
        public int BondUID
        {
            get { return this.bondUID; }
            set { this.bondUID = value; }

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
        /// Status text is stored as given, with no check of allowed values. bondStatusDate is
        /// separate and must be set on its own when the status changes.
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

        /// <summary>
        /// Setting the status date does not change bondStatus, and setting bondStatus does not
        /// change this date; each is stored as passed in.
        /// </summary>
        public DateTime BondStatusDate
        {
            get { return this.bondStatusDate; }
            set { this.bondStatusDate = value; }
        }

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
        /// Neither amount is checked for sign or compared with the other, so zero and negative
        /// values are kept as given.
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
        /// The expiry date is not checked against the effective date, so any pair of dates is
        /// accepted.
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

        /// <summary>
        /// The creation stamp is plain state here; nothing in the class sets it automatically when
        /// an entry is built.
        /// </summary>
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
        /// lastupdTs changes only through its own setter or property, never as a side effect of
        /// setting another field.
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
        /// The cash bond number is kept as text, so the characters set, leading zeros included,
        /// come back unchanged.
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
        /// The comment has no length limit here; null and empty strings are both stored and
        /// returned as given.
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
