/*
 * Holds a record of ten values and converts it to and from a '##'-separated string of individually
 * encrypted values. getString writes the values in the order createTs, createUserid,
 * fieldCategory, fieldDesc, fieldId, fieldLabel, fieldType, freeEntryF, lastUpdTs, lastUpdUserid.
 * setObject reads them back in that same order, so the two methods must change together. The copy
 * constructor duplicates all ten fields through the Java-style getters, and each value also has a
 * property that shares its backing field.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	public class LetterCdFieldDto
	{
		private DateTime createTs;
		private string createUserid;
		private string fieldCategory;
		private string fieldDesc;
		private string fieldId;
		private string fieldLabel;
		private string fieldType;
		private string freeEntryF;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		public LetterCdFieldDto()
		{
		}
		/// <summary>
		/// Copies field by field through the getters, and a null argument throws
		/// NullReferenceException. DateTime is a value type and strings are immutable, so the copy
		/// does not change when the source does.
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
		public DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				this.createTs = value;
			}
		}
		public DateTime getCreateTs()
		{
			return this.createTs;
		}
		public void setCreateTs(DateTime value)
		{
			this.createTs = value;
		}
		public string CreateUserid
		{
			get
			{
				return this.createUserid;
			}
			set
			{
				this.createUserid = value;
			}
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
			get
			{
				return this.fieldCategory;
			}
			set
			{
				this.fieldCategory = value;
			}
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
			get
			{
				return this.fieldDesc;
			}
			set
			{
				this.fieldDesc = value;
			}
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
			get
			{
				return this.fieldId;
			}
			set
			{
				this.fieldId = value;
			}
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
			get
			{
				return this.fieldLabel;
			}
			set
			{
				this.fieldLabel = value;
			}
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
			get
			{
				return this.fieldType;
			}
			set
			{
				this.fieldType = value;
			}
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
			get
			{
				return this.freeEntryF;
			}
			set
			{
				this.freeEntryF = value;
			}
		}
		public string getFreeEntryF()
		{
			return this.freeEntryF;
		}
		public void setFreeEntryF(string value)
		{
			this.freeEntryF = value;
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
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public void setLastUpdTs(DateTime value)
		{
			this.lastUpdTs = value;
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
		public string getLastUpdUserid()
		{
			return this.lastUpdUserid;
		}
		public void setLastUpdUserid(string value)
		{
			this.lastUpdUserid = value;
		}
		/// <summary>
		/// Every text value except fieldId is trimmed, and null becomes an empty value. Each
		/// encrypted value is followed by '##', including the last.
		/// </summary>
		public string getString()
		{
			string encrypted = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// Timestamps use DateTime.ToString(), which follows the current culture and keeps
				// whole seconds only. setObject's Convert.ToDateTime must therefore run under a
				// compatible culture, and the restored value drops any fraction of a second.
				// DateTime.MinValue is written as empty.
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getCreateTs() == DateTime.MinValue) ? "" : this.getCreateTs().ToString()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getCreateUserid() == null) ? "" : this.getCreateUserid().Trim()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFieldCategory() == null) ? "" : this.getFieldCategory().Trim()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFieldDesc() == null) ? "" : this.getFieldDesc().Trim()) + "##";
				// fieldId is already a string, so ToString returns it without trimming, and any
				// spaces around it are kept.
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFieldId() == null) ? "" : this.getFieldId().ToString()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFieldLabel() == null) ? "" : this.getFieldLabel().Trim()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFieldType() == null) ? "" : this.getFieldType().Trim()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getFreeEntryF() == null) ? "" : this.getFreeEntryF().Trim()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : this.getLastUpdTs().ToString()) + "##";
				encrypted = encrypted + dtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null) ? "" : this.getLastUpdUserid().Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return encrypted;
		}
		/// <summary>
		/// Expects 10 fields in the same order getString writes them. index walks the array. In the
		/// timestamp lines, index++ has already advanced, so "index - 1" refers back to the field
		/// just tested.
		/// </summary>
		public void setObject(string tempString)
		{
			int fieldCount = 10;
			string[] fields = new string[fieldCount];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int index = 0;
				// The code indexes up to fields[9]; if the decoded array is shorter,
				// IndexOutOfRangeException is thrown and rethrown, and values set by earlier
				// setters stay in place.
				fields = dtoEncryptDecrypt.stringDecryption(tempString, fieldCount);
				// An empty value becomes DateTime.MinValue; other text goes to Convert.ToDateTime,
				// which throws FormatException if it is not a date in the current culture.
				this.setCreateTs(string.Equals(fields[index++], "") ? DateTime.MinValue : Convert.ToDateTime(fields[index - 1]));
				// Text values are assigned as decoded, so a null that getString wrote as empty
				// comes back as an empty string, not null.
				this.setCreateUserid(fields[index++]);
				this.setFieldCategory(fields[index++]);
				this.setFieldDesc(fields[index++]);
				this.setFieldId(fields[index++]);
				this.setFieldLabel(fields[index++]);
				this.setFieldType(fields[index++]);
				this.setFreeEntryF(fields[index++]);
				// This follows the same rule as createTs: empty means DateTime.MinValue, so an
				// unset timestamp survives the round trip unchanged.
				this.setLastUpdTs(string.Equals(fields[index++], "") ? DateTime.MinValue : Convert.ToDateTime(fields[index - 1]));
				this.setLastUpdUserid(fields[index++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
