/*
 * Holds the values of one tear report entry: customer number, fleet number and expiry year and
 * month, tear number, issue, expiry and paid dates, and a supplement type and number. Every value
 * can be reached both as a property and as a get/set method pair. Both forms read and write the
 * same private field, so a change made through one is seen through the other. No member validates
 * or converts its input.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class TearReportDto
    {
        /// <summary>
        /// Held as an int, so the largest customer number it can store is 2147483647.
        /// </summary>
        private int customerNo;
        /// <summary>
        /// The short fields hold at most 32767, so a caller narrowing a larger number must check
        /// its range first.
        /// </summary>
        private short flNbr;
        private short flExpYear;
        private short flExpMon;
        private String tearNo;
        /// <summary>
        /// The three DateTime fields read DateTime.MinValue until set. Nothing in this class marks
        /// an unset date in any other way.
        /// </summary>
        private DateTime issueDate;
        private DateTime expDate;
        private String suppType;
        private short supNbr;
        private DateTime paidDate;
        public int CustomerNo
        {
            get { return customerNo; }
            set { this.customerNo = value; }
        }
        /// <summary>
        /// Returns the same field that the CustomerNo property exposes, so either style gives the
        /// same value.
        /// </summary>
        public int getCustomerNo()
        {
            return this.customerNo;
        }

        public void setCustomerNo(int customerNo)
        {
            this.customerNo = customerNo;
        }
        public short FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }
        public short getFlNbr()
        {
            return this.flNbr;
        }

        public void setFlNbr(short flNbr)
        {
            this.flNbr = flNbr;
        }
        public short FlExpYear
        {
            get { return flExpYear; }
            set { this.flExpYear = value; }
        }
        public short getFlExpYear()
        {
            return this.flExpYear;
        }

        public void setFlExpYear(short flExpYear)
        {
            this.flExpYear = flExpYear;
        }
        public short FlExpMon
        {
            get { return flExpMon; }
            set { this.flExpMon = value; }
        }
        public short getFlExpMon()
        {
            return this.flExpMon;
        }

        public void setFlExpMon(short flExpMon)
        {
            this.flExpMon = flExpMon;
        }
        /// <summary>
        /// Text values stay null until set, and no trimming or case change is done when they are
        /// stored.
        /// </summary>
        public String TearNo
        {
            get { return tearNo; }
            set { this.tearNo = value; }
        }
        public String getTearNo()
        {
            return this.tearNo;
        }

        public void setTearNo(String tearNo)
        {
            this.tearNo = tearNo;
        }
        public DateTime IssueDate
        {
            get { return issueDate; }
            set { this.issueDate = value; }
        }

        public DateTime getIssueDate()
        {
            return this.issueDate;
        }

        public void setIssueDate(DateTime issueDate)
        {
            this.issueDate = issueDate;
        }

        public DateTime ExpDate
        {
            get { return expDate; }
            set { this.expDate = value; }
        }

        public DateTime getExpDate()
        {
            return this.expDate;
        }

        public void setExpDate(DateTime expDate)
        {
            this.expDate = expDate;
        }

        public String SuppType
        {
            get { return suppType; }
            set { this.suppType = value; }
        }
        public String getSuppType()
        {
            return this.suppType;
        }

        public void setSuppType(String suppType)
        {
            this.suppType = suppType;
        }
        public short SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }
        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short supNbr)
        {
            this.supNbr = supNbr;
        }
        /// <summary>
        /// Reads and writes the same field as getPaidDate and setPaidDate.
        /// </summary>
        public DateTime PaidDate
        {
           get { return paidDate; }
            set { this.paidDate = value; }
        }
        public DateTime getPaidDate()
        {
            return this.paidDate;
        }

        public void setPaidDate(DateTime paidDate)
        {
            this.paidDate = paidDate;
        }
    }
}
