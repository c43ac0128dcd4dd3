/*
 * Holds one record of eight comment-link values and converts it to and from an encrypted
 * "##"-separated string. The copy constructor and both conversion methods go through the public
 * properties. getString encrypts each value on its own with DtoEncryptDecrypt, always in the same
 * fixed order. setObject decrypts a string into an array and assigns the entries back by position
 * in that same order, so adding or moving a field means changing both methods together.
 */
namespace Utility.Standard.Dto.Enterprise
{

    using System;
    /// <summary>
    /// McsCommentRelCommon
    /// </summary>
     public class McsCommentRelCommonDto 
    {

        private string applicationType;
        private DateTime commentExpDt;
        private int commentIdx;
        private string commentIdxType;
        private int commentNbr;
        private string commentType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;

        public McsCommentRelCommonDto() : base(){
        }
    
        /// <summary>
        /// Copies all eight values through the source's properties, so a null source throws
        /// NullReferenceException.
        /// </summary>
        public McsCommentRelCommonDto(McsCommentRelCommonDto mcsCommentRelCommon) {
            this.applicationType = mcsCommentRelCommon.ApplicationType;
            this.commentExpDt = mcsCommentRelCommon.CommentExpDt;
            this.commentIdx = mcsCommentRelCommon.CommentIdx;
            this.commentIdxType = mcsCommentRelCommon.CommentIdxType;
            this.commentNbr = mcsCommentRelCommon.CommentNbr;
            this.commentType = mcsCommentRelCommon.CommentType;
            this.lastUpdTs = mcsCommentRelCommon.LastUpdTs;
            this.lastUpdUserid = mcsCommentRelCommon.LastUpdUserid;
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

        public DateTime CommentExpDt
        {
            get
            {
                return this.commentExpDt;
            }
            set
            {
                this.commentExpDt = value;
            }
        }

        public int CommentIdx
        {
            get
            {
                return this.commentIdx;
            }
            set
            {
                this.commentIdx = value;
            }
        }

        public string CommentIdxType
        {
            get
            {
                return this.commentIdxType;
            }
            set
            {
                this.commentIdxType = value;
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

        public string CommentType
        {
            get
            {
                return this.commentType;
            }
            set
            {
                this.commentType = value;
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

        /// <summary>
        /// Null strings become "" and others are trimmed, CommentIdx and CommentNbr are always
        /// written (0 as "0"), and dates equal to DateTime.MinValue are written as "". Each
        /// encrypted value is followed by "##", including the last one.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##";
                // A set date uses DateTime.ToString(), so its text follows the current culture at
                // the time of writing.
                tempString += dtoEncryptDecrypt.stringEncryption(CommentExpDt == DateTime.MinValue ? "" : CommentExpDt.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CommentIdx)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CommentIdxType == null ? "" : CommentIdxType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CommentNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CommentType == null ? "" : CommentType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reads back the eight values, with i going from 0 to 7 in the order getString used.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrLength = 8;
            string[] result = new string[arrLength];
            Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                result = dtoEncryptDecrypt.stringDecryption(tempString, arrLength);
                ApplicationType = result[i++];
                // The date token goes straight to ConvertToDateTime, including the "" that
                // getString writes for DateTime.MinValue; unlike McsCommentDto.setObject, there is
                // no empty check here.
                CommentExpDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]);
                // Convert.ToInt32 throws FormatException on a non-numeric token and
                // OverflowException outside the int range.
                CommentIdx = Convert.ToInt32(result[i++]);
                CommentIdxType = result[i++];
                CommentNbr = Convert.ToInt32(result[i++]);
                CommentType = result[i++];
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(result[i++]);
                LastUpdUserid = result[i++];
            }
            catch (Exception e)
            {
                // On failure the properties already assigned keep their new values, and the
                // exception reaches the caller.
                throw e;
            }
        }
    }
}
