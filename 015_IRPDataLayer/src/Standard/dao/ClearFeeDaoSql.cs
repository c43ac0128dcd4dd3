/*
 * Stores and reads fee rows in the MCS_IR_CLR_FEE table, and builds the report result sets drawn
 * from it. Single rows are written with INSERT_CLEAR_FEE or UPDATE_CLEAR_FEE, after setStatement
 * binds all 45 DTO values. Most lookups read rows into ClearFeeDto objects through rsToDto, while
 * the report methods fill a DataSet or return counts and weights. Each method gets its own
 * connection and command from the IDao passed to the constructor, binds named parameters, runs one
 * statement, and closes the connection in a finally block. Failures are logged, then rethrown as
 * an Exception that keeps the original as its inner exception.
 */
namespace IRPDataLayer.Standard.Dao
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    using global::Utility.Standard.Dto.IRP;
    using static global::Utility.Standard.Util.StringUtil;

    /// <summary>
    /// The class holds no per-call state beyond the IDao, logger and flag set in the constructor,
    /// so any method can be called on its own in any order. The SQL text sits in public static
    /// strings, and the tables are prefixed with SCHEMA_TRANS where the strings concatenate it.
    /// </summary>
    public class ClearFeeDaoSql : BasicDao, ClearFeeDao
    {
        /// <summary>
        /// Inserts one row with 45 columns, each fed by an @ placeholder of the same name.
        /// setStatement creates one parameter per placeholder, so adding or removing a column here
        /// means changing setStatement's array size and its bindings to match.
        /// </summary>
        public static string INSERT_CLEAR_FEE =
                                @"
                            INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE
                            (
                                    CRS_ACCOUNT_NBR,
                                    ACCOUNT_NBR,
                                    FL_NBR,
                                    FL_EXP_CCYY,
                                    FL_EXP_MM,
                                    SUP_NBR,
                                    JUR,
                                    VIN_ID,
                                    REGISTRANT_NAME,
                                    BODY_STYLE_IND,
                                    SUPP_TYP_IND1,
                                    SUPP_TYP_IND2,
                                    SUPP_TYP_IND3,
                                    SUPP_TYP_IND4,
                                    SUPP_TYP_IND5,
                                    SUP_EFF_DT,
                                    CMV_FL_TYPE,
                                    REG_NBR_MTHS,
                                    MAX_GROSS_WGT_LBS,
                                    UNLADEN_WGT,
                                    MLG_PERCENT,
                                    SRC_FULL_FEE_M,
                                    SRC_REG_FEE_M,
                                    SRC_AAVT_FEE_M,
                                    SRC_FULL_CRDT_FEE_M,
                                    SRC_REG_CRDT_FEE_M,
                                    SRC_AAVT_CRDT_FEE_M,
                                    CALC_FULL_FEE_M,
                                    CALC_REG_FEE_M,
                                    CALC_AAVT_FEE_M,
                                    CALC_FULL_CRDT_FEE_M,
                                    CALC_REG_CRDT_FEE_M,
                                    CALC_AAVT_CRDT_FEE_M,
                                    DFLT_PCT_USED_IND,
                                    ERROR_IND,
                                    RUN_DT,
                                    EXCHG_RATE,
                                    LBS_KILO_IND,
                                    ORIG_SRC_FEE_M,
                                    LAST_UPD_TS,
                                    LAST_UPD_USERID,
                                    OFFICE_ID,
                                    WORKSTATION_ID,
                                    PAYMENT_DT,
                                    MLG
                            )
                            
                            Values
                            (
                                @CRS_ACCOUNT_NBR,@ACCOUNT_NBR,
				@FL_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@SUP_NBR,
				@JUR,
				@VIN_ID,
				@REGISTRANT_NAME,
				@BODY_STYLE_IND,
				@SUPP_TYP_IND1,
				@SUPP_TYP_IND2,
				@SUPP_TYP_IND3,
				@SUPP_TYP_IND4,
				@SUPP_TYP_IND5,
				@SUP_EFF_DT,
				@CMV_FL_TYPE,
				@REG_NBR_MTHS,
				@MAX_GROSS_WGT_LBS,
				@UNLADEN_WGT,
				@MLG_PERCENT,
				@SRC_FULL_FEE_M,
				@SRC_REG_FEE_M,
				@SRC_AAVT_FEE_M,
				@SRC_FULL_CRDT_FEE_M,
				@SRC_REG_CRDT_FEE_M,
				@SRC_AAVT_CRDT_FEE_M,
				@CALC_FULL_FEE_M,
				@CALC_REG_FEE_M,
				@CALC_AAVT_FEE_M,
				@CALC_FULL_CRDT_FEE_M,
				@CALC_REG_CRDT_FEE_M,
				@CALC_AAVT_CRDT_FEE_M,
				@DFLT_PCT_USED_IND,
				@ERROR_IND,
				@RUN_DT,
				@EXCHG_RATE,
				@LBS_KILO_IND,
				@ORIG_SRC_FEE_M,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@OFFICE_ID,
				@WORKSTATION_ID,
				@PAYMENT_DT,
                @MLG
                            )
                            ";


        /// <summary>
        /// Sets 44 columns and picks the row by eight columns: CRS_ACCOUNT_NBR, ACCOUNT_NBR,
        /// FL_NBR, the two expiry parts, SUP_NBR, JUR and VIN_ID. The SET list uses the same
        /// parameters as the WHERE clause for seven of those columns, so they are rewritten with
        /// the values they already hold. Only the non-key columns really change, and a DTO with
        /// changed key values matches no row and updates nothing.
        /// </summary>
        public static string UPDATE_CLEAR_FEE =
                                @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE
                                                SET 
                                                    ACCOUNT_NBR= @ACCOUNT_NBR,
                                                   FL_NBR= @FL_NBR,
                                                   FL_EXP_CCYY= @FL_EXP_CCYY,
                                                   FL_EXP_MM= @FL_EXP_MM,
                                                   SUP_NBR= @SUP_NBR,
                                                   JUR= @JUR,
                                                   VIN_ID= @VIN_ID,
                                                   REGISTRANT_NAME= @REGISTRANT_NAME,
                                                   BODY_STYLE_IND= @BODY_STYLE_IND,
                                                   SUPP_TYP_IND1= @SUPP_TYP_IND1,
                                                   SUPP_TYP_IND2= @SUPP_TYP_IND2,
                                                   SUPP_TYP_IND3= @SUPP_TYP_IND3,
                                                   SUPP_TYP_IND4= @SUPP_TYP_IND4,
                                                   SUPP_TYP_IND5= @SUPP_TYP_IND5,
                                                   SUP_EFF_DT= @SUP_EFF_DT,
                                                   CMV_FL_TYPE= @CMV_FL_TYPE,
                                                   REG_NBR_MTHS= @REG_NBR_MTHS,
                                                   MAX_GROSS_WGT_LBS= @MAX_GROSS_WGT_LBS,
                                                   UNLADEN_WGT= @UNLADEN_WGT,
                                                   MLG_PERCENT= @MLG_PERCENT,
                                                   SRC_FULL_FEE_M= @SRC_FULL_FEE_M,
                                                   SRC_REG_FEE_M= @SRC_REG_FEE_M,
                                                   SRC_AAVT_FEE_M= @SRC_AAVT_FEE_M,
                                                   SRC_FULL_CRDT_FEE_M= @SRC_FULL_CRDT_FEE_M,
                                                   SRC_REG_CRDT_FEE_M= @SRC_REG_CRDT_FEE_M,
                                                   SRC_AAVT_CRDT_FEE_M= @SRC_AAVT_CRDT_FEE_M,
                                                   CALC_FULL_FEE_M= @CALC_FULL_FEE_M,
                                                   CALC_REG_FEE_M= @CALC_REG_FEE_M,
                                                   CALC_AAVT_FEE_M= @CALC_AAVT_FEE_M,
                                                   CALC_FULL_CRDT_FEE_M= @CALC_FULL_CRDT_FEE_M,
                                                   CALC_REG_CRDT_FEE_M= @CALC_REG_CRDT_FEE_M,
                                                   CALC_AAVT_CRDT_FEE_M= @CALC_AAVT_CRDT_FEE_M,
                                                   DFLT_PCT_USED_IND= @DFLT_PCT_USED_IND,
                                                   ERROR_IND= @ERROR_IND,
                                                   RUN_DT= @RUN_DT,
                                                   EXCHG_RATE= @EXCHG_RATE,
                                                   LBS_KILO_IND= @LBS_KILO_IND,
                                                   ORIG_SRC_FEE_M= @ORIG_SRC_FEE_M,
                                                   LAST_UPD_TS= @LAST_UPD_TS,
                                                   LAST_UPD_USERID= @LAST_UPD_USERID,
                                                   OFFICE_ID= @OFFICE_ID,
                                                   WORKSTATION_ID= @WORKSTATION_ID,
                                                   PAYMENT_DT= @PAYMENT_DT,
                                                   MLG= @MLG
                                                WHERE 
                                                  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
                                                  AND ACCOUNT_NBR = @ACCOUNT_NBR
                                                  AND FL_NBR = @FL_NBR
                                                  AND FL_EXP_CCYY= @FL_EXP_CCYY
                                                  AND  FL_EXP_MM= @FL_EXP_MM
                                                  AND SUP_NBR= @SUP_NBR
                                                  AND JUR= @JUR
                                                  AND VIN_ID= @VIN_ID";
        /// <summary>
        /// Matches on seven columns but leaves out CRS_ACCOUNT_NBR, so rows under different CRS
        /// account numbers that share the other seven values all come back. The mixed-case
        /// placeholder names must match the names bound in the seven-argument getClearFeeDtos.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS =
                                @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE
                                                        WHERE Account_Nbr = @Account_Nbr
                                                        AND Fl_Nbr = @Fl_Nbr
                                                        AND Fl_Exp_Ccyy = @Fl_Exp_Ccyy
                                                        AND Fl_Exp_Mm = @Fl_Exp_Mm
                                                        AND Sup_Nbr = @Sup_Nbr
                                                        AND Jur = @Jur
                                                        AND Vin_Id = @Vin_Id";
        /// <summary>
        /// Clear fee dtos
        /// </summary>
        public static string GET_CLEAR_FEE_DTOS_FOR_REPORTS =
                                @"SELECT *
                                                                FROM " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE
                                                                WHERE month(payment_dt) = @MONTH
                                                                AND year(payment_dt) = @YEAR
                                                                AND Vin_Id NOT LIKE 'SUP20%'
                                                                AND Vin_Id NOT LIKE 'AU 20%'
                                                                {0} 
                                                                ORDER BY 
                                                                  jur,
                                                                  Account_Nbr,
                                                                  Fl_Nbr,
                                                                  Sup_Nbr,
                                                                  Fl_Exp_Ccyy,
                                                                  Fl_Exp_Mm";
        /// <summary>
        /// Returns every row for one CRS account and fleet with a given first supplement type
        /// indicator, across all expiry years, months and supplement numbers.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_FOR_OTHER_SUPP =
                                @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE
                                                        WHERE CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
                                                        AND FL_NBR = @FL_NBR
                                                        AND SUPP_TYP_IND1 = @SUPP_TYP_IND1";

        /// <summary>
        /// The inner query groups by columns that the WHERE clause already fixes, plus PAYMENT_DT,
        /// so each group is one distinct payment date. The outer count therefore returns how many
        /// distinct payment dates exist for that account, fleet, expiry and supplement type. For
        /// example, five matching rows paid at two distinct PAYMENT_DT values give 2. FL_EXP_MM is
        /// filtered but not grouped, which has no effect because it is fixed by the filter. COUNT
        /// over the derived table always yields one row, which is 0 when nothing matches.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_FOR_MULTIPLE_SUPP =
                                @"select count(*) from (SELECT CRS_ACCOUNT_NBR, 
                                                                               FL_NBR, 
                                                                               FL_EXP_CCYY, 
                                                                               SUPP_TYP_IND1, 
                                                                               PAYMENT_DT
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE 
                                                                        WHERE  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR 
                                                                               AND FL_NBR = @FL_NBR 
                                                                               AND FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                               AND FL_EXP_MM = @FL_EXP_MM 
                                                                               AND SUPP_TYP_IND1 = @SUPP_TYP_IND1 
                                                                        GROUP  BY CRS_ACCOUNT_NBR, 
                                                                                  FL_NBR, 
                                                                                  FL_EXP_CCYY, 
                                                                                  SUPP_TYP_IND1, 
                                                                                  PAYMENT_DT) X";

        /// <summary>
        /// Every grouped column except MAX_GROSS_WGT_LBS is fixed by the WHERE clause, so each
        /// result row is one distinct gross weight for the supplement. For example, four vehicles
        /// weighing 26000, 26000, 80000 and 80000 give two rows. The COUNT(*) column holds how many
        /// vehicles share each weight.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_FOR_WEIGHT =
                                @"SELECT CRS_ACCOUNT_NBR, 
                                                                           FL_NBR, 
                                                                           FL_EXP_CCYY, 
                                                                           FL_EXP_MM, 
                                                                           MAX_GROSS_WGT_LBS, 
                                                                           SUP_NBR, 
                                                                           COUNT(*) 
                                                                    FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE 
                                                                    WHERE  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR 
                                                                           AND FL_NBR = @FL_NBR 
                                                                           AND FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                           AND FL_EXP_MM = @FL_EXP_MM 
                                                                           AND SUP_NBR = @SUP_NBR
                                                                    GROUP  BY CRS_ACCOUNT_NBR, 
                                                                              FL_NBR, 
                                                                              FL_EXP_CCYY, 
                                                                              FL_EXP_MM, 
                                                                              MAX_GROSS_WGT_LBS, 
                                                                              SUP_NBR";

        /// <summary>
        /// Matches one supplement of one CRS account's fleet and expiry, and also requires
        /// PAYMENT_DT to equal the given value exactly. A value that differs only in its time part
        /// matches nothing. The table name here carries no SCHEMA_TRANS prefix, unlike the other
        /// queries.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_BY_SUP_JUR =
                                @"SELECT *
                                                                    FROM   MCS_IR_CLR_FEE 
                                                                    WHERE  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR 
                                                                           AND FL_NBR = @FL_NBR 
                                                                           AND FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                           AND FL_EXP_MM = @FL_EXP_MM 
                                                                           AND SUP_NBR = @SUP_NBR 
                                                                           AND PAYMENT_DT= @PAYMENT_DT ";

        public static string GET_CLEAR_FEE_RECORDS_REPORTS =
                                                @"SELECT F.CRS_ACCOUNT_NBR as CRSAccountNo, 
                                                                       Max(C.LEGAL_NAME) as LegalName, 
                                                                       F.JUR as Jurisdiction, 
                                                                       F.ACCOUNT_NBR as CHAccountNo, 
                                                                       F.FL_NBR as FleetNo, 
                                                                       F.SUP_NBR as SuppNo, 
                                                                       F.FL_EXP_CCYY as FleetExpYear 
                                                                FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE F, 
                                                                       " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST C 
                                                                WHERE  C.CRS_ACCOUNT_NBR = F.CRS_ACCOUNT_NBR 
                                                                       AND F.RUN_DT >= @FROM_DATE 
                                                                       AND F.RUN_DT < @TO_DATE 
                                                                GROUP  BY F.CRS_ACCOUNT_NBR, 
                                                                          F.JUR, 
                                                                          F.ACCOUNT_NBR, 
                                                                          F.FL_NBR, 
                                                                          F.SUP_NBR, 
                                                                          F.FL_EXP_CCYY 
                                                                ORDER  BY F.CRS_ACCOUNT_NBR, 
                                                                          F.FL_NBR, 
                                                                          F.FL_EXP_CCYY, 
                                                                          F.SUP_NBR";

        /// <summary>
        /// Joins the error table to the fee rows on account, fleet, expiry year, supplement and
        /// payment date. DISTINCT folds the duplicates that appear when one fee row matches several
        /// error rows. getClearFeeDtosForExceptionReport may attach an ERROR_IND IN (...) clause to
        /// this text, which is why the query ends with the date filter and has no ORDER BY.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_EXCCEPTION_REPORTS =
                                @"SELECT DISTINCT F.CRS_ACCOUNT_NBR, 
                                                                                          F.FL_NBR, 
                                                                                          F.FL_EXP_CCYY, 
                                                                                          F.FL_EXP_MM, 
                                                                                          F.SUP_NBR, 
                                                                                          F.PAYMENT_DT 
                                                                          FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_ERRORS E 
                                                                                 JOIN " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE F 
                                                                                   ON E.CRS_ACCOUNT_NBR = F.CRS_ACCOUNT_NBR 
                                                                                      AND E.FL_NBR = F.FL_NBR 
                                                                                      AND E.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                                      AND E.SUP_NBR = F.SUP_NBR 
                                                                                      AND E.PAYMENT_DT = F.PAYMENT_DT 
                                                                          WHERE  F.RUN_DT >= @FROM_DATE 
                                                                                 AND F.RUN_DT < @TO_DATE ";

        /// <summary>
        /// Builds one summary line per group of fee rows run in the date window. SUP_EXP_DT is the
        /// last day of the expiry month: with FL_EXP_MM 4, DATEFROMPARTS gives the 1st of April,
        /// EOMONTH moves it to the 30th, and style 101 formats it as mm/dd/yyyy. BaseAccount joins
        /// JUR and ACCOUNT_NBR with a space between them. VEH_COUNT counts the rows in each group,
        /// and FEES sums ORIG_SRC_FEE_M. The GROUP BY repeats the EOMONTH expression so that the
        /// computed column can be selected.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_CSV_REPORT =
                                @"SELECT F.FL_EXP_CCYY, 
                                                                                CONVERT(VARCHAR(10), F.SUP_EFF_DT, 101) AS SUP_EFF_DT, 
                                                                                CONVERT(VARCHAR(10), EOMONTH(DATEFROMPARTS(F.FL_EXP_CCYY, F.FL_EXP_MM, 1)), 101)  AS SUP_EXP_DT, 
                                                                                F.CRS_ACCOUNT_NBR, 
                                                                                concat(F.JUR , ' ' , F.ACCOUNT_NBR) as BaseAccount, 
                                                                                F.FL_NBR, 
                                                                                F.SUP_NBR, 
                                                                                F.SUPP_TYP_IND1, 
                                                                                F.MLG_PERCENT, 
                                                                                F.MLG, 
                                                                                F.MAX_GROSS_WGT_LBS, 
                                                                                COUNT(*)                                              AS VEH_COUNT, 
                                                                                SUM(ORIG_SRC_FEE_M)                                   AS FEES 
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE F 
                                                                        WHERE  F.RUN_DT >= @FROM_DATE 
                                                                               AND F.RUN_DT < @TO_DATE
                                                                        GROUP  BY F.FL_EXP_CCYY, 
                                                                                    F.SUP_EFF_DT, 
                                                                                    EOMONTH(DATEFROMPARTS(F.FL_EXP_CCYY, F.FL_EXP_MM, 1)), 
                                                                                    F.CRS_ACCOUNT_NBR,
                                                                                    F.ACCOUNT_NBR, 
                                                                                    F.JUR, 
                                                                                    F.FL_NBR, 
                                                                                    F.SUP_NBR, 
                                                                                    F.SUPP_TYP_IND1, 
                                                                                    F.MLG_PERCENT, 
                                                                                    F.MLG, 
                                                                                    MAX_GROSS_WGT_LBS ";

        /// <summary>
        /// The same grouping and columns as GET_CLEAR_FEE_RECORDS_CSV_REPORT. Rows are chosen by
        /// the calendar month and year of payment_dt instead of a RUN_DT window, so any time within
        /// that month matches.
        /// </summary>
        public static string GET_CLEAR_FEE_RECORDS_CSV_DETAILS_REPORT =
                                @"SELECT F.FL_EXP_CCYY, 
                                                                                CONVERT(VARCHAR(10), F.SUP_EFF_DT, 101) AS SUP_EFF_DT, 
                                                                                CONVERT(VARCHAR(10), EOMONTH(DATEFROMPARTS(F.FL_EXP_CCYY, F.FL_EXP_MM, 1)), 101)  AS SUP_EXP_DT, 
                                                                                F.CRS_ACCOUNT_NBR, 
                                                                                concat(F.JUR , ' ' , F.ACCOUNT_NBR) as BaseAccount, 
                                                                                F.FL_NBR, 
                                                                                F.SUP_NBR, 
                                                                                F.SUPP_TYP_IND1, 
                                                                                F.MLG_PERCENT, 
                                                                                F.MLG, 
                                                                                F.MAX_GROSS_WGT_LBS, 
                                                                                COUNT(*)                                              AS VEH_COUNT, 
                                                                                SUM(ORIG_SRC_FEE_M)                                   AS FEES 
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE F 
                                                                        WHERE  month(payment_dt) = @MONTH
                                                                               AND year(payment_dt) = @YEAR
                                                                        GROUP  BY F.FL_EXP_CCYY, 
                                                                                    F.SUP_EFF_DT, 
                                                                                    EOMONTH(DATEFROMPARTS(F.FL_EXP_CCYY, F.FL_EXP_MM, 1)), 
                                                                                    F.CRS_ACCOUNT_NBR,
                                                                                    F.ACCOUNT_NBR, 
                                                                                    F.JUR, 
                                                                                    F.FL_NBR, 
                                                                                    F.SUP_NBR, 
                                                                                    F.SUPP_TYP_IND1, 
                                                                                    F.MLG_PERCENT, 
                                                                                    F.MLG, 
                                                                                    MAX_GROSS_WGT_LBS ";

        public static string GET_CLEAR_FEE_RECORDS_FOR_OLD_DATA =
                               @"SELECT *
                                                                    FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_FEE 
                                                                    WHERE  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR 
                                                                           AND FL_NBR = @FL_NBR 
                                                                           AND FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                           AND FL_EXP_MM = @FL_EXP_MM ";

        /// <summary>
        /// The IDao supplies every connection, command, parameter, adapter and typed column read
        /// used below. The logger and the initialized flag are set here so that each method can log
        /// from its first line.
        /// </summary>
        public ClearFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(ClearFeeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one DTO as a new row. A failure, such as a duplicate key, is logged together with
        /// the DTO's serialized values and rethrown wrapped, with the original exception kept as
        /// its inner exception.
        /// </summary>
        public void insertClearFee(ClearFeeDto clearFeeDto)
        {
            logger.debug("Entering ClearFeeDaoSql.insertClearFee()");
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, INSERT_CLEAR_FEE);
                // Passing null as methodName is what makes setStatement bind the parameters. Any
                // other value would leave the command with no parameters, and the insert would
                // fail on its unbound placeholders.
                setStatement(null, cmd, clearFeeDto);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {

                logger.fatal("Excepton ClearFeeDaoSql.insertClearFee()-Data[" + SerializationUtil.InvokeMethods(clearFeeDto) + "] Exception @" + e.Message, e);
                throw new Exception("Exception @ ClearFeeDaoSql.insertClearFee() @ " + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed. Both are null-checked
                // because either creation call may have thrown before the assignment.
                if (cmd != null) cmd.Dispose();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.insertClearFee()");
        }

        /// <summary>
        /// Rewrites the non-key columns of the row whose eight key columns match the DTO.
        /// ExecuteNonQuery's affected-row count is not returned, so a DTO that matches no row
        /// completes without an error.
        /// </summary>
        public void updateClearFee(ClearFeeDto clearFeeDto)
        {
            logger.debug("Exiting ClearFeeDao.updateClearFee()");
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, UPDATE_CLEAR_FEE);
                // UPDATE_CLEAR_FEE uses the same 45 placeholder names as the insert, so the same
                // binding serves both statements. CRS_ACCOUNT_NBR is bound but appears only in the
                // WHERE clause.
                setStatement(null, cmd, clearFeeDto);

                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.updateClearFee()-Data[" + SerializationUtil.InvokeMethods(clearFeeDto) + "] Exception @" + e.Message, e);
                throw new Exception("Exception @ ClearFeeDaoSql.updateClearFee() @ " + e.Message, e);

            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.updateClearFee()");
        }

        /// <summary>
        /// Returns all rows that share these seven values, in the order the database gives, or an
        /// empty list when none match. Because CRS_ACCOUNT_NBR is not filtered, the list can hold
        /// rows from more than one CRS account.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtos(int accountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNbr, string jur, string VIN)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtos()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            ClearFeeDto clearFeeDto = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("AccountNo", accountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("FleetExpYear", fltExpCCYY);
            methodParametersMap.Add("FleetExpMonth", fltExpMM);
            methodParametersMap.Add("SupplementNbr", suppNbr);
            methodParametersMap.Add("Jur", jur);
            methodParametersMap.Add("VIN", VIN);
            try
            {
                // The array is sized to the seven placeholders in GET_CLEAR_FEE_RECORDS. The same
                // variable is then reset to 0 and used as a cursor, so each binding below must
                // fill exactly one slot.
                int index = 7;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                // The names given here match the mixed-case placeholders in the query text, such
                // as Account_Nbr for @Account_Nbr. The order of these calls only decides which
                // array slot each parameter takes.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Account_Nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Fl_Nbr", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Fl_Exp_Ccyy", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Fl_Exp_Mm", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Sup_Nbr", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Jur", jur);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "Vin_Id", VIN);

                _daoImpl.AddRange(cmd, parameter);
                // Each row read is mapped by rsToDto, which reads every column by name. This works
                // because the query selects all columns.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    clearFeeDto = rsToDto(rs);
                    listClearFee.Add(clearFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtos() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtos() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection in every path, including after an
                // exception. The command is not disposed here.
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtos()");
            return listClearFee;
        }

        /// <summary>
        /// Reads fee rows paid in the given month and year, in jurisdiction, account, fleet,
        /// supplement and expiry order. Rows whose Vin_Id begins with 'SUP20' or 'AU 20' are left
        /// out. A blank jur, or "All" in any letter case, returns every jurisdiction.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtosForReport(int month, int year,String jur)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosForReport()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            ClearFeeDto clearFeeDto = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_DTOS_FOR_REPORTS;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("Month", month);
            methodParametersMap.Add("Year", year);
            methodParametersMap.Add("Jur", jur);

            try
            {
                // Starts at the two month and year parameters, and grows to three when a
                // jurisdiction filter is added to the query.
                int index = 2;
                // The query's {0} slot must always be filled, either with nothing or with the Jur
                // clause. An unformatted query would reach the database with the literal text {0}
                // in it.
                if (StringUtil.isBlank(jur) || StringUtil.equalsIgnoreCase(jur, "All"))
                {
                    query = String.Format(query, string.Empty); // empty string
                }
                else
                {
                    // For a jur of "ab", the query gains "AND Jur = @Jur" just before ORDER BY,
                    // and the array grows to three parameters.
                    query = String.Format(query, "AND Jur         = @Jur");
                    index++;
                }
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                // The array length decided above must equal the number of parameters bound below.
                // An extra slot would be added to the command without a name or value.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "MONTH", month);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "YEAR", year);
                // This test is the exact opposite of the one that chose the query text, so the Jur
                // parameter is bound only when the query contains @Jur. The two conditions must be
                // kept in step.
                if (StringUtil.isNotBlank(jur) && !(StringUtil.equalsIgnoreCase(jur, "All")))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "Jur", jur);
                }
                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    clearFeeDto = rsToDto(rs);
                    listClearFee.Add(clearFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosForReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosForReport() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosForReport()");
            return listClearFee;
        }

        /// <summary>
        /// Overload that looks up by CRS account, fleet and first supplement type indicator only.
        /// It returns full DTOs for every matching expiry and supplement, or an empty list.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtos(int CRSAccountNo, short fleetNo, String suppType)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtos()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            ClearFeeDto clearFeeDto = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS_FOR_OTHER_SUPP;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("CRSAccountNo", CRSAccountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("suppType", suppType);

            try
            {
                int index = 3;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CRS_ACCOUNT_NBR", CRSAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUPP_TYP_IND1", suppType);

                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    clearFeeDto = rsToDto(rs);
                    listClearFee.Add(clearFeeDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtos() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtos() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtos()");
            return listClearFee;
        }

        /// <summary>
        /// Returns how many distinct payment dates exist for one CRS account, fleet, expiry and
        /// supplement type, as counted by GET_CLEAR_FEE_RECORDS_FOR_MULTIPLE_SUPP. A result of 0
        /// means no matching rows.
        /// </summary>
        public int getClearFeeDtosForOtherSup(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, string suppType)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosForOtherSup()");
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            int count = 0;
            String query = GET_CLEAR_FEE_RECORDS_FOR_MULTIPLE_SUPP;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();

            methodParametersMap.Add("CRSAccountNo", CRSAccountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("fltExpCCYY", fltExpCCYY);
            methodParametersMap.Add("fltExpMM", fltExpMM);
            methodParametersMap.Add("suppType", suppType);

            try
            {
                // Five placeholders are bound: the account, fleet, expiry year, expiry month and
                // supplement type.
                int index = 5;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CRS_ACCOUNT_NBR", CRSAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUPP_TYP_IND1", suppType);

                _daoImpl.AddRange(cmd, parameter);
                // ExecuteScalar returns the first column of the first row, which here is the outer
                // COUNT. The cast to int relies on the count coming back boxed as an int.
                Object res = cmd.ExecuteScalar();
                // If no value comes back at all, count keeps its initial 0.
                if(res!=null)
                    count = (int) res;
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosForOtherSup() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosForOtherSup() @ " + e.Message, e);
            }
            finally
            {
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosForOtherSup()");
            return count;
        }

        /// <summary>
        /// Returns the distinct gross weights recorded for one supplement, one entry per GROUP BY
        /// row and in no set order. An empty list means the supplement has no rows.
        /// </summary>
        public List<int> getClearFeeDtosforWeight(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM,short suppNo)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosforWeight()");
            List<int> listWeight = new List<int>();
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS_FOR_WEIGHT;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("CRSAccountNo", CRSAccountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("fltExpCCYY", fltExpCCYY);
            methodParametersMap.Add("fltExpMM", fltExpMM);
            methodParametersMap.Add("suppNo", suppNo);
            try
            {
                int index = 5;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CRS_ACCOUNT_NBR", CRSAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUP_NBR", suppNo);

                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Only the weight column is read from each grouped row. The other selected
                    // columns match the filter values passed in.
                    listWeight.Add(_daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosforWeight() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosforWeight() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosforWeight()");
            return listWeight;
        }

        /// <summary>
        /// Returns full DTOs for one supplement of a CRS account's fleet and expiry paid at exactly
        /// PayDate, despite the jurisdiction in the method's name. JUR is not part of the filter,
        /// so every jurisdiction for that payment comes back.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtosBySupNJur(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo,DateTime PayDate)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosBySupNJur()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            ClearFeeDto clearFeeDto = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS_BY_SUP_JUR;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("CRSAccountNo", CRSAccountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("fltExpCCYY", fltExpCCYY);
            methodParametersMap.Add("fltExpMM", fltExpMM);
            methodParametersMap.Add("suppNo", suppNo);
            methodParametersMap.Add("PayDate", PayDate);


            try
            {
                int index = 6;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CRS_ACCOUNT_NBR", CRSAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUP_NBR", suppNo);
                // PayDate is bound as given, so it must carry the same time part as the stored
                // PAYMENT_DT for the equality in the query to match.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "PAYMENT_DT", PayDate);

                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    clearFeeDto = rsToDto(rs);
                    listClearFee.Add(clearFeeDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosBySupNJur() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosBySupNJur() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosBySupNJur()");
            return listClearFee;
        }

        /// <summary>
        /// Returns a DataSet with one table holding the grouped verify-report rows whose RUN_DT
        /// falls within the 24 hours starting at runDate. The list declared below is never filled
        /// or returned.
        /// </summary>
        public System.Data.DataSet getClearFeeDtosForVerifyReport(DateTime runDate)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosForVerifyReport()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            DataSet ds = new System.Data.DataSet();
            String query = GET_CLEAR_FEE_RECORDS_REPORTS;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("runDate", runDate);

            try
            {
                int index = 2;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                da = _daoImpl.CreateIDbDataAdapter();
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FROM_DATE", runDate);
                // The window is half-open, from runDate up to but not including one day later. A
                // runDate at midnight covers exactly that calendar day. A runDate at 14:00 covers
                // 14:00 to 14:00 on the next day, so callers should pass a date with no time part.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "TO_DATE", runDate.AddDays(1));

                _daoImpl.AddRange(cmd, parameter);

                // The adapter runs the select through the parameterized command, and Fill loads
                // the rows into the DataSet.
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosForVerifyReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosForVerifyReport() @ " + e.Message, e);
            }
            finally
            {
                if (dbCon != null) dbCon.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosForVerifyReport()");
            return ds;
        }
        /// <summary>
        /// Returns the distinct fee keys (account, fleet, expiry, supplement, payment date) that
        /// have error rows and a RUN_DT in the day starting at runDate. An empty errorTypes list
        /// keeps every error type. A null list throws at the Count check, which sits before the try
        /// block, so that error is neither logged nor wrapped.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtosForExceptionReport(DateTime runDate, List<String> errorTypes)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosForExceptionReport()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS_EXCCEPTION_REPORTS;
            // Two slots hold the date window. Each error type adds one more.
            int index = 2;
            // With no error types, no IN clause is added. This also avoids an empty IN (), which
            // would not be valid SQL.
            if (errorTypes.Count > 0)
            {
                List<String> errorParameterNames = new List<String>();
                for (int i = 0; i < errorTypes.Count; i++)
                {
                    // Placeholders are numbered by list position. For errorTypes {"x","y"}, this
                    // yields @ERROR_IND0 and @ERROR_IND1, and the clause " E.ERROR_IND IN (
                    // @ERROR_IND0, @ERROR_IND1)" is handed to concateSqlQuery.
                    errorParameterNames.Add("@ERROR_IND" + i);
                }
                // Each error value is sent as a parameter rather than pasted into the text. Only
                // the generated placeholder names enter the SQL.
                query = (Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, (" E.ERROR_IND IN ( " + String.Join(", ", errorParameterNames) + ")")));
                index += errorTypes.Count;
            }
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("runDate", runDate);
            methodParametersMap.Add("errorTypes", errorTypes);
            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);

                // For two error types the array holds 4 parameters. Slots 0 and 1 take the dates,
                // and slots 2 and 3 take ERROR_IND0 and ERROR_IND1, in the same order as the
                // placeholders generated above.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FROM_DATE", runDate);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "TO_DATE", runDate.AddDays(1));
                // This loop must run over the same list, in the same order, as the loop that built
                // the placeholders. Otherwise ERROR_INDi would carry the wrong value or go
                // unbound.
                for (int i = 0; i < errorTypes.Count; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "ERROR_IND" + i, errorTypes[i]);
                }

                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // The query returns only six columns, so the DTO is filled field by field
                    // instead of through rsToDto, which reads every column of the table. All other
                    // DTO fields keep their defaults.
                    ClearFeeDto clearFeeDto = new ClearFeeDto();
                    clearFeeDto.CRSAccountNbr = _daoImpl.getIntValue(rs, "CRS_ACCOUNT_NBR");
                    clearFeeDto.FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                    clearFeeDto.FleetExpMM = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    clearFeeDto.FleetExpCCYY = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    clearFeeDto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                    clearFeeDto.PaymentDt = _daoImpl.getDateTimeValue(rs, "PAYMENT_DT");
                    listClearFee.Add(clearFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosForExceptionReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosForExceptionReport() @ " + e.Message, e);
            }
            finally
            {
                // Reader, command and connection are released in that order, whether or not the
                // query succeeded.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosForExceptionReport()");
            return listClearFee;
        }
        /// <summary>
        /// Returns a DataSet with one table holding the grouped CSV summary rows (expiry dates,
        /// base account, vehicle count and summed original fees) whose RUN_DT falls in the 24 hours
        /// from runDate.
        /// </summary>
        public System.Data.DataSet getDatasetForCSVReport(DateTime runDate)
        {
            logger.debug("Entering ClearFeeDao.getDatasetForCSVReport()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            DataSet ds = new System.Data.DataSet();
            String query = GET_CLEAR_FEE_RECORDS_CSV_REPORT;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("runDate", runDate);

            try
            {
                int index = 2;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                da = _daoImpl.CreateIDbDataAdapter();
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FROM_DATE", runDate);
                // The same half-open one-day window as the verify report. A runDate with a time
                // part shifts the window to start at that time.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "TO_DATE", runDate.AddDays(1));

                _daoImpl.AddRange(cmd, parameter);

                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getDatasetForCSVReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getDatasetForCSVReport() @ " + e.Message, e);
            }
            finally
            {
                if (dbCon != null) dbCon.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting ClearFeeDao.getDatasetForCSVReport()");
            return ds;
        }

        /// <summary>
        /// Returns a DataSet with the same grouped CSV columns as getDatasetForCSVReport, but
        /// chosen by payment month and year. For example, month 3 matches any payment_dt in March
        /// of the given year, whatever its RUN_DT.
        /// </summary>
        public System.Data.DataSet getDatasetForDetailsCSVReport(int month, int year)
        {
            logger.debug("Entering ClearFeeDao.getDatasetForDetailsCSVReport()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            DataSet ds = new System.Data.DataSet();
            String query = GET_CLEAR_FEE_RECORDS_CSV_DETAILS_REPORT;
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("month", month);
            methodParametersMap.Add("year", year);

            try
            {
                int index = 2;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                da = _daoImpl.CreateIDbDataAdapter();
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                // The parameter names match the @MONTH and @YEAR placeholders. Month is expected
                // in the range 1 to 12, since it is compared with SQL's month().
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "MONTH", month);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "YEAR", year);

                _daoImpl.AddRange(cmd, parameter);

                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getDatasetForDetailsCSVReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getDatasetForDetailsCSVReport() @ " + e.Message, e);
            }
            finally
            {
                if (dbCon != null) dbCon.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting ClearFeeDao.getDatasetForDetailsCSVReport()");
            return ds;
        }

        /// <summary>
        /// Returns the rows of one CRS account's fleet and expiry whose supplement number is below
        /// suppNo, or up to and including it when withCurrent is true. For suppNo 3, true yields
        /// supplements 1, 2 and 3, while false yields 1 and 2.
        /// </summary>
        public List<ClearFeeDto> getClearFeeDtosforOldorWithNewData(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo,bool withCurrent)
        {
            logger.debug("Entering ClearFeeDao.getClearFeeDtosforOldorWithNewData()");
            List<ClearFeeDto> listClearFee = new List<ClearFeeDto>();
            ClearFeeDto clearFeeDto = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String query = GET_CLEAR_FEE_RECORDS_FOR_OLD_DATA;
            // Either branch adds a clause that uses @SUP_NBR, so the five-parameter binding below
            // fits both forms of the query.
            if (withCurrent)
            {
                query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, (" SUP_NBR <= @SUP_NBR "));
            }
            else
            {
                // The strict comparison leaves out the current supplement and keeps only the
                // earlier ones.
                query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, (" SUP_NBR < @SUP_NBR "));
            }
            Dictionary<String, Object> methodParametersMap = new Dictionary<string, Object>();
            methodParametersMap.Add("CRSAccountNo", CRSAccountNo);
            methodParametersMap.Add("FleetNbr", fleetNo);
            methodParametersMap.Add("fltExpCCYY", fltExpCCYY);
            methodParametersMap.Add("fltExpMM", fltExpMM);
            methodParametersMap.Add("suppNo", suppNo);


            try
            {
                int index = 5;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, index);
                index = 0;
                // Every placeholder in the base query and in the attached SUP_NBR clause is bound
                // here. SUP_NBR is shared by the clause chosen in either branch.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CRS_ACCOUNT_NBR", CRSAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUP_NBR", suppNo);

                _daoImpl.AddRange(cmd, parameter);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    clearFeeDto = rsToDto(rs);
                    listClearFee.Add(clearFeeDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getClearFeeDtosforOldorWithNewData() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getClearFeeDtosforOldorWithNewData() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting ClearFeeDao.getClearFeeDtosforOldorWithNewData()");
            return listClearFee;
        }

        /// <summary>
        /// Maps the current row of an open reader to a new ClearFeeDto by reading each of the 45
        /// columns by name through the IDao's typed getters. It returns null only when rs itself is
        /// null. The caller must have already called Read and must supply a result that contains
        /// every column named below.
        /// </summary>
        public ClearFeeDto rsToDto(IDataReader rs)
        {
            logger.debug("entering ClearFeeDao.rsToDto()");
            ClearFeeDto dto = null;
            // When rs is null, no DTO is built and null is returned. The fetch loops always pass a
            // live reader, so their lists never receive null entries from this check.
            if (rs != null)
            {
                dto = new ClearFeeDto();
                dto.CRSAccountNbr = _daoImpl.getIntValue(rs, "CRS_ACCOUNT_NBR");
                dto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                dto.FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                dto.FleetExpCCYY = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                dto.FleetExpMM = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                dto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                dto.JUR = _daoImpl.getStringValue(rs, "JUR");
                dto.VIN = _daoImpl.getStringValue(rs, "VIN_ID");
                dto.RegistrantName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                // Several column names differ from their property names. BODY_STYLE_IND fills
                // VehType, CMV_FL_TYPE fills FleetType, REG_NBR_MTHS fills RegNbrMM, and MLG (read
                // last) fills Mileage. setStatement uses the same pairs in the other direction.
                dto.VehType = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                dto.Supp_Typ_Ind1 = _daoImpl.getStringValue(rs, "SUPP_TYP_IND1");
                dto.Supp_Typ_Ind2 = _daoImpl.getStringValue(rs, "SUPP_TYP_IND2");
                dto.Supp_Typ_Ind3 = _daoImpl.getStringValue(rs, "SUPP_TYP_IND3");
                dto.Supp_Typ_Ind4 = _daoImpl.getStringValue(rs, "SUPP_TYP_IND4");
                dto.Supp_Typ_Ind5 = _daoImpl.getStringValue(rs, "SUPP_TYP_IND5");
                dto.SuppEffDate = _daoImpl.getDateTimeValue(rs, "SUP_EFF_DT");
                dto.FleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
                dto.RegNbrMM = _daoImpl.getIntValue(rs, "REG_NBR_MTHS");
                dto.MaxGrossWgt = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                dto.UnladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                dto.MLGPercent = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
                dto.SRCFullFee = _daoImpl.getDecimalValue(rs, "SRC_FULL_FEE_M");
                dto.SrcRegFee = _daoImpl.getDecimalValue(rs, "SRC_REG_FEE_M");
                dto.SrcAAVTFee = _daoImpl.getDecimalValue(rs, "SRC_AAVT_FEE_M");
                dto.SRCFullCreditFee = _daoImpl.getDecimalValue(rs, "SRC_FULL_CRDT_FEE_M");
                dto.SrcRegCreditFee = _daoImpl.getDecimalValue(rs, "SRC_REG_CRDT_FEE_M");
                dto.SrcAAVTCreditFee = _daoImpl.getDecimalValue(rs, "SRC_AAVT_CRDT_FEE_M");
                dto.CALCFullFee = _daoImpl.getDecimalValue(rs, "CALC_FULL_FEE_M");
                dto.CALCRegFee = _daoImpl.getDecimalValue(rs, "CALC_REG_FEE_M");
                dto.CALCAAVTFee = _daoImpl.getDecimalValue(rs, "CALC_AAVT_FEE_M");
                dto.CALCFullCreditFee = _daoImpl.getDecimalValue(rs, "CALC_FULL_CRDT_FEE_M");
                dto.CALCRegCreditFee = _daoImpl.getDecimalValue(rs, "CALC_REG_CRDT_FEE_M");
                dto.CALCAAVTCreditFee = _daoImpl.getDecimalValue(rs, "CALC_AAVT_CRDT_FEE_M");
                dto.DFLT_PCT_USED_IND = _daoImpl.getStringValue(rs, "DFLT_PCT_USED_IND");
                dto.ErrorInd = _daoImpl.getStringValue(rs, "ERROR_IND");
                dto.RunDate = _daoImpl.getDateTimeValue(rs, "RUN_DT");
                dto.ExchangeRate = _daoImpl.getDecimalValue(rs, "EXCHG_RATE");
                dto.LBSKiloInd = _daoImpl.getStringValue(rs, "LBS_KILO_IND");
                dto.OrgSRCFee = _daoImpl.getDecimalValue(rs, "ORIG_SRC_FEE_M");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dto.PaymentDt = _daoImpl.getDateTimeValue(rs, "PAYMENT_DT");
                // Mileage is read as an int, which matches the int-typed getters used for the
                // other whole-number columns.
                dto.Mileage = _daoImpl.getIntValue(rs, "MLG");

            }
            logger.debug("exiting ClearFeeDao.rsToDto()");
            return dto;
        }

        /// <summary>
        /// Builds and attaches all 45 named parameters for INSERT_CLEAR_FEE or UPDATE_CLEAR_FEE
        /// from one DTO. A null methodName is the only case that binds anything. For any other
        /// value the array is created but neither filled nor added to the command. The command must
        /// not already hold parameters with these names.
        /// </summary>
        public void setStatement(String methodName, IDbCommand cStmt, ClearFeeDto clearFeeDto)
        {
            // 45 is the number of distinct placeholders in the insert text. The update uses the
            // same 45 names, with CRS_ACCOUNT_NBR appearing only in its WHERE clause.
            IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 45);
            // Both callers in this class pass null, so the binding below always runs for them.
            if (methodName == null)
            {
                // Each parameter carries the name of its placeholder, and that name ties the value
                // to its column. The array order here does not follow the column order of the
                // statements.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", clearFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR", clearFeeDto.FleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY", clearFeeDto.FleetExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "FL_EXP_MM", clearFeeDto.FleetExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[4], "SUP_NBR", clearFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[5], "JUR", clearFeeDto.JUR);
                _daoImpl.PopulateIDbDataParameter(parameter[6], "VIN_ID", clearFeeDto.VIN);
                _daoImpl.PopulateIDbDataParameter(parameter[7], "REGISTRANT_NAME", clearFeeDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(parameter[8], "BODY_STYLE_IND", clearFeeDto.VehType);
                _daoImpl.PopulateIDbDataParameter(parameter[9], "SUPP_TYP_IND1", clearFeeDto.Supp_Typ_Ind1);
                _daoImpl.PopulateIDbDataParameter(parameter[10], "SUPP_TYP_IND2", clearFeeDto.Supp_Typ_Ind2);
                _daoImpl.PopulateIDbDataParameter(parameter[11], "SUPP_TYP_IND3", clearFeeDto.Supp_Typ_Ind3);
                _daoImpl.PopulateIDbDataParameter(parameter[12], "SUPP_TYP_IND4", clearFeeDto.Supp_Typ_Ind4);
                _daoImpl.PopulateIDbDataParameter(parameter[13], "SUPP_TYP_IND5", clearFeeDto.Supp_Typ_Ind5);
                _daoImpl.PopulateIDbDataParameter(parameter[14], "SUP_EFF_DT", clearFeeDto.SuppEffDate);
                _daoImpl.PopulateIDbDataParameter(parameter[15], "CMV_FL_TYPE", clearFeeDto.FleetType);
                _daoImpl.PopulateIDbDataParameter(parameter[16], "REG_NBR_MTHS", clearFeeDto.RegNbrMM);
                _daoImpl.PopulateIDbDataParameter(parameter[17], "MAX_GROSS_WGT_LBS", clearFeeDto.MaxGrossWgt);
                _daoImpl.PopulateIDbDataParameter(parameter[18], "UNLADEN_WGT", clearFeeDto.UnladenWgt);
                _daoImpl.PopulateIDbDataParameter(parameter[19], "MLG_PERCENT", clearFeeDto.MLGPercent);
                _daoImpl.PopulateIDbDataParameter(parameter[20], "SRC_FULL_FEE_M", clearFeeDto.SRCFullFee);
                _daoImpl.PopulateIDbDataParameter(parameter[21], "SRC_REG_FEE_M", clearFeeDto.SrcRegFee);
                _daoImpl.PopulateIDbDataParameter(parameter[22], "SRC_AAVT_FEE_M", clearFeeDto.SrcAAVTFee);
                _daoImpl.PopulateIDbDataParameter(parameter[23], "SRC_FULL_CRDT_FEE_M", clearFeeDto.SRCFullCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[24], "SRC_REG_CRDT_FEE_M", clearFeeDto.SrcRegCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[25], "SRC_AAVT_CRDT_FEE_M", clearFeeDto.SrcAAVTCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[26], "CALC_FULL_FEE_M", clearFeeDto.CALCFullFee);
                _daoImpl.PopulateIDbDataParameter(parameter[27], "CALC_REG_FEE_M", clearFeeDto.CALCRegFee);
                _daoImpl.PopulateIDbDataParameter(parameter[28], "CALC_AAVT_FEE_M", clearFeeDto.CALCAAVTFee);
                _daoImpl.PopulateIDbDataParameter(parameter[29], "CALC_FULL_CRDT_FEE_M", clearFeeDto.CALCFullCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[30], "CALC_REG_CRDT_FEE_M", clearFeeDto.CALCRegCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[31], "CALC_AAVT_CRDT_FEE_M", clearFeeDto.CALCAAVTCreditFee);
                _daoImpl.PopulateIDbDataParameter(parameter[32], "DFLT_PCT_USED_IND", clearFeeDto.DFLT_PCT_USED_IND);
                _daoImpl.PopulateIDbDataParameter(parameter[33], "ERROR_IND", clearFeeDto.ErrorInd);
                _daoImpl.PopulateIDbDataParameter(parameter[34], "RUN_DT", clearFeeDto.RunDate);
                _daoImpl.PopulateIDbDataParameter(parameter[35], "EXCHG_RATE", clearFeeDto.ExchangeRate);
                _daoImpl.PopulateIDbDataParameter(parameter[36], "LBS_KILO_IND", clearFeeDto.LBSKiloInd);
                _daoImpl.PopulateIDbDataParameter(parameter[37], "ORIG_SRC_FEE_M", clearFeeDto.OrgSRCFee);
                _daoImpl.PopulateIDbDataParameter(parameter[38], "LAST_UPD_TS", clearFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[39], "LAST_UPD_USERID", clearFeeDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameter[40], "OFFICE_ID", clearFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameter[41], "WORKSTATION_ID", clearFeeDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[42], "PAYMENT_DT", clearFeeDto.PaymentDt);
                // CRS_ACCOUNT_NBR sits at index 43 even though it is the first column of the
                // insert, so a value can only reach its column through this name.
                _daoImpl.PopulateIDbDataParameter(parameter[43], "CRS_ACCOUNT_NBR", clearFeeDto.CRSAccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[44], "MLG", clearFeeDto.Mileage);

                // The whole array is attached at once. Every slot from 0 to 44 has been filled
                // above, so no unnamed parameter reaches the command.
                _daoImpl.AddRange(cStmt, parameter);
            }
        }


    }
}
