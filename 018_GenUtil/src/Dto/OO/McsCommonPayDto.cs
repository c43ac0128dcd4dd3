/*
 * Holds a record of nine fields: Can, CartId and InvoiceNbr as integers, ElecDelDetail and
 * ElecDelType, a reference number, a status, and the last-update audit pair. Every field can be
 * reached through a property and through a get/set pair that share its storage. getString encrypts
 * the nine fields in declaration order, each followed by "##". setObject decrypts such text with a
 * count of 9 and reads the pieces back in the same order. Both methods hard-code that order and
 * count, so a new field needs a line in each and a new count.
 */
using System;

namespace GenUtil.Dto.OO
{

	public class McsCommonPayDto
	{
		#region private data

		private int can;
		private int cartId;
		private string elecDelDetail;
		private string elecDelType;
		private int invoiceNbr;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string refNbr;
		private string status;

		#endregion

		#region constructors

		public McsCommonPayDto()
		{
		}

		/// <summary>
		/// Copies all nine fields in declaration order through the source's getters; a null source
		/// throws NullReferenceException at the first getter.
		/// </summary>
		public McsCommonPayDto(McsCommonPayDto mcsCommonPay)
		{
			this.can = mcsCommonPay.getCan();
			this.cartId = mcsCommonPay.getCartId();
			this.elecDelDetail = mcsCommonPay.getElecDelDetail();
			this.elecDelType = mcsCommonPay.getElecDelType();
			this.invoiceNbr = mcsCommonPay.getInvoiceNbr();
			this.lastUpdTs = mcsCommonPay.getLastUpdTs();
			this.lastUpdUserid = mcsCommonPay.getLastUpdUserid();
			this.refNbr = mcsCommonPay.getRefNbr();
			this.status = mcsCommonPay.getStatus();
		}

		#endregion

		#region get and set methods

		public int Can
		{
			get
			{
				return can;
			}

			set
			{
				can = value;
			}
		}


		public int getCan()
		{
			return can;
		}


		public void setCan(int value)
		{
			can = value;
		}


		public int CartId
		{
			get
			{
				return cartId;
			}

			set
			{
				cartId = value;
			}
		}

		public int getCartId()
		{
			return cartId;
		}

		public void setCartId(int value)
		{
			cartId = value;
		}


		public string ElecDelDetail
		{
			get
			{
				return elecDelDetail;
			}

			set
			{
				elecDelDetail = value;
			}
		}

		public string getElecDelDetail()
		{
			return elecDelDetail;
		}

		public void setElecDelDetail(string value)
		{
			elecDelDetail = value;
		}


		public string ElecDelType
		{
			get
			{
				return elecDelType;
			}

			set
			{
				elecDelType = value;
			}
		}

		public string getElecDelType()
		{
			return elecDelType;
		}

		public void setElecDelType(string value)
		{
			elecDelType = value;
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

		public void setInvoiceNbr(int value)
		{
			invoiceNbr = value;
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

		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}


		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}

			set
			{
				lastUpdUserid = value;
			}
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}


		public string RefNbr
		{
			get
			{
				return refNbr;
			}

			set
			{
				refNbr = value;
			}
		}

		public string getRefNbr()
		{
			return refNbr;
		}

		public void setRefNbr(string value)
		{
			refNbr = value;
		}


		public string Status
		{
			get
			{
				return status;
			}

			set
			{
				status = value;
			}
		}

		public string getStatus()
		{
			return status;
		}

		public void setStatus(string value)
		{
			status = value;
		}

		#endregion

		#region EncryptDecrypt methods

		/// <summary>
		/// This method is used to form the api call string
		/// UPDATE METHOD WHENEVER ADD OR DELETE A FIELD TO/FROM DTO
		/// </summary>
		public string getString()
		{
			// With Can 7, CartId 0 and everything else unset, the text begins
			// stringEncryption("7") + "##" + stringEncryption("0") + "##". The later string and
			// date pieces are then encryptions of empty text.
			string str = "";

			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
			try
			{
				// Integer fields are always written, so zero is sent as "0" rather than empty
				// text; Convert.ToInt32 in setObject needs digits there.
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getCan()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getCartId()))) + "##";
				// Null strings become empty text and others are trimmed, so padding spaces do not
				// survive a round trip.
				str = str + DtoEncryptDecrypt.stringEncryption((this.getElecDelDetail() == null ? "" : this.getElecDelDetail().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getElecDelType() == null ? "" : this.getElecDelType().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getInvoiceNbr()))) + "##";
				// An unset LastUpdTs (DateTime.MinValue) is sent as empty text. A set value uses
				// the culture-dependent default ToString, which drops fractions of a second.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getLastUpdTs() == DateTime.MinValue) ? "" : (this.getLastUpdTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getRefNbr() == null ? "" : this.getRefNbr().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getStatus() == null ? "" : this.getStatus().Trim())) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return str;
		}

		public void setObject(string tempString)
		{
			// Nine must match the number of pieces getString writes.
			int size = 9;
			string[] strArray = new string[size];
			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int j = 0;
				strArray = DtoEncryptDecrypt.stringDecryption(tempString, size);

				// Indices 0, 1 and 4 are integers parsed with Convert.ToInt32, which throws
				// FormatException on empty or non-numeric text; the catch rethrows it, and the
				// fields not yet set keep their old values.
				this.setCan(Convert.ToInt32(strArray[j++]));
				this.setCartId(Convert.ToInt32(strArray[j++]));
				this.setElecDelDetail(strArray[j++]);
				this.setElecDelType(strArray[j++]);
				this.setInvoiceNbr(Convert.ToInt32(strArray[j++]));
				// Index 5: the line tests the element, increments j, and then parses strArray[j -
				// 1], which is the same element. Empty text gives DateTime.MinValue.
				this.setLastUpdTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdUserid(strArray[j++]);
				this.setRefNbr(strArray[j++]);
				// Index 8 is the last piece. If empty pieces decode to empty text, as the date
				// checks assume, a null Status comes back as empty text rather than null.
				this.setStatus(strArray[j++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}
}
