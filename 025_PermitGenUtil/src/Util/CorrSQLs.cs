/*
 * Stores query strings for the fields of correspondence templates and picks one query for a field
 * label. CorrSQLs holds a list of TemplateSQL entries, each tagged with a template id and version
 * and holding SQLFields that tie a set of field labels to one query, plus one general TemplateSQL
 * used as a fallback. getQuery searches the given template's versions at or below the requested
 * one, newest first, then the general set. getFieldLabels lists the labels for one exact id and
 * version. LedgerReportVO is a serializable holder of one ledger row's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace PermitGenUtil.Util
{
    /// <summary>
    /// This class will hold the SQLs related to a correspondece template dictated by the templateId and templateVersion.
    /// </summary>
    public class CorrSQLs
    {
        /// <summary>
        /// Holds every template's entries together, and several entries may share an id; getQuery
        /// and getFieldLabels find them by filtering on TemplateId and TemplateVersion. The list
        /// starts empty, not null.
        /// </summary>
        private List<TemplateSQL> templateSQLs = new List<TemplateSQL>();
        /// <summary>
        /// General SQLs (which are apply to all the tempaltes across different versions)
        /// </summary>
        private TemplateSQL generalSQL;
        /// <summary>
        /// Has no initializer, so it stays null until set. getQuery reads its SQLs whenever no
        /// template entry matches the label, so it must be set before such a call.
        /// </summary>
        public TemplateSQL GeneralSQL
        {
            get { return generalSQL; }
            set { generalSQL = value; }
        }

        public List<TemplateSQL> TemplateSQLs
        {
            get { return templateSQLs; }
            // Assigning replaces the whole list; a null value makes getQuery and getFieldLabels
            // throw when they filter it.
            set { templateSQLs = value; }
        }

        private List<SQLFields> sqlFieldList = new List<SQLFields>();
         public List<SQLFields> SQLFieldList
        {
            get { return sqlFieldList; }
            set { sqlFieldList = value; }
        }
         /// <summary>
         /// Returns the first query whose FieldLabels contains the label, taken from the highest
         /// TemplateVersion not above the one requested. A version that lacks the label lets the
         /// search fall to the next lower one. Example: entries for "A" at versions 1, 3 and 5 with
         /// a request for 4 are tried in the order 3, 1; if only version 1 lists the label, its
         /// query is returned. Returns null when neither the template entries nor the general set
         /// match.
         /// </summary>
         public string getQuery(string templateId, int templateVersion, string FieldLabel)
         {
             string query = null;
             // TemplateId is compared with ordinal, case-sensitive equality. OrderByDescending is
             // stable, so entries with equal versions keep their list order.
             List<TemplateSQL> tSQLs = templateSQLs.Where(b => b.TemplateId == templateId && b.TemplateVersion <= templateVersion).OrderByDescending(c => c.TemplateVersion).ToList();
             if (tSQLs.Count > 0)
             {
                 for (int cnt = 0; cnt < tSQLs.Count; cnt++)
                 {
                     // Contains is an exact, case-sensitive match. When several SQLFields in one
                     // entry list the label, the first one in list order wins.
                     List<string> q = tSQLs[cnt].SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList();
                     if (q.Count > 0)
                     {
                         query = q[0];
                         // Stops at the newest version that has the label, so older versions never
                         // override it.
                         break;
                     }
                 }
             }
             // The general set is consulted only when no template entry matched, so a template
             // query wins even if the general set also lists the label.
             if (query == null)
             {
                 //Now Check if the General SQLs have the Query for the Field Label
                 List<string> q = generalSQL.SQLs.Where(b => b.FieldLabels.Contains(FieldLabel)).Select(c => c.Query).ToList();
                 // With no match here, query stays null and null is returned.
                 if(q.Count > 0)
                     query = q[0];

             }
             return query;
         }
         /// <summary>
         /// Matches the version exactly, with no fallback to lower versions or to GeneralSQL.
         /// Labels are added in entry order and then SQLFields order, and duplicates are kept. An
         /// unknown id or version gives an empty list, not null.
         /// </summary>
         public List<string> getFieldLabels(string templateId, int templateVersion)
         {
             List<string> FLs= new List<string>();
             List<TemplateSQL> tSQLs = templateSQLs.Where(f => f.TemplateId == templateId && f.TemplateVersion == templateVersion).ToList();
             for (int cnt = 0; cnt < tSQLs.Count; cnt++)
             {
                 FLs.AddRange(tSQLs[cnt].SQLs.SelectMany(a => a.FieldLabels).ToList());
             }
             return FLs;
         }
    }



    /// <summary>
    /// This class is used to hold the different versions of SQLs used for a Correspondece Template. This will have the Version of the 
    /// template to which this SQL is applicable and hold a collection of SQLFields for that particular version.
    /// </summary>
    public class TemplateSQL
    {
        /// <summary>
        /// Starts empty; getQuery and getFieldLabels read it through SQLs for each entry they
        /// match.
        /// </summary>
        private List<SQLFields> sqls = new List<SQLFields>();
        /// <summary>
        /// Specifies the correspondence template for which this SQL is applicable
        /// </summary>
        private string templateId;
        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }

        
        /// <summary>
        /// Defaults to 0 when unset; because getQuery compares with &lt;=, a version-0 entry
        /// matches any non-negative requested version.
        /// </summary>
        private int templateVersion;
        public int TemplateVersion
        {
            get { return templateVersion; }
            set { templateVersion = value; }
        }

        public List<SQLFields> SQLs
        {
            get { return sqls; }
            set { sqls = value; }
        }
    }

    /// <summary>
    /// This class is used to hold the SQLs that belongs to a particular version of a Template
    /// </summary>
    public class SQLFields
    {
        /// <summary>
        /// One query can serve several labels. The same label may also appear in several SQLFields,
        /// and getQuery then uses the first one in list order.
        /// </summary>
        private List<string> fieldLabels = new List<string>();
        /// <summary>
        /// These set of fields (fieldLabels) use this query.
        /// </summary>
        public List<string> FieldLabels
        {
            get { return fieldLabels; }
            set { fieldLabels = value; }
        }
        private string query;
         public string Query
        {
            get { return query; }
            set { query = value; }
        }

    }

    /// <summary>
    /// The attribute lets runtime serializers write every private field below. UserId adds no field
    /// of its own because it shares lastUpdUserid.
    /// </summary>
    [Serializable]
    public class LedgerReportVO
    {
        private int accountNbr;
        /// <summary>
        /// The DateTime fields here and below default to DateTime.MinValue when never set.
        /// </summary>
        private DateTime lastUpdTs;
        private short permitYear;
        private short permitMm;
        private string lastUpdUserid;
        private short suppNbr;
        private string officeId;
        private int invoiceNbr;
        private DateTime paymentD;
        private string supType;
        private string permitCD;
        private short noOfPermits;
        private DateTime expiryDate;
        private int seqNo;
        private string payType;
        private string payStatInd;
        private string authCode;
        /// <summary>
        /// The decimal amounts default to 0 when unset, so an unset amount reads the same as a zero
        /// amount.
        /// </summary>
        private decimal payAmount;
        private string suppStatus;
        private decimal adminFeeAmount;
        private decimal indvidualFee;
        
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public short PermitYear
        {
            get { return permitYear; }
            set { permitYear = value; }
        }

        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        /// <summary>
        /// The ledger report groups rows by issuing user under this name; it is LastUpdUserid.
        /// </summary>
        public string UserId
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }

        public DateTime PaymentD
        {
            get { return paymentD; }
            set { paymentD = value; }
        }

        public string SupType
        {
            get { return supType; }
            set { supType = value; }
        }

        public string PermitCD
        {
            get { return permitCD; }
            set { permitCD = value; }
        }

        /// <summary>
        /// The property name differs in spelling from its field noOfPermits, so anything that binds
        /// by property name must use NoOfPemits.
        /// </summary>
        public short NoOfPemits
        {
            get { return noOfPermits; }
            set { noOfPermits = value; }
        }

        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }

        public int SeqNo
        {
            get { return seqNo; }
            set { seqNo = value; }
        }

        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        public string PayStatInd
        {
            get { return payStatInd; }
            set { payStatInd = value; }
        }

        public string AuthCode
        {
            get { return authCode; }
            set { authCode = value; }
        }

        public decimal PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }

        public string SuppStatus
        {
            get { return suppStatus; }
            set { suppStatus = value; }
        }

        public decimal AdminFeeAmount
        {
            get { return adminFeeAmount; }
            set { adminFeeAmount = value; }
        }

        public decimal IndvidualFee
        {
            get { return indvidualFee; }
            set { indvidualFee = value; }
        }
    }
}
