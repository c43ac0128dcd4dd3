/*
 * Reads fleet rows for renewal notices and for several search screens. Each public method opens
 * its own connection through _daoImpl, builds a command from a SQL text plus named parameters, and
 * turns each returned row into a FleetDto through rsToDto. getFleetsForRenewalNotice and
 * fetchFleetOptional build their filter at run time: any argument equal to -1 is left out of both
 * the SQL text and the parameter list, so their two passes over the arguments must test the same
 * conditions in the same order. The other searches bind a fixed set of parameters to a prebuilt
 * statement, and the DBA searches append a '%' wildcard to the given name. On failure, each method
 * logs its arguments from a dictionary and rethrows a new Exception that keeps the original as its
 * inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetDaoSql : BasicDao, FleetDao
    {

        #region public methods

        #region public method getFleetsForRenewalNotice
        /// <summary>
        /// Returns the fleets matching any combination of expiry year, expiry month, account number
        /// and fleet number, where -1 in an argument means that column is not filtered. Rows are
        /// ordered by account, newest expiry year first, then fleet number and month. With every
        /// argument at -1 no clause is added, and the result holds whatever the base statement
        /// alone selects. When no row matches, the result is an empty array, not null.
        /// </summary>
        public FleetDto[] getFleetsForRenewalNotice(short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo)
        {
            logger.debug("Entering at FleetDaoSql.getFleetsForRenewalNotice()");
            // Declared outside the try so the finally block can release whatever was created
            // before a failure; each stays null until its creating call succeeds.
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArray = new ArrayList();
            FleetDto fleetDto = null;
            
            // dataMap is used only for the failure log, where it is serialized into the fatal
            // message so the argument values of the failing call can be seen.
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("fleetExpYear", fleetExpYear);
            dataMap.Add("fleetExpMonth", fleetExpMonth);
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fleetNo", fleetNo);

            try
            {
                // Holds the filter clauses joined by ConcateSqlQueryUtil.concateSqlQuery, later
                // appended after GET_FLTS_FOR_RENEWAL_NOTICE. parameterCount counts the
                // placeholders those clauses contain, so the parameter array can be sized to
                // match.
                string fleetRenewalNotice = "";
                int parameterCount = 0;

                //All values being specified
                if (fleetExpYear != (short)-1)
                {
                    fleetRenewalNotice = ConcateSqlQueryUtil.concateSqlQuery(fleetRenewalNotice, "FL_EXP_CCYY= @FL_EXP_CCYY_IN ");
                    parameterCount++;
                }
                if (fleetExpMonth != (short)-1)
                {
                    fleetRenewalNotice = ConcateSqlQueryUtil.concateSqlQuery(fleetRenewalNotice, "FL_EXP_MM = @FL_EXP_MM_IN ");
                    parameterCount++;
                }
                if (accountNo != -1)
                {
                    fleetRenewalNotice = ConcateSqlQueryUtil.concateSqlQuery(fleetRenewalNotice, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    parameterCount++;
                }
                if (fleetNo != (short)-1)
                {
                    fleetRenewalNotice = ConcateSqlQueryUtil.concateSqlQuery(fleetRenewalNotice, "FL_NBR = @FL_NBR_IN ");
                    parameterCount++;
                }
                // The ORDER BY is appended even when no clause was added, so with all four
                // arguments at -1 the filter text is just a space followed by the ORDER BY.
                fleetRenewalNotice = fleetRenewalNotice + ' ' + "ORDER BY ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR, FL_EXP_MM";
                
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, GET_FLTS_FOR_RENEWAL_NOTICE + fleetRenewalNotice);
                // The array gets exactly parameterCount slots, one per clause added above, and no
                // more.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, parameterCount);
                
                // Fills the slots with the same four tests, in the same order, as the clause
                // building, so i ends equal to parameterCount. Example: year -1, month -1, account
                // 500, fleet 2 gives two clauses; parameter[0] is bound to ACCOUNT_NBR_IN with 500
                // and parameter[1] to FL_NBR_IN with 2. A test added to one pass but not the other
                // would overrun the array or leave a slot unfilled.
                int i = 0;
                if (fleetExpYear != (short)-1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (fleetExpMonth != (short)-1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "FL_EXP_MM_IN", fleetExpMonth);
                }
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (fleetNo != (short)-1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "FL_NBR_IN", fleetNo);
                }

                // Every slot is added to the command, so each must have been populated by the
                // tests above.
                for (int j = 0; j < parameter.Length; ++j)
                {
                    stmt.Parameters.Add(parameter[j]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    // rsToDto maps the current row; the list keeps rows in the order set by the
                    // ORDER BY.
                    fleetDto = rsToDto(rs);
                    fleetArray.Add(fleetDto);
                }

            }
            catch (Exception e)
            {
                // The fatal entry carries the serialized arguments. The rethrow always gives
                // callers a plain Exception whose InnerException is the original failure.
                logger.fatal("Exception occured in FleetDaoSql.getFleetsForRenewalNotice()-Data[" +
                    Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "] @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getFleetsForRenewalNotice() @ " + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; each resource is checked for null because the
                // failure may have happened before it was created.
                if (cn != null)
                    cn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }

            fleetArray.TrimToSize();

            logger.debug("Exiting from FleetDaoSql.getFleetsForRenewalNotice()");
            // ToArray with typeof(FleetDto) builds the typed array; only rsToDto results are put
            // in the list, so every element casts.
            return (FleetDto[])fleetArray.ToArray(typeof(FleetDto));
        }
        #endregion public method getFleetsForRenewalNotice



        #region public method fetchFleetExpMM
        /// <summary>
        /// Looks up the expiry month of one fleet, identified by account number, fleet number and
        /// expiry year. All three are always bound, and -1 has no special meaning here. Only the
        /// first row is read. The method returns 0 when no row matches, so a 0 result may mean that
        /// no fleet was found.
        /// </summary>
        public short fetchFleetExpMM(int accountNumber, short fleetNo, short fleetYY)
        {
            logger.debug("Entering FleetDaoSql.fetchFleetExpMM()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Default result, kept when the query returns no rows.
            short fleetExpMM = 0;

            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNumber", accountNumber);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetYY", fleetYY);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_FL_EXPMM);
                // Three slots, filled in order 0 to 2; the names must match the placeholders in
                // SQL_FETCH_FL_EXPMM for the values to be applied.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetYY);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }

                rs = stmt.ExecuteReader();

                // if rather than while: any further rows are ignored, and the month comes from
                // whichever row the statement returns first.
                if (rs.Read())
                {
                    fleetExpMM = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                }
            }
            catch (Exception e)
            {
                // Same log-and-wrap pattern as the other methods, with the three lookup keys in
                // the logged data.
                logger.fatal("Exception in  FleetDaoSql.fetchFleetExpMM() -Data[" +
                   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.fetchFleetExpMM() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting FleetDaoSql.fetchFleetExpMM()");
            return fleetExpMM;
        }
        #endregion public method fetchFleetExpMM
        
        /* Method to fetch optional parameters during FleetInfoWindow Intialization
         */
        #region public method fetchFleetOptional
        public FleetDto[] fetchFleetOptional(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm)
        {
            // Fetches fleets by any combination of account number, fleet number, expiry year and
            // expiry month, with -1 leaving a column out. It returns null rather than an empty
            // array when every argument is -1, and no connection is opened in that case. When at
            // least one filter is given, the built clauses are appended directly onto
            // FETCH_FLEET_OPTIONAL.
            logger.debug("entering FleetDaoSql.fetchFleetOptional()");
            // A local copy of the base statement; since strings are immutable, appending to it
            // never changes the shared FETCH_FLEET_OPTIONAL text.
            string FETCH_FLEET_OPTIONAL_CONDITION = FETCH_FLEET_OPTIONAL; ;
            IDbCommand stmt = null;
            IDbConnection cn = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fleetNbr", fleetNbr);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);
            dataMap.Add("fleetExpMm", fleetExpMm);

            // Collects the filter clauses; each clause text starts with a space so it stays
            // separate from the SQL before it.
            string key_string = string.Empty;
            try
            {
                int parameterCount = 0;
                if (accountNbr != -1)
                {
                    key_string = ConcateSqlQueryUtil.concateSqlQuery(key_string, " ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    parameterCount++;
                }
                if (fleetNbr != (short)-1)
                {
                    key_string = ConcateSqlQueryUtil.concateSqlQuery(key_string, " FL_NBR = @FL_NBR_IN ");
                    parameterCount++;
                }
                if (fleetExpCcYy != (short)-1)
                {
                    key_string = ConcateSqlQueryUtil.concateSqlQuery(key_string, " FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    parameterCount++;
                }
                if (fleetExpMm != (short)-1)
                {
                    key_string = ConcateSqlQueryUtil.concateSqlQuery(key_string, " FL_EXP_MM = @FL_EXP_MM_IN ");
                    parameterCount++;
                }

                // With no filter there is nothing to bind, so the method returns before touching
                // the database. The finally block still runs, but cn, rs and stmt are all null.
                // Callers must handle the null result.
                if (parameterCount == 0)
                {
                    return null;   //no values in dto
               }

                FETCH_FLEET_OPTIONAL_CONDITION += key_string;
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, FETCH_FLEET_OPTIONAL_CONDITION);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, parameterCount);
                // parameterCount is reset and reused as the fill index. The four tests below
                // repeat the clause tests in the same order, so it climbs back to the array
                // length. Example: only account 500 and month 6 given gives parameter[0] as
                // ACCOUNT_NBR_IN and parameter[1] as FL_EXP_MM_IN.
                parameterCount = 0;
                if (accountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[parameterCount++], "ACCOUNT_NBR_IN", accountNbr);
                }
                if (fleetNbr != (short)-1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[parameterCount++], "FL_NBR_IN", fleetNbr);
                }
                // Comparing the short with the int -1 gives the same result as the (short)-1 cast
                // in the clause pass, because the short is widened to int before comparing.
                if (fleetExpCcYy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[parameterCount++], "FL_EXP_CCYY_IN", fleetExpCcYy);
                }
                if (fleetExpMm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[parameterCount++], "FL_EXP_MM_IN", fleetExpMm);
                }
                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }
                // Reached only with at least one bound filter; each row is mapped through rsToDto
                // in the order the database returns it.
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto dtoObj = rsToDto(rs);
                    fleetArr.Add(dtoObj);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FleetDaoSql.fetchFleetOptional() -Data[" +
                  Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.fetchFleetOptional() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            // When filters were given but nothing matched, the method returns an empty array,
            // unlike the null of the no-filter case.
            logger.debug("exiting FleetDaoSql.fetchFleetOptional()");
            fleetArr.TrimToSize();
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));
        }
        #endregion public method fetchFleetOptional

        #region public method searchFleetTinNoMonthYear
        /* Added For v8 - start searchFleetTinNoMonthYear */
        public FleetDto[] searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)
        {
            // Searches fleets by TIN, expiry month and expiry year, binding all three on every
            // call. Unlike the optional searches, -1 gets no special meaning and is sent to the
            // database as a value.
            logger.debug("entering FleetDaoSql.searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();

            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("tinNbr", tinNbr);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_TIN_MONTH_YEAR);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                // The names must match the placeholders in SQL_SEARCH_TIN_MONTH_YEAR; the slots
                // are filled in order 0 to 2.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "TIN_IN", tinNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {

                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetTinNoMonthYear()-Data[" +
                    Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)@" + e.Message, e);
            }
            finally
            {
                // The connection is closed outside the inner try, so a failure while closing the
                // reader or disposing the command happens after it and cannot keep it from
                // running.
                if (cn != null)
                    cn.Close();
                // Added for Issue # 44117 
                try
                {
                    // Closing and disposing sit in their own try. An exception here is logged and
                    // rethrown out of the finally block; in C# that replaces any exception already
                    // leaving the main try, whose details then remain only in the earlier log
                    // entry.
                    if (rs != null)
                        rs.Close();

                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetTinNoMonthYear()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)@" + e.Message, e);
                }
            }
            // Reached only when both the query and the cleanup succeed; no match gives an empty
            // array.
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));
        }
        /* Added For v8 - end searchFleetTinNoMonthYear */
        #endregion public method searchFleetTinNoMonthYear

        #region public method searchFleetUsDotFleetNoYear
        /* Added For v8 - start searchFleetUsDotFleetNoYear */
        public FleetDto[] searchFleetUsDotFleetNoYear(int usDot, short fleetNo, short fleetExpCcYy)
        {
            // Searches fleets by USDOT number, fleet number and expiry year, with all three always
            // bound as given. It follows the same open, bind, read and guarded cleanup sequence as
            // the TIN search.
            logger.debug("entering FleetDaoSql.searchFleetUsDotFleetNoYear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("usDot", usDot);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_USDOT_FLEETNO_YEAR);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                // USDOT_NBR_IN carries the int argument, while fleet number and year are shorts;
                // each is bound under the name its placeholder uses in
                // SQL_SEARCH_USDOT_FLEETNO_YEAR.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "USDOT_NBR_IN", usDot);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetUsDotFleetNoYear()-Data[" +
                     Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetUsDotFleetNoYear()@" + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                
                // As in the TIN search, a failure in this cleanup is logged with the arguments and
                // rethrown wrapped.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetUsDotFleetNoYear()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetUsDotFleetNoYear()@" + e.Message, e);
                }
            }
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetUsDotFleetNoYear()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));
        }
        /* Added For v8 - end searchFleetUsDotFleetNoYear */
        #endregion public method searchFleetUsDotFleetNoYear

        #region public method searchFleetDbaMonthYear
        /* Added For v8 - start searchFleetDbaMonthYear */
        public FleetDto[] searchFleetDbaMonthYear(string dba, short fleetExpMm, short fleetExpCcYy)
        {
            // Searches fleets by short DBA name, expiry month and expiry year. The name is bound
            // with a trailing '%' wildcard, so where the statement compares it with LIKE it
            // matches as a prefix.
            logger.debug("entering FleetDaoSql.searchFleetDbaMonthYear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();

            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("dba", dba);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_DBA_MONTH_YEAR);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                // String plus char concatenation: "ABC" is bound as "ABC%". A null dba is treated
                // as empty by C# concatenation and is bound as "%", which under a LIKE comparison
                // matches any name.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "FL_DBA_SHORT_NAME_IN", dba + '%');
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }

            }
            catch (Exception e)
            {
                // The logged data shows dba as passed in, without the appended '%', because
                // dataMap was filled before binding.
                logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaMonthYear()-Data[" +
                     Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetDbaMonthYear()@" + e.Message, e);

            }
            finally
            {
                if (cn != null)
                    cn.Close();
                
                // The cleanup mirrors the other searches: the connection is already closed, and
                // the reader and command are released under a guard that logs and rethrows.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaMonthYear()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetDbaMonthYear()@" + e.Message, e);
                }

            }
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetDbaMonthYear()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));

        }
        /* Added For v8 - end searchFleetDbaMonthYear */
        #endregion public method searchFleetDbaMonthYear

        #region public method searchFleetDbaFleetNo
        /*Added for V8 - start searchFleetDbaFleetNo*/
        public FleetDto[] searchFleetDbaFleetNo(string dba, short fleetNo)
        {
            // Searches fleets by short DBA name with a trailing '%' and by fleet number. Only two
            // parameters are bound because no expiry date is involved.
            logger.debug("entering FleetDaoSql.searchFleetDbaFleetNo()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("dba", dba);
            dataMap.Add("fleetNo", fleetNo);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_DBA_FLEETNO);
                // Two slots, matching the two bindings below; a third binding would index past the
                // end of the array.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "FL_DBA_SHORT_NAME_IN", dba + '%');
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNo);
                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNo()-Data[" +
                   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNo()@" + e.Message, e);

            }
            finally
            {
                if (cn != null)
                    cn.Close();
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNo()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNo()@" + e.Message, e);
                }
            }
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetDbaFleetNo()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));

        }
        /* Added For v8 - end searchFleetDbaFleetNo */
        #endregion public method searchFleetDbaFleetNo

        #region public method searchFleetDbaFleetNoYear
        /* Added For v8 - start searchFleetDbaFleetNoYear */
        public FleetDto[] searchFleetDbaFleetNoYear(string dba, short fleetNo, short fleetExpCcYy)
        {
            // Searches fleets by short DBA name pattern, fleet number and expiry year against
            // SQL_SEARCH_DBA_FLEETNO_YEAR. It uses the same '%' suffix and fixed three-parameter
            // binding as the other DBA searches.
            logger.debug("entering FleetDaoSql.searchFleetDbaFleetNoYear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("dba", dba);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_DBA_FLEETNO_YEAR);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                // The wildcard is added here, at binding time, so callers pass the plain name.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "FL_DBA_SHORT_NAME_IN", dba + '%');
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNoYear()-Data[" +
                   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNoYear()@" + e.Message, e);

            }
            finally
            {
                if (cn != null)
                    cn.Close();
                
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNoYear()-Data[" +
                      Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNoYear()@" + e.Message, e);
                }

            }
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetDbaFleetNoYear()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));

        }
        /* Added For v8 - end searchFleetDbaFleetNoYear */
        #endregion public method searchFleetDbaFleetNoYear

        #region public method searchFleetDbaFleetNoMonthYear
        /* Added For v8 - start searchFleetDbaFleetNoMonthYear */
        public FleetDto[] searchFleetDbaFleetNoMonthYear(string dba, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            // The narrowest DBA search: name pattern, fleet number, expiry month and expiry year,
            // bound in slots 0 to 3 against SQL_SEARCH_DBA_FLEETNO_MONTH_YEAR.
            logger.debug("entering FleetDaoSql.searchFleetDbaFleetNoMonthYear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("dba", dba);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_DBA_FLEETNO_MONTH_YEAR);
                // The slot count must equal the four bindings below, since every slot is then
                // added to the command.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 4);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "FL_DBA_SHORT_NAME_IN", dba + '%');
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNoMonthYear()-Data[" +
                   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNoMonthYear()@" + e.Message, e);

            }
            finally
            {
                if (cn != null)
                    cn.Close();
                
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetDbaFleetNoMonthYear()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetDbaFleetNoMonthYear()@" + e.Message, e);
                }

            }
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetDbaFleetNoMonthYear()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));

        }
        /* Added For v8 - end searchFleetDbaFleetNoMonthYear */
        #endregion public method searchFleetDbaFleetNoMonthYear

        #region public method searchFleetAccMonthYear
        /* Added For v8 - start searchFleetAccMonthYear */
        public FleetDto[] searchFleetAccMonthYear(int accountNbr, short fleetExpMm, short fleetExpCcYy)
        {
            // Searches fleets by account number, expiry month and expiry year, all bound as given.
            // An account of -1 is sent as a value here, not treated as any account the way
            // getFleetsForRenewalNotice treats it.
            logger.debug("entering FleetDaoSql.searchFleetAccMonthYear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList fleetArr = new ArrayList();
            
            Dictionary<String, Object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_SEARCH_ACC_MONTH_YEAR);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(stmt, 3);
                // The account parameter name matches the one used by the renewal-notice and
                // optional searches; the placeholder in SQL_SEARCH_ACC_MONTH_YEAR must use it too.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);

                for (int i = 0; i < parameter.Length; i++)
                {
                    stmt.Parameters.Add(parameter[i]);
                }
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetArr.Add(fleetDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetAccMonthYear()-Data[" +
                   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetAccMonthYear()@" + e.Message, e);

            }
            finally
            {
                // Same cleanup order as the other searches: the connection first, then the reader
                // and command under a guard that logs and rethrows.
                if (cn != null)
                    cn.Close();
                
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetAccMonthYear()-Data[" +
                        Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetAccMonthYear()@" + e.Message, e);
                }

            }
            // Every array-returning method here gives an array, empty when nothing matches, except
            // fetchFleetOptional, which returns null when it is called with no filters.
            fleetArr.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetAccMonthYear()");
            return (FleetDto[])fleetArr.ToArray(typeof(FleetDto));
        }
        /* Added For v8 - end searchFleetAccMonthYear */
        #endregion public method searchFleetAccMonthYear

        #endregion public method
    }
}
