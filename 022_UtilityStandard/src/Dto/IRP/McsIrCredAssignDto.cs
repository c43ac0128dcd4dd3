/*
 * Holds the values of one credential assignment record in private fields exposed through plain
 * get/set properties. A copy constructor and the getString/setObject pair move only some of these
 * fields. getString encrypts 25 values one at a time with DtoEncryptDecrypt and joins them with
 * "##". setObject hands the whole string to stringDecryption and reads the returned array by
 * position. Both methods must list the fields in the same order, or every value after a mismatch
 * lands in the wrong property or fails to convert.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	public class McsIrCredAssignDto
    {
	
		// Fields
		private int		accountNbr;
		/// <summary>
		/// getString treats DateTime.MinValue, the default for an unset DateTime, as "no value" and
		/// writes empty text for it; the same applies to lastUpdTs.
		/// </summary>
		private DateTime createTs;
		private string	createUserid;
		private string	docRefNbr;
		private string	docType;
		private short	flExpCcyy;
		private short	flExpMm;
		private short	flNbr;
		private DateTime lastUpdTs;
		private string	lastUpdUserid;
		private string	mv1;
		private string	mv2;
		private string	officeId;
		private string	permitNbr;
		private string	plateNbr;
		private string	status;
		private string	stkrNbr;
		private short	supNbr;
		private int		sysVin;
		private int		uid;
		private string	unitNbr;
		private int		vehId;
		private string	vin;

		/// <summary>
		/// The fields from here down are read and written only through their properties: the copy
		/// constructor, getString and setObject never touch them, so they keep their defaults (0,
		/// DateTime.MinValue, null, false) in a copy or after setObject.
		/// </summary>
		private int		invoiceNo;
		private DateTime invoiceDate;
		private DateTime suppeDate;
		private DateTime paymentDate;
		private string	suppStatus;
		private string	suppType;
		private string	legalName;
		
		private bool	selectedForPrint;
		private string supportUserId;
		private string workStationId;
		
		//--Constructor
		public McsIrCredAssignDto() {
		}

        //--Copy constructor
        public McsIrCredAssignDto(McsIrCredAssignDto mcsIrCredAssign)
        {			
			this.accountNbr = mcsIrCredAssign.AccountNbr;
			this.createTs = mcsIrCredAssign.CreateTs;
			this.createUserid = mcsIrCredAssign.CreateUserid;
			this.docRefNbr = mcsIrCredAssign.DocRefNbr;
			this.docType = mcsIrCredAssign.DocType;
			this.flExpCcyy = mcsIrCredAssign.FlExpCcyy;
			this.flExpMm = mcsIrCredAssign.FlExpMm;
			this.flNbr = mcsIrCredAssign.FlNbr;
			this.lastUpdTs = mcsIrCredAssign.LastUpdTs;
			this.lastUpdUserid = mcsIrCredAssign.LastUpdUserid;
			this.mv1 = mcsIrCredAssign.Mv1;
			this.mv2 = mcsIrCredAssign.Mv2;
			this.officeId = mcsIrCredAssign.OfficeId;
			this.permitNbr = mcsIrCredAssign.PermitNbr;
			this.plateNbr = mcsIrCredAssign.PlateNbr;
			this.status = mcsIrCredAssign.Status;
			this.stkrNbr = mcsIrCredAssign.StkrNbr;
			this.supNbr = mcsIrCredAssign.SupNbr;
			this.sysVin = mcsIrCredAssign.SysVin;
			this.uid = mcsIrCredAssign.Uid;
			this.unitNbr = mcsIrCredAssign.UnitNbr;
			this.vehId = mcsIrCredAssign.VehId;
			this.vin = mcsIrCredAssign.Vin;
			this.supportUserId = mcsIrCredAssign.SupportUserId;
			this.workStationId = mcsIrCredAssign.WorkStationId;
        }
	
		#region Getters and Setters
		
		public int AccountNbr {
			get {
				return this.accountNbr;
			}
			set {
				this.accountNbr = value;
			}
		}
		
		public DateTime CreateTs {
			get {
				return this.createTs;
			}
			set {
				this.createTs = value;
			}
		}
		
		public string CreateUserid {
			get {
				return this.createUserid;
			}
			set {
				this.createUserid = value;
			}
		}
		
		public string DocRefNbr {
			get {
				return this.docRefNbr;
			}
			set {
				this.docRefNbr = value;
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
		
		public string Mv1 {
			get {
				return this.mv1;
			}
			set {
				this.mv1 = value;
			}
		}
		
		public string Mv2 {
			get {
				return this.mv2;
			}
			set {
				this.mv2 = value;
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
		
		public string PermitNbr {
			get {
				return this.permitNbr;
			}
			set {
				this.permitNbr = value;
			}
		}
		
		public string PlateNbr {
			get {
				return this.plateNbr;
			}
			set {
				this.plateNbr = value;
			}
		}
		
		public string Status {
			get {
				return this.status;
			}
			set {
				this.status = value;
			}
		}
		
		public string StkrNbr {
			get {
				return this.stkrNbr;
			}
			set {
				this.stkrNbr = value;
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
		
		public int SysVin {
			get {
				return this.sysVin;
			}
			set {
				this.sysVin = value;
			}
		}
		
		public int Uid {
			get {
				return this.uid;
			}
			set {
				this.uid = value;
			}
		}
		
		public string UnitNbr {
			get {
				return this.unitNbr;
			}
			set {
				this.unitNbr = value;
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
		
		public string Vin {
			get {
				return this.vin;
			}
			set {
				this.vin = value;
			}
		}

		/// <summary>
		/// InvoiceNo through SelectedForPrint sit outside the copy and serialization path described
		/// at the invoiceNo field, so callers must set them again after copying or restoring a
		/// record.
		/// </summary>
		public int InvoiceNo {
			get {
				return this.invoiceNo;
			}
			set {
				this.invoiceNo = value;
			}
		}

		public DateTime InvoiceDate {
			get {
				return this.invoiceDate;
			}
			set {
				this.invoiceDate = value;
			}
		}
		
		public DateTime SuppeDate {
			get {
				return this.suppeDate;
			}
			set {
				this.suppeDate = value;
			}
		}

		public DateTime PaymentDate {
			get {
				return this.paymentDate;
			}
			set {
				this.paymentDate = value;
			}
		}

		public string SuppStatus {
			get {
				return this.suppStatus;
			}
			set {
				this.suppStatus = value;
			}
		}
		
		public string SuppType {
			get {
				return this.suppType;
			}
			set {
				this.suppType = value;
			}
		}

		public string LegalName {
			get {
				return this.legalName;
			}
			set {
				this.legalName = value;
			}
		}

		public bool SelectedForPrint {
			get {
				return this.selectedForPrint;
			}
			set {
				this.selectedForPrint = value;
			}
		}
		public string SupportUserId
		{
			get
			{
				return supportUserId;
			}

			set
			{
				supportUserId = value;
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
		#endregion
		
        /// <summary>
        /// Builds the string piece by piece: each value is converted to text, encrypted on its own,
        /// and followed by "##", so the result ends with a trailing "##". One DtoEncryptDecrypt
        /// instance is created per call and used for all 25 fields.
        /// </summary>
        public string getString()
        {            
            string tempString = "";
			DtoEncryptDecrypt dtoStrDecEnc = new DtoEncryptDecrypt();
            try
            {			
				// Numeric fields go through Convert.ToString with no padding, so AccountNbr 42 is
				// encrypted as "42" and 0 as "0". An unset number therefore cannot be told apart
				// from a real zero after setObject.
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(AccountNbr)) + "##";  
                // An unset timestamp becomes empty text instead of a formatted DateTime.MinValue.
                // Any other value is formatted by StringUtil.DateTimeToString, which must match
                // what StringUtil.ConvertToDateTime reads back in setObject.
                tempString = tempString + dtoStrDecEnc.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null strings are written as empty text and other strings are trimmed, so " ABC "
                // is stored as "ABC". The surrounding spaces do not survive a round trip.
                tempString = tempString + dtoStrDecEnc.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(DocRefNbr == null ? "" : DocRefNbr.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(DocType == null ? "" : DocType.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(FlExpMm)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(FlNbr)) + "##";  
                tempString = tempString + dtoStrDecEnc.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoStrDecEnc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Mv1 == null ? "" : Mv1.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(Mv2 == null ? "" : Mv2.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(PermitNbr == null ? "" : PermitNbr.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(Status == null ? "" : Status.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(StkrNbr == null ? "" : StkrNbr.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(SupNbr)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(SysVin)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(Uid)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(UnitNbr == null ? "" : UnitNbr.Trim()) + "##"; 
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(VehId)) + "##";  
				tempString = tempString + dtoStrDecEnc.stringEncryption(Vin == null ? "" : Vin.Trim()) + "##"; 
				// Unlike the string fields above, SupportUserId and WorkStationId pass through
				// Convert.ToString with no null check and no trim, so leading and trailing spaces
				// are kept.
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(SupportUserId)) + "##";
				tempString = tempString + dtoStrDecEnc.stringEncryption(Convert.ToString(WorkStationId)) + "##";
			}
			catch (Exception ex)
            {
				throw ex;
            }
            return tempString;
        }
		
        /// <summary>
        /// Reverses getString: the index advances once per field in exactly the order getString
        /// writes them, so split[0] goes to AccountNbr, split[3] to DocRefNbr and split[24] to
        /// WorkStationId. Adding or removing a field means changing both methods and the size
        /// passed here.
        /// </summary>
        public void setObject(string tempString) 
		{
			// The size is 26, while getString writes 25 fields, each followed by "##". Only
			// indexes 0 through 24 are read below.
			int size =26;    
			// This array is replaced by the one stringDecryption returns, so its own contents are
			// never read.
			string[] split = new string[size];
			DtoEncryptDecrypt dtoStrDecEnc = new DtoEncryptDecrypt();
			try
			{
				int splitPos = 0;
				split = dtoStrDecEnc.stringDecryption(tempString,size);
				// Convert.ToInt32 and Convert.ToInt16 return 0 for a null piece but throw
				// FormatException for empty or non-numeric text, and OverflowException for values
				// out of range. For example, "40000" overflows a short.
				AccountNbr = Convert.ToInt32(split[splitPos++]); 
                CreateTs = StringUtil.ConvertToDateTime(split[splitPos++]);
                // getString wrote null strings as empty text, so these properties receive whatever
                // stringDecryption returns for that empty piece rather than the original null.
                CreateUserid = split[splitPos++];
                DocRefNbr = split[splitPos++]; 
				DocType = split[splitPos++]; 
                FlExpCcyy = Convert.ToInt16(split[splitPos++]); 
                FlExpMm = Convert.ToInt16(split[splitPos++]); 
                FlNbr = Convert.ToInt16(split[splitPos++]); 
                LastUpdTs = StringUtil.ConvertToDateTime(split[splitPos++]);
                LastUpdUserid = split[splitPos++]; 
				Mv1 = split[splitPos++]; 
				Mv2 = split[splitPos++]; 
				OfficeId = split[splitPos++]; 
				PermitNbr = split[splitPos++]; 
				PlateNbr = split[splitPos++]; 
				Status = split[splitPos++]; 
				StkrNbr = split[splitPos++]; 
                SupNbr = Convert.ToInt16(split[splitPos++]); 
                SysVin = Convert.ToInt32(split[splitPos++]); 
                Uid = Convert.ToInt32(split[splitPos++]); 
				UnitNbr = split[splitPos++]; 
                VehId = Convert.ToInt32(split[splitPos++]); 
				Vin = split[splitPos++];
				SupportUserId = split[splitPos++];
				WorkStationId = split[splitPos++];
				
			}
			catch (Exception ex)
			{
				// Any conversion failure ends the method at the failing field and the exception
				// propagates. Properties assigned before that point keep their new values, so the
				// object can be left half updated.
				throw ex;
			}
		}		
		
		
	}
}
