/*
 * Carries one request record as a flat set of properties and converts it to and from a single text
 * form. getString passes each of thirteen values through DtoEncryptDecrypt.stringEncryption and
 * joins the pieces with "##". setObject hands that text to stringDecryption and assigns the
 * returned pieces back by position. Because of this, both methods must list the fields in the same
 * order, and the copy constructor carries every field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsIrOnaudRequestDto
    {
        private int accountNbr;
        private String caseNbr;
        private Int16 expCcyy;
        private Int16 expMm;
        private Int16 flNbr;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String recordType;
        private String requestDt;
        private int uid;
        private String supportUserId;
        private String workStationId;

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers, and DateTime.MinValue for
        /// lastUpdTs, which getString writes as an empty piece.
        /// </summary>
        public McsIrOnaudRequestDto()
	    {
            // empty block
	    }
        /// <summary>
        /// Copies all thirteen fields through the source's properties; a null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsIrOnaudRequestDto(McsIrOnaudRequestDto mcsIrOnaudRequest)
	    {
            this.accountNbr = mcsIrOnaudRequest.AccountNbr;
            this.caseNbr = mcsIrOnaudRequest.CaseNbr;
            this.expCcyy = mcsIrOnaudRequest.ExpCcyy;
            this.expMm = mcsIrOnaudRequest.ExpMm;
            this.flNbr = mcsIrOnaudRequest.FlNbr;
            this.lastUpdTs = mcsIrOnaudRequest.LastUpdTs;
            this.lastUpdUserid = mcsIrOnaudRequest.LastUpdUserid;
            this.officeId = mcsIrOnaudRequest.OfficeId;
            this.recordType = mcsIrOnaudRequest.RecordType;
            this.requestDt = mcsIrOnaudRequest.RequestDt;
            this.uid = mcsIrOnaudRequest.Uid;
            this.supportUserId = mcsIrOnaudRequest.SupportUserId;
            this.workStationId = mcsIrOnaudRequest.WorkStationId;
	    }

		public int AccountNbr
		{
			get { return accountNbr; }
            set { accountNbr = value; }
		}

		public String CaseNbr
		{
			get { return caseNbr; }
            set { caseNbr = value; }
		}

		public Int16 ExpCcyy
		{
			get { return expCcyy; }
            set { expCcyy = value; }
		}

		public Int16 ExpMm
		{
			get { return expMm; }
            set { expMm = value; }
		}

		public Int16 FlNbr
		{
			get { return flNbr; }
            set { flNbr = value; }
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

		public String RecordType
		{
			get { return recordType; }
            set { recordType = value; }
		}

		public String RequestDt
		{
			get { return requestDt; }
            set { requestDt = value; }
		}

		public int Uid
		{
			get { return uid; }
            set { uid = value; }
		}

		public String SupportUserId
		{
			get { return supportUserId; }
            set { supportUserId = value; }
		}

		public String WorkStationId
		{
			get { return workStationId; }
            set { workStationId = value; }
		}

		/// <summary>
		/// Builds the text by appending, in a fixed order, each field's encoded form followed by
		/// "##", so thirteen fields give thirteen separators, the last one trailing.
		/// </summary>
		public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt=new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Null strings become "" and non-null ones are trimmed before encoding, so "  A1 "
                // and "A1" produce the same piece.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CaseNbr == null ? "" : CaseNbr.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ExpCcyy)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ExpMm)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                // An unset timestamp (DateTime.MinValue) is sent as an empty piece rather than a
                // formatted date.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(RecordType == null ? "" : RecordType.Trim()) + "##";
                // RequestDt is kept as a string and, unlike the fields above, is not trimmed.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(RequestDt == null ? "" : RequestDt) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                // Convert.ToString on a string returns it unchanged, so these last two values
                // reach stringEncryption untrimmed and without the null-to-empty substitution used
                // above.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";

            }
            catch (Exception exception)
            {
                // Any failure while encoding or formatting is rethrown to the caller, and no
                // string is returned.
                throw exception;
            }
            return tempString;
        }
        /// <summary>
        /// Restores the fields from text made by getString: stringDecryption yields an array of
        /// pieces and each i++ reads the next one, so this assignment order must match getString's
        /// append order exactly.
        /// </summary>
        public void setObject(string tempString)
        {
            // tempInt sizes a placeholder array and is passed to stringDecryption with the text;
            // the returned array replaces the placeholder.
            int tempInt = 13;
            string[] stringArray = new string[tempInt];
            DtoEncryptDecrypt dtoEncryptDecrypt=new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, tempInt);
                // Convert.ToInt32 returns 0 for a null piece but throws FormatException for empty
                // or non-numeric text, which the catch rethrows.
                AccountNbr = Convert.ToInt32(stringArray[i++]);
                CaseNbr = stringArray[i++];
                ExpCcyy = Convert.ToInt16(stringArray[i++]);
                ExpMm = Convert.ToInt16(stringArray[i++]);
                FlNbr = Convert.ToInt16(stringArray[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]); 
                LastUpdUserid = stringArray[i++];
                OfficeId = stringArray[i++];
                RecordType = stringArray[i++];
                RequestDt = stringArray[i++];
                Uid = Convert.ToInt32(stringArray[i++]);
                SupportUserId = stringArray[i++];
                WorkStationId = stringArray[i++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
