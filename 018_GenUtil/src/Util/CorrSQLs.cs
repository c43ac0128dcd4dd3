/*
 * Looks up the SQL query tied to a field label, searching SQL sets grouped by template id and
 * version and then a general set. Each TemplateSQL holds SQLFields entries, and each entry maps
 * one query to the labels it serves. getQuery walks the template sets from the requested version
 * downward before it falls back to GeneralSQL, while getFieldLabels reads only the exact version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GenUtil.Util
{
    public class CorrSQLs
    {
        /// <summary>
        /// Fallback set that getQuery searches when no template set carries the label; if it is
        /// null at that point, getQuery throws NullReferenceException.
        /// </summary>
        private TemplateSQL generalSQL;

        public TemplateSQL GeneralSQL
        {
            get { return this.generalSQL; }
            set { this.generalSQL = value; }
        }

        private List<TemplateSQL> templateSQLs = new List<TemplateSQL>();

        public List<TemplateSQL> TemplateSQLs
        {
            get { return this.templateSQLs; }
            set { this.templateSQLs = value; }
        }

        private List<SQLFields> sqlFieldList = new List<SQLFields>();

        public List<SQLFields> SQLFieldList
        {
            get { return this.sqlFieldList; }
            set { this.sqlFieldList = value; }
        }

        /// <summary>
        /// Sets with a version above templateVersion are skipped, and the rest are tried newest
        /// first. Example: sets for "T1" at versions 1, 3 and 5 with templateVersion 4 are tried as
        /// 3, then 1. Returns null when neither the template sets nor GeneralSQL carry the label.
        /// </summary>
        public string getQuery(string templateId, int templateVersion, string FieldLabel)
        {

            string fieldQuery = null;

            #region START CODE
            List<TemplateSQL> ts = this.templateSQLs.Where(b => b.TemplateId == templateId && b.TemplateVersion <= templateVersion).OrderByDescending(c => c.TemplateVersion).ToList();

            if (ts.Count > 0)
            {
                for (int i = 0; i < ts.Count; i++)
                {
                    // Labels are compared with case-sensitive string equality, and within a set
                    // the first matching entry wins.
                    List<string> fieldQueryS = ts[i].SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList();
                    if (fieldQueryS.Count > 0)
                    {
                        fieldQuery = fieldQueryS[0];
                        break;
                    }
                }
            }

            if (fieldQuery == null)
            {
                List<string> fieldQueryS = this.generalSQL.SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList();
                if (fieldQueryS.Count > 0)
                {
                    fieldQuery = fieldQueryS[0];
                }
            }
            #endregion END CODE

            return fieldQuery;

        }
        /// <summary>
        /// Unlike getQuery, this needs an exact version match and never consults GeneralSQL. It
        /// returns an empty list when nothing matches, and a label listed by several entries
        /// appears once per entry.
        /// </summary>
        public List<string> getFieldLabels(string templateId, int templateVersion)
        {
            List<string> fieldLabels = new List<string>();

            #region START CODE
            List<TemplateSQL> ts = this.templateSQLs.Where(f => f.TemplateId == templateId && f.TemplateVersion == templateVersion).ToList();

            if (ts.Count > 0)
            {
                for (int i = 0; i < ts.Count; i++)
                {
                    fieldLabels.AddRange(ts[i].SQLs.SelectMany(a => a.FieldLabels).ToList());
                }
            }
        #endregion END CODE
        return fieldLabels;

        }
    }
   
    public class TemplateSQL
    {
        private string templateId;

        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }

        private int templateVersion;

        public int TemplateVersion
        {
            get { return this.templateVersion; }
            set { this.templateVersion = value; }
        }

        private List<SQLFields> sqls = new List<SQLFields>();

        public List<SQLFields> SQLs
        {
            get { return this.sqls; }
            set { this.sqls = value; }
        }
    }
    public class SQLFields
    {
        private List<string> fieldLabels = new List<string>();

        public List<string> FieldLabels
        {
            get { return this.fieldLabels; }
            set { this.fieldLabels = value; }
        }

        private string query;

        public string Query
        {
            get { return this.query; }
            set { this.query = value; }
        }
    }
}
