/*
 * Reads and writes rows of the MCS_IR_AUDIT_FEE_ADJUSTMENT table through an injected IDao. The
 * IDao supplies connections, commands, parameters and typed column readers. Each public method
 * follows the same path: open a fresh connection, build a command from one of the static SQL
 * strings, and fill a parameter array sized to the number of values bound. It then executes the
 * command and maps any result rows through rsToDto. No connection, command or reader outlives a
 * call, because each is released in a finally block, and every failure is logged at fatal level
 * and rethrown as a plain Exception wrapping the original.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements the McsIrAuditFeeAdjustmentDao contract with parameterized SQL. The get, update
    /// and delete statements use the seven columns ACCOUNT_NBR, ADJUSTMENT_REASON, FL_EXP_CCYY,
    /// FL_EXP_MM, FL_NBR, JUR and SUP_NBR together to pick the row they act on.
    /// </summary>
    public class McsIrAuditFeeAdjustmentDaoSql : BasicDao, IRPDataLayer.ErrorCorrection.Dao.McsIrAuditFeeAdjustmentDao
    {
        // ====================
        // Public Constructors
        // ====================

        public McsIrAuditFeeAdjustmentDaoSql(IDao daoImpl)
        {
            // The IDao is kept for the object's lifetime and used by every method; nothing here
            // opens a connection, so constructing the object does not touch the database.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditFeeAdjustmentDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes all 19 DTO fields as a new row. The audit fields CreateTs, CreateUserid,
        /// LastUpdTs and LastUpdUserid are taken from the DTO as given and are not filled in here.
        /// </summary>
        public void insertMcsIrAuditFeeAdjustmentDto(McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.insertMcsIrAuditFeeAdjustmentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_AUDIT_FEE_ADJUSTMENT);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // With fewer slots, i++ runs past the end, and the IndexOutOfRangeException is
                // caught and rethrown just like a database error.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 19);

                // i is a running index, so each call fills the next slot. Each parameter is named
                // after a placeholder in SQL_INSERT_MCS_IR_AUDIT_FEE_ADJUSTMENT, and the COMMENT1
                // column is fed from the DTO's Comment property.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", mcsIrAuditFeeAdjustmentDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ADJUSTMENT_REASON", mcsIrAuditFeeAdjustmentDto.AdjustmentReason);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "COMMENT1", mcsIrAuditFeeAdjustmentDto.Comment);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "CREATE_TS", mcsIrAuditFeeAdjustmentDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "CREATE_USERID", mcsIrAuditFeeAdjustmentDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FEE_DUE_M", mcsIrAuditFeeAdjustmentDto.FeeDueM);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", mcsIrAuditFeeAdjustmentDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", mcsIrAuditFeeAdjustmentDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", mcsIrAuditFeeAdjustmentDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "INVOICE_DT", mcsIrAuditFeeAdjustmentDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "INVOICE_NBR", mcsIrAuditFeeAdjustmentDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "JUR", mcsIrAuditFeeAdjustmentDto.Jur);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "LAST_UPD_TS", mcsIrAuditFeeAdjustmentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "LAST_UPD_USERID", mcsIrAuditFeeAdjustmentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "MLG", mcsIrAuditFeeAdjustmentDto.Mlg);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "MLG_PERCENT", mcsIrAuditFeeAdjustmentDto.MlgPercent);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", mcsIrAuditFeeAdjustmentDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "OFFICE_ID", mcsIrAuditFeeAdjustmentDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "WORKSTATION_ID", mcsIrAuditFeeAdjustmentDto.WorkStationId);

                // Parameters must be attached to the command before it executes; the command runs
                // on the connection obtained from getDatabaseConnection above.
                _daoImpl.AddRange(command, @params);
                // The affected-row count is discarded, so success is signalled only by returning
                // normally. Any database error, such as a constraint violation, arrives as the
                // wrapped Exception below.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // InvokeMethods renders the DTO into the log text so the failing row can be
                // reconstructed. A null DTO fails at its first property read above and also ends
                // up in this block.
                logger.fatal("Exception in McsIrAuditFeeAdjustmentDaoSql.insertMcsIrAuditFeeAdjustmentDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditFeeAdjustmentDto) + "]:" + ex.Message);
                // The wrapper keeps the original exception as InnerException. Callers therefore
                // see a general Exception whose message carries both the method name and the
                // cause.
                throw new Exception("Exception in McsIrAuditFeeAdjustmentDaoSql.insertMcsIrAuditFeeAdjustmentDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike; the null checks cover a failure that happened
                // before the connection or command was created.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.insertMcsIrAuditFeeAdjustmentDto()");
        }

        /// <summary>
        /// Returns the row matching all seven key values, or null when none matches. If several
        /// rows match, only the first one read is mapped.
        /// </summary>
        public McsIrAuditFeeAdjustmentDto getMcsIrAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string adjustmentReason, string jur)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.getMcsIrAuditFeeAdjustmentDto()");
            // The map exists only to log the inputs if the query fails. Its keys are fixed and
            // distinct, so the Add calls cannot collide.
            Dictionary<string,object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNbr",accountNbr);
            paramMap.Add("adjustmentReason",adjustmentReason);
            paramMap.Add("flExpCcyy",flExpCcyy);
            paramMap.Add("flExpMm",flExpMm);
            paramMap.Add("flNbr",flNbr);
            paramMap.Add("jur",jur);
            paramMap.Add("supNbr",supNbr);
            McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_IR_AUDIT_FEE_ADJUSTMENT);
                // Seven slots, one for each WHERE placeholder of
                // SQL_GET_MCS_IR_AUDIT_FEE_ADJUSTMENT.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 7);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ADJUSTMENT_REASON", adjustmentReason);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(command, @params);
                dr = command.ExecuteReader();

                // A single Read limits the result to one row. The statement has no ORDER BY, so
                // with duplicate keys the row returned is whichever the database yields first.
                if (dr.Read())
                {
                    mcsIrAuditFeeAdjustmentDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditFeeAdjustmentDaoSql.getMcsIrAuditFeeAdjustmentDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditFeeAdjustmentDaoSql.getMcsIrAuditFeeAdjustmentDto():" + ex.Message, ex);
            }
            finally
            {
                // The command, reader and connection are each released here, whether or not a row
                // was found and whether or not an exception was thrown.
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.getMcsIrAuditFeeAdjustmentDto()");
            return mcsIrAuditFeeAdjustmentDto;
        }

        /// <summary>
        /// Overwrites the twelve non-key columns of the row whose seven key columns equal the DTO's
        /// key properties. Changing a key property in the DTO makes the update target a different
        /// row, not change that row's key. CREATE_TS and CREATE_USERID are rewritten too, so the
        /// DTO must carry the original creation values to keep them.
        /// </summary>
        public void updateMcsIrAuditFeeAdjustmentDto(McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.updateMcsIrAuditFeeAdjustmentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_AUDIT_FEE_ADJUSTMENT);
                // 19 is the twelve SET values plus the seven key values used in the WHERE clause.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 19);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "COMMENT1", mcsIrAuditFeeAdjustmentDto.Comment);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "CREATE_TS", mcsIrAuditFeeAdjustmentDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "CREATE_USERID", mcsIrAuditFeeAdjustmentDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FEE_DUE_M", mcsIrAuditFeeAdjustmentDto.FeeDueM);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "INVOICE_DT", mcsIrAuditFeeAdjustmentDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "INVOICE_NBR", mcsIrAuditFeeAdjustmentDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "LAST_UPD_TS", mcsIrAuditFeeAdjustmentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "LAST_UPD_USERID", mcsIrAuditFeeAdjustmentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "MLG", mcsIrAuditFeeAdjustmentDto.Mlg);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "MLG_PERCENT", mcsIrAuditFeeAdjustmentDto.MlgPercent);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", mcsIrAuditFeeAdjustmentDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ADJUSTMENT_REASON", mcsIrAuditFeeAdjustmentDto.AdjustmentReason);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", mcsIrAuditFeeAdjustmentDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", mcsIrAuditFeeAdjustmentDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", mcsIrAuditFeeAdjustmentDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "JUR", mcsIrAuditFeeAdjustmentDto.Jur);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", mcsIrAuditFeeAdjustmentDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "OFFICE_ID", mcsIrAuditFeeAdjustmentDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "WORKSTATION_ID", mcsIrAuditFeeAdjustmentDto.WorkStationId);

                _daoImpl.AddRange(command, @params);
                // A key that matches no row updates nothing and still returns normally, because
                // the affected-row count is not checked.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditFeeAdjustmentDaoSql.updateMcsIrAuditFeeAdjustmentDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditFeeAdjustmentDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditFeeAdjustmentDaoSql.updateMcsIrAuditFeeAdjustmentDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.updateMcsIrAuditFeeAdjustmentDto()");
        }

        /// <summary>
        /// Removes the rows matching all seven key values. Like update, it raises no error when
        /// nothing matches.
        /// </summary>
        public void deleteMcsIrAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string adjustmentReason, string jur)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.deleteMcsIrAuditFeeAdjustmentDto()");
            // Built before the try so that the catch block can log the exact key values of a
            // failed delete.
            Dictionary<string,object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNbr",accountNbr);
            paramMap.Add("adjustmentReason",adjustmentReason);
            paramMap.Add("flExpCcyy",flExpCcyy);
            paramMap.Add("flExpMm",flExpMm);
            paramMap.Add("flNbr",flNbr);
            paramMap.Add("jur",jur);
            paramMap.Add("supNbr",supNbr);
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_IR_AUDIT_FEE_ADJUSTMENT);
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 7);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ADJUSTMENT_REASON", adjustmentReason);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(command, @params);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditFeeAdjustmentDaoSql.deleteMcsIrAuditFeeAdjustmentDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditFeeAdjustmentDaoSql.deleteMcsIrAuditFeeAdjustmentDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.deleteMcsIrAuditFeeAdjustmentDto()");
        }

        // =======================
        // Private methods
        // =======================
        private McsIrAuditFeeAdjustmentDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row into a new DTO, reading each of the 19 columns by name
            // with the IDao's typed getters. Callers invoke it only after Read() returned true, so
            // the reader is always positioned on a row.
            McsIrAuditFeeAdjustmentDto dto = null;
            // A null reader yields null rather than an empty DTO.
            if(dr != null)
            {
            dto = new McsIrAuditFeeAdjustmentDto();
            dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
            dto.AdjustmentReason = _daoImpl.getStringValue(dr, "ADJUSTMENT_REASON");
            // COMMENT1 maps to the Comment property, the same pairing used by the insert and
            // update bindings.
            dto.Comment = _daoImpl.getStringValue(dr, "COMMENT1");
            dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            dto.FeeDueM = _daoImpl.getDecimalValue(dr, "FEE_DUE_M");
            dto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
            dto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
            dto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
            dto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
            dto.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
            dto.Jur = _daoImpl.getStringValue(dr, "JUR");
            dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            dto.Mlg = _daoImpl.getIntValue(dr, "MLG");
            dto.MlgPercent = _daoImpl.getDecimalValue(dr, "MLG_PERCENT");
            dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
            dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }

        /// <summary>
        /// The column list and the values list are in the same order, and each placeholder matches
        /// a parameter name bound in insertMcsIrAuditFeeAdjustmentDto. Adding a column means
        /// changing this text, the parameter count and rsToDto together.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDIT_FEE_ADJUSTMENT = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_AUDIT_FEE_ADJUSTMENT
            (ACCOUNT_NBR,
             ADJUSTMENT_REASON,
             COMMENT1,
             CREATE_TS,
             CREATE_USERID,
             FEE_DUE_M,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             INVOICE_DT,
             INVOICE_NBR,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MLG,
             MLG_PERCENT,
             SUP_NBR,
             OFFICE_ID,
             WORKSTATION_ID)
            values
            ( @ACCOUNT_NBR,
				@ADJUSTMENT_REASON,
				@COMMENT1,
				@CREATE_TS,
				@CREATE_USERID,
				@FEE_DUE_M,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@INVOICE_DT,
				@INVOICE_NBR,
				@JUR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MLG,
				@MLG_PERCENT,
				@SUP_NBR,
				@OFFICE_ID,
				@WORKSTATION_ID)";
        /// <summary>
        /// Select * returns every column, which rsToDto then reads by name. The seven conditions
        /// match the seven parameters of getMcsIrAuditFeeAdjustmentDto.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDIT_FEE_ADJUSTMENT = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDIT_FEE_ADJUSTMENT
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADJUSTMENT_REASON = @ADJUSTMENT_REASON
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR";
        /// <summary>
        /// The SET list leaves out all seven key columns, which appear only in the WHERE clause.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDIT_FEE_ADJUSTMENT = @"Update " + SCHEMA_TRANS + @".MCS_IR_AUDIT_FEE_ADJUSTMENT
            set COMMENT1 = @COMMENT1,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FEE_DUE_M = @FEE_DUE_M,
                INVOICE_DT = @INVOICE_DT,
                INVOICE_NBR = @INVOICE_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MLG = @MLG,
                MLG_PERCENT = @MLG_PERCENT,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADJUSTMENT_REASON = @ADJUSTMENT_REASON
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR
";
        /// <summary>
        /// Uses the same seven-column condition as the get and update statements, so the row that
        /// get finds for a key is the one that delete removes.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_AUDIT_FEE_ADJUSTMENT = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_AUDIT_FEE_ADJUSTMENT
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADJUSTMENT_REASON = @ADJUSTMENT_REASON
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and JUR = @JUR
              and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Filters on five of the seven key columns, leaving out ADJUSTMENT_REASON and JUR, so one
        /// set of inputs can return many rows.
        /// </summary>
        private static string SQL_GET_AUDIT_FEE_ADJUSTMENT_DETAILS = "SELECT * FROM "
                        + SCHEMA_TRANS + ".MCS_IR_AUDIT_FEE_ADJUSTMENT "
                        + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND FL_NBR = @FL_NBR "
                        + "AND FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND FL_EXP_MM = @FL_EXP_MM "
                        + "AND SUP_NBR = @SUP_NBR ";

        /// <summary>
        /// Adds JUR to the five conditions but still leaves out ADJUSTMENT_REASON, so rows with
        /// different reasons can still match. For example, take two rows that share the five
        /// values, one with JUR X and one with JUR Y. Both come back from
        /// getAuditFeeAdjustmentDtos, while getAuditFeeAdjustmentDto with JUR X returns only the X
        /// row.
        /// </summary>
        private static string SQL_GET_AUDIT_FEE_ADJUSTMENT_DTO = "SELECT * FROM "
                        + SCHEMA_TRANS + ".MCS_IR_AUDIT_FEE_ADJUSTMENT "
                        + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND FL_NBR = @FL_NBR "
                        + "AND FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND FL_EXP_MM = @FL_EXP_MM "
                        + "AND SUP_NBR = @SUP_NBR "
                        + "AND JUR = @JUR ";

        /// <summary>
        /// Picks rows of A for the five inputs that lack a matching pair in two other tables. The
        /// pair is a B row in MCS_IR_COR_MLG equal to A on ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,
        /// FL_EXP_MM and JUR, together with a C row in MCS_IR_SUP equal to A on ACCOUNT_NBR,
        /// FL_NBR, FL_EXP_CCYY, FL_EXP_MM and SUP_NBR whose UID equals COR_UID. An A row is
        /// returned whenever no B and C combination meets all these conditions at once.
        /// </summary>
        private static string SQL_GET_NEWLY_ADDED_AUDIT_FEE_ADJUSTMENT_DETAILS = "SELECT * FROM "
                        + SCHEMA_TRANS + @".MCS_IR_AUDIT_FEE_ADJUSTMENT A "
                        + "WHERE NOT EXISTS (SELECT 1 FROM DB2ADMIN.MCS_IR_COR_MLG B, DB2ADMIN.MCS_IR_SUP C WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND B.FL_NBR = A.FL_NBR "
                        + "AND B.FL_EXP_CCYY = A.FL_EXP_CCYY AND B.FL_EXP_MM = A.FL_EXP_MM AND B.JUR = A.JUR AND C.UID = COR_UID AND C.ACCOUNT_NBR = A.ACCOUNT_NBR "
                        + "AND C.FL_NBR = A.FL_NBR AND C.FL_EXP_CCYY = A.FL_EXP_CCYY AND C.FL_EXP_MM = A.FL_EXP_MM AND C.SUP_NBR = A.SUP_NBR) "
                        + "AND A.ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND A.FL_NBR = @FL_NBR "
                        + "AND A.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM = @FL_EXP_MM "
                        + "AND A.SUP_NBR = @SUP_NBR ";

        /// <summary>
        /// Returns every row for the five key values as a list, which is empty rather than null
        /// when nothing matches. Rows appear in reader order, since the statement has no ORDER BY.
        /// </summary>
        public List<McsIrAuditFeeAdjustmentDto> getAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDtos()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            McsIrAuditFeeAdjustmentDto dto = null;
            List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtos = new List<McsIrAuditFeeAdjustmentDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_AUDIT_FEE_ADJUSTMENT_DETAILS);

                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 5);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(command, @params);
                dr = command.ExecuteReader();

                // Each Read advances one row, and rsToDto builds a new DTO per row, so the list
                // never holds the same instance twice.
                while (dr.Read())
                {
                    dto = rsToDto(dr);
                    auditFeeAdjustmentDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                // Unlike the first four public methods, this one and the two below log only the
                // exception text, not the input values.
                logger.fatal("Exception in  McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDtos() - Exception : " + e);
                throw new Exception("Exception : McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDtos() : " + e.Message, e);
            }
            finally
            {
                // The reader is closed before its command and connection are released.
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDtos()");
            return auditFeeAdjustmentDtos;
        }

        /// <summary>
        /// Returns the first row matching the five key values plus JUR, or null when none matches.
        /// </summary>
        public McsIrAuditFeeAdjustmentDto getAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcYy, short flExpMm,short supNbr,string jur)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            McsIrAuditFeeAdjustmentDto dto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_AUDIT_FEE_ADJUSTMENT_DTO);

                // Six slots: the five shared key values plus JUR.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 6);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "JUR", jur);

                _daoImpl.AddRange(command, @params);
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDto() - Exception : " + e);
                throw new Exception("Exception : McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDto() : " + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.getAuditFeeAdjustmentDto()");
            return dto;
        }

        /// <summary>
        /// Takes the same inputs and builds the list the same way as getAuditFeeAdjustmentDtos, but
        /// adds the NOT EXISTS filter of SQL_GET_NEWLY_ADDED_AUDIT_FEE_ADJUSTMENT_DETAILS. For the
        /// same data, its result is always a subset of that method's result for the same arguments.
        /// </summary>
        public List<McsIrAuditFeeAdjustmentDto> getNewlyAddedAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm,short supNbr)
        {
            logger.debug("Entering McsIrAuditFeeAdjustmentDaoSql.getNewlyAddedAuditFeeAdjustmentDtos()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            McsIrAuditFeeAdjustmentDto dto = null;
            List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtos = new List<McsIrAuditFeeAdjustmentDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_NEWLY_ADDED_AUDIT_FEE_ADJUSTMENT_DETAILS);

                // Five slots are enough, because the subquery takes its comparison values from the
                // outer row A and needs no parameters of its own.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(command, 5);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(@params[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(@params[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(command, @params);
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    dto = rsToDto(dr);
                    auditFeeAdjustmentDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsIrAuditFeeAdjustmentDaoSql.getNewlyAddedAuditFeeAdjustmentDtos() - Exception : " + e);
                throw new Exception("Exception : McsIrAuditFeeAdjustmentDaoSql.getNewlyAddedAuditFeeAdjustmentDtos() : " + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrAuditFeeAdjustmentDaoSql.getNewlyAddedAuditFeeAdjustmentDtos()");
            return auditFeeAdjustmentDtos;
        }
    }
}
