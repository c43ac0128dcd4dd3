/*
 * Holds one vehicle record's values as properties and converts fourteen of them to and from a
 * single text form. getString encodes each value through DtoEncryptDecrypt.stringEncryption and
 * joins the pieces with "##". setObject passes that text to stringDecryption and assigns the
 * pieces back in the same order. CommentNbr, VehId and RegstatDt take part in neither these
 * methods nor the copy constructor and travel only through direct property access.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsIrPrismSuspVehDto
    {
        private Int16 actionCd;
        private String caseNbr;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String plateNbr;
        private String procStatus;
        private int uid;
        private int commentNbr;
        private String vin;
        private Int16 violationCd;
        private int accountnumber;
        private int usdotNo;
        private Int16 fleetNbr;
        private Int16 fltExpYear;
        private Int16 fltExpMonth;
        private Int16 supno;
        private int vehId;
        private DateTime regstatDt;
        private int tin;
        private String workStationId;

        /// <summary>
        /// Fields start at their type defaults; createTs and lastUpdTs hold DateTime.MinValue,
        /// which getString sends as empty pieces.
        /// </summary>
        public McsIrPrismSuspVehDto()
	    {
            // Empty Block
	    }
        /// <summary>
        /// Takes values from the source's properties for the fields assigned below; fields not
        /// listed, such as commentNbr or vehId, start at their defaults in the new instance. A null
        /// source throws NullReferenceException.
        /// </summary>
        public McsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVeh)
	    {
            this.actionCd = mcsIrPrismSuspVeh.ActionCd;
            this.caseNbr = mcsIrPrismSuspVeh.CaseNbr;
            this.createTs = mcsIrPrismSuspVeh.CreateTs;
            this.createUserid = mcsIrPrismSuspVeh.CreateUserid;
            this.lastUpdTs = mcsIrPrismSuspVeh.LastUpdTs;
            this.lastUpdUserid = mcsIrPrismSuspVeh.LastUpdUserid;
            this.officeId = mcsIrPrismSuspVeh.OfficeId;
            this.plateNbr = mcsIrPrismSuspVeh.PlateNbr;
            this.procStatus = mcsIrPrismSuspVeh.ProcStatus;
            this.uid = mcsIrPrismSuspVeh.Uid;
            this.vin = mcsIrPrismSuspVeh.Vin;
            this.violationCd = mcsIrPrismSuspVeh.ViolationCd;
            this.workStationId = mcsIrPrismSuspVeh.WorkStationId;
            this.usdotNo = mcsIrPrismSuspVeh.UsdotNo;
            this.tin = mcsIrPrismSuspVeh.Tin;
	    }

		public Int16 ActionCd
		{
			get { return actionCd; }
            set { actionCd = value; }
		}

		public String CaseNbr
		{
			get { return caseNbr; }
            set { caseNbr = value; }
		}

		public DateTime CreateTs
		{
			get { return createTs; }
            set { createTs = value; }
		}

		public String CreateUserid
		{
			get { return createUserid; }
            set { createUserid = value; }
		}

		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
            set { lastUpdTs = value; }
		}

		public String LastUpdUserid
		{
			get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
		}

		public String OfficeId
		{
			get { return officeId; }
            set { officeId = value; }
		}

		public String PlateNbr
		{
			get { return plateNbr; }
            set { plateNbr = value; }
		}

		public String ProcStatus
		{
			get { return procStatus; }
            set { procStatus = value; }
		}

		public int Uid
		{
			get { return uid; }
            set { uid = value; }
		}

		public int CommentNbr
		{
			get { return commentNbr; }
            set { commentNbr = value; }
		}

		public String Vin
		{
			get { return vin; }
            set { vin = value; }
		}

		public Int16 ViolationCd
		{
			get { return violationCd; }
            set { violationCd = value; }
		}

		public int AccountNo
		{
			get { return accountnumber; }
            set { accountnumber = value; }
		}

		public int UsdotNo
		{
			get { return usdotNo; }
            set { usdotNo = value; }
		}

		public Int16 FleetNbr
		{
			get { return fleetNbr; }
            set { fleetNbr = value; }
		}

		public Int16 FltExpYear
		{
			get { return fltExpYear; }
            set { fltExpYear = value; }
		}

		public Int16 FltExpMonth
		{
			get { return fltExpMonth; }
            set { fltExpMonth = value; }
		}

		public Int16 SupNo
		{
			get { return supno; }
            set { supno = value; }
		}

		public int VehId
		{
			get { return vehId; }
            set { vehId = value; }
		}

		public DateTime RegstatDt
		{
			get { return regstatDt; }
            set { regstatDt = value; }
		}

		public int Tin
		{
			get { return tin; }
            set { tin = value; }
		}

		public String WorkStationId
		{
			get { return workStationId; }
            set { workStationId = value; }
		}

		/// <summary>
		/// Appends each encoded value followed by "##" in a fixed order, so fourteen values give
		/// fourteen separators, including a trailing one. Uid, AccountNo, the fleet values, VehId
		/// and RegstatDt are not written.
		/// </summary>
		public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ActionCd)) + "##";
                // Null strings become "" and the others are trimmed before encoding.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CaseNbr == null ? "" : CaseNbr.Trim()) + "##";
                // Timestamps left at DateTime.MinValue go out as "". Others go through
                // DateTime.ToString(), whose text follows the current culture's format.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(ProcStatus == null ? "" : ProcStatus.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Vin == null ? "" : Vin.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ViolationCd)) + "##";
                // WorkStationId goes through Convert.ToString, which returns a string unchanged,
                // so unlike the strings above it is neither trimmed nor turned from null into "".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                // UsdotNo and Tin come after WorkStationId here and must keep this position to
                // line up with setObject.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(UsdotNo)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Tin)) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return tempString;
        }
        /// <summary>
        /// Rebuilds the written fields from getString text. stringDecryption yields an array of
        /// pieces and i++ walks it in the order getString wrote them, so reordering one side alone
        /// shifts every later value into the wrong property.
        /// </summary>
        public void setObject(string tempString)
        {
            // tempInt sizes a placeholder array and is passed along to stringDecryption; the
            // returned array replaces the placeholder.
            int tempInt = 16;
            string[] stringArray = new string[tempInt];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, tempInt);
                // Convert.ToInt16 throws FormatException for empty or non-numeric text and
                // OverflowException outside -32768 to 32767; the catch rethrows both.
                ActionCd = Convert.ToInt16(stringArray[i++]);
                CaseNbr = stringArray[i++];
                // Timestamp pieces go to StringUtil.ConvertToDateTime, so that helper has to read
                // the DateTime.ToString() text that getString produced.
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = stringArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = stringArray[i++];
                OfficeId = stringArray[i++];
                PlateNbr = stringArray[i++];
                ProcStatus = stringArray[i++];
                Vin = stringArray[i++];
                ViolationCd = Convert.ToInt16(stringArray[i++]);
                WorkStationId = stringArray[i++];
                UsdotNo = Convert.ToInt32(stringArray[i++]);
                Tin = Convert.ToInt32(stringArray[i++]);
            }
            catch (Exception exception)
            {
                // Rethrows any conversion failure; properties assigned before the failing piece
                // keep their new values, so the object can be left partly updated.
                throw exception;
            }
        }
    }
}
