/*
 * Four dashboard read queries that run through the shared _daoImpl helper and return their rows as
 * DataSets. Each method starts from a base SQL constant and appends optional filters. It sizes a
 * parameter array to the number of placeholders, fills it in the same order and loads the results
 * through a data adapter. The two license methods return one page at a time and compute a total
 * row count only when the caller passes a non-positive totalCount. Every method closes its
 * connection and disposes its command in finally, and logs any failure before wrapping it in a new
 * Exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {
        /// <summary>
        /// Each filter is applied only when its argument is non-empty, so with both empty the base
        /// SQL_GET_AT_AUD_QUEST text runs unchanged with zero parameters. The appended clauses
        /// begin with AND and are joined directly to the end of the base text.
        /// </summary>
        public DataSet getAtAudQuestDtos(string questType, string auditorUserId)
        {
            logger.debug("Entering of DashboardDaoSql.getAtAudQuestDtos() ");
            IDbConnection objConn = null;
            DataSet dataSet = new DataSet();
            IDbDataAdapter da = _daoImpl.CreateIDbDataAdapter();
            String sql = SQL_GET_AT_AUD_QUEST;
            IDbCommand dbCommand = null;

            try
            {
                // numberOfColumn counts the clauses added so the parameter array has one slot per
                // placeholder; with both arguments set it is 2, with only questType set it is 1.
                int numberOfColumn = 0;
                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    sql = sql + " AND AUD_ID = @AUD_ID";
                    numberOfColumn++;
                }
                if (StringUtil.isNotEmpty(questType))
                {
                    sql = sql + " AND QUE_TYPE = @QUE_TYPE";
                    numberOfColumn++;
                }
                objConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(objConn, sql);
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCommand, numberOfColumn);
                // This second pass must test the same conditions in the same order as the first,
                // so paramCount fills slots exactly as they were counted; with only questType set,
                // QUE_TYPE goes into paramArr[0].
                int paramCount = 0;
                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "AUD_ID", auditorUserId);
                }
                if (StringUtil.isNotEmpty(questType))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "QUE_TYPE", questType);
                }
                // Parameters are attached before the command becomes the adapter's select command,
                // so Fill runs the query with every placeholder bound.
                _daoImpl.AddRange(dbCommand, paramArr);

                da.SelectCommand = dbCommand;
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getAtAudQuestDtos() from database.", e);
                // The rethrown exception appends the original message to its own text and keeps
                // the original as the inner exception.
                throw new Exception("Exception while DashboardDaoSql.getAtAudQuestDtos() from database." + e.Message, e);
            }
            finally
            {
                // Both null checks cover a failure before the connection or the command was
                // created.
                if (objConn != null) objConn.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getAtAudQuestDtos() ");
            return dataSet;
        }

        /// <summary>
        /// Follows the same build-count-bind steps as getAtAudQuestDtos, against
        /// SQL_GET_AT_WEB_DOC, filtering on auditor id and module name when each is non-empty.
        /// </summary>
        public DataSet getAtAudDocDtos(string moduleName, string auditorUserId)
        {
            logger.debug("Entering of DashboardDaoSql.getAtAudDocDtos() ");
            IDbConnection objConn = null;
            DataSet dataSet = new DataSet();
            IDbDataAdapter da = _daoImpl.CreateIDbDataAdapter();
            String sql = SQL_GET_AT_WEB_DOC;
            IDbCommand dbCommand = null;

            try
            {
                int numberOfColumn = 0;
                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    sql = sql + " AND AUD_ID = @AUD_ID";
                    numberOfColumn++;
                }
                if (StringUtil.isNotEmpty(moduleName))
                {
                    sql = sql + " AND MODULE_NAME = @MODULE_NAME";
                    numberOfColumn++;
                }
                objConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(objConn, sql);
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCommand, numberOfColumn);
                int paramCount = 0;
                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "AUD_ID", auditorUserId);
                }
                if (StringUtil.isNotEmpty(moduleName))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "MODULE_NAME", moduleName);
                }
                _daoImpl.AddRange(dbCommand, paramArr);
                da.SelectCommand = dbCommand;
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getAtAudDocDtos() from database.", e);
                throw new Exception("Exception while DashboardDaoSql.getAtAudDocDtos() from database." + e.Message, e);
            }
            finally
            {
                if (objConn != null) objConn.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getAtAudDocDtos() ");
            return dataSet;
        }

        /// <summary>
        /// A positive accountNo limits rows to that account through L1.CAN; zero or a negative
        /// value returns all accounts. totalCount is both input and output: it carries the known
        /// row count in and the computed one out.
        /// </summary>
        public DataSet getLicenseSummaryInfo(int accountNo, int currentIndex, String sortingText, SortDirection sortDirection, int Count, ref int totalCount,bool custInq)
        {
            logger.debug("Entering of DashboardDaoSql.getLicenseSummaryInfo() ");
            IDbConnection dbConnection = null;
            IDbCommand objCommand = null;
            DataSet dataSet = new DataSet();

            IDbDataAdapter da = null;
            // Only the enum value zero maps to ASC; any other sortDirection sorts DESC.
            string sortDirSql = (sortDirection==0 ? "ASC" : "DESC");

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string getSql = GET_LICENSE_SUMMARY_INFO;
                int numberOfColumn = 0;

                if (accountNo > 0)
                {
                    getSql = getSql + " AND L1.CAN = @CAN";
                    numberOfColumn++;
                }

                dbConnection = _daoImpl.getDatabaseConnection();
                objCommand = _daoImpl.CreateIDbCommand(dbConnection, getSql);

                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(objCommand, numberOfColumn);

                int paramCount = 0;
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "CAN", accountNo);
                }                

                // The count query runs only when the caller has no count yet. For example, a first
                // call with totalCount 0 might set it to 57, and later pages passing 57 back skip
                // the count query.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, paramArr, getSql);
                }

                // The executed command comes from givePaged, which receives the page start, page
                // size, sort text, sort direction and total count. objCommand created above is
                // used here only to create the parameter objects and is disposed in finally.
                da.SelectCommand = _daoImpl.givePaged(dbConnection, paramArr, getSql, currentIndex, Count, sortingText, sortDirSql, totalCount);
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getLicenseSummaryInfo() from database.", e);
                throw new Exception("Exception while DashboardDaoSql.getLicenseSummaryInfo() from database." + e.Message, e);
            }
            finally
            {
                if (dbConnection != null) dbConnection.Close();
                if (objCommand != null) objCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getLicenseSummaryInfo() ");
            return dataSet;
        }

        /// <summary>
        /// Returns one page of invoiced license supplement rows, using the same paging and ref
        /// totalCount rules as getLicenseSummaryInfo.
        /// </summary>
        public DataSet getInvoicedLicSuppementInfo(int accountNo, int serviceProviderAccNo,int currentIndex, String sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getInvoicedLicSuppementInfo() ");
            IDbConnection dbConnection = null;
            IDbCommand objCommand = null;
            DataSet dataSet = new DataSet();

            IDbDataAdapter da = null;
            string sortDirSql = (sortDirection == 0 ? "ASC" : "DESC");

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string getSql = GET_LIC_INVOICED_SUPP_SUMMARY_INFO;
                int numberOfColumn = 0;

                // A positive accountNo counts one CAN parameter, but unlike getLicenseSummaryInfo
                // no clause is appended to the SQL text here.
                if (accountNo > 0)
                {
                    numberOfColumn++;
                }
                // Case 206269: Ordering the records by LIC_ID,LIC_EXP_CCYY and SUP_STAT_IND
                getSql = getSql + " order by s.LIC_ID, s.LIC_EXP_CCYY, s.SUP_STAT_IND";

                // The text including the fixed ORDER BY is what both givePagedCount and givePaged
                // receive below.
                dbConnection = _daoImpl.getDatabaseConnection();
                objCommand = _daoImpl.CreateIDbCommand(dbConnection, getSql);

                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(objCommand, numberOfColumn);

                int paramCount = 0;
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[paramCount++], "CAN", accountNo);
                }

                // As in getLicenseSummaryInfo, a count already passed in through totalCount is
                // reused, and only a value of zero or less triggers a new count query.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, paramArr, getSql);
                }

                // The sortingText and sortDirSql values are handed to givePaged alongside the
                // ORDER BY already added to getSql.
                da.SelectCommand = _daoImpl.givePaged(dbConnection, paramArr, getSql, currentIndex, Count, sortingText, sortDirSql, totalCount);
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getInvoicedLicSuppementInfo() from database.", e);
                throw new Exception("Exception while DashboardDaoSql.getInvoicedLicSuppementInfo() from database." + e.Message, e);
            }
            finally
            {
                // The connection is closed before the command is disposed, whether the query
                // succeeded or threw.
                if (dbConnection != null) dbConnection.Close();
                if (objCommand != null) objCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getInvoicedLicSuppementInfo() ");
            return dataSet;
        }

    }
}
