/*
 * Holds one letter field definition (ten values including creation and last-update stamps) and
 * turns it to and from a single delimited string. getString runs each value through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each, in a fixed order. setObject
 * hands the whole string to stringDecryption with a count of ten and assigns the returned tokens
 * back in that same order. The two methods must list fields in matching order and the count must
 * match, or values land in the wrong fields. Each value is reachable both through a property and
 * through get/set methods that share one backing field.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class LetterCdFieldDto
    {
		public LetterCdFieldDto()
		{
		}
		/// <summary>
		/// Copies all ten fields from letterCdField; string and DateTime values are immutable, so
		/// the copy can be changed without affecting the source. A null argument throws
		/// NullReferenceException at the first getter call.
		/// </summary>
		public LetterCdFieldDto(LetterCdFieldDto letterCdField)
		{
			this.createTs = letterCdField.getCreateTs();
			this.createUserid = letterCdField.getCreateUserid();
			this.fieldCategory = letterCdField.getFieldCategory();
			this.fieldDesc = letterCdField.getFieldDesc();
			this.fieldId = letterCdField.getFieldId();
			this.fieldLabel = letterCdField.getFieldLabel();
			this.fieldType = letterCdField.getFieldType();
			this.freeEntryF = letterCdField.getFreeEntryF();
			this.lastUpdTs = letterCdField.getLastUpdTs();
			this.lastUpdUserid = letterCdField.getLastUpdUserid();
		}

        /// <summary>
        /// Both timestamps default to DateTime.MinValue, which getString treats as unset and writes
        /// as an empty token.
        /// </summary>
        private System.DateTime createTs;
        private string createUserid;
        private string fieldCategory;
        private string fieldDesc;
        private string fieldId;
        private string fieldLabel;
        private string fieldType;
        private string freeEntryF;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;

        /// <summary>
        /// Each property and its get/set method pair read and write the same field, so either form
        /// can be used interchangeably.
        /// </summary>
        public System.DateTime CreateTs
        {
            get { return this.createTs; }
            set { this.createTs = value; }
        }
        public System.DateTime getCreateTs()
        {
            return this.createTs;
        }
        public void setCreateTs(System.DateTime value)
        {
            this.createTs = value;
        }
        public string CreateUserid
        {
            get { return this.createUserid; }
            set { this.createUserid = value; }
        }
        public string getCreateUserid()
        {
            return this.createUserid;
        }
        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }
        public string FieldCategory
        {
            get { return this.fieldCategory; }
            set { this.fieldCategory = value; }
        }
        public string getFieldCategory()
        {
            return this.fieldCategory;
        }
        public void setFieldCategory(string value)
        {
            this.fieldCategory = value;
        }
        public string FieldDesc
        {
            get { return this.fieldDesc; }
            set { this.fieldDesc = value; }
        }
        public string getFieldDesc()
        {
            return this.fieldDesc;
        }
        public void setFieldDesc(string value)
        {
            this.fieldDesc = value;
        }
        public string FieldId
        {
            get { return this.fieldId; }
            set { this.fieldId = value; }
        }
        public string getFieldId()
        {
            return this.fieldId;
        }
        public void setFieldId(string value)
        {
            this.fieldId = value;
        }
        public string FieldLabel
        {
            get { return this.fieldLabel; }
            set { this.fieldLabel = value; }
        }
        public string getFieldLabel()
        {
            return this.fieldLabel;
        }
        public void setFieldLabel(string value)
        {
            this.fieldLabel = value;
        }
        public string FieldType
        {
            get { return this.fieldType; }
            set { this.fieldType = value; }
        }
        public string getFieldType()
        {
            return this.fieldType;
        }
        public void setFieldType(string value)
        {
            this.fieldType = value;
        }
        public string FreeEntryF
        {
            get { return this.freeEntryF; }
            set { this.freeEntryF = value; }
        }
        public string getFreeEntryF()
        {
            return this.freeEntryF;
        }
        public void setFreeEntryF(string value)
        {
            this.freeEntryF = value;
        }
        public System.DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }
        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }
		

		/// <summary>
		/// Builds the result by concatenating, for each field, its encrypted text followed by "##",
		/// so ten fields give ten tokens each ending in the delimiter. Null strings become empty
		/// text before encryption and non-null strings are trimmed, so a round trip returns trimmed
		/// values.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				{
					// DateTime.ToString uses the current culture's general format, which keeps
					// whole seconds only; setObject parses with Convert.ToDateTime, so both sides
					// need the same culture and sub-second parts are not restored.
					tempString += de.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
					tempString += de.stringEncryption((getCreateUserid() == null) ? "" : getCreateUserid().Trim()) + "##";
					tempString += de.stringEncryption((getFieldCategory() == null) ? "" : getFieldCategory().Trim()) + "##";
					tempString += de.stringEncryption((getFieldDesc() == null) ? "" : getFieldDesc().Trim()) + "##";
					// fieldId goes through ToString instead of Trim, so surrounding spaces in it
					// are kept.
					tempString += de.stringEncryption((getFieldId() == null) ? "" : getFieldId().ToString()) + "##";
					tempString += de.stringEncryption((getFieldLabel() == null) ? "" : getFieldLabel().Trim()) + "##";
					tempString += de.stringEncryption((getFieldType() == null) ? "" : getFieldType().Trim()) + "##";
					tempString += de.stringEncryption((getFreeEntryF() == null) ? "" : getFreeEntryF().Trim()) + "##";
					tempString += de.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// Repopulates this instance from a string made by getString; tokenCount must equal the ten
		/// fields getString writes. Fields are set in getString's order, and the array allocated
		/// here is replaced by whatever stringDecryption returns.
		/// </summary>
		public void setObject(string tempString)
		{
			int tokenCount = 10;
			string[] temp = new string[tokenCount];
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				int j = 0;
				temp = de.stringDecryption(tempString, tokenCount);
				{
					// The test reads temp[j] and advances j, so temp[(j)-1] is the same token:
					// with j at 0, temp[0] is checked, j becomes 1, and temp[0] is parsed. An
					// empty token becomes DateTime.MinValue; text that Convert.ToDateTime cannot
					// parse throws FormatException, which propagates to the caller.
					setCreateTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setCreateUserid(temp[j++]);
					setFieldCategory(temp[j++]);
					setFieldDesc(temp[j++]);
					setFieldId(temp[j++]);
					setFieldLabel(temp[j++]);
					setFieldType(temp[j++]);
					setFreeEntryF(temp[j++]);
					setLastUpdTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setLastUpdUserid(temp[j++]);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

	}
}
