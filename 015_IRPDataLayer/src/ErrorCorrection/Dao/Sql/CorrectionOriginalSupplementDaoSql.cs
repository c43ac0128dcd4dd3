/*
 * Reads and writes rows of the MCS_IR_COR_ORI_SUP table in the SCHEMA_TRANS schema. A row is keyed
 * by account number, fleet number, fleet expiry year and month, supplement number and a correction
 * UID (COR_UID). Each public method gets its own connection from the injected IDao, builds a
 * command from one of the static SQL strings, binds named parameters, runs it, and releases the
 * command and connection in a finally block. insert and update share setStatement, which binds the
 * same 83 values from a CorrectionSupplementDto, and the three read methods all turn rows into
 * DTOs through rsToDto. No transaction is started in this class, so a sequence such as
 * deleteInitialValues followed by several inserts runs as separate commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// This class contians methods to insert, update, delete and get supplement and supplement details in original supplements temporary tables
    /// </summary>
    public class CorrectionOriginalSupplementDaoSql : BasicDao, CorrectionOriginalSupplementDao
    {

        /// <summary>
        /// sql.
        /// </summary>
        private static String SQL_IN_COR_ORI_SUP = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_SUP\r\n" +
            "  (COR_UID\r\n" +
            "    ,ACCOUNT_NBR                                    \r\n" +
            "    ,FL_NBR                                         \r\n" +
            "    ,FL_EXP_CCYY                                    \r\n" +
            "    ,FL_EXP_MM                                      \r\n" +
            "    ,SUP_NBR                                        \r\n" +
            "    ,FINANCIAL_TRANS                                \r\n" +
            "    ,BASE_TRL_FEE_M                                 \r\n" +
            "    ,RPL_FEE_OVR_F                                  \r\n" +
            "    ,FIRST_HALF_YR_M                                \r\n" +
            "    ,SECOND_HALF_YR_M                               \r\n" +
            "    ,SUP_NBR_XREF                                   \r\n" +
            "    ,PENALTY_PERCENT                                \r\n" +
            "    ,MAIL_F                                         \r\n" +
            "    ,BATCH_CRED_F                                     \r\n" +
            "    ,TMP_AUTH_F                                     \r\n" +
            "    ,HUVT_F                                       \r\n" +
            "    ,FED_VEH_USE_TAX_F                              \r\n" +
            "    ,BATCH_FEE_F                                    \r\n" +
            "    ,VEH_Q                                            \r\n" +
            "    ,VEH_DEL_Q                                        \r\n" +
            "    ,VEH_AMEND_Q                                      \r\n" +
            "    ,MLG_COMMENT                                    \r\n" +
            "    ,CROSS_XREF                                     \r\n" +
            "    ,RPRNT_COMMENT                                  \r\n" +
            "    ,VEH_FTF_Q                                        \r\n" +
            "    ,ADVALOREM_F                                    \r\n" +
            "    ,NON_USE_F                                      \r\n" +
            "    ,DUES_FEE_OVR_F                                 \r\n" +
            "    ,NONUSE_FEE_OVR_F                               \r\n" +
            "    ,DIST_FEE_OVR_F                                 \r\n" +
            "    ,PENALTY_OVR_F                                  \r\n" +
            "    ,LATEPAY_PEN_OVR_F                              \r\n" +
            "    ,SESSION_NBR                                    \r\n" +
            "    ,TMP_AUTH_DAYS_NBR                              \r\n" +
            "    ,SUP_TYPE_IND                                   \r\n" +
            "    ,SUP_STAT_IND                                   \r\n" +
            "    ,OLD_CARRIER_TYPE_IND                           \r\n" +
            "    ,OLD_COMMDT_CLASS_IND                           \r\n" +
            "    ,INVOICE_NBR                                    \r\n" +
            "    ,SUP_EFF_DT                                     \r\n" +
            "    ,PAY_RECEIPT_DT                                 \r\n" +
            "    ,BILL_RECEIPT_DT                                \r\n" +
            "    ,INVOICE_DT                                         \r\n" +
            "    ,PAYMENT_DT                                     \r\n" +
            "    ,REMITTED_DT                                    \r\n" +
            "    ,DELIN_LETTER_DT                                \r\n" +
            "    ,TVR_ISSUE_DT                                   \r\n" +
            "    ,CAB_CARD_ISSUE_DT                              \r\n" +
            "    ,SHIPMENT_DT                                    \r\n" +
            "    ,CREATE_TS                                      \r\n" +
            "    ,CREATE_USERID                                  \r\n" +
            "    ,LAST_UPD_TS                                    \r\n" +
            "    ,LAST_UPD_USERID                                \r\n" +
            "    ,INVOICE_DELIVERY_F                                 \r\n" +
            "    ,MANUAL_ADJ_AMT                                 \r\n" +
            "    ,MANUAL_ADJ_REASON                              \r\n" +
            "    ,FEES_OVERRIDE_REASON                           \r\n" +
            "    ,SHIP_FEE_OVR_F                                 \r\n" +
            "    ,PREV_INVOICE_NBR                                   \r\n" +
            "    ,PREV_INVOICE_DT                                    \r\n" +
            "    ,UID1                                          \r\n" +
            "    ,PAY_OPTION                                     \r\n" +
            "    ,APPEAL_F                                       \r\n" +
            "    ,APPEAL_DT\r\n" +
            "    ,OFFICE_ID\r\n" +
            "    ,PICKUP_LOCATION\r\n" +
            "    ,ELEC_DELIVERY_TYPE\r\n" +
            "    ,OVER_LEN_PMT_F\r\n" +
            "    ,QUAT_PAY_F\r\n" +
            "    ,PWR_ATTORNEY_F\r\n" +
            "    ,SRVC_LOCATION\r\n" +
            "    ,REG_SMART_DT\r\n" +
            "    ,CNTY_SMART_DT\r\n" +
            "    ,SALES_SMART_DT\r\n" +
            "    ,WORKSTATION_ID\r\n" +
            "    ,LEASE_CONTRACT_F\r\n" +
            "    ,CASH_DR_ID\r\n" +
            "    ,PSC_FORM_F\r\n" +
            "    ,ONE_TIME_MAIL_F\r\n" +
            "    ,PORT_LOCATION\r\n" +
            "    ,BADGE_NBR\r\n" +
            "    ,MCS150_F)                                     \r\n" +
            "    VALUES                                                   \r\n" +
            "    ( @COR_UID\r\n" +
            "    , @ACCOUNT_NBR_IN,\r\n" +
            "\t\t\t\t@FL_NBR_IN,\r\n" +
            "\t\t\t\t@FL_EXP_CCYY_IN,\r\n" +
            "\t\t\t\t@FL_EXP_MM_IN,\r\n" +
            "\t\t\t\t@SUP_NBR_IN,\r\n" +
            "\t\t\t\t@FINANCIAL_TRANS_IN,\r\n" +
            "\t\t\t\t@BASE_TRL_FEE_M_IN,\r\n" +
            "\t\t\t\t@RPL_FEE_OVR_F_IN,\r\n" +
            "\t\t\t\t@FIRST_HALF_YR_M_IN,\r\n" +
            "\t\t\t\t@SECOND_HALF_YR_M_IN,\r\n" +
            "\t\t\t\t@SUP_NBR_XREF_IN,\r\n" +
            "\t\t\t\t@PENALTY_PERCENT_IN,\r\n" +
            "\t\t\t\t@MAIL_F_IN,\r\n" +
            "\t\t\t\t@BATCH_CRED_F_IN,\r\n" +
            "\t\t\t\t@TMP_AUTH_F_IN,\r\n" +
            "\t\t\t\t@HUVT_F,\r\n" +
            "\t\t\t\t@FED_VEH_USE_TAX_F_IN,\r\n" +
            "\t\t\t\t@BATCH_FEE_F_IN,\r\n" +
            "\t\t\t\t@VEH_IN,\r\n" +
            "\t\t\t\t@VEH_DEL_IN,\r\n" +
            "\t\t\t\t@VEH_AMEND_IN,\r\n" +
            "\t\t\t\t@MLG_COMMENT_IN,\r\n" +
            "\t\t\t\t@CROSS_XREF_IN,\r\n" +
            "\t\t\t\t@RPRNT_COMMENT_IN,\r\n" +
            "\t\t\t\t@VEH_FTF_IN,\r\n" +
            "\t\t\t\t@ADVALOREM_F_IN,\r\n" +
            "\t\t\t\t@NON_USE_F_IN,\r\n" +
            "\t\t\t\t@DUES_FEE_OVR_F_IN,\r\n" +
            "\t\t\t\t@NONUSE_FEE_OVR_F_IN,\r\n" +
            "\t\t\t\t@DIST_FEE_OVR_F_IN,\r\n" +
            "\t\t\t\t@PENALTY_OVR_F_IN,\r\n" +
            "\t\t\t\t@LATEPAY_PEN_OVR_F_IN,\r\n" +
            "\t\t\t\t@SESSION_NBR_IN,\r\n" +
            "\t\t\t\t@TMP_AUTH_DAYS_NBR_IN,\r\n" +
            "\t\t\t\t@SUP_TYPE_IND_IN,\r\n" +
            "\t\t\t\t@SUP_STAT_IND_IN,\r\n" +
            "\t\t\t\t@OLD_CARRIER_TYPE_IND_IN,\r\n" +
            "\t\t\t\t@OLD_COMMDT_CLASS_IND_IN,\r\n" +
            "\t\t\t\t@INV_NBR_IND_IN,\r\n" +
            "\t\t\t\t@SUP_EFF_DT_IN,\r\n" +
            "\t\t\t\t@PAY_RECEIPT_DT_IN,\r\n" +
            "\t\t\t\t@BILL_RECEIPT_DT_IN,\r\n" +
            "\t\t\t\t@INV_DT_IN,\r\n" +
            "\t\t\t\t@PAYMENT_DT_IN,\r\n" +
            "\t\t\t\t@REMITTED_DT_IN,\r\n" +
            "\t\t\t\t@DELIN_LETTER_DT_IN,\r\n" +
            "\t\t\t\t@TVR_ISSUE_DT_IN,\r\n" +
            "\t\t\t\t@CAB_CARD_ISSUE_DT_IN,\r\n" +
            "\t\t\t\t@SHIPMENT_DT_IN,\r\n" +
            "\t\t\t\t@CREATE_TS_IN,\r\n" +
            "\t\t\t\t@CREATE_USERID_IN,\r\n" +
            "\t\t\t\t@LAST_UPD_TS_IN,\r\n" +
            "\t\t\t\t@LAST_UPD_USERID_IN,\r\n" +
            "\t\t\t\t@INV_DELIVERY_F_IN,\r\n" +
            "\t\t\t\t@MANUAL_ADJ_AMT_IN,\r\n" +
            "\t\t\t\t@MANUAL_ADJ_REASON_IN,\r\n" +
            "\t\t\t\t@FEES_OVERRIDE_REASON_IN,\r\n" +
            "\t\t\t\t@SHIP_FEE_OVR_F_IN,\r\n" +
            "\t\t\t\t@PREV_INV_NBR_IN,\r\n" +
            "\t\t\t\t@PREV_INV_DT_IN,\r\n" +
            "\t\t\t\t@UID_IN,\r\n" +
            "\t\t\t\t@PAY_OPTION_IN,\r\n" +
            "\t\t\t\t@APPEAL_F_IN, @APPEAL_DT_IN,\r\n" +
            "\t\t\t\t@OFFICE_ID,\r\n" +
            "\t\t\t\t@PICKUP_LOCATION,\r\n" +
            "\t\t\t\t@ELEC_DELIVERY_TYPE,\r\n" +
            "\t\t\t\t@OVER_LEN_PMT_F,\r\n" +
            "\t\t\t\t@QUAT_PAY_F,\r\n" +
            "\t\t\t\t@PWR_ATTORNEY_F,\r\n" +
            "\t\t\t\t@SRVC_LOCATION,\r\n" +
            "\t\t\t\t@REG_SMART_DT,\r\n" +
            "\t\t\t\t@CNTY_SMART_DT,\r\n" +
            "\t\t\t\t@SALES_SMART_DT,\r\n" +
            "\t\t\t\t@WORKSTATION_ID,\r\n" +
            "\t\t\t\t@LEASE_CONTRACT_F,\r\n" +
            "\t\t\t\t@CASH_DR_ID,\r\n" +
            "\t\t\t\t@PSC_FORM_F,\r\n" +
            "                @ONE_TIME_MAIL_F,\r\n" +
            "                @PORT_LOCATION,\r\n" +
            "                @BADGE_NBR,@MCS150_F)";

        private static String SQL_UP_COR_ORI_SUP = @" UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_SUP 
                    SET  
    	        FINANCIAL_TRANS= @FINANCIAL_TRANS_IN, 
    	        BASE_TRL_FEE_M= @BASE_TRL_FEE_M_IN,
    	        RPL_FEE_OVR_F= @RPL_FEE_OVR_F_IN,
    	        FIRST_HALF_YR_M= @FIRST_HALF_YR_M_IN,
                SECOND_HALF_YR_M= @SECOND_HALF_YR_M_IN,
    	        SUP_NBR_XREF= @SUP_NBR_XREF_IN,
    	        PENALTY_PERCENT= @PENALTY_PERCENT_IN,
    	        MAIL_F= @MAIL_F_IN,
    	        BATCH_CRED_F= @BATCH_CRED_F_IN,
    	        TMP_AUTH_F= @TMP_AUTH_F_IN,
    	        MCS150_F= @MCS150_F,
    	        FED_VEH_USE_TAX_F= @FED_VEH_USE_TAX_F_IN,
    	        BATCH_FEE_F= @BATCH_FEE_F_IN,
    	        VEH_Q= @VEH_IN,
    	        VEH_DEL_Q= @VEH_DEL_IN,
    	        VEH_AMEND_Q= @VEH_AMEND_IN,
    	        MLG_COMMENT= @MLG_COMMENT_IN,
    	        CROSS_XREF= @CROSS_XREF_IN,
    	        RPRNT_COMMENT= @RPRNT_COMMENT_IN,
    	        VEH_FTF_Q= @VEH_FTF_IN,
    	        ADVALOREM_F= @ADVALOREM_F_IN,
    	        NON_USE_F= @NON_USE_F_IN,
    	        DUES_FEE_OVR_F= @DUES_FEE_OVR_F_IN,
    	        NONUSE_FEE_OVR_F= @NONUSE_FEE_OVR_F_IN,
    	        DIST_FEE_OVR_F= @DIST_FEE_OVR_F_IN,
    	        PENALTY_OVR_F= @PENALTY_OVR_F_IN,
    	        LATEPAY_PEN_OVR_F= @LATEPAY_PEN_OVR_F_IN,
    	        SESSION_NBR= @SESSION_NBR_IN,
    	        TMP_AUTH_DAYS_NBR= @TMP_AUTH_DAYS_NBR_IN,
    	        SUP_TYPE_IND= @SUP_TYPE_IND_IN,
    	        SUP_STAT_IND= @SUP_STAT_IND_IN,
    	        OLD_CARRIER_TYPE_IND= @OLD_CARRIER_TYPE_IND_IN,
    	        OLD_COMMDT_CLASS_IND= @OLD_COMMDT_CLASS_IND_IN,
    	        INVOICE_NBR= @INV_NBR_IND_IN,
    	        SUP_EFF_DT= @SUP_EFF_DT_IN,
    	        PAY_RECEIPT_DT= @PAY_RECEIPT_DT_IN,
    	        BILL_RECEIPT_DT= @BILL_RECEIPT_DT_IN,
    	        INVOICE_DT= @INV_DT_IN,
    	        PAYMENT_DT= @PAYMENT_DT_IN,
    	        REMITTED_DT= @REMITTED_DT_IN,
    	        DELIN_LETTER_DT= @DELIN_LETTER_DT_IN, 
    	        TVR_ISSUE_DT= @TVR_ISSUE_DT_IN,
    	        CAB_CARD_ISSUE_DT= @CAB_CARD_ISSUE_DT_IN,
    	        SHIPMENT_DT= @SHIPMENT_DT_IN,
    	        CREATE_TS= @CREATE_TS_IN,
    	        CREATE_USERID= @CREATE_USERID_IN,
    	        LAST_UPD_TS= @LAST_UPD_TS_IN,
    	        LAST_UPD_USERID= @LAST_UPD_USERID_IN,
    	        INVOICE_DELIVERY_F= @INV_DELIVERY_F_IN,
    	        MANUAL_ADJ_AMT= @MANUAL_ADJ_AMT_IN,
    	        MANUAL_ADJ_REASON= @MANUAL_ADJ_REASON_IN,
    	        FEES_OVERRIDE_REASON= @FEES_OVERRIDE_REASON_IN,
    	        SHIP_FEE_OVR_F= @SHIP_FEE_OVR_F_IN,
    	        PREV_INVOICE_NBR= @PREV_INV_NBR_IN,
    	        PREV_INVOICE_DT= @PREV_INV_DT_IN,
    	        UID1= @UID_IN,
    	        PAY_OPTION = @PAY_OPTION_IN, 
                APPEAL_F = @APPEAL_F_IN, 
                APPEAL_DT = @APPEAL_DT_IN,
                OFFICE_ID = @OFFICE_ID,
                PICKUP_LOCATION= @PICKUP_LOCATION,
                ELEC_DELIVERY_TYPE= @ELEC_DELIVERY_TYPE,
                OVER_LEN_PMT_F= @OVER_LEN_PMT_F,
                QUAT_PAY_F = @QUAT_PAY_F,
                PWR_ATTORNEY_F = @PWR_ATTORNEY_F,
                SRVC_LOCATION = @SRVC_LOCATION,
                REG_SMART_DT = @REG_SMART_DT,
                CNTY_SMART_DT = @CNTY_SMART_DT,
                SALES_SMART_DT = @SALES_SMART_DT,
                WORKSTATION_ID= @WORKSTATION_ID,
                LEASE_CONTRACT_F= @LEASE_CONTRACT_F,
                CASH_DR_ID= @CASH_DR_ID,
                PORT_LOCATION= @PORT_LOCATION,
                BADGE_NBR= @BADGE_NBR
                          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                              AND FL_NBR = @FL_NBR_IN  
                              AND FL_EXP_MM = @FL_EXP_MM_IN 
                              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                              AND COR_UID = @COR_UID  
                              AND SUP_NBR = @SUP_NBR_IN ";

        private static String SQL_DEL_COR_ORI_SUP = " DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_SUP 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND COR_UID = @COR_UID_IN  
                     And SUP_NBR = @SUP_NBR_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN ";


        /// <summary>
        /// Filters on COR_UID alone, so it removes every row of one correction across all accounts,
        /// fleets, expiries and supplement numbers. For example, if COR_UID 7 holds supplements 1,
        /// 2 and 3 for one fleet and supplement 1 for another, all four rows go in one statement.
        /// </summary>
        private static String SQL_DEL_COR_ORI_SUP_DETAILS = " DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_SUP WHERE COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Matches on the full six-part key, so at most one row is expected; get reads only the
        /// first row the reader returns.
        /// </summary>
        private static String SQL_GET_COR_ORI_SUP = " SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_SUP 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN ";
        
        /// <summary>
        /// The same filter as the single-row select but without SUP_NBR, so it returns every
        /// supplement of one fleet and expiry within a correction. There is no ORDER BY, so the
        /// database decides the row order.
        /// </summary>
        private static String SQL_GET_COR_ORI_SUP_DETAILS = " SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// SUP_NBR is compared with a strict greater-than, so only supplements numbered after the
        /// given one come back. For example, with supplements 1 to 5 stored and 3 passed in, rows 4
        /// and 5 are returned and 3 is not. There is no ORDER BY here either.
        /// </summary>
        private static String SQL_FETCH_VEH_ID_DETAILS = " SELECT *  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND SUP_NBR > @SUP_NBR_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="daoImpl"></param>
        public CorrectionOriginalSupplementDaoSql(IDao daoImpl) : base()
        {
            // _daoImpl, logger and _isInitialized are not declared in this class, so they come
            // from BasicDao. Every method uses _daoImpl for connections, commands, parameters and
            // typed column reads. A null daoImpl therefore fails at the first
            // getDatabaseConnection call inside each try block and is rethrown through that
            // method's catch.
            this._daoImpl = daoImpl;
            // The logger carries this type, and every method uses it for debug entry and exit
            // lines and for fatal failure messages.
            this.logger = new AppLogger(typeof(CorrectionOriginalSupplementDaoSql));
            // Set only after both the IDao and the logger above have been assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// Method to insert supplement in COR_ORI_SUP Table
        /// </summary>
        /// <param name="correctionOriginalSupplementDto">correctionOriginalSupplementDto</param>
        /// <exception cref="CommonException">CommonException</exception>
        public void insert(CorrectionSupplementDto correctionOriginalSupplementDto)
        {
            // The matching exit message is logged only on success, because the catch block always
            // rethrows.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.insert()");

            // Declared outside the try so the finally block can test each one and release
            // whichever was created before a failure.
            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                // A fresh connection is taken on every call and closed in finally, so nothing is
                // held between calls.
                conn = _daoImpl.getDatabaseConnection();

                // The insert text lists 83 columns with 83 placeholders, one for each parameter
                // setStatement binds.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_ORI_SUP);

                // Passing null is required: setStatement binds parameters only when methodName is
                // null, and any other value would leave the command with no parameters.
                setStatement(null, stmt, correctionOriginalSupplementDto);

                // The affected-row count is discarded. Any database error, such as a constraint
                // violation on the key, is raised here and handled by the catch below.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is written into the log through SerializationUtil.InvokeMethods,
                // followed by the original message, so the values that failed can be seen.
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.insert()-Data[" + SerializationUtil.InvokeMethods(correctionOriginalSupplementDto) + "]" + e.Message);
                // Wraps the failure in a plain Exception, keeping the original as the inner
                // exception and prefixing the method name. Callers see this wrapper type rather
                // than the provider's own exception type.
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.insert()@" + e.Message, e);

            }
            finally
            {
                // The command is disposed before the connection is closed, on success and on
                // failure alike.
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.insert()");
        }

        /// <summary>
        /// Method to bind stmt attributes with dto 
        /// </summary>
        /// <param name="methodName">String</param>
        /// <param name="pStmt">PreparedStatement</param>
        /// <param name="correctionOriginalSupplementDto">CorrectionSupplementDto</param>
        /// <exception cref="CommonException">CommonException</exception>
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionSupplementDto correctionOriginalSupplementDto)
        {

            // Both callers, insert and update, pass null, so this branch is the only path that
            // does any work.
            if (methodName == null)
            {

                // The parameter array is requested with 83 entries, and the index i is
                // post-incremented once per populate call, running 0 to 82 and ending at 83.
                // Adding or removing a column means changing this count to match, or prams2[i++]
                // runs past the array or leaves unfilled entries.
                IDbDataParameter[] prams2 = _daoImpl.CreateIDbDataParameter(pStmt, 83);
                int i = 0;

                // The parameter names must match the placeholders in both the insert and the
                // update text. COR_UID has no _IN suffix, which matches @COR_UID in both
                // statements, whereas delete and the selects use @COR_UID_IN with their own
                // binding.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "COR_UID", correctionOriginalSupplementDto.getCorUid());
                // These key values fill the key columns on insert, and on update they appear only
                // in the WHERE clause.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "ACCOUNT_NBR_IN", correctionOriginalSupplementDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FL_NBR_IN", correctionOriginalSupplementDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FL_EXP_CCYY_IN", correctionOriginalSupplementDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FL_EXP_MM_IN", correctionOriginalSupplementDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SUP_NBR_IN", correctionOriginalSupplementDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FINANCIAL_TRANS_IN", correctionOriginalSupplementDto.getFinancialTrans());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "BASE_TRL_FEE_M_IN", correctionOriginalSupplementDto.getBaseTrlFeeM());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "RPL_FEE_OVR_F_IN", correctionOriginalSupplementDto.getRplFeeOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FIRST_HALF_YR_M_IN", correctionOriginalSupplementDto.getFirstHalfYrM());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SECOND_HALF_YR_M_IN", correctionOriginalSupplementDto.getSecondHaldYrM());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SUP_NBR_XREF_IN", correctionOriginalSupplementDto.getSuppNbrXref());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PENALTY_PERCENT_IN", correctionOriginalSupplementDto.getPenaltyPercent());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "MAIL_F_IN", correctionOriginalSupplementDto.getMailF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "BATCH_CRED_F_IN", correctionOriginalSupplementDto.getBatchCredF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "TMP_AUTH_F_IN", correctionOriginalSupplementDto.getTempAuthF());
                // MCS150_F is bound at this position, ahead of HUVT_F, although it is the last
                // column in the insert list. The array order here does not follow the column order
                // of the SQL text, and each entry carries the placeholder name it fills.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "MCS150_F", correctionOriginalSupplementDto.getMcs150F());
                // HuvtF is read as a property rather than through a getter. Its placeholder exists
                // only in the insert statement, so update does not change this column.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "HUVT_F", correctionOriginalSupplementDto.HuvtF);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FED_VEH_USE_TAX_F_IN", correctionOriginalSupplementDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "BATCH_FEE_F_IN", correctionOriginalSupplementDto.getBatchFeeF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "VEH_IN", correctionOriginalSupplementDto.getVehQ());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "VEH_DEL_IN", correctionOriginalSupplementDto.getVehDeleteQ());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "VEH_AMEND_IN", correctionOriginalSupplementDto.getVehAmendQ());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "MLG_COMMENT_IN", correctionOriginalSupplementDto.getMlgComment());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CROSS_XREF_IN", correctionOriginalSupplementDto.getCrossXref());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "RPRNT_COMMENT_IN", correctionOriginalSupplementDto.getRprntComment());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "VEH_FTF_IN", correctionOriginalSupplementDto.getVehFtfQ());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "ADVALOREM_F_IN", correctionOriginalSupplementDto.getAdvarolemF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "NON_USE_F_IN", correctionOriginalSupplementDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "DUES_FEE_OVR_F_IN", correctionOriginalSupplementDto.getDuesFeeOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "NONUSE_FEE_OVR_F_IN", correctionOriginalSupplementDto.getNonuseFeeOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "DIST_FEE_OVR_F_IN", correctionOriginalSupplementDto.getDistFeeOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PENALTY_OVR_F_IN", correctionOriginalSupplementDto.getPenaltyOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "LATEPAY_PEN_OVR_F_IN", correctionOriginalSupplementDto.getLatepayPenOverF());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SESSION_NBR_IN", correctionOriginalSupplementDto.getSessionNbr());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "TMP_AUTH_DAYS_NBR_IN", correctionOriginalSupplementDto.getTempAuthDaysNbr());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SUP_TYPE_IND_IN", correctionOriginalSupplementDto.getSuppTypeInd());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SUP_STAT_IND_IN", correctionOriginalSupplementDto.getSuppStateInd());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "OLD_CARRIER_TYPE_IND_IN", correctionOriginalSupplementDto.getOldCarrierTypeInd());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "OLD_COMMDT_CLASS_IND_IN", correctionOriginalSupplementDto.getOldCommdtClassInd());
                // The placeholder INV_NBR_IND_IN fills the INVOICE_NBR column in both statements,
                // and rsToDto reads INVOICE_NBR back through setInvoiceNbrInd.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "INV_NBR_IND_IN", correctionOriginalSupplementDto.getInvoiceNbrInd());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SUP_EFF_DT_IN", correctionOriginalSupplementDto.getSuppEffDate());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PAY_RECEIPT_DT_IN", correctionOriginalSupplementDto.getPayReceiptDt());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "BILL_RECEIPT_DT_IN", correctionOriginalSupplementDto.getBillReceiptD());
                // INV_DT_IN fills the INVOICE_DT column; on read, INVOICE_DT goes back through
                // setInvoiceD.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "INV_DT_IN", correctionOriginalSupplementDto.getInvoiceD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PAYMENT_DT_IN", correctionOriginalSupplementDto.getPaymentD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "REMITTED_DT_IN", correctionOriginalSupplementDto.getRemmitedD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "DELIN_LETTER_DT_IN", correctionOriginalSupplementDto.getDelinLetterD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "TVR_ISSUE_DT_IN", correctionOriginalSupplementDto.getTvrIssueD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CAB_CARD_ISSUE_DT_IN", correctionOriginalSupplementDto.getCabCardIssD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SHIPMENT_DT_IN", correctionOriginalSupplementDto.getShipmentD());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CREATE_TS_IN", correctionOriginalSupplementDto.getCreateTS());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CREATE_USERID_IN", correctionOriginalSupplementDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "LAST_UPD_TS_IN", correctionOriginalSupplementDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "LAST_UPD_USERID_IN", correctionOriginalSupplementDto.getLastUpdUserId());
                // The getRadio value is stored in INVOICE_DELIVERY_F, and rsToDto returns that
                // column through setRadio.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "INV_DELIVERY_F_IN", correctionOriginalSupplementDto.getRadio());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "MANUAL_ADJ_AMT_IN", correctionOriginalSupplementDto.getManualAdjAmt());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "MANUAL_ADJ_REASON_IN", correctionOriginalSupplementDto.getManualAdjReason());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "FEES_OVERRIDE_REASON_IN", correctionOriginalSupplementDto.getFeesOverrideReason());
                // The getShipChk value is stored in SHIP_FEE_OVR_F.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SHIP_FEE_OVR_F_IN", correctionOriginalSupplementDto.getShipChk());
                // PREV_INV_NBR_IN and PREV_INV_DT_IN fill the PREV_INVOICE_NBR and PREV_INVOICE_DT
                // columns.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PREV_INV_NBR_IN", correctionOriginalSupplementDto.getPrevInvNo());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PREV_INV_DT_IN", correctionOriginalSupplementDto.getPrevInvDate());
                // UID_IN fills the UID1 column, which is read back through setUId; it is separate
                // from COR_UID.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "UID_IN", correctionOriginalSupplementDto.getUId());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PAY_OPTION_IN", correctionOriginalSupplementDto.getPaymentOption());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "APPEAL_F_IN", correctionOriginalSupplementDto.getAPPEAL_F());
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "APPEAL_DT_IN", correctionOriginalSupplementDto.getAppealDate());
                // From here on the DTO is read through properties rather than get methods, and the
                // placeholder names have no _IN suffix.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "OFFICE_ID", correctionOriginalSupplementDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PICKUP_LOCATION", correctionOriginalSupplementDto.PickupLocation);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "ELEC_DELIVERY_TYPE", correctionOriginalSupplementDto.ElecDeliveryType);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "OVER_LEN_PMT_F", correctionOriginalSupplementDto.OverLengthPermit);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "QUAT_PAY_F", correctionOriginalSupplementDto.QuatPaymF);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PWR_ATTORNEY_F", correctionOriginalSupplementDto.PwrAttorneyF);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SRVC_LOCATION", correctionOriginalSupplementDto.SrvcLocation);
                // AAVTSmartDt is written to the REG_SMART_DT column and read back into the same
                // property.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "REG_SMART_DT", correctionOriginalSupplementDto.AAVTSmartDt);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CNTY_SMART_DT", correctionOriginalSupplementDto.CntySmartDt);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "SALES_SMART_DT", correctionOriginalSupplementDto.SalesSmartDt);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "WORKSTATION_ID", correctionOriginalSupplementDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "LEASE_CONTRACT_F", correctionOriginalSupplementDto.LeaseContractF);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "CASH_DR_ID", correctionOriginalSupplementDto.CashDrawID);
                // PSCForm4 goes to PSC_FORM_F. Like ONE_TIME_MAIL_F on the next line, its
                // placeholder appears only in the insert text, so these values are written on
                // insert and left as stored on update.
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PSC_FORM_F", correctionOriginalSupplementDto.PSCForm4);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "ONE_TIME_MAIL_F", correctionOriginalSupplementDto.OneTimeMailFlag);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "PORT_LOCATION", correctionOriginalSupplementDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(prams2[i++], "BADGE_NBR", correctionOriginalSupplementDto.BadgeNumber);
                // All 83 parameters are attached to the command at once, after every entry has
                // been filled. The insert uses all of them; the update text references 80.
                _daoImpl.AddRange(pStmt, prams2);
            }

        }

        /// <summary>
        /// Method to Update  Supplement in COR_ORI_SUP Table
        /// </summary>
        /// <param name="correctionOriginalSupplementDto">correctionOriginalSupplementDto</param>
        /// <exception cref="CommonException">CommonException</exception>
        public void update(CorrectionSupplementDto correctionOriginalSupplementDto)
        {
            // Like insert, the exit message is logged only when the statement succeeds.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.update()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                // A fresh connection is taken on every call and closed in finally.
                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_ORI_SUP);
                // The same 83 values as insert are bound here. The six key values from the DTO
                // select the row through the WHERE clause, and the rest feed the SET list.
                setStatement(null, stmt, correctionOriginalSupplementDto);
                // The affected-row count is not checked. If no row matches the DTO's key, nothing
                // changes and no error is raised here, so an update cannot stand in for an insert.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The failing DTO is serialised into the log, as in insert.
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.update()-Data[" + SerializationUtil.InvokeMethods(correctionOriginalSupplementDto) + "]" + e.Message);
                // The original error is kept as the inner exception of the rethrown Exception.
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.update()@" + e.Message, e);

            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.update()");
        }

        /// <summary>
        /// Method to Delete Supplement in COR_ORI_SUP Table
        /// </summary>
        /// <param name="accountNbr">int</param>
        /// <param name="fltNbr">short</param>
        /// <param name="fltExpCcYy">short</param>
        /// <param name="corUid">int</param>
        /// <param name="suppNbr">short</param>
        /// <param name="fltExpMm">short</param>
        /// <exception cref="CommonException">CommonException</exception>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, int corUid, short suppNbr, short fltExpMm)
        {
            // The exit message is reached only when the delete succeeds.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.delete()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            // The map is filled before the try so the catch can log the inputs. Its camel-case
            // keys are only labels in the log text and are not the SQL parameter names.
            Dictionary<String, Object> parameterValueMap = new Dictionary<String, Object>();
            parameterValueMap.Add("accountNbr", accountNbr);
            parameterValueMap.Add("fltNbr", fltNbr);
            parameterValueMap.Add("fltExpCcYy", fltExpCcYy);
            parameterValueMap.Add("corUid", corUid);
            parameterValueMap.Add("suppNbr", suppNbr);
            parameterValueMap.Add("fltExpMm", fltExpMm);


            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_SUP);

                // Six parameters are filled at fixed indices, in the same order as the conditions
                // in the delete's WHERE clause.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(stmt, 6);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                // The name COR_UID_IN matches the delete text. Binding the name COR_UID used by
                // setStatement here would leave the placeholder unfilled.
                _daoImpl.PopulateIDbDataParameter(prams[3], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(prams[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(prams[5], "FL_EXP_MM_IN", fltExpMm);

                _daoImpl.AddRange(stmt, prams);

                // Removes at most the one row with this key. Zero rows deleted is not reported.
                stmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // The six inputs are logged through SerializationUtil.GiveStringOfParas instead of
                // a DTO.
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.delete()-Data[" + SerializationUtil.GiveStringOfParas(parameterValueMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.delete()@" + e.Message, e);
            }

            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.delete()");
        }

        /// <summary>
        /// Method to delete initial values of cor_uid from cor_ori_sup table
        /// </summary>
        /// <param name="corUid">corUid</param>
        /// <exception cref="CommonException">CommonException</exception>
        public void deleteInitialValues(int corUid)
        {
            // The exit message is reached only on success.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.deleteInitialValues()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            Dictionary<String, Object> parameterValueMap = new Dictionary<String, Object>();
            // Used only for the log message if the delete fails.
            parameterValueMap.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_SUP_DETAILS);

                // A single parameter: the correction UID is the statement's only filter.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(stmt, 1);

                _daoImpl.PopulateIDbDataParameter(prams[0], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, prams);

                // Clears every row for the correction UID at once. For example, a UID with twelve
                // stored supplements across two fleets loses all twelve rows in this one call.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(parameterValueMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.deleteInitialValues()@" + e.Message, e);
            }

            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.deleteInitialValues()");
        }

        /// <summary>
        /// Method to get Supplement in COR_ORI_SUP Table
        /// </summary>        
        /// <param name="accountNbr">int</param>
        /// <param name="fltNbr">short</param>
        /// <param name="fltExpCcYy">short</param>
        /// <param name="fltExpMm">short</param>
        /// <param name="supNbr">short</param>
        /// <param name="corUid">int</param>
        /// <returns>CorrectionSupplementDto</returns>
        /// <exception cref="CommonException">CommonException</exception>
        public CorrectionSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int corUid)
        {
            // The exit message is logged only when the read succeeds.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Stays null unless a row is read, which is what the method returns when nothing
            // matches.
            CorrectionSupplementDto supplementDto = null;

            Dictionary<String, Object> parameterValueMap = new Dictionary<String, Object>();
            parameterValueMap.Add("accountNbr", accountNbr);
            parameterValueMap.Add("fltNbr", fltNbr);
            parameterValueMap.Add("fltExpCcYy", fltExpCcYy);
            parameterValueMap.Add("corUid", corUid);
            parameterValueMap.Add("suppNbr", supNbr);
            parameterValueMap.Add("fltExpMm", fltExpMm);

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_ORI_SUP);

                // Six parameters in the same order as the select's WHERE conditions, with
                // COR_UID_IN last.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(stmt, 6);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(prams[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(prams[5], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, prams);

                // The reader is released in finally before the command and the connection.
                rs = stmt.ExecuteReader();

                // An if rather than a loop: only the first returned row is converted, and any
                // further rows are ignored.
                if (rs.Read())
                {
                    supplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(parameterValueMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.get()@" + e.Message, e);
            }

            finally
            {
                // The reader is closed first because it holds the command and the connection while
                // open.
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.get()");
            // Returns null when no row matches the six key values, so callers must check before
            // use.
            return supplementDto;
        }

        /// <summary>
        /// Method to get Supplement Details in COR_ORI_SUP Table
        /// </summary>        
        /// <param name="accountNbr">int</param>
        /// <param name="fltNbr">short</param>
        /// <param name="fltExpCcYy">short</param>
        /// <param name="fltExpMm">short</param>
        /// <param name="corUid">int</param>
        /// <returns>CorrectionSupplementDto[]</returns>
        /// <exception cref="CommonException">CommonException</exception>
        public CorrectionSupplementDto[] getSupDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            // The exit message is reached only when the read succeeds.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.getSupDetails()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Reused for each row; every pass of the loop stores a new DTO from rsToDto.
            CorrectionSupplementDto supplementDto = null;

            // Starts empty, so a lookup with no matching rows returns an empty array rather than
            // null.
            List<CorrectionSupplementDto> supplementDtoList = new List<CorrectionSupplementDto>();

            Dictionary<String, Object> parameterValueMap = new Dictionary<String, Object>();
            parameterValueMap.Add("accountNbr", accountNbr);
            parameterValueMap.Add("fltNbr", fltNbr);
            parameterValueMap.Add("fltExpCcYy", fltExpCcYy);
            parameterValueMap.Add("corUid", corUid);
            parameterValueMap.Add("fltExpMm", fltExpMm);

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_ORI_SUP_DETAILS);

                // Five parameters: the full key except the supplement number.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(stmt, 5);

                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(prams[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, prams);

                rs = stmt.ExecuteReader();

                // One DTO is built per row, in the order the database returns them.
                while (rs.Read())
                {
                    supplementDto = rsToDto(rs);
                    supplementDtoList.Add(supplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalSupplementDaoSql.getSupDetails()-Data[" + SerializationUtil.GiveStringOfParas(parameterValueMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.getSupDetails()@" + e.Message, e);
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.getSupDetails()");
            // The list is copied into an array for the caller; it is empty when nothing matched.
            return supplementDtoList.ToArray();
        }

        /// <summary>
        /// This method converts a ResultSet to a CorrectionSupplementDto
        /// </summary>
        /// <param name="rs">IDataReader</param>
        /// <returns>CorrectionSupplementDto</returns>
        /// <exception cref="CommonException">CommonException</exception> 
        public CorrectionSupplementDto rsToDto(IDataReader rs)
        {

            // Returns null only when the reader itself is null. Otherwise it converts the reader's
            // current row, so the caller must already have called Read and got true. Columns are
            // read by name, which fits the SELECT * queries above.
            CorrectionSupplementDto correctionOriginalSupplementDto = null;
            if (rs != null)
            {
                correctionOriginalSupplementDto = new CorrectionSupplementDto();

                // Each column goes through a typed getter on IDao. How a database NULL is turned
                // into an int, short, decimal, string or DateTime is decided there, not here.
                correctionOriginalSupplementDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));

                // Account number is read as an int; the fleet number, expiry year and month, and
                // supplement number below are read as shorts, matching the parameter types of the
                // lookup methods.
                int accountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                correctionOriginalSupplementDto.setAccountNbr(accountNo);

                short fleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionOriginalSupplementDto.setFltNbr(fleetNo);

                short fleetExpCycle = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionOriginalSupplementDto.setFltExpCcYy(fleetExpCycle);

                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionOriginalSupplementDto.setFltExpMm(fltExpMm);

                short suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                correctionOriginalSupplementDto.setSuppNbr(suppNbr);
                // FINANCIAL_TRANS is read as an int; the fee and half-year amounts that follow are
                // decimals, and the _F columns are strings.
                correctionOriginalSupplementDto.setFinancialTrans(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
                correctionOriginalSupplementDto.setBaseTrlFeeM(_daoImpl.getDecimalValue(rs, "BASE_TRL_FEE_M"));
                correctionOriginalSupplementDto.setRplFeeOverF(_daoImpl.getStringValue(rs, "RPL_FEE_OVR_F"));
                correctionOriginalSupplementDto.setFirstHalfYrM(_daoImpl.getDecimalValue(rs, "FIRST_HALF_YR_M"));
                correctionOriginalSupplementDto.setSecondHaldYrM(_daoImpl.getDecimalValue(rs, "SECOND_HALF_YR_M"));
                // SUP_NBR_XREF is read as a short, while CROSS_XREF further down is read as an
                // int.
                correctionOriginalSupplementDto.setSuppNbrXref(_daoImpl.getShortValue(rs, "SUP_NBR_XREF"));
                correctionOriginalSupplementDto.setPenaltyPercent(_daoImpl.getDecimalValue(rs, "PENALTY_PERCENT"));
                correctionOriginalSupplementDto.setMailF(_daoImpl.getStringValue(rs, "MAIL_F"));
                correctionOriginalSupplementDto.setBatchCredF(_daoImpl.getStringValue(rs, "BATCH_CRED_F"));
                correctionOriginalSupplementDto.setTempAuthF(_daoImpl.getStringValue(rs, "TMP_AUTH_F"));
                correctionOriginalSupplementDto.setMcs150F(_daoImpl.getStringValue(rs, "MCS150_F"));
                correctionOriginalSupplementDto.setFedVehUseTaxF(_daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F"));
                correctionOriginalSupplementDto.setBatchFeeF(_daoImpl.getStringValue(rs, "BATCH_FEE_F"));
                // The vehicle count columns (VEH_Q, VEH_DEL_Q, VEH_AMEND_Q and VEH_FTF_Q) are read
                // as shorts.
                correctionOriginalSupplementDto.setVehQ(_daoImpl.getShortValue(rs, "VEH_Q"));
                correctionOriginalSupplementDto.setVehDeleteQ(_daoImpl.getShortValue(rs, "VEH_DEL_Q"));
                correctionOriginalSupplementDto.setVehAmendQ(_daoImpl.getShortValue(rs, "VEH_AMEND_Q"));
                correctionOriginalSupplementDto.setMlgComment(_daoImpl.getStringValue(rs, "MLG_COMMENT"));
                correctionOriginalSupplementDto.setCrossXref(_daoImpl.getIntValue(rs, "CROSS_XREF"));
                correctionOriginalSupplementDto.setRprntComment(_daoImpl.getStringValue(rs, "RPRNT_COMMENT"));
                correctionOriginalSupplementDto.setVehFtfQ(_daoImpl.getShortValue(rs, "VEH_FTF_Q"));
                correctionOriginalSupplementDto.setAdvarolemF(_daoImpl.getStringValue(rs, "ADVALOREM_F"));
                correctionOriginalSupplementDto.setNonUseF(_daoImpl.getStringValue(rs, "NON_USE_F"));
                correctionOriginalSupplementDto.setDuesFeeOverF(_daoImpl.getStringValue(rs, "DUES_FEE_OVR_F"));
                correctionOriginalSupplementDto.setNonuseFeeOverF(_daoImpl.getStringValue(rs, "NONUSE_FEE_OVR_F"));
                correctionOriginalSupplementDto.setDistFeeOverF(_daoImpl.getStringValue(rs, "DIST_FEE_OVR_F"));
                correctionOriginalSupplementDto.setPenaltyOverF(_daoImpl.getStringValue(rs, "PENALTY_OVR_F"));
                correctionOriginalSupplementDto.setLatepayPenOverF(_daoImpl.getStringValue(rs, "LATEPAY_PEN_OVR_F"));
                // SESSION_NBR is read as an int, and TMP_AUTH_DAYS_NBR on the next lines as a
                // short.
                int sessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                correctionOriginalSupplementDto.setSessionNbr(sessionNbr);
                correctionOriginalSupplementDto.setTempAuthDaysNbr(_daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR"));
                String suppTypeInd = _daoImpl.getStringValue(rs, "SUP_TYPE_IND");
                correctionOriginalSupplementDto.setSuppTypeInd(suppTypeInd);
                String suppStateInd = _daoImpl.getStringValue(rs, "SUP_STAT_IND");
                correctionOriginalSupplementDto.setSuppStateInd(suppStateInd);
                correctionOriginalSupplementDto.setOldCarrierTypeInd(_daoImpl.getStringValue(rs, "OLD_CARRIER_TYPE_IND"));
                correctionOriginalSupplementDto.setOldCommdtClassInd(_daoImpl.getStringValue(rs, "OLD_COMMDT_CLASS_IND"));
                // The INVOICE_NBR column is stored through setInvoiceNbrInd, the reverse of the
                // INV_NBR_IND_IN binding in setStatement.
                correctionOriginalSupplementDto.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
                // Every _DT and _TS column is read as a DateTime through getDateTimeValue.
                DateTime supEffDate = _daoImpl.getDateTimeValue(rs, "SUP_EFF_DT");
                correctionOriginalSupplementDto.setSuppEffDate(supEffDate);
                correctionOriginalSupplementDto.setPayReceiptDt(_daoImpl.getDateTimeValue(rs, "PAY_RECEIPT_DT"));
                correctionOriginalSupplementDto.setBillReceiptD(_daoImpl.getDateTimeValue(rs, "BILL_RECEIPT_DT"));
                correctionOriginalSupplementDto.setInvoiceD(_daoImpl.getDateTimeValue(rs, "INVOICE_DT"));
                correctionOriginalSupplementDto.setPaymentD(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
                correctionOriginalSupplementDto.setRemmitedD(_daoImpl.getDateTimeValue(rs, "REMITTED_DT"));
                correctionOriginalSupplementDto.setDelinLetterD(_daoImpl.getDateTimeValue(rs, "DELIN_LETTER_DT"));
                correctionOriginalSupplementDto.setTvrIssueD(_daoImpl.getDateTimeValue(rs, "TVR_ISSUE_DT"));
                correctionOriginalSupplementDto.setCabCardIssD(_daoImpl.getDateTimeValue(rs, "CAB_CARD_ISSUE_DT"));
                correctionOriginalSupplementDto.setShipmentD(_daoImpl.getDateTimeValue(rs, "SHIPMENT_DT"));
                correctionOriginalSupplementDto.setCreateTS(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
                correctionOriginalSupplementDto.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
                correctionOriginalSupplementDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                correctionOriginalSupplementDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // The INVOICE_DELIVERY_F column fills the DTO through setRadio, the reverse of
                // getRadio in setStatement.
                correctionOriginalSupplementDto.setRadio(_daoImpl.getStringValue(rs, "INVOICE_DELIVERY_F"));
                correctionOriginalSupplementDto.setManualAdjAmt(_daoImpl.getDecimalValue(rs, "MANUAL_ADJ_AMT"));
                correctionOriginalSupplementDto.setManualAdjReason(_daoImpl.getStringValue(rs, "MANUAL_ADJ_REASON"));
                correctionOriginalSupplementDto.setFeesOverrideReason(_daoImpl.getStringValue(rs, "FEES_OVERRIDE_REASON"));
                // SHIP_FEE_OVR_F goes back through setShipChk.
                correctionOriginalSupplementDto.setShipChk(_daoImpl.getStringValue(rs, "SHIP_FEE_OVR_F"));
                correctionOriginalSupplementDto.setPrevInvNo(_daoImpl.getIntValue(rs, "PREV_INVOICE_NBR"));
                correctionOriginalSupplementDto.setPrevInvDate(_daoImpl.getDateTimeValue(rs, "PREV_INVOICE_DT"));
                // UID1 is read as an int into setUId.
                correctionOriginalSupplementDto.setUId(_daoImpl.getIntValue(rs, "UID1"));
                correctionOriginalSupplementDto.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                correctionOriginalSupplementDto.setAPPEAL_F(_daoImpl.getStringValue(rs, "APPEAL_F"));
                correctionOriginalSupplementDto.setAppealDate(_daoImpl.getDateTimeValue(rs, "APPEAL_DT"));
                // From here on the values are assigned to properties, mirroring the property reads
                // in setStatement.
                correctionOriginalSupplementDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                correctionOriginalSupplementDto.PickupLocation = _daoImpl.getStringValue(rs, "PICKUP_LOCATION");
                correctionOriginalSupplementDto.ElecDeliveryType = _daoImpl.getStringValue(rs, "ELEC_DELIVERY_TYPE");
                correctionOriginalSupplementDto.OverLengthPermit = _daoImpl.getStringValue(rs, "OVER_LEN_PMT_F");
                correctionOriginalSupplementDto.QuatPaymF = _daoImpl.getStringValue(rs, "QUAT_PAY_F");
                correctionOriginalSupplementDto.PwrAttorneyF = _daoImpl.getStringValue(rs, "PWR_ATTORNEY_F");
                correctionOriginalSupplementDto.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                // REG_SMART_DT is loaded into AAVTSmartDt, the same property setStatement writes
                // to that column.
                correctionOriginalSupplementDto.AAVTSmartDt = _daoImpl.getDateTimeValue(rs, "REG_SMART_DT");
                correctionOriginalSupplementDto.CntySmartDt = _daoImpl.getDateTimeValue(rs, "CNTY_SMART_DT");
                correctionOriginalSupplementDto.SalesSmartDt = _daoImpl.getDateTimeValue(rs, "SALES_SMART_DT");
                correctionOriginalSupplementDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                correctionOriginalSupplementDto.LeaseContractF = _daoImpl.getStringValue(rs, "LEASE_CONTRACT_F");
                // CASH_DR_ID is read as an int; the other location and identifier columns around
                // it are read as strings.
                correctionOriginalSupplementDto.CashDrawID = _daoImpl.getIntValue(rs, "CASH_DR_ID");
                correctionOriginalSupplementDto.PSCForm4 = _daoImpl.getStringValue(rs, "PSC_FORM_F");
                correctionOriginalSupplementDto.OneTimeMailFlag = _daoImpl.getStringValue(rs, "ONE_TIME_MAIL_F");
                correctionOriginalSupplementDto.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                correctionOriginalSupplementDto.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
            }
            // Returns a filled DTO, or null when the reader passed in was null.
            return correctionOriginalSupplementDto;

        }

        /// <summary>
        /// Method to fetch sub supp details based on veh id parameters.
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpYear">fleetExpYear</param>
        /// <param name="fltExpMm">month</param>
        /// <param name="suppNo">suppNo</param>
        /// <param name="corUid">corUid</param>
        /// <returns>CorrectionSupplementDto[]</returns>
        /// <exception cref="CommonException">CommonException</exception>
        public CorrectionSupplementDto[] fetchDoSubsequentSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, int corUid)
        {
            // The exit message is logged only when the read succeeds.
            logger.debug("Entering CorrectionOriginalSupplementDaoSql.fetchDoSubsequentSuppDetails()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            // Starts empty, so the method returns an empty array when no later supplements exist.
            List<CorrectionSupplementDto> correctionOriginalSupplementDtoList = new List<CorrectionSupplementDto>();

            // Logging labels only; the suppNbr entry records the lower bound that was passed in.
            Dictionary<String, Object> parameterValueMap = new Dictionary<String, Object>();
            parameterValueMap.Add("accountNbr", accountNo);
            parameterValueMap.Add("fltNbr", fleetNo);
            parameterValueMap.Add("fltExpCcYy", fleetExpYear);
            parameterValueMap.Add("corUid", corUid);
            parameterValueMap.Add("suppNbr", suppNo);
            parameterValueMap.Add("fltExpMm", fltExpMm);

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_VEH_ID_DETAILS);

                // Six parameters in the order of the WHERE conditions; the supplement number
                // serves as an exclusive lower bound, not an equality.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(prams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(prams[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(prams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(prams[3], "FL_EXP_MM_IN", fltExpMm);
                // With suppNo 0, every supplement numbered 1 or higher for the fleet and
                // correction is returned.
                _daoImpl.PopulateIDbDataParameter(prams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(prams[5], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, prams);
                rs = stmt.ExecuteReader();

                // One DTO per row, in the order the database returns them, since the query has no
                // ORDER BY.
                while (rs.Read())
                {
                    CorrectionSupplementDto supDto = new CorrectionSupplementDto();
                    // The DTO comes entirely from rsToDto, which builds its own instance.
                    supDto = rsToDto(rs);
                    correctionOriginalSupplementDtoList.Add(supDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in CorrectionOriginalSupplementDaoSql.fetchDoSubsequentSuppDetails()-Data[" + SerializationUtil.GiveStringOfParas(parameterValueMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalSupplementDaoSql.fetchDoSubsequentSuppDetails() @ " + e.Message, e);
            }

            finally
            {
                // In this method the connection is closed before the command is disposed; the
                // reader is still closed first.
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting CorrectionOriginalSupplementDaoSql.fetchDoSubsequentSuppDetails()");
            // The list is returned as an array, empty when no later supplement numbers exist.
            return correctionOriginalSupplementDtoList.ToArray();
        }
    }
}
