/*
 * Holds one monthly statement record and converts it to and from an encrypted text form. Each
 * value has one private field, reached both by a property and by a get/set method pair, so both
 * styles read and write the same value. getString encrypts sixteen of the fields one at a time in
 * a fixed order and ends each part with "##". setObject has DtoEncryptDecrypt split and decrypt
 * such a string into sixteen parts and reads them back by position. Both methods must keep the
 * same order, and both use an empty part for an unset date.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODMonthlyStmtDto
    {
        /// <summary>
        /// Each instance creates its own logger, which only setObject and getString use to trace
        /// their start and end and to log failures.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ODMonthlyStmtDto));

        #region "Constructor"
        public ODMonthlyStmtDto()
		{
		}	
		
		#endregion "Constructor"

		#region "Property set, get houtine"

		/// <summary>
		/// Account number is part 0 of the encoded string, followed by invoice year, invoice month
		/// and control number as parts 1 to 3.
		/// </summary>
		private int accountNbr;
		
		public int AccountNbr
		{
			get { return accountNbr;}
			set { accountNbr = value;}
		}
		
		public int getAccountNbr()
		{
			return accountNbr;
		}
		
		public void setAccountNbr( int value )
		{
			accountNbr = value;
		}

		/// <summary>
		/// Neither getString nor setObject carries this value, so it is lost when a record is
		/// copied through the encoded string; registrantname and tin behave the same way.
		/// </summary>
		private int can;
		
		public int Can
		{
			get { return can;}
			set { can = value;}
		}
		
		public int getCan()
		{
			return can;
		}
		
		public void setCan( int value )
		{
			can = value;
		}

		private string registrantname;
		
		public string RegistraNtname
		{
			get { return registrantname;}
			set { registrantname = value;}
		}
		
		public string getRegistraNtname()
		{
			return registrantname;
		}
		
		public void setRegistraNtname( string value )
		{
			registrantname = value;
		}

		private int invoiceYear;
		
		public int InvoiceYear
		{
			get { return invoiceYear;}
			set { invoiceYear = value;}
		}
		
		public int getInvoiceYear()
		{
			return invoiceYear;
		}
		
		public void setInvoiceYear( int value )
		{
			invoiceYear = value;
		}

		private int invoiceMm;
		
		public int InvoiceMm
		{
			get { return invoiceMm;}
			set { invoiceMm = value;}
		}
		
		public int getInvoiceMm()
		{
			return invoiceMm;
		}
		
		public void setInvoiceMm( int value )
		{
			invoiceMm = value;
		}

		private int controlNbr;
		
		public int ControlNbr
		{
			get { return controlNbr;}
			set { controlNbr = value;}
		}
		
		public int getControlNbr()
		{
			return controlNbr;
		}
		
		public void setControlNbr( int value )
		{
			controlNbr = value;
		}

		/// <summary>
		/// Written with exactly two decimals, so a round trip through the encoded string rounds the
		/// amount, for example 3.14159 becomes "3.14" and 10.5 becomes "10.50".
		/// </summary>
		private double totalAmtDue;
		
		public double TotalAmtDue
		{
			get { return totalAmtDue;}
			set { totalAmtDue = value;}
		}
		
		public double getTotalAmtDue()
		{
			return totalAmtDue;
		}
		
		public void setTotalAmtDue( double value )
		{
			totalAmtDue = value;
		}

		/// <summary>
		/// A value of DateTime.MinValue, which is also the default when the date is never set, is
		/// written as an empty part and read back as DateTime.MinValue.
		/// </summary>
		private DateTime stmt_Dt;
		
		public DateTime Stmt_Dt
		{
			get { return stmt_Dt;}
			set { stmt_Dt = value;}
		}
		
		public DateTime getStmt_Dt()
		{
			return stmt_Dt;
		}
		
		public void setStmt_Dt( DateTime value )
		{
			stmt_Dt = value;
		}

		private string stmt_delivery_type;
		
		public string Stmt_Delivery_Type
		{
			get { return stmt_delivery_type;}
			set { stmt_delivery_type = value;}
		}
		
		public string getStmt_Delivery_Type()
		{
			return stmt_delivery_type;
		}
		
		public void setStmt_Delivery_Type( string value )
		{
			stmt_delivery_type = value;
		}

		private double totalAmt_recovered;
		
		public double TotalAmt_Recovered
		{
			get { return totalAmt_recovered;}
			set { totalAmt_recovered = value;}
		}
		
		public double getTotalAmt_Recovered()
		{
			return totalAmt_recovered;
		}
		
		public void setTotalAmt_Recovered( double value )
		{
			totalAmt_recovered = value;
		}

		private string comment;
		
		public string Comment
		{
			get { return comment;}
			set { comment = value;}
		}
		
		public string getComment()
		{
			return comment;
		}
		
		public void setComment( string value )
		{
			comment = value;
		}

		/// <summary>
		/// Unlike the other three dates, this timestamp is encoded with StringUtil.DateTimeToString
		/// rather than StringUtil.DateToString.
		/// </summary>
		private DateTime lastUpdTs;
		
		public DateTime LastUpdTs
		{
			get { return lastUpdTs;}
			set { lastUpdTs = value;}
		}
		
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		
		public void setLastUpdTs( DateTime value )
		{
			lastUpdTs = value;
		}

		private string lastUpdUserId;
		
		public string LastUpdUserId
		{
			get { return lastUpdUserId;}
			set { lastUpdUserId = value;}
		}
		
		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}
		
		public void setLastUpdUserId( string value )
		{
			lastUpdUserId = value;
		}

		private DateTime paymentDt;
		
		public DateTime PaymentDt
		{
			get { return paymentDt;}
			set { paymentDt = value;}
		}
		
		public DateTime getPaymentDt()
		{
			return paymentDt;
		}
		
		public void setPaymentDt( DateTime value )
		{
			paymentDt = value;
		}

		private double penaltyM;
		
		public double PenaltyM
		{
			get { return penaltyM;}
			set { penaltyM = value;}
		}
		
		public double getPenaltyM()
		{
			return penaltyM;
		}
		
		public void setPenaltyM( double value )
		{
			penaltyM = value;
		}

		private DateTime dueDt;
		
		public DateTime DueDt
		{
			get { return dueDt;}
			set { dueDt = value;}
		}
		
		public DateTime getDueDt()
		{
			return dueDt;
		}
		
		public void setDueDt( DateTime value )
		{
			dueDt = value;
		}

		private double interestAmt;
		
		public double InterestAmt
		{
			get { return interestAmt;}
			set { interestAmt = value;}
		}
		
		public double getInterestAmt()
		{
			return interestAmt;
		}
		
		public void setInterestAmt( double value )
		{
			interestAmt = value;
		}

		private string stmt_Status;
		
		public string Stmt_Status
		{
			get { return stmt_Status;}
			set { stmt_Status = value;}
		}
		
		public string getStmt_Status()
		{
			return stmt_Status;
		}
		
		public void setStmt_Status( string value )
		{
			stmt_Status = value;
		}

		private int tin;
		
		public int TIN
		{
			get { return tin;}
			set { tin = value;}
		}
		
		public int getTIN()
		{
			return tin;
		}
		
		public void setTIN( int value )
		{
			tin = value;
		}

		#endregion "Property set, get houtine"

		#region "Form & String Return Formatting Methods"

		/// <summary>
		/// Fields are set one after another as parts are converted, so if a later part fails to
		/// convert, the earlier fields keep their new values and the object is left partly updated.
		/// The exception is logged as fatal and thrown again.
		/// </summary>
		public void setObject(string encryptString)
		{
			// Must equal the number of parts getString writes. Adding a field means changing this
			// count, the index mapping below and getString together.
			int totCnt = 16;
			String[] tmpArr = new string[totCnt];
			DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();
			
			logger.debug("start - ODMonthlyStmtDto.setObject()");
			
			try
			{
				tmpArr = enDec.stringDecryption(encryptString, totCnt);
				this.setAccountNbr(Convert.ToInt32(tmpArr[0]));
				this.setInvoiceYear(Convert.ToInt32(tmpArr[1]));
				this.setInvoiceMm(Convert.ToInt32(tmpArr[2]));
				this.setControlNbr(Convert.ToInt32(tmpArr[3]));
				this.setTotalAmtDue(Convert.ToDouble(tmpArr[4]));
				// An empty part maps back to DateTime.MinValue, mirroring how getString writes an
				// unset date. Any other text must be parseable by Convert.ToDateTime.
				this.setStmt_Dt(tmpArr[5].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tmpArr[5]));
				// Text parts are stored as decrypted. getString has already trimmed them and
				// written null as an empty part.
				this.setStmt_Delivery_Type(tmpArr[6]);
				this.setTotalAmt_Recovered(Convert.ToDouble(tmpArr[7]));
                this.setPaymentDt(tmpArr[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tmpArr[8]));
                this.setPenaltyM(Convert.ToDouble(tmpArr[9]));
				this.setDueDt(tmpArr[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tmpArr[10]));
				this.setInterestAmt(Convert.ToDouble(tmpArr[11]));
				this.setStmt_Status(tmpArr[12]);
				this.setComment(tmpArr[13]);
                // Convert.ToDateTime has to accept the StringUtil.DateTimeToString output that
                // getString writes for this part.
                this.setLastUpdTs(tmpArr[14].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tmpArr[14]));
                this.setLastUpdUserId(tmpArr[15]);
            }
			catch (Exception e)
			{
				logger.fatal("Exception - ODMonthlyStmtDto.setObject() : " + e.GetBaseException(), e);			
				throw e;
			}
			
			logger.debug("end - ODMonthlyStmtDto.setObject()");
		}

        /// <summary>
        /// Builds the result by encrypting each value separately and appending "##" after every
        /// part, including the last. A record with all defaults still yields sixteen parts. On any
        /// exception the error is logged and thrown again, and no partial string is returned.
        /// </summary>
        public string getString()
        {
            string rtnStr = "";
            DtoEncryptDecrypt enDec = new DtoEncryptDecrypt();

            logger.debug("start - ODMonthlyStmtDto.getString()");

            try
            {
                rtnStr = rtnStr + enDec.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(Convert.ToString(this.getInvoiceYear())) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(Convert.ToString(this.getInvoiceMm())) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(Convert.ToString(this.getControlNbr())) + "##";
                // The format always gives two decimals and at least one digit before the point, so
                // 0.5 becomes "0.50". It uses the current culture's decimal separator.
                rtnStr = rtnStr + enDec.stringEncryption(this.getTotalAmtDue().ToString("#################0.00")) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getStmt_Dt() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getStmt_Dt())) + "##";
                // Text fields are trimmed before encryption, so " E " is written as "E".
                rtnStr = rtnStr + enDec.stringEncryption(this.getStmt_Delivery_Type() == null ? "" : this.getStmt_Delivery_Type().Trim()) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getTotalAmt_Recovered().ToString("#################0.00")) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getPaymentDt()==DateTime.MinValue?"":StringUtil.DateToString(this.getPaymentDt())) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getPenaltyM().ToString("#################0.00")) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getDueDt() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getDueDt())) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getInterestAmt().ToString("#################0.00")) + "##";
                // Like the other text fields, a null status is written as an empty field.
                rtnStr = rtnStr + enDec.stringEncryption(this.getStmt_Status() == null ? "" : this.getStmt_Status().Trim()) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getComment() == null ? "" : this.getComment().Trim()) + "##";
                rtnStr = rtnStr + enDec.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                // Unlike the other text fields, the user id is not trimmed, so surrounding spaces
                // are kept.
                rtnStr = rtnStr + enDec.stringEncryption(this.getLastUpdUserId() == null ? "" : Convert.ToString(this.getLastUpdUserId())) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODMonthlyStmtDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODMonthlyStmtDto.getString()");

            return rtnStr;
        }

		#endregion "Form & String Return Formatting Methods"
	}
}
