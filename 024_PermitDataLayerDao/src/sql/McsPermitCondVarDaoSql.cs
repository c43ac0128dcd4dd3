/*
 * Reads and writes rows of coo.MCS_PERMIT_COND_VAR, where each row pairs a condition id and
 * version with a variable id and sequence number. Every public method opens its own connection,
 * binds named parameters from the DTO or its arguments, runs one statement, and closes the command
 * and connection in finally. The lookup, update and delete select rows by condition id and version
 * alone. So update and delete act on every row of that condition, while the read maps only the
 * first. A DbException is logged at fatal level with the input values and rethrown wrapped in a
 * plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitCondVarDao with the BasicDaoSql helpers and adds no instance fields, so
    /// calls share nothing but the static logger.
    /// </summary>
    public class McsPermitCondVarDaoSql : BasicDaoSql, McsPermitCondVarDao
    {
        private static AppLogger logger = new AppLogger(typeof (McsPermitCondVarDaoSql));

        /*------------------------------------------- Sql -------------------------------------*/

        // Insert
        private static string SQL_INSERT_MCS_PERMIT_COND_VAR =
        @"Insert into coo.MCS_PERMIT_COND_VAR
            (COND_ID,
             COND_VERSION,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             VAR_ID,
             VAR_SEQ)
            values
            (@COND_ID,
             @COND_VERSION,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @VAR_ID,
             @VAR_SEQ)";

        // Get 
        private static string SQL_GET_MCS_PERMIT_COND_VAR =
        @"Select * from coo.MCS_PERMIT_COND_VAR
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION";

        // Update
        private static string SQL_UPDATE_MCS_PERMIT_COND_VAR =
        @"Update coo.MCS_PERMIT_COND_VAR
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                VAR_ID = @VAR_ID,
                VAR_SEQ = @VAR_SEQ
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
";

        // Delete
        private static string SQL_DELETE_MCS_PERMIT_COND_VAR =
        @"Delete from coo.MCS_PERMIT_COND_VAR
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION";

        /*---------------------------------------- Methods ----------------------------------------*/
        public void insertMcsPermitCondVarDto(McsPermitCondVarDto mcsPermitCondVarDto)
        {
            // Inserts one row with all six columns from the DTO; LAST_UPD_TS and LAST_UPD_USERID
            // must already be set by the caller. A null DTO fails with NullReferenceException,
            // which bypasses the DbException catch and is neither logged nor wrapped.
            logger.debug("Entering McsPermitCondVarDaoSql.insertMcsPermitCondVarDto()");

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_COND_VAR);
                // There are six slots, one per populate call below; a seventh call without raising
                // this count throws IndexOutOfRangeException.
                DbParameter[] dbParameters = this.CreateDBParameter(command, 6);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", mcsPermitCondVarDto.CondId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", mcsPermitCondVarDto.CondVersion);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_TS", mcsPermitCondVarDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_USERID", mcsPermitCondVarDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[arg++], "VAR_ID", mcsPermitCondVarDto.VarId);
                this.PopulateDBParameter(dbParameters[arg++], "VAR_SEQ", mcsPermitCondVarDto.VarSeq);

                command.Parameters.AddRange(dbParameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods renders the DTO's values so the log shows what failed
                // to insert.
                logger.fatal("Exception in McsPermitCondVarDaoSql.insertMcsPermitCondVarDto()-Data[" +
                            StringUtil.InvokeMethods(mcsPermitCondVarDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondVarDaoSql.insertMcsPermitCondVarDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondVarDaoSql.insertMcsPermitCondVarDto()");
        }

        // Get one
        public McsPermitCondVarDto getMcsPermitCondVarDto(int condId, int condVersion)
        {
            // Returns the first row for the condition id and version, or null if there is none.
            // The WHERE clause leaves out VAR_ID and VAR_SEQ, so a condition with three variable
            // rows still yields one DTO, whichever row the database returns first.
            logger.debug("Entering McsPermitCondVarDaoSql.getMcsPermitCondVarDto()");
            // This dictionary is used only to describe the inputs in the fatal log line.
            Dictionary<string, dynamic> dtoParameters = new Dictionary<string, dynamic>();
            dtoParameters.Add("condId", condId);
            dtoParameters.Add("condVersion", condVersion);

            McsPermitCondVarDto mcsPermitCondVarDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_GET_MCS_PERMIT_COND_VAR);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 2);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", condId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", condVersion);

                command.Parameters.AddRange(dbParameters);

                dr = command.ExecuteReader();
                // There is a single Read, so any further matching rows are left unread when the
                // reader is closed.
                if (dr.Read())
                {
                    mcsPermitCondVarDto = this.rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondVarDaoSql.getMcsPermitCondVarDto()-Data[" +
                            StringUtil.GiveStringOfParas(dtoParameters) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondVarDaoSql.getMcsPermitCondVarDto():" + e.Message, e);
            }
            finally
            {
                // Command, reader and connection are each released only if assigned, since an
                // exception in getDatabaseConnection, CreateDBCommand or ExecuteReader leaves the
                // later ones null.
                if (command != null)
                {
                    command.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondVarDaoSql.getMcsPermitCondVarDto()");
            return mcsPermitCondVarDto;
        }

        // Update
        public void updateMcsPermitCondVarDto(McsPermitCondVarDto mcsPermitCondVarDto)
        {
            // Sets LAST_UPD_TS, LAST_UPD_USERID, VAR_ID and VAR_SEQ on every row whose COND_ID and
            // COND_VERSION match the DTO. For example, if two rows share condition 5 version 1,
            // both end up with the same VAR_ID and VAR_SEQ. Zero matches raise nothing.
            logger.debug("Entering McsPermitCondVarDaoSql.updateMcsPermitCondVarDto()");

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_COND_VAR);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 6);

                // The four SET values come first and the two WHERE keys last, each tied to its
                // placeholder by name; the count of six above must stay equal to the number of
                // these calls.
                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_TS", mcsPermitCondVarDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_USERID", mcsPermitCondVarDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[arg++], "VAR_ID", mcsPermitCondVarDto.VarId);
                this.PopulateDBParameter(dbParameters[arg++], "VAR_SEQ", mcsPermitCondVarDto.VarSeq);
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", mcsPermitCondVarDto.CondId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", mcsPermitCondVarDto.CondVersion);

                command.Parameters.AddRange(dbParameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondVarDaoSql.updateMcsPermitCondVarDto()-Data[" +
                            StringUtil.InvokeMethods(mcsPermitCondVarDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondVarDaoSql.updateMcsPermitCondVarDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondVarDaoSql.updateMcsPermitCondVarDto()");
        }

        // Delete
        public void deleteMcsPermitCondVarDto(int condId, int condVersion)
        {
            // Deletes all rows for the condition id and version, however many variables they hold;
            // finding none is not an error.
            logger.debug("Entering McsPermitCondVarDaoSql.deleteMcsPermitCondVarDto()");

            Dictionary<string, dynamic> dtoParameters = new Dictionary<string, dynamic>();
            dtoParameters.Add("condId", condId);
            dtoParameters.Add("condVersion", condVersion);

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_COND_VAR);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 2);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", condId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", condVersion);

                command.Parameters.AddRange(dbParameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondVarDaoSql.deleteMcsPermitCondVarDto()-Data[" +
                            StringUtil.GiveStringOfParas(dtoParameters) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondVarDaoSql.deleteMcsPermitCondVarDto():" + e.Message,
                    e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondVarDaoSql.deleteMcsPermitCondVarDto()");
        }

        /*---------------------------------------- Utility ----------------------------------------*/
        private McsPermitCondVarDto rsToDto(DbDataReader dr)
        {
            // Builds a fresh DTO from the reader's current row, reading columns by name, so it
            // must follow a Read that returned true. It returns null only for a null reader.
            McsPermitCondVarDto mcsPermitCondVarDto = null;
            if (dr != null)
            {
                mcsPermitCondVarDto = new McsPermitCondVarDto();
                mcsPermitCondVarDto.CondId = this.getIntValue(dr, "COND_ID");
                mcsPermitCondVarDto.CondVersion = this.getIntValue(dr, "COND_VERSION");
                mcsPermitCondVarDto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitCondVarDto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitCondVarDto.VarId = this.getIntValue(dr, "VAR_ID");
                mcsPermitCondVarDto.VarSeq = this.getIntValue(dr, "VAR_SEQ");
            }
            return mcsPermitCondVarDto;
        }
    }
}
