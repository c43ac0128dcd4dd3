/*
 * Reads and writes rows of coo.MCS_DOCUMENT_REL_CPARS, each of which ties a document number to an
 * account, a permit year, month, code, sequence and supplement. Each public method opens its own
 * connection from the base class, builds a command from one of the static SQL strings, fills named
 * parameters through CreateDBParameter and PopulateDBParameter, runs it, and releases everything
 * in a finally block. Read methods turn each row into a DTO through rsToDto, so the column names
 * used there must match what the SELECT statements return. The search method joins this table with
 * supplement, document and business tables and returns one page of rows as a DataSet. Database
 * errors are logged and rethrown as DaoException wrapping the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using GenUtil.Util;
using GenUtil.Dto;
using static GenUtil.Util.Constants;
using System.Web;
using System.Web.UI.WebControls;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Implements McsDocumentRelCparsDao on top of BasicDaoSql, whose helpers supply connections,
    /// commands, parameter arrays and typed column readers; the class keeps no per-instance state,
    /// so each call stands alone.
    /// </summary>
    public class McsDocumentRelCparsDaoSql : BasicDaoSql, McsDocumentRelCparsDao
    {
        /// <summary>
        /// Shared by all instances; every method logs its entry and exit at debug level and its
        /// failures at fatal level through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsDocumentRelCparsDaoSql));

        /// <summary>
        /// Lists fourteen columns and fourteen matching @ placeholders;
        /// insertMcsDocumentRelCparsDto must create exactly fourteen parameters with these names,
        /// so adding a column means changing the column list, the values list and the parameter
        /// count together.
        /// </summary>
        private static string SQL_INSERT_MCS_DOCUMENT_REL_CPARS =
             @"Insert into coo.MCS_DOCUMENT_REL_CPARS
            (DOC_NBR,ACCOUNT_NBR,
             DOC_TYPE,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MODULE_NAME,
             PERMIT_CCYY,
             PERMIT_CD,
             PERMIT_NBR,
             SEQ_NBR,
             SUP_NBR,
             VEH_ID,OFFICE_ID,
             PERMIT_MM )
            values
            (@DOC_NBR,@ACCOUNT_NBR,
             @DOC_TYPE,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MODULE_NAME,
             @PERMIT_CCYY,
             @PERMIT_CD,
             @PERMIT_NBR,
             @SEQ_NBR,
             @SUP_NBR,
             @VEH_ID,@OFFICE_ID,
             @PERMIT_MM)";

        /// <summary>
        /// Looks up by DOC_NBR alone; getMcsDocumentRelCparsDto reads only the first row returned,
        /// so any further rows with the same number are ignored.
        /// </summary>
        private static string SQL_GET_MCS_DOCUMENT_REL_CPARS =
             @"Select * from coo.MCS_DOCUMENT_REL_CPARS
            where DOC_NBR = @DOC_NBR";

        /// <summary>
        /// Rewrites every column except DOC_NBR, which only selects the row; the caller's DTO must
        /// carry all values, because a field left at its default overwrites the stored value.
        /// </summary>
        private static string SQL_UPDATE_MCS_DOCUMENT_REL_CPARS =
             @"Update coo.MCS_DOCUMENT_REL_CPARS
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                DOC_TYPE = @DOC_TYPE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MODULE_NAME = @MODULE_NAME,
                PERMIT_CCYY = @PERMIT_CCYY,
                PERMIT_CD = @PERMIT_CD,
                PERMIT_NBR = @PERMIT_NBR,
                SEQ_NBR = @SEQ_NBR,
                SUP_NBR = @SUP_NBR,
                VEH_ID = @VEH_ID,OFFICE_ID=@OFFICE_ID , PERMIT_MM=@PERMIT_MM
            where DOC_NBR = @DOC_NBR
";

        /// <summary>
        /// Removes every row whose DOC_NBR matches; a number with no row simply affects nothing.
        /// </summary>
        private static string SQL_DELETE_MCS_DOCUMENT_REL_CPARS =
            @"Delete from coo.MCS_DOCUMENT_REL_CPARS
            where DOC_NBR = @DOC_NBR";

        /// <summary>
        /// Base filter with six required placeholders; getMcsDocumentRelCparsDtoList appends
        /// optional PERMIT_NBR and MODULE_NAME conditions to this text at run time, so it must keep
        /// ending in a condition that can be followed by AND.
        /// </summary>
        private static string SQL_GET_MCS_DOCUMENT_REL_CPARS_LIST =
            @"Select * from coo.MCS_DOCUMENT_REL_CPARS
            where ACCOUNT_NBR = @ACCOUNT_NBR
            AND PERMIT_CCYY=@PERMIT_CCYY
            AND PERMIT_CD=@PERMIT_CD            
            AND SEQ_NBR=@SEQ_NBR
            AND SUP_NBR=@SUP_NBR
            AND PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Used by getMcsDocumentRelCparsDtoListForAccount with exactly two parameters, both always
        /// bound.
        /// </summary>
        private static string SQL_GET_MCS_DOCUMENT_REL_CPARS_LIST_FOR_ACCOUNT =
            @"Select * from coo.MCS_DOCUMENT_REL_CPARS
            where ACCOUNT_NBR = @ACCOUNT_NBR
            AND MODULE_NAME=@MODULE_NAME";

        /// <summary>
        /// Inserts one row from the DTO; the parameter array is sized 14 to match
        /// SQL_INSERT_MCS_DOCUMENT_REL_CPARS, and index++ fills it in order, so a missing or extra
        /// PopulateDBParameter call would leave a slot unfilled or run past the end of the array.
        /// </summary>
        public void insertMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto)
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.insertMcsDocumentRelCparsDto()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_DOCUMENT_REL_CPARS); 

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, 14);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "DOC_NBR", mcsDocumentRelCparsDto.getDocNbr());

                PopulateDBParameter(dbParamArr[index++], "ACCOUNT_NBR", mcsDocumentRelCparsDto.getAccountNbr());
                PopulateDBParameter(dbParamArr[index++], "DOC_TYPE", mcsDocumentRelCparsDto.getDocType());
                PopulateDBParameter(dbParamArr[index++], "LAST_UPD_TS", mcsDocumentRelCparsDto.getLastUpdTs());
                PopulateDBParameter(dbParamArr[index++], "LAST_UPD_USERID", mcsDocumentRelCparsDto.getLastUpdUserid());
                PopulateDBParameter(dbParamArr[index++], "MODULE_NAME", mcsDocumentRelCparsDto.getModuleName());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_CCYY", mcsDocumentRelCparsDto.getPermitCcyy());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_CD", mcsDocumentRelCparsDto.getPermitCd());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_NBR", mcsDocumentRelCparsDto.getPermitNbr());
                PopulateDBParameter(dbParamArr[index++], "SEQ_NBR", mcsDocumentRelCparsDto.getSeqNbr());
                PopulateDBParameter(dbParamArr[index++], "SUP_NBR", mcsDocumentRelCparsDto.getSupNbr());
                PopulateDBParameter(dbParamArr[index++], "VEH_ID", mcsDocumentRelCparsDto.getVehId());
                PopulateDBParameter(dbParamArr[index++], "OFFICE_ID", mcsDocumentRelCparsDto.OfficeId);
                PopulateDBParameter(dbParamArr[index++], "PERMIT_MM", mcsDocumentRelCparsDto.PermitMm);

                // Parameters are attached only after all are populated; the affected-row count
                // returned by ExecuteNonQuery is not inspected, so an insert that changes nothing
                // is not reported.
                dbCmd.Parameters.AddRange(dbParamArr);
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException dbEx)
            {
                // Only DbException is caught here; the full exception text goes to the log, while
                // the DaoException carries the message plus the original as its inner exception,
                // and other exceptions such as one from a null DTO pass through unchanged.
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.insertMcsDocumentRelCparsDto():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.insertMcsDocumentRelCparsDto():" + dbEx.Message, dbEx);
            }
            finally
            {
                // The null checks cover a failure inside getDatabaseConnection or CreateDBCommand,
                // which leaves the later variable unassigned.
                if (dbCmd != null) dbCmd.Dispose();
                if(dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.insertMcsDocumentRelCparsDto()");
        }

        /// <summary>
        /// Returns the DTO for docNbr, or null when no row matches, because a value is built only
        /// when Read returns true.
        /// </summary>
        public McsDocumentRelCparsDto getMcsDocumentRelCparsDto(int docNbr)
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDto()");
            McsDocumentRelCparsDto result = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;
            try
            {

                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_DOCUMENT_REL_CPARS); 

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, 1);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "DOC_NBR", docNbr);

                dbCmd.Parameters.AddRange(dbParamArr);
                dbReader = dbCmd.ExecuteReader();
                if (dbReader.Read())
                {
                    result = rsToDto(dbReader);
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDto():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDto():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                // The reader is closed after the command is disposed and before the connection
                // closes, on both the success and the failure path.
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDto()");
            return result;
        }

        /// <summary>
        /// Updates the row identified by getDocNbr(); here DOC_NBR is populated twelfth rather than
        /// first, while the SQL text refers to each parameter only by its @ name.
        /// </summary>
        public void updateMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto)
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.updateMcsDocumentRelCparsDto()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_MCS_DOCUMENT_REL_CPARS); 

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, 14);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "ACCOUNT_NBR", mcsDocumentRelCparsDto.getAccountNbr());
                PopulateDBParameter(dbParamArr[index++], "DOC_TYPE", mcsDocumentRelCparsDto.getDocType());
                PopulateDBParameter(dbParamArr[index++], "LAST_UPD_TS", mcsDocumentRelCparsDto.getLastUpdTs());
                PopulateDBParameter(dbParamArr[index++], "LAST_UPD_USERID", mcsDocumentRelCparsDto.getLastUpdUserid());
                PopulateDBParameter(dbParamArr[index++], "MODULE_NAME", mcsDocumentRelCparsDto.getModuleName());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_CCYY", mcsDocumentRelCparsDto.getPermitCcyy());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_CD", mcsDocumentRelCparsDto.getPermitCd());
                PopulateDBParameter(dbParamArr[index++], "PERMIT_NBR", mcsDocumentRelCparsDto.getPermitNbr());
                PopulateDBParameter(dbParamArr[index++], "SEQ_NBR", mcsDocumentRelCparsDto.getSeqNbr());
                PopulateDBParameter(dbParamArr[index++], "SUP_NBR", mcsDocumentRelCparsDto.getSupNbr());
                PopulateDBParameter(dbParamArr[index++], "VEH_ID", mcsDocumentRelCparsDto.getVehId());
                PopulateDBParameter(dbParamArr[index++], "DOC_NBR", mcsDocumentRelCparsDto.getDocNbr());
                PopulateDBParameter(dbParamArr[index++], "OFFICE_ID", mcsDocumentRelCparsDto.OfficeId);
                PopulateDBParameter(dbParamArr[index++], "PERMIT_MM", mcsDocumentRelCparsDto.PermitMm);

                dbCmd.Parameters.AddRange(dbParamArr);
                // As with the insert, a DOC_NBR that matches no row leaves the table unchanged
                // without any error.
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.updateMcsDocumentRelCparsDto():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.updateMcsDocumentRelCparsDto():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();

                if (dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.updateMcsDocumentRelCparsDto()");
        }

        /// <summary>
        /// Deletes by document number; nothing checks that a row existed beforehand.
        /// </summary>
        public void deleteMcsDocumentRelCparsDto(int docNbr)
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.deleteMcsDocumentRelCparsDto()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnection();
                
                dbCmd = CreateDBCommand(dbConn, SQL_DELETE_MCS_DOCUMENT_REL_CPARS); 

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, 1);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "DOC_NBR", docNbr);

                dbCmd.Parameters.AddRange(dbParamArr);
                dbCmd.ExecuteNonQuery();
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.deleteMcsDocumentRelCparsDto():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.deleteMcsDocumentRelCparsDto():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();

                if (dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.deleteMcsDocumentRelCparsDto()");
        }

        /// <summary>
        /// Returns every row for one permit identified by account, year, code, sequence, supplement
        /// and month, optionally narrowed by permit number and module name. Each optional filter
        /// applies only when its string is non-blank after trimming, and both strings must be
        /// non-null because Trim is called on them. Returns an empty list, never null, when nothing
        /// matches.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, int year, string permitCd, int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName) 
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoList()");
            List<McsDocumentRelCparsDto> resultList = new List<McsDocumentRelCparsDto>();
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;
            try
            {
                dbConn = getDatabaseConnection();
                string sql = SQL_GET_MCS_DOCUMENT_REL_CPARS_LIST;
                // Six base parameters plus one per optional filter; for example permitNo "A12"
                // with moduleName "  " gives 7, because the blank module name is dropped after
                // Trim.
                int paramNo = 6;
                if (permitNo.Trim() != "")
                {
                    sql += " AND PERMIT_NBR=@PERMIT_NBR";
                    paramNo++;
                }
                if (moduleName.Trim() != "")
                {
                    sql += " AND MODULE_NAME=@MODULE_NAME";
                    paramNo++;
                }
                dbCmd = CreateDBCommand(dbConn, sql);

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, paramNo);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "ACCOUNT_NBR", accountNbr);

                PopulateDBParameter(dbParamArr[index++], "PERMIT_CCYY", year);
                PopulateDBParameter(dbParamArr[index++], "PERMIT_CD", permitCd);
                // The same tests are repeated while populating, so the number of
                // PopulateDBParameter calls always equals paramNo.
                if (permitNo.Trim() != "")
                {
                    PopulateDBParameter(dbParamArr[index++], "PERMIT_NBR", permitNo);
                }
                if (moduleName.Trim() != "")
                {
                    PopulateDBParameter(dbParamArr[index++], "MODULE_NAME", moduleName);
                }
                
                
                // The remaining base parameters come after the optional ones, so slot order in the
                // array differs from placeholder order in the SQL text, which names each one.
                PopulateDBParameter(dbParamArr[index++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(dbParamArr[index++], "SUP_NBR", suppNbr);
                PopulateDBParameter(dbParamArr[index++], "PERMIT_MM", permitMm);
                dbCmd.Parameters.AddRange(dbParamArr);

                // Every returned row is mapped, and none are skipped or deduplicated.
                dbReader = dbCmd.ExecuteReader();
                while (dbReader.Read())
                {
                    resultList.Add(rsToDto(dbReader));
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoList():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoList():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoList()");
            return resultList;
        }

        /// <summary>
        /// Lists all rows for one account within one module; unlike getMcsDocumentRelCparsDtoList,
        /// no filter is dropped when moduleName is blank, so both values always take part in the
        /// match.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName)
        {
            logger.debug("Entering McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoListForAccount()");
            List<McsDocumentRelCparsDto> resultList = new List<McsDocumentRelCparsDto>();
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;
            try
            {

                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_DOCUMENT_REL_CPARS_LIST_FOR_ACCOUNT); 

                DbParameter[] dbParamArr = CreateDBParameter(dbCmd, 2);

                int index = 0;

                PopulateDBParameter(dbParamArr[index++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParamArr[index++], "MODULE_NAME", moduleName);

                dbCmd.Parameters.AddRange(dbParamArr);

                dbReader = dbCmd.ExecuteReader();
                // An account with no matching rows yields an empty list rather than null.
                while (dbReader.Read())
                {
                    resultList.Add(rsToDto(dbReader));
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoListForAccount():" + dbEx);
                throw new DaoException("Exception in McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoListForAccount():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }
            
            logger.debug("Exiting McsDocumentRelCparsDaoSql.getMcsDocumentRelCparsDtoListForAccount()");
            return resultList;
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO, or returns null when the reader itself is
        /// null; it never advances the reader, so callers must call Read first. The getX helpers
        /// read by column name, so every column named here must be present in any result set passed
        /// in.
        /// </summary>
        private McsDocumentRelCparsDto rsToDto(DbDataReader dr)
        {
            McsDocumentRelCparsDto result = null;

            if(dr != null) 
            {
                result = new McsDocumentRelCparsDto();
                result.setAccountNbr(getIntValue(dr, "ACCOUNT_NBR"));
                result.setDocNbr(getIntValue(dr, "DOC_NBR"));
                result.setDocType(getStringValue(dr, "DOC_TYPE"));
                result.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                result.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                result.setModuleName(getStringValue(dr, "MODULE_NAME"));
                // PERMIT_CCYY, SUP_NBR and PERMIT_MM are read as short, while ACCOUNT_NBR,
                // DOC_NBR, SEQ_NBR and VEH_ID are read as int.
                result.setPermitCcyy(getShortValue(dr, "PERMIT_CCYY"));
                result.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                result.setPermitNbr(getStringValue(dr, "PERMIT_NBR"));
                result.setSeqNbr(getIntValue(dr, "SEQ_NBR"));
                result.setSupNbr(getShortValue(dr, "SUP_NBR"));
                result.setVehId(getIntValue(dr, "VEH_ID"));
                result.OfficeId = getStringValue(dr, "OFFICE_ID");
                result.PermitMm = getShortValue(dr, "PERMIT_MM");
            }
            
            return result;
        }

        /// <summary>
        /// Searches open documents linked to permit supplements and returns one page of results.
        /// Filters are added for accountNbr and applicationNbr above zero and for permitCd and
        /// legalName other than the empty string. SortExpression adds a joined column for two
        /// special sorts, and totalCount, passed by reference, receives the full row count when the
        /// caller sends -1 or 0.
        /// </summary>
        public DataSet getDataSetForDocumentUpdateSearch(int accountNbr, string permitCd, int applicationNbr, string legalName, 
                                                ref int totalCount, int CurrentIndex, string SortExpression, int blocksize,
                                                SortDirection sortDirection, string languagePreferences, string basejur)
        {
            logger.debug("Entering in McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch()");
            // These values serve only to describe the call in the fatal log messages.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("accountNbr", accountNbr);
            dict.Add("permitCd", permitCd);
            dict.Add("applicationNbr", applicationNbr);
            dict.Add("legalName", legalName);
            // Any direction other than Ascending becomes DESC.
            string paramSortDirection = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";

            DataSet ds = new DataSet();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbCommand pagedCmd = null;
            string whereClause = string.Empty;
            string sortTableSql    = string.Empty;
            string sortTableWhere  = string.Empty;
            // Counts the parameters to create; it rises once for each filter or join that
            // introduces a placeholder and must end equal to the number of PopulateDBParameter
            // calls below.
            int variable = 0;
            bool useBaseJur = false;
            
            try
            {
                // Sorting by supplement type description adds a column of dbo.CD_TABLE_OF chosen
                // by languagePreferences, after removing every character other than letters,
                // digits and underscore, so "EN-US" becomes TABLE_ENUS and null becomes TABLE_.
                if (StringUtil.equalsIgnoreCase(SortExpression, "SUP_TYPE_DESC")) 
                {
                    string languageColumn = Regex.Replace(languagePreferences ?? string.Empty, "[^A-Za-z0-9_]", string.Empty);
                    sortTableSql  = "PMTTRNS.TABLE_" + languageColumn + " AS SUP_TYPE_DESC,";
                    
                    sortTableWhere = " INNER JOIN dbo.CD_TABLE_OF PMTTRNS ON\r\n" +
                                              "                                              SUP.SUP_TYPE_IND = PMTTRNS.TABLE_CD AND PMTTRNS.TABLE_NAME = 'PMTTRNS'";
                
                } 
                else if(StringUtil.equalsIgnoreCase(SortExpression, "PERMIT_NAME")) 
                {
                    // In this branch languagePreferences must be non-null because Equals is called
                    // on it; the FRENCH constant selects PERMIT_NAME_F and any other value selects
                    // PERMIT_NAME.
                    string permitName = languagePreferences.Equals(LanguagePreferences.FRENCH) ? "PERMIT_NAME_F" : 
                                                    "PERMIT_NAME";
                    sortTableSql  = "PT." +permitName + " AS PERMIT_NAME,";

                    // The permit type join keeps, for each permit code, the row with the highest
                    // PERMIT_SEQ_NBR among those whose BASE_JUR equals the @BASE_JUR value.
                    sortTableWhere = " INNER JOIN coo.CD_PERMIT_TYPE PT ON \r\n" +
                                              "                                              PT.PERMIT_CD = SUP.PERMIT_CD  \r\n" +
                                              "                                              AND PT.PERMIT_SEQ_NBR =  (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = PT.PERMIT_CD)";                 
                    // The flag defers binding BASE_JUR until after the filter parameters, while
                    // the counter is raised now so the array is large enough.
                    useBaseJur = true;
                    variable++;
                }   
                
                // The optional sort column comes first in the select list; MCS_BUS_CLIENT
                // contributes only its row with the largest UID1 for each account, and the link to
                // MCS_DOCUMENT_REL_CPARS matches all six permit key columns. Only documents with
                // DOC_STAT_IND 'O' and supplements with SUP_STAT_IND 'P' or 'C' are kept, and
                // DISTINCT collapses rows repeated by several matching documents.
                string querySCript = "SELECT DISTINCT " + sortTableSql + " SUP.ACCOUNT_NBR,\r\n" +
                                    "                   SUP.PERMIT_CD,\r\n" +
                                    "                   SUP.PERMIT_CCYY,\r\n" +
                                    "                   SUP.PERMIT_MM,\r\n" +
                                    "                   SUP.SEQ_NBR,\r\n" +
                                    "                   SUP.SUP_NBR,\r\n" +
                                    "                   SUP.APPLICATION_NBR,\r\n" +
                                    "                   SUP.SUP_TYPE_IND,\r\n" +
                                    "                   SUP_STAT_IND,\r\n" +
                                    "                   D.DOC_STAT_IND,\r\n"+
                                    "                   B.BUS_NAME,\r\n"+
                                    "                   SUP.PERMIT_SEQ_NBR,\r\n"+
                                    "                   SUP.PERMIT_NBR\r\n" +
                                    "            FROM   \r\n" +
                                    "                   dbo.MCS_BUS_CLIENT B,\r\n" +
                                    "                   coo.MCS_DOCUMENT_REL_CPARS DR,\r\n" +
                                    "                   dbo.MCS_DOCUMENT D,\r\n" +
                                    "                   coo.MCS_PERMIT_ODOW_SUP SUP\r\n" +
                                    "                    " + sortTableWhere + "\r\n" +
                                    "            WHERE  SUP.ACCOUNT_NBR = B.CAN\r\n" +
                                    "                   AND B.UID1 = (SELECT Max(dd.UID1)\r\n" +
                                    "                                FROM   MCS_BUS_CLIENT dd\r\n" +
                                    "                                WHERE  dd.CAN = SUP.ACCOUNT_NBR)\r\n" +
                                    "                   AND SUP.ACCOUNT_NBR = DR.ACCOUNT_NBR\r\n" +
                                    "                   AND SUP.PERMIT_CD COLLATE DATABASE_DEFAULT = DR.PERMIT_CD COLLATE DATABASE_DEFAULT\r\n"+
                                    "                   AND SUP.SEQ_NBR = DR.SEQ_NBR\r\n" +
                                    "                   AND SUP.PERMIT_CCYY = DR.PERMIT_CCYY\r\n" +
                                    "                   AND SUP.PERMIT_MM = DR.PERMIT_MM\r\n"+
                                    "                   AND SUP.SUP_NBR = DR.SUP_NBR\r\n" +
                                    "                   AND DR.DOC_NBR = D.DOC_NBR\r\n" +
                                    "                   AND D.DOC_STAT_IND = 'O'\r\n" +
                                    "                   AND SUP.SUP_STAT_IND IN ('P','C')";
                
                // Zero or a negative number means no account filter; this first assignment
                // replaces the empty clause and later filters append to it.
                if (accountNbr > 0)
                {
                    whereClause = " AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR";
                    variable++;
                }
                if (permitCd != string.Empty)
                {
                    whereClause += " AND SUP.PERMIT_CD = @PERMIT_CD";
                    variable++;
                }
                if (applicationNbr > 0)
                {
                    whereClause += " AND SUP.APPLICATION_NBR = @APPLICATION_NBR";
                    variable++;
                }
                // legalName is matched as a substring: "Acme" is bound as "%Acme%".
                if (legalName != string.Empty)
                {
                    whereClause += " AND B.BUS_NAME LIKE @BUS_NAME";
                    variable++;
                }

                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, querySCript + whereClause);

                string finalDataSQL = querySCript + whereClause;
                // For example, accountNbr 7, an empty permitCd, applicationNbr 0, legalName "Acme"
                // and SortExpression PERMIT_NAME give variable 3, filled as ACCOUNT_NBR, BUS_NAME,
                // then BASE_JUR.
                DbParameter[] dbParamArray = CreateDBParameter(cmd, variable);
                int index = 0;
                if (accountNbr > 0)
                {
                    PopulateDBParameter(dbParamArray[index++], "ACCOUNT_NBR", accountNbr);
                }
                if (permitCd != string.Empty)
                {
                    PopulateDBParameter(dbParamArray[index++], "PERMIT_CD", permitCd);
                }
                if (applicationNbr > 0)
                {
                    PopulateDBParameter(dbParamArray[index++], "APPLICATION_NBR", applicationNbr);
                }
                if (legalName != string.Empty)
                {
                    PopulateDBParameter(dbParamArray[index++], "BUS_NAME", "%" + legalName + "%");
                }
                if (useBaseJur)
                {
                    // A null basejur is bound as an empty string.
                    PopulateDBParameter(dbParamArray[index++], "BASE_JUR", basejur ?? string.Empty);
                }

                // Any other value is taken as an already known total, so later pages skip the
                // count query; a caller passing 250 gets 250 back unchanged.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = givePagedCount(conn, dbParamArray, finalDataSQL);
                }
                // The adapter comes from the provider factory named by getProviderName, and its
                // SelectCommand is the paged command built by givePaged from the full SQL, the
                // same parameter array, the page position, the page size, the sort expression and
                // the direction.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pagedCmd = givePaged(conn, dbParamArray, finalDataSQL, CurrentIndex, blocksize, SortExpression, paramSortDirection);
                da.SelectCommand = pagedCmd;
                da.Fill(ds);
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch() -Data[" + StringUtil.GiveStringOfParas(dict) +
                             "] Exception : " + de);
                throw new DaoException("Exception : McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch(): " + de.Message, de);
            }
            catch (Exception e)
            {
                // Any other exception, for example one from a null languagePreferences, is also
                // wrapped in DaoException, so callers see a single exception type from this
                // method.
                logger.fatal("Exception in McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch() -Data[" + StringUtil.GiveStringOfParas(dict) +
                                           "] Exception : " + e);
                throw new DaoException("SQLException : McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch() : " + e.Message, e);
            }
            finally
            {
                // The DataSet is already filled, so the caller receives disconnected data.
                if (pagedCmd != null) pagedCmd.Dispose();
                if (cmd != null) cmd.Dispose();
                // The connection is closed only when its state shows it is still open.
                if (conn != null && conn.State != ConnectionState.Closed) conn.Close();
            }
            logger.debug("Ending in McsDocumentRelCparsDaoSql.getDataSetForDocumentUpdateSearch()");
            return ds;
        }
    }
}
