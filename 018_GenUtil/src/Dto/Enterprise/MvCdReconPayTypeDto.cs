/*
 * Holds 17 values as properties and converts them to one text and back. getString encrypts each
 * value separately with DtoEncryptDecrypt and ends it with "##". setObject passes the text and the
 * count 17 to stringDecryption and assigns the parts by position. The order in getString, the
 * order in setObject and tableColumnsNumber must change together. Three amounts are decimals, two
 * values are ints and UpdCnt is a short, so those are parsed as numbers when read back. Dates go
 * through StringUtil.ConvertToDateTime, and the rest stay text.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
	///<summary>
	/// Object that represents the MvCdReconPayTypeDto.
	///</summary>
	public class MvCdReconPayTypeDto
	{
		private decimal adjAmt;
		private string adjReason;
		private decimal amt;
		private DateTime createTs;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int maxFinTxnId;
		private string payType;
		private int reconId;
		private decimal totSysAmt;
		private string txnType;
		private short updCnt;
		private string workstationId;
		private string payTypeDesc;
		private string denominationCount;
		private string officeId;

		#region PublicConstructors

		///<summary>
		/// Default Constructor.
		///</summary>
		public MvCdReconPayTypeDto()
		{
		}

		///<summary>
		/// Copy Constructor for the MvCdReconPayType.
		///</summary>
		public MvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayType)
		{
			// Copies all 17 fields from the given instance, which must not be null. Strings are
			// immutable, so the shared references do not tie the two objects together.
			adjAmt = mvCdReconPayType.AdjAmt;
			adjReason = mvCdReconPayType.AdjReason;
			amt = mvCdReconPayType.Amt;
			createTs = mvCdReconPayType.CreateTs;
			createUserid = mvCdReconPayType.CreateUserid;
			lastUpdTs = mvCdReconPayType.LastUpdTs;
			lastUpdUserid = mvCdReconPayType.LastUpdUserid;
			maxFinTxnId = mvCdReconPayType.MaxFinTxnId;
			payType = mvCdReconPayType.PayType;
			reconId = mvCdReconPayType.ReconId;
			totSysAmt = mvCdReconPayType.TotSysAmt;
			txnType = mvCdReconPayType.TxnType;
			updCnt = mvCdReconPayType.UpdCnt;
			workstationId = mvCdReconPayType.WorkstationId;
			payTypeDesc = mvCdReconPayType.PayTypeDesc;
			denominationCount = mvCdReconPayType.DenominationCount;
			officeId = mvCdReconPayType.OfficeId;
		}

		#endregion PublicConstructors

		#region PublicProperties

		public decimal AdjAmt
		{
			get
			{
				return adjAmt;
			}

			set
			{
				adjAmt = value;
			}
		}
		public string AdjReason
		{
			get
			{
				return adjReason;
			}

			set
			{
				adjReason = value;
			}
		}
		public decimal Amt
		{
			get
			{
				return amt;
			}

			set
			{
				amt = value;
			}
		}
		public DateTime CreateTs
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
		public int MaxFinTxnId
		{
			get
			{
				return maxFinTxnId;
			}

			set
			{
				maxFinTxnId = value;
			}
		}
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
		public int ReconId
		{
			get
			{
				return reconId;
			}

			set
			{
				reconId = value;
			}
		}
		public decimal TotSysAmt
		{
			get
			{
				return totSysAmt;
			}

			set
			{
				totSysAmt = value;
			}
		}
		public string TxnType
		{
			get
			{
				return txnType;
			}

			set
			{
				txnType = value;
			}
		}
		public short UpdCnt
		{
			get
			{
				return updCnt;
			}

			set
			{
				updCnt = value;
			}
		}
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
		public string PayTypeDesc
		{
			get
			{
				return payTypeDesc;
			}

			set
			{
				payTypeDesc = value;
			}
		}
		public string DenominationCount
		{
			get
			{
				return denominationCount;
			}

			set
			{
				denominationCount = value;
			}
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
		#endregion PublicProperties

		public string getString()
		{
			// Values are appended in the order setObject reads them, each encrypted separately and
			// followed by "##". Three values encrypted as A, B and C would give A##B##C##, so the
			// text always ends with the separator.
			string getString = "";
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();
			try
			{
				// Convert.ToString writes a decimal with the current culture's decimal separator,
				// so 12.50 may come out as "12,50". Convert.ToDecimal in setObject reads with the
				// culture in effect when it runs, and the two must match. An amount never set is 0
				// and is written as "0", never as an empty field.
				getString += dedObj.stringEncryption(Convert.ToString(AdjAmt)) + "##";
				// Null and empty text are both written as an empty field, and outer spaces are
				// trimmed, so neither difference comes back after setObject.
				getString += dedObj.stringEncryption(AdjReason == null ? "" : AdjReason.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(Amt)) + "##";
				// A date still at DateTime.MinValue is written as an empty field. Other dates use
				// the culture-dependent DateTime.ToString(), which keeps whole seconds only.
				getString += dedObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				getString += dedObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				getString += dedObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(MaxFinTxnId)) + "##";
				getString += dedObj.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(ReconId)) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(TotSysAmt)) + "##";
				getString += dedObj.stringEncryption(TxnType == null ? "" : TxnType.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(UpdCnt)) + "##";
				getString += dedObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
				getString += dedObj.stringEncryption(PayTypeDesc == null ? "" : PayTypeDesc.Trim()) + "##";
				// DenominationCount is a string here, so it is trimmed and stored like other text
				// rather than parsed as a number.
				getString += dedObj.stringEncryption(DenominationCount == null ? "" : DenominationCount.Trim()) + "##";
				getString += dedObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return getString;
		}

		public void setObject(string tempString)
		{
			// Must match the 17 values getString writes, because stringDecryption receives it
			// along with the text.
			int tableColumnsNumber = 17;
			string[] inputs = new string[tableColumnsNumber];
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				// The array allocated above is replaced by the one stringDecryption returns, and i
				// then walks it from 0 to 16 in getString's order.
				inputs = dedObj.stringDecryption(tempString, tableColumnsNumber);
				AdjAmt = Convert.ToDecimal(inputs[i++]);
				AdjReason = inputs[i++];
				Amt = Convert.ToDecimal(inputs[i++]);
				CreateTs = StringUtil.ConvertToDateTime(inputs[i++]);
				CreateUserid = inputs[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(inputs[i++]);
				LastUpdUserid = inputs[i++];
				MaxFinTxnId = Convert.ToInt32(inputs[i++]);
				PayType = inputs[i++];
				ReconId = Convert.ToInt32(inputs[i++]);
				TotSysAmt = Convert.ToDecimal(inputs[i++]);
				TxnType = inputs[i++];
				// Convert.ToInt16 throws OverflowException for numbers outside -32768 to 32767 and
				// FormatException for empty text. Text written by getString from a short parses
				// without either.
				UpdCnt = Convert.ToInt16(inputs[i++]);
				WorkstationId = inputs[i++];
				PayTypeDesc = inputs[i++];
				DenominationCount = inputs[i++];
				OfficeId = inputs[i++];
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}
	}
}
