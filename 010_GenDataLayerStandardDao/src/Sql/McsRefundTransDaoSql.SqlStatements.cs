/*
 * SQL text for the refund-transaction data access class, kept as static strings that other members
 * of the class execute. Each string is built once, when the type initializes, by joining fixed SQL
 * to the schema prefixes SCHEMA_TRANS, SCHEMA and IftaSCHEMA_TRANS. Values are never spliced into
 * the text: every statement takes @-named parameters, so the executing code must bind each one by
 * the exact name used here. Most statements read or write MCS_REFUND_TRANS keyed by REFUND_TRANS.
 * The rest join refunds to invoices, invoice payments, escrow entries, fleet addresses and IRP
 * supplements for approval, audit, ledger and refund-processing screens.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {
        /// <summary>
        /// Inserts one refund row with 22 columns, matched by position to 22 parameters of the same
        /// names, so a column added to one list must be added at the same place in the other.
        /// REFUND_TRANS is not generated here; the caller must already hold the key, for example
        /// from SQL_REFUND_TRANS_ID.
        /// </summary>
        static String SQL_INSERT_MCS_REFUND_TRANS = "INSERT INTO " + SCHEMA_TRANS + @".MCS_REFUND_TRANS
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
                                                                           APPLY_REFUND_FEE_F,DEN_REASON_CD,ESCROW_NBR,WORKSTATION_ID,AP_DISTRIBUTION_DT,DUPLICATE_F)
                                                              VALUES      (@CREATE_TS,@CREATE_USERID,@FINANCIAL_TRANS,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@REFUND_APPV_USERID,@REFUND_M_CAD,@REFUND_M_USD,@REFUND_STATUS_DT,@REFUND_STATUS_IND,@REFUND_TRANS,@REFUND_TYPE_IND,@WARRANT_NBR,@TRANS_TYPE_IND,@REASON_CD,@APPLY_REFUND_FEE_F,@DEN_REASON_CD,@ESCROW_NBR,@WORKSTATION_ID,@AP_DISTRIBUTION_DT,@DUPLICATE_F)";

        /// <summary>
        /// Reads one refund by its key, REFUND_TRANS. It returns no row when the key does not
        /// exist. SELECT * returns whatever columns the table has, so a new table column shows up
        /// here without an edit, while the insert and update lists must be changed by hand.
        /// </summary>
        static String SQL_GET_MCS_REFUND_TRANS = @"SELECT *
                                                           FROM   " + SCHEMA_TRANS + @".MCS_REFUND_TRANS
                                                           WHERE  REFUND_TRANS =@REFUND_TRANS 
                                                           ";

        /// <summary>
        /// Overwrites 17 columns of the refund with the given REFUND_TRANS. CREATE_TS,
        /// CREATE_USERID, FINANCIAL_TRANS, ESCROW_NBR and the key itself are not in the SET list
        /// and keep their inserted values. Every listed column is written, so the caller must pass
        /// current values for fields it does not mean to change; a parameter bound to DBNull stores
        /// NULL.
        /// </summary>
        static String SQL_UPDATE_MCS_REFUND_TRANS = "UPDATE " + SCHEMA_TRANS + @".MCS_REFUND_TRANS
                                                              SET    LAST_UPD_TS =@LAST_UPD_TS,
                                                                     LAST_UPD_USERID =@LAST_UPD_USERID,
                                                                     OFFICE_ID =@OFFICE_ID,
                                                                     REFUND_APPV_USERID =@REFUND_APPV_USERID,
                                                                     REFUND_M_CAD =@REFUND_M_CAD,
                                                                     REFUND_M_USD =@REFUND_M_USD,
                                                                     REFUND_STATUS_DT =@REFUND_STATUS_DT,
                                                                     REFUND_STATUS_IND =@REFUND_STATUS_IND,
                                                                     REFUND_TYPE_IND =@REFUND_TYPE_IND,
                                                                     WARRANT_NBR =@WARRANT_NBR,
                                                                     TRANS_TYPE_IND =@TRANS_TYPE_IND,
                                                                     REASON_CD=@REASON_CD,
                                                                     APPLY_REFUND_FEE_F=@APPLY_REFUND_FEE_F, DEN_REASON_CD=@DEN_REASON_CD,WORKSTATION_ID=@WORKSTATION_ID,AP_DISTRIBUTION_DT=@AP_DISTRIBUTION_DT,DUPLICATE_F=@DUPLICATE_F
                                                              WHERE  REFUND_TRANS =@REFUND_TRANS 
                                                              
";
        /// <summary>
        /// Deletes the refund with the given key. A key that matches no row deletes nothing and
        /// raises no SQL error.
        /// </summary>
        static String SQL_DELETE_MCS_REFUND_TRANS = "DELETE FROM " + SCHEMA_TRANS + @".MCS_REFUND_TRANS
                                                              WHERE  REFUND_TRANS =@REFUND_TRANS 
                                                              ";

        /// <summary>
        /// Returns every refund recorded against one financial transaction. FINANCIAL_TRANS is only
        /// a filter here, so the result can be empty or hold several rows. Unlike
        /// GET_REFUND_DETAIL_FOR_LEDGER, no refund type is excluded.
        /// </summary>
        static String GET_REFUND_DETAIL_FOR_IFTA_INQUIRY = "SELECT *\r\n" + "                                                                     FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS\r\n" + "                                                                     WHERE  FINANCIAL_TRANS =@FINANCIAL_TRANS \r\n" + "                                                                     ";

        static string SQL_GET_IF_REFUND_PROCESS_IFTA_TAX_RETURN = @"SELECT REF1.REFUND_TRANS,
                           REF1.REFUND_M_CAD,
                           REF1.REFUND_M_USD,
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
                           FL.FL_NBR, REF1.DEN_REASON_CD
                    FROM   " + SCHEMA_TRANS + @".MCS_REFUND_TRANS REF1,
                           " + SCHEMA_TRANS + ".MV_INVOICE_PAY PAYC," + @"
                           " + SCHEMA_TRANS + ".MCS_INVOICE INV," + @"
                           " + SCHEMA_TRANS + ".MCS_FL_ADDR FLADDR," + @"
                           " + IftaSCHEMA_TRANS + ".MCS_IF_FL FL" + @"
                    WHERE  REF1.REFUND_TYPE_IND = 'Q'
                           AND REF1.REFUND_STATUS_IND = 'APP'
                           AND REF1.REFUND_STATUS_DT < @REFUND_STATUS_DT
                           AND REFUND_M_USD <> 0
                           AND FLADDR.APP_TYPE_IND = 'F'
                           AND PAYC.FINANCIAL_TRANS = REF1.FINANCIAL_TRANS
                           AND INV.INVOICE_NBR = PAYC.INV_ID
                           AND FLADDR.CAN = INV.CAN
                           AND FLADDR.UID1 = CASE
                                               WHEN (SELECT Max(UID1)
                                                     FROM   " + SCHEMA_TRANS + @".MCS_FL_ADDR
                                                     WHERE  CAN = FLADDR.CAN
                                                            AND ADDR_TYPE_IND = 'M'
                                                            AND APP_TYPE_IND = 'F') IS NOT NULL THEN (SELECT Max(UID1)
                                                                                                      FROM   " + SCHEMA_TRANS + @".MCS_FL_ADDR
                                                                                                      WHERE  CAN = FLADDR.CAN
                                                                                                             AND ADDR_TYPE_IND = 'M'
                                                                                                             AND APP_TYPE_IND = 'F')
                                               ELSE (SELECT Max(UID1)
                                                     FROM   " + SCHEMA_TRANS + @".MCS_FL_ADDR ADDR
                                                     WHERE  ADDR.CAN = FLADDR.CAN
                                                            AND ADDR.ADDR_TYPE_IND = 'P'
                                                            AND APP_TYPE_IND = 'F')
                                             END
                           AND FL.CAN = FLADDR.CAN
                           AND FL.FL_NBR = FLADDR.FL_NBR
                           AND FL.FL_EXP_CCYY = FLADDR.FL_EXP_CCYY
                    ORDER  BY FL.CAN ASC 
                    ";

        #region SQL_UPDATE_REFUND_TRANS_POST_REG_GEN

        /// <summary>
        /// Moves a refund to a new status. It writes only the status, status date and last-update
        /// stamp and user, and leaves amounts, warrant and codes as stored, unlike the full update.
        /// </summary>
        static String SQL_UPDATE_REFUND_TRANS_POST_REG_GEN = " UPDATE " + SCHEMA_TRANS + @".MCS_REFUND_TRANS
             SET    REFUND_STATUS_IND =@REFUND_STATUS_IND,
                    REFUND_STATUS_DT =@REFUND_STATUS_DT,
                    LAST_UPD_TS =@LAST_UPD_TS,
                    LAST_UPD_USERID =@LAST_UPD_USERID
             WHERE  REFUND_TRANS =@REFUND_TRANS 
              ";
        #endregion
        /// <summary>
        /// Builds approval rows from two branches joined by UNION. Refunds whose TRANS_TYPE_IND is
        /// not SC or PP reach their invoice through MV_INVOICE_PAY and take PROGRAM_TXN_DATA and
        /// CAN from it. SC and PP refunds reach an escrow entry by ESCROW_NBR, and PROGRAM_TXN_DATA
        /// is derived from ESCROW_PAY_TYPE: four codes give 'PRE-PAID TO REFUND', four others
        /// 'STORED CREDIT TO REFUND', and any other code gives NULL. Both branches list the same 18
        /// columns in the same order, which UNION requires. The outer filter on type and status
        /// applies to both. A NULL TRANS_TYPE_IND fails both IN and NOT IN, so such a refund
        /// appears in neither branch.
        /// </summary>
        static string GET_REFUND_APPROVAL_IRP = "select * from (SELECT R.REFUND_M_CAD,\r\n                 R.REFUND_M_USD,\r\n                  R.REFUND_STATUS_IND,\r\n                  R.REFUND_STATUS_DT,\r\n                  R.REFUND_APPV_USERID,\r\n                  R.CREATE_TS,\r\n                  R.REFUND_TRANS,\r\n                  R.FINANCIAL_TRANS,\r\n                  R.TRANS_TYPE_IND,\r\n                  R.REASON_CD,\r\n                  R.APPLY_REFUND_FEE_F,\r\n                  I.PROGRAM_TXN_DATA,\r\n                  I.CAN,\r\n                  R.REFUND_TYPE_IND,\r\n                  R.WARRANT_NBR,\r\n                  R.LAST_UPD_TS ,R.DUPLICATE_F, INVOICE_NBR\r\n                 FROM MCS_REFUND_TRANS R,\r\n                  MV_INVOICE_PAY  P,\r\n                  MCS_INVOICE         I                  \r\n\r\n                WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n                AND P.INV_ID       = I.INVOICE_NBR\r\n                AND TRANS_TYPE_IND not in ( 'SC','PP')\r\n                union\r\nSELECT R.REFUND_M_CAD,\r\n                 R.REFUND_M_USD,\r\n                  R.REFUND_STATUS_IND,\r\n                  R.REFUND_STATUS_DT,\r\n                  R.REFUND_APPV_USERID,\r\n                  R.CREATE_TS,\r\n                  R.REFUND_TRANS,\r\n                  R.FINANCIAL_TRANS,\r\n                  R.TRANS_TYPE_IND,\r\n                  R.REASON_CD,\r\n                  R.APPLY_REFUND_FEE_F,\r\n                  ( \r\n                  CASE \r\n                      WHEN E.ESCROW_PAY_TYPE IN ('CIIPR', 'UIIPR','CIOPR','UIOPR')\r\n                           THEN 'PRE-PAID TO REFUND' \r\n                      WHEN E.ESCROW_PAY_TYPE IN ('CIISC', 'UIISC','CIOSC','UIOSC')\r\n                           THEN 'STORED CREDIT TO REFUND'\r\n                      END\r\n                  ) as PROGRAM_TXN_DATA,\r\n                  E.CAN,\r\n                  R.REFUND_TYPE_IND,\r\n                  R.WARRANT_NBR,\r\n                  R.LAST_UPD_TS,R.DUPLICATE_F , e.INV_ID INVOICE_NBR\r\n                 FROM MCS_REFUND_TRANS R,\r\n                 MV_CUST_CR_ESCROW E  \r\n                WHERE\r\n                R.ESCROW_NBR = E.ESCROW_NBR                \r\n                and TRANS_TYPE_IND in ( 'SC','PP')\r\n                ) as temp where REFUND_TYPE_IND   = @REFUND_TYPE_IND\r\n                AND REFUND_STATUS_IND = @REFUND_STATUS_IND ";


        /// <summary>
        /// Returns refunds, joined to the invoice whose number equals their FINANCIAL_TRANS, that
        /// pass two IN tests built from pending ('PEN') type 'A' refunds with a non-empty warrant.
        /// Those refunds are grouped by warrant and CAN, and a group counts when it holds more than
        /// one row. The row's warrant must be among the warrants of such groups, and its CAN among
        /// their CANs. For example, two pending refunds for CAN 100 with warrant W1 form a group of
        /// 2, so both are returned. The outer query has no status test, so a refund for CAN 100
        /// with warrant W1 in another status also appears.
        /// </summary>
        static String GET_REFUND_APPROVAL_AUDIT_PENDING_DUPLICATES = "SELECT R.REFUND_M_CAD,\r\n" + "                 R.REFUND_M_USD,\r\n" + "                 R.REFUND_STATUS_IND,\r\n" + "                 R.REFUND_STATUS_DT,\r\n" + "                 R.REFUND_APPV_USERID,\r\n" + "                 R.CREATE_TS,\r\n" + "                 R.REFUND_TRANS,\r\n" + "                 R.FINANCIAL_TRANS,\r\n" + "                 R.TRANS_TYPE_IND,\r\n" + "                 R.REASON_CD,\r\n" + "                 R.APPLY_REFUND_FEE_F,\r\n" + "                 I.PROGRAM_TXN_DATA,\r\n" + "                 I.CAN,\r\n" + "                 R.REFUND_TYPE_IND,\r\n" + "                 R.DUPLICATE_F,\r\n" + "                 R.WARRANT_NBR\r\n" + "          FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n" + "                 " + SCHEMA_TRANS + ".MCS_INVOICE I\r\n" + "          WHERE  R.FINANCIAL_TRANS = I.INVOICE_NBR\r\n" + "                 AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR\r\n" + "                                       FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF,\r\n" + "                                              " + SCHEMA_TRANS + @".MCS_INVOICE INV
                                       WHERE  REF.FINANCIAL_TRANS = INV.INVOICE_NBR
                                              AND REF.REFUND_TYPE_IND = 'A'
                                              AND REF.REFUND_STATUS_IND = 'PEN'
                                              AND REF.WARRANT_NBR != ''
                                       GROUP  BY REF.WARRANT_NBR,
                                                 INV.CAN
                                       HAVING Count(*) > 1) 
                                       AND  I.CAN in (SELECT INV.CAN
                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF, " + SCHEMA_TRANS + @".MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  > 1)";

        /// <summary>
        /// Mirror of the duplicates query with the group count fixed at exactly 1, plus an outer
        /// test that the refund itself is pending. For example, a single pending type 'A' refund
        /// with warrant W2 for CAN 200 is returned. A NULL or empty warrant fails the != '' test
        /// inside the subqueries, so such refunds never qualify.
        /// </summary>
        static String GET_REFUND_APPROVAL_AUDIT_PENDING = "SELECT R.REFUND_M_CAD,\r\n" + "                 R.REFUND_M_USD,\r\n" + "                 R.REFUND_STATUS_IND,\r\n" + "                 R.REFUND_STATUS_DT,\r\n" + "                 R.REFUND_APPV_USERID,\r\n" + "                 R.CREATE_TS,\r\n" + "                 R.REFUND_TRANS,\r\n" + "                 R.FINANCIAL_TRANS,\r\n" + "                 R.TRANS_TYPE_IND,\r\n" + "                 R.REASON_CD,\r\n" + "                 R.APPLY_REFUND_FEE_F,\r\n" + "                 I.PROGRAM_TXN_DATA,\r\n" + "                 I.CAN,\r\n" + "                 R.REFUND_TYPE_IND,\r\n" + "                 R.DUPLICATE_F,\r\n" + "                 R.WARRANT_NBR\r\n" + "          FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n" + "                 " + SCHEMA_TRANS + ".MCS_INVOICE I\r\n" + "          WHERE  R.FINANCIAL_TRANS = I.INVOICE_NBR\r\n" + "                 AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR\r\n" + "                                       FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF,\r\n" + "                                              " + SCHEMA_TRANS + @".MCS_INVOICE INV
                                       WHERE  REF.FINANCIAL_TRANS = INV.INVOICE_NBR
                                              AND REF.REFUND_TYPE_IND = 'A'
                                              AND REF.REFUND_STATUS_IND = 'PEN'
                                              AND REF.WARRANT_NBR != ''
                                       GROUP  BY REF.WARRANT_NBR,
                                                 INV.CAN
                                       HAVING Count(*) = 1) 
                AND  I.CAN in (SELECT INV.CAN
                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF, " + SCHEMA_TRANS + @".MCS_INVOICE INV
                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND 
                             REF.REFUND_TYPE_IND = 'A'
                                    AND REF.REFUND_STATUS_IND = 'PEN'
                                    AND REF.WARRANT_NBR!=''
                                    group by REF.WARRANT_NBR,INV.CAN 
                                    having COUNT(*)  = 1)
            AND R.REFUND_STATUS_IND='PEN'
          
          ";

        /// <summary>
        /// Lists refunds of the given type and status together with the CAN and program data of the
        /// invoice whose number equals the refund's FINANCIAL_TRANS. It joins the invoice directly,
        /// not through MV_INVOICE_PAY as GET_REFUND_APPROVAL_IRP does, so refunds without such an
        /// invoice, including escrow-linked ones, are not listed.
        /// </summary>
        static String GET_REFUND_APPROVAL_AUDIT = "SELECT R.REFUND_M_CAD,\r\n" + "                 R.REFUND_M_USD,\r\n" + "                  R.REFUND_STATUS_IND,\r\n" + "                  R.REFUND_STATUS_DT,\r\n" + "                  R.REFUND_APPV_USERID,\r\n" + "                  R.CREATE_TS,\r\n" + "                  R.REFUND_TRANS,\r\n" + "                  R.FINANCIAL_TRANS,\r\n" + "                  R.TRANS_TYPE_IND,\r\n" + "                  R.REASON_CD,\r\n" + "                  R.APPLY_REFUND_FEE_F,\r\n" + "                  I.PROGRAM_TXN_DATA,\r\n" + "                  I.CAN,\r\n" + @"                  
                  R.REFUND_TYPE_IND,
                  R.DUPLICATE_F,
                  R.WARRANT_NBR
                FROM MCS_REFUND_TRANS R,
                  MCS_INVOICE         I
                  

                WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR
                AND R.REFUND_TYPE_IND   = @REFUND_TYPE_IND
                AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND
                
                ";

        #region SQL_REFUND_TRANS_ID

        /// <summary>
        /// Draws the next value from the refund key sequence and returns it as column seq. Each
        /// execution consumes a value even if the insert that uses it later fails or rolls back, so
        /// keys can have gaps.
        /// </summary>
        static String SQL_REFUND_TRANS_ID = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_REFUND_TRANS__REFUND_TRANS AS seq";

        #endregion SQL_REFUND_TRANS_ID

        /// <summary>
        /// Returns one row holding the largest stored key, named REFUND_TRANS_IN. On an empty table
        /// MAX gives NULL, not zero, so the reader must handle DBNull.
        /// </summary>
        static String GET_MAX_REFUND_TRANS = " SELECT MAX(REFUND_TRANS) AS REFUND_TRANS_IN FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS";

        /// <summary>
        /// This is a qualified sequence object name, not a statement. It is built with SCHEMA
        /// rather than SCHEMA_TRANS, and code that needs the sequence must wrap it in its own SQL.
        /// </summary>
        static String SQL_REFUNDREG_SEQ_ID = SCHEMA + ".SEQUENCE_REFUNDREG_VEH";

        /// <summary>
        /// Finds the refunds tied to the vehicles of one IRP supplement, identified by account,
        /// fleet number, expiry year, expiry month and supplement number. Supplement vehicles join
        /// vehicles on veh_id and seq_nbr, then join refund-fee rows on those five supplement
        /// fields plus VIN, and each refund-fee row leads to its refund. Only refund columns are
        /// returned, so a refund reached through several matching fee rows is listed once per
        /// match.
        /// </summary>
        static string GET_REFUND_FOR_IRP_DELETE_VEHICLE = "select r.* from " + SCHEMA_TRANS + ".MCS_IR_VEH_sup vs, " + SCHEMA_TRANS + ".MCS_IR_VEH v, " + SCHEMA_TRANS + ".MCS_IR_VEH_refund_fee vr, " + SCHEMA_TRANS + @".MCS_REFUND_TRANS r
                where vs.veh_id=v.veh_id
                and vs.seq_nbr=v.seq_nbr
                and vs.account_nbr=vr.account_nbr
                and vs.fl_nbr=vr.fl_nbr
                and vs.fl_exp_ccyy=vr.fl_exp_ccyy
                and vs.fl_exp_mm=vr.fl_exp_mm
                and vs.sup_nbr=vr.sup_nbr
                and v.vin_id=vr.VIN_ID
                and vr.refund_trans=r.refund_trans
                and vs.account_nbr=@Account_nbr
                and vs.fl_nbr=@Fl_nbr
                and vs.fl_exp_ccyy=@Fl_exp_ccyy
                and vs.fl_exp_mm=@Fl_exp_mm
                and vs.sup_nbr=@Sup_nbr";

        /// <summary>
        /// Uses the same address choice as the tax return query, but the refund type and status
        /// come from parameters and the amount test is on CAD, not USD. Each refund is tied to its
        /// escrow entry by ESCROW_NBR. DISTINCT collapses the extra rows that the joins add when
        /// several invoice-pay rows share the escrow's financial transaction and invoice.
        /// </summary>
        static String GET_IF_REFUND_PROCESS_IFTA_ESCROW_PREPAYMENT = "SELECT DISTINCT REF1.REFUND_TRANS,\r\n" + "                                  REF1.REFUND_M_CAD,\r\n" + "                                  REF1.REFUND_STATUS_DT,\r\n" + "                                  REF1.REFUND_APPV_USERID,\r\n" + "                                  FL.CAN,\r\n" + "                                  FL.TIN,\r\n" + "                                  FLADDR.ZIP,\r\n" + "                                  FLADDR.CITY,\r\n" + "                                  FLADDR.ADDR_LINE1,\r\n" + "                                  FLADDR.ADDR_LINE2,\r\n" + "                                  FLADDR.JUR STATE,\r\n" + "                                  INV.PROGRAM_TXN_DATA,\r\n" + "                                  FL.REGISTRANT_NAME,\r\n" + "                                  FL.FL_DBA_NAME,\r\n" + "                                  FL.FL_NBR\r\n" + "                  FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF1,\r\n" + "                         " + SCHEMA_TRANS + ".MV_INVOICE_PAY PAYC,\r\n" + "                         " + SCHEMA_TRANS + ".MCS_INVOICE INV,\r\n" + "                         " + SCHEMA_TRANS + ".MCS_FL_ADDR FLADDR,\r\n" + "                         " + IftaSCHEMA_TRANS + ".MCS_IF_FL FL,\r\n" + "                         " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW E\r\n" + "                  WHERE  REF1.REFUND_TYPE_IND =@REFUND_TYPE_IND\r\n" + "                         AND REF1.REFUND_STATUS_IND =@REFUND_STATUS_IND\r\n" + "                         AND REF1.REFUND_STATUS_DT < @REFUND_STATUS_DT\r\n" + "                         AND REF1.REFUND_M_CAD <> 0\r\n" + "                         AND E.ESCROW_NBR = REF1.ESCROW_NBR\r\n" + "                         AND E.FINANCIAL_TRANS = PAYC.FINANCIAL_TRANS\r\n" + "                         AND E.INV_ID = PAYC.INV_ID\r\n" + "                         AND FLADDR.APP_TYPE_IND = 'F'\r\n" + "                         AND INV.INVOICE_NBR = PAYC.INV_ID\r\n" + "                         AND FLADDR.CAN = INV.CAN\r\n" + "                         AND FLADDR.UID1 = CASE\r\n" + "                                             WHEN (SELECT Max(UID1)\r\n" + "                                                   FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n" + "                                                   WHERE  CAN = FLADDR.CAN\r\n" + "                                                          AND ADDR_TYPE_IND = 'M'\r\n" + "                                                          AND APP_TYPE_IND = 'F') IS NOT NULL THEN (SELECT Max(UID1)\r\n" + "                                                                                                    FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n" + "                                                                                                    WHERE  CAN = FLADDR.CAN\r\n" + "                                                                                                           AND ADDR_TYPE_IND = 'M'\r\n" + "                                                                                                           AND APP_TYPE_IND = 'F')\r\n" + "                                             ELSE (SELECT Max(UID1)\r\n" + "                                                   FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR ADDR\r\n" + "                                                   WHERE  ADDR.CAN = FLADDR.CAN\r\n" + "                                                          AND ADDR.ADDR_TYPE_IND = 'P'\r\n" + "                                                          AND APP_TYPE_IND = 'F')\r\n" + "                                           END\r\n" + "                         AND FL.CAN = FLADDR.CAN\r\n" + "                         AND FL.FL_NBR = FLADDR.FL_NBR\r\n" + "                         AND FL.FL_EXP_CCYY = FLADDR.FL_EXP_CCYY\r\n" + "                  ORDER  BY FL.CAN ASC \r\n" + "                  ";


        /// <summary>
        /// Like GET_REFUND_DETAIL_FOR_IFTA_INQUIRY, but leaves out refunds of type 'V'. A refund
        /// whose REFUND_TYPE_IND is NULL is also dropped, because NOT IN is not true for NULL.
        /// </summary>
        static String GET_REFUND_DETAIL_FOR_LEDGER = "SELECT *\r\n" + "                                                               FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS\r\n" + "                                                               WHERE  FINANCIAL_TRANS =@FINANCIAL_TRANS\r\n" + "                                                                      AND REFUND_TYPE_IND NOT IN( 'V' ) \r\n" + "                                                                ";



        /// <summary>
        /// Returns every refund row with no filter; the result grows with the whole table.
        /// </summary>
        static string SQL_GET_ALL_REFUND_DTOS = "SELECT   RT.*\r\n" + "FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS RT ";

 

        /// <summary>
        /// Combines non-SC/PP refunds, tagged with the INV_ID of their invoice payment, with SC/PP
        /// refunds, tagged with their escrow entry's INV_ID. Both branches select RT.* plus one
        /// INV_ID column, which keeps the UNION column lists aligned. No office condition is in the
        /// text. The trailing WHERE 1 = 1 lets callers append conditions that each start with AND,
        /// without first checking whether a WHERE clause exists.
        /// </summary>
        static String SQL_GET_ALL_REFUND_DTOS_BYOFFICE = "SELECT *\r\n" + "                                                                FROM   (SELECT RT.*,\r\n" + "\t\t\t                                                                IP.INV_ID\r\n" + "                                                                            FROM   " + SCHEMA + ".MCS_REFUND_TRANS RT,\r\n" + "                                                                            " + SCHEMA + ".MV_INVOICE_PAY IP\r\n" + "                                                                            WHERE  RT.FINANCIAL_TRANS = IP.FINANCIAL_TRANS\r\n" + "                                                                            AND TRANS_TYPE_IND NOT IN ( 'SC', 'PP' )\r\n" + "                                                                        UNION\r\n" + "                                                                        SELECT RT.*,\r\n" + "\t\t\t                                                                    E.INV_ID\t\r\n" + "                                                                                FROM   " + SCHEMA + ".MCS_REFUND_TRANS RT,\r\n" + "                                                                                " + SCHEMA + ".MV_CUST_CR_ESCROW E\r\n" + "                                                                                WHERE  RT.ESCROW_NBR = E.ESCROW_NBR\r\n" + "                                                                                AND TRANS_TYPE_IND IN ( 'SC', 'PP' )) AS temp\r\n" + "                                                                        WHERE  1 = 1 ";

        /// <summary>
        /// Returns type 'A' refunds with the number of the invoice whose INVOICE_NBR equals the
        /// refund's FINANCIAL_TRANS, and the status date listed ahead of the full refund columns.
        /// </summary>
        static String GET_REFUND_RECORD_FOR_AUDIT = @"SELECT   IP.INVOICE_NBR,REFUND_STATUS_DT,RT.*
                                                               
                                                          FROM   dbo.MCS_REFUND_TRANS RT,
                                                                 dbo.MCS_INVOICE IP 
                                                          WHERE
                                                           RT.FINANCIAL_TRANS = IP.INVOICE_NBR  and REFUND_TYPE_IND='A'
                                                           ";

        /// <summary>
        /// Returns denied ('DEN') refunds whose WARRANT_NBR is not 'Y'. A NULL WARRANT_NBR makes !=
        /// unknown rather than true, so those denied refunds are left out as well.
        /// </summary>
        static String SQL_GET_Denial_REFUND_DTOS = "SELECT RT.*\r\n" + "                                                       \r\n" + "                                                FROM    " + SCHEMA_TRANS + ".MCS_REFUND_TRANS RT\r\n" + "                                                       WHERE REFUND_STATUS_IND = 'DEN'\r\n" + "                                                       AND WARRANT_NBR !='Y'\r\n" + "                                                      ";

        #region SQL_GET_SUPP_FOR_FINANCALTRANS

        static string SQL_GET_SUPP_FOR_FINANCALTRANS = " SELECT INVOICE_NBR,                     \r\n" + "                 ACCOUNT_NBR,                              \r\n" + "                 FL_NBR,                                   \r\n" + "                 FL_EXP_CCYY,                              \r\n" + "                 SUP_TYPE_IND,                             \r\n" + "                 SUP_NBR,                                  \r\n" + "                 SUP_STAT_IND,                             \r\n" + "                 SESSION_NBR,                              \r\n" + "                 FL_EXP_MM,                                \r\n" + "                 BILL_RECEIPT_DT,                          \r\n" + "                 PAY_OPTION,                               \r\n" + "                 FIRST_HALF_YR_M,                          \r\n" + "                 SECOND_HALF_YR_M ,                        \r\n" + "                 REMITTED_DT                               \r\n" + "                 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP            \r\n" + "                           WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ";
        #endregion
    }
}
