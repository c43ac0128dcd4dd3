/*
 * Reads and writes rows of the MV_DEPOSIT_PAY_TYPE_HIST table, which hold deposit and
 * reconciliation totals in CAD and USD for one pay type of a deposit. Every public method gets a
 * fresh connection and command from the injected _daoImpl, binds values to named placeholders,
 * runs one statement, and releases the command and connection in a finally block. A row is
 * addressed by the trio DEP_ID, PAY_TYPE and UID1; insert first draws UID1 from a database
 * sequence when the DTO carries 0, and get maps the matched row back through rsToDto. Any failure
 * is logged with the input data and rethrown as a plain Exception wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Dao layer for the table MV_DEPOSIT_PAY_TYPE_HIST
    /// </summary> 
    public class MvDepositPayTypeHistDaoSql : BasicDao, MvDepositPayTypeHistDao
    {
        /// <summary>
        /// Built once, when the class's static fields are initialized, with the schema prefix
        /// joined in front of the table name. The insert method fills its 14 parameters in exactly
        /// this placeholder order, so adding a column means adding it to both lists here, adding a
        /// PopulateIDbDataParameter call in the same position, and raising the count passed to
        /// CreateIDbDataParameter.
        /// </summary>
        private static string SQL_INSERT_MV_DEPOSIT_PAY_TYPE_HIST = "Insert into " + SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE_HIST\r\n" +
            "            (CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             DEP_ID,\r\n" +
            "             HIST_TS,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             PAY_TYPE,\r\n" +
            "             TOTAL_DEPOSIT_AMT_CAD,\r\n" +
            "             TOTAL_DEPOSIT_AMT_USD,\r\n" +
            "             TOTAL_RECON_AMT_CAD,\r\n" +
            "             TOTAL_RECON_AMT_USD,\r\n" +
            "             UID1,\r\n" +
            "             WORKSTATION_ID)\r\n" +
            "            values\r\n" +
            "            ( @CREATE_TS,\r\n" +
            "                    @CREATE_USERID,\r\n" +
            "                    @DEP_ID,\r\n" +
            "                    @HIST_TS,\r\n" +
            "                    @LAST_UPD_TS,\r\n" +
            "                    @LAST_UPD_USERID,\r\n" +
            "                    @OFFICE_ID,\r\n" +
            "                    @PAY_TYPE,\r\n" +
            "                    @TOTAL_DEPOSIT_AMT_CAD,\r\n" +
            "                    @TOTAL_DEPOSIT_AMT_USD,\r\n" +
            "                    @TOTAL_RECON_AMT_CAD,\r\n" +
            "                    @TOTAL_RECON_AMT_USD,\r\n" +
            "                    @UID1,\r\n" +
            "                    @WORKSTATION_ID)";

        /// <summary>
        /// Matches on all three key columns; because rsToDto reads each column by name, the column
        /// order returned by the star select does not matter, but a renamed column would break the
        /// mapping.
        /// </summary>
        private static string SQL_GET_MV_DEPOSIT_PAY_TYPE_HIST = "Select * from " + SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE_HIST\r\n" +
            "            where DEP_ID = @DEP_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UID1 = @UID1";

        /// <summary>
        /// Overwrites every non-key column, including CREATE_TS and CREATE_USERID, so a caller must
        /// pass the row's original creation values or they are replaced; the three key columns only
        /// select the row and are never changed. If no row matches, nothing is written and no error
        /// is raised, since the affected-row count is not checked.
        /// </summary>
        private static string SQL_UPDATE_MV_DEPOSIT_PAY_TYPE_HIST = "Update " + SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE_HIST\r\n" +
            "            set CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                HIST_TS = @HIST_TS,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                TOTAL_DEPOSIT_AMT_CAD = @TOTAL_DEPOSIT_AMT_CAD,\r\n" +
            "                TOTAL_DEPOSIT_AMT_USD = @TOTAL_DEPOSIT_AMT_USD,\r\n" +
            "                TOTAL_RECON_AMT_CAD = @TOTAL_RECON_AMT_CAD,\r\n" +
            "                TOTAL_RECON_AMT_USD = @TOTAL_RECON_AMT_USD,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "            where DEP_ID = @DEP_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UID1 = @UID1\r\n";

        /// <summary>
        /// Removes at most the rows matching the full key; a key with no match deletes nothing and
        /// does not raise an error.
        /// </summary>
        private static string SQL_DELETE_MV_DEPOSIT_PAY_TYPE_HIST = "Delete from " + SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE_HIST\r\n" +
            "            where DEP_ID = @DEP_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UID1 = @UID1";

        /// <summary>
        /// Uses the SQL Server NEXT VALUE FOR form, so each execution consumes a new value even if
        /// the insert that follows fails; the result column is aliased seq, which is the name
        /// getMvDepositPayTypeHistHistUIdSeq reads.
        /// </summary>
        private static string GET_CD_RECON_HIST_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_DEPOSIT_PAY_TYPE_HIST__UID1 AS seq";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="daoImpl"></param>
        public MvDepositPayTypeHistDaoSql(IDao daoImpl)
        {
            // The injected IDao is the only source of connections, commands, parameter objects and
            // typed column readers for every method below, so each call's database behavior
            // depends on that implementation.
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(MvDepositPayTypeHistDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Insert one record in table MV_DEPOSIT_PAY_TYPE_HIST
        /// </summary>
        /// <param name="mvDepositPayTypeHistDto">Dto object which contains one table record</param>
        /// <exception cref="Exception">When error happens</exception>
        public void insertMvDepositPayTypeHistDto(MvDepositPayTypeHistDto mvDepositPayTypeHistDto)
        {
            logger.debug("Entering MvDepositPayTypeHistDaoSql.insertMvDepositPayTypeHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // A Uid of 0 is taken to mean no key yet; the sequence is read on its own
                // connection before the insert connection is opened, and the value is written back
                // into the caller's DTO, so after a successful call the caller holds the new UID1.
                if (mvDepositPayTypeHistDto.Uid == 0)
                {
                    mvDepositPayTypeHistDto.Uid = getMvDepositPayTypeHistHistUIdSeq();
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_DEPOSIT_PAY_TYPE_HIST);
                // The count of 14 must equal the number of placeholders in the insert statement;
                // parameterIndex++ walks the array in the order below, which mirrors the VALUES
                // list.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 14);

                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS", mvDepositPayTypeHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID", mvDepositPayTypeHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "DEP_ID", mvDepositPayTypeHistDto.DepId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "HIST_TS", mvDepositPayTypeHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", mvDepositPayTypeHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", mvDepositPayTypeHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", mvDepositPayTypeHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "PAY_TYPE", mvDepositPayTypeHistDto.PayType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_DEPOSIT_AMT_CAD", mvDepositPayTypeHistDto.TotalDepositAmtCad);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_DEPOSIT_AMT_USD", mvDepositPayTypeHistDto.TotalDepositAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_RECON_AMT_CAD", mvDepositPayTypeHistDto.TotalReconAmtCad);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_RECON_AMT_USD", mvDepositPayTypeHistDto.TotalReconAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", mvDepositPayTypeHistDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", mvDepositPayTypeHistDto.WorkstationId);

                // Parameters are attached only after all are filled, so the command runs with the
                // complete set.
                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line includes the DTO rendered by SerializationUtil.InvokeMethods, so
                // the failing values can be traced; the rethrow keeps the original as the inner
                // exception.
                logger.fatal("Exception in MvDepositPayTypeHistDaoSql.insertMvDepositPayTypeHistDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositPayTypeHistDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDepositPayTypeHistDaoSql.insertMvDepositPayTypeHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; if the sequence lookup threw, conn and cmd are
                // still null here and the checks skip them.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvDepositPayTypeHistDaoSql.insertMvDepositPayTypeHistDto()");
        }

        /// <summary>
        /// Retrieve one record in table MV_DEPOSIT_PAY_TYPE_HIST
        /// </summary>
        /// <param name="depId">primary key</param>
        /// <param name="payType">primary key</param>
        /// <param name="uid">primary key</param>
        /// <returns>A Dto object which contains the record was retrieved, otherwise null is returned</returns>
        /// <exception cref="Exception">When error happens</exception>
        public MvDepositPayTypeHistDto getMvDepositPayTypeHistDto(int depId, string payType, int uid)
        {
            logger.debug("Entering MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistDto()");
            // This dictionary is not sent to the database; it exists only so the catch block can
            // log the key values that were asked for.
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("depId", depId);
            parameters.Add("payType", payType);
            parameters.Add("uid", uid);

            MvDepositPayTypeHistDto mvDepositPayTypeHistDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_DEPOSIT_PAY_TYPE_HIST);
                // Three parameters, one per key column, filled in the same order as the WHERE
                // clause.
                IDbDataParameter[] parameterRays = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "DEP_ID", depId);
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "UID1", uid);

                _daoImpl.AddRange(cmd, parameterRays);
                dr = cmd.ExecuteReader();

                // Only the first row is read; with a full key match at most one row is expected,
                // and when none is found the method returns null rather than throwing.
                if (dr.Read())
                {
                    mvDepositPayTypeHistDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new Exception("Exception in MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistDto():" + e.Message, e);
            }
            finally
            {
                // The command, reader and connection are each released only if they were created,
                // so a failure while opening the connection still reaches the rethrow cleanly.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistDto()");
            return mvDepositPayTypeHistDto;
           
        }

        /// <summary>
        /// Update one record in table MV_DEPOSIT_PAY_TYPE_HIST
        /// </summary>
        /// <param name="mvDepositPayTypeHistDto">Dto object which contains one table record</param>
        /// <exception cref="Exception">When error happens</exception>
        public void updateMvDepositPayTypeHistDto(MvDepositPayTypeHistDto mvDepositPayTypeHistDto)
        {
            logger.debug("Entering MvDepositPayTypeHistDaoSql.updateMvDepositPayTypeHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_DEPOSIT_PAY_TYPE_HIST);
                // The 14 parameters here follow the update statement's placeholder order, not the
                // insert's: the eleven SET values come first and DEP_ID, PAY_TYPE and UID1 come
                // last because they appear in the WHERE clause after the SET list. For example,
                // swapping the key block to the front would put DEP_ID in the first slot, where
                // CREATE_TS is expected.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 14);

                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS", mvDepositPayTypeHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID", mvDepositPayTypeHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "HIST_TS", mvDepositPayTypeHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", mvDepositPayTypeHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", mvDepositPayTypeHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", mvDepositPayTypeHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_DEPOSIT_AMT_CAD", mvDepositPayTypeHistDto.TotalDepositAmtCad);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_DEPOSIT_AMT_USD", mvDepositPayTypeHistDto.TotalDepositAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_RECON_AMT_CAD", mvDepositPayTypeHistDto.TotalReconAmtCad);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TOTAL_RECON_AMT_USD", mvDepositPayTypeHistDto.TotalReconAmtUsd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", mvDepositPayTypeHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "DEP_ID", mvDepositPayTypeHistDto.DepId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "PAY_TYPE", mvDepositPayTypeHistDto.PayType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UID1", mvDepositPayTypeHistDto.Uid);

                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Same logging and wrapping as insert, so the DTO values that failed to update
                // appear in the log.
                logger.fatal("Exception in MvDepositPayTypeHistDaoSql.updateMvDepositPayTypeHistDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositPayTypeHistDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDepositPayTypeHistDaoSql.updateMvDepositPayTypeHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvDepositPayTypeHistDaoSql.updateMvDepositPayTypeHistDto()");
        }

        /// <summary>
        /// Delete one record in table MV_DEPOSIT_PAY_TYPE_HIST
        /// </summary>
        /// <param name="depId">primary key</param>
        /// <param name="payType">primary key</param>
        /// <param name="uid">primary key</param>
        /// <exception cref="Exception">When error happens</exception>
        public void deleteMvDepositPayTypeHistDto(int depId, string payType, int uid)
        {
            logger.debug("Entering MvDepositPayTypeHistDaoSql.deleteMvDepositPayTypeHistDto()");
            // As in get, the dictionary only feeds the error log with the key that was to be
            // deleted.
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("depId", depId);
            parameters.Add("payType", payType);
            parameters.Add("uid", uid);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_DEPOSIT_PAY_TYPE_HIST);
                IDbDataParameter[] parameterRays = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "DEP_ID", depId);
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(parameterRays[parameterIndex++], "UID1", uid);

                _daoImpl.AddRange(cmd, parameterRays);
                // The affected-row count is discarded, so deleting a missing key ends the same way
                // as deleting an existing one.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvDepositPayTypeHistDaoSql.deleteMvDepositPayTypeHistDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new Exception("Exception in MvDepositPayTypeHistDaoSql.deleteMvDepositPayTypeHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvDepositPayTypeHistDaoSql.deleteMvDepositPayTypeHistDto()");
        }

        /// <summary>
        /// Convert from IDataRecord to Dto Object
        /// </summary>
        /// <param name="dr">A record contains one result set</param>
        /// <returns>A filled Dto object</returns>
        private MvDepositPayTypeHistDto rsToDto(IDataReader dr)
        {
            // Called only from get after a successful Read, so the reader is positioned on a row;
            // a null reader yields a null DTO.
            MvDepositPayTypeHistDto mvDepositPayTypeHistDto = null;

            if (dr != null)
            {
                mvDepositPayTypeHistDto = new MvDepositPayTypeHistDto();

                // Each column is read by name through a typed helper of _daoImpl, so how a
                // database NULL becomes a DTO value is decided by those helpers; Uid is filled
                // from the UID1 column.
                mvDepositPayTypeHistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvDepositPayTypeHistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvDepositPayTypeHistDto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
                mvDepositPayTypeHistDto.HistTs = _daoImpl.getDateTimeValue(dr, "HIST_TS");
                mvDepositPayTypeHistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvDepositPayTypeHistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvDepositPayTypeHistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvDepositPayTypeHistDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                mvDepositPayTypeHistDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_CAD");
                mvDepositPayTypeHistDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_USD");
                mvDepositPayTypeHistDto.TotalReconAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_CAD");
                mvDepositPayTypeHistDto.TotalReconAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_USD");
                mvDepositPayTypeHistDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mvDepositPayTypeHistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return mvDepositPayTypeHistDto;
        }

        /// <summary>
        /// Inner method, to read sequence
        /// </summary>
        /// <returns>The sequence number just assigned</returns>
        /// <exception cref="Exception">When error happens</exception>
        private int getMvDepositPayTypeHistHistUIdSeq()
        {
            logger.debug("Entering MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistHistUIdSeq()");

            // Stays 0 if the sequence query returns no row, and that 0 is what the caller would
            // then use as the key.
            int newUid = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // No parameters are needed; the statement only asks the sequence for its next
                // value.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CD_RECON_HIST_ID_SEQ);
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    // Convert.ToInt32 turns the sequence value into an int; a value outside the
                    // int range raises OverflowException, which the catch below logs and wraps.
                    newUid = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this logs the full exception text including its stack
                // trace, since there is no input data to report.
                logger.fatal("Exception in MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistHistUIdSeq():" + e?.ToString());
                throw new Exception("Exception in MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistHistUIdSeq():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvDepositPayTypeHistDaoSql.getMvDepositPayTypeHistHistUIdSeq()");
            return newUid;
        }

    }
}
