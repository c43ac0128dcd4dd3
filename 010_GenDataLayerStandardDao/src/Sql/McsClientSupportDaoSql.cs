/*
 * Reads and writes rows of the MCS_CLIENT_SUPPORT table in the SCHEMA_TRANS schema: insert, fetch
 * by key, full-row update, delete, and a filtered, sorted, paged DataSet query. Every public
 * method opens its own connection through the injected IDao, builds a command with named
 * parameters filled in a fixed order, runs it, and disposes the command and closes the connection
 * in a finally block. Insert first calls getUID, which draws the next key from a database sequence
 * on a separate connection and stores it on the DTO. Single-row reads are mapped by rsToDto.
 * Database errors are logged with the input data and rethrown wrapped.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text.RegularExpressions;

using Utility.Standard;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

using static Utility.Standard.Util.StringUtil;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Relies on _daoImpl, logger, _isInitialized and SCHEMA_TRANS inherited from BasicDao, and
    /// implements McsClientSupportDao; it keeps no per-call state between methods.
    /// </summary>
    public class McsClientSupportDaoSql : BasicDao, McsClientSupportDao
    {
        private static string  SQL_INSERT_MCS_CLIENT_SUPPORT  = @"Insert into "+ SCHEMA_TRANS + @".MCS_CLIENT_SUPPORT
            (ADOBE_READER_INFO,
             BROWSER_INFO,
             CAN,
             CREATE_TS,
             CREATE_USERID,
             DELETE_STAT_IND,
             IMAGE_PATH,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             POPUP_BLOCKER_INFO_F,
             PROGRAM_TXN_DATA,
             SUPPORT_USERID,
             UID1,
             WORKSTATION_ID)
            values
            (@ADOBE_READER_INFO,
             @BROWSER_INFO,
             @CAN,
             @CREATE_TS,
             @CREATE_USERID,
             @DELETE_STAT_IND,
             @IMAGE_PATH,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @POPUP_BLOCKER_INFO_F,
             @PROGRAM_TXN_DATA,
             @SUPPORT_USERID,
             @UID1,
             @WORKSTATION_ID)";

        /// <summary>
        /// SELECT * is safe to widen because rsToDto reads columns by name, so extra columns are
        /// ignored and column order does not matter.
        /// </summary>
        private static string  SQL_GET_MCS_CLIENT_SUPPORT  = @"Select * from "+SCHEMA_TRANS+@".MCS_CLIENT_SUPPORT WHERE UID1= @UID1";

        /// <summary>
        /// Removes the row outright; DELETE_STAT_IND is neither checked nor set here.
        /// </summary>
        private static string SQL_DELETE_MCS_CLIENT_SUPPORT = @"Delete from "+ SCHEMA_TRANS + @".MCS_CLIENT_SUPPORT WHERE UID1= @UID1";

        /// <summary>
        /// Rewrites every column, CREATE_TS and CREATE_USERID included, so the DTO passed to
        /// updateMcsClientSupportDto must carry all current values or those columns are overwritten
        /// with whatever it holds; UID1 is only set to its own value.
        /// </summary>
        private static string SQL_UPDATE_MCS_CLIENT_SUPPORT = @"Update "+ SCHEMA_TRANS + @".MCS_CLIENT_SUPPORT
            set ADOBE_READER_INFO = @ADOBE_READER_INFO,
                BROWSER_INFO = @BROWSER_INFO,
                CAN = @CAN,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DELETE_STAT_IND = @DELETE_STAT_IND,
                IMAGE_PATH = @IMAGE_PATH,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                POPUP_BLOCKER_INFO_F = @POPUP_BLOCKER_INFO_F,
                PROGRAM_TXN_DATA = @PROGRAM_TXN_DATA,
                SUPPORT_USERID = @SUPPORT_USERID,
                UID1 = @UID1,
                WORKSTATION_ID = @WORKSTATION_ID
            WHERE UID1 = @UID1";

        /// <summary>
        /// Each execution consumes one sequence value, so a key drawn for an insert that later
        /// fails is not reused and leaves a gap.
        /// </summary>
        private static string SQL_MCSCLIENTSUPPORT = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_CLIENT_SUPPORT__UID1 AS seq";

        /// <summary>
        /// Base query with no WHERE; getMcsClientSupportDto appends its filter clause and an ORDER
        /// BY to it.
        /// </summary>
        private static string SQL_GET_MCS_CLIENT_SUPPORT_DS = @"Select * from "+ SCHEMA_TRANS + @".MCS_CLIENT_SUPPORT";

        /// <summary>
        /// The IDao supplies connections, commands, parameters, readers' typed getters and paging,
        /// so this class works against whatever provider it wraps.
        /// </summary>
        public McsClientSupportDaoSql(IDao daoImpl)
        {
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(McsClientSupportDaoSql));
			_isInitialized = true;
		}

        public void insertMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto)
        {
            logger.debug("Entering McsClientSupportDaoSql.insertMcsClientSupportDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // Runs before the insert connection opens and overwrites any uid already on the
                // DTO; the caller can read the new key from the DTO afterwards, and it stays set
                // even if the insert then fails.
                mcsClientSupportDto.setUid(this.getUID());
                conn = _daoImpl.getDatabaseConnection ();
                cmd  = _daoImpl.CreateIDbCommand ( conn, SQL_INSERT_MCS_CLIENT_SUPPORT );
                // The array size must equal the number of Populate calls below; ctr walks the
                // slots in order, so adding a column means raising 15 here, in the SQL and in the
                // update method.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter ( cmd, 15 );
                int ctr = 0;
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "ADOBE_READER_INFO", mcsClientSupportDto.getAdobeReaderInfo() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "BROWSER_INFO", mcsClientSupportDto.getBrowserInfo() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CAN", mcsClientSupportDto.getCan() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CREATE_TS", mcsClientSupportDto.getCreateTs() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CREATE_USERID", mcsClientSupportDto.getCreateUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "DELETE_STAT_IND", mcsClientSupportDto.getDeleteStatInd() );
        		// IMAGE_PATH goes through a different helper than the other columns; keep the same
        		// helper in updateMcsClientSupportDto so both paths bind it alike.
        		_daoImpl.PopulateDBParameterNoCase( param[ctr++], "IMAGE_PATH", mcsClientSupportDto.getImagePath() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "LAST_UPD_TS", mcsClientSupportDto.getLastUpdTs() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "LAST_UPD_USERID", mcsClientSupportDto.getLastUpdUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "OFFICE_ID", mcsClientSupportDto.getOfficeId() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "POPUP_BLOCKER_INFO_F", mcsClientSupportDto.getPopupBlockerInfoF() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "PROGRAM_TXN_DATA", mcsClientSupportDto.getProgramTxnData() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "SUPPORT_USERID", mcsClientSupportDto.getSupportUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "UID1", mcsClientSupportDto.getUid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "WORKSTATION_ID", mcsClientSupportDto.getWorkstationId() );

                // Parameters are attached only after all slots are filled; executing before this
                // would leave the @names unbound.
                _daoImpl.AddRange ( cmd, param );
                cmd.ExecuteNonQuery ();

            }
            catch ( DbException dbe )
            {
                // Only DbException is caught; the log line serializes the DTO's values to show
                // what failed, and any other exception type propagates unwrapped.
                logger.fatal("Exception in McsClientSupportDaoSql.insertMcsClientSupportDto()-Data["+SerializationUtil.InvokeMethods(mcsClientSupportDto)+"]:" + dbe.Message );
                throw new DaoException("Exception in McsClientSupportDaoSql.insertMcsClientSupportDto():" + dbe.Message,dbe);
            }
            finally
            {
                // Runs on success and failure alike, so every call releases its command and
                // connection even when the insert throws.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsClientSupportDaoSql.insertMcsClientSupportDto()");
        }

        /// <summary>
        /// Returns null when no row has the given UID1, so callers must check before use.
        /// </summary>
        public McsClientSupportDto getMcsClientSupportDtoByUID(int uid)
        {
            logger.debug("Entering McsClientSupportDaoSql.getMcsClientSupportDtoByUID()");
            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            McsClientSupportDto mcsClientSupportDto = null;
            IDataReader dr = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection ();
                cmd  = _daoImpl.CreateIDbCommand ( conn, SQL_GET_MCS_CLIENT_SUPPORT );
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter ( cmd, 1 );
                int ctr = 0;
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "UID1", uid );

                _daoImpl.AddRange ( cmd, param );
                dr = cmd.ExecuteReader ();

                // Only the first row is read; UID1 is the lookup key, so more than one match is
                // not expected.
                if (dr.Read())
                {
                    mcsClientSupportDto = rsToDto(dr);
                }
            }
            catch ( DbException dbe )
            {
                logger.fatal("Exception in McsClientSupportDaoSql.getMcsClientSupportDtoByUID()-Data["+SerializationUtil.GiveStringOfParas(paramValues)+"]:" + dbe.Message );
                throw new DaoException("Exception in McsClientSupportDaoSql.getMcsClientSupportDtoByUID():" + dbe.Message,dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                // The reader is closed after the command is disposed and before the connection, so
                // the connection is not closed while the reader still holds it.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsClientSupportDaoSql.getMcsClientSupportDtoByUID()");
            return mcsClientSupportDto;
        }

        /// <summary>
        /// Succeeds silently when no row matches, because the affected-row count from
        /// ExecuteNonQuery is not checked.
        /// </summary>
        public void deleteMcsClientSupportDto(int uid)
        {
            logger.debug("Entering McsClientSupportDaoSql.deleteMcsClientSupportDto()");
            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            paramValues.Add("UID1",uid);
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection ();
                cmd  = _daoImpl.CreateIDbCommand ( conn, SQL_DELETE_MCS_CLIENT_SUPPORT );
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter ( cmd, 1 );
                int ctr = 0;
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "UID1", uid );

                _daoImpl.AddRange ( cmd, param );
                cmd.ExecuteNonQuery ();
            }
            catch(Exception e)
            {
                // Unlike insert and update, this catches any Exception and rethrows a plain
                // Exception, so callers catching only DaoException will not see delete failures.
                logger.fatal("Exception in McsClientSupportDaoSql.deleteMcsClientSupportDto()-Data["+SerializationUtil.GiveStringOfParas(paramValues)+"]:" + e.Message );
                throw new Exception("Exception in McsClientSupportDaoSql.deleteMcsClientSupportDto():" + e.Message,e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsClientSupportDaoSql.deleteMcsClientSupportDto()");
        }

        /// <summary>
        /// Matches on UID1 from the DTO; if no row has that key nothing changes and no error is
        /// raised.
        /// </summary>
        public void updateMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto)
        {
            logger.debug("Entering McsClientSupportDaoSql.updateMcsClientSupportDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection ();
                cmd  = _daoImpl.CreateIDbCommand ( conn, SQL_UPDATE_MCS_CLIENT_SUPPORT );
                // Same 15 slots in the same order as the insert; the SQL text, this count and the
                // Populate calls must stay in step.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter ( cmd, 15 );
                int ctr = 0;
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "ADOBE_READER_INFO", mcsClientSupportDto.getAdobeReaderInfo() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "BROWSER_INFO", mcsClientSupportDto.getBrowserInfo() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CAN", mcsClientSupportDto.getCan() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CREATE_TS", mcsClientSupportDto.getCreateTs() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "CREATE_USERID", mcsClientSupportDto.getCreateUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "DELETE_STAT_IND", mcsClientSupportDto.getDeleteStatInd() );
        		_daoImpl.PopulateDBParameterNoCase( param[ctr++], "IMAGE_PATH", mcsClientSupportDto.getImagePath() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "LAST_UPD_TS", mcsClientSupportDto.getLastUpdTs() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "LAST_UPD_USERID", mcsClientSupportDto.getLastUpdUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "OFFICE_ID", mcsClientSupportDto.getOfficeId() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "POPUP_BLOCKER_INFO_F", mcsClientSupportDto.getPopupBlockerInfoF() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "PROGRAM_TXN_DATA", mcsClientSupportDto.getProgramTxnData() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "SUPPORT_USERID", mcsClientSupportDto.getSupportUserid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "UID1", mcsClientSupportDto.getUid() );
        		_daoImpl.PopulateIDbDataParameter( param[ctr++], "WORKSTATION_ID", mcsClientSupportDto.getWorkstationId() );

                _daoImpl.AddRange ( cmd, param );
                cmd.ExecuteNonQuery ();
            }
            catch ( DbException dbe )
            {
                logger.fatal("Exception in McsClientSupportDaoSql.updateMcsClientSupportDto()-Data["+SerializationUtil.InvokeMethods(mcsClientSupportDto)+"]:" + dbe.Message );
                throw new DaoException("Exception in McsClientSupportDaoSql.updateMcsClientSupportDto():" + dbe.Message,dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsClientSupportDaoSql.updateMcsClientSupportDto()");
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must have called Read and got true; a null
        /// reader yields null rather than an empty DTO.
        /// </summary>
        private McsClientSupportDto rsToDto(IDataReader dr)
        {
        	McsClientSupportDto dto=null;
        	if(dr != null)
        	{
				dto = new McsClientSupportDto();
				dto.setAdobeReaderInfo(_daoImpl.getStringValue(dr, "ADOBE_READER_INFO"));
				dto.setBrowserInfo(_daoImpl.getStringValue(dr, "BROWSER_INFO"));
				dto.setCan(_daoImpl.getIntValue(dr, "CAN"));
				dto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
				dto.setCreateUserid(_daoImpl.getStringValue(dr, "CREATE_USERID"));
				dto.setDeleteStatInd(_daoImpl.getStringValue(dr, "DELETE_STAT_IND"));
				dto.setImagePath(_daoImpl.getStringValue(dr, "IMAGE_PATH"));
				dto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
				dto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
				dto.setOfficeId(_daoImpl.getStringValue(dr, "OFFICE_ID"));
				dto.setPopupBlockerInfoF(_daoImpl.getStringValue(dr, "POPUP_BLOCKER_INFO_F"));
				dto.setProgramTxnData(_daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA"));
				dto.setSupportUserid(_daoImpl.getStringValue(dr, "SUPPORT_USERID"));
				dto.setUid(_daoImpl.getIntValue(dr, "UID1"));
				dto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));

			}
			return dto;
        }
        
        /// <summary>
        /// Returns 1 if the query yields no row, because sequence keeps its initial value;
        /// otherwise the loop leaves the last value read.
        /// </summary>
        public int getUID()
        {
            logger.debug("Entering McsClientSupportDaoSql.getUID()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int sequence = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection ();
                cmd = _daoImpl.CreateIDbCommand ( conn, SQL_MCSCLIENTSUPPORT );
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Convert.ToInt32 throws OverflowException once the sequence passes
                    // int.MaxValue; the catch below wraps it like any other failure.
                    sequence =Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                // Any exception, not only DbException, is logged and rethrown as a plain
                // Exception, which also aborts insertMcsClientSupportDto before it binds anything.
                logger.fatal("Exception in  McsClientSupportDaoSql.getUID() - Exception @ " + e);
                throw new Exception("Exception in McsClientSupportDaoSql.getUID() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting McsClientSupportDaoSql.getUID()");

            return sequence;
        }
        

        /// <summary>
        /// Each filter is added only when its argument is set, the ORDER BY is built from a checked
        /// column name, and IDao paging both counts the matches (when asked) and fetches one page
        /// into the returned DataSet.
        /// </summary>
        public DataSet getMcsClientSupportDto(string userId, int can, DateTime fromDate, DateTime toDate, string locationId , int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering McsClientSupportDaoSql.getMcsClientSupportDto()");
            // Holds the raw arguments only for the error log; the SQL parameters are bound
            // separately below.
            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            paramValues.Add("userId", userId);
            paramValues.Add("can", can);
            paramValues.Add("fromDate", fromDate);
            paramValues.Add("toDate", toDate);
            paramValues.Add("locationId", locationId);

            string selectQuery = SQL_GET_MCS_CLIENT_SUPPORT_DS;
            DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter adapter = null;
            // Any SortDirection other than Asc, not only Desc, yields DESC.
            string sortOrder = sortDirection.Equals(SortDirection.Asc)? "ASC" : "DESC";

            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter ();
                conn = _daoImpl.getDatabaseConnection ();

                string whereClause = "";
                // Counts the conditions added so the parameter array is sized exactly; the second
                // pass below must test the same conditions in the same order or ctr will run past
                // the array or leave slots empty.
                int paramCount = 0;

                if (isNotBlank(userId))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " CREATE_USERID = @USERID ");
                    paramCount++;
                }

                // A can of zero or below means no CAN filter.
                if (can > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " CAN = @CAN ");
                    paramCount++;
                }

                // DateTime.MinValue means no lower bound; any other value is an inclusive lower
                // bound on CREATE_TS.
                if (fromDate != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_TS >= @FROM_DATE");
                    paramCount++;
                }
                if (toDate != DateTime.MinValue)
                {
                    // The upper bound is exclusive and bound to toDate plus one day: a toDate at
                    // midnight becomes midnight of the next day, so rows created at any time on
                    // toDate match; a toDate with a time part extends to that same time the next
                    // day.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_TS < @TO_DATE");
                    paramCount++;
                }

                // A blank locationId or "ALL" in any letter case means no office filter.
                if (isNotBlank(locationId) && !equalsIgnoreCase(locationId, "ALL"))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "OFFICE_ID = @OFFICE_ID");
                    paramCount++;
                }

                // The sort column is concatenated into the SQL text, so only a single identifier
                // is accepted; for example "CREATE_TS" passes, while "CREATE_TS DESC" or a null
                // falls back to "UID1".
                if (sortExpression == null || !Regex.IsMatch(sortExpression, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    sortExpression = "UID1";
                }

                // The complete statement, filters and ORDER BY included, becomes the command text
                // that givePagedCount and givePaged build on.
                string tSQL = selectQuery + whereClause + " ORDER BY " + sortExpression + " " + sortOrder;
                cmd = _daoImpl.CreateIDbCommand(conn, tSQL);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter ( cmd, paramCount );
                int ctr = 0;

                if (isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter( param[ctr++], "USERID", userId );
                }

                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[ctr++], "CAN", can);
                }

                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(param[ctr++], "FROM_DATE", fromDate);
                }

                if (toDate != DateTime.MinValue)
                {
                    // The same one-day shift described at the WHERE condition, so the clause and
                    // the value stay consistent.
                    _daoImpl.PopulateIDbDataParameter(param[ctr++], "TO_DATE", toDate.AddDays(1));
                }

                if (isNotBlank(locationId) && !equalsIgnoreCase(locationId, "ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(param[ctr++], "OFFICE_ID", locationId);
                }

                // totalCount is passed by ref: -1 asks for a count query and writes the result
                // back, so a caller paging through results can pass that count on later calls to
                // skip recounting.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, param, cmd.CommandText);
                }

                // givePaged builds the page's command from the full statement, the bound
                // parameters, currentindex, count, sort column, order and totalCount; Fill then
                // runs it and loads the rows into ds.
                adapter.SelectCommand = _daoImpl.givePaged(conn, param, cmd.CommandText,currentindex, count, sortExpression, sortOrder, totalCount);
                adapter.Fill(ds);

            }
            catch ( DbException dbe )
            {
                // Only DbException is wrapped as DaoException; the log line lists the filter
                // arguments collected in paramValues.
                logger.fatal("Exception in McsClientSupportDaoSql.getMcsClientSupportDto()-Data["+SerializationUtil.GiveStringOfParas(paramValues)+"]:" + dbe.Message );
                throw new DaoException("Exception in McsClientSupportDaoSql.getMcsClientSupportDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsClientSupportDaoSql.getMcsClientSupportDto()");

            return ds;
        }
    }
}
