/*
 * Runs fleet lookups against the fleet tables and returns the rows either as FleetDto collections,
 * as a paged DataSet or as a count. The fixed-query methods bind a few typed parameters to a named
 * SQL constant, read rows forward with a data reader and map each one through rsToDto. The search
 * methods build their WHERE text from optional filters, counting placeholders first and then
 * filling a parameter array of that size in the same order, before handing the SQL to
 * _daoImpl.givePagedCount and _daoImpl.givePaged. Every method opens its own connection through
 * _daoImpl and closes it before returning, and failures are logged with the serialized inputs and
 * rethrown wrapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetDaoSql : BasicDao, FleetDao
    {

        /// <summary>
        /// Returns every fleet row matching an account number and fleet number, mapped through
        /// rsToDto; when no row matches, the result is an empty array rather than null.
        /// </summary>
        public FleetDto[] searchFleetAccFleetNo(int accountNbr, short fleetNo)
        {
            logger.debug("entering FleetDaoSql.searchFleetAccFleetNo()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The untyped list collects DTOs during the read loop and is converted to a typed
            // FleetDto array only at the end.
            ArrayList dtoList = new ArrayList();
            // These key/value pairs are used only to show the inputs in the fatal log message;
            // they play no part in the query.
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("accountNbr", accountNbr);
            queryParameters.Add("fleetNo", fleetNo);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_SEARCH_ACC_FLEETNO);
                // The array is created with exactly two slots, matching the two values populated
                // below; adding a filter here means raising this count too.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                for (int i = 0; i < parms.Length; i++)
                {
                    cmd.Parameters.Add(parms[i]);
                }

                rs = cmd.ExecuteReader();
                // Each Read advances one row; rsToDto reads the current row, so it must be called
                // before the next Read.
                while (rs.Read() == true)
                {
                    FleetDto dto = rsToDto(rs);
                    dtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a failed connection, is logged with the serialized inputs
                // and rethrown as a new Exception that carries the original as its inner
                // exception.
                logger.fatal("Exception occured in FleetDaoSql.searchFleetAccFleetNo()" +
                  "-Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "]" + "@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetAccFleetNo()" + "@" + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader and command; the reader and command
                // cleanup sits in its own try, so a failure there is logged and rethrown, and by
                // C# rules that new exception replaces any exception already leaving the catch
                // block.
                if (connection != null)
                    connection.Close();
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception occured in FleetDaoSql.searchFleetAccFleetNo()" +
                  "-Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "]" + "@" + e.Message, e);
                    throw new Exception("Exception @ FleetDaoSql.searchFleetAccFleetNo()" + "@" + e.Message, e);
                }
            }
            // TrimToSize drops spare capacity before the copy; ToArray with typeof(FleetDto)
            // yields a typed array of exactly the rows read.
            dtoList.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetAccFleetNo()");
            return (FleetDto[])dtoList.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// Same pattern as the account and fleet number lookup, with the fleet expiry year added as
        /// a third bound value; returns an empty array when nothing matches.
        /// </summary>
        public FleetDto[] searchFleetAccFleetNoYear(int accountNbr, short fleetNo,
            short fleetExpCcYy)
        {
            logger.debug("entering FleetDaoSql.searchFleetAccFleetNoYear()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList dtoList = new ArrayList();
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("accountNbr", accountNbr);
            queryParameters.Add("fleetNo", fleetNo);
            queryParameters.Add("fleetExpCcYy", fleetExpCcYy);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_SEARCH_ACC_FLEETNO_YEAR);
                // Three slots for the three values populated next: account, fleet number and
                // expiry year.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                for (int i = 0; i < parms.Length; i++)
                {
                    cmd.Parameters.Add(parms[i]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read() == true)
                {
                    FleetDto dto = rsToDto(rs);
                    dtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetAccFleetNoYear()" +
                     "-Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "]" + "@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetAccFleetNoYear()" + "@" + e.Message, e);
            }
            finally
            {
                // Unlike the two-parameter lookup, this cleanup is not wrapped, so an exception
                // from Close or Dispose leaves the method without being logged here.
                if (connection != null)
                    connection.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    ((IDisposable)cmd).Dispose();
            }
            dtoList.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetAccFleetNoYear()");
            return (FleetDto[])dtoList.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// Narrows the lookup to one expiry month and year of a fleet, binding four values in the
        /// order account, fleet number, month, year.
        /// </summary>
        public FleetDto[] searchFleetAccFleetNoMonthYear(int accountNbr, short fleetNo,
        short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("entering FleetDaoSql.searchFleetAccFleetNoMonthYear()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList dtoList = new ArrayList();
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("accountNbr", accountNbr);
            queryParameters.Add("fleetNo", fleetNo);
            queryParameters.Add("fleetExpMm", fleetExpMm);
            queryParameters.Add("fleetExpCcYy", fleetExpCcYy);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_SEARCH_ACC_FLEETNO_MONTH_YEAR);
                // Four slots; the index used for each value below must stay within this count.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_CCYY_IN", fleetExpCcYy);
                for (int i = 0; i < parms.Length; i++)
                {
                    cmd.Parameters.Add(parms[i]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read() == true)
                {
                    FleetDto dto = rsToDto(rs);
                    dtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.searchFleetAccFleetNoMonthYear()" +
                   "-Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "]" + "@" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.searchFleetAccFleetNoMonthYear()" + "@" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    ((IDisposable)cmd).Dispose();
            }
            dtoList.TrimToSize();
            logger.debug("exiting FleetDaoSql.searchFleetAccFleetNoMonthYear()");
            return (FleetDto[])dtoList.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// Builds a filtered, sorted, paged fleet listing joined to its client record. An account
        /// filter applies unless can is -1, so 0 still filters. The other numeric filters apply
        /// only when greater than zero, and the text filters only when not blank. totalCount is an
        /// in/out value: it is recomputed only when the caller passes -1, otherwise the caller's
        /// number is passed on to paging unchanged.
        /// </summary>
        public DataSet getDsFleetDtoFor(int can, int tin, int parentRin, short Fleetno,
           short FleetExpYear, string dba, string FirstName, string LastName, int currentindex, string sortExpression, SortDirection SortDirection,
           int count, ref int totalCount, string legalName, bool isIRPOnly, Boolean excludeIntrastate)
        {
            logger.debug("Entering in FleetDaoSql.getDsFleetDtoFor()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            // Any SortDirection other than Ascending sorts descending.
            string sorttype = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            // CUSTOMER_TYPE is 'B' for REG_TYPE C, L or P and 'I' otherwise. NAME is the
            // registrant name for those types or when both first and last name are null; otherwise
            // it is last name, first name, then middle name and suffix, each preceded by a space
            // when present. For example, last 'DOE', first 'JANE', middle null and suffix 'JR'
            // give 'DOE JANE JR'.
            String SQL_LIST_ALL = " SELECT F.ACCOUNT_NBR,\r\n" +
            "  F.FL_NBR,\r\n" +
            "  F.FL_EXP_CCYY,\r\n" +
            "  F.FL_EXP_MM,\r\n" +
            "  F.REGISTRANT_NAME,\r\n" +
            "  F.FL_CVOR,\r\n" +
            "  F.TIN,\r\n" +
            "  F.USDOT_NBR,\r\n" +
            "  F.FL_DBA_NAME ,\r\n" +
            "  F.UCR_PAID_IND ,\r\n" +
            "  C.REG_TYPE,\r\n" +
            "  C.PARENT_RIN,\r\n" +
            "  F.CMV_FL_TYPE,\r\n" +
            "  F.FL_CARRIER_TYPE_IND,\r\n" +
            "  CASE\r\n" +
            "    WHEN REG_TYPE IN ('C', 'L', 'P')\r\n" +
            "    THEN 'B'\r\n" +
            "    ELSE 'I'\r\n" +
            "  END AS CUSTOMER_TYPE,\r\n" +
            "  CASE\r\n" +
            "    WHEN REG_TYPE IN ('C', 'L', 'P')\r\n" +
            "    THEN F.REGISTRANT_NAME\r\n" +
            "    WHEN (F.FIRST_NAME   IS NULL\r\n" +
            "    OR F.FIRST_NAME IS NULL)\r\n" +
            "    AND (F.LAST_NAME     IS NULL\r\n" +
            "    OR F.LAST_NAME  IS NULL)\r\n" +
            "    THEN F.REGISTRANT_NAME\r\n" +
            "    ELSE ( F.LAST_NAME\r\n" +
            "      + ' '\r\n" +
            "      + F.FIRST_NAME\r\n" +
            "      + (\r\n" +
            "      CASE\r\n" +
            "        WHEN F.MIDDLE_NAME     IS NOT NULL\r\n" +
            "        OR F.MIDDLE_NAME <> ''\r\n" +
            "        THEN ' '\r\n" +
            "        ELSE ''\r\n" +
            "      END )\r\n" +
            "      + COALESCE(F.MIDDLE_NAME, '')\r\n" +
            "      + (\r\n" +
            "      CASE\r\n" +
            "        WHEN F.NAME_SUFFIX     IS NOT NULL\r\n" +
            "        OR F.NAME_SUFFIX <> ''\r\n" +
            "        THEN ' '\r\n" +
            "        ELSE ''\r\n" +
            "      END )\r\n" +
            "      + COALESCE(F.NAME_SUFFIX, '') )\r\n" +
            "  END AS NAME\r\n ";

            // The three tables are listed with comma joins; the join conditions are supplied later
            // by fleetAndClientSql, so the FROM text alone forms a cross product.
            String SQL_LIST_ALL_PART1 = " FROM " + SCHEMA_TRANS + ".MCS_IR_FL F, " + SCHEMA_TRANS + ".MCS_IR_CLIENT MC,\r\n                               " + SCHEMA_TRANS + ".MCS_CLIENT C";

            IDbDataAdapter ida = null;
            DataSet ds = new DataSet();

            try
            {

                ida = _daoImpl.CreateIDbDataAdapter();
                String defaultSql = "";
                // This text begins with AND, so it must follow a WHERE clause. The UID1 subquery
                // keeps only the client row with the highest UID1 for each CAN, so each fleet
                // joins to at most one client row even when a CAN has several.
                String fleetAndClientSql = "AND F.ACCOUNT_NBR=MC.ACCOUNT_NBR AND MC.CAN=C.CAN " +
                    "and C.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN=C.CAN)";

                // Counts the placeholders added to the WHERE text so the parameter array can be
                // created with exactly that many slots.
                int paramsLength = 0;

                // -1 is the "no account filter" value; any other number, including 0, restricts
                // the result to that account.
                if (can != -1)
                {
                    // The assembly step below treats a non-blank defaultSql as already opening the
                    // WHERE clause, because it appends the AND-led join text directly after it.
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    paramsLength++;
                }
                if (Fleetno > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_NBR = @FL_NBR_IN ");
                    paramsLength++;
                }

                if (FleetExpYear > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    paramsLength++;
                }
                if (tin > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.TIN = @TIN_IN ");
                    paramsLength++;
                }
                if (parentRin > 0)
                {
                    // The parentRin input is compared with the fleet's FL_CVOR column.
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_CVOR = @PARENT_RIN ");
                    paramsLength++;
                }
               
                if (StringUtil.isNotBlank(dba))
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_DBA_NAME LIKE @FL_DBA_NAME ");
                    paramsLength++;
                }
                if (StringUtil.isNotBlank(FirstName))
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FIRST_NAME LIKE @FIRST_NAME ");
                    paramsLength++;
                }
                if (StringUtil.isNotBlank(LastName))
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.LAST_NAME LIKE @LAST_NAME ");
                    paramsLength++;
                }
                if (StringUtil.isNotBlank(legalName))
                {
                    // REGISTRANT_NAME is unqualified here, while the other filters name the F
                    // alias.
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " REGISTRANT_NAME LIKE @REGISTRANT_NAME ");
                    paramsLength++;
                }
                // The fleet-type exclusions are written into the SQL as literals taken from
                // CMV_FLEET_TYPES rather than bound, so they add no placeholder and do not raise
                // paramsLength.
                if (isIRPOnly)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " CMV_FL_TYPE != '" + CMV_FLEET_TYPES.RESTRICTED + "'");
                }

                if (excludeIntrastate)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " CMV_FL_TYPE != '" + CMV_FLEET_TYPES.INTRASTATE + "'");
                }

                // With no filters at all, " WHERE 1=1 " gives the AND-led join conditions a clause
                // to attach to. For example, can = -1 and every other filter empty yields FROM ...
                // WHERE 1=1 AND F.ACCOUNT_NBR=MC.ACCOUNT_NBR AND ....
                String fullSql = SQL_LIST_ALL + SQL_LIST_ALL_PART1 + (StringUtil.isNotBlank(defaultSql) ? defaultSql : " WHERE 1=1 ") + " " + fleetAndClientSql;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, fullSql);
                // Sized from the first pass; the fills below must use exactly paramsLength slots.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramsLength);

                // This second pass must test the same conditions in the same order as the first.
                // For example, Fleetno = 3, tin = 0 and dba = "acme" give paramsLength 2, with
                // parms[0] bound to FL_NBR_IN and parms[1] to FL_DBA_NAME. Skipping or reordering
                // a test would leave a slot unfilled or run past the array.
                int index = 0;
                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", can);
                }
                if (Fleetno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", Fleetno);
                }

                if (FleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY_IN", FleetExpYear);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "TIN_IN", tin);
                }

                if (parentRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "PARENT_RIN", parentRin);
                }

                if (StringUtil.isNotBlank(dba))
                {
                    // Text filters are upper-cased and wrapped in % for a contains match, so
                    // "acme" becomes "%ACME%". The column itself is not upper-cased, so whether
                    // lower-case data matches depends on the database collation.
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_DBA_NAME", "%" + dba.ToUpper() + "%");
                }

                if (StringUtil.isNotBlank(FirstName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FIRST_NAME", "%" + FirstName.ToUpper() + "%");
                }

                if (StringUtil.isNotBlank(LastName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_NAME", "%" + LastName.ToUpper() + "%");
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "REGISTRANT_NAME", "%" + legalName.ToUpper() + "%");
                }

                // Counting runs only when the caller passes -1, so later pages can pass back the
                // earlier total and skip the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parms, fullSql);
                }
                // Removes every character other than letters, digits, underscore, dot, comma and
                // space before the sort text is placed into SQL. For example, "NAME)" becomes
                // "NAME", and a null value becomes empty.
                sortExpression = Regex.Replace(sortExpression ?? string.Empty, @"[^\w\., ]", string.Empty);
                // ORDER BY is appended only after the count has been taken, so the count query
                // runs without it; the sort text and direction are also passed to givePaged
                // separately.
                fullSql += "ORDER BY " + sortExpression + " " + sorttype + " ";
                // givePaged receives the connection, the filled parameters and the paging window
                // (currentindex and count) along with the total, and returns the command the
                // adapter will run.
                ida.SelectCommand = _daoImpl.givePaged(conn, parms, fullSql, currentindex, count, sortExpression, sorttype, totalCount);
                // Fill runs the paged command and loads its result into the DataSet returned to
                // the caller.
                ida.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getDsFleetDtoFor() @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getDsFleetDtoFor() @ " + e.Message, e);
            }
            finally
            {
                // Only the command and connection are released here; the adapter is left as is.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending in FleetDaoSql.getDsFleetDtoFor() ");
            return ds;
        }

        /// <summary>
        /// Inquiry search that appends AND-led filters to SQL_SEARCH_FLEET_DTO_FOR_INQUIRY, so that
        /// constant must already end in a WHERE clause. Numeric filters apply only when greater
        /// than zero and text filters only when not blank. Unlike getDsFleetDtoFor, the LIKE values
        /// are not upper-cased and the IRP-only exclusion is bound as a parameter.
        /// </summary>
        public DataSet getDsFleetDtoForInquiry(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, int TinNo, int cvorNo, string legalName, string DbaName, Boolean isIRPOnly,
             int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering  in FeetDaoSql.getDsFleetDtoForInquiry()");
            // Collected only so the fatal log can show every input, including the paging values.
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("AccountNbr", accountNbr);
            queryParameters.Add("FleetNbr", fleetNbr);
            queryParameters.Add("FleetExpYear", fleetExpYear);
            queryParameters.Add("FleetExpMonth", fleetExpMonth);
            queryParameters.Add("TINNO", TinNo);
            queryParameters.Add("CvorNo", cvorNo);
            queryParameters.Add("LegalName", legalName);
            queryParameters.Add("DbaName", DbaName);
            queryParameters.Add("IsIRP", isIRPOnly);
            queryParameters.Add("CurrentIndex", currentIndex);
            queryParameters.Add("SortingText", sortingText);
            queryParameters.Add("SortDirection", sortDirection.ToString());
            queryParameters.Add("Count", Count);
            queryParameters.Add("TotalCount", totalCount);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter ida = null;
            DataSet ds = new DataSet();
            // i counts the placeholders appended to sql; j is the fill cursor over the parameter
            // array, and both passes must agree so that j ends equal to i.
            int i = 0;
            int j = 0;
            try
            {
                ida = _daoImpl.CreateIDbDataAdapter();
                String sql = SQL_SEARCH_FLEET_DTO_FOR_INQUIRY;
                string sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
                if (accountNbr > 0)
                {
                    // Each condition starts with AND and carries its own placeholder, which must
                    // match the name used in the fill pass below.
                    sql += " AND ACCOUNT_NBR= @ACCOUNT_NBR";
                    i++;
                }

                if (fleetNbr > 0)
                {
                    sql += " AND FL_NBR= @FL_NBR";
                    i++;
                }

                if (fleetExpYear > 0)
                {
                    sql += " AND FL_EXP_CCYY= @FL_EXP_CCYY";
                    i++;
                }

                if (fleetExpMonth > 0)
                {
                    sql += " AND FL_EXP_MM= @FL_EXP_MM";
                    i++;
                }

                if (TinNo > 0)
                {
                    sql += " AND TIN= @TIN";
                    i++;
                }

                if (cvorNo > 0)
                {
                    sql += " AND FL_CVOR= @FL_CVOR";
                    i++;
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    sql += " AND REGISTRANT_NAME LIKE @REGISTRANT_NAME";
                    i++;
                }
                if (StringUtil.isNotBlank(DbaName))
                {
                    sql += " AND FL_DBA_NAME LIKE @FL_DBA_NAME";
                    i++;
                }
                // The IRP-only filter is bound as @CMV_FL_TYPE, so it increments i like the other
                // filters.
                if (isIRPOnly)
                {
                    sql += " AND CMV_FL_TYPE!= @CMV_FL_TYPE";
                    i++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, i);

                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "ACCOUNT_NBR", accountNbr);
                }
                if (fleetNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FL_NBR", fleetNbr);
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (fleetExpMonth > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FL_EXP_MM", fleetExpMonth);
                }
                if (TinNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "TIN", TinNo);
                }
                if (cvorNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FL_CVOR", cvorNo);
                }
                if (StringUtil.isNotBlank(legalName))
                {
                    // Text filters are wrapped in % for a contains match but keep the caller's
                    // case, so "Acme" becomes "%Acme%".
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "REGISTRANT_NAME", "%" + legalName + "%");
                }
                if (StringUtil.isNotBlank(DbaName))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "FL_DBA_NAME", "%" + DbaName + "%");
                }
                if (isIRPOnly)
                {
                    // The value bound for the IRP-only filter is the restricted fleet type, so
                    // those fleets are excluded.
                    _daoImpl.PopulateIDbDataParameter(parms[j++], "CMV_FL_TYPE", CMV_FLEET_TYPES.RESTRICTED);
                }
                // Both -1 and 0 trigger a fresh count, so a search whose real total is 0 is
                // recounted on every call.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parms, sql);
                }
                // Same character filter as in getDsFleetDtoFor; here no ORDER BY is appended to
                // sql, and ordering is left entirely to givePaged through sortingText and sortDir.
                sortingText = Regex.Replace(sortingText ?? string.Empty, @"[^\w\., ]", string.Empty);
                ida.SelectCommand = _daoImpl.givePaged(conn, parms, sql, currentIndex, Count, sortingText, sortDir, totalCount);
                ida.Fill(ds);
            }
            catch (DbException e)
            {
                // The exception is concatenated into the message text rather than passed as a
                // separate argument; both catch blocks rethrow as DaoException with the original
                // as the inner exception.
                logger.fatal("Exception in  FeetDaoSql.getDsFleetDtoForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "] Exception @ " + e);
                throw new DaoException("Exception @ FeetDaoSql.getDsFleetDtoForInquiry() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FeetDaoSql.getDsFleetDtoForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "] Exception @ " + e);
                throw new DaoException("Exception @ FeetDaoSql.getDsFleetDtoForInquiry() @ " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting in FeetDaoSql.getDsFleetDtoForInquiry()");
            return ds;
        }

        /// <summary>
        /// Runs GET_FLEET_WITH_MAX_YEAR for one account and maps each returned row through rsToDto;
        /// returns an empty list, not null, when no rows come back.
        /// </summary>
        public List<FleetDto> getFleetWithMaxYear(int accountNo)
        {
            IDbConnection myConnection = null;
            IDbCommand mySqlCommand = null;
            IDataReader rs = null;

            logger.debug("Entering FleetDaoSql.getFleetWithMaxYear()");

            // declarations
            List<FleetDto> dtoList = new List<FleetDto>();

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("accountNo", accountNo);

            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                mySqlCommand = _daoImpl.CreateIDbCommand(myConnection, GET_FLEET_WITH_MAX_YEAR);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(mySqlCommand, 1);
                // The parameter name here is lower-case account_nbr, unlike the upper-case _IN
                // names used by the other fixed queries.
                _daoImpl.PopulateIDbDataParameter(parms[0], "account_nbr", accountNo);

                for (int i = 0; i < parms.Length; i++)
                {
                    mySqlCommand.Parameters.Add(parms[i]);
                }

                rs = mySqlCommand.ExecuteReader();
                while (rs.Read() == true)
                {
                    dtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getFleetWithMaxYear()" + "-Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "]" + "@" + e.Message, e);
                throw new Exception("Exception in FleetDaoSql.getFleetWithMaxYear()" + "@" + e.Message, e);
            }
            finally
            {
                // The connection is closed first, then the reader and command; an exception raised
                // during this cleanup leaves the method without being logged.
                if (myConnection != null)
                    myConnection.Close();
                if (rs != null)
                    rs.Close();
                if (mySqlCommand != null)
                    ((IDisposable)mySqlCommand).Dispose();
            }
            logger.debug("Exiting FleetDaoSql.getFleetWithMaxYear()");
            return dtoList;
        }

        /// <summary>
        /// Counts fleet rows matching optional filters. The account filter applies unless
        /// accountNbr is -1, fleet number and year only when greater than zero, TIN only when
        /// positive, and USDOT for any value except -1 (so 0 filters). The DBA filter is a prefix
        /// match rather than a contains match.
        /// </summary>
        public int getFleetDtoCountForInquiry(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymDba)
        {
            int totalCount = 0;
            logger.debug("Entering in FleetDaoSql.getFleetDtoCountForInquiry()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            // F.ACCOUNT_NBR = F.ACCOUNT_NBR is true for every row whose ACCOUNT_NBR is not null,
            // so the base query already has a WHERE clause for the filters to extend.
            String SQL_TICKETS_COUNT = @"select count(1) from " + SCHEMA_TRANS + @".MCS_IR_FL F WHERE F.ACCOUNT_NBR = F.ACCOUNT_NBR ";

            DataSet ds = new DataSet();
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();
            queryParameters.Add("accountNbr", accountNbr);
            queryParameters.Add("fleetNumber", fleetNumber);
            queryParameters.Add("fleetExpYear", fleetExpYear);
            queryParameters.Add("tinNo", tinNo);
            queryParameters.Add("usDot", usDot);
            queryParameters.Add("acronymDba", acronymDba);

            try
            {
                // Starts as a single space, so with no filters the base query is run unchanged.
                String defaultSql = " ";
                int paramsLength = 0;

                if (accountNbr != -1)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    paramsLength++;
                }
                if (fleetNumber > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_NBR = @FL_NBR_IN ");
                    paramsLength++;
                }

                if (fleetExpYear > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    paramsLength++;
                }
                // Only a positive TIN adds the filter; the -1 test adds nothing beyond the > 0
                // test.
                if (tinNo != -1 && tinNo > 0)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.TIN = @TIN_IN ");
                    paramsLength++;
                }
                // Only -1 disables the USDOT filter; 0 or any negative value other than -1 still
                // restricts on USDOT_NBR.
                if (usDot != -1)
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.USDOT_NBR = @USDOT_NBR_IN ");
                    paramsLength++;
                }
                if (StringUtil.isNotBlank(acronymDba))
                {
                    defaultSql = ConcateSqlQueryUtil.concateSqlQuery(defaultSql, " F.FL_DBA_NAME LIKE @FL_DBA_NAME_IN");
                    paramsLength++;
                }

                String fullSql = SQL_TICKETS_COUNT + defaultSql;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, fullSql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramsLength);
                // The fill order below must match the order in which the conditions were appended
                // above, or values would bind to the wrong slots.
                int index = 0;

                if (accountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", accountNbr);
                }
                if (fleetNumber > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", fleetNumber);
                }

                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                }

                if (tinNo != -1 && tinNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "TIN_IN", tinNo);
                }

                if (usDot != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "USDOT_NBR_IN", usDot);
                }

                if (StringUtil.isNotBlank(acronymDba))
                {
                    // Upper-cased with a trailing % only, so "ab" becomes "AB%" and matches DBA
                    // names starting with those letters.
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_DBA_NAME_IN", acronymDba.ToUpper() + "%");
                }

                // The assembled count SQL and its filled parameters go through givePagedCount, and
                // its return value becomes the method result.
                totalCount = _daoImpl.givePagedCount(conn, parms, fullSql);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetDaoSql.getFleetDtoCountForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(queryParameters) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtoCountForInquiry() @ " + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here; the result stays 0 only if an exception
                // occurs, and in that case it is never returned because the exception is rethrown.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending in FleetDaoSql.getFleetDtoCountForInquiry() ");
            return totalCount;
        }
    }
}
