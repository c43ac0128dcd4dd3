/*
 * Holds one insurance record for an account and permit, and can turn it into one text string and
 * back. getString writes the 19 fields in a fixed order, encrypting each one with
 * DtoEncryptDecrypt and ending each with "##". setObject decrypts such text into 19 parts and
 * assigns them by position through the setters. The two methods share only that field order, so
 * adding, removing or moving a field means changing both together. The other members are plain
 * property and get/set pairs over the same fields.
 */
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;


namespace GenUtil.Dto.OO
{

	public class ODInsuranceDto
	{
		private AppLogger logger = new AppLogger(typeof(ODAccountDto));		

		private int accountNbr;
        private string insType;
		private decimal insM;
		private string insCompany;
		private string agentTelNo;
		private decimal certificateM;
		private decimal premiumM;
		private DateTime insEffDate;
		private DateTime insExpDate;
		private string policyNo;
		private DateTime insDueDate;
		private string comment;
		private DateTime lastUpdTs;
		private DateTime createTs;
		private string lastUpdUserId;
		private string createUserId;        
		/// <summary>
		/// permitCd, permitCcyy and seqNbr are written right after accountNbr, as parts 1 to 3 of
		/// the text form.
		/// </summary>
		private string permitCd;
		/// <summary>
		/// permitCcyy is a short, so setObject parses it with Convert.ToInt16, and text outside
		/// -32768 to 32767 throws OverflowException.
		/// </summary>
		private short permitCcyy;
		private int seqNbr;

		public int AccountNbr
		{
			get { return this.accountNbr; }
			set { this.accountNbr = value; }
		}
		public int getAccountNbr()
		{
			return this.accountNbr;
		}
		public void setAccountNbr(int value)
		{
			this.accountNbr = value;
		}		
		public string InsType
		{
			get { return this.insType; }
			set { this.insType = value; }
		}
		public string getInsType()
		{
			return this.insType;
		}
		public void setInsType(string value)
		{
			this.insType = value;
		}
		public decimal InsM
		{
			get { return this.insM; }
			set { this.insM = value; }
		}
		public decimal getInsM()
		{
			return this.insM;
		}
		public void setInsM(decimal value)
		{
			this.insM = value;
		}
		public string InsCompany
		{
			get { return this.insCompany; }
			set { this.insCompany = value; }
		}
		public string getInsCompany()
		{
			return this.insCompany;
		}
		public void setInsCompany(string value)
		{
			this.insCompany = value;
		}
		public string AgentTelNo
		{
			get { return this.agentTelNo; }
			set { this.agentTelNo = value; }
		}
		public string getAgentTelNo()
		{
			return this.agentTelNo;
		}
		public void setAgentTelNo(string value)
		{
			this.agentTelNo = value;
		}
		public decimal CertificateM
		{
			get { return this.certificateM; }
			set { this.certificateM = value; }
		}
		public decimal getCertificateM()
		{
			return this.certificateM;
		}
		public void setCertificateM(decimal value)
		{
			this.certificateM = value;
		}
		public decimal PremiumM
		{
			get { return this.premiumM; }
			set { this.premiumM = value; }
		}
		public decimal getPremiumM()
		{
			return this.premiumM;
		}
		public void setPremiumM(decimal value)
		{
			this.premiumM = value;
		}
		public DateTime InsEffDate
		{
			get { return this.insEffDate; }
			set { this.insEffDate = value; }
		}
		public DateTime getInsEffDate()
		{
			return this.insEffDate;
		}
		public void setInsEffDate(DateTime value)
		{
			this.insEffDate = value;
		}
		public DateTime InsExpDate
		{
			get { return this.insExpDate; }
			set { this.insExpDate = value; }
		}
		public DateTime getInsExpDate()
		{
			return this.insExpDate;
		}
		public void setInsExpDate(DateTime value)
		{
			this.insExpDate = value;
		}
		public string PolicyNo
		{
			get { return this.policyNo; }
			set { this.policyNo = value; }
		}
		public string getPolicyNo()
		{
			return this.policyNo;
		}
		public void setPolicyNo(string value)
		{
			this.policyNo = value;
		}
		public DateTime InsDueDate
		{
			get { return this.insDueDate; }
			set { this.insDueDate = value; }
		}
		public DateTime getInsDueDate()
		{
			return this.insDueDate;
		}
		public void setInsDueDate(DateTime value)
		{
			this.insDueDate = value;
		}
		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value; }
		}
		public string getComment()
		{
			return this.comment;
		}
		public void setComment(string value)
		{
			this.comment = value;
		}
		public DateTime LastUpdTs
		{
			get { return this.lastUpdTs; }
			set { this.lastUpdTs = value; }
		}
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public void setLastUpdTs(DateTime value)
		{
			this.lastUpdTs = value;
		}


		public DateTime CreateTs
		{
			get { return this.createTs; }
			set { this.createTs = value; }
		}
		public DateTime getCreateTs()
		{
			return this.createTs;
		}
		public void setCreateTs(DateTime value)
		{
			this.createTs = value;
		}


		public string LastUpdUserId
		{
			get { return this.lastUpdUserId; }
			set { this.lastUpdUserId = value; }
		}
		public string getLastUpdUserId()
		{
			return this.lastUpdUserId;
		}
		public void setLastUpdUserId(string value)
		{
			this.lastUpdUserId = value;
		}
		public string CreateUserId
		{
			get { return this.createUserId; }
			set { this.createUserId = value; }
		}
		public string getCreateUserId()
		{
			return this.createUserId;
		}
		public void setCreateUserId(string value)
		{
			this.createUserId = value;
		}		
		
		public string PermitCd
		{
			get { return this.permitCd; }
			set { this.permitCd = value; }
		}

		public string getPermitCd()
		{
			return this.permitCd;
		}

		public void setPermitCd(string value)
		{
			this.permitCd = value;
		}

		public short PermitCcyy
		{
			get { return this.permitCcyy; }
			set { this.permitCcyy = value; }
		}

		public short getPermitCcyy()
		{
			return this.permitCcyy;
		}

		public void setPermitCcyy(short value)
		{
			this.permitCcyy = value;
		}

		public int SeqNbr
		{
			get { return this.seqNbr; }
			set { this.seqNbr = value; }
		}

		public int getSeqNbr()
		{
			return this.seqNbr;
		}

		public void setSeqNbr(int value)
		{
			this.seqNbr = value;
		}

		/// <summary>
		/// Builds the text by appending, for each field, its encrypted value and then "##", so the
		/// result ends with a trailing "##". For example, accountNbr 1234 is turned into "1234"
		/// before encryption. A null string field is written as "" and other strings are trimmed. A
		/// DateTime equal to MinValue is written as "", which setObject reads back as MinValue.
		/// </summary>
		public String getString()
        {
			String temp = "";
			DtoEncryptDecrypt led = new DtoEncryptDecrypt();
			try
			{
				temp = temp + led.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
				temp = temp + led.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
				temp = temp + led.stringEncryption(System.Convert.ToString(getPermitCcyy())) + "##";
				temp = temp + led.stringEncryption(System.Convert.ToString(getSeqNbr())) + "##";
				temp = temp + led.stringEncryption((getInsType() == null) ? "" : getInsType().Trim()) + "##";
				// The three decimal amounts are formatted with IrpDto.numberFormat, and setObject
				// parses them back with Convert.ToDecimal, so that format must produce text the
				// parser accepts under the current culture.
				temp = temp + led.stringEncryption(System.Convert.ToString (getInsM().ToString(IrpDto.numberFormat))) + "##";
				temp = temp + led.stringEncryption((getInsCompany() == null) ? "" : getInsCompany().Trim()) + "##";
				temp = temp + led.stringEncryption((getAgentTelNo() == null) ? "" : getAgentTelNo().Trim()) + "##";
				temp = temp + led.stringEncryption(System.Convert.ToString(getCertificateM().ToString(IrpDto.numberFormat))) + "##";
				temp = temp + led.stringEncryption(System.Convert.ToString(getPremiumM().ToString(IrpDto.numberFormat))) + "##";
				// InsEffDate, InsExpDate and InsDueDate use DateTime.ToString(), while CreateTs
				// and LastUpdTs go through StringUtil.DateToString. setObject reads all five with
				// Convert.ToDateTime, which depends on the current culture, so writer and reader
				// need matching culture settings.
				temp = temp + led.stringEncryption((getInsEffDate() == DateTime.MinValue) ? "" : getInsEffDate().ToString()) + "##";
				temp = temp + led.stringEncryption((getInsExpDate() == DateTime.MinValue) ? "" : getInsExpDate().ToString()) + "##";
				temp = temp + led.stringEncryption((getPolicyNo() == null) ? "" : getPolicyNo().Trim()) + "##";
				temp = temp + led.stringEncryption((getInsDueDate() == DateTime.MinValue) ? "" : getInsDueDate().ToString()) + "##";
				temp = temp + led.stringEncryption((getComment() == null) ? "" : getComment().Trim()) + "##";
				temp = temp + led.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getCreateTs())) + "##";
				// CreateUserId is converted but not trimmed, so any surrounding spaces are kept,
				// while LastUpdUserId on the last part is trimmed.
				temp = temp + led.stringEncryption((getCreateUserId() == null) ? "" : System.Convert.ToString(getCreateUserId())) + "##";
				temp = temp + led.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateToString(getLastUpdTs())) + "##";
				temp = temp + led.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##";
                 
            }
			catch (Exception es)
			{
				// Any exception from formatting or encryption goes back to the caller, so the
				// method never returns partly built text.
				throw es;
			}
			return temp;
		}

		/// <summary>
		/// Fills this object from text made by getString. stringDecryption is called with 19, the
		/// number of parts getString writes, and each index from 0 to 18 is assigned to the field
		/// at the same position. Fields are set one after another, so if a parse fails partway, the
		/// earlier fields already hold new values and the later ones keep their old values.
		/// </summary>
		public void setObject(String tempString)
		{
			String[] tempString1 = new String[19];
			DtoEncryptDecrypt led = new DtoEncryptDecrypt();
			try
			{
                tempString1 = led.stringDecryption(tempString, 19);
				// The numeric parts have no empty-string check, unlike the dates, so text that is
				// not a number makes Convert throw FormatException.
				setAccountNbr(System.Convert.ToInt32(tempString1[0]));
				setPermitCd(tempString1[1]);
				setPermitCcyy (System.Convert.ToInt16 (tempString1[2]));
				setSeqNbr(System.Convert.ToInt32(tempString1[3]));
				setInsType(tempString1[4]);
				setInsM (System.Convert.ToDecimal (tempString1[5]));
				setInsCompany (tempString1[6]);
				setAgentTelNo (tempString1[7]);
				setCertificateM ( System.Convert.ToDecimal (tempString1[8] ) );
				setPremiumM(System.Convert.ToDecimal(tempString1[9]));
                // A date part equal to "" means the value was MinValue when it was written, so it
                // is restored as DateTime.MinValue instead of being parsed.
                setInsEffDate(tempString1[10] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempString1[10]));
                setInsExpDate(tempString1[11] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempString1[11]));
				setPolicyNo(tempString1[12]);
                setInsDueDate(tempString1[13] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempString1[13]));
				setComment(tempString1[14]);
                setCreateTs(tempString1[15] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempString1[15]));
				setCreateUserId(tempString1[16]);
                setLastUpdTs(tempString1[17] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempString1[17]));
				setLastUpdUserId(tempString1[18]);
				
			}
			catch (Exception es)
			{
				// Decryption and parse exceptions are passed on to the caller.
				throw es;
			}
		}
	}
}
