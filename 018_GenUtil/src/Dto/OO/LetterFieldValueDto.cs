/*
 * Holds one letter field value: a field id and its text tied to a letter id, plus table and row
 * ids and audit timestamps. Each property shares its field with a get/set pair. getString encrypts
 * six of the eight fields, each followed by "##". setObject decrypts text of that shape with a
 * count of 6 and reads the pieces back in the same order. TableId and RowId are not part of the
 * text, so setObject leaves them as they were.
 */
using System;

namespace GenUtil.Dto.OO
{

	public class LetterFieldValueDto
	{
		#region private data

		private DateTime createTs;
		private string fieldId;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int letterId;
		private int tableId;
		private int rowId;
		private string value;

		#endregion

		#region constructors

		public LetterFieldValueDto()
		{
		}

		/// <summary>
		/// Copies the timestamps, field id, last-update user, letter id, value, table id and row id
		/// from the source.
		/// Every field is a string or a value type.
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

		#endregion

		#region get and set methods

		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}

			set
			{
				createTs = value;
			}
		}

		public DateTime getCreateTs()
		{
			return createTs;
		}

		public void setCreateTs(DateTime value)
		{
			createTs = value;
		}


		public string FieldId
		{
			get
			{
				return fieldId;
			}

			set
			{
				fieldId = value;
			}
		}

		public string getFieldId()
		{
			return fieldId;
		}

		public void setFieldId(string value)
		{
			fieldId = value;
		}


		public DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}

			set
			{
				lastUpdTs = value;
			}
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
			get
			{
				return lastUpdUserid;
			}

			set
			{
				lastUpdUserid = value;
			}
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}


		public int LetterId
		{
			get
			{
				return letterId;
			}

			set
			{
				letterId = value;
			}
		}

		public int getLetterId()
		{
			return letterId;
		}

		public void setLetterId(int value)
		{
			letterId = value;
		}


		public int TableId
		{
			get
			{
				return tableId;
			}

			set
			{
				tableId = value;
			}
		}

		public int getTableId()
		{
			return tableId;
		}

		public void setTableId(int value)
		{
			tableId = value;
		}


		public int RowId
		{
			get
			{
				return rowId;
			}

			set
			{
				rowId = value;
			}
		}

		public int getRowId()
		{
			return rowId;
		}

		public void setRowId(int value)
		{
			rowId = value;
		}

		public string Value
		{
			get
			{
				return value;
			}

			set
			{
				this.value = value;
			}
		}

		public string getValue()
		{
			return value;
		}

		public void setValue(string value)
		{
			this.value = value;
		}

		#endregion

		#region EncryptDecrypt methods

		/// <summary>
		/// This method is used to form the api call string
		/// UPDATE METHOD WHENEVER ADD OR DELETE A FIELD TO/FROM DTO
		/// </summary>
		public string getString()
		{
			// Writes CreateTs, FieldId, LastUpdTs, LastUpdUserid, LetterId and Value in that
			// order; setObject must read them in the same order.
			string str = "";

			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
			try
			{
				// An unset CreateTs (DateTime.MinValue) goes out as empty text so that setObject
				// can map it back to MinValue. Set values use the culture-dependent default
				// ToString, which drops fractions of a second.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getCreateTs() == DateTime.MinValue) ? "" : (this.getCreateTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getFieldId().ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getLastUpdTs() == DateTime.MinValue) ? "" : (this.getLastUpdTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getLetterId()))) + "##";
				// Value is trimmed, so leading or trailing spaces in the stored value do not
				// survive a round trip through setObject.
				str = str + DtoEncryptDecrypt.stringEncryption((this.getValue() == null ? "" : this.getValue().Trim())) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return str;
		}

		public void setObject(string tempString)
		{
			// Six matches the six pieces getString writes. Adding a field means raising this count
			// and adding a line in both methods at the same position.
			int size = 6;
			string[] strArray = new string[size];
			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int j = 0;
				strArray = DtoEncryptDecrypt.stringDecryption(tempString, size);

				// j is already past the element when strArray[j - 1] is parsed, so both refer to
				// the same index. At j = 0 the test reads element 0, j becomes 1, and element 0 is
				// parsed. Empty text gives DateTime.MinValue.
				this.setCreateTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setFieldId(strArray[j++]);
				this.setLastUpdTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdUserid(strArray[j++]);
				// Convert.ToInt32 throws FormatException on empty or non-numeric text; the catch
				// rethrows it to the caller, and the remaining fields are not set.
				this.setLetterId(Convert.ToInt32(strArray[j++]));
				this.setValue(strArray[j++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}

}
