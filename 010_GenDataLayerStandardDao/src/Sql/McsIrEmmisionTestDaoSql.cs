/*
 * Reads and writes rows of two tables in the SCHEMA_TRANS schema: a control table keyed by
 * CONTROL_UID, and a record table keyed by UID whose rows also carry a CONTROL_UID. The class also
 * answers maximum-value lookups over both tables. Every method takes the same path: it gets a
 * connection and command from the injected IDao, fills a fixed-size parameter array by placeholder
 * name, executes the command, and releases the command and connection in a finally block. Query
 * results are mapped to DTOs by rsToDtoCtrl or rsToDto. The only state shared across calls is the
 * IDao and the logger, and each call gets its own connection from the IDao.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Extends BasicDao and implements the McsIrEmmisionTestDao contract. SCHEMA_TRANS, _daoImpl,
    /// logger and _isInitialized are used below without being declared in this class, so they come
    /// from the BasicDao base.
    /// </summary>
    public class McsIrEmmisionTestDaoSql : BasicDao, McsIrEmmisionTestDao
    {
        /// <summary>
        /// The IDao passed in is the only route to the database. Every method gets its connection,
        /// command, parameters and column readers from it. If it is null, each later call fails
        /// inside its try block and surfaces as a wrapped exception.
        /// </summary>
        public McsIrEmmisionTestDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            // The logger is tagged with this class's type. Each method writes an entering and an
            // exiting debug line through it, plus a fatal line on failure.
            logger = new AppLogger(typeof(McsIrEmmisionTestDaoSql));
            _isInitialized = true;
        }

        #region McsIrEmmisionTestCtrlDto Methods (7)
        /// <summary>
        /// Ten columns and ten @-placeholders appear in the same order. The insert method creates
        /// exactly ten parameters named after these placeholders, so adding a column means changing
        /// the SQL text, the array size and the populate calls together. SCHEMA_TRANS is
        /// concatenated in once, when these static strings are initialized, not on each call.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_EMMISION_TEST_CTRL = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL
            (CONTROL_UID,
             FILE_RECORD_COUNT,
             FILE_SEQ_NBR,
             JOB_CTRL_FILE_NAME,
             PROCESS_END_DT,
             PROCESS_END_TS,
             PROCESS_MSG,
             PROCESS_STATUS,
             RECORD_ID,
             RUN_NBR)
            values
            (@CONTROL_UID,@FILE_RECORD_COUNT,@FILE_SEQ_NBR,@JOB_CTRL_FILE_NAME,@PROCESS_END_DT,@PROCESS_END_TS,@PROCESS_MSG,@PROCESS_STATUS,@RECORD_ID,@RUN_NBR)";

        /// <summary>
        /// Selects every column for one CONTROL_UID. rsToDtoCtrl reads each column by name, so the
        /// column order produced by SELECT * does not matter.
        /// </summary>
        private static string SQL_GET_MCS_IR_EMMISION_TEST_CTRL = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL
            where CONTROL_UID =@CONTROL_UID";

        /// <summary>
        /// Rewrites every non-key column of the row with the given CONTROL_UID. CONTROL_UID appears
        /// only in the WHERE clause, so this statement cannot change the key. A DTO whose key
        /// matches no row changes zero rows and raises no error.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_EMMISION_TEST_CTRL = @"Update " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL
            set FILE_RECORD_COUNT =@FILE_RECORD_COUNT,
                FILE_SEQ_NBR =@FILE_SEQ_NBR,
                JOB_CTRL_FILE_NAME =@JOB_CTRL_FILE_NAME,
                PROCESS_END_DT =@PROCESS_END_DT,
                PROCESS_END_TS =@PROCESS_END_TS,
                PROCESS_MSG =@PROCESS_MSG,
                PROCESS_STATUS =@PROCESS_STATUS,
                RECORD_ID =@RECORD_ID,
                RUN_NBR =@RUN_NBR
            where CONTROL_UID =@CONTROL_UID
";
        /// <summary>
        /// Deletes by CONTROL_UID only. Rows in MCS_IR_EMMISION_TEST that carry the same
        /// CONTROL_UID are not touched by this statement.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_EMMISION_TEST_CTRL = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL
            where CONTROL_UID =@CONTROL_UID";

        /// <summary>
        /// This methods inserts a record in MCS_IR_EMMISION_TEST_CTRL.
        /// </summary>
        /// <param name="mcsIrEmmisionTestCtrlDto"></param>
        public void insertMcsIrEmmisionTestCtrlDto(McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto)
        {
            // Copies all ten DTO properties into parameters and runs the insert. No value is
            // checked or defaulted here, so a duplicate CONTROL_UID, or a value the column
            // rejects, reaches the caller as a DaoException from the catch below.
            logger.debug("Entering McsIrEmmisionTestCtrlDaoSql.insertMcsIrEmmisionTestCtrlDto()");

            // Declared outside the try so the finally block can release whatever was created
            // before a failure. Either variable may still be null if the failure came first.
            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_EMMISION_TEST_CTRL);

                // The array size must equal the number of populate calls below. With fewer slots,
                // parms[i++] runs past the end and throws, and that error is reported as a
                // DaoException.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 10);
                // i advances once per populate call, ending at 10, the array length.
                int i = 0;
                // Parameter names are given without the @ sign and match the placeholders in the
                // SQL text one for one.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", mcsIrEmmisionTestCtrlDto.ControlUid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_RECORD_COUNT", mcsIrEmmisionTestCtrlDto.FileRecordCount);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_SEQ_NBR", mcsIrEmmisionTestCtrlDto.FileSeqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "JOB_CTRL_FILE_NAME", mcsIrEmmisionTestCtrlDto.JobCtrlFileName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_END_DT", mcsIrEmmisionTestCtrlDto.ProcessEndDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_END_TS", mcsIrEmmisionTestCtrlDto.ProcessEndTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_MSG", mcsIrEmmisionTestCtrlDto.ProcessMsg);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_STATUS", mcsIrEmmisionTestCtrlDto.ProcessStatus);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_ID", mcsIrEmmisionTestCtrlDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR", mcsIrEmmisionTestCtrlDto.RunNbr);

                // The parameters are attached only after all of them are filled. Nothing reaches
                // the database until ExecuteNonQuery runs.
                _daoImpl.AddRange(stmt, parms);
                // The affected-row count returned here is discarded.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // On any failure, the DTO's contents are rendered through
                // SerializationUtil.InvokeMethods into the fatal log line. The exception is then
                // rethrown as a DaoException with the original as its inner exception, so callers
                // see one exception type for table errors in this method.
                logger.fatal("Exception in McsIrEmmisionTestCtrlDaoSql.insertMcsIrEmmisionTestCtrlDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrEmmisionTestCtrlDto) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestCtrlDaoSql.insertMcsIrEmmisionTestCtrlDto():" + e.Message, e);
            }
            finally
            {
                // This block runs on both success and failure. The command is released first and
                // the connection second, so this method leaves no connection open either way.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            // Reached only on success, because failure paths leave through the throw above.
            logger.debug("Exiting McsIrEmmisionTestCtrlDaoSql.insertMcsIrEmmisionTestCtrlDto()");
        }

        /// <summary>
        /// This method retrieves a record in MCS_IR_EMMISION_TEST_CTRL.
        /// </summary>
        /// <param name="controlUid"></param>
        /// <returns>McsIrEmmisionTestCtrlDto</returns>
        public McsIrEmmisionTestCtrlDto getMcsIrEmmisionTestCtrlDto(int controlUid)
        {
            // Looks up the control row by its key. Returns null when no row matches, so callers
            // must check for null before using the result.
            logger.debug("Entering McsIrEmmisionTestCtrlDaoSql.getMcsIrEmmisionTestCtrlDto()");
            // This dictionary only describes the key in the failure log. It plays no part in the
            // query.
            Dictionary<string, Object> whereConds = new Dictionary<string, Object>();
            whereConds.Add("controlUid", controlUid);

            McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto = null;

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_EMMISION_TEST_CTRL);

                // One parameter, for the single @CONTROL_UID placeholder.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", controlUid);

                _daoImpl.AddRange(stmt, parms);
                reader = stmt.ExecuteReader();

                // Only the first row is read. CONTROL_UID is the only filter, so any further rows
                // sharing that value would be ignored.
                if (reader.Read())
                {
                    // rsToDtoCtrl maps the current row, so it must run while the reader is
                    // positioned on a row. The successful Read above guarantees that.
                    mcsIrEmmisionTestCtrlDto = rsToDtoCtrl(reader);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestCtrlDaoSql.getMcsIrEmmisionTestCtrlDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConds) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestCtrlDaoSql.getMcsIrEmmisionTestCtrlDto():" + e.Message, e);
            }
            finally
            {
                // Each release is guarded by a null check, so a failure before the command or
                // reader exists still closes whatever had been opened.
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestCtrlDaoSql.getMcsIrEmmisionTestCtrlDto()");
            // Null when no row matched. A failed query never reaches this line, because the catch
            // rethrows.
            return mcsIrEmmisionTestCtrlDto;
        }

        /// <summary>
        /// This method UPDATES a record in MCS_IR_EMMISION_TEST_CTRL.
        /// </summary>
        /// <param name="mcsIrEmmisionTestCtrlDto"></param>
        public void updateMcsIrEmmisionTestCtrlDto(McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto)
        {
            // The DTO's ControlUid picks the row, and its nine other properties overwrite that
            // row's columns. Properties left unset on the DTO are written as whatever values they
            // hold; they are not skipped.
            logger.debug("Entering McsIrEmmisionTestCtrlDaoSql.updateMcsIrEmmisionTestCtrlDto()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_EMMISION_TEST_CTRL);

                // Ten parameters: nine for the SET list plus the key.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_RECORD_COUNT", mcsIrEmmisionTestCtrlDto.FileRecordCount);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_SEQ_NBR", mcsIrEmmisionTestCtrlDto.FileSeqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "JOB_CTRL_FILE_NAME", mcsIrEmmisionTestCtrlDto.JobCtrlFileName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_END_DT", mcsIrEmmisionTestCtrlDto.ProcessEndDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_END_TS", mcsIrEmmisionTestCtrlDto.ProcessEndTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_MSG", mcsIrEmmisionTestCtrlDto.ProcessMsg);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PROCESS_STATUS", mcsIrEmmisionTestCtrlDto.ProcessStatus);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_ID", mcsIrEmmisionTestCtrlDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR", mcsIrEmmisionTestCtrlDto.RunNbr);
                // The key is populated last, matching its position in the WHERE clause after the
                // SET list.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", mcsIrEmmisionTestCtrlDto.ControlUid);

                _daoImpl.AddRange(stmt, parms);
                // If no row has this CONTROL_UID, zero rows change and no error is raised, because
                // the count is not checked.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The fatal log includes the full DTO, including the key that was meant to select
                // the row.
                logger.fatal("Exception in McsIrEmmisionTestCtrlDaoSql.updateMcsIrEmmisionTestCtrlDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrEmmisionTestCtrlDto) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestCtrlDaoSql.updateMcsIrEmmisionTestCtrlDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestCtrlDaoSql.updateMcsIrEmmisionTestCtrlDto()");
        }

        /// <summary>
        /// This method deletes a record in MCS_IR_EMMISION_TEST_CTRL.
        /// </summary>
        /// <param name="controlUid"></param>
        public void deleteMcsIrEmmisionTestCtrlDto(int controlUid)
        {
            // Removes the control row with the given key. Deleting a key that does not exist
            // completes without error, since the affected-row count is never checked.
            logger.debug("Entering McsIrEmmisionTestCtrlDaoSql.deleteMcsIrEmmisionTestCtrlDto()");
            Dictionary<string, Object> whereConds = new Dictionary<string, Object>();
            whereConds.Add("controlUid", controlUid);

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_EMMISION_TEST_CTRL);

                // One parameter for the key placeholder in the DELETE text.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", controlUid);

                _daoImpl.AddRange(stmt, parms);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestCtrlDaoSql.deleteMcsIrEmmisionTestCtrlDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConds) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestCtrlDaoSql.deleteMcsIrEmmisionTestCtrlDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestCtrlDaoSql.deleteMcsIrEmmisionTestCtrlDto()");
        }

        /// <summary>
        /// This returns an object of McsIrEmmisionTestCtrlDto from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>McsIrEmmisionTestCtrlDto</returns>
        private McsIrEmmisionTestCtrlDto rsToDtoCtrl(IDataReader reader)
        {
            // Returns null only when the reader itself is null; otherwise it always builds a DTO
            // from the current row. Only CONTROL_UID is read as an integer. The other nine
            // columns, including the record count, sequence number, date and timestamp, go through
            // getStringValue into string properties.
            McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrlDto = null;

            if (reader != null)
            {
                mcsIrEmmisionTestCtrlDto = new McsIrEmmisionTestCtrlDto();
                // Column names here must match the table's column names exactly as they are
                // written in the SQL strings above.
                mcsIrEmmisionTestCtrlDto.ControlUid = _daoImpl.getIntValue(reader, "CONTROL_UID");
                mcsIrEmmisionTestCtrlDto.FileRecordCount = _daoImpl.getStringValue(reader, "FILE_RECORD_COUNT");
                mcsIrEmmisionTestCtrlDto.FileSeqNbr = _daoImpl.getStringValue(reader, "FILE_SEQ_NBR");
                mcsIrEmmisionTestCtrlDto.JobCtrlFileName = _daoImpl.getStringValue(reader, "JOB_CTRL_FILE_NAME");
                mcsIrEmmisionTestCtrlDto.ProcessEndDt = _daoImpl.getStringValue(reader, "PROCESS_END_DT");
                mcsIrEmmisionTestCtrlDto.ProcessEndTs = _daoImpl.getStringValue(reader, "PROCESS_END_TS");
                mcsIrEmmisionTestCtrlDto.ProcessMsg = _daoImpl.getStringValue(reader, "PROCESS_MSG");
                mcsIrEmmisionTestCtrlDto.ProcessStatus = _daoImpl.getStringValue(reader, "PROCESS_STATUS");
                mcsIrEmmisionTestCtrlDto.RecordId = _daoImpl.getStringValue(reader, "RECORD_ID");
                mcsIrEmmisionTestCtrlDto.RunNbr = _daoImpl.getStringValue(reader, "RUN_NBR");
            }

            return mcsIrEmmisionTestCtrlDto;
        }
        #endregion //McsIrEmmisionTestCtrlDto Methods


        #region McsIrEmmisionTestDto Methods (7)
        private static string SQL_INSERT_MCS_IR_EMMISION_TEST = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
            (CONTROL_UID,
             CREATE_TS,
             CREATE_USERID,
             F4_00_FORM,
             F4_01_REG_CCYY,
             F4_02_CARRIER_NAME,
             F4_03_ACCOUNT_NBR,
             F4_04_SUP_NBR,
             F4_05_FL_RIN,
             F4_06_FL_NBR,
             F4_07_CONTACT_NAME,
             F4_08_PHONE,
             F4_09_FAX,
             F4_10_EFF_DT,
             F4_A_11_LINE,
             F4_A_12_TRANS_CD,
             F4_A_13_UNIT_NBR,
             F4_A_14_WGT_GROUP_NBR,
             F4_A_15_VIN,
             F4_A_15_VIN_DRIVE_CLEAN,
             F4_B_11_LINE,
             F4_B_12_TRANS_CD,
             F4_B_13_UNIT_NBR,
             F4_B_14_WGT_GROUP_NBR,
             F4_B_15_VIN,
             F4_B_15_VIN_DRIVE_CLEAN,
             F4_C_11_LINE,
             F4_C_12_TRANS_CD,
             F4_C_13_UNIT_NBR,
             F4_C_14_WGT_GROUP_NBR,
             F4_C_15_VIN,
             F4_C_15_VIN_DRIVE_CLEAN,
             F4_CUR_PAGE,
             F4_D_11_LINE,
             F4_D_12_TRANS_CD,
             F4_D_13_UNIT_NBR,
             F4_D_14_WGT_GROUP_NBR,
             F4_D_15_VIN,
             F4_D_15_VIN_DRIVE_CLEAN,
             F4_E_11_LINE,
             F4_E_12_TRANS_CD,
             F4_E_13_UNIT_NBR,
             F4_E_14_WGT_GROUP_NBR,
             F4_E_15_VIN,
             F4_E_15_VIN_DRIVE_CLEAN,
             F4_TOT_PAGE,
             FL_EXP_CCYY,
             FL_EXP_MM,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             STATUS,
             UID)
            values
            (@CONTROL_UID,@CREATE_TS,@CREATE_USERID,@F4_00_FORM,@F4_01_REG_CCYY,@F4_02_CARRIER_NAME,@F4_03_ACCOUNT_NBR,@F4_04_SUP_NBR,@F4_05_FL_RIN,@F4_06_FL_NBR,@F4_07_CONTACT_NAME,@F4_08_PHONE,@F4_09_FAX,@F4_10_EFF_DT,@F4_A_11_LINE,@F4_A_12_TRANS_CD,@F4_A_13_UNIT_NBR,@F4_A_14_WGT_GROUP_NBR,@F4_A_15_VIN,@F4_A_15_VIN_DRIVE_CLEAN,@F4_B_11_LINE,@F4_B_12_TRANS_CD,@F4_B_13_UNIT_NBR,@F4_B_14_WGT_GROUP_NBR,@F4_B_15_VIN,@F4_B_15_VIN_DRIVE_CLEAN,@F4_C_11_LINE,@F4_C_12_TRANS_CD,@F4_C_13_UNIT_NBR,@F4_C_14_WGT_GROUP_NBR,@F4_C_15_VIN,@F4_C_15_VIN_DRIVE_CLEAN,@F4_CUR_PAGE,@F4_D_11_LINE,@F4_D_12_TRANS_CD,@F4_D_13_UNIT_NBR,@F4_D_14_WGT_GROUP_NBR,@F4_D_15_VIN,@F4_D_15_VIN_DRIVE_CLEAN,@F4_E_11_LINE,@F4_E_12_TRANS_CD,@F4_E_13_UNIT_NBR,@F4_E_14_WGT_GROUP_NBR,@F4_E_15_VIN,@F4_E_15_VIN_DRIVE_CLEAN,@F4_TOT_PAGE,@FL_EXP_CCYY,@FL_EXP_MM,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@STATUS,@UID1)";

        /// <summary>
        /// Selects one record by UID, the record table's own key.
        /// </summary>
        private static string SQL_GET_MCS_IR_EMMISION_TEST = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
            where UID =@UID";

        /// <summary>
        /// Changes only the five VIN_DRIVE_CLEAN columns and the two last-update columns, leaving
        /// every other column as inserted. The row is chosen by CONTROL_UID, account number, fleet
        /// number and current page rather than by UID, so every row matching all four values gets
        /// the same new values. For example, two rows with CONTROL_UID 5, account 100, fleet 2 and
        /// page 1 would both change.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_EMMISION_TEST = @"Update " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
            set               
                F4_A_15_VIN_DRIVE_CLEAN =@F4_A_15_VIN_DRIVE_CLEAN,
               
                F4_B_15_VIN_DRIVE_CLEAN =@F4_B_15_VIN_DRIVE_CLEAN,
                
                F4_C_15_VIN_DRIVE_CLEAN =@F4_C_15_VIN_DRIVE_CLEAN,
               
                F4_D_15_VIN_DRIVE_CLEAN =@F4_D_15_VIN_DRIVE_CLEAN,
                
                F4_E_15_VIN_DRIVE_CLEAN =@F4_E_15_VIN_DRIVE_CLEAN,
LAST_UPD_USERID =@LAST_UPD_USERID,
LAST_UPD_TS =@LAST_UPD_TS
               
            where CONTROL_UID =@CONTROL_UID AND
 F4_03_ACCOUNT_NBR =@F4_03_ACCOUNT_NBR AND 
 F4_06_FL_NBR =@F4_06_FL_NBR AND
 F4_CUR_PAGE =@F4_CUR_PAGE
";
        /// <summary>
        /// Deletes one record by UID. Its control row in MCS_IR_EMMISION_TEST_CTRL is left in
        /// place.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_EMMISION_TEST = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
            where UID =@UID";

        /// <summary>
        /// This methods inserts a record in MCS_IR_EMMISION_TEST.
        /// </summary>
        /// <param name="mcsIrEmmisionTestDto"></param>
        public void insertMcsIrEmmisionTestDto(McsIrEmmisionTestDto mcsIrEmmisionTestDto)
        {
            // As with the control insert, every property is written as held, including CreateTs,
            // LastUpdTs and Uid. Nothing here assigns timestamps or keys, so the caller supplies
            // them on the DTO.
            logger.debug("Entering McsIrEmmisionTestDaoSql.insertMcsIrEmmisionTestDto()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_EMMISION_TEST);

                // 53 slots for the 53 populate calls below; i ends at 53.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 53);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", mcsIrEmmisionTestDto.ControlUid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsIrEmmisionTestDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsIrEmmisionTestDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_00_FORM", mcsIrEmmisionTestDto.F400Form);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_01_REG_CCYY", mcsIrEmmisionTestDto.F401RegCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_02_CARRIER_NAME", mcsIrEmmisionTestDto.F402CarrierName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_03_ACCOUNT_NBR", mcsIrEmmisionTestDto.F403AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_04_SUP_NBR", mcsIrEmmisionTestDto.F404SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_05_FL_RIN", mcsIrEmmisionTestDto.F405FlRin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_06_FL_NBR", mcsIrEmmisionTestDto.F406FlNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_07_CONTACT_NAME", mcsIrEmmisionTestDto.F407ContactName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_08_PHONE", mcsIrEmmisionTestDto.F408Phone);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_09_FAX", mcsIrEmmisionTestDto.F409Fax);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_10_EFF_DT", mcsIrEmmisionTestDto.F410EffDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_11_LINE", mcsIrEmmisionTestDto.F4A11Line);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_12_TRANS_CD", mcsIrEmmisionTestDto.F4A12TransCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_13_UNIT_NBR", mcsIrEmmisionTestDto.F4A13UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_14_WGT_GROUP_NBR", mcsIrEmmisionTestDto.F4A14WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_15_VIN", mcsIrEmmisionTestDto.F4A15Vin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4A15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_11_LINE", mcsIrEmmisionTestDto.F4B11Line);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_12_TRANS_CD", mcsIrEmmisionTestDto.F4B12TransCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_13_UNIT_NBR", mcsIrEmmisionTestDto.F4B13UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_14_WGT_GROUP_NBR", mcsIrEmmisionTestDto.F4B14WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_15_VIN", mcsIrEmmisionTestDto.F4B15Vin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4B15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_11_LINE", mcsIrEmmisionTestDto.F4C11Line);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_12_TRANS_CD", mcsIrEmmisionTestDto.F4C12TransCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_13_UNIT_NBR", mcsIrEmmisionTestDto.F4C13UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_14_WGT_GROUP_NBR", mcsIrEmmisionTestDto.F4C14WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_15_VIN", mcsIrEmmisionTestDto.F4C15Vin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4C15VinDriveClean);
                // F4_CUR_PAGE is bound here, between the C and D groups, following the column
                // order of the SQL text.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_CUR_PAGE", mcsIrEmmisionTestDto.F4CurPage);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_11_LINE", mcsIrEmmisionTestDto.F4D11Line);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_12_TRANS_CD", mcsIrEmmisionTestDto.F4D12TransCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_13_UNIT_NBR", mcsIrEmmisionTestDto.F4D13UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_14_WGT_GROUP_NBR", mcsIrEmmisionTestDto.F4D14WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_15_VIN", mcsIrEmmisionTestDto.F4D15Vin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4D15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_11_LINE", mcsIrEmmisionTestDto.F4E11Line);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_12_TRANS_CD", mcsIrEmmisionTestDto.F4E12TransCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_13_UNIT_NBR", mcsIrEmmisionTestDto.F4E13UnitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_14_WGT_GROUP_NBR", mcsIrEmmisionTestDto.F4E14WgtGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_15_VIN", mcsIrEmmisionTestDto.F4E15Vin);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4E15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_TOT_PAGE", mcsIrEmmisionTestDto.F4TotPage);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", mcsIrEmmisionTestDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", mcsIrEmmisionTestDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrEmmisionTestDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrEmmisionTestDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsIrEmmisionTestDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS", mcsIrEmmisionTestDto.Status);
                // Named "UID1" to match the @UID1 placeholder. The value bound is the DTO's Uid
                // property.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID1", mcsIrEmmisionTestDto.Uid);

                _daoImpl.AddRange(stmt, parms);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestDaoSql.insertMcsIrEmmisionTestDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrEmmisionTestDto) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestDaoSql.insertMcsIrEmmisionTestDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestDaoSql.insertMcsIrEmmisionTestDto()");
        }

        /// <summary>
        /// This method retrieves a record in MCS_IR_EMMISION_TEST.
        /// </summary>
        /// <param name="uid"></param>
        /// <returns>McsIrEmmisionTestDto</returns>
        public McsIrEmmisionTestDto getMcsIrEmmisionTestDto(int uid)
        {
            // Fetches one record by UID. Returns null when no row matches.
            logger.debug("Entering McsIrEmmisionTestDaoSql.getMcsIrEmmisionTestDto()");
            Dictionary<string, Object> whereConds = new Dictionary<string, Object>();
            whereConds.Add("uid", uid);

            McsIrEmmisionTestDto mcsIrEmmisionTestDto = null;

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_EMMISION_TEST);

                // One parameter, for the @UID placeholder.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", uid);

                _daoImpl.AddRange(stmt, parms);
                reader = stmt.ExecuteReader();

                // Only the first matching row is mapped. UID is the only filter here.
                if (reader.Read())
                {
                    // rsToDto maps every column of the current row into a new DTO.
                    mcsIrEmmisionTestDto = rsToDto(reader);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestDaoSql.getMcsIrEmmisionTestDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConds) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestDaoSql.getMcsIrEmmisionTestDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestDaoSql.getMcsIrEmmisionTestDto()");
            // Null when nothing matched. Errors leave through the DaoException thrown in the
            // catch.
            return mcsIrEmmisionTestDto;
        }

        /// <summary>
        /// This method UPDATES a record in MCS_IR_EMMISION_TEST.
        /// </summary>
        /// <param name="mcsIrEmmisionTestDto"></param>
        public void updateMcsIrEmmisionTestDto(McsIrEmmisionTestDto mcsIrEmmisionTestDto)
        {
            // Reads only eleven of the DTO's properties: four that fill the WHERE clause and seven
            // that fill the SET list. The other 42 properties, Uid among them, are ignored by this
            // update.
            logger.debug("Entering McsIrEmmisionTestDaoSql.updateMcsIrEmmisionTestDto()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_EMMISION_TEST);

                // Eleven parameters: seven for the SET list and four for the WHERE clause.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 11);
                int i = 0;
                // These calls are not in the same order as the placeholders in the SQL text. Each
                // parameter carries the name of its placeholder, and the trailing where remarks
                // mark the filter values.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", mcsIrEmmisionTestDto.ControlUid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_03_ACCOUNT_NBR", mcsIrEmmisionTestDto.F403AccountNbr); //where
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_06_FL_NBR", mcsIrEmmisionTestDto.F406FlNbr); //where
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_A_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4A15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_B_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4B15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_C_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4C15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_CUR_PAGE", mcsIrEmmisionTestDto.F4CurPage);  //where
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_D_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4D15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_E_15_VIN_DRIVE_CLEAN", mcsIrEmmisionTestDto.F4E15VinDriveClean);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrEmmisionTestDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrEmmisionTestDto.LastUpdUserid);
                _daoImpl.AddRange(stmt, parms);
                // If no row matches all four filter values, nothing changes and no error is
                // raised. If several rows match, all of them are updated.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestDaoSql.updateMcsIrEmmisionTestDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrEmmisionTestDto) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestDaoSql.updateMcsIrEmmisionTestDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestDaoSql.updateMcsIrEmmisionTestDto()");
        }

        /// <summary>
        /// This method deletes a record in MCS_IR_EMMISION_TEST.
        /// </summary>
        /// <param name="uid"></param>
        public void deleteMcsIrEmmisionTestDto(int uid)
        {
            // Removes one record by UID. A missing UID completes without error, since the
            // affected-row count is not checked.
            logger.debug("Entering McsIrEmmisionTestDaoSql.deleteMcsIrEmmisionTestDto()");
            Dictionary<string, Object> whereConds = new Dictionary<string, Object>();
            whereConds.Add("uid", uid);

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_EMMISION_TEST);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID", uid);

                _daoImpl.AddRange(stmt, parms);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmmisionTestDaoSql.deleteMcsIrEmmisionTestDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConds) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmmisionTestDaoSql.deleteMcsIrEmmisionTestDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmmisionTestDaoSql.deleteMcsIrEmmisionTestDto()");
        }

        /// <summary>
        /// This returns an object of McsIrEmmisionTestDto from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>McsIrEmmisionTestDto</returns>
        private McsIrEmmisionTestDto rsToDto(IDataReader reader)
        {
            // Returns null only for a null reader. CONTROL_UID, F4_03_ACCOUNT_NBR, F4_04_SUP_NBR,
            // F4_06_FL_NBR and UID are read as integers, and CREATE_TS and LAST_UPD_TS as
            // date-times. Every other column is read as a string, so each DTO property's type must
            // accept what its getter returns.
            McsIrEmmisionTestDto mcsIrEmmisionTestDto = null;

            if (reader != null)
            {
                mcsIrEmmisionTestDto = new McsIrEmmisionTestDto();
                mcsIrEmmisionTestDto.ControlUid = _daoImpl.getIntValue(reader, "CONTROL_UID");
                mcsIrEmmisionTestDto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                mcsIrEmmisionTestDto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                mcsIrEmmisionTestDto.F400Form = _daoImpl.getStringValue(reader, "F4_00_FORM");
                mcsIrEmmisionTestDto.F401RegCcyy = _daoImpl.getStringValue(reader, "F4_01_REG_CCYY");
                mcsIrEmmisionTestDto.F402CarrierName = _daoImpl.getStringValue(reader, "F4_02_CARRIER_NAME");
                // The account number is read as an integer, the same form in which the update and
                // list lookups bind it as a filter.
                mcsIrEmmisionTestDto.F403AccountNbr = _daoImpl.getIntValue(reader, "F4_03_ACCOUNT_NBR");
                mcsIrEmmisionTestDto.F404SupNbr = _daoImpl.getIntValue(reader, "F4_04_SUP_NBR");
                mcsIrEmmisionTestDto.F405FlRin = _daoImpl.getStringValue(reader, "F4_05_FL_RIN");
                mcsIrEmmisionTestDto.F406FlNbr = _daoImpl.getIntValue(reader, "F4_06_FL_NBR");
                mcsIrEmmisionTestDto.F407ContactName = _daoImpl.getStringValue(reader, "F4_07_CONTACT_NAME");
                mcsIrEmmisionTestDto.F408Phone = _daoImpl.getStringValue(reader, "F4_08_PHONE");
                mcsIrEmmisionTestDto.F409Fax = _daoImpl.getStringValue(reader, "F4_09_FAX");
                mcsIrEmmisionTestDto.F410EffDt = _daoImpl.getStringValue(reader, "F4_10_EFF_DT");
                mcsIrEmmisionTestDto.F4A11Line = _daoImpl.getStringValue(reader, "F4_A_11_LINE");
                mcsIrEmmisionTestDto.F4A12TransCd = _daoImpl.getStringValue(reader, "F4_A_12_TRANS_CD");
                mcsIrEmmisionTestDto.F4A13UnitNbr = _daoImpl.getStringValue(reader, "F4_A_13_UNIT_NBR");
                mcsIrEmmisionTestDto.F4A14WgtGroupNbr = _daoImpl.getStringValue(reader, "F4_A_14_WGT_GROUP_NBR");
                mcsIrEmmisionTestDto.F4A15Vin = _daoImpl.getStringValue(reader, "F4_A_15_VIN");
                mcsIrEmmisionTestDto.F4A15VinDriveClean = _daoImpl.getStringValue(reader, "F4_A_15_VIN_DRIVE_CLEAN");
                mcsIrEmmisionTestDto.F4B11Line = _daoImpl.getStringValue(reader, "F4_B_11_LINE");
                mcsIrEmmisionTestDto.F4B12TransCd = _daoImpl.getStringValue(reader, "F4_B_12_TRANS_CD");
                mcsIrEmmisionTestDto.F4B13UnitNbr = _daoImpl.getStringValue(reader, "F4_B_13_UNIT_NBR");
                mcsIrEmmisionTestDto.F4B14WgtGroupNbr = _daoImpl.getStringValue(reader, "F4_B_14_WGT_GROUP_NBR");
                mcsIrEmmisionTestDto.F4B15Vin = _daoImpl.getStringValue(reader, "F4_B_15_VIN");
                mcsIrEmmisionTestDto.F4B15VinDriveClean = _daoImpl.getStringValue(reader, "F4_B_15_VIN_DRIVE_CLEAN");
                mcsIrEmmisionTestDto.F4C11Line = _daoImpl.getStringValue(reader, "F4_C_11_LINE");
                mcsIrEmmisionTestDto.F4C12TransCd = _daoImpl.getStringValue(reader, "F4_C_12_TRANS_CD");
                mcsIrEmmisionTestDto.F4C13UnitNbr = _daoImpl.getStringValue(reader, "F4_C_13_UNIT_NBR");
                mcsIrEmmisionTestDto.F4C14WgtGroupNbr = _daoImpl.getStringValue(reader, "F4_C_14_WGT_GROUP_NBR");
                mcsIrEmmisionTestDto.F4C15Vin = _daoImpl.getStringValue(reader, "F4_C_15_VIN");
                mcsIrEmmisionTestDto.F4C15VinDriveClean = _daoImpl.getStringValue(reader, "F4_C_15_VIN_DRIVE_CLEAN");
                // The current page comes back as a string. The update binds the same property as a
                // WHERE value.
                mcsIrEmmisionTestDto.F4CurPage = _daoImpl.getStringValue(reader, "F4_CUR_PAGE");
                mcsIrEmmisionTestDto.F4D11Line = _daoImpl.getStringValue(reader, "F4_D_11_LINE");
                mcsIrEmmisionTestDto.F4D12TransCd = _daoImpl.getStringValue(reader, "F4_D_12_TRANS_CD");
                mcsIrEmmisionTestDto.F4D13UnitNbr = _daoImpl.getStringValue(reader, "F4_D_13_UNIT_NBR");
                mcsIrEmmisionTestDto.F4D14WgtGroupNbr = _daoImpl.getStringValue(reader, "F4_D_14_WGT_GROUP_NBR");
                mcsIrEmmisionTestDto.F4D15Vin = _daoImpl.getStringValue(reader, "F4_D_15_VIN");
                mcsIrEmmisionTestDto.F4D15VinDriveClean = _daoImpl.getStringValue(reader, "F4_D_15_VIN_DRIVE_CLEAN");
                mcsIrEmmisionTestDto.F4E11Line = _daoImpl.getStringValue(reader, "F4_E_11_LINE");
                mcsIrEmmisionTestDto.F4E12TransCd = _daoImpl.getStringValue(reader, "F4_E_12_TRANS_CD");
                mcsIrEmmisionTestDto.F4E13UnitNbr = _daoImpl.getStringValue(reader, "F4_E_13_UNIT_NBR");
                mcsIrEmmisionTestDto.F4E14WgtGroupNbr = _daoImpl.getStringValue(reader, "F4_E_14_WGT_GROUP_NBR");
                mcsIrEmmisionTestDto.F4E15Vin = _daoImpl.getStringValue(reader, "F4_E_15_VIN");
                mcsIrEmmisionTestDto.F4E15VinDriveClean = _daoImpl.getStringValue(reader, "F4_E_15_VIN_DRIVE_CLEAN");
                mcsIrEmmisionTestDto.F4TotPage = _daoImpl.getStringValue(reader, "F4_TOT_PAGE");
                mcsIrEmmisionTestDto.FlExpCcyy = _daoImpl.getStringValue(reader, "FL_EXP_CCYY");
                mcsIrEmmisionTestDto.FlExpMm = _daoImpl.getStringValue(reader, "FL_EXP_MM");
                // LAST_UPD_TS is one of only two non-VIN columns the record update rewrites, the
                // other being LAST_UPD_USERID.
                mcsIrEmmisionTestDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsIrEmmisionTestDto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsIrEmmisionTestDto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                mcsIrEmmisionTestDto.Status = _daoImpl.getStringValue(reader, "STATUS");
                mcsIrEmmisionTestDto.Uid = _daoImpl.getIntValue(reader, "UID");
            }

            return mcsIrEmmisionTestDto;
        }
        #endregion //McsIrEmmisionTestDto Methods

        #region IRP1690  Methods (7)
        /// <summary>
        /// Filters the record table by CONTROL_UID, fleet number and account number. Unlike the
        /// update, it does not filter on the current page, so records for every page of that
        /// control, account and fleet are returned.
        /// </summary>
        private static string SQL_GET_MCS_IR_EMISN_TEST = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
            where  CONTROL_UID=@CONTROL_UID and F4_06_FL_NBR=@F4_06_FL_NBR  and F4_03_ACCOUNT_NBR=@F4_03_ACCOUNT_NBR";

        /// <summary>
        /// Returns every matching record as a list, which is empty rather than null when nothing
        /// matches. The method takes its arguments in the order control, account, fleet, but fills
        /// the parameters in the order control, fleet, account. Each one is paired with its
        /// placeholder by name.
        /// </summary>
        public List<McsIrEmmisionTestDto> getMcsIrEmisnTestDto(int controlId, int accNo, int flNo)
        {
            logger.debug("Entering McsIrEmisnTestDaoSql.getMcsIrEmisnTestDto()");
            // Built only to describe the three filter values in the failure log.
            Dictionary<string, Object> whereConds = new Dictionary<string, Object>();
            whereConds.Add("CONTROL_UID", controlId);
            whereConds.Add("F4_06_FL_NBR", flNo);
            whereConds.Add("F4_03_ACCOUNT_NBR", accNo);
            List<McsIrEmmisionTestDto> emisnDtoList = new List<McsIrEmmisionTestDto>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_EMISN_TEST);

                // Three parameters, one for each placeholder in the WHERE clause.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CONTROL_UID", controlId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_06_FL_NBR", flNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_03_ACCOUNT_NBR", accNo);
                _daoImpl.AddRange(stmt, parms);
                reader = stmt.ExecuteReader();
                // Loops over all rows, unlike the single-row getters. Each row becomes its own DTO
                // through rsToDto.
                while (reader.Read())
                {
                    McsIrEmmisionTestDto mcsIrEmmisionTestDto = new McsIrEmmisionTestDto();
                    mcsIrEmmisionTestDto = rsToDto(reader);
                    emisnDtoList.Add(mcsIrEmmisionTestDto);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrEmisnTestDaoSql.getMcsIrEmisnTestDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConds) + "]:" + e.Message); throw new DaoException("Exception in McsIrEmisnTestDaoSql.getMcsIrEmisnTestDto():" + e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command is disposed, and the connection is
                // closed last.
                if (reader != null) reader.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrEmisnTestDaoSql.getMcsIrEmisnTestDto()");
            // Rows appear in whatever order the database returns them, because the query has no
            // ORDER BY.
            return emisnDtoList;
        }

        /// <summary>
        /// An instance field, unlike the static SQL strings above. MAX yields NULL on an empty
        /// table, and ISNULL turns that NULL into 0. For example, CONTROL_UID values 3 and 7 give
        /// 7, and no rows give 0.
        /// </summary>
        private string GET_MAX_ControlUID_FROM_MCS_IR_EMISN_TEST = @"SELECT ISNULL( MAX(CONTROL_UID) , 0) maxid FROM " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL  ";
        /// <summary>
        /// Returns the highest CONTROL_UID in the control table, or 0 when the table has no rows.
        /// </summary>
        public int getMaxControlUID()
        {
            logger.debug("Entering in EntClientDaoSql.getMaxControlUID()");

            int maxId = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_MAX_ControlUID_FROM_MCS_IR_EMISN_TEST);
                // ExecuteScalar returns the first column of the first row. Convert.ToInt32 turns
                // the provider's numeric value into an int.
                maxId = Convert.ToInt32(stmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                // Unlike the row methods, this one logs the exception object itself and rethrows a
                // plain Exception rather than a DaoException. A catch for DaoException alone will
                // not see this failure.
                logger.fatal("Exception in  EntClientDaoSql.getMaxControlUID()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getMaxControlUID()-" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.getMaxControlUID() ");

            return maxId;
        }

        /// <summary>
        /// The same pattern applied to UID in the record table: the highest UID, or 0 when the
        /// table is empty.
        /// </summary>
        private string GET_MAX_UID_FROM_MCS_IR_EMISN_TEST = @"SELECT IsNUll( MAX(UID) , 0) maxid FROM " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST  ";
        /// <summary>
        /// Returns the highest UID in MCS_IR_EMMISION_TEST, or 0 when the table has no rows.
        /// </summary>
        public int getMaxUID()
        {
            logger.debug("Entering in EntClientDaoSql.getMaxUID()");

            int maxId = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID_FROM_MCS_IR_EMISN_TEST);
                // The scalar is converted to an int just as in the control-table lookup above.
                maxId = Convert.ToInt32(stmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.getMaxUID()-" + e.Message, e);
                // Rethrown as a plain Exception with the original error as its inner exception.
                throw new Exception("Exception in EntClientDaoSql.getMaxUID()-" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.getMaxUID() ");

            return maxId;
        }

        /// <summary>
        /// The maximum FILE_SEQ_NBR in the control table, with ISNULL making an empty table yield
        /// zero instead of NULL.
        /// </summary>
        private string GET_MAX_SequenceNo_FROM_MCS_IR_EMISN_TEST = @"SELECT IsNUll( MAX(FILE_SEQ_NBR) , 0) seqNo FROM " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST_CTRL  ";
        /// <summary>
        /// Returns the maximum sequence number as text, not as a number.
        /// </summary>
        public string getMaxSequenceNo()
        {
            logger.debug("Entering in EntClientDaoSql.getMaxSequenceNo()");

            // On success this value is replaced by the query result. On failure the method throws
            // instead of returning it.
            string maxSeqNo = "000000000";
            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_MAX_SequenceNo_FROM_MCS_IR_EMISN_TEST);
                // The scalar is turned into text with ToString. On an empty table the zero from
                // ISNULL is converted to text as well.
                maxSeqNo = stmt.ExecuteScalar().ToString();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.getMaxSequenceNo()-" + e.Message, e);
                // Failures surface as a plain Exception, like the other maximum lookups.
                throw new Exception("Exception in EntClientDaoSql.getMaxSequenceNo()-" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.getMaxSequenceNo() ");

            return maxSeqNo;
        }

        /// <summary>
        /// The maximum CONTROL_UID among records matching an account number, a fleet number and a
        /// registration year. ISNULL gives 0 when no record matches all three.
        /// </summary>
        private string GET_MAX_ControlUID_FROM_MCS_IR_EMISN_TEST_2 = @"SELECT IsNUll( MAX(CONTROL_UID) , 0) maxid FROM " + SCHEMA_TRANS + @".MCS_IR_EMMISION_TEST
        WHERE F4_03_ACCOUNT_NBR=@F4_03_ACCOUNT_NBR AND F4_06_FL_NBR=@F4_06_FL_NBR AND F4_01_REG_CCYY=@F4_01_REG_CCYY";

        /// <summary>
        /// This overload of getMaxControlUID scans the record table with three filters, while the
        /// parameterless version scans the whole control table. The value passed as fleetExpYr is
        /// bound to F4_01_REG_CCYY.
        /// </summary>
        public int getMaxControlUID(int accountNo, short fleetNo, short fleetExpYr)
        {
            logger.debug("Entering in EntClientDaoSql.getMaxControlUID()");

            int maxId = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_MAX_ControlUID_FROM_MCS_IR_EMISN_TEST_2);
                // Three parameters, one for each filter in the WHERE clause.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(stmt, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_03_ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_06_FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "F4_01_REG_CCYY", fleetExpYr);
                _daoImpl.AddRange(stmt, parms);
                // Read through a reader rather than ExecuteScalar. An aggregate query without
                // GROUP BY returns exactly one row, so the Read below succeeds whenever the query
                // itself runs.
                reader = stmt.ExecuteReader();
                if (reader.Read())
                {
                    // Read by the alias maxid given in the SQL text. For example, matching rows
                    // with CONTROL_UID 4 and 9 give 9, and no matching rows give 0.
                    maxId = _daoImpl.getIntValue(reader, "maxid");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.getMaxControlUID()-" + e.Message, e);
                // Rethrown as a plain Exception, not a DaoException, matching the parameterless
                // overload.
                throw new Exception("Exception in EntClientDaoSql.getMaxControlUID()-" + e.Message, e);
            }
            finally
            {
                // The reader is closed and the command disposed before the connection is closed.
                if (reader != null) reader.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.getMaxControlUID() ");

            // 0 when no record matched all three filters.
            return maxId;
        }
        #endregion
    }//End of class
}//End of namespace
