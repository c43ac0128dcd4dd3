/*
 * Carries a letter field value together with its field definition details and template reference
 * as plain values, with no copying or string conversion. Its fieldId, letterId, value, tableId and
 * rowId match LetterFieldValueDto by name and type. Its fieldCategory, fieldDesc, fieldLabel and
 * freeEntryF match LetterCdFieldDto, and its templateId and templateVersion match LetterDto, so
 * one instance can be filled from those three. Every value has a property and a get/set pair over
 * the same field.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Has only the implicit parameterless constructor; strings start null and ints start 0 until
    /// assigned.
    /// </summary>
    public class LetterFieldValueVODto
    {
        /// <summary>
        /// No setter validates or trims, so values are stored exactly as given, including null.
        /// </summary>
        private string fieldId;
        private int letterId;
        private string value;
        private string fieldCategory;
        private string fieldDesc;
        private string fieldLabel;
        private string freeEntryF;
        /// <summary>
        /// tableId and rowId are kept here as plain ints; unlike in LetterFieldValueDto, no string
        /// conversion exists here to drop them.
        /// </summary>
        private int tableId;
        private int rowId;
        /// <summary>
        /// templateId is a string while templateVersion is an int, as in LetterDto.
        /// </summary>
        private string templateId;
        private int templateVersion;

        /// <summary>
        /// The property and the getFieldId/setFieldId methods read and write the same field, so a
        /// change through either is seen by both; the same holds for every member below.
        /// </summary>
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
        /// <summary>
        /// The property's setter assigns this.value from the implicit setter parameter also named
        /// value; the this. prefix is what tells the field apart.
        /// </summary>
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
	}
}
