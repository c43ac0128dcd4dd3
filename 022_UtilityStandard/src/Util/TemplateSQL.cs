/*
 * Data holders for the lookups in CorrSQLs. A TemplateSQL ties a template id and version to a list
 * of SQLFields, and each SQLFields pairs the labels it answers with one query text. Both lists
 * start empty rather than null, so searching a new instance finds nothing instead of throwing.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    public class TemplateSQL
    {


        string templateId;
        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }
        int templateVersion;
        public int TemplateVersion
        {
            get { return templateVersion; }
            set { templateVersion = value; }
        }
        List<SQLFields> sqls = new List<SQLFields>();
        public List<SQLFields> SQLs
        {
            get { return sqls; }
            set { sqls = value; }
        }
    }

    public class SQLFields
    {
        List<string> fieldLabels = new List<string>();
        public List<string> FieldLabels
        {
            get { return fieldLabels; }
            set { fieldLabels = value; }
        }
        string query;
        public string Query
        {
            get { return query; }
            set { query = value; }
        }

    }
}
