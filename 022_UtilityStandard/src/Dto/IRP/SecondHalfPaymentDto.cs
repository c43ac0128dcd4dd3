using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	
	/// <summary>
	/// Second-half payment record for a fleet supplement. Each field is reachable through both a
	/// property and a get/set method over the same backing field. The record can write itself to a
	/// "##"-separated string of individually encrypted values (getString) and refill itself from
	/// one (setObject).
	/// </summary>
	[Serializable()]
	public class SecondHalfPaymentDto : System.Object
	{
		private int accountNbr;
		private short fltNbr;
		private short fltExpCcYy;
		private short fltExpMm;
		private short suppNbr;
		private int sessionNbr;
		private DateTime suppEffDt;
		private DateTime billDt;
		private DateTime receipDt;
		private DateTime invoiceDt;
		private DateTime paymentDt;
		private DateTime delinLetterDt;
		private DateTime createTS;
		private String createUserId;
		private DateTime lastUpdTs;
		private String lastUpdUserId;
		private int uId;
		private String officeId;
		/// <summary>
		/// Each instance builds its own logger, used only by getString and setObject.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(SecondHalfPaymentDto));
		private int financialTrans = 0;
		/// <summary>
		/// Amounts and the penalty percent start at zero and are decimal, so they stay exact in
		/// memory.
		/// </summary>
		private decimal secondHalfYrM=0.0m;
		private decimal firstHalfYrM=0.0m;
		private decimal penaltyPercent=0.0m;
		/// <summary>
		/// duesFeeOverF and latepayPenOverF start as one space, penaltyOverF as empty. getString
		/// trims all three, so a default " " comes back from setObject as "".
		/// </summary>
		private String duesFeeOverF=" ";
		private String penaltyOverF=""; 
		private String latepayPenOverF=" ";
		private String suppTypeInd="";
		private String suppStateInd="";
		private int invoiceNo = 0;
		
		/**
		* @return Returns the accountNbr.
		*/
		public int AccountNbr
		{
			get
			{
				return accountNbr;
			}

			set
			{
				accountNbr = value;
			}
		}

		/**
		* @return Returns the accountNbr.
		*/
		public int getAccountNbr()
		{
			return accountNbr;
		}

		/**
		* @param accountNbr The accountNbr to set.
		*/
		public void setAccountNbr(int i)
		{
			accountNbr = i;
		}

		/**
		* @return Returns the fltNbr.
		*/
		public short FltNbr
		{
			get
			{
				return fltNbr;
			}

			set
			{
				fltNbr = value;
			}
		}

		/**
		* @return Returns the fltNbr.
		*/
		public short getFltNbr()
		{
			return fltNbr;
		}

		/**
		* @param fltNbr The fltNbr to set.
		*/
		public void setFltNbr(short s)
		{
			fltNbr = s;
		}

		/**
		* @return Returns the fltExpCcYy.
		*/
		public short FltExpCcYy
		{
			get
			{
				return fltExpCcYy;
			}

			set
			{
				fltExpCcYy = value;
			}
		}

		/**
		* @return Returns the fltExpCcYy.
		*/
		public short getFltExpCcYy()
		{
			return fltExpCcYy;
		}

		/**
		* @param fltExpCcYy The fltExpCcYy to set.
		*/
		public void setFltExpCcYy(short s)
		{
			fltExpCcYy = s;
		}

		/**
		* @return Returns the fltExpMm.
		*/
		public short FltExpMm
		{
			get
			{
				return fltExpMm;
			}

			set
			{
				fltExpMm = value;
			}
		}

		/**
		* @return Returns the fltExpMm.
		*/
		public short getFltExpMm()
		{
			return fltExpMm;
		}

		/**
		* @param fltExpMm The fltExpMm to set.
		*/
		public void setFltExpMm(short s)
		{
			fltExpMm = s;
		}

		/**
		* @return Returns the suppNbr.
		*/
		public short SuppNbr
		{
			get
			{
				return suppNbr;
			}

			set
			{
				suppNbr = value;
			}
		}

		/**
		* @return Returns the suppNbr.
		*/
		public short getSuppNbr()
		{
			return suppNbr;
		}

		/**
		* @param suppNbr The suppNbr to set.
		*/
		public void setSuppNbr(short s)
		{
			suppNbr = s;
		}

		/**
		* @return Returns the sessionNbr.
		*/
		public int SessionNbr
		{
			get
			{
				return sessionNbr;
			}

			set
			{
				sessionNbr = value;
			}
		}

		/**
		* @return Returns the sessionNbr.
		*/
		public int getSessionNbr()
		{
			return sessionNbr;
		}

		/**
		* @param sessionNbr The sessionNbr to set.
		*/
		public void setSessionNbr(int i)
		{
			sessionNbr = i;
		}

		/**
		* @return Returns the financialTrans.
		*/
		public int FinancialTrans
		{
			get
			{
				return financialTrans;
			}

			set
			{
				financialTrans = value;
			}
		}

		/**
		* @return Returns the financialTrans.
		*/
		public int getFinancialTrans()
		{
			return financialTrans;
		}

		/**
		* @param financialTrans The financialTrans to set.
		*/
		public void setFinancialTrans(int i)
		{
			financialTrans = i;
		}

		/**
		* @return Returns the secondHalfYrM.
		*/
		public decimal SecondHalfYrM
		{
			get
			{
				return secondHalfYrM;
			}

			set
			{
				secondHalfYrM = value;
			}
		}

		/**
		* @return Returns the secondHalfYrM.
		*/
		public decimal getsecondHalfYrM()
		{
			return secondHalfYrM;
		}

		/**
		* @param secondHalfYrM The secondHalfYrM to set.
		*/
		public void setSecondHalfYrM(decimal HalfYrM)
		{
			secondHalfYrM = HalfYrM;
		}

		/**
		* @return Returns the firstHalfYrM.
		*/
		public decimal FirstHalfYrM
		{
			get
			{
				return firstHalfYrM;
			}

			set
			{
				firstHalfYrM = value;
			}
		}

		/**
		* @return Returns the firstHalfYrM.
		*/
		public decimal getFirstHalfYrM()
		{
			return firstHalfYrM;
		}

		/**
		* @param firstHalfYrM The firstHalfYrM to set.
		*/
		public void setFirstHalfYrM(decimal HalfYrM)
		{
			firstHalfYrM = HalfYrM;
		}

		/**
		* @return Returns the penaltyPercent.
		*/
		public decimal PenaltyPercent
		{
			get
			{
				return penaltyPercent;
			}

			set
			{
				penaltyPercent = value;
			}
		}

		/**
		* @return Returns the penaltyPercent.
		*/
		public decimal getPenaltyPercent()
		{
			return penaltyPercent;
		}

		/**
		* @param penaltyPercent The penaltyPercent to set.
		*/
		public void setPenaltyPercent(decimal d)
		{
			penaltyPercent = d;
		}

		/**
		* @return Returns the duesFeeOverF.
		*/
		public String DuesFeeOverF
		{
			get
			{
				return duesFeeOverF;
			}

			set
			{
				duesFeeOverF = value;
			}
		}

		/**
		* @return Returns the duesFeeOverF.
		*/
		public String getDuesFeeOverF()
		{
			return duesFeeOverF;
		}

		/**
		* @param duesFeeOverF The duesFeeOverF to set.
		*/
		public void setDuesFeeOverF(String string1)
		{
			duesFeeOverF = string1;
		}

		/**
		* @return Returns the penaltyOverF.
		*/
		public String PenaltyOverF
		{
			get
			{
				return penaltyOverF;
			}

			set
			{
				penaltyOverF = value;
			}
		}

		/**
		* @return Returns the penaltyOverF.
		*/
		public String getPenaltyOverF()
		{
			return penaltyOverF;
		}

		/**
		* @param penaltyOverF The penaltyOverF to set.
		*/
		public void setPenaltyOverF(String value)
		{
			penaltyOverF = value;
		}

		/**
		* @return Returns the latepayPenOverF.
		*/
		public String LatepayPenOverF
		{
			get
			{
				return latepayPenOverF;
			}

			set
			{
				latepayPenOverF = value;
			}
		}

		/**
		* @return Returns the latepayPenOverF.
		*/
		public String getLatepayPenOverF()
		{
			return latepayPenOverF;
		}

		/**
		* @param latepayPenOverF The latepayPenOverF to set.
		*/
		public void setLatepayPenOverF(String string1)
		{
			latepayPenOverF = string1;
		}

		/**
		* @return Returns the suppTypeInd.
		*/
		public String SuppTypeInd
		{
			get
			{
				return suppTypeInd;
			}

			set
			{
				suppTypeInd = value;
			}
		}

		/**
		* @return Returns the suppTypeInd.
		*/
		public String getSuppTypeInd()
		{
			return suppTypeInd;
		}

		/**
		* @param suppTypeInd The suppTypeInd to set.
		*/
		public void setSuppTypeInd(String value)
		{
			suppTypeInd = value;
		}

		/**
		* @return Returns the suppStateInd.
		*/
		public String SuppStateInd
		{
			get
			{
				return suppStateInd;
			}

			set
			{
				suppStateInd = value;
			}
		}

		/**
		* @return Returns the suppStateInd.
		*/
		public String getSuppStateInd()
		{
			return suppStateInd;
		}

		/**
		* @param suppStateInd The suppStateInd to set.
		*/
		public void setSuppStateInd(String value)
		{
			suppStateInd = value;
		}

		/**
		* @return Returns the invoiceNo.
		*/
		public int InvoiceNo
		{
			get
			{
				return invoiceNo;
			}

			set
			{
				invoiceNo = value;
			}
		}

		/**
		* @return Returns the invoiceNo.
		*/
		public int getinvoiceNo()
		{
			return invoiceNo;
		}

		/**
		* @param invoiceNo The invoiceNo to set.
		*/
		public void setInvoiceNo(int i)
		{
			invoiceNo = i;
		}

		/**
		* @return Returns the suppEffDt.
		*/
		public DateTime SuppEffDt
		{
			get
			{
				return suppEffDt;
			}

			set
			{
				suppEffDt = value;
			}
		}

		/**
		* @return Returns the suppEffDt.
		*/
		public DateTime getSuppEffDt()
		{
			return suppEffDt;
		}

		/**
		* @param suppEffDt The suppEffDt to set.
		*/
		public void setSuppEffDt(DateTime date)
		{
			suppEffDt = date;
		}

		/**
		* @return Returns the billDt.
		*/
		public DateTime BillDt
		{
			get
			{
				return billDt;
			}

			set
			{
				billDt = value;
			}
		}

		/**
		* @return Returns the billDt.
		*/
		public DateTime getBillDt()
		{
			return billDt;
		}

		/**
		* @param billDt The billDt to set.
		*/
		public void setBillDt(DateTime date)
		{
			billDt = date;
		}

		/**
		* @return Returns the receipDt.
		*/
		public DateTime ReceipDt
		{
			get
			{
				return receipDt;
			}

			set
			{
				receipDt = value;
			}
		}

		/**
		* @return Returns the receipDt.
		*/
		public DateTime getreceipDt()
		{
			return receipDt;
		}

		/**
		* @param receiptDt The receiptDt to set.
		*/
		public void setReceiptDt(DateTime receiptdate)
		{
			receipDt = receiptdate;
		}

		/**
		* @return Returns the invoiceDt.
		*/
		public DateTime InvoiceDt
		{
			get
			{
				return invoiceDt;
			}

			set
			{
				invoiceDt = value;
			}
		}

		/**
		* @return Returns the invoiceDt.
		*/
		public DateTime getInvoiceDt()
		{
			return invoiceDt;
		}

		/**
		* @param invoiceDt The date to set.
		*/
		public void setInvoiceDt(DateTime date)
		{
			invoiceDt = date;
		}

		/**
		* @return Returns the paymentDt.
		*/
		public DateTime PaymentDt
		{
			get
			{
				return paymentDt;
			}

			set
			{
				paymentDt = value;
			}
		}

		/**
		* @return Returns the paymentDt.
		*/
		public DateTime getPaymentDt()
		{
			return paymentDt;
		}

		/**
		* @param date The date to set.
		*/
		public void setPaymentDt(DateTime date)
		{
			paymentDt = date;
		}

		/**
		* @return Returns the delinLetterDt.
		*/
		public DateTime DelinLetterDt
		{
			get
			{
				return delinLetterDt;
			}

			set
			{
				delinLetterDt = value;
			}
		}

		/**
		* @return Returns the delinLetterDt.
		*/
		public DateTime getDelinLetterDt()
		{
			return delinLetterDt;
		}

		/**
		* @param date The date to set.
		*/
		public void setdelinLetterDt(DateTime date)
		{
			delinLetterDt = date;
		}

		/**
		* @return Returns the createTS.
		*/
		public DateTime CreateTS
		{
			get
			{
				return createTS;
			}

			set
			{
				createTS = value;
			}
		}

		/**
		* @return Returns the createTS.
		*/
		public DateTime getCreateTS()
		{
			return createTS;
		}

		/**
		* @param createTS The timestamp to set.
		*/
		public void setCreateTS(DateTime timestamp)
		{
			createTS = timestamp;
		}

		/**
		* @return Returns the createUserId.
		*/
		public String CreateUserId
		{
			get
			{
				return createUserId;
			}

			set
			{
				createUserId = value;
			}
		}

		/**
		* @return Returns the createUserId.
		*/
		public String getCreateUserId()
		{
			return createUserId;
		}

		/**
		* @param createUserId The createUserId to set.
		*/
		public void setCreateUserId(String string1)
		{
			createUserId = string1;
		}

		/**
		* @return Returns the lastUpdTs.
		*/
		public DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}

			set
			{
				lastUpdTs = value;
			}
		}

		/**
		* @return Returns the lastUpdTs.
		*/
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		/**
		* @param lastUpdTs The timestamp to set.
		*/
		public void setLastUpdTs(DateTime timestamp)
		{
			lastUpdTs = timestamp;
		}

		/**
		* @return Returns the lastUpdUserId.
		*/
		public String LastUpdUserId
		{
			get
			{
				return lastUpdUserId;
			}

			set
			{
				lastUpdUserId = value;
			}
		}

		/**
		* @return Returns the lastUpdUserId.
		*/
		public String getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		/**
		* @param lastUpdUserId The lastUpdUserId to set.
		*/
		public void setLastUpdUserId(String string1)
		{
			lastUpdUserId = string1;
		}

		/**
		* @return Returns the uId.
		*/
		public int UId
		{
			get
			{
				return uId;
			}

			set
			{
				this.uId = value;
			}
		}

		/**
		* @return Returns the uId.
		*/
		public int getUid()
		{
			return uId;
		}

		/**
		* @param uid The uId to set.
		*/
		public void setUid(int uid)
		{
			this.uId = uid;
		}

		/**
		* @return Returns the officeId.
		*/
		public String OfficeId
		{
			get
			{
				return officeId;
			}

			set
			{
				officeId = value;
			}
		}
		
		/*
		* Methods to create stringized form of the DTO and setting object with a stringized DTO
		*/
		public String getString()
		{
			String suppString = "";
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			logger.debug("start - SupplementDto.getString()");

			try
			{	
				// Numbers go through Convert.ToString, which never yields empty text, so setObject
				// can parse them back directly.
				suppString = encDec.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getFltNbr())) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getFltExpCcYy())) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getFltExpMm())) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";

				// Decimal text follows the current culture: 1234.5 may be written "1234.5" or
				// "1234,5". setObject reads it with Convert.ToDecimal under its own current
				// culture, so both ends must share a culture.
				suppString = suppString + encDec.stringEncryption(getsecondHalfYrM().ToString()) + "##";

				suppString = suppString + encDec.stringEncryption(Convert.ToString(getPenaltyPercent())) + "##";
				// A null string is written as empty, and every string is trimmed. setObject
				// therefore cannot tell null from empty and returns "".
				suppString = suppString + encDec.stringEncryption(getDuesFeeOverF() == null ? "" :  getDuesFeeOverF().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(getPenaltyOverF() == null ? "" :  getPenaltyOverF().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(getLatepayPenOverF() == null ? "" : getLatepayPenOverF().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getSessionNbr())) + "##";
				suppString = suppString + encDec.stringEncryption(getSuppTypeInd() == null ? "" :  getSuppTypeInd().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(getSuppStateInd() == null ? "" :  getSuppStateInd().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getinvoiceNo())) + "##";
				// An unset date (DateTime.MinValue) is written as empty, and setObject turns empty
				// back into MinValue. Other dates use DateTime.ToString in the current culture,
				// which drops fractions of a second, e.g. 10:15:30.750 comes back as 10:15:30.
				suppString = suppString + encDec.stringEncryption(getSuppEffDt() == DateTime.MinValue ? "" :  getSuppEffDt().ToString()) + "##";
				suppString = suppString + encDec.stringEncryption(getPaymentDt() == DateTime.MinValue ? "" :  getPaymentDt().ToString()) + "##";
				suppString = suppString + encDec.stringEncryption(getBillDt() == DateTime.MinValue ? "" :  getBillDt().ToString()) + "##";
				suppString = suppString + encDec.stringEncryption(getreceipDt() == DateTime.MinValue ? "" :  getreceipDt().ToString()) + "##";
				suppString = suppString + encDec.stringEncryption(getInvoiceDt() == DateTime.MinValue ? "" :  getInvoiceDt().ToString()) + "##";
				suppString = suppString + encDec.stringEncryption(getDelinLetterDt() == DateTime.MinValue ? "" :  getDelinLetterDt().ToString()) + "##";
				// CreateTS and LastUpdTs have no MinValue check and are always written as date
				// text, even when unset.
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getCreateTS())) + "##";
				suppString = suppString + encDec.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
				suppString = suppString + encDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
				suppString = suppString + encDec.stringEncryption(Convert.ToString(getUid())) + "##";
				suppString = suppString + encDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";

				
			}
			catch (Exception exc)
			{
				logger.fatal("Exception - Supplement.getString() : " + exc.Message,exc);
				throw exc;
			}
			logger.debug("end - Supplement.getString()" + suppString);
			return suppString;
		}

		/**
		* Fills the DTO from its stringized form
		* @param supplementString
		*/
		public void setObject(String supplementString)
		{
			// Must equal the number of fields getString writes.
			int suppDtoParams = 27;
			String[] suppDto = new String[suppDtoParams];
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			logger.debug("start - Supplement.setObject()");
			try
			{
				suppDto = encDec.stringDecryption(supplementString,suppDtoParams);
				// Convert.ToInt16 throws OverflowException outside -32768..32767, e.g. for
				// "40000". Convert.ToInt32 and Convert.ToDecimal throw FormatException on empty
				// text.
				setAccountNbr(Convert.ToInt32(suppDto[0]));
				setFltNbr(Convert.ToInt16(suppDto[1]));
				setFltExpCcYy(Convert.ToInt16(suppDto[2]));
				setFltExpMm(Convert.ToInt16(suppDto[3]));
				setSuppNbr(Convert.ToInt16(suppDto[4]));
				setFinancialTrans(Convert.ToInt32(suppDto[5]));

				// Position 6 is SecondHalfYrM. FirstHalfYrM is not in the string and keeps
				// whatever value this instance already has.
				setSecondHalfYrM(Convert.ToDecimal(suppDto[6]));
				
				setPenaltyPercent(Convert.ToDecimal(suppDto[7]));
				setDuesFeeOverF(suppDto[8].Trim());
				setPenaltyOverF(suppDto[9].Trim());
				setLatepayPenOverF(suppDto[10].Trim());
				setSessionNbr(Convert.ToInt32(suppDto[11]));
				setSuppTypeInd(suppDto[12].Trim());
				setSuppStateInd(suppDto[13].Trim());
				setInvoiceNo(Convert.ToInt32(suppDto[14]));
				// Empty text means an unset date, mirroring the MinValue check in getString.
				setSuppEffDt(suppDto[15].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(suppDto[15]));
				setPaymentDt(suppDto[16].Equals("") ? DateTime.MinValue :  StringUtil.ConvertToDateTime(suppDto[16]));
				setBillDt(suppDto[17].Equals("") ? DateTime.MinValue :  StringUtil.ConvertToDateTime(suppDto[17]));
				setReceiptDt(suppDto[18].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(suppDto[18]));
				setInvoiceDt(suppDto[19].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(suppDto[19]));
				setdelinLetterDt(suppDto[20].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(suppDto[20]));
				setCreateTS( StringUtil.ConvertToDateTime(suppDto[21]).Equals("") ? DateTime.MinValue :StringUtil.ConvertToDateTime(suppDto[21]) );
				setCreateUserId(suppDto[22].Trim());
				
				setLastUpdTs(StringUtil.ConvertToDateTime(suppDto[23]).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(suppDto[23]));
				setLastUpdUserId(suppDto[24].Trim());
				setUid(Convert.ToInt32(suppDto[25]));
				// OfficeId is assigned as decrypted, without Trim, unlike the other strings.
				// getString already trimmed it before writing.
				OfficeId = suppDto[26];

			}
			catch (Exception exc)
			{
				logger.fatal("Exception - SupplementDto.setObject() : " + exc.Message,exc);
				throw exc;
			}
			logger.debug("end - SupplementDto.setObject()");
		}

		
	
		public SecondHalfPaymentDto():base()
		{}
	}
}
