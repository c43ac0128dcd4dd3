/*
 * Holds the SQL text for merging one account into another, where :C2 is always the source account
 * number and :C1 the target. Most tables get three statements: a count of rows under the source,
 * an UPDATE or INSERT…SELECT that moves or copies them to the target while stamping
 * LAST_UPD_USERID with 'MERGECLIENTPROCESS' and LAST_UPD_TS with GETDATE(), and a count of stamped
 * rows under the target that can be compared with the first. PART1/PART2 fragments carry no table
 * name, so a caller must put a qualified name from TableNames between them. All members are
 * static; the nested classes add table names and operation labels.
 */
using static Utility.Standard.Util.Constants;

namespace Utility.Standard.Dto.IRP
{
    public class IFTA_IRPAccountMergeQueryConstants
    {
        public IFTA_IRPAccountMergeQueryConstants()
        {
        }
        /// <summary>
        /// The schema name alone, with no database prefix, unlike the two qualifiers below it; it
        /// is read from UtilSettings once, when the class is initialized.
        /// </summary>
        public static string SCHEMA = UtilSettings.Schema;
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above every query that
        /// uses it; a query moved above it would read null, and the concatenation would drop the
        /// qualifier without failing. Later changes to UtilSettings are not reflected, because each
        /// string is built once.
        /// </summary>
        public static string SCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.Schema;
        /// <summary>
        /// Qualifier for the MCS_IF_* tables, which sit under the SCHEMA_IFT schema in the same
        /// transaction database, while MCS_CLIENT, MCS_TRANS_LOG, MCS_SRVC_TRANS, MCS_FL_ADDR,
        /// MCS_INVENTORY and MCS_INVOICE use SCHEMA_TRANS.
        /// </summary>
        public static string IftaSCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.SCHEMA_IFT;

        /// <summary>
        /// MCS_TRANS_LOG has no account column here, so rows are reached in two hops: session
        /// numbers of the source account's MCS_IF_SUP or MCS_IF_TAX_RETURN rows, then the
        /// SRVC_TRANS_IDs of MCS_SRVC_TRANS rows with those sessions. :C2 is used in both branches
        /// of the OR. This must run while the source rows still exist, since once they are deleted
        /// the subqueries match nothing and the count is 0.
        /// </summary>
        public static string TRANSLOG_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + ".MCS_TRANS_LOG WHERE SRVC_TRANS_ID  IN ( SELECT SRVC_TRANS_ID FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS WHERE 
                                              (SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP WHERE CAN = :C2) OR 
                                              SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN WHERE CAN = :C2)))";

        /// <summary>
        /// Uses the same session link as TRANSLOG_CNT but changes CONTROL_RECORD_F to 'B' instead
        /// of any account number, so the log rows stay tied to the source account's sessions. It
        /// must run before the MCS_IF_SUP and MCS_IF_TAX_RETURN rows under :C2 are deleted, or it
        /// updates nothing.
        /// </summary>
        public static string TRANSLOG_UPDATE = @"UPDATE " + SCHEMA_TRANS + @".MCS_TRANS_LOG SET CONTROL_RECORD_F = 'B',LAST_UPD_USERID='MERGECLIENTPROCESS',LAST_UPD_TS=GETDATE()
                                                WHERE SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS WHERE 
                                                (SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP WHERE CAN = :C2) OR 
                                                SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN WHERE CAN = :C2)))";

        /// <summary>
        /// Counts the same linked rows but only those stamped by the merge, so after
        /// TRANSLOG_UPDATE it should equal TRANSLOG_CNT. Rows stamped by an earlier merge are
        /// counted too. For example, 4 linked rows already carrying the merge user id plus 3 newly
        /// updated give 7.
        /// </summary>
        public static string TRANSLOG_UPDATE_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_TRANS_LOG WHERE SRVC_TRANS_ID IN (SELECT SRVC_TRANS_ID FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS WHERE 
                                                    (SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP WHERE CAN = :C2) OR 
                                                    SESSION_NBR IN (SELECT SESSION_NBR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN WHERE
                                                    CAN = :C2)))AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// The before-count fragments match the source by CAN, giving "SELECT COUNT(*) AS
        /// RecordCount FROM &lt;table&gt; WHERE CAN = :C2". The same PART1 also serves the SPQTR
        /// variants, which use a different column.
        /// </summary>
        public static string COUNT_BEFORE_UPDATE_PART1 = "SELECT COUNT(*) AS RecordCount FROM ";
        public static string COUNT_BEFORE_UPDATE_PART2 = " WHERE CAN = :C2";
        public static string COUNT_AFTER_UPDATE_PART1 = "SELECT COUNT(*) AS RecordCount FROM ";
        /// <summary>
        /// The after-count looks at the target account and only at merge-stamped rows. Rows that
        /// already belonged to the target are excluded unless an earlier merge stamped them. With 3
        /// source rows updated and 2 target rows left by a previous merge, this returns 5, not 3.
        /// </summary>
        public static string COUNT_AFTER_UPDATE_PART2 = " WHERE CAN = :C1 AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// The client row is not moved: the source row keeps CAN = :C2 and records the target in
        /// DUP_CAN, along with a comment taken from the COMMENT_IN parameter.
        /// </summary>
        public static string UPDATE_MCS_CLIENT = "UPDATE " + SCHEMA_TRANS + ".MCS_CLIENT SET DUP_CAN = :C1,MCS_COMMENT=:COMMENT_IN, LAST_UPD_USERID = 'MERGECLIENTPROCESS',LAST_UPD_TS=GETDATE()"
                                                                  + "WHERE CAN = :C2 ";
        /// <summary>
        /// Checks the client update by looking for the source row that now points at the target.
        /// The result is 1 per updated client row and 0 if the update matched nothing.
        /// </summary>
        public static string UPDATE_MCS_CLIENT_CNT = "SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_CLIENT WHERE CAN=:C2 AND DUP_CAN=:C1";

        /// <summary>
        /// Generic move for tables keyed by CAN, giving "UPDATE &lt;table&gt; SET CAN = :C1, …
        /// WHERE CAN = :C2". It pairs with COUNT_BEFORE_UPDATE and COUNT_AFTER_UPDATE for the same
        /// table.
        /// </summary>
        public static string UPDATE_PART1 = "UPDATE ";
        public static string UPDATE_PART2 = " SET CAN = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS', LAST_UPD_TS=GETDATE() WHERE CAN = :C2";

        /// <summary>
        /// MCS_FL_ADDR is keyed by ACCOUNT_NBR, not CAN, and only rows with APP_TYPE_IND 'F' or 'R'
        /// take part. Rows with other types stay with the source account number.
        /// </summary>
        public static string MCS_FL_ADDR_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_FL_ADDR WHERE ACCOUNT_NBR = :C2 AND (APP_TYPE_IND  = 'F'  OR APP_TYPE_IND = 'R')";
        public static string UPDATE_MCS_FL_ADDR = "UPDATE " + SCHEMA_TRANS + @".MCS_FL_ADDR SET ACCOUNT_NBR = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS', LAST_UPD_TS=GETDATE() WHERE ACCOUNT_NBR = :C2 
                                        AND (APP_TYPE_IND = 'F'  OR APP_TYPE_IND = 'R')";
        /// <summary>
        /// This after-count has no APP_TYPE_IND condition, so any merge-stamped address row under
        /// the target account number is counted, whatever its type.
        /// </summary>
        public static string UPDATE_MCS_FL_ADDR_CNT = "SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_FL_ADDR WHERE ACCOUNT_NBR = :C1 AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// The inventory lock table lives in the IFTA schema and is matched on ACCOUNT_NBR. Its
        /// count, update and after-count follow the same count, change and recount pattern as the
        /// other tables.
        /// </summary>
        public static string MCS_INVENTORY_LOCK_CNT = "SELECT COUNT(*) AS RecordCount FROM " + IftaSCHEMA_TRANS + ".MCS_IF_INVENTORY_LOCK WHERE ACCOUNT_NBR = :C2";
        public static string UPDATE_MCS_INVENTORY_LOCK = "UPDATE " + IftaSCHEMA_TRANS + ".MCS_IF_INVENTORY_LOCK SET ACCOUNT_NBR = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS', LAST_UPD_TS=GETDATE() WHERE ACCOUNT_NBR = :C2";
        public static string UPDATE_MCS_INVENTORY_LOCK_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + IftaSCHEMA_TRANS + @".MCS_IF_INVENTORY_LOCK WHERE ACCOUNT_NBR = :C1 AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// MCS_IF_SPQTR and MCS_IF_SPQTR_WIP carry the account in C_CAN, so the generic CAN
        /// fragments would not match them. These three suffixes go after COUNT_BEFORE_UPDATE_PART1,
        /// UPDATE_PART1 and COUNT_AFTER_UPDATE_PART1 with a table name between.
        /// </summary>
        public static string SPQTR_CNT_BEFORE_UPDATE_PART2 = @" WHERE C_CAN = :C2";
        public static string SPQTR_UPDATE_PART2 = @" SET C_CAN = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS',LAST_UPD_TS=GETDATE() WHERE C_CAN = :C2";
        public static string SPQTR_CNT_AFTER_UPDATE_PART2 = @" WHERE C_CAN = :C1 AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// Unlike the other updates, this one changes only CAN and leaves LAST_UPD_USERID and
        /// LAST_UPD_TS untouched. A COUNT_AFTER_UPDATE query on the same table therefore counts
        /// only rows that were already stamped by the merge.
        /// </summary>
        public static string UPDATE_RECAP_PART2 = " SET CAN=:C1 WHERE CAN=:C2";
        /// <summary>
        /// Only inventory rows with PROD_TYPE 'MCD' take part. The before-count, the update and the
        /// after-count all keep that filter, so their numbers are comparable.
        /// </summary>
        public static string MCS_INVENTORY_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_INVENTORY WHERE ACCOUNT_NBR=:C2 AND PROD_TYPE = 'MCD'";
        public static string UPDATE_MCS_INVENTORY = @"UPDATE " + SCHEMA_TRANS + @".MCS_INVENTORY SET ACCOUNT_NBR = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS', LAST_UPD_TS=GETDATE() WHERE ACCOUNT_NBR=:C2 AND PROD_TYPE = 'MCD'";
        public static string UPDATE_MCS_INVENTORY_CNT = "SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_INVENTORY WHERE ACCOUNT_NBR=:C1 AND PROD_TYPE = 'MCD' AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// Invoices move by CAN in place, with the standard before-count, update and after-count.
        /// </summary>
        public static string MCS_INVOICE_CNT = @"SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_INVOICE WHERE CAN = :C2";
        public static string UPDATE_MCS_INVOICE = "UPDATE " + SCHEMA_TRANS + @".MCS_INVOICE SET CAN = :C1,LAST_UPD_USERID = 'MERGECLIENTPROCESS', LAST_UPD_TS=GETDATE()  WHERE CAN = :C2";
        public static string UPDATE_MCS_INVOICE_CNT = "SELECT COUNT(*) AS RecordCount FROM " + SCHEMA_TRANS + @".MCS_INVOICE WHERE CAN = :C1 AND LAST_UPD_USERID = 'MERGECLIENTPROCESS'";

        /// <summary>
        /// The license row is copied rather than updated: a new row is inserted under :C1, with
        /// every other column taken from the source and the audit columns restamped. The source row
        /// stays in place until a DELETE_PART1/DELETE_PART2 statement removes it, so that delete
        /// must come after this insert, or there is nothing left to copy.
        /// </summary>
        public static string MCS_IF_FL_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_FL (CAN,FL_NBR,FL_EXP_CCYY,FL_EFF_DT,FL_STATUS_IND,FL_STATUS_EFF_DT,FL_CONTACT_NAME,FL_PHONE,FL_PHONE_EXT,FL_FAX,INTERNET_ADDR,E_FILER_F,DIESEL_F,BIODIESEL_F,GASOLINE_F,GASAHOL_F,LPG_F,CNG_F,M85_F,E85_F,A55_F,LNG_F,
                                            ETHANOL_F,METHANOL_F,OTHER_FUEL_I,IFTA_VEH_COUNT,LICENSE_TYPE,FL_DBA_NAME,
                                            FL_DBA_SHORT_NAME,REGISTRANT_NAME,REG_SHORT_NAME,SRVC_PRVDR_ID,
                                            PWR_OF_ATTORNEY_F,MCS_COMMENT,LAST_UPD_TS,LAST_UPD_USERID) 
                                            SELECT :C1,FL_NBR,FL_EXP_CCYY,FL_EFF_DT,FL_STATUS_IND,FL_STATUS_EFF_DT,
                                            FL_CONTACT_NAME,FL_PHONE,FL_PHONE_EXT,FL_FAX,INTERNET_ADDR,E_FILER_F,DIESEL_F,BIODIESEL_F,GASOLINE_F,GASAHOL_F,LPG_F,CNG_F,M85_F,E85_F,A55_F,LNG_F,
                                            ETHANOL_F,METHANOL_F,OTHER_FUEL_I,IFTA_VEH_COUNT,LICENSE_TYPE,FL_DBA_NAME,
                                            FL_DBA_SHORT_NAME,REGISTRANT_NAME,REG_SHORT_NAME,SRVC_PRVDR_ID,
                                            PWR_OF_ATTORNEY_F,MCS_COMMENT,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_FL WHERE CAN = :C2";

        /// <summary>
        /// Copies every history row of the source license to the target, keeping FL_SRVC_TS, so the
        /// history sequence of each row is kept under the new account.
        /// </summary>
        public static string MCS_IF_FL_HIST_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_FL_HIST (CAN,FL_NBR,FL_EXP_CCYY ,FL_SRVC_TS,FL_EFF_DT,FL_STATUS_IND,FL_STATUS_EFF_DT,FL_CONTACT_NAME,FL_PHONE,FL_PHONE_EXT,FL_FAX,INTERNET_ADDR,E_FILER_F,DIESEL_F,BIODIESEL_F,GASOLINE_F,GASAHOL_F,LPG_F,CNG_F,M85_F,E85_F,A55_F,LNG_F,ETHANOL_F,METHANOL_F,
                                            OTHER_FUEL_I,IFTA_VEH_COUNT,LICENSE_TYPE,FL_DBA_NAME,FL_DBA_SHORT_NAME,
                                            REGISTRANT_NAME,REG_SHORT_NAME,SRVC_PRVDR_ID,PWR_OF_ATTORNEY_F,MCS_COMMENT,  
                                            LAST_UPD_TS,LAST_UPD_USERID)
                                            SELECT :C1,FL_NBR,FL_EXP_CCYY,FL_SRVC_TS,FL_EFF_DT,FL_STATUS_IND,FL_STATUS_EFF_DT,
                                            FL_CONTACT_NAME,FL_PHONE,FL_PHONE_EXT,FL_FAX,INTERNET_ADDR,E_FILER_F,
                                            DIESEL_F,BIODIESEL_F,GASOLINE_F,GASAHOL_F,LPG_F,CNG_F,M85_F,E85_F,A55_F,LNG_F,ETHANOL_F,METHANOL_F,OTHER_FUEL_I,IFTA_VEH_COUNT,LICENSE_TYPE,FL_DBA_NAME,
                                            FL_DBA_SHORT_NAME,REGISTRANT_NAME,REG_SHORT_NAME,SRVC_PRVDR_ID,
                                            PWR_OF_ATTORNEY_F,MCS_COMMENT,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_FL_HIST WHERE CAN = :C2";

        /// <summary>
        /// Copies supplements under the target while keeping SESSION_NBR, CREATE_TS and
        /// CREATE_USERID. Only the last-update columns show the merge. Because SESSION_NBR is kept,
        /// the trans log rows reached by TRANSLOG_* through these sessions also match the copied
        /// rows under :C1.
        /// </summary>
        public static string MCS_IF_SUP_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_SUP (CAN,FL_NBR,FL_EXP_CCYY,SUP_NBR,SESSION_NBR,FINANCIAL_TRANS,SUP_TYPE_IND,SUP_STAT_IND,SUP_EFF_DT,BILL_DT,ORIG_INV_NBR,ORIG_INV_DT,INVOICE_NBR,
                                            INVOICE_DT,PAYMENT_DT,TEMP_PERMIT_F,IFTA_DECAL_NBR,START_DECAL_NBR,
                                            END_DECAL_NBR,SHIPMENT_DT,SUP_COMMENT,INCOMPLETE_APP_F,PWR_OF_ATTORNEY_F,
                                            TAX_RETURN_ISSUE_F,APPROVAL_F,OTHER_DOC_F,ISSUE_COMMENT,PAYMENT_MADE_F,
                                            INVOICE_GENERATED_F,CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID,
                                            OUTSTANDING_LIB_F,OOSSO_F)
                                            SELECT :C1,FL_NBR,FL_EXP_CCYY,SUP_NBR,SESSION_NBR,FINANCIAL_TRANS,SUP_TYPE_IND,
                                            SUP_STAT_IND,SUP_EFF_DT,BILL_DT,ORIG_INV_NBR,ORIG_INV_DT,INVOICE_NBR,
                                            INVOICE_DT,PAYMENT_DT,TEMP_PERMIT_F,IFTA_DECAL_NBR,START_DECAL_NBR,
                                            END_DECAL_NBR,SHIPMENT_DT,SUP_COMMENT,INCOMPLETE_APP_F,PWR_OF_ATTORNEY_F,
                                            TAX_RETURN_ISSUE_F,APPROVAL_F,OTHER_DOC_F,ISSUE_COMMENT,PAYMENT_MADE_F,
                                            INVOICE_GENERATED_F,CREATE_TS,CREATE_USERID,GETDATE(),'MERGECLIENTPROCESS',
                                            OUTSTANDING_LIB_F,OOSSO_F FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP WHERE CAN = :C2 ";

        /// <summary>
        /// Fee rows are copied with the same FL_NBR, FL_EXP_CCYY and SUP_NBR as their parent
        /// supplement, so they stay linked to the supplement copies made under the target.
        /// </summary>
        public static string MCS_IF_SUP_FEE_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_SUP_FEE (CAN,FL_NBR,FL_EXP_CCYY,SUP_NBR,ADM_FEE_TYPE,ADM_FEE_M,ORI_ADM_FEE_M,WAIVER_F,LAST_UPD_TS,LAST_UPD_USERID)
                                                SELECT :C1,FL_NBR,FL_EXP_CCYY,SUP_NBR,ADM_FEE_TYPE,ADM_FEE_M,ORI_ADM_FEE_M,WAIVER_F,GETDATE(),'MERGECLIENTPROCESS'
                                                FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP_FEE WHERE CAN = :C2";

        /// <summary>
        /// Permits keep PERMIT_NBR, PERMIT_TYPE, PERMIT_CCYY and CREATE_USERID. Only CAN and the
        /// last-update columns change on the copy.
        /// </summary>
        public static string MCS_IF_PERMIT_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_PERMIT (PERMIT_NBR,PERMIT_TYPE,PERMIT_CCYY,CAN,FL_NBR,FL_EXP_CCYY,SUP_NBR,MODEL_CCYY,MODEL_MAKE,INVOICE_NBR,UNIT_NBR,VIN_ID,PERMIT_ISSUE_TS,REQUESTOR,PERMIT_EFF_DT,PERMIT_EXP_DT,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID)
                                                SELECT PERMIT_NBR,PERMIT_TYPE,PERMIT_CCYY,:C1,FL_NBR,FL_EXP_CCYY,SUP_NBR,
                                                MODEL_CCYY,MODEL_MAKE,INVOICE_NBR,UNIT_NBR,VIN_ID,PERMIT_ISSUE_TS,REQUESTOR,
                                                PERMIT_EFF_DT,PERMIT_EXP_DT,CREATE_USERID,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_PERMIT WHERE CAN = :C2";

        /// <summary>
        /// Tax returns are copied with SESSION_NBR, all amounts, dates and LEEWAY_M unchanged,
        /// under the target account. If the source rows are deleted before the TRANSLOG_* queries
        /// run, those queries can no longer reach the log rows through :C2.
        /// </summary>
        public static string MCS_IF_TAX_RETURN_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN (CAN,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,RETURN_TYPE_IND,SESSION_NBR,FINANCIAL_TRANS,RETURN_STATUS,ESTIMATED_F,NO_OPERATION_F,ERROR_CD,TOTAL_MILES,TOTAL_IFTA_MILES,TOTAL_NON_IFTA_MILES,TOTAL_GALLONS,MPG_FACTOR,
                                                POST_MARK_DT,FILED_DT,PROCESSED_DT,LAST_CALC_DT,LAST_PAID_DT,INVOICE_NBR,
                                                REMITTED_DT,INVOICED_DT,PRV_TAX_BAL,PRV_REMAIN_BAL_M,PRV_TOTAL_DUE,
                                                PRV_NBR_MONTHS_LATE,PRV_PEN_INTL_M,PRV_PAID_M,NBR_MONTHS_LATE,CREATE_TS,
                                                CREATE_USERID,ORI_INVOICE_NBR,ORI_INVOICE_DT,TRANSMIT_RETURN_F,REVERSE_INT_F,REVERSE_PENALTY_F,CLIENT_REMITTED_M,CLIENT_REFUND_M,AUDIT_UID,MCS_COMMENT,
                                                LAST_UPD_TS,LAST_UPD_USERID,LEEWAY_M)
                                                SELECT :C1,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,RETURN_TYPE_IND,
                                                SESSION_NBR,FINANCIAL_TRANS,RETURN_STATUS,ESTIMATED_F,NO_OPERATION_F,ERROR_CD,TOTAL_MILES,TOTAL_IFTA_MILES,TOTAL_NON_IFTA_MILES,TOTAL_GALLONS,MPG_FACTOR,
                                                POST_MARK_DT,FILED_DT,PROCESSED_DT,LAST_CALC_DT,LAST_PAID_DT,INVOICE_NBR,
                                                REMITTED_DT,INVOICED_DT,PRV_TAX_BAL,PRV_REMAIN_BAL_M,PRV_TOTAL_DUE,
                                                PRV_NBR_MONTHS_LATE,PRV_PEN_INTL_M,PRV_PAID_M,NBR_MONTHS_LATE,CREATE_TS,
                                                CREATE_USERID,ORI_INVOICE_NBR,ORI_INVOICE_DT,TRANSMIT_RETURN_F,REVERSE_INT_F,REVERSE_PENALTY_F,CLIENT_REMITTED_M,CLIENT_REFUND_M,AUDIT_UID,MCS_COMMENT,
                                                GETDATE(),'MERGECLIENTPROCESS',LEEWAY_M FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN WHERE CAN = :C2";

        /// <summary>
        /// Fee rows keep the return key columns (FL_NBR, RETURN_YEAR, RETURN_QTR, FUEL_TYPE,
        /// AMENDMENT_NBR), so they stay attached to the copied returns.
        /// </summary>
        public static string MCS_IF_TAX_RETURN_FEES_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_FEES (CAN,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,FEE_CD,FEE_CALC_DT,FEE_M,ORI_FEE_M,WAIVED_F,PRV_NBR_MONTHS_LATE,LAST_UPD_TS,LAST_UPD_USERID)SELECT :C1,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,FEE_CD,FEE_CALC_DT,
                                                        FEE_M,ORI_FEE_M,WAIVED_F,PRV_NBR_MONTHS_LATE,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_FEES WHERE CAN= :C2";

        /// <summary>
        /// Jurisdiction lines are copied with the same return key plus JUR and RATE_EFF_DT. All
        /// calculated and previous amounts are carried over unchanged.
        /// </summary>
        public static string MCS_IF_TAX_RETURN_JUR_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_JUR (CAN,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,JUR,RATE_EFF_DT,SURCHARGE_F,TOTAL_MILES,TOTAL_TAX_MILES,TAXABLE_GALLONS,TAX_PAID_GALLONS,
                                                    NET_GALLONS,CALC_TAX_AMT_DUE,CALC_INT_DUE,PRV_TAX_AMT_DUE,PRV_INT_AMT_DUE,
                                                    RTN_TAX_AMT_DUE,RTN_INT_AMT_DUE,ORI_RTN_INT_AMT_DUE,WAIVE_INT_F,LAST_UPD_TS,
                                                    LAST_UPD_USERID)
                                                    SELECT :C1,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,AMENDMENT_NBR,JUR,RATE_EFF_DT,
                                                    SURCHARGE_F,TOTAL_MILES,TOTAL_TAX_MILES,TAXABLE_GALLONS,TAX_PAID_GALLONS,
                                                    NET_GALLONS,CALC_TAX_AMT_DUE,CALC_INT_DUE,PRV_TAX_AMT_DUE,PRV_INT_AMT_DUE,
                                                    RTN_TAX_AMT_DUE,RTN_INT_AMT_DUE,ORI_RTN_INT_AMT_DUE,WAIVE_INT_F,GETDATE(),
                                                    'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_JUR WHERE CAN = :C2";

        /// <summary>
        /// Quarter status rows are copied per return key without AMENDMENT_NBR, matching the
        /// columns this table holds.
        /// </summary>
        public static string MCS_IF_TAX_RETURN_STATUS_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_STATUS (CAN,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,QTR_STATUS,STATUS_EFF_DT,APPEAL_DT,APPEAL_F,BANKRUPTCY_F,LAST_UPD_TS,LAST_UPD_USERID)
                                                            SELECT :C1,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,QTR_STATUS,STATUS_EFF_DT,
                                                            APPEAL_DT,APPEAL_F,BANKRUPTCY_F,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_STATUS WHERE CAN = :C2";

        /// <summary>
        /// Keeps RETURN_SRVC_TS, so each copied history row stays distinct from the others for the
        /// same quarter.
        /// </summary>
        public static string MCS_IF_TAX_RETURN_STATUS_HIST_INSERT = @"INSERT INTO " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_STATUS_HIST (CAN,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,RETURN_SRVC_TS,QTR_STATUS,STATUS_EFF_DT,APPEAL_DT,APPEAL_F,BANKRUPTCY_F,LAST_UPD_TS,LAST_UPD_USERID)
                                                                SELECT :C1,FL_NBR,RETURN_YEAR,RETURN_QTR,FUEL_TYPE,RETURN_SRVC_TS,QTR_STATUS,
                                                                STATUS_EFF_DT,APPEAL_DT,APPEAL_F,BANKRUPTCY_F,GETDATE(),'MERGECLIENTPROCESS' FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_STATUS_HIST WHERE CAN = :C2";

        /// <summary>
        /// Removes source rows by CAN from the table placed between the two parts. It fits the
        /// tables copied by the *_INSERT statements, and it must run after each copy and after any
        /// TRANSLOG_* work that looks up sessions through those tables.
        /// </summary>
        public static string DELETE_PART1 = "DELETE FROM ";
        public static string DELETE_PART2 = " WHERE CAN= :C2";
        /// <summary>
        /// The same user id also appears as a literal inside every statement above, so changing
        /// this field alone leaves the SQL unchanged.
        /// </summary>
        public static string MERGE_USERID = "MERGECLIENTPROCESS";

        /// <summary>
        /// Bare table names with no database or schema prefix. A caller must add SCHEMA_TRANS or
        /// IftaSCHEMA_TRANS to match the queries above.
        /// </summary>
        public class TableNames
        {
            public TableNames()
            {
            }
            /// <summary>
            /// The first five names are const, so their values are compiled into calling code. The
            /// rest are static fields, read at run time.
            /// </summary>
            public const string MCS_TRANS_LOG = "MCS_TRANS_LOG";
            public const string MCS_EVENT_LOG = "MCS_EVENT_LOG";
            public const string MCS_USER_ACTIVITY = "MCS_USER_ACTIVITY";
            public const string MCS_EXCEPTION_LOGS = "MCS_EXCEPTION_LOGS";
            public const string UICMASTER = "UICMASTER";
            public static string MCS_CLIENT = "MCS_CLIENT";
            public static string MCS_IF_AUDIT_DETAILS = "MCS_IF_AUDIT_DETAILS";
            public static string MCS_IF_AUDIT_PERIOD = "MCS_IF_AUDIT_PERIOD";
            public static string MCS_IF_BOND = "MCS_IF_BOND";
            public static string MCS_IF_BOND_HIST = "MCS_IF_BOND_HIST";
            public static string MCS_FL_ADDR = "MCS_FL_ADDR";
            public static string MCS_IF_INVENTORY_LOCK = "MCS_IF_INVENTORY_LOCK";
            public static string MCS_IF_MLG = "MCS_IF_MLG";
            public static string MCS_IF_RECAP_TAX_RETURN = "MCS_IF_RECAP_TAX_RETURN";
            public static string MCS_IF_RECAP_TAX_RETURN_JUR = "MCS_IF_RECAP_TAX_RETURN_JUR";
            public static string MCS_IF_RECAP_TAX_RETURN_JUR_FUEL = "MCS_IF_RECAP_TAX_RETURN_JUR_FUEL";
            public static string MCS_IF_SPQTR = "MCS_IF_SPQTR";
            public static string MCS_IF_SPQTR_WIP = "MCS_IF_SPQTR_WIP";
            public static string MCS_IF_SUP_REPRINT = "MCS_IF_SUP_REPRINT";
            public static string MCS_IF_SUSP_LETTERS = "MCS_IF_SUSP_LETTERS";
            public static string MCS_IF_TAX_RETURN_AUDIT = "MCS_IF_TAX_RETURN_AUDIT";
            public static string MCS_INVENTORY = "MCS_INVENTORY";
            public static string MCS_INVOICE = "MCS_INVOICE";
            public static string MCS_IF_FL = "MCS_IF_FL";
            public static string MCS_IF_FL_HIST = "MCS_IF_FL_HIST";
            public static string MCS_IF_SUP = "MCS_IF_SUP";
            public static string MCS_IF_SUP_FEE = "MCS_IF_SUP_FEE";
            public static string MCS_IF_PERMIT = "MCS_IF_PERMIT";
            public static string MCS_IF_TAX_RETURN = "MCS_IF_TAX_RETURN";
            public static string MCS_IF_TAX_RETURN_FEES = "MCS_IF_TAX_RETURN_FEES";
            public static string MCS_IF_TAX_RETURN_JUR = "MCS_IF_TAX_RETURN_JUR";
            public static string MCS_IF_TAX_RETURN_STATUS = "MCS_IF_TAX_RETURN_STATUS";
            public static string MCS_IF_TAX_RETURN_STATUS_HIST = "MCS_IF_TAX_RETURN_STATUS_HIST";
        }

        /// <summary>
        /// Plain labels for the kind of change made, kept as static strings.
        /// </summary>
        public class Operations
        {
            public Operations()
            {
            }
            public static string INSERT = "INSERT";
            public static string UPDATE = "UPDATE";
            public static string DELETE = "DELETE";
        }
    }
}
