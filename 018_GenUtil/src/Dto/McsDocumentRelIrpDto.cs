/*
 * Carries one document record tied to an account and vehicle, together with who last changed it
 * and where. A copy constructor duplicates all 15 fields. getString encrypts each value through
 * DtoEncryptDecrypt and follows it with "##", and setObject decrypts a string into 15 slots and
 * assigns them back through the properties in the same order. The two methods share no state other
 * than the fields, so their slot orders must stay identical.
 */
using System;

using GenUtil.Util;

namespace GenUtil.Dto {
	public class McsDocumentRelIrpDto {
		private int accountNbr;
		private int docNbr;
		private string docType;
		private short flExpCcyy;
		private short flExpMm;
		private short flNbr;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string moduleName;
		private string officeId;
		private short supNbr;
		private int vehId;
		private string docStatus;
		private long docRefNbr;
		private string workStationId;

		//default constructor
		public McsDocumentRelIrpDto() {
		}

		//copy constructor
		public McsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrp) {
			// Copies each field one by one from the source, which must not be null. Strings are
			// copied as references, which is enough because strings are immutable.
			this.accountNbr = mcsDocumentRelIrp.AccountNbr;
			this.docNbr = mcsDocumentRelIrp.DocNbr;
			// Reads the private field of the other instance directly, which C# allows within the
			// same class, instead of going through DocRefNbr.
			this.docRefNbr = mcsDocumentRelIrp.docRefNbr;
			this.docStatus = mcsDocumentRelIrp.DocStatus;
			this.docType = mcsDocumentRelIrp.DocType;
			this.flExpCcyy = mcsDocumentRelIrp.FlExpCcyy;
			this.flExpMm = mcsDocumentRelIrp.FlExpMm;
			this.flNbr = mcsDocumentRelIrp.FlNbr;
			this.lastUpdTs = mcsDocumentRelIrp.LastUpdTs;
			this.lastUpdUserid = mcsDocumentRelIrp.LastUpdUserid;
			this.moduleName = mcsDocumentRelIrp.ModuleName;
			this.officeId = mcsDocumentRelIrp.OfficeId;
			this.supNbr = mcsDocumentRelIrp.SupNbr;
			this.vehId = mcsDocumentRelIrp.VehId;
			this.workStationId = mcsDocumentRelIrp.WorkStationId;
		}

		public int AccountNbr {
			get {
				return this.accountNbr;
			}
			set {
				this.accountNbr = value;
			}
		}

		public int DocNbr {
			get {
				return this.docNbr;
			}
			set {
				this.docNbr = value;
			}
		}

		public string DocType {
			get {
				return this.docType;
			}
			set {
				this.docType = value;
			}
		}

		public short FlExpCcyy {
			get {
				return this.flExpCcyy;
			}
			set {
				this.flExpCcyy = value;
			}
		}

		public short FlExpMm {
			get {
				return this.flExpMm;
			}
			set {
				this.flExpMm = value;
			}
		}

		public short FlNbr {
			get {
				return this.flNbr;
			}
			set {
				this.flNbr = value;
			}
		}

		public DateTime LastUpdTs {
			get {
				return this.lastUpdTs;
			}
			set {
				this.lastUpdTs = value;
			}
		}

		public string LastUpdUserid {
			get {
				return this.lastUpdUserid;
			}
			set {
				this.lastUpdUserid = value;
			}
		}

		public string ModuleName {
			get {
				return this.moduleName;
			}
			set {
				this.moduleName = value;
			}
		}

		public string OfficeId {
			get {
				return this.officeId;
			}
			set {
				this.officeId = value;
			}
		}

		public short SupNbr {
			get {
				return this.supNbr;
			}
			set {
				this.supNbr = value;
			}
		}

		public int VehId {
			get {
				return this.vehId;
			}
			set {
				this.vehId = value;
			}
		}

		public string DocStatus {
			get {
				return this.docStatus;
			}
			set {
				this.docStatus = value;
			}
		}

		public long DocRefNbr {
			get {
				return this.docRefNbr;
			}
			set {
				this.docRefNbr = value;
			}
		}

		public string WorkStationId {
			get {
				return this.workStationId;
			}
			set {
				this.workStationId = value;
			}
		}

		public String getString() {
			String returnStr = "";
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				// Starts from an empty string and appends every slot with its trailing "##", so
				// the result always ends with the separator.
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.DocNbr)) + "##";
				returnStr += enDecrypt.stringEncryption(this.DocType == null ? "" : this.DocType.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
				// A LastUpdTs of DateTime.MinValue, the default, is written as an empty slot; any
				// other value is formatted by StringUtil.DateTimeToString.
				returnStr += enDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				returnStr += enDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.ModuleName == null ? "" : this.ModuleName.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.VehId)) + "##";
				// Unlike the other strings, WorkStationId is neither trimmed nor null-checked
				// here; it is passed through Convert.ToString as is.
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
				returnStr += enDecrypt.stringEncryption(this.DocStatus == null ? "" : this.DocStatus.Trim()) + "##";
				// DocRefNbr is the fifteenth and last slot. It comes after DocStatus, which
				// differs from the field declaration order.
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.DocRefNbr)) + "##";
			} catch(Exception e) {
				throw e;
			}

			return returnStr;
		}

		public void setObject(String tempString) {
			// Must match the number of slots getString writes, which is 15.
			int size = 15;
			String[] strArr = new String[size];
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				// The running index keeps the reads in the same sequence as getString, so a slot
				// can be added only by inserting it at the matching position in both methods.
				int i = 0;

				strArr = enDecrypt.stringDecryption(tempString, size);

				this.AccountNbr = Convert.ToInt32(strArr[i++]);
				this.DocNbr = Convert.ToInt32(strArr[i++]);
				this.DocType = strArr[i++];
				this.FlExpCcyy = Convert.ToInt16(strArr[i++]);
				this.FlExpMm = Convert.ToInt16(strArr[i++]);
				this.FlNbr = Convert.ToInt16(strArr[i++]);
				// The empty slot that getString writes for DateTime.MinValue is passed to
				// StringUtil.ConvertToDateTime as it is.
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
				this.LastUpdUserid = strArr[i++];
				this.ModuleName = strArr[i++];
				this.OfficeId = strArr[i++];
				this.SupNbr = Convert.ToInt16(strArr[i++]);
				this.VehId = Convert.ToInt32(strArr[i++]);
				this.WorkStationId = strArr[i++];
				this.DocStatus = strArr[i++];
				// Assignments happen one at a time, so a slot that fails to convert leaves the
				// earlier properties already updated before the exception is rethrown.
				this.DocRefNbr = StringUtil.ConvertToLongInt(strArr[i++]);
			} catch(Exception e) {
				throw e;
			}
		}
	}
}
