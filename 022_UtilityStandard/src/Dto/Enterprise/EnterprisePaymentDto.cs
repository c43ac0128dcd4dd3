/*
 * Holds one invoice row for an enterprise payment: invoice number and date, application type,
 * description, penalty and interest, amount, a row check flag and a priority. Each value can be
 * reached both through a get/set method pair and through a property, often under a different name,
 * over the same field, so a write through either is seen by both. reset clears a row for reuse,
 * and compareTo orders rows by invoice number.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class EnterprisePaymentDto
    {
        private int invoiceNbr;
        /// <summary>
        /// Kept as text; nothing here parses the date or checks its format.
        /// </summary>
        private String invoiceDt;
        private String appType;
        private String desc;
        private decimal penaltyAndInterest;
        private decimal amount;
        /// <summary>
        /// Starts as "N" and reset puts it back to "N"; the Checked property and getChkRow and
        /// setChkRow all use this field.
        /// </summary>
        private string chkRow = "N";
        private int priorityIndex;

        public EnterprisePaymentDto(){}

        /// <summary>
        /// Restores the defaults except priorityIndex, which keeps its current value. desc becomes
        /// an empty string while invoiceDt and appType become null, so a reset row differs from a
        /// new one, whose desc is null.
        /// </summary>
        public void reset(){
            chkRow = "N";
            invoiceNbr = 0;
            invoiceDt = null;
            appType = null;
            desc = "";
            penaltyAndInterest =0;
            amount=0;
        }

        public decimal getAmount()
        {
            return amount;
        }

        public String getAppType()
        {
            return appType;
        }

        public String getChkRow()
        {
            return chkRow;
        }

        public String getDesc()
        {
            return desc;
        }

        public String getInvoiceDt()
        {
            return invoiceDt;
        }

        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }

        public decimal getPenaltyAndInterest()
        {
            return penaltyAndInterest;
        }

        public void setAmount(decimal d)
        {
            amount = d;
        }

        public void setAppType(String apptype)
        {
            appType = apptype;
        }

        public void setChkRow(String chkrow)
        {
            chkRow = chkrow;
        }

        public void setDesc(String dec)
        {
            desc = dec;
        }

        public void setInvoiceDt(String date)
        {
            invoiceDt = date;
        }

        public void setInvoiceNbr(int i)
        {
            invoiceNbr = i;
        }
      
        public void setPenaltyAndInterest(decimal d)
        {
            penaltyAndInterest = d;
        }

        public int getPriorityIndex()
        {
            return priorityIndex;
        }

        public void setPriorityIndex(int i)
        {
            priorityIndex = i;
        }
        /// <summary>
        /// Returns the difference of the invoice numbers: 105 against 100 gives 5, a positive
        /// result, so this row sorts after the other, and equal numbers give 0.
        /// </summary>
        public int compareTo(EnterprisePaymentDto obj)
        {
            return this.invoiceNbr - obj.getInvoiceNbr();
        }

        /// <summary>
        /// PenaltyNinterest and InvoiceAmt are other names for penaltyAndInterest and amount, the
        /// fields behind getPenaltyAndInterest and getAmount.
        /// </summary>
        public decimal PenaltyNinterest
        {
            set
            {
                this.penaltyAndInterest = value;
            }
            get
            {
                return this.penaltyAndInterest;
            }
        }

        public decimal InvoiceAmt
        {
            set
            {
                this.amount = value;
            }
            get
            {
                return this.amount;
            }
        }

        public string Description
        {
            set
            {
                this.desc = value;
            }
            get
            {
                return this.desc;
            }
        }

        public string AppType
        {
            set
            {
                this.appType = value;
            }
            get
            {
                return this.appType;
            }
        }

        public string InvoiceDt
        {
            set
            {
                this.invoiceDt = value;
            }
            get
            {
                return this.invoiceDt;
            }
        }

        public int InvoiceNo
        {
            set
            {
                this.invoiceNbr = value;
            }
            get
            {
                return this.invoiceNbr;
            }
        }

        /// <summary>
        /// Checked and Priority are the property names for chkRow and priorityIndex.
        /// </summary>
        public string Checked
        {
            set
            {
                this.chkRow = value;
            }
            get
            {
                return this.chkRow;
            }
        }

        public int Priority
        {
            set
            {
                this.priorityIndex = value;
            }
            get
            {
                return this.priorityIndex;
            }
        }

    }
}
