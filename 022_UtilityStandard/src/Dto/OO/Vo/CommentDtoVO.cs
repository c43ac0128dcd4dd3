/*
 * Holds one comment record's values (number, text, type, delete markers, access level, last-update
 * stamp and workstation) with no logic of its own. Each value is exposed twice, as a C# property
 * and as a get/set method pair, and both read and write the same private field, so a value set one
 * way is seen the other way. Nothing is validated or defaulted: strings start null, numbers start
 * at 0 and the timestamp at DateTime.MinValue until a caller sets them.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
	public class CommentDtoVO
	{
        /// <summary>
        /// Backs both ApplicationType and the getApplicationType/setApplicationType pair; the other
        /// fields below follow the same pattern.
        /// </summary>
        private String applicationType;
        private int commentNbr;
        private String commentTxt;
        /// <summary>
        /// Delete markers are kept as strings, not bools, so any text a caller stores is returned
        /// unchanged.
        /// </summary>
        private string delAllowed;
        /// <summary>
        /// A DateTime cannot be null, so an unset timestamp reads as DateTime.MinValue rather than
        /// as missing.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string logDel;
        private string commentType;
        /// <summary>
        /// Plain int with no range check; it stays 0 until set, so 0 cannot be told apart from an
        /// unset index.
        /// </summary>
        private int tempRowIndex;
        private string accessLevel;
        private string workstationId;

		public string ApplicationType {
            get { return this.applicationType; }
            set { this.applicationType = value; }
        }

        /// <summary>
        /// Method form of ApplicationType; it returns the same field the property reads, so the two
        /// never disagree.
        /// </summary>
        public string getApplicationType()
        {
            return applicationType;
        }

        public void setApplicationType(string value)
        {
            this.applicationType = value;
        }

        

        public int CommentNbr {
            get { return this.commentNbr; }
            set { this.commentNbr = value; }
        }

        public int getCommentNbr()
        {
            return commentNbr;
        }

        public void setCommentNbr(int value)
        {
            this.commentNbr = value;
        }

       

        public string CommentTxt {
            get { return this.commentTxt; }
            set { this.commentTxt = value; }
        }

        public string getCommentTxt()
        {
            return commentTxt;
        }

        public void setCommentTxt(string value)
        {
            this.commentTxt = value;
        }
       

        public string DelAllowed {
            get { return this.delAllowed; }
            set { this.delAllowed = value; }
        }

        public string getDelAllowed()
        {
            return delAllowed;
        }

        public void setDelAllowed(string value)
        {
            this.delAllowed = value;
        }

      

        /// <summary>
        /// Setting LastUpdTs here or through setLastUpdTs overwrites the single lastUpdTs field.
        /// </summary>
        public DateTime LastUpdTs {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

       
        public string LastUpdUserid {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        

        public string LogDel {
            get { return this.logDel; }
            set { this.logDel = value; }
        }

        public string getLogDel()
        {
            return logDel;
        }

        public void setLogDel(string value)
        {
            this.logDel = value;
        }



        public string CommentType {
            get { return this.commentType; }
            set { this.commentType = value; }
        }

        public string getCommentType()
        {
            return commentType;
        }

        public void setCommentType(string value)
        {
            this.commentType = value;
        }
       

        public int TempRowIndex {
            get { return this.tempRowIndex; }
            set { this.tempRowIndex = value; }
        }

        public int getTempRowIndex()
        {
            return tempRowIndex;
        }

        public void setTempRowIndex(int value)
        {
            this.tempRowIndex = value;
        }

        /// <summary>
        /// Stored as free text; no check limits the values it may hold.
        /// </summary>
        public string AccessLevel {
            get { return this.accessLevel; }
            set { this.accessLevel = value; }
        }

        public string getAccessLevel()
        {
            return accessLevel;
        }

        public void setAccessLevel(string value)
        {
            this.accessLevel = value;
        }

        

        public string WorkstationId {
            get { return this.workstationId; }
            set { this.workstationId = value; }
        }

        public string getWorkstationId()
        {
            return workstationId;
        }

        public void setWorkstationId(string value)
        {
            this.workstationId = value;
        }

       
	}
}
