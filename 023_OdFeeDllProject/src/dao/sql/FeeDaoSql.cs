/*
 * Looks up one administrative fee amount in MCS_SRVC_FEE for a fee type and base jurisdiction
 * whose service period contains a given date. The method opens a connection, binds the same date
 * to both ends of the range, reads one scalar and closes the connection in finally.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace OdFeeDllProject.dao.sql
{
    public class FeeDaoSql : BasicDaoSql, FeeDao
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(FeeDaoSql));   

        /// <summary>
        /// Both bounds are inclusive, so a rate whose effective date and expiry date both equal
        /// effDt still matches, and effDt is bound once under each of the two names.
        /// </summary>
        private static string SQL_GET_FEE_RATE = @"SELECT ADM_FEE_M FROM dbo.MCS_SRVC_FEE WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE AND BASE_JUR = @BASE_JUR AND SRVC_EFF_DT <=@SRVC_EFF_DT AND SRVC_EXP_DT >=@SRVC_EXP_DT";

        /// <summary>
        /// get fee rate ADM_FEE_M from  MCS_SRVC_FEE for feetype,baseJuris,effDt
        /// </summary>
        /// <param name="feeType"></param>
        /// <param name="baseJuris"></param>
        /// <param name="effDt"></param>
        /// <returns>admFee</returns>
        public decimal getFeeRate(String feeType, String baseJuris, DateTime effDt)
        {
            logger.Debug("Entering FeeDaoSql.getFeeRate()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbParameter[] dbParams;
            decimal admFee = default(decimal);
            Dictionary<String, Object> parameterList = new Dictionary<String, Object>();
            parameterList.Add("feeType", feeType);
            parameterList.Add("baseJuris", baseJuris);
            parameterList.Add("effDt", effDt);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_FEE_RATE);
                dbParams = CreateDBParameter(dbCommand, 4);
                PopulateDBParameter(dbParams[0], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbParams[1], "BASE_JUR", baseJuris);
                PopulateDBParameter(dbParams[2], "SRVC_EFF_DT", effDt);
                PopulateDBParameter(dbParams[3], "SRVC_EXP_DT", effDt);
                dbCommand.Parameters.AddRange(dbParams);
                // ExecuteScalar returns the first column of the first row, or null when no row
                // matches. Convert.ToDecimal turns null into 0, so a missing rate and a zero rate
                // both come back as 0, while a database NULL in ADM_FEE_M makes the conversion
                // throw.
                admFee = Convert.ToDecimal(dbCommand.ExecuteScalar());
            }
            catch (Exception exception)
            {
                logger.Fatal("Exception in FeeDaoSql.getFeeRate():" + exception);
                // Every exception type is caught here, including a failed conversion, and is
                // rethrown as a plain Exception whose message holds the original's text.
                throw new Exception("Exception in FeeDaoSql.getFeeRate():" + exception);
            }
            finally
            {
                logger.Debug("Exiting FeeDaoSql.getFeeRate()");
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.Debug("Exiting FeeDaoSql.getFeeRate()");
            return admFee;
        }
    }
}
