/*
 * Holds one comment record of ten values and converts it to and from an encrypted "##"-separated
 * string. getString and setObject handle the values in the same fixed order through the
 * properties, with DtoEncryptDecrypt doing the per-value encryption and the decryption into an
 * array. LastUpdTs is the only date. It is written through StringUtil.DateTimeToString and read
 * back with an explicit empty check, so an unset timestamp comes back as DateTime.MinValue.
 */
namespace Utility.Standard.Dto.Enterprise
{

    using System;
    /// <summary>
    /// McsComment
    /// </summary>
     public class McsCommentDto 
    {
    
        private string accessLevel;
        private string applicationType;
        private int commentNbr;
        private string commentTxt;
        private string delAllowed;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string logDel;
        private string officeId;
        private string workstationId;

        public McsCommentDto() : base(){
        }
    
        /// <summary>
        /// Copies all ten values through the source's properties, so a null source throws
        /// NullReferenceException.
        /// </summary>
        public McsCommentDto(McsCommentDto mcsComment) {
            this.accessLevel = mcsComment.AccessLevel;
            this.applicationType = mcsComment.ApplicationType;
            this.commentNbr = mcsComment.CommentNbr;
            this.commentTxt = mcsComment.CommentTxt;
            this.delAllowed = mcsComment.DelAllowed;
            this.lastUpdTs = mcsComment.LastUpdTs;
            this.lastUpdUserid = mcsComment.LastUpdUserid;
            this.logDel = mcsComment.LogDel;
            this.officeId = mcsComment.OfficeId;
            this.workstationId = mcsComment.WorkstationId;
        }

        public string AccessLevel
        {
            get
            {
                return this.accessLevel;
            }
            set
            {
                this.accessLevel = value;
            }
        }

        public string ApplicationType
        {
            get
            {
                return this.applicationType;
            }
            set
            {
                this.applicationType = value;
            }
        }

        public int CommentNbr
        {
            get
            {
                return this.commentNbr;
            }
            set
            {
                this.commentNbr = value;
            }
        }

        public string CommentTxt
        {
            get
            {
                return this.commentTxt;
            }
            set
            {
                this.commentTxt = value;
            }
        }

        public string DelAllowed
        {
            get
            {
                return this.delAllowed;
            }
            set
            {
                this.delAllowed = value;
            }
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

        public string LogDel
        {
            get
            {
                return this.logDel;
            }
            set
            {
                this.logDel = value;
            }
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

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        /// <summary>
        /// Null strings become "" and other strings are trimmed before encryption. CommentNbr is
        /// always written (0 as "0"), and each encrypted value is followed by "##", including the
        /// last.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(AccessLevel == null ? "" : AccessLevel.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CommentNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CommentTxt == null ? "" : CommentTxt.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(DelAllowed == null ? "" : DelAllowed.Trim()) + "##";
                // An unset LastUpdTs (DateTime.MinValue) is written as ""; any other value is
                // written as the text produced by StringUtil.DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LogDel == null ? "" : LogDel.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores the ten values in the order getString wrote them, stepping i once per field
        /// from 0 to 9.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrLength = 10;
            string[] result = new string[arrLength];
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                result = dtoEncryptDecrypt.stringDecryption(tempString, arrLength);
                AccessLevel = result[i++];
                ApplicationType = result[i++];
                // Convert.ToInt32 throws FormatException for a non-numeric token, so the
                // CommentNbr entry must hold a whole number; a null entry gives 0.
                CommentNbr = Convert.ToInt32(result[i++]);
                CommentTxt = result[i++];
                DelAllowed = result[i++];
                // i++ has already moved past the date token when ConvertToDateTime runs, so
                // result[i - 1] reads the same entry that was tested: here i goes from 5 to 6 and
                // both reads use result[5]. An empty token gives DateTime.MinValue without calling
                // the parser.
                LastUpdTs = result[i++] == "" ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i - 1]);
                LastUpdUserid = result[i++];
                LogDel = result[i++];
                OfficeId = result[i++];
                WorkstationId = result[i++];
            }
            catch (Exception e)
            {
                // Any failure leaves the earlier properties already assigned and propagates to the
                // caller.
                throw e;
            }
        }
    }
}
