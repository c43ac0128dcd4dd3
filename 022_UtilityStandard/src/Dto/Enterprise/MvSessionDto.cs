/*
 * Carries one session record in private backing fields behind pass-through properties, with a copy
 * constructor and an encrypted text form. getString encrypts thirteen values in a fixed order,
 * each followed by ##. setObject hands the text to DtoEncryptDecrypt.stringDecryption with a count
 * of 13 and assigns the entries back by the same positions, parsing integers with Convert.ToInt32
 * and dates with StringUtil.ConvertToDateTime. SessionStatuses groups four single-letter string
 * constants, and nothing in this class checks SessnStatus against them.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {

    public class MvSessionDto {
        #region SessionStatuses

        /// <summary>
        /// Comparisons against these constants are exact and case-sensitive; getString trims
        /// sessnStatus but changes neither its case nor its value.
        /// </summary>
        public static class SessionStatuses {
            public const string Open = "O";
            public const string Paid = "P";
            public const string Reversed = "R";
            public const string Closed = "C";
        }
        #endregion

        private int can;
        private DateTime createTs;
        private string createUserid;
        private string functionTxt;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int locId;
        private string sessnBoInd;
        private int sessnId;
        private DateTime sessnStatDt;
        private string sessnStatus;
        private string sessnType;
        private string workstationId;

        public MvSessionDto() { }

        /// <summary>
        /// Copies all thirteen backing fields through the source's properties; a null source throws
        /// NullReferenceException.
        /// </summary>
        public MvSessionDto(MvSessionDto mvSession) {
            this.can = mvSession.Can;
            this.createTs = mvSession.CreateTs;
            this.createUserid = mvSession.CreateUserid;
            this.functionTxt = mvSession.FunctionTxt;
            this.lastUpdTs = mvSession.LastUpdTs;
            this.lastUpdUserid = mvSession.LastUpdUserid;
            this.locId = mvSession.LocId;
            this.sessnBoInd = mvSession.SessnBoInd;
            this.sessnId = mvSession.SessnId;
            this.sessnStatDt = mvSession.SessnStatDt;
            this.sessnStatus = mvSession.SessnStatus;
            this.sessnType = mvSession.SessnType;
            this.workstationId = mvSession.WorkstationId;
        }

        public int Can {
            get { return can; }
            set { this.can = value; }
        }

        public DateTime CreateTs {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string FunctionTxt {
            get { return functionTxt; }
            set { functionTxt = value; }
        }

        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public int LocId {
            get { return locId; }
            set { this.locId = value; }
        }

        public string SessnBoInd {
            get { return sessnBoInd; }
            set { sessnBoInd = value; }
        }

        public int SessnId {
            get { return sessnId; }
            set { this.sessnId = value; }
        }

        public DateTime SessnStatDt {
            get { return sessnStatDt; }
            set { sessnStatDt = value; }
        }

        public string SessnStatus {
            get { return sessnStatus; }
            set { sessnStatus = value; }
        }

        public string SessnType {
            get { return sessnType; }
            set { sessnType = value; }
        }

        public string WorkstationId {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string getString() {
            string tempString = "";
            var enc = new DtoEncryptDecrypt();
            try {
                // Can is always written as digits, so 0 becomes "0", which Convert.ToInt32 in
                // setObject turns back into 0.
                tempString = tempString + enc.stringEncryption(Convert.ToString(Can)) + "##";
                // Dates here use DateTime.ToString(), so the text follows the writer's current
                // culture, and StringUtil.ConvertToDateTime on the reading side must accept that
                // pattern. DateTime.MinValue is written as an empty field instead.
                tempString = tempString + enc.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                // Backing fields and properties are mixed in this method; both give the same value
                // because the properties are plain pass-throughs. A null string is written as
                // empty, and any other string is trimmed.
                tempString = tempString + enc.stringEncryption((createUserid == null) ? "" : createUserid.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((functionTxt == null) ? "" : functionTxt.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + enc.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(locId)) + "##";
                tempString = tempString + enc.stringEncryption((sessnBoInd == null) ? "" : sessnBoInd.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(sessnId)) + "##";
                tempString = tempString + enc.stringEncryption((sessnStatDt == DateTime.MinValue) ? "" : sessnStatDt.ToString()) + "##";
                tempString = tempString + enc.stringEncryption((sessnStatus == null) ? "" : sessnStatus.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((sessnType == null) ? "" : sessnType.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((workstationId == null) ? "" : workstationId.Trim()) + "##";
            }
            catch (Exception e) {
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString) {
            // Equal to the number of values getString writes; adding or removing a field means
            // changing this count, getString and the reads below together.
            int strElement = 13;
            string[] strArray = new string[strElement];
            var enc = new DtoEncryptDecrypt();
            try {
                int i = 0;
                strArray = enc.stringDecryption(tempString, strElement);
                // Convert.ToInt32 returns 0 for null but throws FormatException for an empty or
                // non-numeric entry, so an int slot that decrypts to empty aborts the load with
                // the earlier properties already set.
                Can = Convert.ToInt32(strArray[i++]);
                // getString writes an empty field for DateTime.MinValue; what
                // StringUtil.ConvertToDateTime returns for empty text decides whether MinValue
                // comes back.
                CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
                CreateUserid = strArray[i++];
                FunctionTxt = strArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
                LastUpdUserid = strArray[i++];
                LocId = Convert.ToInt32(strArray[i++]);
                SessnBoInd = strArray[i++];
                SessnId = Convert.ToInt32(strArray[i++]);
                SessnStatDt = StringUtil.ConvertToDateTime(strArray[i++]);
                SessnStatus = strArray[i++];
                SessnType = strArray[i++];
                // This is the last of the thirteen reads; an array shorter than thirteen entries
                // throws IndexOutOfRangeException at whichever read first runs past its end.
                WorkstationId = strArray[i++];              
            }
            catch (Exception e) {
                throw e;
            }
        }
    }
}
