/*
 * Reads, inserts, updates and deletes weight rows in the MCS_IR_WGT table, where a row is keyed by
 * account, fleet, weight group, jurisdiction, expiry year, expiry month and supplement number. It
 * also reads weight group rows from MCS_IR_WGT_GROUP for audit. The SQL texts are fields built
 * from SCHEMA_TRANS. Each data-access method opens its own connection through _daoImpl, binds
 * named parameters, runs one statement and closes what it opened in a finally block. Rows of
 * MCS_IR_WGT are mapped by rsToDto, and inserts bind through setStatement. Several lookups pick an
 * as-of row: the highest supplement not above a given one in the requested year, or else the
 * newest row from an earlier year.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// SCHEMA_TRANS, _daoImpl, logger and _isInitialized are used here without being declared in
    /// this class, so they come from BasicDao. The SQL fields below splice the schema name into
    /// every table reference when they are initialised, before any constructor body runs.
    /// </summary>
    public class WeightGroupSelectionDaoSql : BasicDao, WeightGroupSelectionDao
    {
        #region SQL Query

        /// <summary>
        /// Used by fetchWeightByMaxSuppNbr, which keeps only the first row. Rows for one account,
        /// fleet, group and jurisdiction qualify in two cases: they are in the requested year with
        /// SUP_NBR equal to the highest SUP_NBR of that year and month, or they are in any earlier
        /// year. The month filter sits only inside the subquery. Example: year Y has supplements 1
        /// and 3 in the month and year Y-1 has 5, so the rows come back as (Y,3), (Y-1,5). With no
        /// row in that month the MAX is null, IN matches nothing, and the newest earlier-year row
        /// comes first.
        /// </summary>
        string FETCH_WEIGHT_BY_MAX_SUPP_NBR = @"SELECT A.*                             
            FROM                                               
            " + SCHEMA_TRANS + @".MCS_IR_WGT A                        
              where                                             
                   A.ACCOUNT_NBR = @ACCOUNT_NBR                
                   and A.FL_NBR = @FL_NBR
                   and WGT_GROUP_NBR = @WGT_GROUP_NBR          
                   and JUR = @JUR                              
                   and ((FL_EXP_CCYY = @FL_EXP_CCYY and SUP_NBR in (                            
             Select max(SUP_NBR) from " + SCHEMA_TRANS + @".MCS_IR_WGT
                 where                                         
                       ACCOUNT_NBR = A.ACCOUNT_NBR             
                       and FL_NBR = A.FL_NBR                   
                       and FL_EXP_CCYY = @FL_EXP_CCYY         
                       and FL_EXP_MM = @FL_EXP_MM             
                       and WGT_GROUP_NBR = A.WGT_GROUP_NBR     
                       and JUR = A.JUR)) OR FL_EXP_CCYY < @FL_EXP_CCYY) ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC";

        string FETCH_WEIGHT_DTOS = @"Select a.*
 from " + SCHEMA_TRANS + @".MCS_IR_WGT a
             where a.account_nbr= @Account_nbr
             and a.fl_nbr= @Fl_nbr
             and a.wgt_group_nbr= @Wgt_group_nbr
             and ((exists (Select 1 from " + SCHEMA_TRANS + @".MCS_IR_WGT
                 where account_nbr=a.account_nbr
                 and fl_nbr=a.fl_nbr
                 and fl_exp_ccyy= @Fl_exp_ccyy
                 and jur=a.jur 
                 and wgt_group_nbr=a.wgt_group_nbr 
                 and sup_nbr<= @Sup_nbr) 
             and a.fl_exp_ccyy= @Fl_exp_ccyy 
             and a.sup_nbr=(Select max(sup_nbr) from " + SCHEMA_TRANS + @".MCS_IR_WGT 
                 where account_nbr=a.account_nbr 
                 and fl_nbr=a.fl_nbr 
                 and fl_exp_ccyy=a.fl_exp_ccyy 
                 and jur=a.jur 
                 and wgt_group_nbr=a.wgt_group_nbr 
                 and sup_nbr<= @Sup_nbr)) 
             or (not exists (Select 1 from " + SCHEMA_TRANS + @".MCS_IR_WGT 
                 where account_nbr=a.account_nbr 
                 and fl_nbr=a.fl_nbr 
                 and fl_exp_ccyy= @Fl_exp_ccyy 
                 and jur=a.jur 
                 and wgt_group_nbr=a.wgt_group_nbr 
                 and sup_nbr<= @Sup_nbr) 
             and a.fl_exp_ccyy=(Select max(fl_exp_ccyy) from " + SCHEMA_TRANS + @".MCS_IR_WGT 
                 where account_nbr=a.account_nbr 
                 and fl_nbr=a.fl_nbr 
                 and fl_exp_ccyy< @Fl_exp_ccyy 
                 and jur=a.jur 
                 and wgt_group_nbr=a.wgt_group_nbr) 
             and a.sup_nbr=(Select max(sup_nbr) from " + SCHEMA_TRANS + @".MCS_IR_WGT 
                 where account_nbr=a.account_nbr 
                 and fl_nbr=a.fl_nbr 
                 and fl_exp_ccyy=a.fl_exp_ccyy 
                 and jur=a.jur 
                 and wgt_group_nbr=a.wgt_group_nbr)))";

        /// <summary>
        /// Used by deleteWeight. JUR is not in the filter, so one statement removes every
        /// jurisdiction's row for that weight group, year, month and supplement. Matching zero rows
        /// is not an error.
        /// </summary>
        private static string SQL_DELETE_WEIGHT = @" DELETE                                             
                 FROM " + SCHEMA_TRANS + @".MCS_IR_WGT                       
                 WHERE                                                
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                  
                       AND FL_NBR = @FL_NBR_IN                        
                       AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN          
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN              
                       AND FL_EXP_MM = @FL_EXP_MM_IN                  
                       AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Used by insertWeightGroupSelection through setStatement, which binds all 15
        /// placeholders. WGT_LBS and OLD_WGT_LBS take the values bound as WGT_IN and OLD_WGT_IN,
        /// and the kilogram columns are bound separately. LAST_UPD_TS comes from the caller's
        /// object rather than from the database clock.
        /// </summary>
        private static string SQL_INS_WGT_TBL = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_WGT           
                          (ACCOUNT_NBR,                               
                           FL_EXP_CCYY,                               
                           FL_EXP_MM,                                 
                           FL_NBR,                                    
                           JUR,                                       
                           LAST_UPD_TS,                               
                           LAST_UPD_USERID,                           
                           OLD_WGT_LBS,                                   
                           SUP_NBR,                                   
                           WGT_LBS,                                       
                           WGT_GROUP_NBR,
                           WGT_KGS,
                           OLD_WGT_KGS,OFFICE_ID,WORKSTATION_ID)                             
                    VALUES                                            
                          ( @ACCOUNT_NBR_IN,
						@FL_EXP_CCYY_IN,
						@FL_EXP_MM_IN,
						@FL_NBR_IN,
						@JUR_IN,
						@LAST_UPD_TS_IN,
						@LAST_UPD_USERID_IN,
						@OLD_WGT_IN,
						@SUP_NBR_IN,
						@WGT_IN,
						@WGT_GROUP_NBR_IN,
						@WGT_KGS,
						@OLD_WGT_KGS, @OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// Used by updateWeightGroupSelection. The WHERE clause names all seven key columns, so
        /// only rows with that exact account, year, month, fleet, jurisdiction, supplement and
        /// group change, and the key columns themselves are never rewritten. If no row has that
        /// key, nothing changes and no error is raised.
        /// </summary>
        private static string SQL_UPD_WGT_TBL = @"UPDATE                                            
                        " + SCHEMA_TRANS + @".MCS_IR_WGT                       
                    SET                                                 
                        LAST_UPD_TS = @LAST_UPD_TS_IN,                  
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,          
                        OLD_WGT_LBS = @OLD_WGT_IN,                          
                        WGT_LBS = @WGT_IN,
                        WGT_KGS = @WGT_KGS,
                        OLD_WGT_KGS = @OLD_WGT_KGS,
                        OFFICE_ID = @OFFICE_ID ,WORKSTATION_ID= @WORKSTATION_ID                                 
                    WHERE                                               
                        ACCOUNT_NBR = @ACCOUNT_NBR_IN                   
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN               
                        AND FL_EXP_MM = @FL_EXP_MM_IN                   
                        AND FL_NBR = @FL_NBR_IN                         
                        AND JUR = @JUR_IN                               
                        AND SUP_NBR = @SUP_NBR_IN                       
                        AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN";

        private static string SQL_FETCH_SINGLE_WGT_WITOUT_JUR = @"select *
            from " + SCHEMA_TRANS + @".MCS_IR_WGT 
            where account_nbr = @Account_nbr_IN 
            and fl_nbr = @Fl_nbr_IN 
            AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN 
            AND ((FL_EXP_CCYY = @FL_EXP_CCYY_IN
            AND FL_EXP_MM = @FL_EXP_MM_IN
            AND SUP_NBR  IN (SELECT MAX(SUP_NBR) 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_WGT 
                         where account_nbr = @Account_nbr_IN 
                         and fl_nbr = @Fl_nbr_IN 
                         AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN 
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                         AND FL_EXP_MM = @FL_EXP_MM_IN
                         AND SUP_NBR <= @SUP_NBR_IN) 
                         OR (FL_EXP_CCYY < @FL_EXP_CCYY_IN)
                 )) 
            ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC ";

        private static string SQL_FETCH_SINGLE_WGT = @"select *
            from " + SCHEMA_TRANS + @".MCS_IR_WGT 
            where account_nbr = @Account_nbr_IN 
            and fl_nbr = @Fl_nbr_IN 
            and jur  = @Jur_IN 
            AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN 
            AND ((FL_EXP_CCYY = @FL_EXP_CCYY_IN
            AND FL_EXP_MM = @FL_EXP_MM_IN
            AND SUP_NBR  IN (SELECT MAX(SUP_NBR) 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_WGT 
                         where account_nbr = @Account_nbr2_IN 
                         and fl_nbr = @Fl_nbr2_IN 
                         And UPPER(jur)  = @Jur2_IN 
                         AND WGT_GROUP_NBR = @WGT_GROUP_NBR2_IN 
                         AND FL_EXP_CCYY = @FL_EXP_CCYY2_IN
                         AND FL_EXP_MM = @FL_EXP_MM_IN
                         AND SUP_NBR <= @SUP_NBR2_IN) 
                         OR (FL_EXP_CCYY < @FL_EXP_CCYY3_IN)
                 )) 
            ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC ";

        /// <summary>
        /// Used by fetchWeight. All four subqueries filter only on account, fleet, year at or below
        /// the given year and month at or below the given month. Each MAX is taken independently
        /// over that same set, so a row comes back only when its year, month and supplement each
        /// equal their own maximum. Example with year Y and month 6: rows (Y,6,sup 1) and
        /// (Y-1,4,sup 2) give maxima Y, 6 and 2, no row holds all three, and the result is empty.
        /// With rows (Y,6,1) and (Y,3,1), every row at (Y,6,1) is returned.
        /// </summary>
        private static string SQL_FETCH_WGT = @"SELECT *                          
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_IR_WGT                        
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                    AND FL_NBR = @FL_NBR_IN 
                    AND FL_EXP_CCYY <= @FL_EXP_CCYY_IN 
                    AND FL_EXP_MM <= @FL_EXP_MM_IN 
                    AND FL_EXP_CCYY =
                                  ( SELECT MAX(FL_EXP_CCYY) 
                                    FROM " + SCHEMA_TRANS + @".MCS_IR_WGT  
                                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR2_IN 
                                       AND FL_NBR = @FL_NBR2_IN 
                                       AND FL_EXP_CCYY <= @FL_EXP_CCYY2_IN 
                                       AND FL_EXP_MM <= @FL_EXP_MM2_IN ) 
                    AND FL_EXP_MM = 
                                  ( SELECT MAX(FL_EXP_MM) 
                                    FROM " + SCHEMA_TRANS + @".MCS_IR_WGT 
                                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR3_IN 
                                        AND FL_NBR = @FL_NBR3_IN 
                                        AND FL_EXP_CCYY <= @FL_EXP_CCYY3_IN 
                                        AND FL_EXP_MM <= @FL_EXP_MM3_IN) 
                    AND SUP_NBR = 
                                  ( SELECT MAX(SUP_NBR)  
                                    FROM " + SCHEMA_TRANS + @".MCS_IR_WGT 
                                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR4_IN 
                                       AND FL_NBR = @FL_NBR4_IN 
                                       AND FL_EXP_CCYY <= @FL_EXP_CCYY4_IN 
                                       AND FL_EXP_MM <= @FL_EXP_MM4_IN)";

        /// <summary>
        /// Used by the supplement-taking overload of deleteWeightForJuris. JUR is matched with
        /// LIKE, and the caller appends % to the trimmed, upper-cased value, so the match is on a
        /// prefix: 'ab ' becomes 'AB%'. A null jurisdiction becomes '%' alone, which matches every
        /// non-null JUR at that key.
        /// </summary>
        private static string SQL_DELETE_WEIGHT_FOR_TRANSLOG = @" DELETE 
                    FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                        AND FL_NBR = @FL_NBR_IN 
                        AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN 
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                        AND FL_EXP_MM = @FL_EXP_MM_IN 
                        AND SUP_NBR = @SUP_NBR_IN 
                        AND JUR LIKE @JUR_IN";

        /// <summary>
        /// Uses the same LIKE prefix match but has no SUP_NBR filter, so rows of every supplement
        /// for that group, year, month and matching jurisdiction are deleted together.
        /// </summary>
        private static string SQL_DELETE_WEIGHT_FOR_TRANSLOG_WITHOUT_SUPPNO = @" DELETE 
                    FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                        AND FL_NBR = @FL_NBR_IN 
                        AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN 
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                        AND FL_EXP_MM = @FL_EXP_MM_IN 
                        AND JUR LIKE @JUR_IN";

        /// <summary>
        /// Used by getWeight, and public so other code can read it. The column is upper-cased
        /// before comparison while getWeight passes the jurisdiction unchanged, so only an
        /// upper-case argument can match.
        /// </summary>
        public static string SQL_GET_WGT = @"SELECT *                           
                    FROM                                              
                    " + SCHEMA_TRANS + @".MCS_IR_WGT                         
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                        AND FL_NBR = @FL_NBR_IN 
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                        AND FL_EXP_MM = @FL_EXP_MM_IN 
                        AND SUP_NBR= @SUP_NBR_IN 
                        AND  UPPER(JUR) = @JUR_IN 
                        AND  WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ";

        /// <summary>
        /// Used by getWtForJuris. There is no weight group filter, so the query returns one row per
        /// weight group stored for that jurisdiction at the exact year, month and supplement. JUR
        /// is compared as stored with plain equality.
        /// </summary>
        private static string SQL_GET_WEIGHT_FOR_JURIS = @"SELECT *                            
                FROM                                              
                " + SCHEMA_TRANS + @".MCS_IR_WGT                         
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                   AND FL_NBR = @FL_NBR_IN 
                   AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                   AND FL_EXP_MM = @FL_EXP_MM_IN 
                   AND SUP_NBR = @SUP_NBR_IN 
                   AND JUR = @JUR_IN";

        /// <summary>
        /// Used by fetchWgtGrForAudit, and public. It reads MCS_IR_WGT_GROUP, not MCS_IR_WGT. It
        /// matches the given month exactly but any year at or below the given one, so rows with
        /// that month from all earlier years also come back, in no set order.
        /// </summary>
        public static string SQL_GET_WGT_FOR_AUDIT = @"SELECT *
                    FROM                                             
                    " + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP                  
                     WHERE 
                           ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                           AND FL_NBR = @FL_NBR_IN                   
                           AND FL_EXP_CCYY <= @FL_EXP_CCYY_IN        
                           AND FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Used by fetchWeightGroupEod. It matches one account, fleet, year, month and supplement
        /// across all jurisdictions and weight groups, and has no ORDER BY.
        /// </summary>
        private static string SQL_FETCH_WGT_GRP_EOD = @"SELECT *                             
                    FROM                                             
                    " + SCHEMA_TRANS + @".MCS_IR_WGT                        
                     WHERE                                           
                           ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                           AND FL_NBR = @FL_NBR_IN                   
                           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN         
                           AND FL_EXP_MM = @FL_EXP_MM_IN             
                           AND SUP_NBR = @SUP_NBR_IN";

        private static string SQL_FETCH_WGT_FOR_ERROR_CORRECTION = @"SELECT *                          
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_IR_WGT                        
                 WHERE                                           
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                       AND FL_NBR = @FL_NBR_IN                   
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN         
                       AND FL_EXP_MM = @FL_EXP_MM_IN             
                       AND SUP_NBR  >= @SUP_NBR_IN               
                       And WGT_GROUP_NBR = @WGT_GROUP_NBR_IN";


        /// <summary>
        /// Used by fetchPrevWeightDto. It works like SQL_FETCH_SINGLE_WGT but uses a strict &lt; on
        /// SUP_NBR and has no month filter, so the requested-year candidate is the highest
        /// supplement below the given one in any month of that year. Example: given 3 with stored
        /// 1, 2 and 3 in year Y, supplement 2 is chosen. Given 1, the subquery MAX is null, the
        /// equality fails, and the newest earlier-year row sorts first instead.
        /// </summary>
        private static string FETCH_PREV_WEIGHT_DTO = @"select *
 from " + SCHEMA_TRANS + @".MCS_IR_WGT  
            where account_nbr = @Account_nbr_IN  
            and fl_nbr = @Fl_nbr_IN  
            and jur  = @Jur_IN  
            AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
            AND ((FL_EXP_CCYY = @FL_EXP_CCYY_IN AND SUP_NBR = (SELECT MAX(SUP_NBR)  
                         FROM " + SCHEMA_TRANS + @".MCS_IR_WGT  
                         where account_nbr = @Account_nbr2_IN  
                         and fl_nbr = @Fl_nbr2_IN  
                         And UPPER(jur)  = @Jur2_IN  
                         AND WGT_GROUP_NBR = @WGT_GROUP_NBR2_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY2_IN  
                         AND SUP_NBR < @SUP_NBR2_IN)  
                         OR (FL_EXP_CCYY < @FL_EXP_CCYY3_IN)  
                 ))
            ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC ";

        /// <summary>
        /// Used by getWeightByWgtGrpNbr. It has no year, month, supplement or jurisdiction filter,
        /// so it returns the whole stored history of one weight group for the account and fleet.
        /// </summary>
        private static string GET_ALL_WGT_BY_WGT_GRP_NBR = @" SELECT * 
                     FROM " + SCHEMA_TRANS + @".MCS_IR_WGT 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN
                     AND WGT_GROUP_NBR = @WGT_GROUP_NBR";

        #endregion SQL Query

        /// <summary>
        /// Supplies the data-access helper and the logger that every method below calls.
        /// _isInitialized is set last, after both are assigned.
        /// </summary>
        public WeightGroupSelectionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            // The logger is tagged with this class's type so that entries can be traced to it.
            logger = new AppLogger(typeof(IRPDataLayer.Standard.Dao.WeightGroupSelectionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Assigns nothing in its own body, unlike the constructor above, which is the one that
        /// supplies _daoImpl and logger.
        /// </summary>
        public WeightGroupSelectionDaoSql()
        {
        }

        /// <summary>
        /// Inserts one new weight row from weightDto. The caller supplies every column, including
        /// the key, the update timestamp and the user id.
        /// </summary>
        public void insertWeightGroupSelection(WeightDto weightDto)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.insertWeightGroupSelection()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                // Each call takes its own connection; none is held on the object or shared between
                // methods.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INS_WGT_TBL);
                // A null method name is the only case in which setStatement binds anything, and
                // then it binds all 15 insert parameters.
                setStatement(null, stmt, weightDto);
                // The affected-row count is not checked, so a failure surfaces only as an
                // exception.
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO's values are serialised into the fatal log entry so that the failing row
                // can be identified.
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.insertWeightGroupSelection() -Data[" + SerializationUtil.InvokeMethods(weightDto) + "] Exception @ " + (ex)?.ToString());
                // The original exception is kept as the inner exception, and the outer message
                // carries the method name.
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.insertWeightGroupSelection() @ " + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure. Each object is null-checked because the
                // exception may have been thrown before that object was created.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.insertWeightGroupSelection()");
        }

        /// <summary>
        /// Overwrites the weights, kilogram values, office, workstation and update stamp on the row
        /// that matches the DTO's full key.
        /// </summary>
        public void updateWeightGroupSelection(WeightDto weightDto)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.updateWeightGroupSelection()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPD_WGT_TBL);
                int index = 0;
                // The array size must equal the number of bindings below, 15. index++ walks the
                // array, so adding a binding without raising the size throws
                // IndexOutOfRangeException.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 15);
                // The binding order differs from the placeholder order in SQL_UPD_WGT_TBL. The
                // statement relies on each parameter carrying the name of its placeholder.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR_IN", weightDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR_IN", weightDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "JUR_IN", weightDto.getJuris());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR_IN", weightDto.getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", weightDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM_IN", weightDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SUP_NBR_IN", weightDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_TS_IN", weightDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_USERID_IN", weightDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "OLD_WGT_IN", weightDto.getOldWgtQ());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_IN", weightDto.getWgtQ());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_KGS", weightDto.WgtKgs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "OLD_WGT_KGS", weightDto.OldWgtKgs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "OFFICE_ID", weightDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WORKSTATION_ID", weightDto.WorkStationId);

				// The parameters reach the command only here; until this call they are populated
				// objects the command does not hold.
				_daoImpl.AddRange(stmt, dbParams);
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.updateWeightGroupSelection() -Data[" + SerializationUtil.InvokeMethods(weightDto) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.updateWeightGroupSelection() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.updateWeightGroupSelection()");
        }

        /// <summary>
        /// Returns rows of every jurisdiction in the weight group as chosen by
        /// SQL_FETCH_SINGLE_WGT_WITOUT_JUR. The requested year comes first, then earlier years,
        /// each with the highest supplement first. An empty array is returned when nothing matches.
        /// </summary>
        public WeightDto[] fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.fetchWeightGroupSelection()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            ArrayList arrWgtList = new ArrayList();

            // The arguments are gathered only for the error log entry.
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SINGLE_WGT_WITOUT_JUR);
                // Six values fill the placeholders. Account_nbr_IN, Fl_nbr_IN, WGT_GROUP_NBR_IN,
                // FL_EXP_CCYY_IN and FL_EXP_MM_IN each appear twice in the SQL but are bound once.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "account_nbr_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "fl_nbr_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM_IN", flExpMm);

                // Adds the parameters one at a time; other methods here do the same through
                // _daoImpl.AddRange.
                for (int i = 0; (i < dbParams.Length); i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }

                rs = stmt.ExecuteReader();

                // Every row read is mapped, and the list keeps the order the query sorted.
                while (rs.Read())
                {
                    WeightDto weightDto = rsToDto(rs);
                    arrWgtList.Add(weightDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception WeightGroupSelectionDaoSql.fetchWeightGroupSelection() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception in WeightGroupSelectionDaoSql.fetchWeightGroupSelection() @" + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.fetchWeightGroupSelection()");

            // ToArray with the element type yields an array that can be cast straight to
            // WeightDto[].
            return (WeightDto[])arrWgtList.ToArray(typeof(WeightDto));
        }

        /// <summary>
        /// Returns one weight row for one jurisdiction: the requested year and month at the highest
        /// supplement not above supNbr, otherwise the first earlier-year row in the sort, or null
        /// when neither exists.
        /// </summary>
        public WeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.fetchWeightGroupSelection()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            WeightDto weightDto = null;

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("juris", juris);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SINGLE_WGT);
                // Thirteen bindings, because each numbered copy of a placeholder in
                // SQL_FETCH_SINGLE_WGT is a separate parameter carrying the same value.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 13);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "account_nbr_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "fl_nbr_IN", fleetNbr);
                // juris is trimmed and upper-cased before binding. A null juris therefore throws
                // inside the try and is logged and rethrown like a database error.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "jur_IN", juris.Trim().ToUpper());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "account_nbr2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "fl_nbr2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "jur2_IN", juris.Trim().ToUpper());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR2_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SUP_NBR2_IN", supNbr);
                // FL_EXP_CCYY3_IN drives the earlier-years branch, so it carries the same year as
                // the other copies.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM_IN", flExpMm);

                _daoImpl.AddRange(stmt, dbParams);
                rs = stmt.ExecuteReader();

                // Only the first row is read; the ORDER BY is what makes it the newest candidate.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception WeightGroupSelectionDaoSql.fetchWeightGroupSelection() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception in WeightGroupSelectionDaoSql.fetchWeightGroupSelection() @" + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.fetchWeightGroupSelection()");

            return weightDto;
        }

        /// <summary>
        /// Returns the weight rows for the account and fleet at the single year, month and
        /// supplement that SQL_FETCH_WGT derives from the stored data. The result can be empty.
        /// </summary>
        public WeightDto[] fetchWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.fetchWeight()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            ArrayList arrWgtList = new ArrayList();

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT);
                // Sixteen bindings: the four values (account, fleet, year, month) repeated for the
                // outer filter and for each of the three MAX subqueries.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 16);
                int index = 0;
                // Each copy receives the same value, so the outer filter and all three subqueries
                // share one cutoff.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM2_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR3_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR3_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM3_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR4_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR4_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY4_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM4_IN", flExpMm);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }

                // SQL_FETCH_WGT has no ORDER BY, so rows arrive in the order the database returns
                // them.
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    WeightDto weightDto = rsToDto(rs);
                    arrWgtList.Add(weightDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWeight() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWeight() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            arrWgtList.TrimToSize();
            logger.debug("exiting WeightGroupSelectionDaoSql.fetchWeight()");

            return (WeightDto[])arrWgtList.ToArray(typeof(WeightDto));
        }

        /// <summary>
        /// Deletes every jurisdiction's row for the exact weight group, year, month and supplement.
        /// </summary>
        public void deleteWeight(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.deleteWeight()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            int deleteRowCount = 0;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_WEIGHT);
                // Six bindings at fixed positions, matching the six placeholders of
                // SQL_DELETE_WEIGHT.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "SUP_NBR_IN", supNbr);

                for (int i = 0; (i < dbParams.Length); i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                deleteRowCount = stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.deleteWeight() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.deleteWeight() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exitinLIKE @htGroupSelectionDaoSql.deleteWeight()");
        }

        /// <summary>
        /// Deletes the rows for one weight group, year, month and supplement whose jurisdiction
        /// starts with the trimmed, upper-cased jur.
        /// </summary>
        public WeightDto deleteWeightForJuris(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr, string jur)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.deleteWeightForJuris()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            WeightDto weightDto = null;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);
            args.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_WEIGHT_FOR_TRANSLOG);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "SUP_NBR_IN", supNbr);
                // Trimming, upper-casing and appending % turns the exact value into a prefix
                // pattern. A null jur becomes '%', which deletes every jurisdiction at that key.
                _daoImpl.PopulateIDbDataParameter(dbParams[6], "JUR_IN", ((jur == null) ? "" : jur.Trim().ToUpper()) + "%");

                for (int i = 0; (i < dbParams.Length); i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                // No row count is checked, so a pattern that matches nothing finishes without
                // error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.deleteWeightForJuris() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.deleteWeightForJuris() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exitinLIKE @htGroupSelectionDaoSql.deleteWeightForJuris()");
            return weightDto;
        }

        /// <summary>
        /// Performs the same prefix delete as the overload above, but across every supplement of
        /// that year and month.
        /// </summary>
        public void deleteWeightForJuris(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, string jur)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.deleteWeightForJuris()");
            IDbConnection conn = null;
            IDbCommand stmt = null;

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_WEIGHT_FOR_TRANSLOG_WITHOUT_SUPPNO);
                int index = 0;
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_MM_IN", flExpMm);
                // The pattern is built as in the other overload. With no supplement filter, a null
                // jur widens the delete to all jurisdictions and all supplements of that group,
                // year and month.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "JUR_IN", ((jur == null) ? "" : jur.Trim().ToUpper()) + "%");
                _daoImpl.AddRange(stmt, dbParams);
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.deleteWeightForJuris() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.deleteWeightForJuris() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.deleteWeightForJuris()");
        }

        /// <summary>
        /// Returns the row with the exact full key, or null. The jurisdiction is compared against
        /// UPPER(JUR).
        /// </summary>
        public WeightDto getWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, string jur, int WgtGrpNbr)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.getWeight()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            WeightDto weightDto = null;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);
            args.Add("jur", jur);
            args.Add("WgtGrpNbr", WgtGrpNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_WGT);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);
                // jur is bound as given, without the trimming and upper-casing that the other
                // jurisdiction lookups here apply.
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[6], "WGT_GROUP_NBR_IN", WgtGrpNbr);

                for (int i = 0; (i < dbParams.Length); i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }

                rs = stmt.ExecuteReader();

                // Only the first row is mapped; any further rows the reader holds are ignored.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.getWeight() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.getWeight() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                logger.debug("exiting WeightGroupSelectionDaoSql.getWeight()");
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            return weightDto;
        }

        /// <summary>
        /// Returns every weight group's row for one jurisdiction at an exact year, month and
        /// supplement, or an empty array.
        /// </summary>
        public WeightDto[] getWtForJuris(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, string jur)
        {
            logger.debug("Entering WeightGroupSelectionDaoSql.getWtForJuris()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList arrWgtList = new ArrayList();
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);
            args.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_WEIGHT_FOR_JURIS);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 6);

                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);
                // A null jur is bound as an empty string; any other value is trimmed and
                // upper-cased before the plain equality in SQL_GET_WEIGHT_FOR_JURIS.
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "JUR_IN", (jur == null) ? "" : jur.Trim().ToUpper());

                _daoImpl.AddRange(stmt, dbParams);

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    WeightDto weightDto = rsToDto(rs);
                    arrWgtList.Add(weightDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.getWtForJuris() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.getWtForJuris() @ " + ex.Message, ex);
            }
            finally
            {
                // Closes in reverse order of creation: reader, then command, then connection.
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.getWtForJuris()");
            return (WeightDto[])arrWgtList.ToArray(typeof(WeightDto));
        }

        /// <summary>
        /// Returns MCS_IR_WGT_GROUP rows for the account and fleet in the given month of the given
        /// year or any earlier year, mapped to WeightGroupDto.
        /// </summary>
        public WeightGroupDto[] fetchWgtGrForAudit(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.fetchWgtGrForAudit()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            ArrayList arrWgtList = new ArrayList();

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_WGT_FOR_AUDIT);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", flExpMm);

                for (int i = 0; (i < dbParams.Length); i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    // Maps by hand instead of through rsToDto because the columns read here
                    // differ: gross weights in pounds and kilograms, old and new, and a group type
                    // indicator.
                    WeightGroupDto weightDto = new WeightGroupDto();
                    int carrierAcNbrVal = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    weightDto.setCarrierAcNbr(carrierAcNbrVal);
                    short fleetNbrVal = _daoImpl.getShortValue(rs, "FL_NBR");
                    weightDto.setFltNbr(fleetNbrVal);
                    int weightGroupNbrVal = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                    weightDto.setWgtGroupNbr(weightGroupNbrVal);
                    short flExpCcYyVal = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    weightDto.setFltExpCcYy(flExpCcYyVal);
                    short flExpMmVal = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    weightDto.setFltExpMm(flExpMmVal);
                    // The pound and kilogram gross weights are read from separate columns, and
                    // nothing here converts one into the other.
                    int maxGrossWgtQVal = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                    weightDto.setMaxGrossWgtQ(maxGrossWgtQVal);
                    int oldMaxGrossWgtQVal = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_LBS");
                    weightDto.setOldMaxGrossWgtQ(oldMaxGrossWgtQVal);

                    int maxGrossWgtKgsVal = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_KGS");
                    weightDto.MaxGrossWgtKgs = maxGrossWgtKgsVal;
                    int oldMaxGrossWgtKgsVal = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_KGS");
                    weightDto.OldMaxGrossWgtKgs = oldMaxGrossWgtKgsVal;

                    short supNbrVal = _daoImpl.getShortValue(rs, "SUP_NBR");
                    weightDto.setSupNbr(supNbrVal);
                    string wgtGrpTypeIndVal = _daoImpl.getStringValue(rs, "WGT_GROUP_TYPE_IND");
                    weightDto.setWgtGrpTypeInd(wgtGrpTypeIndVal);
                    DateTime lastUpdTsVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    weightDto.setLastUpdTs(lastUpdTsVal);
                    string lastUpdUserIdVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    weightDto.setlastUpdUserId(lastUpdUserIdVal);
                    arrWgtList.Add(weightDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWgtGrForAudit() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWgtGrForAudit() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            arrWgtList.TrimToSize();
            logger.debug("Exiting WeightGroupSelectionDaoSql.fetchWgtGrForAudit()");

            return (WeightGroupDto[])arrWgtList.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Returns one weight row for an exact account, fleet, year, month and supplement, or null
        /// when none matches.
        /// </summary>
        public WeightDto fetchWeightGroupEod(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.fetchWeightGroupEod()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList arrWgtList = new ArrayList();

            WeightDto weightDto = null;

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_GRP_EOD);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                // Every row is mapped but each one overwrites the last, so the row returned is the
                // final one the reader yields. With no ORDER BY, which row that is depends on the
                // database.
                while (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWeightGroupEod() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWeightGroupEod() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting WeightGroupSelectionDaoSql.fetchWeightGroupEod()");

            return weightDto;
        }

        /// <summary>
        /// Returns the first row of FETCH_WEIGHT_BY_MAX_SUPP_NBR for one jurisdiction and weight
        /// group: the requested year at its highest supplement for that month, else the newest
        /// earlier-year row, else null.
        /// </summary>
        public WeightDto fetchWeightByMaxSuppNbr(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string jur, int weightGroupNbr)
        {
            IDbConnection _conn = null;
            IDbCommand _stmt = null;
            IDataReader _rs = null;

            WeightDto returnVal = null;

            logger.debug("Entering WeightGroupSelectionDaoSql.fetchWeightByMaxSuppNbr()");

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("accountNo", accountNo);
            args.Add("fltNo", fltNo);
            args.Add("fltExpYear", fltExpYear);
            args.Add("fltExpMonth", fltExpMonth);
            args.Add("jur", jur);
            args.Add("weightGroupNbr", weightGroupNbr);
            try
            {
                _conn = _daoImpl.getDatabaseConnection();

                _stmt = _daoImpl.CreateIDbCommand(_conn, FETCH_WEIGHT_BY_MAX_SUPP_NBR);

                // Six bindings. FL_EXP_CCYY appears in three places in the SQL and is bound once.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(_stmt, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "WGT_GROUP_NBR", weightGroupNbr);
                // jur is bound unchanged and compared with plain equality, so its case and padding
                // must match the stored value.
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "JUR", jur);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    _stmt.Parameters.Add(dbParams[i]);
                }

                _rs = _stmt.ExecuteReader();

                if (_rs.Read())
                {
                    returnVal = rsToDto(_rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWeightByMaxSuppNbr() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWeightByMaxSuppNbr() @ " + ex.Message, ex);
            }
            finally
            {
                // Closes the reader, then the command, then the connection, the reverse of
                // creation.
                if (_rs != null)
                    _rs.Close();

                if (_stmt != null)
                    _stmt.Dispose();

                if (_conn != null)
                    _conn.Close();
            }

            logger.debug("Exiting WeightGroupSelectionDaoSql.fetchWeightByMaxSuppNbr()");
            return returnVal;
        }

        /// <summary>
        /// Returns the as-of rows for each jurisdiction of the weight group, chosen by
        /// FETCH_WEIGHT_DTOS from the year and supplement. An empty array is returned when nothing
        /// qualifies.
        /// </summary>
        public WeightDto[] fetchWeightDtos(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, int weightGroupNbr)
        {
            IDbConnection _conn = null;
            IDbCommand _stmt = null;
            IDataReader _rs = null;

            List<WeightDto> returnVal = new List<WeightDto>();

            logger.debug("Entering WeightGroupSelectionDaoSql.fetchWeightDtos()");

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("accountNo", accountNo);
            args.Add("fltNo", fltNo);
            args.Add("fltExpYear", fltExpYear);
            args.Add("fltExpMonth", fltExpMonth);
            args.Add("supNbr", supNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            try
            {
                _conn = _daoImpl.getDatabaseConnection();

                _stmt = _daoImpl.CreateIDbCommand(_conn, FETCH_WEIGHT_DTOS);

                // Five bindings cover the five distinct placeholders of FETCH_WEIGHT_DTOS; the
                // expiry month does not appear in that query.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(_stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "fl_nbr", fltNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "sup_nbr", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "wgt_group_nbr", weightGroupNbr);

                _daoImpl.AddRange(_stmt, dbParams);

                _rs = _stmt.ExecuteReader();

                // The query has no ORDER BY, so the array follows the order the database returns.
                while (_rs.Read())
                {
                    returnVal.Add(rsToDto(_rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWeightDtos() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWeightDtos() @ " + ex.Message, ex);
            }
            finally
            {
                if (_conn != null)
                    _conn.Close();

                if (_rs != null)
                    _rs.Close();

                if (_stmt != null)
                    _stmt.Dispose();
            }

            logger.debug("Exiting WeightGroupSelectionDaoSql.fetchWeightDtos()");
            return returnVal.ToArray();
        }

        /// <summary>
        /// Maps the current row of an MCS_IR_WGT reader to a WeightDto; each fetch method here that
        /// reads that table calls it once per row. A null reader yields null. Column values go
        /// through _daoImpl's typed getters, so those getters decide how NULL columns are turned
        /// into values.
        /// </summary>
        public WeightDto rsToDto(IDataReader rs)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.rsToDto()");
            WeightDto weightDto = null;
            if (rs != null)
            {
                weightDto = new WeightDto();
                // ACCOUNT_NBR and WGT_GROUP_NBR are read as int, and FL_NBR, year, month and
                // supplement as short, matching the parameter types the fetch methods take.
                int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                weightDto.setAccountNbr(accountNbr);
                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                weightDto.setFltNbr(fltNbr);
                int wgtGroupNbr = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                weightDto.setWgtGroupNbr(wgtGroupNbr);
                string juris = _daoImpl.getStringValue(rs, "JUR");
                weightDto.setJuris(juris);
                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                weightDto.setFltExpCcYy(fltExpCcYy);
                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                weightDto.setFltExpMm(fltExpMm);

                short supNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                weightDto.setSupNbr(supNbr);
                // WGT_LBS maps to WgtQ and OLD_WGT_LBS to OldWgtQ, mirroring the WGT_IN and
                // OLD_WGT_IN bindings used by insert and update.
                int wgtQ = _daoImpl.getIntValue(rs, "WGT_LBS");
                weightDto.setWgtQ(wgtQ);
                int oldWgtQ = _daoImpl.getIntValue(rs, "OLD_WGT_LBS");
                weightDto.setOldWgtQ(oldWgtQ);
                DateTime LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                weightDto.setLastUpdTs(LastUpdTs);
                string LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                weightDto.setLastUpdUserId(LastUpdUserId);

                // The kilogram values are read from their own columns, not derived from the pound
                // columns.
                int wgtKgs = _daoImpl.getIntValue(rs, "WGT_KGS");
                weightDto.WgtKgs = wgtKgs;
                int wgtOldKgs = _daoImpl.getIntValue(rs, "OLD_WGT_KGS");
                weightDto.OldWgtKgs = wgtOldKgs;

                // Office and workstation ids are read as strings, the same fields that insert and
                // update write.
                weightDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

                weightDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

			}

			logger.debug("exiting WeightGroupSelectionDaoSql.rsToDto()");
            return weightDto;
        }

        /// <summary>
        /// Adds the insert parameters of the weight record to the command when no method name is given.
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="pStmt"></param>
        /// <param name="weightDto"></param>
        private void setStatement(String methodName, IDbCommand pStmt, WeightDto weightDto)
        {
            // Any non-null methodName leaves the command with no parameters; the only call in this
            // class passes null.
            if (methodName == null)
            {
                // Fifteen positions, one per column of SQL_INS_WGT_TBL. Fixed indexes are used, so
                // the array size and the indexes must change together.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 15);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", weightDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", weightDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "WGT_GROUP_NBR_IN", weightDto.getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "JUR_IN", weightDto.getJuris());
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_CCYY_IN", weightDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "FL_EXP_MM_IN", weightDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(dbParams[6], "SUP_NBR_IN", weightDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dbParams[7], "WGT_IN", weightDto.getWgtQ());
                _daoImpl.PopulateIDbDataParameter(dbParams[8], "OLD_WGT_IN", weightDto.getOldWgtQ());
                _daoImpl.PopulateIDbDataParameter(dbParams[9], "LAST_UPD_TS_IN", weightDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbParams[10], "LAST_UPD_USERID_IN", weightDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dbParams[11], "WGT_KGS", weightDto.WgtKgs);
                _daoImpl.PopulateIDbDataParameter(dbParams[12], "OLD_WGT_KGS", weightDto.OldWgtKgs);
                _daoImpl.PopulateIDbDataParameter(dbParams[13], "OFFICE_ID", weightDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[14], "WORKSTATION_ID", weightDto.WorkStationId);

                for (int i = 0; (i < dbParams.Length); i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="account_Nbr"></param>
        /// <param name="fleet_Nbr"></param>
        /// <param name="wgtGrpNo"></param>
        /// <returns>List<WeightDto></returns>
        /// Description: gets weight dto
        public List<WeightDto> getWeightByWgtGrpNbr(int account_Nbr, short fleet_Nbr, int wgtGrpNo)
        {
            // Returns the whole stored history of one weight group for the account and fleet as a
            // List, in database order. An empty list is returned when no row matches.
            logger.debug("Entering WeightGroupSelectionDaoSql.getWeightByWgtGrpNbr()");
            List<WeightDto> objColl = new List<WeightDto>();
            IDataReader dr = null;
            IDbConnection conn = null;
            IDbCommand cmdSelect = null;

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("account_Nbr", account_Nbr);
            args.Add("fleet_Nbr", fleet_Nbr); args.Add("wgtGrpNo", wgtGrpNo);
            try
            {
                //set and execute query
                conn = _daoImpl.getDatabaseConnection();
                // Only the schema name is part of the SQL text; the three values come in as
                // parameters.
                cmdSelect = _daoImpl.CreateIDbCommand(conn, GET_ALL_WGT_BY_WGT_GRP_NBR );
                int paramCounter = 0;


                // Three bindings for the three placeholders. The group parameter is named
                // WGT_GROUP_NBR without the _IN suffix to match that SQL.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmdSelect, 3);

                _daoImpl.PopulateIDbDataParameter(dbParams[paramCounter++], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[paramCounter++], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[paramCounter++], "WGT_GROUP_NBR", wgtGrpNo);
                _daoImpl.AddRange(cmdSelect, dbParams);

                dr = cmdSelect.ExecuteReader();

                // Each row is mapped through rsToDto, the same mapping the other weight fetches
                // use.
                while (dr.Read())
                {
                    objColl.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupSelectionDaoSql.getWeightByWgtGrpNbr() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception @ WeightGroupSelectionDaoSql.getWeightByWgtGrpNbr() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (dr != null) dr.Close();
                if (cmdSelect != null) cmdSelect.Dispose();
            }
            logger.debug("Exiting WeightGroupSelectionDaoSql.getWeightByWgtGrpNbr()");

            return objColl;
        }

        /// <summary>
        /// Returns the weight row in effect before supplement supNbr for one jurisdiction and
        /// group: the highest lower supplement in the same year, else the newest earlier-year row,
        /// else null. flExpMm is logged but is not part of the query.
        /// </summary>
        public WeightDto fetchPrevWeightDto(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupSelectionDaoSql.fetchPrevWeightDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            WeightDto weightDto = null;

            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("carrierAcNbr", carrierAcNbr);
            args.Add("fleetNbr", fleetNbr);
            args.Add("weightGroupNbr", weightGroupNbr);
            args.Add("juris", juris);
            args.Add("flExpCcYy", flExpCcYy);
            args.Add("flExpMm", flExpMm);
            args.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_PREV_WEIGHT_DTO);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 12);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "account_nbr_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "fl_nbr_IN", fleetNbr);
                // A null juris throws here, and the catch block logs and wraps that exception.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "jur_IN", juris.Trim().ToUpper());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "account_nbr2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "fl_nbr2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "jur2_IN", juris.Trim().ToUpper());
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WGT_GROUP_NBR2_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SUP_NBR2_IN", supNbr);
                // Twelve bindings, each numbered placeholder copy receiving the same value as its
                // original.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FL_EXP_CCYY3_IN", flExpCcYy);

                _daoImpl.AddRange(stmt, dbParams);
                rs = stmt.ExecuteReader();

                // Only the top row after the descending sort is mapped.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("exiting WeightGroupSelectionDaoSql.fetchPrevWeightDto() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
                throw new Exception("Exception in WeightGroupSelectionDaoSql.fetchPrevWeightDto() @" + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting WeightGroupSelectionDaoSql.fetchPrevWeightDto()");

            return weightDto;
        }

		/// <summary>
		/// This method is used to fetch weight records for the given account no, flt no , flt exp year, flt exp month,
		/// weight group no and Sup no or higher.
		/// </summary>
		/// <param name="carrierAcNbr">int</param>
		/// <param name="fleetNbr">short</param>
		/// <param name="flExpCcYy">short</param>
		/// <param name="flExpMm">short</param>
		/// <param name="supNbr">short</param>
		/// <param name="weightGroupNo">int</param>
		/// <returns>WeightDto[]</returns>
		public WeightDto[] fetchWeightForErrorcorrection(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int weightGroupNo)
		{
			// Rows come back for every jurisdiction of the group in database order, since
			// SQL_FETCH_WGT_FOR_ERROR_CORRECTION has no ORDER BY. An empty array is returned when
			// nothing matches.
			logger.debug("Entering WeightGroupSelectionDaoSql.fetchWeightForErrorcorrection()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			ArrayList arrWgtList = new ArrayList();
			Dictionary<string, object> args = new Dictionary<string, object>();
			args.Add("carrierAcNbr", carrierAcNbr);
			args.Add("fleetNbr", fleetNbr);
			args.Add("flExpCcYy", flExpCcYy);
			args.Add("flExpMm", flExpMm);
			args.Add("supNbr", supNbr);
			args.Add("weightGroupNo", weightGroupNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_FOR_ERROR_CORRECTION);
				IDbDataParameter[] dbParams = null;
				// Six bindings at fixed indexes, matching the six placeholders of the query.
				dbParams = _daoImpl.CreateIDbDataParameter(stmt, 6);

				_daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
				_daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", flExpMm);
				_daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[5], "WGT_GROUP_NBR_IN", weightGroupNo);

				for (int i = 0; i < dbParams.Length; i++)
				{
					stmt.Parameters.Add(dbParams[i]);
				}
				rs = stmt.ExecuteReader();

				// Every qualifying row is mapped, so a later supplement appears alongside the
				// given one for each jurisdiction that has it.
				while (rs.Read())
				{
					WeightDto weightDto = rsToDto(rs);
					arrWgtList.Add(weightDto);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  WeightGroupSelectionDaoSql.fetchWeightForErrorcorrection() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception @ " + (ex)?.ToString());
				throw new Exception("Exception @ WeightGroupSelectionDaoSql.fetchWeightForErrorcorrection() @ " + ex.Message, ex);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (stmt != null) stmt.Dispose();
			}
			arrWgtList.TrimToSize();
			logger.debug("exiting WeightGroupSelectionDaoSql.fetchWeightForErrorcorrection()");

			return (WeightDto[])arrWgtList.ToArray(typeof(WeightDto));
		}
	}
}
