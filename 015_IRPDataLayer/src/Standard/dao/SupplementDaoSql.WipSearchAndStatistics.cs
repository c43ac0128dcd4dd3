/*
 * Runs supplement searches, report counts, presence checks and a fleet-wide delete against the
 * database through the shared _daoImpl helper. Each method opens a connection, builds a command
 * from a SQL constant (sometimes extended with optional filters), binds named parameters, executes
 * it as a DataSet fill, reader, scalar or non-query, and closes the connection in a finally block.
 * Reader-based methods turn rows into SupplementDto objects with rsToDto. Failures are logged
 * through logger and rethrown as a new Exception whose message names the method. Apart from
 * _daoImpl and logger, the methods keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// SupplementDaoSql is for Supplement Data base oprations through SQL.
    /// </summary>
    public partial class SupplementDaoSql : BasicDao,SupplementDao
    {
        /// <summary>
        /// Searches the specified Supplement data for WIP using fleetnbr.
        /// </summary>
        /// <param name="accountNbr">Account Number</param>
        /// <param name="fleetNbr">Fleet Number</param>
        /// <param name="fleetExpYear">FleetExpYear</param>
        /// <param name="fleetExpMonth">FleetExpMonth</param>
        /// <param name="supplementNbr">Supplement Number</param>
        /// <param name="supplementType">Supplement Type</param>
        /// <param name="supplementStatus">Supplement Status</param>
        /// <param name="currentIndex">Current Index</param>
        /// <param name="sortingText">Sorting Text</param>
        /// <param name="sortDirection">Sorting direction as Enum type</param>
        /// <param name="Count">Count</param>
        /// <param name="totalCount">TotalCount</param>
        /// <returns>DataSet having data</returns>
        public DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr,
        string[] supplementType, string[] supplementStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering  in SupplementDaoSql.searchSupplementForWIP()");

            // Collects the inputs only so that the catch block can write them to the log.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("AccountNbr", accountNbr);
            data.Add("FleetNbr", fleetNbr);
            data.Add("FleetExpYear", fleetExpYear);
            data.Add("FleetExpMonth", fleetExpMonth);
            data.Add("SupplementNbr", supplementNbr);
            data.Add("CurrentIndex", currentIndex);
            data.Add("SortingText", sortingText);
            data.Add("SortDirection", sortDirection.ToString());
            data.Add("Count", Count);
            // Records the incoming totalCount before the paged count below can overwrite it, so
            // the log shows what the caller passed in.
            data.Add("TotalCount", totalCount);

            IDbConnection dbConn = null;
            IDbCommand dCmd = null;
            IDbDataAdapter dAdapter = null;
            DataSet ds = new DataSet();

            // NUM_OF_PARAMS counts the optional scalar filters that get added, which sizes the
            // parameter array; paramctr is the next free slot while the array is filled.
            int NUM_OF_PARAMS = 0, paramctr = 0;
            try
            {
                dAdapter = _daoImpl.CreateIDbDataAdapter();
                // The base search SQL is extended by appending clauses that each begin with AND.
                string query = SQL_SEARCH_FLEET_SUP_FOR_WIP;

                //Sort Direction
                string sortDir = (sortDirection == SortDirection.ASC ? "ASC" : "DESC");
                //Optional parameters
                if (accountNbr > -1)
                {
                    // -1 means "no filter" for this and the next four inputs, while 0 is a real
                    // value: fleetNbr -1 adds no clause, but fleetNbr 0 adds "A.FL_NBR= @FL_NBR"
                    // and binds 0.
                    query += " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    NUM_OF_PARAMS += 1;
                }
                if (fleetNbr > -1)
                {
                    query += " AND A.FL_NBR= @FL_NBR";
                    NUM_OF_PARAMS += 1;
                }
                if (fleetExpYear > -1)
                {
                    query += " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
                    NUM_OF_PARAMS += 1;
                }
                if (fleetExpMonth > -1)
                {
                    query += " AND A.FL_EXP_MM= @FL_EXP_MM";
                    NUM_OF_PARAMS += 1;
                }
                if (supplementNbr > -1)
                {
                    query += " AND A.SUP_NBR= @SUP_NBR";
                    NUM_OF_PARAMS += 1;
                }
                
                // The array filters add no named parameters, so NUM_OF_PARAMS is not changed.
                // supplementType has no null check: a null array throws here, and the catch block
                // wraps the error. supplementStatus may be null.
                if (supplementType.Length > 0)
                {
                    query = query + " AND " + _daoImpl.addQueryArray("A.SUP_TYPE_IND", supplementType, true);
                }
                if (supplementStatus != null && supplementStatus.Length > 0)
                {
                    query = query + " AND " + _daoImpl.addQueryArray("A.SUP_STAT_IND", supplementStatus, true);
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConn, query);
                // Slots are filled in the same order in which the clauses were appended. If a
                // filter is added above, its check, its count and its populate call here must stay
                // in step, or a slot is left unset or the index runs past the end of the array.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dCmd, NUM_OF_PARAMS);

                // Each condition repeats the test used when building the query, so a parameter is
                // bound only for a clause that exists. Example: accountNbr 5, fleetNbr -1,
                // supplementNbr 2 gives two slots, ACCOUNT_NBR in slot 0 and SUP_NBR in slot 1.
                if (accountNbr > -1)
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramctr++], "ACCOUNT_NBR", accountNbr);
                if (fleetNbr > -1)
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramctr++], "FL_NBR", fleetNbr);
                if (fleetExpYear > -1)
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramctr++], "FL_EXP_CCYY", fleetExpYear);
                if (fleetExpMonth > -1)
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramctr++], "FL_EXP_MM", fleetExpMonth);
                if (supplementNbr > -1)
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramctr++], "SUP_NBR", supplementNbr);

                // totalCount is a ref value, and the count query runs only when the caller passes
                // zero or less. Later page requests that pass back the earlier total skip the
                // count. The count runs on the query before ORDER BY is added.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(dbConn, dbParams, query);
                }

                // A blank sortingText adds no ORDER BY, while a null one throws on Trim. Example:
                // sortingText "SUP_NBR" with DESC becomes "SUP_NBR DESC ,FL_EXP_CCYY DESC,FL_NBR",
                // so fleet expiry year and fleet number act as tie-breakers.
                if (sortingText.Trim() != "")
                {
                    sortingText = sortingText + " " + sortDir;
                    sortingText += " ,FL_EXP_CCYY DESC,FL_NBR";
                    query = query + " ORDER BY " + sortingText;
                }

                // The extended sortingText, sortDir, the page start, the page size and the total
                // are all handed to givePaged, which supplies the select command for the adapter.
                dAdapter.SelectCommand = _daoImpl.givePaged(dbConn, dbParams, query, currentIndex, Count, sortingText, sortDir, totalCount);

                // Fill loads the page into a new table of ds.
                dAdapter.Fill(ds);
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementForWIP() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + se);
                // The original exception is kept as the inner exception.
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementForWIP() @ " + se.Message, se);
            }
            finally
            {
                // The connection is closed before the command is disposed, whether or not the
                // search failed.
                if (dbConn != null)
                    dbConn.Close();
                if (dCmd != null)
                    dCmd.Dispose();
            }
            logger.debug("Exiting in SupplementDaoSql.searchSupplementForWIP()");
            return ds;
        }

        /// <summary>
        /// Supplements the with denials.
        /// </summary>
        /// <param name="accountNbr">Account Number</param>
        /// <param name="fleetNo">Fleet No.</param>
        /// <param name="fleetExpYr">Fleet Expire Year</param>
        /// <param name="fleetExpMn">Fleet Expire Month</param>
        /// <returns>List of Supplement Dtos</returns>
        public List<SupplementDto> getSupplementsWithDenials(int accountNbr, Int16 fleetNo, Int16 fleetExpYr, Int16 fleetExpMn)
        {
            logger.debug("Entering SupplementDaoSql.getSupplementsWithDenials()");

            List<SupplementDto> result = new List<SupplementDto>();

            IDbConnection dbConn = null;
            IDbCommand dCmd = null;

            IDataReader ds = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // Runs a fixed query with no optional filters. All four fleet keys are always
                // bound, and no -1 or 0 value means "skip".
                dCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_SUPP_WITH_DENIALS);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dCmd, 4);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_EXP_CCYY", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_EXP_MM", fleetExpMn);
                // Attaches the populated parameters to the command before it runs.
                _daoImpl.AddRange(dCmd, dbParams);

                ds = dCmd.ExecuteReader();
                while (ds.Read())
                {
                    // Every row becomes one DTO through rsToDto. If no rows match, the result is
                    // an empty list, not null.
                    result.Add(rsToDto(ds));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SuppplementDaoSql.getSupplementsWithDenials()" + exp.Message);
                // Only the message of the original error is carried over. The new exception has no
                // inner exception, so the original stack trace is only in the log line above.
                throw new Exception("Exception@ SupplementDaoSql.getSupplementsWithDenials()" + exp.Message);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, then the connection is
                // closed.
                if (ds != null) ds.Close();
                if (dCmd != null) dCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("ending SupplementDaoSql.getSupplementsWithDenials()");
            return result;
        }
        /// <summary>
        /// Returns number of users of a particular supplement type in a year
        /// </summary>
        /// <param name="Year">Year to be retrieved</param>
        /// <param name="suptype">Supplement Type</param>
        /// <returns>Number of Fleet</returns>
        public int getNumberOfFleetBySuptypeAndYear(short Year, string[] suptype, string fleetType)
        {
            int noOfFleets = 0;
            IDbConnection dbConn = null;
            IDbCommand dCmd = null;
            // Holds the type array only for the failure log line.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("suptype", suptype);
            try
            {
                string query = GET_NO_OF_RENEWED_FLEET_BY_YEAR;
                // The supplement type filter is always appended, unlike the search method, which
                // skips an empty array.
                query = query + " AND " + _daoImpl.addQueryArray("S.SUP_TYPE_IND", suptype, true);
                // Only the IRP and CMV fleet types add a CMV_FL_TYPE filter, using the constant's
                // value inside quotes. Any other fleetType leaves fleets of every type in the
                // count.
                if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.IRP))
                {
                    query = query + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "'";
                }
                else if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
                {
                    query = query + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "'";
                }
                logger.debug("Entering VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()");
                dbConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConn, query);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dCmd, 1);

                // The year is bound under the name CREATE_TS; how it is compared with the creation
                // timestamp is set by the SQL constant.
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "CREATE_TS", Year);
                _daoImpl.AddRange(dCmd, dbParams);
                // ExecuteScalar gives the first column of the first row. Convert.ToInt32 turns a
                // null result into 0, while a DBNull result throws and is wrapped by the catch
                // block.
                noOfFleets = Convert.ToInt32(dCmd.ExecuteScalar());
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()-Data [" + SerializationUtil.GiveStringOfParas(data) + "] @ " + exp.Message, exp);
                throw new Exception("Exception in VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()@" + exp.Message, exp);
            }
            finally
            {

                if (dbConn != null) dbConn.Close();
                if (dCmd != null)
                {
                    dCmd.Dispose();
                }
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()");
            return noOfFleets;

        }
      /// <summary>
        /// Gets the Number of Audits which result in Changes to the Fees.
      /// </summary>
      /// <param name="year">Year to be reterived.</param>
      /// <param name="isFeesChanged">Flag to check the Fees Change.</param>
      /// <returns>Number of accounts</returns>
        public int getAuditsResultingInChagesToFee(Int16 year, bool isFeesChanged, string fleetType)
        {
            int noOfAccounts = 0;
            logger.debug("Entering in FleetDaoSql.getAuditsResultingInChagesToFee()");

            IDbConnection dbConn = null;
            IDbCommand dCmd = null;
            string query = "";
            // The SQL constant ends in an expression that is completed here: isFeesChanged true
            // appends "<>0" and counts audits whose fee changed, false appends "=0" and counts
            // those where it did not.
            if (isFeesChanged)
            {
                query = GET_NO_OF_AUDITS_BY_FEE_CHANGES + "<>0";
            }
            else
            {
                query = GET_NO_OF_AUDITS_BY_FEE_CHANGES + "=0";
            }

            // The fleet type filter is appended after the completed comparison, as in the previous
            // method. Any type other than IRP or CMV adds nothing.
            if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.IRP))
            {
                query = query + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "'";
            }
            else if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
            {
                query = query + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "'";
            }

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConn, query);
                // The single parameter is created directly on the command and added to its
                // Parameters collection instead of going through the array helpers.
                IDbDataParameter param = dCmd.CreateParameter();
                // The year is bound as its string form, so 2024 is passed as "2024", while the
                // previous method binds the short itself.
                _daoImpl.PopulateIDbDataParameter(param, "CREATE_TS", year.ToString());
                dCmd.Parameters.Add(param);
                noOfAccounts = Convert.ToInt32(dCmd.ExecuteScalar());
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in FleetDaoSql.getAuditsResultingInChagesToFee() @ " + exp);
                throw new Exception("Exception @ FleetDaoSql.getAuditsResultingInChagesToFee() @ " + exp.Message, exp);
            }
            finally
            {

                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending FleetDaoSql.getAuditsResultingInChagesToFee() ");
            return noOfAccounts;
        }
     /// <summary>
     /// Gets the Total Number of Registrants.
     /// </summary>
     /// <param name="year">Year to be reterived.</param>
     /// <returns>Number of accounts</returns>
        public int getTotalRegistrants(Int16 year, string fleetType)
        {
            int noOfAccounts = 0;
            logger.debug("Entering in FleetDaoSql.getTotalRegistrants()");

            IDbConnection dbConn = null;
            IDbCommand dCmd = null;
            string query = string.Empty;
            try
            {
                // GET_TOT_REGISTRANTS ends with an open parenthesis, and every branch closes it
                // with ")". The fleet type condition, when present, goes inside the parentheses,
                // so any new branch must also append the closing ")".
                if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.IRP))
                {
                    query = GET_TOT_REGISTRANTS + " AND F.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "')";
                }
                else if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
                {
                    query = GET_TOT_REGISTRANTS + " AND F.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "')";
                }
                else
                {
                    query = GET_TOT_REGISTRANTS + ")";
                }
                dbConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConn, query);
                IDbDataParameter param = dCmd.CreateParameter();
                // RUN_YEAR is bound as the year's string form, as in the audit count above.
                _daoImpl.PopulateIDbDataParameter(param, "RUN_YEAR", year.ToString());
                dCmd.Parameters.Add(param);
                noOfAccounts = Convert.ToInt32(dCmd.ExecuteScalar());
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in FleetDaoSql.getTotalRegistrants() @ " + exp);
                throw new Exception("Exception @ FleetDaoSql.getTotalRegistrants() @ " + exp.Message, exp);
            }
            finally
            {

                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending FleetDaoSql.getTotalRegistrants() ");
            return noOfAccounts;
        }
        /// <summary>
        /// Retrieves the shipping data of a supplement.
        /// </summary>        
        /// <param name="can">account number</param>
        /// <param name="flNbr">fleet number</param>
        /// <param name="flExpYear">fleet year</param>
        /// <param name="supNo">supplement number</param>
        /// <returns>supplement with shipping data, or null if none is found</returns>
        public SupplementDto getSupplementForShippingDoc(int can, short flNbr, short flExpYear, short supNo)
        {
            logger.debug("Entering SupplementDaoSql.getSupplementForShippingDoc()");

            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;
            IDataReader ds = null;

            string SQL_GET_FLEETSUMMARY_AXL = GET_DATA_FOR_SHIPPING_DOC;
            // The account number is always a filter; the other keys are added only when given.
            string whereCondition = "WHERE ACCOUNT_NBR= @ACCOUNT_NBR";
            int NUM_OF_PARAMS = 0;
            SupplementDto dto = null;
            try
            {
                // This method uses a different "no filter" marker than the search method. fleet
                // number 0 and expiry year 0 mean "skip", while supplement number uses -1, so
                // supplement 0 is a real filter here. Example: flNbr 0, flExpYear given, supNo -1
                // filters on account and expiry year only.
                if (flNbr != 0)
                {
                    NUM_OF_PARAMS += 1;
                    whereCondition = ConcateSqlQueryUtil.concateSqlQuery(whereCondition, "FL_NBR= @FL_NBR");

                }
                if (flExpYear != 0)
                {
                    NUM_OF_PARAMS += 1;
                    whereCondition = ConcateSqlQueryUtil.concateSqlQuery(whereCondition, "FL_EXP_CCYY= @FL_EXP_CCYY");
                }
                if (supNo != -1)
                {
                    NUM_OF_PARAMS += 1;
                    whereCondition = ConcateSqlQueryUtil.concateSqlQuery(whereCondition, "SUP_NBR= @SUP_NBR");
                }

                // The WHERE text is joined straight onto GET_DATA_FOR_SHIPPING_DOC; no separator
                // is added here.
                SQL_GET_FLEETSUMMARY_AXL += whereCondition;
                int counter = 0;

                dbconn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, SQL_GET_FLEETSUMMARY_AXL);
                // The +1 leaves room for the account parameter, which is always bound. Example:
                // all three optional keys given makes NUM_OF_PARAMS 3, so the array has 4 slots.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, NUM_OF_PARAMS + 1);

                // The account takes slot 0, and the optional keys follow in the order their
                // clauses were added.
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "ACCOUNT_NBR", can);
                if (flNbr != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_NBR", flNbr);
                }
                if (flExpYear != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_EXP_CCYY", flExpYear);
                }
                if (supNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "SUP_NBR", supNo);
                }



                _daoImpl.AddRange(dbCmd, dbParams);
                ds = dbCmd.ExecuteReader();

                // Only the first row is read, so more matches are ignored. dto stays null when
                // nothing matches, which callers must handle.
                if (ds.Read())
                {
                    dto = rsToDto(ds);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SuppplementDaoSql.getSupplementForShippingDoc()" + exp.Message);
                throw new Exception("Exception@ SupplementDaoSql.getSupplementForShippingDoc()" + exp.Message);
            }
            finally
            {
                if (ds != null)
                    ds.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbconn != null)
                    dbconn.Close();
            }
            logger.debug("ending SupplementDaoSql.getSupplementForShippingDoc()");
            return dto;
        }

        /// <summary>
        /// Method is used to check whether record is present in converted data.
        /// </summary>
        /// <param name="accountNbr">account number</param>
        /// <param name="fltNbr">fleet number</param>
        /// <param name="fltExpYear">fleet expiration year</param>
        /// <param name="fltExpMonth">fleet expiration month</param>
        /// <param name="suppNbr">supplement number</param>
        public bool isAXVinConvertedData(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short suppNbr)
        {
            logger.debug("Entering SupplementDaoSql.isAXVinConvertedData()");

            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;
            IDataReader ds = null;
            bool isPresent = false;

            try
            {
                dbconn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, IS_AXV_IN_CONVERTED_DATA);

                // Exactly five slots are created, and all five keys of the supplement are bound at
                // fixed positions; none is optional.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR", suppNbr);
                _daoImpl.AddRange(dbCmd, dbParams);

                ds = dbCmd.ExecuteReader();

                // Only the presence of a row matters; no column is read, and one matching row is
                // enough to return true.
                if (ds.Read())
                {
                    isPresent = true;
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SupplementDaoSql.isAXVinConvertedData()@" + exp.Message, exp);
                throw new Exception("Exception in SupplementDaoSql.isAXVinConvertedData()@" + exp.Message, exp);
            }
            finally
            {
                if (ds != null)
                    ds.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbconn != null)
                    dbconn.Close();
            }

            logger.debug("Exiting SupplementDaoSql.isAXVinConvertedData()");
            return isPresent;
        }

        /// <summary>
        /// Method is used to Count Accounts during a Date Range
        /// </summary>
        /// <param name="fromDate">start of the date range</param>
        /// <param name="toDate">end of the date range</param>
        /// <param name="suppType">supplement type</param>
        public int getAccountsForActivity(DateTime fromDate, DateTime toDate, string suppType)
        {
            logger.debug("Entering SupplementDaoSql.getAccountsForActivity()");

            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;
            IDataReader ds = null;
            int count = 0;
            try
            {
                dbconn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, SQL_GET_ACCOUNTS_FOR_ACTIVITY);

                // The supplement type is bound as a single string under SUP_TYPE_IND_IN, and both
                // dates are passed unchanged. The audit count below moves its end date forward by
                // a day.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "TO_DT", toDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "SUP_TYPE_IND_IN", suppType);
                _daoImpl.AddRange(dbCmd, dbParams);

                ds = dbCmd.ExecuteReader();

                if (ds.Read())
                {
                    // The value comes from a column named COUNT, so the SQL constant must return a
                    // column with that name. If no row comes back, the method returns 0.
                    count = _daoImpl.getIntValue(ds, "COUNT");
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SupplementDaoSql.getAccountsForActivity()" + exp.Message, exp);
                throw new Exception("Exception in SupplementDaoSql.getAccountsForActivity()" + exp.Message, exp);
            }
            finally
            {
                if (ds != null)
                    ds.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbconn != null)
                    dbconn.Close();
            }
            logger.debug("Exiting from SupplementDaoSql.getAccountsForActivity()");
            return count;
        }


        /// <summary>
        /// Method is used to Count Audit Accounts during a Date Range
        /// </summary>
        /// <param name="fromDate">start of the date range</param>
        /// <param name="toDate">last day of the date range</param>
        public int getAuditAccountsForActivity(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering SupplementDaoSql.getAuditAccountsForActivity()");

            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;
            IDataReader ds = null;
            int count = 0;
            try
            {
                dbconn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, SQL_GET_AUDIT_ACCOUNTS);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "FROM_DT", fromDate);
                // The end bound is moved one day past toDate. Example: a toDate at midnight on
                // some day becomes midnight of the next day, so a query that compares against
                // TO_DT can take in activity from the whole of the last day.
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "TO_DT", toDate.AddDays(1));
                _daoImpl.AddRange(dbCmd, dbParams);

                ds = dbCmd.ExecuteReader();

                if (ds.Read())
                {
                    // Reads the COUNT column of the first row. If there is no row, count stays 0.
                    count = _daoImpl.getIntValue(ds, "COUNT");
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SupplementDaoSql.getAuditAccountsForActivity()" + exp.Message, exp);
                throw new Exception("Exception in SupplementDaoSql.getAuditAccountsForActivity()" + exp.Message, exp);
            }
            finally
            {
                if (ds != null)
                    ds.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbconn != null)
                    dbconn.Close();
            }
            logger.debug("ending SupplementDaoSql.getAuditAccountsForActivity()");
            return count;
        }

        /// <summary>
        /// Method is used to fetch audit supplements having non zero balance and created earlier than a day difference - used in Delinquency Report
        /// </summary>
        /// <param name="daysdiff">day difference</param>
        /// <param name="runDate">day on which report is run.</param>
        /// <param name="userID">user id - to ignore from rollback</param>
        public SupplementDto[] fetchAUDSuppForDeliquencyReport(int daysdiff, DateTime runDate, String[] userID)
        {
            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;
            IDataReader ds = null;
            List<SupplementDto> suppDtoColl = new List<SupplementDto>();
            string query = SQL_GET_DATA_AUD_FOR_DELINQUENCY;
            string orderby = " ORDER BY S.ACCOUNT_NBR, S.FL_NBR, SUP_NBR";
            // Slots 0 and 1 always hold RUN_DATE and DAY_DIFFERENCE. The excluded user ids, if
            // any, take the slots after them.
            int numOfParams = 2;
            try
            {
                logger.debug("entering SupplementDaoSql.fetchAUDSuppForDeliquencyReport()");
                if (userID != null && userID.Length > 0)
                {
                    // One placeholder is made per user id, so no id is placed in the SQL text
                    // itself. Example: two ids give "NOT IN (@USER_ID0,@USER_ID1)" and raise
                    // numOfParams to 4. A null or empty array adds no exclusion.
                    string[] userParams = new string[userID.Length];
                    for (int i = 0; i < userID.Length; i++)
                        userParams[i] = "@USER_ID" + i;
                    query += " AND S.LAST_UPD_USERID NOT IN (" + String.Join(",", userParams) + ") ";
                    numOfParams += userID.Length;
                }
                // ORDER BY is appended after the optional NOT IN clause so that it stays the last
                // part of the statement.
                query += orderby;
                dbconn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, query);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, numOfParams);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "RUN_DATE", runDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "DAY_DIFFERENCE", daysdiff);
                if (userID != null && userID.Length > 0)
                {
                    for (int i = 0; i < userID.Length; i++)
                        _daoImpl.PopulateIDbDataParameter(dbParams[2 + i], "USER_ID" + i, userID[i]);
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                ds = dbCmd.ExecuteReader();

                while (ds.Read())
                {
                    // The rows arrive ordered by account, fleet and supplement number, and the
                    // list keeps that order.
                    suppDtoColl.Add(rsToDto(ds));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchAUDSuppForDeliquencyReport()" + exp.Message, exp);
                throw new Exception("Exception in SupplementDaoSql.fetchAUDSuppForDeliquencyReport()" + exp.Message, exp);
            }
            finally
            {
                if (ds != null)
                    ds.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbconn != null)
                    dbconn.Close();
            }
            logger.debug("ending SupplementDaoSql.fetchAUDSuppForDeliquencyReport()");
            // The array is empty, not null, when nothing qualifies.
            return suppDtoColl.ToArray();
        }

        /// <summary>
        /// Method is used to delete supplement for specific account.
        /// </summary>
        /// <param name="accountNbr">account number</param>        
        /// <param name="fltNbr">fleet number</param>
        /// <param name="fltExpYear">fleet expiration year</param>
        /// <param name="fltExpMonth">fleet expiration month</param>        
        public void deleteAllSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth)
        {
            IDbConnection dbconn = null;
            IDbCommand dbCmd = null;

            logger.debug("Entering SupplementDaoSql.deleteAllSupplement()");
            try
            {
                dbconn = _daoImpl.getDatabaseConnection();
                // DELETE_ALL_SUPPLEMENT is bound with the four fleet keys only. Because no
                // supplement number is given, the statement applies to every supplement of that
                // fleet.
                dbCmd = _daoImpl.CreateIDbCommand(dbconn, DELETE_ALL_SUPPLEMENT);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[counter++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.AddRange(dbCmd, dbParams);
                // The number of affected rows is ignored, so a fleet with no matching supplements
                // completes without an error.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in SupplementDaoSql.deleteAllSupplement()@" + exp.Message, exp);
                throw new Exception("Exception in SupplementDaoSql.deleteAllSupplement()@" + exp.Message, exp);
            }
            finally
            {
                if (dbconn != null)
                    dbconn.Close();
            }
            logger.debug("Exiting SupplementDaoSql.deleteAllSupplement()");
        }
    }
}
