/*
 * Carries the values of one bond record: cash-bond and surety-bond amounts, dates and identifiers,
 * a holder name and comment, and creation and last-update stamps. Each value has a get/set method
 * pair and a property over the same field, so either style reads what the other wrote. The class
 * only stores what callers assign and derives nothing.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Unlike ODAnnualTripDto and ODBridgeDto, this class defines no string conversion or equals
    /// method, so comparing two instances falls back to reference equality.
    /// </summary>
    public class ODBondDto
    {
        private int accNo;
        /// <summary>
        /// DateTime fields cannot be null and read as DateTime.MinValue until set, so MinValue is
        /// the only way to recognise a date that was never assigned.
        /// </summary>
        private DateTime bondEffDate;
        /// <summary>
        /// String fields start as null, and no accessor turns null into an empty string.
        /// </summary>
        private String bondStatus;
        private DateTime bondStatusDate;
        /// <summary>
        /// Decimal amounts start at 0, which cannot be told apart from an explicit zero amount.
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
        private String cashBondNo;
        private String bondholderName;
        private string comment;

        /// <summary>
        /// The get/set pairs and the properties are interchangeable: a value written through
        /// setAccNo is returned by AccNo, and the reverse.
        /// </summary>
        public int getAccNo()
        {
            return accNo;
        }

        /// <summary>
        /// The parameter has the same name as the field, so this.accNo is needed. Without it, the
        /// parameter would be assigned to itself and the field would stay unchanged, and the same
        /// holds for every setter in this class.
        /// </summary>
        public void setAccNo(int accNo)
        {
            this.accNo = accNo;
        }

        public int AccNo
        {
            get { return accNo; }
            set { accNo = value; }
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

        /// <summary>
        /// Amounts are kept as decimal, so a value such as 0.10 is stored exactly, with no binary
        /// rounding.
        /// </summary>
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
            set { suretyBondNbr = value; }
        }

        /// <summary>
        /// CreateTs and LastupdTs are separate fields, and setting one never changes the other.
        /// </summary>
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
            set { createUserId = value; }
        }

        /// <summary>
        /// These members spell "upd" in lower case (LastupdTs, LastupdUserId), while
        /// ODAnnualTripDto uses LastUpdTs. Mapping by member name must use this exact spelling.
        /// </summary>
        public DateTime getLastupdTs()
        {
            return lastupdTs;
        }

        public void setLastupdTs(DateTime lastupdTs)
        {
            this.lastupdTs = lastupdTs;
        }

        public DateTime LastupdTs
        {
            get { return lastupdTs; }
            set { lastupdTs = value; }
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
            set { lastupdUserId = value; }
        }

        public String getCashBondNo()
        {
            return cashBondNo;
        }

        public void setCashBondNo(String cashBondNo)
        {
            this.cashBondNo = cashBondNo;
        }

        public String CashBondNo
        {
            get { return cashBondNo; }
            set { cashBondNo = value; }
        }

        public String getBondholderName()
        {
            return bondholderName;
        }

        public void setBondholderName(String bondholderName)
        {
            this.bondholderName = bondholderName;
        }

        public String BondholderName
        {
            get { return bondholderName; }
            set { bondholderName = value; }
        }

        public string getComment()
        {
            return comment;
        }

        public void setComment(string comment)
        {
            this.comment = comment;
        }

        /// <summary>
        /// Comment is declared with the string keyword while the other text fields use String; both
        /// mean System.String and behave the same.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
