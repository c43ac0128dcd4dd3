/*
 * Each method opens a connection from _daoImpl, builds a command from an SQL constant or a string
 * built from one, binds parameters by name, runs it, and releases the command and connection in a
 * finally block. The address reads map each row through rsToAddrDto into EntClientAddressDto
 * objects. The two max-CAN methods run a scalar query and turn DBNull into 0. The client search
 * builds its filter text and parameter list in two matching passes, then hands counting and paging
 * to _daoImpl. Failures are logged and rethrown as a plain Exception with the method name in the
 * message and the original kept as the inner exception.
 */
using Utility.Standard;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using Utility.Standard.Dto.Enterprise;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Vo.Enterprise;

using Utility.Standard.DataLayer.Abstract;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Binds CAN, DOCS_COLLECTED, LAST_UPD_USERID and LAST_UPD_TS to SQL_UPDATE_ENT_CLIENT and
        /// runs it as a non-query. The affected-row count is discarded, so a CAN that matches no
        /// row returns normally with nothing changed.
        /// </summary>
        public void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs)
        {
            logger.debug("Entering EntClientDaoSql.updateEntClientDocument()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_ENT_CLIENT);
                // The array size of 4 must equal the number of PopulateIDbDataParameter calls
                // below, because i++ fills the slots in order and a fifth call would run past the
                // array.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                var i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArr[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(paramArr[i++], "DOCS_COLLECTED", collectedDocs);
                _daoImpl.PopulateIDbDataParameter(paramArr[i++], "LAST_UPD_USERID", userId);
                _daoImpl.PopulateIDbDataParameter(paramArr[i++], "LAST_UPD_TS", lastUpdTs);

                // Parameters are attached only after all slots are filled, so each one reaches the
                // command with its name and value already set.
                _daoImpl.AddRange(dbCmd, paramArr);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.updateEntClientDocument():" + ex.Message);
                // Every failure, including a failed connection, reaches callers as a plain
                // Exception, so they cannot catch a narrower type; the original error stays
                // available as InnerException.
                throw new Exception("Exception in EntClientDaoSql.updateEntClientDocument():" + ex.Message, ex);
            }
            finally
            {
                //close resources
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting EntClientDaoSql.updateEntClientDocument()");
        }

        /// <summary>
        /// Binds the single CAN_IN parameter directly through CreateParameter instead of the array
        /// helper. On success the list is never null: it is created before the first Read and is
        /// empty when no address matches.
        /// </summary>
        public List<EntClientAddressDto> getAddrByCAN(int CANNbr)
        {
            logger.debug("Entering in EntClientDaoSql.getAddrByCAN()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            List<EntClientAddressDto> entAddrDtoLst = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ADDR);

                IDbDataParameter param = dbCmd.CreateParameter();

                _daoImpl.PopulateIDbDataParameter(param, "CAN_IN", CANNbr);
                dbCmd.Parameters.Add(param);

                rs = dbCmd.ExecuteReader();
                entAddrDtoLst = new List<EntClientAddressDto>();

                while (rs.Read())
                {
                    EntClientAddressDto addrDto = new EntClientAddressDto();
                    // rsToAddrDto reads the reader's current row, so it is only called after Read
                    // has returned true.
                    addrDto = rsToAddrDto(rs);
                    entAddrDtoLst.Add(addrDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getAddrByCAN()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getAddrByCAN()-" + ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the command is disposed and the connection closed.
                // Each step checks for null because an exception may occur before that object is
                // assigned.
                if (rs != null) { rs.Close(); }
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.getAddrByCAN()");
            return entAddrDtoLst;
        }

        /// <summary>
        /// Same flow as the one-argument overload, but against SQL_FETCH_ADDRESS_BY_TIMESTAMP with
        /// parameters named CAN and LAST_UPD_TS. These names must match the placeholders in that
        /// SQL constant and differ from the CAN_IN used by getAddrByCANAndLastUpdTs.
        /// </summary>
        public List<EntClientAddressDto> getAddrByCAN(int can, DateTime  ts)
        {
            logger.debug("Entering in EntClientDaoSql.getAddrByCAN()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            List<EntClientAddressDto> entAddrDtoLst = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_ADDRESS_BY_TIMESTAMP);

                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

                // The fixed indices 0 and 1 depend on the array being created with exactly two
                // slots just above.
                _daoImpl.PopulateIDbDataParameter(paramArr[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(paramArr[1], "LAST_UPD_TS", ts);
                _daoImpl.AddRange(dbCmd, paramArr);

                rs = dbCmd.ExecuteReader();
                entAddrDtoLst = new List<EntClientAddressDto>();

                while (rs.Read())
                {
                    EntClientAddressDto addrDto = new EntClientAddressDto();
                    addrDto = rsToAddrDto(rs);
                    entAddrDtoLst.Add(addrDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getAddrByCAN()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getAddrByCAN()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.getAddrByCAN()");
            return entAddrDtoLst;
        }

        /// <summary>
        /// Method Override to add Last Upd TS
        /// </summary>
        public List<EntClientAddressDto> getAddrByCANAndLastUpdTs(int CANNbr, DateTime lastUpdTs)
        {
            // Same shape as the two-argument getAddrByCAN, but it runs
            // SQL_GET_ADDR_BY_CAN_AND_LAST_UPD_TS and binds CAN_IN. How the timestamp narrows the
            // rows is decided entirely by that SQL text.
            logger.debug("Entering in EntClientDaoSql.getAddrByCANAndLastUpdTs()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            List<EntClientAddressDto> entAddrDtoLst = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ADDR_BY_CAN_AND_LAST_UPD_TS);

                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

                _daoImpl.PopulateIDbDataParameter(paramArr[0], "CAN_IN", CANNbr);
                _daoImpl.PopulateIDbDataParameter(paramArr[1], "LAST_UPD_TS", lastUpdTs);
                _daoImpl.AddRange(dbCmd, paramArr);
                rs = dbCmd.ExecuteReader();
                entAddrDtoLst = new List<EntClientAddressDto>();

                while (rs.Read())
                {
                    EntClientAddressDto addrDto = new EntClientAddressDto();
                    addrDto = rsToAddrDto(rs);
                    entAddrDtoLst.Add(addrDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getAddrByCANAndLastUpdTs()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getAddrByCANAndLastUpdTs()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.getAddrByCANAndLastUpdTs()");
            return entAddrDtoLst;
        }

        /// <summary>
        /// Returns the address for one UID, or null when no row matches, so callers must check for
        /// null before using the result.
        /// </summary>
        public EntClientAddressDto getAddrByUID(int addrUID)
        {
            logger.debug("Entering in EntClientDaoSql.getAddrByUID()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            EntClientAddressDto addrDto = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ADDR_UID);

                IDbDataParameter param = dbCmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(param, "UID1", addrUID);
                dbCmd.Parameters.Add(param);

                rs = dbCmd.ExecuteReader();
                // Only the first row is mapped; if the query returns several rows, the rest are
                // ignored.
                if (rs.Read())
                {
                    addrDto = rsToAddrDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getAddrByUID()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getAddrByUID()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.getAddrByUID()");
            return addrDto;
        }

        /// <summary>
        /// Returns the scalar result of GetMaxCanString, restricted to rows last updated by userId
        /// when userId is not blank. The appended text begins with its own WHERE, so
        /// GetMaxCanString must not already contain a WHERE clause.
        /// </summary>
        public int GetMaxCan(string userId)
        {
            logger.debug("Entering in EntClientDaoSql.GetMaxCan()");
            int maxCan = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                string sqlString = GetMaxCanString;
                if (StringUtil.isNotBlank(userId))
                {
                    sqlString += " WHERE LAST_UPD_USERID= @USERID";
                }
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sqlString);
                // The one-slot array is created and passed to AddRange whether or not userId is
                // set. It is populated only in the case where the SQL names @USERID.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[0], "USERID", userId);
                }
                _daoImpl.AddRange(dbCmd, paramArr);
                var maxCanDb = dbCmd.ExecuteScalar();
                // DBNull, for example from an aggregate over no rows, becomes 0. Convert.ToInt32
                // also turns a null result into 0. A value that cannot convert throws and is
                // wrapped by the catch below.
                maxCan = maxCanDb == DBNull.Value ? 0 : Convert.ToInt32(maxCanDb);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in EntClientDaoSql.GetMaxCan()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.GetMaxCan()-" + ex.Message, ex);
            }
            finally
            {
                //close resources
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.GetMaxCan()");
            return maxCan;
        }

        /// <summary>
        /// Runs GetMaxCanValueString unchanged with no parameters and applies the same DBNull-to-0
        /// rule as GetMaxCan.
        /// </summary>
        public int GetMaxCanValue()
        {
            logger.debug("Entering in EntClientDaoSql.GetMaxCanValue()");
            int maxCan = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                string sqlString = GetMaxCanValueString;
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sqlString);
                var maxCanDb = dbCmd.ExecuteScalar();
                maxCan = maxCanDb == DBNull.Value ? 0 : Convert.ToInt32(maxCanDb);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in EntClientDaoSql.GetMaxCanValue()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.GetMaxCanValue()-" + ex.Message, ex);
            }
            finally
            {
                //close resources
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Exiting from EntClientDaoSql.GetMaxCanValue()");
            return maxCan;
        }

        /// <summary>
        /// Searches clients page by page. A numeric filter is applied only when it is greater than
        /// 0 and a string filter only when it is not blank, so 0 or blank means no restriction.
        /// When totalCount is -1 a count query fills it in; any other value is passed to the paging
        /// call as the known total. The result is a DataSet holding the requested page.
        /// </summary>
        public DataSet getDsClientDtoFor(int can, int tin, int usdot, int parentRin, int ownerRin, string legalnm, string nscNo, string nscExcmp,int currentindex, string sortExpression, SortDirection sortDirection,int count,ref int totalCount)
          {
            logger.debug("Entering in EntClientDaoSql.getDsClientDtoFor()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
             // Only Ascending maps to ASC; every other SortDirection value yields DESC.
             var sortDir = sortDirection.Equals(Utility.Standard.Vo.Enterprise.SortDirection.Ascending) ? "ASC" : "DESC";
            var GET_DS_CLIENT_DTO_FOR1 = GET_DS_CLIENT_DTO_FOR;
            IDbDataAdapter dataAdapt = null;
          
            DataSet dsClient = new DataSet();
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_DS_CLIENT_DTO_FOR1);
                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                // The filter starts as a single space. ConcateSqlQueryUtil.concateSqlQuery decides
                // how each condition is joined. numParam counts the conditions added so that the
                // parameter array created later has exactly one slot per placeholder.
                string filterExpression = " ";
                var numParam = 0;
                if (can > 0)
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " A.CAN = @CAN ");
                    numParam++;
                }
                if (tin > 0)
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " TIN = @TIN ");
                    numParam++;
                }
                if (parentRin > 0)
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " A.PARENT_RIN=@PARENT_RIN ");
                    numParam++;
                }
                if (ownerRin > 0)
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " OWNER_RIN = @OWNER_RIN ");
                    numParam++;
                }
                if (StringUtil.isNotBlank(legalnm))
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " BUS_NAME like @BUS_NAME");
                    numParam++;
                }
                if (StringUtil.isNotBlank(nscNo))
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " NSC like @NSC");
                    numParam++;
                }
                if (StringUtil.isNotBlank(nscExcmp))
                {
                    filterExpression = ConcateSqlQueryUtil.concateSqlQuery(filterExpression, " NSC_EXMPT_NBR like @NSC_EXMPT_NBR");
                    numParam++;
                }

                // An empty sort expression defaults to CAN. A null one is not replaced, so the
                // Contains call below throws and the error is wrapped by the catch.
                if (sortExpression == "")
                {
                    sortExpression = "CAN";
                } 
                // Both branches append the same ORDER BY apart from spacing. The caller's
                // sortExpression and sortDir take effect only through the givePaged call.
                if (sortExpression.Contains("BUS_NAME"))
                {
                    filterExpression += " ORDER BY  A.CAN, A.LAST_UPD_TS DESC";
                }
                else
                {
                    filterExpression += " ORDER BY   A.CAN, A.LAST_UPD_TS DESC";
                }
                // The final SQL is the base query followed by the filter text and ORDER BY. It is
                // used for both the count query and the page query.
                string sqlString = GET_DS_CLIENT_DTO_FOR1 + filterExpression;
                // A second connection and command replace the ones opened above, which are released
                // first; the finally block releases the second ones.
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sqlString);
                // This second chain repeats the conditions in the same order as the filter chain,
                // so paramArr[i++] lines up with the placeholders. Example: can=5 and legalnm="ab"
                // give numParam 2, paramArr[0]=CAN 5 and paramArr[1]=BUS_NAME "AB%". Adding a
                // filter means editing both chains in the same position.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(dbCmd, numParam);
                var i = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "CAN", can);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "TIN", tin);
                }
                if (parentRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "PARENT_RIN", parentRin);
                }
                if (ownerRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "OWNER_RIN", ownerRin);
                }
                if (StringUtil.isNotBlank(legalnm))
                {
                    // The legal name is upper-cased and given a trailing % for a prefix match. NSC
                    // and the exemption number are upper-cased without a wildcard, so their LIKE
                    // matches only the exact text unless the caller includes a %.
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "BUS_NAME", legalnm.ToUpper() + "%");
                }
                if (StringUtil.isNotBlank(nscNo))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "NSC", nscNo.ToUpper());
                }
                if (StringUtil.isNotBlank(nscExcmp))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[i++], "NSC_EXMPT_NBR", nscExcmp.ToUpper());
                }
                // Counting only when totalCount is -1 lets a caller pass back the total from an
                // earlier call and skip the count query on later pages.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConn, paramArr, sqlString);
                }

                // givePaged builds the select command from the same connection, parameters and
                // SQL, along with the page start, page size, sort column, direction and total. The
                // same paramArr objects are handed to both the count call and the paging call.
                dataAdapt.SelectCommand = _daoImpl.givePaged(dbConn, paramArr, sqlString, currentindex, count, sortExpression, sortDir, totalCount);
                // Fill runs the paged command and adds its rows to dsClient. On failure the catch
                // rethrows, so a DataSet is returned only after a successful fill.
                dataAdapt.Fill(dsClient);
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in EntClientDaoSql.getDsClientDtoFor() @ " + ex.Message, ex);
                throw new Exception("Exception @ EntClientDaoSql.getDsClientDtoFor() @ " + ex.Message, ex);
            }
            finally
            {
                //close resources
                if (dbCmd != null) { dbCmd.Dispose(); }
                if (dbConn != null) { dbConn.Close(); }
            }
            logger.debug("Ending in EntClientDaoSql.getDsClientDtoFor() ");
            return dsClient;
        }   
    }
}
