/*
 * Holds the values of one account search as a bag of fields, with each value exposed both as a
 * property and as a get/set method pair over the same private field. The Serializable attribute
 * lets formatters that honour it write out all eight private fields listed below. No value is
 * checked, and a fresh instance has zero in the numeric fields and DateTime.MinValue in InvoiceDt.
 */
using System;

namespace Utility.Standard.Dto.OO
{
	[System.Serializable()]
	public class SearchAccountDto
	{
        #region Private Variables

        /// <summary>
        /// These numeric fields are plain int, so a value such as 0012 is held as 12 and anything
        /// above 2,147,483,647 cannot be stored.
        /// </summary>
        private int accountNbr;
	    private int can;
	    private int ein;
	    private string accountName;
	    private int usdot;
	    /// <summary>
	    /// invoiceAmt is a double, so amounts are binary floating point; for example 0.1 plus 0.2
	    /// stored here is not exactly 0.3.
	    /// </summary>
	    private double invoiceAmt;
	    private DateTime invoiceDt;
        private int tin;

        #endregion

        public int AccountNbr
        {
            set { accountNbr = value; }
            get { return accountNbr; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int acc)
        {
            this.accountNbr = acc;
        }

        public int Can
        {
            set { can = value; }
            get { return can; }
        }

        public int getCan()
        {
            return can;
        }

        public void setCan(int i)
        {
            this.can = i;
        }

        public int Ein
        {
            set { ein = value; }
            get { return ein; }
        }

        public int getEin()
        {
            return ein;
        }
        /// <summary>
        /// setEin stores its argument in ein even though the parameter is named tin; it never
        /// touches the tin field, which only setTIN and the TIN property write.
        /// </summary>
        public void setEin(int tin)
        {
            this.ein = tin;
        }

        public string  AccountName
        {
            set { accountName = value; }
            get { return accountName; }
        }

        public string getAccountName()
        {
            return accountName;
        }
        public void setAccountName(string str)
        {
            this.accountName = str;
        }


        public int Usdot
        {
            set { usdot = value; }
            get { return usdot; }
        }

        public int getUsdot()
        {
            return usdot;
        }
        public void setUsdot(int str)
        {
            this.usdot = str;
        }


        public double InvoiceAmt
        {
            set { invoiceAmt = value; }
            get { return invoiceAmt; }
        }

        public double getInvoiceAmt()
        {
            return invoiceAmt;
        }
        public void setInvoiceAmt(double d)
        {
            this.invoiceAmt = d;
        }


        public DateTime InvoiceDt
        {
            set { invoiceDt = value; }
            get { return invoiceDt; }
        }

        public DateTime getInvoiceDt()
        {
            return invoiceDt;
        }
        public void setInvoiceDt(DateTime str)
        {
            this.invoiceDt = str;
        }

        public int TIN
        {
            set { tin = value; }
            get { return tin; }
        }

        public int getTIN()
        {
            return tin;
        }

        public void setTIN(int value)
        {
            tin = value;
        }



        ///<summary>
        /// Default class constructor
        ///</summary>
        public SearchAccountDto() { }
	}
}
