/*
 * Maps rows of the MCS_IR_AUDIT_SUMMARY_DETAIL table in the BasicDao.SCHEMA_TRANS schema to
 * McsIrAuditSummaryDetailDto objects and back, with insert, select by UID, update and delete of a
 * single row, plus drawing the next key from a database sequence. Each public method opens its own
 * connection through the injected IDao, builds a command from one of the static SQL strings at the
 * end of the class, binds named parameters through IDao helpers, runs it, and closes the
 * connection in a finally block. Insert calls the sequence method first when the DTO has no key,
 * and the select path hands its reader to rsToDto. Failures are logged at fatal level with the
 * inputs, then rethrown wrapping the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no state of its own beyond the IDao and logger set in the constructor, so every call
    /// is independent and each one opens and closes its own connection.
    /// </summary>
    public class McsIrAuditSummaryDetailDaoSql : BasicDao, McsIrAuditSummaryDetailDao
    {
        /// <summary>
        /// The IDao passed in supplies connections, command and parameter creation and typed column
        /// readers for every method below. _daoImpl, logger and _isInitialized are inherited from
        /// BasicDao.
        /// </summary>
        public McsIrAuditSummaryDetailDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditSummaryDetailDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one row from the DTO. A Uid of 0 is treated as "no key yet" and replaced from the
        /// sequence before binding, so the caller's object comes back carrying the key that was
        /// inserted.
        /// </summary>
        public void insertMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto)
        {
            logger.debug("Entering McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()");
            IDbConnection cnnModel = null;
            IDbCommand cmdInsert = null;
            try
            {
                // The sequence is drawn on its own connection before the insert connection opens.
                // The new Uid is stored on the DTO even if the insert then fails. If the sequence
                // query returns no row, Uid stays 0 and is inserted as 0.
                if (mcsIrAuditSummaryDetailDto.Uid == 0)
                {
                    mcsIrAuditSummaryDetailDto.Uid = getMcsIrAuditIdSeq();
                }
                cnnModel = _daoImpl.getDatabaseConnection();
                cmdInsert = _daoImpl.CreateIDbCommand(cnnModel, SQL_INSERT_MCS_IR_AUDIT_SUMMARY_DETAIL);
                // The 16 here must equal the number of PopulateIDbDataParameter calls below,
                // because pCntr walks the returned array from index 0 to 15. Adding or removing a
                // column means changing this count, the binding list and the SQL text together.
                IDbDataParameter[] arrParamsIn = _daoImpl.CreateIDbDataParameter(cmdInsert, 16);
                int pCntr = 0;
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "ACCOUNT_NBR", mcsIrAuditSummaryDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_DBA_NAME", mcsIrAuditSummaryDetailDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_EXP_CCYY", mcsIrAuditSummaryDetailDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_EXP_MM", mcsIrAuditSummaryDetailDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_NBR", mcsIrAuditSummaryDetailDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "IFTA_ACCT_NBR", mcsIrAuditSummaryDetailDto.IftaAcctNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "LAST_UPD_TS", mcsIrAuditSummaryDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "LAST_UPD_USERID", mcsIrAuditSummaryDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "NO_OF_VEH", mcsIrAuditSummaryDetailDto.NoOfVeh);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "OFFICE_ID", mcsIrAuditSummaryDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "RECORD_TYPE", mcsIrAuditSummaryDetailDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "REGISTRANT_NAME", mcsIrAuditSummaryDetailDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "REQUIREMENT_CCYY", mcsIrAuditSummaryDetailDto.RequirementCcyy);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "RUN_NBR", mcsIrAuditSummaryDetailDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "TIN", mcsIrAuditSummaryDetailDto.Tin);
                // UID is bound last and, after the check above, holds either the caller's key or
                // the freshly drawn sequence value.
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "UID", mcsIrAuditSummaryDetailDto.Uid);
                _daoImpl.AddRange(cmdInsert, arrParamsIn);
                // The affected-row count is not read. A constraint failure, such as a duplicate
                // UID, surfaces as an exception and goes to the catch below.
                cmdInsert.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Logs the whole DTO through SerializationUtil.InvokeMethods together with the
                // error text, then rethrows as DaoException with the original exception kept as
                // the inner exception. This also catches failures from the sequence call above.
                logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditSummaryDetailDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto():" + e.Message, e);
            }
            finally
            {
                // Either reference can still be null if getDatabaseConnection or CreateIDbCommand
                // threw, hence the null checks before cleanup.
                if (cmdInsert != null) cmdInsert.Dispose();
                if (cnnModel != null) cnnModel.Close();
            }
            logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()");
        }
        /// <summary>
        /// Returns the next value of the SEQ_MCS_IR_AUDIT_SUMMARY_DETAIL__UID sequence. Every call
        /// consumes a value, whether or not the caller ever uses it.
        /// </summary>
        public int getMcsIrAuditIdSeq()
        {
            logger.debug("Entering McsIrAuditSummaryDetailDaoSql.getMcsIrAuditIdSeq()");
            int seq = 0;
            IDbConnection cnnModel = null;
            IDbCommand cmdInsert = null;
            IDataReader reader = null;
            try
            {
                cnnModel = _daoImpl.getDatabaseConnection();
                cmdInsert = _daoImpl.CreateIDbCommand(cnnModel, GET_MCS_IR_AUDIT_ID_SEQ);
                reader = cmdInsert.ExecuteReader();
                // With no row returned, seq keeps its initial 0, which insert would then use as
                // the key.
                if (reader.Read())
                {
                    // "seq" is the column alias given in GET_MCS_IR_AUDIT_ID_SEQ, so the two must
                    // stay in step. Convert.ToInt32 throws OverflowException if the sequence value
                    // exceeds the int range.
                    seq = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditIdSeq():" + e);
                // This method rethrows as a plain Exception rather than DaoException. A direct
                // caller filtering on DaoException will not see it, while insert's own catch
                // rewraps it as DaoException.
                throw new Exception("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditIdSeq():" + e.Message, e);
            }
            finally
            {
                if (cmdInsert != null) cmdInsert.Dispose();
                if (reader != null) reader.Close();
                if (cnnModel != null) cnnModel.Close();
                if (cnnModel != null) cnnModel.Close();
            }
            logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.getMcsIrAuditIdSeq()");
            return seq;
        }

        /// <summary>
        /// Returns the row whose UID equals the argument, or null when no row matches.
        /// </summary>
        public McsIrAuditSummaryDetailDto getMcsIrAuditSummaryDetailDto(int uid)
        {
            logger.debug("Entering McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryDetailDto()");
            // paramInfo is built only so the catch block can log the requested uid.
            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("uid", uid);
            McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto = null;
            IDbConnection cnnModel = null;
            IDbCommand cmdSelect = null;
            IDataReader reader = null;
            try
            {
                cnnModel = _daoImpl.getDatabaseConnection();
                cmdSelect = _daoImpl.CreateIDbCommand(cnnModel, SQL_GET_MCS_IR_AUDIT_SUMMARY_DETAIL);
                IDbDataParameter[] arrParamsIn = _daoImpl.CreateIDbDataParameter(cmdSelect, 1);
                int pCntr = 0;
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "UID", uid);

                _daoImpl.AddRange(cmdSelect, arrParamsIn);

                reader = cmdSelect.ExecuteReader();
                // Only the first row is read. UID is expected to identify a single row, so any
                // further rows are ignored.
                if (reader.Read())
                {
                    mcsIrAuditSummaryDetailDto = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                // Logs the requested uid and the error text, then rethrows as DaoException
                // wrapping the original.
                logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryDetailDto()" + "-Data[" + SerializationUtil.GiveStringOfParas(paramInfo) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryDetailDto():" + e.Message, e);

            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();
                if (reader != null) reader.Close();
                if (cnnModel != null) cnnModel.Close();
            }
            logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryDetailDto()");
            return mcsIrAuditSummaryDetailDto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose UID equals the DTO's Uid with the DTO's
        /// current values, so a caller must pass a fully loaded DTO, not just the changed fields.
        /// When no row has that UID, nothing changes and no error is raised, since the affected-row
        /// count is not checked.
        /// </summary>
        public void updateMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto)
        {
            logger.debug("Entering McsIrAuditSummaryDetailDaoSql.updateMcsIrAuditSummaryDetailDto()");
            IDbConnection cnnModel = null;
            IDbCommand cmdInsert = null;
            try
            {
                cnnModel = _daoImpl.getDatabaseConnection();
                cmdInsert = _daoImpl.CreateIDbCommand(cnnModel, SQL_UPDATE_MCS_IR_AUDIT_SUMMARY_DETAIL);
                // Sixteen parameters again: fifteen feed the SET list, and UID is used only in the
                // WHERE clause, so the key itself is never changed.
                IDbDataParameter[] arrParamsIn = _daoImpl.CreateIDbDataParameter(cmdInsert, 16);
                int pCntr = 0;
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "ACCOUNT_NBR", mcsIrAuditSummaryDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_DBA_NAME", mcsIrAuditSummaryDetailDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_EXP_CCYY", mcsIrAuditSummaryDetailDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_EXP_MM", mcsIrAuditSummaryDetailDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "FL_NBR", mcsIrAuditSummaryDetailDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "IFTA_ACCT_NBR", mcsIrAuditSummaryDetailDto.IftaAcctNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "LAST_UPD_TS", mcsIrAuditSummaryDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "LAST_UPD_USERID", mcsIrAuditSummaryDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "NO_OF_VEH", mcsIrAuditSummaryDetailDto.NoOfVeh);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "OFFICE_ID", mcsIrAuditSummaryDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "RECORD_TYPE", mcsIrAuditSummaryDetailDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "REGISTRANT_NAME", mcsIrAuditSummaryDetailDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "REQUIREMENT_CCYY", mcsIrAuditSummaryDetailDto.RequirementCcyy);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "RUN_NBR", mcsIrAuditSummaryDetailDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "TIN", mcsIrAuditSummaryDetailDto.Tin);
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "UID", mcsIrAuditSummaryDetailDto.Uid);
                _daoImpl.AddRange(cmdInsert, arrParamsIn);
                cmdInsert.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Same logging and wrapping pattern as insert, including the full DTO in the log.
                logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.updateMcsIrAuditSummaryDetailDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditSummaryDetailDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrAuditSummaryDetailDaoSql.updateMcsIrAuditSummaryDetailDto():" + e.Message, e);
            }
            finally
            {
                if (cmdInsert != null) cmdInsert.Dispose();
                if (cnnModel != null) cnnModel.Close();
            }
            logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.updateMcsIrAuditSummaryDetailDto()");
        }
        /// <summary>
        /// Deletes the row with the given UID. A UID that matches nothing completes silently,
        /// because the affected-row count is ignored.
        /// </summary>
        public void deleteMcsIrAuditSummaryDetailDto(int uid)
        {
            logger.debug("Entering McsIrAuditSummaryDetailDaoSql.deleteMcsIrAuditSummaryDetailDto()");
            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("uid", uid);
            IDbConnection cnnModel = null;
            IDbCommand cmdDelete = null;
            try
            {
                cnnModel = _daoImpl.getDatabaseConnection();
                cmdDelete = _daoImpl.CreateIDbCommand(cnnModel, SQL_DELETE_MCS_IR_AUDIT_SUMMARY_DETAIL);
                IDbDataParameter[] arrParamsIn = _daoImpl.CreateIDbDataParameter(cmdDelete, 1);
                int pCntr = 0;
                // The single parameter fills the WHERE clause of
                // SQL_DELETE_MCS_IR_AUDIT_SUMMARY_DETAIL.
                _daoImpl.PopulateIDbDataParameter(arrParamsIn[pCntr++], "UID", uid);
                _daoImpl.AddRange(cmdDelete, arrParamsIn);
                cmdDelete.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.deleteMcsIrAuditSummaryDetailDto()" + "-Data[" + SerializationUtil.GiveStringOfParas(paramInfo) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrAuditSummaryDetailDaoSql.deleteMcsIrAuditSummaryDetailDto():" + e.Message, e);
            }
            finally
            {
                if (cmdDelete != null) cmdDelete.Dispose();
                if (cnnModel != null) cnnModel.Close();
            }
            logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.deleteMcsIrAuditSummaryDetailDto()");
        }
        /// <summary>
        /// Copies the current reader row into a new DTO by column name, picking the int, short,
        /// string or DateTime reader that matches each DTO property. Returns null only for a null
        /// reader. The caller must already have advanced the reader with Read().
        /// </summary>
        private McsIrAuditSummaryDetailDto rsToDto(IDataReader reader)
        {
            McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto = null;
            if (null != reader)
            {
                mcsIrAuditSummaryDetailDto = new McsIrAuditSummaryDetailDto();
                mcsIrAuditSummaryDetailDto.AccountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                mcsIrAuditSummaryDetailDto.FlDbaName = _daoImpl.getStringValue(reader, "FL_DBA_NAME");
                // Year, month and FL_NBR columns are read as short, so the DTO properties for them
                // are short-typed, unlike the int account, vehicle, run, TIN and UID fields.
                mcsIrAuditSummaryDetailDto.FlExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                mcsIrAuditSummaryDetailDto.FlExpMm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                mcsIrAuditSummaryDetailDto.FlNbr = _daoImpl.getShortValue(reader, "FL_NBR");
                mcsIrAuditSummaryDetailDto.IftaAcctNbr = _daoImpl.getStringValue(reader, "IFTA_ACCT_NBR");
                mcsIrAuditSummaryDetailDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsIrAuditSummaryDetailDto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsIrAuditSummaryDetailDto.NoOfVeh = _daoImpl.getIntValue(reader, "NO_OF_VEH");
                mcsIrAuditSummaryDetailDto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                mcsIrAuditSummaryDetailDto.RecordType = _daoImpl.getStringValue(reader, "RECORD_TYPE");
                mcsIrAuditSummaryDetailDto.RegistrantName = _daoImpl.getStringValue(reader, "REGISTRANT_NAME");
                mcsIrAuditSummaryDetailDto.RequirementCcyy = _daoImpl.getShortValue(reader, "REQUIREMENT_CCYY");
                mcsIrAuditSummaryDetailDto.RunNbr = _daoImpl.getIntValue(reader, "RUN_NBR");
                mcsIrAuditSummaryDetailDto.Tin = _daoImpl.getIntValue(reader, "TIN");
                mcsIrAuditSummaryDetailDto.Uid = _daoImpl.getIntValue(reader, "UID");

            }
            return mcsIrAuditSummaryDetailDto;
        }

        /// <summary>
        /// The SQL strings are built once when the class is first used, with the schema taken from
        /// BasicDao.SCHEMA_TRANS. Column lists and @ parameter names must match the names bound in
        /// the methods above.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDIT_SUMMARY_DETAIL = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDIT_SUMMARY_DETAIL\r\n            (ACCOUNT_NBR,\r\n             FL_DBA_NAME,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             IFTA_ACCT_NBR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             NO_OF_VEH,\r\n             OFFICE_ID,\r\n             RECORD_TYPE,\r\n             REGISTRANT_NAME,\r\n             REQUIREMENT_CCYY,\r\n             RUN_NBR,\r\n             TIN,\r\n             UID)\r\n            values\r\n            (@ACCOUNT_NBR,@FL_DBA_NAME,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@IFTA_ACCT_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@NO_OF_VEH,@OFFICE_ID,@RECORD_TYPE,@REGISTRANT_NAME,@REQUIREMENT_CCYY,@RUN_NBR,@TIN,@UID)";
        /// <summary>
        /// Select * is safe for mapping because rsToDto reads columns by name, not by position.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDIT_SUMMARY_DETAIL = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDIT_SUMMARY_DETAIL\r\n            where UID =@UID";
        /// <summary>
        /// UID appears only in the WHERE clause, matching the binding order in
        /// updateMcsIrAuditSummaryDetailDto, where it is bound last.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDIT_SUMMARY_DETAIL = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDIT_SUMMARY_DETAIL\r\n            set ACCOUNT_NBR =@ACCOUNT_NBR,\r\n                FL_DBA_NAME =@FL_DBA_NAME,\r\n                FL_EXP_CCYY =@FL_EXP_CCYY,\r\n                FL_EXP_MM =@FL_EXP_MM,\r\n                FL_NBR =@FL_NBR,\r\n                IFTA_ACCT_NBR =@IFTA_ACCT_NBR,\r\n                LAST_UPD_TS =@LAST_UPD_TS,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                NO_OF_VEH =@NO_OF_VEH,\r\n                OFFICE_ID =@OFFICE_ID,\r\n                RECORD_TYPE =@RECORD_TYPE,\r\n                REGISTRANT_NAME =@REGISTRANT_NAME,\r\n                REQUIREMENT_CCYY =@REQUIREMENT_CCYY,\r\n                RUN_NBR =@RUN_NBR,\r\n                TIN =@TIN\r\n            where UID =@UID\r\n";
        private static string SQL_DELETE_MCS_IR_AUDIT_SUMMARY_DETAIL = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDIT_SUMMARY_DETAIL\r\n            where UID =@UID";
        /// <summary>
        /// Draws one value from the sequence per execution and aliases it as seq, the name read
        /// back in getMcsIrAuditIdSeq.
        /// </summary>
        private static string GET_MCS_IR_AUDIT_ID_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_IR_AUDIT_SUMMARY_DETAIL__UID AS seq";
    }
}
