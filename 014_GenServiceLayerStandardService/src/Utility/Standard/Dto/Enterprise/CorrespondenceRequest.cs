using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// A request to generate a letter from a template: the template key, the user it is made for,
	/// the single-value fields by label, and the table fields as tables of rows. Tables are
	/// 1-based in the template (TableId), so FieldValuesForTables[TableId - 1] holds table TableId.
	/// </summary>
	public class CorrespondenceRequest
	{
		private String templateId;
		private int templateVersion;
		private String templateType;
		private String userId;
		private Dictionary<String, String> fieldValues = new Dictionary<String, String>();
		private List<CorrespondanceTable> fieldValuesForTables = new List<CorrespondanceTable>();

		public String TemplateId
		{
			get { return templateId; }
			set { templateId = value; }
		}

		/// <summary>
		/// 0 asks for the latest version of the template.
		/// </summary>
		public int TemplateVersion
		{
			get { return templateVersion; }
			set { templateVersion = value; }
		}

		public String TemplateType
		{
			get { return templateType; }
			set { templateType = value; }
		}

		public String UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public Dictionary<String, String> FieldValues
		{
			get { return fieldValues; }
			set { fieldValues = value; }
		}

		public List<CorrespondanceTable> FieldValuesForTables
		{
			get { return fieldValuesForTables; }
			set { fieldValuesForTables = value; }
		}
	}

	/// <summary>
	/// One table of a letter, as its rows of field values.
	/// </summary>
	public class CorrespondanceTable
	{
		private List<CorrespondanceTableRow> rows = new List<CorrespondanceTableRow>();

		public List<CorrespondanceTableRow> Rows
		{
			get { return rows; }
			set { rows = value; }
		}
	}
}
