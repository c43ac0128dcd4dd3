/*
 * Holds one payment record: identifiers, audit stamps, an amount and an indicator string per
 * payment method, and a prepayment. Each value can be reached through a C# property or a
 * Java-style get/set pair over the same field. TotalPay and PayAmount recompute their sums from
 * the stored amounts on every read. getString flattens the 20 stored values into one string,
 * encrypting each with DtoEncryptDecrypt and ending each with "##". setObject asks the same helper
 * for exactly 20 decrypted parts and parses them by position, so both methods must keep one field
 * order, index for index.
 */
using System;
using GenUtil.Dto.Phoenix;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Marked serializable for runtime serialization; every field declared here is a value type or
	/// a string.
	/// </summary>
	[Serializable]
	public class PaymentDto : IrpDto
	{
		/// <summary>
		/// Integer keys; getString writes them with Convert.ToString and setObject reads them with
		/// int.Parse, so an empty or non-numeric part throws FormatException, while zero is written
		/// as the text "0".
		/// </summary>
		int financialTrans, payRefNbr;
		string userid;
		/// <summary>
		/// DateTime.MinValue means "not set": getString writes it as an empty part and setObject
		/// turns an empty part back into MinValue.
		/// </summary>
		DateTime openTs;

		/// <summary>
		/// The five method amounts, counting the next lines, are summed by both PayAmount and
		/// TotalPay.
		/// </summary>
		decimal payCashM, payWireTfrM, payCheckM;
		string comment;

		decimal payCreditCardM;
		decimal payEscrowM;
		/// <summary>
		/// getString trims these indicators and writes null as an empty part, and setObject turns
		/// an empty part back into null, so after a round trip null and "" are the same and
		/// surrounding blanks are gone.
		/// </summary>
		string payReceiptNbrInd;
		string payWireTfrNbrInd;
		string payCreditCardNbrInd;
		string payEscrowNbrInd;
		string payEscrowAppInd;
		/// <summary>
		/// Written with StringUtil.DateToString but read back with Convert.ToDateTime, so the text
		/// that helper produces has to stay parseable by Convert.ToDateTime.
		/// </summary>
		DateTime payReceiptDt;
		/// <summary>
		/// prepayM counts toward TotalPay but not PayAmount, and PrePayAmount returns it alone.
		/// </summary>
		int prepayId;
		decimal prepayM;

		/// <summary>
		/// Besides its audit role, lastUpdTs is the source of PayDate.
		/// </summary>
		DateTime lastUpdTs;
		string lastUpdUserId;

		/// <summary>
		/// Each property and its get/set pair read and write the same field, so the two styles can
		/// be mixed freely.
		/// </summary>
		public int FinancialTrans { get => financialTrans; set => financialTrans = value; }
		//set & get methods for financialTrans
		public int getFinancialTrans()
		{
			return this.financialTrans;
		}

		public void setFinancialTrans(int i)
		{
			this.financialTrans = i;
		}

		public int PayRefNbr { get => payRefNbr; set => payRefNbr = value; }
		//set & get methods for payRefNbr
		public int getPayRefNbr()
		{
			return this.payRefNbr;
		}

		public void setPayRefNbr(int i)
		{
			this.payRefNbr = i;
		}

		public string Userid { get => userid; set => userid = value; }
		//set & get methods for userid
		public string getUserid()
		{
			return this.userid;
		}

		public void setUserid(string value)
		{
			this.userid = value;
		}

		public DateTime OpenTs { get => openTs; set => openTs = value; }
		//set & get methods for openTs
		public DateTime getOpenTs()
		{
			return this.openTs;
		}

		public void setOpenTs(DateTime value)
		{
			this.openTs = value;
		}


		public decimal PayCashM { get => payCashM; set => payCashM = value; }
		//set & get methods for payCashM
		public decimal getPayCashM()
		{
			return this.payCashM;
		}

		public void setPayCashM(decimal f)
		{
			this.payCashM = f;
		}


		public decimal PayWireTfrM { get => payWireTfrM; set => payWireTfrM = value; }
		//set & get methods for payWireTfrM
		public decimal getPayWireTfrM()
		{
			return this.payWireTfrM;
		}

		public void setPayWireTfrM(decimal f)
		{
			this.payWireTfrM = f;
		}


		public decimal PayCheckM { get => payCheckM; set => payCheckM = value; }
		//set & get methods for payCheckM
		public decimal getPayCheckM()
		{
			return this.payCheckM;
		}

		public void setPayCheckM(decimal f)
		{
			this.payCheckM = f;
		}
		/// <summary>
		/// Unlike the other strings, comment is written without a null check or trim and read back
		/// as-is, so an empty part comes back as "" rather than null.
		/// </summary>
		public string Comment { get => comment; set => comment = value; }
		//set & get methods for comment
		public string getComment()
		{
			return this.comment;
		}

		public void setComment(string i)
		{
			this.comment = i;
		}


		public decimal PayCreditCardM { get => payCreditCardM; set => payCreditCardM = value; }

		public decimal getPayCreditCardM()
		{
			return payCreditCardM;
		}

		public void setPayCreditCardM(decimal f)
		{
			payCreditCardM = f;
		}


		public decimal PayEscrowM { get => payEscrowM; set => payEscrowM = value; }

		public decimal getPayEscrowM()
		{
			return payEscrowM;
		}

		public void setPayEscrowM(decimal f)
		{
			payEscrowM = f;
		}

		public string PayReceiptNbrInd { get => payReceiptNbrInd; set => payReceiptNbrInd = value; }

		public string getPayReceiptNbrInd()
		{
			return payReceiptNbrInd;
		}

		public void setPayReceiptNbrInd(string value)
		{
			payReceiptNbrInd = value;
		}

		public string PayWireTfrNbrInd { get => payWireTfrNbrInd; set => payWireTfrNbrInd = value; }


		public string getPayWireTfrNbrInd()
		{
			return payWireTfrNbrInd;
		}

		public void setPayWireTfrNbrInd(string value)
		{
			payWireTfrNbrInd = value;
		}

		public string PayCreditCardNbrInd { get => payCreditCardNbrInd; set => payCreditCardNbrInd = value; }


		public string getPayCreditCardNbrInd()
		{
			return payCreditCardNbrInd;
		}

		public void setPayCreditCardNbrInd(string value)
		{
			payCreditCardNbrInd = value;
		}

		public string PayEscrowNbrInd { get => payEscrowNbrInd; set => payEscrowNbrInd = value; }


		public string getPayEscrowNbrInd()
		{
			return payEscrowNbrInd;
		}

		public void setPayEscrowNbrInd(string value)
		{
			payEscrowNbrInd = value;
		}

		public string PayEscrowAppInd { get => payEscrowAppInd; set => payEscrowAppInd = value; }

		public string getPayEscrowAppInd()
		{
			return payEscrowAppInd;
		}

		public void setPayEscrowAppInd(string value)
		{
			payEscrowAppInd = value;
		}

		public DateTime PayReceiptDt { get => payReceiptDt; set => payReceiptDt = value; }
		//set & get methods for payReceiptDt
		public DateTime getPayReceiptDt()
		{
			return this.payReceiptDt;
		}

		public void setPayReceiptDt(DateTime date)
		{
			this.payReceiptDt = date;
		}

		public int PrepayId { get => prepayId; set => prepayId = value; }
		//set & get methods for prepayId
		public int getPrepayId()
		{
			return this.prepayId;
		}

		public void setPrepayId(int i)
		{
			this.prepayId = i;
		}

		public decimal PrepayM { get => prepayM; set => prepayM = value; }
		//set & get methods for prepayM
		public decimal getPrepayM()
		{
			return this.prepayM;
		}

		public void setPrepayM(decimal f)
		{
			this.prepayM = f;
		}

		public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
		//set & get methods for lastUpdTs
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}

		public void setLastUpdTs(DateTime timestamp)
		{
			this.lastUpdTs = timestamp;
		}

		public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
		//set & get methods for lastUpdUserId
		public string getLastUpdUserId()
		{
			return this.lastUpdUserId;
		}

		public void setLastUpdUserId(string value)
		{
			this.lastUpdUserId = value;
		}


		/// <summary>
		/// Sum of all five method amounts plus prepayM, recomputed on each read; with cash 100.00,
		/// check 50.00 and prepay 25.00 and the rest zero, TotalPay is 175.00 while PayAmount is
		/// 150.00.
		/// </summary>
		public decimal TotalPay
		{
			get
			{
				return payCashM + payWireTfrM + payCheckM + payCreditCardM + payEscrowM + prepayM;
			}
		}
		public decimal PrePayAmount
		{
			get
			{
				return prepayM;
			}
		}
		/// <summary>
		/// Same sum as TotalPay but without prepayM.
		/// </summary>
		public decimal PayAmount
		{
			get
			{
				return payCashM + payWireTfrM + payCheckM + payCreditCardM + payEscrowM;
			}
		}
		/// <summary>
		/// Formats the last-update timestamp, not payReceiptDt, as a short date in the current
		/// culture; an unset timestamp gives the short form of DateTime.MinValue.
		/// </summary>
		public string PayDate
		{
			get
			{
				return lastUpdTs.ToShortDateString();
			}
		}
		/** public getMethods */
		public string getString()
		{

			string builString = "";
			// Each value is encrypted on its own and "##" is appended after it unencrypted, so the
			// result always ends with "##"; the 20 parts run from financialTrans at index 0 to
			// lastUpdUserId at index 19.
			DtoEncryptDecrypt dtoEnDec = new DtoEncryptDecrypt();
			try
			{
				builString = builString + dtoEnDec.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";
				builString = builString + dtoEnDec.stringEncryption(Convert.ToString(getPayRefNbr())) + "##";
				builString = builString + dtoEnDec.stringEncryption(getUserid() == null ? "" : getUserid().Trim()) + "##";
				// Convert.ToString(DateTime) formats in the current culture and setObject parses
				// with Convert.ToDateTime in the current culture, so writer and reader must share
				// a culture for the value to round-trip.
				builString = builString + dtoEnDec.stringEncryption(getOpenTs() == DateTime.MinValue ? "" : Convert.ToString(getOpenTs())) + "##";
				// Amounts are formatted with nf2 from the IrpDto base and read back with
				// decimal.Parse, so nf2's output must stay parseable by decimal.Parse.
				builString = builString + dtoEnDec.stringEncryption(getPayCashM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayWireTfrM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayCheckM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(Convert.ToString(getComment())) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayCreditCardM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayEscrowM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayReceiptNbrInd() == null ? "" : getPayReceiptNbrInd().Trim()) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayWireTfrNbrInd() == null ? "" : getPayWireTfrNbrInd().Trim()) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayCreditCardNbrInd() == null ? "" : getPayCreditCardNbrInd().Trim()) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayEscrowNbrInd() == null ? "" : getPayEscrowNbrInd().Trim()) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayEscrowAppInd() == null ? "" : getPayEscrowAppInd().Trim()) + "##";
				builString = builString + dtoEnDec.stringEncryption(Convert.ToString(getPrepayId())) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPrepayM().ToString(nf2)) + "##";
				builString = builString + dtoEnDec.stringEncryption(getPayReceiptDt() == DateTime.MinValue ? "" : StringUtil.DateToString(getPayReceiptDt())) + "##";
				// Unlike openTs and payReceiptDt, lastUpdTs is written even when it is MinValue,
				// so its plain text is never empty.
				builString = builString + dtoEnDec.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
				builString = builString + dtoEnDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
			}
			catch (Exception e)
			{
				// Any failure, including one from the encryption helper, propagates to the caller
				// and no partial string is returned.
				throw e;
			}
			return builString;
		}

		public void setObject(string addString)
		{

			// Must equal the number of parts getString writes, because the decryption helper is
			// asked for exactly this many.
			int no_of_fields = 20;

			string[] tempString = new string[no_of_fields];
			DtoEncryptDecrypt dtoEnDec = new DtoEncryptDecrypt();
			try
			{
				tempString = dtoEnDec.stringDecryption(addString, no_of_fields);
				// int.Parse and decimal.Parse throw on an empty or malformed part; the object is
				// filled in place, so fields set before the failing one keep their new values.
				setFinancialTrans(int.Parse(tempString[0]));
				setPayRefNbr(int.Parse(tempString[1]));
				setUserid(tempString[2].Equals("") ? null : tempString[2].Trim());
				setOpenTs(tempString[3].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempString[3].Trim()));
				setPayCashM(decimal.Parse(tempString[4]));
				setPayWireTfrM(decimal.Parse(tempString[5]));
				setPayCheckM(decimal.Parse(tempString[6]));
				setComment(tempString[7]);
				setPayCreditCardM(decimal.Parse(tempString[8]));
				setPayEscrowM(decimal.Parse(tempString[9]));
				setPayReceiptNbrInd(tempString[10].Equals("") ? null : tempString[10].Trim());
				setPayWireTfrNbrInd(tempString[11].Equals("") ? null : tempString[11].Trim());
				setPayCreditCardNbrInd(tempString[12].Equals("") ? null : tempString[12].Trim());
				setPayEscrowNbrInd(tempString[13].Equals("") ? null : tempString[13].Trim());
				setPayEscrowAppInd(tempString[14].Equals("") ? null : tempString[14].Trim());
				setPrepayId(int.Parse(tempString[15]));
				setPrepayM(decimal.Parse(tempString[16]));
				// Unlike the other dates, part 17 is parsed without trimming.
				setPayReceiptDt(tempString[17].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempString[17]));
				setLastUpdTs(tempString[18].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempString[18].Trim()));
				setLastUpdUserId(tempString[19].Equals("") ? null : tempString[19].Trim());
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Returns false for any argument, even this same instance; the lowercase name makes it a
		/// separate method that does not override Object.Equals.
		/// </summary>
		public bool equals(Object o)
		{
			return false;
		}
	}
}
