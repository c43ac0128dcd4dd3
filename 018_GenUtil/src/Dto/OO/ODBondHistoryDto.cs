/*
 * Holds one bond history entry: the same bond values as ODBondDto plus a BondUID, stored as plain
 * fields. Each value can be read and written through a get/set pair or through a property, both
 * backed by one field. No method here combines, validates or converts the values, and with no
 * equals override, two instances compare by reference.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The members match ODBondDto's except for the added BondUID. The two classes are not related
    /// by inheritance, so neither can be passed where the other is expected.
    /// </summary>
    public class ODBondHistoryDto
    {
        private int accNo;
        /// <summary>
        /// BondUID starts at 0, so an entry whose id was never assigned reads as 0.
        /// </summary>
        private int bondUID;
        private DateTime bondEffDate;
        /// <summary>
        /// Text fields use the string keyword, which is the same System.String type that ODBondDto
        /// declares as String.
        /// </summary>
        private string bondStatus;
        private DateTime bondStatusDate;
        /// <summary>
        /// Decimal amounts start at 0, and every DateTime field starts at DateTime.MinValue until
        /// set.
        /// </summary>
        private decimal cashBondAmount;
        private DateTime cashBondPostedDate;
        private decimal suretyBondAmount;
        private string suretyBondCompany;
        private DateTime suretyBondExpiryDate;
        private string suretyBondNbr;
        /// <summary>
        /// CreateTs and LastupdTs are independent, and no setter here updates one when the other
        /// changes.
        /// </summary>
        private DateTime createTs;
        private string createUserId;
        private DateTime lastupdTs;
        private string lastupdUserId;
        private string cashBondNo;
        /// <summary>
        /// Like every reference-type field here, this starts as null, and the getter returns null
        /// until something is set.
        /// </summary>
        private string bondholderName;
        private string comment;

        public int getAccNo()
        {
            return accNo;
        }

        /// <summary>
        /// The parameter has the same name as the field, so the this. prefix is what makes the
        /// assignment reach the field; this applies to every setter in the class.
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

        public int getBondUID()
        {
            return bondUID;
        }

        public void setBondUID(int bondUID)
        {
            this.bondUID = bondUID;
        }

        /// <summary>
        /// The property and getBondUID/setBondUID share one field, so both always report the same
        /// id.
        /// </summary>
        public int BondUID
        {
            get { return bondUID; }
            set { bondUID = value; }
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

        /// <summary>
        /// The lower-case "upd" spelling matches ODBondDto, so members with the same names line up
        /// between the two classes.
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

        public string getLastupdUserId()
        {
            return lastupdUserId;
        }

        public void setLastupdUserId(string lastupdUserId)
        {
            this.lastupdUserId = lastupdUserId;
        }

        public string LastupdUserId
        {
            get { return lastupdUserId; }
            set { lastupdUserId = value; }
        }

        public string getCashBondNo()
        {
            return cashBondNo;
        }

        public void setCashBondNo(string cashBondNo)
        {
            this.cashBondNo = cashBondNo;
        }

        public string CashBondNo
        {
            get { return cashBondNo; }
            set { cashBondNo = value; }
        }

        public string getBondholderName()
        {
            return bondholderName;
        }

        public void setBondholderName(string bondholderName)
        {
            this.bondholderName = bondholderName;
        }

        public string BondholderName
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
        /// Comment follows the same pattern as the other members, with a property and a get/set
        /// pair over one field.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
