/*
 * Reads, inserts and deletes rows of the MCS_IR_MLG mileage table, keyed by account, fleet, fleet
 * expiry year and month, supplement number and jurisdiction, and maps them into MileageDto objects
 * or, for the fee download, JURISDICTION_DETAILS objects. Each public method follows one pattern:
 * it obtains a connection from the injected IDao, builds a command from one of the static SQL
 * strings or from text assembled during the call, creates exactly as many parameters as the text
 * has placeholders, executes it, and maps each row with rsToDto or a sibling mapper. Every call
 * gets and closes its own connection and command in finally, so calls share nothing but the IDao
 * and logger set by the constructor. On failure a method logs its arguments and throws a new
 * Exception that wraps the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements MileageDao on top of BasicDao. Every statement goes through _daoImpl, which
    /// supplies connections, commands, parameter objects and the typed column readers such as
    /// getIntValue and getStringValue, so this class holds only SQL text and mapping code.
    /// </summary>
    public class MileageDaoSql : BasicDao, MileageDao
    {
        #region SQL

        private static String SQL_INS_MILEAGE = @" INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_MLG(       
                   ACCOUNT_NBR,                          
                   FL_NBR,                               
                   FL_EXP_CCYY,                          
                   FL_EXP_MM,                            
                   JUR,                                  
                   MLG,                                  
                   MLG_PERCENT,                           
                   MLG_PLAN_F,                           
                   MLG_EFF_CCYY,                         
                   MLG_EFF_MM,                           
                   SUP_NBR,                              
                   MLG_TYPE_IND,                         
                   LAST_UPD_TS,                          
                   LAST_UPD_USERID,
                   OFFICE_ID,WORKSTATION_ID)                      
             VALUES(                                     
                   @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@JUR_IN,
				@MLG_IN,
				@PERCENT1_IN,
				@MLG_PLAN_F_IN,
				@MLG_EFF_CCYY_IN,
				@MLG_EFF_MM_IN,
				@SUP_NBR_IN,
				@MLG_TYPE_IND_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// Returns rows for one account, fleet, expiry year and month whose SUP_NBR is at or below
        /// the given number. With supplements 0, 1 and 2 stored and 1 passed, the rows of
        /// supplements 0 and 1 come back, so one jurisdiction can appear once per supplement. There
        /// is no ORDER BY, so row order is up to the database.
        /// </summary>
        private static String SQL_GET_MILEAGE_FOR = @"SELECT *                                   
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                          
               WHERE                                                   
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN AND                   
                   FL_NBR = @FL_NBR_IN AND                             
                   FL_EXP_CCYY = @FL_EXP_CCYY_IN AND                   
                   FL_EXP_MM = @FL_EXP_MM_IN AND                       
                   SUP_NBR <= @SUP_NBR_IN";

        /// <summary>
        /// Matches one jurisdiction of a fleet year and month but does not fix a supplement, so
        /// several rows can match. fetchMileage keeps only the first row it reads.
        /// </summary>
        private static String SQL_FETCH_MILEAGE = @" SELECT *                                 
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                          
               WHERE                                                   
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN AND                   
                   FL_NBR = @FL_NBR_IN AND                             
                   JUR = @JUR_IN AND                                   
                   FL_EXP_CCYY = @FL_EXP_CCYY_IN AND                   
                   FL_EXP_MM = @FL_EXP_MM_IN";

        private static String SQL_FETCH_MILEAGE_DTO_OLD = @" SELECT *                                 
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                         
               WHERE                                                  
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN AND                  
                   FL_NBR = @FL_NBR_IN AND                            
                   FL_EXP_CCYY = @FL_EXP_CCYY_IN AND                  
                   FL_EXP_MM = @FL_EXP_MM_IN AND                      
                   ORDER BY JUR ASC";

        /// <summary>
        /// Joins each mileage row to the jurisdiction code table. Only jurisdictions flagged
        /// IRP_JUR_F = 'Y' are kept, and each is matched only to its code row with the latest
        /// JUR_SRVC_TS, so older service versions of a jurisdiction do not multiply the mileage
        /// rows. Mileage rows whose jurisdiction has no code row drop out because this is an inner
        /// join. Results sort by COUNTRY_CODE_IND descending, then by jurisdiction ascending.
        /// </summary>
        private static String SQL_FETCH_MILEAGE_DTO = @" SELECT  a.*                                    
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG a, " + SCHEMA_TRANS + @". CD_JUR b 
               WHERE                                                      
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                          
                   AND FL_NBR = @FL_NBR_IN                                
                   AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                      
                   AND FL_EXP_MM = @FL_EXP_MM_IN                          
                   AND a.JUR = b.JUR                                      
                   AND b.IRP_JUR_F ='Y'                                   
                   AND b.JUR_SRVC_TS IN                                   
                           (SELECT MAX(JUR_SRVC_TS)                       
                           FROM " + SCHEMA_TRANS + @".CD_JUR                     
                           WHERE                                          
                               JUR = b.JUR)                               
                           ORDER BY b.COUNTRY_CODE_IND desc,              
                                    a.JUR asc";
        /// <summary>
        /// Deletes every jurisdiction row of one supplement for a fleet year and month, leaving the
        /// other supplements untouched.
        /// </summary>
        private static String SQL_DELETE_MILEAGE = @" DELETE                                             
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                       
                 WHERE                                                
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                  
                       AND FL_NBR = @FL_NBR_IN                        
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN              
                       AND FL_EXP_MM = @FL_EXP_MM_IN                  
                       AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Totals MLG over the jurisdictions of one supplement. Grouping by the full key the WHERE
        /// clause already fixes yields at most one row, and none when nothing matches, which
        /// fetchMileageSum turns into 0.
        /// </summary>
        private static String SQL_FETCH_MILEAGE_SUM = @" SELECT SUM(MLG) AS SUMOFMI                         
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                       
                 WHERE                                                
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                  
                       AND FL_NBR = @FL_NBR_IN                        
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN              
                       AND FL_EXP_MM = @FL_EXP_MM_IN                  
                       AND SUP_NBR= @SUP_NBR_IN                       
                 GROUP BY                                             
                       ACCOUNT_NBR,                                   
                       FL_NBR,                                        
                       FL_EXP_CCYY,                                   
                       FL_EXP_MM,                                     
                       SUP_NBR";

        /// <summary>
        /// Same filter as SQL_GET_MILEAGE_FOR, including the rule that SUP_NBR is at or below the
        /// given number; getMileageDtoFor runs this one.
        /// </summary>
        private static String SQL_MILEAGE_DTO_FOR = @" SELECT *                                 
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                          
               WHERE                                                   
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                       
                   AND FL_NBR = @FL_NBR_IN                             
                   AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                   
                   AND FL_EXP_MM = @FL_EXP_MM_IN                       
                   AND SUP_NBR <= @SUP_NBR_IN";

        /// <summary>
        /// Every row of a fleet year and month, across all supplements, jurisdictions and mileage
        /// types, with no further filter.
        /// </summary>
        private static String SQL_GET_MILEAGE_FOR_FLEET = @"SELECT *                                   
           FROM " + SCHEMA_TRANS + @".MCS_IR_MLG  M
       WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
       AND FL_NBR = @FL_NBR_IN
       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
       AND FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Returns the same rows as SQL_GET_MILEAGE_FOR_FLEET. getMileageDtosForFleet appends a
        /// MLG_TYPE_IND condition to this text, so it must keep ending inside the WHERE chain where
        /// another AND clause can follow.
        /// </summary>
        private static String SQL_GET_MILEAGE_FOR_FLEET_DISTANCE = @"SELECT *                                   
           FROM " + SCHEMA_TRANS + @".MCS_IR_MLG  M
       WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
       AND FL_NBR = @FL_NBR_IN
       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
       AND FL_EXP_MM = @FL_EXP_MM_IN ";


        /// <summary>
        /// Picks the latest expiry year at or below the given one that has any mileage row for the
        /// account and fleet. It then returns that year's rows of every month and supplement,
        /// except those with MLG_TYPE_IND 'N'. For example, with rows for years Y-2 and Y+1 and Y
        /// passed, year Y-2 is chosen. The subquery does not exclude 'N', so if the chosen year
        /// holds only 'N' rows the result is empty and no earlier year is tried. The subquery has
        /// its own parameter names, so account and fleet are bound twice.
        /// </summary>
        private static String SOL_FETCH_MILEAGE_DETAILS = @" SELECT *                                  
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                         
               WHERE                                                  
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                   AND FL_NBR = @FL_NBR_IN                            
                   AND MLG_TYPE_IND != 'N'                             
                   AND FL_EXP_CCYY =                                  
                       (SELECT MAX(FL_EXP_CCYY)                       
                       from " + SCHEMA_TRANS + @".MCS_IR_MLG                 
                       WHERE                                          
                           ACCOUNT_NBR = @ACCOUNT_NBR2_IN             
                           AND FL_NBR = @FL_NBR2_IN                   
                           AND FL_EXP_CCYY <= @FL_EXP_CCYY_IN )";

        /// <summary>
        /// Same year selection as SOL_FETCH_MILEAGE_DETAILS, but rows of every MLG_TYPE_IND are
        /// kept, including 'N'.
        /// </summary>
        private static String SOL_FETCH_MILEAGE_DETAILS_AUDIT = @" SELECT *                                  
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                         
               WHERE                                                  
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                   AND FL_NBR = @FL_NBR_IN                            
                   AND FL_EXP_CCYY =                                  
                       (SELECT MAX(FL_EXP_CCYY)                       
                       from " + SCHEMA_TRANS + @".MCS_IR_MLG                 
                       WHERE                                          
                           ACCOUNT_NBR = @ACCOUNT_NBR2_IN             
                           AND FL_NBR = @FL_NBR2_IN                   
                           AND FL_EXP_CCYY <= @FL_EXP_CCYY_IN )";

        /// <summary>
        /// All rows of one expiry year, whatever the month or supplement, ordered by jurisdiction.
        /// </summary>
        private static String SOL_FETCH_MILEAGE_INFORMATION = @" SELECT *                                   
               FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                          
               WHERE                                                   
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                       
                   AND FL_NBR = @FL_NBR_IN                             
                   AND FL_EXP_CCYY= @FL_EXP_CCYY_IN order by JUR";

        /// <summary>
        /// Description - Delete a record from DB corresponding to Account Nbr, Fleet Nbr, fleet expire yr, fleet expire month, jur
        /// </summary>
        private static String SQL_DELETE_MILEAGE_FOR_JUR = @" DELETE                                                 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                           
                 WHERE                                                    
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                       AND FL_NBR = @FL_NBR_IN                            
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                  
                       AND FL_EXP_MM = @FL_EXP_MM_IN                      
                       AND SUP_NBR = @SUP_NBR_IN                          
                       AND JUR = @JUR_IN";

        /// <summary>
        /// Drops the SUP_NBR condition of SQL_DELETE_MILEAGE_FOR_JUR, so the jurisdiction is
        /// removed from every supplement of the fleet year and month in one statement.
        /// </summary>
        private static String SQL_DELETE_MILEAGE_FOR_JUR_WITHOUT_SUPPNO = @" DELETE                                                 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                           
                 WHERE                                                    
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                       AND FL_NBR = @FL_NBR_IN                            
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                  
                       AND FL_EXP_MM = @FL_EXP_MM_IN                         
                       AND JUR = @JUR_IN";

        /// <summary>
        /// Rows of every supplement for a fleet year and month, with no jurisdiction or type filter
        /// and no stated order.
        /// </summary>
        private static String SQL_FETCH_MILEAGE_DTO_FOR_AUDIT = @" SELECT *                                    
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                           
                 WHERE                                                    
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                       AND FL_NBR = @FL_NBR_IN                            
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                  
                       AND FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Counts rows for the jurisdiction in any expiry year strictly below the given one, across
        /// all months and supplements. Only the column side is upper-cased, so the bound value must
        /// already be upper case: a stored 'ab' matches 'AB', and a bound 'ab' never matches
        /// anything.
        /// </summary>
        private static String SQL_EXISTS_JURIS_PREVIOUS_YEAR = @" SELECT                                                    
                   COUNT(*) AS CNT                                       
             FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                              
             WHERE                                                       
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                         
                   AND FL_NBR = @FL_NBR_IN                               
                   AND UPPER(JUR) = @JUR_IN                              
                   AND FL_EXP_CCYY < @FL_EXP_CCYY_IN";

        /// <summary>
        /// Same count with no year limit, so a row in any expiry year makes it nonzero. The
        /// upper-case rule for the bound value applies here too.
        /// </summary>
        private static String SQL_EXISTS_JURIS_IN_YEAR = @" SELECT                                                    
                   COUNT(*) AS CNT                                       
             FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                              
             WHERE                                                       
                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                         
                   AND FL_NBR = @FL_NBR_IN                               
                   AND UPPER(JUR) = @JUR_IN ";

        //Changes for supplemental changes
        private static String SQL_SELECT_MILEAGE_SUPP = @" SELECT *                                 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                           
                 WHERE                                                    
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                      
                       AND FL_NBR = @FL_NBR_IN                            
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                  
                       AND FL_EXP_MM = @FL_EXP_MM_IN                      
                       AND SUP_NBR = @SUP_NBR_IN";

        //Changes for supplemental changes
        private static String SQL_SELECT_MILEAGE_SUPP_FOR_AUDIT = @" SELECT                                                   
                       DISTINCT(SUP_NBR)                                    
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                             
                 WHERE                                                      
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                        
                       AND FL_NBR = @FL_NBR_IN                              
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                    
                       AND FL_EXP_MM = @FL_EXP_MM_IN";

        //Changes for supplemental changes
        private static String SQL_SELECT_JUR_FOR_AUDIT = @" SELECT                                                   
                       DISTINCT(JUR)                                    
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG                             
                 WHERE                                                      
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN                        
                       AND FL_NBR = @FL_NBR_IN                              
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN";
        #endregion SQL

        /// <summary>
        /// Stores the IDao that every method uses for connections and column reads, then creates
        /// the logger. _isInitialized is set only after both are assigned.
        /// </summary>
        public MileageDaoSql(IDao daoImpl) : base()
        {
            _daoImpl = daoImpl;

            logger = new AppLogger(typeof(MileageDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from the DTO and reads nothing back. Any database error, such as a
        /// rejected row, comes out as the wrapped exception from the catch below.
        /// </summary>
        public void setMileage(MileageDto mileageDto)
        {
            logger.debug("Entering MileageDaoSql.setMileage()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The command text is the fixed insert; setStatement then adds its parameters
                // before it runs.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_INS_MILEAGE);
                // A null method name selects the only branch in setStatement that binds
                // parameters. Any other value would leave the command with none, and the insert
                // would fail for unbound placeholders.
                setStatement(null, pStmt, mileageDto);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line includes the DTO's values through SerializationUtil.InvokeMethods
                // so the failing row can be seen. The new exception keeps e as its inner exception
                // for the caller.
                logger.fatal("Exception in  MileageDaoSql.setMileage()-Data[" + SerializationUtil.InvokeMethods(mileageDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.setMileage() @ " + e.Message, e);
            }
            finally
            {
                // The connection belongs to this call alone, so it is closed here whether the
                // insert succeeded or threw.
                if (conn != null) conn.Close();
                if (pStmt != null) pStmt.Dispose();
            }

            logger.debug("Exiting MileageDaoSql.setMileage()");
        }

        /// <summary>
        /// Returns the rows of every supplement up to suppNbr as an array. The array is empty,
        /// never null, when nothing matches, because errors are rethrown instead of returned.
        /// </summary>
        public MileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr)
        {
            logger.debug("Entering MileageDaoSql.getMileageFor()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            ArrayList arr = new ArrayList();
            // _searchData serves only to put the arguments into the failure log; it is not used to
            // build the query.
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountnumber", accountnumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetYear", fleetYear);
            _searchData.Add("fleetMonth", fleetMonth);
            _searchData.Add("suppNbr", suppNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MILEAGE_FOR);
                // The parameter count must equal the placeholders in SQL_GET_MILEAGE_FOR, and the
                // parameters are populated in the order the placeholders appear in the SQL text.
                // Keep both in step when editing either.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNbr);

                // Parameters are attached only after all are populated, so every one is complete
                // by the time the command holds it.
                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each row goes through rsToDto, so every column that method reads must be
                    // present in the SELECT * result.
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageFor() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageFor() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            // TrimToSize only shrinks the list's spare capacity. The typed ToArray below is what
            // gives callers a MileageDto[] instead of object[].
            arr.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageFor()");
            return (MileageDto[])arr.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Returns the first matching row as a DTO, or null when none matches. The query neither
        /// fixes a supplement nor orders its rows, so when several supplements hold the
        /// jurisdiction, which one comes back is up to the database.
        /// </summary>
        public MileageDto fetchMileage(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur)
        {
            logger.debug("Entering MileageDaoSql.fetchMileage()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            MileageDto _mileageDto = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountnumber", accountnumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetYear", fleetYear);
            _searchData.Add("fleetMonth", fleetMonth);
            _searchData.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MILEAGE);
                // JUR_IN is third in SQL_FETCH_MILEAGE, so it is third here as well, ahead of the
                // year and month.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_MM_IN", fleetMonth);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }

                rs = pStmt.ExecuteReader();
                // There is only one Read, so any further matching rows are left unread when the
                // reader closes.
                if (rs.Read())
                {
                    _mileageDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.fetchMileage() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.fetchMileage() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.fetchMileage()");
            return _mileageDto;
        }

        /// <summary>
        /// Returns the fleet year and month rows that pass the jurisdiction filter of
        /// SQL_FETCH_MILEAGE_DTO, sorted by country code descending and then by jurisdiction. An
        /// empty array means no row matched.
        /// </summary>
        public MileageDto[] searchMileageForRenewal(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm)
        {
            logger.debug("entering MileageDaoSql.searchMileageForRenewal()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            ArrayList arr = new ArrayList();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("carrierAcNbr", carrierAcNbr);
            _searchData.Add("fleetNbr", fleetNbr);
            _searchData.Add("fleetCcYy", fleetCcYy);
            _searchData.Add("fleetMm", fleetMm);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MILEAGE_DTO);
                // Four parameters, one for each placeholder on the mileage side; the jurisdiction
                // code side of the query takes none.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMm);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                // Rows come back with a.* columns only, so rsToDto sees a full mileage row with
                // nothing from the code table.
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.searchMileageForRenewal() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.searchMileageForRenewal() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            arr.TrimToSize();
            logger.debug("exiting MileageDaoSql.searchMileageForRenewal()");
            return (MileageDto[])arr.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Removes every jurisdiction row for one supplement. Deleting nothing raises no error,
        /// since the row count from ExecuteNonQuery is not checked.
        /// </summary>
        public void deleteMileageFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering MileageDaoSql.deleteMileageFor()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);
            _searchData.Add("fleetExpMonth", fleetExpMonth);
            _searchData.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MILEAGE);
                // Five placeholders in SQL_DELETE_MILEAGE, with SUP_NBR last, matching the order
                // of the populate calls below.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNo);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the key that was being deleted, then rethrows with the original as inner
                // exception so the caller can see the cause.
                logger.fatal("Exception occured in MileageDaoSql.deleteMileageFor()-Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] @" + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.deleteMileageFor() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.deleteMileageFor()");
        }

        /// <summary>
        /// Returns the MLG total for one supplement, or 0 when no row matches, because sum keeps
        /// its initial value when Read finds nothing. For jurisdiction rows of 1200 and 800 miles
        /// the result is 2000.
        /// </summary>
        public int fetchMileageSum(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNo)
        {
            logger.debug("Entering MileageDaoSql.fetchMileageSum()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            int sum = 0;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountnumber", accountnumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetYear", fleetYear);
            _searchData.Add("fleetMonth", fleetMonth);
            _searchData.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MILEAGE_SUM);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNo);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                if (rs.Read())
                {
                    // SUMOFMI is the alias set in SQL_FETCH_MILEAGE_SUM; renaming it there means
                    // renaming it here too.
                    sum = _daoImpl.getIntValue(rs, "SUMOFMI");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.fetchMileageSum() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.fetchMileageSum() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.fetchMileageSum()");
            return sum;
        }

        /// <summary>
        /// Returns rows of all supplements up to supp_Nbr through SQL_MILEAGE_DTO_FOR, whose filter
        /// is the same as getMileageFor's. An empty array results when none match.
        /// </summary>
        public MileageDto[] getMileageDtoFor(int account_Nbr,
                                             short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            logger.debug("Entering MileageDaoSql.getMileageDtoFor()");
            ArrayList mileages = new ArrayList();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("account_Nbr", account_Nbr);
            _searchData.Add("fleet_Nbr", fleet_Nbr);
            _searchData.Add("fleet_Exp_CcYy", fleet_Exp_CcYy);
            _searchData.Add("fleet_Exp_Mm", fleet_Exp_Mm);
            _searchData.Add("supp_Nbr", supp_Nbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_MILEAGE_DTO_FOR);
                // Five slots, filled in the placeholder order of SQL_MILEAGE_DTO_FOR, with
                // SUP_NBR_IN last for the at-or-below comparison.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supp_Nbr);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto mileageDto = rsToDto(rs);
                    if (mileageDto == null) continue;
                    mileages.Add(mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageDtoFor() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageDtoFor() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            mileages.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageDtoFor()");
            return (MileageDto[])mileages.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Returns the rows of the most recent expiry year not after flt_Exp_Yy for the account and
        /// fleet, across all months and supplements, leaving out type 'N'. The array is empty when
        /// no year qualifies or when the chosen year has only 'N' rows.
        /// </summary>
        public MileageDto[] getMileageDetails(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy)
        {
            logger.debug("Entering MileageDaoSql.getMileageDetails()");
            ArrayList mileages = new ArrayList();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("account_Nbr", account_Nbr);
            _searchData.Add("fleet_Nbr", fleet_Nbr);
            _searchData.Add("flt_Exp_Yy", flt_Exp_Yy);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SOL_FETCH_MILEAGE_DETAILS);
                // Five parameters carry three distinct values. Account and fleet are bound once
                // for the outer query and again under the names ending in 2 for the subquery.
                // FL_EXP_CCYY_IN appears only inside the subquery, where it caps the year.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "ACCOUNT_NBR2_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_NBR2_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_CCYY_IN", flt_Exp_Yy);


                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto mileageDto = rsToDto(rs);
                    if (mileageDto == null) continue;
                    mileages.Add(mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageDetails() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageDetails() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            mileages.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageDetails()");
            return (MileageDto[])mileages.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Same year selection and binding as getMileageDetails, but
        /// SOL_FETCH_MILEAGE_DETAILS_AUDIT keeps rows of every mileage type, so a year holding only
        /// 'N' rows still returns them.
        /// </summary>
        public MileageDto[] getMileageDetailsForAudit(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy)
        {
            logger.debug("Entering MileageDaoSql.getMileageDetailsForAudit()");
            ArrayList mileages = new ArrayList();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("account_Nbr", account_Nbr);
            _searchData.Add("fleet_Nbr", fleet_Nbr);
            _searchData.Add("flt_Exp_Yy", flt_Exp_Yy);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SOL_FETCH_MILEAGE_DETAILS_AUDIT);
                // The subquery's own names ACCOUNT_NBR2_IN and FL_NBR2_IN again take the same
                // account and fleet values as the outer query.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "ACCOUNT_NBR2_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_NBR2_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "FL_EXP_CCYY_IN", flt_Exp_Yy);


                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto mileageDto = rsToDto(rs);
                    if (mileageDto == null) continue;
                    mileages.Add(mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageDetailsForAudit() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageDetailsForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            mileages.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageDetailsForAudit()");
            return (MileageDto[])mileages.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Returns every row of one expiry year, all months and supplements, sorted by
        /// jurisdiction. A jurisdiction appears once for each month and supplement that holds it.
        /// </summary>
        public MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy)
        {
            logger.debug("Entering MileageDaoSql.getMileageInformation()");
            ArrayList mileages = new ArrayList();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("account_Nbr", account_Nbr);
            _searchData.Add("fleet_Nbr", fleet_Nbr);
            _searchData.Add("flt_Exp_Yy", flt_Exp_Yy);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SOL_FETCH_MILEAGE_INFORMATION);
                // Three placeholders: no month or supplement is bound, which is what widens the
                // result to the whole year.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, 3);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", flt_Exp_Yy);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto mileageDto = rsToDto(rs);
                    if (mileageDto == null) continue;
                    mileages.Add(mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageInformation() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageInformation() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            mileages.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageInformation()");
            return (MileageDto[])mileages.ToArray(typeof(MileageDto));
        }


        /// <summary>
        /// Searches mileage rows joined to their fleet rows, with optional filters. Each numeric
        /// argument above zero, and a regName other than "", adds one AND condition. With every
        /// number zero or less and an empty name, the whole join is returned.
        /// </summary>
        public MileageDto[] getMileageInfo(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, int tin, string regName, int usdotno)
        {
            logger.debug("Entering MileageDaoSql.getMileageInfo()");
            ArrayList mileages = new ArrayList();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            // The join matches account, fleet and expiry year but not month, so fleet rows of
            // other months in the same year also pair up unless the month filter is given. Each
            // mileage row yields its own result row, so one fleet can appear many times.
            string query = @" SELECT                                                     
                       B.ACCOUNT_NBR,                                         
                       B.FL_NBR,                                              
                       B.FL_EXP_CCYY,                                         
                       B.FL_EXP_MM,                                           
                       B.REGISTRANT_NAME,
                       A.OFFICE_ID
                 FROM " + SCHEMA_TRANS + @".MCS_IR_MLG A, " + SCHEMA_TRANS + @".MCS_IR_FL B 
                 WHERE                                                        
                       B.ACCOUNT_NBR = A.ACCOUNT_NBR                          
                       AND A.FL_NBR = B.FL_NBR                                
                       AND A.FL_EXP_CCYY = B.FL_EXP_CCYY";
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("account_Nbr", account_Nbr);
            _searchData.Add("fleet_Nbr", fleet_Nbr);
            _searchData.Add("flt_Exp_Yy", flt_Exp_Yy);
            _searchData.Add("flt_Exp_Mnt", flt_Exp_Mnt);
            _searchData.Add("tin", tin);
            _searchData.Add("regName", regName);
            _searchData.Add("usdotno", usdotno);
            try
            {
                // cntr counts the conditions added so the parameter array can be sized exactly.
                // For account_Nbr 5 and tin 7, with everything else zero or empty, cntr ends at 2
                // and the query gains the ACCOUNT_NBR and TIN clauses.
                int cntr = 0;
                if (account_Nbr > 0)
                {
                    query = query + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    cntr++;
                }
                if (fleet_Nbr > 0)
                {
                    query = query + " AND A.FL_NBR = @FL_NBR_IN ";
                    cntr++;
                }
                if (flt_Exp_Yy > 0)
                {
                    query = query + " AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ";
                    cntr++;
                }
                if (flt_Exp_Mnt > 0)
                {
                    query = query + " AND A.FL_EXP_MM = @FL_EXP_MM_IN";
                    cntr++;
                }
                if (tin > 0)
                {
                    query = query + " AND B.TIN = @TIN_IN";
                    cntr++;
                }
                if (regName != "")
                {
                    query = query + " AND B.REGISTRANT_NAME = @REGISTRANT_NAME_IN";
                    cntr++;
                }
                if (usdotno > 0)
                {
                    query = query + " AND B.USDOT_NBR = @USDOT_NBR_IN";
                    cntr++;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, query);
                // The array gets cntr slots, and cntr is then reset to index into it. The tests
                // below must therefore stay identical to the ones above: a test added to only one
                // block leaves a slot unfilled or indexes past the end.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmt, cntr);
                cntr = 0;

                if (account_Nbr > 0)
                {
                    // In the example above, ACCOUNT_NBR_IN fills slot 0 and TIN_IN fills slot 1,
                    // in the same order the clauses were appended to the query.
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "ACCOUNT_NBR_IN", account_Nbr);
                }
                if (fleet_Nbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "FL_NBR_IN", fleet_Nbr);
                }
                if (flt_Exp_Yy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "FL_EXP_CCYY_IN", flt_Exp_Yy);
                }
                if (flt_Exp_Mnt > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "FL_EXP_MM_IN", flt_Exp_Mnt);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "TIN_IN", tin);
                }
                // The same "" comparison as when the query was built, so REGISTRANT_NAME_IN is
                // populated exactly when its clause exists.
                if (regName != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "REGISTRANT_NAME_IN", regName);
                }
                if (usdotno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[cntr++], "USDOT_NBR_IN", usdotno);
                }
                for (int i = 0; i < dbParams.Length; i++)
                {
                    stmt.Parameters.Add(dbParams[i]);
                }
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Rows are mapped with rsToDtos_mileageInquiry because this SELECT returns
                    // only six columns, not the full row that rsToDto reads.
                    MileageDto mileageDto = rsToDtos_mileageInquiry(rs);
                    if (mileageDto == null) continue;
                    mileages.Add(mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageInfo() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageInfo() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            mileages.TrimToSize();
            logger.debug("Exiting MileageDaoSql.getMileageInfo()");
            return (MileageDto[])mileages.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Maps a row of the mileage inquiry result
        /// </summary>       
        private MileageDto rsToDtos_mileageInquiry(IDataReader rs)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDtos_mileageInquiry()");
            MileageDto dto = null;
            if (rs != null)
            {
                dto = new MileageDto();
                // Only the six columns of getMileageInfo's SELECT are read. Jurisdiction, mileage
                // and supplement fields stay at whatever the new DTO starts with.
                dto.setAccountNumber(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                dto.setFleetNumber(_daoImpl.getShortValue(rs, "FL_NBR"));
                dto.setFltExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                dto.setFltExpMonth(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                // The registrant name from the fleet table is stored in the LastUpdUserId field,
                // so callers of getMileageInfo read it from there.
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));

                // OFFICE_ID comes from the mileage row, aliased A in the query, not from the fleet
                // row.
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDtos_mileageInquiry()");
            return dto;
        }

        /// <summary>
        /// Maps all sixteen columns of a full MCS_IR_MLG row. Call it only with a reader positioned
        /// on a row whose SELECT includes every column read here, as the SELECT * and a.* queries
        /// do.
        /// </summary>
        private MileageDto rsToDto(IDataReader rs)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            MileageDto dto = null;
            if (rs != null)
            {
                dto = new MileageDto();
                // Numeric key columns are read with the typed readers matching the DTO setters:
                // int for the account, short for fleet, expiry and supplement.
                dto.setAccountNumber(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
                dto.setFleetNumber(_daoImpl.getShortValue(rs,"FL_NBR"));
                dto.setFltExpYear(_daoImpl.getShortValue(rs,"FL_EXP_CCYY"));
                dto.setFltExpMonth(_daoImpl.getShortValue(rs,"FL_EXP_MM"));
                dto.setJur(_daoImpl.getStringValue(rs,"JUR"));
                // MLG is read as long and MLG_PERCENT as decimal, the same types setStatement
                // sends back on insert.
                dto.setMileageNumber(_daoImpl.getLongValue(rs,"MLG"));
                dto.setMileagePercentage(_daoImpl.getDecimalValue(rs,"MLG_PERCENT"));
                dto.setMileagePlan(_daoImpl.getStringValue(rs,"MLG_PLAN_F"));
                // The effective year and month are read as strings here, while rstoJURISDETAILS
                // reads the same columns as shorts.
                dto.setMileageEffYear(_daoImpl.getStringValue(rs, "MLG_EFF_CCYY"));
                dto.setMileageEffMonth(_daoImpl.getStringValue(rs, "MLG_EFF_MM"));
                dto.setSuppNumber(_daoImpl.getShortValue(rs, "SUP_NBR"));
                dto.setMileageType(_daoImpl.getStringValue(rs, "MLG_TYPE_IND"));
                // MileageTypeString keeps only the first character of MLG_TYPE_IND, so 'E1' and
                // 'E2' both become 'E'. A column text with no characters would make Substring
                // throw, and the calling method's catch would wrap that exception.
                dto.MileageTypeString = _daoImpl.getStringValue(rs, "MLG_TYPE_IND").Substring(0, 1);
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }

            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return dto;
        }

        /// <summary>
        /// Binds the sixteen insert parameters from the DTO when methodName is null and does
        /// nothing otherwise. The names must match SQL_INS_MILEAGE's placeholders one for one, and
        /// the slots follow its VALUES order.
        /// </summary>
        private void setStatement(String methodName, IDbCommand pStmt, MileageDto mileageDto)
        {
            if (methodName == null)
            {
                // Sixteen slots, one per column in SQL_INS_MILEAGE. Adding a column means raising
                // this count and adding a populate call.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 16);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", mileageDto.getAccountNumber());
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", mileageDto.getFleetNumber());
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", mileageDto.getFltExpYear());
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", mileageDto.getFltExpMonth());
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "JUR_IN", mileageDto.getJur());
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "MLG_IN", mileageDto.getMileageNumber());
                // PERCENT1_IN is the placeholder for the MLG_PERCENT column in the insert text.
                _daoImpl.PopulateIDbDataParameter(dbParams[6], "PERCENT1_IN", mileageDto.getMileagePercentage());
                _daoImpl.PopulateIDbDataParameter(dbParams[7], "MLG_PLAN_F_IN", mileageDto.getMileagePlan());
                _daoImpl.PopulateIDbDataParameter(dbParams[8], "MLG_EFF_CCYY_IN", mileageDto.getMileageEffYear());
                _daoImpl.PopulateIDbDataParameter(dbParams[9], "MLG_EFF_MM_IN", mileageDto.getMileageEffMonth());
                _daoImpl.PopulateIDbDataParameter(dbParams[10], "SUP_NBR_IN", mileageDto.getSuppNumber());
                _daoImpl.PopulateIDbDataParameter(dbParams[11], "MLG_TYPE_IND_IN", mileageDto.getMileageType());
                _daoImpl.PopulateIDbDataParameter(dbParams[12], "LAST_UPD_TS_IN", mileageDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbParams[13], "LAST_UPD_USERID_IN", mileageDto.getLastUpdUserId());
                // OFFICE_ID and WORKSTATION_ID have no _IN suffix, matching the last two
                // placeholders of SQL_INS_MILEAGE.
                _daoImpl.PopulateIDbDataParameter(dbParams[14], "OFFICE_ID", mileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[15], "WORKSTATION_ID", mileageDto.WorkStationId);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
            }
        }

        /// <summary>
        /// Delete a record from DB corresponding to Account Nbr, Fleet Nbr, fleet expire yr, fleet expire month, jur        
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="jur"></param>
        public void deleteMileageForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, String jur)
        {
            logger.debug("Entering MileageDaoSql.deleteMileageForJur()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);
            _searchData.Add("fleetExpMonth", fleetExpMonth);
            _searchData.Add("suppNo", suppNo);
            _searchData.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Targets one jurisdiction of one supplement; the other supplements keep their row
                // for that jurisdiction.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MILEAGE_FOR_JUR);
                // Six parameters, with JUR_IN last as it is in SQL_DELETE_MILEAGE_FOR_JUR.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "JUR_IN", jur);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.deleteMileageForJur() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.deleteMileageForJur() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.deleteMileageForJur()");
        }

        /// <summary>
        /// This overload takes no supplement number and removes the jurisdiction from every
        /// supplement of the fleet year and month.
        /// </summary>
        public void deleteMileageForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, String jur)
        {
            logger.debug("Entering MileageDaoSql.deleteMileageForJur()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);
            _searchData.Add("fleetExpMonth", fleetExpMonth);
            _searchData.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MILEAGE_FOR_JUR_WITHOUT_SUPPNO);
                // i advances with each populate call, so the five slots fill in placeholder order.
                // AddRange then attaches them in one call, where other methods use a loop.
                int i = 0;
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "JUR_IN", jur);
                _daoImpl.AddRange(pStmt, dbParams);

                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.deleteMileageForJur() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.deleteMileageForJur() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.deleteMileageForJur()");
        }

        /// <summary>
        /// Returns the rows of every supplement for the fleet year and month, with no jurisdiction
        /// or type filter, in database order, or an empty array when none exist.
        /// </summary>
        public MileageDto[] searchMileageForAudit(int accountNumber, short fleetNbr, short fleetCcYy, short fleetMm)
        {
            logger.debug("entering MileageDaoSql.searchMileageForAudit()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            ArrayList arr = new ArrayList();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNbr", fleetNbr);
            _searchData.Add("fleetCcYy", fleetCcYy);
            _searchData.Add("fleetMm", fleetMm);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MILEAGE_DTO_FOR_AUDIT);
                // Four placeholders in SQL_FETCH_MILEAGE_DTO_FOR_AUDIT, with no supplement
                // parameter.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMm);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.searchMileageForAudit() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.searchMileageForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            arr.TrimToSize();
            logger.debug("exiting MileageDaoSql.searchMileageForAudit()");
            return (MileageDto[])arr.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Checks whether a jurisdiction is present in the previous audit period for a registrant
        /// </summary>
        /// <returns></returns>
        public Boolean existsInPreviousYear(int accountNumber, short currFleetNumber, short curreFleetYear, String jur)
        {
            logger.debug("Entering MileageDaoSql.existsInPreviousYear()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Boolean flag = false;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("currFleetNumber", currFleetNumber);
            _searchData.Add("curreFleetYear", curreFleetYear);
            _searchData.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The query limits only the year, not the month or supplement, so any earlier
                // expiry year that holds the jurisdiction counts.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_EXISTS_JURIS_PREVIOUS_YEAR);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", currFleetNumber);
                // jur is bound as given and compared with UPPER(JUR), so a lower-case argument
                // finds nothing even when the jurisdiction exists.
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", curreFleetYear);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                if (rs.Read())
                {
                    int cnt = _daoImpl.getIntValue(rs, "CNT");
                    // COUNT(*) with no GROUP BY always returns one row, so Read succeeds and flag
                    // is true exactly when at least one row matched.
                    flag = (cnt > 0 ? true : false);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.existsInPreviousYear() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.existsInPreviousYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.existsInPreviousYear()");
            return flag;
        }

        /// <summary>
        /// True when the account and fleet hold the jurisdiction in any expiry year, month or
        /// supplement. jur must be upper case, as in existsInPreviousYear.
        /// </summary>
        public Boolean IsJursAvailable(int accountNumber, short fleetNumber, String jur)
        {
            logger.debug("Entering MileageDaoSql.IsJursAvailable()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Boolean flag = false;
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_EXISTS_JURIS_IN_YEAR);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 3);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "JUR_IN", jur);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                if (rs.Read())
                {
                    // As in existsInPreviousYear, the single count row makes flag true only for a
                    // count of one or more.
                    int cnt = _daoImpl.getIntValue(rs, "CNT");
                    flag = (cnt > 0 ? true : false);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.IsJursAvailable() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.IsJursAvailable() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.IsJursAvailable()");
            return flag;
        }

        /// <summary>
        /// Get all the Mileage DTO's based on the Account Nbr, Fleet Nbr, Fleet Expire year, Fleet expire month and Supp Nbr
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <returns>Array of Millage DTO's</returns>
        public MileageDto[] fetchMileageForSuppNbr(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("entering MileageDaoSql.fetchMileageForSuppNbr()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            ArrayList arr = new ArrayList();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);
            _searchData.Add("fleetExpMonth", fleetExpMonth);
            _searchData.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Matches SUP_NBR exactly, unlike the at-or-below rule of getMileageFor, and
                // returns an empty array when that supplement has no rows.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_MILEAGE_SUPP);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNo);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.fetchMileageForSuppNbr() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.fetchMileageForSuppNbr() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            arr.TrimToSize();
            logger.debug("exiting MileageDaoSql.fetchMileageForSuppNbr()");
            return (MileageDto[])arr.ToArray(typeof(MileageDto));
        }

        /// <summary>
        /// Get all the Mileage Supplemental numbers based on the Account Nbr, Fleet Nbr, Fleet Expire year
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <returns>Array of supplemental numbers</returns>
        public short[] fetchMileageSuppForAudit(int accountNumber, short fleetNumber, short fleetExpYear)
        {
            logger.debug("entering MileageDaoSql.fetchMileageSuppForAudit()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<short> _arr = new List<short>();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();

            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_MILEAGE_SUPP_FOR_AUDIT);
                // SQL_SELECT_MILEAGE_SUPP_FOR_AUDIT has four placeholders while the method takes
                // three values, so the expiry month is bound to the fixed value 12 and only rows
                // with month 12 are considered.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", 12);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // DISTINCT in the query means each supplement number appears once; no order is
                    // requested, so the array order is up to the database.
                    _arr.Add(_daoImpl.getShortValue(rs, "SUP_NBR"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.fetchMileageSuppForAudit() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.fetchMileageSuppForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("exiting MileageDaoSql.fetchMileageSuppForAudit()");
            return _arr.ToArray();
        }

        /// <summary>
        /// Get all the Jurisdictions based on the Account Nbr, Fleet Nbr, Fleet Expire year
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <returns>List of jurisdiction numbers</returns>
        public List<string> fetchjurForAuditupload(int accountNumber, short fleetNumber, short fleetExpYear)
        {
            logger.debug("entering MileageDaoSql.fetchjurForAuditupload()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<string> arr = new List<string>();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();

            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_JUR_FOR_AUDIT);
                // Three placeholders; the query has no month or supplement filter, so the list
                // holds each jurisdiction of the expiry year once.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 3);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetExpYear);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Jurisdiction codes are added as read, without trimming or case change.
                    arr.Add(_daoImpl.getStringValue(rs, "JUR"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.fetchjurForAuditupload() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.fetchjurForAuditupload() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("exiting MileageDaoSql.fetchjurForAuditupload()");
            return arr;
        }

        /// <summary>
        /// Returns one JURISDICTION_DETAILS for each grouped mileage row, carrying its net fee from
        /// MCS_IR_VEH_FEES. A suppNbr of -1 means all supplements; any other value restricts the
        /// rows to that supplement.
        /// </summary>
        public JURISDICTION_DETAILS[] getJurFeesForIrpAuditDownload(int accountNumber, short fleetNumber, short fleetExpYear, short flExpMm, short suppNbr)
        {
            logger.debug("entering MileageDaoSql.getJurFeesForIrpAuditDownload()");
            List<JURISDICTION_DETAILS> _arr = new List<JURISDICTION_DETAILS>();
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            // parameterValue starts at the four key parameters and becomes 5 when the supplement
            // filter is added below.
            int parameterValue = 4;

            string selectQuery = "";
            // The LEFT OUTER JOIN keeps mileage rows that have no fee rows; their sums are NULL,
            // and the CASE turns that into 0. Otherwise JUR_FEES is the fee total minus the credit
            // total: fees 100 and 50 with credits 10 and 0 give 140.
            string selectQueryWithoutSuppNo = @"SELECT M.MLG_TYPE_IND,
                          M.JUR,
                          M.MLG,
                          M.MLG_PERCENT,
                          CASE WHEN SUM(VF.IRP_FEE_M)  IS NULL THEN 0 ELSE SUM(VF.IRP_FEE_M) - SUM(VF.CREDIT_M) END AS JUR_FEES, M.SUP_NBR,M.FL_NBR,M.MLG_EFF_CCYY,M.MLG_EFF_MM,M.FL_EXP_CCYY,M.FL_EXP_MM
                        FROM " + SCHEMA_TRANS + @".MCS_IR_MLG M
                        LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_FEES VF
                        ON (M.ACCOUNT_NBR   = VF.ACCOUNT_NBR
                        AND M.FL_NBR        = VF.FL_NBR
                        AND M.FL_EXP_CCYY   = VF.FL_EXP_CCYY
                        AND M.FL_eXP_MM     = VF.FL_EXP_MM
                        AND M.SUP_NBR       = VF.SUP_NBR
                        AND M.JUR           = VF.JUR)
                        WHERE M.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                        AND M.FL_NBR        = @FL_NBR_IN
                        AND M.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
                        AND M.FL_EXP_MM     = @FL_EXP_MM_IN ";

            // Used when suppNbr is -1. The join drops the SUP_NBR match, so each mileage row pairs
            // with that jurisdiction's fee rows from every supplement of the fleet year and month,
            // and its JUR_FEES totals all of them.
            string selectQueryWithoutSuppNoExcSuppNo = @"SELECT M.MLG_TYPE_IND,
                          M.JUR,
                          M.MLG,
                          M.MLG_PERCENT,
                          CASE WHEN SUM(VF.IRP_FEE_M) IS NULL THEN 0 ELSE SUM(VF.IRP_FEE_M) - SUM(VF.CREDIT_M) END AS JUR_FEES, M.SUP_NBR,M.FL_NBR,M.MLG_EFF_CCYY,M.MLG_EFF_MM,M.FL_EXP_CCYY,M.FL_EXP_MM
                        FROM " + SCHEMA_TRANS + @".MCS_IR_MLG M
                        LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_FEES VF
                        ON (M.ACCOUNT_NBR   = VF.ACCOUNT_NBR
                        AND M.FL_NBR        = VF.FL_NBR
                        AND M.FL_EXP_CCYY   = VF.FL_EXP_CCYY
                        AND M.FL_eXP_MM     = VF.FL_EXP_MM
                        AND M.JUR           = VF.JUR)
                        WHERE M.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                        AND M.FL_NBR        = @FL_NBR_IN
                        AND M.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
                        AND M.FL_EXP_MM     = @FL_EXP_MM_IN ";


            List<short> _arrSuppNbr = new List<short>();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();

            _searchData.Add("accountNumber", accountNumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetExpYear", fleetExpYear);
            _searchData.Add("flExpMm", flExpMm);
            _searchData.Add("suppNbr", suppNbr);

            try
            {
                // Grouping by every selected mileage column, which includes account, fleet,
                // expiry, supplement and jurisdiction, makes the sums per mileage row. Results
                // sort by account, then supplement, jurisdiction and type.
                String groupByClause = @" GROUP BY M.ACCOUNT_NBR,
                          M.JUR,
                          M.MLG_TYPE_IND,
                          M.MLG,
                          M.MLG_PERCENT,M.SUP_NBR,M.FL_NBR,M.MLG_EFF_CCYY,M.MLG_EFF_MM,M.FL_EXP_CCYY,M.FL_EXP_MM
                        ORDER BY M.ACCOUNT_NBR,
                          M.SUP_NBR,
                          M.JUR,
                          M.MLG_TYPE_IND,
                          M.MLG,
                          M.MLG_PERCENT";
                if (suppNbr != -1)
                {
                    // The appended clause follows the trailing space of the base text, and the
                    // GROUP BY text begins with its own space, so the pieces join into valid SQL.
                    selectQuery = selectQueryWithoutSuppNo + "AND M.SUP_NBR       = @SUP_NBR_IN ";
                    parameterValue++;
                }
                else
                {
                    selectQuery = selectQueryWithoutSuppNoExcSuppNo;
                }
                selectQuery += groupByClause;
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, selectQuery);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, parameterValue);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM_IN", flExpMm);
                // Same -1 test as above, so the fifth slot exists exactly when it is filled here.
                if (suppNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR_IN", suppNbr);
                }
                // AddRange attaches all slots at once, four or five depending on the supplement
                // filter.
                _daoImpl.AddRange(pStmt, dbParams);
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each grouped row maps through rstoJURISDETAILS, which reads the JUR_FEES
                    // alias from the SELECT.
                    JURISDICTION_DETAILS jurdtls = rstoJURISDETAILS(rs);
                    _arr.Add(jurdtls);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getJurFeesForIrpAuditDownload() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getJurFeesForIrpAuditDownload() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("exiting MileageDaoSql.getJurFeesForIrpAuditDownload()");
            return _arr.ToArray();
        }

        /// <summary>
        /// Maps one grouped fee row. JURISDICTION_FEES comes from the JUR_FEES alias, DISTANCE from
        /// MLG, and SUPP_NBR is read as a string.
        /// </summary>
        private JURISDICTION_DETAILS rstoJURISDETAILS(IDataReader rs)
        {
            JURISDICTION_DETAILS jurDet = new JURISDICTION_DETAILS();
            jurDet.DISTANCE = _daoImpl.getLongValue(rs, "MLG");
            jurDet.JURISDICTION = _daoImpl.getStringValue(rs, "JUR");
            jurDet.JURISDICTION_FEES = _daoImpl.getDecimalValue(rs, "JUR_FEES");
            jurDet.MILEAGE_TYPE = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
            jurDet.PERCENTAGE = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
            jurDet.SUPP_NBR = _daoImpl.getStringValue(rs, "SUP_NBR");
            // Effective year and month may be NULL in the row. When a column is DBNull the typed
            // reader is not called, and the field keeps whatever value the new object starts with.
            if (!Convert.IsDBNull(rs["MLG_EFF_CCYY"]))
            {
                jurDet.MileageYr = _daoImpl.getShortValue(rs, "MLG_EFF_CCYY");
            }
            if (!Convert.IsDBNull(rs["MLG_EFF_MM"]))
            {
                jurDet.MileageMonth = _daoImpl.getShortValue(rs, "MLG_EFF_MM");
            }
            // Expiry month and year are read without a DBNull check; they are part of every row's
            // key.
            jurDet.FltExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            jurDet.FltExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            return jurDet;
        }

        /// <summary>
        /// Get all the Mileage DTO's based on the Account Nbr, Fleet Nbr, Fleet Expire year and Fleet expire month
        /// </summary>
        /// <returns>List of Mileage DTO's</returns>
        public List<MileageDto> getMaxMileageDtosForFleet(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth)
        {
            logger.debug("Entering MileageDaoSql.getMaxMileageDtosForFleet()");

            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<MileageDto> arr = new List<MileageDto>();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountnumber", accountnumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetYear", fleetYear);
            _searchData.Add("fleetMonth", fleetMonth);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_GET_MILEAGE_FOR_FLEET applies no MAX and no supplement filter, so every row
                // of the fleet year and month is returned, one per jurisdiction and supplement, in
                // database order.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MILEAGE_FOR_FLEET);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMonth);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMaxMileageDtosForFleet() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMaxMileageDtosForFleet() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.getMaxMileageDtosForFleet()");
            return arr;
        }

        // <summary>
        // To Fetch the List of Mileage DTO's for fleet based on  AcNbr, FltNbr, FltExpYr and FltExpMonth
        // </summary>
        // <returns>List of Mileage DTO's</returns>
        public List<MileageDto> getMileageDtosForFleet(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string mileageType)
        {
            logger.debug("Entering MileageDaoSql.getMileageDtosForFleet()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<MileageDto> arr = new List<MileageDto>();
            Dictionary<string, object> _searchData = new Dictionary<string, object>();
            _searchData.Add("accountnumber", accountnumber);
            _searchData.Add("fleetNumber", fleetNumber);
            _searchData.Add("fleetYear", fleetYear);
            _searchData.Add("fleetMonth", fleetMonth);
            // qry starts as the unfiltered fleet query and may gain one mileage-type clause below.
            string qry = SQL_GET_MILEAGE_FOR_FLEET_DISTANCE;
            // ctn stays 4 because the type clauses use literal values, not parameters.
            int ctn = 4;
            try
            {
                // A null, empty or blank mileageType leaves the query unfiltered. 'AT' in any
                // letter case adds MLG_TYPE_IND = 'A', and 'EM' adds the 'E1' and 'E2' types; any
                // other value also leaves the query unfiltered.
                if (mileageType != null && mileageType.Trim() != String.Empty)
                {
                    if (StringUtil.equalsIgnoreCase(mileageType, "AT"))
                    {
                        qry += " and MLG_TYPE_IND = 'A' ";
                    }
                    else if (StringUtil.equalsIgnoreCase(mileageType, "EM"))
                    {
                        qry += " and MLG_TYPE_IND in ('E1','E2') ";
                    }
                }
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, qry);
                // The four key parameters are the same whichever type clause was added, since that
                // clause takes no parameter.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, ctn);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fleetMonth);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    pStmt.Parameters.Add(dbParams[i]);
                }
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Rows map through rsToDto, so each DTO also gets the one-letter
                    // MileageTypeString, such as 'E' for both E1 and E2 rows.
                    MileageDto _mileageDto = rsToDto(rs);
                    arr.Add(_mileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  MileageDaoSql.getMileageDtosForFleet() -Data[" + SerializationUtil.GiveStringOfParas(_searchData) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ MileageDaoSql.getMileageDtosForFleet() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
            }
            logger.debug("Exiting MileageDaoSql.getMileageDtosForFleet()");
            return arr;
        }

    }
}
