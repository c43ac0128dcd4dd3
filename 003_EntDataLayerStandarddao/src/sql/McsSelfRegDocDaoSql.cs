/*
 * Stores and reads document rows in the MCS_SELF_REG_DOC table. It can insert, update or delete
 * one row keyed by DOC_NBR, fetch one row by DOC_NBR or every row for a SELF_REG_UID1, and draw
 * the next number from a database sequence. Each public method follows one pattern: get a
 * connection from the injected IDao, build a command from a static SQL string, fill named
 * parameters through IDao helpers, execute, then dispose the command and close the connection in
 * finally. Read paths map rows through rsToDto. Failures are logged with the input data and
 * rethrown wrapped, keeping the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsSelfRegDocDao on top of BasicDao, whose inherited members (_daoImpl, logger,
    /// _isInitialized, SCHEMA_TRANS) carry all shared state; no state is kept between calls beyond
    /// these.
    /// </summary>
    public class McsSelfRegDocDaoSql : BasicDao, McsSelfRegDocDao
    {

        #region Sql Strings
        /// <summary>
        /// The column list and the @-parameter list must stay the same length and in the same
        /// order, and every @ name must match a name passed to PopulateIDbDataParameter in
        /// insertMcsSelfRegDocDto, or the insert fails or writes to the wrong column.
        /// </summary>
        private static string SQL_INSERT_MCS_SELF_REG_DOC = "Insert into " + SCHEMA_TRANS + ".MCS_SELF_REG_DOC\r\n" +
            "            (CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             DOC_NBR,\r\n" +
            "             DOC_TYPE,\r\n" +
            "             FILE_NAME,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             PATH,\r\n" +
            "             SELF_REG_UID1,\r\n" +
            "             WORKSTATION_ID)\r\n" +
            "            values\r\n" +
            "            (@CREATE_TS,\r\n" +
            "             @CREATE_USERID,\r\n" +
            "             @DOC_NBR,\r\n" +
            "             @DOC_TYPE,\r\n" +
            "             @FILE_NAME,\r\n" +
            "             @LAST_UPD_TS,\r\n" +
            "             @LAST_UPD_USERID,\r\n" +
            "             @OFFICE_ID,\r\n" +
            "             @PATH,\r\n" +
            "             @SELF_REG_UID1,\r\n" +
            "             @WORKSTATION_ID)";


        /// <summary>
        /// Returns a single column aliased seq, so getSelfRegDocNbrSeqId can read it with
        /// ExecuteScalar; each execution advances the sequence even if the caller never uses the
        /// value.
        /// </summary>
        private static string SQL_GET_MCS_SELF_REG_DOC_NBR = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_SELF_REG_DOC__DOC_NBR AS seq";

        /// <summary>
        /// Select * means rsToDto depends on the result containing every column it reads by name; a
        /// missing column would surface as a read failure there.
        /// </summary>
        private static string SQL_GET_MCS_SELF_REG_DOC = "Select * from " + SCHEMA_TRANS + ".MCS_SELF_REG_DOC\r\n" +
            "            where DOC_NBR = @DOC_NBR";

        /// <summary>
        /// DOC_NBR is only in the where clause, so the key itself can never be changed through this
        /// statement; all ten other columns are overwritten, including CREATE_TS and CREATE_USERID,
        /// so the DTO must carry their current values.
        /// </summary>
        private static string SQL_UPDATE_MCS_SELF_REG_DOC = "Update " + SCHEMA_TRANS + ".MCS_SELF_REG_DOC\r\n" +
            "            set CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                DOC_TYPE = @DOC_TYPE,\r\n" +
            "                FILE_NAME = @FILE_NAME,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                PATH = @PATH,\r\n" +
            "                SELF_REG_UID1 = @SELF_REG_UID1,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "            where DOC_NBR = @DOC_NBR\r\n";


        private static string SQL_DELETE_MCS_SELF_REG_DOC = "Delete from " + SCHEMA_TRANS + ".MCS_SELF_REG_DOC\r\n" +
            "            where DOC_NBR = @DOC_NBR";


        /// <summary>
        /// Unlike the single-row query, this one may match zero or many rows.
        /// </summary>
        private static string SQL_GET_MCS_SELF_REG_DOC_LIST = "Select * from " + SCHEMA_TRANS + ".MCS_SELF_REG_DOC\r\n" +
            "            where SELF_REG_UID1 = @SELF_REG_UID1";

        #endregion Sql Strings

        #region Constructors/Factory Methods
        /// <summary>
        /// The injected IDao supplies connections, commands, parameters and typed column readers
        /// for every method here.
        /// </summary>
        public McsSelfRegDocDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsSelfRegDocDaoSql));
            _isInitialized = true;
        }

        #endregion Constructors/Factory Methods

        #region Methods


        public void insertMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto)
        {
            logger.debug("Entering McsSelfRegDocDaoSql.insertMcsSelfRegDocDto()");

            IDbConnection cn = null;
            IDbCommand command = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(cn, SQL_INSERT_MCS_SELF_REG_DOC);

                // Allocates exactly 11 parameters for the 11 placeholders; adding a column means
                // raising this count and adding one more Populate call, or the index i runs past
                // the array.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 11);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsSelfRegDocDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsSelfRegDocDto.CreateUserid);
                // DOC_NBR is written exactly as the DTO carries it, so the caller must set it
                // beforehand; getSelfRegDocNbrSeqId is the shown source of a fresh value.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", mcsSelfRegDocDto.DocNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_TYPE", mcsSelfRegDocDto.DocType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NAME", mcsSelfRegDocDto.FileName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsSelfRegDocDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsSelfRegDocDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsSelfRegDocDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PATH", mcsSelfRegDocDto.Path);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SELF_REG_UID1", mcsSelfRegDocDto.SelfRegUid1);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsSelfRegDocDto.WorkstationId);
                _daoImpl.AddRange(command, parms);

                // The affected-row count is not checked, so success means only that no exception
                // was raised.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // SerializationUtil.InvokeMethods renders the DTO into the log line, so a failed
                // insert can be traced back to its input values.
                logger.fatal("Exception in McsSelfRegDocDaoSql.insertMcsSelfRegDocDto()-Data[" + SerializationUtil.InvokeMethods(mcsSelfRegDocDto) + "]:" + ex.Message);
                // Wrapping keeps the provider exception as InnerException, so callers see a plain
                // Exception but can still inspect the original error.
                throw new Exception("Exception in McsSelfRegDocDaoSql.insertMcsSelfRegDocDto():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the connection is closed, and each is
                // null-checked because an exception may occur before it is assigned.
                if (command != null)
                    command.Dispose();
                if (cn != null)
                    cn.Close();
            }

            logger.debug("Exiting McsSelfRegDocDaoSql.insertMcsSelfRegDocDto()");
        }

        public int getSelfRegDocNbrSeqId()
        {
            logger.debug("Entering in McsSelfRegDocDaoSql.getSelfRegDocNbrSeqId()");
            IDbConnection cn = null;
            IDbCommand command = null;
            IDataReader reader = null;

            // The initial 1 is never returned: either ExecuteScalar replaces it or the catch
            // rethrows.
            int newDocNbr = 1;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                // Builds the command straight from the connection rather than through
                // _daoImpl.CreateIDbCommand, since this query takes no parameters.
                command = cn.CreateCommand();
                command.CommandText = SQL_GET_MCS_SELF_REG_DOC_NBR;

                // Convert.ToInt32 throws if the scalar is DBNull or does not fit in an int; for
                // example, a sequence value of 3000000000 would raise OverflowException here,
                // which the catch then wraps.
                newDocNbr = Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegDocDaoSql.getSelfRegDocNbrSeqId():" + ex.Message, ex);
                throw new Exception("Exception : McsSelfRegDocDaoSql.getSelfRegDocNbrSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (command != null)
                {
                    // Cancel is issued before Dispose so no work stays pending on the command when
                    // the connection closes.
                    command.Cancel();
                    command.Dispose();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Ending of McsSelfRegDocDaoSql.getSelfRegDocNbrSeqId()");
            return newDocNbr;
        }





        public McsSelfRegDocDto getMcsSelfRegDocDto(int docNbr)
        {
            logger.debug("Entering McsSelfRegDocDaoSql.getMcsSelfRegDocDto()");

            // The map exists only to render the input into the log message when the query fails.
            Dictionary<string, object> dtoMap = new Dictionary<string, object>();
            dtoMap.Add("docNbr", docNbr);

            McsSelfRegDocDto mcsSelfRegDocDto = null;

            IDbConnection cn = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(cn, SQL_GET_MCS_SELF_REG_DOC);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", docNbr);
                _daoImpl.AddRange(command, parms);

                reader = command.ExecuteReader();

                // Only the first row is read, and if none matches the method returns null rather
                // than throwing, so callers must handle a null result.
                if (reader.Read())
                {
                    mcsSelfRegDocDto = rsToDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegDocDaoSql.getMcsSelfRegDocDto()-Data[" + SerializationUtil.GiveStringOfParas(dtoMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegDocDaoSql.getMcsSelfRegDocDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (cn != null)
                    cn.Close();
            }
            // A lookup with no match is not an error; it still reaches this line and returns null.
            logger.debug("Exiting McsSelfRegDocDaoSql.getMcsSelfRegDocDto()");
            return mcsSelfRegDocDto;
        }

        public void updateMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto)
        {
            logger.debug("Entering McsSelfRegDocDaoSql.updateMcsSelfRegDocDto()");


            IDbConnection cn = null;
            IDbCommand command = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(cn, SQL_UPDATE_MCS_SELF_REG_DOC);

                // Ten SET parameters plus DOC_NBR for the where clause make 11; DOC_NBR is added
                // last, but binding is by name, so the order affects only the array index.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 11);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsSelfRegDocDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsSelfRegDocDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_TYPE", mcsSelfRegDocDto.DocType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NAME", mcsSelfRegDocDto.FileName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsSelfRegDocDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsSelfRegDocDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsSelfRegDocDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PATH", mcsSelfRegDocDto.Path);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SELF_REG_UID1", mcsSelfRegDocDto.SelfRegUid1);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsSelfRegDocDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", mcsSelfRegDocDto.DocNbr);
                _daoImpl.AddRange(command, parms);

                // If no row has this DOC_NBR the statement changes nothing and no error is raised,
                // because the returned row count is ignored.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegDocDaoSql.updateMcsSelfRegDocDto()-Data[" + SerializationUtil.InvokeMethods(mcsSelfRegDocDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegDocDaoSql.updateMcsSelfRegDocDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (cn != null)
                    cn.Close();
            }
            logger.debug("Exiting McsSelfRegDocDaoSql.updateMcsSelfRegDocDto()");
        }

        /// <summary>
        /// Deletes at most the one row with this DOC_NBR; a number that does not exist completes
        /// silently.
        /// </summary>
        public void deleteMcsSelfRegDocDto(int docNbr)
        {
            logger.debug("Entering McsSelfRegDocDaoSql.deleteMcsSelfRegDocDto()");

            Dictionary<string, object> dtoMap = new Dictionary<string, object>();
            dtoMap.Add("docNbr", docNbr);

            IDbConnection cn = null;
            IDbCommand command = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(cn, SQL_DELETE_MCS_SELF_REG_DOC);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", docNbr);
                _daoImpl.AddRange(command, parms);

                // As with update, zero affected rows is not reported to the caller.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegDocDaoSql.deleteMcsSelfRegDocDto()-Data[" + SerializationUtil.GiveStringOfParas(dtoMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegDocDaoSql.deleteMcsSelfRegDocDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (cn != null)
                    cn.Close();
            }
            logger.debug("Exiting McsSelfRegDocDaoSql.deleteMcsSelfRegDocDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO using the IDao typed readers, so the caller
        /// must have called Read() and received true first.
        /// </summary>
        private McsSelfRegDocDto rsToDto(IDataReader dr)
        {
            McsSelfRegDocDto mcsSelfRegDocDto = null;
            // A null reader yields a null DTO rather than an exception.
            if (dr != null)
            {
                mcsSelfRegDocDto = new McsSelfRegDocDto();

                mcsSelfRegDocDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsSelfRegDocDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                // DOC_NBR and SELF_REG_UID1 are read as integers, matching the int key parameters
                // the lookup methods take.
                mcsSelfRegDocDto.DocNbr = _daoImpl.getIntValue(dr, "DOC_NBR");
                mcsSelfRegDocDto.DocType = _daoImpl.getStringValue(dr, "DOC_TYPE");
                mcsSelfRegDocDto.FileName = _daoImpl.getStringValue(dr, "FILE_NAME");
                mcsSelfRegDocDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsSelfRegDocDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsSelfRegDocDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsSelfRegDocDto.Path = _daoImpl.getStringValue(dr, "PATH");
                mcsSelfRegDocDto.SelfRegUid1 = _daoImpl.getIntValue(dr, "SELF_REG_UID1");
                mcsSelfRegDocDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }
            return mcsSelfRegDocDto;
        }

        /// <summary>
        /// Collects every document row belonging to one SELF_REG_UID1 value.
        /// </summary>
        public List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1)
        {
            logger.debug("Entering McsSelfRegDocDaoSql.getMcsSelfRegDocDtos()");

            Dictionary<string, object> dtoMap = new Dictionary<string, object>();
            dtoMap.Add("selfRegUid1", selfRegUid1);


            // The list is created up front, so a value with no matching rows returns an empty
            // list, never null.
            List<McsSelfRegDocDto> mcsSelfRegDocDtos = new List<McsSelfRegDocDto>();

            IDbConnection cn = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(cn, SQL_GET_MCS_SELF_REG_DOC_LIST);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "SELF_REG_UID1", selfRegUid1);
                _daoImpl.AddRange(command, parms);

                reader = command.ExecuteReader();

                // Each row becomes its own DTO, in whatever order the database returns rows, since
                // the query has no ORDER BY.
                while (reader.Read())
                {
                    mcsSelfRegDocDtos.Add(rsToDto(reader));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSelfRegDocDaoSql.getMcsSelfRegDocDtos()-Data[" + SerializationUtil.GiveStringOfParas(dtoMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegDocDaoSql.getMcsSelfRegDocDtos():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (cn != null)
                    cn.Close();
            }
            logger.debug("Exiting McsSelfRegDocDaoSql.getMcsSelfRegDocDtos()");
            // The list is returned only after the reader, command and connection have been
            // released in finally, so it holds fully built DTOs with no open reader behind them.
            return mcsSelfRegDocDtos;
        }
        #endregion Methods
    }
}
