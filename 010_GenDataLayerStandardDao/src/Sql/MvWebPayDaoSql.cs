using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvWebPayDao on top of BasicDao. The BasicDao prefixes SCHEMA_TRANS,
    /// IftaSCHEMA_TRANS, FuelTaxSCHEMA_TRANS and OOSCHEMA_TRANS are spliced into the SQL text below
    /// once, when the static fields are initialized. Each method obtains a connection from the IDao
    /// on entry and closes it in its finally block before returning.
    /// </summary>
    public class MvWebPayDaoSql :BasicDao, MvWebPayDao
    {      
        private static string SQL_INSERT_MV_WEB_PAY
                = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                                                                    (AUTH_CD,
                                                                     CREATE_TS,
                                                                     CREATE_USERID,
                                                                     FINANCIAL_TRANS,
                                                                     LAST_UPD_TS,
                                                                     LAST_UPD_USERID,
                                                                     PAY_AMT,
                                                                     PAY_REF_ID,
                                                                     PAY_STAT_IND,
                                                                     PAY_TYPE,
                                                                     RECEIVE_TS,
                                                                     SEND_TS,
                                                                     SETTLE_DT,
                                                                     WEB_PAY_UID,
                                                                     WORKSTATION_ID,
                                                                     OFFICE_ID,
                                                                     CREDIT_CARD_MASK_NBR,
                                                                     TRANSACTION_ID,
                                                                     BU_CODE,		
                                                                     PROD_NAME,	
                                                                     CARRIER_NAME,	
                                                                     POST_BACK,
                                                                     TOKEN,
                                                                     TOT_PAY_AMT,
                                                                     CARD_TYPE,
                                                                     CARD_EXP_MM_CCYY,
                                                                     INTERFACE_TYPE)
                                                        VALUES      (@AUTH,@CREATE_TS,@CREATE_USERID,@FINANCIAL_TRANS,@LAST_UPD_TS,@LAST_UPD_USERID,@PAY_AMT,@PAY_REF_ID,@PAY_STAT_IND,@PAY_TYPE,@RECEIVE_TS,@SEND_TS,@SETTLE_DT,@WEB_PAY_UID,@WORKSTATION_ID,@OFFICE_ID,@CREDIT_CARD_MASK_NBR,@TRANSACTION_ID,@BU_CODE,@PROD_NAME,@CARRIER_NAME,@POST_BACK,@TOKEN,@TOT_PAY_AMT,@CARD_TYPE,@CARD_EXP_MM_CCYY,@INTERFACE_TYPE)";

        /// <summary>
        /// Matches on WEB_PAY_UID. getMvWebPayDto reads only the first row the reader returns and
        /// gives null when there is none.
        /// </summary>
        private static string SQL_GET_MV_WEB_PAY
                = @"SELECT *
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                                                     WHERE  WEB_PAY_UID =@WEB_PAY_UID 
                                                     ";

        /// <summary>
        /// Overwrites every data column of the row, CREATE_TS and CREATE_USERID included, keyed on
        /// WEB_PAY_UID alone, which is never itself changed. The 27 SET placeholders plus the key
        /// make the 28 slots that updateMvWebPayDto allocates. TRACE_NUMBER is set here although
        /// the INSERT leaves it out.
        /// </summary>
        private static string SQL_UPDATE_MV_WEB_PAY
                = @"UPDATE " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                                                        SET    AUTH_CD =@AUTH,
                                                               CREATE_TS =@CREATE_TS,
                                                               CREATE_USERID =@CREATE_USERID,
                                                               FINANCIAL_TRANS =@FINANCIAL_TRANS,
                                                               LAST_UPD_TS =@LAST_UPD_TS,
                                                               LAST_UPD_USERID =@LAST_UPD_USERID,
                                                               PAY_AMT =@PAY_AMT,
                                                               PAY_REF_ID =@PAY_REF_ID,
                                                               PAY_STAT_IND =@PAY_STAT_IND,
                                                               PAY_TYPE =@PAY_TYPE,
                                                               RECEIVE_TS =@RECEIVE_TS,
                                                               SEND_TS =@SEND_TS,
                                                               SETTLE_DT =@SETTLE_DT,
                                                               WORKSTATION_ID =@WORKSTATION_ID,
                                                               OFFICE_ID =@OFFICE_ID,
                                                               CREDIT_CARD_MASK_NBR =@CREDIT_CARD_MASK_NBR,
                                                               TRANSACTION_ID =@TRANSACTION_ID,
                                                               TRACE_NUMBER =@TRACE_NUMBER,
                                                               BU_CODE=@BU_CODE,
                                                               PROD_NAME=@PROD_NAME, 
                                                               CARRIER_NAME=@CARRIER_NAME,
                                                               POST_BACK=@POST_BACK,                                                               
                                                               TOKEN=@TOKEN,
                                                               TOT_PAY_AMT=@TOT_PAY_AMT,
                                                               CARD_TYPE=@CARD_TYPE,
                                                               CARD_EXP_MM_CCYY=@CARD_EXP_MM_CCYY,
                                                               INTERFACE_TYPE=@INTERFACE_TYPE
                                                        WHERE  WEB_PAY_UID =@WEB_PAY_UID";

        /// <summary>
        /// Removes only the parent row. Child rows in MV_WEB_PAY_CHILD with the same WEB_PAY_UID
        /// are not touched by this statement, so they remain unless something else removes them.
        /// </summary>
        private static string SQL_DELETE_MV_WEB_PAY
                = @"Delete from " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
            where WEB_PAY_UID =@WEB_PAY_UID";

        /// <summary>
        /// Returns one row whose single column is aliased seq. getNewWebPayId reads the value by
        /// that alias, so the alias and the read must stay in step.
        /// </summary>
        private static string SQL_WEB_PAY_Id = @"SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + @".SEQ_MV_WEB_PAY__WEB_PAY_UID AS seq";

        /// <summary>
        /// Keeps rows whose status is not 'D'. Rows with a NULL PAY_STAT_IND are dropped as well,
        /// because a != comparison with NULL is never true in SQL. The ORDER BY puts the highest
        /// WEB_PAY_UID first, so it lands at index 0 of the list getWebPaymentByPayRefNbr builds.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_PAY_REF_NBR
                = @"SELECT *
                                                                FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                                                                WHERE  PAY_REF_ID =@PAY_REF_ID
                                                                  AND PAY_STAT_IND!='D'
                                                                ORDER  BY WEB_PAY_UID DESC 
                                                                ";

        /// <summary>
        /// Has no status filter and no ORDER BY, so every payment row of the financial transaction
        /// comes back, in whatever order the database returns them.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_FINANCIAL_TRANS
               = @"SELECT *
                                                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                                                                    WHERE  FINANCIAL_TRANS =@FINANCIAL_TRANS 
                                                                    ";

        /// <summary>
        /// Carries no WHERE clause. getWebPaymentDtoList appends a WEB_PAY_UID condition and
        /// getWebPaymentDtoListUsingToken appends a TOKEN condition, so any change here must still
        /// accept a trailing WHERE.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_WEB_PAY_UID = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY";

        /// <summary>
        /// Both FINANCIAL_TRANS and PAY_TYPE must match. Several rows may qualify, and
        /// getWebPaymentByFinancialTransIdPayType keeps only the first one read.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_FINANCIAL_TRANS_AND_PAY_TYPE = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WHERE FINANCIAL_TRANS =@FINANCIAL_TRANS
                AND PAY_TYPE=@PAY_TYPE";

        /// <summary>
        /// Exact match on the authorization code column AUTH_CD. Every matching row is returned,
        /// with no status filter and no ordering.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_AUTH_CD = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WHERE AUTH_CD =@AUTH_CD";

        /// <summary>
        /// Selects all child rows for one parent WEB_PAY_UID, unordered. getMvWebPayChildDtos maps
        /// each one through rsToChildDto.
        /// </summary>
        private static string SQL_GET_MV_WEB_PAY_CHILD
                = @"SELECT *
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY_CHILD
                                                     WHERE  WEB_PAY_UID = @WEB_PAY_UID 
                                                     ";

        /// <summary>
        /// Eleven columns and eleven placeholders, matching the slot count in
        /// insertMvWebPayChildDto. PAY_AMT is written here once. The child UPDATE below has no
        /// PAY_AMT assignment, so an amount set at insert is never changed through this class.
        /// </summary>
        private static string SQL_INSERT_MV_WEB_PAY_CHILD
               = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY_CHILD
                                                                    (
                                                                        WEB_PAY_UID,
                                                                        PAY_TYPE,
                                                                        PAY_AMT,
                                                                        PAY_STAT_IND,
                                                                        AUTH_CD,
                                                                        WORKSTATION_ID,
                                                                        CREATE_TS,
                                                                        CREATE_USERID,
                                                                        LAST_UPD_TS,
                                                                        LAST_UPD_USERID,
                                                                        OFFICE_ID
                                                                    )
                                                        VALUES      (
                                                                        @WEB_PAY_UID,
                                                                        @PAY_TYPE,
                                                                        @PAY_AMT,
                                                                        @PAY_STAT_IND,
                                                                        @AUTH_CD,
                                                                        @WORKSTATION_ID,
                                                                        @CREATE_TS,
                                                                        @CREATE_USERID,
                                                                        @LAST_UPD_TS,
                                                                        @LAST_UPD_USERID,
                                                                        @OFFICE_ID
                                                                    ) 
                                                        ";

        private static string SQL_UPDATE_MV_WEB_PAY_CHILD
               = @"UPDATE " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY_CHILD
                                                        SET    
                                                               PAY_STAT_IND = @PAY_STAT_IND,
                                                               Pay_Type = @Pay_Type,
                                                               AUTH_CD = @AUTH_CD,                                                               
                                                               WORKSTATION_ID = @WORKSTATION_ID,                                                               
                                                               CREATE_TS = @CREATE_TS,
                                                               CREATE_USERID = @CREATE_USERID,
                                                               LAST_UPD_TS = @LAST_UPD_TS,
                                                               LAST_UPD_USERID = @LAST_UPD_USERID,
                                                               OFFICE_ID = @OFFICE_ID
                                                        WHERE  WEB_PAY_UID = @WEB_PAY_UID

                                                                ";

        private static string SQL_GET_IRP_SUPPLEMENT
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP SUP
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = SUP.INVOICE_NBR
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Uses the same column list, joins and date window as the IRP supplement query, with
        /// MCS_PMT_SUP aliased as SUP. The appended status filter therefore still names
        /// SUP.SUP_STAT_IND, and that column must exist in this table too.
        /// </summary>
        private static string SQL_GET_HUNTER_PERMIT
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_PMT_SUP SUP
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = SUP.INVOICE_NBR
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Installment variant: an invoice must have a row in MCS_IR_PAYMENT_PLAN whose PLAN_NBR is
        /// not 1, so an invoice with only plan number 1 is left out. An invoice with several
        /// qualifying plan rows appears once per row, since there is no DISTINCT. The caller's
        /// extra status filter targets P.PAY_PLAN_STATUS.
        /// </summary>
        private static string SQL_GET_INSTALLMENT_PAYMENT
                = @"SELECT IP.CART_ID, 
       IV.CAN, 
       WB.CARRIER_NAME, 
       IV.INVOICE_NBR, 
       IV.PROGRAM_TXN_DATA, 
       WB.PAY_REF_ID, 
       WB.WEB_PAY_UID, 
       WB.AUTH_CD, 
       WB.PAY_TYPE, 
       WB.PAY_AMT, 
       IV.INVOICE_STATUS, 
       WB.LAST_UPD_TS, 
       WB.TOKEN, 
       WB.PAY_STAT_IND, 
       WB.OFFICE_ID
FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB, 
     " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP, 
     " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV, 
     " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN P
WHERE WB.PAY_REF_ID = IP.PAY_REF_ID
      AND IP.INV_ID = IV.INVOICE_NBR
      AND IP.INV_ID = P.INVOICE_NBR
      AND P.PLAN_NBR != 1
      AND WB.SEND_TS >= @FROM_DATE
      AND WB.SEND_TS < @TO_DATE ";

        /// <summary>
        /// Miscellaneous-fee variant: the join to MCS_MISCELLANEOUS only requires a matching
        /// INVOICE_NBR. The caller's second status filter goes on IV.INVOICE_STATUS rather than on
        /// M. Several M rows for one invoice repeat the payment row.
        /// </summary>
        private static string SQL_GET_MISC_FEE
                = @"SELECT IP.CART_ID, 
       IV.CAN, 
       WB.CARRIER_NAME, 
       IV.INVOICE_NBR, 
       IV.PROGRAM_TXN_DATA, 
       WB.PAY_REF_ID, 
       WB.WEB_PAY_UID, 
       WB.AUTH_CD, 
       WB.PAY_TYPE, 
       WB.PAY_AMT, 
       IV.INVOICE_STATUS, 
       WB.LAST_UPD_TS, 
       WB.TOKEN, 
       WB.PAY_STAT_IND, 
       WB.OFFICE_ID
FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB, 
     " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP, 
     " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV, 
     " + BasicDao.SCHEMA_TRANS + @".MCS_MISCELLANEOUS M
WHERE WB.PAY_REF_ID = IP.PAY_REF_ID
      AND IP.INV_ID = IV.INVOICE_NBR
      AND IP.INV_ID = M.INVOICE_NBR
      AND WB.SEND_TS >= @FROM_DATE
      AND WB.SEND_TS < @TO_DATE ";

        /// <summary>
        /// IFTA tax-return variant, reading MCS_IF_TAX_RETURN under the IftaSCHEMA_TRANS prefix
        /// rather than SCHEMA_TRANS. Returns of type 'AUDT' are left out. So are rows whose
        /// RETURN_TYPE_IND is NULL, because NOT IN yields unknown for NULL. Audit payments are read
        /// from MCS_IF_TAX_RETURN_AUDIT by SQL_GET_IFTA_TAX_RETURN_AUDIT instead. The alias TAX is
        /// used by the RETURN_STATUS filter and by the optional 'P' report condition the caller
        /// appends.
        /// </summary>
        private static string SQL_GET_IFTA_TAX_RETURN
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN TAX
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = TAX.INVOICE_NBR
                                                            AND TAX.RETURN_TYPE_IND NOT IN ('AUDT')
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Fuel-tax counterpart of the IFTA return query, using FuelTaxSCHEMA_TRANS and
        /// MCS_FT_TAX_RETURN. The same 'AUDT' exclusion applies, and the appended RETURN_STATUS
        /// filter uses the same TAX alias.
        /// </summary>
        private static string SQL_GET_FUEL_TAX_RETURN
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN TAX
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = TAX.INVOICE_NBR
                                                            AND TAX.RETURN_TYPE_IND NOT IN ('AUDT')
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Audit variant: TAX is the audit table and TRN is the return table, linked to it through
        /// AUDIT_UID. TRN adds nothing to the column list and is there for that join and for the
        /// caller's 'P' report condition. DISTINCT collapses the copies produced when several TRN
        /// rows share one AUDIT_UID, since every selected column comes from WB, IP or IV.
        /// </summary>
        private static string SQL_GET_IFTA_TAX_RETURN_AUDIT
                = @"SELECT DISTINCT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_AUDIT TAX,
                                                            " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN TRN
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = TAX.INVOICE_NBR
                                                            AND TAX.AUDIT_UID = TRN. AUDIT_UID
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// IFTA supplement variant, shaped like the IRP supplement query, with MCS_IF_SUP under the
        /// IftaSCHEMA_TRANS prefix as SUP.
        /// </summary>
        private static string SQL_GET_IFTA_SUPPLEMENT
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_SUP SUP
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = SUP.INVOICE_NBR
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Permit supplement variant. It reads MCS_PERMIT_ODOW_SUP under the OOSCHEMA_TRANS prefix
        /// as SUP, so the shared SUP.SUP_STAT_IND filter applies.
        /// </summary>
        private static string SQL_GET_PRMT_SUPPLEMENT
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP SUP
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = SUP.INVOICE_NBR
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// Escrow variant joining MV_CUST_CR_ESCROW on INV_ID. Only rows whose ESCROW_REASON equals
        /// EscrowReasonCodes.PAYMENT_DEPOSIT qualify. That code is written into the SQL text as a
        /// quoted literal once, when the static field is initialized, and is not a parameter.
        /// </summary>
        private static string SQL_GET_ESCROW_DEPOSIT
                = @"SELECT IP.CART_ID,
                                                            IV.CAN,
                                                            WB.CARRIER_NAME,
                                                            IV.INVOICE_NBR,
                                                            IV.PROGRAM_TXN_DATA,
                                                            WB.PAY_REF_ID,
                                                            WB.WEB_PAY_UID,
                                                            WB.AUTH_CD,
                                                            WB.PAY_TYPE,
                                                            WB.PAY_AMT,
                                                            IV.INVOICE_STATUS,
                                                            WB.LAST_UPD_TS,
                                                            WB.TOKEN,
WB.PAY_STAT_IND,
                                                            WB.OFFICE_ID
                                                     FROM   " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WB,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP,
                                                            " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV,
                                                            " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW ESCW
                                                     WHERE  WB.PAY_REF_ID = IP.PAY_REF_ID
                                                            AND IP.INV_ID = IV.INVOICE_NBR
                                                            AND IP.INV_ID = ESCW.INV_ID
                                                            AND ESCW.ESCROW_REASON IN ( '" + EscrowReasonCodes.PAYMENT_DEPOSIT + @"' )
                                                            AND WB.SEND_TS >= @FROM_DATE
                                                            AND WB.SEND_TS < @TO_DATE";

        /// <summary>
        /// For a cart, finds the latest MV_WEB_PAY row of each payment reference, by highest
        /// WEB_PAY_UID, and keeps it only when its status is not 'D'. If a reference's latest
        /// attempt is 'D', that reference yields no row at all, even when its older rows have
        /// another status. A cart with several references can return several rows.
        /// </summary>
        private static readonly string SQL_GET_WEB_PAY_DTL_FOR_CART_INVOICE = @"SELECT w.* FROM " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY i, " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY w
                        WHERE I.PAY_REF_ID = W.PAY_REF_ID                        
                        AND I.CART_ID =  @CART_ID
                        AND W.PAY_STAT_IND != 'D'
                        AND WEB_PAY_UID = (SELECT MAX (WEB_PAY_UID) FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY WP
                                WHERE WP.PAY_REF_ID = I.PAY_REF_ID ) ";

        /// <summary>
        /// Mirror of the cart query: the latest row per payment reference must have status 'D'. A
        /// reference whose older attempts were declined but whose latest was not yields nothing
        /// here; the cart query picks it up instead.
        /// </summary>
        private static readonly string SQL_GET_DECLINED_WEB_PAY_DTL_FOR_CART_INVOICE = @"SELECT W.* 
    FROM " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I, " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY W
        WHERE I.PAY_REF_ID = W.PAY_REF_ID                        
        AND I.CART_ID =  @CART_ID
        AND W.PAY_STAT_IND = 'D'
        AND WEB_PAY_UID = (SELECT MAX (WEB_PAY_UID) FROM DBO.MV_WEB_PAY WP
            WHERE WP.PAY_REF_ID = I.PAY_REF_ID )";


        private static readonly string SQL_GET_WEB_PAY_DTL_BATCH = @"SELECT *
                    FROM " + BasicDao.SCHEMA_TRANS + @".MV_WEB_PAY
                    WHERE PAY_STAT_IND IN ('W','V','B')
                    AND TOKEN          !=''
                    AND SEND_TS        < @RUN_DATE
                    AND CREATE_TS        >= @WP_CREATE_TS
                    AND CREATE_TS        < @DATE_TIME_DURATION
                    AND INTERFACE_TYPE = '" + UtilSettings.WebPayClientTypeForExternalUsers + @"' 
                    ORDER BY WEB_PAY_UID ";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="daoImpl"></param>
        public MvWebPayDaoSql(IDao daoImpl)
        {
            // Every method reaches the database only through this IDao, which supplies
            // connections, commands, parameter slots and typed column reads, so daoImpl must not
            // be null.
            _daoImpl = daoImpl;
            // Logger named after this type. Each public method logs entry and exit at debug level
            // and failures at fatal level.
            logger = new AppLogger(typeof(MvWebPayDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Get new Web Pay Id from the DB.
        /// </summary>
        /// <returns></returns>
        public int getNewWebPayId()
    {
        logger.debug("Entering MvWebPayDaoSql.getNewWebPayId()");
        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;
        // Stays 1 only if the reader returns no row. The sequence query returns one row, and the
        // loop would keep the last value if there were more.
        int webPayId = 1;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            // Each call draws a new value from the sequence, so calling this just to see the next
            // id consumes that id.
            cmd = _daoImpl.CreateIDbCommand(conn, SQL_WEB_PAY_Id);
            rs = cmd.ExecuteReader();
            // Convert.ToInt32 throws OverflowException when the sequence value exceeds the int
            // range. The catch below wraps that like any other failure.
            while (rs.Read())
                webPayId = Convert.ToInt32(rs["seq"]);
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  MvWebPayDaoSql.getNewWebPayId() - Exception @ " + e);
            // Callers see a plain Exception whose message carries the original message and whose
            // InnerException is the original error.
            throw new Exception("Exception @ MvWebPayDaoSql.getNewWebPayId() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null)
                conn.Close();

            if (rs is not null)
                rs.Close();

            if (cmd is not null)
                cmd.Dispose();
        }
        logger.debug("Exiting MvWebPayDaoSql.getNewWebPayId()");
        return webPayId;
    }

        /// <summary>
        /// Insert a new MvWebPayDto into MvWebPay Table.
        /// </summary>
        /// <param name="mvWebPayDto"></param>
        public void insertMvWebPayDto(MvWebPayDto mvWebPayDto)
    {
        logger.debug("Entering MvWebPayDaoSql.insertMvWebPayDto()");
        IDbConnection conn = null;
        IDbCommand cmd = null;

        try
        {
            // Gets a connection for this call only. The finally block disposes the command and
            // closes the connection whether or not the insert succeeds.
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_WEB_PAY);

            // Twenty-seven slots, one per placeholder in SQL_INSERT_MV_WEB_PAY. Adding a column
            // means raising this count and adding one Populate call; otherwise parms[parmCnt++]
            // runs past the end of the array.
            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 27);

            int parmCnt = 0;
            // The name AUTH matches the placeholder @AUTH, which feeds the AUTH_CD column. The
            // remaining names match their column names.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "AUTH", mvWebPayDto.Auth);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_TS", mvWebPayDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_USERID", mvWebPayDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "FINANCIAL_TRANS", mvWebPayDto.FinTransId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_TS", mvWebPayDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_USERID", mvWebPayDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_AMT", mvWebPayDto.PayAmt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_REF_ID", mvWebPayDto.PayRefId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_STAT_IND", mvWebPayDto.PayStatInd);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_TYPE", mvWebPayDto.PayType);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "RECEIVE_TS", mvWebPayDto.ReceiveTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "SEND_TS", mvWebPayDto.SendTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "SETTLE_DT", mvWebPayDto.SettleDt);
            // The id comes from the DTO because the INSERT does not generate one. The caller must
            // set WebPayUid first, for example from getNewWebPayId.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WEB_PAY_UID", mvWebPayDto.WebPayUid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WORKSTATION_ID", mvWebPayDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "OFFICE_ID", mvWebPayDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREDIT_CARD_MASK_NBR", mvWebPayDto.CcMaskNbr);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "TRANSACTION_ID", mvWebPayDto.TransactionId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "BU_CODE", mvWebPayDto.BusinessCode);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PROD_NAME", mvWebPayDto.ProductName);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARRIER_NAME", mvWebPayDto.CarrierName);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "POST_BACK", mvWebPayDto.PostBackCode);
            // A null token is stored as an empty string, which the batch query's TOKEN != '' test
            // excludes. TOKEN alone goes through PopulateDBParameterNoCase instead of
            // PopulateIDbDataParameter, here, in updateMvWebPayDto and in the token lookup.
            _daoImpl.PopulateDBParameterNoCase(parms[parmCnt++], "TOKEN", (mvWebPayDto.Token ?? string.Empty));
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "TOT_PAY_AMT", mvWebPayDto.TotPayAmt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARD_TYPE", mvWebPayDto.CardType);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARD_EXP_MM_CCYY", mvWebPayDto.CardExpMmCcYy);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "INTERFACE_TYPE", mvWebPayDto.InterfaceType);
            _daoImpl.AddRange(cmd, parms);

            // The affected-row count is not checked. A row the database rejects raises an
            // exception, which the catch logs together with the serialized DTO before rethrowing
            // it wrapped.
            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.insertMvWebPayDto()-Data[" + SerializationUtil.InvokeMethods(mvWebPayDto) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.insertMvWebPayDto():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();
            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting MvWebPayDaoSql.insertMvWebPayDto()");
    }

        /// <summary>
        /// Get a MvWebPayDto
        /// </summary>
        /// <param name="webPayUid"></param>
        /// <returns></returns>
        public MvWebPayDto getMvWebPayDto(int webPayUid)
        {
            logger.debug("Entering MvWebPayDaoSql.getMvWebPayDto()");
            // Used only to describe the input in the fatal log entry; it is not bound to the
            // command.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("webPayUid", webPayUid);

            // Remains null when no row matches, so callers must test for null. The token and
            // pay-type lookups differ: they return an empty DTO instead.
            MvWebPayDto mvWebPayDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_WEB_PAY);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int parmCnt = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++],
                    "WEB_PAY_UID", webPayUid);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Only the first row is mapped; any further rows with the same WEB_PAY_UID are
                // ignored.
                if (rs.Read())
                {
                    mvWebPayDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvWebPayDaoSql.getMvWebPayDto()-Data[" + SerializationUtil.GiveStringOfParas(parms) + "]:" + ex.Message);
                throw new Exception("Exception in MvWebPayDaoSql.getMvWebPayDto():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on every path. Each object is checked for null because a failure
                // can occur before it was created.
                if (cmd is not null)
                    cmd.Dispose();

                if (rs is not null)
                    rs.Close();

                if (conn is not null)
                    conn.Close();
            }
            logger.debug("Exiting MvWebPayDaoSql.getMvWebPayDto()");
            return (mvWebPayDto);
        }

        /// <summary>
        /// Update a MvWebPayDto
        /// </summary>
        /// <param name="mvWebPayDto"></param>
        public void updateMvWebPayDto(MvWebPayDto mvWebPayDto)
    {
        logger.debug("Entering MvWebPayDaoSql.updateMvWebPayDto()");
        IDbConnection conn = null;
        IDbCommand cmd = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn,
                SQL_UPDATE_MV_WEB_PAY);

            // Twenty-eight slots: the 27 SET values, which add TRACE_NUMBER to the set the insert
            // writes, plus the WEB_PAY_UID key.
            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 28);

            int parmCnt = 0;
            // Every column is overwritten from the DTO, including CREATE_TS and CREATE_USERID, so
            // a DTO built from scratch replaces the stored values. Loading the row through
            // getMvWebPayDto and changing only some fields keeps the rest.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "AUTH", mvWebPayDto.Auth);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_TS", mvWebPayDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_USERID", mvWebPayDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "FINANCIAL_TRANS", mvWebPayDto.FinTransId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_TS", mvWebPayDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_USERID", mvWebPayDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_AMT", mvWebPayDto.PayAmt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_REF_ID", mvWebPayDto.PayRefId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_STAT_IND", mvWebPayDto.PayStatInd);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_TYPE", mvWebPayDto.PayType);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "RECEIVE_TS", mvWebPayDto.ReceiveTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "SEND_TS", mvWebPayDto.SendTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "SETTLE_DT", mvWebPayDto.SettleDt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WORKSTATION_ID", mvWebPayDto.WorkstationId);
            // WEB_PAY_UID binds the WHERE key. It selects the row to change and is never itself
            // updated.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WEB_PAY_UID", mvWebPayDto.WebPayUid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "OFFICE_ID", mvWebPayDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREDIT_CARD_MASK_NBR", mvWebPayDto.CcMaskNbr);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "TRANSACTION_ID", mvWebPayDto.TransactionId);
            // TRACE_NUMBER is written only by this update, so a freshly inserted row gets its
            // trace number here.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "TRACE_NUMBER", mvWebPayDto.TraceNumber);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "BU_CODE", mvWebPayDto.BusinessCode);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PROD_NAME", mvWebPayDto.ProductName);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARRIER_NAME", mvWebPayDto.CarrierName);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "POST_BACK", mvWebPayDto.PostBackCode);
            // Unlike the insert, a null Token is passed through as is, without being replaced by
            // an empty string.
            _daoImpl.PopulateDBParameterNoCase(parms[parmCnt++], "TOKEN", mvWebPayDto.Token);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "TOT_PAY_AMT", mvWebPayDto.TotPayAmt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARD_TYPE", mvWebPayDto.CardType);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CARD_EXP_MM_CCYY", mvWebPayDto.CardExpMmCcYy);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "INTERFACE_TYPE", mvWebPayDto.InterfaceType);

            _daoImpl.AddRange(cmd, parms);

            // When no row has this WEB_PAY_UID, nothing changes and no error is raised, because
            // the affected-row count is ignored.
            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.updateMvWebPayDto()-Data[" + SerializationUtil.InvokeMethods(mvWebPayDto) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.updateMvWebPayDto():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting MvWebPayDaoSql.updateMvWebPayDto()");
    }

        /// <summary>
        /// Delete a MvWebPayDto
        /// </summary>
        /// <param name="webPayUid"></param>
        public void deleteMvWebPayDto(int webPayUid)
    {
        logger.debug("Entering MvWebPayDaoSql.deleteMvWebPayDto()");
        // Used only to describe the input in the fatal log entry.
        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("webPayUid", webPayUid);
        IDbConnection conn = null;
        IDbCommand cmd = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn,
                SQL_DELETE_MV_WEB_PAY);

            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

            int parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++],
                "WEB_PAY_UID", webPayUid);

            _daoImpl.AddRange(cmd, parameters);

            // A missing id deletes nothing and raises no error. Child rows with the same id remain
            // in MV_WEB_PAY_CHILD.
            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.deleteMvWebPayDto()-Data[" + SerializationUtil.GiveStringOfParas(parms) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.deleteMvWebPayDto():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting MvWebPayDaoSql.deleteMvWebPayDto()");
    }
        /// <summary>
        /// Catch all method to populate a MvWebPayDto from a DataReader
        /// </summary>
        /// <param name="dr"></param>
        /// <returns>MvWebPayDto</returns>
        private MvWebPayDto rsToDto(IDataReader dr)
        {
            // Returns null only for a null reader. Every caller passes the live reader after Read
            // has positioned it on a row.
            MvWebPayDto mvWebPayDto = null;
            if (dr is not null)
            {
                mvWebPayDto = new MvWebPayDto();
                // The AUTH_CD column fills the Auth property, matching the @AUTH naming used when
                // writing.
                mvWebPayDto.Auth = _daoImpl.getStringValue(dr, "AUTH_CD");
                mvWebPayDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvWebPayDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvWebPayDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvWebPayDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvWebPayDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvWebPayDto.PayAmt = _daoImpl.getDecimalValue(dr, "PAY_AMT");
                mvWebPayDto.PayRefId = _daoImpl.getIntValue(dr, "PAY_REF_ID");
                mvWebPayDto.PayStatInd = _daoImpl.getStringValue(dr, "PAY_STAT_IND");
                mvWebPayDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                mvWebPayDto.ReceiveTs = _daoImpl.getDateTimeValue(dr, "RECEIVE_TS");
                mvWebPayDto.SendTs = _daoImpl.getDateTimeValue(dr, "SEND_TS");
                mvWebPayDto.SettleDt = _daoImpl.getDateTimeValue(dr, "SETTLE_DT");
                mvWebPayDto.WebPayUid = _daoImpl.getIntValue(dr, "WEB_PAY_UID");
                // WORKSTATION_ID is read through the reader's indexer, and a database NULL becomes
                // an empty string here. The other text columns go through getStringValue instead.
                mvWebPayDto.WorkstationId = dr["WORKSTATION_ID"] == DBNull.Value ? "" : Convert.ToString(dr["WORKSTATION_ID"]);
                mvWebPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvWebPayDto.CcMaskNbr = _daoImpl.getStringValue(dr, "CREDIT_CARD_MASK_NBR");
                mvWebPayDto.TransactionId = _daoImpl.getStringValue(dr, "TRANSACTION_ID");
                // The reader must expose a Trace_Number column. Every query that feeds this method
                // selects all MV_WEB_PAY columns, and a NULL trace number becomes an empty string.
                mvWebPayDto.TraceNumber = dr["Trace_Number"] == DBNull.Value
                    ? ""
                    : Convert.ToString(dr["Trace_Number"]);

                mvWebPayDto.BusinessCode = _daoImpl.getStringValue(dr, "BU_CODE");
                mvWebPayDto.ProductName = _daoImpl.getStringValue(dr, "PROD_NAME");
                mvWebPayDto.CarrierName = _daoImpl.getStringValue(dr, "CARRIER_NAME");
                mvWebPayDto.PostBackCode = _daoImpl.getStringValue(dr, "POST_BACK");
                // getWebPaymentDtoListUsingToken matches on this token, and the batch query
                // requires it to be non-empty.
                mvWebPayDto.Token = _daoImpl.getStringValue(dr, "TOKEN");
                mvWebPayDto.TotPayAmt = _daoImpl.getDecimalValue(dr, "TOT_PAY_AMT");
                mvWebPayDto.CardType = _daoImpl.getStringValue(dr, "CARD_TYPE");
                mvWebPayDto.CardExpMmCcYy = _daoImpl.getStringValue(dr, "CARD_EXP_MM_CCYY");
                mvWebPayDto.InterfaceType = _daoImpl.getStringValue(dr, "INTERFACE_TYPE");
            }
            return (mvWebPayDto);
        }

        /// <summary>
        /// Method to retreive Web Payment Detals based on Pay Ref Nbr
        /// </summary>
        /// <param name="payRegNo"></param>
        /// <returns></returns>
        public List<MvWebPayDto> getWebPaymentByPayRefNbr(int payRegNo)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByPayRefNbr)}()");
        // Starts empty and is returned as is when nothing matches, so callers get an empty list
        // rather than null.
        var webPayDtos = new List<MvWebPayDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, GET_WEB_PAYMENT_BY_PAY_REF_NBR);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

            int parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "PAY_REF_ID", payRegNo);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            // Rows arrive newest first from the SQL ORDER BY, and the list keeps that order. Rows
            // with status 'D' have already been excluded.
            while (rs.Read())
            {
                webPayDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByPayRefNbr)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByPayRefNbr)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting ClassMvWebPayDaoSqlName().{nameof(getWebPaymentByPayRefNbr)}()");
        return (webPayDtos);
    }

        /// <summary>
        /// Method to retrieve Web Payment Details based on Financial Trans Id
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        public List<MvWebPayDto> getWebPaymentByFinancialTransId(int finTransId)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransId)}()");
        // Stays empty when the financial transaction has no payment rows. Every status is
        // included.
        var webPayDtos = new List<MvWebPayDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, GET_WEB_PAYMENT_BY_FINANCIAL_TRANS);
            var parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

            var parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "FINANCIAL_TRANS", finTransId);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            // No ordering is requested, so list order is whatever the database returns.
            while (rs.Read())
            {
                webPayDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransId)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransId)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransId)}()");
        return (webPayDtos);
    }

        /// <summary>
        /// Method to retrieve Web Payment Details based on WEB_PAY_UID
        /// </summary>
        /// <param name="webPayIds"></param>
        /// <returns></returns>
        public List<MvWebPayDto> getWebPaymentDtoList(int webPayIds)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoList)}()");
        var webPayDtos = new List<MvWebPayDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            string sqlQuery = GET_WEB_PAYMENT_BY_WEB_PAY_UID;
            // A non-positive id returns the empty list without opening a connection, and the
            // finally block then finds all three handles null.
            if (webPayIds > 0)
            {
                // The integer is appended to the SQL text rather than bound as a parameter; for
                // 42, the query ends with WHERE WEB_PAY_UID = 42.
                sqlQuery = sqlQuery + " WHERE WEB_PAY_UID = " + webPayIds;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);

                rs = cmd.ExecuteReader();

                // Built as a list even though the query is filtered to a single WEB_PAY_UID.
                while (rs.Read())
                {
                    webPayDtos.Add(rsToDto(rs));
                }
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoList)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoList)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoList)}()");
        return (webPayDtos);
    }

        /// <summary>
        /// Looks a payment up by its TOKEN and returns the first match. The result is never null: a
        /// blank token or no match yields a new, empty MvWebPayDto, so callers must test a field
        /// such as WebPayUid rather than test for null.
        /// </summary>
        public MvWebPayDto getWebPaymentDtoListUsingToken(string token)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoListUsingToken)}()");
        var webPayDto = new MvWebPayDto();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            var sqlQuery = GET_WEB_PAYMENT_BY_WEB_PAY_UID;
            // When StringUtil.isNotBlank rejects the token, no connection is opened and the empty
            // DTO is returned.
            if (StringUtil.isNotBlank(token))
            {
                sqlQuery += " WHERE TOKEN = @TOKEN";
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                var parmCnt = 0;
                // Bound through PopulateDBParameterNoCase, the same call insertMvWebPayDto and
                // updateMvWebPayDto use to write TOKEN.
                _daoImpl.PopulateDBParameterNoCase(parameters[parmCnt++], "TOKEN", token);

                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();

                // Only the first row is mapped. With no ORDER BY, the database decides which row
                // wins when several share a token.
                if (rs.Read())
                {
                    webPayDto = rsToDto(rs);
                }
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoListUsingToken)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoListUsingToken)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentDtoListUsingToken)}()");
        return (webPayDto);
    }

        /// <summary>
        /// Get Web Payment Details specific to Financial Trans Id and Pay Type
        /// </summary>
        /// <param name="finTransId"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public MvWebPayDto getWebPaymentByFinancialTransIdPayType(int finTransId, string payType)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransIdPayType)}()");
        // Returned as an empty DTO when nothing matches, so a miss cannot be detected with a null
        // check.
        var webPayDto = new MvWebPayDto();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, GET_WEB_PAYMENT_BY_FINANCIAL_TRANS_AND_PAY_TYPE);
            // Two slots, for FINANCIAL_TRANS and PAY_TYPE in that order.
            var parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);

            int parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "FINANCIAL_TRANS", finTransId);
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "PAY_TYPE", payType);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            // Only the first row is mapped. The query has no ORDER BY, so among several matches
            // the database decides which comes first.
            if (rs.Read())
            {
                webPayDto = rsToDto(rs);
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransIdPayType)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransIdPayType)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPaymentByFinancialTransIdPayType)}()");
        return (webPayDto);
    }

        /// <summary>
        /// Get Web Pay Details by Authorization code.
        /// </summary>
        /// <param name="AuthCode"></param>
        /// <returns></returns>
        public List<MvWebPayDto> getMvWebPayDtosByAuthCode(string AuthCode)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getMvWebPayDtosByAuthCode)}()");
        // Stays empty when no row has this code; matching is exact equality on AUTH_CD.
        var mvWebPayDtos = new List<MvWebPayDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, GET_WEB_PAYMENT_BY_AUTH_CD);
            var parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

            var parmCnt = 0;
            // AUTH_CD is the parameter name here, while the parent insert and update use AUTH for
            // the same column.
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "AUTH_CD", AuthCode);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            while (rs.Read())
            {
                mvWebPayDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getMvWebPayDtosByAuthCode)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getMvWebPayDtosByAuthCode)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getMvWebPayDtosByAuthCode)}()");
        return (mvWebPayDtos);
    }

        /// <summary>
        /// Returns every MV_WEB_PAY_CHILD row of one parent payment, as a list that is empty when
        /// the parent has no children. The dictionary below only describes the input in the fatal
        /// log entry.
        /// </summary>
        public List<MvWebPayChildDto> getMvWebPayChildDtos(int webPayUid)
    {
        logger.debug("Entering MvWebPayDaoSql.getMvWebPayChildDtos()");
        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("webPayUid", webPayUid);

        List<MvWebPayChildDto> mvWebPayChildDtos = new List<MvWebPayChildDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_WEB_PAY_CHILD);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

            int parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++],
                "WEB_PAY_UID", webPayUid);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            // Each row is mapped through rsToChildDto and appended in reader order.
            while (rs.Read())
            {
                MvWebPayChildDto mvWebPayChildDto = new MvWebPayChildDto();
                mvWebPayChildDto = rsToChildDto(rs);
                mvWebPayChildDtos.Add(mvWebPayChildDto);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.getMvWebPayChildDtos()-Data[" + SerializationUtil.GiveStringOfParas(parms) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.getMvWebPayChildDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
            {
                conn.Close();
            }
        }
        logger.debug("Exiting MvWebPayDaoSql.getMvWebPayChildDtos()");
        return (mvWebPayChildDtos);
    }

        /// <summary>
        /// Maps one child row. It reads the same eleven columns that SQL_INSERT_MV_WEB_PAY_CHILD
        /// writes, so the SELECT * in SQL_GET_MV_WEB_PAY_CHILD must keep returning all of them.
        /// </summary>
        private MvWebPayChildDto rsToChildDto(IDataReader dr)
        {
            // Null only for a null reader; getMvWebPayChildDtos always passes the live reader.
            MvWebPayChildDto mvWebPayDto = null;
            if (dr is not null)
            {
                mvWebPayDto = new MvWebPayChildDto();
                mvWebPayDto.WebPayUid = _daoImpl.getIntValue(dr, "WEB_PAY_UID");
                mvWebPayDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                // The AUTH_CD column fills AuthCode here, while the parent DTO calls the same
                // column Auth.
                mvWebPayDto.AuthCode = _daoImpl.getStringValue(dr, "AUTH_CD");
                mvWebPayDto.PayAmt = _daoImpl.getDecimalValue(dr, "PAY_AMT");
                mvWebPayDto.PayStatInd = _daoImpl.getStringValue(dr, "PAY_STAT_IND");
                // A NULL workstation becomes an empty string, the same rule rsToDto applies to the
                // parent row.
                mvWebPayDto.WorkstationId = dr["WORKSTATION_ID"] == DBNull.Value
                    ? ""
                    : Convert.ToString(dr["WORKSTATION_ID"]);

                mvWebPayDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvWebPayDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvWebPayDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvWebPayDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvWebPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return (mvWebPayDto);
        }

        /// <summary>
        /// Adds one child row under the parent id held in the DTO's WebPayUid. The affected-row
        /// count is not read.
        /// </summary>
        public void insertMvWebPayChildDto(MvWebPayChildDto mvWebPayDto)
    {
        logger.debug("Entering MvWebPayDaoSql.insertMvWebPayChildDto()");
        IDbCommand cmd = null;
        IDbConnection conn = null;

        try
        {
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_WEB_PAY_CHILD);

            // Eleven slots, one per placeholder of SQL_INSERT_MV_WEB_PAY_CHILD; the names below
            // match those placeholders.
            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 11);

            int parmCnt = 0;
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WEB_PAY_UID", mvWebPayDto.WebPayUid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_TYPE", mvWebPayDto.PayType);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_AMT", mvWebPayDto.PayAmt);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_STAT_IND", mvWebPayDto.PayStatInd);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "AUTH_CD", mvWebPayDto.AuthCode);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WORKSTATION_ID", mvWebPayDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_TS", mvWebPayDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_USERID", mvWebPayDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_TS", mvWebPayDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_USERID", mvWebPayDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "OFFICE_ID", mvWebPayDto.OfficeId);

            _daoImpl.AddRange(cmd, parms);

            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.insertMvWebPayChildDto()-Data[" + SerializationUtil.InvokeMethods(mvWebPayDto) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.insertMvWebPayChildDto():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (conn is not null)
            {
                conn.Close();
            }
        }
        logger.debug("Exiting MvWebPayDaoSql.insertMvWebPayChildDto()");
    }

        /// <summary>
        /// Rewrites child rows of one parent with the DTO's status, type, auth code, workstation,
        /// office and audit fields; PAY_AMT is never changed. With oldpayType blank, every child of
        /// the parent is rewritten; otherwise only the rows whose Pay_Type equals oldpayType are.
        /// Example: for a parent with children of types X and Y, a call with PayType Y and
        /// oldpayType X turns only the X row into Y. Called without oldpayType, both rows end up as
        /// type Y.
        /// </summary>
        public void updateMvWebPayChildDto(MvWebPayChildDto mvWebPayDto, string oldpayType = "")
    {
        logger.debug("Entering MvWebPayDaoSql.updateMvWebPayChildDto()");
        IDbCommand cmd = null;
        IDbConnection conn = null;
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            string query = SQL_UPDATE_MV_WEB_PAY_CHILD;
            // Ten slots: nine SET values plus WEB_PAY_UID.
            int nbrParms = 10;
            // StringUtil.isNotBlank decides both here and at the binding below, so the appended
            // clause and the extra slot always come together.
            if (StringUtil.isNotBlank(oldpayType))
            {
                // Appended after the WHERE condition the base SQL ends with, so it narrows the
                // match to rows of the old type.
                query = query + " AND Pay_Type=@OLD_PAY_TYPE";
                nbrParms++;
            }
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, nbrParms);

            int parmCnt = 0;
            // PayAmt is not bound because the child UPDATE has no PAY_AMT assignment.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "PAY_STAT_IND", mvWebPayDto.PayStatInd);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "AUTH_CD", mvWebPayDto.AuthCode);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WORKSTATION_ID", mvWebPayDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_TS", mvWebPayDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "CREATE_USERID", mvWebPayDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_TS", mvWebPayDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "LAST_UPD_USERID", mvWebPayDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "OFFICE_ID", mvWebPayDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "WEB_PAY_UID", mvWebPayDto.WebPayUid);
            // The name Pay_Type matches the mixed-case placeholder in the SQL. This is the new
            // value; OLD_PAY_TYPE below carries the value to match.
            _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "Pay_Type", mvWebPayDto.PayType);
            if (StringUtil.isNotBlank(oldpayType))
            {
                // Bound last, in the eleventh slot that the count increment reserved.
                _daoImpl.PopulateIDbDataParameter(parms[parmCnt++], "OLD_PAY_TYPE", oldpayType);
            }
            _daoImpl.AddRange(cmd, parms);

            cmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvWebPayDaoSql.updateMvWebPayChildDto()-Data[" + SerializationUtil.InvokeMethods(mvWebPayDto) + "]:" + ex.Message);
            throw new Exception("Exception in MvWebPayDaoSql.updateMvWebPayChildDto():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (conn is not null)
            {
                conn.Close();
            }
        }
        logger.debug("Exiting MvWebPayDaoSql.updateMvWebPayChildDto()");
    }

        /// <summary>
        /// This method retrieves the Web Payment Details from DB based on date range, Office ID and statuses
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="officeID"></param>
        /// <param name="webPayStatus"></param>
        /// <param name="supplementStatus"></param>
        /// <returns></returns>
        public List<LedgerSummaryDtoVO> getWebSummaryIRPSupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryIRPSupplementDtos)}()");
        // Stays empty when no payment matches. Each row of the joined query becomes one
        // LedgerSummaryDtoVO.
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        // Only describes the inputs in the fatal log entry; the bound parameters are built below.
        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            // Base count of two, for FROM_DATE and TO_DATE, which the base SQL always references.
            int nbrParms = 2;

            string constraint = "";
            // A blank office or the value O means no office filter. officeID must not be null,
            // because Trim would throw and the catch would wrap that like a query failure.
            // Example: officeID 12 adds the filter and one slot, while O or a run of spaces adds
            // neither.
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            // One list collects the values of both status lists, so numbering continues across
            // them and each placeholder name stays unique.
            var inValues = new List<KeyValuePair<string, string>>();
            // Example: webPayStatus 'A','B' becomes IN (@WEB_PAY_STAT_0,@WEB_PAY_STAT_1) with the
            // values A and B. webPayStatus and supplementStatus must not be null, since Length is
            // read on them; an empty string adds no filter.
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Continuing that example, supplementStatus 'X' becomes IN (@SUP_STAT_2), because the
            // shared list already holds two entries.
            if (supplementStatus.Length > 0) { constraint += " AND SUP.SUP_STAT_IND IN (" + toInParameters(supplementStatus, "SUP_STAT_", inValues) + ")"; }
            // Example: office 12, the two web statuses and the one supplement status above give 2
            // + 1 + 3 = 6 slots. They are filled with the three status values, then FROM_DATE,
            // TO_DATE and OFFICE_ID.
            nbrParms += inValues.Count;

            // The filters begin with AND and follow the last SEND_TS condition of the base query.
            string query = SQL_GET_IRP_SUPPLEMENT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            // The postfix increment passes the count as already computed, so the array size equals
            // the number of placeholders in the query text.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            // Status values fill the first slots, in the order toInParameters produced them.
            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                // One day is added so that the exclusive bound covers the whole last day. A toDate
                // at midnight of day D becomes midnight of D+1, so a SEND_TS late on D still
                // matches.
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            // Uses the same test as when the filter was added, so the OFFICE_ID slot exists
            // exactly when the query names @OFFICE_ID.
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                // rsToLedgerDto reads the fifteen columns that every ledger base query selects.
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPSupplementDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPSupplementDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPSupplementDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Builds the ledger for payments tied to MCS_PMT_SUP rows. The office rule, status lists,
        /// parameter counting and date handling are those of getWebSummaryIRPSupplementDtos; only
        /// the base query differs.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryIRPHunterPermitDtos(DateTime fromDate, DateTime toDate, string officeID,
            string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryIRPHunterPermitDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // The supplement status filter names SUP.SUP_STAT_IND, the alias the permit query
            // gives MCS_PMT_SUP.
            if (supplementStatus.Length > 0) { constraint += " AND SUP.SUP_STAT_IND IN (" + toInParameters(supplementStatus, "SUP_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_HUNTER_PERMIT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                // Shifted by a day, as in the other ledger methods, so the last day falls inside
                // the half-open window.
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPHunterPermitDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPHunterPermitDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryIRPHunterPermitDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of installment payments, covering invoices with a payment-plan row whose PLAN_NBR
        /// is not 1. The second status list filters the plan's status rather than a supplement's.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryPaymentPlanDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryPaymentPlanDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // The second list filters P.PAY_PLAN_STATUS, with placeholders named PLAN_STAT_n;
            // numbering still continues after the web statuses.
            if (supplementStatus.Length > 0) { constraint += " AND P.PAY_PLAN_STATUS IN (" + toInParameters(supplementStatus, "PLAN_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_INSTALLMENT_PAYMENT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of payments for invoices that have an MCS_MISCELLANEOUS row. Because the misc
        /// table gets no filter of its own, the second status list filters the invoice's status.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryMiscellaneousFeeDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryPaymentPlanDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Filters IV.INVOICE_STATUS with INV_STAT_n names; when no web statuses are given, the
            // first name is INV_STAT_0.
            if (supplementStatus.Length > 0) { constraint += " AND IV.INVOICE_STATUS IN (" + toInParameters(supplementStatus, "INV_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_MISC_FEE + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryPaymentPlanDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of IFTA tax-return payments, with AUDT returns excluded by the base query.
        /// ReportType P adds a condition on the return's FINANCIAL_TRANS; any other value adds
        /// nothing.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryIFTATaxReturnDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string taxReturnStatus, string ReportType)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryIFTATaxReturnDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("TAXRETURNSTATUS", taxReturnStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // The tax-return status goes on TAX.RETURN_STATUS, with RETURN_STAT_n names.
            if (taxReturnStatus.Length > 0) { constraint += " AND TAX.RETURN_STATUS IN (" + toInParameters(taxReturnStatus, "RETURN_STAT_", inValues) + ")"; }
            // For report type P, a return is dropped when its FINANCIAL_TRANS equals the highest
            // FINANCIAL_TRANS among that invoice's MV_INVOICE_PAY rows with INV_PAY_STAT 'P'. If
            // the invoice has no such row, the subquery yields NULL, the <> test is not true, and
            // the return is dropped as well. This condition has no placeholders, so the slot count
            // is unaffected.
            if (StringUtil.equals(ReportType, "P"))
            { constraint += " AND TAX.FINANCIAL_TRANS <> (SELECT Max(MIP.FINANCIAL_TRANS) FROM " + BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY MIP WHERE MIP.INV_ID = TAX.INVOICE_NBR AND MIP.INV_PAY_STAT = 'P')"; }
            nbrParms += inValues.Count;
            string query = SQL_GET_IFTA_TAX_RETURN + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of fuel-tax return payments; it matches the IFTA return method except that it has
        /// no ReportType condition.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryFuelTaxReturnDtos(DateTime fromDate, DateTime toDate, string officeID,
            string webPayStatus, string taxReturnStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryFuelTaxReturnDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("TAXRETURNSTATUS", taxReturnStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Uses the same RETURN_STATUS filter and RETURN_STAT_n names as the IFTA method,
            // applied to MCS_FT_TAX_RETURN.
            if (taxReturnStatus.Length > 0) { constraint += " AND TAX.RETURN_STATUS IN (" + toInParameters(taxReturnStatus, "RETURN_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_FUEL_TAX_RETURN + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryFuelTaxReturnDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryFuelTaxReturnDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryFuelTaxReturnDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of IFTA audit payments, with DISTINCT rows. The second status list filters the
        /// audit's status, and report type P compares the FINANCIAL_TRANS of the linked return.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryIFTATaxReturnAuditDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string taxReturnStatus, string ReportType)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryIFTATaxReturnAuditDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("TAXRETURNSTATUS", taxReturnStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;
            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Filters TAX.AUDIT_STATUS, the status held in the audit table, with AUDIT_STAT_n
            // names.
            if (taxReturnStatus.Length > 0) { constraint += " AND TAX.AUDIT_STATUS IN (" + toInParameters(taxReturnStatus, "AUDIT_STAT_", inValues) + ")"; }
            // Works like the return report, but the compared FINANCIAL_TRANS belongs to the linked
            // return row TRN, while the subquery still looks up the audit's INVOICE_NBR.
            if (StringUtil.equals(ReportType, "P"))
            { constraint += " AND TRN.FINANCIAL_TRANS <> (SELECT Max(MIP.FINANCIAL_TRANS) FROM " + BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY MIP WHERE MIP.INV_ID = TAX.INVOICE_NBR AND MIP.INV_PAY_STAT = 'P')"; }
            nbrParms += inValues.Count;
            string query = SQL_GET_IFTA_TAX_RETURN_AUDIT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnAuditDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnAuditDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTATaxReturnAuditDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of IFTA supplement payments. Its shape and parameter rules match
        /// getWebSummaryIRPSupplementDtos, with MCS_IF_SUP as SUP.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryIFTASupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryIFTASupplementDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;
            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Applies the same SUP.SUP_STAT_IND filter as the IRP supplement, here on MCS_IF_SUP.
            if (supplementStatus.Length > 0) { constraint += " AND SUP.SUP_STAT_IND IN (" + toInParameters(supplementStatus, "SUP_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_IFTA_SUPPLEMENT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTASupplementDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTASupplementDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryIFTASupplementDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of permit supplement payments from MCS_PERMIT_ODOW_SUP. Its shape and parameter
        /// rules match the IRP supplement method.
        /// </summary>
        public List<LedgerSummaryDtoVO> getWebSummaryPRMTSupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebSummaryPRMTSupplementDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("SUPPLEMENTSTATUS", supplementStatus);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            if (supplementStatus.Length > 0) { constraint += " AND SUP.SUP_STAT_IND IN (" + toInParameters(supplementStatus, "SUP_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_PRMT_SUPPLEMENT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPRMTSupplementDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getWebSummaryPRMTSupplementDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getWebSummaryPRMTSupplementDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Ledger of payments whose invoice has a payment-deposit escrow row. EscrowState does the
        /// job the supplement status does elsewhere and filters ESCW.ESCROW_STAT_IND.
        /// </summary>
        public List<LedgerSummaryDtoVO> getEscrowDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string EscrowState)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getEscrowDtos)}()");
        List<LedgerSummaryDtoVO> ledgerList = new List<LedgerSummaryDtoVO>();

        Dictionary<string, object> parms = new Dictionary<string, object>();
        parms.Add("FROM_DATE", fromDate);
        parms.Add("TO_DATE", toDate);
        parms.Add("OFFICE_ID", officeID);
        parms.Add("WEBPAYSTATUS", webPayStatus);
        parms.Add("EscrowState", EscrowState);

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            int nbrParms = 2;

            string constraint = "";
            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                constraint += " AND WB.OFFICE_ID = @OFFICE_ID";
                nbrParms++;
            }

            var inValues = new List<KeyValuePair<string, string>>();
            if (webPayStatus.Length > 0) { constraint += " AND WB.PAY_STAT_IND IN (" + toInParameters(webPayStatus, "WEB_PAY_STAT_", inValues) + ")"; }
            // Uses ESCROW_STAT_n names. EscrowState must not be null, because Length is read on
            // it.
            if (EscrowState.Length > 0) { constraint += " AND ESCW.ESCROW_STAT_IND IN (" + toInParameters(EscrowState, "ESCROW_STAT_", inValues) + ")"; }
            nbrParms += inValues.Count;

            string query = SQL_GET_ESCROW_DEPOSIT + constraint;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms++);
            int cnt = 0;

            foreach (var inValue in inValues)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], inValue.Key, inValue.Value);
            }

            if (!fromDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FROM_DATE", fromDate);
            }

            if (!toDate.Equals(DateTime.MinValue))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "TO_DATE", toDate.AddDays(1));
            }

            if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "OFFICE_ID", officeID);
            }

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                LedgerSummaryDtoVO ledgerSummaryDtoVO = rsToLedgerDto(rs);
                ledgerList.Add(ledgerSummaryDtoVO);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception occured in " + nameof(MvWebPayDaoSql) + "().getEscrowDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(parms) + "] " + ex);
            throw new Exception("Exception in " + nameof(MvWebPayDaoSql) + "().getEscrowDtos():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug("Exiting " + nameof(MvWebPayDaoSql) + "().getEscrowDtos()");
        return ledgerList;
    }

        /// <summary>
        /// Catch all method to populate a LedgerSummaryDtoVO from a DataReader
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>LedgerSummaryDtoVO</returns>
        private LedgerSummaryDtoVO rsToLedgerDto(IDataReader rs)
        {
            // Creates a new DTO for every row; unlike rsToDto, it does not check the reader for
            // null.
            LedgerSummaryDtoVO ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
            ledgerSummaryDtoVO.CartId = _daoImpl.getIntValue(rs, "CART_ID");
            ledgerSummaryDtoVO.CarrierName = _daoImpl.getStringValue(rs, "CARRIER_NAME");
            ledgerSummaryDtoVO.AccountNbr = _daoImpl.getIntValue(rs, "CAN");
            ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(rs, "INVOICE_NBR");
            ledgerSummaryDtoVO.Description = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
            // FinTrans is filled from PAY_REF_ID, because the ledger queries do not select a
            // FINANCIAL_TRANS column.
            ledgerSummaryDtoVO.FinTrans = _daoImpl.getIntValue(rs, "PAY_REF_ID");
            ledgerSummaryDtoVO.WebPayUid = _daoImpl.getIntValue(rs, "WEB_PAY_UID");
            // ProgramArea is filled from the payment's AUTH_CD.
            ledgerSummaryDtoVO.ProgramArea = _daoImpl.getStringValue(rs, "AUTH_CD");
            ledgerSummaryDtoVO.PayType = _daoImpl.getStringValue(rs, "PAY_TYPE");
            ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(rs, "PAY_AMT");
            // PayStatInd carries the invoice status from IV.INVOICE_STATUS; the web payment's own
            // status goes to webPayStat below.
            ledgerSummaryDtoVO.PayStatInd = _daoImpl.getStringValue(rs, "INVOICE_STATUS");
            ledgerSummaryDtoVO.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            ledgerSummaryDtoVO.token = _daoImpl.getStringValue(rs, "TOKEN");
            ledgerSummaryDtoVO.webPayStat = _daoImpl.getStringValue(rs, "PAY_STAT_IND");
            ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            return ledgerSummaryDtoVO;
        }

        /// <summary>
        /// Turns a comma separated list of (optionally quoted) values into parameter placeholders
        /// and collects the parameter names and values.
        /// </summary>
        private static string toInParameters(string list, string prefix, List<KeyValuePair<string, string>> values)
        {
            // Collects the placeholder names in input order; they are joined into the IN list at
            // the end.
            var names = new List<string>();
            // Every comma starts a new item. An empty item, as in A,,B, becomes a parameter with
            // an empty-string value.
            foreach (string item in list.Split(','))
            {
                string value = item.Trim();
                // Quotes are stripped only when the trimmed item has at least two characters and
                // both starts and ends with a single quote. Unquoted items such as A pass through
                // unchanged, and a lone quote is kept as is.
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    // Doubled quotes inside become single ones, so 'X''Y' yields the value X'Y.
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                // The suffix is the shared list's current count, which keeps names unique across
                // several calls on the same list; a second call made after two entries starts at
                // 2.
                string name = prefix + values.Count;
                values.Add(new KeyValuePair<string, string>(name, value));
                names.Add("@" + name);
            }
            // Example: 'A', B with prefix P_ and an empty list returns @P_0,@P_1 and adds the
            // pairs P_0=A and P_1=B.
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns a web payment of a cart whose latest attempt on a payment reference is not
        /// declined, or null when none qualifies. When the cart has several references, the loop
        /// keeps the last row read, and with no ORDER BY the database decides which row that is.
        /// </summary>
        public MvWebPayDto getWebPayDetailForCartInvoice(int cartId)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailForCartInvoice)}()");
        MvWebPayDto webPayDto = null;

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        // One slot, for CART_ID.
        int nbrParms = 1;

        try
        {
            string query = SQL_GET_WEB_PAY_DTL_FOR_CART_INVOICE;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms);
            int cnt = 0;

            _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "CART_ID", cartId);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                webPayDto = rsToDto(rs);
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailForCartInvoice)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailForCartInvoice)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailForCartInvoice)}()");
        return (webPayDto);
    }

        /// <summary>
        /// Counterpart for carts whose latest attempt on a payment reference has status 'D'.
        /// Returns null when there is none, and the last row read when there are several.
        /// </summary>
        public MvWebPayDto getDeclinedWebPayDetailForCartInvoice(int cartId)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getDeclinedWebPayDetailForCartInvoice)}()");
        MvWebPayDto webPayDto = null;

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        int nbrParms = 1;

        try
        {
            string query = SQL_GET_DECLINED_WEB_PAY_DTL_FOR_CART_INVOICE;

            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, query);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, nbrParms);
            int cnt = 0;

            _daoImpl.PopulateIDbDataParameter(parameters[cnt++], "CART_ID", cartId);

            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                webPayDto = rsToDto(rs);
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getDeclinedWebPayDetailForCartInvoice)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getDeclinedWebPayDetailForCartInvoice)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getDeclinedWebPayDetailForCartInvoice)}()");
        return (webPayDto);
    }

        /// <summary>
        ///  Method to get the WebPay Details based on rundate
        /// check, if the payment is done in the last 5 mnts, donot pass it to the batch
        /// </summary>
        /// <param name="runDate"></param>
        /// <returns></returns>
        public List<MvWebPayDto> getWebPayDetailsForInternetCardPaymentBatch(DateTime runDate)
    {
        logger.debug($"Entering {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailsForInternetCardPaymentBatch)}()");
        // Stays empty when nothing is pending; otherwise rows come in ascending WEB_PAY_UID order.
        var webPayDtos = new List<MvWebPayDto>();

        IDbConnection conn = null;
        IDbCommand cmd = null;
        IDataReader rs = null;

        try
        {
            string sqlQuery = SQL_GET_WEB_PAY_DTL_BATCH;

            // Moved one day forward so that SEND_TS < RUN_DATE covers the whole run day: a run
            // date at midnight of day D becomes midnight of D+1.
            runDate = runDate.AddDays(1);
            conn = _daoImpl.getDatabaseConnection();
            cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);
            // Three slots, bound as RUN_DATE, WP_CREATE_TS and DATE_TIME_DURATION.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 3);

            int parmCnt = 0;

            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "RUN_DATE", runDate);
            // Derived from the already shifted run date, so the creation window starts one month
            // before midnight of the day after the run date; for run day D, payments created since
            // D+1 minus one month qualify.
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "WP_CREATE_TS", runDate.AddMonths(-1));
            // Uses the local clock at call time, not the run date. A payment created less than
            // five minutes before the call is therefore left for a later run, even when the run
            // date lies in the past.
            _daoImpl.PopulateIDbDataParameter(parameters[parmCnt++], "DATE_TIME_DURATION", DateTime.Now.AddMinutes(-5));
            _daoImpl.AddRange(cmd, parameters);

            rs = cmd.ExecuteReader();

            while (rs.Read())
            {
                // Rows keep the WEB_PAY_UID order the query sets.
                webPayDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception ex)
        {
            logger.fatal($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailsForInternetCardPaymentBatch)}():{ex}");
            throw new Exception($"Exception in {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailsForInternetCardPaymentBatch)}():" + ex.Message, ex);
        }
        finally
        {
            if (cmd is not null)
                cmd.Dispose();

            if (rs is not null)
                rs.Close();

            if (conn is not null)
                conn.Close();
        }
        logger.debug($"Exiting {nameof(MvWebPayDaoSql)}().{nameof(getWebPayDetailsForInternetCardPaymentBatch)}()");
        return (webPayDtos);
    }
    }
}
