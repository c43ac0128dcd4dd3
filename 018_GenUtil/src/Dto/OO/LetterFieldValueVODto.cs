/*
 * Holds a letter field's value together with descriptive field data and the template id and
 * version. It is a plain holder with only the default constructor and no serialization methods.
 * Each property and its get/set pair use the same private field, so either style of access sees
 * changes made through the other. Nothing here validates or converts values: strings stay null and
 * integers 0 until set.
 */
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Unlike LetterFieldValueDto, this class has no copy constructor and no getString/setObject,
	/// so it has no "##"-delimited encrypted text form of its own.
	/// </summary>
	public class LetterFieldValueVODto
	{
		#region private data

		private string fieldId;
		private int letterId;
		private string value;
		private string fieldCategory;
		private string fieldDesc;
		private string fieldLabel;
		private string freeEntryF;
		private int tableId;
		private int rowId;
		private string templateId;
		private int templateVersion;

		#endregion
		#region get and set methods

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

		/// <summary>
		/// The setter writes this.value because the implicit setter parameter is also named value
		/// and hides the field; without this., the assignment would target the parameter.
		/// </summary>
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

		/// <summary>
		/// The same hiding applies here: the parameter is named value, so this.value is needed to
		/// reach the field.
		/// </summary>
		public void setValue(string value)
		{
			this.value = value;
		}


		public string FieldCategory
		{
			get
			{
				return fieldCategory;
			}

			set
			{
				fieldCategory = value;
			}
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
			get
			{
				return fieldDesc;
			}

			set
			{
				fieldDesc = value;
			}
		}

		public string getFieldDesc()
		{
			return fieldDesc;
		}

		public void setFieldDesc(string value)
		{
			fieldDesc = value;
		}


		public string FieldLabel
		{
			get
			{
				return fieldLabel;
			}

			set
			{
				fieldLabel = value;
			}
		}

		public string getFieldLabel()
		{
			return fieldLabel;
		}

		public void setFieldLabel(string value)
		{
			fieldLabel = value;
		}


		public string FreeEntryF
		{
			get
			{
				return freeEntryF;
			}

			set
			{
				freeEntryF = value;
			}
		}

		public string getFreeEntryF()
		{
			return freeEntryF;
		}

		public void setFreeEntryF(string value)
		{
			freeEntryF = value;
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


		public string TemplateId
		{
			get
			{
				return templateId;
			}

			set
			{
				templateId = value;
			}
		}

		public string getTemplateId()
		{
			return templateId;
		}

		public void setTemplateId(string value)
		{
			templateId = value;
		}


		public int TemplateVersion
		{
			get
			{
				return templateVersion;
			}

			set
			{
				templateVersion = value;
			}
		}

		public int getTemplateVersion()
		{
			return templateVersion;
		}

		public void setTemplateVersion(int value)
		{
			templateVersion = value;
		}

		#endregion
	}

}
