/*
 * Reads and writes rows of the MCS_IR_AUDIT_DTL table under the SCHEMA prefix, turning each row
 * into a McsIrAuditDtlDto and back. Every public method follows the same path: get a connection
 * from the injected IDao, build a command from one of the static SQL strings, attach named
 * parameters, execute, and close the command and connection in a finally block. On any failure the
 * method logs the input data at fatal level and rethrows a plain Exception that wraps the
 * original. rsToDto is the single place where a reader row becomes a DTO, and both read methods go
 * through it.
 */
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
namespace IRPDataLayer.Standard.Dao
{
    public class McsIrAuditDtlDaoSql : BasicDao, McsIrAuditDtlDao
    {
        
       #region Insert statement
        /// <summary>
        /// The caller supplies UID in this insert rather than the database generating it, and the
        /// nine columns here must stay in step with the nine parameters created and filled in
        /// insertMcsIrAuditDtlDto.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDIT_DTL = "Insert into " + SCHEMA + ".MCS_IR_AUDIT_DTL("
                                                             + @"AMT,
             CREATE_TS,
             CREATE_USERID,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             UID,WORKSTATION_ID)
            values
            ( @AMT,
				@CREATE_TS,
				@CREATE_USERID,
				@JUR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@OFFICE_ID,
				@UID, @WORKSTATION_ID)";
        #endregion Insert statement
        
       #region Get by PK statement
        /// <summary>
        /// SELECT * is used, so column order does not matter to rsToDto, which asks for each of its
        /// nine columns by name.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDIT_DTL = @"SELECT *
                                                           FROM   " + SCHEMA + @".MCS_IR_AUDIT_DTL
                                                           WHERE  UID = @UID 
                                                           ";
        #endregion Get by PK statement
        
       #region Update statement
        /// <summary>
        /// Every non-key column is overwritten, including CREATE_TS and CREATE_USERID, so the DTO
        /// passed to updateMcsIrAuditDtlDto must carry the original creation values or they will be
        /// replaced.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDIT_DTL = "Update " + SCHEMA + ".MCS_IR_AUDIT_DTL" + @"
            set AMT = @AMT,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,WORKSTATION_ID= @WORKSTATION_ID
            where UID = @UID ";
        #endregion Update statement
        
       #region Delete by PK statement
        /// <summary>
        /// The number of affected rows is never checked, so deleting a UID that does not exist
        /// completes without error.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_AUDIT_DTL = "Delete from " + SCHEMA + ".MCS_IR_AUDIT_DTL" + @"
            where UID = @UID";
        #endregion Delete by PK statement
        /// <summary>
        /// Joins the header and detail tables on UID, filters by account, FL number and
        /// jurisdiction, and keeps only the row with the highest UID. For example, if UIDs 7 and 12
        /// both match, only the detail row for 12 comes back.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDIT_DTL_TRANSMITTAL = "SELECT TOP 1 B.* " + @"
                                                                     FROM " + SCHEMA + ".MCS_IR_AUDIT_HDR A, " + SCHEMA + @".MCS_IR_AUDIT_DTL B WHERE A.UID=B.UID AND 
                                                                     A.ACCOUNT_NBR= @ACCOUNT_NBR AND
                                                                     A.FL_NBR= @FL_NBR AND B.JUR= @JUR ORDER BY UID DESC";
        /// <summary>
        /// The IDao passed in supplies every connection, command, parameter and typed column read
        /// used by this class, so it must be non-null before any method is called.
        /// </summary>
        public McsIrAuditDtlDaoSql(IDao
        daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditDtlDaoSql));
            _isInitialized = true;
        }
        //insert MCS_IR_AUDIT_DTL
        public void insertMcsIrAuditDtlDto(McsIrAuditDtlDto mcsIrAuditDtlDto)
        {
            logger.debug("Entering McsIrAuditDtlDaoSql.insertMcsIrAuditDtlDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_AUDIT_DTL);
                // The count of 9 must equal the number of PopulateIDbDataParameter calls below,
                // because i++ fills the array slots in order. Adding a column means raising this
                // count, adding a Populate call, and changing the SQL text.
                IDbDataParameter[] parms =
                    _daoImpl.CreateIDbDataParameter(command, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "AMT", mcsIrAuditDtlDto.Amt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsIrAuditDtlDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsIrAuditDtlDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "JUR", mcsIrAuditDtlDto.Jur);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrAuditDtlDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrAuditDtlDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsIrAuditDtlDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", mcsIrAuditDtlDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsIrAuditDtlDto.WorkStationId);
                // Parameters are attached only after all nine are filled, and this must happen
                // before ExecuteNonQuery so that every @ name in the SQL has a value.
                _daoImpl.AddRange(command, parms);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the log so the failing values can be seen. The
                // new Exception keeps the original as its inner exception, but callers see only
                // the base Exception type.
                logger.fatal("Exception in McsIrAuditDtlDaoSql.insertMcsIrAuditDtlDto()-Data["
                             + SerializationUtil.InvokeMethods(mcsIrAuditDtlDto) + "]:"
                             + ex.Message);
                throw new Exception("Exception in McsIrAuditDtlDaoSql.insertMcsIrAuditDtlDto():" + ex.Message, ex);
            }
            finally
            {
                // This runs on both success and failure. The null checks cover a failure that
                // happens before the command or connection was assigned, such as
                // getDatabaseConnection throwing.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            // The exit message is logged only on success, because the throw in the catch block
            // skips this line.
            logger.debug("Exiting McsIrAuditDtlDaoSql.insertMcsIrAuditDtlDto()");
        }

        //get all MCS_IR_AUDIT_DTL
        public McsIrAuditDtlDto[] getMcsIrAuditDtlDtos(int uid)
        {
            // Returns every detail row for the given UID, as an empty array when none match. The
            // method returns normally or throws, and never returns null.
            logger.debug("Entering McsIrAuditDtlDaoSql.getMcsIrAuditDtlDtos()");
            // This dictionary exists only to describe the input in the failure log and is not sent
            // to the database.
            Dictionary<string, object> parameters = new Dictionary<string, object>() { { "uid", uid } };

            List<McsIrAuditDtlDto> mcsIrAuditDtlDtos = new List<McsIrAuditDtlDto>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_AUDIT_DTL);
                IDbDataParameter[] parms =
                    _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", uid);
                _daoImpl.AddRange(command, parms);
                dr = command.ExecuteReader();
                // Each Read advances to the next row, and rsToDto copies that row into a new DTO
                // before the next Read moves on.
                while (dr.Read())
                {
                    mcsIrAuditDtlDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditDtlDaoSql.getMcsIrAuditDtlDtos()-Data["
                             + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                             + ex.Message);
                throw new Exception("Exception in McsIrAuditDtlDaoSql.getMcsIrAuditDtlDtos():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                // The reader is closed in the finally block so the connection can be closed after
                // it on every path.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrAuditDtlDaoSql.getMcsIrAuditDtlDtos()");
            // The list is copied out to an array, so an empty result becomes a zero-length array.
            return mcsIrAuditDtlDtos.ToArray();
        }
        //get a MCS_IR_AUDIT_DTL  
        public McsIrAuditDtlDto getMcsIrAuditDtlDto(int accountNBR,short flNBR,string JUR)
        {
            // Finds the latest detail row for one account, FL number and jurisdiction by running
            // the TOP 1 join query.
            logger.debug("Entering McsIrAuditDtlDaoSql.getMcsIrAuditDtlDto()");
            Dictionary<string, object> parameters = new Dictionary<string, object>() { { "accountNBR", accountNBR }, { "flNBR", flNBR }, { "JUR", JUR } };

            // Starts as a freshly constructed DTO rather than null, so when no row matches the
            // caller gets this empty object. Callers must inspect its fields, for example Uid, to
            // tell that nothing was found.
            McsIrAuditDtlDto mcsIrAuditDtlDto = new McsIrAuditDtlDto();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_AUDIT_DTL_TRANSMITTAL);
                IDbDataParameter[] parms =
                    _daoImpl.CreateIDbDataParameter(command, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNBR);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNBR);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "JUR", JUR);
                _daoImpl.AddRange(command, parms);
                dr = command.ExecuteReader();
                // One Read is enough because the query already limits the result to a single row.
                if (dr.Read())
                {
                    mcsIrAuditDtlDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditDtlDaoSql.getMcsIrAuditDtlDto()-Data["
                             + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                             + ex.Message);
                throw new Exception("Exception in McsIrAuditDtlDaoSql.getMcsIrAuditDtlDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrAuditDtlDaoSql.getMcsIrAuditDtlDto()");
            return mcsIrAuditDtlDto;
        }
        //update MCS_IR_AUDIT_DTL
        public void updateMcsIrAuditDtlDto(McsIrAuditDtlDto mcsIrAuditDtlDto)
        {
            // Matches the row by the DTO's Uid and writes the other eight columns from the DTO.
            logger.debug("Entering McsIrAuditDtlDaoSql.updateMcsIrAuditDtlDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_AUDIT_DTL);
                IDbDataParameter[] parms =
                    _daoImpl.CreateIDbDataParameter(command, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "AMT", mcsIrAuditDtlDto.Amt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsIrAuditDtlDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsIrAuditDtlDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "JUR", mcsIrAuditDtlDto.Jur);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrAuditDtlDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrAuditDtlDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsIrAuditDtlDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", mcsIrAuditDtlDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsIrAuditDtlDto.WorkStationId);
                _daoImpl.AddRange(command, parms);
                // If no row has that UID the update changes nothing and no error is raised,
                // because the affected-row count is not checked.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditDtlDaoSql.updateMcsIrAuditDtlDto()-Data["
                             + SerializationUtil.InvokeMethods(mcsIrAuditDtlDto) + "]:"
                             + ex.Message);
                throw new Exception("Exception in McsIrAuditDtlDaoSql.updateMcsIrAuditDtlDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrAuditDtlDaoSql.updateMcsIrAuditDtlDto()");
        }
        //Delete MCS_IR_AUDIT_DTL 
        public void deleteMcsIrAuditDtlDto(int uid)
        {
            // Removes the detail row or rows whose UID matches the argument.
            logger.debug("Entering McsIrAuditDtlDaoSql.deleteMcsIrAuditDtlDto()");
            Dictionary<string, object> parameters = new Dictionary<string, object>() { { "uid", uid } };
 
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_AUDIT_DTL);
                IDbDataParameter[] parms =
                    _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", uid);
                _daoImpl.AddRange(command, parms);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditDtlDaoSql.deleteMcsIrAuditDtlDto()-Data["
                             + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                             + ex.Message);
                throw new Exception("Exception in McsIrAuditDtlDaoSql.deleteMcsIrAuditDtlDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrAuditDtlDaoSql.deleteMcsIrAuditDtlDto()");
        }
        /// <summary>
        /// Copies the nine known columns of the reader's current row into a new DTO, using the IDao
        /// typed getters for decimal, DateTime, string and int. It returns null only when the
        /// reader itself is null, and the callers here only invoke it after a successful Read, so
        /// it returns a populated DTO there.
        /// </summary>
        private McsIrAuditDtlDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrAuditDtlDaoSql.rsToDto()");
            McsIrAuditDtlDto mcsIrAuditDtlDto = null;
            if (dr != null)
            {
                mcsIrAuditDtlDto = new McsIrAuditDtlDto();
                // AMT is read as a decimal and CREATE_TS and LAST_UPD_TS as DateTime values, so
                // these columns' database types must match what these getters expect.
                mcsIrAuditDtlDto.Amt = _daoImpl.getDecimalValue(dr, "AMT");
                mcsIrAuditDtlDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrAuditDtlDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrAuditDtlDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mcsIrAuditDtlDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrAuditDtlDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrAuditDtlDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                // UID is read as an int, the same type that getMcsIrAuditDtlDtos and
                // deleteMcsIrAuditDtlDto take as their key argument.
                mcsIrAuditDtlDto.Uid = _daoImpl.getIntValue(dr, "UID");
                mcsIrAuditDtlDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
             }
            logger.debug("Exiting McsIrAuditDtlDaoSql.rsToDto()");
            return mcsIrAuditDtlDto;
        }
    }
}
