/*
 * Holds the values for one vehicle refund-fee record and turns them to and from an encrypted
 * "##"-separated string. getString encrypts 18 values one by one in a fixed order, and setObject
 * decrypts a string into 18 slots and assigns them in the same order. Most fields have a property
 * and a get/set method pair on the same backing field, and some pairs carry different names.
 * Errors are wrapped in a new Exception that keeps the original as its inner exception; nothing is
 * logged.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
	[Serializable()]
	public class VehicleRefundFeeDto
	{

		/// <summary>
		/// The refund transaction number is the first segment of the string.
		/// </summary>
		private int refundTrans;
		public int RefundTrans
		{
			get { return refundTrans; }
			set { refundTrans = value; }
		}
		public int getRefundTrans()
		{
			return refundTrans;
		}
		public void setRefundTrans(int refundTran)
		{
			this.refundTrans = refundTran;
		}

		private string vinInd;
		public string VinInd
		{
			get { return vinInd; }
			set { vinInd = value; }
		}
		public string getVinInd()
		{
			return vinInd;
		}
		public void setVinInd(string vin)
		{
			this.vinInd = vin;
		}
		
		
		private int accountno;
		public int AccountNo
		{
			get { return accountno; }
			set { accountno = value; }
		}
		public int getAccountNo()
		{
			return accountno;
		}
		public void setAccountNo(int value)
		{
			accountno = value;
		}
		
		
		private short fleetno;
		public short FleetNo
		{
			get { return fleetno; }
			set { fleetno = value; }
		}
		public short getFleetNo()
		{
			return fleetno;
		}
		public void setFleetNo(short value)
		{
			fleetno = value;
		}
		
		
		/// <summary>
		/// The FltExpYr property and the getFltExpCcYy/setFltExpCcYy methods share this field
		/// despite their different names.
		/// </summary>
		private short fltExpYr;
		public short FltExpYr
		{
			get { return fltExpYr; }
			set { fltExpYr = value; }
		}
		public short getFltExpCcYy()
		{
			return fltExpYr;
		}
		public void setFltExpCcYy(short value)
		{
			fltExpYr = value;
		}
		
		private short fltExpM;

		public short FltExpM
		{
			get { return fltExpM; }
			set { fltExpM = value; }
		}
		/// <summary>
		/// The FltExpM property and the getFltExpMm/setFltExpMm methods share one field.
		/// </summary>
		public short getFltExpMm()
		{
			return fltExpM;
		}
		public void setFltExpMm(short value)
		{
			fltExpM = value;
		}
		
		
		private short suppNo;
		public short SuppNo
		{
			get { return suppNo; }
			set { suppNo = value; }
		}
		/// <summary>
		/// The SuppNo property and the getSupNo/setSupNo methods share one field.
		/// </summary>
		public short getSupNo()
		{
			return suppNo;
		}
		public void setSupNo(short value)
		{
			suppNo = value;
		}
		
		

		private string plateNbr;
		public string PlateNbr
		{
			get { return plateNbr; }
			set { plateNbr = value; }
		}
		public string getPlateNbr()
		{
			return plateNbr;
		}
		public void setPlateNbr(string value)
		{
			plateNbr = value;
		}

		/// <summary>
		/// Unlike the other string fields, which start as null, plateType starts as "", so a new
		/// instance returns "" from getPlateType.
		/// </summary>
		private string plateType = "";
		public string PlateType
		{
			get { return plateType; }
			set { plateType = value; }
		}
		public string getPlateType()
		{
			return plateType;
		}
		public void setPlateType(string value)
		{
			plateType = value;
		}
		
		
		private int tin;
		public int Tin
		{
			get { return tin; }
			set { tin = value; }
		}
		public int getTin()
		{
			return tin;
		}
		public void setTin(int _tin)
		{
			this.tin = _tin;
		}
		
		private string unitNbr;
		public string UnitNbr
		{
			get { return unitNbr; }
			set { unitNbr = value; }
		}
		public string getUnitNbr()
		{
			return unitNbr;
		}
		public void setUnitNbr(string untNbr)
		{
			this.unitNbr = untNbr;
		}

		private string docTypeInd;
		public string DocTypeInd
		{
			get { return docTypeInd; }
			set { docTypeInd = value; }
		}
		public string getDocTypeInd()
		{
			return docTypeInd;
		}
		public void setDocTypeInd(string docType)
		{
			this.docTypeInd = docType;
		}
		

		private DateTime plateReturnDate;
		public DateTime PlateReturnDate
		{
			get { return plateReturnDate; }
			set { plateReturnDate = value; }
		}
		public DateTime getPlateReturnDate()
		{
			return plateReturnDate;
		}
		public void setPlateReturnDate(DateTime plateDate)
		{
			this.plateReturnDate = plateDate;
		}
		
		
		private DateTime claimReceiptDate;
		public DateTime ClaimReceiptDate
		{
			get { return claimReceiptDate; }
			set { claimReceiptDate = value; }
		}
		public DateTime getClaimReceiptDate()
		{
			return claimReceiptDate;
		}
		/// <summary>
		/// This setter starts with a capital S, and setObject calls it by that exact name.
		/// </summary>
		public void SetClaimReceiptDate(DateTime clmRcptDt)
		{
			this.claimReceiptDate = clmRcptDt;
		}

		
		private System.DateTime lastUpdTs;
		public System.DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}
		
		private string lastUpdUserId;
		public string LastUpdUserId
		{
			get { return lastUpdUserId; }
			set { lastUpdUserId = value; }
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
		/// OfficeId and WorkStationId have only properties, which getString and setObject use
		/// directly.
		/// </summary>
		private string officeId;
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		private string workStationId;
		public string WorkStationId
		{
			get { return workStationId; }
			set { workStationId = value; }
		}

		public  string getString()
		{
			string info = "";
			Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
			try
			{
				// Segment order: refund transaction, VIN indicator, account, fleet, expiry year
				// and month, supplement, plate type, Tin, unit, plate, document type, the three
				// dates, user, office, workstation; setObject reads these as slots 0 to 17.
				info = encDecrpt.stringEncryption(getRefundTrans().ToString()) + "##";
				// A null string is written as "" and setObject stores it back verbatim, so a null
				// field returns as "".
				info = info + encDecrpt.stringEncryption(getVinInd() == null ? "" : getVinInd()) + "##";
				// Integers are written with ToString() and read back with Convert.ToInt32 or
				// Convert.ToInt16.
				info = info + encDecrpt.stringEncryption(getAccountNo().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getFleetNo().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getFltExpCcYy().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getFltExpMm().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getSupNo().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getPlateType() == null ? "" : getPlateType()) + "##";
				info = info + encDecrpt.stringEncryption(getTin().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getUnitNbr() == null ? "" : getUnitNbr()) + "##";
				info = info + encDecrpt.stringEncryption(getPlateNbr() == null ? "" : getPlateNbr()) + "##";
				info = info + encDecrpt.stringEncryption(getDocTypeInd() == null ? "" : getDocTypeInd()) + "##";
				// Dates have no MinValue check, so an unset date is written as a real date string.
				// The plate-return and claim dates use culture-dependent DateTime.ToString, which
				// the reader's culture must parse back; LastUpdTs is written in ISO form with all
				// its fractional seconds, which Convert.ToDateTime reads under any culture.
				info = info + encDecrpt.stringEncryption(getPlateReturnDate().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getClaimReceiptDate().ToString()) + "##";
				info = info + encDecrpt.stringEncryption(getLastUpdTs().ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff", System.Globalization.CultureInfo.InvariantCulture)) + "##";
				info = info + encDecrpt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
				info = info + encDecrpt.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
				info = info + encDecrpt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
			}
			catch(Exception exp)
			{
				// The wrapper's message starts with the method name, and the original exception is
				// kept as its inner exception for the caller.
				throw new Exception("Exception in VehicleRefundFeeDto.getString():" + exp.Message, exp);
			}
			return info;
		}

		public void setObject(string addString)
		{
			// This must equal the number of segments that getString writes.
			int resultCount = 18;
			string[] result = new string[resultCount];
			Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
			try
			{
				result = encDecrpt.stringDecryption(addString, resultCount);
				
				// Convert.ToInt32 throws a FormatException on an empty or non-numeric slot, and
				// the catch below wraps that exception.
				setRefundTrans(Convert.ToInt32(result[0]));
				setVinInd(result[1]);
				setAccountNo(Convert.ToInt32(result[2]));
				setFleetNo(Convert.ToInt16(result[3]));
				setFltExpCcYy(Convert.ToInt16(result[4]));
				setFltExpMm(Convert.ToInt16(result[5]));
				setSupNo(Convert.ToInt16(result[6]));
				setPlateType(result[7]);
				setTin(Convert.ToInt32(result[8]));
				setUnitNbr(result[9]);
				setPlateNbr(result[10]);
				setDocTypeInd(result[11]);
				// Convert.ToDateTime throws on an empty slot instead of returning
				// DateTime.MinValue, so each of the three date slots must hold parseable text.
				setPlateReturnDate(Convert.ToDateTime(result[12]));
				SetClaimReceiptDate(Convert.ToDateTime(result[13]));
				setLastUpdTs(Convert.ToDateTime(result[14]));
				setLastUpdUserId(result[15]);
				OfficeId = result[16];
				WorkStationId = result[17];
			}
			catch(Exception exp)
			{
				// Setters that ran before the failing slot keep their new values.
				throw new Exception("Exception in VehicleRefundFeeDto.setObject():" + exp.Message, exp);
			}
		}
	}
}
