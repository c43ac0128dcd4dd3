/*
 * Holds a comment record: an integer id, comment text and type, a comment date, and a last-update
 * stamp and user. It can be copied or turned to and from a string. getString encrypts the six
 * values with DtoEncryptDecrypt, each followed by "##". setObject decrypts such a string into six
 * parts and assigns them back in that order, so the two methods must keep the same field order and
 * count.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{

    public class AtAudCommentDto
    {
        #region PrivateVariables 
        private int audId;
        private string comment;
        private DateTime commentDt;
        private string commentType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        #endregion PrivateVariables 

        #region constructor
        public AtAudCommentDto()
        {
        }

        /// <summary>
        /// Copies all six fields from the given instance. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public AtAudCommentDto(AtAudCommentDto atAudComment)
        {

            audId = atAudComment.AudId;
            comment = atAudComment.Comment;
            commentDt = atAudComment.CommentDt;
            commentType = atAudComment.CommentType;
            lastUpdTs = atAudComment.LastUpdTs;
            lastUpdUserid = atAudComment.LastUpdUserid;
        }
        #endregion constructor

        #region Properties
        public Int32 AudId
        {
            get
            {
                return this.audId;
            }
            set
            {
                this.audId = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public DateTime CommentDt
        {
            get
            {
                return this.commentDt;
            }
            set
            {
                this.commentDt = value;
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


        #endregion Properties

        #region methods

        /// <summary>
        /// Null strings become "" and other strings are trimmed. AudId goes through
        /// Convert.ToString, and either date still at DateTime.MinValue becomes "" instead of a
        /// formatted value. Each part is then encrypted and followed by "##". For AudId 7 and a
        /// Comment of "  ok ", the first two parts are the encryptions of "7" and "ok".
        /// </summary>
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AudId)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Comment == null ? "" : Comment.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CommentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CommentDt)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CommentType == null ? "" : CommentType.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; ;
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return tempString;
        }

        /// <summary>
        /// Reverses getString: AudId goes through Convert.ToInt32, the two dates through
        /// StringUtil.ConvertToDateTime, and the rest are assigned as given. A part that fails to
        /// convert throws and leaves the earlier fields already overwritten.
        /// </summary>
        public void setObject(string tempString)
        {

            // Matches the six parts getString writes and is passed to stringDecryption as the
            // expected count.
            int arraySize = 6;
            string[] stringArray = new string[arraySize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int count = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);
                AudId = Convert.ToInt32(stringArray[count++]);
                Comment = stringArray[count++];
                CommentDt = StringUtil.ConvertToDateTime(stringArray[count++]);
                CommentType = stringArray[count++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[count++]);
                LastUpdUserid = stringArray[count++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        #endregion
    }
}
