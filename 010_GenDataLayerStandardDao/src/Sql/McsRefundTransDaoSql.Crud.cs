/*
 * Stores and reads MCS_REFUND_TRANS rows and runs refund searches through the injected IDao. Each
 * public method gets a connection, builds a command from one SQL text, populates named parameters
 * through IDao, attaches them with AddRange, executes, and closes reader, command and connection
 * in finally. Refund rows become McsRefundTransDto through rsToDto, deleted-vehicle rows become
 * SearchVehicleRefundFeeDto through rsToSearchVehRefundDto, and tax-return rows are mapped inline.
 * searchForRefundDeleteVehicle builds its SQL from the arguments, counts the parameters it needs,
 * binds them in the order appended and cleans its sort text with safeSortExpression. Failures are
 * logged with the inputs, then rethrown as DaoException or plain Exception depending on the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// The constructor, the single-row CRUD methods of MCS_REFUND_TRANS, the two row mappers and
    /// the SQL texts that the other pieces of this class use. Ported from the legacy
    /// GenDataLayer McsRefundTransDaoSql onto IDao.
    /// </summary>
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {
        /// <summary>
        /// Every method calls through _daoImpl and logs through logger, so an instance is usable
        /// only after this body has assigned them. The SQL strings above are instance fields, so
        /// their schema names are concatenated by field initializers that run before this body,
        /// once per instance.
        /// </summary>
        public McsRefundTransDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsRefundTransDaoSql));
            _isInitialized = true;
        }

        #region SQL

        /// <summary>
        /// Base query for refunds on deleted vehicles. REFUND_STATUS_IND is always bound first, so
        /// any optional filters appended after it must have their parameters populated in the same
        /// order they are appended.
        /// </summary>
        private string SEARCH_REFUND_FOR_DELETED_VEHICLE = "SELECT                                        \r\n" +
                       "                       V.REFUND_TRANS, V.VIN_IND, V.ACCOUNT_NBR, \r\n" +
                       "                       V.FL_NBR, V.FL_EXP_CCYY, V.FL_EXP_MM, V.SUP_NBR, \r\n" +
                       "                       V.PLATE_TYPE, V.TIN, V.UNIT_NBR, V.PLATE_NBR, \r\n" +
                       "                       V.DOC_TYPE_IND, V.PLATE_RETURN_DT, V.CLAIM_RECEIPT_DT, \r\n" +
                       "                       V.LAST_UPD_TS, V.LAST_UPD_USERID, R.REFUND_STATUS_IND, \r\n" +
                       "                       R.REFUND_M_CAD ,VS.DEL_REASON_IND,VS.PLATE_RETURN_F,VS.CAB_CARD_PRINT_F,\r\n" +
                       "                       R.REFUND_STATUS_DT,VS.DELETE_DT,VS.REG_ID \r\n" +
              "              FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE V, " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_VEH IV, " + SCHEMA_TRANS + ".MCS_IR_SUP S \r\n" +
              "              WHERE \r\n" +
                       "                       V.REFUND_TRANS = R.REFUND_TRANS and \r\n" +
                       "                       ltrim(rtrim(IV.VIN_ID)) = ltrim(rtrim(V.VIN_IND)) AND \r\n" +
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
        /// Looks up one vehicle refund fee row by its full supplement key plus VEH_ID. All six
        /// parameters are always required.
        /// </summary>
        private string SEARCH_VEHICLE_REFUND_FEE_DTO2 = "SELECT VR.*, VS.WORKSTATION_ID" +
           @"
           FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_REFUND_FEE VR,
                  " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                  " + SCHEMA_TRANS + @".MCS_IR_VEH V
           WHERE  VR.ACCOUNT_NBR = VS.ACCOUNT_NBR
                  AND VR.FL_NBR = VS.FL_NBR
                  AND VR.FL_EXP_CCYY = VS.FL_EXP_CCYY
                  AND VR.FL_EXP_MM = VS.FL_EXP_MM
                  AND VR.SUP_NBR = VS.SUP_NBR
                  AND VS.VEH_ID = V.VEH_ID
                  AND VR.VIN_IND = V.VIN_ID
                  AND VS.SEQ_NBR = V.SEQ_NBR
                  AND VR.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                  AND VR.FL_NBR = @FL_NBR_IN
                  AND VR.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                  AND VR.FL_EXP_MM = @FL_EXP_MM_IN
                  AND VR.SUP_NBR = @SUP_NBR_IN
                  AND VS.VEH_ID = @VEH_ID_IN 
           ";


        /// <summary>
        /// Prepayment (escrow) refund approval search: the refund's ESCROW_NBR leads to the
        /// credit escrow row, which gives the CAN and the invoice.
        /// </summary>
        private string GET_PREPAYMENT_REFUND_APPROVAL = "SELECT DISTINCT R.REFUND_M_CAD, \r\n                                  R.REFUND_M_USD, \r\n                                  R.REFUND_STATUS_IND, \r\n                                  R.REFUND_STATUS_DT, \r\n                                  R.REFUND_APPV_USERID, \r\n                                  R.CREATE_TS, \r\n                                  R.REFUND_TRANS,\r\n                                  R.FINANCIAL_TRANS,  \r\n                                  R.DEN_REASON_CD,  \r\n                                  E.CAN,\r\n                                  I.PROGRAM_TXN_DATA  \r\n                  FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS  R, \r\n                       " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW E, \r\n                       " + SCHEMA_TRANS + ".MCS_INVOICE I\r\n                  WHERE R.ESCROW_NBR = E.ESCROW_NBR                        \r\n                        AND R.REFUND_TYPE_IND   = @REFUND_TYPE_IND\r\n                        AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND\r\n                        AND I.INVOICE_NBR = E.INV_ID \r\n                       ";

        /// <summary>
        /// IFTA tax return refunds created in the date range, with the return period, fuel type and
        /// the fleet names. TO_RETURN_YEAR/QTR equal the return's own period here; the audit query
        /// gives a range.
        /// </summary>
        private string GET_REFUND_ISSUED_DETAIL = "SELECT R.REFUND_M_USD, R.REFUND_STATUS_IND, T.CAN, FL.REGISTRANT_NAME, FL.FL_DBA_NAME, T.FL_NBR,\r\n" +
            "       T.RETURN_YEAR, T.RETURN_QTR, T.RETURN_YEAR AS TO_RETURN_YEAR, T.RETURN_QTR AS TO_RETURN_QTR,\r\n" +
            "       T.FUEL_TYPE, T.LAST_PAID_DT, T.RETURN_TYPE_IND AS Return_Type\r\n" +
            "  FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n" +
            "       " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN T,\r\n" +
            "       " + IftaSCHEMA_TRANS + ".MCS_IF_FL FL\r\n" +
            " WHERE R.FINANCIAL_TRANS = T.FINANCIAL_TRANS\r\n" +
            "   AND T.FINANCIAL_TRANS <> 0\r\n" +
            "   AND R.CREATE_TS >= @FROMDATE AND R.CREATE_TS < @TODATE\r\n" +
            "   AND FL.CAN = T.CAN AND FL.FL_NBR = T.FL_NBR AND FL.FL_EXP_CCYY = T.RETURN_YEAR ";

        /// <summary>
        /// Like GET_REFUND_ISSUED_DETAIL for IFTA audit returns, which run from FROM_RETURN_YEAR/QTR
        /// to TO_RETURN_YEAR/QTR and are matched to the fleet through TO_RETURN_YEAR. The audit is
        /// reached through its invoice.
        /// </summary>
        private string GET_REFUND_ISSUED_DETAIL_FOR_AUDIT = "SELECT DISTINCT R.REFUND_TRANS, R.REFUND_M_USD, R.REFUND_STATUS_IND, R.LAST_UPD_TS, A.CAN, FL.REGISTRANT_NAME, FL.FL_DBA_NAME, A.FL_NBR,\r\n" +
            "       A.FROM_RETURN_YEAR AS RETURN_YEAR, A.FROM_RETURN_QTR AS RETURN_QTR, A.TO_RETURN_YEAR, A.TO_RETURN_QTR,\r\n" +
            "       A.FUEL_TYPE, A.RETURN_TYPE_IND AS Return_Type\r\n" +
            "  FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n" +
            "       " + SCHEMA_TRANS + ".MV_INVOICE_PAY P,\r\n" +
            "       " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN_AUDIT A,\r\n" +
            "       " + IftaSCHEMA_TRANS + ".MCS_IF_FL FL\r\n" +
            " WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n" +
            "   AND P.INV_ID = A.INVOICE_NBR\r\n" +
            "   AND R.CREATE_TS >= @FROMDATE AND R.CREATE_TS < @TODATE\r\n" +
            "   AND FL.CAN = A.CAN AND FL.FL_NBR = A.FL_NBR AND FL.FL_EXP_CCYY = A.TO_RETURN_YEAR ";

        /// <summary>
        /// Fuel tax return refunds created in the date range, with the location names. The return
        /// is reached through its invoice.
        /// </summary>
        private string GET_FUELTAX_REFUND_REQUESTED_DETAIL = "SELECT DISTINCT R.REFUND_TRANS, R.REFUND_M_USD, R.REFUND_STATUS_IND, TR.CAN, L.REG_NAME, L.LOC_DBA_NAME, TR.LOC_NBR,\r\n" +
            "       TR.RETURN_YEAR, TR.RETURN_QTR, TR.FUEL_TYPE, TR.LAST_PAID_DT, TR.RETURN_TYPE_IND\r\n" +
            "  FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n" +
            "       " + SCHEMA_TRANS + ".MV_INVOICE_PAY P,\r\n" +
            "       " + FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN TR,\r\n" +
            "       " + FuelTaxSCHEMA_TRANS + ".MCS_FT_LOCATION L\r\n" +
            " WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n" +
            "   AND P.INV_ID = TR.INVOICE_NBR\r\n" +
            "   AND R.CREATE_TS >= @FROMDATE AND R.CREATE_TS < @TODATE\r\n" +
            "   AND L.CAN = TR.CAN AND L.LOC_NBR = TR.LOC_NBR ";

        /// <summary>
        /// Prepayment (escrow, TRANS_TYPE_IND 'PP') refunds paid in the date range. The fleet comes
        /// from the IRP supplement that carries the escrow's invoice; a refund with no such
        /// supplement is still listed, with empty fleet columns.
        /// </summary>
        private string GET_PREPAYMENT_REFUND_ISSUED_RECORDS = "SELECT DISTINCT R.REFUND_TRANS, R.REFUND_M_USD, E.CAN, FL.FL_NBR, FL.FL_EXP_CCYY, FL.FL_EXP_MM,\r\n" +
            "       FL.REGISTRANT_NAME, FL.FL_DBA_NAME\r\n" +
            "  FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R\r\n" +
            "       INNER JOIN " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW E ON R.ESCROW_NBR = E.ESCROW_NBR\r\n" +
            "       LEFT OUTER JOIN " + SCHEMA_TRANS + ".MCS_IR_SUP S ON S.INV_NBR_IND = E.INV_ID AND S.ACCOUNT_NBR = E.CAN\r\n" +
            "       LEFT OUTER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL FL ON FL.ACCOUNT_NBR = S.ACCOUNT_NBR AND FL.FL_NBR = S.FL_NBR\r\n" +
            "            AND FL.FL_EXP_CCYY = S.FL_EXP_CCYY AND FL.FL_EXP_MM = S.FL_EXP_MM\r\n" +
            " WHERE R.TRANS_TYPE_IND = 'PP'\r\n" +
            "   AND R.REFUND_STATUS_IND = 'PYD'\r\n" +
            "   AND R.LAST_UPD_TS BETWEEN @FROMDATE AND @TODATE ";

        /// <summary>
        /// Changes the plate, TIN, unit, document, date, audit and office columns of the vehicle
        /// refund fee rows matching the refund number, the VIN and the five supplement key columns;
        /// the key columns themselves are never changed. OFFICE_ID is the one placeholder without
        /// the _IN suffix, here and in INSERT_VEHICLE_REFUND_FEE_DTO alike, so a binder must use
        /// that exact name.
        /// </summary>
        private string UPDATE_VEH_REFUND_FEE = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE \r\n                                                  SET \r\n                                                  PLATE_TYPE = @PLATE_TYPE_IN \r\n                                                  ,TIN = @TIN_IN \r\n                                                  ,UNIT_NBR = @UNIT_NBR_IN \r\n                                                  ,PLATE_NBR = @PLATE_NBR_IN \r\n                                                  ,DOC_TYPE_IND = @DOC_TYPE_IND_IN \r\n                                                  ,PLATE_RETURN_DT = @PLATE_RETURN_DT_IN \r\n                                                  ,CLAIM_RECEIPT_DT = @CLAIM_RECEIPT_DT_IN \r\n                                                  ,LAST_UPD_TS = @LAST_UPD_TS_IN \r\n                                                  ,LAST_UPD_USERID = @LAST_UPD_USERID_IN \r\n                                                  ,OFFICE_ID = @OFFICE_ID \r\n                                                  WHERE REFUND_TRANS = @REFUND_TRANS_IN AND VIN_IND = @VIN_IND_IN \r\n                                                  AND ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                                                  AND FL_NBR = @FL_NBR_IN \r\n                                                  AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n                                                  AND FL_EXP_MM = @FL_EXP_MM_IN \r\n                                                  AND SUP_NBR = @SUP_NBR_IN  ";

        /// <summary>
        /// IRP refunds whose credit escrow row is marked for refund, approved within the start and
        /// end date given.
        /// </summary>
        private string GET_REFUND_APPROVAL_DETAIL1 = @"SELECT R.REFUND_M_CAD,
                  R.REFUND_M_USD,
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
                FROM " + SCHEMA_TRANS + @".MCS_REFUND_TRANS R,
                  " + SCHEMA_TRANS + @".MV_INVOICE_PAY P,
                  " + SCHEMA_TRANS + @".MCS_INVOICE I,
                  " + SCHEMA_TRANS + @".MCS_CLIENT C,
                  " + SCHEMA_TRANS + @".MCS_IR_FL FL,
                  " + SCHEMA_TRANS + @".MCS_IR_SUP S
                WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS
                AND P.INV_ID        = I.INVOICE_NBR
                AND R.REFUND_TYPE_IND   = @REFUND_TYPE_IND
                AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND
                AND P.STATUS            = 'P'
                AND I.CAN               = C.CAN
                AND C.UID1              =
                  (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_CLIENT WHERE CAN = C.CAN
                  )
                AND C.CAN          = FL.ACCOUNT_NBR
                AND I.INVOICE_NBR  = S.INV_NBR_IND
                AND FL.ACCOUNT_NBR = S.ACCOUNT_NBR
                AND FL.FL_NBR      = S.FL_NBR
                AND FL.FL_EXP_CCYY = S.FL_EXP_CCYY ";

        /// <summary>
        /// Vehicle refunds with the supplement's plate and unit data. No status filter here: the
        /// search appends its own conditions, each starting with AND.
        /// </summary>
        private string SEARCH_REFUND_FOR_VEHICLE = "SELECT  V.REFUND_TRANS, V.VIN_IND, V.ACCOUNT_NBR, V.FL_NBR, V.FL_EXP_CCYY, V.FL_EXP_MM, V.SUP_NBR, V.PLATE_TYPE, V.TIN, V.UNIT_NBR, \r\n" +
            "                 V.PLATE_NBR, V.DOC_TYPE_IND, V.PLATE_RETURN_DT, V.CLAIM_RECEIPT_DT, V.LAST_UPD_TS, V.LAST_UPD_USERID, \r\n" +
            "                 R.REFUND_STATUS_IND, R.REFUND_M_CAD ,VS.DEL_REASON_IND,VS.PLATE_RETURN_F,VS.CAB_CARD_PRINT_F,VS.NON_USE_F,R.REFUND_STATUS_DT,VS.DELETE_DT,VS.REG_ID \r\n" +
            "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE V, " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_VEH IV, \r\n" +
            "                      " + SCHEMA_TRANS + ".MCS_IR_REG RE, " + SCHEMA_TRANS + ".MCS_IR_SUP SP \r\n" +
            "                 WHERE V.REFUND_TRANS = R.REFUND_TRANS and ltrim(rtrim(IV.VIN_ID)) = ltrim(rtrim(V.VIN_IND)) AND \r\n" +
            "                 IV.VEH_ID= VS.VEH_ID and IV.SEQ_NBR = VS.SEQ_NBR AND VS.ACCOUNT_NBR = V.ACCOUNT_NBR \r\n" +
            "                 AND VS.FL_NBR=V.FL_NBR AND V.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \r\n" +
            "                 V.FL_EXP_MM = VS.FL_EXP_MM AND V.SUP_NBR = VS.SUP_NBR AND \r\n" +
            "                 RE.REG_ID = VS.REG_ID AND \r\n" +
            "                 SP.ACCOUNT_NBR = VS.ACCOUNT_NBR AND SP.FL_NBR = VS.FL_NBR AND SP.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \r\n" +
            "                 SP.FL_EXP_MM = VS.FL_EXP_MM AND SP.SUP_NBR = VS.SUP_NBR ";

        private string SQL_GET_REFUND_DETAILS_FOR_IRP = @"SELECT A.*,B.CAN FROM " + SCHEMA_TRANS + @".MCS_REFUND_TRANS A," + SCHEMA_TRANS + @".MV_CUST_CR_ESCROW B WHERE  A.REFUND_TYPE_IND = 'I'
            AND A.REFUND_STATUS_IND='APP' AND A.REFUND_STATUS_DT>=@REFUND_START_DT and A.REFUND_STATUS_DT <@REFUND_END_DT AND B.FINANCIAL_TRANS=A.FINANCIAL_TRANS AND B.REFUND_IND='Y'";

        /// <summary>
        /// Returns every vehicle refund fee row of one refund with all its columns; a refund may
        /// have none, one or many.
        /// </summary>
        private string GET_VEH_REFUND_DTO = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE WHERE REFUND_TRANS=@REFUND_TRANS";

        /// <summary>
        /// Parameter names are shared with UPDATE_VEH_REFUND_FEE, so both statements use one
        /// binder (setStatement).
        /// </summary>
        private string INSERT_VEHICLE_REFUND_FEE_DTO = "Insert into " + SCHEMA_TRANS + @".MCS_IR_VEH_REFUND_FEE 
             (REFUND_TRANS, VIN_IND, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, PLATE_TYPE, 
             TIN, UNIT_NBR, PLATE_NBR, DOC_TYPE_IND, PLATE_RETURN_DT, CLAIM_RECEIPT_DT, LAST_UPD_TS, 
             LAST_UPD_USERID, OFFICE_ID) values (@REFUND_TRANS_IN, @VIN_IND_IN, @ACCOUNT_NBR_IN, @FL_NBR_IN, @FL_EXP_CCYY_IN, 
             @FL_EXP_MM_IN, @SUP_NBR_IN, @PLATE_TYPE_IN, @TIN_IN, @UNIT_NBR_IN, @PLATE_NBR_IN, @DOC_TYPE_IND_IN, 
             @PLATE_RETURN_DT_IN, @CLAIM_RECEIPT_DT_IN, @LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @OFFICE_ID)";

        /// <summary>
        /// Matches on refund number and VIN only, without the supplement keys, so all rows for that
        /// VIN under the refund are removed together, whichever fleet or supplement they belong to.
        /// </summary>
        private string DELETE_VEHICLE_REFUND_DTO = "Delete from " + SCHEMA_TRANS + @".MCS_IR_VEH_REFUND_FEE 
             where REFUND_TRANS = @REFUND_TRANS_IN and VIN_IND = @VIN_IND_IN";

        #endregion

        /// <summary>
        /// Inserts one refund row. Every column of SQL_INSERT_MCS_REFUND_TRANS is bound.
        /// </summary>
        public void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            logger.debug("Entering McsRefundTransDaoSql.insertMcsRefundTransDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_REFUND_TRANS);
                // 22 slots for the 22 binds below. The count, the bind list and the placeholders
                // of SQL_INSERT_MCS_REFUND_TRANS must change together: an extra bind throws
                // IndexOutOfRangeException, and a dropped one leaves a slot that was never
                // populated.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 22);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", mcsRefundTransDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_USERID", mcsRefundTransDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FINANCIAL_TRANS", mcsRefundTransDto.FinancialTrans);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsRefundTransDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsRefundTransDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsRefundTransDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_APPV_USERID", mcsRefundTransDto.RefundAppvUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_M_CAD", mcsRefundTransDto.RefundMCad);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_M_USD", mcsRefundTransDto.RefundMUsd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_STATUS_DT", mcsRefundTransDto.RefundStatusDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_STATUS_IND", mcsRefundTransDto.RefundStatusInd);
                // The refund number comes from the DTO, so the caller must supply a REFUND_TRANS
                // value before inserting; this method neither generates nor returns one.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_TRANS", mcsRefundTransDto.RefundTrans);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_TYPE_IND", mcsRefundTransDto.RefundTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WARRANT_NBR", mcsRefundTransDto.WarrantNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TRANS_TYPE_IND", mcsRefundTransDto.TransTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REASON_CD", mcsRefundTransDto.ReasonCode);
                // The property ApplyAdminFeeF feeds the column APPLY_REFUND_FEE_F despite the
                // different names, and rsToDto maps the same pair back.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "APPLY_REFUND_FEE_F", mcsRefundTransDto.ApplyAdminFeeF);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DEN_REASON_CD", mcsRefundTransDto.DenReasonCd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ESCROW_NBR", mcsRefundTransDto.Escrow_Nbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsRefundTransDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "AP_DISTRIBUTION_DT", mcsRefundTransDto.ApDistributionDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DUPLICATE_F", mcsRefundTransDto.DuplicateF);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Every exception type is caught here, including a NullReferenceException from a
                // null DTO while binding; it is logged with all DTO properties through
                // SerializationUtil.InvokeMethods and rethrown as DaoException with the original
                // kept as inner exception.
                logger.fatal("Exception in McsRefundTransDaoSql.insertMcsRefundTransDto()-Data[" + SerializationUtil.InvokeMethods(mcsRefundTransDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsRefundTransDaoSql.insertMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsRefundTransDaoSql.insertMcsRefundTransDto()");
        }

        /// <summary>
        /// Returns null when no row has this refund number.
        /// </summary>
        public McsRefundTransDto getMcsRefundTransDto(int refundTrans)
        {
            logger.debug("Entering McsRefundTransDaoSql.getMcsRefundTransDto()");
            McsRefundTransDto mcsRefundTransDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_REFUND_TRANS);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                // One int parameter named REFUND_TRANS, the same name the update and delete use
                // for their key.
                _daoImpl.PopulateIDbDataParameter(paras[0], "REFUND_TRANS", refundTrans);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Only the first row is mapped. Nothing is thrown when the reader is empty, so the
                // caller tells a missing refund by the null result.
                if (rs.Read())
                {
                    mcsRefundTransDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.getMcsRefundTransDto()-Data[refundTrans=" + refundTrans + "]:" + e.Message, e);
                throw new DaoException("Exception in McsRefundTransDaoSql.getMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsRefundTransDaoSql.getMcsRefundTransDto()");
            return mcsRefundTransDto;
        }

        /// <summary>
        /// Keyed on RefundTrans. If no row matches, nothing changes and no error is raised.
        /// </summary>
        public void updateMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            logger.debug("Entering McsRefundTransDaoSql.updateMcsRefundTransDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_REFUND_TRANS);
                // 18 = 17 values plus REFUND_TRANS as the key. CREATE_TS, CREATE_USERID,
                // FINANCIAL_TRANS and ESCROW_NBR are not bound here, so the update takes no new
                // values for them from the DTO; the DTO's RefundTrans must name the row to change.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 18);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsRefundTransDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsRefundTransDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsRefundTransDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_APPV_USERID", mcsRefundTransDto.RefundAppvUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_M_CAD", mcsRefundTransDto.RefundMCad);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_M_USD", mcsRefundTransDto.RefundMUsd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_STATUS_DT", mcsRefundTransDto.RefundStatusDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_STATUS_IND", mcsRefundTransDto.RefundStatusInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_TYPE_IND", mcsRefundTransDto.RefundTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WARRANT_NBR", mcsRefundTransDto.WarrantNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TRANS_TYPE_IND", mcsRefundTransDto.TransTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REASON_CD", mcsRefundTransDto.ReasonCode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "APPLY_REFUND_FEE_F", mcsRefundTransDto.ApplyAdminFeeF);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DEN_REASON_CD", mcsRefundTransDto.DenReasonCd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsRefundTransDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "AP_DISTRIBUTION_DT", mcsRefundTransDto.ApDistributionDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DUPLICATE_F", mcsRefundTransDto.DuplicateF);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_TRANS", mcsRefundTransDto.RefundTrans);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.updateMcsRefundTransDto()-Data[" + SerializationUtil.InvokeMethods(mcsRefundTransDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsRefundTransDaoSql.updateMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsRefundTransDaoSql.updateMcsRefundTransDto()");
        }

        /// <summary>
        /// Deleting a refund number that does not exist is not an error.
        /// </summary>
        public void deleteMcsRefundTransDto(int refundTrans)
        {
            logger.debug("Entering McsRefundTransDaoSql.deleteMcsRefundTransDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_REFUND_TRANS);
                // One parameter, the refund number, under the same name as in the get and the
                // update.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(paras[0], "REFUND_TRANS", refundTrans);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsRefundTransDaoSql.deleteMcsRefundTransDto()-Data[refundTrans=" + refundTrans + "]:" + e.Message, e);
                throw new DaoException("Exception in McsRefundTransDaoSql.deleteMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsRefundTransDaoSql.deleteMcsRefundTransDto()");
        }

        /// <summary>
        /// Every refund row of one financial transaction, of any type. Returns an empty array,
        /// never null, when nothing matches.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForInquiry()");
            List<McsRefundTransDto> dtos = new List<McsRefundTransDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_REFUND_DETAIL_FOR_IFTA_INQUIRY);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                // The financial transaction id is the only value bound, so every row the query
                // links to it is returned.
                _daoImpl.PopulateIDbDataParameter(paras[0], "FINANCIAL_TRANS", financialTransId);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // All rows are mapped in the order the reader returns them, which the SQL text
                // decides.
                while (rs.Read())
                {
                    dtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForInquiry()-Data[financialTransId=" + financialTransId + "]" + e.Message, e);
                // A plain Exception is thrown here, not DaoException, so a caller that catches
                // only DaoException does not catch this method's failures; the original exception
                // is kept as inner exception.
                throw new Exception("Exception while RefundTransDaoSql.getRefundDetailForInquiry() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDetailForInquiry()");
            return dtos.ToArray();
        }

        /// <summary>
        /// Approved IFTA tax return refunds with their mailing address. The run date is an
        /// exclusive upper bound on REFUND_STATUS_DT.
        /// </summary>
        public RefundTransSearchDto[] getRefundTransForTaxReturn(DateTime runDate)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundTransForTaxReturn()");
            List<RefundTransSearchDto> dtos = new List<RefundTransSearchDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(paras[0], "REFUND_STATUS_DT", runDate);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Each row becomes one RefundTransSearchDto filled through setters, so every
                // column read below must be selected by SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN.
                while (rs.Read())
                {
                    RefundTransSearchDto refundTransSearchDto = new RefundTransSearchDto();
                    // REFUND_TRANS is read as a string here, whereas rsToDto reads the same column
                    // as an int, so setRefundTransId receives the refund number as text.
                    refundTransSearchDto.setRefundTransId(_daoImpl.getStringValue(rs, "REFUND_TRANS"));
                    // The amount is taken from the CAD column REFUND_M_CAD and kept as decimal.
                    refundTransSearchDto.setRefundAmount(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                    refundTransSearchDto.setRefundStatusDt(_daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT"));
                    refundTransSearchDto.setAddressLine1(_daoImpl.getStringValue(rs, "ADDR_LINE1"));
                    refundTransSearchDto.setAddressLine2(_daoImpl.getStringValue(rs, "ADDR_LINE2"));
                    refundTransSearchDto.setZip(_daoImpl.getStringValue(rs, "ZIP"));
                    refundTransSearchDto.setState(_daoImpl.getStringValue(rs, "STATE"));
                    refundTransSearchDto.setProgramTxn(_daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA"));
                    refundTransSearchDto.setRegistrantName(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                    refundTransSearchDto.setDbaName(_daoImpl.getStringValue(rs, "FL_DBA_NAME"));
                    refundTransSearchDto.setTin(_daoImpl.getStringValue(rs, "TIN"));
                    // CAN and FL_NBR are read as ints; the address, name and TIN columns are read
                    // as strings.
                    refundTransSearchDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                    refundTransSearchDto.setCity(_daoImpl.getStringValue(rs, "CITY"));
                    refundTransSearchDto.setApprovedUserid(_daoImpl.getStringValue(rs, "REFUND_APPV_USERID"));
                    refundTransSearchDto.setFlNbr(_daoImpl.getIntValue(rs, "FL_NBR"));
                    dtos.Add(refundTransSearchDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundTransForTaxReturn() from database." + e.Message, e);
                // As in the inquiry, failures are rethrown as plain Exception; this log line
                // carries only the message, no input values.
                throw new Exception("Exception while RefundTransDaoSql.getRefundTransForTaxReturn() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending RefundTransDaoSql.getRefundTransForTaxReturn()");
            return dtos.ToArray();
        }

        /// <summary>
        /// Search of refunds for deleted vehicles. A filter applies only when its argument is set:
        /// can, fleet and year must be &gt; 0, supplement &gt; -1 so that supplement 0 counts as a
        /// real value, unit must be non-empty, amount must be &gt; 0 and is a minimum, and invoice
        /// must be &gt; -1. totalcount is left as passed.
        /// </summary>
        public SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr,
            string refurndStatus, string apptype, decimal refundAmt, int invoiceNbr, string SortExpression, SortDirection sortDirection,
            int currentIndex, int pageSize, ref int totalcount)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicle()");
            List<SearchVehicleRefundFeeDto> dtos = new List<SearchVehicleRefundFeeDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The dictionary only feeds the failure log through GiveStringOfParas.
            Dictionary<string, Object> dict = new Dictionary<string, Object>();
            dict.Add("can", can);
            dict.Add("fltNbr", fltNbr);
            dict.Add("fltExpYear", fltExpYear);
            dict.Add("suppNbr", suppNbr);
            dict.Add("unitNbr", unitNbr);
            dict.Add("refurndStatus", refurndStatus);
            dict.Add("refundAmount", refundAmt);
            dict.Add("invoiceNbr", invoiceNbr);
            // Starts at 1 for the always-present REFUND_STATUS_IND.
            int count = 1;
            // The filters go onto a local copy, so the shared base text stays unchanged.
            string selectSql = SEARCH_REFUND_FOR_DELETED_VEHICLE;
            try
            {
                // Letters, digits, '_', '.', ',' and space survive before the text is spliced into
                // ORDER BY. A null or empty sort, or one whose characters were all removed, fails
                // the isNotBlank test below and the query runs without ORDER BY.
                SortExpression = safeSortExpression(SortExpression);
                // Each filter appends its condition and bumps count in the same step, and the bind
                // block below repeats the same tests in the same order, so inParams is sized
                // exactly. Example: can 1001 and fltNbr 2 with the rest unset (fltExpYear 0,
                // suppNbr -1, unitNbr null, refundAmt 0, invoiceNbr -1) gives count 3 and binds
                // REFUND_STATUS_IND, ACCOUNT_NBR and FL_NBR, in that order.
                if (can > 0)
                {
                    selectSql += " AND  V.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    count++;
                }
                if (fltNbr > 0)
                {
                    selectSql += " AND  V.FL_NBR = @FL_NBR ";
                    count++;
                }
                // A fleet expiry year of 0 or less skips the year filter; the expiry month has no
                // filter of its own.
                if (fltExpYear > 0)
                {
                    selectSql += " AND  V.FL_EXP_CCYY = @FL_EXP_CCYY ";
                    count++;
                }
                if (suppNbr > -1)
                {
                    selectSql += " AND V.SUP_NBR = @SUP_NBR ";
                    count++;
                }
                // Null and the empty string both skip the unit filter, but a value of spaces does
                // not and is compared as given.
                if (unitNbr != "" && unitNbr != null)
                {
                    selectSql += " AND V.UNIT_NBR = @UNIT_NBR ";
                    count++;
                }
                if (refundAmt > 0)
                {
                    selectSql += " AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                    count++;
                }
                // invoiceNbr 0 counts as a value and filters on S.INV_NBR_IND = 0; only -1 or
                // lower turns the filter off. S is the MCS_IR_SUP alias of the base query.
                if (invoiceNbr > -1)
                {
                    selectSql += " AND S.INV_NBR_IND = @INV_NBR_IND ";
                    count++;
                }
                // Any direction other than Ascending sorts descending.
                string ord = (sortDirection == SortDirection.Ascending) ? "asc" : "desc";
                if (StringUtil.isNotBlank(SortExpression))
                {
                    // ORDER BY is the last text appended, so any new filter must go above this
                    // block. ACCOUNT_NBR follows as a second key with no direction, which sorts
                    // ascending whatever ord is. Example: SortExpression "V.PLATE_NBR" with
                    // Descending gives order by V.PLATE_NBR desc, ACCOUNT_NBR.
                    selectSql += " order by " + SortExpression + " " + ord + ", ACCOUNT_NBR ";
                }
                // The connection is taken only after the SQL text is complete, because the command
                // is built from the final text.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selectSql);
                // One slot for the status value plus one for each condition appended above, which
                // is exactly what count holds.
                IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(cmd, count);
                int i = 0;
                // Populated in the same order as the conditions were appended above.
                _daoImpl.PopulateIDbDataParameter(inParams[i++], "REFUND_STATUS_IND", refurndStatus);
                // A test here that differs from its counterpart above leaves a slot unpopulated or
                // binds past the end of inParams.
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "ACCOUNT_NBR", can);
                }
                if (fltNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "FL_NBR", fltNbr);
                }
                if (fltExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "FL_EXP_CCYY", fltExpYear);
                }
                if (suppNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "SUP_NBR", suppNbr);
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "UNIT_NBR", unitNbr);
                }
                if (refundAmt > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "REFUND_M_CAD", refundAmt);
                }
                if (invoiceNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inParams[i++], "INV_NBR_IND", invoiceNbr);
                }
                // After the binds i equals count, and all parameters are attached in one call.
                _daoImpl.AddRange(cmd, inParams);
                rs = cmd.ExecuteReader();
                // Every matched row is mapped and returned; an empty result gives a zero-length
                // array.
                while (rs.Read())
                {
                    dtos.Add(rsToSearchVehRefundDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicle() -Data[" + SerializationUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                // Wrapped in plain Exception, with all filter arguments in the log line through
                // GiveStringOfParas.
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicle()");
            return dtos.ToArray();
        }

        /// <summary>
        /// Maps the MCS_REFUND_TRANS columns. The query must select all of these columns, so any
        /// SELECT feeding this method needs R.* or an equivalent.
        /// </summary>
        private McsRefundTransDto rsToDto(IDataReader dr)
        {
            // Returns null only for a null reader; otherwise each field below is assigned from the
            // current row, so Read must already have returned true.
            McsRefundTransDto mcsRefundTransDto = null;
            if (dr != null)
            {
                mcsRefundTransDto = new McsRefundTransDto();
                mcsRefundTransDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsRefundTransDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsRefundTransDto.FinancialTrans = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mcsRefundTransDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsRefundTransDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsRefundTransDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsRefundTransDto.RefundAppvUserid = _daoImpl.getStringValue(dr, "REFUND_APPV_USERID");
                // Both amounts are read as decimal, unlike rsToSearchVehRefundDto, which narrows
                // the CAD amount to float.
                mcsRefundTransDto.RefundMCad = _daoImpl.getDecimalValue(dr, "REFUND_M_CAD");
                mcsRefundTransDto.RefundMUsd = _daoImpl.getDecimalValue(dr, "REFUND_M_USD");
                mcsRefundTransDto.RefundStatusDt = _daoImpl.getDateTimeValue(dr, "REFUND_STATUS_DT");
                mcsRefundTransDto.RefundStatusInd = _daoImpl.getStringValue(dr, "REFUND_STATUS_IND");
                mcsRefundTransDto.RefundTrans = _daoImpl.getIntValue(dr, "REFUND_TRANS");
                mcsRefundTransDto.RefundTypeInd = _daoImpl.getStringValue(dr, "REFUND_TYPE_IND");
                mcsRefundTransDto.WarrantNbr = _daoImpl.getStringValue(dr, "WARRANT_NBR");
                mcsRefundTransDto.TransTypeInd = _daoImpl.getStringValue(dr, "TRANS_TYPE_IND");
                mcsRefundTransDto.ReasonCode = _daoImpl.getStringValue(dr, "REASON_CD");
                mcsRefundTransDto.ApplyAdminFeeF = _daoImpl.getStringValue(dr, "APPLY_REFUND_FEE_F");
                mcsRefundTransDto.DuplicateF = _daoImpl.getStringValue(dr, "DUPLICATE_F");
                // ESCROW_NBR fills Escrow_Nbr; the prepayment queries join it to
                // MV_CUST_CR_ESCROW.ESCROW_NBR to reach the CAN and the invoice.
                mcsRefundTransDto.Escrow_Nbr = _daoImpl.getIntValue(dr, "ESCROW_NBR");
            }
            return mcsRefundTransDto;
        }

        /// <summary>
        /// Null columns map to fixed defaults: 0 for refund number and TIN, -1 for account,
        /// MinValue for dates, "Y" for the document type, and "" for strings.
        /// </summary>
        private SearchVehicleRefundFeeDto rsToSearchVehRefundDto(IDataReader rs)
        {
            SearchVehicleRefundFeeDto searchvehiclerefunddto = null;
            if (rs != null)
            {
                searchvehiclerefunddto = new SearchVehicleRefundFeeDto();
                // Most columns are read through the reader's indexer and compared with DBNull; the
                // fleet, supplement and expiry columns and the last four fields go through IDao's
                // typed getters instead, with whatever defaults those apply.
                searchvehiclerefunddto.setRefundTrans(rs["REFUND_TRANS"] == DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS"]));
                searchvehiclerefunddto.setAccountNo(rs["ACCOUNT_NBR"] == DBNull.Value ? -1 : Convert.ToInt32(rs["ACCOUNT_NBR"]));
                searchvehiclerefunddto.SetClaimReceiptDate(rs["CLAIM_RECEIPT_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CLAIM_RECEIPT_DT"]));
                searchvehiclerefunddto.setDocTypeInd(rs["DOC_TYPE_IND"] == DBNull.Value ? "Y" : Convert.ToString(rs["DOC_TYPE_IND"]));
                searchvehiclerefunddto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                searchvehiclerefunddto.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
                searchvehiclerefunddto.setTin(rs["TIN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["TIN"]));
                searchvehiclerefunddto.setUnitNbr(rs["UNIT_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["UNIT_NBR"]));
                searchvehiclerefunddto.setVinInd(rs["VIN_IND"] == DBNull.Value ? "" : Convert.ToString(rs["VIN_IND"]));
                searchvehiclerefunddto.setPlateType(rs["PLATE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_TYPE"]));
                searchvehiclerefunddto.setPlateReturnDate(rs["PLATE_RETURN_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["PLATE_RETURN_DT"]));
                searchvehiclerefunddto.setPlateNbr(rs["PLATE_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_NBR"]));
                searchvehiclerefunddto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                searchvehiclerefunddto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                // The flag and code columns PLATE_RETURN_F, DEL_REASON_IND and REFUND_STATUS_IND
                // are trimmed so padded values compare without trailing spaces; VIN, unit, plate
                // and user id are kept as stored.
                searchvehiclerefunddto.setPlateReturnInd(rs["PLATE_RETURN_F"] == DBNull.Value ? "" : Convert.ToString(rs["PLATE_RETURN_F"]).Trim());
                searchvehiclerefunddto.setDeleteReason(rs["DEL_REASON_IND"] == DBNull.Value ? "" : Convert.ToString(rs["DEL_REASON_IND"]).Trim());
                // The CAD amount is narrowed to float here, so fractional cents may not
                // round-trip.
                searchvehiclerefunddto.setRefundM(rs["REFUND_M_CAD"] == DBNull.Value ? 0f : Convert.ToSingle(rs["REFUND_M_CAD"]));
                searchvehiclerefunddto.setRefundStatusInd(rs["REFUND_STATUS_IND"] == DBNull.Value ? "" : Convert.ToString(rs["REFUND_STATUS_IND"]).Trim());
                searchvehiclerefunddto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                searchvehiclerefunddto.setLastUpdUserId(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
                // The used-plate indicator is taken from CAB_CARD_PRINT_F.
                searchvehiclerefunddto.setUsedPlateInd(rs["CAB_CARD_PRINT_F"] == DBNull.Value ? "" : Convert.ToString(rs["CAB_CARD_PRINT_F"]));
                searchvehiclerefunddto.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                searchvehiclerefunddto.DeleteDate = _daoImpl.getDateTimeValue(rs, "DELETE_DT");
                searchvehiclerefunddto.RegId = _daoImpl.getIntValue(rs, "REG_ID");
                // REFUND_TRANS is read a second time: setRefundTrans above got 0 for null through
                // the indexer, while RefundTransNo gets the value through getIntValue.
                searchvehiclerefunddto.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
            }
            return searchvehiclerefunddto;
        }

        /// <summary>
        /// Keeps only letters, digits, '_', '.', ',' and space, so a sort expression cannot carry
        /// other SQL syntax. For example, "CAN desc;--" becomes "CAN desc". Null is returned
        /// unchanged.
        /// </summary>
        private static string safeSortExpression(string sortExpression)
        {
            // Null is returned as is, while an input whose characters are all removed becomes the
            // empty string; for example ";--" gives "". Both then skip ORDER BY in the search
            // through its isNotBlank test.
            if (sortExpression == null)
            {
                return sortExpression;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in sortExpression)
            {
                // char.IsLetterOrDigit also accepts letters and digits outside ASCII. Only the
                // plain space passes, so tabs and line breaks are dropped and the words they
                // separated run together, as when a tab between CAN and desc is removed, giving
                // CANdesc.
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.' || ch == ',' || ch == ' ')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
