/*
 * Bundles lists of DbQuery rows into fourteen named groups, each exposed through a plain property
 * over its own private field. DbQuery is a row carrying an order number, a query type, a table
 * name, the query text and an update count. No field is initialized, so every group is null until
 * a caller assigns a list, and reads must check for null. Setters keep the caller's list
 * reference, so later changes to that list show through the property.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    
    public class DbOperation
    {
        private List<DbQuery> irpQueries;
        private List<DbQuery> ooQueries;
        private List<DbQuery> entQueries;
        private List<DbQuery> entCNUpdateQueries;
        private List<DbQuery> entCMQueries;
        private List<DbQuery> irpToIrpQueries;
        private List<DbQuery> ooToOoQueries;
        private List<DbQuery> purgeQueries;
        private List<DbQuery> iftPurgeQueries;
        private List<DbQuery> purgeQueriesLog;
        private List<DbQuery> iftaQueries;
        private List<DbQuery> ftaxQueries;
        private List<DbQuery> iftaToIftaQueries;
        private List<DbQuery> ootPurgeQueries;

        /// <summary>
        /// The getter hands back the stored list itself, so adding to the result changes the list
        /// held here; nothing copies it.
        /// </summary>
        public List<DbQuery> IRPQueries
        {
            get
            {
                return irpQueries;
            }
            set
            {
                irpQueries = value;
            }
        }

        public List<DbQuery> OOQueries
        {
            get
            {
                return ooQueries;
            }
            set
            {
                ooQueries = value;
            }
        }

        public List<DbQuery> EntQueries
        {
            get
            {
                return entQueries;
            }
            set
            {
                entQueries = value;
            }
        }

        /// <summary>
        /// These compact accessors follow the same store-and-return pattern as the expanded ones,
        /// with no checks and no copying.
        /// </summary>
        public List<DbQuery> EntCNUpdateQueries
        {
            get { return entCNUpdateQueries; }
            set { entCNUpdateQueries = value; }
        }

        public List<DbQuery> EntCMQueries
        {
            get { return entCMQueries; }
            set { entCMQueries = value; }
        }

        public List<DbQuery> IRPToIRPQueries
        {
            get
            {
                return irpToIrpQueries;
            }
            set
            {
                irpToIrpQueries = value;
            }
        }

        public List<DbQuery> OOToOOQueries
        {
            get
            {
                return ooToOoQueries;
            }
            set
            {
                ooToOoQueries = value;
            }
        }
        /// <summary>
        /// PurgeQueries and PurgeQueriesLog are separate fields, so assigning one leaves the other
        /// untouched.
        /// </summary>
        public List<DbQuery> PurgeQueries
        {
            get
            {
                return purgeQueries;
            }
            set
            {
                purgeQueries = value;
            }
        }
        public List<DbQuery> IftPurgeQueries
        {
            get
            {
                return iftPurgeQueries;
            }
            set
            {
                iftPurgeQueries = value;
            }
        }
        public List<DbQuery> PurgeQueriesLog
        {
            get
            {
                return purgeQueriesLog;
            }
            set
            {
                purgeQueriesLog = value;
            }
        }

        public List<DbQuery> IFTAQueries
        {
            get
            {
                return iftaQueries;
            }
            set
            {
                iftaQueries = value;
            }
        }

        public List<DbQuery> FTAXQueries
        {
            get
            {
                return ftaxQueries;
            }
            set
            {
                ftaxQueries = value;
            }

        }

        public List<DbQuery> IFTAToIFTAQueries
        {
            get
            {
                return iftaToIftaQueries;
            }
            set
            {
                iftaToIftaQueries = value;
            }

        }
        /// <summary>
        /// OOPurgeQueries reads and writes the field ootPurgeQueries, and that is the only field it
        /// touches despite the differing names.
        /// </summary>
        public List<DbQuery> OOPurgeQueries
        {
            get
            {
                return ootPurgeQueries;
            }
            set
            {
                ootPurgeQueries = value;
            }

        }
    }

    
    public class DbQuery
    {
        /// <summary>
        /// Sequence defaults to 0 when not set, so rows left unset all share the same value and it
        /// does not fix their relative order.
        /// </summary>
        private int sequence;
        private string queryType;
        private string tableName;
        private string query;
        /// <summary>
        /// RecordUpdated is an int that starts at 0, whereas Datadefect keeps its RecordUpdated as
        /// a string on the outer class.
        /// </summary>
        private int recordUpdated;

        public int Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = value;
            }
        }

        /// <summary>
        /// QueryType and TableName are free text, and no fixed set of values is enforced here.
        /// </summary>
        public string QueryType
        {
            get
            {
                return queryType;
            }
            set
            {
                queryType = value;
            }
        }

        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
            }
        }

        public string Query
        {
            get
            {
                return query;
            }
            set
            {
                query = value;
            }
        }

        public int RecordUpdated
        {
            get
            {
                return recordUpdated;
            }
            set
            {
                recordUpdated = value;
            }
        }
    }
}
