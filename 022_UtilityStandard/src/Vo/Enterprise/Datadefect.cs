/*
 * Describes a tree of database queries grouped by operation. A Datadefect holds OperationName
 * entries, each with Function nodes that can nest further Functions and carry Queryname groups of
 * dbQuery rows. Only the top-level OperationNames list is created by the constructor.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class Datadefect
    {
        public Datadefect()
        {
            OperationNames = new List<OperationName>();
        }
        public List<OperationName> OperationNames { get; set; }
        public string RecordUpdated { get; set; }
        public class OperationName
        {
            public string operationName { get; set; }
            public List<Function> Functions { get; set; }

        }

        public class Function
        {
            public string Name { get; set; }
            /// <summary>
            /// This self-referencing list lets functions nest to any depth. It and every other
            /// nested list stays null until assigned, so code walking the tree must check for null.
            /// </summary>
            public List<Function> Functions { get; set; }
            public List<Queryname> Queries { get; set; }
        }

        public class Queryname
        {
            public List<dbQuery> DbQuery { get; set; }
        }

        public class dbQuery
        {
            public int Sequence { get; set; }
            public string QueryType { get; set; }
            public string TableName { get; set; }
            public string Query { get; set; }
        }
    }
}
