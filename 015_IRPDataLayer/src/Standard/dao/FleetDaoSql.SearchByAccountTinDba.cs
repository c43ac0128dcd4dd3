/*
 * Runs parameterized fleet lookups for FleetDaoSql by account, account plus service provider,
 * taxpayer ID, dba name or safety number, some combined with fleet number, expiry month or expiry
 * year, plus a date-bounded report query and a list of expiry years for one account. Each method
 * records its arguments in a dictionary for the failure log, gets a connection and command from
 * _daoImpl using a SQL constant, fills a parameter array by name, attaches it, and reads the rows.
 * The fleet searches map each row into a FleetDto through rsToDto, while the years lookup reads a
 * single column. Any failure is logged at fatal level with the arguments and rethrown as a general
 * Exception that wraps the original. The finally blocks release the connection, reader and command
 * that were created, whether the query succeeded or not. The name given to each parameter must
 * match a placeholder in the SQL constant the method runs.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    /// 
    /// Implementation class for VELLENO Fleet Data Layer 
    /// FleetDaoSql
    /// 
    public partial class FleetDaoSql : BasicDao, FleetDao
    {
        /// <summary>
        /// Prefixes the method name in every entering, exiting and fatal log line here, and in each
        /// rethrown exception message.
        /// </summary>
        private const string ClassName = "FleetDaoSql";

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetForReport(int, int, DateTime,DateTime)
        public List<FleetDto> searchFleetForReport(int accountNbr, int fleetNbr, DateTime startDate, DateTime endDate)
        {
            // Builds the report query at run time: account and fleet number are always filtered,
            // and each date bound is added only when it is not DateTime.MinValue.
            int paraSize = 0;
            // The matching "exiting" line is written only on the success path, so a log with an
            // entry line and no exit line marks a failed call.
            logger.debug("entering " + ClassName + ".searchFleetForReport()");
            // These three start as null outside the try so that finally can tell which resources
            // exist; if getDatabaseConnection throws, all three are still null and finally
            // releases nothing.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // This dictionary is used only to put the arguments into the failure log, not to build
            // the query.
            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // The keys are the C# argument names, not the SQL parameter names, so the failure log
            // shows what the caller passed.
            aGDataCollection.Add("accountNbr", accountNbr);
            aGDataCollection.Add("fleetNbr", fleetNbr);
            aGDataCollection.Add("startDate", startDate);
            aGDataCollection.Add("endDate", endDate);

            // Created before the try, so a query with no matching rows returns an empty list; if
            // anything throws, the list is dropped because the exception propagates.
            List<FleetDto> fleetList = new List<FleetDto>();

            try
            {
                // Need to build executable statement dynamically..
                string exeStatement = GET_FLT_FOR_REPORT;
                // paraSize starts at 2 for ACCOUNT_NBR_IN and FL_NBR_IN, and each optional date
                // clause appended below adds one. It must equal the number of parameters populated
                // further down, because the array is created with exactly this length and counter
                // indexes into it. For example, both dates set gives 4, and only an end date gives
                // 3, with END_DT at index 2.
                paraSize = 2;
                // DateTime.MinValue stands for "no start limit", so the caller passes it to leave
                // the lower bound open; no START_DT clause or parameter is added.
                if (startDate != DateTime.MinValue)
                {
                    // The leading space keeps the appended clause apart from the last token of the
                    // base query text.
                    exeStatement += " AND FL_EFF_DT>= @START_DT";
                    // Counted together with the clause so the size of the parameter array stays
                    // tied to the number of placeholders in the text.
                    paraSize++;
                }
                // DateTime.MinValue stands for "no end limit". Both bounds are inclusive, so equal
                // start and end dates match only rows whose FL_EFF_DT equals that value.
                if (endDate != DateTime.MinValue)
                {
                    // Appended after any START_DT clause, so with both dates the text ends in the
                    // START_DT condition followed by the END_DT condition, the same order the
                    // parameters are filled in.
                    exeStatement += " AND FL_EFF_DT<= @END_DT";
                    paraSize++;

                }

                // ORDER BY must be appended after every optional AND clause, because SQL does not
                // allow a filter after the ordering. The appended " AND ..." text assumes
                // GET_FLT_FOR_REPORT already ends in a WHERE condition.
                exeStatement += " ORDER BY FL_EXP_CCYY DESC";

                // The connection is obtained here, after the SQL text is complete, and is closed
                // in finally.
                conn = _daoImpl.getDatabaseConnection();
                // The command receives the fully assembled text, so every optional clause and the
                // ORDER BY have to be added before this call.
                cmd = _daoImpl.CreateIDbCommand(conn,
                                                    exeStatement);
                // counter is the index of the next free slot in cmdParas and moves forward by one
                // after each fill.
                int counter = 0;
                // The array has paraSize slots. For example, a start date with endDate equal to
                // DateTime.MinValue gives 3 slots, holding ACCOUNT_NBR_IN, FL_NBR_IN and START_DT.
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, paraSize);
                // The two fixed parameters always take slots 0 and 1, before either date, whatever
                // the date arguments are.
                _daoImpl.PopulateIDbDataParameter(cmdParas[counter++],
                        "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdParas[counter++],
                        "FL_NBR_IN", fleetNbr);
                // These two checks must mirror the ones that appended the SQL clauses. If they
                // differ, counter either leaves an array slot unpopulated or runs past the end of
                // cmdParas.
                if (startDate != DateTime.MinValue)
                {
                    // START_DT is filled before END_DT, so with both dates set START_DT takes slot
                    // 2 and END_DT takes slot 3.
                    _daoImpl.PopulateIDbDataParameter(cmdParas[counter++],
                            "START_DT", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParas[counter++],
                            "END_DT", endDate);
                }

                // Attaches the filled array to the command in one call; ExecuteReader must come
                // after this so every placeholder has a value.
                _daoImpl.AddRange(cmd, cmdParas);
                // The rows come back sorted by FL_EXP_CCYY in descending order, as set by the
                // ORDER BY added above.
                rs = cmd.ExecuteReader();
                // Each row is turned into a FleetDto by rsToDto while the reader is positioned on
                // it. No row limit is applied, so the list grows with the result size.
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);
                }
            }
            catch (Exception e)
            {
                // The log line carries the caller's parameter values from aGDataCollection. The
                // rethrown Exception keeps the original as InnerException, so callers see only the
                // general Exception type.
                logger.fatal("Exception in  " + ClassName + ".searchFleetForReport() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetForReport() @ " + e.Message, e);
            }
            finally
            {
                // The cleanup runs on success and on failure, and each resource is released only
                // if it was created before the point of failure.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // Reached only when no exception escaped, because the catch always rethrows.
            logger.debug("exiting " + ClassName + ".searchFleetForReport()");
            // Returns the List itself, while every other fleet search here returns an array.
            return fleetList;
        }// searchFleetForReport - END

        /// @see Utility.Standard.DataLayer.FleetDao#searchUniqueFleetYears(int accountNbr)
        public int[] searchUniqueFleetYears(int accountNbr)
        {
            // Returns the FL_EXP_CCYY values SQL_SEARCH_FLEET_YEARS produces for one account, as
            // plain ints in query order.
            logger.debug("entering " + ClassName + ".searchUniqueFleetYears()");
            // The years are collected in a growable list first, because the row count is not known
            // until the reader is done.
            List<int> uniqueYrList = new List<int>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Only the account number is recorded, since it is this method's single argument.
            aGDataCollection.Add("accountNbr", accountNbr);

            try
            {
                // Same acquisition pattern as the searches, but the result is read from one column
                // instead of through rsToDto.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_YEARS);
                // A single slot, filled below under the name ACCOUNT_NBR instead of
                // ACCOUNT_NBR_IN.
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "ACCOUNT_NBR",
                        accountNbr);
                // Adds each populated parameter to the command, with the same effect as the
                // AddRange call used in other methods.
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    // With the one-slot array this loop adds exactly one parameter.
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Any failure from here on, including a failed conversion of a year value, is
                // caught below with the account number in the log.
                rs = cmd.ExecuteReader();
                // Rows are read in the order the query returns them. A DBNull in FL_EXP_CCYY makes
                // Convert.ToInt32 throw, and the catch below wraps that as a general Exception. No
                // rows yields an empty array, not null.
                while (rs.Read())
                    uniqueYrList.Add(Convert.ToInt32(rs["FL_EXP_CCYY"]));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchUniqueFleetYears() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchUniqueFleetYears() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting " + ClassName + ".searchUniqueFleetYears()");
            // ToArray copies the list into a fixed-length array. Equal years returned by the query
            // stay as separate entries, because nothing here removes repeats.
            return uniqueYrList.ToArray();
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetAcc(int)
        public FleetDto[] searchFleetAcc(int accountNbr)
        {
            // Returns every fleet row SQL_SEARCH_FLEET_ACC yields for the account, each mapped by
            // rsToDto.
            logger.debug("entering " + ClassName + ".searchFleetAcc()");
            // Same null-then-assign pattern as above, so finally releases only what was created.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Used only by the catch, to record which account the failing call was for.
            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            aGDataCollection.Add("accountNbr", accountNbr);

            // An account with no fleet rows yields an empty list, and so a zero-length array on
            // return.
            List<FleetDto> fleetList = new List<FleetDto>();
            try
            {
                // A connection is obtained for this call and closed in finally before the method
                // returns or rethrows.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_ACC);
                // One slot, because SQL_SEARCH_FLEET_ACC is filtered by the account alone.
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 1);
                // ACCOUNT_NBR_IN is the same name that searchFleetForReport uses for the account.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0],
                        "ACCOUNT_NBR_IN", accountNbr);
                // Adds the parameters one at a time instead of through AddRange, with the same
                // effect for a one-element array.
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // The reader stays open while rows are mapped and is closed in finally.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // rsToDto reads the current row only, so it has to be called before the next
                    // Read moves the reader on.
                    FleetDto fleet = rsToDto(rs);

                    fleetList.Add(fleet);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetAcc() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetAcc() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting " + ClassName + ".searchFleetAcc()");
            // The list is turned into an array here; with no rows the array has length zero.
            return fleetList.ToArray();

        }// searchFleetAcc() end

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetAccSrvcPrvdr(int accountNbr, int serviceProvider)
        public FleetDto[] searchFleetAccSrvcPrvdr(int accountNbr, int serviceProvider)
        {
            // Filters by account and service provider; the two parameters are filled in the fixed
            // order ACCOUNT_NBR_IN, then SRVC_PRVDR_ID.
            logger.debug("entering " + ClassName + ".searchFleetAccSrvcPrvdr()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Both arguments are recorded so the fatal log shows the pair that failed.
            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            aGDataCollection.Add("accountNbr", accountNbr);
            aGDataCollection.Add("serviceProvider", serviceProvider);

            List<FleetDto> fleetList = new List<FleetDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_ACC_SRVC_PRVDR);
                // Exactly two slots, one for each filter value.
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 2);
                // ctr sets the fill order, slot 0 then slot 1, the same way counter does in
                // searchFleetForReport, but here the count is fixed.
                int ctr = 0;
                // The account is bound first as ACCOUNT_NBR_IN, and ctr becomes 1 afterwards.
                _daoImpl.PopulateIDbDataParameter(cmdParas[ctr++],
                        "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdParas[ctr++],
                        "SRVC_PRVDR_ID", serviceProvider);
                // Attaches both filled parameters in a single call before the query runs.
                _daoImpl.AddRange(cmd, cmdParas);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    fleetList.Add(fleet);

                }
            }
            catch (Exception e)
            {
                // This log message starts with "Exception occured in" rather than "Exception in",
                // so log searches need to cover both forms.
                logger.fatal("Exception occured in " + ClassName + ".searchFleetAccSrvcPrvdr()-Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetAccSrvcPrvdr() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting " + ClassName + ".searchFleetAccSrvcPrvdr()");
            // Returns a zero-length array when the account has no fleets for that service
            // provider.
            return fleetList.ToArray();
        } //end of searchFleetAccSrvcPrvdr

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetTinNo(int tinNbr)
        public FleetDto[] searchFleetTinNo(int tinNbr)
        {
            // Looks up fleets by taxpayer ID through the TIN_IN parameter.
            logger.debug("entering " + ClassName + ".searchFleetTinNo()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // The key is tinNbr, matching the argument name, while the SQL parameter is TIN_IN.
            aGDataCollection.Add("tinNbr", tinNbr);

            List<FleetDto> fleetList = new List<FleetDto>();

            try
            {
                // A connection is obtained per call, so repeated lookups each open and close their
                // own connection.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_TIN);
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 1);
                // The int is bound as it is, with no formatting or padding applied here.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "TIN_IN",
                        tinNbr);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_FLEET_TIN with the single TIN_IN parameter attached.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetTinNo() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetTinNo() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting " + ClassName + ".searchFleetTinNo()");
            // Each matching row becomes one element, in the order the query returns them.
            return fleetList.ToArray();

        }//end of searchFleetTinNo()

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetDba(String dba)
        public FleetDto[] searchFleetDba(String dba)
        {
            // The dba text is passed as a bound parameter, not concatenated into the SQL, so
            // quotes in a name do not alter the statement.
            logger.debug("entering " + ClassName + ".searchFleetDba()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // The dba value is logged as it was given, including a null or empty string.
            aGDataCollection.Add("dba", dba);

            List<FleetDto> fleetList = new List<FleetDto>();

            try
            {
                // The text search shares the same connection and cleanup pattern as the numeric
                // searches.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_DBA);
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 1);
                // The value is bound under FL_DBA_SHORT_NAME; whether it is matched exactly or as
                // a pattern is set by SQL_SEARCH_FLEET_DBA, not here.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0],
                        "FL_DBA_SHORT_NAME", dba);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }

                // The reader yields every row that matches the name, so several fleets under one
                // dba all come back.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    fleetList.Add(fleet);

                } // end of while()...

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetDba() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetDba() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("exiting " + ClassName + ".searchFleetDba()");
            // The list is converted to an array only after cleanup, so a failure never returns a
            // partial result.
            return fleetList.ToArray();
        }//end of searchFleetDba()

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetForAcc(int accountNbr)
        public FleetDto[] searchFleetForAcc(int accountNbr)
        {
            // Same shape as searchFleetAcc, but runs SQL_SEARCH_FLEET_FOR_ACC with a parameter
            // named ACCOUNT_NBR instead of ACCOUNT_NBR_IN.
            logger.debug("entering " + ClassName + ".searchFleetForAcc()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Recorded for both fatal log lines in this method: the query failure and the cleanup
            // failure.
            aGDataCollection.Add("accountNbr", accountNbr);

            List<FleetDto> fleetList = new List<FleetDto>();

            try
            {
                // As in the other methods, the connection is closed in finally before the reader
                // and command.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_FOR_ACC);
                // One slot, for the account number alone.
                IDbDataParameter[] cmdParas = _daoImpl
                        .CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(cmdParas[0],
                        "ACCOUNT_NBR", accountNbr);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Any exception from execution or row mapping goes to the outer catch, not to the
                // nested one in finally.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    fleetList.Add(fleet);

                }
            }
            catch (Exception e)
            {
                // Outer failure log. If the nested cleanup below also throws, only that later
                // exception leaves the method.
                logger.fatal(
                    "Exception in  " + ClassName + ".searchFleetForAcc() - Data["
                    + SerializationUtil.GiveStringOfParas(aGDataCollection)
                        + "]" + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetForAcc() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    // Closed outside the nested try, so a failure here is not logged by the nested
                    // catch.
                    conn.Close();
                }
                // This nested try applies only in this method. A failure while closing the reader
                // or disposing the command is logged and rethrown from finally, and in C# that
                // replaces any exception already propagating from the try block.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal(
                        "Exception occured in " + ClassName + ".searchFleetForAcc()-Data["
                        + SerializationUtil.GiveStringOfParas(aGDataCollection)
                            + "]" + "Exception @ " + e.Message, e);
                    // The wrapper carries the close or dispose failure as InnerException, not the
                    // query failure that may have led into finally.
                    throw new Exception("Exception @ " + ClassName + ".searchFleetForAcc() @ " + e.Message, e);
                }
            }
            // Reached only when both the query and the cleanup finished without throwing.
            logger.debug("exiting " + ClassName + ".searchFleetForAcc()");
            return fleetList.ToArray();
        } //end of searchFleetForAcc



        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetDbaYear(string dba, short year)
        public FleetDto[] searchFleetDbaYear(string dba, short fleetExpCcYy)
        {

            // The year arrives as a short and is bound as such to FL_EXP_CCYY.
            logger.debug("entering " + ClassName + ".searchFleetDbaYear()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Both the name and the year are recorded; the year goes in as a short.
            aGDataCollection.Add("dba", dba);
            aGDataCollection.Add("fleetExpCcYy", fleetExpCcYy);

            List<FleetDto> fleetList = new List<FleetDto>();

            try
            {
                // A connection is obtained for this call and is closed in finally.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_DBA_YEAR);
                // Two slots at fixed indexes: the name at 0 and the year at 1.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 2);
                // Uses the same FL_DBA_SHORT_NAME parameter name as searchFleetDba.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0],
                        "FL_DBA_SHORT_NAME", dba);
                // A short holds values from -32768 to 32767, so a four-digit year fits without
                // conversion.
                _daoImpl.PopulateIDbDataParameter(cmdParas[1],
                        "FL_EXP_CCYY", fleetExpCcYy);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_DBA_YEAR with both parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    fleetList.Add(fleet);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetDbaYear() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetDbaYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting " + ClassName + ".searchFleetDbaYear()");
            // Zero-length when no fleet under that name expires in the given year.
            return fleetList.ToArray();
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetTinNoYear(int tinNbr, short year)
        public FleetDto[] searchFleetTinNoYear(int tinNbr, short fleetExpCcYy)
        {
            // Unlike the methods above, this one and those after it collect into an untyped
            // ArrayList and convert to FleetDto[] at the end.
            logger.debug("entering " + ClassName + ".searchFleetTinNoYear()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Holds the FleetDto objects as plain object references; only the final
            // ToArray(typeof(FleetDto)) restores the element type.
            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Recorded under the argument names, while the SQL names are TIN and FL_EXP_CCYY.
            aGDataCollection.Add("tinNbr", tinNbr);
            aGDataCollection.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_TIN_YEAR);
                // Two slots, filled at fixed indexes rather than through a running counter.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 2);
                // Named TIN here, while searchFleetTinNo and the fleet-number searches below use
                // TIN_IN for the same value.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "TIN", tinNbr);
                // Uses the same year parameter name, FL_EXP_CCYY, as searchFleetDbaYear and
                // searchFleetUsDotYear.
                _daoImpl.PopulateIDbDataParameter(cmdParas[1], "FL_EXP_CCYY",
                        fleetExpCcYy);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_TIN_YEAR with both parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    // Added as object to the ArrayList; the element type is checked only when the
                    // typed array is built on return.
                    fleetList.Add(fleet);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  " + ClassName + ".searchFleetTinNoYear() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message,
                   e);
                throw new Exception("Exception @ " + ClassName +".searchFleetTinNoYear() @ " + e.Message,
                        e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // ToArray(typeof(FleetDto)) builds a typed FleetDto[] from the untyped list, so the
            // "as" cast yields the array rather than null. An empty result returns a zero-length
            // array.
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetTinNoYear()");
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetUsDot(int usDot)
        public FleetDto[] searchFleetUsDot(int usDot)
        {
            // Looks up fleets by safety number through the USDOT_NBR parameter.
            logger.debug("entering " + ClassName + ".searchFleetUsDot()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Same untyped collection and typed conversion as searchFleetTinNoYear.
            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // The key usDot matches the argument name, while the SQL parameter is USDOT_NBR.
            aGDataCollection.Add("usDot", usDot);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_FLEET_USDOT);
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 1);
                // One slot, bound as an int under USDOT_NBR.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "USDOT_NBR",
                        usDot);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Every row matching the number is returned; no check for a single match is made.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);

                    // Rows are kept in the order the reader returns them.
                    fleetList.Add(fleet);
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetUsDot() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetUsDot() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // Same conversion as the other ArrayList methods: a typed FleetDto[], zero-length when
            // nothing matched.
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetUsDot()");
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetUsDotYear(int usDot, short year)
        public FleetDto[] searchFleetUsDotYear(int usDot, short fleetExpCcYy)
        {
            // Combines the safety-number filter of searchFleetUsDot with the expiry-year filter,
            // binding USDOT_NBR at slot 0 and FL_EXP_CCYY at slot 1.
            logger.debug("entering " + ClassName + ".searchFleetUsDotYear()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Collected untyped and converted to FleetDto[] at the end, like the other ArrayList
            // methods.
            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Both arguments are recorded so the fatal log shows the combination that failed.
            aGDataCollection.Add("usDot", usDot);
            aGDataCollection.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_USDOT_YEAR);
                // Two slots, one for each filter value.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 2);
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "USDOT_NBR",
                        usDot);
                _daoImpl.PopulateIDbDataParameter(cmdParas[1], "FL_EXP_CCYY",
                        fleetExpCcYy);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_USDOT_YEAR with both parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  " + ClassName + ".searchFleetUsDotYear() -Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] Exception @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetUsDotYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // TrimToSize only drops spare capacity in the list; the ToArray call that follows
            // already builds an array of the exact length.
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetUsDotYear()");
            // The cast yields a FleetDto[] of zero length when nothing matched.
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetTinNoFleetNo(int tinNbr, short fleetNo)
        public FleetDto[] searchFleetTinNoFleetNo(int tinNbr, short fleetNo)
        {
            // The fleet number is a short here, while searchFleetForReport takes it as an int.
            logger.debug("entering " + ClassName + ".searchFleetTinNoFleetNo()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Holds the mapped rows until cleanup has run, then becomes the typed result.
            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // Recorded under the argument names tinNbr and fleetNo, while the SQL names are TIN_IN
            // and FL_NBR_IN.
            aGDataCollection.Add("tinNbr", tinNbr);
            aGDataCollection.Add("fleetNo", fleetNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_TIN_FLEETNO);
                // Two slots: the taxpayer ID at index 0 and the fleet number at index 1.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 2);
                // Uses TIN_IN, the same name as searchFleetTinNo, and not TIN as in
                // searchFleetTinNoYear.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "TIN_IN",
                        tinNbr);
                // fleetNo is a short, so values above 32767 cannot be passed, while
                // searchFleetForReport accepts an int for the same parameter name.
                _daoImpl.PopulateIDbDataParameter(cmdParas[1], "FL_NBR_IN",
                        fleetNo);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_TIN_FLEETNO with both parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in " + ClassName + ".searchFleetTinNoFleetNo()-Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetTinNoFleetNo() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetTinNoFleetNo()");
            // A zero-length FleetDto[] is returned when no fleet matches both values.
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetTinNoFleetNoYear(int tinNbr, short fleetNo, short fleetExpCcYy)
        public FleetDto[] searchFleetTinNoFleetNoYear(int tinNbr, short fleetNo, short fleetExpCcYy)
        {
            // The year parameter is named FL_EXP_CCYY_IN here, unlike the FL_EXP_CCYY name used by
            // the year searches above.
            logger.debug("entering " + ClassName + ".searchFleetTinNoFleetNoYear()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // All three arguments are recorded so the log identifies the exact lookup.
            aGDataCollection.Add("tinNbr", tinNbr);
            aGDataCollection.Add("fleetNo", fleetNo);
            aGDataCollection.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                        SQL_SEARCH_TIN_FLEETNO_YEAR);
                // Three slots. For example, a taxpayer ID, fleet number 2 and year 2020 fill index
                // 0 with TIN_IN, index 1 with FL_NBR_IN and index 2 with FL_EXP_CCYY_IN.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 3);
                // The first two parameters use the same names as searchFleetTinNoFleetNo, so the
                // two SQL constants share those placeholders.
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "TIN_IN",
                        tinNbr);
                _daoImpl.PopulateIDbDataParameter(cmdParas[1], "FL_NBR_IN",
                        fleetNo);
                // The year is bound last, at index 2.
                _daoImpl.PopulateIDbDataParameter(cmdParas[2],
                        "FL_EXP_CCYY_IN", fleetExpCcYy);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_TIN_FLEETNO_YEAR with all three parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in " + ClassName + ".searchFleetTinNoFleetNoYear()-Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetTinNoFleetNoYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // Runs after finally, so it is reached only when the query and cleanup both succeeded.
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetTinNoFleetNoYear()");
            // Zero-length when no fleet matches all three values.
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

        /// @see Utility.Standard.DataLayer.FleetDao#searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        public FleetDto[] searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            // Four parameters are filled by fixed index; their order and names must match what
            // SQL_SEARCH_TIN_FLEETNO_MONTH_YEAR expects.
            logger.debug("entering " + ClassName + ".searchFleetTinNoFleetNoMonthYear()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            ArrayList fleetList = new ArrayList();

            Dictionary<string, Object> aGDataCollection = new Dictionary<string, Object>();
            // All four arguments are recorded for the fatal log.
            aGDataCollection.Add("tinNbr", tinNbr);
            aGDataCollection.Add("fleetNo", fleetNo);
            aGDataCollection.Add("fleetExpMm", fleetExpMm);
            aGDataCollection.Add("fleetExpCcYy", fleetExpCcYy);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,
                      SQL_SEARCH_TIN_FLEETNO_MONTH_YEAR);
                // Four slots, filled at fixed indexes 0 to 3.
                IDbDataParameter[] cmdParas = _daoImpl.CreateIDbDataParameter(
                        cmd, 4);
                _daoImpl.PopulateIDbDataParameter(cmdParas[0], "TIN_IN",
                        tinNbr);
                // The fleet number is bound at index 1, as in the two TIN and fleet-number
                // searches above.
                _daoImpl.PopulateIDbDataParameter(cmdParas[1], "FL_NBR_IN",
                        fleetNo);
                // fleetExpMm is passed through unchecked, so a value outside 1 to 12 reaches the
                // query as it is.
                _daoImpl.PopulateIDbDataParameter(cmdParas[2], "FL_EXP_MM_IN",
                        fleetExpMm);
                // The year is bound last, under the same FL_EXP_CCYY_IN name as
                // searchFleetTinNoFleetNoYear.
                _daoImpl.PopulateIDbDataParameter(cmdParas[3],
                        "FL_EXP_CCYY_IN", fleetExpCcYy);
                for (int count = 0; count < cmdParas.Length; count++)
                {
                    cmd.Parameters.Add(cmdParas[count]);
                }
                // Runs SQL_SEARCH_TIN_FLEETNO_MONTH_YEAR with all four parameters attached.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleet = rsToDto(rs);
                    fleetList.Add(fleet);

                }

            }
            catch (Exception e)
            {
                // Uses the "Exception occured in" wording, like the other TIN and fleet-number
                // searches.
                logger.fatal("Exception occured in " + ClassName + ".searchFleetTinNoFleetNoMonthYear()-Data["+ SerializationUtil.GiveStringOfParas(aGDataCollection) +"] @ " + e.Message, e);
                throw new Exception("Exception @ " + ClassName +".searchFleetTinNoFleetNoMonthYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // Drops spare capacity in the list before the typed copy is made.
            fleetList.TrimToSize();
            logger.debug("exiting " + ClassName + ".searchFleetTinNoFleetNoMonthYear()");
            // Returns a FleetDto[] built from the untyped list; it is empty when no fleet matches
            // the taxpayer ID, fleet number, month and year together.
            return fleetList.ToArray(typeof(FleetDto)) as FleetDto[];
        }

    }
}
