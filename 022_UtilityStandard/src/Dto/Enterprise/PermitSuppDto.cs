/*
 * Holds one permit supplement record as mutable fields and converts it to and from a single text
 * form. Most fields can be reached both through a property and through a get/set method pair over
 * the same backing field, so the two styles can be mixed freely. getString passes 31 values one by
 * one through DtoEncryptDecrypt.stringEncryption and appends "##" after each result. setObject
 * hands such a string and the count 31 to stringDecryption and assigns the returned pieces back by
 * position. Null strings and DateTime.MinValue dates are written as empty text, and empty date
 * text is read back as DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// The positions used by getString and setObject form one fixed layout, from index 0 for Can to
	/// index 30 for VerifyOwnership. When a field is added, removed or reordered, both methods and
	/// the count in setObject must change together or values land in the wrong fields.
	/// </summary>
	public class PermitSuppDto
	{
		/// <summary>
		/// Integer fields start at 0 and string fields at null until they are set. getString writes
		/// 0 as the text of the number, not as an empty field, so 0 is never treated as a missing
		/// value.
		/// </summary>
		private int can;
		private int fleetNbr;
		private int fleetExpCcyy;
		private int supNo;
		private int sessionNbr;
		private int financialTrans;
		private string supTypeInd;
		private string supStatInd;
		/// <summary>
		/// Every DateTime field starts as DateTime.MinValue, which getString and setObject both
		/// treat as meaning there is no date.
		/// </summary>
		private DateTime supEffDt;
		private DateTime billDt;
		private int origInvoiceNbr;
		private int cashDrId;
		private DateTime origInvoiceDt;
		private int invoiceNbr;
		private DateTime invoiceDt;
		private DateTime paymentDt;
		private string permitType;
		private string tripPermit;
		private int permitCount;
		private string startPermitNbr;
		private string endPermitNbr;
		private DateTime shipmentDt;
		private string supComment;
		private string invGeneratedF;
		private DateTime createTs;
		private string createUserId;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		/// <summary>
		/// officeId and permitYr are not part of the getString layout. The string form does not
		/// carry them, and setObject leaves them at whatever value the instance already had.
		/// </summary>
		private string officeId;
		private short permitYr;
		private string workStationId;
		private string elecDelType;
		private string elecDelDetail;
		private string verifyOwnership;
		/// <summary>
		/// Each instance creates its own AppLogger, which getString and setObject use for their
		/// debug and fatal entries.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(PermitSuppDto));

		/// <summary>
		/// This property and those below read and write the same fields as the method pairs beside
		/// them, so a value set one way is seen the other way.
		/// </summary>
		public int Can { get { return can; } set { can = value; } }																			//CAN
		public int getCan() { return can;}
		public void setCan(int value) {can = value;   }
		public int FleetNbr { get { return fleetNbr; } set { fleetNbr = value; } }															//Fleet Number
		public int getFleetNbr() { return fleetNbr;}
		public void setFleetNbr(int value) { fleetNbr = value;}
		public int FleetExpCcyy { get { return fleetExpCcyy; } set { fleetExpCcyy = value; } }												//Fleet Expiration Year
		public int getFleetExpCcyy() { return fleetExpCcyy;}
		public void setFleetExpCcyy(int value) { fleetExpCcyy = value;}
		public int SupNo { get { return supNo; } set { supNo = value; } }																	//Sup No
		public int getSupNo(){ return supNo;}
		public void setSupNo(int value) {supNo = value;}
		public int SessionNbr { get { return sessionNbr; } set { sessionNbr = value; } }													//Session Number
		public int getSessionNbr() { return sessionNbr;}
		public void setSessionNbr(int value) {sessionNbr = value;}
		public int FinancialTrans { get { return financialTrans; } set { financialTrans = value; } } 										//Financial Transaction
		public int getFinancialTrans(){ return financialTrans;}
		public void setFinancialTrans(int value) { financialTrans = value;}
		public string SupTypeInd { get { return supTypeInd; } set { supTypeInd = value; } }													//Supplement Type
		public string getSupTypeInd(){return supTypeInd;}
		public void setSupTypeInd(String value) {supTypeInd = value;}
		public string SupStatInd { get { return supStatInd; } set { supStatInd = value; } }													//Supplement Status
		public string getSupStatInd(){ return supStatInd;}
		public void setSupStatInd(String value){ supStatInd = value;}
		public DateTime SupEffDt { get { return supEffDt; } set { supEffDt = value; } }														//Supplement Effective Date
		public DateTime getSupEffDt(){ return supEffDt;}
		public void setSupEffDt(DateTime value) {supEffDt = value;}
		public DateTime BillDt { get { return billDt; } set { billDt = value; } }															//Bill Date
		public DateTime getBillDt() { return billDt;}
		public void setBillDt(DateTime value) {billDt = value;}
		public int OrigInvoiceNbr { get { return origInvoiceNbr; } set { origInvoiceNbr = value; } }										//Original Invoice Number
		/// <summary>
		/// The method pair for OrigInvoiceNbr is named OrigInvNbr, and the pair for OrigInvoiceDt
		/// is named OrigInvDt. getString and setObject go through these methods, so renaming them
		/// means editing both.
		/// </summary>
		public int getOrigInvNbr(){return origInvoiceNbr;}
		public void setOrigInvNbr(int value){origInvoiceNbr = value;}
		public int CashDrId { get { return cashDrId; } set { cashDrId = value; } }															//Cash Drawer Id
		public int getCashDrId() { return cashDrId;}
		public void setCashDrId(int value) {cashDrId = value;}
		public DateTime OrigInvoiceDt { get { return origInvoiceDt; } set { origInvoiceDt = value; } }										//Original Invoice Date
		public DateTime getOrigInvDt(){return origInvoiceDt;}
		public void setOrigInvDt(DateTime value){origInvoiceDt = value;}
		public int InvoiceNbr { get { return invoiceNbr; } set { invoiceNbr = value; } }													//Invoice Number
		public int getInvoiceNbr(){return invoiceNbr;}
		public void setInvoiceNbr(int value){invoiceNbr = value;}
		public DateTime InvoiceDt { get { return invoiceDt; } set { invoiceDt = value; } }													// Invoice Dt
		public DateTime getInvoiceDt() { return invoiceDt;}
		public void setInvoiceDt(DateTime value) {invoiceDt = value;}
		public DateTime PaymentDt { get { return paymentDt; } set { paymentDt = value; } }													//Payment Dt
		public DateTime getPaymentDt() { return paymentDt;}
		public void setPaymentDt(DateTime value) {paymentDt = value;}
		public string PermitType { get { return permitType; } set { permitType = value; } }													//Sup Permit Type
		public string getPermitType() { return permitType;}
		public void setPermitType(string value) { permitType = value;}
		public string TripPermit { get { return tripPermit; } set { tripPermit = value; } }													//Trip Permit
		public string getTripPermit() { return tripPermit;}
		public void setTripPermit(string value) {tripPermit = value;}
		public int PermitCount { get { return permitCount; } set { permitCount = value; } }													//Permit Count
		public int getPermitCount() { return permitCount;}
		public void setPermitCount(int value) {permitCount = value;}
		public string StartPermitNbr { get { return startPermitNbr; } set { startPermitNbr = value; } }										//Start Permit Number
		public string getStartPermitNbr() { return startPermitNbr;}
		public void setStartPermitNbr(String value) { startPermitNbr = value;}
		public string EndPermitNbr { get { return endPermitNbr; } set { endPermitNbr = value; } }   										//End Permit Number
		public string getEndPermitNbr() { return endPermitNbr;}
		public void setEndPermitNbr(String value) { endPermitNbr = value;}
		public DateTime ShipmentDt { get { return shipmentDt; } set { shipmentDt = value; } }													//Shipment Date
		public DateTime getShipmentDt() { return shipmentDt;}
		public void setShipmentDt(DateTime value){shipmentDt = value;}
		public string SupComment { get { return supComment; } set { supComment = value; } }													//Comments
		public string getSupComment(){ return supComment;}
		public void setSupComment(String value) { supComment = value;}
		public string InvGeneratedF { get { return invGeneratedF; } set { invGeneratedF = value; } }											//Permit Invoice
		public string getInvGeneratedF() { return invGeneratedF;}
		public void setInvGeneratedF(String value) {invGeneratedF = value;}
		public DateTime CreateTs { get { return createTs; } set { createTs = value; } }														//Create TS
		public DateTime getCreateTs() { return createTs; }
		public void setCreateTs(DateTime value) { createTs = value;}
		public string CreateUserId { get { return createUserId; } set { createUserId = value; } }											//Create User Id
		public string getCreateUserId() { return createUserId;}
		public void setCreateUserId(String value) { createUserId = value;}
		public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }													//Last Upd Ts
		public DateTime getLastUpdTs() { return lastUpdTs;}
		public void setLastUpdTs(DateTime value) { lastUpdTs = value;}
		public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }										//Last Upd User Id
		public string getLastUpdUserId() { return lastUpdUserId;}
		public void setLastUpdUserId(String value) { lastUpdUserId = value;}
		public string OfficeId { get { return officeId; } set { officeId = value; } }														//Office Id
		public string getOfficeId() { return officeId;}
		public void setOfficeId(String value){officeId = value;}
		/// <summary>
		/// PermitYr through VerifyOwnership have properties only. getString and setObject reach
		/// WorkStationId and the three fields after it through those properties.
		/// </summary>
		public short PermitYr { get { return permitYr; } set { permitYr = value; } }														//Permit Year
		public string WorkStationId { get { return workStationId; } set { workStationId = value; } }										//WorkStation Id
		public string ElecDelType { get { return elecDelType; } set { elecDelType = value; } }												//ElecDelType
		public string ElecDelDetail { get { return elecDelDetail; } set { elecDelDetail = value; } }										//ElecDelDetail
		public string VerifyOwnership { get { return verifyOwnership; } set { verifyOwnership = value; } }									//VerifyOwnership		
		/// <summary>
		/// setOwnership is the method-style setter for VerifyOwnership even though its name is
		/// shorter. It has no matching getter.
		/// </summary>
		public void setOwnership(String value) { verifyOwnership = value; }
		
		//to return encrypted PermitSuppDto String
		public string getString()
		{
			// The result is built by appending one encrypted field plus "##" per step. When no
			// step throws, it therefore ends with "##" and holds 31 separators.
			string permitSuppString = "";

			// A new DtoEncryptDecrypt is created on each call rather than shared between calls.
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			logger.debug("start - PermitSuppDto.getString()");
			try
			{
				// Integers are turned into text with Convert.ToString before encryption. For
				// example, Can = 1234 is encrypted from "1234", and a negative number keeps its
				// minus sign.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getCan())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFleetNbr())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFleetExpCcyy())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSupNo())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSessionNbr())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getFinancialTrans())) + "##";
				// Null strings become empty text and all other strings are trimmed before
				// encryption. As a result, " AB " and "AB" give the same field, and null and empty
				// look the same in the written string.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getSupTypeInd() == null ? "" : getSupTypeInd().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getSupStatInd() == null ? "" : getSupStatInd().Trim()) + "##";

				// A date equal to DateTime.MinValue is written as empty text. Any other date is
				// formatted by StringUtil.DateTimeToString, and setObject relies on
				// StringUtil.ConvertToDateTime being able to parse that output.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getSupEffDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getSupEffDt())) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getBillDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getBillDt())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getOrigInvNbr())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getOrigInvDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getOrigInvDt())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getInvoiceNbr())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getInvoiceDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getInvoiceDt())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getPaymentDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPaymentDt())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getPermitType() == null ? "" : getPermitType().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getTripPermit() == null ? "" : getTripPermit().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitCount())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getStartPermitNbr() == null ? "" : getStartPermitNbr().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getEndPermitNbr() == null ? "" : getEndPermitNbr().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getShipmentDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getShipmentDt())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getSupComment() == null ? "" : getSupComment().Trim()) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getInvGeneratedF() == null ? "" : getInvGeneratedF().Trim()) + "##";

				// The two user ids are checked for null but not trimmed, unlike the other strings.
				// Convert.ToString returns the string unchanged, so any surrounding spaces are
				// kept.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getCreateUserId() == null ? "" : System.Convert.ToString(getCreateUserId())) + "##";
				// CreateUserId is written before CreateTs, which is the reverse of the order the
				// fields are declared in. setObject reads them back at indices 23 and 24 in this
				// same order.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTs())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : System.Convert.ToString(getLastUpdUserId())) + "##";
				// WorkStationId and the three fields after it get no null check and no Trim.
				// Convert.ToString of a string returns it unchanged, so a null value reaches
				// stringEncryption as null.
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";

				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(ElecDelType)) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(ElecDelDetail)) + "##";
				permitSuppString = permitSuppString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(VerifyOwnership)) + "##";
			}
			catch (Exception e)
			{
				// The failure is logged with its base exception and then rethrown to the caller,
				// so no partial string is ever returned.
				logger.fatal("Exception - PermitSuppDto.getString() : " + e.GetBaseException(), e);
				throw e;
			}
			logger.debug("end - PermitSuppDto.getString()");
			return permitSuppString;
		}

		//To set PermitSuppDto Object
		public void setObject(string permitSuppString)
		{
			// This count of 31 must equal the number of fields getString writes. It is passed to
			// stringDecryption as the expected count, and indices 0 through 30 are read below.
			int dtoNoOfAttributes = 31;
			// This array is replaced right away by the one stringDecryption returns, so its own
			// empty slots are never read.
			string[] permitSuppStringArray = new string[dtoNoOfAttributes];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			logger.debug("start - PermitSuppDto.setObject()");
			try
			{
				permitSuppStringArray = dtoEncryptDecrypt.stringDecryption(permitSuppString, dtoNoOfAttributes);
				// The setters run in layout order, so if a conversion throws part way through,
				// earlier fields already hold new values while later ones keep their old values.
				// Convert.ToInt32 turns a null entry into 0, but it throws FormatException on
				// empty or non-numeric text.
				setCan(Convert.ToInt32(permitSuppStringArray[0]));
				setFleetNbr(Convert.ToInt32( permitSuppStringArray[1]));
				setFleetExpCcyy(Convert.ToInt32(permitSuppStringArray[2]));
				setSupNo(Convert.ToInt32(permitSuppStringArray[3]));
				setSessionNbr(Convert.ToInt32(permitSuppStringArray[4]));
				setFinancialTrans(Convert.ToInt32(permitSuppStringArray[5]));
				// String entries are stored exactly as returned, with no trimming and no null
				// handling.
				setSupTypeInd(permitSuppStringArray[6]);
				setSupStatInd(permitSuppStringArray[7]);
				// Empty text restores DateTime.MinValue, mirroring getString. The entry must not
				// be null, because .Equals is called on it.
				setSupEffDt(permitSuppStringArray[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[8]));
				setBillDt(permitSuppStringArray[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[9]));
				setOrigInvNbr(Convert.ToInt32( permitSuppStringArray[10]));
				setOrigInvDt(permitSuppStringArray[11].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[11]));
				setInvoiceNbr(Convert.ToInt32( permitSuppStringArray[12]));
				setInvoiceDt(permitSuppStringArray[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[13]));
				setPaymentDt(permitSuppStringArray[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[14]));
				setPermitType(permitSuppStringArray[15]);
				setTripPermit(permitSuppStringArray[16]);
				setPermitCount(Convert.ToInt32(permitSuppStringArray[17]));
				setStartPermitNbr(permitSuppStringArray[18]);
				setEndPermitNbr(permitSuppStringArray[19]);
				setShipmentDt(permitSuppStringArray[20].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[20]));
				setSupComment(permitSuppStringArray[21]);
				setInvGeneratedF(permitSuppStringArray[22]);
				// Index 23 is CreateUserId and index 24 is CreateTs, matching the order in which
				// getString writes them.
				setCreateUserId(permitSuppStringArray[23]);
				setCreateTs(permitSuppStringArray[24].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[24]));
				setLastUpdTs(permitSuppStringArray[25].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(permitSuppStringArray[25]));
				setLastUpdUserId(permitSuppStringArray[26]);
				// Indices 27 to 30 are assigned through properties, the same way getString reads
				// them.
				WorkStationId = permitSuppStringArray[27];
				ElecDelType = permitSuppStringArray[28];
				ElecDelDetail = permitSuppStringArray[29];
				VerifyOwnership = permitSuppStringArray[30];
			}
			catch (Exception e)
			{
				// As in getString, the failure is logged and rethrown. Fields that were assigned
				// before the failure are not rolled back.
				logger.fatal("Exception - PermitSuppDto.setObject() : " + e.GetBaseException(), e);
				throw e;
			}
			logger.debug("end - PermitSuppDto.setObject()");
		}
	}
}
