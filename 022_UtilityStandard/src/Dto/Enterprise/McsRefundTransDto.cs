/*
 * Holds one refund transaction record. Most values are exposed both as a property and as a
 * getX/setX method pair, and each pair reads and writes the same backing field as its property.
 * getString encrypts 34 of the values one by one through DtoEncryptDecrypt and ends each with
 * "##". setObject decrypts such a string into an array and assigns indexes 0 to 33 back in the
 * same order. AmndNbr, Escrow_Nbr, CAN, LessorNm, Description and InvoiceId are neither written
 * nor read by these two methods, so setObject leaves them untouched. Both methods must change
 * together to keep positions aligned.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	[Serializable]
	public partial class McsRefundTransDto
	{
		/// <summary>
		/// Numeric fields start at zero. getString always writes them as digits, so an unset number
		/// travels as "0" and parses back to zero.
		/// </summary>
		private int refundTrans = 0;
		private int financialTrans = 0;
		private short flExpCcyy = 0;
		private short flExpMm = 0;
		private decimal refundMCad = 0;
		/// <summary>
		/// String fields start as null. getString turns null into an empty string and trims other
		/// values for most of them, so setObject restores "" instead of null and drops surrounding
		/// spaces.
		/// </summary>
		private string plateType;
		private int taxId = 0;
		private string refundAppvUserid;
		private int carrierAcNbr = 0;
		/// <summary>
		/// Short fields are written with Convert.ToString and read back with short.Parse. Their
		/// text therefore stays within -32768 to 32767, and parsing anything outside that range
		/// would throw OverflowException.
		/// </summary>
		private short fltNbr = 0;
		private short supNbr = 0;
		private short amndNbr = 0;
		private string unitNbr;
		private string plateNbr;
		private string warrantNbr;
		private string refundTypeInd;
		private string refundStatusInd;
		private string vinInd;
		private string docTypeInd;
		/// <summary>
		/// new DateTime() equals DateTime.MinValue, which getString treats as an unset date for
		/// most date fields.
		/// </summary>
		private DateTime refundStatusDt = new DateTime();
		private DateTime plateReturnDt = new DateTime();
		private DateTime claimReceiptDt = new DateTime();
		private DateTime createTs = new DateTime();
		private string createUserid;
		private DateTime lastUpdTs = new DateTime();
		private string lastUpdUserid;
		private int escrow_nbr = 0;
		private int can = 0;
		private string programTxn;
		private string lessorNm;
		private string officeId;
		private decimal refundMUsd = 0;
		private string transTypeInd;
		private string reasonCode;
		private string applyAdminFeeF;
		private string denReasonCd;
		private string workStationId;
        /// <summary>
        /// invoiceId is reachable only through the InvoiceId property near the end of the class.
        /// </summary>
        private string duplicateF;
        private int invoiceId;

		public int RefundTrans
		{
			get
			{
				return this.refundTrans;
			}
			set
			{
				this.refundTrans = value;
			}
		}
		/// <summary>
		/// getString and setObject go through these method pairs rather than the properties. Either
		/// path changes the same field.
		/// </summary>
		public int getRefundTrans()
		{
			return this.refundTrans;
		}
		public void setRefundTrans(int i)
		{
			this.refundTrans = i;
		}

		public int FinancialTrans
		{
			get
			{
				return this.financialTrans;
			}
			set
			{
				this.financialTrans = value;
			}
		}
		public int getFinancialTrans()
		{
			return this.financialTrans;
		}
		public void setFinancialTrans(int i)
		{
			this.financialTrans = i;
		}

		public short FlExpCcyy
		{
			get
			{
				return this.flExpCcyy;
			}
			set
			{
				this.flExpCcyy = value;
			}
		}
		public short getFlExpCcyy()
		{
			return this.flExpCcyy;
		}
		public void setFlExpCcyy(short s)
		{
			this.flExpCcyy = s;
		}

		public short FlExpMm
		{
			get
			{
				return this.flExpMm;
			}
			set
			{
				this.flExpMm = value;
			}
		}
		public short getFlExpMm()
		{
			return this.flExpMm;
		}
		public void setFlExpMm(short s)
		{
			this.flExpMm = s;
		}

		public decimal RefundMCad
		{
			get
			{
				return this.refundMCad;
			}
			set
			{
				this.refundMCad = value;
			}
		}
		/// <summary>
		/// getRefundM and setRefundM read and write refundMCad, the same field as RefundMCad.
		/// getString uses this pair for index 4.
		/// </summary>
		public decimal getRefundM()
		{
			return this.refundMCad;
		}
		public void setRefundM(decimal f)
		{
			this.refundMCad = f;
		}

		public string PlateType
		{
			get
			{
				return this.plateType;
			}
			set
			{
				this.plateType = value;
			}
		}
		public string getPlateType()
		{
			return this.plateType;
		}
		public void setPlateType(string value)
		{
			this.plateType = value;
		}

		public int TaxId
		{
			get
			{
				return this.taxId;
			}
			set
			{
				this.taxId = value;
			}
		}

		public int getTaxId()
		{
			return this.taxId;
		}
		public void setTaxId(int i)
		{
			this.taxId = i;
		}

		public string RefundAppvUserid
		{
			get
			{
				return this.refundAppvUserid;
			}
			set
			{
				this.refundAppvUserid = value;
			}
		}
		public string getRefundAppvUserid()
		{
			return this.refundAppvUserid;
		}
		public void setRefundAppvUserid(string value)
		{
			this.refundAppvUserid = value;
		}

		public int CarrierAcNbr
		{
			get
			{
				return this.carrierAcNbr;
			}
			set
			{
				this.carrierAcNbr = value;
			}
		}
		public int getCarrierAcNbr()
		{
			return this.carrierAcNbr;
		}
		public void setCarrierAcNbr(int i)
		{
			this.carrierAcNbr = i;
		}

		public short FltNbr
		{
			get
			{
				return this.fltNbr;
			}
			set
			{
				this.fltNbr = value;
			}
		}
		public short getFltNbr()
		{
			return this.fltNbr;
		}
		public void setFltNbr(short s)
		{
			this.fltNbr = s;
		}

		public short SupNbr
		{
			get
			{
				return this.supNbr;
			}
			set
			{
				this.supNbr = value;
			}
		}
		public short getSupNbr()
		{
			return this.supNbr;
		}
		public void setSupNbr(short s)
		{
			this.supNbr = s;
		}

		public short AmndNbr
		{
			get
			{
				return this.amndNbr;
			}
			set
			{
				this.amndNbr = value;
			}
		}
		public short getAmndNbr()
		{
			return this.amndNbr;
		}
		public void setAmndNbr(short s)
		{
			this.amndNbr = s;
		}

		public string UnitNbr
		{
			get
			{
				return this.unitNbr;
			}
			set
			{
				this.unitNbr = value;
			}
		}
		public string getUnitNbr()
		{
			return this.unitNbr;
		}
		public void setUnitNbr(string value)
		{
			this.unitNbr = value;
		}

		public string PlateNbr
		{
			get
			{
				return this.plateNbr;
			}
			set
			{
				this.plateNbr = value;
			}
		}
		public string getPlateNbr()
		{
			return this.plateNbr;
		}
		public void setPlateNbr(string value)
		{
			this.plateNbr = value;
		}

		public string WarrantNbr
		{
			get
			{
				return this.warrantNbr;
			}
			set
			{
				this.warrantNbr = value;
			}
		}
		public string getWarrantNbr()
		{
			return this.warrantNbr;
		}
		public void setWarrantNbr(string value)
		{

			this.warrantNbr = value;
		}

		/// <summary>
		/// Three-letter refund status codes. RefundStatusInd is a plain string, and no setter here
		/// checks it against these values.
		/// </summary>
		public static class RefundStatuses
		{
			public const string Pending = "PEN";
			public const string Approved = "APP";
			public const string Denied = "DEN";
			public const string Paid = "PYD";
		}
		/// <summary>
		/// Holds the "DUP" code. DuplicateF is a separate plain string that setObject sets to "N"
		/// only when its slot is null.
		/// </summary>
		public static class RefundDuplicateValue
		{
			public const string PENDING_DUPLICATES = "DUP";
		}
		public string RefundTypeInd
		{
			get
			{
				return this.refundTypeInd;
			}
			set
			{
				this.refundTypeInd = value;
			}
		}
		public string getRefundTypeInd()
		{
			return this.refundTypeInd;
		}
		public void setRefundTypeInd(string value)
		{
			this.refundTypeInd = value;
		}

		public string RefundStatusInd
		{
			get
			{
				return this.refundStatusInd;
			}
			set
			{
				this.refundStatusInd = value;
			}
		}
		public string getRefundStatusInd()
		{
			return this.refundStatusInd;
		}
		public void setRefundStatusInd(string value)
		{
			this.refundStatusInd = value;
		}

		public string VinInd
		{
			get
			{
				return this.vinInd;
			}
			set
			{
				this.vinInd = value;
			}
		}
		public string getVinInd()
		{
			return this.vinInd;
		}
		public void setVinInd(string value)
		{
			this.vinInd = value;
		}

		public string DocTypeInd
		{
			get
			{
				return this.docTypeInd;
			}
			set
			{
				this.docTypeInd = value;
			}
		}
		public string getDocTypeInd()
		{
			return this.docTypeInd;
		}
		public void setDocTypeInd(string value)
		{
			this.docTypeInd = value;
		}

		public DateTime RefundStatusDt
		{
			get
			{
				return this.refundStatusDt;
			}
			set
			{
				this.refundStatusDt = value;
			}
		}
		public DateTime getRefundStatusDt()
		{
			return this.refundStatusDt;
		}
		public void setRefundStatusDt(DateTime date)
		{
			this.refundStatusDt = date;
		}

		public DateTime PlateReturnDt
		{
			get
			{
				return this.plateReturnDt;
			}
			set
			{
				this.plateReturnDt = value;
			}
		}
		public DateTime getPlateReturnDt()
		{
			return this.plateReturnDt;
		}
		public void setPlateReturnDt(DateTime date)
		{
			this.plateReturnDt = date;
		}

		public DateTime ClaimReceiptDt
		{
			get
			{
				return this.claimReceiptDt;
			}
			set
			{
				this.claimReceiptDt = value;
			}
		}
		public DateTime getClaimReceiptDt()
		{
			return this.claimReceiptDt;
		}
		public void setClaimReceiptDt(DateTime date)
		{
			this.claimReceiptDt = date;
		}

		public DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				this.createTs = value;
			}
		}
		public DateTime getCreateTs()
		{
			return this.createTs;
		}
		public void setCreateTs(DateTime timestamp)
		{
			this.createTs = timestamp;
		}

		public string CreateUserid
		{
			get
			{
				return this.createUserid;
			}
			set
			{
				this.createUserid = value;
			}
		}
		public string getCreateUserid()
		{
			return this.createUserid;
		}
		public void setCreateUserid(string value)
		{
			this.createUserid = value;
		}

		public DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public void setLastUpdTs(DateTime timestamp)
		{
			this.lastUpdTs = timestamp;
		}

		public string LastUpdUserid
		{
			get
			{
				return this.lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}
		public string getLastUpdUserid()
		{
			return this.lastUpdUserid;
		}
		public void setLastUpdUserid(string value)
		{
			this.lastUpdUserid = value;
		}

		public int Escrow_Nbr
		{
			get
			{
				return this.escrow_nbr;
			}
			set
			{
				this.escrow_nbr = value;
			}
		}
		public int getEscrow_nbr()
		{
			return this.escrow_nbr;
		}
		public void setEscrow_nbr(int i)
		{
			this.escrow_nbr = i;
		}

		public int CAN
		{
			get
			{
				return this.can;
			}
			set
			{
				this.can = value;
			}
		}
		public int getCAN()
		{
			return this.can;
		}
		public void setCAN(int i)
		{
			this.can = i;
		}

		/// <summary>
		/// Description reads and writes programTxn, the same field as getProgramTxn and
		/// setProgramTxn.
		/// </summary>
		public string Description
		{
			get
			{
				return this.programTxn;
			}
			set
			{
				this.programTxn = value;
			}
		}
		public string getProgramTxn()
		{
			return this.programTxn;
		}
		public void setProgramTxn(string value)
		{
			this.programTxn = value;
		}

		public string LessorNm
		{
			get
			{
				return this.lessorNm;
			}
			set
			{
				this.lessorNm = value;
			}
		}
		public string getLessorNm()
		{
			return this.lessorNm;
		}
		public void setLessorNm(string value)
		{
			this.lessorNm = value;
		}
		public string OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				this.officeId = value;
			}
		}

		/// <summary>
		/// RefundMUsd and the properties after it have no getX/setX pair. getString and setObject
		/// use them directly.
		/// </summary>
		public decimal RefundMUsd
		{
			get
			{
				return refundMUsd;
			}
			set
			{
				refundMUsd = value;
			}
		}
		public string TransTypeInd
		{
			get
			{
				return transTypeInd;
			}
			set
			{
				transTypeInd = value;
			}
		}
		public string ReasonCode
		{
			get
			{
				return reasonCode;
			}
			set
			{
				reasonCode = value;
			}
		}
		public string ApplyAdminFeeF
		{
			get
			{
				return applyAdminFeeF;
			}
			set
			{
				applyAdminFeeF = value;
			}
		}
		public string DenReasonCd
		{
			get
			{
				return denReasonCd;
			}
			set
			{
				denReasonCd = value;
			}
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
		/// <summary>
		/// As an auto-property it defaults to DateTime.MinValue, which getString writes as an empty
		/// string at index 32.
		/// </summary>
		public DateTime ApDistributionDt { get; set; }
		public string DuplicateF
		{
			get
			{
				return duplicateF;
			}
			set
			{
				duplicateF = value;
			}
		}
		public McsRefundTransDto()
		{
		}

		/// <summary>
		/// Segment positions are the indexes that setObject reads. For a freshly constructed
		/// object, index 0 encrypts "0", index 5 an empty string because PlateType is null, index
		/// 18 an empty string because RefundStatusDt is MinValue, and index 21 the MinValue date
		/// text because CreateTs has no MinValue check.
		/// </summary>
		public string getString()
		{
			string mystring = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				// The first line assigns with = rather than +=, which replaces the initial empty
				// string. The result is the same either way.
				mystring = enc.stringEncryption(Convert.ToString(this.getRefundTrans())) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getFinancialTrans())) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getFlExpCcyy())) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getFlExpMm())) + "##";
				// Convert.ToString(decimal) uses the current culture's decimal separator, and
				// decimal.Parse in setObject reads it back with the current culture.
				mystring += enc.stringEncryption(Convert.ToString(this.getRefundM())) + "##";
				mystring += enc.stringEncryption(this.getPlateType() == null ? "" : this.getPlateType().Trim()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getTaxId())) + "##";
				mystring += enc.stringEncryption(this.getRefundAppvUserid() == null ? "" : this.getRefundAppvUserid().Trim()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getCarrierAcNbr())) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
				mystring += enc.stringEncryption(this.getUnitNbr() == null ? "" : this.getUnitNbr().Trim()) + "##";
				mystring += enc.stringEncryption(this.getPlateNbr() == null ? "" : this.getPlateNbr().Trim()) + "##";
				mystring += enc.stringEncryption(this.getWarrantNbr() == null ? "" : this.getWarrantNbr().Trim()) + "##";
				mystring += enc.stringEncryption(this.getRefundTypeInd() == null ? "" : this.getRefundTypeInd().Trim()) + "##";
				mystring += enc.stringEncryption(this.getRefundStatusInd() == null ? "" : this.getRefundStatusInd().Trim()) + "##";
				mystring += enc.stringEncryption(this.getVinInd() == null ? "" : this.getVinInd().Trim()) + "##";
				mystring += enc.stringEncryption(this.getDocTypeInd() == null ? "" : this.getDocTypeInd().Trim()) + "##";
				// These three dates map MinValue to an empty string, and setObject maps an empty
				// string back to MinValue, so an unset date survives the round trip.
				mystring += enc.stringEncryption(this.getRefundStatusDt() == DateTime.MinValue ? "" : this.getRefundStatusDt().ToString()) + "##";
				mystring += enc.stringEncryption(this.getPlateReturnDt() == DateTime.MinValue ? "" : this.getPlateReturnDt().ToString()) + "##";
				mystring += enc.stringEncryption(this.getClaimReceiptDt() == DateTime.MinValue ? "" : this.getClaimReceiptDt().ToString()) + "##";
				// CreateTs and LastUpdTs are written unconditionally. An unset timestamp therefore
				// travels as the formatted MinValue text, which setObject parses back with
				// Convert.ToDateTime.
				mystring += enc.stringEncryption(Convert.ToString(this.getCreateTs())) + "##";
				mystring += enc.stringEncryption(this.getCreateUserid() == null ? "" : this.getCreateUserid().Trim()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.getLastUpdTs())) + "##";
				mystring += enc.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
				// From here on, strings are passed without the null check and Trim used above, so
				// surrounding spaces are kept.
				mystring += enc.stringEncryption(this.OfficeId) + "##";
				mystring = mystring + enc.stringEncryption(Convert.ToString(this.RefundMUsd)) + "##";
				mystring = mystring + enc.stringEncryption(this.TransTypeInd) + "##";
				mystring = mystring + enc.stringEncryption(this.ReasonCode) + "##";
				mystring = mystring + enc.stringEncryption(this.ApplyAdminFeeF) + "##";
				mystring = mystring + enc.stringEncryption(this.DenReasonCd) + "##";
				// Convert.ToString on a string returns that same string, including null.
				mystring = mystring + enc.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
				mystring = mystring + enc.stringEncryption(this.ApDistributionDt == DateTime.MinValue ? "" : this.ApDistributionDt.ToString()) + "##";
				mystring = mystring + enc.stringEncryption(this.DuplicateF) + "##";
            }
			catch (System.Exception e)
			{
				throw e;
			}
			return mystring;
		}

		/// <summary>
		/// Reads positions 0 to 33 of the decrypted array. The number 35 is only the count passed
		/// to stringDecryption. A parse failure leaves earlier fields already set when the
		/// exception is rethrown.
		/// </summary>
		public void setObject(string addString)
		{
			int maxArraySize = 35;
			string[] decryptString = new string[maxArraySize];

			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			// Decryption runs before the try block, so any exception it raises propagates directly
			// instead of passing through the catch below.
			decryptString = enc.stringDecryption(addString, maxArraySize);
			try
			{
				// int.Parse and short.Parse throw FormatException on an empty string, so numeric
				// slots must hold digits. getString always supplies digits, using 0 for unset
				// values.
				this.setRefundTrans(int.Parse(decryptString[0]));
				this.setFinancialTrans(int.Parse(decryptString[1]));
				this.setFlExpCcyy(short.Parse(decryptString[2]));
				this.setFlExpMm(short.Parse(decryptString[3]));
				this.setRefundM(decimal.Parse(decryptString[4]));
				this.setPlateType(decryptString[5]);
				this.setTaxId(int.Parse(decryptString[6]));
				this.setRefundAppvUserid(decryptString[7]);
				this.setCarrierAcNbr(int.Parse(decryptString[8]));
				this.setFltNbr(short.Parse(decryptString[9]));
				this.setSupNbr(short.Parse(decryptString[10]));
				this.setUnitNbr(decryptString[11]);
				this.setPlateNbr(decryptString[12]);
				this.setWarrantNbr(decryptString[13]);
				this.setRefundTypeInd(decryptString[14]);
				this.setRefundStatusInd(decryptString[15]);
				this.setVinInd(decryptString[16]);
				this.setDocTypeInd(decryptString[17]);
				// An empty slot maps to DateTime.MinValue. Any other text goes through
				// Convert.ToDateTime with the current culture, so it must match the format that
				// getString produced.
				this.setRefundStatusDt(decryptString[18].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[18]));
				this.setPlateReturnDt(decryptString[19].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[19]));
				this.setClaimReceiptDt(decryptString[20].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[20]));
				this.setCreateTs(decryptString[21].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[21]));
				this.setCreateUserid(decryptString[22]);
				this.setLastUpdTs(decryptString[23].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[23]));
				this.setLastUpdUserid(decryptString[24]);
				this.OfficeId = decryptString[25];
				// Convert.ToDecimal returns 0 for a null slot but throws FormatException for an
				// empty one.
				this.RefundMUsd = Convert.ToDecimal(decryptString[26]);
				this.TransTypeInd = decryptString[27];
				this.ReasonCode = decryptString[28];
				this.ApplyAdminFeeF = decryptString[29];
				this.DenReasonCd = decryptString[30];
				this.WorkStationId = decryptString[31];
				this.ApDistributionDt = decryptString[32].Equals("") ? DateTime.MinValue : Convert.ToDateTime(decryptString[32]);
				// Convert.ToString leaves a string as it is, so "N" applies only when slot 33 is
				// null. An empty slot stays empty.
				this.DuplicateF = Convert.ToString(decryptString[33]) != null ? decryptString[33] : "N";
            }
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Outside getString and setObject, so InvoiceId keeps its earlier value after setObject
		/// runs.
		/// </summary>
		public int InvoiceId
		{
            get
            {
                return invoiceId;
            }
			set
			{
			    invoiceId = value;

			}
		}
	}
}
