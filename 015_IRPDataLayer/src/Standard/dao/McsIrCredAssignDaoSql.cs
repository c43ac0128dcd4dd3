/*
 * Stores, loads, changes and deletes rows of the MCS_IR_CRED_ASSIGN table, and runs several
 * filtered reads of it and a numbering procedure, through an injected IDao that supplies
 * connections, commands, parameters and typed column readers. Each public method opens its own
 * connection, binds named parameters, runs one statement, and closes the command, reader and
 * connection in a finally block, so no transaction spans two calls. Every read maps rows through
 * rsToDto. The list reads that join other tables copy a few extra columns onto the DTO afterwards.
 * A failure is logged as fatal and rethrown as a new Exception whose message names the method and
 * which carries the original as its inner exception.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsIrCredAssignDao on top of BasicDao; it holds no state of its own beyond what
    /// the constructor sets, so one instance can serve any number of sequential calls.
    /// </summary>
    public class McsIrCredAssignDaoSql :BasicDao, McsIrCredAssignDao
    {


        /// <summary>
        /// The column list and the VALUES list are in the same order, and the method binds its 23
        /// parameters in that order too. Adding a column means changing all three together.
        /// SCHEMA_TRANS is interpolated once, when this static field is initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_CRED_ASSIGN = @$"Insert into {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            (ACCOUNT_NBR,
             CREATE_TS,
             CREATE_USERID,
             DOC_REF_NBR,
             DOC_TYPE,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MV1,
             MV2,
             OFFICE_ID,
             PERMIT_NBR,
             PLATE_NBR,
             STATUS,
             STKR_NBR,
             SUP_NBR,
             SYS_VIN,
             UID,
             UNIT_NBR,
             VEH_ID,
             VIN)
            values
            ( @ACCOUNT_NBR,
				@CREATE_TS,
				@CREATE_USERID,
				@DOC_REF_NBR,
				@DOC_TYPE,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MV1,
				@MV2,
				@OFFICE_ID,
				@PERMIT_NBR,
				@PLATE_NBR,
				@STATUS,
				@STKR_NBR,
				@SUP_NBR,
				@SYS_VIN,
				@UID,
				@UNIT_NBR,
				@VEH_ID,
				@VIN)";
        /// <summary>
        /// Reads at most one row in practice, because the method reads only the first row the
        /// reader returns for this UID.
        /// </summary>
        private static string SQL_GET_MCS_IR_CRED_ASSIGN = @$"Select * from {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            where UID = @UID";

        /// <summary>
        /// Every column except UID is overwritten from the DTO, including CREATE_TS and
        /// CREATE_USERID. A caller must therefore pass a DTO that still holds the original creation
        /// values, or those values are lost.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_CRED_ASSIGN = @$"Update {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DOC_REF_NBR = @DOC_REF_NBR,
                DOC_TYPE = @DOC_TYPE,
                FL_EXP_CCYY = @FL_EXP_CCYY,
                FL_EXP_MM = @FL_EXP_MM,
                FL_NBR = @FL_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MV1 = @MV1,
                MV2 = @MV2,
                OFFICE_ID= @OFFICE_ID,
                PERMIT_NBR = @PERMIT_NBR,
                PLATE_NBR = @PLATE_NBR,
                STATUS = @STATUS,
                STKR_NBR = @STKR_NBR,
                SUP_NBR = @SUP_NBR,
                SYS_VIN = @SYS_VIN,
                UNIT_NBR = @UNIT_NBR,
                VEH_ID = @VEH_ID,
                VIN = @VIN
            where UID = @UID
";

        /// <summary>
        /// Removes the row physically, by UID; the read queries in this class separately treat
        /// STATUS 'D' as excluded, which this statement does not use.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_CRED_ASSIGN = @$"Delete from {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            where UID = @UID";

        /// <summary>
        /// Name of a stored procedure, not SQL text; getUidSeq runs it with
        /// CommandType.StoredProcedure and reads a column called "seq" from its first row.
        /// </summary>
        private static string GET_CRED_ASSIGN_UID_SEQUENCE = @$"{SCHEMA}.MCS_IR_CRED_ASSIGN_UID_SEQUENCE";

        /// <summary>
        /// Joins the assignment row A to fleet vehicle B and registration C, and keeps only active
        /// vehicles and document types other than SHIP. The subquery keeps only the highest UID per
        /// account, fleet, expiry, supplement, document type and vehicle, and STATUS = '' is tested
        /// on that latest row alone. Example: a vehicle with UID 10 (STATUS '') and UID 12 (STATUS
        /// 'A') of the same type yields nothing, because 12 is the maximum and fails the status
        /// test. Rows come back sorted by weight group and then unit number.
        /// </summary>
        private static string SQL_GET_FIRST_DTO = @$"SELECT *
                                                    FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN A,
                                                           {SCHEMA_TRANS}.MCS_IR_FL_VEH B,
                                                           {SCHEMA_TRANS}.MCS_IR_REG C
                                                    WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR
                                                           AND A.FL_NBR = @FL_NBR
                                                           AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                                                           AND A.FL_EXP_MM = @FL_EXP_MM
                                                           AND A.SUP_NBR = @SUP_NBR
                                                           AND A.STATUS = ''
                                                           AND B.ACCOUNT_NBR= A.ACCOUNT_NBR
                                                           AND B.FL_NBR = A.FL_NBR
                                                           AND B.FL_EXP_CCYY=A.FL_EXP_CCYY
                                                           AND B.FL_EXP_MM=A.FL_EXP_MM
                                                           AND B.VEH_ID = A.VEH_ID
                                                           AND B.REG_ID = C.REG_ID
                                                           AND VEH_STATUS_IND='A'
                                                           AND A.DOC_TYPE not in ('SHIP') 
                                                           AND UID = (SELECT Max(UID)
                                                                      FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
                                                                      WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                             AND FL_NBR = A.FL_NBR
                                                                             AND FL_EXP_CCYY = A.FL_EXP_CCYY
                                                                             AND FL_EXP_MM = A.FL_EXP_MM
                                                                             AND SUP_NBR = A.SUP_NBR
                                                                             AND DOC_TYPE = A.DOC_TYPE
                                                                             AND VEH_ID = A.VEH_ID) ORDER BY C.WGT_GROUP_NBR, A.UNIT_NBR;
                                                    ";
        private static string SQL_GET_DTO_LIST = @$"Select * from {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN A
            where A.ACCOUNT_NBR = @ACCOUNT_NBR
            AND A.FL_NBR= @FL_NBR
            AND A.FL_EXP_CCYY= @FL_EXP_CCYY
            AND A.FL_EXP_MM= @FL_EXP_MM
            AND A.SUP_NBR= @SUP_NBR AND A.VEH_ID in ( @VEH_ID,0) AND A.UID = (SELECT MAX(UID) FROM {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN WHERE ACCOUNT_NBR = A.ACCOUNT_NBR
                    AND FL_NBR = A.FL_NBR
                    AND FL_EXP_CCYY = A.FL_EXP_CCYY
                    AND FL_EXP_MM = A.FL_EXP_MM
                    AND SUP_NBR = A.SUP_NBR
                    AND VEH_ID = A.VEH_ID AND DOC_TYPE=A.DOC_TYPE AND STATUS !='D')";

        /// <summary>
        /// The LEFT OUTER JOIN applies only between supplement C and invoice B, so a supplement
        /// without an invoice still returns its rows, with empty invoice columns. D.UID1 is limited
        /// to the highest UID1 per CAN, so each account matches one business client row. The text
        /// has no terminator, because getActiveMcsIrCredDtoList appends further AND clauses to it.
        /// </summary>
        private static string SQL_GET_ACTIVE_DTO_LIST = @$"SELECT A.*,
                 B.INVOICE_NBR,
                 B.INVOICE_DT,
                 C.SUP_EFF_DT,
                 C.SUP_TYPE_IND,
                 C.PAYMENT_DT,
                 C.SUP_STAT_IND,
                 D.BUS_NAME
          FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN A,
                 {SCHEMA_TRANS}.MCS_BUS_CLIENT D,
                 {SCHEMA_TRANS}.MCS_IR_SUP C
                 LEFT OUTER JOIN {SCHEMA_TRANS}.MCS_INVOICE B
                              ON B.INVOICE_NBR = C.INVOICE_NBR
          WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR
                 AND A.FL_NBR = @FL_NBR
                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                 AND A.FL_EXP_MM = @FL_EXP_MM
                 AND A.SUP_NBR = @SUP_NBR
                 AND A.STATUS = 'A'
                 AND C.ACCOUNT_NBR = A.ACCOUNT_NBR
                 AND C.FL_NBR = A.FL_NBR
                 AND C.FL_EXP_CCYY = A.FL_EXP_CCYY
                 AND C.FL_EXP_MM = A.FL_EXP_MM
                 AND C.SUP_NBR = A.SUP_NBR
                 AND D.CAN = A.ACCOUNT_NBR
                 AND A.UID = (SELECT Max(UID)
                              FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
                              WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
                                     AND FL_NBR = A.FL_NBR
                                     AND FL_EXP_CCYY = A.FL_EXP_CCYY
                                     AND FL_EXP_MM = A.FL_EXP_MM
                                     AND SUP_NBR = A.SUP_NBR
                                     AND VEH_ID = A.VEH_ID
                                     AND DOC_TYPE = A.DOC_TYPE)
                 AND D.UID1 = (SELECT Max(UID1)
                              FROM   {SCHEMA_TRANS}.MCS_BUS_CLIENT
                              WHERE  CAN = D.CAN) 
          ";

        /// <summary>
        /// Stored procedure name used by getCabCardSequence. It is a plain interpolated string,
        /// unlike its neighbours, which makes no difference here because it has no line breaks.
        /// </summary>
        private static string GET_CAB_CARD_SEQUENCES = $"{SCHEMA}.MCS_IR_CABCARD_SEQUENCE";

        /// <summary>
        /// Unparameterized read over the whole table for STATUS 'A', with no latest-UID filtering,
        /// so it can return several rows for the same vehicle and document type.
        /// </summary>
        private static string SQL_GET_ACTIVE_CREDENTIALS = @$"Select * from {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            where STATUS = 'A'";

        /// <summary>
        /// Returns every row for the account, fleet, expiry and supplement that is not 'D', without
        /// picking a latest UID. getMcsIrCredAssignList may append a vehicle filter, so the text
        /// must end without a terminator.
        /// </summary>
        private static string SQL_GET_CREDENTIALS_LIST = @$"Select * from {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
            where ACCOUNT_NBR = @ACCOUNT_NBR
            AND FL_NBR= @FL_NBR
            AND FL_EXP_CCYY= @FL_EXP_CCYY
            AND FL_EXP_MM= @FL_EXP_MM
            AND SUP_NBR= @SUP_NBR AND STATUS != 'D' ";

        /// <summary>
        /// Same latest-UID rule and STATUS = '' test as SQL_GET_FIRST_DTO, but for one vehicle and
        /// with no joins, no SHIP exclusion and no ORDER BY. Several document types can each give a
        /// row, and the caller keeps whichever one arrives first.
        /// </summary>
        private static string SQL_GET_FIRST_DTO_BY_VEH_ID = @$"SELECT *
                                                    FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN A
                                                    WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR
                                                           AND A.FL_NBR = @FL_NBR
                                                           AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                                                           AND A.FL_EXP_MM = @FL_EXP_MM
                                                           AND A.SUP_NBR = @SUP_NBR
                                                           AND A.STATUS = '' AND A.VEH_ID= @VEH_ID
                                                           AND UID = (SELECT Max(UID)
                                                                      FROM   {SCHEMA_TRANS}.MCS_IR_CRED_ASSIGN
                                                                      WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                             AND FL_NBR = A.FL_NBR
                                                                             AND FL_EXP_CCYY = A.FL_EXP_CCYY
                                                                             AND FL_EXP_MM = A.FL_EXP_MM
                                                                             AND SUP_NBR = A.SUP_NBR
                                                                             AND DOC_TYPE = A.DOC_TYPE
                                                                             AND VEH_ID = A.VEH_ID) 
                                                    ";
        /// <summary>
        /// Each method later asks this IDao for a fresh connection, so the instance must be valid
        /// for the whole life of the object.
        /// </summary>
        public McsIrCredAssignDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrCredAssignDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// If Uid is 0, a new one is drawn from the sequence and written back into the passed DTO,
        /// so after the call the caller can read the UID that was stored. A nonzero Uid is inserted
        /// as given.
        /// </summary>
        public void insertMcsIrCredAssignDto(McsIrCredAssignDto mcsIrCredAssignDto)
        {
            logger.debug("Entering McsIrCredAssignDaoSql.insertMcsIrCredAssignDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_CRED_ASSIGN);
                // The array size must equal the number of populate calls below, 23. Every slot is
                // filled and then added to the command.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 23);
                int i = 0;
                // getUidSeq opens a second, separate connection while this one is already held. If
                // the procedure returns no row, Uid stays 0 and the insert goes ahead with 0.
                if (mcsIrCredAssignDto.Uid == 0)
                {
                    mcsIrCredAssignDto.Uid = this.getUidSeq();
                }
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", mcsIrCredAssignDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "CREATE_TS", mcsIrCredAssignDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "CREATE_USERID", mcsIrCredAssignDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "DOC_REF_NBR", mcsIrCredAssignDto.DocRefNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "DOC_TYPE", mcsIrCredAssignDto.DocType);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", mcsIrCredAssignDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", mcsIrCredAssignDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", mcsIrCredAssignDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "LAST_UPD_TS", mcsIrCredAssignDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "LAST_UPD_USERID", mcsIrCredAssignDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "MV1", mcsIrCredAssignDto.Mv1);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "MV2", mcsIrCredAssignDto.Mv2);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "OFFICE_ID", mcsIrCredAssignDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "PERMIT_NBR", mcsIrCredAssignDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "PLATE_NBR", mcsIrCredAssignDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "STATUS", mcsIrCredAssignDto.Status);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "STKR_NBR", mcsIrCredAssignDto.StkrNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", mcsIrCredAssignDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SYS_VIN", mcsIrCredAssignDto.SysVin);
                // UID is bound in its column-list position here, unlike the update, where it comes
                // last.
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UID", mcsIrCredAssignDto.Uid);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UNIT_NBR", mcsIrCredAssignDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", mcsIrCredAssignDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VIN", mcsIrCredAssignDto.Vin);
                // Parameters are attached only after all of them are filled, so an exception while
                // populating leaves the command without parameters; it is then disposed in
                // finally.
                _daoImpl.AddRange(cmd, dataParams);
                // The affected-row count is discarded, so the caller sees success whenever no
                // exception is raised.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql.insertMcsIrCredAssignDto():" + e.Message);
                // The wrapper replaces the exception type with a plain Exception and keeps the
                // original as InnerException. Callers that need the database error must inspect
                // InnerException.
                throw new Exception("Exception in McsIrCredAssignDaoSql.insertMcsIrCredAssignDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed even on failure, and this runs
                // before the wrapped exception leaves the method.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.insertMcsIrCredAssignDto()");
        }

        /// <summary>
        /// Returns null when no row has this UID; otherwise returns the first row mapped through
        /// rsToDto.
        /// </summary>
        public McsIrCredAssignDto getMcsIrCredAssignDto(int uid)
        {
            logger.debug("Entering McsIrCredAssignDaoSql.getMcsIrCredAssignDto()");
            McsIrCredAssignDto ret = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_CRED_ASSIGN);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UID", uid);
                _daoImpl.AddRange(cmd, dataParams);
                reader = cmd.ExecuteReader();
                // Only the first row is read; any further rows with the same UID are ignored.
                if (reader.Read())
                {
                    ret = this.rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql.getMcsIrCredAssignDto():" + e.Message);
                throw new Exception("Exception in McsIrCredAssignDaoSql.getMcsIrCredAssignDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed, the reverse of the order
                // used in getUidSeq.
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.getMcsIrCredAssignDto()");
            return ret;
        }

        /// <summary>
        /// Matches the row by the DTO's Uid. If no row has that UID, nothing changes and no error
        /// is raised, because the row count is not checked.
        /// </summary>
        public void updateMcsIrCredAssignDto(McsIrCredAssignDto mcsIrCredAssignDto)
        {
            logger.debug("Entering McsIrCredAssignDaoSql.updateMcsIrCredAssignDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_CRED_ASSIGN);
                // 23 parameters: 22 for the SET list plus UID for the WHERE clause.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 23);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", mcsIrCredAssignDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "CREATE_TS", mcsIrCredAssignDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "CREATE_USERID", mcsIrCredAssignDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "DOC_REF_NBR", mcsIrCredAssignDto.DocRefNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "DOC_TYPE", mcsIrCredAssignDto.DocType);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", mcsIrCredAssignDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", mcsIrCredAssignDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", mcsIrCredAssignDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "LAST_UPD_TS", mcsIrCredAssignDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "LAST_UPD_USERID", mcsIrCredAssignDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "MV1", mcsIrCredAssignDto.Mv1);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "MV2", mcsIrCredAssignDto.Mv2);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "OFFICE_ID", mcsIrCredAssignDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "PERMIT_NBR", mcsIrCredAssignDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "PLATE_NBR", mcsIrCredAssignDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "STATUS", mcsIrCredAssignDto.Status);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "STKR_NBR", mcsIrCredAssignDto.StkrNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", mcsIrCredAssignDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SYS_VIN", mcsIrCredAssignDto.SysVin);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UNIT_NBR", mcsIrCredAssignDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", mcsIrCredAssignDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VIN", mcsIrCredAssignDto.Vin);
                // UID is bound last, after the SET columns, following the order of the SQL text.
                // That order matters if the underlying provider binds parameters by position
                // rather than by name.
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UID", mcsIrCredAssignDto.Uid);
                _daoImpl.AddRange(cmd, dataParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql.updateMcsIrCredAssignDto():" + e.Message);
                throw new Exception("Exception in McsIrCredAssignDaoSql.updateMcsIrCredAssignDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.updateMcsIrCredAssignDto()");
        }

        /// <summary>
        /// Deleting a UID that does not exist is not reported; the statement simply affects no
        /// rows.
        /// </summary>
        public void deleteMcsIrCredAssignDto(int uid)
        {
            logger.debug("Entering McsIrCredAssignDaoSql.deleteMcsIrCredAssignDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_CRED_ASSIGN);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "UID", uid);
                _daoImpl.AddRange(cmd, dataParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql.deleteMcsIrCredAssignDto():" + e.Message);
                throw new Exception("Exception in McsIrCredAssignDaoSql.deleteMcsIrCredAssignDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.deleteMcsIrCredAssignDto()");
        }

        /// <summary>
        /// Values are looked up by column name, so this works for any result set containing these
        /// columns, including the joined SELECT * queries. Returns null only when the reader itself
        /// is null. Otherwise it maps the current row and never advances the reader, so the caller
        /// must have called Read first.
        /// </summary>
        private McsIrCredAssignDto rsToDto(IDataReader reader)
        {
            logger.debug("Entering McsIrCredAssignDaoSql.rsToDto()");
            McsIrCredAssignDto ret = null;
            if (reader != null)
            {
                ret = new McsIrCredAssignDto();
                // ACCOUNT_NBR, SYS_VIN, UID and VEH_ID are read as int. FL_EXP_CCYY, FL_EXP_MM,
                // FL_NBR and SUP_NBR are read as short, which matches the short key parameters the
                // query methods take.
                ret.AccountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                ret.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                ret.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                ret.DocRefNbr = _daoImpl.getStringValue(reader, "DOC_REF_NBR");
                ret.DocType = _daoImpl.getStringValue(reader, "DOC_TYPE");
                ret.FlExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                ret.FlExpMm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                ret.FlNbr = _daoImpl.getShortValue(reader, "FL_NBR");
                ret.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                ret.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                ret.Mv1 = _daoImpl.getStringValue(reader, "MV1");
                ret.Mv2 = _daoImpl.getStringValue(reader, "MV2");
                ret.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                ret.PermitNbr = _daoImpl.getStringValue(reader, "PERMIT_NBR");
                ret.PlateNbr = _daoImpl.getStringValue(reader, "PLATE_NBR");
                ret.Status = _daoImpl.getStringValue(reader, "STATUS");
                ret.StkrNbr = _daoImpl.getStringValue(reader, "STKR_NBR");
                ret.SupNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
                ret.SysVin = _daoImpl.getIntValue(reader, "SYS_VIN");
                ret.Uid = _daoImpl.getIntValue(reader, "UID");
                ret.UnitNbr = _daoImpl.getStringValue(reader, "UNIT_NBR");
                ret.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
                ret.Vin = _daoImpl.getStringValue(reader, "VIN");
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.rsToDto()");
            return ret;
        }
        /// <summary>
        /// Runs the UID sequence procedure on its own connection and returns the "seq" value of its
        /// first row, or 0 if the procedure returns no rows.
        /// </summary>
        private int getUidSeq()
        {
            logger.debug("Entering McsIrCredAssignDaoSql.getUidSeq()");
            int seqNumber = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CRED_ASSIGN_UID_SEQUENCE);
                // The command text is a procedure name, so without this setting the provider would
                // try to run it as a SQL statement.
                cmd.CommandType = CommandType.StoredProcedure;
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Convert.ToInt32 accepts any numeric column type here, but a DBNull value in
                    // "seq" makes it throw, and that exception is wrapped by the catch below.
                    seqNumber = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                // Unlike most methods here, the whole exception, not just its message, is logged.
                logger.fatal("Exception in McsIrCredAssignDaoSql.getUidSeq():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql.getUidSeq():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command is disposed and the connection closed.
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.getUidSeq()");
            return seqNumber;
        }

        /// <summary>
        /// Returns the first row of SQL_GET_FIRST_DTO, which is ordered by weight group and unit
        /// number, or null if the filters leave no rows. The remaining rows are never read.
        /// </summary>
        public McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo)
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment()");
            McsIrCredAssignDto mcsIrCredAssignDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The five key values fill the five parameters; the SQL has no vehicle parameter,
                // so vehicles are chosen through the joins.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_FIRST_DTO);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", suppNo);
                _daoImpl.AddRange(cmd, dataParams);
                reader = cmd.ExecuteReader();
                // Only one Read call is made, so the ORDER BY in the query decides which record
                // this method returns.
                if (reader.Read())
                {
                    mcsIrCredAssignDto = this.rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment()");
            return mcsIrCredAssignDto;
        }
        /// <summary>
        /// Returns the latest row that is not 'D', per vehicle and document type, for the given
        /// vehicle plus rows with VEH_ID 0. With no matches it returns an empty list, never null.
        /// </summary>
        public List<McsIrCredAssignDto> getMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int VehId)
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getMcsIrCredDtoList()");
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO_LIST);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", suppNo);
                // VehId is always bound. Passing 0 makes the filter in (0,0), which returns only
                // rows stored with VEH_ID 0.
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", VehId);
                _daoImpl.AddRange(cmd, dataParams);
                reader = cmd.ExecuteReader();
                // Each row becomes a new DTO; the list keeps the database's order, since the query
                // has no ORDER BY.
                while (reader.Read())
                {
                    mcsIrCredAssignDtoList.Add(this.rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getMcsIrCredDtoList():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getMcsIrCredDtoList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getMcsIrCredDtoList()");
            return mcsIrCredAssignDtoList;
        }

        /// <summary>
        /// Returns latest-UID rows with STATUS 'A' for the fleet supplement, each enriched with
        /// invoice, supplement and business-name columns. VehId &gt; 0 limits the rows to one
        /// vehicle. flag = false also drops CAB documents.
        /// </summary>
        public List<McsIrCredAssignDto> getActiveMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int VehId, bool flag = true)
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getActiveMcsIrCredDtoList()");
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                // Clauses are appended to a local copy, so the shared static text is never changed
                // between calls.
                string sql = SQL_GET_ACTIVE_DTO_LIST;
                // VehId of 0 or below adds no vehicle filter, so rows for all vehicles of the
                // supplement are returned. Example: VehId 0 returns every vehicle, and VehId 17
                // returns only vehicle 17.
                if (VehId > 0)
                    sql = sql + (" AND A.VEH_ID= @VEH_ID");
                // With the default flag = true every document type is kept, and only an explicit
                // false excludes 'CAB'.
                if (!flag)
                {
                    sql = sql + (" AND A.DOC_TYPE NOT IN ('CAB')");
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The VEH_ID parameter is created and bound in both cases, although the text
                // refers to @VEH_ID only when VehId > 0.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", VehId);
                _daoImpl.AddRange(cmd, dataParams);

                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // rsToDto fills the base columns from A.*. The fields set next come from the
                    // joined invoice, supplement and business client columns, which only this
                    // query returns.
                    McsIrCredAssignDto dto = this.rsToDto(reader);
                    // INVOICE_NBR and INVOICE_DT come from the outer-joined invoice table and can
                    // therefore be null for a supplement without an invoice.
                    dto.InvoiceNo = _daoImpl.getIntValue(reader, "INVOICE_NBR");
                    dto.InvoiceDate = _daoImpl.getDateTimeValue(reader, "INVOICE_DT");
                    dto.PaymentDate = _daoImpl.getDateTimeValue(reader, "PAYMENT_DT");
                    dto.LegalName = _daoImpl.getStringValue(reader, "BUS_NAME");
                    dto.SuppStatus = _daoImpl.getStringValue(reader, "SUP_STAT_IND");
                    dto.SuppType = _daoImpl.getStringValue(reader, "SUP_TYPE_IND");
                    dto.SuppeDate = _daoImpl.getDateTimeValue(reader, "SUP_EFF_DT");
                    mcsIrCredAssignDtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getActiveMcsIrCredDtoList():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getActiveMcsIrCredDtoList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getActiveMcsIrCredDtoList()");
            return mcsIrCredAssignDtoList;
        }

        /// <summary>
        /// Public counterpart of getUidSeq for the cab card sequence procedure. Each call draws one
        /// value on its own connection and returns 0 if the procedure returns no row.
        /// </summary>
        public int getCabCardSequence()
        {
            logger.debug("Entering McsIrCredAssignDaoSql.getCabCardSequence()");
            int seqNumber = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CAB_CARD_SEQUENCES);
                // Without StoredProcedure the name would be sent as plain SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Same "seq" column contract as getUidSeq; a DBNull here also surfaces as a
                    // wrapped exception.
                    seqNumber = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql.getCabCardSequence():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql.getCabCardSequence():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql.getCabCardSequence()");
            return seqNumber;
        }

        /// <summary>
        /// Returns every row in the table whose STATUS is 'A', across all accounts, as one
        /// in-memory list. The size of the result grows with the table.
        /// </summary>
        public List<McsIrCredAssignDto> getMcsIrCredAssignListOfStatusAssigned()
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getMcsIrCredAssignListOfStatusAssigned()");
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // No parameters are created, because the query has no placeholders.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ACTIVE_CREDENTIALS);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    mcsIrCredAssignDtoList.Add(this.rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getMcsIrCredAssignListOfStatusAssigned():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getMcsIrCredAssignListOfStatusAssigned():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getMcsIrCredAssignListOfStatusAssigned()");
            return mcsIrCredAssignDtoList;
        }
        /// <summary>
        /// Returns all rows that are not 'D' for the fleet supplement, without latest-UID
        /// filtering. If vehId &gt; 0, the rows are limited to that vehicle plus rows with VEH_ID
        /// 0.
        /// </summary>
        public List<McsIrCredAssignDto> getMcsIrCredAssignList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId)
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getMcsIrCredAssignList()");
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            int i = 0;
            // The array is sized to the number of placeholders actually in the text, so no
            // unfilled parameter is added. Example: vehId 0 gives 5 parameters and no vehicle
            // clause, and vehId 42 gives 6 parameters and the clause VEH_ID in (42,0).
            int parameterArraySize = vehId > 0 ? 6 : 5;
            try
            {
                string sql = SQL_GET_CREDENTIALS_LIST;
                // This test and the one before the VEH_ID binding must stay the same, or the array
                // size, the placeholders and the populated slots would no longer match.
                if (vehId > 0)
                {
                    sql += " AND VEH_ID  in ( @VEH_ID,0)";
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, parameterArraySize);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", suppNo);
                if (vehId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", vehId);
                }
                // i is declared outside the try block, but it is used only here, to step through
                // the slots.
                _daoImpl.AddRange(cmd, dataParams);

                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    mcsIrCredAssignDtoList.Add(this.rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getMcsIrCredAssignList():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getMcsIrCredAssignList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getMcsIrCredAssignList()");
            return mcsIrCredAssignDtoList;
        }
        /// <summary>
        /// Overload that picks one vehicle directly, with no registration or fleet-vehicle join and
        /// no ordering. It returns the first latest-UID row with STATUS '' that the database
        /// yields, or null if there is none.
        /// </summary>
        public McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId)
        {
            logger.debug("Entering McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment()");
            McsIrCredAssignDto mcsIrCredAssignDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Six parameters match the six placeholders of SQL_GET_FIRST_DTO_BY_VEH_ID. vehId
                // is bound as given, so 0 matches only rows stored with VEH_ID 0.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_FIRST_DTO_BY_VEH_ID);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dataParams[i++], "VEH_ID", vehId);
                _daoImpl.AddRange(cmd, dataParams);
                reader = cmd.ExecuteReader();
                // The query can match one row per document type; without an ORDER BY, which of
                // them arrives first is left to the database.
                if (reader.Read())
                {
                    mcsIrCredAssignDto = this.rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment():" + e);
                throw new Exception("Exception in McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCredAssignDaoSql().getFirstRecordForCredentialAssignment()");
            return mcsIrCredAssignDto;
        }
 
    }
}
