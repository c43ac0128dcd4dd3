/*
 * Reads fleet fee data, supplement types and exchange rates from a SQL database, and deletes fee
 * entries, for a fee-calculation flow. Each public method follows one pattern: it opens a
 * connection with getDatabaseConnectionSql, builds a command and fills a parameter array by
 * position, runs the command, maps the rows into DTOs, and releases reader, command and connection
 * through disConnect in a finally block. Most methods pick between an ordinary stored procedure
 * and an audit or error-correction variant that takes an extra corUid input, so the parameter
 * count and the slot of each output parameter depend on the fee computation type.
 * getFleetToFleetInfo calls getOldFleetFee for each transfer row, and getFleetFee may call
 * getOldFleetForCHC, both while the outer reader is still open. Database exceptions are logged and
 * rethrown, and any other exception is replaced by a new Exception whose message names the query.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao , MCSFeeDriverDAO
    {
        private Hashtable rateFeeMap = new Hashtable();

        public ONMCSFeeDriverDAOSql() : base() 
        {
        }

        /// <summary>
        /// Creates nothing; it hands back whatever the static dao field holds, so every caller
        /// shares that one object.
        /// </summary>
        public static ONMCSFeeDriverDAOSql getInstance() 
        {
            return dao;
        }

         /// <summary>
         /// Looks up the exchange rate for a country as of the query's invoice date and returns it
         /// as a double, or 0 when the query returns no row.
         /// </summary>
         public double getExchangeRate(Query query, string countryCode)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader =  null;
            decimal exchangeRate = 0;            
                    
            // These fleet keys only feed the debug log below; only countryCode and the invoice
            // date are bound into the SQL.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getExchangeRate --> (accountNbr : "
                    + accountNbr + " fleetNbr : "
                    + fleetNbr + " flteetExpCCYY : "
                    + flteetExpCCYY + " fleetExpMM : "
                    + fleetExpMM + " supplementNbr : "
                    + supplementNbr + " countrycode : "
                    + countryCode + ")");
            
            try {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandText = GET_EXCHANGE_RATE;
                cmd.CommandType = CommandType.Text;
                // CommandTimeout is in seconds, so 1200 lets the call run for up to twenty
                // minutes; every method in this class uses the same limit.
                cmd.CommandTimeout = 1200;
                
                DbParameter[] parms = new DbParameter[3];
                for ( int i = 0; i < 3 ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
                // The same country code is bound twice under two parameter names because the
                // statement expects both names; both must be set or the command fails for a
                // missing parameter.
                parms[0].ParameterName = this.getParameterString("COUNTRY_CODE_1");
                parms[0].Value = countryCode;
                parms[1].ParameterName = this.getParameterString("COUNTRY_CODE_2");
                parms[1].Value =  countryCode;
                parms[2].ParameterName = this.getParameterString("INVOICE_DATE");
                parms[2].Value = query.getInvoiceDate();
                
                for (int i = 0; i < 3 ; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }

                reader = cmd.ExecuteReader();
            
                // Only the first row is read. If there is none, exchangeRate keeps its initial 0,
                // which the caller receives as a rate of 0.0.
                if (reader!= null && reader.Read()) 
                {
                    // GetDecimal needs a decimal column, and a NULL rate throws. That exception is
                    // not a DbException, so the generic catch below wraps it.
                    exchangeRate = reader.GetDecimal(reader.GetOrdinal("EXCHANGE_RATE"));
                }

                logger.Debug("exchangeRate:" + exchangeRate);
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The new exception's message carries only the SQL text constant. The original
                // exception survives only in the Warn log line above.
                throw new Exception("Exception while executing the query :: " + GET_EXCHANGE_RATE);
            }
            finally 
            {
                disConnect(reader,cmd,con);
            }
                
            // The value is converted from decimal to double on return, which can drop digits
            // beyond double precision.
            return Convert.ToDouble(exchangeRate);
        }

        /// <summary>
        /// Deletes the fee entries for one fleet supplement through one of two stored procedures
        /// and returns the row count that ExecuteNonQuery reports.
        /// </summary>
        public int deleteFeeEntry(int acctNum, int fltNbr, int fltMM, int fltCCYY, int suppNbr, string feeComputationType, int corUid, string vin)
        {
            logger.Debug("ENTRY");
            int rowCnt = 0;
            string deleteSql =null;
            DbConnection con = null;
            DbCommand cmd = null;
            DbParameter[] parms = null;

            // A null vin becomes an empty string so the ordinary procedure always gets a value in
            // slot 7. The audit-style procedure never receives vin.
            if (vin == null)
            {
                vin = "";
            }

            try
            {
                con = getDatabaseConnectionSql();             
                cmd = con.CreateCommand();
                cmd.CommandType =CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;
                // Both branches below use eight parameters. The split changes only the procedure
                // name and which slot holds corUid, the outputs and vin.
                int parmCnt = 0;

            	//If it is Audit type JVU the we need to sue the new SP
                if(StringUtils.equalsIgnoreCaseOr(feeComputationType,
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION,FeeComputationTypes.ERROR_CORRECTION_UNDO }))
                {
                    parmCnt = 8;
                    deleteSql = "dbo.DELETE_FEE_ENTRY_E";
                    cmd.CommandText = deleteSql;
                    parms = new DbParameter[parmCnt];
                }
                else
                {
                    parmCnt = 8;
                    deleteSql = "dbo.DELETE_FEE_ENTRY";
                    cmd.CommandText = deleteSql;
                    parms = new DbParameter[parmCnt];
                }
                
                logger.Debug("Delete Sql = " + deleteSql);
                for ( int i = 0; i < parmCnt ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
            
                // Slots 0 to 4 hold the fleet key, in the same order, for both procedures.
                parms[0].ParameterName = this.getParameterString("accountNbr");
                parms[0].Value = acctNum;
                parms[1].ParameterName = this.getParameterString("fltNbr");
                parms[1].Value = fltNbr;
                parms[2].ParameterName = this.getParameterString("fltExpMM");
                parms[2].Value = fltMM;
                parms[3].ParameterName = this.getParameterString("fltExpCCYY");
                parms[3].Value = fltCCYY;
                parms[4].ParameterName = this.getParameterString("suppNbr");
                parms[4].Value =  suppNbr;
            //If it is Audit type JVU the we need to sue the new SP
                if(StringUtils.equalsIgnoreCaseOr(feeComputationType,
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.ERROR_CORRECTION_UNDO }))
                {
                    // The branch test repeats the one above and must stay identical to it, or a
                    // procedure would be called with the other procedure's layout. corUid is sent
                    // only to DELETE_FEE_ENTRY_E.
                    parms[5].ParameterName = this.getParameterString("corUid");
                    parms[5].Value = corUid;
                    parms[6].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;
                    parms[7].ParameterName = this.getParameterString("OUT_TABLE_NAME");
                    parms[7].Direction = ParameterDirection.Output;
                    parms[7].DbType = DbType.String;
                    // An output string parameter needs an explicit Size for the provider to
                    // allocate its buffer, and here it caps the returned table name at 30
                    // characters.
                    parms[7].Size = 30;
                }
                else
                {            
                    // In this branch the outputs move up one slot and vin goes last.
                    // OUT_TABLE_NAME ends up at index 6 here and at index 7 in the other branch,
                    // and the error message below picks the slot by procedure.
                    parms[5].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;
                    parms[6].ParameterName = this.getParameterString("OUT_TABLE_NAME");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.String;
                    parms[6].Size = 30;
                    parms[7].ParameterName = this.getParameterString("vin");
                    parms[7].Value = vin;
                }
                
                for ( int i = 0; i < parmCnt ; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }               

                // For a stored procedure, ExecuteNonQuery returns the total rows affected as the
                // server reports them, or -1 when the procedure suppresses row counts. The output
                // parameters are not read on success.
                rowCnt = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + rowCnt);

            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The message reads the OUT_TABLE_NAME slot for the procedure that was run. It is
                // null if the failure happened before the parameters were created.
                int tblIdx = "dbo.DELETE_FEE_ENTRY_E".Equals(deleteSql) ? 7 : 6;
                object tableName = (parms != null && parms[tblIdx] != null) ? parms[tblIdx].Value : null;
                throw new Exception("Exception while executing the query :: " + deleteSql + "table_name : " + tableName);
            }
            finally 
            {
                // A null reader is passed because this method runs ExecuteNonQuery and never opens
                // one.
                disConnect(null, cmd, con);
            }
            
            logger.Debug(deleteSql + " :: " + rowCnt);    
            logger.Debug("EXIT");   
            return rowCnt;
        }
        
        /// <summary>
        /// Returns the SUPP_TYPE_I value that the supplement-type procedure reports for the query's
        /// fleet supplement, or null when it returns no rows.
        /// </summary>
        public string getSupType(Query query)
        {
            logger.Debug("ENTRY");
            string suppTypeI = null;
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;      
                    
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = -1;
            

            logger.Debug("getSupType --> (accountNbr : "
                    + accountNbr + " fleetNbr : "
                    + fleetNbr + " flteetExpCCYY : "
                    + flteetExpCCYY + " fleetExpMM : "
                    + fleetExpMM + " supplementNbr : "
                    + supplementNbr + ")");
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;
                
                DbParameter[] parms = null;
                int cnt = 0;
                // Only AUDIT and ERROR_CORRECTION select the E_ procedure here.
                // ERROR_CORRECTION_UNDO takes the ordinary procedure, unlike in deleteFeeEntry.
                if(StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                	new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                {	cmd.CommandText = E_SUP_TYPE_GETINFO;
                	cnt = 7; 
                	parms = new DbParameter[cnt];
                }
                else
                {
                	cmd.CommandText = SUP_TYPE_GETINFO;
                	cnt = 6; 
                	parms = new DbParameter[cnt];
                }
                

                for ( int i = 0; i < cnt ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
                // Parameters are bound by position and name, with the fleet key in slots 0 to 4
                // for both procedures. Keep this order in step with the procedure definitions.
                parms[0].ParameterName = this.getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;
                parms[1].ParameterName = this.getParameterString("fleetNum");
                parms[1].Value = fleetNbr;
                parms[2].ParameterName = this.getParameterString("fleetMonth");
                parms[2].Value = fleetExpMM;
                parms[3].ParameterName = this.getParameterString("fleetCCYY");
                parms[3].Value = flteetExpCCYY;
                parms[4].ParameterName = this.getParameterString("suppNum");
                parms[4].Value = supplementNbr;
                
                // This repeats the procedure choice above and must match it, because slot 5 is
                // corUid in one layout and OUT_SQLCODE in the other.
                if(StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                {
                    parms[5].ParameterName = this.getParameterString("corUid");
                    // corUid comes from the query, so an audit call depends on the caller having
                    // set it.
                    parms[5].Value = query.getCorUid() ;
                    parms[6].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;
                }
                else
                {                    
                    parms[5].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;
                }
                
                for ( int i = 0; i < cnt ; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }                

                reader = cmd.ExecuteReader();
            
                // Every row is read and each one overwrites suppTypeI, so the last row's value is
                // returned. With no rows the result stays null.
                while (reader.Read()&& reader !=null ) 
                {
                    suppTypeI = reader.GetString(reader.GetOrdinal("SUPP_TYPE_I"));                                    
                    logger.Debug("getSupType --> (SUPP_TYPE_I : " + suppTypeI + ")");
                }
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SUP_TYPE_GETINFO);
            }
            finally 
            {
                disConnect(reader,cmd,con);
            }
                
            return suppTypeI;
        }

        /// <summary>
        /// Builds the list of fleets a fleet was transferred from. It returns null when there are
        /// no transfer rows or when any row has fleet number 0.
        /// </summary>
        public FleetToFleetInfo getFleetToFleetInfo(Query query)
        {     
            FleetToFleetInfo f2fInfo = null;
            // One FleetBase is created before the loop. On the audit and error-correction path it
            // is never replaced, so that same empty instance is added once for every row.
            FleetBase oldFleetBase = new FleetBase();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType= CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;
                DbParameter[] parms = null;
                
                int len = 0 ; 
                // AUDIT and ERROR_CORRECTION use E_OLD_FLEET_FEE_INFO with corUid in slot 5 and
                // seven parameters. All other types use OLD_FLEET_FEE_INFO with six.
                if(StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                	new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                { 
                	len = 7;
                	cmd.CommandText =  E_OLD_FLEET_FEE_INFO;
					parms = new DbParameter[len];
                }
                else
				{  len = 6; 
                	cmd.CommandText = OLD_FLEET_FEE_INFO;
					parms = new DbParameter[len];
				}

                for ( int i = 0; i < len ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
                parms[0].ParameterName = this.getParameterString("carrAcctNum");
                parms[0].Value = query.getCarrierAccountNumber();
                parms[1].ParameterName = this.getParameterString("fleetNum");
                parms[1].Value = query.getFleetNumber();
                parms[2].ParameterName = this.getParameterString("fleetMonth");
                parms[2].Value =query.getRegMonth();
                parms[3].ParameterName = this.getParameterString("fleetCCYY");
                parms[3].Value =query.getRegYear();
                parms[4].ParameterName = this.getParameterString("suppNum");
                parms[4].Value =query.getSupplementNumber();
                
                // This must mirror the procedure choice above so that slot 5 gets the input or
                // output parameter that procedure expects.
                if(StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                {
                    parms[5].ParameterName = this.getParameterString("corUid");
                    parms[5].Value = query.getCorUid() ;
                    parms[6].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;
                }
                else
                {                    
                    parms[5].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;
                }
                
                for ( int i = 0; i < len ; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }                

                reader = cmd.ExecuteReader();
            
                while (reader!= null && reader.Read()) 
                {
                    // Columns are read by position as transfer-from account, fleet number, year,
                    // month and supplement. Convert.ToInt32 throws on a NULL value, and the
                    // generic catch wraps that error.
                    int xfrFrm  = Convert.ToInt32(reader.GetValue(0));
                    int fltNbr  = Convert.ToInt32(reader.GetValue(1)); 
                    int fltYY   = Convert.ToInt32(reader.GetValue(2)); 
                    int fltMM   = Convert.ToInt32(reader.GetValue(3)); 
                    int sup     = Convert.ToInt32(reader.GetValue(4));                         

                    logger.Debug("getFleetToFleetInfo --> xfr_frm_flt_nbr : "+ fltNbr  + " YY : "+ fltYY+ " MM :"+ fltMM + " sup : "+sup+"" );                   
                    
                    // Fleet number 0 in any row ends the whole call with null and discards old
                    // fleets already collected. The finally block still releases the reader and
                    // connection.
                    if( fltNbr == 0 )
                    {
                        return null;
                    }
                    
                    // Old fleet details are fetched only outside audit and error correction. The
                    // call passes month before year to match getOldFleetFee's signature, so a row
                    // of 5001, 12, 2024, 6, 3 becomes getOldFleetFee(5001, 12, 6, 2024, 3).
                    if(!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
			                	new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                    	{
                        // Uses the transfer-from account in column 0. It opens a second
                        // connection while this reader is still open.
                        oldFleetBase = getOldFleetFee(xfrFrm, fltNbr, fltMM, fltYY, sup );
                    	}
                    // The result is created on the first usable row, so a procedure that returns
                    // no rows leads to a null return. The new fleet number is taken from the
                    // query, not from the rows.
                    if ( f2fInfo == null ) 
                    {
                        f2fInfo = new FleetToFleetInfo();
                        f2fInfo.setNewFleet(query.getFleetNumber());
                    }
                    
                    // Old fleets are added in the order the procedure returns the rows.
                    f2fInfo.addOldFleet(oldFleetBase);
                }   
                logger.Debug( "FleetToFleetInfo = " + f2fInfo );
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETHNDCLCJVINFO);
            }
            finally 
            {
                disConnect(reader,cmd,con);
            }
            logger.Debug("EXIT"); 
            return f2fInfo;
        }

        /// <summary>
        /// Loads carrier type, commodity class, effective dates and the Wyoming intrastate flag of
        /// one fleet supplement into a FleetBase.
        /// </summary>
        public FleetBase getOldFleetFee(int acNbr,int fltNbr,int expMM,int expCCYY,int supNbr)
        {
            logger.Debug("ENTRY");
            // This object is returned even when no row is found, so callers get an instance whose
            // fields were never set from the database instead of null.
            FleetBase oldFleetBase = new FleetBase();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            
            logger.Debug("getOldFleetFee input  --> (XFR_FRM_ACCT_NBR : "+ acNbr+ 
            		" XFR_FRM_FLT_NBR : "+ fltNbr+
            		" XFR_FRM_FLT_CCYY : "+expCCYY+
            		" XFR_FRM_FLT_MM : "+expMM+
            		" XFR_FRM_SUPP_NBR : "+supNbr+")");
            
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandText = FLEET_FEE_INFO;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;
                // Always uses FLEET_FEE_INFO with six parameters and no corUid, whatever the
                // caller's fee computation type.
                DbParameter[] parms = new DbParameter[6];
                for ( int i = 0; i < 6 ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
                parms[0].ParameterName = this.getParameterString("carrAcctNum");
                parms[0].Value = acNbr;
                parms[1].ParameterName = this.getParameterString("fleetNum");
                parms[1].Value = fltNbr;
                parms[2].ParameterName = this.getParameterString("fleetMonth");
                parms[2].Value = expMM;
                parms[3].ParameterName = this.getParameterString("fleetCCYY");
                parms[3].Value = expCCYY;
                parms[4].ParameterName = this.getParameterString("suppNum");
                parms[4].Value = supNbr;
                
                parms[5].ParameterName = this.getParameterString("OUT_SQLCODE");
                parms[5].Direction = ParameterDirection.Output;
                parms[5].DbType = DbType.Int32;

                for ( int i = 0; i < 6 ; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }
                
                reader = cmd.ExecuteReader();
            
                // Each row overwrites the same object, so when several rows come back the last one
                // wins.
                while (reader != null && reader.Read()) 
                {
                    // GetString and GetDateTime throw on NULL, so these columns must be non-null
                    // in every row. The error is wrapped by the generic catch.
                    String fltCarrierTypeI = reader.GetString(reader.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    oldFleetBase.setCarrierType(fltCarrierTypeI);
                    String commodityClassI = reader.GetString(reader.GetOrdinal("COMMODITY_CLASS_I"));
                    oldFleetBase.setCommadityClass(commodityClassI);
                    DateTime suppEffD = reader.GetDateTime(reader.GetOrdinal("SUPP_EFF_D"));
                    oldFleetBase.setEffectiveDate(suppEffD);
                    // Total travel is reset to 0. The fleet number, expiry and supplement are
                    // copied from the arguments rather than the row, and acNbr is used only to
                    // select and log.
                    oldFleetBase.setTotalTravel(0);
                    String wyIntraStF = reader.GetString(reader.GetOrdinal("WY_INTRA_ST_F"));
                    oldFleetBase.setWyIntraStF(wyIntraStF);
                    oldFleetBase.setFleetNumber(fltNbr);
                    oldFleetBase.setFleetExpiryYear(expCCYY);
                    oldFleetBase.setFleetExpiryMonth(expMM);
                    oldFleetBase.setSupplementNumber(supNbr);
                    
                    // FL_EFF_DT is read only when checkIfExists reports the column, so a result
                    // set without it still maps.
                    if(checkIfExists(reader,"FL_EFF_DT"))
                        oldFleetBase.FleetEffectiveDate = reader.GetDateTime(reader.GetOrdinal("FL_EFF_DT"));

                    logger.Debug("getOldFleetFee -->  (XFR_FRM_ACCT_NBR : "+ acNbr+ 
                    		" XFR_FRM_FLT_NBR : "+ fltNbr+
                    		" XFR_FRM_FLT_CCYY : "+expCCYY+
                    		" XFR_FRM_FLT_MM : "+expMM+
                    		" XFR_FRM_SUPP_NBR : "+supNbr+
                    		" FLT_CARRIER_TYPE_I : "+fltCarrierTypeI+
                    		" COMMODITY_CLASS_I : "+commodityClassI+
                    		" SUPP_EFF_D : "+suppEffD+
                    		" WY_INTRA_ST_F : "+wyIntraStF+")");
                }
                
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally 
            {
                disConnect(reader,cmd,con);
            }
                
            logger.Debug("getOldFleetFee Before return --> oldFleetBase : "+ oldFleetBase);            
            return oldFleetBase;
        }

        
        
        /// <summary>
        /// Loads the current fleet's fee attributes and supplement type into a FleetFee, and fills
        /// the old fleet for change-carrier-type supplements or from the query.
        /// </summary>
        public FleetFee getFleetFee(Query query)
        {
            logger.Debug("ENTRY");
            // Both objects are created up front, so a procedure that returns no rows still yields
            // a FleetFee, just without a new fleet.
            FleetFee fleetFeeInfo = new FleetFee();
            FleetBase newFleetBase = new FleetBase();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            int rowCnt = -1;
            
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();
            

            logger.Debug("getFleetFee --> (accountNbr : "
                    + accountNbr + " fleetNbr : "
                    + fleetNbr + " flteetExpCCYY : "
                    + flteetExpCCYY + " fleetExpMM : "
                    + fleetExpMM + " supplementNbr : "
                    + supplementNbr + ")");
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;
                DbParameter[] parms = null;
                int parmLen = 0;
                // The procedure is chosen three ways: E_FLEET_FEE_INFO_CHC for audit or error
                // correction with a CHANGE_CARRIER_TYPE supplement, E_FLEET_FEE_INFO for other
                // audit or error-correction calls, and FLEET_FEE_INFO with six parameters for
                // everything else.
                if ( StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}) )
                {
                    // The change-carrier variant is chosen from the supplement type the caller set
                    // on the query, before any row is read.
                    if(StringUtils.equalsIgnoreCase(query.getSupplementType(),SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {	parmLen = 7;
                        cmd.CommandText = E_FLEET_FEE_INFO_CHC;
                        parms = new DbParameter[parmLen];
                    }
                    else
                    { 	parmLen = 7;
                        cmd.CommandText = E_FLEET_FEE_INFO ;
                        parms = new DbParameter[parmLen];
                    }
                }
                else
                {	parmLen = 6; 
				cmd.CommandText = FLEET_FEE_INFO;
                    parms = new DbParameter[parmLen];
                }
                
               

                for ( int i = 0; i < parmLen ; i++ ) 
                {
                    parms[i] = cmd.CreateParameter();
                }
                parms[0].ParameterName = this.getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;
                parms[1].ParameterName = this.getParameterString("fleetNum");
                parms[1].Value =  fleetNbr;
                parms[2].ParameterName = this.getParameterString("fleetMonth");
                parms[2].Value =  fleetExpMM;
                parms[3].ParameterName = this.getParameterString("fleetCCYY");
                parms[3].Value =  flteetExpCCYY;
                parms[4].ParameterName = this.getParameterString("suppNum");
                parms[4].Value = supplementNbr;
                
                if ( StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new String[]{FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION}))
                {
                    // Both audit sub-branches bind the same seven-slot layout, with corUid in 5
                    // and OUT_SQLCODE in 6. Only the procedure name chosen earlier differs.
                    if(StringUtils.equalsIgnoreCase(query.getSupplementType(),SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {   parms[5].ParameterName =this.getParameterString("corUid");
                        parms[5].Value =corUid;
                        parms[6].ParameterName = this.getParameterString("OUT_SQLCODE");
                        parms[6].Direction = ParameterDirection.Output;
                        parms[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        parms[5].ParameterName =this.getParameterString("corUid");
                        parms[5].Value = corUid;
                        parms[6].ParameterName = this.getParameterString("OUT_SQLCODE");
                        parms[6].Direction = ParameterDirection.Output;
                        parms[6].DbType = DbType.Int32;
                    }
                }
                else
                {                    
                    parms[5].ParameterName = this.getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;
                }
                
                for ( int i = 0; i < parmLen; i++ ) 
                {
                    cmd.Parameters.Add(parms[i]);
                }                

                reader = cmd.ExecuteReader();
                
                // Rows overwrite the same newFleetBase and the supplement type, so the last row
                // determines the result.
                while ( reader!= null && reader.Read() ) 
                {
                    String fltCarrierTypeI = reader.GetString(reader.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    newFleetBase.setCarrierType(fltCarrierTypeI);
                    String commodityClassI = reader.GetString(reader.GetOrdinal("COMMODITY_CLASS_I"));
                    newFleetBase.setCommadityClass(commodityClassI);
                    DateTime suppEffD = reader.GetDateTime(reader.GetOrdinal("SUPP_EFF_D"));
                    newFleetBase.setEffectiveDate(suppEffD);
                    
                    // FL_EFF_DT is optional, as in getOldFleetFee, and is read only when present.
                    if (checkIfExists(reader,"FL_EFF_DT"))
                        newFleetBase.FleetEffectiveDate = reader.GetDateTime(reader.GetOrdinal("FL_EFF_DT"));
                    
                    String wyIntraStF = reader.GetString(reader.GetOrdinal("WY_INTRA_ST_F"));
                    newFleetBase.setWyIntraStF(wyIntraStF);
                    // The MAIL_F column is stored as the fleet's shipping override flag.
                    String mailF = reader.GetString(reader.GetOrdinal("MAIL_F"));
                    newFleetBase.setShippingOverrideF(mailF);
                    
                    // Expiry month, year and fleet number come from the query, not the row, and
                    // travel starts at 0.
                    newFleetBase.setFleetExpiryMonth(query.getRegMonth());
                    newFleetBase.setFleetExpiryYear(query.getRegYear());
                    newFleetBase.setTotalTravel(0);
                    newFleetBase.setFleetNumber(fleetNbr);
                    
                    String suppTypeI = reader.GetString(reader.GetOrdinal("SUPP_TYPE_I"));
                    fleetFeeInfo.setSupplementType(suppTypeI);
                    fleetFeeInfo.setNewFleet(newFleetBase);
                    logger.Debug("getFleetFee --> (FLT_CARRIER_TYPE_I : "+ fltCarrierTypeI+
                    		" COMMODITY_CLASS_I : "+ commodityClassI+
                    		" SUPP_EFF_D : "+ suppEffD+
                    		" SUPP_TYPE_I : "+ suppTypeI +
                    		" FLT_NBR : "+fleetNbr+
                    		" WY_INTRA_ST_F : "+wyIntraStF +")");
                    // String.Equals is an ordinal, case-sensitive comparison, while the procedure
                    // choice used StringUtils.equalsIgnoreCase. getOldFleetForCHC runs while this
                    // reader is still open, and it runs again for each matching row.
                    if (suppTypeI.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE)) {
                        fleetFeeInfo.setOldFleet(getOldFleetForCHC(query));
                    }
                }
            }
            catch(DbException de)
            {
                logger.Error(de.StackTrace); 
                throw de;
            }
            catch(Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO );
            }
            finally 
            {
                disConnect(reader,cmd,con);
            }
            
            // This runs after the reader is closed. An old fleet already on the query replaces any
            // old fleet that getOldFleetForCHC set in the loop.
            if (query != null && query.getOldFleetBase() != null) 
            {
                fleetFeeInfo.setOldFleet(query.getOldFleetBase());
            }
            
            return fleetFeeInfo;
        }

    }
}
