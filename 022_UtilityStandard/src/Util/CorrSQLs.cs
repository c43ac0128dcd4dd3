/*
 * Looks up a stored query text by template id, template version and field label, falling back to a
 * general set when no template supplies one. Each TemplateSQL holds versioned SQLFields, and each
 * SQLFields pairs labels with one query. getQuery searches versions at or below the one requested,
 * newest first, then GeneralSQL. getFieldLabels gathers the labels of one exact version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Util
{
   public class CorrSQLs
    {
        /// <summary>
        /// Fallback for getQuery. It must be set before a lookup that finds no template match, or
        /// reading its SQLs throws a NullReferenceException.
        /// </summary>
        TemplateSQL generalSQL;
        public TemplateSQL GeneralSQL
        {
            get { return generalSQL; }
            set { generalSQL = value; }
        }
        List<TemplateSQL> templateSQLs = new List<TemplateSQL>();
        public List<TemplateSQL> TemplateSQLs
        {
            get { return templateSQLs; }
            set { templateSQLs = value; }
        }

        List<SQLFields> sqlFieldList = new List<SQLFields>();
        public List<SQLFields> SQLFieldList
        {
            get { return sqlFieldList; }
            set { sqlFieldList = value; }
        }


        public string getQuery(string templateId, int templateVersion, string FieldLabel)
        {
            string query = null;
            // Keeps versions up to the requested one, newest first. For example, with versions 1,
            // 2 and 3 stored and 2 requested, version 2 is searched first, then version 1.
            List<TemplateSQL> sqls = templateSQLs.Where(b => b.TemplateId == templateId && !(b.TemplateVersion > templateVersion)).OrderByDescending(c => c.TemplateVersion).ToList<TemplateSQL>();
            if (sqls.Count > 0)
            {
                for (int i = 0; i < sqls.Count; i++)
                {

                    // Label matching is exact and case-sensitive, and the first matching SQLFields
                    // in list order wins. A match whose Query is null leaves query null, so the
                    // general fallback still runs.
                    List<string> queries = sqls[i].SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList<string>();
                    if (queries.Count > 0)
                    {
                        query = queries[0];
                        break;
                    }

                }
            }
            if (query == null)
            {


                List<string> queries = generalSQL.SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList<string>();
                if (queries.Count > 0)
                {
                    query = queries[0];
                }
            }
            return query;
        }

        public List<string> getFieldLabels(string templateId, int templateVersion)
        {
            List<string> fieldLabels = new List<string>();
            // Matches the exact version only, unlike getQuery. Labels from all matching entries
            // are appended in order with duplicates kept, and GeneralSQL is not included.
            List<TemplateSQL> sqls = templateSQLs.Where(f => f.TemplateId == templateId && f.TemplateVersion == templateVersion).ToList<TemplateSQL>();
            for (int i = 0; i < sqls.Count; i++)
            {
                fieldLabels.AddRange(sqls[i].SQLs.SelectMany(a => a.FieldLabels).ToList<string>());
            }
            return fieldLabels;
        }
    }
}
