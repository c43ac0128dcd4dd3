/*
 * Wraps single-row insert, read, update and delete, plus one grouped summary query, against the
 * MV_DENOMINATION table in the transaction schema, using an injected IDao for connections,
 * commands, parameters and typed column reads. Each public method opens its own connection, binds
 * named parameters in the order its SQL declares them, executes, and releases the command and
 * connection in a finally block, so no connection is held between calls. A row is addressed by the
 * four-column key BILL_COIN, PAY_TYPE, RECON_ID and UPD_CNT. Both the keyed read and the summary
 * query turn rows into MvDenDto objects through the shared rsToDto mapper, and each failure is
 * logged and rethrown wrapped in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// MV_DEN Data Access Object Sql implementation
    /// </summary>
    public class MvDenDaoSql : BasicDao, MvDenDao
    {
        /// <summary>
        /// Stores the IDao that every method routes its database work through; _daoImpl, logger and
        /// _isInitialized are not declared in this class, so they are inherited from BasicDao.
        /// </summary>
        public MvDenDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvDenDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Twelve columns and twelve placeholders, so insertMvDenDto must create exactly twelve
        /// parameters; adding a column means changing the column list, the values list and the
        /// parameter count together.
        /// </summary>
        private static string SQL_INSERT_MV_DEN =
           @"Insert into " + SCHEMA_TRANS +
            @".MV_DENOMINATION
            (BILL_CNT,
             BILL_COIN,
             CREATE_TS,
             CREATE_USERID,
             DEN_TOT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PAY_TYPE,
             RECON_ID,
             UPD_CNT,
             WORKSTATION_ID,OFFICE_ID)
            values
            ( @BILL_CNT,
                    @BILL_COIN,
                    @CREATE_TS,
                    @CREATE_USERID,
                    @DEN_TOT,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @PAY_TYPE,
                    @RECON_ID,
                    @UPD_CNT,
                    @WORKSTATION_ID, @OFFICE_ID)";

        /// <summary>
        /// Matches on the full four-column key; getMvDenDto maps only the first row returned, so
        /// any further matching row would be ignored.
        /// </summary>
        private static string SQL_GET_MV_DEN =
           @"Select * from " + SCHEMA_TRANS + @".MV_DENOMINATION
            where BILL_COIN = @BILL_COIN
              and PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT";

        /// <summary>
        /// The four key columns appear only in the WHERE clause, so an update can change counts,
        /// totals, audit fields, workstation and office of a row but never move it to another key.
        /// </summary>
        private static string SQL_UPDATE_MV_DEN =
           @"Update " + SCHEMA_TRANS + @".MV_DENOMINATION
            set BILL_CNT = @BILL_CNT,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DEN_TOT = @DEN_TOT,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                WORKSTATION_ID = @WORKSTATION_ID,
                OFFICE_ID= @OFFICE_ID
            where BILL_COIN = @BILL_COIN
              and PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT
";

        /// <summary>
        /// Uses the same four-column key as the keyed read and update.
        /// </summary>
        private static string SQL_DELETE_MV_DEN =
           @"Delete from " + SCHEMA_TRANS + @".MV_DENOMINATION
            where BILL_COIN = @BILL_COIN
              and PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT";

        /// <summary>
        /// SQL string to fetch denominations by reconid , SUM UP BILL_CNT,DEN_TOT
        /// </summary>
        private static string GET_DEN =
                                    @"SELECT   MAX(RECON_ID) AS RECON_ID , 0 AS UPD_CNT , '' AS PAY_TYPE,  BILL_COIN,  ABS(SUM(BILL_CNT)) AS BILL_CNT, 
								        ABS(SUM(DEN_TOT)) AS DEN_TOT, '' AS WORKSTATION_ID,  MAX(CREATE_TS) AS CREATE_TS, '' AS CREATE_USERID,  MAX(LAST_UPD_TS) AS LAST_UPD_TS, 
								        '' AS LAST_UPD_USERID,MAX(OFFICE_ID)  AS OFFICE_ID  FROM " + SCHEMA_TRANS + @".MV_DENOMINATION  WHERE  PAY_TYPE = @PAY_TYPE AND RECON_ID = @RECON_ID ";

        /// <summary>
        /// Adds one row built from all twelve mapped DTO fields, each bound under its placeholder
        /// name without the @ prefix.
        /// </summary>
        public void insertMvDenDto(MvDenDto mvDenDto)
        {
            logger.debug("Entering MvDenDaoSql.insertMvDenDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_DEN);
                // The count must equal the number of PopulateIDbDataParameter calls below; the
                // running index i fills slots 0 through 11, and a mismatch would leave a slot
                // unfilled or index past the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 12);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_CNT", mvDenDto.BillCnt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_COIN", mvDenDto.BillCoin);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mvDenDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mvDenDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DEN_TOT", mvDenDto.DenTot);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvDenDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvDenDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PAY_TYPE", mvDenDto.PayType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RECON_ID", mvDenDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UPD_CNT", mvDenDto.UpdCnt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvDenDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvDenDto.OfficeId);

                // Parameters are attached only after all are populated, then the statement runs
                // once; its affected-row count is not checked.
                _daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log entry carries the DTO contents through SerializationUtil so the failing
                // data can be traced, while the rethrown exception keeps the original as its inner
                // exception.
                logger.fatal("Exception in MvDenDaoSql.insertMvDenDto()-Data["
                + SerializationUtil.InvokeMethods(mvDenDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDenDaoSql.insertMvDenDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection obtained for this call is
                // released either way; if getDatabaseConnection itself threw, both variables are
                // still null and are skipped.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvDenDaoSql.insertMvDenDto()");
        }

        /// <summary>
        /// Returns the DTO for the row with this exact key, or null when no row matches.
        /// </summary>
        public MvDenDto getMvDenDto(String billCoin, String payType, int reconId, short updCnt)
        {
            logger.debug("Entering MvDenDaoSql.getMvDenDto()");
            // This dictionary is never bound to the command; it exists only so the catch block can
            // log the inputs.
            Dictionary<String, Object> param = new Dictionary<String, Object>();
            param.Add("billCoin", billCoin);
            param.Add("payType", payType);
            param.Add("reconId", reconId);
            param.Add("updCnt", updCnt);

            MvDenDto mvDenDto = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_DEN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 4);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_COIN", billCoin);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UPD_CNT", updCnt);

                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                // Only the first row is mapped; with no row, mvDenDto stays null and is returned
                // as such.
                if (dr.Read())
                {
                    mvDenDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDenDaoSql.getMvDenDto()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:"
                + e.Message);
                throw new Exception("Exception in MvDenDaoSql.getMvDenDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvDenDaoSql.getMvDenDto()");
            return mvDenDto;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row whose key equals the DTO's BillCoin, PayType,
        /// ReconId and UpdCnt; when no row matches, nothing changes and no error is raised, since
        /// the affected-row count is ignored.
        /// </summary>
        public void updateMvDenDto(MvDenDto mvDenDto)
        {
            logger.debug("Entering MvDenDaoSql.updateMvDenDto()");

            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_DEN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 12);

                int i = 0;
                // SET-clause values are bound first and the four WHERE-clause keys last, matching
                // the order in which the placeholders appear in SQL_UPDATE_MV_DEN.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_CNT", mvDenDto.BillCnt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mvDenDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mvDenDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "DEN_TOT", mvDenDto.DenTot);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvDenDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvDenDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvDenDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvDenDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_COIN", mvDenDto.BillCoin);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PAY_TYPE", mvDenDto.PayType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RECON_ID", mvDenDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UPD_CNT", mvDenDto.UpdCnt);

                _daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDenDaoSql.updateMvDenDto()-Data["
                + SerializationUtil.InvokeMethods(mvDenDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDenDaoSql.updateMvDenDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvDenDaoSql.updateMvDenDto()");
        }

        /// <summary>
        /// Deletes by the full key; a key with no row is a silent no-op because the affected-row
        /// count is not checked.
        /// </summary>
        public void deleteMvDenDto(String billCoin, String payType, int reconId, short updCnt)
        {
            logger.debug("Entering MvDenDaoSql.deleteMvDenDto()");
            // Built only for the failure log message, as in getMvDenDto.
            Dictionary<String, Object> param = new Dictionary<String, Object>();
            param.Add("billCoin", billCoin);
            param.Add("payType", payType);
            param.Add("reconId", reconId);
            param.Add("updCnt", updCnt);

            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_DEN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 4);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "BILL_COIN", billCoin);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UPD_CNT", updCnt);

                _daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDenDaoSql.deleteMvDenDto()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:"
                + e.Message);
                throw new Exception("Exception in MvDenDaoSql.deleteMvDenDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvDenDaoSql.deleteMvDenDto()");
        }

        /**
		 * Retrieve a data transfer object populated from a IDataReader
		 */
        private MvDenDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row by column name, so the caller must already have called
            // Read; null is returned only when no reader is passed in.
            MvDenDto dto = null;

            if (dr != null)
            {
                dto = new MvDenDto();
                // Every column read here must exist in the result set, which is why GET_DEN
                // selects constant placeholders such as 0 AS UPD_CNT and '' AS PAY_TYPE for values
                // its grouping discards.
                dto.BillCnt = _daoImpl.getIntValue(dr, "BILL_CNT");
                dto.BillCoin = _daoImpl.getStringValue(dr, "BILL_COIN");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.DenTot = _daoImpl.getDecimalValue(dr, "DEN_TOT");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                dto.ReconId = _daoImpl.getIntValue(dr, "RECON_ID");
                dto.UpdCnt = _daoImpl.getShortValue(dr, "UPD_CNT");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return dto;
        }

        /// <summary>
        /// method to get denomination records for a date from reconcile table
        /// </summary>
        public List<MvDenDto> getDenominationForReconcile(int reconid, String updCntStr, String payType)
        {
            logger.debug("Entering MvDenDaoSql().getDenominationForReconcile()");
            // Starts empty, so a reconcile id with no matching rows yields an empty list rather
            // than null.
            List<MvDenDto> denList = new List<MvDenDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            // Summarises denominations for one reconcile id and pay type: BILL_CNT and DEN_TOT are
            // summed per BILL_COIN and made non-negative with ABS, so rows of -3 and -2 bills give
            // 5, while 3 and -5 give 2.
            String fetchSQL = GET_DEN;
            // Holds the update-count values to bind, in the same order as the generated
            // placeholder names.
            List<String> updCnts = new List<String>();
            try
            {
                // A blank updCntStr adds no UPD_CNT filter, so rows with any update count are
                // summed.
                if (StringUtil.isNotBlank(updCntStr))
                {
                    List<String> updCntNames = new List<String>();
                    foreach (String token in updCntStr.Split(','))
                    {
                        String value = token.Trim();
                        if (value.Length == 0) continue;
                        // The index is taken from updCnts.Count before the add, so names stay
                        // contiguous when empty tokens are skipped: "3,,5" yields @UPD_CNT0 and
                        // @UPD_CNT1 bound to "3" and "5".
                        updCntNames.Add("@UPD_CNT" + updCnts.Count);
                        updCnts.Add(value);
                    }
                    // For "3, 5" this appends " AND UPD_CNT IN ( @UPD_CNT0,@UPD_CNT1 ) "; each
                    // value becomes a bound parameter rather than text spliced into the SQL.
                    fetchSQL = fetchSQL + " AND UPD_CNT IN ( " + String.Join(",", updCntNames) + " ) ";
                }
                // The optional filter has to be appended before this clause because WHERE
                // conditions cannot follow GROUP BY; rows come back with the highest BILL_COIN
                // value first.
                fetchSQL = fetchSQL + " GROUP BY RECON_ID,BILL_COIN ORDER BY BILL_COIN DESC ";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, fetchSQL);

                // Two fixed parameters plus one per parsed update count, for example four for "3,
                // 5".
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2 + updCnts.Count);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RECON_ID", reconid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PAY_TYPE", payType);
                for (int j = 0; j < updCnts.Count; j++)
                {
                    // Values are bound as the trimmed strings taken from updCntStr, under names
                    // matching the placeholders without the @ prefix.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "UPD_CNT" + j, updCnts[j]);
                }

                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();

                // With RECON_ID fixed by the WHERE clause, each grouped row stands for one
                // BILL_COIN and becomes one DTO, kept in query order.
                while (dr.Read())
                {
                    denList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this logs the full exception text rather than the
                // input values.
                logger.fatal("Exception in MvDenDaoSql().getDenominationForReconcile():" + e.ToString());

                throw new Exception("Exception in MvDenDaoSql().getDenominationForReconcile():" + e.Message, e);
            }
            finally
            {
                // Each resource is released and its variable cleared: the command is disposed
                // first, then the reader is closed, then the connection.
                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }
                if (dr != null)
                {
                    dr.Close();
                    dr = null;
                }
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
            logger.debug("Exiting MvDenDaoSql().getDenominationForReconcile()");
            return denList;
        }
    }
}
