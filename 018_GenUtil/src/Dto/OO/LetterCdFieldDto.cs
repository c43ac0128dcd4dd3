using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// A letter template field definition. It can encode itself into an encrypted "##"-delimited
	/// string of 10 fields and rebuild itself from one.
	/// </summary>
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
		/// Copy constructor. Strings are reference-shared, and DateTimes are copied by value.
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
		/// Timestamps use DateTime.ToString(), so the text depends on the current culture.
		/// setObject parses with Convert.ToDateTime, so both sides must run under the same culture
		/// settings to round-trip.
		/// </summary>
		public string getString()
		{
			string text = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				text = text + dtoEncryptDecrypt.stringEncryption((this.getCreateTs() == DateTime.MinValue) ? "" : this.getCreateTs().ToString()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getCreateUserid() == null) ? "" : this.getCreateUserid().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFieldCategory() == null) ? "" : this.getFieldCategory().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFieldDesc() == null) ? "" : this.getFieldDesc().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFieldId() == null) ? "" : this.getFieldId().ToString()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFieldLabel() == null) ? "" : this.getFieldLabel().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFieldType() == null) ? "" : this.getFieldType().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getFreeEntryF() == null) ? "" : this.getFreeEntryF().Trim()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : this.getLastUpdTs().ToString()) + "##";
				text = text + dtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null) ? "" : this.getLastUpdUserid().Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return text;
		}
		/// <summary>
		/// Expects 10 fields in the same order getString writes them. num2 walks the array. In the
		/// timestamp lines, num2++ has already advanced, so "num2 - 1" refers back to the field
		/// just tested.
		/// </summary>
		public void setObject(string tempString)
		{
			int num = 10;
			string[] array = new string[num];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int num2 = 0;
				array = dtoEncryptDecrypt.stringDecryption(tempString, num);
				this.setCreateTs(string.Equals(array[num2++], "") ? DateTime.MinValue : Convert.ToDateTime(array[num2 - 1]));
				// String fields are stored exactly as decrypted. An empty field stays an empty
				// string and is not turned into null.
				this.setCreateUserid(array[num2++]);
				this.setFieldCategory(array[num2++]);
				this.setFieldDesc(array[num2++]);
				this.setFieldId(array[num2++]);
				this.setFieldLabel(array[num2++]);
				this.setFieldType(array[num2++]);
				this.setFreeEntryF(array[num2++]);
				this.setLastUpdTs(string.Equals(array[num2++], "") ? DateTime.MinValue : Convert.ToDateTime(array[num2 - 1]));
				this.setLastUpdUserid(array[num2++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
