/*
 * Reads and writes rows of the MCS_AUDIT_SELECTION_IRP_DTLS table and computes the per-fleet
 * counts that fill many of its columns, all through the IDao helper passed to the constructor.
 * Each public method follows one pattern: open a connection, build a command from one of the
 * static SQL strings, fill a parameter array by name, execute, map rows with rsToDto or rsToVO,
 * then release the command, reader and connection in a finally block. Most count methods return
 * one number read from a single aggregate query over the IRP mileage tables, the IFTA tax return
 * tables or a code table, and return 0 when that query yields no row. Callers combine those counts
 * into an AuditSelectionIrpDtlsVO and persist it with the insert or update method; the insert
 * takes DETAIL_ID from the VO, and getNewDetailId is the method here that draws one from the
 * sequence. No connection, command or reader outlives a single call, and the only instance state
 * the calls use is the helper and logger set at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Summary description for AuditSelectionIrpDtlsDaoSql.
	/// </summary>
	
	public class AuditSelectionIrpDtlsDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, AuditSelectionIrpDtlsDao
	{
        #region "Sql Statements"
    
        /// <summary>
        /// Lists 45 columns with 45 matching named parameters, and
        /// insertMcsAuditSelectionIrpDtlsDto creates exactly 45 parameter slots for it, so adding
        /// or removing a column here means changing that count and the populate calls together.
        /// DETAIL_ID and SAMPLE_ID are supplied by the caller, not generated by the statement.
        /// SCHEMA_TRANS comes from the statically imported Constants and is concatenated into the
        /// text once, when the type's static fields initialize.
        /// </summary>
        private static string SQL_INSERT_MCS_AUDIT_SELECTION_IRP_DTLS = @"Insert into " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS
            (ACCOUNT_NBR,
             BASE_FEES_AMT,
             BASE_MLG_PERCENT,
             BASE_MLG_Q,
             BASE_PERCENT_LOWER_F,
             CNTY_CD,
             DETAIL_ID,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_AUDITED_CCYY,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MLG_Q,
             PREV_YR_A_JUR_MTCH_CNT,
             PREV_YR_ADD_JUR_MTCH_CNT,
             PREV_YR_E1_JUR_MTCH_CNT,
             PREV_YR_E2_JUR_MTCH_CNT,
             SAMPLE_ID,
             SELECTION_F,
             SIZE_F,
             TOTAL_JUR_CNT,
             TOTAL_MD10_JUR_CNT,
             TOTAL_MD100_JUR_CNT,
             TOTAL_MD5_JUR_CNT,
             TOTAL_MLG_Q,
             TOTAL_PD100_JUR_CNT,
             TOTAL_PWR_VEH_CNT,
             TOTAL_SAME_EST_JUR_CNT,
             TOTAL_YR_A_JUR_CNT,
             TOTAL_YR_ADD_JUR_CNT,
             TOTAL_YR_E1_JUR_CNT,
             TOTAL_YR_E2_JUR_CNT,
             TOTAL_YR_V10_ADD_JUR_CNT,
             YEARS_AUDITED_CNT,
             TOTAL_UNITS,WORKSTATION_ID,
             TOTAL_HIGH_MPG_CNT, 
	          TOTAL_LOW_MPG_CNT,
              TOTAL_STATIC_MPG_CNT,
              TOTAL_ZERO_FUEL_CNT,
              TOTAL_SAME_MLG_CNT,
              TOTAL_QTR_CNT,
              TOTAL_DISTINCT_JUR_CNT,
              TOTAL_REP_MLG_CNT)
            values
            ( @ACCOUNT_NBR,
				@BASE_FEES_AMT,
				@BASE_MLG_PERCENT,
				@BASE_MLG_Q,
				@BASE_PERCENT_LOWER_F,
				@CNTY_CD,
				@DETAIL_ID,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@LAST_AUDITED_CCYY,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MLG_Q,
				@PREV_YR_A_JUR_MTCH_CNT,
				@PREV_YR_ADD_JUR_MTCH_CNT,
				@PREV_YR_E1_JUR_MTCH_CNT,
				@PREV_YR_E2_JUR_MTCH_CNT,
				@SAMPLE_ID,
				@SELECTION_F,
				@SIZE_F,
				@TOTAL_JUR_CNT,
				@TOTAL_MD10_JUR_CNT,
				@TOTAL_MD100_JUR_CNT,
				@TOTAL_MD5_JUR_CNT,
				@TOTAL_MLG_Q,
				@TOTAL_PD100_JUR_CNT,
				@TOTAL_PWR_VEH_CNT,
				@TOTAL_SAME_EST_JUR_CNT,
				@TOTAL_YR_A_JUR_CNT,
				@TOTAL_YR_ADD_JUR_CNT,
				@TOTAL_YR_E1_JUR_CNT,
				@TOTAL_YR_E2_JUR_CNT,
				@TOTAL_YR_V10_ADD_JUR_CNT,
				@YEARS_AUDITED_CNT,
				@TOTAL_UNITS, @WORKSTATION_ID,
                @TOTAL_HIGH_MPG_CNT, 
	            @TOTAL_LOW_MPG_CNT,
                @TOTAL_STATIC_MPG_CNT,
                @TOTAL_ZERO_FUEL_CNT,
                @TOTAL_SAME_MLG_CNT,
                @TOTAL_QTR_CNT,
                @TOTAL_DISTINCT_JUR_CNT,
                @TOTAL_REP_MLG_CNT)";
        
        /// <summary>
        /// Single-row lookup keyed only by DETAIL_ID. SELECT * matters here because rsToDto reads
        /// all 45 stored columns by name, so the result must keep every one of them.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS = @"Select * from " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS
            where DETAIL_ID = @DETAIL_ID";
        
        /// <summary>
        /// Rewrites every data column of the row identified by the DETAIL_ID and SAMPLE_ID pair;
        /// those two keys appear only in the WHERE clause and are never changed by the statement.
        /// It uses 45 parameters, 43 in SET plus the two keys, matching the 45 slots created by
        /// updateMcsAuditSelectionIrpDtlsDto. The bracketed names are SQL Server quoted identifiers
        /// and behave the same as the unbracketed ones above them.
        /// </summary>
        private static string SQL_UPDATE_MCS_AUDIT_SELECTION_IRP_DTLS = @"Update " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                BASE_FEES_AMT = @BASE_FEES_AMT,
                BASE_MLG_PERCENT = @BASE_MLG_PERCENT,
                BASE_MLG_Q = @BASE_MLG_Q,
                BASE_PERCENT_LOWER_F = @BASE_PERCENT_LOWER_F,
                CNTY_CD = @CNTY_CD,
                FL_EXP_CCYY = @FL_EXP_CCYY,
                FL_EXP_MM = @FL_EXP_MM,
                FL_NBR = @FL_NBR,
                LAST_AUDITED_CCYY = @LAST_AUDITED_CCYY,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MLG_Q = @MLG_Q,
                PREV_YR_A_JUR_MTCH_CNT = @PREV_YR_A_JUR_MTCH_CNT,
                PREV_YR_ADD_JUR_MTCH_CNT = @PREV_YR_ADD_JUR_MTCH_CNT,
                PREV_YR_E1_JUR_MTCH_CNT = @PREV_YR_E1_JUR_MTCH_CNT,
                PREV_YR_E2_JUR_MTCH_CNT = @PREV_YR_E2_JUR_MTCH_CNT,
                SELECTION_F = @SELECTION_F,
                SIZE_F = @SIZE_F,
                TOTAL_JUR_CNT = @TOTAL_JUR_CNT,
                TOTAL_MD10_JUR_CNT = @TOTAL_MD10_JUR_CNT,
                TOTAL_MD100_JUR_CNT = @TOTAL_MD100_JUR_CNT,
                TOTAL_MD5_JUR_CNT = @TOTAL_MD5_JUR_CNT,
                TOTAL_MLG_Q = @TOTAL_MLG_Q,
                TOTAL_PD100_JUR_CNT = @TOTAL_PD100_JUR_CNT,
                TOTAL_PWR_VEH_CNT = @TOTAL_PWR_VEH_CNT,
                TOTAL_SAME_EST_JUR_CNT = @TOTAL_SAME_EST_JUR_CNT,
                TOTAL_YR_A_JUR_CNT = @TOTAL_YR_A_JUR_CNT,
                TOTAL_YR_ADD_JUR_CNT = @TOTAL_YR_ADD_JUR_CNT,
                TOTAL_YR_E1_JUR_CNT = @TOTAL_YR_E1_JUR_CNT,
                TOTAL_YR_E2_JUR_CNT = @TOTAL_YR_E2_JUR_CNT,
                TOTAL_YR_V10_ADD_JUR_CNT = @TOTAL_YR_V10_ADD_JUR_CNT,
                YEARS_AUDITED_CNT = @YEARS_AUDITED_CNT,
                TOTAL_UNITS = @TOTAL_UNITS,WORKSTATION_ID= @WORKSTATION_ID
            ,[TOTAL_HIGH_MPG_CNT] = @TOTAL_HIGH_MPG_CNT
                  ,[TOTAL_LOW_MPG_CNT] = @TOTAL_LOW_MPG_CNT
                  ,[TOTAL_STATIC_MPG_CNT] = @TOTAL_STATIC_MPG_CNT
                  ,[TOTAL_ZERO_FUEL_CNT] = @TOTAL_ZERO_FUEL_CNT
                  ,[TOTAL_SAME_MLG_CNT] = @TOTAL_SAME_MLG_CNT
                  ,[TOTAL_QTR_CNT] = @TOTAL_QTR_CNT
                  ,[TOTAL_DISTINCT_JUR_CNT] = @TOTAL_DISTINCT_JUR_CNT
                  ,[TOTAL_REP_MLG_CNT] = @TOTAL_REP_MLG_CNT
            where DETAIL_ID = @DETAIL_ID
              and SAMPLE_ID = @SAMPLE_ID
";
        
        /// <summary>
        /// Removes rows matching both keys, so a DETAIL_ID paired with a SAMPLE_ID it does not
        /// belong to deletes nothing and raises no error.
        /// </summary>
        private static string SQL_DELETE_MCS_AUDIT_SELECTION_IRP_DTLS = @"Delete from " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS
            where DETAIL_ID = @DETAIL_ID
              and SAMPLE_ID = @SAMPLE_ID";
        
        /// <summary>
        /// Lists a sample's rows except those whose SELECTION_F is 'D', ordered by account, fleet
        /// number and then newest expiration year first. It is the base query for both the paged
        /// DataSet method and the single-argument list overload.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS1 = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS  WHERE  SAMPLE_ID = @SAMPLE_ID and SELECTION_F!='D'  order by ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY desc";

        /// <summary>
        /// Same filter as the sample list plus SIZE_F, ordered by the sum of MLG_A_Q, MLG_E1_Q and
        /// MLG_E2_Q from largest to smallest, so the first VO returned carries the highest combined
        /// mileage. If any of the three columns is NULL the SQL sum is NULL, and SQL Server places
        /// such rows last in a descending sort.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS2 = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS  WHERE  SAMPLE_ID = @SAMPLE_ID and SELECTION_F!='D'  and SIZE_F = @SIZE_F order by (MLG_A_Q + MLG_E1_Q + MLG_E2_Q) desc ";

        /// <summary>
        /// Filters by fleet expiration year instead of size and orders by the same three-column sum
        /// ascending, the reverse of the size-filtered query, so the smallest combined mileage
        /// comes first.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS3 = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS  WHERE  SAMPLE_ID = @SAMPLE_ID and SELECTION_F!='D'  and FL_EXP_CCYY = @FL_EXP_CCYY order by (MLG_A_Q + MLG_E1_Q + MLG_E2_Q) ";

        /// <summary>
        /// Counts 'A'-type sample mileage rows for one account, fleet, year and month. Every
        /// grouping column is fixed by the WHERE clause, so the query returns one row or none; with
        /// none, the calling method's reader finds nothing and its default of 0 is returned.
        /// </summary>
        private static string SQL_TOTAL_YR_A_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE MLG_TYPE_IND = 'A' AND SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY  = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY ,FL_EXP_MM";

        /// <summary>
        /// Draws the next value of the DETAIL_ID sequence. Every execution consumes a number
        /// whether or not an insert later uses it, so stored DETAIL_ID values can have gaps.
        /// </summary>
        private static string SQL_DETAIL_Id = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_AUDIT_SELECTION_IRP_DTLS__DETAIL_ID AS seq";

        /// <summary>
        /// Clears every detail row of a sample regardless of DETAIL_ID or SELECTION_F; the
        /// one-argument delete overload runs it.
        /// </summary>
        private static string SQL_DELETE_MCS_AUDIT_SELECTION_IRP_DTLS_SAMPLE_ID = @"Delete from " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS
            where  SAMPLE_ID = @SAMPLE_ID";
        
        /// <summary>
        /// 'E1' version of the 'A' count. It filters on FL_EXP_MM but leaves that column out of
        /// SELECT and GROUP BY; because the month is fixed by the filter, the result is still at
        /// most one group.
        /// </summary>
        private static string SQL_TOTAL_YR_E1_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE MLG_TYPE_IND = 'E1' AND SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR  AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY    AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY";

        /// <summary>
        /// 'E2' version of the same count, grouped by month the way the 'A' query is.
        /// </summary>
        private static string SQL_TOTAL_YR_E2_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE MLG_TYPE_IND = 'E2' AND SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM";
       
        /// <summary>
        /// Self-joins MCS_IR_MLG to compare two expirations of one account and fleet: A rows use
        /// the current year and month, B rows the older pair in OLD_FL_EXP_CCYY and OLD_FL_EXP_MM.
        /// A pair counts when both are 'A' type with the same JUR and exactly the same MLG.
        /// Example: current rows of 1200, 800 and 400 against older rows of 1200, 800 and 450 for
        /// the same three jurisdictions give MCNT 2. The table has no SAMPLE_ID filter here.
        /// </summary>
        private  static string SQL_PREV_YR_A_JUR_MTCH_CNT = @"SELECT COUNT(1) AS MCNT, A.ACCOUNT_NBR, A.FL_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_MLG A, " + SCHEMA_TRANS + @".MCS_IR_MLG B WHERE  A.MLG_TYPE_IND = 'A' AND A.FL_EXP_CCYY  = @FL_EXP_CCYY   AND A.FL_EXP_MM = @FL_EXP_MM  AND B.MLG_TYPE_IND = 'A' AND B.FL_EXP_CCYY  = @OLD_FL_EXP_CCYY   AND B.FL_EXP_MM = @OLD_FL_EXP_MM  AND A.ACCOUNT_NBR = @ACCOUNT_NBR   AND A.FL_NBR = @FL_NBR   AND A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR = B.FL_NBR AND A.JUR = B.JUR AND A.MLG = B.MLG GROUP BY A.ACCOUNT_NBR, A.FL_NBR";
               
        /// <summary>
        /// 'E1' version of the previous-year match; same join, requiring the same JUR and equal MLG
        /// on both sides.
        /// </summary>
        private  static string SQL_PREV_YR_E1_JUR_MTCH_CNT = @"SELECT COUNT(1) AS MCNT, A.ACCOUNT_NBR, A.FL_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_MLG A, " + SCHEMA_TRANS + @".MCS_IR_MLG B WHERE  A.MLG_TYPE_IND = 'E1' AND A.FL_EXP_CCYY  = @FL_EXP_CCYY   AND A.FL_EXP_MM = @FL_EXP_MM  AND B.MLG_TYPE_IND = 'E1' AND B.FL_EXP_CCYY  = @OLD_FL_EXP_CCYY   AND B.FL_EXP_MM = @OLD_FL_EXP_MM  AND A.ACCOUNT_NBR = @ACCOUNT_NBR   AND A.FL_NBR = @FL_NBR   AND A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR = B.FL_NBR AND A.JUR = B.JUR AND A.MLG = B.MLG GROUP BY A.ACCOUNT_NBR, A.FL_NBR";

        /// <summary>
        /// 'E2' version of the previous-year match, with the same join and equality rules.
        /// </summary>
        private   static string SQL_PREV_YR_E2_JUR_MTCH_CNT = @"SELECT COUNT(1) AS MCNT, A.ACCOUNT_NBR, A.FL_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_MLG A, " + SCHEMA_TRANS + @".MCS_IR_MLG B WHERE  A.MLG_TYPE_IND = 'E2' AND A.FL_EXP_CCYY  = @FL_EXP_CCYY   AND A.FL_EXP_MM = @FL_EXP_MM  AND B.MLG_TYPE_IND = 'E2' AND B.FL_EXP_CCYY  = @OLD_FL_EXP_CCYY   AND B.FL_EXP_MM = @OLD_FL_EXP_MM  AND A.ACCOUNT_NBR = @ACCOUNT_NBR   AND A.FL_NBR = @FL_NBR   AND A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR = B.FL_NBR AND A.JUR = B.JUR AND A.MLG = B.MLG GROUP BY A.ACCOUNT_NBR, A.FL_NBR";

        /// <summary>
        /// Counts sample mileage rows flagged ADD_JUR_F = 'Y' for one account, fleet, year and
        /// month, whatever their MLG_TYPE_IND.
        /// </summary>
        private  static string SQL_TOTAL_YR_ADD_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY ,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE ADD_JUR_F = 'Y' AND SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY     AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM";

        /// <summary>
        /// Previous-year match for rows with SUP_NBR above zero on both sides. Unlike the 'A', 'E1'
        /// and 'E2' matches it compares JUR only, so a jurisdiction present in both expirations
        /// counts even when its mileage changed. When B holds several rows for one JUR, each A row
        /// joins to each of them and every pair adds to the count.
        /// </summary>
        private static string SQL_PREV_YR_ADD_JUR_MTCH_CNT = @"select count(1) AS MCNT, A.account_nbr, A.fl_nbr  from  " + SCHEMA_TRANS + @".MCS_IR_MLG A,  " + SCHEMA_TRANS + @".MCS_IR_MLG B  where A.SUP_NBR >0  AND A.FL_EXP_CCYY = @FL_EXP_CCYY  AND A.FL_EXP_MM = @FL_EXP_MM  AND B.SUP_NBR >0  AND B.FL_EXP_CCYY = @OLD_FL_EXP_CCYY  AND B.FL_EXP_MM = @OLD_FL_EXP_MM  AND A.ACCOUNT_NBR = B.ACCOUNT_NBR  AND A.FL_NBR = B.FL_NBR  AND A.JUR = B.JUR  AND A.ACCOUNT_NBR = @ACCOUNT_NBR  AND A.FL_NBR = @FL_NBR    GROUP BY A.account_nbr, A.fl_nbr ";

        /// <summary>
        /// Counts sample mileage rows with MLG above zero; rows at zero, below zero or NULL are
        /// left out of the total.
        /// </summary>
        private static string SQL_TOTAL_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY ,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND MLG > 0   AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM";

        /// <summary>
        /// Counts positive mileages divisible by 5. Example: 1205 and 1200 both count, 1203 does
        /// not, and 0 is kept out by MLG &gt; 0 even though 0 % 5 is 0.
        /// </summary>
        private static string SQL_TOTAL_MD5_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY ,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND (MLG % 5) = 0 AND MLG > 0   AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM";

        /// <summary>
        /// Reads MCS_IR_MLG directly, with no sample filter, and counts rows whose MLG_PERCENT is a
        /// whole number strictly between 0 and 100. Example: 25 and 99 count; 25.5 fails the ROUND
        /// comparison; 0 and 100 fail the range test.
        /// </summary>
        private  static string SQL_TOTAL_PD100_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR,  FL_NBR, FL_EXP_CCYY, FL_EXP_MM  FROM " + SCHEMA_TRANS + @".MCS_IR_MLG WHERE   ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND  FL_EXP_CCYY  = @FL_EXP_CCYY   AND ROUND(MLG_PERCENT,0) = MLG_PERCENT AND MLG_PERCENT > 0 AND MLG_PERCENT < 100   AND FL_EXP_MM = @FL_EXP_MM  GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM";

        /// <summary>
        /// Positive mileages divisible by 10; every row counted here is also counted by the
        /// divisible-by-5 query. Example: 1250 counts here, while 1255 counts only for 5.
        /// </summary>
        private static string SQL_TOTAL_MD10_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND (MLG % 10)  = 0 AND MLG > 0   AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM ";

        /// <summary>
        /// Positive mileages divisible by 100, the strictest of the three: 1300 counts in all three
        /// queries, 1350 only in the 5 and 10 queries.
        /// </summary>
        private static string SQL_TOTAL_MD100_JUR_CNT = @"SELECT COUNT(1) AS JCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND (MLG %100)  = 0 AND MLG > 0   AND FL_EXP_MM = @FL_EXP_MM GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM ";

        private static string SQL_TOTAL_SAME_EST_JUR_CNT = @"SELECT COUNT(1) AS MCNT, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY ,FL_EXP_MM  FROM " + SCHEMA_TRANS + @".MCS_IR_MLG A , " + SCHEMA_CD + @".CD_ESTIMATED_JUR B WHERE A.MLG_TYPE_IND = 'A' AND  ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY  = @FL_EXP_CCYY   AND FL_EXP_MM = @FL_EXP_MM   AND B.JUR = A.JUR AND A.MLG = (B.ESTIMATED_MI * @TOTAL_UNIT) AND B.BASE_JUR  = '" + UtilSettings.BaseJuris + @"'                                           
                  AND year(B.EFF_DATE) =
                     (SELECT MAX(year(EFF_DATE)) AS Expr1
                      FROM " + SCHEMA_CD + @".CD_ESTIMATED_JUR CD_ESTIMATED_JUR_1             
                       WHERE	 (BASE_JUR  = '" + UtilSettings.BaseJuris + @"')                             
                       AND	(JUR  = B.JUR)                                   
                   AND year(EFF_DATE) <= FL_EXP_CCYY ) 
           GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,FL_EXP_MM ";

        /// <summary>
        /// Counts rows with SUP_NBR above zero whose MLG lies more than 10 percent away from the
        /// base jurisdiction's row B for the same expiration year. Example: B.MLG 1000 gives the
        /// band 900 to 1100, so 1150 or 850 counts and 1050 does not; values exactly at 900 or 1100
        /// stay inside the band. B is matched on year, account and fleet only, so several base rows
        /// in that year multiply the pairs compared.
        /// </summary>
        private static string SQL_TOTAL_YR_V10_ADD_JUR_CNT =
            "SELECT COUNT(1) AS MCNT, A.ACCOUNT_NBR, A.FL_NBR , A.FL_EXP_CCYY,A.FL_EXP_MM \r\n" +
            "              FROM    " + SCHEMA_TRANS + ".MCS_IR_MLG A , \r\n" +
            "             " + SCHEMA_TRANS + ".MCS_IR_MLG B  \r\n" +
            "              WHERE  B.JUR = @BASE_JUR  \r\n" +
            @"              AND B.FL_EXP_CCYY  = A.FL_EXP_CCYY  
              AND A.ACCOUNT_NBR = @ACCOUNT_NBR  
              AND A.FL_EXP_CCYY  = @FL_EXP_CCYY     
              AND A.FL_EXP_MM = @FL_EXP_MM 
              AND A.FL_NBR = @FL_NBR 
              AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
              AND A.FL_NBR = B.FL_NBR
              AND A.SUP_NBR > 0 
              AND ( A.MLG > (B.MLG + (B.MLG/10)) OR A.MLG < (B.MLG - (B.MLG/10)))
              GROUP BY A.ACCOUNT_NBR, A.FL_NBR , A.FL_EXP_CCYY,A.FL_EXP_MM ";
        
        /// <summary>
        /// Counts rows where the base jurisdiction holds the smallest MLG among rows of the same
        /// account, fleet, year and month, and that minimum is 100 or less. Example: a base row at
        /// 80 with others at 300 gives 1; a base minimum of 150 gives 0; a lower figure in another
        /// jurisdiction gives 0. The count exceeds 1 only when the base jurisdiction has several
        /// rows at that minimum.
        /// </summary>
        private static string SQL_BASE_PERCENT_LOWER_F =
            @"select COUNT(*) AS MCNT  FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG A WHERE  MLG = (SELECT  MIN(mlg) FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE A.ACCOUNT_NBR = ACCOUNT_NBR AND A.FL_EXP_CCYY = FL_EXP_CCYY AND A.FL_NBR = FL_NBR AND A.FL_EXP_MM = FL_EXP_MM )
              AND MLG <= 100
              AND JUR = @BASE_JUR
              AND SAMPLE_ID = @SAMPLE_ID  
              AND ACCOUNT_NBR = @ACCOUNT_NBR   
              AND FL_NBR = @FL_NBR   
              AND FL_EXP_CCYY  = @FL_EXP_CCYY 
              AND FL_EXP_MM = @FL_EXP_MM  ";

        /// <summary>
        /// Counts the sample's mileage rows for one account, fleet and year across every FL_EXP_MM.
        /// With no GROUP BY it always returns exactly one row, so absence shows as a count of 0
        /// from the query itself.
        /// </summary>
        private static string SQL_CHECK_ACCOUNT_PRESENCE=
            "SELECT COUNT(1) AS JCNT FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID= @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR   AND FL_NBR = @FL_NBR   AND FL_EXP_CCYY= @FL_EXP_CCYY";


        #endregion
        /// <summary>
        /// Joins detail rows to MCS_AUDIT_SELECTION_CALC_DTLS on sample and detail id and sums
        /// WGT_POINT per detail and ANALYSIS_ID, so one detail appears once for each analysis it
        /// has calc rows for, and details without calc rows are dropped by the inner join. The
        /// HAVING test is on SAMPLE_ID, a grouping column, so it filters whole groups the way a
        /// WHERE would. Rows come out heaviest weight first.
        /// </summary>
        private static string SQL_AUDITED_ACCTS = @"SELECT IRP.ACCOUNT_NBR, IRP.FL_NBR, IRP.FL_EXP_CCYY, IRP.FL_EXP_MM, IRP.SIZE_F, IRP.MLG_Q, IRP.DETAIL_ID, CALC.ANALYSIS_ID, SUM(CALC.WGT_POINT) AS WGT FROM " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS IRP INNER JOIN " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_CALC_DTLS CALC ON ( IRP.SAMPLE_ID = CALC.SAMPLE_ID AND IRP.DETAIL_ID = CALC.DETAIL_ID) GROUP BY IRP.ACCOUNT_NBR, IRP.FL_NBR, IRP.FL_EXP_CCYY, IRP.SIZE_F, IRP.MLG_Q, IRP.SAMPLE_ID,  IRP.FL_EXP_MM, IRP.DETAIL_ID, CALC.ANALYSIS_ID HAVING IRP.SAMPLE_ID = @SAMPLE_ID ORDER BY WGT DESC";

        private  static string SQL_HIGH_MPG_CNT =
            @"SELECT Count(*) JCNT 
                FROM   (SELECT fuel_type, return_qtr from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t1 where 
		                    can = @ACCOUNT_NBR
                            AND return_year = @FL_EXP_CCYY
                            AND return_qtr >=@RETURN_QTR_FROM
                            AND return_qtr <= @RETURN_QTR_TO
                            AND t1.NO_OPERATION_F ='N'
                            {0}
                            AND MPG_FACTOR > @HIGH_MPG
                            AND AMENDMENT_NBR = (select MAX(t2.AMENDMENT_NBR) from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t2 where t1.can =t2.can and 
                                                    t1.return_year =t2.return_year and 
                                                    t1.return_qtr =t2.return_qtr and
                                                    t1.fuel_type = t2.fuel_type 
                    )and RETURN_STATUS NOT IN('OPEN','CALC')
            ) TEMP ";

        private static string SQL_LOW_MPG_CNT =
            @"SELECT Count(*) JCNT 
                FROM   (SELECT fuel_type, return_qtr from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t1 where 
                    can = @ACCOUNT_NBR
                        AND return_year = @FL_EXP_CCYY
                        AND return_qtr >=@RETURN_QTR_FROM
                        AND return_qtr <= @RETURN_QTR_TO
                        AND t1.NO_OPERATION_F ='N'
                        {0}
                        AND MPG_FACTOR < @LOW_MPG
                        AND AMENDMENT_NBR = (select MAX(t2.AMENDMENT_NBR) from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t2 where 
                                t1.can =t2.can and 
                                t1.return_year =t2.return_year and 
                                t1.return_qtr =t2.return_qtr and
                                t1.fuel_type = t2.fuel_type 
                    )and  RETURN_STATUS NOT IN('OPEN','CALC')
            ) TEMP ";

        /// <summary>
        /// Counts latest-amendment returns in the quarter range whose MPG_FACTOR also appears on
        /// latest-amendment returns of the account within a wider window: the start year from
        /// RETURN_QTR_FROM1 on, the end year up to RETURN_QTR_TO1, and every year strictly between.
        /// Example: start year Y quarter 3 to Y+2 quarter 2 covers quarters 3 and 4 of Y, all of
        /// Y+1 and quarters 1 and 2 of Y+2. When the counted return itself lies in the window, &gt;
        /// 1 needs at least one other return with the same factor.
        /// </summary>
        private static string SQL_STATIC_MIL_CNT =
            @"  SELECT COUNT(*) JCNT  from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t1 where 
		can = @ACCOUNT_NBR 
       AND return_year = @FL_EXP_CCYY
       AND return_qtr >=@RETURN_QTR_FROM
       AND return_qtr <= @RETURN_QTR_TO
       {0}
       AND AMENDMENT_NBR = (select MAX(t2.AMENDMENT_NBR) from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t2 where t1.can =t2.can and 
       t1.return_year =t2.return_year and 
       t1.return_qtr =t2.return_qtr
       and t1.fuel_type = t2.fuel_type  )
AND t1.RETURN_STATUS NOT IN('OPEN','WEBP')
         AND ( t1.NO_OPERATION_F = 'N'  )
       AND (select  COUNT(*) from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return MITR where CAN = @ACCOUNT_NBR  AND (( MITR.RETURN_YEAR = @RETURN_YR_FROM
                   AND MITR.RETURN_QTR >= @RETURN_QTR_FROM1 )
                  OR ( MITR.RETURN_YEAR = @RETURN_YR_TO
                       AND MITR.RETURN_QTR <= @RETURN_QTR_TO1 )
                  OR ( MITR.RETURN_YEAR > @RETURN_YR_FROM
                       AND MITR.RETURN_YEAR < @RETURN_YR_TO ) )  
			AND AMENDMENT_NBR = (select MAX(t2.AMENDMENT_NBR) from " + IftaSCHEMA_TRANS + @".mcs_if_tax_return t2 where MITR.can =t2.can and 
       MITR.return_year =t2.return_year and 
       MITR.return_qtr =t2.return_qtr
       and MITR.fuel_type = t2.fuel_type   )    
       AND RETURN_STATUS NOT IN('OPEN','CALC')
		and MPG_FACTOR = t1.MPG_FACTOR) > 1 

";
        /// <summary>
        /// Groups the sample's mileage rows by return quarter and fuel type and keeps groups with
        /// more than one row. Total is the group's row count and JCNT the number of rows whose
        /// TAXABLE_GALLONS equals TAX_PAID_GALLONS. Example: a quarter with 4 rows, 1 of them
        /// equal, contributes 0.25 once getZeroFuelCnt divides. Because HAVING requires a count
        /// above 1, Total is never 0 in any returned row.
        /// </summary>
        private static string SQL_ZERO_FUEL_CNT = @"SELECT Count(*)             Total,
       (SELECT Count(1)
        FROM   " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG
        WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
               AND FL_NBR = A.FL_NBR
               AND FL_EXP_CCYY = A.FL_EXP_CCYY
               AND SAMPLE_ID = A.SAMPLE_ID
               AND TAXABLE_GALLONS = TAX_PAID_GALLONS
               AND FUEL_TYPE = A.FUEL_TYPE
               AND return_qtr = A.RETURN_QTR) AS JCNT,
       return_qtr       
FROM   " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG A
WHERE  account_nbr = @ACCOUNT_NBR
       AND fl_exp_ccyy = @FL_EXP_CCYY
       AND fl_nbr = @FL_NBR
       AND sample_id = @SAMPLE_ID
GROUP  BY account_nbr,
          FL_NBR,
          FL_EXP_CCYY,
          SAMPLE_ID,
          return_qtr,
          fuel_type
having count(*) >1";
        
        /// <summary>
        /// Counts latest-amendment returns of one account, fleet and year in the quarter range,
        /// excluding OPEN and CALC statuses. Unlike the MPG queries it matches FL_NBR both outside
        /// and inside the amendment subquery, and it has no NO_OPERATION_F filter. {0} takes the
        /// optional fuel-type filter and, for the zero-fuel case, an extra jurisdiction-count
        /// condition built in getTotalQtrCnt.
        /// </summary>
        private static string SQL_TOTAL_QTR_CNT = @"SELECT COUNT(*) JCNT FROM 
            (  
	            SELECT FUEL_TYPE, RETURN_QTR FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN T1   
			        WHERE CAN = @ACCOUNT_NBR  
			        AND FL_NBR =  @FL_NBR  
			        AND RETURN_YEAR = @FL_EXP_CCYY  
                    AND RETURN_QTR >=@RETURN_QTR_FROM
                    AND RETURN_QTR <= @RETURN_QTR_TO
                    {0} 
                    AND AMENDMENT_NBR = (SELECT MAX(T2.AMENDMENT_NBR) FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN T2  
						  WHERE T1.CAN = T2.CAN    
						  AND T1.FL_NBR = T2.FL_NBR    
						  AND T1.RETURN_QTR = T2.RETURN_QTR     
						  AND T1.RETURN_YEAR = T2.RETURN_YEAR  
  						  AND T1.FUEL_TYPE = T2.FUEL_TYPE 
                            
		                ) AND RETURN_STATUS NOT IN('OPEN','CALC')  
            ) Temp";

        /// <summary>
        /// Sums MLG per fuel type and return quarter for one account, fleet, year and sample, then
        /// returns the number of distinct sums (JCNT) and the number of groups (QTR_CNT). Example:
        /// four quarters each totalling 12000 give JCNT 1 and QTR_CNT 4; if one quarter is 13000,
        /// JCNT becomes 2. As an aggregate with no outer GROUP BY it returns one row even with no
        /// data, both counts then being 0.
        /// </summary>
        private static string SQL_REP_MIL_CNT = @"  SELECT Count(distinct(mlg)) JCNT , count(*) QTR_CNT
FROM   (SELECT (sum(mlg))  mlg
 from  " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG mlg1  
        WHERE account_nbr = @ACCOUNT_NBR
       AND fl_exp_ccyy = @FL_EXP_CCYY
       AND fl_nbr = @FL_NBR
       AND sample_id = @SAMPLE_ID
        GROUP  BY fuel_type,
                  return_qtr
    ) TEMP ";
        /// <summary>
        /// Account-wide variant with no fleet or year filter; fl_exp_ccyy joins the grouping, so
        /// the same quarter in two expiration years forms two groups, while two fleets in the same
        /// year and quarter are summed into one.
        /// </summary>
        private static string SQL_REP_MIL_CNT_ACC = @"  SELECT Count(distinct(mlg)) JCNT , count(*) QTR_CNT
FROM   (SELECT (sum(mlg))  mlg
 from  " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG mlg1  
        WHERE account_nbr = @ACCOUNT_NBR
       AND sample_id = @SAMPLE_ID
        GROUP  BY fuel_type,fl_exp_ccyy,
                  return_qtr
    ) TEMP ";

        /// <summary>
        /// Rolls the sample's detail rows up to one row per account: counts and mileage are summed,
        /// TOTAL_REP_MLG_CNT takes the largest fleet value and size_F the smallest string. Example:
        /// two fleets with TOTAL_JUR_CNT 5 and 7 give 12 for the account. The selected columns are
        /// exactly those getAcountlist reads back.
        /// </summary>
        private static string SQL_AUDITED_ACCTS_LIST = @"SELECT Account_nbr,
       Sum(irp.TOTAL_MD5_JUR_CNT)    AS TOTAL_MD5_JUR_CNT,
       Sum(irp.TOTAL_JUR_CNT)        AS TOTAL_JUR_CNT,
       Sum(irp.TOTAL_HIGH_MPG_CNT)   AS TOTAL_HIGH_MPG_CNT,
       Sum(irp.TOTAL_LOW_MPG_CNT)    AS TOTAL_LOW_MPG_CNT,
       Sum(irp.TOTAL_STATIC_MPG_CNT) AS TOTAL_STATIC_MPG_CNT,
       Sum(irp.TOTAL_QTR_CNT)        AS TOTAL_QTR_CNT,
       Sum(irp.TOTAL_ZERO_FUEL_CNT)  AS TOTAL_ZERO_FUEL_CNT,
       Sum(irp.TOTAL_MLG_Q)          AS TOTAL_MLG_Q,
       Max(irp.TOTAL_REP_MLG_CNT)    AS TOTAL_REP_MLG_CNT,
       Min(irp.size_F) as size_F
FROM   " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_irp_dtls irp
WHERE  sample_id = @sample_id
GROUP  BY Account_nbr 
";

        #region "Public Methods"
        
        /// <summary>
        /// The helper supplies connections, commands, parameters and typed column readers to every
        /// method; _daoImpl, logger and _isInitialized are not declared in this class and come from
        /// BasicDao.
        /// </summary>
        public AuditSelectionIrpDtlsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            // The logger is created for this type, so all Entering, Exiting and fatal messages
            // below are reported under it.
            logger = new AppLogger(typeof(AuditSelectionIrpDtlsDaoSql));
            _isInitialized = true; 
        }

        /// <summary>
        /// Get new Sequence ID
        /// </summary>
        /// <returns>Sequence ID</returns>
        public int getNewDetailId()
        {
            // Runs the sequence query and returns its value; retValue starts at 1, so a result
            // with no row would return 1 rather than fail. Convert.ToInt32 throws
            // OverflowException if the sequence value is outside the Int32 range, and that
            // surfaces wrapped in the generic exception below.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getNewDetailId()");
            IDbConnection oConn = null;
            IDbCommand oCmd= null;
            IDataReader dr = null;
            int retValue = 1;
            try
            {
                oConn = _daoImpl.getDatabaseConnection();
                oCmd = _daoImpl.CreateIDbCommand(oConn, SQL_DETAIL_Id);
                oCmd.CommandText = SQL_DETAIL_Id; 
                dr = oCmd.ExecuteReader();
                // The loop keeps the last value read; the sequence query yields a single row, so
                // the body runs once.
                while (dr.Read())
                {
                    retValue = Convert.ToInt32(dr["seq"]); 
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  AuditSelectionIrpDtlsDaoSql.getNewDetailId() - Exception : " + ex);
                // The wrapper keeps the provider's exception as InnerException and names this
                // method in the message, so callers receive a plain System.Exception rather than
                // the provider type.
                throw new Exception("Exception : AuditSelectionIrpDtlsDaoSql.getNewDetailId() : " + ex.Message, ex); 
            }
            finally
            {
                // Cleanup runs on both success and failure: the reader closes first, then the
                // command is disposed, and the connection closes last.
                if (dr != null) dr.Close();
                if (oCmd != null) oCmd.Dispose();
                if (oConn != null) oConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getNewDetailId()");
            return retValue; 
        }
        /// <summary>
        /// insertMcsAuditSelectionIrpDtlsDto
        /// </summary> 
        /// <param name="mcsAuditSelectionIrpDtlsDto">AuditSelectionIrpDtlsVO</param>
        public void insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            // Binds each VO value to its named parameter and runs the insert on its own
            // connection. The VO must already carry DETAIL_ID and SAMPLE_ID, because the statement
            // takes both as parameters.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.insertMcsAuditSelectionIrpDtlsDto()");
            
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_AUDIT_SELECTION_IRP_DTLS);
                // The slot count must equal the number of PopulateIDbDataParameter calls below:
                // fewer slots make dbParamArray[paramCounter++] throw IndexOutOfRangeException,
                // and more slots would add parameters that were never populated.
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 45);

                // paramCounter only walks the array; each value is matched to its @name, which is
                // why the update can bind DETAIL_ID and SAMPLE_ID late without following the SQL
                // column order.
                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR",
                    mcsAuditSelectionIrpDtlsDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_FEES_AMT",
                    mcsAuditSelectionIrpDtlsDto.getBaseFeesAmt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_MLG_PERCENT",
                    mcsAuditSelectionIrpDtlsDto.getBaseMlgPercent());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getBaseMlgQ());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_PERCENT_LOWER_F",
                    mcsAuditSelectionIrpDtlsDto.getBasePercentLowerF());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "CNTY_CD",
                    mcsAuditSelectionIrpDtlsDto.Cntycd);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID",
                    mcsAuditSelectionIrpDtlsDto.DetailId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY",
                    mcsAuditSelectionIrpDtlsDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM",
                    mcsAuditSelectionIrpDtlsDto.FltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR",
                    mcsAuditSelectionIrpDtlsDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_AUDITED_CCYY",
                    mcsAuditSelectionIrpDtlsDto.LastAuditedCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_TS",
                    mcsAuditSelectionIrpDtlsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_USERID",
                    mcsAuditSelectionIrpDtlsDto.LastUpdUserid);
                // MLG_Q is filled from getMlgSum, and rsToDto reads the same column back into
                // setMlgSum, so the column and the VO member carry different names.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getMlgSum());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_A_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrAJurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_ADD_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrAddJurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_E1_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrE1JurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_E2_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrE2JurMtchCnt());
                // SAMPLE_ID ties the row to its sample; the update and both deletes key on it, and
                // every list query filters by it.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",
                    mcsAuditSelectionIrpDtlsDto.SampleId);
                // Rows stored with SELECTION_F 'D' stay in the table but are left out of all three
                // list queries and the paged query, so writing 'D' hides a row from them without
                // deleting it.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SELECTION_F",
                    mcsAuditSelectionIrpDtlsDto.SelectionF);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SIZE_F",
                    mcsAuditSelectionIrpDtlsDto.SizeF);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD10_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd10JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD100_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd100JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD5_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd5JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getTotalMlgQ());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_PD100_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalPd100JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_PWR_VEH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalPwrVehCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_SAME_EST_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalSameEstJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_A_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrAJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_ADD_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrAddJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_E1_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrE1JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_E2_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrE2JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_V10_ADD_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrV10AddJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "YEARS_AUDITED_CNT",
                    mcsAuditSelectionIrpDtlsDto.getYearsAuditedCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_UNITS",
                    mcsAuditSelectionIrpDtlsDto.TotalUnit);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "WORKSTATION_ID",
                    mcsAuditSelectionIrpDtlsDto.WorkStationId);
                // The last eight columns are set from properties rather than get methods;
                // TotalRepMilCnt feeds TOTAL_REP_MLG_CNT and TotalSameMlgCnt feeds
                // TOTAL_SAME_MLG_CNT.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_HIGH_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalHighMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_LOW_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalLowMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_STATIC_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalStaticMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_ZERO_FUEL_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalZeroFuelCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_SAME_MLG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalSameMlgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_QTR_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalQtrCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_DISTINCT_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalDistinctJurCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_REP_MLG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalRepMilCnt);

                // Parameters reach the command only here, so every populate call has to come
                // before AddRange.
                _daoImpl.AddRange(idbCmd, dbParamArray);
                
                // The affected-row count is discarded; a key or constraint violation shows up only
                // as an exception, which the catch below logs and wraps.
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // SerializationUtil.InvokeMethods writes the VO's values into the fatal log line,
                // so the failing row can be identified from the log.
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.insertMcsAuditSelectionIrpDtlsDto()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSelectionIrpDtlsDto) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.insertMcsAuditSelectionIrpDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.insertMcsAuditSelectionIrpDtlsDto()");
        }

        /// <summary>
        /// getMcsAuditSelectionIrpDtlsDto
        /// </summary> 
        /// <param name="detailId">detailId</param>
        /// <returns>AuditSelectionIrpDtlsVO</returns>
        public AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId)
        {
            // Returns the VO for a row with the given DETAIL_ID, or null when none exists, so
            // callers have to handle a null result. queryDictionary is used only to describe the
            // inputs in the fatal log line.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDto()");

            Dictionary<string,object> queryDictionary = new Dictionary<string,object>();
            queryDictionary.Add("detailId",detailId);
            AuditSelectionIrpDtlsVO retDto = null;
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            IDataReader idbReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID",detailId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                // Only the first row is mapped; if more than one row carries this DETAIL_ID, which
                // one comes first is not fixed because the query has no ORDER BY.
                if (idbReader.Read())
                {
                    retDto = rsToDto(idbReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDto()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                // Here the command is disposed before the reader is closed, the reverse of
                // getNewDetailId; both are released before the connection closes.
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDto()");
            return retDto;
        }

        /// <summary>
        /// updateMcsAuditSelectionIrpDtlsDto
        /// </summary> 
        /// <param name="mcsAuditSelectionIrpDtlsDto">AuditSelectionIrpDtlsVO</param>
        public void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            // Rewrites every data column of the row with the VO's DETAIL_ID and SAMPLE_ID. When no
            // row matches, ExecuteNonQuery affects zero rows and the method returns normally, so a
            // missing row is not reported.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.updateMcsAuditSelectionIrpDtlsDto()");
			
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_AUDIT_SELECTION_IRP_DTLS);
                // 45 slots: 43 SET values plus the two keys. Unlike the insert, DETAIL_ID and
                // SAMPLE_ID are bound after TOTAL_UNITS, which works because values are matched by
                // parameter name, not position.
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 45);

                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR",
                    mcsAuditSelectionIrpDtlsDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_FEES_AMT",
                    mcsAuditSelectionIrpDtlsDto.getBaseFeesAmt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_MLG_PERCENT",
                    mcsAuditSelectionIrpDtlsDto.getBaseMlgPercent());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getBaseMlgQ());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_PERCENT_LOWER_F",
                    mcsAuditSelectionIrpDtlsDto.getBasePercentLowerF());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "CNTY_CD",
                    mcsAuditSelectionIrpDtlsDto.Cntycd);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY",
                    mcsAuditSelectionIrpDtlsDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM",
                    mcsAuditSelectionIrpDtlsDto.FltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR",
                    mcsAuditSelectionIrpDtlsDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_AUDITED_CCYY",
                    mcsAuditSelectionIrpDtlsDto.LastAuditedCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_TS",
                    mcsAuditSelectionIrpDtlsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_USERID",
                    mcsAuditSelectionIrpDtlsDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getMlgSum());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_A_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrAJurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_ADD_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrAddJurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_E1_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrE1JurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "PREV_YR_E2_JUR_MTCH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getPrevYrE2JurMtchCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SELECTION_F",
                    mcsAuditSelectionIrpDtlsDto.SelectionF);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SIZE_F",
                    mcsAuditSelectionIrpDtlsDto.SizeF);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD10_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd10JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD100_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd100JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MD5_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalMd5JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MLG_Q",
                    mcsAuditSelectionIrpDtlsDto.getTotalMlgQ());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_PD100_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalPd100JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_PWR_VEH_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalPwrVehCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_SAME_EST_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalSameEstJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_A_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrAJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_ADD_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrAddJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_E1_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrE1JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_E2_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrE2JurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_YR_V10_ADD_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.getTotalYrV10AddJurCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "YEARS_AUDITED_CNT",
                    mcsAuditSelectionIrpDtlsDto.getYearsAuditedCnt());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_UNITS",
                    mcsAuditSelectionIrpDtlsDto.TotalUnit);

                // These two values only locate the row; changing them on the VO points the update
                // at a different row rather than renumbering the existing one.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID",
                    mcsAuditSelectionIrpDtlsDto.getDetailId());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",
                    mcsAuditSelectionIrpDtlsDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "WORKSTATION_ID",
                    mcsAuditSelectionIrpDtlsDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_HIGH_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalHighMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_LOW_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalLowMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_STATIC_MPG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalStaticMpgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_ZERO_FUEL_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalZeroFuelCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_SAME_MLG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalSameMlgCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_QTR_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalQtrCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_DISTINCT_JUR_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalDistinctJurCnt);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_REP_MLG_CNT",
                    mcsAuditSelectionIrpDtlsDto.TotalRepMilCnt);

                _daoImpl.AddRange(idbCmd, dbParamArray);
                
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.updateMcsAuditSelectionIrpDtlsDto()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSelectionIrpDtlsDto) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.updateMcsAuditSelectionIrpDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.updateMcsAuditSelectionIrpDtlsDto()");
        }

        /// <summary>
        /// deleteMcsAuditSelectionIrpDtlsDto
        /// </summary> 
        /// <param name="detailId">detailId</param>
        /// <param name="sampleId">sampleId</param>
        public void deleteMcsAuditSelectionIrpDtlsDto(int detailId,int sampleId)
        {
            // Deletes by both keys; a DETAIL_ID passed with the wrong SAMPLE_ID removes nothing
            // and the method still returns normally.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()");
            Dictionary<string,object> queryDictionary = new Dictionary<string,object>();
            queryDictionary.Add("detailId",detailId);
            queryDictionary.Add("sampleId",sampleId);
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_AUDIT_SELECTION_IRP_DTLS);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 2);

                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID",detailId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()");
        }

        /// <summary>
        /// To delete AuditSelectionIrpDtlsDto
        /// </summary>
        /// <param name="sampleId">int</param>
        public void deleteMcsAuditSelectionIrpDtlsDto(int sampleId)
        {
            // Removes every detail row of the sample, including rows with SELECTION_F 'D'. Rows in
            // MCS_AUDIT_SELECTION_CALC_DTLS, which getAuditedAccounts joins to, are not touched by
            // this statement.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()");
            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_AUDIT_SELECTION_IRP_DTLS_SAMPLE_ID);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.deleteMcsAuditSelectionIrpDtlsDto()");
        }
        #region "Paging for List"
        /// <summary>
        /// When a paging is required use this method.
        /// </summary>
        /// <param name="SortExpression">can be empty or some field</param>
        /// <param name="SortDirection">can be none,ascending,descending</param>
        /// <param name="sampleId">sampleId</param>
        /// <param name="pageNbr">require page number</param>
        /// <param name="pageSize">requried size of records</param>
        /// <param name="totalpage">if value is -1, it return new total count.
        /// else it will take the totalpage count passed as argument and
        /// identifies the total records and return the totalpage count on that</param>
        public DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection,int sampleId, int pageNbr, int pageSize, ref int totalpage)
        {
            // Returns one page of the sample's non-'D' rows as a DataSet. It passes the base query
            // text, the populated SAMPLE_ID parameter and the sort values to the helper's
            // givePaged, and lets the adapter fill the result.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");
			
			Dictionary<string,object> queryDictionary = new Dictionary<string,object>();
            queryDictionary.Add("SortExpression",SortExpression);
            queryDictionary.Add("SortDirection",SortDirection);
            queryDictionary.Add("sampleId",sampleId);
            queryDictionary.Add("pageNbr",pageNbr);
            queryDictionary.Add("pageSize",pageSize);

            // Only SortDirection.Ascending gives ascending order; Descending and NONE give descending.
            string orderBy = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";//Get order by direction (from SortDirection)
            // The adapter and DataSet are created before the try block, so a failure there is
            // neither logged nor wrapped by this method.
            IDbDataAdapter dbAdapter = _daoImpl.CreateIDbDataAdapter();
            DataSet dataSet = new DataSet();
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            IDataReader idbReader = null;
            try
            {
                string sqlGetMcsAuditSelectionIrpDtlsDtos1 = SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS1;
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, sqlGetMcsAuditSelectionIrpDtlsDtos1);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;
            
                // The populated array is not attached to idbCmd; it is passed to givePagedCount
                // and givePaged, which build their own commands from it.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",sampleId);
                // -1 asks for a fresh total; any other value is reused as given, so a caller whose
                // data has changed passes -1 again to refresh it.
                if(totalpage == -1)
                {
                    // The count goes back to the caller through the ref parameter, and the same
                    // value is then passed to givePaged.
                    totalpage = _daoImpl.givePagedCount(dbConn, dbParamArray, sqlGetMcsAuditSelectionIrpDtlsDtos1);
                }
                dbAdapter.SelectCommand = _daoImpl.givePaged(dbConn,dbParamArray,sqlGetMcsAuditSelectionIrpDtlsDtos1,pageNbr, pageSize, SortExpression, orderBy,totalpage);
                dbAdapter.Fill(dataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");
            return dataSet;
        }		
        #endregion
        
        /// <summary>
        /// getMcsAuditSelectionIrpDtlsDtos
        /// </summary> 
        /// <param name="sampleId">sampleId</param>
        /// <returns>List of AuditSelectionIrpDtlsVO</returns>
        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId)
        {
            // Maps every non-'D' row of the sample into a VO, ordered by account, fleet and newest
            // year first; an empty list, not null, comes back when nothing matches.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");

            Dictionary<string,object> queryDictionary = new Dictionary<string,object>();
            queryDictionary.Add("sampleId",sampleId);
			AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto = null;
            List<AuditSelectionIrpDtlsVO> retArray = new List<AuditSelectionIrpDtlsVO>(); 
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            IDataReader idbReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS1);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                // rsToDto is called on the live reader for each row and reads by column name, so
                // each VO captures the current row before Read advances.
                while (idbReader.Read())
                {
                    mcsAuditSelectionIrpDtlsDto = rsToDto(idbReader);
                    retArray.Add(mcsAuditSelectionIrpDtlsDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");
            return retArray; 
        }		


        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF)
        {
            // Same mapping as the sample list, limited to one SIZE_F value and ordered by combined
            // A, E1 and E2 mileage, highest first; an empty list comes back when no row has that
            // size.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("sizeF", sizeF);
            AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto = null;
            List<AuditSelectionIrpDtlsVO> retArray = new List<AuditSelectionIrpDtlsVO>();
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS2);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 2);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SIZE_F", sizeF);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                while (idbReader.Read())
                {
                    mcsAuditSelectionIrpDtlsDto = rsToDto(idbReader);
                    retArray.Add(mcsAuditSelectionIrpDtlsDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");
            return retArray;
        }
        /// <summary>
        /// getMcsAuditSelectionIrpDtlsDtos
        /// </summary> 
        /// <param name="sampleId">sampleId</param>
        /// <param name="flExpyr">flExpyr</param>
        /// <returns>List of AuditSelectionIrpDtlsVO</returns>
        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, int flExpyr)
        {
            // Limited to one fleet expiration year and ordered by combined A, E1 and E2 mileage,
            // lowest first. The year is bound from an int here, while the count methods pass it as
            // a short.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");

            Dictionary<string,object> queryDictionary = new Dictionary<string,object>();
            queryDictionary.Add("sampleId",sampleId);
            queryDictionary.Add("flExpyr", flExpyr);
			AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto = null;
            List<AuditSelectionIrpDtlsVO> retArray = new List<AuditSelectionIrpDtlsVO>(); 
            IDbConnection dbConn = null;
            IDbCommand idbCmd= null;
            IDataReader idbReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_IRP_DTLS_DTOS3);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 2);

                int paramCounter = 0;
            
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID",sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpyr);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                while (idbReader.Read())
                {
                    mcsAuditSelectionIrpDtlsDto = rsToDto(idbReader);
                    retArray.Add(mcsAuditSelectionIrpDtlsDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getMcsAuditSelectionIrpDtlsDtos()");
            return retArray;
        }


        #region "Audit Selection Counts"
        /// <summary>
        /// getTotalYrAJurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalYrAJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Returns the 'A'-type count for one account, fleet, year and month in a sample, or 0
            // when the grouped query returns no row. Example: three 'A' rows for that key return
            // 3. fleetmonth is bound as FL_EXP_MM but not placed in queryDictionary, so the fatal
            // log shows four of the five inputs.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalYrAJurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_YR_A_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    // getIntValue reads the JCNT alias; the SQL and this read must keep the same
                    // name.
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrAJurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrAJurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalYrAJurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalYrE1JurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalYrE1JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // 'E1' count with the same five inputs and the same 0 default as getTotalYrAJurCnt.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalYrE1JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_YR_E1_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrE1JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrE1JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalYrE1JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalYrE2JurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalYrE2JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Only the SQL differs from the 'A' and 'E1' methods; a change to the parameter set
            // has to be made in all three.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalYrE2JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);

            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_YR_E2_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrE2JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrE2JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalYrE2JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getPrevYrAJurMtchCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getPrevYrAJurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth,short oldflexpmm)
        {
            // Counts jurisdictions whose 'A' mileage is identical in the current and the older
            // expiration, with no sample involved. It returns 0 both when nothing matches and when
            // either expiration has no rows.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getPrevYrAJurMtchCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("oldFlExpCcyy", oldFlExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_PREV_YR_A_JUR_MTCH_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 6);

                int paramCounter = 0;

                // Six named parameters: account, fleet, current year and month, older year and
                // month. Swapping current and older values gives the same count, since B's account
                // and fleet follow A's through the join and both sides need type 'A'.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_CCYY", oldFlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_MM", oldflexpmm);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                // A's account and fleet are fixed, so the grouped query yields at most one row.
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrAJurMtchCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrAJurMtchCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getPrevYrAJurMtchCnt()");
            return retValue;
        }

        /// <summary>
        /// getPrevYrE1JurMtchCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="oldFlExpCcyy">oldFlExpCcyy</param>
        /// <returns>int</returns>
        public int getPrevYrE1JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm)
        {
            // 'E1' counterpart of the previous-year match; inputs, symmetry and the 0 default are
            // the same as for the 'A' match.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getPrevYrE1JurMtchCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("oldFlExpCcyy", oldFlExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_PREV_YR_E1_JUR_MTCH_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_CCYY", oldFlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_MM", oldflexpmm);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrE1JurMtchCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrE1JurMtchCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getPrevYrE1JurMtchCnt()");
            return retValue;
        }

        /// <summary>
        /// getPrevYrE2JurMtchCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="oldFlExpCcyy">oldFlExpCcyy</param>
        /// <returns>int</returns>
        public int getPrevYrE2JurMtchCnt(int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm)
        {
            // 'E2' counterpart of the previous-year match, differing from the 'A' and 'E1' methods
            // only in its SQL.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getPrevYrE2JurMtchCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("oldFlExpCcyy", oldFlExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_PREV_YR_E2_JUR_MTCH_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_CCYY", oldFlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_MM", oldflexpmm);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrE2JurMtchCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrE2JurMtchCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getPrevYrE2JurMtchCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalYrAddJurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalYrAddJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Counts the sample's rows flagged ADD_JUR_F = 'Y' for one account, fleet, year and
            // month, returning 0 when none exist.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalYrAddJurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_YR_ADD_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrAddJurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalYrAddJurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalYrAddJurCnt()");
            return retValue;
        }

        /// <summary>
        /// getPrevYrAddJurMtchCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="oldFlExpCcyy">oldFlExpCcyy</param>
        /// <returns>int</returns>
        public int getPrevYrAddJurMtchCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short oldFlExpCcyy, short fleetmonth, short oldflexpmm)
        {
            // Counts current rows with SUP_NBR above zero whose JUR also has a row with SUP_NBR
            // above zero in the older expiration. Example: current supplements for three
            // jurisdictions and older ones for two of them, at different mileages, give 2.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getPrevYrAddJurMtchCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("oldFlExpCcyy", oldFlExpCcyy);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_PREV_YR_ADD_JUR_MTCH_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_CCYY", oldFlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "OLD_FL_EXP_MM", oldflexpmm);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrAddJurMtchCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getPrevYrAddJurMtchCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getPrevYrAddJurMtchCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalJurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalJurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Counts jurisdictions with positive mileage in the sample for the account, fleet,
            // year and month; a jurisdiction listed with zero mileage does not raise the count.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalJurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalJurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalJurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalJurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalMd5JurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalMd5JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Returns how many of those positive mileages are multiples of 5. For the same key it
            // can never exceed getTotalJurCnt, because it counts the same rows under one more
            // condition.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalMd5JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_MD5_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd5JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd5JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalMd5JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalPd100JurCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalPd100JurCnt(int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Counts whole-number MLG_PERCENT values between 0 and 100 exclusive for the account,
            // fleet, year and month, reading MCS_IR_MLG; there is no sample argument.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalPd100JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_PD100_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 4);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalPd100JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalPd100JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalPd100JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalMd10JurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalMd10JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Multiples of 10 among the positive mileages; never more than getTotalMd5JurCnt for
            // the same key, since every multiple of 10 is also a multiple of 5.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalMd10JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_MD10_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd10JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd10JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalMd10JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalMd100JurCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalMd100JurCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Multiples of 100, so for the same key the result is bounded above by
            // getTotalMd10JurCnt.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalMd100JurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_MD100_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd100JurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalMd100JurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalMd100JurCnt()");
            return retValue;
        }

        /// <summary>
        /// getTotalSameEstJurCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="totalunit">totalunit</param>
        /// <returns>int</returns>
        public int getTotalSameEstJurCnt(int accountNbr, short flNbr, short flExpCcyy, int totalunit, short fleetmonth)
        {
            // Counts 'A' mileage rows equal to the estimated mileage times totalunit. With
            // totalunit 0 only rows whose MLG is 0 can match; where ESTIMATED_MI is NULL the
            // product is NULL and nothing matches.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalSameEstJurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("totalunit", totalunit);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_SAME_EST_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                // TOTAL_UNIT is the only multiplier bound; the base jurisdiction is not bound here
                // because it is already part of the SQL text.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_UNIT", totalunit);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalSameEstJurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalSameEstJurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalSameEstJurCnt()");
            return retValue;

        }

        /// <summary>
        /// getTotalyrV10AddJurCnt
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getTotalyrV10AddJurCnt(int accountNbr, short flNbr, short flExpCcyy,short fleetmonth)
        {
            // Counts supplement rows whose mileage differs by more than 10 percent from the base
            // jurisdiction's mileage in the same year, returning 0 when none differ that much.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalyrV10AddJurCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TOTAL_YR_V10_ADD_JUR_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 5);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                // BASE_JUR is read from UtilSettings.BaseJuris on every call, so this query
                // follows the current setting.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_JUR", UtilSettings.BaseJuris);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalyrV10AddJurCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalyrV10AddJurCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalyrV10AddJurCnt()");
            return retValue;
        }

        /// <summary>
        /// getLowerBaseJur
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getLowerBaseJur(long sampleId, int accountNbr, short flNbr, short flExpCcyy, short fleetmonth)
        {
            // Nonzero when the base jurisdiction has the lowest mileage for the account, fleet,
            // year and month and that mileage is at most 100; the value is the number of base rows
            // at that minimum.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getLowerBaseJur()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_BASE_PERCENT_LOWER_F);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "BASE_JUR", UtilSettings.BaseJuris);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_MM", fleetmonth);

                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "MCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getLowerBaseJur()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getLowerBaseJur():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getLowerBaseJur()");
            return retValue;

        }
        /// <summary>
        /// getAccCountForSample
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="sampleId">sampleId</param>
        /// <returns>int</returns>
        public int getAccCountForSample(int accountNbr, short flNbr, short flExpCcyy, long sampleId)
        {
            // Returns how many sample mileage rows exist for the account, fleet and year over all
            // months, with 0 meaning none. Its query has no GROUP BY, so Read always finds a row.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getAccCountForSample()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_CHECK_ACCOUNT_PRESENCE);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 4);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getAccCountForSample()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getAccCountForSample():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getAccCountForSample()");
            return retValue;

        }

        #endregion


        #region "Audit Selection Summary"
        /// <summary>
        /// getAuditedAccounts
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <returns>List<AuditSchedulingFinalDataVO></returns>
        public List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId)
        {
            // Lists the sample's details with their summed weight per analysis id, heaviest first,
            // each mapped by rsToVO. A detail appears once per ANALYSIS_ID it has calc rows for,
            // and details with no calc rows are absent.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getAuditedAccounts()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
             AuditSchedulingFinalDataVO retDto = null;
            List<AuditSchedulingFinalDataVO> retList = new List<AuditSchedulingFinalDataVO>();
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_AUDITED_ACCTS);
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;

                // SAMPLE_ID is the only parameter; it is tested in the HAVING clause, so in
                // logical order the groups are formed over the joined tables before that filter
                // applies.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                dr = idbCmd.ExecuteReader();
                while (dr.Read())
                {
                    retDto = rsToVO(dr);
                    retList.Add(retDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getAuditedAccounts()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getAuditedAccounts():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getAuditedAccounts()");
            return retList;
        }
        #endregion
        #region "Private Methods"
        /// <summary>
        /// Maps a MCS_AUDIT_SELECTION_IRP_DTLS row to an AuditSelectionIrpDtlsVO
        /// </summary>
        /// <returns>AuditSelectionIrpDtlsVO filled</returns>
        private AuditSelectionIrpDtlsVO rsToDto(IDataReader dr)
        {
            // Maps the current reader row onto a new VO by column name and returns null only when
            // the reader itself is null. It never calls Read, so callers position the reader
            // first. Each column uses the typed getter that fits its VO setter; for example
            // PREV_YR_ADD_JUR_MTCH_CNT is read as short while the other previous-year counts are
            // read as int.
            AuditSelectionIrpDtlsVO retDto = null;
    
            if (dr != null)
            {
                retDto = new AuditSelectionIrpDtlsVO();
                retDto.setAccountNbr(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
				retDto.setBaseFeesAmt(_daoImpl.getDecimalValue(dr, "BASE_FEES_AMT"));
				retDto.setBaseMlgPercent(_daoImpl.getDecimalValue(dr, "BASE_MLG_PERCENT"));
				retDto.setBaseMlgQ(_daoImpl.getIntValue(dr, "BASE_MLG_Q"));
				retDto.setBasePercentLowerF(_daoImpl.getStringValue(dr, "BASE_PERCENT_LOWER_F"));
				retDto.setCntyCd(_daoImpl.getStringValue(dr, "CNTY_CD"));
				retDto.setDetailId(_daoImpl.getIntValue(dr, "DETAIL_ID"));
				retDto.setFlExpCcyy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
				retDto.setFlExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
				retDto.setFlNbr(_daoImpl.getShortValue(dr, "FL_NBR"));
				retDto.setLastAuditedCcyy(_daoImpl.getShortValue(dr, "LAST_AUDITED_CCYY"));
				retDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
				retDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
				// MLG_Q is read as long into setMlgSum here, while rsToVO reads the same column as
				// int.
				retDto.setMlgSum(_daoImpl.getLongValue(dr, "MLG_Q"));
				retDto.setPrevYrAJurMtchCnt(_daoImpl.getIntValue(dr, "PREV_YR_A_JUR_MTCH_CNT"));
				retDto.setPrevYrAddJurMtchCnt(_daoImpl.getShortValue(dr, "PREV_YR_ADD_JUR_MTCH_CNT"));
				retDto.setPrevYrE1JurMtchCnt(_daoImpl.getIntValue(dr, "PREV_YR_E1_JUR_MTCH_CNT"));
				retDto.setPrevYrE2JurMtchCnt(_daoImpl.getIntValue(dr, "PREV_YR_E2_JUR_MTCH_CNT"));
				retDto.setSampleId(_daoImpl.getIntValue(dr, "SAMPLE_ID"));
				retDto.setSelectionF(_daoImpl.getStringValue(dr, "SELECTION_F"));
				retDto.setSizeF(_daoImpl.getStringValue(dr, "SIZE_F"));
				retDto.setTotalJurCnt(_daoImpl.getShortValue(dr, "TOTAL_JUR_CNT"));
				retDto.setTotalMd10JurCnt(_daoImpl.getShortValue(dr, "TOTAL_MD10_JUR_CNT"));
				retDto.setTotalMd100JurCnt(_daoImpl.getShortValue(dr, "TOTAL_MD100_JUR_CNT"));
				retDto.setTotalMd5JurCnt(_daoImpl.getShortValue(dr, "TOTAL_MD5_JUR_CNT"));
				retDto.setTotalMlgQ(_daoImpl.getIntValue(dr, "TOTAL_MLG_Q"));
				retDto.setTotalPd100JurCnt(_daoImpl.getShortValue(dr, "TOTAL_PD100_JUR_CNT"));
				retDto.setTotalPwrVehCnt(_daoImpl.getShortValue(dr, "TOTAL_PWR_VEH_CNT"));
				retDto.setTotalSameEstJurCnt(_daoImpl.getIntValue(dr, "TOTAL_SAME_EST_JUR_CNT"));
				retDto.setTotalYrAJurCnt(_daoImpl.getShortValue(dr, "TOTAL_YR_A_JUR_CNT"));
				retDto.setTotalYrAddJurCnt(_daoImpl.getShortValue(dr, "TOTAL_YR_ADD_JUR_CNT"));
				retDto.setTotalYrE1JurCnt(_daoImpl.getShortValue(dr, "TOTAL_YR_E1_JUR_CNT"));
				retDto.setTotalYrE2JurCnt(_daoImpl.getShortValue(dr, "TOTAL_YR_E2_JUR_CNT"));
				retDto.setTotalYrV10AddJurCnt(_daoImpl.getShortValue(dr, "TOTAL_YR_V10_ADD_JUR_CNT"));
				retDto.setYearsAuditedCnt(_daoImpl.getIntValue(dr, "YEARS_AUDITED_CNT"));
                // Columns from TOTAL_UNITS on are set through properties. All 45 columns the
                // insert writes have a matching read in this method.
                retDto.TotalUnit = _daoImpl.getIntValue(dr, "TOTAL_UNITS");
                retDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                retDto.TotalHighMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_HIGH_MPG_CNT");
                retDto.TotalLowMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_LOW_MPG_CNT");
                retDto.TotalStaticMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_STATIC_MPG_CNT");
                retDto.TotalZeroFuelCnt = _daoImpl.getIntValue(dr, "TOTAL_ZERO_FUEL_CNT");
                retDto.TotalSameMlgCnt = _daoImpl.getIntValue(dr, "TOTAL_SAME_MLG_CNT");
                retDto.TotalQtrCnt = _daoImpl.getIntValue(dr, "TOTAL_QTR_CNT");
                retDto.TotalDistinctJurCnt = _daoImpl.getIntValue(dr, "TOTAL_DISTINCT_JUR_CNT");
                retDto.TotalRepMilCnt = _daoImpl.getIntValue(dr, "TOTAL_REP_MLG_CNT");
            }
            return retDto;
        }
        /// <summary>
        /// rsToVO
        /// </summary> 
        /// <param name="dr">IDataReader</param>
        /// <returns>AuditSchedulingFinalDataVO</returns>
        public AuditSchedulingFinalDataVO rsToVO(IDataReader dr)
        {
            // Maps one row of the audited-accounts query, which is the only query here that
            // supplies ANALYSIS_ID and WGT. FL_NBR, FL_EXP_CCYY, FL_EXP_MM and the summed weight
            // are read as strings through getStringValue, while MLG_Q and DETAIL_ID are read as
            // int.
            AuditSchedulingFinalDataVO retVO = new AuditSchedulingFinalDataVO();

            retVO.AccountNbr = _daoImpl.getIntValue(dr,"ACCOUNT_NBR");
            retVO.FlNbr = _daoImpl.getStringValue(dr, "FL_NBR");
            retVO.Fromyear = _daoImpl.getStringValue(dr, "FL_EXP_CCYY");
            retVO.FltExpMonth = _daoImpl.getStringValue(dr, "FL_EXP_MM");
            retVO.SizeF = _daoImpl.getStringValue(dr, "SIZE_F");
            retVO.Mlg = _daoImpl.getIntValue(dr, "MLG_Q");
            retVO.DetailId = _daoImpl.getIntValue(dr, "DETAIL_ID");
            retVO.AnalysisId = _daoImpl.getStringValue(dr, "ANALYSIS_ID");
            retVO.TotalWgtPoint = _daoImpl.getStringValue(dr, "WGT");
            return retVO;
        }

        #endregion

        #region SAP2

        /// <summary>
        /// getHighMpgCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="highmpg">highmpg</param>
        /// <returns>int</returns>
        public int getHighMpgCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, decimal highmpg, int fromqtr, int toqtr,string fueltype)
        {
            // Counts latest-amendment tax returns of the account and year in quarters fromqtr
            // through toqtr whose MPG factor exceeds highmpg. Passing fueltype "ALL", matched
            // exactly and case-sensitively, drops the fuel filter; any other value limits the
            // count to that FUEL_TYPE. Example: quarters 1 to 4 with factors 7.5, 5.0 and 8.1
            // against highmpg 7 give 2.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getHighMpgCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("highmpg", highmpg);
            
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                string qry = SQL_HIGH_MPG_CNT;
                // fueltype.Equals throws NullReferenceException for a null fueltype; that is not a
                // DbException, so it leaves the method neither logged nor wrapped, though the
                // finally block still closes the connection.
                bool allFuelTypes = fueltype.Equals("ALL");
               // The placeholder receives either nothing or the FUEL_TYPE condition, and the slot
               // count below follows the same flag: 5 slots without the filter, 6 with it.
               qry = String.Format(qry,allFuelTypes ? "" : " AND FUEL_TYPE = @FUEL_TYPE");
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, qry);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, allFuelTypes ? 5 : 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "HIGH_MPG", highmpg);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_FROM", fromqtr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_TO", toqtr);
                if (!allFuelTypes)
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FUEL_TYPE", fueltype);

                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                // COUNT(*) over the derived table always returns one row, so a period with no
                // qualifying returns yields a count of 0 from SQL rather than an empty reader.
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                // Only DbException is logged and wrapped here; any other exception leaves the
                // method unchanged, while the finally block still releases the command, reader and
                // connection.
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getHighMpgCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getHighMpgCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getHighMpgCnt()");
            return retValue;

        }

        /// <summary>
        /// getLowMpgCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <param name="lowmpg">lowmpg</param>
        /// <returns>int</returns>
        public int getLowMpgCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, decimal lowmpg, int fromqtr, int toqtr, string fueltype)
        {
            // Same as getHighMpgCnt with MPG_FACTOR strictly below lowmpg. Example: factors 3.2,
            // 4.0 and 5.5 against lowmpg 4 give 1, since 4.0 is not below 4.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getLowMpgCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            queryDictionary.Add("lowmpg", lowmpg);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                string qry = SQL_LOW_MPG_CNT;
                bool allFuelTypes = fueltype.Equals("ALL");
                qry = String.Format(qry,allFuelTypes ? "" : " AND FUEL_TYPE = @FUEL_TYPE");
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, qry);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, allFuelTypes ? 5 : 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LOW_MPG", lowmpg);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_FROM", fromqtr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_TO", toqtr);
                if (!allFuelTypes)
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FUEL_TYPE", fueltype);
                
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getLowMpgCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getLowMpgCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getLowMpgCnt()");
            return retValue;

        }

        /// <summary>
        /// getStaticMilCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>int</returns>
        public int getStaticMilCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy, int fromqtr, int toqtr,McsAuditSamplingDto mcsAuditSamplingDto)
        {
            // Counts returns in the quarter range whose MPG factor is shared with other
            // latest-amendment returns in the window given by the McsAuditSamplingDto years and
            // quarters. The fuel choice comes from mcsAuditSamplingDto.FuelType and fills only the
            // outer placeholder, so the window compares factors across all fuel types.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getStaticMilCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                string qry = SQL_STATIC_MIL_CNT;
                bool allFuelTypes = mcsAuditSamplingDto.FuelType.Equals("ALL");
                qry = String.Format(qry, allFuelTypes ? "" : " AND FUEL_TYPE = @FUEL_TYPE");

                idbCmd = _daoImpl.CreateIDbCommand(dbConn, qry);
                // Eight base slots cover account, year, the counted quarter range and the four
                // window bounds; the ninth holds the fuel type when it is not "ALL".
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, allFuelTypes ? 8 : 9);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_FROM", fromqtr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_TO", toqtr);
                // RETURN_YR_FROM, RETURN_YR_TO and the two quarter names ending in 1 bind the
                // comparison window, while RETURN_QTR_FROM and RETURN_QTR_TO bind the returns
                // being counted; each pair is used in a different part of the SQL.
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_YR_FROM", mcsAuditSamplingDto.FromCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_YR_TO", mcsAuditSamplingDto.ToCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_FROM1", mcsAuditSamplingDto.FromReturnQtr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_TO1", mcsAuditSamplingDto.ToReturnQtr);
                if (!allFuelTypes)
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);

                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getStaticMilCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getStaticMilCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getStaticMilCnt()");
            return retValue;

        }

        /// <summary>
        /// getZeroFuelCnt
        /// </summary>
        /// <param name="sampleId">sampleId</param>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="flNbr">flNbr</param>
        /// <param name="flExpCcyy">flExpCcyy</param>
        /// <returns>decimal</returns>
        public decimal getZeroFuelCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy)
        {
            // Returns the sum, over quarter and fuel groups, of the share of rows where taxable
            // gallons equal tax-paid gallons. Example: groups with 1 of 4 and 2 of 2 matching give
            // 0.25 + 1 = 1.25. With no group of more than one row the loop never runs and 0 is
            // returned.
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getZeroFuelCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            decimal retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_ZERO_FUEL_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 4);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();

                while (idbReader.Read())
                {
                    // A group with JCNT 0 adds nothing and skips the division; otherwise JCNT is
                    // divided by Total, which the HAVING clause keeps above 1. Both are read as
                    // decimal, so 1 / 4 gives 0.25, not integer 0.
                    retValue += _daoImpl.getDecimalValue(idbReader, "JCNT") == 0 ? 0 : (_daoImpl.getDecimalValue(idbReader, "JCNT") / _daoImpl.getDecimalValue(idbReader, "Total"));
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getZeroFuelCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getZeroFuelCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getZeroFuelCnt()");
            return retValue;

        }

        /// <summary>
        /// Counts latest-amendment returns of the account, fleet and year in the quarter range,
        /// optionally for one fuel type. With forzerofuel true only returns listing more than one
        /// distinct jurisdiction in mcs_if_tax_return_jur count. Example: four quarterly returns,
        /// one listing a single jurisdiction, give 4 normally and 3 with forzerofuel.
        /// </summary>
        public int getTotalQtrCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy,string fueltype,int fromqtr,int toqtr,bool forzerofuel)
        {
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getTotalQtrCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            string fueltypestr = "";
            try
            {
                string qry = SQL_TOTAL_QTR_CNT;
                bool allFuelTypes = fueltype.Equals("ALL");
                // The trailing space separates the fuel filter from the clause appended next; with
                // "ALL" the string is empty and the appended clause starts with its own AND, so it
                // still follows the quarter condition correctly.
                fueltypestr = allFuelTypes ? "" : " AND FUEL_TYPE = @FUEL_TYPE "; 
                // The zero-fuel clause is plain SQL text with no new parameters, so the slot count
                // below depends only on the fuel-type flag.
                if(forzerofuel)
                    fueltypestr=fueltypestr + "AND  (SELECT Count(DISTINCT( jur ))\r\n                    FROM   " + IftaSCHEMA_TRANS + ".mcs_if_tax_return_jur jur\r\n                    WHERE  jur.can = t1.can\r\n                           AND jur.return_year = t1.return_year\r\n                           AND jur.return_qtr = t1.return_qtr\r\n                           AND jur.AMENDMENT_NBR = t1.AMENDMENT_NBR\r\n                           AND jur.fuel_type = t1.fuel_type) > 1";
                // The SQL is finished before the connection opens, so a formatting failure leaves
                // no connection to close.
                qry = String.Format(qry, fueltypestr);
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, qry);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, allFuelTypes ? 5 : 6);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_FROM", fromqtr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "RETURN_QTR_TO", toqtr);
                if (!allFuelTypes)
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FUEL_TYPE", fueltype);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getTotalQtrCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getTotalQtrCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getTotalQtrCnt()");
            return retValue;
        }

        /// <summary>
        /// Returns 1 only when the fleet and year have more than one fuel-type and quarter group
        /// and all groups share one summed mileage; otherwise 0. Example: QTR_CNT 4 with JCNT 1
        /// returns 1; QTR_CNT 1 returns 0 whatever JCNT is; JCNT 2 or more returns 0; no data gives
        /// both counts 0 and returns 0.
        /// </summary>
        public int getRepMilCnt(long sampleId, int accountNbr, short flNbr, short flExpCcyy)
        {
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getRepMilCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            queryDictionary.Add("flNbr", flNbr);
            queryDictionary.Add("flExpCcyy", flExpCcyy);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_REP_MIL_CNT);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 4);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    // QTR_CNT is tested first and JCNT up to twice; the result can only be 0 or 1,
                    // because a JCNT above 1 returns 0 and a remaining JCNT is 0 or 1.
                    retValue = _daoImpl.getIntValue(idbReader, "QTR_CNT")==1?0:_daoImpl.getIntValue(idbReader, "JCNT")>1?0:_daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getRepMilCnt()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getRepMilCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getRepMilCnt()");
            return retValue;
        }
        /// <summary>
        /// Same 0-or-1 rule across the whole account in the sample, grouping by fuel type,
        /// expiration year and quarter, so fleets in the same year and quarter are summed together
        /// before distinct totals are compared.
        /// </summary>
        public int getRepMilCnt(long sampleId, int accountNbr)
        {
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getRepMilCnt()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            queryDictionary.Add("accountNbr", accountNbr);
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader idbReader = null;
            int retValue = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_REP_MIL_CNT_ACC);
                IDbDataParameter[] dbParamArray =
                    _daoImpl.CreateIDbDataParameter(idbCmd, 2);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbReader = idbCmd.ExecuteReader();
                if (idbReader.Read())
                {
                    retValue = _daoImpl.getIntValue(idbReader, "QTR_CNT") == 1 ? 0 : _daoImpl.getIntValue(idbReader, "JCNT") > 1 ? 0 : _daoImpl.getIntValue(idbReader, "JCNT");
                }
            }
            catch (DbException exception)
            {
                // This overload logs only the exception message, without the input values.
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getRepMilCnt()" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getRepMilCnt():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (idbReader != null)
                    idbReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getRepMilCnt()");
            return retValue;
        }
        #endregion
        #region Buyer

        /// <summary>
        /// Returns one VO per account in the sample, carrying the per-account totals from the
        /// roll-up query; fields not read below stay as a new AuditSelectionIrpDtlsVO has them.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> getAcountlist(int sampleId)
        {
           
            logger.debug("Entering AuditSelectionIrpDtlsDaoSql.getAcountlist()");

            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("sampleId", sampleId);
            
            List<AuditSelectionIrpDtlsVO> retList = new List<AuditSelectionIrpDtlsVO>();
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_AUDITED_ACCTS_LIST);
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 1);

                int paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                dr = idbCmd.ExecuteReader();
                while (dr.Read())
                {
                    // The mapping is written inline because the roll-up row lacks most of the
                    // detail columns rsToDto reads.
                    var retDto = new AuditSelectionIrpDtlsVO();
                    retDto.setAccountNbr(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                    retDto.setSizeF(_daoImpl.getStringValue(dr, "SIZE_F"));
                    retDto.TotalHighMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_HIGH_MPG_CNT");
                    retDto.setTotalJurCnt(_daoImpl.getShortValue(dr, "TOTAL_JUR_CNT"));
                    retDto.TotalLowMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_LOW_MPG_CNT");
                    retDto.setTotalMd5JurCnt(_daoImpl.getShortValue(dr, "TOTAL_MD5_JUR_CNT"));
                    retDto.setTotalMlgQ(_daoImpl.getIntValue(dr, "TOTAL_MLG_Q"));
                    retDto.TotalQtrCnt = _daoImpl.getIntValue(dr, "TOTAL_QTR_CNT");
                    retDto.TotalRepMilCnt = _daoImpl.getIntValue(dr, "TOTAL_REP_MLG_CNT");
                    retDto.TotalStaticMpgCnt = _daoImpl.getIntValue(dr, "TOTAL_STATIC_MPG_CNT");
                    // TOTAL_ZERO_FUEL_CNT is read with getDecimalValue here, matching the decimal
                    // getZeroFuelCnt computes, whereas rsToDto reads the same column with
                    // getIntValue.
                    retDto.TotalZeroFuelCnt = _daoImpl.getDecimalValue(dr, "TOTAL_ZERO_FUEL_CNT");
                    retList.Add(retDto);
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in AuditSelectionIrpDtlsDaoSql.getAcountlist()" + exception.Message);
                throw new Exception("Exception in AuditSelectionIrpDtlsDaoSql.getAcountlist():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpDtlsDaoSql.getAcountlist()");
            return retList;
        }
       
        #endregion
        #endregion
    }
}
