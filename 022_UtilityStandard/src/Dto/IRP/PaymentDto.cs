/*
 * Holds one payment's identifiers, user and office fields, six tender amounts and timestamps, each
 * reachable through a property and a get/set method pair that share one backing field. TotalPay
 * and PayAmount derive sums from the amounts, and PayDate formats the last update time. getString
 * turns twenty of the fields into a "##"-joined string of individually encrypted values via
 * DtoEncryptDecrypt, and setObject reverses it by position, so both must list the same fields in
 * the same order. InvoiceNbr, OfficeId, WorkStationId, ActualPaidM and PaymentStatus are not part
 * of that string and are left untouched by setObject.
 */
using System;
using Utility.Standard.Util;

#pragma warning disable
namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Holds data of Payment.
	/// </summary>
	[Serializable]
	public class PaymentDto
	{
		#region Private Data Members
		/// <summary>
		/// Each property and its matching get/set methods read and write the same field, so a value
		/// set through one is seen through the other.
		/// </summary>
		private int financialTrans;
		private int payRefNbr;
		private int invoiceNbr;
		private string userid;
		private string officeId;
		private string workStationId;
		private DateTime openTs;
		private decimal payCashM;
		private decimal actualPaidM;
		private decimal payWireTfrM;
		private decimal payCheckM;
		private string comment;
		private decimal payCreditCardM;
		private decimal payEscrowM;
		private string payReceiptNbrInd;
		private string payWireTfrNbrInd;
		private string payCreditCardNbrInd;
		private int payEscrowNbrInd;
		private string payEscrowAppInd;
		private DateTime payReceiptDt;
		private int prepayId;
		private decimal prepayM;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		private string paymentStatus;
		#endregion
		#region Public Properties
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

	public int getFinancialTrans()
	{
		return financialTrans;
	}

	public void setFinancialTrans(int i)
	{
		financialTrans = i;
	}

	public int PayRefNbr
	{
			get
			{
				return payRefNbr;
			}
			set
			{
				payRefNbr = value;
			}
		}

	public int getPayRefNbr()
	{
		return payRefNbr;
	}

	public void setPayRefNbr(int i)
	{
		payRefNbr = i;
	}

	public int InvoiceNbr
	{
			get
			{
				return invoiceNbr;
			}
			set
			{
				invoiceNbr = value;
			}
		}

	public int getInvoiceNbr()
	{
		return invoiceNbr;
	}

	public void setInvoiceNbr(int i)
	{
		invoiceNbr = i;
	}

	public string Userid
	{
			get
			{
				return userid;
			}
			set
			{
				userid = value;
			}
		}

	public string getUserid()
	{
		return userid;
	}

	public void setUserid(string value)
	{
		userid = value;
	}

	public string OfficeId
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

	public string getOfficeId()
	{
		return officeId;
	}

	public void setOfficeId(string value)
	{
		officeId = value;
	}

	public string WorkStationId
	{
			get
			{
				return workStationId;
			}
			set
			{
				workStationId = value;
			}
		}

	public string getWorkStationId()
	{
		return workStationId;
	}

	public void setWorkStationId(string value)
	{
		workStationId = value;
	}

	public DateTime OpenTs
	{
			get
			{
				return openTs;
			}
			set
			{
				openTs = value;
			}
		}

	public DateTime getOpenTs()
	{
		return openTs;
	}

	public void setOpenTs(DateTime value)
	{
		openTs = value;
	}

	public decimal PayCashM
	{
			get
			{
				return payCashM;
			}
			set
			{
				payCashM = value;
			}
		}

	public decimal getPayCashM()
	{
		return payCashM;
	}

	public void setPayCashM(decimal f)
	{
		payCashM = f;
	}

	public decimal ActualPaidM
	{
			get
			{
				return actualPaidM;
			}
			set
			{
				actualPaidM = value;
			}
		}

	public decimal getActualPaidM()
	{
		return actualPaidM;
	}

	public void setActualPaidM(decimal f)
	{
		actualPaidM = f;
	}

	public decimal PayWireTfrM
	{
			get
			{
				return payWireTfrM;
			}
			set
			{
				payWireTfrM = value;
			}
		}

	public decimal getPayWireTfrM()
	{
		return payWireTfrM;
	}

	public void setPayWireTfrM(decimal f)
	{
		payWireTfrM = f;
	}

	public decimal PayCheckM
	{
			get
			{
				return payCheckM;
			}
			set
			{
				payCheckM = value;
			}
		}

	public decimal getPayCheckM()
	{
		return payCheckM;
	}

	public void setPayCheckM(decimal f)
	{
		payCheckM = f;
	}

	public string Comment
	{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

	public string getComment()
	{
		return comment;
	}

	public void setComment(string i)
	{
		comment = i;
	}

	public decimal PayCreditCardM
	{
			get
			{
				return payCreditCardM;
			}
			set
			{
				payCreditCardM = value;
			}
		}

	public decimal getPayCreditCardM()
	{
		return payCreditCardM;
	}

	public void setPayCreditCardM(decimal f)
	{
		payCreditCardM = f;
	}

	public decimal PayEscrowM
	{
			get
			{
				return payEscrowM;
			}
			set
			{
				payEscrowM = value;
			}
		}

	public decimal getPayEscrowM()
	{
		return payEscrowM;
	}

	public void setPayEscrowM(decimal f)
	{
		payEscrowM = f;
	}

	public string PayReceiptNbrInd
	{
			get
			{
				return payReceiptNbrInd;
			}
			set
			{
				payReceiptNbrInd = value;
			}
		}

	public string getPayReceiptNbrInd()
	{
		return payReceiptNbrInd;
	}

	public void setPayReceiptNbrInd(string value)
	{
		payReceiptNbrInd = value;
	}

	public string PayWireTfrNbrInd
	{
			get
			{
				return payWireTfrNbrInd;
			}
			set
			{
				payWireTfrNbrInd = value;
			}
		}

	public string getPayWireTfrNbrInd()
	{
		return payWireTfrNbrInd;
	}

	public void setPayWireTfrNbrInd(string value)
	{
		payWireTfrNbrInd = value;
	}

	public string PayCreditCardNbrInd
	{
			get
			{
				return payCreditCardNbrInd;
			}
			set
			{
				payCreditCardNbrInd = value;
			}
		}

	public string getPayCreditCardNbrInd()
	{
		return payCreditCardNbrInd;
	}

	public void setPayCreditCardNbrInd(string value)
	{
		payCreditCardNbrInd = value;
	}

	public int PayEscrowNbrInd
	{
			get
			{
				return payEscrowNbrInd;
			}
			set
			{
				payEscrowNbrInd = value;
			}
		}

	public int getPayEscrowNbrInd()
	{
		return payEscrowNbrInd;
	}

	public void setPayEscrowNbrInd(int value)
	{
		payEscrowNbrInd = value;
	}

	public string PayEscrowAppInd
	{
			get
			{
				return payEscrowAppInd;
			}
			set
			{
				payEscrowAppInd = value;
			}
		}

	public string getPayEscrowAppInd()
	{
		return payEscrowAppInd;
	}

	public void setPayEscrowAppInd(string value)
	{
		payEscrowAppInd = value;
	}

	public DateTime PayReceiptDt
	{
			get
			{
				return payReceiptDt;
			}
			set
			{
				payReceiptDt = value;
			}
		}

	public DateTime getPayReceiptDt()
	{
		return payReceiptDt;
	}

	public void setPayReceiptDt(DateTime date)
	{
		payReceiptDt = date;
	}

	public int PrepayId
	{
			get
			{
				return prepayId;
			}
			set
			{
				prepayId = value;
			}
		}

	public int getPrepayId()
	{
		return prepayId;
	}

	public void setPrepayId(int i)
	{
		prepayId = i;
	}

	public decimal PrepayM
	{
			get
			{
				return prepayM;
			}
			set
			{
				prepayM = value;
			}
		}

	public decimal getPrepayM()
	{
		return prepayM;
	}

	public void setPrepayM(decimal f)
	{
		prepayM = f;
	}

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

	public DateTime getLastUpdTs()
	{
		return lastUpdTs;
	}

	public void setLastUpdTs(DateTime timestamp)
	{
		lastUpdTs = timestamp;
	}

	public string LastUpdUserId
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

	public string getLastUpdUserId()
	{
		return lastUpdUserId;
	}

	public void setLastUpdUserId(string value)
	{
		lastUpdUserId = value;
	}

		/// <summary>
		/// Adds all six amount fields including prepayM; for cash 10, check 5 and prepay 3 it
		/// returns 18, where PayAmount returns 15.
		/// </summary>
		public decimal TotalPay
		{
			get
			{
				return payCashM +
					payWireTfrM +
					payCheckM +
					payCreditCardM +
					payEscrowM +
					prepayM;
			}
		}

	/// <summary>
	/// Read-only view of prepayM, the one amount PayAmount leaves out, so PayAmount plus
	/// PrePayAmount gives the same sum as TotalPay.
	/// </summary>
	public decimal PrePayAmount
	{
		get
		{
			return prepayM;
		}
	}

	public decimal PayAmount
	{
		get
		{
			return payCashM +
					   payWireTfrM +
					   payCheckM +
					   payCreditCardM +
					   payEscrowM;
		}
	}

	/// <summary>
	/// Formats lastUpdTs, not openTs or payReceiptDt, with ToShortDateString, so the text follows
	/// the current culture and an unset timestamp yields the short date of DateTime.MinValue.
	/// </summary>
	public string PayDate
	{
		get
		{
			return lastUpdTs.ToShortDateString();
		}
	}

	/// <summary>
	/// Has no get/set method pair and is neither written by getString nor read by setObject.
	/// </summary>
	public string PaymentStatus
	{
			get
			{
				return paymentStatus;
			}
			set
			{
				paymentStatus = value;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Each value is converted to text, encrypted on its own by stringEncryption and followed
		/// by "##", so the result ends with a separator after the twentieth field. Null strings and
		/// DateTime.MinValue dates become empty text, which setObject maps back to null and
		/// MinValue.
		/// </summary>
		public string getString()
		{
			String retString="";
			DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();
			
			try
			{
                retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getFinancialTrans())) + @"##";
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getPayRefNbr())) + @"##";
				// Strings are trimmed before encryption, so leading and trailing spaces do not
				// survive a round trip; Comment at position 7 is the one string passed without a
				// null check or trim.
				retString = retString + dtoObj.stringEncryption(((this.getUserid()) == null?"":this.getUserid().Trim())) + @"##";
                // Dates here use the default DateTime text, so the encoded form depends on the
                // culture current when getString runs.
                retString = retString + dtoObj.stringEncryption(this.getOpenTs()==DateTime.MinValue?"":Convert.ToString(this.getOpenTs())) + @"##";
				// Decimal.ToString is also culture-dependent, so the decimal separator written
				// here must be one that Decimal.Parse in setObject accepts under its own culture.
				retString = retString + dtoObj.stringEncryption(this.getPayCashM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayWireTfrM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayCheckM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getComment())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayCreditCardM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayEscrowM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(((this.getPayReceiptNbrInd()) == null?"":this.getPayReceiptNbrInd().Trim())) + @"##";
				retString = retString + dtoObj.stringEncryption(((this.getPayWireTfrNbrInd()) == null?"":this.getPayWireTfrNbrInd().Trim())) + @"##";
				retString = retString + dtoObj.stringEncryption(((this.getPayCreditCardNbrInd()) == null?"":this.getPayCreditCardNbrInd().Trim())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayEscrowNbrInd().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(((this.getPayEscrowAppInd()) == null?"":this.getPayEscrowAppInd().Trim())) + @"##";
                retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getPrepayId())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPrepayM().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPayReceiptDt()==DateTime.MinValue?"":this.getPayReceiptDt().ToString()) + @"##";
                // LastUpdTs has no MinValue check, so an unset value is written as the text of
                // DateTime.MinValue rather than as empty.
                retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getLastUpdTs())) + @"##";
				retString = retString + dtoObj.stringEncryption(((this.getLastUpdUserId()) == null?"":this.getLastUpdUserId().Trim())) + @"##";
			}
			catch(Exception exc)
			{
				throw exc;
			}
			return retString;
		}

		/// <summary>
		/// Decrypts the string into 20 slots with stringDecryption(addString, 20) and assigns them
		/// by position in getString's order, slot 0 to FinancialTrans through slot 19 to
		/// LastUpdUserId. A parse error is rethrown, and fields set before it keep their new
		/// values, so a failed call can leave the object partly updated.
		/// </summary>
		public void setObject(string addString)
		{
			// Must equal the number of values getString writes; adding a field means changing both
			// methods and this count.
			int len = 20;
			string[] strArray = new string[len];
			DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();
			try
			{
                strArray = dtoObj.stringDecryption(addString, len);
				// Int32.Parse and Decimal.Parse throw on empty text, so numeric slots must hold
				// numbers; getString always writes one, for example "0" for an unset amount.
				this.setFinancialTrans(Int32.Parse(strArray[0]));
				this.setPayRefNbr(Int32.Parse(strArray[1]));
				// Empty text becomes null for string fields, mirroring getString's null-to-empty
				// rule.
				this.setUserid(strArray[2].Equals("")?null:strArray[2].Trim());
				this.setOpenTs(strArray[3].Equals("")?DateTime.MinValue:StringUtil.ConvertToDateTime(strArray[3].Trim()));
				this.setPayCashM(Decimal.Parse(strArray[4]));
				this.setPayWireTfrM(Decimal.Parse(strArray[5]));
				this.setPayCheckM(Decimal.Parse(strArray[6]));
				// Comment is stored exactly as decoded, with no trim or empty-to-null mapping.
				this.setComment(strArray[7]);
				this.setPayCreditCardM(Decimal.Parse(strArray[8]));
				this.setPayEscrowM(Decimal.Parse(strArray[9]));
				this.setPayReceiptNbrInd(strArray[10].Equals("")?null:strArray[10].Trim());
				this.setPayWireTfrNbrInd(strArray[11].Equals("")?null:strArray[11].Trim());
				this.setPayCreditCardNbrInd(strArray[12].Equals("")?null:strArray[12].Trim());
				this.setPayEscrowNbrInd(Convert.ToInt32(strArray[13]));
				this.setPayEscrowAppInd(strArray[14].Equals("")?null:strArray[14].Trim());
				this.setPrepayId(Int32.Parse(strArray[15]));
				this.setPrepayM(Decimal.Parse(strArray[16]));
				// Slot 17 goes to StringUtil.ConvertToDateTime untrimmed, unlike slots 3 and 18.
				this.setPayReceiptDt(strArray[17].Equals("")?DateTime.MinValue:StringUtil.ConvertToDateTime(strArray[17]));
				this.setLastUpdTs(strArray[18].Equals("")?DateTime.MinValue:StringUtil.ConvertToDateTime(strArray[18].Trim()));
				this.setLastUpdUserId(strArray[19].Equals("")?null:strArray[19].Trim());
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Returns false for every argument. Its lower-case name makes it a separate method from
		/// Object.Equals, so Equals, GetHashCode and collection lookups keep reference behaviour.
		/// </summary>
		public bool equals(object o)
		{
			return false;
		}
		#endregion
	}
}
