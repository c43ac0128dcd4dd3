/*
 * Reads and writes refund transaction rows and vehicle refund fee rows through the inherited
 * BasicDaoSql helpers. Most public methods follow one path: take a connection from
 * getDatabaseConnection, build a command from a SQL string field or a local string, fill a
 * parameter array with PopulateDBParameter, execute, turn each row into a DTO through one of the
 * private rsTo mappers, and release the command and connection in finally. Search methods append
 * optional AND clauses to a base query and count them, so the parameter array must then be filled
 * in the same order and to the same size as those clauses. Several methods temporarily replace the
 * instance field GET_REFUND_APPROVAL_DETAIL with another base query and put it back in finally, so
 * calls on one instance share that text. Paged searches ask givePagedCount for a total only when
 * the caller passes -1, then run the page command returned by givePaged.
 */
using System;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using GenDataLayer.Dao.Sql;
using GenUtil.Util;
using GenUtil.Dto;
using System.Web.UI.WebControls;

namespace GenDataLayer.Dao.sql
{
    /// <summary>
    /// Implements the McsRefundTransDao contract; the connection, command, parameter and
    /// column-reading helpers it calls, such as CreateDBCommand, PopulateDBParameter, getIntValue
    /// and givePaged, are inherited from BasicDaoSql.
    /// </summary>
    public class McsRefundTransDaoSql : BasicDaoSql, McsRefundTransDao
    {
        /// <summary>
        /// Static, so one logger serves every instance; the methods log entry and exit at debug
        /// level and failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsRefundTransDaoSql));
        private string SEARCH_REFUND_FOR_DELETED_VEHICLE = "SELECT                                        \r\n" +
                       "                       V.REFUND_TRANS, V.VIN_IND, V.ACCOUNT_NBR, \r\n" +
                       "                       V.FL_NBR, V.FL_EXP_CCYY, V.FL_EXP_MM, V.SUP_NBR, \r\n" +
                       "                       V.PLATE_TYPE, V.TIN, V.UNIT_NBR, V.PLATE_NBR, \r\n" +
                       "                       V.DOC_TYPE_IND, V.PLATE_RETURN_DT, V.CLAIM_RECEIPT_DT, \r\n" +
                       "                       V.LAST_UPD_TS, V.LAST_UPD_USERID, R.REFUND_STATUS_IND, \r\n" +
                       "                       R.REFUND_M_CAD ,VS.DEL_REASON_IND,VS.PLATE_RETURN_F,VS.CAB_CARD_PRINT_F,\r\n" +
                       "                       R.REFUND_STATUS_DT,VS.DELETE_DT,VS.REG_ID \r\n" +
              "              FROM dbo.MCS_IR_VEH_REFUND_FEE V, dbo.MCS_REFUND_TRANS R, dbo.MCS_IR_VEH_SUP VS, dbo.MCS_IR_VEH IV, dbo.MCS_IR_SUP S \r\n" +
              "              WHERE \r\n" +
                       "                       V.REFUND_TRANS = R.REFUND_TRANS and \r\n" +
                       "                       trim(IV.VIN_ID) = trim(V.VIN_IND) AND \r\n" +
                       "                       IV.VEH_ID= VS.VEH_ID and \r\n" +
                       "                       IV.SEQ_NBR = VS.SEQ_NBR AND \r\n" +
                       "                       VS.ACCOUNT_NBR = V.ACCOUNT_NBR AND \r\n" +
                       "                       VS.FL_NBR=V.FL_NBR AND \r\n" +
                       "                       V.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \r\n" +
                       "                       V.FL_EXP_MM = VS.FL_EXP_MM AND \r\n" +
                       "                       V.SUP_NBR = VS.SUP_NBR AND\r\n" +
                       "                       S.ACCOUNT_NBR = VS.ACCOUNT_NBR AND \r\n" +
                       "                       S.FL_NBR=VS.FL_NBR AND \r\n" +
                       "                       S.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \r\n" +
                       "                       S.FL_EXP_MM = VS.FL_EXP_MM AND \r\n" +
                       "                       S.SUP_NBR = VS.SUP_NBR AND \r\n" +
                       "                       R.REFUND_STATUS_IND = @REFUND_STATUS_IND ";
        /// <summary>
        /// Selects every column of the refund fee, supplement and vehicle rows that share the full
        /// supplement key, the VIN and the vehicle sequence, narrowed by six input placeholders
        /// ending in _IN. searchVehicleRefundFeeDto binds all six and keeps only the first row it
        /// reads.
        /// </summary>
        private string SEARCH_VEHICLE_REFUND_FEE_DTO2 = "SELECT *" +
           @"
           FROM   dbo.MCS_IR_VEH_REFUND_FEE VR,
                  MCS_IR_VEH_SUP VS,
                  MCS_IR_VEH V
           WHERE  VR.ACCOUNT_NBR = VS.ACCOUNT_NBR
                  AND VR.FL_NBR = VS.FL_NBR
                  AND VR.FL_EXP_CCYY = VS.FL_EXP_CCYY
                  AND VR.FL_EXP_MM = VS.FL_EXP_MM
                  AND VR.SUP_NBR = VS.SUP_NBR
                  AND VS.VEH_ID = V.VEH_ID
                  AND VR.VIN_ID = V.VIN_ID
                  AND VS.SEQ_NBR = V.SEQ_NBR
                  AND VR.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                  AND VR.FL_NBR = @FL_NBR_IN
                  AND VR.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                  AND VR.FL_EXP_MM = @FL_EXP_MM_IN
                  AND VR.SUP_NBR = @SUP_NBR_IN
                  AND VS.VEH_ID = @VEH_ID_IN 
           ";
        /// <summary>
        /// Inserts one refund transaction with 19 named placeholders, one per column;
        /// insertMcsRefundTransDto binds exactly these 19 names, so adding a column means adding it
        /// here, to the parameter count there and to its bindings.
        /// </summary>
        private static string SQL_INSERT_MCS_REFUND_TRANS = @"INSERT INTO dbo.MCS_REFUND_TRANS
                                                                          (CREATE_TS,
                                                                           CREATE_USERID,
                                                                           FINANCIAL_TRANS,
                                                                           LAST_UPD_TS,
                                                                           LAST_UPD_USERID,
                                                                           OFFICE_ID,
                                                                           REFUND_APPV_USERID,
                                                                           REFUND_M_CAD,
                                                                           REFUND_M_USD,
                                                                           REFUND_STATUS_DT,
                                                                           REFUND_STATUS_IND,
                                                                           REFUND_TRANS,
                                                                           REFUND_TYPE_IND,
                                                                           WARRANT_NBR,
                                                                           TRANS_TYPE_IND,
                                                                           REASON_CD,
                                                                           APPLY_REFUND_FEE_F,
                                                                           DUPLICATE_F, ESCROW_NBR)
                                                              VALUES      (@CREATE_TS,
                                                                           @CREATE_USERID,
                                                                           @FINANCIAL_TRANS,
                                                                           @LAST_UPD_TS,
                                                                           @LAST_UPD_USERID,
                                                                           @OFFICE_ID,
                                                                           @REFUND_APPV_USERID,
                                                                           @REFUND_M_CAD,
                                                                           @REFUND_M_USD,
                                                                           @REFUND_STATUS_DT,
                                                                           @REFUND_STATUS_IND,
                                                                           @REFUND_TRANS,
                                                                           @REFUND_TYPE_IND,
                                                                           @WARRANT_NBR,
                                                                           @TRANS_TYPE_IND,
                                                                           @REASON_CD,
                                                                           @APPLY_REFUND_FEE_F,
                                                                           @DUPLICATE_F,@ESCROW_NBR)";

        /// <summary>
        /// Reads one refund transaction by its REFUND_TRANS number; SELECT * gives rsToDto every
        /// column it reads by name.
        /// </summary>
        private static string SQL_GET_MCS_REFUND_TRANS = @"SELECT *
                                                           FROM   dbo.MCS_REFUND_TRANS
                                                           WHERE  REFUND_TRANS = @REFUND_TRANS 
                                                           ";

        private static string SQL_UPDATE_MCS_REFUND_TRANS = @"UPDATE dbo.MCS_REFUND_TRANS
                                                              SET    LAST_UPD_TS = @LAST_UPD_TS,
                                                                     LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                     OFFICE_ID = @OFFICE_ID,
                                                                     REFUND_APPV_USERID = @REFUND_APPV_USERID,
                                                                     REFUND_M_CAD = @REFUND_M_CAD,
                                                                     REFUND_M_USD = @REFUND_M_USD,
                                                                     REFUND_STATUS_DT = @REFUND_STATUS_DT,
                                                                     REFUND_STATUS_IND = @REFUND_STATUS_IND,
                                                                     REFUND_TYPE_IND = @REFUND_TYPE_IND,
                                                                     WARRANT_NBR = @WARRANT_NBR,
                                                                     TRANS_TYPE_IND = @TRANS_TYPE_IND,
                                                                     REASON_CD=@REASON_CD,
                                                                     APPLY_REFUND_FEE_F=@APPLY_REFUND_FEE_F,
                                                                     DUPLICATE_F=@DUPLICATE_F, ESCROW_NBR = @ESCROW_NBR
                                                              WHERE  REFUND_TRANS = @REFUND_TRANS 
                                                              
";

        /// <summary>
        /// Removes the refund transaction row with the given number; a number with no row deletes
        /// nothing.
        /// </summary>
        private static string SQL_DELETE_MCS_REFUND_TRANS = @"DELETE FROM dbo.MCS_REFUND_TRANS
                                                              WHERE  REFUND_TRANS = @REFUND_TRANS 
                                                              ";
        /// <summary>
        /// Lists every refund transaction tied to one financial transaction;
        /// getRefundDetailForInquiry(int) maps each returned row with rsToDto.
        /// </summary>
        private static string GET_REFUND_DETAIL_FOR_IFTA_INQUIRY = @"SELECT *
                                                                     FROM   dbo.MCS_REFUND_TRANS
                                                                     WHERE  FINANCIAL_TRANS = @FINANCIAL_TRANS 
                                                                     ";
        /// <summary>
        /// Feeds getRefundTransForTaxReturn: approved ('APP') refunds of type 'Q' with a nonzero
        /// CAD amount and a status date strictly before the bound date, joined through the invoice
        /// payment and invoice to the fleet and exactly one fleet address. For the address, the
        /// CASE takes the highest UID1 among the account's type 'M' addresses and falls back to the
        /// highest type 'P' UID1 only when no 'M' address exists; an account holding both kinds
        /// therefore yields its 'M' address. Rows come out ordered by CAN.
        /// </summary>
        private static string SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN = @"SELECT REF1.REFUND_TRANS,
                           REF1.REFUND_M_CAD,
                           REF1.REFUND_STATUS_DT,
                           REF1.REFUND_APPV_USERID,
                           FL.CAN,
                           FL.TIN,
                           FLADDR.ZIP,
                           FLADDR.CITY,
                           FLADDR.ADDR_LINE1,
                           FLADDR.ADDR_LINE2,
                           FLADDR.JUR STATE,
                           INV.PROGRAM_TXN_DATA,
                           FL.REGISTRANT_NAME,
                           FL.FL_DBA_NAME,
                           FL.FL_NBR
                    FROM   dbo.MCS_REFUND_TRANS REF1,
                           dbo.MV_INVOICE_PAY PAYC,
                           dbo.MCS_INVOICE INV,
                           dbo.MCS_FL_ADDR FLADDR,
                           dbo.MCS_IF_FL FL
                    WHERE  REF1.REFUND_TYPE_IND = 'Q'
                           AND REF1.REFUND_STATUS_IND = 'APP'
                           AND REF1.REFUND_STATUS_DT < @REFUND_STATUS_DT
                           AND REFUND_M_CAD <> 0
                           AND FLADDR.APP_TYPE_IND = 'F'
                           AND PAYC.FINANCIAL_TRANS = REF1.FINANCIAL_TRANS
                           AND INV.INVOICE_NBR = PAYC.INVOICE_NBR
                           AND FLADDR.CAN = INV.CAN
                           AND FLADDR.UID1 = CASE
                                               WHEN (SELECT Max(UID1)
                                                     FROM   MCS_FL_ADDR
                                                     WHERE  CAN = FLADDR.CAN
                                                            AND ADDR_TYPE_IND = 'M'
                                                            AND APP_TYPE_IND = 'F') IS NOT NULL THEN (SELECT Max(UID1)
                                                                                                      FROM   MCS_FL_ADDR
                                                                                                      WHERE  CAN = FLADDR.CAN
                                                                                                             AND ADDR_TYPE_IND = 'M'
                                                                                                             AND APP_TYPE_IND = 'F')
                                               ELSE (SELECT Max(UID1)
                                                     FROM   MCS_FL_ADDR ADDR
                                                     WHERE  ADDR.CAN = FLADDR.CAN
                                                            AND ADDR.ADDR_TYPE_IND = 'P'
                                                            AND APP_TYPE_IND = 'F')
                                             END
                           AND FL.CAN = FLADDR.CAN
                           AND FL.FL_NBR = FLADDR.FL_NBR
                           AND FL.FL_EXP_CCYY = FLADDR.FL_EXP_CCYY
                    ORDER  BY FL.CAN ASC 
                    "; private static string SQL_UPDATE_REFUND_TRANS_POST_REG_GEN = @" UPDATE dbo.MCS_REFUND_TRANS
             SET    REFUND_STATUS_IND = @REFUND_STATUS_IND,
                    REFUND_STATUS_DT = @REFUND_STATUS_DT,
                    LAST_UPD_TS = @LAST_UPD_TS,
                    LAST_UPD_USERID = @LAST_UPD_USERID
             WHERE  REFUND_TRANS = @REFUND_TRANS 
              ";

        /// <summary>
        /// Writes the DTO as one new MCS_REFUND_TRANS row; REFUND_TRANS is taken from the DTO
        /// because the statement inserts it explicitly, so the caller must have a number ready
        /// before calling.
        /// </summary>
        public void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            logger.debug("Entering McsRefundTransDaoSql.insertMcsRefundTransDto()");

            DbConnection db = null;
            DbCommand stmt = null;

            try
            {
                // A connection is opened per call and closed in finally, so none is held by the
                // instance between calls.
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_INSERT_MCS_REFUND_TRANS);

                //Setting parameters
                DbParameter[] aParam = CreateDBParameter(stmt, 19);
                // Running index into the 19-slot parameter array; each binding below advances it
                // by one, so the count passed to CreateDBParameter must equal the number of
                // bindings or the array overruns or leaves a slot unfilled.
                int i = 0;
                // Timestamps and user ids come from the DTO as well; nothing here stamps the
                // current time or user.
                PopulateDBParameter(aParam[i++], "CREATE_TS", mcsRefundTransDto.CreateTs);
                PopulateDBParameter(aParam[i++], "CREATE_USERID", mcsRefundTransDto.CreateUserid);
                PopulateDBParameter(aParam[i++], "FINANCIAL_TRANS", mcsRefundTransDto.FinancialTrans);
                PopulateDBParameter(aParam[i++], "LAST_UPD_TS", mcsRefundTransDto.LastUpdTs);
                PopulateDBParameter(aParam[i++], "LAST_UPD_USERID", mcsRefundTransDto.LastUpdUserid);
                PopulateDBParameter(aParam[i++], "OFFICE_ID", mcsRefundTransDto.OfficeId);
                PopulateDBParameter(aParam[i++], "REFUND_APPV_USERID", mcsRefundTransDto.RefundAppvUserid);
                PopulateDBParameter(aParam[i++], "REFUND_M_CAD", mcsRefundTransDto.RefundMCad);
                PopulateDBParameter(aParam[i++], "REFUND_M_USD", mcsRefundTransDto.RefundMUsd);
                PopulateDBParameter(aParam[i++], "REFUND_STATUS_DT", mcsRefundTransDto.RefundStatusDt);
                PopulateDBParameter(aParam[i++], "REFUND_STATUS_IND", mcsRefundTransDto.RefundStatusInd);
                PopulateDBParameter(aParam[i++], "REFUND_TRANS", mcsRefundTransDto.RefundTrans);
                PopulateDBParameter(aParam[i++], "REFUND_TYPE_IND", mcsRefundTransDto.RefundTypeInd);
                PopulateDBParameter(aParam[i++], "WARRANT_NBR", mcsRefundTransDto.WarrantNbr);
                PopulateDBParameter(aParam[i++], "TRANS_TYPE_IND", mcsRefundTransDto.TransTypeInd);
                PopulateDBParameter(aParam[i++], "REASON_CD", mcsRefundTransDto.ReasonCode);
                // The DTO property ApplyAdminFeeF feeds the APPLY_REFUND_FEE_F column, and rsToDto
                // reads that column back into the same property.
                PopulateDBParameter(aParam[i++], "APPLY_REFUND_FEE_F", mcsRefundTransDto.ApplyAdminFeeF);
                PopulateDBParameter(aParam[i++], "DUPLICATE_F", mcsRefundTransDto.DuplicateF);
                PopulateDBParameter(aParam[i++], "ESCROW_NBR", mcsRefundTransDto.EscrowNbr);

                // Parameters are attached only after all 19 are filled; ExecuteNonQuery then runs
                // the insert and the row count it returns is not looked at.
                stmt.Parameters.AddRange(aParam);
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.insertMcsRefundTransDto():" + e.Message);
                // Only DbException is caught here; it is logged and rethrown as a plain Exception
                // that keeps the original as InnerException. Exceptions of other types leave the
                // method unlogged and unwrapped.
                throw new Exception("Exception in McsRefundTransDaoSql.insertMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and on failure: the command is disposed and then the
                // connection closed, each only if it had been created before the failure.
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }

            logger.debug("Exiting McsRefundTransDaoSql.insertMcsRefundTransDto()");
        }

        /// <summary>
        /// Returns the refund transaction with the given number, or null when no row matches.
        /// </summary>
        public McsRefundTransDto getMcsRefundTransDto(int refundTrans)
        {
            logger.debug("Entering McsRefundTransDaoSql.getMcsRefundTransDto()");

            McsRefundTransDto mcsRefundTransDto = null;

            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_GET_MCS_REFUND_TRANS);

                //Setting parameters
                DbParameter[] aParam = CreateDBParameter(stmt, 1);
                int i = 0;
                // Single binding for the one @REFUND_TRANS placeholder of
                // SQL_GET_MCS_REFUND_TRANS.
                PopulateDBParameter(aParam[i++], "REFUND_TRANS", refundTrans);

                stmt.Parameters.AddRange(aParam);
                rs = stmt.ExecuteReader();

                // Only the first row is read and mapped; any further rows with the same number are
                // ignored.
                if (rs.Read())
                {
                    mcsRefundTransDto = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.getMcsRefundTransDto():" + e.Message);
                throw new Exception("Exception in McsRefundTransDaoSql.getMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }

            logger.debug("Exiting McsRefundTransDaoSql.getMcsRefundTransDto()");

            // Still null when the reader had no row, so callers must test for null before use.
            return mcsRefundTransDto;
        }


        /// <summary>
        /// Overwrites the stored refund transaction whose REFUND_TRANS equals the DTO's; every one
        /// of the 15 updatable columns is written from the DTO, none is skipped, and a number with
        /// no row updates nothing and raises no error.
        /// </summary>
        public void updateMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            logger.debug("Entering McsRefundTransDaoSql.updateMcsRefundTransDto()");

            DbConnection db = null;
            DbCommand stmt = null;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_UPDATE_MCS_REFUND_TRANS);

                //Setting parameters
                DbParameter[] aParam = CreateDBParameter(stmt, 16);
                int i = 0;
                PopulateDBParameter(aParam[i++], "LAST_UPD_TS", mcsRefundTransDto.LastUpdTs);
                PopulateDBParameter(aParam[i++], "LAST_UPD_USERID", mcsRefundTransDto.LastUpdUserid);
                PopulateDBParameter(aParam[i++], "OFFICE_ID", mcsRefundTransDto.OfficeId);
                PopulateDBParameter(aParam[i++], "REFUND_APPV_USERID", mcsRefundTransDto.RefundAppvUserid);
                PopulateDBParameter(aParam[i++], "REFUND_M_CAD", mcsRefundTransDto.RefundMCad);
                PopulateDBParameter(aParam[i++], "REFUND_M_USD", mcsRefundTransDto.RefundMUsd);
                PopulateDBParameter(aParam[i++], "REFUND_STATUS_DT", mcsRefundTransDto.RefundStatusDt);
                PopulateDBParameter(aParam[i++], "REFUND_STATUS_IND", mcsRefundTransDto.RefundStatusInd);
                PopulateDBParameter(aParam[i++], "REFUND_TYPE_IND", mcsRefundTransDto.RefundTypeInd);
                PopulateDBParameter(aParam[i++], "WARRANT_NBR", mcsRefundTransDto.WarrantNbr);
                // REFUND_TRANS is the only value used by the WHERE clause; the other 15 bindings
                // fill the SET list.
                PopulateDBParameter(aParam[i++], "REFUND_TRANS", mcsRefundTransDto.RefundTrans);
                PopulateDBParameter(aParam[i++], "TRANS_TYPE_IND", mcsRefundTransDto.TransTypeInd);
                PopulateDBParameter(aParam[i++], "REASON_CD", mcsRefundTransDto.ReasonCode);
                PopulateDBParameter(aParam[i++], "APPLY_REFUND_FEE_F", mcsRefundTransDto.ApplyAdminFeeF);
                PopulateDBParameter(aParam[i++], "DUPLICATE_F", mcsRefundTransDto.DuplicateF);
                PopulateDBParameter(aParam[i++], "ESCROW_NBR", mcsRefundTransDto.EscrowNbr);


                stmt.Parameters.AddRange(aParam);
                // The affected-row count is discarded, so updating a number that does not exist
                // ends silently.
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.updateMcsRefundTransDto():" + e.Message);
                throw new Exception("Exception in McsRefundTransDaoSql.updateMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }

            logger.debug("Exiting McsRefundTransDaoSql.updateMcsRefundTransDto()");
        }

        /// <summary>
        /// Deletes one refund transaction by number; an unknown number ends without error because
        /// the affected-row count is not checked.
        /// </summary>
        public void deleteMcsRefundTransDto(int refundTrans)
        {
            logger.debug("Entering McsRefundTransDaoSql.deleteMcsRefundTransDto()");

            DbConnection db = null;
            DbCommand stmt = null;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_DELETE_MCS_REFUND_TRANS);

                //Setting parameters
                DbParameter[] aParam = CreateDBParameter(stmt, 1);
                int i = 0;
                PopulateDBParameter(aParam[i++], "REFUND_TRANS", refundTrans);

                stmt.Parameters.AddRange(aParam);
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.deleteMcsRefundTransDto():" + e.Message);
                throw new Exception("Exception in McsRefundTransDaoSql.deleteMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }

            logger.debug("Exiting McsRefundTransDaoSql.deleteMcsRefundTransDto()");
        }

        /// <summary>
        /// Copies one reader row into a new McsRefundTransDto, reading 19 columns by name, so any
        /// query passed here must expose all of them; the SELECT *, A.*, RT.* and r.* queries in
        /// this class select the refund table's columns this way. It does not advance the reader,
        /// so callers call Read first.
        /// </summary>
        private McsRefundTransDto rsToDto(DbDataReader dr)
        {
            McsRefundTransDto mcsRefundTransDto = null;

            // A null reader yields a null DTO; any non-null reader always yields a populated one.
            if (dr != null)
            {
                mcsRefundTransDto = new McsRefundTransDto();
                mcsRefundTransDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mcsRefundTransDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                // FINANCIAL_TRANS, REFUND_TRANS and ESCROW_NBR are read as int, while the money
                // columns use getDecimalValue so amounts keep decimal precision in this DTO.
                mcsRefundTransDto.FinancialTrans = getIntValue(dr, "FINANCIAL_TRANS");
                mcsRefundTransDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsRefundTransDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsRefundTransDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsRefundTransDto.RefundAppvUserid = getStringValue(dr, "REFUND_APPV_USERID");
                mcsRefundTransDto.RefundMCad = getDecimalValue(dr, "REFUND_M_CAD");
                mcsRefundTransDto.RefundMUsd = getDecimalValue(dr, "REFUND_M_USD");
                mcsRefundTransDto.RefundStatusDt = getDateTimeValue(dr, "REFUND_STATUS_DT");
                mcsRefundTransDto.RefundStatusInd = getStringValue(dr, "REFUND_STATUS_IND");
                mcsRefundTransDto.RefundTrans = getIntValue(dr, "REFUND_TRANS");
                mcsRefundTransDto.RefundTypeInd = getStringValue(dr, "REFUND_TYPE_IND");
                mcsRefundTransDto.WarrantNbr = getStringValue(dr, "WARRANT_NBR");
                mcsRefundTransDto.TransTypeInd = getStringValue(dr, "TRANS_TYPE_IND");
                mcsRefundTransDto.ReasonCode = getStringValue(dr, "REASON_CD");
                mcsRefundTransDto.ApplyAdminFeeF = getStringValue(dr, "APPLY_REFUND_FEE_F");
                mcsRefundTransDto.DuplicateF = getStringValue(dr, "DUPLICATE_F");
                mcsRefundTransDto.EscrowNbr = getIntValue(dr, "ESCROW_NBR");
            }
            return mcsRefundTransDto;
        }

        /// <summary>
        /// Collects every refund transaction of one financial transaction; the result is an empty
        /// array, not null, when none match.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId)
        {
            #region variables

            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForInquiry()");
            DbConnection db = null;
            DbCommand stmt = null;

            // Untyped list, converted to a typed array at the end with
            // ToArray(typeof(McsRefundTransDto)); every element added is a McsRefundTransDto, so
            // the cast cannot fail.
            ArrayList dtos = new ArrayList();
            DbDataReader rs = null;
            // Holds the input only so the failure log can print it through
            // AppUtil.GiveStringOfParas.
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("financialTransId", financialTransId);
            #endregion

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_DETAIL_FOR_IFTA_INQUIRY);
                DbParameter[] inParams = CreateDBParameter(stmt,1);
                int count = 0;
                PopulateDBParameter(inParams[count++], "FINANCIAL_TRANS", financialTransId);
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // One DTO per matching row, in the order the reader returns them.
                    McsRefundTransDto RefundTransDto = rsToDto(rs);
                    dtos.Add(RefundTransDto);
                }

            }
            catch (Exception e)
            {
                // Any exception type is caught here, logged together with the input, and then
                // rethrown as the same object rather than wrapped.
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForInquiry()-Data[" + AppUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw e;
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDetailForInquiry()");
            return (McsRefundTransDto[])dtos.ToArray(typeof(McsRefundTransDto));
        }

        /// <summary>
        /// Builds the list for the tax return refund run: every row of
        /// SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN whose status date is strictly earlier than
        /// runDate becomes one RefundTransSearchDto carrying amount, payee address and fleet
        /// details.
        /// </summary>
        public RefundTransSearchDto[] getRefundTransForTaxReturn(DateTime runDate)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundTransForTaxReturn()");
            List<RefundTransSearchDto> dtos = new List<RefundTransSearchDto>();
            RefundTransSearchDto refundTransSearchDto = null;
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN);
                DbParameter[] inParams = CreateDBParameter(stmt, 1);
                int count = 0;

                // Bound to the strict '<' test, so a refund stamped exactly at runDate is not part
                // of this run.
                PopulateDBParameter(inParams[count++], "REFUND_STATUS_DT", runDate);

                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();

                // The rows arrive ordered by CAN, and the list keeps that order.
                while (rs.Read())
                {
                    refundTransSearchDto = new RefundTransSearchDto();
                    // The search DTO stores the refund number as text and the amount as double,
                    // unlike McsRefundTransDto, which uses int and decimal.
                    refundTransSearchDto.setRefundTransId(getStringValue(rs, "REFUND_TRANS"));
                    refundTransSearchDto.setRefundAmount(getDoubleValue(rs, "REFUND_M_CAD"));
                    refundTransSearchDto.setRefundStatusDt(getDateTimeValue(rs, "REFUND_STATUS_DT"));
                    refundTransSearchDto.setAddressLine1(getStringValue(rs, "ADDR_LINE1"));
                    refundTransSearchDto.setAddressLine2(getStringValue(rs, "ADDR_LINE2"));
                    refundTransSearchDto.setZip(getStringValue(rs, "ZIP"));
                    // STATE is the alias the query gives FLADDR.JUR.
                    refundTransSearchDto.setState(getStringValue(rs, "STATE"));
                    refundTransSearchDto.setProgramTxn(getStringValue(rs, "PROGRAM_TXN_DATA"));
                    refundTransSearchDto.setRegistrantName(getStringValue(rs, "REGISTRANT_NAME"));
                    refundTransSearchDto.setDbaName(getStringValue(rs, "FL_DBA_NAME"));
                    refundTransSearchDto.setTin(getStringValue(rs, "TIN"));
                    refundTransSearchDto.setCan(getIntValue(rs, "CAN"));
                    refundTransSearchDto.setCity(getStringValue(rs, "CITY"));
                    refundTransSearchDto.setApprovedUserid(getStringValue(rs, "REFUND_APPV_USERID"));
                    refundTransSearchDto.setFlNbr(getIntValue(rs, "FL_NBR"));
                    dtos.Add(refundTransSearchDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundTransForTaxReturn() from database." + e.Message, e);
                // Every exception, database or not, is logged and wrapped in a new Exception with
                // the original kept as inner.
                throw new Exception("Exception while RefundTransDaoSql.getRefundTransForTaxReturn() from database." + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundTransForTaxReturn()");
            // Empty when nothing qualifies; never null.
            return dtos.ToArray();
        }

        /// <summary>
        /// Filtered search of vehicle refund fee rows for one refund status. Each filter argument
        /// switches on a clause only when it holds a usable value: can, fltNbr and fltExpYear above
        /// zero, suppNbr and invoiceNbr at zero or above, unitNbr non-empty, and refundAmt above
        /// zero as a minimum CAD amount. Results are sorted by the filtered sort expression in the
        /// requested direction and then by ACCOUNT_NBR.
        /// </summary>
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear,
                                                                        short suppNbr, string unitNbr,
                                                                        string refurndStatus, string apptype, 
                                                                        double refundAmt, int invoiceNbr,
                                                                        string SortExpression, SortDirection sortDirection,
                                                                        int currentIndex, 
                                                                        int pageSize, ref int totalcount)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicle()");
            List<SearchVehicleRefundFeeDto> dtos = new List<SearchVehicleRefundFeeDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            SearchVehicleRefundFeeDto searchvehiclerefunddto = null;
            // Snapshot of the filters, kept only for the failure log.
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("can", can);
            dict.Add("fltNbr", fltNbr);
            dict.Add("fltExpYear", fltExpYear);
            dict.Add("suppNbr", suppNbr);
            dict.Add("unitNbr", unitNbr);
            dict.Add("refurndStatus", refurndStatus);
            dict.Add("refundAmount", refundAmt);
            dict.Add("invoiceNbr", invoiceNbr);
            // Starts at 1 for the always-present @REFUND_STATUS_IND and rises once per filter
            // clause appended below; it becomes the length of the parameter array.
            int count = 1;

            try
            {
                // Reduces the caller's sort text to letters, digits, '_', '.', ',' and spaces
                // before it is concatenated into ORDER BY, which cannot take a bound parameter.
                SortExpression = safeSortExpression(SortExpression);
                // A CAN of 0 or less means no account filter.
                if (can > 0)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    count++;
                }
                if (fltNbr > 0)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.FL_NBR = @FL_NBR ";
                    count++;
                }
                if (fltExpYear > 0)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.FL_EXP_CCYY = @FL_EXP_CCYY ";
                    count++;
                }
                // Supplement number 0 is treated as a real value, so only a negative number turns
                // this filter off.
                if (suppNbr > -1)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND V.SUP_NBR = @SUP_NBR ";
                    count++;
                }
                // Both null and empty unit numbers skip the filter; a string of spaces does not.
                if (unitNbr != "" && unitNbr != null)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND V.UNIT_NBR = @UNIT_NBR ";
                    count++;
                }
                // Acts as a lower bound: refunds of at least this CAD amount pass, so 50.0 keeps a
                // 75.00 refund and drops a 20.00 one.
                if (refundAmt > 0)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                    count++;
                }
                // Matches the invoice number against the supplement's INV_NBR_IND column; 0 is a
                // valid invoice filter here, and only a negative number turns it off.
                if (invoiceNbr > -1)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND S.INV_NBR_IND = @INV_NBR_IND ";
                    count++;
                }
                // Any direction other than Ascending sorts descending.
                string ord = (sortDirection == SortDirection.Ascending) ? "asc" : "desc";
                // ACCOUNT_NBR is appended as a second sort key, so rows tied on the chosen column
                // come out in account order.
                string allDataNeeded = SEARCH_REFUND_FOR_DELETED_VEHICLE +
                    " order by " + SortExpression + " " + ord + ", ACCOUNT_NBR ";
                // The connection is opened only after the SQL text is complete, so string building
                // never holds it.
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, allDataNeeded);
                // Sized from count, so it holds exactly one slot per placeholder present in the
                // final text.
                DbParameter[] inParams = CreateDBParameter(stmt, count);
                int i = 0;
                #region setting parameters here

                // The bindings repeat the same tests in the same order as the clauses above;
                // changing one list without the other leaves a slot unfilled or overruns the
                // array.
                PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", refurndStatus);
                if (can > 0)
                {
                    PopulateDBParameter(inParams[i++], "ACCOUNT_NBR", can);
                }
                if (fltNbr > 0)
                {
                    PopulateDBParameter(inParams[i++], "FL_NBR", fltNbr);
                }
                if (fltExpYear > 0)
                {
                    PopulateDBParameter(inParams[i++], "FL_EXP_CCYY", fltExpYear);
                }
                if (suppNbr > -1)
                {
                    PopulateDBParameter(inParams[i++], "SUP_NBR", suppNbr);
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    PopulateDBParameter(inParams[i++], "UNIT_NBR", unitNbr);
                }
                if (refundAmt > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_M_CAD", refundAmt);
                }
                if (invoiceNbr > -1)
                {
                    PopulateDBParameter(inParams[i++], "INV_NBR_IND", invoiceNbr);
                }

                #endregion
                // All filled parameters are attached at once before the query runs.
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each row goes through rsToSearchVehRefundDto, which supplies a default for
                    // every null column.
                    searchvehiclerefunddto = rsToSearchVehRefundDto(rs);
                    dtos.Add(searchvehiclerefunddto);
                }
            }
            catch (Exception e)
            {
                // Failures of any kind are logged with the filter snapshot and rethrown wrapped
                // with the original as inner.
                logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicle() -Data[" + AppUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicle()");
            return dtos.ToArray();
        }

        /// <summary>
        /// Maps one row of the deleted-vehicle searches into a SearchVehicleRefundFeeDto. Most
        /// columns are read through the reader indexer with an explicit DBNull test and a default
        /// of their own; the fleet, supplement, expiry and last four properties use the base
        /// getters instead. Returns null only for a null reader.
        /// </summary>
        private SearchVehicleRefundFeeDto rsToSearchVehRefundDto(DbDataReader rs)
        {
            SearchVehicleRefundFeeDto searchvehiclerefunddto = null;
             
            if (rs != null)
            {
                searchvehiclerefunddto = new SearchVehicleRefundFeeDto();
                
                #region retrieve and set Values
                
                // A null refund number becomes 0 while a null account becomes -1, so those are the
                // values that stand for 'absent' in these two fields.
                searchvehiclerefunddto.setRefundTrans(rs["REFUND_TRANS"] == DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS"]));
                searchvehiclerefunddto.setAccountNo(rs["ACCOUNT_NBR"] == DBNull.Value ? -1 : Convert.ToInt32(rs["ACCOUNT_NBR"]));
                // Null dates become DateTime.MinValue, the same value the getAllRefundDtos family
                // treats as 'no date'.
                searchvehiclerefunddto.SetClaimReceiptDate(rs["CLAIM_RECEIPT_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CLAIM_RECEIPT_DT"]));
                // A null document type defaults to 'Y', not to an empty string like the other text
                // columns.
                searchvehiclerefunddto.setDocTypeInd(rs["DOC_TYPE_IND"] == DBNull.Value ? "Y" : Convert.ToString(rs["DOC_TYPE_IND"]));
                // Fleet, supplement and expiry numbers use getShortValue, so their handling of
                // null is whatever that base getter applies.
                searchvehiclerefunddto.setFleetNo(getShortValue(rs, "FL_NBR"));
                searchvehiclerefunddto.setSupNo(getShortValue(rs, "SUP_NBR"));
                searchvehiclerefunddto.setTin(rs["TIN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["TIN"]));
                searchvehiclerefunddto.setUnitNbr(rs["UNIT_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["UNIT_NBR"]));
                searchvehiclerefunddto.setVinInd(rs["VIN_IND"] == DBNull.Value ? "" : Convert.ToString(rs["VIN_IND"]));
                searchvehiclerefunddto.setPlateType(rs["PLATE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_TYPE"]));
                searchvehiclerefunddto.setPlateReturnDate(rs["PLATE_RETURN_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["PLATE_RETURN_DT"]));
                searchvehiclerefunddto.setPlateNbr(rs["PLATE_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_NBR"]));
                searchvehiclerefunddto.setFltExpCcYy(getShortValue(rs, "FL_EXP_CCYY"));
                searchvehiclerefunddto.setFltExpMm(getShortValue(rs, "FL_EXP_MM"));
                // The plate-return flag, delete reason and refund status are trimmed, so
                // fixed-width padding does not reach the DTO; the other text columns are kept
                // exactly as stored.
                searchvehiclerefunddto.setPlateReturnInd(rs["PLATE_RETURN_F"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_RETURN_F"]).Trim());
                searchvehiclerefunddto.setDeleteReason(rs["DEL_REASON_IND"] == DBNull.Value ? "" : Convert.ToString(rs["DEL_REASON_IND"]).Trim());
                // The CAD amount is narrowed to float through Convert.ToSingle, which keeps only
                // about seven significant digits; a value such as 123456.78 comes back as roughly
                // 123456.8.
                searchvehiclerefunddto.setRefundM(rs["REFUND_M_CAD"] == DBNull.Value ? 0f : Convert.ToSingle(rs["REFUND_M_CAD"]));
                searchvehiclerefunddto.setRefundStatusInd(rs["REFUND_STATUS_IND"] == DBNull.Value ? "" : Convert.ToString(rs["REFUND_STATUS_IND"]).Trim());
                searchvehiclerefunddto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                searchvehiclerefunddto.setLastUpdUserId(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
                searchvehiclerefunddto.setUsedPlateInd(rs["CAB_CARD_PRINT_F"] == DBNull.Value ? "" : Convert.ToString(rs["CAB_CARD_PRINT_F"]));
                // These four properties are filled through base getters; REFUND_TRANS is read a
                // second time into RefundTransNo, so both refund number properties carry the same
                // value.
                searchvehiclerefunddto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                searchvehiclerefunddto.DeleteDate = getDateTimeValue(rs, "DELETE_DT");
                searchvehiclerefunddto.RegId = getIntValue(rs, "REG_ID");
                searchvehiclerefunddto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");

                #endregion
            }
            return searchvehiclerefunddto;
        }

        /// <summary>
        /// Looks up the single refund fee row for one vehicle on one supplement, identified by
        /// account, fleet number, expiry year and month, supplement number and vehicle id; returns
        /// null when nothing matches.
        /// </summary>
        public VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehId)
        {
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            VehicleRefundFeeDto vehicleRefundFeeDto = null;
            logger.debug("Entering RefundTransDaoSql.searchVehicleRefundFeeDto()");
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("accountNo", accountNo);
            dict.Add("fltNo", fltNo);
            dict.Add("fltExpYear", fltExpYear);
            dict.Add("fltExpMonth", fltExpMonth);
            dict.Add("suppNo", suppNo);
            dict.Add("vehId", vehId);
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SEARCH_VEHICLE_REFUND_FEE_DTO2);
                // Six slots, one for each _IN placeholder of SEARCH_VEHICLE_REFUND_FEE_DTO2.
                DbParameter[] inParams = CreateDBParameter(stmt,6);
                int count = 0;
                #region Setting in parameters

                PopulateDBParameter(inParams[count++], "ACCOUNT_NBR_IN", accountNo);
                PopulateDBParameter(inParams[count++], "FL_NBR_IN", fltNo);
                PopulateDBParameter(inParams[count++], "FL_EXP_CCYY_IN", fltExpYear);
                PopulateDBParameter(inParams[count++], "FL_EXP_MM_IN", fltExpMonth);
                PopulateDBParameter(inParams[count++], "SUP_NBR_IN", suppNo);
                PopulateDBParameter(inParams[count++], "VEH_ID_IN", vehId);
                #endregion
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // Only the first matching row is mapped; any others are left unread.
                    vehicleRefundFeeDto = rsToVehicleRefundFeeDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransDaoSql.searchVehicleRefundFeeDto()-Data[" + AppUtil.GiveStringOfParas(dict) + "]:" + e.Message, e);
                throw new Exception("Exception in RefundTransDaoSql.searchVehicleRefundFeeDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting RefundTransDaoSql.searchVehicleRefundFeeDto()");
            return vehicleRefundFeeDto;  
        }

        /// <summary>
        /// Copies 16 columns of a refund fee row into a new VehicleRefundFeeDto through the base
        /// getters; the caller must already have called Read on the reader.
        /// </summary>
        private VehicleRefundFeeDto rsToVehicleRefundFeeDto(DbDataReader rs)
        {
            VehicleRefundFeeDto vehicleRefundFeeDto = new VehicleRefundFeeDto();
            vehicleRefundFeeDto.setRefundTrans(getIntValue(rs, "REFUND_TRANS"));
            vehicleRefundFeeDto.setVinInd(getStringValue(rs, "VIN_IND"));
            vehicleRefundFeeDto.setAccountNo(getIntValue(rs, "ACCOUNT_NBR"));
            vehicleRefundFeeDto.setFleetNo(getShortValue(rs, "FL_NBR"));
            vehicleRefundFeeDto.setFltExpCcYy(getShortValue(rs, "FL_EXP_CCYY"));
            vehicleRefundFeeDto.setFltExpMm(getShortValue(rs, "FL_EXP_MM"));
            vehicleRefundFeeDto.setSupNo(getShortValue(rs, "SUP_NBR"));
            vehicleRefundFeeDto.setPlateType(getStringValue(rs, "PLATE_TYPE"));
            vehicleRefundFeeDto.setTin(getIntValue(rs, "TIN"));
            vehicleRefundFeeDto.setUnitNbr(getStringValue(rs, "UNIT_NBR"));
            vehicleRefundFeeDto.setPlateNbr(getStringValue(rs, "PLATE_NBR"));
            vehicleRefundFeeDto.setDocTypeInd(getStringValue(rs, "DOC_TYPE_IND"));
            vehicleRefundFeeDto.setPlateReturnDate(getDateTimeValue(rs, "PLATE_RETURN_DT"));
            vehicleRefundFeeDto.SetClaimReceiptDate(getDateTimeValue(rs, "CLAIM_RECEIPT_DT"));
            vehicleRefundFeeDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
            vehicleRefundFeeDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));

            return vehicleRefundFeeDto;
        }

        /// <summary>
        /// Marks a batch of refunds with a new status after register generation: for each DTO,
        /// SQL_UPDATE_REFUND_TRANS_POST_REG_GEN sets REFUND_STATUS_IND, REFUND_STATUS_DT,
        /// LAST_UPD_TS and LAST_UPD_USERID on the row whose REFUND_TRANS equals RefundTransId. It
        /// returns true once every update has run; a failure throws rather than returning false,
        /// and this method opens no transaction of its own.
        /// </summary>
        public bool updateRefundTransDtosPostRegisterGeneration(RefundTransSearchDto[] refundTransDtos)
        {
            logger.debug("Entering in  RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration()");

            bool status = false;
            DbConnection db = null;
            DbCommand stmt = null;

            try
            {
                db = getDatabaseConnection();
                // One command is created and reused for the whole batch; only its parameters
                // change from row to row.
                stmt = CreateDBCommand(db, SQL_UPDATE_REFUND_TRANS_POST_REG_GEN);
                // An empty array runs no statement and still returns true.
                for (int i = 0; i < refundTransDtos.Length; i++)
                {
                    // Fresh parameter objects are created on each pass because the previous set
                    // was cleared from the command.
                    DbParameter[] inParams = CreateDBParameter(stmt,5);
                    PopulateDBParameter(inParams[0], "REFUND_STATUS_IND", refundTransDtos[i].RefundStatus);
                    PopulateDBParameter(inParams[1], "REFUND_STATUS_DT", refundTransDtos[i].RefundStatusDt);
                    PopulateDBParameter(inParams[2], "LAST_UPD_TS", refundTransDtos[i].LastUpdTs);
                    PopulateDBParameter(inParams[3], "LAST_UPD_USERID", refundTransDtos[i].LastUpdUserid);
                    // RefundTransId chooses the row; the other four values are the ones written.
                    PopulateDBParameter(inParams[4], "REFUND_TRANS", refundTransDtos[i].RefundTransId);

                    stmt.Parameters.AddRange(inParams);
                    stmt.ExecuteNonQuery();
                    // Removes this row's parameters so the next AddRange does not put a second set
                    // with the same names on the command.
                    stmt.Parameters.Clear();
                }
                status = true;
            }
            catch (Exception e)
            {
                // The whole DTO array is written to the log through AppUtil.InvokeMethods, showing
                // which batch was being processed.
                logger.fatal("Exception in fetching RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration() -Data[" + AppUtil.InvokeMethods(refundTransDtos) + "]" + e.Message, e);
                throw new Exception("Exception while RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration() from database." + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration()");
            return status;
        }

        private string GET_REFUND_APPROVAL_DETAIL = "SELECT DISTINCT R.REFUND_M_CAD,\r\n                             R.REFUND_STATUS_IND,\r\n                             R.REFUND_STATUS_DT,\r\n                             R.REFUND_APPV_USERID,\r\n                             R.CREATE_TS,\r\n                             R.REFUND_TRANS,\r\n                             R.FINANCIAL_TRANS,\r\n                             I.PROGRAM_TXN_DATA,\r\n                             I.CAN,\r\n                             B.TIN,\r\n                             T.RETURN_TYPE_IND,\r\n                             FL.REGISTRANT_NAME\r\n             FROM   dbo.MCS_REFUND_TRANS R,\r\n                    dbo.MV_INVOICE_PAY P,\r\n                    dbo.MCS_INVOICE I,\r\n                    dbo.MCS_CLIENT B,\r\n                    dbo.MCS_IF_FL FL,\r\n                    dbo.MCS_IF_TAX_RETURN T\r\n             WHERE  R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n                    AND R.FINANCIAL_TRANS = T.FINANCIAL_TRANS\r\n                    AND P.INV_ID = I.INVOICE_NBR\r\n                    AND R.REFUND_TYPE_IND = @REFUND_TYPE_IND\r\n                    AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND\r\n                    AND P.PAY_REF_ID = (SELECT Max(PAY_REF_NBR)\r\n                                        FROM   MV_INVOICE_PAY\r\n                                        WHERE  INVOICE_NBR = P.INV_ID)\r\n                    AND P.STATUS = 'P'\r\n                    AND I.CAN = B.CAN\r\n                    AND B.UID1 = (SELECT Max(UID1)\r\n                                  FROM   MCS_CLIENT\r\n                                  WHERE  CAN = I.CAN)\r\n                    AND FL.CAN = T.CAN\r\n                    AND FL.FL_NBR = T.FL_NBR\r\n                    AND FL.FL_EXP_CCYY = T.RETURN_YEAR \r\n             ";


        /// <summary>
        /// Approval query for prepayment refunds: the refund's FINANCIAL_TRANS matches a client
        /// balance UID1, and the account's escrow deposit is tied to an invoice payment, keeping
        /// only the payment with the highest PAY_REF_ID for that invoice. It has the same two
        /// placeholders as GET_REFUND_APPROVAL_DETAIL, so it can take that field's place.
        /// </summary>
        private string GET_PREPAYMENT_REFUND_APPROVAL = "SELECT DISTINCT R.REFUND_M_CAD, \r\n                                  R.REFUND_STATUS_IND, \r\n                                  R.REFUND_STATUS_DT, \r\n                                  R.REFUND_APPV_USERID, \r\n                                  R.CREATE_TS, \r\n                                  R.REFUND_TRANS,\r\n                                  R.FINANCIAL_TRANS,  \r\n                                  E.CAN,\r\n                                  \r\n                                  I.PROGRAM_TXN_DATA  \r\n                  FROM MCS_REFUND_TRANS  R, \r\n                       MV_INVOICE_PAY P, \r\n                       MCS_INVOICE I,\r\n                       MCS_CLIENT_BAL C,\r\n                       MCS_ESCROW_DEPOSIT E\r\n                                  \r\n                  WHERE R.FINANCIAL_TRANS = C.UID1                        \r\n                        AND R.REFUND_TYPE_IND   = @REFUND_TYPE_IND\r\n                        AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND\r\n                        AND E.CAN = C.CAN\r\n                        AND I.CAN = C.CAN\r\n                        AND I.INVOICE_NBR =  P.INV_ID  \r\n                        AND E.FINANCIAL_TRANS = P.FINANCIAL_TRANS                         \r\n                        AND E.INVOICE_NBR = P.INV_ID       \r\n                        AND P.PAY_REF_ID = (SELECT MAX(PAY_REF_ID) FROM MV_INVOICE_PAY WHERE INV_ID = E.INVOICE_NBR)\r\n                       ";
        
        private string GET_REFUND_ISSUED_DETAIL = "SELECT R.REFUND_M_CAD,I.CAN,FL.REGISTRANT_NAME,FL.FL_DBA_NAME,T.RETURN_QTR,T.RETURN_YEAR,FL.FL_NBR\r\n            FROM dbo.MCS_REFUND_TRANS  R, \r\n                 dbo.MCS_INVOICE  I,\r\n                 dbo.MCS_CLIENT B,\r\n                 dbo.MCS_IF_FL FL ,\r\n\t\t\t\t dbo.MCS_IF_TAX_RETURN  T\r\n          WHERE R.FINANCIAL_TRANS = T.FINANCIAL_TRANS\r\n            AND T.FINANCIAL_TRANS  <> 0\r\n            AND T.INVOICE_NBR      <> 0\r\n            AND T.INVOICE_NBR = I.INVOICE_NBR \r\n            AND R.REFUND_STATUS_IND   IN ('PYD')\r\n            AND (R.LAST_UPD_TS) BETWEEN @FROMDATE AND @TODATE\r\n            AND I.CAN = B.CAN \r\n            AND B.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT WHERE CAN = I.CAN )\r\n            AND FL.CAN= T.CAN AND FL.FL_NBR=T.FL_NBR AND FL.FL_EXP_CCYY=T.RETURN_YEAR ";

        /// <summary>
        /// Updates the descriptive columns of one refund fee row, located by refund number, VIN and
        /// the five-part supplement key. Its 16 _IN placeholders have the same names as those of
        /// INSERT_VEHICLE_REFUND_FEE_DTO, which is what lets setStatement bind either statement.
        /// </summary>
        private string UPDATE_VEH_REFUND_FEE = " UPDATE dbo .MCS_IR_VEH_REFUND_FEE \r\n                                                  SET \r\n                                                  PLATE_TYPE = @PLATE_TYPE_IN \r\n                                                  ,TIN = @TIN_IN \r\n                                                  ,UNIT_NBR = @UNIT_NBR_IN \r\n                                                  ,PLATE_NBR = @PLATE_NBR_IN \r\n                                                  ,DOC_TYPE_IND = @DOC_TYPE_IND_IN \r\n                                                  ,PLATE_RETURN_DT = @PLATE_RETURN_DT_IN \r\n                                                  ,CLAIM_RECEIPT_DT = @CLAIM_RECEIPT_DT_IN \r\n                                                  ,LAST_UPD_TS = @LAST_UPD_TS_IN \r\n                                                  ,LAST_UPD_USERID = @LAST_UPD_USERID_IN \r\n                                                  WHERE REFUND_TRANS = @REFUND_TRANS_IN AND VIN_IND = @VIN_IND_IN \r\n                                                  AND ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                                                  AND FL_NBR = @FL_NBR_IN \r\n                                                  AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n                                                  AND FL_EXP_MM = @FL_EXP_MM_IN \r\n                                                  AND SUP_NBR = @SUP_NBR_IN  ";

        /// <summary>
        /// Approval query joined through the supplement's invoice to the fleet; the registrant name
        /// is aliased BUS_NAME, the column rsToUpdateRefundDtoForIRP1 reads. getUpdateRefundDto1
        /// appends its filters and ORDER BY C.CAN to this field.
        /// </summary>
        private string GET_REFUND_APPROVAL_DETAIL1 = @"SELECT R.REFUND_M_CAD,
                  R.REFUND_STATUS_IND,
                  R.REFUND_STATUS_DT,
                  R.REFUND_APPV_USERID,
                  R.CREATE_TS,
                  R.REFUND_TRANS,
                  R.FINANCIAL_TRANS,
                  I.PROGRAM_TXN_DATA,
                  I.CAN,
                  C.TIN,
                  FL.REGISTRANT_NAME as BUS_NAME
                FROM MCS_REFUND_TRANS R,
                  MV_INVOICE_PAY P,
                  MCS_INVOICE I,
                  MCS_CLIENT C,
                  MCS_IR_FL FL,
                  MCS_IR_SUP S
                WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS
                AND P.INV_ID        = I.INVOICE_NBR
                AND R.REFUND_TYPE_IND   = :REFUND_TYPE_IND
                AND R.REFUND_STATUS_IND = :REFUND_STATUS_IND
                AND P.STATUS            = 'P'
                AND I.CAN               = C.CAN
                AND C.UID1              =
                  (SELECT MAX(UID1) FROM MCS_CLIENT WHERE CAN = C.CAN
                  )
                AND C.CAN          = FL.ACCOUNT_NBR
                AND I.INVOICE_NBR  = S.INV_NBR_IND
                AND FL.ACCOUNT_NBR = S.ACCOUNT_NBR
                AND FL.FL_NBR      = S.FL_NBR
                AND FL.FL_EXP_CCYY = S.FL_EXP_CCYY ";

        /// <summary>
        /// Like SEARCH_REFUND_FOR_DELETED_VEHICLE but without the supplement table and with VIN_ID
        /// on the fee side, compared after trimming both ends with ltrim and rtrim; the
        /// six-argument searchForRefundDeleteVehicle extends it.
        /// </summary>
        private string SEARCH_REFUND_FOR_VEHICLE = "SELECT  V.REFUND_TRANS, V.VIN_ID, V.ACCOUNT_NBR, V.FL_NBR, V.FL_EXP_CCYY, V.FL_EXP_MM, V.SUP_NBR, V.PLATE_TYPE, V.TIN, V.UNIT_NBR, \r\n                 V.PLATE_NBR, V.DOC_TYPE_IND, V.PLATE_RETURN_DT, V.CLAIM_RECEIPT_DT, V.LAST_UPD_TS, V.LAST_UPD_USERID, \r\n                 R.REFUND_STATUS_IND, R.REFUND_M_CAD ,VS.DEL_REASON_IND,VS.PLATE_RETURN_F,VS.CAB_CARD_PRINT_F,R.REFUND_STATUS_DT,VS.DELETE_DT,VS.REG_ID \r\n                 FROM dbo.MCS_IR_VEH_REFUND_FEE V, dbo.MCS_REFUND_TRANS R, dbo.MCS_IR_VEH_SUP VS, dbo.MCS_IR_VEH IV \r\n                 WHERE V.REFUND_TRANS = R.REFUND_TRANS and ltrim(rtrim(IV.VIN_ID)) = ltrim(rtrim(V.VIN_ID)) AND \r\n                 IV.VEH_ID= VS.VEH_ID and IV.SEQ_NBR = VS.SEQ_NBR AND VS.ACCOUNT_NBR = V.ACCOUNT_NBR \r\n                 AND VS.FL_NBR=V.FL_NBR AND V.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \r\n                 V.FL_EXP_MM = VS.FL_EXP_MM AND V.SUP_NBR = VS.SUP_NBR AND \r\n                 R.REFUND_STATUS_IND = @REFUND_STATUS_IND ";

        private string SQL_GET_REFUND_DETAILS_FOR_IRP = @"SELECT A.*,B.CAN FROM dbo.MCS_REFUND_TRANS A,dbo.MV_CUST_CR_ESCROW B WHERE  A.REFUND_TYPE_IND = 'I'
            AND A.REFUND_STATUS_IND='APP' AND A.REFUND_STATUS_DT>=@REFUND_START_DT and A.REFUND_STATUS_DT <@REFUND_END_DT AND B.FINANCIAL_TRANS=A.FINANCIAL_TRANS AND B.REFUND_IND='Y'";

        /// <summary>
        /// Approved vehicle refunds (type 'V') with a nonzero amount, compared on the date text of
        /// REFUND_STATUS_DT so the time of day plays no part.
        /// </summary>
        private string SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE = @"SELECT * FROM dbo.MCS_REFUND_TRANS WHERE  REFUND_TYPE_IND = 'V'
            AND REFUND_STATUS_IND='APP' AND TO_CHAR(REFUND_STATUS_DT,'YYYY-MM-DD') <=TO_CHAR(:REFUND_STATUS_DT,'YYYY-MM-DD') AND REFUND_M_CAD!=0";


        /// <summary>
        /// Refunds with their transaction description and CAN from two sources merged by UNION:
        /// invoice-backed refunds whose TRANS_TYPE_IND is neither of the two
        /// Constants.RefundTransType values, and escrow-backed refunds whose type is one of them,
        /// with the description built by a CASE on the escrow pay type (any other pay type gives
        /// NULL). The outer SELECT over the alias temp lets type, status and appended filters use
        /// bare column names. The constants are concatenated into the text when the static field is
        /// initialised, and UNION also drops rows identical in every selected column.
        /// </summary>
        private static string GET_REFUND_APPROVAL_IRP = @"select * from (SELECT R.REFUND_M_CAD,
                 R.REFUND_M_USD,
                  R.REFUND_STATUS_IND,
                  R.REFUND_STATUS_DT,
                  R.REFUND_APPV_USERID,
                  R.CREATE_TS,
                  R.REFUND_TRANS,
                  R.FINANCIAL_TRANS,
                  R.TRANS_TYPE_IND,
                  R.REASON_CD,
                  R.APPLY_REFUND_FEE_F,
                  I.PROGRAM_TXN_DATA,
                  I.CAN,
                  R.REFUND_TYPE_IND,
                  R.WARRANT_NBR,
                  R.LAST_UPD_TS ,R.DUPLICATE_F
                 FROM MCS_REFUND_TRANS R,
                  MV_INVOICE_PAY  P,
                  MCS_INVOICE         I                  

                WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS
                AND P.INV_ID       = I.INVOICE_NBR
                AND TRANS_TYPE_IND not in ( '" + Constants.RefundTransType.StoredCreditToRefund + "','" + Constants.RefundTransType.PrePaidToRefund + @"')
                union
SELECT R.REFUND_M_CAD,
                 R.REFUND_M_USD,
                  R.REFUND_STATUS_IND,
                  R.REFUND_STATUS_DT,
                  R.REFUND_APPV_USERID,
                  R.CREATE_TS,
                  R.REFUND_TRANS,
                  R.FINANCIAL_TRANS,
                  R.TRANS_TYPE_IND,
                  R.REASON_CD,
                  R.APPLY_REFUND_FEE_F,
                  ( 
                  CASE 
                      WHEN E.ESCROW_PAY_TYPE IN ('CIIPR', 'UIIPR','CIOPR','UIOPR')
                           THEN 'PRE-PAID TO REFUND' 
                      WHEN E.ESCROW_PAY_TYPE IN ('CIISC', 'UIISC','CIOSC','UIOSC')
                           THEN 'STORED CREDIT TO REFUND'
                      END
                  ) as PROGRAM_TXN_DATA,
                  E.CAN,
                  R.REFUND_TYPE_IND,
                  R.WARRANT_NBR,
                  R.LAST_UPD_TS,R.DUPLICATE_F 
                 FROM MCS_REFUND_TRANS R,
                 MV_CUST_CR_ESCROW E  
                WHERE
                R.ESCROW_NBR = E.ESCROW_NBR                
                and TRANS_TYPE_IND in ( '" + Constants.RefundTransType.StoredCreditToRefund + "','" + Constants.RefundTransType.PrePaidToRefund + @"')
                ) as temp where REFUND_TYPE_IND   = @REFUND_TYPE_IND
                AND REFUND_STATUS_IND = @REFUND_STATUS_IND ";

        /// <summary>
        /// Audit refunds of one type and status, joined to MCS_INVOICE by matching
        /// R.FINANCIAL_TRANS against I.INVOICE_NBR.
        /// </summary>
        private static string GET_REFUND_APPROVAL_AUDIT = @"SELECT R.REFUND_M_CAD,
                 R.REFUND_M_USD,
                  R.REFUND_STATUS_IND,
                  R.REFUND_STATUS_DT,
                  R.REFUND_APPV_USERID,
                  R.CREATE_TS,
                  R.REFUND_TRANS,
                  R.FINANCIAL_TRANS,
                  R.TRANS_TYPE_IND,
                  R.REASON_CD,
                  R.APPLY_REFUND_FEE_F,
                  I.PROGRAM_TXN_DATA,
                  I.CAN,
                  
                  R.REFUND_TYPE_IND,
                  R.DUPLICATE_F,
                  R.WARRANT_NBR
                FROM MCS_REFUND_TRANS R,
                  MCS_INVOICE         I
                  

                WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR
                AND R.REFUND_TYPE_IND   = @REFUND_TYPE_IND
                AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND
                
                ";

        /// <summary>
        /// Audit refunds whose warrant number occurs on more than one pending ('PEN') type 'A'
        /// refund of the same CAN, blank warrant numbers excluded. For example, warrant 77 on two
        /// pending refunds of one CAN puts both rows in the result, while a warrant used on only
        /// one pending refund does not qualify.
        /// </summary>
        private static string GET_REFUND_APPROVAL_AUDIT_PENDING_DUPLICATES = @"SELECT R.REFUND_M_CAD,
                 R.REFUND_M_USD,
                 R.REFUND_STATUS_IND,
                 R.REFUND_STATUS_DT,
                 R.REFUND_APPV_USERID,
                 R.CREATE_TS,
                 R.REFUND_TRANS,
                 R.FINANCIAL_TRANS,
                 R.TRANS_TYPE_IND,
                 R.REASON_CD,
                 R.APPLY_REFUND_FEE_F,
                 I.PROGRAM_TXN_DATA,
                 I.CAN,
                 R.REFUND_TYPE_IND,
                 R.DUPLICATE_F,
                 R.WARRANT_NBR
          FROM   dbo.MCS_REFUND_TRANS R,
                 dbo.MCS_INVOICE I
          WHERE  R.FINANCIAL_TRANS = I.INVOICE_NBR
                 AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR
                                       FROM   dbo.MCS_REFUND_TRANS REF,
                                              dbo.MCS_INVOICE INV
                                       WHERE  REF.FINANCIAL_TRANS = INV.INVOICE_NBR
                                              AND REF.REFUND_TYPE_IND = 'A'
                                              AND REF.REFUND_STATUS_IND = 'PEN'
                                              AND REF.WARRANT_NBR != ''
                                       GROUP  BY REF.WARRANT_NBR,
                                                 INV.CAN
                                       HAVING Count(*) > 1) 
                                       AND  I.CAN in (SELECT INV.CAN
                             FROM dbo.MCS_REFUND_TRANS REF, dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  > 1)";

        /// <summary>
        /// Counterpart of the duplicate query: pending type 'A' audit refunds whose warrant number
        /// occurs only once among the pending refunds of its CAN, further limited to status 'PEN'.
        /// </summary>
        private static string GET_REFUND_APPROVAL_AUDIT_PENDING = @"SELECT R.REFUND_M_CAD,
                 R.REFUND_M_USD,
                 R.REFUND_STATUS_IND,
                 R.REFUND_STATUS_DT,
                 R.REFUND_APPV_USERID,
                 R.CREATE_TS,
                 R.REFUND_TRANS,
                 R.FINANCIAL_TRANS,
                 R.TRANS_TYPE_IND,
                 R.REASON_CD,
                 R.APPLY_REFUND_FEE_F,
                 I.PROGRAM_TXN_DATA,
                 I.CAN,
                 R.REFUND_TYPE_IND,
                 R.DUPLICATE_F,
                 R.WARRANT_NBR
          FROM   dbo.MCS_REFUND_TRANS R,
                 dbo.MCS_INVOICE I
          WHERE  R.FINANCIAL_TRANS = I.INVOICE_NBR
                 AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR
                                       FROM   dbo.MCS_REFUND_TRANS REF,
                                              dbo.MCS_INVOICE INV
                                       WHERE  REF.FINANCIAL_TRANS = INV.INVOICE_NBR
                                              AND REF.REFUND_TYPE_IND = 'A'
                                              AND REF.REFUND_STATUS_IND = 'PEN'
                                              AND REF.WARRANT_NBR != ''
                                       GROUP  BY REF.WARRANT_NBR,
                                                 INV.CAN
                                       HAVING Count(*) = 1) 
                AND  I.CAN in (SELECT INV.CAN
                             FROM dbo.MCS_REFUND_TRANS REF, dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  = 1)
            AND R.REFUND_STATUS_IND='PEN'
          
          ";

        private static string GET_IF_REFUND_PROCESS_IFTA_ESCROW_PREPAYMENT = @"SELECT DISTINCT REF1.REFUND_TRANS,
                                  REF1.REFUND_M_CAD,
                                  REF1.REFUND_STATUS_DT,
                                  REF1.REFUND_APPV_USERID,
                                  FL.CAN,
                                  FL.TIN,
                                  FLADDR.ZIP,
                                  FLADDR.CITY,
                                  FLADDR.ADDR_LINE1,
                                  FLADDR.ADDR_LINE2,
                                  FLADDR.JUR STATE,
                                  INV.PROGRAM_TXN_DATA,
                                  FL.REGISTRANT_NAME,
                                  FL.FL_DBA_NAME,
                                  FL.FL_NBR
                  FROM   dbo.MCS_REFUND_TRANS REF1,
                         dbo.MCS_PAY_COLLECTION PAYC,
                         dbo.MCS_INVOICE INV,
                         dbo.MCS_FL_ADDR FLADDR,
                         dbo.MCS_IF_FL FL,
                         dbo.MCS_ESCROW_DEPOSIT E,
                         dbo.MCS_CLIENT_BAL C,
                         dbo.MCS_DEPOSIT_TRACK D
                  WHERE  REF1.REFUND_TYPE_IND = @REFUND_TYPE_IND
                         AND REF1.REFUND_STATUS_IND = @REFUND_STATUS_IND
                         AND REF1.REFUND_STATUS_DT < @REFUND_STATUS_DT
                         AND REF1.REFUND_M_CAD <> 0
                         AND E.CAN = C.CAN
                         AND E.FINANCIAL_TRANS = PAYC.FINANCIAL_TRANS
                         AND E.INVOICE_NBR = PAYC.INVOICE_NBR
                         AND FLADDR.APP_TYPE_IND = 'F'
                         AND REF1.FINANCIAL_TRANS = C.UID1
                         AND D.FINANCIAL_TRANS = REF1.FINANCIAL_TRANS
                         AND D.ACTION_IND IN ( 'ESCTRN' )
                         AND D.TRANS_TYPE = 'D'
                         AND INV.INVOICE_NBR = PAYC.INVOICE_NBR
                         AND FLADDR.CAN = INV.CAN
                         AND FLADDR.UID1 = CASE
                                             WHEN (SELECT Max(UID1)
                                                   FROM   MCS_FL_ADDR
                                                   WHERE  CAN = FLADDR.CAN
                                                          AND ADDR_TYPE_IND = 'M'
                                                          AND APP_TYPE_IND = 'F') IS NOT NULL THEN (SELECT Max(UID1)
                                                                                                    FROM   MCS_FL_ADDR
                                                                                                    WHERE  CAN = FLADDR.CAN
                                                                                                           AND ADDR_TYPE_IND = 'M'
                                                                                                           AND APP_TYPE_IND = 'F')
                                             ELSE (SELECT Max(UID1)
                                                   FROM   MCS_FL_ADDR ADDR
                                                   WHERE  ADDR.CAN = FLADDR.CAN
                                                          AND ADDR.ADDR_TYPE_IND = 'P'
                                                          AND APP_TYPE_IND = 'F')
                                           END
                         AND FL.CAN = FLADDR.CAN
                         AND FL.FL_NBR = FLADDR.FL_NBR
                         AND FL.FL_EXP_CCYY = FLADDR.FL_EXP_CCYY
                  ORDER  BY FL.CAN ASC 
                  ";

        /// <summary>
        /// All refunds of one financial transaction except vehicle refunds (type 'V').
        /// </summary>
        private static string GET_REFUND_DETAIL_FOR_LEDGER = @"SELECT *
                                                               FROM   dbo.MCS_REFUND_TRANS
                                                               WHERE  FINANCIAL_TRANS = @FINANCIAL_TRANS
                                                                      AND REFUND_TYPE_IND NOT IN( 'V' ) 
                                                                ";

        /// <summary>
        /// Every refund with its invoice id: invoice-backed refunds carry IP.INV_ID, escrow-backed
        /// ones ('SC', 'PP') carry 0. The trailing WHERE 1 = 1 lets the getAllRefundDtos methods
        /// append each optional filter as ' AND ...' without tracking whether it is the first one.
        /// </summary>
        private static string SQL_GET_ALL_REFUND_DTOS = @"SELECT *
                                                                FROM   (SELECT RT.*,
			                                                                IP.INV_ID
                                                                            FROM   dbo.MCS_REFUND_TRANS RT,
                                                                            dbo.MV_INVOICE_PAY IP
                                                                            WHERE  RT.FINANCIAL_TRANS = IP.FINANCIAL_TRANS
                                                                            AND TRANS_TYPE_IND NOT IN ( 'SC', 'PP' )
                                                                        UNION
                                                                        SELECT RT.*,
			                                                                    0 as INV_ID	
                                                                                FROM   dbo.MCS_REFUND_TRANS RT,
                                                                                dbo.MV_CUST_CR_ESCROW E
                                                                                WHERE  RT.ESCROW_NBR = E.ESCROW_NBR
                                                                                AND TRANS_TYPE_IND IN ( 'SC', 'PP' )) AS temp
                                                                        WHERE  1 = 1 ";

        /// <summary>
        /// Lists refunds from SQL_GET_ALL_REFUND_DTOS, optionally limited to status dates from
        /// fromDate through the end of runDate and to one status; DateTime.MinValue or a blank
        /// status turns the matching filter off, and with no filter at all every refund is
        /// returned.
        /// </summary>
        public List<McsRefundTransDto> getAllRefundDtos(DateTime fromDate, DateTime runDate, string refundStatInd)
        {
            logger.debug("Entering MvInvPayDaoSql.getAllRefundDtos()");
            McsRefundTransDto mcsRefundTransDto = null;
            List<McsRefundTransDto> mcsRefundTransDtos = new List<McsRefundTransDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            // Counts the optional filters appended below; it becomes the length of the parameter
            // array.
            int i = 0;
            try
            {
                // Works on a local copy, so the static field keeps its base text between calls.
                string sql = SQL_GET_ALL_REFUND_DTOS;
                // Inclusive lower bound on REFUND_STATUS_DT.
                if (fromDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT >= @FromDate";
                    i = i + 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT < @ToDate";
                    i = i + 1;
                }
                // StringUtil.isNotBlank decides both here and when binding, so the clause and its
                // parameter are always added together.
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    sql += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
                    i = i + 1;
                }

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, sql);

                // Exactly i slots, filled by count in the same order in which the clauses were
                // appended.
                DbParameter[] inParams = CreateDBParameter(stmt, i);
                int count = 0;
                if (fromDate != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[count++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    // Binding runDate plus one day against '<' makes the whole run day count: a
                    // runDate at midnight lets through anything stamped up to, but not including,
                    // the next midnight. A runDate that carries a time keeps that time in the
                    // bound.
                    PopulateDBParameter(inParams[count++], "ToDate", runDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    PopulateDBParameter(inParams[count++], "REFUND_STATUS_IND", refundStatInd);
                }
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    mcsRefundTransDto = rsToDto(rs);
                    // INV_ID comes from the union, 0 for escrow-backed refunds, and is not read by
                    // rsToDto, so it is set separately here.
                    mcsRefundTransDto.InvoiceId = getIntValue(rs, "INV_ID");
                    mcsRefundTransDtos.Add(mcsRefundTransDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e);
                // Only DbException is caught; it is logged and rethrown as a DaoException carrying
                // the original.
                throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtos()");
            return mcsRefundTransDtos;
        }

        /// <summary>
        /// Same as getAllRefundDtos with one more optional filter on OFFICE_ID; a blank officeId
        /// leaves it off. The log messages reuse the getAllRefundDtos name.
        /// </summary>
        public List<McsRefundTransDto> getAllRefundDtosByOffice(DateTime fromDate, DateTime runDate, string refundStatInd, string officeId)
        {
            logger.debug("Entering MvInvPayDaoSql.getAllRefundDtos()");
            McsRefundTransDto mcsRefundTransDto = null;
            List<McsRefundTransDto> mcsRefundTransDtos = new List<McsRefundTransDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            int i = 0;
            try
            {
                string sql = SQL_GET_ALL_REFUND_DTOS;
                if (fromDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT >= @FromDate";
                    i = i + 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT < @ToDate";
                    i = i + 1;
                }
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    sql += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
                    i = i + 1;
                }

                // The office filter is appended last, so its binding is also the last one.
                if (StringUtil.isNotBlank(officeId))
                {
                    sql += " AND OFFICE_ID = @OFFICE_ID";
                    i = i + 1;
                }

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, sql);

                DbParameter[] inParams = CreateDBParameter(stmt, i);
                int count = 0;
                if (fromDate != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[count++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[count++], "ToDate", runDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    PopulateDBParameter(inParams[count++], "REFUND_STATUS_IND", refundStatInd);
                }
                if (StringUtil.isNotBlank(officeId))
                {
                    PopulateDBParameter(inParams[count++], "OFFICE_ID", officeId);
                }
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    mcsRefundTransDto = rsToDto(rs);
                    mcsRefundTransDto.InvoiceId = getIntValue(rs, "INV_ID");
                    mcsRefundTransDtos.Add(mcsRefundTransDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e);
                throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtos()");
            return mcsRefundTransDtos;
        }

        /// <summary>
        /// Audit refunds (type 'A') joined to the invoice whose number equals the refund's
        /// FINANCIAL_TRANS; INVOICE_NBR is selected so getAllRefundDtosForAudit can copy it into
        /// InvoiceId.
        /// </summary>
        private static string GET_REFUND_RECORD_FOR_AUDIT = @"SELECT   IP.INVOICE_NBR,REFUND_STATUS_DT,RT.*
                                                               
                                                          FROM   dbo.MCS_REFUND_TRANS RT,
                                                                 dbo.MCS_INVOICE IP 
                                                          WHERE
                                                           RT.FINANCIAL_TRANS = IP.INVOICE_NBR  and REFUND_TYPE_IND='A'
                                                           ";
        /// <summary>
        /// Audit counterpart of getAllRefundDtosByOffice: the same optional date, status and office
        /// filters, applied to GET_REFUND_RECORD_FOR_AUDIT.
        /// </summary>
        public List<McsRefundTransDto> getAllRefundDtosForAudit(DateTime fromDate, DateTime runDate,
                                                             string refundStatInd, string officeId)
        {
            logger.debug("Entering MvInvPayDaoSql.getAllRefundDtosForAudit()");
            McsRefundTransDto mcsRefundTransDto = null;
            List<McsRefundTransDto> mcsRefundTransDtos = new List<McsRefundTransDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            int i = 0;
            try
            {
                string sql = GET_REFUND_RECORD_FOR_AUDIT;
                if (fromDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT >= @FromDate";
                    i = i + 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT < @ToDate";
                    i = i + 1;
                }
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    sql += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
                    i = i + 1;
                }

                if (StringUtil.isNotBlank(officeId))
                {
                    // Qualified as RT.OFFICE_ID because this query joins two tables directly
                    // instead of wrapping them in a derived table.
                    sql += " AND RT.OFFICE_ID = @OFFICE_ID";
                    i = i + 1;
                }

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, sql);

                DbParameter[] inParams = CreateDBParameter(stmt, i);
                int count = 0;
                if (fromDate != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[count++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[count++], "ToDate", runDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(refundStatInd))
                {
                    PopulateDBParameter(inParams[count++], "REFUND_STATUS_IND", refundStatInd);
                }
                if (StringUtil.isNotBlank(officeId))
                {
                    PopulateDBParameter(inParams[count++], "OFFICE_ID", officeId);
                }
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    mcsRefundTransDto = rsToDto(rs);
                    // InvoiceId comes from INVOICE_NBR here, not from INV_ID as in the union-based
                    // queries.
                    mcsRefundTransDto.InvoiceId = getIntValue(rs, "INVOICE_NBR");
                    mcsRefundTransDtos.Add(mcsRefundTransDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtosForAudit():" + e);
                throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtosForAudit():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }

                if (rs != null)
                {
                    rs.Close();
                }

                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtosForAudit()");
            return mcsRefundTransDtos;
        }

        /// <summary>
        /// Approval list for one refund type and status from GET_REFUND_APPROVAL_DETAIL, optionally
        /// narrowed by CAN, invoice number, minimum CAD amount and a last-update time, sorted by
        /// CAN. Zero or negative numbers and DateTime.MinValue mean no filter.
        /// </summary>
        public UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus,int CAN, int InvoiceNo, double refundAmt, DateTime date)
        {
            List<UpdateRefundDto> dtos = new List<UpdateRefundDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            // Two placeholders are always bound, refund type and status; each active filter adds
            // one.
            int count = 2;
            // Saved so the finally block can put the field back after this call's filters have
            // been appended to it.
            string baseDetailSql = GET_REFUND_APPROVAL_DETAIL;
            
            try
            {
                #region Add String Condition with varibales
                // Filters are appended straight onto the shared field, each starting with 'AND' so
                // they extend the WHERE clause.
                if (CAN > 0)
                {
                    count++;
                    GET_REFUND_APPROVAL_DETAIL += "AND I.CAN = @CAN ";
                }
                if (InvoiceNo > 0)
                {
                    count++;
                    GET_REFUND_APPROVAL_DETAIL += "AND I.INVOICE_NBR= @INVOICE_NBR ";
                }
                if (refundAmt > 0)
                {
                count++;
                GET_REFUND_APPROVAL_DETAIL += "AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                }
                // Only DateTime.MinValue turns the date filter off; the comparison is strict, so a
                // row updated exactly at date is not listed.
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    count++;
                    GET_REFUND_APPROVAL_DETAIL += "AND R.LAST_UPD_TS > @LAST_UPD_TS ";
                }

                // ORDER BY is added after the last filter so every appended clause stays inside
                // the WHERE.
                GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_DETAIL + " ORDER BY I.CAN";
                #endregion

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_APPROVAL_DETAIL);

                // Sized from count, matching the two fixed bindings plus each filter switched on
                // above.
                DbParameter[] inParams = CreateDBParameter(stmt, count);
                int i = 0;
                // Type and status fill the two fixed slots, followed by the filters in the order
                // they were appended.
                PopulateDBParameter(inParams[i++], "REFUND_TYPE_IND", RefundType);
                PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", RefundStatus);

                if (CAN > 0)
                {
                    PopulateDBParameter(inParams[i++], "CAN", CAN);
                }
                if (InvoiceNo > 0)
                {
                    PopulateDBParameter(inParams[i++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_M_CAD", refundAmt);
                }
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[i++], "LAST_UPD_TS", date);
                }

                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped by rsToUpdateRefundDtoForIRP.
                    UpdateRefundDto updaterefunddto = rsToUpdateRefundDtoForIRP(rs);
                    dtos.Add(updaterefunddto);
                }
                stmt.Parameters.Clear();
                if (rs != null)
                {
                    rs.Close();
                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getUpdateRefundDto() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransDaoSql.getUpdateRefundDto() from database." + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so a later call on this instance starts from the
                // unfiltered text rather than one carrying this call's filters.
                GET_REFUND_APPROVAL_DETAIL = baseDetailSql;
                if (db != null)
                {
                    db.Close();
                }
                if (stmt != null)
                {
                    stmt.Dispose();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getUpdateRefundDto()");
            return dtos.ToArray();
        }

        /// <summary>
        /// Maps an approval row, including the carrier name from REGISTRANT_NAME and the TaxID from
        /// TIN, into a new UpdateRefundDto; returns null only for a null reader.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRP(DbDataReader rs)
        {
            UpdateRefundDto UpdateRefundDto = null;
            if (rs != null)
            {
                UpdateRefundDto = new UpdateRefundDto();

                UpdateRefundDto.ClientID = getIntValue(rs, "CAN");
                // The CAD amount is read as double and then converted to decimal, so it passes
                // through double precision; the USD amount is read as decimal directly.
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundAmtUsd = Convert.ToDecimal(getDecimalValue(rs, "REFUND_M_USD"));
                UpdateRefundDto.RefundStatus = getStringValue(rs, "REFUND_STATUS_IND");
                UpdateRefundDto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                UpdateRefundDto.RefundApprovedUserId = getStringValue(rs, "REFUND_APPV_USERID");
                UpdateRefundDto.RefundCreatedTs = getDateTimeValue(rs, "CREATE_TS");
                UpdateRefundDto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");
                UpdateRefundDto.TransectionDesc = getStringValue(rs, "PROGRAM_TXN_DATA");
                UpdateRefundDto.financialTrnasId = getIntValue(rs, "FINANCIAL_TRANS");
                UpdateRefundDto.CarrierName = getStringValue(rs, "REGISTRANT_NAME");
                UpdateRefundDto.TaxID = getIntValue(rs, "TIN");
                UpdateRefundDto.RefundType = getStringValue(rs, "REFUND_TYPE_IND");
                UpdateRefundDto.TransTypeInd = getStringValue(rs, "TRANS_TYPE_IND");
                UpdateRefundDto.ReasonCode = getStringValue(rs, "REASON_CD");
                UpdateRefundDto.ApplyAdminFee = getStringValue(rs, "APPLY_REFUND_FEE_F");

            }
            return UpdateRefundDto;
        }

        /// <summary>
        /// Like rsToUpdateRefundDtoForIRP but without carrier name and TIN, and adding DuplicateF
        /// and CaseNbr; the approval-style queries chosen for types I, O and A select these
        /// columns.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRPforAproval(DbDataReader rs)
        {
            UpdateRefundDto UpdateRefundDto = null;
            if (rs != null)
            {
                UpdateRefundDto = new UpdateRefundDto();

                UpdateRefundDto.ClientID = getIntValue(rs, "CAN");
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundAmtUsd = Convert.ToDecimal(getDecimalValue(rs, "REFUND_M_USD"));
                UpdateRefundDto.RefundStatus = getStringValue(rs, "REFUND_STATUS_IND");
                UpdateRefundDto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                UpdateRefundDto.RefundApprovedUserId = getStringValue(rs, "REFUND_APPV_USERID");
                UpdateRefundDto.RefundCreatedTs = getDateTimeValue(rs, "CREATE_TS");
                UpdateRefundDto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");
                UpdateRefundDto.TransectionDesc = getStringValue(rs, "PROGRAM_TXN_DATA");
                UpdateRefundDto.financialTrnasId = getIntValue(rs, "FINANCIAL_TRANS");
                UpdateRefundDto.RefundType = getStringValue(rs, "REFUND_TYPE_IND");
                UpdateRefundDto.TransTypeInd = getStringValue(rs, "TRANS_TYPE_IND");
                UpdateRefundDto.ReasonCode = getStringValue(rs, "REASON_CD");
                UpdateRefundDto.ApplyAdminFee = getStringValue(rs, "APPLY_REFUND_FEE_F");
                UpdateRefundDto.DuplicateF = getStringValue(rs, "DUPLICATE_F");
                // CaseNbr is the WARRANT_NBR text converted by StringUtil.ConvertToInt; the audit
                // queries compare that column with '', so it holds text.
                UpdateRefundDto.CaseNbr = StringUtil.ConvertToInt(getStringValue(rs, "WARRANT_NBR"));

            }
            return UpdateRefundDto;
        }

        /// <summary>
        /// Paged approval/inquiry search. The refund type picks the base query: 'E' prepayment,
        /// 'I'/'O' the UNION query, 'A' audit by status, and anything else the base detail
        /// query. With 'I'/'O' the filters use unqualified columns, because the outer SELECT exposes
        /// only the UNION's alias.
        /// </summary>
        public UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo, double refundAmt, DateTime date,
            int currentIndex, string SortExpression, SortDirection SortDirection, int count, 
            ref int totalcount, int CaseNbr = 0)
        {
            List<UpdateRefundDto> dtos = new List<UpdateRefundDto>();
            DbCommand stmt = null;
            DbConnection db = null;
            DbDataReader rs = null;
            // Two fixed placeholders, status and type; each active filter adds one.
            int paramCount = 2;
            // Saved before the type-based swap and restored in finally, because the branches below
            // overwrite the shared field.
            string baseDetailSql = GET_REFUND_APPROVAL_DETAIL;
            DbCommand pagedCmd = null;
            try
            {
                // Filtered once and then used in both the count query and the paged query.
                SortExpression = safeSortExpression(SortExpression);
                bool isMainIRP = false;
                #region Query Selected on Basis of type
                // Type 'Q' skips every branch and keeps the text already in the field.
                if (!StringUtil.equalsIgnoreCase(RefundType, "Q"))
                {
                    if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";
                        GET_REFUND_APPROVAL_DETAIL = GET_PREPAYMENT_REFUND_APPROVAL;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "I", "O" }))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";
                        GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_IRP;
                        isMainIRP = true;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "A" }))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";

                        // Audit type splits by status: 'DUP' takes the duplicate-warrant query,
                        // 'PEN' the single-warrant pending query, and any other status the plain
                        // audit query.
                        if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                        {
                            GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT_PENDING_DUPLICATES;

                        }
                        else if (StringUtil.equalsIgnoreCase(RefundStatus, "PEN"))
                        {
                            GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT_PENDING;
                        }
                        else
                        {
                            GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT;
                        }
                    }
                }
                #endregion
                #region Add String Condition with varibales
                // Each filter comes in two spellings: bare for the UNION query, where only temp's
                // columns are visible, and alias-qualified for the directly joined queries.
                if (CAN > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND CAN = @CAN ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND I.CAN = @CAN ";
                    }
                }
                if (InvoiceNo > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND INVOICE_NBR= @INVOICE_NBR ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND I.INVOICE_NBR= @INVOICE_NBR ";
                    }
                }
                if (refundAmt > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND REFUND_M_CAD >= @REFUND_M_CAD ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                    }
                }
                // Inclusive here (>=), unlike the strict > used by getUpdateRefundDto and
                // getRefundDetailForInquiryForConfirm.
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND LAST_UPD_TS >= @LAST_UPD_TS ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND (R.LAST_UPD_TS) >= @LAST_UPD_TS ";
                    }
                }
                // CaseNbr filters on WARRANT_NBR and is bound as its string form, since that
                // column holds text.
                if (CaseNbr > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND WARRANT_NBR = @WARRANT_NBR ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND (R.WARRANT_NBR) = @WARRANT_NBR ";
                    }
                }
                #endregion
                #region Applying order as last resort
                // The sort text is built once and shared by the count and the page queries;
                // SortExpression has already been reduced by safeSortExpression.
                string ord = (SortDirection == SortDirection.Ascending) ? "asc" : "desc";
                string ResolvedSortExpression = " order by " + SortExpression + " " + ord + " ";
                // selectQuery is the filtered text plus ORDER BY; this is what the count and page
                // helpers receive.
                string selectQuery = GET_REFUND_APPROVAL_DETAIL + ResolvedSortExpression;
                #endregion

                db = getDatabaseConnection();
                // This command is built from the filter text without the sort; here it only
                // supplies parameter objects, while the statement actually run is the one returned
                // by givePaged.
                stmt = CreateDBCommand(db, GET_REFUND_APPROVAL_DETAIL);
                // Parameters are created by hand from the command rather than through
                // CreateDBParameter; the array length is the paramCount worked out above.
                DbParameter[] inParams = new DbParameter[paramCount];
                for (int i = 0; i < paramCount; i++)
                {
                    inParams[i] = stmt.CreateParameter();
                }
                int p = 0;
                // For 'DUP', the status bound is Constants.RefundStatus.PENDING instead of the
                // text 'DUP'.
                if ( StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                {
                    PopulateDBParameter(inParams[p++], "REFUND_STATUS_IND", Constants.RefundStatus.PENDING);
                }
                else
                {
                    PopulateDBParameter(inParams[p++], "REFUND_STATUS_IND", RefundStatus);
                }
                PopulateDBParameter(inParams[p++], "REFUND_TYPE_IND", RefundType);
                if (CAN > 0)
                {
                    PopulateDBParameter(inParams[p++], "CAN", CAN);
                }
                if (InvoiceNo > 0)
                {
                    PopulateDBParameter(inParams[p++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    PopulateDBParameter(inParams[p++], "REFUND_M_CAD", refundAmt);
                }
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[p++], "LAST_UPD_TS", date);
                }
                if (CaseNbr > 0)
                {
                    PopulateDBParameter(inParams[p++], "WARRANT_NBR", CaseNbr.ToString().Trim());
                }
                // A totalcount of -1 asks for the count; any other value is kept as passed and the
                // count query is skipped.
                if (totalcount == -1)
                {
                    totalcount = givePagedCount(db, inParams, selectQuery);
                }
                
                // givePaged gets the full sorted text together with the sort column and direction,
                // and currentIndex and count choose the page it returns.
                pagedCmd = givePaged(db, inParams, selectQuery, currentIndex, count, SortExpression, ord);
                rs = pagedCmd.ExecuteReader();
                

                while (rs.Read())
                {
                    UpdateRefundDto updaterefunddto = null;
                    // The mapper follows the type: 'Q' the tax return mapper, 'E' the prepayment
                    // mapper, 'I', 'O' and 'A' the approval mapper; rows of any other type leave
                    // the DTO null and are skipped.
                    if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                    {
                        updaterefunddto = rsToUpdateRefundDtoForIFTATAXRETURN(rs);
                    }
                    if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        updaterefunddto = rsToUpdateRefundDtoForIFTAPREPAYMENT(rs);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "I", "O", "A" }))
                    {
                        updaterefunddto = rsToUpdateRefundDtoForIRPforAproval(rs);
                    }
                    if (updaterefunddto != null)
                    {
                        dtos.Add(updaterefunddto);
                    }

                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsRefundTransDaoSql.getRefundDetailForInquiry() : " + e.Message, e);
                throw new Exception("Exception : McsRefundTransDaoSql.getRefundDetailForInquiry() : " + e.Message, e);
            }
            finally
            {
                // Restores the base text whether the call succeeded or threw.
                GET_REFUND_APPROVAL_DETAIL = baseDetailSql;
                if (db != null)
                {
                    db.Close();
                }
                if (pagedCmd != null)
                {
                    pagedCmd.Dispose();
                }
                if (stmt != null)
                {
                    stmt.Dispose();
                }
            }
            logger.debug("Ending in McsRefundTransDaoSql.getRefundDetailForInquiry()");
            return dtos.ToArray();

        }

        /// <summary>
        /// Maps tax return approval rows; RefundType is taken from RETURN_TYPE_IND rather than
        /// REFUND_TYPE_IND, and no USD amount is set.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIFTATAXRETURN(DbDataReader rs)
        {
            UpdateRefundDto UpdateRefundDto = null;
            if (rs != null)
            {
                UpdateRefundDto = new UpdateRefundDto();

                UpdateRefundDto.ClientID = getIntValue(rs, "CAN");
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundStatus = getStringValue(rs, "REFUND_STATUS_IND");
                UpdateRefundDto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                UpdateRefundDto.RefundApprovedUserId = getStringValue(rs, "REFUND_APPV_USERID");
                UpdateRefundDto.RefundCreatedTs = getDateTimeValue(rs, "CREATE_TS");
                UpdateRefundDto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");
                UpdateRefundDto.TransectionDesc = getStringValue(rs, "PROGRAM_TXN_DATA");
                UpdateRefundDto.financialTrnasId = getIntValue(rs, "FINANCIAL_TRANS");
                // The tax return type column, not the refund type, fills RefundType for this
                // mapper.
                UpdateRefundDto.RefundType = getStringValue(rs, "RETURN_TYPE_IND");

            }
            return UpdateRefundDto;
        }

        /// <summary>
        /// Maps prepayment approval rows; both amounts go through double before becoming decimal,
        /// and no carrier name or TIN is set.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIFTAPREPAYMENT(DbDataReader rs)
        {
            UpdateRefundDto UpdateRefundDto = null;
            if (rs != null)
            {
                UpdateRefundDto = new UpdateRefundDto();

                UpdateRefundDto.ClientID = getIntValue(rs, "CAN");
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundAmtUsd = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_USD"));
                UpdateRefundDto.RefundStatus = getStringValue(rs, "REFUND_STATUS_IND");
                UpdateRefundDto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                UpdateRefundDto.RefundApprovedUserId = getStringValue(rs, "REFUND_APPV_USERID");
                UpdateRefundDto.RefundCreatedTs = getDateTimeValue(rs, "CREATE_TS");
                UpdateRefundDto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");
                UpdateRefundDto.financialTrnasId = getIntValue(rs, "FINANCIAL_TRANS");
                UpdateRefundDto.TransectionDesc = getStringValue(rs, "PROGRAM_TXN_DATA");
            }
            return UpdateRefundDto;
        }

        /// <summary>
        /// Paged inquiry that returns raw rows in a DataSet instead of DTOs. The refund type picks
        /// the base query: 'E' escrow, 'Q' tax return, 'A' audit split by status, and any other
        /// type the UNION query over temp. Filters are added only for usable values: a non-blank
        /// type or status, a CAN other than -1, a nonzero invoice number, a status date range with
        /// both ends set, a nonzero CAD or USD amount, and a positive case number.
        /// </summary>
        public DataSet getRefundDtosForInquiry(string RefundType
            , int CAN, int InvoiceNbr, string RefundStatus, DateTime StatusDateFrom, DateTime StatusDateTo, double RefundAmt, double RefundAmtUsd,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, 
            int CaseNbr = 0)
        {

            List<UpdateRefundDto> dtos = new List<UpdateRefundDto>();
            logger.debug("Entering RefundTransDaoSql.getRefundDtosForInquiry()");
            DbConnection db = null;
            DbCommand stmt = null;
            // Upper-case direction keyword; anything but Ascending gives DESC.
            string ord = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            // The data adapter is created from the provider factory named by getProviderName.
            DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
            DataSet refundTransRegPrePaySC = new DataSet();
            // UNION query for register-style types: invoice-backed refunds with their INV_ID, plus
            // escrow-backed refunds with INV_ID 0 and a description derived from the escrow pay
            // type. Ending in 'where 1=1' gives the conditions built below a WHERE to extend,
            // using bare column names of temp.
            string getIFTA = @"select * from (SELECT R.REFUND_M_CAD,
                         R.REFUND_M_USD,
                          R.REFUND_STATUS_IND,
                          R.REFUND_STATUS_DT,
                          R.REFUND_APPV_USERID,
                          R.CREATE_TS,
                          R.REFUND_TRANS,
                          R.FINANCIAL_TRANS,
                          R.TRANS_TYPE_IND,
                          R.REASON_CD,
                          R.APPLY_REFUND_FEE_F,
                          I.PROGRAM_TXN_DATA,
                          I.CAN,
                          R.REFUND_TYPE_IND,
                          R.WARRANT_NBR,
                          P.INV_ID,
                          R.LAST_UPD_TS ,R.DUPLICATE_F
                         FROM MCS_REFUND_TRANS R,
                          MV_INVOICE_PAY  P,
                          MCS_INVOICE         I                  

                        WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS
                        AND P.INV_ID       = I.INVOICE_NBR
                        and TRANS_TYPE_IND not in ( '" + Constants.RefundTransType.StoredCreditToRefund + "','" + Constants.RefundTransType.PrePaidToRefund + @"')
                        union
        SELECT R.REFUND_M_CAD,
                         R.REFUND_M_USD,
                          R.REFUND_STATUS_IND,
                          R.REFUND_STATUS_DT,
                          R.REFUND_APPV_USERID,
                          R.CREATE_TS,
                          R.REFUND_TRANS,
                          R.FINANCIAL_TRANS,
                          R.TRANS_TYPE_IND,
                          R.REASON_CD,
                          R.APPLY_REFUND_FEE_F,
                          ( 
                             CASE 
                                 WHEN E.ESCROW_PAY_TYPE IN ('CIIPR', 'UIIPR','CIOPR','UIOPR')
                                      THEN 'PRE-PAID TO REFUND' 
                                 WHEN E.ESCROW_PAY_TYPE IN ('CIISC', 'UIISC','CIOSC','UIOSC')
                                      THEN 'STORED CREDIT TO REFUND'
                                 END
                          ) as PROGRAM_TXN_DATA,
                          E.CAN,
                          R.REFUND_TYPE_IND,
                          R.WARRANT_NBR,
                          0 as INV_ID,
                          R.LAST_UPD_TS ,R.DUPLICATE_F
                         FROM MCS_REFUND_TRANS R,
                         MV_CUST_CR_ESCROW E 
                        WHERE
                        R.ESCROW_NBR = E.ESCROW_NBR                
                        and TRANS_TYPE_IND in ( '" + Constants.RefundTransType.StoredCreditToRefund + "','" + Constants.RefundTransType.PrePaidToRefund + @"')
                        ) as temp where 1=1 ";

            // Audit query: refunds joined to the invoice whose number equals FINANCIAL_TRANS and
            // to the latest client row (highest UID1) for the CAN, exposing the invoice number as
            // INV_ID.
            string getIRPSQL = @"SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F
                      FROM dbo.MCS_REFUND_TRANS R,dbo.MCS_INVOICE I,dbo.MCS_CLIENT C
                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR 
                      AND C.CAN = I.CAN
                     
                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT 
                      WHERE CAN = I.CAN)";

            // Audit query limited to warrant numbers repeated on pending type 'A' refunds of one
            // CAN; otherwise the same shape as getIRPSQL.
            string getIRPSQLAUDIT_PENDING_DUPLICATE = @"SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F
                      FROM dbo.MCS_REFUND_TRANS R,dbo.MCS_INVOICE I,dbo.MCS_CLIENT C
                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR 
                      AND C.CAN = I.CAN
                      AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR
                             FROM dbo.MCS_REFUND_TRANS REF,dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    GROUP BY REF.WARRANT_NBR,INV.CAN
                                    having COUNT(*)  > 1) 
                                AND I.CAN in (SELECT INV.CAN
                             FROM dbo.MCS_REFUND_TRANS REF,dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  > 1)
                     
                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT 
                      WHERE CAN = I.CAN)";

            // Audit query limited to warrant numbers that appear only once on pending type 'A'
            // refunds of their CAN.
            string getIRPSQLPENDING = @"SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F
                      FROM dbo.MCS_REFUND_TRANS R,dbo.MCS_INVOICE I,dbo.MCS_CLIENT C
                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR 
                      AND C.CAN = I.CAN
                      AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR
                             FROM dbo.MCS_REFUND_TRANS REF,dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    GROUP BY REF.WARRANT_NBR,INV.CAN
                                    having COUNT(*)  = 1)
                      AND I.CAN in (SELECT INV.CAN
                             FROM dbo.MCS_REFUND_TRANS REF,dbo.MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  = 1)
                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT 
                      WHERE CAN = I.CAN)";

            // Tax return query: refunds with their paying invoice, the latest client row and the
            // tax return type.
            string getQTR = @"SELECT DISTINCT C.CAN, C.TIN, R.REFUND_M_CAD, R.REFUND_STATUS_IND,P.INV_ID , R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS, I.PROGRAM_TXN_DATA, T.RETURN_TYPE_IND, R.WARRANT_NBR, R.DUPLICATE_F
                    FROM dbo.MCS_REFUND_TRANS  R, dbo.MV_INVOICE_PAY P,dbo.MCS_INVOICE  I,dbo.MCS_CLIENT  C,dbo.MCS_IF_TAX_RETURN  T
                    WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS 
                    AND R.FINANCIAL_TRANS = T.FINANCIAL_TRANS 
                    AND P.INV_ID  = I.INVOICE_NBR 
                    AND I.CAN = C.CAN 
                    AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT WHERE CAN = C.CAN)";
            // Escrow query: refunds tied to a client balance row, the escrow deposit and its
            // latest invoice payment, with the TIN taken from the fleet matching the deposit's
            // fleet number and year.
            string getESCROW = @"SELECT DISTINCT C.CAN,
                                      F.TIN,
                                      R.REFUND_M_CAD,
                                      R.REFUND_STATUS_IND,
                                      R.REFUND_STATUS_DT,
                                      R.REFUND_APPV_USERID,
                                      R.CREATE_TS,
                                      R.REFUND_TRANS,
                                      R.FINANCIAL_TRANS,
                                      I.PROGRAM_TXN_DATA, 
                                      P.INV_ID,
                                      R.WARRANT_NBR,
                                      R.DUPLICATE_F 
                                    FROM MCS_REFUND_TRANS  R, 
                                       MV_INVOICE_PAY P, 
                                       MCS_INVOICE I,
                                       MCS_CLIENT_BAL C,
                                       MCS_ESCROW_DEPOSIT E,
                                       MCS_IF_FL F
                                    WHERE R.FINANCIAL_TRANS = C.UID1 
                                    AND E.CAN = C.CAN
                                        AND I.CAN = C.CAN
                                        AND I.INVOICE_NBR =  P.INV_ID  
                                        AND E.FINANCIAL_TRANS = P.FINANCIAL_TRANS                         
                                        AND E.INVOICE_NBR = P.INV_ID       
                                        AND P.PAY_REF_ID = (SELECT MAX(PAY_REF_NBR) FROM MV_INVOICE_PAY WHERE INVOICE_NBR = E.INVOICE_NBR)
                                        AND F.CAN = C.CAN 
                                        AND F.FL_NBR = E.FL_NBR
                                        AND F.FL_EXP_CCYY = E.FL_EXP_CCYY";
            try
            {
                sortExpression = safeSortExpression(sortExpression);
                #region Variables
                string condition = " ";
                // Counts parameters, not clauses: the date range adds two, and the two audit
                // values set in the 'DUP' branch add one each.
                int condCount = 0;


                #endregion

                #region Query Selection Based on Types

                string type = ProviderName;
                string REFUND_STATUS_IND_IN = string.Empty;
                string REFUND_TYPE_IND_IN = string.Empty;
                string query = " `";
                bool isRefundRegister = false;
                // The type is compared trimmed and upper-cased, so ' e' also selects the escrow
                // query.
                if (RefundType.ToString().Trim().ToUpper() == "E")
                {
                    query = getESCROW;
                }
                else if (RefundType.ToString().Trim().ToUpper() == "Q")
                {
                    query = getQTR;
                }
                else if (RefundType.ToString().Trim().ToUpper() == "A")
                {
                    // For 'DUP' the status filter is dropped by emptying RefundStatus, and the
                    // values 'PEN' and 'A' are kept aside for binding instead.
                    if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                    {
                        REFUND_STATUS_IND_IN = "PEN";
                        REFUND_TYPE_IND_IN = "A";
                        RefundStatus = string.Empty;
                        query = getIRPSQLAUDIT_PENDING_DUPLICATE;
                    }
                    else if (StringUtil.equalsIgnoreCase(RefundStatus, "PEN"))
                    {
                        query = getIRPSQLPENDING;
                    }
                    else
                    {
                        query = getIRPSQL;
                    }
                }
                else
                {
                    // Only this branch uses bare column names, since its query wraps the UNION in
                    // temp.
                    isRefundRegister = true;
                    query = getIFTA;
                }
                #endregion
               
                #region Add Condition based on Types

                // A type made only of spaces counts as blank; RefundType itself must not be null,
                // because ToString is called on it.
                if (RefundType.ToString().Trim().Length > 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " REFUND_TYPE_IND = @REFUND_TYPE_IND_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " R.REFUND_TYPE_IND = @REFUND_TYPE_IND_IN ");
                    }
                    condCount++;
                }
                // Only -1 means no CAN filter here; 0 would filter for CAN 0.
                if (CAN != -1)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " CAN = @CAN_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " C.CAN = @CAN_IN ");
                    }
                    condCount++;
                }
                // An invoice number of 0 means no invoice filter.
                if (InvoiceNbr != 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " INVOICE_NBR = @INVOICE_NBR_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " I.INVOICE_NBR = @INVOICE_NBR_IN ");
                    }
                    condCount++;
                }
                // Tested after the 'DUP' branch may already have emptied it.
                if (RefundStatus.ToString().Trim().Length > 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " REFUND_STATUS_IND = @REFUND_STATUS_IND_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " R.REFUND_STATUS_IND = @REFUND_STATUS_IND_IN ");
                    }
                    condCount++;
                }
                // Both ends must be set; with only one of them, no date filter is applied. BETWEEN
                // includes both ends.
                if (StatusDateFrom != DateTime.MinValue && StatusDateTo != DateTime.MinValue)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " (REFUND_STATUS_DT) BETWEEN @REFUND_STATUS_DT_FROM_IN AND @REFUND_STATUS_DT_TO_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " (R.REFUND_STATUS_DT) BETWEEN @REFUND_STATUS_DT_FROM_IN AND @REFUND_STATUS_DT_TO_IN ");
                    }
                    condCount++;
                    condCount++;
                }
                // Amounts must match exactly here, not act as a minimum as in the DTO searches; 0
                // turns each one off.
                if (RefundAmt != 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " REFUND_M_CAD = @REFUND_M_IN ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " R.REFUND_M_CAD = @REFUND_M_IN ");
                    }
                    condCount++;
                }
                if (RefundAmtUsd != 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " REFUND_M_USD = @REFUND_M_USD ");

                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " R.REFUND_M_USD = @REFUND_M_USD ");
                    }
                    condCount++;
                }
                if (CaseNbr > 0)
                {
                    if (isRefundRegister)
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " WARRANT_NBR = @WARRANT_NBR ");
                    }
                    else
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " R.WARRANT_NBR = @WARRANT_NBR ");
                    }
                    condCount++;
                }
                // Set only in the 'DUP' branch; these raise the count so the array has room for
                // the two bindings made at the end.
                if (REFUND_STATUS_IND_IN.ToString().Trim().Length > 0)
                {
                    condCount++;
                }

                if (REFUND_TYPE_IND_IN.ToString().Trim().Length > 0)
                {
                    condCount++;
                }
                #endregion

                #region Add Order by
                // ORDER BY is attached to the conditions, so both the count and the page helper
                // receive sorted text.
                condition = condition + " ORDER BY " + sortExpression + " " + ord;
                string completeSearchQuery = query + condition;
                #endregion

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, completeSearchQuery);
                // Length condCount; the bindings below must follow the same tests in the same
                // order.
                DbParameter[] inParams = CreateDBParameter(stmt, condCount);
                int i = 0;
                #region Set Paramters
                if (RefundType.ToString().Trim().Length > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_TYPE_IND_IN", RefundType);
                }
                if (CAN != -1)
                {

                    PopulateDBParameter(inParams[i++], "CAN_IN", CAN);
                }
                if (InvoiceNbr != 0)
                {
                    PopulateDBParameter(inParams[i++], "INVOICE_NBR_IN", InvoiceNbr);
                }
                if (RefundStatus.ToString().Trim().Length > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND_IN", RefundStatus);
                }
                // Two bindings for the single range clause, matching the double increment above.
                if (StatusDateFrom != DateTime.MinValue && StatusDateTo != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_DT_FROM_IN", StatusDateFrom);
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_DT_TO_IN", StatusDateTo);
                }
                if (RefundAmt != 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_M_IN", RefundAmt);
                }
                if (RefundAmtUsd != 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_M_USD", RefundAmtUsd);
                }
                if (CaseNbr > 0)
                {
                    // The case number is bound as text, matching the text WARRANT_NBR column.
                    PopulateDBParameter(inParams[i++], "WARRANT_NBR", CaseNbr.ToString());
                }
                if (REFUND_STATUS_IND_IN.ToString().Trim().Length > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", REFUND_STATUS_IND_IN);
                }

                if (REFUND_TYPE_IND_IN.ToString().Trim().Length > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_TYPE_IND", REFUND_TYPE_IND_IN);
                }
                #endregion
                // -1 asks for the total row count; another value is kept and the count query is
                // skipped.
                if (totalCount == -1)
                {
                    totalCount = givePagedCount(db, inParams, completeSearchQuery);
                }
                #region
                // The paged command becomes the adapter's SelectCommand, and Fill then loads that
                // page into the DataSet.
                adapter.SelectCommand = givePaged(db, inParams, completeSearchQuery, currentindex, count, sortExpression, ord);

                #endregion
                adapter.Fill(refundTransRegPrePaySC);



            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDtosForInquiry() " + e.Message, e);
                throw new Exception("Exception while RefundTransDaoSql.getRefundDtosForInquiry() from database." + e.Message, e);
            }
            finally
            {
                // A failure while closing is caught on its own, logged and rethrown wrapped.
                try
                {
                    if (db != null)
                    {
                        db.Close();
                    }
                }
                catch (DbException sqle)
                {
                    logger.fatal("Exception occured in RefundTransDaoSql.getRefundDtosForInquiry()  : " + sqle.Message, sqle);
                    throw new Exception("Exception : RefundTransDaoSql.getRefundDtosForInquiry() : " + sqle.Message, sqle);
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDtosForInquiry()");
            return refundTransRegPrePaySC;
        }


        /// <summary>
        /// Lists refunds paid ('PYD') whose last update lies between fromDate and toDate inclusive,
        /// with account, fleet, names and the return year and quarter; returns an empty list when
        /// none match.
        /// </summary>
        public List<RefundIssuedDto> getRefundIssuedDetails(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundIssuedDetails()");
           
            List<RefundIssuedDto> registrantDtos = new List<RefundIssuedDto>();
            RefundIssuedDto registrantDto = null;
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_ISSUED_DETAIL);

                DbParameter[] inParams = CreateDBParameter(stmt, 2);
                for (int i = 0; i < 2; i++)
                {
                    inParams[i] = stmt.CreateParameter();
                }
                // The names match the @FROMDATE and @TODATE placeholders of
                // GET_REFUND_ISSUED_DETAIL.
                PopulateDBParameter(inParams[0], "FROMDATE", fromDate);
                PopulateDBParameter(inParams[1], "TODATE", toDate);
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();

                while (rs != null && rs.Read())
                {
                    registrantDto = new RefundIssuedDto();
                    // Each row fills a new RefundIssuedDto; the amount is read as double.
                    registrantDto.setRefundM(getDoubleValue(rs, "REFUND_M_CAD"));
                    registrantDto.setRegistrantName(getStringValue(rs, "REGISTRANT_NAME"));
                    registrantDto.setDbaName(getStringValue(rs, "FL_DBA_NAME"));
                    registrantDto.setCan(getIntValue(rs, "CAN"));
                    registrantDto.setFleetNbr(getIntValue(rs, "FL_NBR"));
                    registrantDto.setReturnYear(getIntValue(rs, "RETURN_YEAR"));
                    registrantDto.setReturnQtr(getIntValue(rs, "RETURN_QTR"));
                    registrantDtos.Add(registrantDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundIssuedDetails() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransDaoSql.getRefundIssuedDetails() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundIssuedDetails()");
            return registrantDtos;
        }
         /// <summary>
         /// Non-paged variant of the approval inquiry used to confirm a refund: the same type-based
         /// query choice, without a separate 'PEN' audit branch, plus an optional REFUND_TRANS
         /// filter.
         /// </summary>
         public UpdateRefundDto[] getRefundDetailForInquiryForConfirm(string RefundType, string RefundStatus, int CAN, int InvoiceNo, double refundAmt, DateTime date, int RefundTransNo)
        {
            logger.debug("Entering in RefundTransDaoSql.getRefundDetailForInquiryForConfirm()");
            List<UpdateRefundDto> dtos = new List<UpdateRefundDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int paramCount = 2;
            // Saved and restored in finally because the branches below overwrite the shared field.
            string baseDetailSql = GET_REFUND_APPROVAL_DETAIL;
            try
            {
                #region Query Selected on Basis of type
                bool isMainIRP = false;
                #region Query Selected on Basis of type
                if (!StringUtil.equalsIgnoreCase(RefundType, "Q"))
                {
                    if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";
                        GET_REFUND_APPROVAL_DETAIL = GET_PREPAYMENT_REFUND_APPROVAL;
                    }
                    else if(StringUtil.equalsIgnoreCaseOr(RefundType,new string[]{"I", "O"}))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";
                        GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_IRP;
                        isMainIRP = true;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "A" }))
                    {
                        GET_REFUND_APPROVAL_DETAIL = "";

                        // For the audit type only 'DUP' changes the query; every other status,
                        // 'PEN' included, uses the plain audit query.
                        if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                        {
                            GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT_PENDING_DUPLICATES;

                        }
                        else 
                        {
                            GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT;
                        }
                    }
                }
                #endregion
                #endregion
                #region Add String Condition with varibales
                if (CAN > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND CAN = @CAN ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND I.CAN = @CAN ";
                    }
                }
                if (InvoiceNo > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND INVOICE_NBR= @INVOICE_NBR ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND I.INVOICE_NBR= @INVOICE_NBR ";
                    }
                }

                if (refundAmt > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND REFUND_M_CAD >= @REFUND_M_CAD ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                    }
                }
                // Strict > here, so a row updated exactly at date is excluded.
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND LAST_UPD_TS > @LAST_UPD_TS ";
                    }
                    else{
                    GET_REFUND_APPROVAL_DETAIL += "AND R.LAST_UPD_TS > @LAST_UPD_TS ";
                    }
                }

                // A positive RefundTransNo narrows the result to that single refund.
                if (RefundTransNo > 0)
                {
                    paramCount++;
                    if (isMainIRP)
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND REFUND_TRANS = @REFUND_TRANS ";
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL += "AND R.REFUND_TRANS = @REFUND_TRANS ";
                    }
                }
                #endregion

                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_APPROVAL_DETAIL);

                DbParameter[] inParams = CreateDBParameter(stmt, paramCount);
                int i = 0;
                // REFUND_TYPE_IND and REFUND_STATUS_IND fill the two fixed slots counted in
                // paramCount; the filters follow in the order they were appended.
                PopulateDBParameter(inParams[i++], "REFUND_TYPE_IND", RefundType);
                if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", Constants.RefundStatus.PENDING);
                }
                else
                {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", RefundStatus);
                }

                if (CAN > 0)
                {
                    PopulateDBParameter(inParams[i++], "CAN", CAN);
                }
                if (InvoiceNo > 0)
                {
                    PopulateDBParameter(inParams[i++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_M_CAD", refundAmt);
                }


                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    PopulateDBParameter(inParams[i++], "LAST_UPD_TS", date);
                }
                if (RefundTransNo > 0)
                {
                    PopulateDBParameter(inParams[i++], "REFUND_TRANS", RefundTransNo);
                }

                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                // Same mapper choice as the paged inquiry; rows of any other type are skipped.
                while (rs.Read())
                {
                    UpdateRefundDto UpdateRefundDto = null;
                    if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                    {
                        UpdateRefundDto = rsToUpdateRefundDtoForIFTATAXRETURN(rs);
                    }
                    else if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        UpdateRefundDto = rsToUpdateRefundDtoForIFTAPREPAYMENT(rs);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "I", "O", "A" }))
                    {
                        UpdateRefundDto = rsToUpdateRefundDtoForIRPforAproval(rs);
                    }
                    if (UpdateRefundDto != null)
                    {
                        dtos.Add(UpdateRefundDto);
                    }

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in RefundTransDaoSql.getRefundDetailForInquiryForConfirm() : " + e.Message, e);
                throw new Exception("Exception : RefundTransDaoSql.getRefundDetailForInquiryForConfirm() : " + e.Message, e);
            }
            finally
            {
                // Restores the base text on every exit from the method.
                GET_REFUND_APPROVAL_DETAIL = baseDetailSql;
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending in RefundTransDaoSql.getRefundDetailForInquiryForConfirm()");
            return dtos.ToArray();

        }


         /// <summary>
         /// Unpaged deleted-vehicle search used for confirmation: the same account, fleet, year,
         /// supplement and unit filters as searchForRefundDeleteVehicle, without amount and
         /// invoice, plus an optional refund number.
         /// </summary>
         public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr,
                                                                                 short fltExpYear, short suppNbr,
                                                                                 string unitNbr,
                                                                                 string refurndStatus,
                                                                                 string apptype,int RefundTransNo)
         {
             logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicleForConfim()");
             List<SearchVehicleRefundFeeDto> dtos = new List<SearchVehicleRefundFeeDto>();
             DbConnection db = null;
             DbCommand stmt = null;
             DbDataReader rs = null;
             SearchVehicleRefundFeeDto searchvehiclerefunddto = null;
             Dictionary<string, Object> dict = new Dictionary<string, Object>();
             dict.Add("can", can);
             dict.Add("fltNbr", fltNbr);
             dict.Add("fltExpYear", fltExpYear);
             dict.Add("suppNbr", suppNbr);
             dict.Add("unitNbr", unitNbr);
             dict.Add("refurndStatus", refurndStatus);
             // 1 for the status placeholder plus one for each filter switched on below.
             int count = 1;

             try
             {
                 if (can > 0)
                 {
                     SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.ACCOUNT_NBR = :ACCOUNT_NBR ";
                     count++;
                 }
                 if (fltNbr > 0)
                 {
                     SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.FL_NBR = :FL_NBR ";
                     count++;
                 }
                 if (fltExpYear > 0)
                 {
                     SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND  V.FL_EXP_CCYY = :FL_EXP_CCYY ";
                     count++;
                 }
                 if (suppNbr > -1)
                 {
                     SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND V.SUP_NBR = :SUP_NBR ";
                     count++;
                 }
                 if (unitNbr != "" && unitNbr != null)
                 {
                     SEARCH_REFUND_FOR_DELETED_VEHICLE += " AND V.UNIT_NBR = :UNIT_NBR ";
                     count++;
                 }

                // A positive RefundTransNo limits the search to that refund.
                if (RefundTransNo > 0)
                {
                    SEARCH_REFUND_FOR_DELETED_VEHICLE += "AND R.REFUND_TRANS = :REFUND_TRANS ";
                    count++;
                }
                 db = getDatabaseConnection();
                 stmt = CreateDBCommand(db, SEARCH_REFUND_FOR_DELETED_VEHICLE);
                 DbParameter[] inParams = CreateDBParameter(stmt, count);
                 int i = 0;
                 #region setting parameters here

                 // The status is always the first binding; the others follow the order of the
                 // clauses above.
                 PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", refurndStatus);
                 if (can > 0)
                 {
                     PopulateDBParameter(inParams[i++], "ACCOUNT_NBR", can);
                 }
                 if (fltNbr > 0)
                 {
                     PopulateDBParameter(inParams[i++], "FL_NBR", fltNbr);
                 }
                 if (fltExpYear > 0)
                 {
                     PopulateDBParameter(inParams[i++], "FL_EXP_CCYY", fltExpYear);
                 }
                 if (suppNbr > -1)
                 {
                     PopulateDBParameter(inParams[i++], "SUP_NBR", suppNbr);
                 }
                 if (unitNbr != "" && unitNbr != null)
                 {
                     PopulateDBParameter(inParams[i++], "UNIT_NBR", unitNbr);
                 }
                 if (RefundTransNo > 0)
                 {
                     PopulateDBParameter(inParams[i++], "REFUND_TRANS", RefundTransNo);
                 }
                 #endregion
                 stmt.Parameters.AddRange(inParams);

                 rs = stmt.ExecuteReader();
                 while (rs.Read())
                 {
                     searchvehiclerefunddto = rsToSearchVehRefundDto(rs);
                     dtos.Add(searchvehiclerefunddto);
                 }




             }
             catch (Exception e)
             {
                 logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicleForConfim() -Data[" + AppUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                 throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicleForConfim() : " + e.Message, e);
             }
             finally
             {
                 if (rs != null)
                 {
                     rs.Close();
                 }
                 
                 if (stmt != null)
                 {
                     stmt.Dispose();
                 }
                 
                 if (db != null)
                 {
                     db.Close();
                 }
             }
             logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicleForConfim()");
             return dtos.ToArray();
         }

         /// <summary>
         /// Updates the descriptive columns of one refund fee row with UPDATE_VEH_REFUND_FEE;
         /// setStatement binds all 16 values, seven of which identify the row.
         /// </summary>
         public void UpdateForRefundDeleteVehicle(VehicleRefundFeeDto vehicleRefundFeeDto)
         {
             logger.debug("Entering RefundTransDaoSql.UpdateForRefundDeleteVehicle()");
             DbConnection db = null;
             DbCommand stmt = null;
             DbDataReader rs = null;

             try
             {
                 db = getDatabaseConnection();
                 stmt = CreateDBCommand(db, UPDATE_VEH_REFUND_FEE);
                 DbParameter[] inParams = CreateDBParameter(stmt,16);
                 // setStatement creates and attaches its own parameter set on the command.
                 setStatement(stmt, vehicleRefundFeeDto);
                 stmt.ExecuteNonQuery();

             }
             catch (Exception e)
             {
                 logger.fatal("Exception in fetching RefundTransDaoSql.UpdateForRefundDeleteVehicle() -Data[" + AppUtil.InvokeMethods(vehicleRefundFeeDto) + "]" + e.Message, e);
                 throw new Exception("Exception : RefundTransDaoSql.UpdateForRefundDeleteVehicle() : " + e.Message, e);
             }
             finally
             {
                 if (rs != null)
                 {
                     rs.Close();
                 }
                 
                 if (stmt != null)
                 {
                     stmt.Dispose();
                 }
                 
                 if (db != null)
                 {
                     db.Close();
                 }
             }
             logger.debug("Ending RefundTransDaoSql.UpdateForRefundDeleteVehicle()");
         }
         /// <summary>
         /// Binds every field of a VehicleRefundFeeDto to the 16 _IN placeholder names shared by
         /// UPDATE_VEH_REFUND_FEE and INSERT_VEHICLE_REFUND_FEE_DTO, then attaches them to the
         /// command. The refund number, VIN and five-part supplement key serve as WHERE values in
         /// the update and as inserted values in the insert.
         /// </summary>
         private void setStatement(DbCommand cStmt, VehicleRefundFeeDto vehicleRefundFeeDto)
         {
             // Sixteen slots with fixed indexes; a new placeholder needs a larger count and
             // another binding here.
             DbParameter[] inParams = CreateDBParameter(cStmt, 16);
             PopulateDBParameter(inParams[0], "ACCOUNT_NBR_IN", vehicleRefundFeeDto.getAccountNo());
             PopulateDBParameter(inParams[1], "FL_NBR_IN", vehicleRefundFeeDto.getFleetNo());
             PopulateDBParameter(inParams[2], "FL_EXP_CCYY_IN", vehicleRefundFeeDto.getFltExpCcYy());
             PopulateDBParameter(inParams[3], "FL_EXP_MM_IN", vehicleRefundFeeDto.getFltExpMm());
             PopulateDBParameter(inParams[4], "SUP_NBR_IN", vehicleRefundFeeDto.getSupNo());
             PopulateDBParameter(inParams[5], "PLATE_TYPE_IN", vehicleRefundFeeDto.getPlateType());
             PopulateDBParameter(inParams[6], "TIN_IN", vehicleRefundFeeDto.getTin());
             PopulateDBParameter(inParams[7], "UNIT_NBR_IN", vehicleRefundFeeDto.getUnitNbr());
             PopulateDBParameter(inParams[8], "PLATE_NBR_IN", vehicleRefundFeeDto.getPlateNbr());
             PopulateDBParameter(inParams[9], "DOC_TYPE_IND_IN", vehicleRefundFeeDto.getDocTypeInd());
             PopulateDBParameter(inParams[10], "PLATE_RETURN_DT_IN", vehicleRefundFeeDto.getPlateReturnDate());
             PopulateDBParameter(inParams[11], "CLAIM_RECEIPT_DT_IN", vehicleRefundFeeDto.getClaimReceiptDate());
             PopulateDBParameter(inParams[12], "LAST_UPD_TS_IN", vehicleRefundFeeDto.getLastUpdTs());
             PopulateDBParameter(inParams[13], "LAST_UPD_USERID_IN", vehicleRefundFeeDto.getLastUpdUserId());
             PopulateDBParameter(inParams[14], "REFUND_TRANS_IN", vehicleRefundFeeDto.getRefundTrans());
             PopulateDBParameter(inParams[15], "VIN_IND_IN", vehicleRefundFeeDto.getVinInd());
             cStmt.Parameters.AddRange(inParams);
            }
         /// <summary>
         /// Approval list from GET_REFUND_APPROVAL_DETAIL1 for one type and status, optionally
         /// narrowed by CAN and invoice number and ordered by C.CAN; rows are mapped by
         /// rsToUpdateRefundDtoForIRP1.
         /// </summary>
         public UpdateRefundDto[] getUpdateRefundDto1(string RefundType, string RefundStatus, int CAN, int InvoiceNo)
         {
             List<UpdateRefundDto> dtos = new List<UpdateRefundDto>();
             DbConnection db = null;
             DbCommand stmt = null;
             DbDataReader rs = null;
             
             try
             {
                 // Two fixed placeholders plus one per positive filter.
                 int count = 2;
                 #region Add String Condition with varibales
                 if (CAN > 0)
                 {
                     GET_REFUND_APPROVAL_DETAIL1 += "AND I.CAN= @CAN ";
                     count++;
                 }
                 if (InvoiceNo > 0)
                 {
                     GET_REFUND_APPROVAL_DETAIL1 += "AND I.INVOICE_NBR= @INVOICE_NBR ";
                     count++;
                 }
                 #endregion

                 db = getDatabaseConnection();
                 GET_REFUND_APPROVAL_DETAIL1 += " ORDER BY C.CAN";
                 stmt = CreateDBCommand(db, GET_REFUND_APPROVAL_DETAIL1);
                 DbParameter[] inParams = CreateDBParameter(stmt, count);

                 int i = 0;
                 PopulateDBParameter(inParams[i++], "REFUND_TYPE_IND", RefundType);
                 PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", RefundStatus);

                 if (CAN > 0)
                 {
                     PopulateDBParameter(inParams[i++], "CAN", CAN);
                 }
                 if (InvoiceNo > 0)
                 {
                     PopulateDBParameter(inParams[i++], "INVOICE_NBR", InvoiceNo);
                 }
                 
                 #region Set Parameters
                 stmt.Parameters.AddRange(inParams);
                 #endregion
                 rs = stmt.ExecuteReader();
                 while (rs.Read())
                 {
                     // Each row becomes one DTO through the BUS_NAME-aware mapper.
                     UpdateRefundDto updaterefunddto = rsToUpdateRefundDtoForIRP1(rs);
                     dtos.Add(updaterefunddto);
                 }
                 stmt.Parameters.Clear();
                 if (rs != null)
                 {
                     rs.Close();
                 }

             }
             catch (Exception e)
             {
                 logger.fatal("Exception in fetching RefundTransDaoSql.getUpdateRefundDto1() from database." + e.Message, e);
                 throw new Exception("Exception while RefundTransDaoSql.getUpdateRefundDto1() from database." + e.Message, e);
             }
             finally
             {
                 if (rs != null)
                 {
                     rs.Close();
                 }
                 
                 if (stmt != null)
                 {
                     stmt.Dispose();
                 }
                 
                 if (db != null)
                 {
                     db.Close();
                 }
             }
             logger.debug("Ending RefundTransDaoSql.getUpdateRefundDto1()");
             return dtos.ToArray();
         }

        /// <summary>
        /// Maps rows of GET_REFUND_APPROVAL_DETAIL1; CarrierName comes from the query's BUS_NAME
        /// alias.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRP1(DbDataReader rs)
        {
            UpdateRefundDto UpdateRefundDto = null;
            if (rs != null)
            {
                UpdateRefundDto = new UpdateRefundDto();

                UpdateRefundDto.ClientID = getIntValue(rs, "CAN");
                UpdateRefundDto.RefundAmtCad = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_CAD"));
                UpdateRefundDto.RefundAmtUsd = Convert.ToDecimal(getDoubleValue(rs, "REFUND_M_USD"));
                UpdateRefundDto.RefundStatus = getStringValue(rs, "REFUND_STATUS_IND");
                UpdateRefundDto.RefundStatusDate = getDateTimeValue(rs, "REFUND_STATUS_DT");
                UpdateRefundDto.RefundApprovedUserId = getStringValue(rs, "REFUND_APPV_USERID");
                UpdateRefundDto.RefundCreatedTs = getDateTimeValue(rs, "CREATE_TS");
                UpdateRefundDto.RefundTransNo = getIntValue(rs, "REFUND_TRANS");
                UpdateRefundDto.TransectionDesc = getStringValue(rs, "PROGRAM_TXN_DATA");
                UpdateRefundDto.financialTrnasId = getIntValue(rs, "FINANCIAL_TRANS");
                UpdateRefundDto.CarrierName = getStringValue(rs, "BUS_NAME");
                UpdateRefundDto.TaxID = getIntValue(rs, "TIN");
                
            }
            return UpdateRefundDto;
        }

        /// <summary>
        /// Deleted-vehicle search over SEARCH_REFUND_FOR_VEHICLE with the same value tests as the
        /// other overloads; results are neither sorted nor paged.
        /// </summary>
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, 
            short suppNbr, string unitNbr, string refurndStatus)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicle()");
            
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            SearchVehicleRefundFeeDto searchvehiclerefunddto = null;
            List<SearchVehicleRefundFeeDto> dtos = new List<SearchVehicleRefundFeeDto>();
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("can", can);
            dict.Add("fltNbr", fltNbr);
            dict.Add("fltExpYear", fltExpYear);
            dict.Add("suppNbr", suppNbr);
            dict.Add("unitNbr", unitNbr);
            dict.Add("refurndStatus", refurndStatus);
            try
            {
                // 1 for the status placeholder, one more for each filter.
                int i = 1;
                if (can > 0)
                {
                    SEARCH_REFUND_FOR_VEHICLE += " AND  V.ACCOUNT_NBR = @ACCOUNT_NBR ";i++;
                }
                if (fltNbr > 0)
                {
                    SEARCH_REFUND_FOR_VEHICLE += " AND  V.FL_NBR = @FL_NBR"; i++;
                }
                if (fltExpYear > 0)
                {
                    SEARCH_REFUND_FOR_VEHICLE += " AND  V.FL_EXP_CCYY = @FL_EXP_CCYY ";i++;
                }
                if (suppNbr > -1)
                {
                    SEARCH_REFUND_FOR_VEHICLE += " AND V.SUP_NBR = @SUP_NBR "; i++;
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    SEARCH_REFUND_FOR_VEHICLE += " AND V.UNIT_NBR =  @UNIT_NBR";i++;
                }
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SEARCH_REFUND_FOR_VEHICLE);
                DbParameter[] inParams = CreateDBParameter(stmt,i);
                int count = 0;

                PopulateDBParameter(inParams[count++], "REFUND_STATUS_IND", refurndStatus);

                if (can > 0)
                {
                    PopulateDBParameter(inParams[count++], "ACCOUNT_NBR", can);
                }
                if (fltNbr > 0)
                {
                    PopulateDBParameter(inParams[count++], "FL_NBR", fltNbr);
                }
                if (fltExpYear > 0)
                {
                    PopulateDBParameter(inParams[count++], "FL_EXP_CCYY", fltExpYear);
                }
                if (suppNbr > -1)
                {
                    PopulateDBParameter(inParams[count++], "SUP_NBR", suppNbr);
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    // The unit number is bound upper-cased here; the other overloads bind it as
                    // given.
                    PopulateDBParameter(inParams[count++], "UNIT_NBR", unitNbr.ToUpper());
                }
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    searchvehiclerefunddto = new SearchVehicleRefundFeeDto();
                    searchvehiclerefunddto = rsToSearchVehRefundDto(rs);
                    dtos.Add(searchvehiclerefunddto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicle() -Data[" + AppUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicle()");
            return dtos.ToArray();  
        }

        /// <summary>
        /// Approved type 'I' refunds with an escrow refund flag whose status date lies within the
        /// day starting at RefundDate, optionally of one transaction type; each DTO also gets the
        /// escrow row's CAN.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForIRP(DateTime RefundDate, string transType)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForIRP()");
            List<McsRefundTransDto> refundDto = new List<McsRefundTransDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dic = new Dictionary<string, object>();
            dic.Add("RunDate", RefundDate);
            try
            {
                db = getDatabaseConnection();
                // Two date bounds always; a non-blank transType adds its filter and one slot.
                int count = 2;
                if (StringUtil.isNotBlank(transType))
                {
                    SQL_GET_REFUND_DETAILS_FOR_IRP += "  AND A.TRANS_TYPE_IND=@TRANS_TYPE_IND";
                    count++;
                }
                stmt = CreateDBCommand(db, SQL_GET_REFUND_DETAILS_FOR_IRP);
                DbParameter[] inParams = CreateDBParameter(stmt,count);
                int i = 0;
                PopulateDBParameter(inParams[i++], "REFUND_START_DT", RefundDate);
                // One day after the start, used with '<': a RefundDate at midnight covers exactly
                // that calendar day.
                DateTime rundateUpper = RefundDate.AddDays(1);
                PopulateDBParameter(inParams[i++], "REFUND_END_DT", rundateUpper);
                if (StringUtil.isNotBlank(transType))
                {
                    PopulateDBParameter(inParams[i++], "TRANS_TYPE_IND", transType);
                }
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    McsRefundTransDto mcsRefundTransDto = rsToDto(rs);
                    // CAN is not part of rsToDto's mapping, so it is copied from B.CAN here.
                    mcsRefundTransDto.CAN = getIntValue(rs, "CAN");
                    refundDto.Add(mcsRefundTransDto);
                }
                stmt.Parameters.Clear();
                if (rs != null)
                {
                    rs.Close();
                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForIRP() -Data[" + AppUtil.GiveStringOfParas(dic) + "] Exception : " + e);
                throw new Exception("Exception while RefundTransDaoSql.getRefundDetailForIRP() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDetailForIRP()");
            return refundDto.ToArray();
        }


        public DataSet searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, 
            short suppNbr, string unitno,    int invoiceNbr,
            string refundstatus, int currentindex, string sortExpression, SortDirection SortDirection,
            int count, ref int totalCount)
        {

            DbConnection db = null;
            DbCommand stmt = null;

            string ord = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
            DataSet ds = new DataSet();
            logger.debug("Entering  in RefundTransDaoSql.searchForRefundDeleteVehicle()");
            try
            {
                sortExpression = safeSortExpression(sortExpression);
                string getAllData = @"SELECT R.REFUND_M_CAD,
                                                      V.REFUND_TRANS,
                                                      R.REFUND_STATUS_IND,
                                                      VS.DEL_REASON_IND,                                                     
                                                      V.ACCOUNT_NBR,
                                                      V.FL_NBR,
                                                      V.FL_EXP_CCYY,
                                                      V.FL_EXP_MM,
                                                      V.SUP_NBR,
                                                      V.UNIT_NBR,
                                                      V.DOC_TYPE_IND,
                                                      V.PLATE_RETURN_DT,
                                                      V.CLAIM_RECEIPT_DT,
                                                      I.INVOICE_NBR,  CASE VS.PLATE_RETURN_F WHEN 'Y' THEN 'YES' WHEN 'N' THEN 'NO' WHEN 'P' THEN 'PENDING' END AS PLATE_RETURN_F ";
                string tableAndCondition = " FROM dbo.MCS_IR_VEH_REFUND_FEE V,dbo.MCS_REFUND_TRANS R, dbo.MCS_IR_VEH_SUP VS ,dbo.MCS_IR_VEH IV ,dbo.MCS_INVOICE I ,dbo.MCS_IR_SUP S  WHERE V.REFUND_TRANS = R.REFUND_TRANS " +
                        " AND IV.VIN_ID = V.VIN_IND  " +
                        " AND IV.VEH_ID= VS.VEH_ID " +
                        " AND IV.SEQ_NBR = VS.SEQ_NBR " +
                        " AND VS.ACCOUNT_NBR = V.ACCOUNT_NBR " +
                        " AND VS.FL_NBR=V.FL_NBR " +
                        " AND VS.FL_EXP_CCYY = V.FL_EXP_CCYY " +
                        " AND VS.FL_EXP_MM = V.FL_EXP_MM " +
                        " AND VS.SUP_NBR = V.SUP_NBR " +
                        " AND VS.SRVC_TYPE_IND = 'DEV'" +
                        " AND I.INVOICE_NBR = S.INV_NBR_IND " +
                        " AND I.CAN = V.ACCOUNT_NBR" +
                        " AND VS.ACCOUNT_NBR   = S.ACCOUNT_NBR " +
                        " AND VS.FL_NBR        = S.FL_NBR " +
                        " AND VS.FL_EXP_CCYY   = S.FL_EXP_CCYY " +
                        " AND VS.FL_EXP_MM     = S.FL_EXP_MM " +
                        " AND VS.SUP_NBR       = S.SUP_NBR";
                int count2 = 0;
                if (can != -1)
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, " V.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    count2++;
                }
                if (fltNbr != -1)
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, " V.FL_NBR = @FL_NBR ");
                    count2++;
                }
                if (fltExpYear != -1)
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, " V.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    count2++;
                }
                if (suppNbr != -1)
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, " V.SUP_NBR = @SUP_NBR ");
                    count2++;
                }
                if (unitno != null && !unitno.Equals(""))
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, " V.UNIT_NBR = @UNIT_NBR ");
                    count2++;
                }
                if (refundstatus != null && !refundstatus.Equals(""))
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, "R.REFUND_STATUS_IND = @REFUND_STATUS_IND ");
                    count2++;
                }
                if(  invoiceNbr != -1)
                {
                    tableAndCondition = ConcateSqlQueryUtil.concateSqlQuery(tableAndCondition, "I.INVOICE_NBR = @INVOICE_NBR_IN");
                    count2++;
                }

                tableAndCondition = tableAndCondition + " ORDER BY " + sortExpression + " " + ord;
                string Query = getAllData + tableAndCondition;
               stmt = CreateDBCommand(db, Query);
                DbParameter[] inParams = CreateDBParameter(stmt, count2);
                int i = 0;
                if (can != -1)
                {
                    PopulateDBParameter(inParams[i++], "ACCOUNT_NBR", can);

                }
                if (fltNbr != -1)
                {
                    PopulateDBParameter(inParams[i++], "FL_NBR", fltNbr);

                }
                if (fltExpYear != -1)
                {
                    PopulateDBParameter(inParams[i++], "FL_EXP_CCYY", fltExpYear);

                }
                if (suppNbr != -1)
                {
                    PopulateDBParameter(inParams[i++], "SUP_NBR", suppNbr);

                }
                if (StringUtil.isNotBlank(refundstatus)) {
                    PopulateDBParameter(inParams[i++], "REFUND_STATUS_IND", refundstatus);

                }
                if (StringUtil.isNotBlank(unitno))
                {
                    PopulateDBParameter(inParams[i++], "UNIT_NBR", unitno);
                }

                if (invoiceNbr != -1)
                {
                    PopulateDBParameter(inParams[i++], "INVOICE_NBR_IN", invoiceNbr);
                }
                if (totalCount == -1)
                {
                    totalCount = givePagedCount(db, inParams, Query);
                }
                adapter.SelectCommand = givePaged(db,inParams, Query, currentindex, count,"","");
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  RefundTransDaoSql.searchForRefundDeleteVehicle() Exception : " + e);
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + e.Message
                    , e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("exiting RefundTransDaoSql.searchForRefundDeleteVehicle()");
            return ds;
        }
        /// <summary>
        /// Approved type 'V' refunds with a nonzero amount whose status date is on or before the
        /// day after RunDate, each mapped with rsToDto.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForIRPVehicle()");
            List<McsRefundTransDto> refundDto = new List<McsRefundTransDto>();
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dic = new Dictionary<string, object>();
            dic.Add("RunDate", RunDate);
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE);
                DbParameter[] inParams = CreateDBParameter(stmt,1);
                PopulateDBParameter(inParams[0], "REFUND_STATUS_DT", RunDate.AddDays(1));
                AddRange(stmt, inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Every matching row is mapped in full through rsToDto.
                    refundDto.Add(rsToDto(rs));
                }
                stmt.Parameters.Clear();
                if (rs != null)
                {
                    rs.Close();
                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForIRPVehicle() -Data[" + AppUtil.GiveStringOfParas(dic) + "] Exception : " + e);
                throw new Exception("Exception while RefundTransDaoSql.getRefundDetailForIRPVehicle() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDetailForIRPVehicle()");
            return refundDto.ToArray();
        }

        /// <summary>
        /// All refund fee rows for one refund number; searchVehicleRefundDto keeps the last one it
        /// reads.
        /// </summary>
        private string GET_VEH_REFUND_DTO = "SELECT * FROM dbo.MCS_IR_VEH_REFUND_FEE WHERE REFUND_TRANS=:REFUND_TRANS";
        /// <summary>
        /// Returns the refund fee row for a refund number, or null if there is none; when several
        /// rows share the number, each replaces the previous one and the last row read is returned.
        /// </summary>
        public VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchVehicleRefundDto()");
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            VehicleRefundFeeDto vehicleRefundFeeDto = null;
            Dictionary<string, Object> dict = new Dictionary<string, object>();
            dict.Add("refundTrans", refundTrans);
            try
            {
                stmt = CreateDBCommand(db, GET_VEH_REFUND_DTO);
                DbParameter[] inParams = CreateDBParameter(stmt,1);
                PopulateDBParameter(inParams[0], "REFUND_TRANS", refundTrans);
                AddRange(stmt, inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    vehicleRefundFeeDto = new VehicleRefundFeeDto();
                    vehicleRefundFeeDto = rsToVehicleRefundFeeDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.searchVehicleRefundDto() -Data[" + AppUtil.GiveStringOfParas(dict) + "] :" + e.Message, e);
                throw new Exception("Exception : RefundTransDaoSql.searchVehicleRefundDto() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.searchVehicleRefundDto()");
            return vehicleRefundFeeDto;
        }
        /// <summary>
        /// Command text for the refund number generator; getNewRefundTransId reads the value from a
        /// column named 'seq'.
        /// </summary>
        private static string SQL_REFUND_TRANS_ID = "dbo.REFUND_TRANS_SEQUENCE";
        /// <summary>
        /// Returns the next refund number from the generator, or 0 if the command yields no row.
        /// </summary>
        public int getNewRefundTransId()
        {
            logger.debug("Entering in  RefundTransDaoSql.getNewRefundTransId()");
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int id = 0;

            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, SQL_REFUND_TRANS_ID);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // The 'seq' column of the first row is the value returned.
                    id = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getNewRefundTransId() from database." + e.Message, e);
                throw new DaoException("SQLException @ RefundTransDaoSql.getNewRefundTransId() @ " + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getNewRefundTransId()");
            return id;
        }

        /// <summary>
        /// Highest refund number in use, under the alias REFUND_TRANS_IN.
        /// </summary>
        private static string GET_MAX_REFUND_TRANS = @" SELECT MAX(REFUND_TRANS) AS REFUND_TRANS_IN FROM dbo.MCS_REFUND_TRANS";
        /// <summary>
        /// Returns the highest REFUND_TRANS, or 0: MAX over an empty table yields NULL, which the
        /// DBNull test turns into 0.
        /// </summary>
        public int fetchMaxRefundTrans()
        {
            logger.debug("Entering in  RefundTransDaoSql.fetchMaxRefundTrans()");
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int temp = 0;
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_MAX_REFUND_TRANS);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    temp = rs["REFUND_TRANS_IN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS_IN"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.fetchMaxRefundTrans() from database." + e.Message, e);
                throw new DaoException("SQLException @ IfRefundTransDaoSql.fetchMaxRefundTrans()@ " + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.fetchMaxRefundTrans()");
            return temp;
        }

        /// <summary>
        /// Inserts one refund fee row; the VIN_ID column is filled from the VIN_IND_IN placeholder,
        /// a name shared with the update so that setStatement binds both statements.
        /// </summary>
        private string INSERT_VEHICLE_REFUND_FEE_DTO = @"Insert into dbo.MCS_IR_VEH_REFUND_FEE 
             (REFUND_TRANS, VIN_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, PLATE_TYPE, 
             TIN, UNIT_NBR, PLATE_NBR, DOC_TYPE_IND, PLATE_RETURN_DT, CLAIM_RECEIPT_DT, LAST_UPD_TS, 
             LAST_UPD_USERID) values (@REFUND_TRANS_IN, @VIN_IND_IN, @ACCOUNT_NBR_IN, @FL_NBR_IN, @FL_EXP_CCYY_IN, 
             @FL_EXP_MM_IN, @SUP_NBR_IN, @PLATE_TYPE_IN, @TIN_IN, @UNIT_NBR_IN, @PLATE_NBR_IN, @DOC_TYPE_IND_IN, 
             @PLATE_RETURN_DT_IN, @CLAIM_RECEIPT_DT_IN, @LAST_UPD_TS_IN, @LAST_UPD_USERID_IN)";
        /// <summary>
        /// Writes one refund fee row from the DTO, binding its 16 values through setStatement.
        /// </summary>
        public void insertVehicleRefundFeeDto(VehicleRefundFeeDto vehicleRefundFeeDto)
        {
            logger.debug("Entering RefundTransDaoSql.insertVehicleRefundFeeDto()");
            DbConnection db = null;
            DbCommand stmt = null;
            try
            {
                stmt = CreateDBCommand(db, INSERT_VEHICLE_REFUND_FEE_DTO);
                setStatement(stmt, vehicleRefundFeeDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransDaoSql.insertVehicleRefundFeeDto()-Data[" + AppUtil.InvokeMethods(vehicleRefundFeeDto) + "]@" + e.Message, e);
                throw new DaoException("Exception in RefundTransDaoSql.insertVehicleRefundFeeDto()@" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting RefundTransDaoSql.insertVehicleRefundFeeDto()");
        }

        /// <summary>
        /// Scalar read of the vehicle refund register generator.
        /// </summary>
        private static string SQL_REFUNDREG_SEQ_ID = "SELECT dbo.REFUNDREG_VEH_SEQUENCE";
        /// <summary>
        /// Returns the generator value converted with Convert.ToInt32.
        /// </summary>
        public int getNewRefundRegSeqId()
        {
            logger.debug("Entering in  RefundTransDaoSql.getNewRefundRegSeqId()");
            DbConnection db = null;
            DbCommand stmt = null;
            int id = 0;

            try
            {
                stmt = CreateDBCommand(db, SQL_REFUNDREG_SEQ_ID);
                id = Convert.ToInt32(stmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getNewRefundRegSeqId() from database." + e.Message, e);
                throw new DaoException("SQLException @ RefundTransDaoSql.getNewRefundRegSeqId() @ " + e.Message, e);
            }
            finally
            {
                if (db != null)
                {
                    db.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getNewRefundRegSeqId()");
            return id;
        }

        /// <summary>
        /// Refund transactions linked to the refund fee rows of the vehicles on one supplement,
        /// matched by the five-part supplement key and the VIN.
        /// </summary>
        private static string GET_REFUND_FOR_IRP_DELETE_VEHICLE = @"select r.* from dbo.mcs_ir_veh_sup vs, dbo.mcs_ir_veh v, dbo.mcs_ir_veh_refund_fee vr, dbo.mcs_refund_trans r
                where vs.veh_id=v.veh_id
                and vs.seq_nbr=v.seq_nbr
                and vs.account_nbr=vr.account_nbr
                and vs.fl_nbr=vr.fl_nbr
                and vs.fl_exp_ccyy=vr.fl_exp_ccyy
                and vs.fl_exp_mm=vr.fl_exp_mm
                and vs.sup_nbr=vr.sup_nbr
                and v.vin_id=vr.VIN_ID
                and vr.refund_trans=r.refund_trans
                and vs.account_nbr=@account_nbr
                and vs.fl_nbr=@fl_nbr
                and vs.fl_exp_ccyy=@fl_exp_ccyy
                and vs.fl_exp_mm=@fl_exp_mm
                and vs.sup_nbr=@sup_nbr";

        /// <summary>
        /// Returns those refund transactions as DTOs, one per joined row, so a refund linked to
        /// several vehicles of the supplement appears once per vehicle.
        /// </summary>
        public List<McsRefundTransDto> getRefundForIRPDeleteVehicle(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundForIRPDeleteVehicle()");
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            Dictionary<string, Object> dict = new Dictionary<string, object>();
            dict.Add("accountNbr", accountNbr);
            dict.Add("fltNbr", fltNbr);
            dict.Add("fltExpYear", fltExpYear);
            dict.Add("fltExpMonth", fltExpMonth);
            dict.Add("supNbr", supNbr);
            List<McsRefundTransDto> mcsRefundTransDtos = new List<McsRefundTransDto>();
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_FOR_IRP_DELETE_VEHICLE);
                // Five slots, one for each lower-case placeholder of
                // GET_REFUND_FOR_IRP_DELETE_VEHICLE.
                DbParameter[] inParams = CreateDBParameter(stmt,5);
                PopulateDBParameter(inParams[0], "account_nbr", accountNbr);
                PopulateDBParameter(inParams[1], "fl_nbr", fltNbr);
                PopulateDBParameter(inParams[2], "fl_exp_ccyy", fltExpYear);
                PopulateDBParameter(inParams[3], "fl_exp_mm", fltExpMonth);
                PopulateDBParameter(inParams[4], "sup_nbr", supNbr);
                stmt.Parameters.AddRange(inParams);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    mcsRefundTransDtos.Add(rsToDto(rs));
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundForIRPDeleteVehicle()-Data[" + AppUtil.GiveStringOfParas(dict) + "] " + e.Message, e);
                throw new DaoException("Exception @ RefundTransDaoSql.getRefundForIRPDeleteVehicle() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundForIRPDeleteVehicle()");
            return mcsRefundTransDtos; 

        }

        /// <summary>
        /// Lists escrow prepayment refunds of refundType and refundStatus dated before runDate,
        /// each as a RefundTransSearchDto with payee address and fleet details, read the same way
        /// as in getRefundTransForTaxReturn.
        /// </summary>
        public RefundTransSearchDto[] getRefundTransForEscrowPrepayment(DateTime runDate,string refundType,string refundStatus)
        {
            logger.debug("Entering in RefundTransDaoSql.getRefundTransForEscrowPrepayment()");
            List<RefundTransSearchDto> dtos = new List<RefundTransSearchDto>();
            RefundTransSearchDto refundTransSearchDto = null;
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_IF_REFUND_PROCESS_IFTA_ESCROW_PREPAYMENT);
                DbParameter[] inParams = CreateDBParameter(stmt,3);
                PopulateDBParameter(inParams[0], "REFUND_TYPE_IND", refundType);
                PopulateDBParameter(inParams[1], "REFUND_STATUS_IND", refundStatus);
                // Strict '<' on the status date, as in the tax return run.
                PopulateDBParameter(inParams[2], "REFUND_STATUS_DT", runDate);
                stmt.Parameters.AddRange(inParams);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    refundTransSearchDto = new RefundTransSearchDto();
                    // The refund number is stored as text and the amount as double, as in the tax
                    // return list.
                    refundTransSearchDto.setRefundTransId(getStringValue(rs, "REFUND_TRANS"));
                    refundTransSearchDto.setRefundAmount(getDoubleValue(rs, "REFUND_M_CAD"));
                    refundTransSearchDto.setRefundStatusDt(getDateTimeValue(rs, "REFUND_STATUS_DT"));
                    refundTransSearchDto.setAddressLine1(getStringValue(rs, "ADDR_LINE1"));
                    refundTransSearchDto.setAddressLine2(getStringValue(rs, "ADDR_LINE2"));
                    refundTransSearchDto.setZip(getStringValue(rs, "ZIP"));
                    refundTransSearchDto.setState(getStringValue(rs, "STATE"));
                    refundTransSearchDto.setProgramTxn(getStringValue(rs, "PROGRAM_TXN_DATA"));
                    refundTransSearchDto.setRegistrantName(getStringValue(rs, "REGISTRANT_NAME"));
                    refundTransSearchDto.setDbaName(getStringValue(rs, "FL_DBA_NAME"));
                    refundTransSearchDto.setTin(getStringValue(rs, "TIN"));
                    refundTransSearchDto.setCan(getIntValue(rs, "CAN"));
                    refundTransSearchDto.setCity(getStringValue(rs, "CITY"));
                    refundTransSearchDto.setApprovedUserid(getStringValue(rs, "REFUND_APPV_USERID"));
                    refundTransSearchDto.setFlNbr(getIntValue(rs, "FL_NBR"));
                    dtos.Add(refundTransSearchDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundTransForEscrowPrepayment() from database." + e.Message, e);
                throw new DaoException("Exception while RefundTransDaoSql.getRefundTransForEscrowPrepayment() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundTransForEscrowPrepayment()");
            return dtos.ToArray();
        }

        /// <summary>
        /// All non-vehicle refunds of one financial transaction; an empty array when none exist.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForLedger(int financialTransId)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForLedger()");
            DbConnection db = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            ArrayList list = new ArrayList();
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("financialTransId", financialTransId);
            try
            {
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, GET_REFUND_DETAIL_FOR_LEDGER);
                // A single parameter created directly on the command.
                DbParameter[] aParam = new DbParameter[1];
                aParam[0] = stmt.CreateParameter();
                PopulateDBParameter(aParam[0], "FINANCIAL_TRANS", financialTransId);
                
                stmt.Parameters.AddRange(aParam);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    McsRefundTransDto mcsRefundTransDto = rsToDto(rs);

                    
                    list.Add(mcsRefundTransDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForLedger()-Data[" + AppUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw e;
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDetailForLedger()");
            // Converted to a typed array; every element added is a McsRefundTransDto.
            return (McsRefundTransDto[])list.ToArray(typeof(McsRefundTransDto));
        }

        /// <summary>
        /// Deletes refund fee rows by refund number and VIN_ID; other vehicles' rows under the same
        /// refund number stay.
        /// </summary>
        private string DELETE_VEHICLE_REFUND_DTO = @"Delete from dbo.MCS_IR_VEH_REFUND_FEE 
             where REFUND_TRANS = @REFUND_TRANS_IN and VIN_ID = @VIN_IND_IN";
        /// <summary>
        /// Removes the refund fee row for one refund number and VIN; nothing happens when no row
        /// matches, since the affected count is not checked.
        /// </summary>
        public void DeleteVehicleRefundFeeDto(int refundTransId, string vinId)
        {
            DbConnection db = null;
            DbCommand stmt = null;
            Dictionary<string, Object> dict = new Dictionary<string, object>();
            dict.Add("refundTransId", refundTransId);
            dict.Add("vinId", vinId);
            
            logger.debug("Entering RefundTransDaoSql.DeleteVehicleRefundFeeDto()");
            try
            {
                // Create a command object
                db = getDatabaseConnection();
                stmt = CreateDBCommand(db, DELETE_VEHICLE_REFUND_DTO);
                DbParameter[] aParam = CreateDBParameter(stmt,2);
                PopulateDBParameter(aParam[0], "REFUND_TRANS_IN", refundTransId);
                PopulateDBParameter(aParam[1], "VIN_IND_IN", vinId);
                // Parameters are attached one at a time, with the same result as AddRange.
                for (int i = 0; i < aParam.Length; i++)
                {
                    stmt.Parameters.Add(aParam[i]);
                }
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransDaoSql.DeleteVehicleRefundFeeDto()@[" + AppUtil.GiveStringOfParas(dict) + "]@" + e.Message, e);
                throw new DaoException("Exception in RefundTransDaoSql.DeleteVehicleRefundFeeDto()@" + e.Message, e);
            }
            finally
            {
                // close the stmt object
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                
                if (db != null)
                {
                    db.Close();
                }
            }
            logger.debug("Exiting RefundTransDaoSql.DeleteVehicleRefundFeeDto()");
        }

        /// <summary>
        /// Reduces a caller-supplied sort expression to letters, digits, underscore, dot, comma and
        /// space, because it is pasted into ORDER BY text rather than bound. For example
        /// 'R.REFUND_M_CAD; --' becomes 'R.REFUND_M_CAD ' with the trailing space kept. A string
        /// with no allowed characters becomes empty.
        /// </summary>
        private static string safeSortExpression(string sortExpression)
        {
            // Null is returned unchanged rather than turned into an empty string.
            if (sortExpression == null)
            {
                return sortExpression;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in sortExpression)
            {
                // char.IsLetterOrDigit accepts Unicode letters and digits as well, not only ASCII
                // ones.
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.' || ch == ',' || ch == ' ')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
