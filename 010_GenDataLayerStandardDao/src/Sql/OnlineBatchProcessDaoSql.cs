/*
 * Reads and writes batch run records and their activity detail rows in the MCS_BATCH_PROCESS and
 * MCS_BATCH_PROCESS_DETAIL tables through the injected IDao, which supplies connections, commands,
 * parameters and column readers. Callers take new keys from database sequences with getBatchIdNo
 * and getBatchUIdNo, then insert header and detail rows carrying those keys and later update them.
 * Lookup methods either run fixed SQL or build a WHERE clause from the filter fields set on an
 * OnlineBatchProcessDto, binding one parameter per condition, and map each row back into a DTO
 * through rsToDto or rsToDetailDto. Each method that opens a connection logs any failure, rethrows
 * it as a DaoException, and closes its reader, command and connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements OnlineBatchProcessDao on top of BasicDao; SCHEMA_TRANS, SCHEMA and SCHEMA_CD in
    /// the SQL below, and the _daoImpl, logger and _isInitialized fields, are not declared here and
    /// are inherited from BasicDao.
    /// </summary>
    public class OnlineBatchProcessDaoSql : BasicDao, OnlineBatchProcessDao
    {
        /// <summary>
        /// Stores the IDao that every query goes through and marks the instance initialized; no
        /// connection is opened here, because each method obtains its own when it is called.
        /// </summary>
        public OnlineBatchProcessDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(OnlineBatchProcessDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Each execution advances the batch header sequence and returns one row whose single
        /// column is aliased seq, which getBatchIdNo reads by that name.
        /// </summary>
        private static String SQL_GET_BATCH_ID_NO = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_BATCH_PROCESS__BATCH_ID AS seq";
        /// <summary>
        /// Each execution advances the detail sequence and returns the next UID1 key in a column
        /// aliased seq, read by getBatchUIdNo.
        /// </summary>
        private static String SQL_GET_BATCH_UID_NO = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_BATCH_PROCESS_DETAIL__UID1 AS seq";
        /// <summary>
        /// Holds the schema-qualified sequence name; getInventoryBatchUIdNo passes it as the
        /// command text and reads a column named seq from the result.
        /// </summary>
        private static String SQL_GET_INVENTORY_BATCH_UID_NO = SCHEMA + ".SEQUENCE_INVENTORY_BATCH_UID";
        /// <summary>
        /// Twelve @..._IN placeholders, filled by setStatementFrBatchProcess; BATCH_ID is supplied
        /// by the caller, not generated by the table, so the DTO must carry it, for example a value
        /// from getBatchIdNo.
        /// </summary>
        private static String INSERT_INTO_BATCH_PROCESS = "INSERT INTO "+SCHEMA_TRANS+".MCS_BATCH_PROCESS\r\n" +
           "        (BATCH_ID, \r\n" +
            "         BATCH_CD, \r\n" +
            "         STATUS,\r\n" +
            "         START_TS,\r\n" +
            "         END_TS,\r\n" +
            "         EMAIL_ADDR,\r\n" +
            "         IP_ADDR,\r\n" +
            "         CREATE_USERID,\r\n" +
            "         OFFICE_ID,\r\n" +
            "         WORKSTATION_ID,\r\n" +
            "         LAST_UPD_USERID,\r\n" +
            "         LAST_UPD_TS)        \r\n" +
            "         VALUES \r\n" +
           "        (@BATCH_ID_IN,@BATCH_CODE_IN,@STATUS_IN,@START_TS_IN,@END_TS_IN,@EMAIL_ADDR_IN,@IP_ADDR_IN,@CREATE_USERID_IN,@OFFICE_ID_IN,@WORKSTATION_ID_IN,@LAST_UPD_USERID_IN,@LAST_UPD_TS_IN)";
        /// <summary>
        /// Eight placeholders filled by setStatementFrBatchProcessDetail; UID1 and BATCH_ID both
        /// come from the DTO, so the caller supplies them, for example from getBatchUIdNo and
        /// getBatchIdNo.
        /// </summary>
        private static String INSERT_INTO_BATCH_PROCESS_DETAIL = "INSERT INTO "+SCHEMA_TRANS+".MCS_BATCH_PROCESS_DETAIL\r\n" +
           "        (UID1,\r\n" +
            "         BATCH_ID, \r\n" +
            "         ACTIVITY, \r\n" +
            "         ACTIVITY_TS,\r\n" +
            "         OFFICE_ID,\r\n" +
            "         WORKSTATION_ID,\r\n" +
            "         LAST_UPD_USERID,LAST_UPD_TS)        \r\n" +
            "         VALUES \r\n" +
           "        (@UID1_IN,@BATCH_ID_IN,@ACTIVITY_IN,@ACTIVITY_TS_IN,@OFFICE_ID_IN,@WORKSTATION_ID_IN,@LAST_UPD_USERID_IN,@LAST_UPD_TS_IN)";
        /// <summary>
        /// Rewrites BATCH_ID, ACTIVITY, ACTIVITY_TS and the two audit columns of the one row keyed
        /// by UID1; OFFICE_ID and WORKSTATION_ID keep the values they were inserted with.
        /// </summary>
        private static String UPDATE_BATCH_PROCESS_DETAIL = "UPDATE "+ SCHEMA_TRANS + ".MCS_BATCH_PROCESS_DETAIL\r\n" +
              "            SET \r\n" +
             "            BATCH_ID=@BATCH_ID_IN, \r\n" +
             "            ACTIVITY=@ACTIVITY_IN, \r\n" +
             "            ACTIVITY_TS=@ACTIVITY_TS_IN, \r\n" +
             "            LAST_UPD_USERID=@LAST_UPD_USERID_IN ,LAST_UPD_TS=@LAST_UPD_TS_IN\r\n" +
            "            WHERE UID1=@UID1_IN";
        /// <summary>
        /// Uses placeholder names without the _IN suffix, so updateBatchProcess binds its own six
        /// parameters instead of reusing setStatementFrBatchProcess; BATCH_CD, START_TS, IP_ADDR,
        /// CREATE_USERID, OFFICE_ID and WORKSTATION_ID are left as inserted.
        /// </summary>
        private static String UPDATE_BATCH_PROCESS = "UPDATE "+ SCHEMA_TRANS + ".MCS_BATCH_PROCESS\r\n" +
              "            SET \r\n" +
             "            STATUS=@STATUS,\r\n" +
             "            EMAIL_ADDR =@EMAIL_ADDR,\r\n" +
             "            END_TS=@END_TS, \r\n" +
             "            LAST_UPD_TS=@LAST_UPD_TS, \r\n" +
             "            LAST_UPD_USERID=@LAST_UPD_USERID\r\n" +
            "            WHERE BATCH_ID=@BATCH_ID";
        /// <summary>
        /// Ordered by UID1, so detail rows come back in the order their sequence keys were issued.
        /// </summary>
        private static String GET_BATCH_PROCESS_DETAIL_REOCORDS = "SELECT UID1,\r\n" +
              "              BATCH_ID,\r\n" +
              "              ACTIVITY,\r\n" +
              "              ACTIVITY_TS,\r\n" +
              "              OFFICE_ID,\r\n" +
              "              WORKSTATION_ID,\r\n" +
              "              LAST_UPD_USERID,LAST_UPD_TS \r\n" +
              "             FROM "+SCHEMA_TRANS+".MCS_BATCH_PROCESS_DETAIL\r\n" +
              "             WHERE BATCH_ID=@BATCH_ID\r\n"+
              "             ORDER BY UID1";
        /// <summary>
        /// Base SELECT with no WHERE; getBatchProcessDtos and getBatchProcessDtosForInquiry append
        /// a built WHERE clause to it, and the inquiry also appends ORDER BY.
        /// </summary>
        private static String GET_BATCH_PROCESS_REOCORDS = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_BATCH_PROCESS";
     

        #region getBatchIdNo 
        /// <summary>
        /// Returns the next batch header id. The loop keeps the value from the last row read, so an
        /// empty result leaves 0, and a sequence value outside the int range makes Convert.ToInt32
        /// throw, which reaches the caller as a DaoException.
        /// </summary>
        public int getBatchIdNo() 
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchIdNo()");
            int batchIdNo = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try 
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_BATCH_ID_NO);
                rs = stmt.ExecuteReader();
                while (rs.Read()) 
                {
                     batchIdNo = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception sqle) 
            {
               logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchIdNo() - Exception @ " + sqle);
               throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchIdNo() @ "+ sqle.Message, sqle);
            } 
            finally 
            {
               // Released in reverse order of acquisition (reader, command, connection), and each
               // is null-checked because a failure can happen before it is assigned.
               if (rs != null){ rs.Close();  }
               if (stmt != null) { stmt.Dispose(); }
               if (conn != null) { conn.Close(); }
            }
             logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchIdNo() ");
             return batchIdNo;
        }
        #endregion
        #region getBatchUIdNo
        /// <summary>
        /// Same read-one-seq-column pattern as getBatchIdNo against the detail sequence, giving the
        /// next UID1 value for insertBatchProcessDetail; returns 0 when no row comes back.
        /// </summary>
        public int getBatchUIdNo()
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchUIdNo()");
            int batchUIdNo = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_BATCH_UID_NO);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    batchUIdNo = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchUIdNo() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchUIdNo() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchUIdNo() ");
            return batchUIdNo;
        }
        #endregion
        /// <summary>
        /// Runs SQL_GET_INVENTORY_BATCH_UID_NO with the same read-one-seq-column pattern and
        /// returns 0 when no row comes back.
        /// </summary>
        public int getInventoryBatchUIdNo()
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getInventoryBatchUIdNo()");
            int batchUIdNo = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_INVENTORY_BATCH_UID_NO);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    batchUIdNo = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.getInventoryBatchUIdNo() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getInventoryBatchUIdNo() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getInventoryBatchUIdNo() ");
            return batchUIdNo;
        }
        #region insertBatchProcess
        /// <summary>
        /// Inserts one batch header row. All twelve columns come from the DTO through
        /// setStatementFrBatchProcess, so BATCH_ID must already be set, and a duplicate key or any
        /// other database error is logged and rethrown as DaoException.
        /// </summary>
        public void insertBatchProcess(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.insertBatchProcess()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, INSERT_INTO_BATCH_PROCESS);
                // Parameters must be attached before ExecuteNonQuery; the helper creates them from
                // this same command object.
                setStatementFrBatchProcess(stmt, batchProcessDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.insertBatchProcess() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.insertBatchProcess() @ " + sqle.Message, sqle);
            }
            finally
            {
               if (stmt != null) { stmt.Dispose(); }
               if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.insertBatchProcess()");
        }
        #endregion

        #region insertBatchProcessDetail
        /// <summary>
        /// Inserts one detail row; the DTO must already carry UID1 and BATCH_ID, since neither is
        /// generated by the statement.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.insertBatchProcessDetail()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, INSERT_INTO_BATCH_PROCESS_DETAIL);
                setStatementFrBatchProcessDetail(stmt, batchProcessDetailDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.insertBatchProcessDetail() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.insertBatchProcessDetail() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.insertBatchProcessDetail()");

            
        }
        #endregion


        #region updateBatchProcessDetail
        /// <summary>
        /// Updates the detail row whose UID1 matches the DTO. The row count from ExecuteNonQuery is
        /// ignored, so a UID1 that matches nothing completes without error.
        /// </summary>
        public void updateBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.updateBatchProcessDetail()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, UPDATE_BATCH_PROCESS_DETAIL);
                // Reuses the insert's parameter builder; OFFICE_ID_IN and WORKSTATION_ID_IN are
                // bound as well, but the UPDATE text does not reference them.
                setStatementFrBatchProcessDetail(stmt, batchProcessDetailDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.updateBatchProcessDetail() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.updateBatchProcessDetail() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.updateBatchProcessDetail()");
        }
         #endregion


        #region setStatementFrBatchProcessDetail
        /// <summary>
        /// Creates eight parameters from the command and binds the DTO's values under the _IN names
        /// used by both the detail INSERT and UPDATE. It only attaches parameters; running the
        /// command is left to the caller.
        /// </summary>
        public void setStatementFrBatchProcessDetail (IDbCommand pStmt, OnlineBatchProcessDetailDto batchProcessDetailDto) 
        {
           // The array size must equal the number of populate calls below: an extra slot would be
           // attached unpopulated, and a missing slot would raise IndexOutOfRangeException.
           IDbDataParameter[] pmh = new IDbDataParameter[8];
           for (int idx = 0; idx < pmh.Length; idx++)
               pmh[idx] = pStmt.CreateParameter();
            _daoImpl.PopulateIDbDataParameter(pmh[0],"UID1_IN",batchProcessDetailDto.getUID1());
            _daoImpl.PopulateIDbDataParameter(pmh[1],"BATCH_ID_IN",batchProcessDetailDto.getBatchId());
            _daoImpl.PopulateIDbDataParameter(pmh[2],"ACTIVITY_IN",batchProcessDetailDto.getActivity());
            _daoImpl.PopulateIDbDataParameter(pmh[3],"ACTIVITY_TS_IN",batchProcessDetailDto.getActivityTs());
            _daoImpl.PopulateIDbDataParameter(pmh[4],"LAST_UPD_USERID_IN",batchProcessDetailDto.getLastUpdUserId());
            _daoImpl.PopulateIDbDataParameter(pmh[5],"OFFICE_ID_IN",batchProcessDetailDto.getOfficeId());
            _daoImpl.PopulateIDbDataParameter(pmh[6],"WORKSTATION_ID_IN",batchProcessDetailDto.getWorkStationId());
            _daoImpl.PopulateIDbDataParameter(pmh[7],"LAST_UPD_TS_IN",batchProcessDetailDto.LastUpdTs);
            _daoImpl.AddRange(pStmt, pmh);
        }
         #endregion


        #region setStatementFrBatchProcess
        /// <summary>
        /// Builds and attaches the twelve parameters of INSERT_INTO_BATCH_PROCESS from the DTO
        /// without running the command. As in the detail builder, the count 12 must match the
        /// populate calls, since AddRange attaches every slot of the array.
        /// </summary>
        public void setStatementFrBatchProcess (IDbCommand pStmt, OnlineBatchProcessDto batchProcessDto) 
        {
           IDbDataParameter[] pmh = new IDbDataParameter[12];
           for (int idx = 0; idx < pmh.Length; idx++)
               pmh[idx] = pStmt.CreateParameter();
            _daoImpl.PopulateIDbDataParameter(pmh[0],"BATCH_ID_IN",batchProcessDto.getBatchId());
            _daoImpl.PopulateIDbDataParameter(pmh[1],"BATCH_CODE_IN",batchProcessDto.getBatchCode());
            _daoImpl.PopulateIDbDataParameter(pmh[2],"STATUS_IN",batchProcessDto.getStatus());
            _daoImpl.PopulateIDbDataParameter(pmh[3],"START_TS_IN",batchProcessDto.getStartTs());
            _daoImpl.PopulateIDbDataParameter(pmh[4],"END_TS_IN",batchProcessDto.getEndTs());
            _daoImpl.PopulateIDbDataParameter(pmh[5],"EMAIL_ADDR_IN",batchProcessDto.EmailAddr);
            _daoImpl.PopulateIDbDataParameter(pmh[6],"IP_ADDR_IN",batchProcessDto.getIPAddress());
            _daoImpl.PopulateIDbDataParameter(pmh[7],"CREATE_USERID_IN",batchProcessDto.getCreateUserId());
            _daoImpl.PopulateIDbDataParameter(pmh[8],"LAST_UPD_USERID_IN",batchProcessDto.getLastUpdUserId());
            _daoImpl.PopulateIDbDataParameter(pmh[9],"LAST_UPD_TS_IN",batchProcessDto.getLastUpdTs());
            _daoImpl.PopulateIDbDataParameter(pmh[10],"OFFICE_ID_IN",batchProcessDto.getOfficeId());
            _daoImpl.PopulateIDbDataParameter(pmh[11],"WORKSTATION_ID_IN",batchProcessDto.getWorkStationId());
            _daoImpl.AddRange(pStmt, pmh);
        }
         #endregion

        #region updateBatchProcess
        /// <summary>
        /// Sets the final status, end time and EMAIL_ADDR value of the header row keyed by
        /// BATCH_ID, stamping the audit columns. If no row has that id, the statement changes
        /// nothing and no error is raised.
        /// </summary>
        public void updateBatchProcess(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.updateBatchProcess()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            int idx = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, UPDATE_BATCH_PROCESS);
                // Six parameters, one per placeholder in UPDATE_BATCH_PROCESS; idx++ fills them in
                // sequence, so adding a column to the SQL means raising this count as well.
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "STATUS", batchProcessDto.getStatus());
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "END_TS", batchProcessDto.getEndTs());
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "EMAIL_ADDR", batchProcessDto.EmailAddr);
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "LAST_UPD_TS", batchProcessDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "LAST_UPD_USERID", batchProcessDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_ID", batchProcessDto.getBatchId());
                _daoImpl.AddRange(stmt, pmh);
                stmt.ExecuteNonQuery();
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.updateBatchProcess() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.updateBatchProcess() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.updateBatchProcess()");
        }
        #endregion
         #region getBatchProcessDetailDtos

        /// <summary>
        /// Returns every detail row of one batch in UID1 order, or an empty list when the batch has
        /// none.
        /// </summary>
        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<OnlineBatchProcessDetailDto> batchProcessDetailDtos =
                                  new List<OnlineBatchProcessDetailDto>();
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conn, GET_BATCH_PROCESS_DETAIL_REOCORDS);
                    IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 1);
                    _daoImpl.PopulateIDbDataParameter(pmh[0], "BATCH_ID", batchId);
                    _daoImpl.AddRange(stmt, pmh);
                    rs = stmt.ExecuteReader();
                    while (rs.Read())
                    {
                        // rsToDetailDto reads the current row only, so it is called once per
                        // successful Read.
                        batchProcessDetailDtos.Add(rsToDetailDto(rs));
                    }
                }
                catch (Exception sqle)
                {
                  logger.fatal("exiting OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() - Exception @ " + sqle, sqle);
                  throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() @ " + sqle.Message, sqle);
                }
                finally
                {
                    if (rs != null) { rs.Close(); }
                    if (stmt != null) { stmt.Dispose(); }
                    if (conn != null) { conn.Close(); }
                }
                logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
                return batchProcessDetailDtos;

        }
        #endregion

        #region getBatchProcessDtos
        /// <summary>
        /// Query by example. Each set field of the DTO adds one equality condition and unset fields
        /// are skipped: BatchCode counts as unset when blank, BatchId when 0, the other strings
        /// when null and the timestamps when equal to DateTime.MinValue. With nothing set, the base
        /// SELECT returns every header row.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            int paramCount = 0;
            String whereClause = "";
            OnlineBatchProcessDto batchProcessDtoet = null;
            List<OnlineBatchProcessDto> batchProcessDtos =
                                  new List<OnlineBatchProcessDto>();
            try
            {

                // This first pass builds the WHERE text and counts parameters. The second pass
                // below must test the same conditions in the same order so that idx never passes
                // paramCount. Example: with only BatchCode "X" and Status "R" set, there are two
                // conditions, paramCount is 2, pmh[0] is bound to BATCH_CD and pmh[1] to STATUS.
                if (StringUtil.isNotBlank(batchProcessDto.BatchCode))
                {
                     whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD =@BATCH_CD ");
                     paramCount++;
                }

                if (batchProcessDto.BatchId != 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_ID =@BATCH_ID ");
                    paramCount++;
                }
                    
                // Here null and empty differ: an empty CreateUserId, EmailAddr, IPAddress or
                // Status still adds a condition, compared against an empty string.
                if (batchProcessDto.CreateUserId != null)
                {
                   whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_USERID =@CREATE_USERID ");
                   paramCount++;
                }
                 if (batchProcessDto.EmailAddr != null)
                {
                   whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "EMAIL_ADDR =@EMAIL_ADDR ");
                   paramCount++;
                }
                  // EndTs and StartTs are matched exactly, not as a range, so they find only rows
                  // holding that precise timestamp.
                  if (batchProcessDto.EndTs != DateTime.MinValue)
                    {
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "END_TS =@END_TS ");
                        paramCount++;
                    }
                 if (batchProcessDto.IPAddress != null)
                 {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "IP_ADDR =@IP_ADDR ");
                    paramCount++;
                }
                
                if (batchProcessDto.StartTs != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "START_TS =@START_TS ");
                    paramCount++;
                }
                 if (batchProcessDto.Status  != null)
                {
                   whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "STATUS =@STATUS ");
                   paramCount++;
                }
 
                // A single space separates the base SELECT from whatever concateSqlQuery produced;
                // with no filters the query has no WHERE at all.
                String inquiryUserQuery = GET_BATCH_PROCESS_REOCORDS + " "+whereClause;

                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, inquiryUserQuery);

                // The array is sized from the first-pass count; with no filters it is empty and
                // AddRange attaches nothing.
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt,paramCount);

                // Second pass: parameters are filled in the same order in which their conditions
                // were added above.
                int idx = 0;
                if (StringUtil.isNotBlank(batchProcessDto.BatchCode))
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchProcessDto.BatchCode);
                }

                if (batchProcessDto.BatchId != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_ID",batchProcessDto.BatchId);

                }
               
                if (batchProcessDto.CreateUserId != null)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "CREATE_USERID", batchProcessDto.CreateUserId);

                }
                if (batchProcessDto.EmailAddr != null)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "EMAIL_ADDR", batchProcessDto.EmailAddr);

                }
               
              
                if (batchProcessDto.EndTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "END_TS", batchProcessDto.EndTs);

                }
                if (batchProcessDto.IPAddress != null)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "IP_ADDR", batchProcessDto.IPAddress);

                }
                if (batchProcessDto.StartTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "START_TS", batchProcessDto.StartTs);

                }


                if (batchProcessDto.Status != null)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "STATUS", batchProcessDto.Status);

                }

                _daoImpl.AddRange(stmt,pmh);

                // Each row is mapped by rsToDto; no ORDER BY is given, so the list order is
                // whatever the server returns.
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    batchProcessDtoet = new OnlineBatchProcessDto();
                    batchProcessDtoet = rsToDto(rs);
                    batchProcessDtos.Add(batchProcessDtoet);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchProcessDtos() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDtos() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) {stmt.Dispose(); }
                if (conn != null) { conn.Close();}
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDtos()");
            return batchProcessDtos;
        }
        #endregion
        #region getBatchProcessDtosForInquiry
        /// <summary>
        /// Paged, sorted inquiry returned as a DataSet. Its filters differ from
        /// getBatchProcessDtos: a blank batch code limits rows to the codes listed for the appType
        /// in CD_TABLE_OF, EndTs and StartTs bound a START_TS range, and the IP address is compared
        /// with WORKSTATION_ID. totalcount is passed by ref: -1 asks for a fresh count, and any
        /// other value is reused as given.
        /// </summary>
        public DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto,string appType, int currentIndex, String SortExpression, SortDirection SortDirection, int count, ref int totalcount)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            int paramCount = 0;
            String whereClause = "";
            IDbDataAdapter adapt = null;
            DataSet ds = new DataSet();
            try
            {
                adapt = _daoImpl.CreateIDbDataAdapter();
                if (StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD =@BATCH_CD ");
                    paramCount++;
                }
                // With a blank batch code, appType picks a CD_TABLE_OF table name, and the clause
                // limits BATCH_CD to the TABLE_CD values listed under it. The name is written into
                // the SQL text rather than bound, so paramCount is not raised. An appType that
                // matches no case (including the literal "T") leaves tableName empty.
                if (StringUtil.isBlank(batchProcessDto.getBatchCode())) {
                    String tableName = string.Empty;
                    if (appType == AppType.ENTERPRISE)
                    {
                        tableName = "ENTBATCH";
                    }
                    if (appType == AppType.IRP)
                    {
                        tableName = "IRPBATCH";
                    }
                    if (appType == AppType.IFTA)
                    {
                        tableName = "IFTABATCH";
                    }
                    if (appType == AppType.OO)
                    {
                        tableName = "OOBATCH";
                    }
                    if (appType == AppType.Audit)
                    {
                        tableName = "AUDBATCH";
                    }
                    if (appType == "T")
                    {
                        tableName = "FTAXBATCH";
                    }
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD IN (SELECT TABLE_CD FROM "+SCHEMA_CD+ ".CD_TABLE_OF WHERE TABLE_NAME='" + tableName + "')");
                }
                if (StringUtil.isNotBlank(batchProcessDto.getCreateUserId()))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_USERID =@CREATE_USERID ");
                    paramCount++;
                }
                // The end date is inclusive by whole day: the bound value is EndTs plus one day
                // and the test is strict. Example: EndTs at midnight of day D binds midnight of
                // D+1, so a batch started at 23:59 on D passes and one started at 00:00 on D+1
                // does not.
                if (batchProcessDto.getEndTs() != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "(START_TS) < @END_TS ");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(batchProcessDto.getIPAddress()))
                {
                    // The IP address filter compares the WORKSTATION_ID column, though the
                    // parameter is named IP_ADDR.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "WORKSTATION_ID =@IP_ADDR ");
                    paramCount++;
                }

                // StartTs is an inclusive lower bound, so together with EndTs the range is StartTs
                // <= START_TS < EndTs + 1 day.
                if (batchProcessDto.getStartTs() != DateTime.MinValue)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "(START_TS) >=@START_TS ");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(batchProcessDto.getStatus()))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "STATUS =@STATUS ");
                    paramCount++;
                }
                // SortExpression is concatenated into ORDER BY, so anything other than letters,
                // digits, underscore, dot and comma is rejected before a connection is opened; a
                // null SortExpression skips the check.
                if (SortExpression != null && !Regex.IsMatch(SortExpression, @"^[A-Za-z0-9_\.,]*$"))
                {
                    throw new ArgumentException("Invalid sort expression.");
                }
                // Only the value 0 gives ascending order; every other SortDirection value gives
                // descending.
                String order = SortDirection == 0 ? "asc" : "desc";
                String inquiryUserQuery = GET_BATCH_PROCESS_REOCORDS + " " + whereClause + " order by " + SortExpression + " " + order;

                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, inquiryUserQuery);

                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, paramCount);

                // Parameters are filled in the order their conditions were added; the appType
                // clause has none, so the two passes still line up.
                int idx = 0;
                if (StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchProcessDto.getBatchCode());

                }

                if (StringUtil.isNotBlank(batchProcessDto.getCreateUserId()))
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "CREATE_USERID", batchProcessDto.getCreateUserId());

                }
                
                if (batchProcessDto.getEndTs() != DateTime.MinValue)
                {
                    // The extra day is added only to the bound value, so the DTO itself keeps the
                    // EndTs the caller set.
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "END_TS", batchProcessDto.getEndTs().AddDays(1));

                }
                if (StringUtil.isNotBlank(batchProcessDto.getIPAddress()))
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "IP_ADDR", batchProcessDto.getIPAddress());

                }
                
                if (batchProcessDto.getStartTs() != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "START_TS", batchProcessDto.getStartTs());

                }

                if (StringUtil.isNotBlank(batchProcessDto.getStatus()))
                {
                    _daoImpl.PopulateIDbDataParameter(pmh[idx++], "STATUS", batchProcessDto.getStatus());

                }

                // The count query runs only when the caller passes -1; the total it returns flows
                // back through the ref argument so later pages can pass it in again.
                if (totalcount == -1)
                {
                    totalcount = _daoImpl.givePagedCount(conn, pmh, inquiryUserQuery);

                }
                // The command created above is not executed in this method; it is disposed here
                // because givePaged returns a new command that replaces it in stmt and is disposed
                // in finally.
                if (stmt != null) { stmt.Dispose(); }
                stmt = _daoImpl.givePaged(conn, pmh, inquiryUserQuery, currentIndex, count, SortExpression, order, totalcount);
                adapt.SelectCommand = stmt;
                // Fill runs the paged command and loads its rows into ds, which is returned even
                // when it holds no rows.
                adapt.Fill(ds);
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry()");
            return ds;
        }
        #endregion
        /// <summary>
        /// Maps the current reader row into a header DTO by column name. It does not advance the
        /// reader, so callers must call Read first; null columns are handled by the IDao getters.
        /// </summary>
        private OnlineBatchProcessDto rsToDto(IDataReader rs)
        {
            OnlineBatchProcessDto itemDto = new OnlineBatchProcessDto();
            itemDto.setBatchCode(_daoImpl.getStringValue(rs, "BATCH_CD"));
            itemDto.setBatchId(_daoImpl.getIntValue(rs, "BATCH_ID"));
            itemDto.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
            itemDto.EmailAddr = _daoImpl.getStringValue (rs,"EMAIL_ADDR");
            itemDto.setEndTs(_daoImpl.getDateTimeValue(rs, "END_TS"));
            itemDto.setIPAddress(_daoImpl.getStringValue(rs, "IP_ADDR"));
            itemDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            itemDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            itemDto.setOfficeId(_daoImpl.getStringValue(rs, "OFFICE_ID"));
            itemDto.setStartTs(_daoImpl.getDateTimeValue(rs, "START_TS"));
            itemDto.setStatus(_daoImpl.getStringValue(rs, "STATUS"));
            itemDto.setWorkStationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
            return itemDto;

        }

        /// <summary>
        /// Maps the current reader row into a detail DTO by column name; like rsToDto, it needs
        /// Read to have returned true.
        /// </summary>
        private OnlineBatchProcessDetailDto rsToDetailDto(IDataReader rs)
        {
            OnlineBatchProcessDetailDto itemDto = new OnlineBatchProcessDetailDto();
            itemDto.setUID1(_daoImpl.getIntValue(rs, "UID1"));
            itemDto.setBatchId(_daoImpl.getIntValue(rs, "BATCH_ID"));
            itemDto.setActivity(_daoImpl.getStringValue(rs, "ACTIVITY"));
            itemDto.setActivityTs(_daoImpl.getDateTimeValue(rs, "ACTIVITY_TS"));            
            itemDto.setOfficeId(_daoImpl.getStringValue(rs, "OFFICE_ID"));
            itemDto.setWorkStationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
            itemDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            itemDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            return itemDto;
        }
        #region batch process
        /// <summary>
        /// Exact match on both batch code and status; every matching header row is returned.
        /// </summary>
        private static String GET_BATCH_PROCESS_REOCORDS_BY_CODE_STAT = "SELECT *\r\n" +
                     "             FROM   "+ SCHEMA_TRANS + ".MCS_BATCH_PROCESS\r\n" +
                     "             WHERE  BATCH_CD =@BATCH_CD\r\n" +
                     "                    AND STATUS =@STATUS \r\n" +
                     "             ";

        /// <summary>
        /// Lists every header with the given batch code and status; the SQL has no ORDER BY, so the
        /// order is not fixed, and the list is empty when nothing matches.
        /// </summary>
        public List<OnlineBatchProcessDto> getAllProcessingBatchProcessDtos(string batchCd, string processStat)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getAllProcessingBatchProcessDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<OnlineBatchProcessDto> batchProcessDtos = new List<OnlineBatchProcessDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_BATCH_PROCESS_REOCORDS_BY_CODE_STAT);
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchCd);
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "STATUS", processStat);
                _daoImpl.AddRange(stmt, pmh);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    batchProcessDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("exiting OnlineBatchProcessDaoSql.getAllProcessingBatchProcessDtos() - Exception @ " + sqle, sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getAllProcessingBatchProcessDtos() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getAllProcessingBatchProcessDtos()");
            return batchProcessDtos;
        }
         #endregion
      

        #region Previous Batch Detail
        /// <summary>
        /// Picks status 'C' headers of one code whose EMAIL_ADDR holds either the InitializeData or
        /// the ALL operation code, keeping for each of the two the row with the highest BATCH_ID.
        /// Example: if the highest InitializeData id is 40 and the highest ALL id is 55, both rows
        /// return, 55 first.
        /// </summary>
        private static string GET_PREVIOUS_BATCH_DETAIL = "SELECT *\r\n" +
                     "        FROM  "+ SCHEMA_TRANS + ".MCS_BATCH_PROCESS B \r\n" +
                     "        WHERE  B.BATCH_CD = @BATCH_CD\r\n" +
                     "               AND B.STATUS ='C'\r\n" +
                     "               AND B.EMAIL_ADDR IN ('"+Constants.CviewOperationCodes.InitializeData+ "','"+Constants.CviewOperationCodes.ALL + "')\r\n" +
                     "               AND B.BATCH_ID = (SELECT Max(BATCH_ID)\r\n" +
                         "                               FROM "+ SCHEMA_TRANS + ".MCS_BATCH_PROCESS\r\n" +
                         "                               WHERE  BATCH_CD = B.BATCH_CD\r\n" +
                         "                               AND    STATUS = B.STATUS AND  EMAIL_ADDR =B.EMAIL_ADDR) ORDER BY B.BATCH_ID DESC";
        /// <summary>
        /// Returns the first row of GET_PREVIOUS_BATCH_DETAIL, or null when no batch qualifies.
        /// </summary>
        public OnlineBatchProcessDto getPreviousSuccessbatchDetail(string batchCd)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getPreviousSuccessbatchDetail()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            OnlineBatchProcessDto batchProcessDto = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_PREVIOUS_BATCH_DETAIL);
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchCd);
                _daoImpl.AddRange(stmt, pmh);
                rs = stmt.ExecuteReader();
                // Only the first row is read; the descending ORDER BY makes it the highest
                // qualifying BATCH_ID across both operation codes.
                if (rs.Read())
                {
                    batchProcessDto = rsToDto(rs);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("exiting OnlineBatchProcessDaoSql.getPreviousSuccessbatchDetail() - Exception @ " + sqle, sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getPreviousSuccessbatchDetail() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getPreviousSuccessbatchDetail()");
            return batchProcessDto;
        }
        #endregion

        #region Batch Detail

        /// <summary>
        /// Status 'C' headers of one code, newest LAST_UPD_TS first.
        /// </summary>
        private static string GET_BATCH_DETAIL = "SELECT *\r\n" +
                     "        FROM  " + SCHEMA_TRANS + ".MCS_BATCH_PROCESS \r\n" +
                     "        WHERE  BATCH_CD = @BATCH_CD\r\n" +
                     "               AND STATUS ='C'\r\n" +
                     "              ORDER BY LAST_UPD_TS DESC";
        /// <summary>
        /// Returns the status 'C' header with the latest LAST_UPD_TS for the code, or null when
        /// there is none; the remaining rows are not read.
        /// </summary>
        public OnlineBatchProcessDto getSuccessbatchDetail(string batchCd)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getSuccessbatchDetail()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            OnlineBatchProcessDto batchProcessDto = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_BATCH_DETAIL);
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchCd);
                _daoImpl.AddRange(stmt, pmh);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    batchProcessDto = rsToDto(rs);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("exiting OnlineBatchProcessDaoSql.getSuccessbatchDetail() - Exception @ " + sqle, sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getSuccessbatchDetail() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getSuccessbatchDetail()");
            return batchProcessDto;
        }
        #endregion
        #region Batch Detail by BatchID
        /// <summary>
        /// TOP(1) with BATCH_ID below the given id in descending order selects the nearest earlier
        /// batch of the same code. Example: for ids 10, 12 and 15, BatchID 15 gives 12, and BatchID
        /// 10 gives no row.
        /// </summary>
        private static string SQL_GET_BATCH_DETAIL_BY_BATCHID = "SELECT TOP(1) * FROM " + SCHEMA_TRANS + ".MCS_BATCH_PROCESS\r\n" +
             "            WHERE BATCH_CD=@BATCH_CD AND BATCH_ID < @BATCH_ID ORDER BY BATCH_ID DESC";
        /// <summary>
        /// Returns the batch of the same code that immediately precedes BatchID, whatever its
        /// status, or null when none exists.
        /// </summary>
        public OnlineBatchProcessDto getbatchDetailByBatchID(String BatchCD,int BatchID)
        {
            logger.debug("Entering OnlineBatchProcessDaoSql.getbatchDetailByBatchID()");

            // Used only to put the arguments into the failure log message.
            Dictionary<string, object> data = new Dictionary<string, object>
            { 
             {"BatchCD",BatchCD},
             {"BatchID",BatchID}
            };

            OnlineBatchProcessDto itemDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_BATCH_DETAIL_BY_BATCHID);
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int idx = 0;

                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", BatchCD);
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_ID", BatchID);

                _daoImpl.AddRange(stmt, pmh);

                rs = stmt.ExecuteReader();

                if (rs.Read())
                {
                    itemDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OnlineBatchProcessDaoSql.getbatchDetailByBatchID()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]:" + ex.Message);
                throw new DaoException("Exception in OnlineBatchProcessDaoSql.getbatchDetailByBatchID():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) { stmt.Dispose(); }
                if (rs != null) { rs.Close(); }
                if (conn != null) { conn.Close(); }
            }


            logger.debug("Exiting OnlineBatchProcessDaoSql.getbatchDetailByBatchID()");

            return itemDto;
        }
        #endregion

        #region Batch Detail
        /// <summary>
        /// BETWEEN includes both ends, so a START_TS equal to FROM_DT or TO_DT is returned.
        /// </summary>
        private static string GET_BATCH_DETAIL_BY_BATCH_CODE = "SELECT * FROM  " + SCHEMA_TRANS + ".MCS_BATCH_PROCESS B \r\n" +
                    "        WHERE  B.BATCH_CD = @BATCH_CD \r\n" +
                    "        AND START_TS BETWEEN @FROM_DT AND @TO_DT";
        /// <summary>
        /// Overload that returns the headers of one code started within the inclusive range
        /// fromDate to toDate. A toDate at midnight leaves out later times on that day, and an
        /// empty list comes back when nothing matches.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(string batchCd, DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            OnlineBatchProcessDto batchProcessDto = null;
            List<OnlineBatchProcessDto> batchProcessDtos = new List<OnlineBatchProcessDto>();
            try
            {

                String inquiryUserQuery = GET_BATCH_DETAIL_BY_BATCH_CODE;

                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, inquiryUserQuery);

                // Three parameters, one for each placeholder in GET_BATCH_DETAIL_BY_BATCH_CODE,
                // filled in order by idx++.
                IDbDataParameter[] pmh = _daoImpl.CreateIDbDataParameter(stmt, 3);

                int idx = 0;
         
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "BATCH_CD", batchCd);
                // The dates are bound as DateTime values, so the server needs no text conversion.
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(pmh[idx++], "TO_DT", toDate);
                _daoImpl.AddRange(stmt, pmh);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    batchProcessDto = new OnlineBatchProcessDto();
                    batchProcessDto = rsToDto(rs);
                    batchProcessDtos.Add(batchProcessDto);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchProcessDtos() - Exception @ " + sqle);
                throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDtos() @ " + sqle.Message, sqle);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDtos()");
            return batchProcessDtos;
        }
        #endregion
    }
}
