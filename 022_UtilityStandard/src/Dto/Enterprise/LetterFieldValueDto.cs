using System ;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// <code>LetterFieldValueDto</code>  DTO for the database table LETTER_FIELD_VALUE.
	/// </summary>
	public class LetterFieldValueDto
	{

	    /// <summary>
	    /// Empty constructor; value fields start at their defaults, so CreateTs and LastUpdTs are
	    /// DateTime.MinValue and getString writes them as empty entries.
	    /// </summary>
	    public LetterFieldValueDto()
		{			
		}
		/// <summary>
		/// Copies each field from the given instance; string fields share the same immutable
		/// instances. Passing null throws NullReferenceException at the first read.
		/// </summary>
		public LetterFieldValueDto(LetterFieldValueDto letterFieldValue)
		{
			createTs = letterFieldValue.getCreateTs();
			fieldId = letterFieldValue.getFieldId();
			lastUpdTs = letterFieldValue.getLastUpdTs();
			lastUpdUserid = letterFieldValue.getLastUpdUserid();
			letterId = letterFieldValue.getLetterId();
			value = letterFieldValue.getValue();
			officeId = letterFieldValue.OfficeId ;
			tableId = letterFieldValue.getTableId();
			rowId = letterFieldValue.getRowId();
		}

		private System.DateTime createTs;
		/// <summary>
		/// Property <code>CreateTs</code> maps to database field <code>CREATE_TS</code> of type DATETIME
		/// </summary>
		public System.DateTime CreateTs 
		{
			get{ return createTs;}
			set{ createTs = value;}
		}
		/// <summary>
		/// Returns the value of the <code>createTs</code> property.
		/// </summary>		
		public System.DateTime getCreateTs()
		{
			return createTs;
		}
		/// <summary>
		/// Sets the value of the <code>createTs</code> property.
		/// </summary>
		public  void setCreateTs(System.DateTime value)
		{
			createTs = value;
		}

		private string fieldId;
		/// <summary>
		/// Property <code>FieldId</code> maps to database field <code>FIELD_ID</code> of type NVARCHAR
		/// </summary>
		public string FieldId 
		{
			get{ return fieldId;}
			set{ fieldId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>fieldId</code> property.
		/// </summary>	
		public string getFieldId()
		{
			return fieldId;
		}
		/// <summary>
		/// Sets the value of the <code>fieldId</code> property.
		/// </summary>
		public  void setFieldId(string value)
		{
			fieldId = value;
		}

		private System.DateTime lastUpdTs;
		/// <summary>
		/// Property <code>LastUpdTs</code> maps to database field <code>LAST_UPD_TS</code> of type DATETIME
		/// </summary>
		public System.DateTime LastUpdTs 
		{
			get{ return lastUpdTs;}
			set{ lastUpdTs = value;}
		}
		/// <summary>
		/// Returns the value of the <code>lastUpdTs</code> property.
		/// </summary>		
		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		/// <summary>
		/// Sets the value of the <code>lastUpdTs</code> property.
		/// </summary>
		public  void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

		private string lastUpdUserid;
		/// <summary>
		/// Property <code>LastUpdUserid</code> maps to database field <code>LAST_UPD_USERID</code> of type NVARCHAR
		/// </summary>
		public string LastUpdUserid 
		{
			get{ return lastUpdUserid;}
			set{ lastUpdUserid = value;}
		}
		/// <summary>
		/// Returns the value of the <code>lastUpdUserid</code> property.
		/// </summary>	
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
		/// <summary>
		/// Sets the value of the <code>lastUpdUserid</code> property.
		/// </summary>
		public  void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

		private int letterId;
		/// <summary>
		/// Property <code>LetterId</code> maps to database field <code>LETTER_ID</code> of type INT
		/// </summary>
		public int LetterId 
		{
			get{ return letterId;}
			set{ letterId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>letterId</code> property.
		/// </summary>		
		public int getLetterId()
		{
			return letterId;
		}
		/// <summary>
		/// Sets the value of the <code>letterId</code> property.
		/// </summary>
		public  void setLetterId(int value)
		{
			letterId = value;
		}

		private int tableId;
		/// <summary>
		/// Property <code>TableId</code> maps to database field <code>TABLE_ID</code> of type INT
		/// </summary>
		public int TableId 
		{
			get{ return tableId;}
			set{ tableId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>tableId</code> property.
		/// </summary>		
		public int getTableId()
		{
			return tableId;
		}
		/// <summary>
		/// Sets the value of the <code>tableId</code> property.
		/// </summary>
		public  void setTableId(int value)
		{
			tableId = value;
		}

		private int rowId;
		/// <summary>
		/// Property <code>RowId</code> maps to database field <code>ROW_ID</code> of type INT
		/// </summary>
		public int RowId 
		{
			get{ return rowId;}
			set{ rowId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>rowId</code> property.
		/// </summary>		
		public int getRowId()
		{
			return rowId;
		}
		/// <summary>
		/// Sets the value of the <code>rowId</code> property.
		/// </summary>
		public  void setRowId(int value)
		{
			rowId = value;
		}

		private string value;
		/// <summary>
		/// Property <code>Value</code> maps to database field <code>VALUE</code> of type NVARCHAR
		/// </summary>
		public string Value 
		{
			get{ return value;}
			set{ this.value = value;}
		}
		/// <summary>
		/// Returns the value of the <code>value</code> property.
		/// </summary>	
		public string getValue()
		{
			return value;
		}
		/// <summary>
		/// Sets the value of the <code>value</code> property.
		/// </summary>
		public  void setValue(string value)
		{
			this.value = value;
		}

		private string officeId;
		/// <summary>
		/// Property <code>OfficeId</code> maps to database field <code>OFFICE_ID</code> of type NVARCHAR
		/// </summary>
		public string OfficeId 
		{
			get{ return officeId;}
			set{ officeId = value;}
		}

		/// <summary>
		/// Method getString will convert data of any type to
		/// string equivalent and encrypt
		/// </summary>	
		public string getString()
		{
			// Builds one entry per field in a fixed order, each encrypted on its own and followed
			// by "##", including the last. setObject reads the entries in this same order, so any
			// reordering or new field must be made in both methods together.
			string tempString ="";
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				// DateTime.MinValue marks "no date" and is written as an empty entry. Other dates
				// use ToString with the current culture, so setObject must run under the same
				// culture to parse them back.
				tempString = tempString + enDe.stringEncryption((getCreateTs() == System.DateTime.MinValue) ?"": getCreateTs().ToString()) + "##";
				// FieldId is not trimmed, unlike the other strings, so its surrounding spaces
				// survive the round trip.
				tempString = tempString + enDe.stringEncryption((getFieldId()== null)? "": getFieldId().ToString()) + "##";
				tempString = tempString + enDe.stringEncryption((getLastUpdTs() == System.DateTime.MinValue) ?"": getLastUpdTs().ToString()) + "##";
				// Null becomes an empty entry and trimming drops outer spaces, so " ab " comes
				// back as "ab" and null comes back as "".
				tempString = tempString + enDe.stringEncryption((getLastUpdUserid()== null)? "": getLastUpdUserid().Trim()) + "##";
				// An int has no null case; 0 is written as "0" and read back as 0.
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(getLetterId()))+ "##";
				tempString = tempString + enDe.stringEncryption((getValue()== null)? "": getValue().Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((OfficeId== null)? "": OfficeId.Trim()) + "##";

			}
			catch(Exception e)
			{
				// Any failure in encryption or formatting reaches the caller, and no partial
				// string is returned.
				throw e;
			}
			return tempString;
		}

		/// <summary>
		/// Method setObject will get encrypted string and
		/// decrypt into original value and fill data into dto.
		/// </summary>	
		public void setObject(string tempString)
		{
			// Passed to stringDecryption as the expected number of entries; getString writes
			// seven.
			int FieldCount = 7;
			string[] objectValues=new string[FieldCount];
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				int index =0;
				objectValues = enDe.stringDecryption(tempString,FieldCount);
				// The test advances index, so the conversion reads objectValues[index - 1], the
				// entry just tested. An empty entry restores DateTime.MinValue.
				setCreateTs(((objectValues[index++] == "")?System.DateTime.MinValue:System.Convert.ToDateTime(objectValues[index - 1])));
				setFieldId(objectValues[index++]);
				setLastUpdTs(((objectValues[index++] == "")?System.DateTime.MinValue:System.Convert.ToDateTime(objectValues[index - 1])));
				setLastUpdUserid(objectValues[index++]);
				// Convert.ToInt32 throws FormatException on an empty entry; getString always
				// writes digits for this field.
				setLetterId(System.Convert.ToInt32(objectValues[index++]));
				setValue(objectValues[index++]);
				OfficeId = objectValues[index++]	;
				
			}
			catch(Exception e)
			{
				// A failed conversion leaves the fields assigned before it already changed.
				throw e;
			}
		}

	}
}
