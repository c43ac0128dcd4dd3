/*
 * Reads, inserts, updates and deletes rows of the MCS_IR_ONAUD_REQUEST table, and returns integer
 * values read from a set of database objects whose names are held in string constants. Every
 * public method follows the same shape: it gets a fresh connection from the injected IDao, builds
 * a command from a static SQL constant, binds named parameters through the IDao helpers, executes,
 * and then releases the command, any reader and the connection in a finally block. Rows become
 * McsIrOnaudRequestDto objects through rsToDto. The insert path calls getmcsIrOnaudRequestDtoUid
 * first when the DTO has no UID yet. Database errors are logged as fatal and rethrown wrapped in
 * System.Exception, with the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Transactions;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.DataLayer;
using System.Linq;


using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao.sql
{
    /// <summary>
    /// Data access for one table plus a group of integer getters; no connection or reader is held
    /// between calls, so instances keep only the injected IDao and the logger across calls.
    /// </summary>
    public class McsIrOnaudRequestDaoSql : BasicDao, McsIrOnaudRequestDao
    {
        /// <summary>
        /// Stores the IDao that every method uses for connections, commands, parameters and typed
        /// column reads, and creates a logger tagged with this type. Nothing here touches the
        /// database, so a null IDao surfaces only as a NullReferenceException on the first method
        /// call.
        /// </summary>
        public McsIrOnaudRequestDaoSql(IDao daoImpl)
        {
            // Every query and every row mapping below goes through this object; it is not
            // reassigned anywhere else in this class.
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrOnaudRequestDaoSql));
            _isInitialized = true;
        }
        //------------------------------------------------------------------------------
        private static String SQL_INSERT_MCS_IR_ONAUD_REQUEST = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_IR_ONAUD_REQUEST" +
            @"
            (ACCOUNT_NBR,
             CASE_NBR,
             EXP_CCYY,
             EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             RECORD_TYPE,
             REQUEST_DT,
             UID,
			 SUPPORT_USERID,
			 WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @CASE_NBR,
             @EXP_CCYY,
             @EXP_MM,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @RECORD_TYPE,
             @REQUEST_DT,
             @UID,
			 @SUPPORT_USERID,
			 @WORKSTATION_ID)";

        //------------------------------------------------------------------------------
        private static String SQL_GET_MCS_IR_ONAUD_REQUEST = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_ONAUD_REQUEST" +
            @"
            where UID = @UID";

        //------------------------------------------------------------------------------
        private static String SQL_UPDATE_MCS_IR_ONAUD_REQUEST = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_ONAUD_REQUEST" +
            @"
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                CASE_NBR = @CASE_NBR,
                EXP_CCYY = @EXP_CCYY,
                EXP_MM = @EXP_MM,
                FL_NBR = @FL_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                RECORD_TYPE = @RECORD_TYPE,
                REQUEST_DT = @REQUEST_DT,
				SUPPORT_USERID=@SUPPORT_USERID,
				WORKSTATION_ID=@WORKSTATION_ID
            where UID = @UID
";

        //------------------------------------------------------------------------------
        private static String SQL_DELETE_MCS_IR_ONAUD_REQUEST = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_ONAUD_REQUEST" +
            @"
            where UID = @UID";

        //------------------------------------------------------------------------------
        private static String GET_MCS_IR_ONAUD_REQUEST_UID = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_IR_ONAUD_REQUEST__UID AS seq";
        //---------------------------------------------------------------------
        private static String SQL_GET_MCS_IR_ONAUD_REQUEST_BY_CASENBR = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_ONAUD_REQUEST 
                                            WHERE CASE_NBR=@CASE_NBR AND ACCOUNT_NBR=@ACCOUNT_NBR 
                                            AND FL_NBR=@FL_NBR AND EXP_CCYY=@EXP_CCYY AND EXP_MM=@EXP_MM";

        /// <summary>
        /// Unlike the table and the UID sequence, which are qualified with SCHEMA_TRANS, these
        /// names use BasicDao.SCHEMA. Each holds only a qualified object name, not a full
        /// statement, and is passed unchanged as command text by the matching getter below, which
        /// then reads a column named seq from the first returned row.
        /// </summary>
        private static String GET_AUDIT_CASE_ID_SEQ = BasicDao.SCHEMA + ".MCS_IR_AUDIT_RESULT_CASE_SEQUENCE";

        /// <summary>
        /// Used only by getAuditResultFileIdSeq; it differs from the case name above only in its
        /// last word, so a swap between the two still compiles.
        /// </summary>
        private static String GET_AUDIT_FILE_ID_SEQ = BasicDao.SCHEMA + ".MCS_IR_AUDIT_RESULT_FILE_SEQUENCE";

        /// <summary>
        /// Used by getAuditApplicationVehId. Like every name in this group it is built once, at
        /// type initialization, so it keeps the value BasicDao.SCHEMA had at that moment even if
        /// that value changes later.
        /// </summary>
        private static String GET_AUDIT_APPLICATION_VEH_ID = BasicDao.SCHEMA + ".MCS_IR_AUDIT_APP_VEH_SEQUENCE";

        /// <summary>
        /// Used by getAuditApplicationId.
        /// </summary>
        private static String GET_AUDIT_APPLICATION_ID = BasicDao.SCHEMA + ".MCS_AUDIT_APP_SEQUENCE";

        /// <summary>
        /// Used by getAuditRegistrantId.
        /// </summary>
        private static String GET_AUDIT_REGISTRANT_ID = BasicDao.SCHEMA + ".MCS_AUDIT_REGISTRANT_SEQUENCE";

        /// <summary>
        /// Used by getAuditweightId; it is a different object from the jurisdiction weight group
        /// name below, although both getters store their result in a variable called weightId.
        /// </summary>
        private static String GET_AUDIT_WEIGHT_ID = BasicDao.SCHEMA + ".MCS_AUDIT_WEIGHT_SEQUENCE";

        /// <summary>
        /// Used by getAuditVRSRegId.
        /// </summary>
        private static String GET_AUDIT_VRS_REG_ID = BasicDao.SCHEMA + ".MCS_AUDIT_VRS_REG_SEQUENCE";

        /// <summary>
        /// Used by getAuditJurishWgtGroupId; the identifier is taken as it stands and must match
        /// the database object name character for character.
        /// </summary>
        private static String GET_AUDIT_JURISH_WEGHT_GROUP_ID = BasicDao.SCHEMA + ".MCS_AUDIT_JURISH_WEGHT_GROUP_SEQUENCE";

        /// <summary>
        /// Used by getAuditRegJurId.
        /// </summary>
        private static String GET_AUDIT_REG_JUR_ID = BasicDao.SCHEMA + ".MCS_AUDIT_REG_JUR_SEQUENCE";

        /// <summary>
        /// Used by getAuditAppJurId; it is distinct from the fee name that follows, which adds a
        /// FEE segment.
        /// </summary>
        private static String GET_AUDIT_APP_JUR_ID = BasicDao.SCHEMA + ".MCS_AUDIT_APP_JUR_SEQUENCE";

        /// <summary>
        /// Used by getAuditAppJurFeeId.
        /// </summary>
        private static String GET_AUDIT_APP_JUR_FEE_ID = BasicDao.SCHEMA + ".MCS_AUDIT_APP_JUR_FEE_SEQUENCE";

        /// <summary>
        /// Used by getAuditGenerateRunNbr; the constant's name and the method's name do not match,
        /// so search by the constant when tracing which object a method reads.
        /// </summary>
        private static String GET_AUDIT_GENERATE_RUN_ID = BasicDao.SCHEMA + ".MCS_AUDIT_DETIAL_RUN_SEQUENCE";


        /// <summary>
        /// Writes one row from the DTO with all 13 columns bound. If Uid is 0, it first takes a
        /// value from the UID sequence on a separate connection and writes that value back into the
        /// caller's DTO, so the caller can read the new key afterwards. For example, a DTO arriving
        /// with Uid 0 and a sequence value of 1042 leaves with Uid 1042, and the row is inserted
        /// with UID 1042. A nonzero Uid is used as given.
        /// </summary>
        public void insertMcsIrOnaudRequestDto(McsIrOnaudRequestDto mcsIrOnaudRequestDto)
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.insertMcsIrOnaudRequestDto()");
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            try
            {
                // Zero means no key yet. The sequence call runs before this method opens its own
                // connection, so if it fails, the method throws before the insert starts and
                // nothing is written.
                if (mcsIrOnaudRequestDto.Uid == 0)
                {
                    // getmcsIrOnaudRequestDtoUid wraps its own errors in System.Exception, which
                    // the DbException handler below does not catch, so those errors reach the
                    // caller as already wrapped.
                    mcsIrOnaudRequestDto.Uid = this.getmcsIrOnaudRequestDtoUid();
                }

                // A new connection for this call alone. It is closed in finally, so nothing here
                // spans both the sequence fetch and the insert.
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.SQL_INSERT_MCS_IR_ONAUD_REQUEST);

                // The count must equal the number of Populate calls below. paraIndex walks the
                // array, so an extra call would index past its end and throw
                // IndexOutOfRangeException, which the DbException handler does not catch.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int paraIndex = 0;
                // Each name matches an @ placeholder in the insert text, and the 13 calls here
                // cover the 13 placeholders there one for one; adding a column means adding it to
                // the SQL, here, and to the count above.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "ACCOUNT_NBR", mcsIrOnaudRequestDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "CASE_NBR", mcsIrOnaudRequestDto.CaseNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_CCYY", mcsIrOnaudRequestDto.ExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_MM", mcsIrOnaudRequestDto.ExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "FL_NBR", mcsIrOnaudRequestDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "LAST_UPD_TS", mcsIrOnaudRequestDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "LAST_UPD_USERID", mcsIrOnaudRequestDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "OFFICE_ID", mcsIrOnaudRequestDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "RECORD_TYPE", mcsIrOnaudRequestDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "REQUEST_DT", mcsIrOnaudRequestDto.RequestDt);
                // This may be the value just assigned from the sequence, so the stored row and the
                // caller's DTO carry the same key.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "UID", mcsIrOnaudRequestDto.Uid);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "SUPPORT_USERID", mcsIrOnaudRequestDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "WORKSTATION_ID", mcsIrOnaudRequestDto.WorkStationId);
                _daoImpl.AddRange(cmd, paras);
                // The affected-row count is discarded; success is simply the absence of an
                // exception.
                cmd.ExecuteNonQuery();
            }
            catch (DbException DbEx)
            {
                // The log line carries a string built from the DTO by
                // SerializationUtil.InvokeMethods, alongside the provider's message, so the
                // failing input appears in the log.
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.insertMcsIrOnaudRequestDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrOnaudRequestDto) + "]:" + DbEx.Message);
                // The DbException is kept as InnerException. Callers that catch DbException will
                // not see it directly and must look at InnerException.
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.insertMcsIrOnaudRequestDto():" + DbEx.Message, DbEx);
            }
            finally
            {
                // Runs on success and on failure. Both are null-checked because the connection or
                // command call may have thrown before the variable was assigned.
                if (cmd != null) cmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.insertMcsIrOnaudRequestDto()");
        }
        /// <summary>
        /// Executes SELECT NEXT VALUE FOR on the UID sequence over its own connection and returns
        /// the seq column of the single row as an int. Each call advances the sequence even if the
        /// caller never inserts, so UID values can have gaps.
        /// </summary>
        public int getmcsIrOnaudRequestDtoUid()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid()");
            int uid = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_MCS_IR_ONAUD_REQUEST_UID);
                reader = cmd.ExecuteReader();
                // If no row is read, uid stays 0, and insertMcsIrOnaudRequestDto would then bind 0
                // as the key.
                if (reader.Read())
                {
                    // Convert.ToInt32 throws on DBNull and on a value outside the int range, such
                    // as 2147483648; either error lands in the general catch below and is wrapped.
                    uid = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                // DbException is matched first because the general catch below would otherwise
                // take it. Both paths rethrow the same wrapped form, differing only in the message
                // prefix, so the two kinds of failure can be told apart in the log.
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid():" + Ex.Message, Ex);
            }
            finally
            {
                // The command is disposed before the reader is closed. All three objects are
                // null-checked because any step may have thrown before its variable was assigned.
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getmcsIrOnaudRequestDtoUid()");
            return uid;
        }
        /// <summary>
        /// Looks up one row by UID and maps it through rsToDto. It returns null when no row
        /// matches, so callers must check for null before using the result.
        /// </summary>
        public McsIrOnaudRequestDto getMcsIrOnaudRequestDto(int uid)
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDto()");
            // This dictionary exists only so the uid can appear in the error log; it is never sent
            // to the database.
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("uid", uid);
            McsIrOnaudRequestDto mcsIrOnaudRequestDto = null;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd =_daoImpl.CreateIDbCommand(dbConn,McsIrOnaudRequestDaoSql.SQL_GET_MCS_IR_ONAUD_REQUEST);
                // The single-element array matches the one UID placeholder in
                // SQL_GET_MCS_IR_ONAUD_REQUEST.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "UID", uid);
                _daoImpl.AddRange(cmd, paras);
                reader = cmd.ExecuteReader();
                // Only the first row is mapped, and any further rows are left unread. rsToDto must
                // be called after Read() returns true, because it reads the current row.
                if (reader.Read())
                {
                    mcsIrOnaudRequestDto = this.rsToDto(reader);
                }
            }
            catch (DbException DbEx)
            {
                // GiveStringOfParas formats the inputs dictionary, since no DTO exists yet at this
                // point to describe the request.
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDto()-Data[" + SerializationUtil.GiveStringOfParas(inputs) + "]:" + DbEx.Message);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDto():" + DbEx.Message, DbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDto()");
            return mcsIrOnaudRequestDto;

        }

        /// <summary>
        /// Finds a request by account, fleet, expiry year, expiry month and case number. accountNo
        /// maps to ACCOUNT_NBR, fleetNo to FL_NBR, flyr to EXP_CCYY and flMn to EXP_MM, so the
        /// argument order differs from the column order in the WHERE clause. It returns the first
        /// matching row mapped by rsToDto, or null. Because the query has no ORDER BY, the database
        /// decides which row comes first when several match.
        /// </summary>
        public McsIrOnaudRequestDto getMcsIrOnaudRequestDtobyACFLFLYY(int accountNo, int fleetNo, int flyr, int flMn, string caseNbr)
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDtobyACFLFLYY()");
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            // Only the account number goes into the error log; the fleet, year, month and case
            // number are not recorded there.
            inputs.Add("accountNo", accountNo);
            McsIrOnaudRequestDto mcsIrOnaudRequestDto = null;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.SQL_GET_MCS_IR_ONAUD_REQUEST_BY_CASENBR);
                // Five parameters, one for each equality test in
                // SQL_GET_MCS_IR_ONAUD_REQUEST_BY_CASENBR. A row must satisfy all five to be
                // returned.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "ACCOUNT_NBR", accountNo);
                // caseNbr is the only string criterion; the other four are bound from ints.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "CASE_NBR", caseNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "FL_NBR", fleetNo);
                // The year and month arguments are ints here, although rsToDto reads these columns
                // back as short values.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_CCYY", flyr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_MM", flMn);
                _daoImpl.AddRange(cmd, paras);
                reader = cmd.ExecuteReader();
                // At most one row is read. If none matches, the method returns null rather than
                // throwing.
                if (reader.Read())
                {
                    mcsIrOnaudRequestDto = this.rsToDto(reader);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDtobyACFLFLYY()-Data[" + SerializationUtil.GiveStringOfParas(inputs) + "]:" + DbEx.Message);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDtobyACFLFLYY():" + DbEx.Message, DbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getMcsIrOnaudRequestDtobyACFLFLYY()");
            return mcsIrOnaudRequestDto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose UID equals the DTO's Uid. That includes
        /// LAST_UPD_TS and LAST_UPD_USERID, which this method does not fill in itself, so callers
        /// must set them. If no row has that UID, nothing changes and no error is raised, because
        /// the affected-row count is not checked.
        /// </summary>
        public void updateMcsIrOnaudRequestDto(McsIrOnaudRequestDto mcsIrOnaudRequestDto)
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.updateMcsIrOnaudRequestDto()");
            IDbConnection dbConn = null;
            IDbCommand cmd = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.SQL_UPDATE_MCS_IR_ONAUD_REQUEST);

                // The same 13 values as the insert. UID is bound here but appears only in the
                // WHERE clause, not in the SET list, so the key itself is never changed by this
                // statement.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "ACCOUNT_NBR", mcsIrOnaudRequestDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "CASE_NBR", mcsIrOnaudRequestDto.CaseNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_CCYY", mcsIrOnaudRequestDto.ExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "EXP_MM", mcsIrOnaudRequestDto.ExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "FL_NBR", mcsIrOnaudRequestDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "LAST_UPD_TS", mcsIrOnaudRequestDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "LAST_UPD_USERID", mcsIrOnaudRequestDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "OFFICE_ID", mcsIrOnaudRequestDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "RECORD_TYPE", mcsIrOnaudRequestDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "REQUEST_DT", mcsIrOnaudRequestDto.RequestDt);
                // A DTO that was never inserted still has Uid 0, which matches no row unless one
                // was stored with UID 0, so updating it quietly does nothing.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "UID", mcsIrOnaudRequestDto.Uid);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "SUPPORT_USERID", mcsIrOnaudRequestDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "WORKSTATION_ID", mcsIrOnaudRequestDto.WorkStationId);
                _daoImpl.AddRange(cmd, paras);
                // As with the insert, the row count is ignored; zero rows updated is not
                // distinguished from one.
                cmd.ExecuteNonQuery();
            }
            catch (DbException DbEx)
            {
                // The whole DTO is logged on failure, as in the insert.
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.updateMcsIrOnaudRequestDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrOnaudRequestDto) + "]:" + DbEx.Message);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.updateMcsIrOnaudRequestDto():" + DbEx.Message, DbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.updateMcsIrOnaudRequestDto()");

        }

        /// <summary>
        /// Deletes the row with the given UID. A UID that matches nothing is not reported, because
        /// the affected-row count from ExecuteNonQuery is discarded. Errors are logged together
        /// with the uid and rethrown wrapped.
        /// </summary>
        public void deleteMcsIrOnaudRequestDto(int uid)
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.deleteMcsIrOnaudRequestDto()");
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("uid", uid);
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.SQL_DELETE_MCS_IR_ONAUD_REQUEST);

                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int paraIndex = 0;
                // UID is the only criterion, so at most the rows carrying this exact key are
                // removed.
                _daoImpl.PopulateIDbDataParameter(paras[paraIndex++], "UID", uid);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException DbEx)
            {
                // The uid reaches the log through the inputs dictionary built at the top of the
                // method.
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.deleteMcsIrOnaudRequestDto()-Data[" + SerializationUtil.GiveStringOfParas(inputs) + "]:" + DbEx.Message);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.deleteMcsIrOnaudRequestDto():" + DbEx.Message, DbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.deleteMcsIrOnaudRequestDto()");

        }

        //-------------------------------------------------------------------
        private McsIrOnaudRequestDto rsToDto(IDataReader reader)
        {
            // Maps the reader's current row to a new DTO, column by column, through the IDao's
            // typed getters. The caller must already have called Read() and received true. A null
            // reader yields null rather than an exception.
            McsIrOnaudRequestDto mcsIrOnaudRequestDto = null;
            if (reader != null)
            {
                mcsIrOnaudRequestDto = new McsIrOnaudRequestDto();
                // How a NULL column becomes a value is decided by the IDao getter called here, not
                // by this method.
                mcsIrOnaudRequestDto.AccountNbr = this._daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                mcsIrOnaudRequestDto.CaseNbr = this._daoImpl.getStringValue(reader, "CASE_NBR");
                // EXP_CCYY, EXP_MM and FL_NBR are read as short values, while the lookup method
                // binds the same columns from int arguments.
                mcsIrOnaudRequestDto.ExpCcyy = this._daoImpl.getShortValue(reader, "EXP_CCYY");
                mcsIrOnaudRequestDto.ExpMm = this._daoImpl.getShortValue(reader, "EXP_MM");
                mcsIrOnaudRequestDto.FlNbr = this._daoImpl.getShortValue(reader, "FL_NBR");
                // LAST_UPD_TS is the only column read as a DateTime.
                mcsIrOnaudRequestDto.LastUpdTs = this._daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsIrOnaudRequestDto.LastUpdUserid = this._daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsIrOnaudRequestDto.OfficeId = this._daoImpl.getStringValue(reader, "OFFICE_ID");
                mcsIrOnaudRequestDto.RecordType = this._daoImpl.getStringValue(reader, "RECORD_TYPE");
                // REQUEST_DT is read as a string, unlike LAST_UPD_TS, so any date formatting is
                // left to the caller.
                mcsIrOnaudRequestDto.RequestDt = this._daoImpl.getStringValue(reader, "REQUEST_DT");
                // UID is read back, so a DTO returned by a lookup can be passed straight to update
                // or delete.
                mcsIrOnaudRequestDto.Uid = this._daoImpl.getIntValue(reader, "UID");
                mcsIrOnaudRequestDto.SupportUserId = this._daoImpl.getStringValue(reader, "SUPPORT_USERID");
                mcsIrOnaudRequestDto.WorkStationId = this._daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }
            return mcsIrOnaudRequestDto;
        }

        //-------------------------------------------------------------------
        public int getAuditResultCaseIdSeq()
        {
            // Opens its own connection, runs GET_AUDIT_CASE_ID_SEQ as command text, and returns
            // the seq column of the first row as an int, or 0 when no row comes back. Every getter
            // below repeats this shape and differs only in the constant it runs and the name of
            // its local variable.
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq()");
            int caseId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // The command text is the qualified name from the constant, run as it is with no
                // parameters.
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_CASE_ID_SEQ);
                reader = cmd.ExecuteReader();
                // Only the first row is consulted, so a return of 0 cannot be told apart from a
                // real stored value of 0.
                if (reader.Read())
                {
                    // Throws if seq is missing, DBNull or outside the int range; the general catch
                    // then wraps the error.
                    caseId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                // The two catches rethrow the same way and differ only in the logged prefix, which
                // separates provider errors from conversion or other errors.
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq():" + Ex.Message, Ex);
            }
            finally
            {
                // If getDatabaseConnection itself throws, cmd and reader are still null here,
                // which is why each object is checked before it is released.
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditResultCaseIdSeq()");
            return caseId;
        }

        /// <summary>
        /// Same pattern with GET_AUDIT_FILE_ID_SEQ. Each call uses its own connection, so a case
        /// value and a file value are fetched in separate round trips and never together.
        /// </summary>
        public int getAuditResultFileIdSeq()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq()");
            int fileId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_FILE_ID_SEQ);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The seq column name is shared by every getter, so the object named in the
                    // constant must return its value under that column name.
                    fileId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                // Wrapped with a prefix naming this getter, so a failure here is distinguishable
                // from a failure of the case getter above.
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditResultFileIdSeq()");
            return fileId;
        }

        /// <summary>
        /// Returns vehId, read from the object named by GET_AUDIT_APPLICATION_VEH_ID; the result is
        /// 0 if no row is returned.
        /// </summary>
        public int getAuditApplicationVehId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditApplicationVehId()");
            int vehId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_APPLICATION_VEH_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The same conversion rules as the case getter apply: DBNull or an
                    // out-of-range value ends in a wrapped exception, not in 0.
                    vehId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditApplicationVehId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditApplicationVehId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditApplicationVehId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditApplicationVehId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditApplicationVehId()");
            return vehId;
        }

        /// <summary>
        /// Returns appId from GET_AUDIT_APPLICATION_ID, which is a different object from the
        /// vehicle name used just above.
        /// </summary>
        public int getAuditApplicationId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditApplicationId()");
            int appId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_APPLICATION_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // A failed conversion here is caught by the general catch and reported under
                    // this method's name.
                    appId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditApplicationId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditApplicationId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditApplicationId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditApplicationId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditApplicationId()");
            return appId;
        }

        /// <summary>
        /// Returns regId from GET_AUDIT_REGISTRANT_ID on a connection of its own.
        /// </summary>
        public int getAuditRegistrantId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditRegistrantId()");
            int regId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_REGISTRANT_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Only the first row's seq is taken; any further rows are closed unread in
                    // finally.
                    regId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditRegistrantId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditRegistrantId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditRegistrantId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditRegistrantId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditRegistrantId()");
            return regId;
        }

        /// <summary>
        /// Returns weightId from GET_AUDIT_WEIGHT_ID; this getter shares no state with the
        /// jurisdiction weight group getter below.
        /// </summary>
        public int getAuditweightId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditweightId()");
            int weightId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_WEIGHT_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The value comes from the object named in GET_AUDIT_WEIGHT_ID, not from the
                    // jurisdiction weight group name.
                    weightId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditweightId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditweightId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditweightId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditweightId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditweightId()");
            return weightId;
        }

        /// <summary>
        /// Returns vrsId from GET_AUDIT_VRS_REG_ID.
        /// </summary>
        public int getAuditVRSRegId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditVRSRegId()");
            int vrsId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_VRS_REG_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // A missing row leaves vrsId at its initial 0.
                    vrsId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditVRSRegId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditVRSRegId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditVRSRegId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditVRSRegId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditVRSRegId()");
            return vrsId;
        }

        /// <summary>
        /// Reuses the variable name weightId but reads through GET_AUDIT_JURISH_WEGHT_GROUP_ID, not
        /// GET_AUDIT_WEIGHT_ID; a value from one getter must not be used where the other is
        /// expected.
        /// </summary>
        public int getAuditJurishWgtGroupId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId()");
            int weightId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_JURISH_WEGHT_GROUP_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The conversion can fail here in the same ways as in the other getters, and
                    // any failure is wrapped under this method's name.
                    weightId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditJurishWgtGroupId()");
            return weightId;
        }

        /// <summary>
        /// Returns regJurId from GET_AUDIT_REG_JUR_ID.
        /// </summary>
        public int getAuditRegJurId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditRegJurId()");
            int regJurId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_REG_JUR_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // With no row returned, regJurId stays 0 and is returned as if it were a
                    // value.
                    regJurId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditRegJurId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditRegJurId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditRegJurId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditRegJurId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditRegJurId()");
            return regJurId;
        }

        /// <summary>
        /// Returns appJurId from GET_AUDIT_APP_JUR_ID, which is separate from the fee name used by
        /// the next getter.
        /// </summary>
        public int getAuditAppJurId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditAppJurId()");
            int appJurId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_APP_JUR_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The value comes from the object named in GET_AUDIT_APP_JUR_ID, which is a
                    // different object from the one read by getAuditRegJurId.
                    appJurId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditAppJurId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditAppJurId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditAppJurId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditAppJurId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditAppJurId()");
            return appJurId;
        }

        /// <summary>
        /// Returns appJurFeeId from GET_AUDIT_APP_JUR_FEE_ID.
        /// </summary>
        public int getAuditAppJurFeeId()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditAppJurFeeId()");
            int appJurFeeId = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_APP_JUR_FEE_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Conversion failures end in the general catch below and are wrapped like
                    // those of every other getter.
                    appJurFeeId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditAppJurFeeId():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditAppJurFeeId():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditAppJurFeeId():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditAppJurFeeId():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditAppJurFeeId()");
            return appJurFeeId;
        }

        /// <summary>
        /// Returns runNbr from GET_AUDIT_GENERATE_RUN_ID; search by that constant, not by this
        /// method's name, to find which object is read.
        /// </summary>
        public int getAuditGenerateRunNbr()
        {
            logger.debug("Entering McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr()");
            int runNbr = 0;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConn, McsIrOnaudRequestDaoSql.GET_AUDIT_GENERATE_RUN_ID);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The same single-row, seq-column contract as the other getters.
                    runNbr = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException DbEx)
            {
                logger.fatal("DbException in McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr():" + DbEx);
                throw new System.Exception("DbException in McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr():" + DbEx.Message, DbEx);
            }
            catch (System.Exception Ex)
            {
                logger.fatal("Exception in McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr():" + Ex);
                throw new System.Exception("Exception in McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr():" + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrOnaudRequestDaoSql.getAuditGenerateRunNbr()");
            // A return of 0 means no row came back, not a failure; any failure throws instead.
            return runNbr;
        }
    }
}
