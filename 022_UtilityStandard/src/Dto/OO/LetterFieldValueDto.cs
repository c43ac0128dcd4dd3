/*
 * Holds one field value belonging to a letter, with its timestamps and table and row numbers, and
 * converts it to and from a single string. getString encrypts six of the eight values with
 * DtoEncryptDecrypt.stringEncryption, each followed by "##". setObject asks stringDecryption for
 * six tokens and assigns them in the same order. tableId and rowId are not part of that string, so
 * they carry over only through the copy constructor or direct assignment.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class LetterFieldValueDto
    {
		public LetterFieldValueDto()
		{
		}
		/// <summary>
		/// Copies all eight fields, including tableId and rowId; a null argument throws
		/// NullReferenceException.
		/// </summary>
		public LetterFieldValueDto(LetterFieldValueDto letterFieldValue)
		{
			this.createTs = letterFieldValue.getCreateTs();
			this.fieldId = letterFieldValue.getFieldId();
			this.lastUpdTs = letterFieldValue.getLastUpdTs();
			this.lastUpdUserid = letterFieldValue.getLastUpdUserid();
			this.letterId = letterFieldValue.getLetterId();
			this.value = letterFieldValue.getValue();
			this.tableId = letterFieldValue.getTableId();
			this.rowId = letterFieldValue.getRowId();
		}

        /// <summary>
        /// Timestamps default to DateTime.MinValue and ints to 0; getString writes an unset
        /// timestamp as an empty token.
        /// </summary>
        private System.DateTime createTs;
        private string fieldId;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private int letterId;
        private int tableId;
        private int rowId;
        private string value;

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
        public int LetterId
        {
            get { return this.letterId; }
            set { this.letterId = value; }
        }
        public int getLetterId()
        {
            return this.letterId;
        }
        public void setLetterId(int value)
        {
            this.letterId = value;
        }
        public int TableId
        {
            get { return this.tableId; }
            set { this.tableId = value; }
        }
        public int getTableId()
        {
            return this.tableId;
        }
        public void setTableId(int value)
        {
            this.tableId = value;
        }
        public int RowId
        {
            get { return this.rowId; }
            set { this.rowId = value; }
        }
        public int getRowId()
        {
            return this.rowId;
        }
        public void setRowId(int value)
        {
            this.rowId = value;
        }
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string getValue()
        {
            return this.value;
        }
        public void setValue(string value)
        {
            this.value = value;
        }
		

		/// <summary>
		/// Writes createTs, fieldId, lastUpdTs, lastUpdUserid, letterId and value in that order;
		/// null strings other than fieldId become empty text and non-null ones are trimmed.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				{
					tempString += de.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
					// fieldId gets no null check and is not trimmed; a null fieldId makes ToString
					// throw NullReferenceException, so fieldId must be set before calling.
					tempString += de.stringEncryption(getFieldId().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getLetterId())) + "##";
					// value is trimmed, so leading and trailing spaces in a field value do not
					// come back after a round trip.
					tempString += de.stringEncryption((getValue() == null) ? "" : getValue().Trim()) + "##";
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// tokenCount of six must equal the tokens getString writes; setObject leaves tableId and
		/// rowId unchanged.
		/// </summary>
		public void setObject(string tempString)
		{
			int tokenCount = 6;
			string[] temp = new string[tokenCount];
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				int j = 0;
				temp = de.stringDecryption(tempString, tokenCount);
				{
					// The test advances j, so temp[(j)-1] is the token just tested: j at 0 tests
					// temp[0], becomes 1, and temp[0] is parsed. An empty token gives
					// DateTime.MinValue.
					setCreateTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setFieldId(temp[j++]);
					setLastUpdTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setLastUpdUserid(temp[j++]);
					// An empty or non-numeric letterId token throws FormatException from
					// Convert.ToInt32, after createTs through lastUpdUserid have already been set.
					setLetterId(Convert.ToInt32(temp[j++]));
					setValue(temp[j++]);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

	}
}
