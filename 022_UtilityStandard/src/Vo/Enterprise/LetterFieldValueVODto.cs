/*
 * Holds one field value of a letter together with the data that places it: field id, category,
 * description and label, a free-entry indicator, table and row ids, template id and version,
 * letter id and office id. Every field except officeId can be reached two ways, through a C#
 * property and through a getX/setX method pair. Both routes read and write the same private field,
 * so a value set one way is seen the other way. No member validates or transforms anything.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class LetterFieldValueVODto
    {
        private string fieldId;

        private int letterId;

        /// <summary>
        /// The field is named value. Inside the Value setter and setValue, this.value is needed to
        /// tell the field from the incoming parameter; without this. the parameter would be
        /// assigned to itself and the field left unchanged.
        /// </summary>
        private string value;

        private string fieldCategory;

        private string fieldDesc;

        private string fieldLabel;

        /// <summary>
        /// FreeEntryF is a string rather than a bool, so its indicator values are whatever the
        /// filling code stores; unset it is null.
        /// </summary>
        private string freeEntryF;

        /// <summary>
        /// TableId, RowId, LetterId and TemplateVersion are ints that default to 0 when unset, so 0
        /// cannot be told apart from a missing value.
        /// </summary>
        private int tableId;

        private int rowId;

        private string templateId;

        private int templateVersion;

        private string officeId;

        public string FieldId
        {
            get
            {
                return fieldId;
            }
            set
            {
                this.fieldId = value;
            }
        }

        /// <summary>
        /// Method-form accessor alongside the FieldId property; both return the same field.
        /// </summary>
        public string getFieldId()
        {
            return fieldId;
        }

        public void setFieldId(string value)
        {
            this.fieldId = value;
        }

        public int LetterId
        {
            get
            {
                return letterId;
            }
            set
            {
                this.letterId = value;
            }
        }

        public int getLetterId()
        {
            return letterId;
        }

        public void setLetterId(int value)
        {
            this.letterId = value;
        }

        public string Value
        {
            get
            {
                // A getter has no parameter, so this bare value is the field rather than the
                // setter keyword.
                return value;
            }
            set
            {
                // Here value is the setter's implicit parameter, which hides the field of the same
                // name; this.value is required to reach the field.
                this.value = value;
            }
        }

        /// <summary>
        /// As in the property getter, nothing shadows the field here, so value is the stored
        /// string.
        /// </summary>
        public string getValue()
        {
            return value;
        }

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
                this.fieldCategory = value;
            }
        }

        public string getFieldCategory()
        {
            return fieldCategory;
        }

        public void setFieldCategory(string value)
        {
            this.fieldCategory = value;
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
            this.fieldDesc = value;
        }

        public string FieldLabel
        {
            get
            {
                return fieldLabel;
            }
            set
            {
                this.fieldLabel = value;
            }
        }

        public string getFieldLabel()
        {
            return fieldLabel;
        }

        public void setFieldLabel(string value)
        {
            this.fieldLabel = value;
        }

        public string FreeEntryF
        {
            get
            {
                return freeEntryF;
            }
            set
            {
                this.freeEntryF = value;
            }
        }

        public string getFreeEntryF()
        {
            return freeEntryF;
        }

        public void setFreeEntryF(string value)
        {
            this.freeEntryF = value;
        }

        public int TableId
        {
            get
            {
                return tableId;
            }
            set
            {
                this.tableId = value;
            }
        }

        public int getTableId()
        {
            return tableId;
        }

        public void setTableId(int value)
        {
            this.tableId = value;
        }

        public int RowId
        {
            get
            {
                return rowId;
            }
            set
            {
                this.rowId = value;
            }
        }

        public int getRowId()
        {
            return rowId;
        }

        public void setRowId(int value)
        {
            this.rowId = value;
        }

        public string TemplateId
        {
            get
            {
                return templateId;
            }
            set
            {
                this.templateId = value;
            }
        }

        public string getTemplateId()
        {
            return templateId;
        }

        public void setTemplateId(string value)
        {
            this.templateId = value;
        }

        public int TemplateVersion
        {
            get
            {
                return templateVersion;
            }
            set
            {
                this.templateVersion = value;
            }
        }

        public int getTemplateVersion()
        {
            return templateVersion;
        }

        public void setTemplateVersion(int value)
        {
            this.templateVersion = value;
        }

        /// <summary>
        /// OfficeId exists only in property form; unlike every other field in this class, it has no
        /// getOfficeId/setOfficeId pair.
        /// </summary>
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }
    }
}
