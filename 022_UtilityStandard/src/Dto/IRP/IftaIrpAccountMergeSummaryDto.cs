/*
 * Records, for one table name and one operation, a count before and a count after, as plain
 * settable values with no logic. Each value is exposed both as a property and as a get/set method
 * pair over the same private field. The empty constructor leaves both counts at zero and both
 * strings null.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class IftaIrpAccountMergeSummaryDto
    {

        private String tableName;
        private String operation;
        private int countBefore;
        private int countAfter;

        public IftaIrpAccountMergeSummaryDto() { }

        public string TableName { get => tableName; set => tableName = value; }
        public string getTableName()
        {
            return tableName;
        }
        public void setTableName(String value)
        {
            tableName = value;
        }

        public string Operation { get => operation; set => operation = value; }
        public string getOperation()
        {
            return operation;
        }
        public void setOperation(String value)
        {
            operation = value;
        }


        /// <summary>
        /// Neither count is checked against the other, so CountAfter may be larger than, smaller
        /// than or equal to CountBefore.
        /// </summary>
        public int CountBefore { get => countBefore; set => countBefore = value; }
        public int getCountBefore()
        {
            return countBefore;
        }
        public void setCountBefore(int value)
        {
            countBefore = value;
        }


        public int CountAfter { get => countAfter; set => countAfter = value; }
        public int getCountAfter()
        {
            return countAfter;
        }
        public void setCountAfter(int value)
        {
            countAfter = value;
        }

    }
}
