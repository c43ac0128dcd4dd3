/*
 * Reads jurisdiction and county reference data from the CD_PERMIT_JUR and CD_JUR tables and
 * returns it as ODJurisdictionDto objects or plain strings. Each public method opens its own
 * connection through the inherited getDatabaseConnection, builds a command with CreateDBCommand,
 * binds at most one named parameter through CreateDBParameter and PopulateDBParameter, reads the
 * rows, and then closes the reader, command and connection in a finally block. Calls share no
 * state besides the static SQL text and the logger, so the methods can be called in any order. Any
 * failure is logged at fatal level and rethrown as a DaoException that wraps the original
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODJurisdictionDaoSql : BasicDaoSql, ODJurisdictionDao
    {
        private static AppLogger logger = new AppLogger(typeof(ODJurisdictionDaoSql));
        private static string SQL_GET_ALL_COUNTY = " SELECT DISTINCT JUR_COUNTY FROM dbo.CD_PERMIT_JUR Where JUR=@JUR";
        /// <summary>
        /// Several rows may match one county. The query has no ORDER BY, so the row
        /// getCountyRelatedRecord reads is whichever one the database returns first.
        /// </summary>
        private static string SQL_GET_COUNTY_RECORD = " SELECT JUR_ADDR_LINE1,JUR_ADDR_LINE2,JUR_CITY,JUR, JUR_ZIP FROM dbo.CD_PERMIT_JUR  WHERE JUR_COUNTY = @JUR_COUNTY";
        /// <summary>
        /// The correlated subquery keeps, for each JUR, only rows whose JUR_SRVC_TS equals that
        /// JUR's maximum. For example, a JUR with timestamps t1 &lt; t2 yields only its t2 row. If
        /// two rows tie at the maximum, both are returned.
        /// </summary>
        private static string SQL_GET_ALL_JURISDICTION = " SELECT JUR, JUR_NAME, BASE_JUR_F  FROM dbo.CD_JUR AS A  "
                + "WHERE JUR_SRVC_TS IN ( SELECT MAX(JUR_SRVC_TS)  FROM dbo.CD_JUR  WHERE JUR = A.JUR)  ORDER BY JUR ASC";
        /// <summary>
        /// Newest JUR_SRVC_TS comes first, so the single Read in getOdowJurName picks the latest
        /// name for the code.
        /// </summary>
        private static string GET_IRP_JUR_NAME = "SELECT JUR_NAME FROM dbo.CD_JUR WHERE JUR = @JUR_IN ORDER BY JUR_SRVC_TS DESC";
        /// <summary>
        /// No ordering is applied; getJurisRelatedCountryCode keeps only the first row returned.
        /// </summary>
        private static string GET_JURIS_RELATED_COUNTRY = "SELECT COUNTRY_CODE_IND FROM dbo.CD_JUR WHERE JUR=@JUR";

        /*
         * This method will fetch all counties for which the jur value in the
         * table CD_PERMIT_JUR equals the value of ODOWSettings.BaseJuris.
         */
        public ODJurisdictionDto[] getAllCounty()
        {
            logger.debug("Entering in ODJurisdictionDaoDb2sp.getAllCounty()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // The list starts empty, so when no county matches, the caller gets an empty array
            // rather than null.
            List<ODJurisdictionDto> countyList = new List<ODJurisdictionDto>();

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_ALL_COUNTY);
                DbParameter[] dbParameter = CreateDBParameter(cmd, 1);
                // The name "JUR" must match the @JUR placeholder in SQL_GET_ALL_COUNTY. The value
                // comes from ODOWSettings.BaseJuris, not from a caller argument.
                PopulateDBParameter(dbParameter[0], "JUR", ODOWSettings.BaseJuris);
                cmd.Parameters.AddRange(dbParameter);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ODJurisdictionDto juriDto = new ODJurisdictionDto();
                    // The JUR_COUNTY value is stored through setCountryCode, so callers read the
                    // county from the DTO's country-code field.
                    juriDto.setCountryCode(getStringValue(reader, "JUR_COUNTY"));
                    countyList.Add(juriDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODJurisdictionDaoDb2sp.getAllCounty()" + "-Exception : " + e);
                // The original exception is passed as the inner exception, so its stack trace
                // survives the rethrow.
                throw new DaoException("Exception : ODJurisdictionDaoDb2sp.getAllCounty(): " + e.Message, e);
            }
            finally
            {
                // Each object is null-checked because the failure may have happened before it was
                // created. The reader is closed before the command and connection it depends on.
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of ODJurisdictionDaoDb2sp.getAllCounty()");
            return countyList.ToArray();
        }

        /*
         * This method will fetch the address line1, address line2, jurCity,
         * jurZip and jur for a particular county name inputted.
         *
         * @param : county
         * @return : DTO
         */
        public ODJurisdictionDto getCountyRelatedRecord(String county)
        {
            logger.debug("Entering in ODJurisdictionDaoDb2sp.getCountyRelatedRecord()");
            // This dictionary is only used to print the input value in the fatal log message if
            // the query fails.
            Dictionary<string, object> hashParameters = new Dictionary<string, object>();
            hashParameters.Add("county", county);
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // This stays null when no row matches the county, so callers must handle a null
            // result.
            ODJurisdictionDto juriDto = null;
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_COUNTY_RECORD);
                DbParameter[] dbParameter = CreateDBParameter(cmd, 1);
                PopulateDBParameter(dbParameter[0], "JUR_COUNTY", county);
                cmd.Parameters.AddRange(dbParameter);
                reader = cmd.ExecuteReader();
                // An if rather than a while means only the first matching row is mapped, and any
                // further rows are ignored.
                if (reader.Read())
                {
                    juriDto = new ODJurisdictionDto();
                    juriDto.setaddressLine1(getStringValue(reader, "JUR_ADDR_LINE1"));
                    juriDto.setaddressLine2(getStringValue(reader, "JUR_ADDR_LINE2"));
                    juriDto.setjurCity(getStringValue(reader, "JUR_CITY"));
                    juriDto.setjurZip(getStringValue(reader, "JUR_ZIP"));
                    juriDto.setJurisdiction(getStringValue(reader, "JUR"));
                }
            }
            catch (Exception e)
            {
                // Unlike getAllCounty, this passes the exception object to the logger separately,
                // together with the county value that was queried.
                logger.fatal("Exception in ODJurisdictionDaoDb2sp.getCountyRelatedRecord()" + "-Data[" + StringUtil.GiveStringOfParas(hashParameters) + "]" + e.Message, e);
                throw new DaoException("Exception : ODJurisdictionDaoDb2sp.getCountyRelatedRecord(): " + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of ODJurisdictionDaoDb2sp.getCountyRelatedRecord()");
            return juriDto;
        }

        public ODJurisdictionDto[] getAllJurisdiction()
        {
            logger.debug("Entering in ODJurisdictionDaoDb2sp.getAllJurisdiction()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // The query takes no parameters, and an empty table yields an empty array.
            List<ODJurisdictionDto> jurisdictionList = new List<ODJurisdictionDto>();

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_ALL_JURISDICTION);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ODJurisdictionDto juriDto = new ODJurisdictionDto();
                    // The code, name and flag are copied as strings, one DTO per latest-version
                    // row, in ascending JUR order.
                    juriDto.setJuriCode(getStringValue(reader, "JUR"));
                    juriDto.setJurisdiction(getStringValue(reader, "JUR_NAME"));
                    juriDto.setBaseJuriFlag(getStringValue(reader, "BASE_JUR_F"));
                    jurisdictionList.Add(juriDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODJurisdictionDaoDb2sp.getAllJurisdiction() - Exception : " + e);
                throw new DaoException("Exception : ODJurisdictionDaoDb2sp.getAllJurisdiction(): " + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of ODJurisdictionDaoDb2sp.getAllJurisdiction()");
            return jurisdictionList.ToArray();
        }

        public String getOdowJurName(String jurCode)
        {
            logger.debug("Entering in ODJurisdictionDaoDb2sp.getOdowJurName()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            String jurName = null;
            // Kept only so the failing jurCode appears in the fatal log message.
            Dictionary<string, object> hashParameters = new Dictionary<string, object>();
            hashParameters.Add("jurCode", jurCode);
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, GET_IRP_JUR_NAME);
                DbParameter[] dbParameter = CreateDBParameter(cmd, 1);
                PopulateDBParameter(dbParameter[0], "JUR_IN", jurCode);
                cmd.Parameters.AddRange(dbParameter);
                reader = cmd.ExecuteReader();
                // Thanks to the DESC ordering, this first row is the most recent one for the code.
                if (reader.Read())
                {
                    jurName = getStringValue(reader, "JUR_NAME");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODJurisdictionDaoDb2sp.getOdowJurName()" + "-Data[" + StringUtil.GiveStringOfParas(hashParameters) + "]:" + e.Message, e);
                throw new DaoException("Exception : ODJurisdictionDaoDb2sp.getOdowJurName():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of ODJurisdictionDaoDb2sp.getOdowJurName()");
            // A null return means no CD_JUR row had this code. A database error throws instead of
            // returning null.
            return jurName;
        }

        /*
         * This method we will be used to get country code Ind from CD_JUR with
         * the given Jur. It will return country code Ind
         *
         * @param jurCode
         * @return countryCodeInd
         */
        public String getJurisRelatedCountryCode(String jurCode)
        {
            logger.debug("Entering in ODJurisdictionDaoDb2sp.getJurisRelatedCountryCode()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // This remains null when no CD_JUR row has the given code.
            String countryCodeInd = null;
            Dictionary<string, object> hashParameters = new Dictionary<string, object>();
            hashParameters.Add("jurCode", jurCode);
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, GET_JURIS_RELATED_COUNTRY);
                DbParameter[] dbParameter = CreateDBParameter(cmd, 1);
                // The name "JUR" matches the @JUR placeholder in GET_JURIS_RELATED_COUNTRY.
                PopulateDBParameter(dbParameter[0], "JUR", jurCode);
                cmd.Parameters.AddRange(dbParameter);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The COUNTRY_CODE_IND value is returned as read from the first row, without
                    // any conversion.
                    countryCodeInd = getStringValue(reader, "COUNTRY_CODE_IND");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODJurisdictionDaoDb2sp.getJurisRelatedCountryCode()" + "-Data[" + StringUtil.GiveStringOfParas(hashParameters) + "]:" + e.Message, e);
                throw new DaoException("Exception : ODJurisdictionDaoDb2sp.getJurisRelatedCountryCode():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of ODJurisdictionDaoDb2sp.getJurisRelatedCountryCode()");
            // Null here means the code was not found, and errors surface as DaoException.
            return countryCodeInd;
        }
    }
}
