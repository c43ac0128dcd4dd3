/*
 * Holds one comment record: its text, type and number, plus access and audit values. Most values
 * can be reached both through a C# property and through a get/set method pair that share one
 * backing field, so a write through either path is seen by the other. EditableComment, OfficeId
 * and Comment have properties only, and Comment is a second name for CommentTxt.
 */
using System;


namespace GenUtil.Dto.vo
{
    public class CommentDtoVO
    {
        /// <summary>
        /// Fields start as null, 0, false or DateTime's default, and nothing here checks or
        /// converts them.
        /// </summary>
        private String applicationType;

        public String ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }
        /// <summary>
        /// Method pairs like this one read and write the same field as the property above them.
        /// </summary>
        public String getApplicationType()
        {
            return applicationType;
        }
        public void setApplicationType(String value)
        {
            applicationType = value;
        }

        private int commentNbr;

        public int CommentNbr
        {
            get { return commentNbr; }
            set { commentNbr = value; }
        }
        public int getCommentNbr()
        {
            return commentNbr;
        }
        public void setCommentNbr(int value)
        {
            commentNbr = value;
        }

        private String commentTxt;

        public String CommentTxt
        {
            get { return commentTxt; }
            set { commentTxt = value; }
        }
        public String getCommentTxt()
        {
            return commentTxt;
        }
        public void setCommentTxt(String value)
        {
            commentTxt = value;
        }

        /// <summary>
        /// Kept as a string, not a bool, so whatever code values callers use are stored unchanged.
        /// </summary>
        private String delAllowed;

        public String DelAllowed
        {
            get { return delAllowed; }
            set { delAllowed = value; }
        }
        public String getDelAllowed()
        {
            return delAllowed;
        }
        public void setDelAllowed(String value)
        {
            delAllowed = value;
        }

        /// <summary>
        /// A DateTime field cannot hold null, so an unset timestamp reads as DateTime.MinValue
        /// rather than as a missing value.
        /// </summary>
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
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

        private String lastUpdUserid;

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }
        public void setLastUpdUserid(String value)
        {
            lastUpdUserid = value;
        }

        private String logDel;

        public String LogDel
        {
            get { return logDel; }
            set { logDel = value; }
        }
        public String getLogDel()
        {
            return logDel;
        }
        public void setLogDel(String value)
        {
            logDel = value;
        }

        private string commentType;

        public string CommentType
        {
            get { return commentType; }
            set { commentType = value; }
        }
        public string getCommentType()
        {
            return commentType;
        }
        public void setCommentType(string value)
        {
            commentType = value;
        }

        /// <summary>
        /// Defaults to 0 and is only stored in this object; no method here reads it for any
        /// purpose.
        /// </summary>
        private int tempRowIndex;

        public int TempRowIndex
        {
            get { return tempRowIndex; }
            set { tempRowIndex = value; }
        }
        public int getTempRowIndex()
        {
            return tempRowIndex;
        }
        public void setTempRowIndex(int value)
        {
            tempRowIndex = value;
        }

        private String accessLevel;

        public String AccessLevel
        {
            get { return accessLevel; }
            set { accessLevel = value; }
        }
        public String getAccessLevel()
        {
            return accessLevel;
        }
        public void setAccessLevel(String value)
        {
            accessLevel = value;
        }

        private String workstationId;

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public String getWorkstationId()
        {
            return workstationId;
        }
        public void setWorkstationId(String value)
        {
            workstationId = value;
        }

        /// <summary>
        /// No get/set method pair exists for this value, so the property is the only way to reach
        /// it.
        /// </summary>
        private bool editableComment;

        public bool EditableComment
        {
            get { return editableComment; }
            set { editableComment = value; }
        }

        private string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set {officeId=value; }
        }

        /// <summary>The comment text under its short name.</summary>
        public string Comment
        {
            // Reads and writes go through CommentTxt, so Comment, CommentTxt and getCommentTxt
            // always return the same value.
            get { return CommentTxt; }
            set { CommentTxt = value; }
        }
}
}
