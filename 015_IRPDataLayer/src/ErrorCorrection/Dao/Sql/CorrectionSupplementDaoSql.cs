/*
 * Stores and reads rows of the MCS_IR_COR_SUP table in the SCHEMA_TRANS schema, converting between
 * those rows and CorrectionSupplementDto objects. Each database method gets its own connection
 * from the injected IDao, builds a command from one of the static SQL strings, binds parameters
 * through IDao helpers, runs it, and closes the command and connection in a finally block. insert
 * and update share setStatement, which binds one set of 82 values that fits both the INSERT and
 * the UPDATE text. The reads share rsToDto, and each keeps only the first row returned. A row is
 * keyed by COR_UID, account number, fleet number, expiry year and month, and supplement number,
 * and the fetch and delete methods match on different subsets of that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionSupplementDao on top of BasicDao. The class holds only SQL text and the
    /// column-to-DTO mapping, and works through the System.Data interfaces, with every connection,
    /// command, parameter and column read obtained from the IDao stored in _daoImpl.
    /// </summary>
    public class CorrectionSupplementDaoSql : BasicDao, CorrectionSupplementDao
    {
        /*
         Constructor
         */
        public CorrectionSupplementDaoSql(IDao daoImpl)
        {
            // Every method except the constructor calls through this IDao, so it must not be null;
            // the constructor stores it without checking.
            _daoImpl = daoImpl;
            // The logger writes a debug line on entry to and exit from each database method, and a
            // fatal line with the input values when one fails.
            logger = new AppLogger(typeof(CorrectionSupplementDaoSql));
            _isInitialized = true;
        }

        /*
         INSERT Statement
         */
        private static string SQL_IN_COR_SUP =
            " INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
                    (COR_UID
                    ,ACCOUNT_NBR                                    
                    ,FL_NBR                                         
                    ,FL_EXP_CCYY                                    
                    ,FL_EXP_MM                                      
                    ,SUP_NBR                                        
                    ,FINANCIAL_TRANS                                
                    ,BASE_TRL_FEE_M                                 
                    ,RPL_FEE_OVR_F                                  
                    ,FIRST_HALF_YR_M                                
                    ,SECOND_HALF_YR_M                               
                    ,SUP_NBR_XREF                                   
                    ,PENALTY_PERCENT                                
                    ,MAIL_F                                         
                    ,BATCH_CRED_F                                     
                    ,TMP_AUTH_F                                     
                    ,MCS150_F                                       
                    ,FED_VEH_USE_TAX_F                              
                    ,BATCH_FEE_F                                    
                    ,VEH_Q                                            
                    ,VEH_DEL_Q                                        
                    ,VEH_AMEND_Q                                      
                    ,MLG_COMMENT                                    
                    ,CROSS_XREF                                     
                    ,RPRNT_COMMENT                                  
                    ,VEH_FTF_Q                                        
                    ,ADVALOREM_F                                    
                    ,NON_USE_F                                      
                    ,DUES_FEE_OVR_F                                 
                    ,NONUSE_FEE_OVR_F                               
                    ,DIST_FEE_OVR_F                                 
                    ,PENALTY_OVR_F                                  
                    ,LATEPAY_PEN_OVR_F                              
                    ,SESSION_NBR                                    
                    ,TMP_AUTH_DAYS_NBR                              
                    ,SUP_TYPE_IND                                   
                    ,SUP_STAT_IND                                   
                    ,OLD_CARRIER_TYPE_IND                           
                    ,OLD_COMMDT_CLASS_IND                           
                    ,INVOICE_NBR                                    
                    ,SUP_EFF_DT                                     
                    ,PAY_RECEIPT_DT                                 
                    ,BILL_RECEIPT_DT                                
                    ,INVOICE_DT                                         
                    ,PAYMENT_DT                                     
                    ,REMITTED_DT                                    
                    ,DELIN_LETTER_DT                                
                    ,TVR_ISSUE_DT                                   
                    ,CAB_CARD_ISSUE_DT                              
                    ,SHIPMENT_DT                                    
                    ,CREATE_TS                                      
                    ,CREATE_USERID                                  
                    ,LAST_UPD_TS                                    
                    ,LAST_UPD_USERID                                
                    ,INVOICE_DELIVERY_F                                 
                    ,MANUAL_ADJ_AMT                                 
                    ,MANUAL_ADJ_REASON                              
                    ,FEES_OVERRIDE_REASON                           
                    ,SHIP_FEE_OVR_F                                 
                    ,PREV_INVOICE_NBR                                   
                    ,PREV_INVOICE_DT                                    
                    ,UID1                                          
                    ,PAY_OPTION                                     
                    ,APPEAL_F                                       
                    ,APPEAL_DT
                    ,OFFICE_ID
                    ,PICKUP_LOCATION
                    ,ELEC_DELIVERY_TYPE
                    ,OVER_LEN_PMT_F
                    ,QUAT_PAY_F
                    ,PWR_ATTORNEY_F
                    ,SRVC_LOCATION
                    ,REG_SMART_DT
                    ,CNTY_SMART_DT
                    ,SALES_SMART_DT
                    ,WORKSTATION_ID
                    ,LEASE_CONTRACT_F
                    ,CASH_DR_ID,
                    PSC_FORM_F,
                    ONE_TIME_MAIL_F,
                    PORT_LOCATION,
                    BADGE_NBR)                                     
            VALUES                                                   
                    ( @COR_UID
                    , @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@FINANCIAL_TRANS_IN,
				@BASE_TRL_FEE_M_IN,
				@RPL_FEE_OVR_F_IN,
				@FIRST_HALF_YR_M_IN,
				@SECOND_HALF_YR_M_IN,
				@SUP_NBR_XREF_IN,
				@PENALTY_PERCENT_IN,
				@MAIL_F_IN,
				@BATCH_CRED_F_IN,
				@TMP_AUTH_F_IN,
				@MCS150_F,
				@FED_VEH_USE_TAX_F_IN,
				@BATCH_FEE_F_IN,
				@VEH_IN,
				@VEH_DEL_IN,
				@VEH_AMEND_IN,
				@MLG_COMMENT_IN,
				@CROSS_XREF_IN,
				@RPRNT_COMMENT_IN,
				@VEH_FTF_IN,
				@ADVALOREM_F_IN,
				@NON_USE_F_IN,
				@DUES_FEE_OVR_F_IN,
				@NONUSE_FEE_OVR_F_IN,
				@DIST_FEE_OVR_F_IN,
				@PENALTY_OVR_F_IN,
				@LATEPAY_PEN_OVR_F_IN,
				@SESSION_NBR_IN,
				@TMP_AUTH_DAYS_NBR_IN,
				@SUP_TYPE_IND_IN,
				@SUP_STAT_IND_IN,
				@OLD_CARRIER_TYPE_IND_IN,
				@OLD_COMMDT_CLASS_IND_IN,
				@INV_NBR_IND_IN,
				@SUP_EFF_DT_IN,
				@PAY_RECEIPT_DT_IN,
				@BILL_RECEIPT_DT_IN,
				@INV_DT_IN,
				@PAYMENT_DT_IN,
				@REMITTED_DT_IN,
				@DELIN_LETTER_DT_IN,
				@TVR_ISSUE_DT_IN,
				@CAB_CARD_ISSUE_DT_IN,
				@SHIPMENT_DT_IN,
				@CREATE_TS_IN,
				@CREATE_USERID_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@INV_DELIVERY_F_IN,
				@MANUAL_ADJ_AMT_IN,
				@MANUAL_ADJ_REASON_IN,
				@FEES_OVERRIDE_REASON_IN,
				@SHIP_FEE_OVR_F_IN,
				@PREV_INV_NBR_IN,
				@PREV_INV_DT_IN,
				@UID_IN,
				@PAY_OPTION_IN,
				@APPEAL_F_IN, @APPEAL_DT_IN,
				@OFFICE_ID,
				@PICKUP_LOCATION,
				@ELEC_DELIVERY_TYPE,
				@OVER_LEN_PMT_F,
				@QUAT_PAY_F,
				@PWR_ATTORNEY_F,
				@SRVC_LOCATION,
				@REG_SMART_DT,
				@CNTY_SMART_DT,
				@SALES_SMART_DT,
				@WORKSTATION_ID,
				@LEASE_CONTRACT_F,
				@CASH_DR_ID,
				@PSC_FORM_F,
                @ONE_TIME_MAIL_F,
                @PORT_LOCATION,
                @BADGE_NBR)";
        /*
         UPDATE Statement
         */
        private static string SQL_UP_COR_SUP =
            " UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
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
                PSC_FORM_F= @PSC_FORM_F,
                ONE_TIME_MAIL_F= @ONE_TIME_MAIL_F,
                CASH_DR_ID= @CASH_DR_ID,
                PORT_LOCATION= @PORT_LOCATION,
                BADGE_NBR= @BADGE_NBR
                          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                              AND FL_NBR = @FL_NBR_IN  
                              AND FL_EXP_MM = @FL_EXP_MM_IN 
                              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                              AND COR_UID = @COR_UID  
                              AND SUP_NBR = @SUP_NBR_IN ";
        /*
         DELETE Statement
         */
        private static string SQL_DEL_COR_SUP =
            " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND COR_UID = @COR_UID_IN  
                     And SUP_NBR = @SUP_NBR_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN ";
        /*
         GET Statement
         */
        private static string SQL_GET_COR_SUP =
            " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                      
                     And SUP_NBR = @SUP_NBR_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN
                     AND COR_UID= @COR_UID";
        /// <summary>
        /// Unlike SQL_DEL_COR_SUP_DETAIL further down, which also filters on account, fleet number
        /// and expiry, this statement removes every row carrying the given COR_UID, whatever its
        /// other key columns hold. It backs deleteInitialValues.
        /// </summary>
        private static string SQL_DEL_COR_SUP_DETAILS =
            " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP WHERE COR_UID = @COR_UID_IN ";

        /*
        * Insert into Supplement correction table the latest Initial Supplement Values found in Supp table
        */
        public void insert(CorrectionSupplementDto correctionSupplementDto)
        {
            // The row is written with exactly the values the DTO carries, including the six key
            // columns, and none is defaulted here. A duplicate key or any other database error
            // ends up in the catch below.
            logger.debug("Entering CorrectionSupplementDaoSql.insert()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;

            try
            {
                // A fresh connection is taken for this one statement and closed in finally, so no
                // connection or command outlives the call.
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_IN_COR_SUP);

                // A null methodName selects the branch of setStatement that actually binds the
                // parameters.
                setStatement(null, dbCmdObj, correctionSupplementDto);

                // The affected-row count returned by ExecuteNonQuery is ignored. Success means
                // only that no exception was raised.
                dbCmdObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line carries the DTO as rendered by SerializationUtil.InvokeMethods
                // together with the full exception text, so the failing values can be read from
                // the log alone.
                logger.fatal("Exception in  CorrectionSupplementDaoSql.insert() -Data[" +
                    SerializationUtil.InvokeMethods(correctionSupplementDto) +
                    "] Exception @ " + (e?.ToString()));
                // The rethrown exception names this method in its message and keeps the provider's
                // exception as InnerException. Callers catch a plain Exception and must look
                // inside it for the database error.
                throw new Exception("Exception @ CorrectionSupplementDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup runs in the order reader, command, connection, and each step runs only
                // if that object was created. A failure in getDatabaseConnection or
                // CreateIDbCommand therefore still reaches this block without a null dereference.
                try
                {
                    if (sqlRSObj != null) sqlRSObj.Close();
                    if (dbCmdObj != null) dbCmdObj.Dispose();
                    if (sqlConnection != null) sqlConnection.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // This line is reached only on success, because the catch always rethrows.
            logger.debug("Exiting CorrectionSupplementDaoSql.insert()");
        }

        /*
         * Set Mapping between Dto and Sql Correction Supplement fields
         */
        private void setStatement(string methodName, IDbCommand pStmt, CorrectionSupplementDto correctionSupplementDto)
        {
            // Parameters are bound only when methodName is null, which is what insert and update
            // pass. One set serves both statements: the INSERT uses all 82 as values, while the
            // UPDATE uses the six key parameters in its WHERE clause and the rest in SET.
            if (methodName != null)
            {
            }
            else
            {
                // The slot count must equal the number of Populate calls below. noOfParams++ hands
                // each call the next slot, so COR_UID goes to slot 0, ACCOUNT_NBR_IN to slot 1 and
                // BADGE_NBR to slot 81, leaving noOfParams at 82. Adding a column means raising
                // this count and also editing the INSERT column list, its VALUES list, the UPDATE
                // SET list and rsToDto. With fewer slots than calls, the array indexing throws.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 82);

                int noOfParams = 0;
                // The name is COR_UID here and in get, whereas delete, deleteInitialValues,
                // deleteSupp and both fetch methods use COR_UID_IN. A parameter name must match
                // the placeholder of the statement it is bound to.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "COR_UID", correctionSupplementDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "ACCOUNT_NBR_IN", correctionSupplementDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FL_NBR_IN", correctionSupplementDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FL_EXP_CCYY_IN", correctionSupplementDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FL_EXP_MM_IN", correctionSupplementDto.getFltExpMm());
                // The first six bindings are the row key. In an update they only select the row,
                // so the DTO must hold the row's current key values, and update cannot change any
                // of them.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SUP_NBR_IN", correctionSupplementDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FINANCIAL_TRANS_IN", correctionSupplementDto.getFinancialTrans());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "BASE_TRL_FEE_M_IN", correctionSupplementDto.getBaseTrlFeeM());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "RPL_FEE_OVR_F_IN", correctionSupplementDto.getRplFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FIRST_HALF_YR_M_IN", correctionSupplementDto.getFirstHalfYrM());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SECOND_HALF_YR_M_IN", correctionSupplementDto.getSecondHaldYrM());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SUP_NBR_XREF_IN", correctionSupplementDto.getSuppNbrXref());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PENALTY_PERCENT_IN", correctionSupplementDto.getPenaltyPercent());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "MAIL_F_IN", correctionSupplementDto.getMailF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "BATCH_CRED_F_IN", correctionSupplementDto.getBatchCredF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "TMP_AUTH_F_IN", correctionSupplementDto.getTempAuthF());
                // MCS150_F, and every parameter from OFFICE_ID onward, has no _IN suffix. Both SQL
                // strings spell these placeholders the same way, so a rename has to touch both.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "MCS150_F", correctionSupplementDto.getMcs150F());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FED_VEH_USE_TAX_F_IN", correctionSupplementDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "BATCH_FEE_F_IN", correctionSupplementDto.getBatchFeeF());
                // VEH_IN, VEH_DEL_IN, VEH_AMEND_IN and VEH_FTF_IN feed the columns VEH_Q,
                // VEH_DEL_Q, VEH_AMEND_Q and VEH_FTF_Q. The parameter names drop the _Q, so a
                // search by column name will not find them.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "VEH_IN", correctionSupplementDto.getVehQ());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "VEH_DEL_IN", correctionSupplementDto.getVehDeleteQ());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "VEH_AMEND_IN", correctionSupplementDto.getVehAmendQ());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "MLG_COMMENT_IN", correctionSupplementDto.getMlgComment());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CROSS_XREF_IN", correctionSupplementDto.getCrossXref());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "RPRNT_COMMENT_IN", correctionSupplementDto.getRprntComment());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "VEH_FTF_IN", correctionSupplementDto.getVehFtfQ());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "ADVALOREM_F_IN", correctionSupplementDto.getAdvarolemF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "NON_USE_F_IN", correctionSupplementDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "DUES_FEE_OVR_F_IN", correctionSupplementDto.getDuesFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "NONUSE_FEE_OVR_F_IN", correctionSupplementDto.getNonuseFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "DIST_FEE_OVR_F_IN", correctionSupplementDto.getDistFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PENALTY_OVR_F_IN", correctionSupplementDto.getPenaltyOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "LATEPAY_PEN_OVR_F_IN", correctionSupplementDto.getLatepayPenOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SESSION_NBR_IN", correctionSupplementDto.getSessionNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "TMP_AUTH_DAYS_NBR_IN", correctionSupplementDto.getTempAuthDaysNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SUP_TYPE_IND_IN", correctionSupplementDto.getSuppTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SUP_STAT_IND_IN", correctionSupplementDto.getSuppStateInd());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "OLD_CARRIER_TYPE_IND_IN", correctionSupplementDto.getOldCarrierTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "OLD_COMMDT_CLASS_IND_IN", correctionSupplementDto.getOldCommdtClassInd());
                // INV_NBR_IND_IN feeds the INVOICE_NBR column, and rsToDto reads that column back
                // through setInvoiceNbrInd. Likewise, INV_DT_IN below feeds INVOICE_DT.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "INV_NBR_IND_IN", correctionSupplementDto.getInvoiceNbrInd());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SUP_EFF_DT_IN", correctionSupplementDto.getSuppEffDate());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PAY_RECEIPT_DT_IN", correctionSupplementDto.getPayReceiptDt());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "BILL_RECEIPT_DT_IN", correctionSupplementDto.getBillReceiptD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "INV_DT_IN", correctionSupplementDto.getInvoiceD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PAYMENT_DT_IN", correctionSupplementDto.getPaymentD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "REMITTED_DT_IN", correctionSupplementDto.getRemmitedD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "DELIN_LETTER_DT_IN", correctionSupplementDto.getDelinLetterD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "TVR_ISSUE_DT_IN", correctionSupplementDto.getTvrIssueD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CAB_CARD_ISSUE_DT_IN", correctionSupplementDto.getCabCardIssD());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SHIPMENT_DT_IN", correctionSupplementDto.getShipmentD());
                // The creation timestamp and user id are taken from the DTO. Because the UPDATE
                // also assigns CREATE_TS and CREATE_USERID, an update writes whatever the DTO
                // holds into those columns, so the DTO passed to update must carry the original
                // creation values if they are to survive.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CREATE_TS_IN", correctionSupplementDto.getCreateTS());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CREATE_USERID_IN", correctionSupplementDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "LAST_UPD_TS_IN", correctionSupplementDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "LAST_UPD_USERID_IN", correctionSupplementDto.getLastUpdUserId());
                // The invoice delivery flag travels in the DTO's Radio value and is stored in
                // INVOICE_DELIVERY_F.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "INV_DELIVERY_F_IN", correctionSupplementDto.getRadio());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "MANUAL_ADJ_AMT_IN", correctionSupplementDto.getManualAdjAmt());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "MANUAL_ADJ_REASON_IN", correctionSupplementDto.getManualAdjReason());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "FEES_OVERRIDE_REASON_IN", correctionSupplementDto.getFeesOverrideReason());
                // The DTO's ShipChk value is stored in SHIP_FEE_OVR_F.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SHIP_FEE_OVR_F_IN", correctionSupplementDto.getShipChk());
                // PREV_INV_NBR_IN and PREV_INV_DT_IN feed PREV_INVOICE_NBR and PREV_INVOICE_DT.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PREV_INV_NBR_IN", correctionSupplementDto.getPrevInvNo());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PREV_INV_DT_IN", correctionSupplementDto.getPrevInvDate());
                // The DTO's UId value goes to the column UID1, which is separate from the COR_UID
                // key bound first.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "UID_IN", correctionSupplementDto.getUId());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PAY_OPTION_IN", correctionSupplementDto.getPaymentOption());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "APPEAL_F_IN", correctionSupplementDto.getAPPEAL_F());
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "APPEAL_DT_IN", correctionSupplementDto.getAppealDate());
                // From here on, values are read from DTO properties instead of getter methods. The
                // binding is the same either way.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "OFFICE_ID", correctionSupplementDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PICKUP_LOCATION", correctionSupplementDto.PickupLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "ELEC_DELIVERY_TYPE", correctionSupplementDto.ElecDeliveryType);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "OVER_LEN_PMT_F", correctionSupplementDto.OverLengthPermit);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "QUAT_PAY_F", correctionSupplementDto.QuatPaymF);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PWR_ATTORNEY_F", correctionSupplementDto.PwrAttorneyF);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SRVC_LOCATION", correctionSupplementDto.SrvcLocation);
                // The DTO's AAVTSmartDt property is stored in REG_SMART_DT. rsToDto maps the
                // column back to the same property.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "REG_SMART_DT", correctionSupplementDto.AAVTSmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CNTY_SMART_DT", correctionSupplementDto.CntySmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "SALES_SMART_DT", correctionSupplementDto.SalesSmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "WORKSTATION_ID", correctionSupplementDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "LEASE_CONTRACT_F", correctionSupplementDto.LeaseContractF);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "CASH_DR_ID", correctionSupplementDto.CashDrawID);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PSC_FORM_F", correctionSupplementDto.PSCForm4);
                // This value is bound for update as well, where it feeds the ONE_TIME_MAIL_F
                // assignment.
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "ONE_TIME_MAIL_F", correctionSupplementDto.OneTimeMailFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "PORT_LOCATION", correctionSupplementDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[noOfParams++], "BADGE_NBR", correctionSupplementDto.BadgeNumber);
                // The filled array is attached to the command in one call, after every slot has
                // been set.
                _daoImpl.AddRange(pStmt, parameters);
            }
        }

        /// <summary>
        /// Rewrites every non-key column of the row matched by account, fleet number, expiry month
        /// and year, COR_UID and supplement number, using the same binding as insert. If no row
        /// matches, ExecuteNonQuery affects zero rows and the method still returns normally,
        /// because the count is ignored.
        /// </summary>
        public void update(CorrectionSupplementDto correctionSupplementDto)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.update()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            dbCmdObj = null;
            IDataReader sqlRSObj = null;

            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_UP_COR_SUP);

                // The binding is the same as for insert. The DTO's six key values decide which row
                // is overwritten, and every other value replaces what is stored in that row.
                setStatement(null, dbCmdObj, correctionSupplementDto);

                dbCmdObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Unlike insert, this logs only e.Message. The full exception, stack trace
                // included, travels on as the InnerException of the exception thrown next.
                logger.fatal("Exception in  CorrectionSupplementDaoSql.update()-Data[" +
                    SerializationUtil.InvokeMethods(correctionSupplementDto) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.update()@" + (e.Message), e);
            }
            finally
            {
                // Cleanup follows the same order as in insert: reader, command, then connection,
                // each only if it was created.
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.update()");
        }

        /// <summary>
        /// Removes the single supplement row identified by all six key values. Because there is no
        /// DTO here, it binds its own six parameters instead of using setStatement. If no row
        /// matches, nothing changes and no error is raised.
        /// </summary>
        public void delete(int accountNbr, short fltNbr,
        short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.delete()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            // The dump dictionary collects the arguments only for the failure log, where
            // SerializationUtil.GiveStringOfParas renders them. It plays no part in the query, and
            // its keys are distinct literals, so Add cannot throw on a duplicate.
            Dictionary<string, object> dump = new Dictionary<string, object>();
            dump.Add("accountNbr", accountNbr);
            dump.Add("fltNbr", fltNbr);
            dump.Add("fltExpCcYy", fltExpCcYy);
            dump.Add("fltExpMm", fltExpMm);
            dump.Add("suppNbr", suppNbr);
            dump.Add("corUid", corUid);
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_DEL_COR_SUP);

                // The order here (account, fleet, year, COR_UID, supplement, month) follows the
                // WHERE clause of SQL_DEL_COR_SUP. The key is named COR_UID_IN to match that
                // statement's placeholder.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.AddRange(dbCmdObj, parameters);

                // Zero affected rows is not distinguished from one. Callers cannot tell from this
                // method whether a row existed.
                dbCmdObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.delete() -Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                   "] Exception @ " + (e?.ToString()));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.delete() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.delete()");
        }

        /**
         * Method to Fetch Search Supplement Data
         * Used in Supplement Search Scree
         */
        public CorrectionSupplementDto get(int accountNbr, short fltNbr,
         short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
            // Looks up the row matching all six key values and returns it as a new DTO, or null
            // when no row matches. Only the first row is read.
            logger.debug("Entering CorrectionSupplementDaoSql.get()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            CorrectionSupplementDto correctionSupplementDto = null;

            // Only five of the six arguments are copied into the dump, so a failure log from this
            // method shows no corUid.
            Dictionary<string, object> dump = new Dictionary<string, object>();
            dump.Add("accountNbr", accountNbr);
            dump.Add("fltNbr", fltNbr);
            dump.Add("fltExpCcYy", fltExpCcYy);
            dump.Add("fltExpMm", fltExpMm);
            dump.Add("suppNbr", suppNbr);
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_GET_COR_SUP);

                // The order here follows the WHERE clause of SQL_GET_COR_SUP, with COR_UID last
                // and named without the _IN suffix, as in setStatement.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID", corUid);
                _daoImpl.AddRange(dbCmdObj, parameters);

                // SELECT * returns all columns, and rsToDto asks for each one by name. The table's
                // column order does not matter, but every column rsToDto requests must exist in
                // the result.
                sqlRSObj = dbCmdObj.ExecuteReader();

                // On an empty result Read() returns false, the DTO stays null, and null is what
                // the caller receives.
                if (sqlRSObj.Read())
                {
                    correctionSupplementDto = rsToDto(sqlRSObj);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.get()-Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.get()");
            return correctionSupplementDto;
        }

        /// <summary>
        /// Removes every correction supplement row for one COR_UID, across all accounts, fleets,
        /// expiries and supplement numbers. A COR_UID with no rows leaves the table unchanged and
        /// raises no error.
        /// </summary>
        public void deleteInitialValues(int corUid)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.deleteInitialValues()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            Dictionary<string, object> dump = new Dictionary<string, object>();
            dump.Add("corUid", corUid);
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_DEL_COR_SUP_DETAILS);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 1);
                // The single parameter is named COR_UID_IN, matching SQL_DEL_COR_SUP_DETAILS.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(dbCmdObj, parameters);

                dbCmdObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.deleteInitialValues()-Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.deleteInitialValues() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.deleteInitialValues()");
        }

        /// <summary>
        /// Copies the current row of a reader into a new DTO. It never calls Read itself, so
        /// callers must have advanced the reader onto a row first, as get and both fetch methods
        /// do. It returns null only when rs is null. How a database NULL becomes an int, short,
        /// decimal, DateTime or string is decided by the IDao getters.
        /// </summary>
        public CorrectionSupplementDto rsToDto(IDataReader rs)
        {
            CorrectionSupplementDto correctionSupplementDto = null;

            if (rs != null)
            {
                correctionSupplementDto = new CorrectionSupplementDto();
                // The six key columns are read first. Together they identify the row, which is
                // what lets a DTO returned here be passed straight to update or used to call
                // delete.
                correctionSupplementDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                correctionSupplementDto.setAccountNbr(accountNbr);
                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionSupplementDto.setFltNbr(fltNbr);
                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionSupplementDto.setFltExpCcYy(fltExpCcYy);
                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionSupplementDto.setFltExpMm(fltExpMm);
                short suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                correctionSupplementDto.setSuppNbr(suppNbr);

                // From here on, each column name matches an INSERT column rather than a parameter
                // name. For example, FINANCIAL_TRANS is read here, while setStatement binds the
                // same value as FINANCIAL_TRANS_IN.
                correctionSupplementDto.setFinancialTrans(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
                correctionSupplementDto.setBaseTrlFeeM(_daoImpl.getDecimalValue(rs, "BASE_TRL_FEE_M"));
                correctionSupplementDto.setRplFeeOverF(_daoImpl.getStringValue(rs, "RPL_FEE_OVR_F"));
                correctionSupplementDto.setFirstHalfYrM(_daoImpl.getDecimalValue(rs, "FIRST_HALF_YR_M"));
                correctionSupplementDto.setSecondHaldYrM(_daoImpl.getDecimalValue(rs, "SECOND_HALF_YR_M"));
                correctionSupplementDto.setSuppNbrXref(_daoImpl.getShortValue(rs, "SUP_NBR_XREF"));
                correctionSupplementDto.setPenaltyPercent(_daoImpl.getDecimalValue(rs, "PENALTY_PERCENT"));
                correctionSupplementDto.setMailF(_daoImpl.getStringValue(rs, "MAIL_F"));
                correctionSupplementDto.setBatchCredF(_daoImpl.getStringValue(rs, "BATCH_CRED_F"));
                correctionSupplementDto.setTempAuthF(_daoImpl.getStringValue(rs, "TMP_AUTH_F"));
                correctionSupplementDto.setMcs150F(_daoImpl.getStringValue(rs, "MCS150_F"));
                correctionSupplementDto.setFedVehUseTaxF(_daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F"));
                correctionSupplementDto.setBatchFeeF(_daoImpl.getStringValue(rs, "BATCH_FEE_F"));
                // The vehicle counts are read from the _Q columns as shorts, which are the columns
                // the VEH_IN, VEH_DEL_IN, VEH_AMEND_IN and VEH_FTF_IN parameters write.
                correctionSupplementDto.setVehQ(_daoImpl.getShortValue(rs, "VEH_Q"));
                correctionSupplementDto.setVehDeleteQ(_daoImpl.getShortValue(rs, "VEH_DEL_Q"));
                correctionSupplementDto.setVehAmendQ(_daoImpl.getShortValue(rs, "VEH_AMEND_Q"));
                correctionSupplementDto.setMlgComment(_daoImpl.getStringValue(rs, "MLG_COMMENT"));
                correctionSupplementDto.setCrossXref(_daoImpl.getIntValue(rs, "CROSS_XREF"));
                correctionSupplementDto.setRprntComment(_daoImpl.getStringValue(rs, "RPRNT_COMMENT"));
                correctionSupplementDto.setVehFtfQ(_daoImpl.getShortValue(rs, "VEH_FTF_Q"));
                correctionSupplementDto.setAdvarolemF(_daoImpl.getStringValue(rs, "ADVALOREM_F"));
                correctionSupplementDto.setNonUseF(_daoImpl.getStringValue(rs, "NON_USE_F"));
                correctionSupplementDto.setDuesFeeOverF(_daoImpl.getStringValue(rs, "DUES_FEE_OVR_F"));
                correctionSupplementDto.setNonuseFeeOverF(_daoImpl.getStringValue(rs, "NONUSE_FEE_OVR_F"));
                correctionSupplementDto.setDistFeeOverF(_daoImpl.getStringValue(rs, "DIST_FEE_OVR_F"));
                correctionSupplementDto.setPenaltyOverF(_daoImpl.getStringValue(rs, "PENALTY_OVR_F"));
                correctionSupplementDto.setLatepayPenOverF(_daoImpl.getStringValue(rs, "LATEPAY_PEN_OVR_F"));
                int sessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                correctionSupplementDto.setSessionNbr(sessionNbr);
                correctionSupplementDto.setTempAuthDaysNbr(_daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR"));
                string suppTypeInd = _daoImpl.getStringValue(rs, "SUP_TYPE_IND");
                correctionSupplementDto.setSuppTypeInd(suppTypeInd);
                string suppStatInd = _daoImpl.getStringValue(rs, "SUP_STAT_IND");
                correctionSupplementDto.setSuppStateInd(suppStatInd);
                correctionSupplementDto.setOldCarrierTypeInd(_daoImpl.getStringValue(rs, "OLD_CARRIER_TYPE_IND"));
                correctionSupplementDto.setOldCommdtClassInd(_daoImpl.getStringValue(rs, "OLD_COMMDT_CLASS_IND"));
                // INVOICE_NBR is read as an int into setInvoiceNbrInd, mirroring the
                // INV_NBR_IND_IN binding in setStatement.
                correctionSupplementDto.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
                DateTime suppEffDt = _daoImpl.getDateTimeValue(rs, "SUP_EFF_DT");
                correctionSupplementDto.setSuppEffDate(suppEffDt);
                correctionSupplementDto.setPayReceiptDt(_daoImpl.getDateTimeValue(rs, "PAY_RECEIPT_DT"));
                correctionSupplementDto.setBillReceiptD(_daoImpl.getDateTimeValue(rs, "BILL_RECEIPT_DT"));
                correctionSupplementDto.setInvoiceD(_daoImpl.getDateTimeValue(rs, "INVOICE_DT"));
                correctionSupplementDto.setPaymentD(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
                correctionSupplementDto.setRemmitedD(_daoImpl.getDateTimeValue(rs, "REMITTED_DT"));
                correctionSupplementDto.setDelinLetterD(_daoImpl.getDateTimeValue(rs, "DELIN_LETTER_DT"));
                correctionSupplementDto.setTvrIssueD(_daoImpl.getDateTimeValue(rs, "TVR_ISSUE_DT"));
                correctionSupplementDto.setCabCardIssD(_daoImpl.getDateTimeValue(rs, "CAB_CARD_ISSUE_DT"));
                correctionSupplementDto.setShipmentD(_daoImpl.getDateTimeValue(rs, "SHIPMENT_DT"));
                correctionSupplementDto.setCreateTS(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
                correctionSupplementDto.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
                correctionSupplementDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                correctionSupplementDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // INVOICE_DELIVERY_F goes back into Radio, SHIP_FEE_OVR_F into ShipChk and UID1
                // into UId, the reverse of the bindings in setStatement.
                correctionSupplementDto.setRadio(_daoImpl.getStringValue(rs, "INVOICE_DELIVERY_F"));
                correctionSupplementDto.setManualAdjAmt(_daoImpl.getDecimalValue(rs, "MANUAL_ADJ_AMT"));
                correctionSupplementDto.setManualAdjReason(_daoImpl.getStringValue(rs, "MANUAL_ADJ_REASON"));
                correctionSupplementDto.setFeesOverrideReason(_daoImpl.getStringValue(rs, "FEES_OVERRIDE_REASON"));
                correctionSupplementDto.setShipChk(_daoImpl.getStringValue(rs, "SHIP_FEE_OVR_F"));
                correctionSupplementDto.setPrevInvNo(_daoImpl.getIntValue(rs, "PREV_INVOICE_NBR"));
                correctionSupplementDto.setPrevInvDate(_daoImpl.getDateTimeValue(rs, "PREV_INVOICE_DT"));
                correctionSupplementDto.setUId(_daoImpl.getIntValue(rs, "UID1"));
                correctionSupplementDto.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                correctionSupplementDto.setAPPEAL_F(_daoImpl.getStringValue(rs, "APPEAL_F"));
                correctionSupplementDto.setAppealDate(_daoImpl.getDateTimeValue(rs, "APPEAL_DT"));
                // From OFFICE_ID on, the DTO exposes properties, so values are assigned directly
                // instead of through setters.
                correctionSupplementDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                correctionSupplementDto.PickupLocation = _daoImpl.getStringValue(rs, "PICKUP_LOCATION");
                correctionSupplementDto.ElecDeliveryType = _daoImpl.getStringValue(rs, "ELEC_DELIVERY_TYPE");
                correctionSupplementDto.OverLengthPermit = _daoImpl.getStringValue(rs, "OVER_LEN_PMT_F");
                correctionSupplementDto.QuatPaymF = _daoImpl.getStringValue(rs, "QUAT_PAY_F");
                correctionSupplementDto.PwrAttorneyF = _daoImpl.getStringValue(rs, "PWR_ATTORNEY_F");
                correctionSupplementDto.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                // REG_SMART_DT fills AAVTSmartDt, the same pairing setStatement uses when writing.
                correctionSupplementDto.AAVTSmartDt = _daoImpl.getDateTimeValue(rs, "REG_SMART_DT");
                correctionSupplementDto.CntySmartDt = _daoImpl.getDateTimeValue(rs, "CNTY_SMART_DT");
                correctionSupplementDto.SalesSmartDt = _daoImpl.getDateTimeValue(rs, "SALES_SMART_DT");
                correctionSupplementDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                correctionSupplementDto.LeaseContractF = _daoImpl.getStringValue(rs, "LEASE_CONTRACT_F");
                // CASH_DR_ID is the only column in this property group read as an int. The other
                // columns from OFFICE_ID on, apart from the three smart dates, are read as
                // strings.
                correctionSupplementDto.CashDrawID = _daoImpl.getIntValue(rs, "CASH_DR_ID");
                correctionSupplementDto.PSCForm4 = _daoImpl.getStringValue(rs, "PSC_FORM_F");
                correctionSupplementDto.OneTimeMailFlag = _daoImpl.getStringValue(rs, "ONE_TIME_MAIL_F");
                correctionSupplementDto.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                correctionSupplementDto.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
            }
            return correctionSupplementDto;
        }

        /*
         * Method to fetch search details from Supplement Search Screen
         */
        private static string SQL_FETCH_COR_SUP =
            " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Works like get but leaves out the supplement number, so the WHERE clause can match
        /// several rows for one account, fleet number, expiry and COR_UID. Only the first row the
        /// reader yields is returned. SQL_FETCH_COR_SUP has no ORDER BY, so the database decides
        /// which row comes first. It returns null when nothing matches.
        /// </summary>
        public CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int accountNbr, short fltNbr,
                                                    short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            CorrectionSupplementDto correctionSupplementDto = null;
            Dictionary<string, object> dump = new Dictionary<string, object>();
            dump.Add("accountNbr", accountNbr);
            dump.Add("fltNbr", fltNbr);
            dump.Add("fltExpCcYy", fltExpCcYy);
            dump.Add("fltExpMm", fltExpMm);
            dump.Add("corUid", corUid);

            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_FETCH_COR_SUP);

                // The five parameters follow the WHERE order of SQL_FETCH_COR_SUP, and the key
                // uses the COR_UID_IN spelling of that statement.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(dbCmdObj, parameters);

                sqlRSObj = dbCmdObj.ExecuteReader();

                // A single Read keeps only the first matching row. Any further supplement rows are
                // discarded when the reader is closed in finally.
                if (sqlRSObj.Read())
                {
                    correctionSupplementDto = rsToDto(sqlRSObj);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()-Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()");
            return correctionSupplementDto;
        }

        /*
         * Method to Fetch search details from Supplement Search Screen with UID
         */
        private static string SQL_FETCH_COR_SUP_UID =
            " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
             WHERE  COR_UID = @COR_UID_IN ";

        /// <summary>
        /// This overload uses the narrowest filter, COR_UID alone, in SQL_FETCH_COR_SUP_UID. If
        /// several supplement rows share the COR_UID, only the first is returned, and with no ORDER
        /// BY which row that is is not fixed. It returns null when none exists.
        /// </summary>
        public CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int UID)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            CorrectionSupplementDto correctionSupplementDto = null;
            Dictionary<string, object> dump = new Dictionary<string, object>();
            // The failure log records the argument under the key COR_UID. The other methods in
            // this class use corUid.
            dump.Add("COR_UID", UID);

            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_FETCH_COR_SUP_UID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 1);
                // Only one parameter is bound, named COR_UID_IN to match SQL_FETCH_COR_SUP_UID.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COR_UID_IN", UID);
                _daoImpl.AddRange(dbCmdObj, parameters);

                sqlRSObj = dbCmdObj.ExecuteReader();

                if (sqlRSObj.Read())
                {
                    correctionSupplementDto = rsToDto(sqlRSObj);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()-Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.fetchErrorCorrectionSearchSupplementFor()");
            return correctionSupplementDto;
        }

        /*
         * Method to delete correct Supplement info from Supplement Screen
         */
        private static string SQL_DEL_COR_SUP_DETAIL =
            " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN   
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Deletes every supplement row under one account, fleet number, expiry month and year, and
        /// COR_UID, whatever its supplement number. delete removes just one supplement.
        /// deleteInitialValues goes wider and drops all rows of the COR_UID regardless of account.
        /// </summary>
        public void deleteSupp(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionSupplementDaoSql.deleteSupp()");

            IDbConnection sqlConnection = null;
            IDbCommand dbCmdObj = null;
            IDataReader sqlRSObj = null;
            Dictionary<string, object> dump = new Dictionary<string, object>();
            dump.Add("accountNbr", accountNbr);
            dump.Add("fltNbr", fltNbr);
            dump.Add("fltExpCcYy", fltExpCcYy);

            dump.Add("fltExpMm", fltExpMm);
            dump.Add("corUid", corUid);
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();

                dbCmdObj = _daoImpl.CreateIDbCommand(sqlConnection, SQL_DEL_COR_SUP_DETAIL);

                // The five parameters follow the WHERE order of SQL_DEL_COR_SUP_DETAIL, with the
                // key spelled COR_UID_IN.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmdObj, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(dbCmdObj, parameters);

                // The number of rows removed, which may be zero or several, is ignored.
                dbCmdObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionSupplementDaoSql.deleteSupp()-Data[" +
                    SerializationUtil.GiveStringOfParas(dump) +
                    "]" + (e.Message));
                throw new Exception("Exception @ CorrectionSupplementDaoSql.deleteSupp() @ " + e.Message, e);
            }
            finally
            {
                if (sqlRSObj != null) sqlRSObj.Close();
                if (dbCmdObj != null) dbCmdObj.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
            logger.debug("Exiting CorrectionSupplementDaoSql.deleteSupp()");
        }
    }
}
