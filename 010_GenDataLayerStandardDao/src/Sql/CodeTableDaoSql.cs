/*
 * Reads lookup data from SQL Server and writes one code-table column back. Most public methods
 * follow the same path: open a connection through the injected IDao, build a command from one of
 * the SQL texts held in this class's fields, bind named parameters through IDao helpers, map the
 * reader rows into DTOs, strings, numbers or a dictionary, then close the reader and connection in
 * a finally block. Most queries read CD_TABLE_OF, where TABLE_NAME groups rows and TABLE_CD,
 * TABLE_E and TABLE_F hold a row's code and two text values; others read county, inventory,
 * staggered-rate, permit-definition and insurance tables. No connection or reader is kept between
 * calls; the only shared state is the IDao and logger set in the constructor, so construction must
 * come before any call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.License;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CodeTableDao on top of BasicDao. Each method gets and releases its own connection
    /// and keeps no result between calls, so the public methods can be called in any order and
    /// repeatedly once the object is built.
    /// </summary>
    public class CodeTableDaoSql : BasicDao, CodeTableDao
    {
        /// <summary>
        /// Returns every row of one TABLE_NAME ordered by TABLE_CD; getAllFromCodeTable runs it.
        /// SCHEMA_CD comes from the statically imported Constants and is interpolated once, when
        /// this static field is initialized, so the schema name is fixed for the life of the
        /// process.
        /// </summary>
        private static string SQL_GET_CD_TABLE_OF = @$"SELECT *
                                                      FROM   {SCHEMA_CD}.CD_TABLE_OF
                                                      WHERE  TABLE_NAME =@TABLE_NAME
                                                      ORDER  BY TABLE_CD 
                                                      ";

        /// <summary>
        /// The text ends at WHERE and cannot run as it is. getCodeTableDtosByListOfTableName
        /// appends the table-name predicate returned by addQueryArray and an ORDER BY to a local
        /// copy before executing it.
        /// </summary>
        private static string SQL_GET_CD_TABLE_OF_BY_LIST_OF_TABLENAME = @$"SELECT *
                                                      FROM   {SCHEMA_CD}.CD_TABLE_OF
                                                      WHERE ";

        /// <summary>
        /// Finds one row by the pair TABLE_NAME and TABLE_CD. The parameter names TABLE_NAME_IN and
        /// TABLE_CD_IN must match the names bound in getCodeTableDtoByCode. Because this is an
        /// instance field, the text is built once per object rather than once per type.
        /// </summary>
        private string SQL_GET_TABLE_DESC = @$"SELECT *
                      FROM   {SCHEMA_CD}.CD_TABLE_OF
                      WHERE  TABLE_NAME =@TABLE_NAME_IN
                             AND TABLE_CD =@TABLE_CD_IN
                      ";

        /// <summary>
        /// Returns the rows of the given TABLE_NAME plus the rows of every table whose name appears
        /// as a TABLE_CD inside it, which is a two-level lookup. For example, if table S holds
        /// codes A and B, the result holds the rows of S, A and B together, with no ORDER BY, so
        /// the row order is whatever the server returns.
        /// </summary>
        private static string SQL_OO_SCREEN_SECTION = @$"SELECT *
                                                       FROM   {SCHEMA_CD}.CD_TABLE_OF
                                                       WHERE  TABLE_NAME =@TABLE_NAME
                                                               OR TABLE_NAME IN (SELECT TABLE_CD
                                                                                 FROM   {SCHEMA_CD}.CD_TABLE_OF
                                                                                 WHERE  TABLE_NAME =@TABLE_NAME); 
                                                       ";


        /// <summary>
        /// Selects one code row by table name and English text. getCodeTableCd appends a TABLE_E
        /// condition on the same parameter and an ORDER BY to a copy of this text, so TABLE_E is
        /// tested twice against one value, which selects the same rows as testing it once. The
        /// field itself must not end with an ORDER BY or a semicolon, or the appended text would
        /// not parse.
        /// </summary>
        private string SQL_GET_TABLE_CODE = @$"SELECT LAST_UPD_TS,
                             LAST_UPD_USERID,
                             TABLE_CD,
                             TABLE_E,
                             TABLE_NAME,
                             TABLE_F
                      FROM   {SCHEMA_CD}.CD_TABLE_OF
                      WHERE  TABLE_NAME =@TABLE_NAME_IN
                       AND TABLE_E=@TABLE_E_IN";


        /// <summary>
        /// Same columns as SQL_GET_TABLE_CODE but filtered only by TABLE_NAME. The TABLE_F
        /// condition and the ORDER BY are added in getCodeTableByTableF, so running this text alone
        /// returns the whole table.
        /// </summary>
        private string SQL_GET_TABLE_CODE_BY_TABLEF = @$"SELECT LAST_UPD_TS,
                             LAST_UPD_USERID,
                             TABLE_CD,
                             TABLE_E,
                             TABLE_NAME,
                             TABLE_F
                      FROM   {SCHEMA_CD}.CD_TABLE_OF
                      WHERE  TABLE_NAME =@TABLE_NAME_IN";


        /// <summary>
        /// Rewrites TABLE_E and the two audit columns of the row keyed by TABLE_NAME and TABLE_CD;
        /// TABLE_F and the key columns are left as they are. setStatement binds the five parameters
        /// named here. If no row matches, the statement changes nothing and raises no error.
        /// </summary>
        private string UPDATE_CODETABLE = @$"UPDATE {SCHEMA_CD}.CD_TABLE_OF
              SET    TABLE_E =@TABLE_E_IN,
                     LAST_UPD_TS =@LAST_UPD_TS_IN,
                     LAST_UPD_USERID =@LAST_UPD_USERID_IN
              WHERE  TABLE_NAME =@TABLE_NAME_IN
                     AND TABLE_CD =@TABLE_CD_IN
              ";

        /// <summary>
        /// Lists one table's rows, leaving out any row whose TABLE_E contains a hyphen, sorted
        /// alphabetically by TABLE_E rather than by code. For example, rows with TABLE_E values
        /// "FLAT", "FLAT-BED" and "BOX" come back as BOX then FLAT.
        /// </summary>
        private string SQL_GET_LOAD_TYPE = @$"SELECT *
                                             FROM  {SCHEMA_CD}.CD_TABLE_OF
                                             WHERE  TABLE_NAME =@TABLE_NAME
                                                    AND TABLE_E NOT LIKE '%-%'
                                             ORDER  BY TABLE_E 
                                              
                                             ";

        /// <summary>
        /// Joins permit-definition rows to code-table rows where the permit property value equals
        /// the code, so each result is the code row that a permit's property points at. All five
        /// filters must match: the code table name plus the jurisdiction, permit code, property id
        /// and permit sequence number of the definition. The comma join with the condition in WHERE
        /// is an inner join, so definitions with no matching code are dropped.
        /// </summary>
        private static string GET_LOAD_TYPES_FOR_SINGLE_TRIP_BY_SEQ_NBR = @$"SELECT  CPD.*, Code.*
                  FROM {OOSCHEMA_CD}.CD_PERMIT_DEF CPD ,  {SCHEMA_CD}.CD_TABLE_OF Code
                  WHERE Code.TABLE_CD = CPD.PROP_VAL AND 
                        code.TABLE_NAME=@TABLE_NAME AND 
                        CPD.BASE_JUR =@BASE_JUR AND
                        CPD.PERMIT_CD =@PERMIT_CD AND
                        CPD.PROP_ID =@PROP_ID AND
                        CPD.PERMIT_SEQ_NBR =@PERMIT_SEQ_NBR";

        /// <summary>
        /// Maps a county name to its abbreviation. The match on CNTY_NAME is an exact equality, so
        /// spacing in the name matters, and case matters if the column's collation is
        /// case-sensitive.
        /// </summary>
        private static string GET_CNTY_ABBR_BY_CNTY_NAME = @$"SELECT CNTY_ABBR
                                                            FROM   {SCHEMA_CD}.CD_COUNTY
                                                            WHERE  CNTY_NAME =@CNTY_NAME 
                                                            ";
        /// <summary>
        /// Maps a FIPS county code to the county name.
        /// </summary>
        private static string GET_CNTY_NAME_BY_CNTY_CD = @$"SELECT CNTY_NAME
                                                            FROM   {SCHEMA_CD}.CD_COUNTY
                                                            WHERE  FIPS_CNTY_CD =@FIPS_CNTY_CD 
                                                            ";
        /// <summary>
        /// Maps a HUT county code to the county name. This is the same CD_COUNTY table as the FIPS
        /// lookup, keyed by a different column.
        /// </summary>
        private static string GET_CNTY_NAME_BY_HUT_CNTY_CD = @$"SELECT CNTY_NAME
                                                            FROM   {SCHEMA_CD}.CD_COUNTY
                                                            WHERE  HUT_CNTY_CD =@HUT_CNTY_CD 
                                                            ";

        /// <summary>
        /// Reverse of the FIPS lookup: maps a county name back to its FIPS code.
        /// </summary>
        private static string GET_CNTY_CD_BY_CNTY_NAME = @$"SELECT FIPS_CNTY_CD
                                                            FROM   {SCHEMA_CD}.CD_COUNTY
                                                            WHERE  CNTY_NAME =@CNTY_NAME 
                                                            ";
        /// <summary>
        /// Only the three columns needed for the code-to-text dictionary built in
        /// getCodeTableDictionary.
        /// </summary>
        private static string SQL_GET_CODE_TABLE_DICTIONARY = @$"SELECT TABLE_CD, TABLE_E, TABLE_F FROM {SCHEMA_CD}.CD_TABLE_OF WHERE  TABLE_NAME =@TABLE_NAME";

        /// <summary>
        /// Inventory settings for one application type and inventory type, read by the two-argument
        /// getCdInventoryDto.
        /// </summary>
        private static string SQL_GET_CD_INVENTORY = @$"Select * from {SCHEMA_CD}.CD_INVENTORY
            where APP_TYPE = @APP_TYPE
              and INVENTORY_TYPE = @INVENTORY_TYPE";
        /// <summary>
        /// Every inventory row with no filter, read by getCdInventoryDtoList.
        /// </summary>
        private static string SQL_GET_ALL_CD_INVENTORY = @$"Select * from {SCHEMA_CD}.CD_INVENTORY ";

        /// <summary>
        /// Inventory settings filtered by inventory type alone; when several application types
        /// share that type, the caller gets whichever row the server returns first.
        /// </summary>
        private static string SQL_GET_CD_INVENTORY_USING_TYPE_ONLY = @$"Select * from {SCHEMA_CD}.CD_INVENTORY
            where  INVENTORY_TYPE = @INVENTORY_TYPE";
        /// <summary>
        /// Selects only VEH_YEAR_INTERVAL, so rsToCdInventoryDto cannot be used on this reader;
        /// getVehicleYearIntervalFromCdInventory reads the single column directly.
        /// </summary>
        private static string SQL_GET_CD_INVENTORY_VEH_EXP_YEAR = @$"Select VEH_YEAR_INTERVAL from {SCHEMA_CD}.CD_INVENTORY
            where  INVENTORY_TYPE = @INVENTORY_TYPE";

        /// <summary>
        /// Fee-calculation rows whose staggered-rate change flag is exactly 'Y'; rows with any
        /// other value, including null, are left out.
        /// </summary>
        private static string SQL_GET_ALL_STAG_RATE_FEE_CALC_DTOS = @$"SELECT * FROM {SCHEMA_CD}.MCS_IR_STAG_FEE_CALC WHERE STAG_RATE_CHANGE_F='Y'";

        private static string SQL_GET_ALL_STAG_RATE_DTOS = @$"SELECT * FROM {SCHEMA_CD}.MCS_IR_STAG_RATE WHERE STAG_RATE_CHANGE_ID=@STAG_RATE_CHANGE_ID AND CAST(
                                                              CAST(SUBSTRING(FEE_EFF_CCYYMM,1,4) AS VARCHAR(4)) +
                                                              RIGHT('0' + CAST(SUBSTRING(FEE_EFF_CCYYMM,5,2) AS VARCHAR(2)), 2) + '01' AS DATE) >=@FEE_CALC_EFF_DT";

        /// <summary>
        /// All rows of the licensing insurance-company table, using the LicSCHEMA_CD schema rather
        /// than SCHEMA_CD.
        /// </summary>
        private static string SQL_GET_INSURANCE_COMPANY_NAME = @$"SELECT * FROM {LicSCHEMA_CD} .CD_LIC_INSURANCE_COMPANY";

        /// <summary>
        /// Stores the IDao that supplies connections, commands and typed column readers, and
        /// creates the logger. These fields are not declared in this class, so they are inherited
        /// from BasicDao, and every query method depends on them being set here first.
        /// </summary>
        public CodeTableDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CodeTableDaoSql));
            _isInitialized = true;
        }



        /// <summary>
        /// Returns an ArrayList of CodeTableDto for one table, ordered by TABLE_CD, with only the
        /// code, TABLE_E and TABLE_F set on each item. An unknown table name gives an empty list,
        /// not null.
        /// </summary>
        public ArrayList getOptionsFor(string tblName)
        {
            logger.debug("Entering in CodeTableDaoSql.getOptionsFor()");

            var retVal = new ArrayList();

            // Local query text built on each call. It lists the audit and name columns, but only
            // the code and the two text columns are copied into the DTOs below.
            var SQL_GET_CD_TABLE = @$"SELECT LAST_UPD_TS,
                         LAST_UPD_USERID,
                         TABLE_CD,
                         TABLE_E,
                         TABLE_NAME,
                         TABLE_F
                  FROM   {SCHEMA_CD}.CD_TABLE_OF
                  WHERE  TABLE_NAME =@TABLE_NAME_IN
                  ORDER  BY TABLE_CD 
                  ";
            // The list that is returned; retVal above plays no part in the result.
            var vec = new ArrayList();
            IDbCommand cStmt = null;
            IDbConnection con = null;
            IDataReader rs = null;

            var args = new Dictionary<string, object>()
            {
                {"tblName", tblName}
            };
            try
            {
                // The connection is opened inside the try, so if getDatabaseConnection throws, con
                // stays null and the finally block skips closing it.
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_TABLE);


                // One parameter, created from the command so that it has the command's provider
                // type, then filled and attached through IDao.
                var parameterArgs = new IDbDataParameter[1];
                parameterArgs[0] = cStmt.CreateParameter();

                _daoImpl.PopulateIDbDataParameter(parameterArgs[0], "TABLE_NAME_IN", tblName);
                _daoImpl.AddRange(cStmt, parameterArgs);

                // Rows stream from the reader one at a time; the connection stays busy until the
                // finally block closes the reader.
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    CodeTableDto codeTableDto = new CodeTableDto();
                    // Convert.ToString turns a database null into an empty string, so Trim never
                    // sees null here and null columns become "" in the DTO.
                    string tablename = Convert.ToString(rs["TABLE_NAME"]).Trim();
                    string code = Convert.ToString(rs["TABLE_CD"]).Trim();
                    string data = Convert.ToString(rs["TABLE_E"]).Trim();
                    string dataF = Convert.ToString(rs["TABLE_F"]).Trim();
                    codeTableDto.setTableCode(code);
                    codeTableDto.setTableE(data);
                    codeTableDto.setTableF(dataF);
                    vec.Add(codeTableDto);
                }
            }
            finally
            {
                // The reader is closed before the connection. The command is never disposed in
                // this method; closing the connection ends its use.
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }

            logger.debug("Ending CodeTableDaoSql.getOptionsFor()");
            // Shrinks the list's capacity to its count, so callers that keep the list do not hold
            // spare slots.
            vec.TrimToSize();
            return vec;

        }

        /// <summary>
        /// Returns the single code row for a table name and code, or null when none matches. If
        /// several rows match, each one overwrites the last and the final row read wins.
        /// </summary>
        public CodeTableDto getCodeTableDtoByCode(String tableName, String tableCd)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableDtoByCode()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CodeTableDto codeTableDto = null;

            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName},
                {"tableCd", tableCd}
            };

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_TABLE_DESC);

                var parameterArgs = new IDbDataParameter[2];
                parameterArgs[0] = cStmt.CreateParameter();
                // Both inputs are trimmed before binding, so " X " finds the row stored as "X"; a
                // null input throws NullReferenceException here, after the connection has opened,
                // and the finally block still closes it.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[0], "TABLE_NAME_IN", tableName.Trim());

                parameterArgs[1] = cStmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameterArgs[1], "TABLE_CD_IN", tableCd.Trim());
                _daoImpl.AddRange(cStmt, parameterArgs);

                rs = cStmt.ExecuteReader();

                // A fresh DTO is built for each row, so the returned object holds only the last
                // row's values.
                while (rs.Read())
                {
                    codeTableDto = new CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(rs["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(rs["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(rs["TABLE_E"]).Trim());
                    // Convert.ToDateTime throws InvalidCastException on a database null, so a row
                    // with no LAST_UPD_TS fails the whole call.
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(rs["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(rs["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(rs["TABLE_F"]).Trim());
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }

            logger.debug("Ending CodeTableDaoSql.getCodeTableDtoByCode()");
            return codeTableDto;
        }

        /// <summary>
        /// Returns the code row whose English text matches, or null. Only the last matching row in
        /// TABLE_CD order survives the loop, so with duplicate texts the highest code is returned.
        /// </summary>
        public CodeTableDto getCodeTableCd(String tableName, String tableE)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableCd()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CodeTableDto codeTableDto = null;

            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName},
                {"tableE", tableE}
            };

            // Strings are immutable, so the += steps build a new local string and the shared field
            // keeps its original text for the next call.
            String SQL_ADD_ORDER_BY = SQL_GET_TABLE_CODE;
            try
            {
                SQL_ADD_ORDER_BY += " AND TABLE_E =@TABLE_E_IN";
                SQL_ADD_ORDER_BY += " ORDER  BY TABLE_CD";

                con = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(con, SQL_ADD_ORDER_BY);

                var parameterArgs = new IDbDataParameter[2];
                parameterArgs[0] = cStmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameterArgs[0], "TABLE_NAME_IN", tableName.Trim());

                parameterArgs[1] = cStmt.CreateParameter();
                // The search text is upper-cased and trimmed while the table name is only trimmed.
                // Values written through setStatement are stored upper-case, so this matches them.
                // For "  flat " the bound value is "FLAT".
                _daoImpl.PopulateIDbDataParameter(parameterArgs[1], "TABLE_E_IN", tableE.ToUpper().Trim());
                _daoImpl.AddRange(cStmt, parameterArgs);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    codeTableDto = new CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(rs["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(rs["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(rs["TABLE_E"]).Trim());
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(rs["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(rs["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(rs["TABLE_F"]).Trim());
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoSql.getCodeTableCd()");
            return codeTableDto;
        }

        /// <summary>
        /// Returns the code row whose TABLE_F matches, or null; as in getCodeTableCd, the last row
        /// in TABLE_CD order wins when several match.
        /// </summary>
        public CodeTableDto getCodeTableByTableF(String tableName, String tableF)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableByTableF()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CodeTableDto codeTableDto = null;

            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName},
                {"tableF", tableF}
            };

            String SQL_ADD_ORDER_BY = SQL_GET_TABLE_CODE_BY_TABLEF;
            try
            {

                SQL_ADD_ORDER_BY += " AND TABLE_F =@TABLE_F_IN";
                SQL_ADD_ORDER_BY += " ORDER  BY TABLE_CD";
                con = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(con, SQL_ADD_ORDER_BY);

                var parameterArgs = new IDbDataParameter[2];
                parameterArgs[0] = cStmt.CreateParameter();
                // Unlike the other single-row lookups, the table name is bound exactly as given,
                // with no Trim, so surrounding spaces take part in the comparison.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[0], "TABLE_NAME_IN", tableName);

                parameterArgs[1] = cStmt.CreateParameter();
                // TABLE_F is upper-cased and trimmed before binding; a null tableF throws here,
                // and the finally block still closes the connection.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[1], "TABLE_F_IN", tableF.ToUpper().Trim());
                _daoImpl.AddRange(cStmt, parameterArgs);


                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    codeTableDto = new CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(rs["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(rs["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(rs["TABLE_E"]).Trim());
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(rs["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(rs["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(rs["TABLE_F"]).Trim());
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();

            }

            logger.debug("Ending  CodeTableDaoSql.getCodeTableByTableF()");
            return codeTableDto;
        }

        /// <summary>
        /// Runs UPDATE_CODETABLE for the row identified by the DTO's table name and code, writing
        /// its TABLE_E, timestamp and user id. cntr is never changed, so the method returns 0
        /// whatever number of rows ExecuteNonQuery affected; the reader variable is never opened.
        /// </summary>
        public int updatePayment(CodeTableDto codeTableDto)
        {
            logger.debug("Entering in CodeTableDaoSql.updatePayment()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int cntr = 0;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, UPDATE_CODETABLE);

                // Passing null as methodName selects the branch of setStatement that binds all
                // five UPDATE parameters.
                this.setStatement(null, cStmt, codeTableDto);
                cStmt.ExecuteNonQuery();
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();

            }

            logger.debug("Ending CodeTableDaoSql.updatePayment()");
            return cntr;
        }

        /// <summary>
        /// Binds the UPDATE parameters from a CodeTableDto onto the command. Only a null methodName
        /// binds anything; any other value leaves the command without parameters.
        /// </summary>
        private void setStatement(string methodName,
                                        IDbCommand cStmt,
                                        CodeTableDto codeTableDto)
        {
            // The non-null branch is empty, so callers must pass null to get a runnable UPDATE.
            if (methodName != null)
            {
            }
            else
            {

                var parameterArgs = new IDbDataParameter[5];

                // Creates exactly five parameter objects, indices 0 to 4, one for each placeholder
                // in UPDATE_CODETABLE.
                for (int index = 0; index <= 4; index++)
                {
                    parameterArgs[index] = cStmt.CreateParameter();
                }
                // Every string value is upper-cased before binding, so the key columns must
                // already be stored upper-case for the WHERE clause to match. A null table name,
                // code, TABLE_E or user id on the DTO throws NullReferenceException here, before
                // ExecuteNonQuery runs.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[0], "TABLE_NAME_IN", codeTableDto.getTableName().ToUpper());
                _daoImpl.PopulateIDbDataParameter(parameterArgs[1], "TABLE_CD_IN", codeTableDto.getTableCode().ToUpper());
                _daoImpl.PopulateIDbDataParameter(parameterArgs[2], "TABLE_E_IN", codeTableDto.getTableE().ToUpper());
                // The timestamp is bound as the DTO holds it; no current time is taken here, so
                // the caller sets LAST_UPD_TS.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[3], "LAST_UPD_TS_IN", codeTableDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameterArgs[4], "LAST_UPD_USERID_IN", codeTableDto.getUserId().ToUpper());

                _daoImpl.AddRange(cStmt, parameterArgs);

            }
        }

        /// <summary>
        /// Returns all rows of one table as full DTOs, through rsToDto, ordered by TABLE_CD; an
        /// unknown name gives an empty list.
        /// </summary>
        public List<CodeTableDto> getAllFromCodeTable(String tableName)
        {


            logger.debug("Entering CodeTableDaoSql.getAllFromCodeTable()");


            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName}
            };

            List<CodeTableDto> codeTableDtoList = new List<CodeTableDto>();

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_TABLE_OF);
                // Asks IDao for one parameter created from this command; the count must equal the
                // number of placeholders in SQL_GET_CD_TABLE_OF.
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                int ndx = 0;
                // The post-increment fills slot 0 and leaves ndx at 1; it has no further use since
                // only one parameter exists.
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "TABLE_NAME", tableName);

                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    codeTableDtoList.Add(rsToDto(rs));
                }
            }

            finally
            {
                // The command is disposed before the reader is closed, an order that differs from
                // the county lookups further down.
                if (cStmt != null)
                    cStmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CodeTableDaoSql.getAllFromCodeTable()");
            return codeTableDtoList;

        }


        /// <summary>
        /// Returns rows for several table names in one query, ordered by TABLE_CD across all of
        /// them, so rows from different tables are interleaved by code.
        /// </summary>
        public List<CodeTableDto> getCodeTableDtosByListOfTableName(List<string> tableNames)
        {


            logger.debug("Entering CodeTableDaoSql.getCodeTableDtosByListOfTableName()");


            var args = new Dictionary<string, object>()
            {
                {"tableName", tableNames.ToString()}
            };


            List<CodeTableDto> codeTableDtoList = new List<CodeTableDto>();

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;


            // Starts from the WHERE-terminated text; the local string is extended and the static
            // field is left unchanged.
            String SQL_ADD_LIST_OF_TBLNAMES = SQL_GET_CD_TABLE_OF_BY_LIST_OF_TABLENAME;

            try
            {
                // The table names are handed to addQueryArray as an array, and the text it returns
                // is placed directly after WHERE.
                SQL_ADD_LIST_OF_TBLNAMES += _daoImpl.addQueryArray("TABLE_NAME", tableNames.ToArray(), true);
                SQL_ADD_LIST_OF_TBLNAMES += " ORDER  BY TABLE_CD";


                conn = _daoImpl.getDatabaseConnection();

                // No parameters are added to this command, so whatever addQueryArray returned must
                // carry the table names within the SQL text itself.
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_ADD_LIST_OF_TBLNAMES);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    codeTableDtoList.Add(rsToDto(rs));
                }
            }


            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CodeTableDaoSql.getCodeTableDtosByListOfTableName()");
            return codeTableDtoList;

        }

        /// <summary>
        /// Maps the reader's current row into a CodeTableDto with all six CD_TABLE_OF columns,
        /// using IDao's typed readers instead of Convert. The reader must already be positioned on
        /// a row by Read; null is returned only when the reader itself is null, which the loops in
        /// this class never pass.
        /// </summary>
        private CodeTableDto rsToDto(IDataReader dr)
        {
            CodeTableDto object_CodeTableDto = null;

            if (dr != null)
            {
                object_CodeTableDto = new CodeTableDto();
                object_CodeTableDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                object_CodeTableDto.setUserId(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                object_CodeTableDto.setTableCode(_daoImpl.getStringValue(dr, "TABLE_CD"));
                object_CodeTableDto.setTableE(_daoImpl.getStringValue(dr, "TABLE_E"));
                object_CodeTableDto.setTableF(_daoImpl.getStringValue(dr, "TABLE_F"));
                object_CodeTableDto.setTableName(_daoImpl.getStringValue(dr, "TABLE_NAME"));
            }
            return object_CodeTableDto;
        }




        /// <summary>
        /// Returns one table's rows that have no hyphen in TABLE_E, sorted by TABLE_E, as full
        /// DTOs; an empty list when nothing qualifies.
        /// </summary>
        public List<CodeTableDto> getLoadType(String tableName)
        {
            logger.debug("Entering in CodeTableDaoSql.getLoadType()");
            IDbCommand cStmt = null;
            IDbConnection con = null;
            IDataReader rs = null;


            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName}
            };

            List<CodeTableDto> codeTableList = new List<CodeTableDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_LOAD_TYPE);
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "TABLE_NAME", tableName);
                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    codeTableList.Add(rsToDto(rs));
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending  CodeTableDaoSql.getLoadType()");
            return codeTableList;
        }

        /// <summary>
        /// Returns the rows of a screen code's table together with the rows of the tables named by
        /// its codes, as described at SQL_OO_SCREEN_SECTION. The null-conditional calls in the
        /// finally block skip whichever of command, reader or connection was never created.
        /// </summary>
        public List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection()");

            List<CodeTableDto> results = new List<CodeTableDto>();

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_OO_SCREEN_SECTION);

                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                var ndx = 0;
                // The one parameter feeds both TABLE_NAME placeholders in the query, the outer
                // filter and the subquery.
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "TABLE_NAME", ScreenCode);


                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    results.Add(rsToDto(rs));
                }
            }
            finally
            {
                cStmt?.Dispose();
                rs?.Close();
                conn?.Close();
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection()");

            return results;
        }


        /// <summary>
        /// Returns the code rows referenced by one permit definition, identified by jurisdiction,
        /// permit code, property id and sequence number, limited to one code table. Each joined row
        /// is mapped by rsToDto, which reads only the CD_TABLE_OF column names from the combined
        /// row.
        /// </summary>
        public List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName)
        {

            logger.debug("Entering in CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()");


            List<CodeTableDto> codeTableDtosList = new List<CodeTableDto>();
            IDbCommand cStmt = null;
            IDataReader rs = null;
            IDbConnection con = null;

            var args = new Dictionary<string, object>()
            {
                {"baseJuris", baseJuris},
                {"permitCode", permitCode},
                {"propId", propId},
                {"PermitSeqNbr", PermitSeqNbr},
                {"tableName", tableName}
            };

            var p = 0;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, GET_LOAD_TYPES_FOR_SINGLE_TRIP_BY_SEQ_NBR);
                // Five parameters are created; they are filled in the order below with p counting
                // 0 to 4, and binding is by name, so that order need not follow the placeholders
                // in the SQL.
                var parameterArgs = _daoImpl.CreateIDbDataParameter(cStmt, 5);


                // The integer arguments are bound as int values, so PROP_ID and PERMIT_SEQ_NBR are
                // compared numerically.
                _daoImpl.PopulateIDbDataParameter(parameterArgs[p++], "BASE_JUR", baseJuris);
                _daoImpl.PopulateIDbDataParameter(parameterArgs[p++], "PERMIT_CD", permitCode);
                _daoImpl.PopulateIDbDataParameter(parameterArgs[p++], "PROP_ID", propId);
                _daoImpl.PopulateIDbDataParameter(parameterArgs[p++], "PERMIT_SEQ_NBR", PermitSeqNbr);

                _daoImpl.PopulateIDbDataParameter(parameterArgs[p++], "TABLE_NAME", tableName);

                _daoImpl.AddRange(cStmt, parameterArgs);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    codeTableDtosList.Add(rsToDto(rs));

                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Ending of CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()");
            return codeTableDtosList;
        }

        /// <summary>
        /// Returns the abbreviation for a county name, or an empty string when no county matches.
        /// When several rows share the name, the last one read wins.
        /// </summary>
        public String getCntyAbbrCdByCntyName(String countyName)
        {
            logger.debug("Entering CodeTableDaoSql().getCntyAbbrCdByCntyName()");

            string county_abbr_cd = string.Empty;

            IDataReader rs = null;

            IDbConnection con = null;
            IDbCommand cStmt = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con


                                    , GET_CNTY_ABBR_BY_CNTY_NAME);
                int ndx = 0;
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "CNTY_NAME", countyName);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                // Each row overwrites the previous value, so only the final row read is returned.
                while (rs.Read())
                {
                    county_abbr_cd = _daoImpl.getStringValue(rs, "CNTY_ABBR");
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting CodeTableDaoSql().getCntyAbbrCdByCntyName()");
            return county_abbr_cd;
        }

        /// <summary>
        /// Returns the county name for a FIPS county code, or an empty string when the code is not
        /// found, for example 0 or a negative number.
        /// </summary>
        public string getCntyNameByCntyCd(int countyCode)
        {
            logger.debug("Entering CodeTableDaoSql().getCntyNameByCntyCd()");

            string county_name = string.Empty;

            IDataReader rs = null;

            IDbConnection con = null;
            IDbCommand cStmt = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con


                                    , GET_CNTY_NAME_BY_CNTY_CD);
                int ndx = 0;
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "FIPS_CNTY_CD", countyCode);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    county_name = _daoImpl.getStringValue(rs, "CNTY_NAME");
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting CodeTableDaoSql().getCntyNameByCntyCd()");
            return county_name;
        }

        /// <summary>
        /// Returns the county name for a HUT county code, or an empty string when none matches; the
        /// last matching row wins.
        /// </summary>
        public string getCntyNameByHutCntyCd(int countyCode)
        {
            logger.debug("Entering CodeTableDaoSql().getCntyNameByHutCntyCd()");

            string county_name = string.Empty;

            IDataReader rs = null;

            IDbConnection con = null;
            IDbCommand cStmt = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con


                                    , GET_CNTY_NAME_BY_HUT_CNTY_CD);
                int ndx = 0;
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "HUT_CNTY_CD", countyCode);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    county_name = _daoImpl.getStringValue(rs, "CNTY_NAME");
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting CodeTableDaoSql().getCntyNameByHutCntyCd()");
            return county_name;
        }

        /// <summary>
        /// Returns the FIPS code for a county name, or 0 when none matches. Callers cannot tell a
        /// missing county from a stored code of 0.
        /// </summary>
        public int getCntyCdByCntyName(String countyName)
        {
            logger.debug("Entering CodeTableDaoSql().getCntyCdByCntyName()");

            int county_code = 0;

            IDataReader rs = null;

            IDbConnection con = null;
            IDbCommand cStmt = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con


                                    , GET_CNTY_CD_BY_CNTY_NAME);
                int ndx = 0;
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "CNTY_NAME", countyName);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    // The code is read through IDao as an int; with duplicate names the value from
                    // the last row read is returned.
                    county_code = _daoImpl.getIntValue(rs, "FIPS_CNTY_CD");
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting CodeTableDaoSql().getCntyCdByCntyName()");
            return county_code;
        }

        /// <summary>
        /// Builds a dictionary from TABLE_CD to the pair (TABLE_E, TABLE_F) for one table, for
        /// example code "A" mapping to ("APPLE", "POMME"). An unknown table name gives an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> getCodeTableDictionary(string tableName)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableDictionary()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            var codeTableDictionary = new Dictionary<string, Tuple<string, string>>();

            var args = new Dictionary<string, object>()
            {
                {"tableName", tableName}
            };
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_CODE_TABLE_DICTIONARY);

                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                var ndx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "TABLE_NAME", tableName);
                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    var tblCd = _daoImpl.getStringValue(rs, "TABLE_CD");
                    var tblE = _daoImpl.getStringValue(rs, "TABLE_E");
                    var tblF = _daoImpl.getStringValue(rs, "TABLE_F");

                    // Dictionary.Add throws ArgumentException when a code appears twice in the
                    // table, so duplicate codes make the whole call fail; the finally block still
                    // closes the reader and connection.
                    codeTableDictionary.Add(tblCd, new Tuple<string, string>(tblE, tblF));
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoSql.getCodeTableDictionary()");
            return codeTableDictionary;
        }


        /// <summary>
        /// Returns the server and database of the IDao connection joined as "DataSource/Database",
        /// for example "srv1/codes". The cast assumes the connection is a SqlConnection; any other
        /// provider throws InvalidCastException inside the try, and the connection is then closed.
        /// </summary>
        public string GetDatabase()
        {
            string DataBase = string.Empty;
            IDbConnection con = null;
            IDataReader rs = null;
            con = _daoImpl.getDatabaseConnection();
            var DBName = string.Empty;

            try
            {
                // DataSource and Database are read from the connection object; no query is sent.
                DBName = ((SqlConnection)con).DataSource + "/";
                DBName += ((SqlConnection)con).Database;
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }
            return DBName;
        }

        /// <summary>
        /// Returns the IDao connection's server joined with the code-table database name from
        /// UtilSettings.CD_DB, not the database the connection itself points at. With server "srv1"
        /// and CD_DB "codes" the result is "srv1/codes".
        /// </summary>
        public string GetCodeTableDatabase()
        {
            string CodeTableDataBase = string.Empty;
            IDbConnection con = null;

            con = _daoImpl.getDatabaseConnection();
            try
            {
                CodeTableDataBase = ((SqlConnection)con).DataSource + "/";
                // The database part comes from configuration, so it can name a database other than
                // the one the connection opened.
                CodeTableDataBase += UtilSettings.CD_DB;
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            return CodeTableDataBase;
        }

        /// <summary>
        /// Same as GetCodeTableDatabase but appends UtilSettings.TRANS_DB, giving the server of the
        /// IDao connection followed by the transaction database name.
        /// </summary>
        public string GetTranscationDatabase()
        {
            string TranscationDatabase = string.Empty;
            IDbConnection con = null;

            con = _daoImpl.getDatabaseConnection();
            try
            {
                TranscationDatabase = ((SqlConnection)con).DataSource + "/";
                TranscationDatabase += UtilSettings.TRANS_DB;
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            return TranscationDatabase;
        }

        /// <summary>
        /// Returns "DataSource/Database" parsed from the AppSettings.CviewDatabase1 connection
        /// string. The SqlConnection is constructed but never opened, so no server is contacted;
        /// the values come from the string alone.
        /// </summary>
        public string GetCViewDatabase1()
        {

            string GetCViewDatabase1 = string.Empty;
            string CRDATABASE1 = string.Empty;
            SqlConnection CRConnection1 = null;

            try
            {
                // The SqlConnection constructor parses the string and throws ArgumentException
                // when it is malformed.
                CRConnection1 = new SqlConnection(AppSettings.CviewDatabase1);
                string DataSource = CRConnection1.DataSource;
                // The DataSource local above is not used; the result is built from the properties
                // directly.
                CRDATABASE1 = CRConnection1.DataSource + "/";
                CRDATABASE1 += CRConnection1.Database;
            }
            finally
            {
                CRConnection1.Close();

            }
            return CRDATABASE1;
        }

        /// <summary>
        /// Same as GetCViewDatabase1 for the AppSettings.CviewDatabase2 connection string; the
        /// connection is built only to parse the string and is never opened.
        /// </summary>
        public string GetCViewDatabase2()
        {
            string GetCViewDatabase2 = string.Empty;
            string CRDATABASE2 = string.Empty;
            SqlConnection CRConnection2 = null;

            try
            {
                CRConnection2 = new SqlConnection(AppSettings.CviewDatabase2);
                string DataSource = CRConnection2.DataSource;
                CRDATABASE2 = CRConnection2.DataSource + "/";
                CRDATABASE2 += CRConnection2.Database;
            }
            finally
            {
                // The null check covers a constructor that throws, so that exception propagates
                // instead of a NullReferenceException from Close.
                if (CRConnection2 != null)
                {
                    CRConnection2.Close();
                }
            }
            return CRDATABASE2;
        }

        /// <summary>
        /// Returns the inventory settings for one application type and inventory type, or null when
        /// no row matches. Only the first row is read, since the method uses if rather than a loop.
        /// </summary>
        public CdInventoryDto getCdInventoryDto(string appType, string inventoryType)
        {
            logger.debug("Entering in CodeTableDaoOracle.getCdInventoryDto()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CdInventoryDto cdInventoryDto = null;

            var args = new Dictionary<string, object>()
            {
                {"appName", appType},
                {"inventoryType", inventoryType}
            };

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_INVENTORY);


                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                var ndx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "APP_TYPE", appType);
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "INVENTORY_TYPE", inventoryType);

                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                // A single Read: any further matching rows are ignored.
                if (rs.Read())
                {
                    cdInventoryDto = rsToCdInventoryDto(rs);
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoOracle.getCdInventoryDto()");
            return cdInventoryDto;
        }


        /// <summary>
        /// Maps the current row into a CdInventoryDto. The reader must be on a row that has every
        /// column named here, as SELECT * from CD_INVENTORY provides; year and interval fields are
        /// read as short values.
        /// </summary>
        public CdInventoryDto rsToCdInventoryDto(IDataReader rs)
        {
            CdInventoryDto curObject = new CdInventoryDto();

            curObject.AppType = _daoImpl.getStringValue(rs, "APP_TYPE");
            curObject.InventoryType = _daoImpl.getStringValue(rs, "INVENTORY_TYPE");
            curObject.BaseYear = _daoImpl.getShortValue(rs, "BASE_YEAR");
            curObject.YearInterval = _daoImpl.getShortValue(rs, "YEAR_INTERVAL");

            curObject.PrefixRegex = _daoImpl.getStringValue(rs, "PREFIX_REGEX");
            curObject.SuffixRegex = _daoImpl.getStringValue(rs, "SUFFIX_REGEX");

            curObject.StartRange = _daoImpl.getStringValue(rs, "START_RANGE");
            curObject.EndRange = _daoImpl.getStringValue(rs, "END_RANGE");

            curObject.PrefixDisableF = _daoImpl.getStringValue(rs, "PREFIX_DISABLE_F");

            curObject.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            curObject.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");

            return curObject;
        }


        /// <summary>
        /// Returns every inventory row mapped through rsToCdInventoryDto; an empty table gives an
        /// empty list, never null.
        /// </summary>
        public List<CdInventoryDto> getCdInventoryDtoList()
        {
            logger.debug("Entering in CodeTableDaoOracle.getCdInventoryDtoList()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            var curObjects = new List<CdInventoryDto>();

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_ALL_CD_INVENTORY);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    curObjects.Add(rsToCdInventoryDto(rs));
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoOracle.getCdInventoryDtoList()");
            return curObjects;
        }



        /// <summary>
        /// Returns the first inventory row for an inventory type regardless of application type, or
        /// null when none matches.
        /// </summary>
        public CdInventoryDto getCdInventoryDto(string inventoryType)
        {
            logger.debug("Entering in CodeTableDaoOracle.getCdInventoryDto()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CdInventoryDto cdInventoryDto = null;

            var args = new Dictionary<string, object>()
            {
                {"inventoryType", inventoryType}
            };

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_INVENTORY_USING_TYPE_ONLY);

                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                var ndx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "INVENTORY_TYPE", inventoryType);

                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    cdInventoryDto = rsToCdInventoryDto(rs);
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoOracle.getCdInventoryDto()");
            return cdInventoryDto;
        }

        /// <summary>
        /// Returns VEH_YEAR_INTERVAL for the first row of an inventory type, or 0 when no row
        /// matches, so a missing type and a stored 0 look the same to callers.
        /// </summary>
        public int getVehicleYearIntervalFromCdInventory(string inventoryType)
        {
            logger.debug("Entering in CodeTableDaoOracle.getVehicleYearIntervalFromCdInventory()");
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int yearInterval = 0;

            var args = new Dictionary<string, object>()
            {
                {"inventoryType", inventoryType}
            };

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_INVENTORY_VEH_EXP_YEAR);

                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                var ndx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "INVENTORY_TYPE", inventoryType);

                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    // Read as an int, whereas rsToCdInventoryDto reads the other interval column
                    // as a short.
                    yearInterval = _daoImpl.getIntValue(rs, "VEH_YEAR_INTERVAL");
                }
            }

            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Ending  CodeTableDaoOracle.getVehicleYearIntervalFromCdInventory()");
            return yearInterval;
        }

        /// <summary>
        /// Returns every fee-calculation row flagged 'Y' for a staggered-rate change, each mapped
        /// by rsToMcsIrStagFeeCalcDto; an empty list when none are flagged.
        /// </summary>
        public List<McsIrStagFeeCalcDto> getStagRateFeeCalcDtos()
        {
            logger.debug("Entering in CodeTableDaoOracle.getStagRateFeeCalcDtos()");

            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            List<McsIrStagFeeCalcDto> McsIrStagFeeCalcDtos = new List<McsIrStagFeeCalcDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_ALL_STAG_RATE_FEE_CALC_DTOS);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    var feeCalcDto = rsToMcsIrStagFeeCalcDto(rs);
                    McsIrStagFeeCalcDtos.Add(feeCalcDto);
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }
            logger.debug("Ending  CodeTableDaoOracle.getStagRateFeeCalcDtos()");

            return McsIrStagFeeCalcDtos;
        }

        /// <summary>
        /// Returns the staggered-rate rows for one change id whose effective month starts on or
        /// after feeEffDate. Since each month becomes its first day, a feeEffDate of 15 July 2023
        /// leaves out the row for 202307 and keeps 202308.
        /// </summary>
        public List<McsIrStagRateDto> getStagRateDtosForFeeChangeId(string feeChangeId, DateTime feeEffDate)
        {
            logger.debug("Entering in CodeTableDaoOracle.getStagRateDtosForFeeChangeId()");

            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            List<McsIrStagRateDto> McsIrStagRateDtos = new List<McsIrStagRateDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_ALL_STAG_RATE_DTOS);
                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                var ndx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "STAG_RATE_CHANGE_ID", feeChangeId);
                // The DateTime is bound as given; any time-of-day part takes part in the
                // comparison with the first-of-month dates built in SQL.
                _daoImpl.PopulateIDbDataParameter(parameters[ndx++], "FEE_CALC_EFF_DT", feeEffDate);
                _daoImpl.AddRange(cStmt, parameters);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    var feeCalcDto = rsToMcsIrStagRateDto(rs);
                    McsIrStagRateDtos.Add(feeCalcDto);
                }
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }
            logger.debug("Ending  CodeTableDaoOracle.getStagRateDtosForFeeChangeId()");

            return McsIrStagRateDtos;
        }

        /// <summary>
        /// Maps the current row into a McsIrStagRateDto, including twelve monthly fee rates
        /// FEE_RATE_1_M to FEE_RATE_12_M read as decimals, with axles or seats and years in service
        /// as shorts and vehicle weight as an int. Returns null only for a null reader.
        /// </summary>
        private McsIrStagRateDto rsToMcsIrStagRateDto(IDataReader dr)
        {
            McsIrStagRateDto mcsIrStagRateDto = null;

            if (dr != null)
            {
                mcsIrStagRateDto = new McsIrStagRateDto();
                mcsIrStagRateDto.AxlesSeats = _daoImpl.getShortValue(dr, "AXLES_SEATS");
                mcsIrStagRateDto.CarrierType = _daoImpl.getStringValue(dr, "CARRIER_TYPE");
                mcsIrStagRateDto.CommodityClass = _daoImpl.getStringValue(dr, "COMMODITY_CLASS");
                mcsIrStagRateDto.FeeAddedTs = _daoImpl.getDateTimeValue(dr, "FEE_ADDED_TS");
                mcsIrStagRateDto.FeeEffCcyymm = _daoImpl.getStringValue(dr, "FEE_EFF_CCYYMM");
                mcsIrStagRateDto.FeeRate1M = _daoImpl.getDecimalValue(dr, "FEE_RATE_1_M");
                mcsIrStagRateDto.FeeRate10M = _daoImpl.getDecimalValue(dr, "FEE_RATE_10_M");
                mcsIrStagRateDto.FeeRate11M = _daoImpl.getDecimalValue(dr, "FEE_RATE_11_M");
                mcsIrStagRateDto.FeeRate12M = _daoImpl.getDecimalValue(dr, "FEE_RATE_12_M");
                mcsIrStagRateDto.FeeRate2M = _daoImpl.getDecimalValue(dr, "FEE_RATE_2_M");
                mcsIrStagRateDto.FeeRate3M = _daoImpl.getDecimalValue(dr, "FEE_RATE_3_M");
                mcsIrStagRateDto.FeeRate4M = _daoImpl.getDecimalValue(dr, "FEE_RATE_4_M");
                mcsIrStagRateDto.FeeRate5M = _daoImpl.getDecimalValue(dr, "FEE_RATE_5_M");
                mcsIrStagRateDto.FeeRate6M = _daoImpl.getDecimalValue(dr, "FEE_RATE_6_M");
                mcsIrStagRateDto.FeeRate7M = _daoImpl.getDecimalValue(dr, "FEE_RATE_7_M");
                mcsIrStagRateDto.FeeRate8M = _daoImpl.getDecimalValue(dr, "FEE_RATE_8_M");
                mcsIrStagRateDto.FeeRate9M = _daoImpl.getDecimalValue(dr, "FEE_RATE_9_M");
                mcsIrStagRateDto.IrpFeeType = _daoImpl.getStringValue(dr, "IRP_FEE_TYPE");
                mcsIrStagRateDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mcsIrStagRateDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrStagRateDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrStagRateDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrStagRateDto.StagRateChangeId = _daoImpl.getStringValue(dr, "STAG_RATE_CHANGE_ID");
                mcsIrStagRateDto.SupportUserid = _daoImpl.getStringValue(dr, "SUPPORT_USERID");
                mcsIrStagRateDto.VehType = _daoImpl.getStringValue(dr, "VEH_TYPE");
                mcsIrStagRateDto.VehWgt = _daoImpl.getIntValue(dr, "VEH_WGT");
                mcsIrStagRateDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrStagRateDto.YearsInSrvc = _daoImpl.getShortValue(dr, "YEARS_IN_SRVC");
            }

            return mcsIrStagRateDto;
        }
        /// <summary>
        /// Maps the current row into a McsIrStagFeeCalcDto with its change id, jurisdiction,
        /// calculation class and date, flag and rate count; returns null only for a null reader.
        /// </summary>
        private McsIrStagFeeCalcDto rsToMcsIrStagFeeCalcDto(IDataReader dr)
        {
            McsIrStagFeeCalcDto mcsIrStagFeeCalcDto = null;

            if (dr != null)
            {
                mcsIrStagFeeCalcDto = new McsIrStagFeeCalcDto();
                mcsIrStagFeeCalcDto.CalcClass = _daoImpl.getStringValue(dr, "CALC_CLASS");
                mcsIrStagFeeCalcDto.CalcClassEffDt = _daoImpl.getDateTimeValue(dr, "CALC_CLASS_EFF_DT");
                mcsIrStagFeeCalcDto.FeeChangeId = _daoImpl.getStringValue(dr, "FEE_CHANGE_ID");
                mcsIrStagFeeCalcDto.JurCd = _daoImpl.getStringValue(dr, "JUR_CD");
                mcsIrStagFeeCalcDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrStagFeeCalcDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrStagFeeCalcDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrStagFeeCalcDto.StagRateChangeF = _daoImpl.getStringValue(dr, "STAG_RATE_CHANGE_F");
                mcsIrStagFeeCalcDto.StagRateCount = _daoImpl.getIntValue(dr, "STAG_RATE_COUNT");
                mcsIrStagFeeCalcDto.SupportUserid = _daoImpl.getStringValue(dr, "SUPPORT_USERID");
                mcsIrStagFeeCalcDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return mcsIrStagFeeCalcDto;
        }

        /// <summary>
        /// Returns every licensing insurance-company row, each mapped by insurancersToDto, in the
        /// order the server returns them, since the query has no ORDER BY.
        /// </summary>
        public List<CdLicInsuranceCompanyDto> getInsuranceComapnyNameDto()
        {
            logger.debug("Entering in CdTabDaoSql.getInsuranceComapnyNameDto()");
            List<CdLicInsuranceCompanyDto> insuranceDtoList = new List<CdLicInsuranceCompanyDto>();
            IDbConnection con = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_INSURANCE_COMPANY_NAME);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    CdLicInsuranceCompanyDto insuranceCompanyDto = insurancersToDto(rs);
                    insuranceDtoList.Add(insuranceCompanyDto);
                }

            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending of CdTabDaoSql.getInsuranceComapnyNameDto()");
            return insuranceDtoList;

        }

        /// <summary>
        /// Maps the current row into a CdLicInsuranceCompanyDto through an object initializer,
        /// reading the id as an int and the two timestamps as date values.
        /// </summary>
        private CdLicInsuranceCompanyDto insurancersToDto(IDataReader rs)
        {
            CdLicInsuranceCompanyDto object_CdLicInsuranceCompanyDto = null;
            // The DTO is built only when StringUtil.IsNotNull accepts the reader; otherwise null
            // is returned and added to the list as it is.
            if (StringUtil.IsNotNull(rs))
            {
                object_CdLicInsuranceCompanyDto = new CdLicInsuranceCompanyDto()
                {
                    InsuranceCompanyId = _daoImpl.getIntValue(rs, "INSURANCE_COMPANY_ID"),
                    CompanyName = _daoImpl.getStringValue(rs, "COMPANY_NAME"),
                    CompanyDba = _daoImpl.getStringValue(rs, "COMPANY_DBA"),
                    CompanyRegNo = _daoImpl.getStringValue(rs, "COMPANY_REG_NO"),
                    AddressLine1 = _daoImpl.getStringValue(rs, "ADDRESS_LINE_1"),
                    AddressLine2 = _daoImpl.getStringValue(rs, "ADDRESS_LINE_2"),
                    City = _daoImpl.getStringValue(rs, "CITY"),
                    State = _daoImpl.getStringValue(rs, "STATE"),
                    Zip = _daoImpl.getStringValue(rs, "ZIP"),
                    Phone = _daoImpl.getStringValue(rs, "PHONE"),
                    Fax = _daoImpl.getStringValue(rs, "FAX"),
                    Email = _daoImpl.getStringValue(rs, "EMAIL"),
                    Website = _daoImpl.getStringValue(rs, "WEBSITE"),
                    NaicCode = _daoImpl.getStringValue(rs, "NAIC_CODE"),
                    WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID"),
                    CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS"),
                    CreateUserid = _daoImpl.getStringValue(rs, "CREATE_USERID"),
                    LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"),
                    LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID"),
                    SupportUserId = _daoImpl.getStringValue(rs, "SUPPORT_USERID"),
                    OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID")
                };
            }
            return object_CdLicInsuranceCompanyDto;
        }

        /// <summary>
        /// Returns up to count insurer names from CD_INSURANCE that start with prefixText, compared
        /// case-insensitively and sorted alphabetically. A count of 0 means 10. The exact input
        /// "xyz" returns an empty array without touching the database, and a null prefixText throws
        /// NullReferenceException at that check.
        /// </summary>
        public string[] GetInsurerName(String prefixText, int count)
        {
            // 0 is turned into the default page size of 10; other values, including negative ones,
            // go into the TOP clause as written.
            if (count == 0)
            {
                count = 10;
            }
            // The comparison is ordinal and case-sensitive, so "XYZ" or " xyz" still run the
            // query.
            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            List<string> resultList = new List<string>();

            // Take the rows to be retrieved from the db
            String stSQLSalCountry = "select top " + count.ToString() + " result.COMPANY_NAME from (select COMPANY_NAME from " + SCHEMA_CD + ".CD_INSURANCE " +
                "where UPPER(COMPANY_NAME) like @PREFIX_TEXT ) result " +
                " order by COMPANY_NAME";
            // The count is an int converted to digits, so only the prefix needs a bound parameter.
            // TOP with ORDER BY on the outer query keeps the alphabetically first names.
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, stSQLSalCountry);

                var parameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                // The prefix is trimmed, upper-cased and given a trailing wildcard, and the SQL
                // upper-cases COMPANY_NAME, so the match ignores case. For " ab " the bound
                // pattern is "AB%", which matches "Abc Mutual". A % or _ inside prefixText is
                // treated by LIKE as a wildcard.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "PREFIX_TEXT", prefixText.Trim().ToUpper() + "%");
                _daoImpl.AddRange(cStmt, parameters);

                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    resultList.Add(_daoImpl.getStringValue(rs, "COMPANY_NAME"));
                }
            }
            catch (Exception SQLException)
            {
                // The exception is rethrown, and the finally block still closes the reader and
                // connection before it reaches the caller.
                throw SQLException;
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            // No match gives an empty array rather than null.
            return resultList.ToArray();
        }
    }
}
