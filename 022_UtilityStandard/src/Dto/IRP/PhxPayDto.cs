/*
 * Holds one payment record with identifiers, user and office fields, the payment amount, status
 * and type codes, timestamps and delivery contact fields, most exposed through both a property and
 * a get/set pair over the same field. getString encrypts eighteen values one by one through
 * DtoEncryptDecrypt and joins them with "##". setObject decrypts such a string into eighteen slots
 * and assigns them in the same order, so the two must change together. Both methods log start and
 * end at debug level and log failures as fatal before rethrowing, and a shared static dictionary
 * maps the PaymentStatus codes to display text.
 */
using System;
using Utility.Standard.Util;
using System.Collections.Generic;

#pragma warning disable
namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Holds data of Phx Payment. 
	/// </summary>	
	public class PhxPayDto
	{

		#region Private Data Members

		/// <summary>
		/// Each instance creates its own logger, used only by getString and setObject.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(PhxPayDto));

		private int payRefNbr;
		private string uniqueId;
		private int can;
		private DateTime opcSendTs;
		private string userId;
		private int phxSessionNbr;
		private DateTime paymentDt;
		private string paymentUserId;
		private decimal paymentM;
		private string confirmationNbr;
		private string statusInd;
		private string paymentTypeInd;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		/// <summary>
		/// These three start as empty strings rather than null, so a new object already encodes and
		/// reads them back as "".
		/// </summary>
		private string deliveryF = "";
		private string emailId = "";
		private string faxNo = "";
		private string officeId;

		#endregion

		#region Properties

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
		public void setPayRefNbr(int value)
		{
			payRefNbr = value;
		}
		public string UniqueId
		{
			get
			{
				return uniqueId;
			}
			set
			{
				uniqueId = value;
			}
		}
		public string getUniqueId()
		{
			return uniqueId;
		}
		public void setUniqueId(string value)
		{
			uniqueId = value;
		}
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
		public DateTime OpcSendTs
		{
			get
			{
				return opcSendTs;
			}
			set
			{
				opcSendTs = value;
			}
		}
		public DateTime getOpcSendTs()
		{
			return opcSendTs;
		}
		public void setOpcSendTs(DateTime value)
		{
			opcSendTs = value;
		}
		public string UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}
		public string getUserId()
		{
			return userId;
		}
		public void setUserId(string value)
		{
			userId = value;
		}
		public int PhxSessionNbr
		{
			get
			{
				return phxSessionNbr;
			}
			set
			{
				phxSessionNbr = value;
			}
		}
		public int getPhxSessionNbr()
		{
			return phxSessionNbr;
		}
		public void setPhxSessionNbr(int value)
		{
			phxSessionNbr = value;
		}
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
		public DateTime getPaymentDt()
		{
			return paymentDt;
		}
		public void setPaymentDt(DateTime value)
		{
			paymentDt = value;
		}
		public string PaymentUserId
		{
			get
			{
				return paymentUserId;
			}
			set
			{
				paymentUserId = value;
			}
		}
		public string getPaymentUserId()
		{
			return paymentUserId;
		}
		public void setPaymentUserId(string value)
		{
			paymentUserId = value;
		}
		public decimal PaymentM
		{
			get
			{
				return paymentM;
			}
			set
			{
				paymentM = value;
			}
		}
		public decimal getPaymentM()
		{
			return paymentM;
		}
		public void setPaymentM(decimal value)
		{
			paymentM = value;
		}
		public string ConfirmationNbr
		{
			get
			{
				return confirmationNbr;
			}
			set
			{
				confirmationNbr = value;
			}
		}
		public string getConfirmationNbr()
		{
			return confirmationNbr;
		}
		public void setConfirmationNbr(string value)
		{
			confirmationNbr = value;
		}
		public string StatusInd
		{
			get
			{
				return statusInd;
			}
			set
			{
				statusInd = value;
			}
		}
		public string getStatusInd()
		{
			return statusInd;
		}
		public void setStatusInd(string value)
		{
			statusInd = value;
		}
		public string PaymentTypeInd
		{
			get
			{
				return paymentTypeInd;
			}
			set
			{
				paymentTypeInd = value;
			}
		}
		public string getPaymentTypeInd()
		{
			return paymentTypeInd;
		}
		public void setPaymentTypeInd(string value)
		{
			paymentTypeInd = value;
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
		public string DELIVERY_F
		{
			get
			{
				return deliveryF;
			}
			set
			{
				deliveryF = value;
			}
		}
		public string getDeliveryF()
		{
			return deliveryF;
		}
		public void setDeliveryF(string delF)
		{
			deliveryF = delF;
		}
		public string EMAIL_ID
		{
			get
			{
				return emailId;
			}
			set
			{
				emailId = value;
			}
		}
		public string getEmailId()
		{
			return emailId;
		}
		public void setEmailId(string value)
		{
			emailId = value;
		}
		public string FAX_NO
		{
			get
			{
				return faxNo;
			}
			set
			{
				faxNo = value;
			}
		}
		public string getFaxNo()
		{
			return faxNo;
		}
		public void setFaxNo(string value)
		{
			faxNo = value;
		}
		/// <summary>
		/// OfficeId has no get/set method pair; getString and setObject use the property directly
		/// and place it last, at slot 17.
		/// </summary>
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
		#endregion

		#region Methods
		/// <summary>
		/// Writes the fields in a fixed order, each encrypted separately and followed by "##", so
		/// the result ends with a separator. Null strings and DateTime.MinValue dates become empty
		/// text.
		/// </summary>
		public string getString()
		{
			String retString = "";
			DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();
			this.logger.debug("start - PhxPayDto.getString()");
			try
			{
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getPayRefNbr())) + @"##";
				// Only UniqueId, UserId and OfficeId are trimmed; the other strings pass through
				// Convert.ToString unchanged, so their spaces survive a round trip.
				retString = retString + dtoObj.stringEncryption((this.getUniqueId()) == null ? "" : this.getUniqueId().Trim()) + @"##";
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getCan())) + @"##";
				// OpcSendTs uses the default culture-dependent DateTime text, while PaymentDt and
				// LastUpdTs below use the IrpDto.sdf format, so the three dates are not all
				// written in the same form.
				retString = retString + dtoObj.stringEncryption(this.getOpcSendTs().Equals(DateTime.MinValue) ? "" : this.getOpcSendTs().ToString()) + @"##";
				retString = retString + dtoObj.stringEncryption((this.getUserId()) == null ? "" : this.getUserId().Trim()) + @"##";
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getPhxSessionNbr())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPaymentDt().Equals(DateTime.MinValue) ? "" : this.getPaymentDt().ToString(IrpDto.sdf)) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPaymentUserId() == null ? "" : Convert.ToString(this.getPaymentUserId())) + @"##";
				// The amount is written with Convert.ToString, whose decimal separator follows the
				// current culture, and setObject reads it back with Convert.ToDecimal under its
				// own culture.
				retString = retString + dtoObj.stringEncryption(Convert.ToString(this.getPaymentM())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getConfirmationNbr() == null ? "" : Convert.ToString(this.getConfirmationNbr())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getStatusInd() == null ? "" : Convert.ToString(this.getStatusInd())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getPaymentTypeInd() == null ? "" : Convert.ToString(this.getPaymentTypeInd())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getLastUpdTs().Equals(DateTime.MinValue) ? "" : this.getLastUpdTs().ToString(IrpDto.sdf)) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getLastUpdUserId() == null ? "" : Convert.ToString(this.getLastUpdUserId())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getDeliveryF() == null ? "" : Convert.ToString(this.getDeliveryF())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getEmailId() == null ? "" : Convert.ToString(this.getEmailId())) + @"##";
				retString = retString + dtoObj.stringEncryption(this.getFaxNo() == null ? "" : Convert.ToString(this.getFaxNo())) + @"##";
				retString = retString + dtoObj.stringEncryption((OfficeId) == null ? "" : OfficeId.Trim()) + @"##";
			}
			catch (Exception exc)
			{
				// The failure is logged with its innermost exception text before being rethrown to
				// the caller.
				this.logger.fatal("Exception - PhxPayDto.getString() : " + exc.GetBaseException(), exc);
				throw exc;
			}
			this.logger.debug("end - PhxPayDto.getString()");
			return retString;
		}

		/// <summary>
		/// Decrypts into 18 slots and assigns them by position in getString's order. String slots
		/// are stored as decoded, so a field that was null before encoding comes back as an empty
		/// string, not null. For example, a null ConfirmationNbr is written as empty and read back
		/// as "".
		/// </summary>
		public void setObject(string phxPayString)
		{
			// Must match the number of values getString writes; adding a field means changing both
			// methods and this count.
			int len = 18;
			string[] strArray = new string[len];
			DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();
			this.logger.debug("start - PhxPayDto.setObject()");
			try
			{
				strArray = dtoObj.stringDecryption(phxPayString, len);
				// Convert.ToInt32 and Convert.ToDecimal throw on empty text, so slots 0, 2, 5 and
				// 8 must hold numbers, which getString always writes. Fields set before a failure
				// keep their new values.
				this.setPayRefNbr(Convert.ToInt32(strArray[0]));
				this.setUniqueId(strArray[1]);
				this.setCan(Convert.ToInt32(strArray[2]));
				// Empty date text maps back to DateTime.MinValue, mirroring getString's
				// MinValue-to-empty rule; any other text goes to StringUtil.ConvertToDateTime
				// untrimmed.
				this.setOpcSendTs(strArray[3].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[3]));
				this.setUserId(strArray[4]);
				this.setPhxSessionNbr(Convert.ToInt32(strArray[5]));
				this.setPaymentDt(strArray[6].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[6]));
				this.setPaymentUserId(strArray[7]);
				this.setPaymentM(Convert.ToDecimal(strArray[8]));
				this.setConfirmationNbr(strArray[9]);
				this.setStatusInd(strArray[10]);
				this.setPaymentTypeInd(strArray[11]);
				this.setLastUpdTs(strArray[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArray[12]));
				this.setLastUpdUserId(strArray[13]);
				this.setDeliveryF(strArray[14]);
				this.setEmailId(strArray[15]);
				this.setFaxNo(strArray[16]);
				this.OfficeId = strArray[17];
			}
			catch (Exception exc)
			{
				this.logger.fatal("Exception - PhxPayDto.setObject() : " + exc.GetBaseException(), exc);
				throw exc;
			}
			this.logger.debug("end - PhxPayDto.setObject()");
		}

		#endregion

		#region Payment Statuses
		
		/// <summary>
		/// Filled on the first read of PaymentStatuses and shared by all instances; it also serves
		/// as the lock object for that fill.
		/// </summary>
		private static Dictionary<string, string> paymentStatuses = new Dictionary<string, string>();

		/// <summary>
		/// Payment Statuses
		/// </summary>
		public static class PaymentStatus
		{
			/// <summary>
			/// Wait is a single space, not empty, so a lookup must pass exactly " "; an empty or
			/// trimmed status does not match it.
			/// </summary>
			public const string BackedOut = "B";
			public const string Deleted = "D";
			public const string Paid = "P";
			public const string Void = "V";
			public const string Closed = "C";
			public const string Wait = " ";
		}
		/// <summary>
		/// Payment Types
		/// </summary>
		public static class PaymentTypes
		{
			/// <summary>
			/// Type codes form a set separate from the status codes: "P" means Paid in
			/// PaymentStatus and PhoenixPayment here, so which field is read decides the meaning.
			/// </summary>
			public const string PhoenixPayment = "P";
			public const string CreditCardPayment = "C";	
		}

		/// <summary>
		/// Gets the payment statuses.
		/// </summary>
		/// <value>The payment statuses.</value>
		public static Dictionary<string, string> PaymentStatuses
		{
			// The lock covers the count check and the six Adds, so two first callers cannot both
			// fill the dictionary and hit duplicate-key errors. After the first read Count is 6
			// and later reads skip the fill. The shared instance itself is returned, so a caller
			// that modifies it changes it for every reader.
			get
			{
				lock (paymentStatuses)
				if (paymentStatuses.Count == 0)
				{
					paymentStatuses.Add(PaymentStatus.BackedOut, "BACKED OUT");
					paymentStatuses.Add(PaymentStatus.Deleted, "DELETED");
					paymentStatuses.Add(PaymentStatus.Paid, "PAID");
					paymentStatuses.Add(PaymentStatus.Void, "VOID");
					paymentStatuses.Add(PaymentStatus.Closed, "CLOSED");
					paymentStatuses.Add(PaymentStatus.Wait, "WAIT");
				}

				return paymentStatuses;
			}
		}

		#endregion
	}
}
