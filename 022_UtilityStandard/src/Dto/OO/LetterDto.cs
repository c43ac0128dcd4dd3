/*
 * Holds one letter record (identifiers, status, template reference and timestamps) and serialises
 * it to and from one string. getString encrypts each of the eleven values with
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject passes the string to
 * stringDecryption asking for eleven tokens and assigns them back in the same order, converting
 * numeric and date tokens. The nested LetterStatuses class holds a status code constant. Adding,
 * removing or reordering a field means changing getString, the order in setObject and tokenCount
 * together.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class LetterDto
    {
		public LetterDto()
		{
		}
		/// <summary>
		/// Copies all eleven fields from letter; a null argument throws NullReferenceException.
		/// </summary>
		public LetterDto(LetterDto letter)
		{
			this.batchInd = letter.getBatchInd();
			this.can = letter.getCan();
			this.createTs = letter.getCreateTs();
			this.lastUpdTs = letter.getLastUpdTs();
			this.lastUpdUserid = letter.getLastUpdUserid();
			this.letterId = letter.getLetterId();
			this.letterStat = letter.getLetterStat();
			this.recordId = letter.getRecordId();
			this.templateId = letter.getTemplateId();
			this.templateType = letter.getTemplateType();
			this.templateVersion = letter.getTemplateVersion();
		}

		/// <summary>
		/// Holds string codes for letterStat; nothing in this class checks letterStat against them,
		/// so any string can be stored.
		/// </summary>
		public class LetterStatuses
		{
			 
			public const string Active = "A";
		}
        private string batchInd;
        /// <summary>
        /// can, letterId, recordId and templateVersion are ints defaulting to 0, and getString
        /// always writes them as digits, so their tokens are never empty.
        /// </summary>
        private int can;
        private System.DateTime createTs;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private int letterId;
        private string letterStat;
        private int recordId;
        private string templateId;
        private string templateType;
        private int templateVersion;

        public string BatchInd
        {
            get { return this.batchInd; }
            set { this.batchInd = value; }
        }
        public string getBatchInd()
        {
            return this.batchInd;
        }
        public void setBatchInd(string value)
        {
            this.batchInd = value;
        }
        public int Can
        {
            get { return this.can; }
            set { this.can = value; }
        }
        public int getCan()
        {
            return this.can;
        }
        public void setCan(int value)
        {
            this.can = value;
        }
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
        public string LetterStat
        {
            get { return this.letterStat; }
            set { this.letterStat = value; }
        }
        public string getLetterStat()
        {
            return this.letterStat;
        }
        public void setLetterStat(string value)
        {
            this.letterStat = value;
        }
        public int RecordId
        {
            get { return this.recordId; }
            set { this.recordId = value; }
        }
        public int getRecordId()
        {
            return this.recordId;
        }
        public void setRecordId(int value)
        {
            this.recordId = value;
        }
        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }
        public string getTemplateId()
        {
            return this.templateId;
        }
        public void setTemplateId(string value)
        {
            this.templateId = value;
        }
        public string TemplateType
        {
            get { return this.templateType; }
            set { this.templateType = value; }
        }
        public string getTemplateType()
        {
            return this.templateType;
        }
        public void setTemplateType(string value)
        {
            this.templateType = value;
        }
        public int TemplateVersion
        {
            get { return this.templateVersion; }
            set { this.templateVersion = value; }
        }
        public int getTemplateVersion()
        {
            return this.templateVersion;
        }
        public void setTemplateVersion(int value)
        {
            this.templateVersion = value;
        }

		

		/// <summary>
		/// Writes eleven tokens, each the encrypted value followed by "##", in the order batchInd,
		/// can, createTs, lastUpdTs, lastUpdUserid, letterId, letterStat, recordId, templateId,
		/// templateType, templateVersion. Null strings become empty text and others are trimmed
		/// before encryption.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				{
					tempString += de.stringEncryption((getBatchInd() == null) ? "" : getBatchInd().Trim()) + "##";
					// Convert.ToString on an int gives plain digits with a leading minus for
					// negatives, for example -5 becomes "-5", which Convert.ToInt32 reads back in
					// setObject.
					tempString += de.stringEncryption(Convert.ToString(getCan())) + "##";
					// DateTime.MinValue, the default for an unset timestamp, is written as an
					// empty token; other values use the current culture's general format, which
					// drops fractions of a second.
					tempString += de.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getLetterId())) + "##";
					tempString += de.stringEncryption((getLetterStat() == null) ? "" : getLetterStat().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getRecordId())) + "##";
					tempString += de.stringEncryption((getTemplateId() == null) ? "" : getTemplateId().Trim()) + "##";
					tempString += de.stringEncryption((getTemplateType() == null) ? "" : getTemplateType().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getTemplateVersion())) + "##";
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// Reads back a string made by getString; tokenCount must stay at eleven to match the
		/// fields written. The initial array is replaced by the one stringDecryption returns.
		/// </summary>
		public void setObject(string tempString)
		{
			int tokenCount = 11;
			string[] temp = new string[tokenCount];
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				int j = 0;
				temp = de.stringDecryption(tempString, tokenCount);
				{
					setBatchInd(temp[j++]);
					// Convert.ToInt32 throws FormatException on empty or non-numeric text and
					// OverflowException outside the int range; either propagates out of setObject
					// with the fields before it already set.
					setCan(Convert.ToInt32(temp[j++]));
					// j advances inside the test, so temp[(j)-1] re-reads the token just checked:
					// with j at 2, temp[2] is tested, j becomes 3, and temp[2] is parsed. Empty
					// means DateTime.MinValue; parsing uses the current culture, so it must match
					// the one getString ran under.
					setCreateTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setLastUpdTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setLastUpdUserid(temp[j++]);
					setLetterId(Convert.ToInt32(temp[j++]));
					setLetterStat(temp[j++]);
					setRecordId(Convert.ToInt32(temp[j++]));
					setTemplateId(temp[j++]);
					setTemplateType(temp[j++]);
					setTemplateVersion(Convert.ToInt32(temp[j++]));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

	}
}
