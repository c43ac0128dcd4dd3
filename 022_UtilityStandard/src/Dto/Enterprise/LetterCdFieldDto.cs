/*
 * Holds one letter-field definition and converts it to and from a "##"-delimited string of ten
 * encrypted segments. Each field has a property plus get/set methods over the same private field.
 * getString writes the fields in a fixed order, and setObject reads them back by position, so both
 * methods must list the fields identically. Null strings and DateTime.MinValue dates are written
 * as empty segments. When read back, empty text stays "" and empty dates become MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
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
		/// Copies all ten fields through the source's get methods; strings are immutable, so the
		/// copy cannot be changed through the source.
		/// </summary>
		public LetterCdFieldDto(LetterCdFieldDto letterCdField)
		{
			createTs = letterCdField.getCreateTs();
			createUserid = letterCdField.getCreateUserid();
			fieldCategory = letterCdField.getFieldCategory();
			fieldDesc = letterCdField.getFieldDesc();
			fieldId = letterCdField.getFieldId();
			fieldLabel = letterCdField.getFieldLabel();
			fieldType = letterCdField.getFieldType();
			freeEntryF = letterCdField.getFreeEntryF();
			lastUpdTs = letterCdField.getLastUpdTs();
			lastUpdUserid = letterCdField.getLastUpdUserid();
		}

		public DateTime CreateTs
		{
			get => createTs;
			set => createTs = value;
		}

		public DateTime getCreateTs()
		{
			return createTs;
		}

		public void setCreateTs(DateTime value)
		{
			createTs = value;
		}

		public string CreateUserid
		{
			get => createUserid;
			set => createUserid = value;
		}

		public string getCreateUserid()
		{
			return createUserid;
		}

		public void setCreateUserid(string value)
		{
			createUserid = value;
		}

		public string FieldCategory
		{
			get => fieldCategory;
			set => fieldCategory = value;
		}

		public string getFieldCategory()
		{
			return fieldCategory;
		}

		public void setFieldCategory(string value)
		{
			fieldCategory = value;
		}

		public string FieldDesc
		{
			get => fieldDesc;
			set => fieldDesc = value;
		}

		public string getFieldDesc()
		{
			return fieldDesc;
		}

		public void setFieldDesc(string value)
		{
			fieldDesc = value;
		}

		public string FieldId
		{
			get => fieldId;
			set => fieldId = value;
		}

		public string getFieldId()
		{
			return fieldId;
		}

		public void setFieldId(string value)
		{
			fieldId = value;
		}

		public string FieldLabel
		{
			get => fieldLabel;
			set => fieldLabel = value;
		}

		public string getFieldLabel()
		{
			return fieldLabel;
		}

		public void setFieldLabel(string value)
		{
			fieldLabel = value;
		}

		public string FieldType
		{
			get => fieldType;
			set => fieldType = value;
		}

		public string getFieldType()
		{
			return fieldType;
		}

		public void setFieldType(string value)
		{
			fieldType = value;
		}

		public string FreeEntryF
		{
			get => freeEntryF;
			set => freeEntryF = value;
		}

		public string getFreeEntryF()
		{
			return freeEntryF;
		}

		public void setFreeEntryF(string value)
		{
			freeEntryF = value;
		}

		public DateTime LastUpdTs
		{
			get => lastUpdTs;
			set => lastUpdTs = value;
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}

		public string LastUpdUserid
		{
			get => lastUpdUserid;
			set => lastUpdUserid = value;
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

		/// <summary>
		/// Writes ten segments, each passed through stringEncryption and followed by "##". Null
		/// text becomes "", and text fields other than FieldId are trimmed.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();
			try
			{
				// Timestamps use DateTime.ToString(), whose default current-culture format has no
				// fractional seconds. A round trip through setObject therefore drops the
				// sub-second part, and it relies on Convert.ToDateTime parsing in the same
				// culture.
				tempString = tempString + dtoTool.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getCreateUserid() == null) ? "" : getCreateUserid().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getFieldCategory() == null) ? "" : getFieldCategory().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getFieldDesc() == null) ? "" : getFieldDesc().Trim()) + "##";
				// FieldId is not trimmed, unlike the other text fields; a null FieldId becomes
				// an empty field.
				tempString = tempString + dtoTool.stringEncryption((getFieldId() == null) ? "" : getFieldId().ToString()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getFieldLabel() == null) ? "" : getFieldLabel().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getFieldType() == null) ? "" : getFieldType().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getFreeEntryF() == null) ? "" : getFreeEntryF().Trim()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
				tempString = tempString + dtoTool.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// Restores the fields from a string made by getString, reading the decoded segments in
		/// order with a running index.
		/// </summary>
		public void setObject(string tempString)
		{
			// Must match the ten segments getString writes.
			int numofFields = 10;
			string[] tmpTempString = new string[numofFields];
			DtoEncryptDecrypt dtoTool = new DtoEncryptDecrypt();
			try
			{
				int index = 0;
				tmpTempString = dtoTool.stringDecryption(tempString, numofFields);
				// index++ moves past the segment after the emptiness test, so index - 1 reads that
				// same segment. Example: index 0 tests element 0, becomes 1, and parses element 0.
				setCreateTs((!(tmpTempString[index++] == "")) ? Convert.ToDateTime(tmpTempString[index - 1]) : DateTime.MinValue);
				// Text is stored as decoded, with no trim or null conversion, so a null written by
				// getString comes back as "".
				setCreateUserid(tmpTempString[index++]);
				setFieldCategory(tmpTempString[index++]);
				setFieldDesc(tmpTempString[index++]);
				setFieldId(tmpTempString[index++]);
				setFieldLabel(tmpTempString[index++]);
				setFieldType(tmpTempString[index++]);
				setFreeEntryF(tmpTempString[index++]);
				setLastUpdTs((!(tmpTempString[index++] == "")) ? Convert.ToDateTime(tmpTempString[index - 1]) : DateTime.MinValue);
				setLastUpdUserid(tmpTempString[index++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
