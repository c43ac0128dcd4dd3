/*
 * Holds one web payment record and offers two ways to move it. The Serializable and DataContract
 * attributes let .NET serializers handle it. getString and setObject turn it into an encrypted
 * string with "##" after each value, and back again. getString encrypts the twenty values in field
 * order with DtoEncryptDecrypt.stringEncryption, and setObject asks stringDecryption for twenty
 * pieces and assigns them back in that order. The field order, the count of 20 and both methods
 * must be changed together, and the copy constructor copies all twenty fields.
 */
namespace GenUtil.Dto.Enterprise
{
	using System.Runtime.Serialization;
	using System;

	/// <summary>
	/// [Serializable] lets field-based serializers include this type. [DataContract] makes
	/// DataContractSerializer write only members marked [DataMember], which is every public
	/// property below.
	/// </summary>
	[Serializable]
	[DataContractAttribute()]
	public class MvWebPayDto	{

		#region Private Variables
		private string auth;
		private System.DateTime createTs;
		private string createUserid;
		private int finTransId;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		/// <summary>
		/// PayAmt is a decimal, so amounts keep their scale; for example, 12.50m stays 12.50 rather
		/// than 12.5.
		/// </summary>
		private decimal payAmt;
		private int payRefId;
		private string payStatInd;
		private string payType;
		private System.DateTime receiveTs;
		private System.DateTime sendTs;
		/// <summary>
		/// SettleDt and the other DateTime fields start at DateTime.MinValue, which getString
		/// writes as an empty value.
		/// </summary>
		private System.DateTime settleDt;
		private string webPayUid;
		private string workstationId;
		private string officeId;
		private string ccMaskNbr;
		private string transactionId;
		private string tracenumber;

		private string backoutType;

		#endregion

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public MvWebPayDto()
		{
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="mvWebPay"></param>
		public MvWebPayDto(MvWebPayDto mvWebPay)
		{
			// Copies each field from mvWebPay, which must not be null; reading through the
			// properties gives the same values as reading the fields.
			auth = mvWebPay.Auth;
			createTs = mvWebPay.CreateTs;
			createUserid = mvWebPay.CreateUserid;
			finTransId = mvWebPay.FinTransId;
			lastUpdTs = mvWebPay.LastUpdTs;
			lastUpdUserid = mvWebPay.LastUpdUserid;
			payAmt = mvWebPay.PayAmt;
			payRefId = mvWebPay.PayRefId;
			payStatInd = mvWebPay.PayStatInd;
			payType = mvWebPay.PayType;
			receiveTs = mvWebPay.ReceiveTs;
			sendTs = mvWebPay.SendTs;
			settleDt = mvWebPay.SettleDt;
			webPayUid = mvWebPay.WebPayUid;
			workstationId = mvWebPay.WorkstationId;
			officeId = mvWebPay.OfficeId;
			ccMaskNbr = mvWebPay.CcMaskNbr;
			transactionId = mvWebPay.TransactionId;
			tracenumber = mvWebPay.TraceNumber;
			backoutType = mvWebPay.BackoutType;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Taking [DataMember] off a property drops it from DataContractSerializer output while
		/// getString still writes it. The two forms would then no longer carry the same data.
		/// </summary>
		[DataMemberAttribute()]
		public string Auth
		{
			get
			{
				return auth;
			}
			set
			{
				auth = value;
			}
		}
		[DataMemberAttribute()]
		public System.DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				createTs = value;
			}
		}
		[DataMemberAttribute()]
		public string CreateUserid
		{
			get
			{
				return createUserid;
			}
			set
			{
				createUserid = value;
			}
		}
		[DataMemberAttribute()]
		public int FinTransId
		{
			get
			{
				return finTransId;
			}
			set
			{
				finTransId = value;
			}
		}
		[DataMemberAttribute()]
		public System.DateTime LastUpdTs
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
		[DataMemberAttribute()]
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
		[DataMemberAttribute()]
		public decimal PayAmt
		{
			get
			{
				return payAmt;
			}
			set
			{
				payAmt = value;
			}
		}
		[DataMemberAttribute()]
		public int PayRefId
		{
			get
			{
				return payRefId;
			}
			set
			{
				payRefId = value;
			}
		}
		[DataMemberAttribute()]
		public string PayStatInd
		{
			get
			{
				return payStatInd;
			}
			set
			{
				payStatInd = value;
			}
		}
		[DataMemberAttribute()]
		public string PayType
		{
			get
			{
				return payType;
			}
			set
			{
				payType = value;
			}
		}
		[DataMemberAttribute()]
		public System.DateTime ReceiveTs
		{
			get
			{
				return receiveTs;
			}
			set
			{
				receiveTs = value;
			}
		}
		[DataMemberAttribute()]
		public System.DateTime SendTs
		{
			get
			{
				return sendTs;
			}
			set
			{
				sendTs = value;
			}
		}
		[DataMemberAttribute()]
		public System.DateTime SettleDt
		{
			get
			{
				return settleDt;
			}
			set
			{
				settleDt = value;
			}
		}
		[DataMemberAttribute()]
		public string WebPayUid
		{
			get
			{
				return webPayUid;
			}
			set
			{
				webPayUid = value;
			}
		}
		[DataMemberAttribute()]
		public string WorkstationId
		{
			get
			{
				return workstationId;
			}
			set
			{
				workstationId = value;
			}
		}
		[DataMemberAttribute()]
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
		[DataMemberAttribute()]
		public string CcMaskNbr
		{
			get
			{
				return ccMaskNbr;
			}
			set
			{
				ccMaskNbr = value;
			}
		}
		[DataMemberAttribute()]
		public string TransactionId
		{
			get
			{
				return transactionId;
			}
			set
			{
				transactionId = value;
			}
		}
		[DataMemberAttribute()]
		public string TraceNumber
		{
			get
			{
				return tracenumber;
			}
			set
			{
				tracenumber = value;
			}
		}

		[DataMemberAttribute()]
		public string BackoutType
		{
			get
			{
				return backoutType;
			}
			set
			{
				backoutType = value;
			}
		}
		#endregion

		#region Object Serialization

		/// <summary>
		/// This method serializes this object into a string.
		/// </summary>
		public string getString()
		{
			// One encrypted value and a "##" per field, twenty in all.
			string tempString="";
			GenUtil.Util.DtoEncryptDecrypt getStringUtil = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
                tempString = tempString + getStringUtil.stringEncryption(Auth==null?"" :Auth.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateUserid==null?"" :CreateUserid.Trim()) + "##";
                // Numeric ids become their digits via Convert.ToString; for example, FinTransId 0
                // is written as "0", not as empty.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(FinTransId)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdUserid==null?"" :LastUpdUserid.Trim()) + "##";
                // Convert.ToString(decimal) uses the current culture's decimal separator, and
                // setObject's Convert.ToDecimal also parses with the current culture, so both ends
                // need the same culture. For example, 12.50m becomes "12.50" under a culture whose
                // separator is a dot.
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(PayAmt)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(Convert.ToString(PayRefId)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PayStatInd==null?"" :PayStatInd.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PayType==null?"" :PayType.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(ReceiveTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(ReceiveTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(SendTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(SendTs)) + "##";
                // SettleDt uses DateTime.ToString(), in the current culture's default format,
                // rather than DateTimeToString like the other dates here. setObject reads both
                // forms with StringUtil.ConvertToDateTime.
                tempString = tempString + getStringUtil.stringEncryption(SettleDt ==DateTime.MinValue ?"" :SettleDt.ToString()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(WebPayUid==null?"" :WebPayUid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(WorkstationId==null?"" :WorkstationId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(OfficeId==null?"":OfficeId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CcMaskNbr==null?"":CcMaskNbr.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(TransactionId==null?"":TransactionId.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(TraceNumber==null?"":TraceNumber.Trim()) + "##";
                // BackoutType is the twentieth and last value, matching returnedSize in setObject.
                tempString = tempString + getStringUtil.stringEncryption(BackoutType == null ? "" : BackoutType.Trim()) + "##";
            }
			catch (Exception exp)
			{
				// Rethrows to the caller; getString changes no state on the object.
				throw exp;
			}
			return tempString;
		}

		/// <summary>
		/// This method deserializes a string into this object.
		/// </summary>
		/// <param name="tempString"></param>
		public void setObject(string tempString)
		{
			// Must equal the twenty values getString writes. The array allocated next is replaced
			// by stringDecryption's result.
			int returnedSize = 20;
			string[] returnedString = new string[returnedSize];
			GenUtil.Util.DtoEncryptDecrypt setObjectUtil = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				int m = 0;

				returnedString = setObjectUtil.stringDecryption(tempString, returnedSize);

				// m walks from 0 to 19 in getString's order, so Auth is piece 0 and BackoutType is
				// piece 19.
				Auth = returnedString[m++];
				CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				CreateUserid = returnedString[m++];
				// Convert.ToInt32 returns 0 for a null piece and throws FormatException for an
				// empty or non-numeric one.
				FinTransId = Convert.ToInt32(returnedString[m++]);
				LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				LastUpdUserid = returnedString[m++];
                // Convert.ToDecimal parses with the current culture, mirroring how getString
                // formatted PayAmt.
                PayAmt = Convert.ToDecimal(returnedString[m++]);
                PayRefId = Convert.ToInt32(returnedString[m++]);
                PayStatInd = returnedString[m++];
				PayType = returnedString[m++];
				ReceiveTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				SendTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				// ConvertToDateTime reads the culture-formatted text written for SettleDt, or the
				// empty piece written for DateTime.MinValue.
				SettleDt = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				WebPayUid = returnedString[m++];
				WorkstationId = returnedString[m++];
				OfficeId = returnedString[m++];
				CcMaskNbr = returnedString[m++];
				TransactionId = returnedString[m++];
				TraceNumber = returnedString[m++];
				BackoutType = returnedString[m++];
            }
			catch (Exception exp)
			{
				// Rethrows to the caller. Properties set before the failure keep their new values,
				// so the object can be left partly updated.
				throw exp;
			}
		}
		#endregion
	}
}
