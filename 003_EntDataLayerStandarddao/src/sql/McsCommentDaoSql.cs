/*
 * Reads and writes rows of the MCS_COMMENT table in the SCHEMA_TRANS schema, keyed by COMMENT_NBR,
 * by handing all provider work to an injected IDao helper. Each public method gets its own
 * connection from the helper, builds a command from one of the SQL strings, fills named parameters
 * from a McsCommentDto or a number, and runs a single statement. The command and connection are
 * released in a finally block whether or not the statement succeeds. Any failure is logged as
 * fatal and rethrown as a new Exception that keeps the original as its inner exception. Lookups
 * turn the first returned row into a dto through rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Each method is self-contained and keeps no state between calls apart from the helper and
    /// logger set in the constructor, so the methods can be called in any order.
    /// </summary>
    public class McsCommentDaoSql : BasicDao, McsCommentDao
    {
        /// <summary>
        /// The nine @ placeholders must match the nine names passed to PopulateIDbDataParameter in
        /// insertMcsCommentDto. Adding a column means changing both places and the parameter count.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT = "Insert into " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            (ACCESS_LEVEL,
             APPLICATION_TYPE,
             COMMENT_NBR,
             COMMENT_TXT,
             DEL_ALLOWED,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOG_DEL,
             WORKSTATION_ID)
            values
            ( @ACCESS_LEVEL,
                    @APPLICATION_TYPE,
                    @COMMENT_NBR,
                    @COMMENT_TXT,
                    @DEL_ALLOWED,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @LOG_DEL,
                    @WORKSTATION_ID)";

        /// <summary>
        /// Selects every column, and rsToDto then reads the ones it needs by column name.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// Sets every column except COMMENT_NBR, which picks the row to change. When no row has
        /// that number the statement changes nothing, and this code reports no error.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT = "Update " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            set ACCESS_LEVEL = @ACCESS_LEVEL,
                APPLICATION_TYPE = @APPLICATION_TYPE,
                COMMENT_TXT = @COMMENT_TXT,
                DEL_ALLOWED = @DEL_ALLOWED,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOG_DEL = @LOG_DEL,
                WORKSTATION_ID = @WORKSTATION_ID
            where COMMENT_NBR = @COMMENT_NBR
";

        /// <summary>
        /// Removes the row with the given COMMENT_NBR. A number with no row is not treated as an
        /// error.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT = "Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// The helper, logger and initialized flag are not declared in this class, so they belong
        /// to BasicDao. The helper is stored unchecked, and a null one fails only when a method
        /// first uses it.
        /// </summary>
        public McsCommentDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCommentDaoSql));
            _isInitialized = true;
        }

        public void insertMcsCommentDto(McsCommentDto mcsCommentDto)
        {
            logger.debug("Entering McsCommentDaoSql.insertMcsCommentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_COMMENT);
                // The array size must equal the number of populate calls below. With one call too
                // many, parameters[idx++] runs past the end of the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 9);

                // idx moves forward once per call, so each value lands in the next free slot in
                // the order written.
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "ACCESS_LEVEL", mcsCommentDto.AccessLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "APPLICATION_TYPE", mcsCommentDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_NBR", mcsCommentDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_TXT", mcsCommentDto.CommentTxt);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "DEL_ALLOWED", mcsCommentDto.DelAllowed);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_TS", mcsCommentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_USERID", mcsCommentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LOG_DEL", mcsCommentDto.LogDel);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "WORKSTATION_ID", mcsCommentDto.WorkstationId);

                _daoImpl.AddRange(command, parameters);
                // The affected-row count that ExecuteNonQuery returns is discarded, so the caller
                // cannot tell whether a row was actually inserted.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The message is logged before wrapping, so the log gets an entry even if a caller
                // swallows the rethrown exception.
                logger.fatal("Exception in McsCommentDaoSql.insertMcsCommentDto():" + e.Message);
                throw new Exception("Exception in McsCommentDaoSql.insertMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure before the connection or command was created,
                // where the variables still hold their initial null.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.insertMcsCommentDto()");
        }

        /// <summary>
        /// Returns null when no row has the given number, so callers must check for null before
        /// using the result.
        /// </summary>
        public McsCommentDto getMcsCommentDto(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.getMcsCommentDto()");
            McsCommentDto mcsCommentDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_COMMENT);
                // One parameter, for the single placeholder in the WHERE clause.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);

                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_NBR", commentNbr);

                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();

                // Only the first row is mapped. Any further rows the query might return are left
                // unread.
                if (dr.Read())
                {
                    mcsCommentDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentDaoSql.getMcsCommentDto():" + e.Message);
                throw new Exception("Exception in McsCommentDaoSql.getMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                // The reader is closed before the connection. All three resources are released on
                // both the success and the failure path.
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.getMcsCommentDto()");
            return mcsCommentDto;
        }

        /// <summary>
        /// The dto must carry the COMMENT_NBR of an existing row, because that value alone picks
        /// which row is overwritten. All other columns are replaced with the dto's values,
        /// including ones the caller may not have set.
        /// </summary>
        public void updateMcsCommentDto(McsCommentDto mcsCommentDto)
        {
            logger.debug("Entering McsCommentDaoSql.updateMcsCommentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_COMMENT);
                // Nine parameters again: eight SET values plus the COMMENT_NBR key.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 9);

                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "ACCESS_LEVEL", mcsCommentDto.AccessLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "APPLICATION_TYPE", mcsCommentDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_TXT", mcsCommentDto.CommentTxt);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "DEL_ALLOWED", mcsCommentDto.DelAllowed);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_TS", mcsCommentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_USERID", mcsCommentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "LOG_DEL", mcsCommentDto.LogDel);
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "WORKSTATION_ID", mcsCommentDto.WorkstationId);
                // The key is bound last, after the SET values, matching where @COMMENT_NBR appears
                // in the statement.
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_NBR", mcsCommentDto.CommentNbr);

                _daoImpl.AddRange(command, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentDaoSql.updateMcsCommentDto():" + e.Message);
                throw new Exception("Exception in McsCommentDaoSql.updateMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.updateMcsCommentDto()");
        }


        /// <summary>
        /// Deletes the row for commentNbr. The structure is the same as insertMcsCommentDto, with
        /// one parameter.
        /// </summary>
        public void deleteMcsCommentDto(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.deleteMcsCommentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_COMMENT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);

                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[idx++], "COMMENT_NBR", commentNbr);

                _daoImpl.AddRange(command, parameters);
                // Rows affected are ignored here too, so deleting a missing number ends normally.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentDaoSql.deleteMcsCommentDto():" + e.Message);
                throw new Exception("Exception in McsCommentDaoSql.deleteMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.deleteMcsCommentDto()");
        }

        /// <summary>
        /// Maps the row the reader is positioned on, so the caller must already have called Read
        /// and had it return true. A null reader gives null rather than an exception.
        /// </summary>
        private McsCommentDto rsToDto(IDataReader dr)
        {
            McsCommentDto mcsCommentDto = null;
            if (dr != null)
            {
                mcsCommentDto = new McsCommentDto();
                mcsCommentDto.AccessLevel = _daoImpl.getStringValue(dr, "ACCESS_LEVEL");
                mcsCommentDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                // COMMENT_NBR is the only integer column, and LAST_UPD_TS below is the only date.
                // Every other column is read as a string.
                mcsCommentDto.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                mcsCommentDto.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                mcsCommentDto.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                mcsCommentDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsCommentDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsCommentDto.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                mcsCommentDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsCommentDto;
        }
    }
}
