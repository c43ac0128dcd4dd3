/*
 * Reads rows of the dbo.CD_TABLE_OF code table, and in one case the coo.CD_PERMIT_DEF table joined
 * to it, and maps them into CodeTableDto objects, lists of them, or a dictionary keyed by
 * TABLE_CD. Every public method follows the same path: open a connection from the BasicDaoSql
 * base, build a command from one of the SQL strings, bind named parameters, read every row, then
 * close the reader and the connection in a finally block. The arguments are also copied into a
 * small dictionary that is used only for the failure log text, and most failures are logged as
 * fatal and rethrown wrapped in DaoException. Calls share no state apart from the static logger
 * and the SQL text fields, which no method changes.
 */
using GenUtil.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    public class CodeTableDaoSql : BasicDaoSql, CodeTableDao
    {
        /// <summary>
        /// One logger is shared by all instances; every method logs its entry and exit at debug
        /// level and its failures at fatal level.
        /// </summary>
        private static GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(CodeTableDaoSql));

        /// <summary>
        /// Exact match on TABLE_NAME with no trimming, so a name stored with padding is not found
        /// by an unpadded argument. Rows come back ordered by TABLE_CD.
        /// </summary>
        private static string SQL_GET_CD_TABLE_OF = @"SELECT *
                                                      FROM   dbo.CD_TABLE_OF
                                                      WHERE  TABLE_NAME = @TABLE_NAME
                                                      ORDER  BY TABLE_CD 
                                                      ";

        /// <summary>
        /// Trims both the column and the parameter on both sides, so " ABC " and "ABC" match. It
        /// can return several rows for one name and code, and the caller keeps only the last one in
        /// TABLE_CD order.
        /// </summary>
        private string SQL_GET_TABLE_DESC = @"SELECT *
                      FROM   dbo.CD_TABLE_OF
                      WHERE  Ltrim(Rtrim(TABLE_NAME)) = Ltrim(Rtrim(@TABLE_NAME_IN))
                             AND Ltrim(Rtrim(TABLE_CD)) = Ltrim(Rtrim(@TABLE_CD_IN))
                      ORDER  BY TABLE_CD 
                      ";

        /// <summary>
        /// This is only the base of the query, with no ORDER BY. getCodeTableCd and
        /// getCodeTableByTableF each append an extra AND condition and an ORDER BY to a local copy
        /// of this text, so any change here must still end inside an open WHERE clause.
        /// </summary>
        private string SQL_GET_TABLE_CODE = @"SELECT LAST_UPD_TS,
                             LAST_UPD_USERID,
                             TABLE_CD,
                             TABLE_E,
                             TABLE_NAME,
                             TABLE_F
                      FROM   dbo.CD_TABLE_OF
                      WHERE  Ltrim(Rtrim(TABLE_NAME)) = Ltrim(Rtrim(@TABLE_NAME_IN)) 
                      ";

        private const string SQL_OO_SCREEN_SECTION = @"SELECT *
                                                       FROM   dbo.[CD_TABLE_OF]
                                                       WHERE  TABLE_NAME = @TABLE_NAME
                                                               OR TABLE_NAME IN (SELECT TABLE_CD
                                                                                 FROM   dbo.[CD_TABLE_OF]
                                                                                 WHERE  TABLE_NAME = @TABLE_NAME); 
                                                       ";

        /// <summary>
        /// Returns an ArrayList of CodeTableDto for one table name, in TABLE_CD order. It is empty
        /// when nothing matches. Only the code, TABLE_E and TABLE_F are filled; name, timestamp and
        /// user id stay at the DTO's defaults.
        /// </summary>
        public ArrayList getOptionsFor(string tblName)
        {
            logger.debug("Entering in CodeTableDaoSql.getOptionsFor()");
            ArrayList options = new ArrayList();
            // Only the column side is trimmed here; the argument is compared as given, so a caller
            // passing " X" gets no rows even where "X" exists.
            var SQL_GET_OPTIONSFOR = @"SELECT LAST_UPD_TS,
                         LAST_UPD_USERID,
                         TABLE_CD,
                         TABLE_E,
                         TABLE_NAME,
                         TABLE_F
                  FROM   dbo.CD_TABLE_OF
                  WHERE  Rtrim(Ltrim(TABLE_NAME)) = @TABLE_NAME_IN
                  ORDER  BY TABLE_CD 
                  ";
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;
            // Used only to print the arguments into the fatal log message when the query fails.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tblName", tblName);
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_OPTIONSFOR);
                DbParameter[] paramArray = new DbParameter[1];
                paramArray[0] = cmd.CreateParameter();
                // The name must match @TABLE_NAME_IN in the SQL text, since the parameter is bound
                // by name.
                PopulateDBParameter(paramArray[0], "TABLE_NAME_IN", tblName);
                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    GenUtil.Dto.CodeTableDto codeTableDto = new GenUtil.Dto.CodeTableDto();

                    // Convert.ToString turns a DBNull column into an empty string, so Trim cannot
                    // fail on a null value here.
                    String tableCode = Convert.ToString(results["TABLE_CD"]).Trim();
                    String tableE = Convert.ToString(results["TABLE_E"]).Trim();
                    String tableF = Convert.ToString(results["TABLE_F"]).Trim();
                    codeTableDto.setTableCode(tableCode);
                    codeTableDto.setTableE(tableE);
                    codeTableDto.setTableF(tableF);
                    options.Add(codeTableDto);

                }
            }
            catch (DbException e)
            {
                // The DbException and general Exception branches do the same thing: both log the
                // arguments and wrap the error in DaoException, so callers only ever see
                // DaoException from this method.
                logger.fatal("Exception in fetching CodeTableDaoSql.getOptionsFor()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getOptionsFor() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getOptionsFor()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getOptionsFor() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection; both are null-checked because the
                // failure may happen before they are assigned.
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }

            }
            logger.debug("Ending CodeTableDaoSql.getOptionsFor()");
            // Shrinks the list's capacity to its count before it is handed back.
            options.TrimToSize();
            return options;
        }

        /// <summary>
        /// Looks up one row by table name and code, trimming both sides in SQL. If no row matches,
        /// it returns null. If several match, each row replaces the previous DTO, so the last row
        /// in TABLE_CD order wins.
        /// </summary>
        public GenUtil.Dto.CodeTableDto getCodeTableDesc(string tableName, string tableCd)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableDesc()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;
            GenUtil.Dto.CodeTableDto codeTableDto = null;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tableName", tableName);
            data.Add("tableCd", tableCd);

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_TABLE_DESC);

                DbParameter[] paramArray = new DbParameter[2];
                paramArray[0] = cmd.CreateParameter();
                PopulateDBParameter(paramArray[0], "TABLE_NAME_IN", tableName);

                paramArray[1] = cmd.CreateParameter();
                PopulateDBParameter(paramArray[1], "TABLE_CD_IN", tableCd);

                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    codeTableDto = new GenUtil.Dto.CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(results["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(results["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(results["TABLE_E"]).Trim());
                    // Convert.ToDateTime throws on a DBNull timestamp; the general catch then
                    // turns that into a DaoException.
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(results["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(results["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(results["TABLE_F"]).Trim());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableDesc()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableDesc() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableDesc()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableDesc() @ " + e.Message, e);
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending CodeTableDaoSql.getCodeTableDesc()");
            return codeTableDto;
        }


        /// <summary>
        /// Finds a row by table name and TABLE_E value instead of by code. The result is null when
        /// nothing matches, and the last row in TABLE_CD order when several do.
        /// </summary>
        public GenUtil.Dto.CodeTableDto getCodeTableCd(string tableName, string tableE)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableCd()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;
            GenUtil.Dto.CodeTableDto codeTableDto = null;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tableName", tableName);
            data.Add("tableE", tableE);
            // Strings are immutable, so appending to this local copy leaves the shared
            // SQL_GET_TABLE_CODE text unchanged for later calls.
            String strSql = SQL_GET_TABLE_CODE;

            try
            {
                con = getDatabaseConnection();
                // The leading space keeps the fragment separate from the base text; the condition
                // trims both the column and the parameter.
                strSql += " AND Ltrim(Rtrim(TABLE_E)) = Ltrim(Rtrim(@TABLE_E_IN))";
                strSql += " ORDER  BY TABLE_CD";
                cmd = CreateDBCommand(con, strSql);

                DbParameter[] paramArray = new DbParameter[2];
                paramArray[0] = cmd.CreateParameter();
                PopulateDBParameter(paramArray[0], "TABLE_NAME_IN", tableName);
                paramArray[1] = cmd.CreateParameter();
                // The argument is upper-cased before binding, so the stored TABLE_E must match the
                // upper-case form under the column's collation. A null tableE throws here; inside
                // the try, that becomes a DaoException, and the connection is still closed.
                PopulateDBParameter(paramArray[1], "TABLE_E_IN", tableE.ToUpper());

                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    codeTableDto = new GenUtil.Dto.CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(results["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(results["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(results["TABLE_E"]).Trim());
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(results["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(results["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(results["TABLE_F"]).Trim());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableCd()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableCd() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableCd()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableCd() @ " + e.Message, e);
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending  CodeTableDaoSql.getCodeTableCd()");
            return codeTableDto;
        }


        /// <summary>
        /// Same lookup as getCodeTableCd, but it filters on TABLE_F and upper-cases that argument.
        /// The result is null on no match and the last row in TABLE_CD order on several matches.
        /// Its log and exception texts carry the getCodeTableCd name.
        /// </summary>
        public GenUtil.Dto.CodeTableDto getCodeTableByTableF(string tableName, string tableF)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableByTableF()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;
            GenUtil.Dto.CodeTableDto codeTableDto = null;


            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tableName", tableName);
            data.Add("tableF", tableF);
            String strSql = SQL_GET_TABLE_CODE;

            try
            {
                con = getDatabaseConnection();
                // Appended to a local copy of SQL_GET_TABLE_CODE, so the shared base text stays
                // unchanged.
                strSql += " AND Ltrim(Rtrim(TABLE_F)) = Ltrim(Rtrim(@TABLE_F_IN))";
                strSql += " ORDER  BY TABLE_CD";
                cmd = CreateDBCommand(con, strSql);

                DbParameter[] paramArray = new DbParameter[2];
                paramArray[0] = cmd.CreateParameter();
                PopulateDBParameter(paramArray[0], "TABLE_NAME_IN", tableName);
                paramArray[1] = cmd.CreateParameter();
                // A null tableF throws on ToUpper. That is caught by the general branch and
                // rethrown as DaoException.
                PopulateDBParameter(paramArray[1], "TABLE_F_IN", tableF.ToUpper());

                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    codeTableDto = new GenUtil.Dto.CodeTableDto();
                    codeTableDto.setTableName(Convert.ToString(results["TABLE_NAME"]).Trim());
                    codeTableDto.setTableCode(Convert.ToString(results["TABLE_CD"]).Trim());
                    codeTableDto.setTableE(Convert.ToString(results["TABLE_E"]).Trim());
                    codeTableDto.setLastUpdTs(Convert.ToDateTime(results["LAST_UPD_TS"]));
                    codeTableDto.setUserId(Convert.ToString(results["LAST_UPD_USERID"]).Trim());
                    codeTableDto.setTableF(Convert.ToString(results["TABLE_F"]).Trim());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableCd()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableCd() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableCd()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableCd() @ " + e.Message, e);
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending  CodeTableDaoSql.getCodeTableCd()");
            return codeTableDto;
        }

        /// <summary>
        /// Returns every row for an exact TABLE_NAME, in TABLE_CD order, mapped through rsToDto.
        /// The list is empty when none match. Only DbException is caught and wrapped, so any other
        /// exception reaches the caller unwrapped.
        /// </summary>
        public List<GenUtil.Dto.CodeTableDto> getAllFromCodeTable(string tableName)
        {
            logger.debug("Entering CodeTableDaoSql.getAllFromCodeTable()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tableName", tableName);

            List<GenUtil.Dto.CodeTableDto> codeTableDtoList = new List<GenUtil.Dto.CodeTableDto>();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_CD_TABLE_OF);
                // The base class helper supplies a one-slot array; the index variable fills the
                // slots in order.
                DbParameter[] paramArray = CreateDBParameter(cmd, 1);

                int i = 0;
                PopulateDBParameter(paramArray[i++], "TABLE_NAME", tableName);
                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();

                while (results.Read())
                {
                    codeTableDtoList.Add(rsToDto(results));
                }
            }
            catch (DbException ex)
            {
                // Only the message is logged here, not the exception object.
                logger.fatal("Exception in CodeTableDaoSql.getAllFromCodeTable()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]:" + ex.Message);
                throw new DaoException("Exception in CodeTableDaoSql.getAllFromCodeTable():" + ex.Message, ex);
            }
            finally
            {
                // This method, unlike the earlier lookups, also disposes the command, then closes
                // the reader and the connection.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting CodeTableDaoSql.getAllFromCodeTable()");
            return codeTableDtoList;
        }
        /// <summary>
        /// Shared row mapper for the list-returning methods. It reads the current row through the
        /// base class value helpers and returns null only when given a null reader. The reader must
        /// already be positioned by Read.
        /// </summary>
        private GenUtil.Dto.CodeTableDto rsToDto(DbDataReader dr)
        {
            GenUtil.Dto.CodeTableDto codeTableObj = null;
            if (dr != null)
            {
                codeTableObj = new GenUtil.Dto.CodeTableDto();
                codeTableObj.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                codeTableObj.setUserId(getStringValue(dr, "LAST_UPD_USERID"));
                codeTableObj.setTableCode(getStringValue(dr, "TABLE_CD"));
                codeTableObj.setTableE(getStringValue(dr, "TABLE_E"));
                codeTableObj.setTableF(getStringValue(dr, "TABLE_F"));
                codeTableObj.setTableName(getStringValue(dr, "TABLE_NAME"));
            }
            return codeTableObj;
        }

        /// <summary>
        /// Returns the rows for a screen code together with the rows of every code table listed
        /// under it, using SQL_OO_SCREEN_SECTION. Every failure is rethrown as a plain Exception,
        /// not DaoException, so a caller catching only DaoException will miss it. The log texts use
        /// another class's name.
        /// </summary>
        public List<GenUtil.Dto.CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection()");
            var codeTableDtoList = new List<GenUtil.Dto.CodeTableDto>();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_OO_SCREEN_SECTION);
                DbParameter[] paramArray = CreateDBParameter(cmd, 1);

                int i = 0;
                // One value feeds both uses of @TABLE_NAME in the query: the outer filter and the
                // inner subquery.
                PopulateDBParameter(paramArray[i++], "TABLE_NAME", ScreenCode);
             
                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();

                while (results.Read())
                {
                    codeTableDtoList.Add(rsToDto(results));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection():" + ex);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting PermitSpecialFieldServiceImpl.GetCDCodeSFScreenSection()");
            return codeTableDtoList;
        }
        /// <summary>
        /// Joins permit definitions to code rows where the code's TABLE_CD equals the permit
        /// property's PROP_VAL. It filters on five values, so only code rows referenced by that one
        /// permit definition come back. Both tables' columns are selected, and rsToDto reads the
        /// columns it needs by name.
        /// </summary>
        private static string GET_LOAD_TYPES_FOR_SINGLE_TRIP_BY_SEQ_NBR = @"SELECT  CPD.*, Code.*
                  FROM coo.CD_PERMIT_DEF CPD ,  dbo.CD_TABLE_OF Code
                  WHERE Code.TABLE_CD = CPD.PROP_VAL AND 
                        code.TABLE_NAME= @TABLE_NAME AND 
                        CPD.BASE_JUR = @BASE_JUR AND
                        CPD.PERMIT_CD = @PERMIT_CD AND
                        CPD.PROP_ID = @PROP_ID AND
                        CPD.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// Returns the code rows linked to one permit definition, identified by jurisdiction,
        /// permit code, property id and sequence number, within the given code table. The list is
        /// empty if none match, and any failure becomes a DaoException.
        /// </summary>
        public List<GenUtil.Dto.CodeTableDto> getLoadTypesforSingleTripFromPermitDef(String baseJuris, String permitCode, int propId, int PermitSeqNbr, String tableName)
        {
            /* <summary>
             * Return type = List<CodeTableDto> 
             *
             * </summary>
             *
             * <param name="baseJuris"> baseJuris Type=String </param>
             *
             *
             * <param name="permitCode">permitCode Type=String </param>
             *
             *
             * <param name="propId">propId Type=int </param>
             *
             *
             * <param name="PermitSeqNbr">PermitSeqNbr Type=int </param>
             *
             *
             * <param name="tableName">tableName Type=String </param>
             *
             *
             * <return> List<CodeTableDto> Resultant output.</return>
             *
             * <exception cref="DaoException"> If SQL execution or record sent is not a valid Code table record Type should be DaoException </exception>
             *
             */
            logger.debug("Entering in CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()");
            var codeTableDtoList = new List<GenUtil.Dto.CodeTableDto>();
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("baseJuris", baseJuris);
            data.Add("permitCode", permitCode);
            data.Add("propId", propId);
            data.Add("PermitSeqNbr", PermitSeqNbr);
            data.Add("tableName", tableName);

            int parameterIndex = 0;
            try
            {

                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, GET_LOAD_TYPES_FOR_SINGLE_TRIP_BY_SEQ_NBR);
                // Five slots, one for each named parameter in the query. The fill order below
                // differs from the order in the SQL text, and binding is by name.
                DbParameter[] paramArray = CreateDBParameter(cmd, 5);
                PopulateDBParameter(paramArray[parameterIndex++], "BASE_JUR", baseJuris);
                PopulateDBParameter(paramArray[parameterIndex++], "PERMIT_CD", permitCode);
                PopulateDBParameter(paramArray[parameterIndex++], "PROP_ID", propId);
                PopulateDBParameter(paramArray[parameterIndex++], "PERMIT_SEQ_NBR", PermitSeqNbr);
                PopulateDBParameter(paramArray[parameterIndex++], "TABLE_NAME", tableName);

                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    codeTableDtoList.Add(rsToDto(results));
                }
            }

            catch (Exception exp)
            {
                logger.fatal("Exception in CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "] " + exp.Message, exp);
                throw new DaoException("Exception in CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()" + exp.Message, exp);
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending of CodeTableDaoSql.getLoadTypesforSingleTripFromPermitDef()");
            return codeTableDtoList;
        }

        /// <summary>
        /// No ORDER BY and no trimming: TABLE_NAME must match exactly, and the rows arrive in the
        /// database's order.
        /// </summary>
        private static string SQL_GET_CODE_TABLE_DICTIONARY = "SELECT TABLE_CD, TABLE_E, TABLE_F FROM dbo.CD_TABLE_OF WHERE  TABLE_NAME =@TABLE_NAME";
        /// <summary>
        /// Builds a lookup from TABLE_CD to the pair (TABLE_E, TABLE_F) for one table name. For
        /// example, rows (Y, Yes, Oui) and (N, No, Non) give keys Y and N. The dictionary is empty
        /// when nothing matches.
        /// </summary>
        public Dictionary<String, Tuple<String, String>> getCodeTableDictionary(String tableName)
        {
            logger.debug("Entering in CodeTableDaoSql.getCodeTableDictionary()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader results = null;
            Dictionary<String, Tuple<String, String>> codeTableCds = new Dictionary<String, Tuple<String, String>>();

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("tableName", tableName);
           

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_CODE_TABLE_DICTIONARY);

                DbParameter[] paramArray = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(paramArray[i++], "TABLE_NAME", tableName);
                cmd.Parameters.AddRange(paramArray);
                results = cmd.ExecuteReader();
                while (results.Read())
                {
                    String tableCode = getStringValue(results, "TABLE_CD");
                    String tableE = getStringValue(results, "TABLE_E");
                    String tableF = getStringValue(results, "TABLE_F");
                    // Dictionary.Add throws on a repeated key, so two rows with the same TABLE_CD
                    // fail the whole call. The catch below then rethrows that as DaoException.
                    codeTableCds.Add(tableCode,new Tuple<string, string>(tableE, tableF));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CodeTableDaoSql.getCodeTableDictionary()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("SQLException @ CodeTableDaoSql.getCodeTableDictionary() @ " + e.Message, e);
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending  CodeTableDaoSql.getCodeTableDictionary()");
            return codeTableCds;
        }
    }
}
