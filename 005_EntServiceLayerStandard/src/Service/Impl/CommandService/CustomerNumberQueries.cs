using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// The customer-number queries EntClientCommandService.updateCustomerNumber runs (the DbOperation the
    /// service layer registers). The customer merge of the whole customer (mode ENT, isFromCustomerMerge false)
    /// reads EntCNUpdateQueries: the merged customer's comments, documents, web users and bonds move to the
    /// surviving customer. EntClientDaoSql binds the named values each query holds (PARAM_OLD_ACCOUNT,
    /// PARAM_NEW_ACCOUNT, PARAM_CONV_USER_ID, PARAM_CONV_LAST_UPD_TS).
    /// </summary>
    public static class CustomerNumberQueries
    {
        private const string Moved = "LAST_UPD_USERID = :PARAM_CONV_USER_ID, LAST_UPD_TS = :PARAM_CONV_LAST_UPD_TS";

        public static DbOperation Create()
        {
            DbOperation dbOperation = new DbOperation();
            dbOperation.EntCNUpdateQueries = new List<DbQuery>
            {
                update(1, "MCS_COMMENT_REL_COMMON", "UPDATE dbo.MCS_COMMENT_REL_COMMON SET COMMENT_IDX = CAST(:PARAM_NEW_ACCOUNT AS varchar(50)), " + Moved
                    + " WHERE COMMENT_IDX_TYPE = 'ACCOUNTNO' AND COMMENT_IDX = CAST(:PARAM_OLD_ACCOUNT AS varchar(50))"),
                update(2, "MCS_DOCUMENT", "UPDATE dbo.MCS_DOCUMENT SET ACCOUNT_NBR = :PARAM_NEW_ACCOUNT, " + Moved + " WHERE ACCOUNT_NBR = :PARAM_OLD_ACCOUNT"),
                update(3, "MCS_DOCUMENT_REL_IRP", "UPDATE dbo.MCS_DOCUMENT_REL_IRP SET ACCOUNT_NBR = :PARAM_NEW_ACCOUNT, " + Moved + " WHERE ACCOUNT_NBR = :PARAM_OLD_ACCOUNT"),
                update(4, "MV_USER", "UPDATE dbo.MV_USER SET ACCOUNT_NBR = :PARAM_NEW_ACCOUNT, " + Moved + " WHERE ACCOUNT_NBR = :PARAM_OLD_ACCOUNT"),
                update(5, "MCS_BOND", "UPDATE dbo.MCS_BOND SET CAN = :PARAM_NEW_ACCOUNT, " + Moved + " WHERE CAN = :PARAM_OLD_ACCOUNT"),
            };
            return dbOperation;
        }

        private static DbQuery update(int sequence, string table, string query)
        {
            DbQuery dbQuery = new DbQuery();
            dbQuery.Sequence = sequence;
            dbQuery.QueryType = "UPDATE";
            dbQuery.TableName = table;
            dbQuery.Query = query;
            return dbQuery;
        }
    }
}
