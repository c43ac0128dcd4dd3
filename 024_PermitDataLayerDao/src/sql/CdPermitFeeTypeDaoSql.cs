/*
 * Reads and writes rows of coo.CD_PERMIT_FEE_TYPE, keyed by BASE_JUR and FEE_TYPE, and checks
 * whether a fee type still appears in coo.MCS_PERMIT_DEF_FEE or coo.MCS_PERMIT_ODOW_SUP_FEE. Every
 * public method follows the same path. It opens a connection through the inherited
 * getDatabaseConnection and builds a command from one of the static SQL strings. It binds named
 * parameters with CreateDBParameter and PopulateDBParameter, executes, then disposes the command
 * and closes the connection in finally. Row reads share rsToDto, and the only state kept between
 * calls is the static logger and SQL text, so methods may be called in any order. Failures are
 * logged as fatal with the inputs and rethrown wrapped, as Exception or DaoException depending on
 * the method.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Each connection is opened and closed inside a single method call, so an instance holds no
    /// open database resources between calls.
    /// </summary>
    public class CdPermitFeeTypeDaoSql : BasicDaoSql, CdPermitFeeTypeDao
    {
        private static AppLogger logger = new AppLogger(typeof(CdPermitFeeTypeDaoSql));
        /// <summary>
        /// Writes all nine columns; each @ placeholder must have a parameter of the same name bound
        /// in insertCdPermitFeeTypeDto.
        /// </summary>
        private static String SQL_INSERT_CD_PERMIT_FEE_TYPE = @"Insert into coo.CD_PERMIT_FEE_TYPE
            (BASE_JUR,
             FEE_TYPE,
             FEE_OPR,
             FEE_CAT,
             FEE_DESC_E,
             FEE_DESC_F,
             GL_AC_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID)
            values
            (@BASE_JUR,
             @FEE_TYPE,
             @FEE_OPR,
             @FEE_CAT,
             @FEE_DESC_E,
             @FEE_DESC_F,
             @GL_AC_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID)";
        /// <summary>
        /// Lookup by the two-column key used throughout this class; getCdPermitFeeTypeDto maps only
        /// the first row returned.
        /// </summary>
        private static String SQL_GET_CD_PERMIT_FEE_TYPE = @"Select * from coo.CD_PERMIT_FEE_TYPE
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE";
        /* SQL Update */
        private static String SQL_UPDATE_CD_PERMIT_FEE_TYPE = @"Update coo.CD_PERMIT_FEE_TYPE
            set FEE_OPR = @FEE_OPR,
                FEE_CAT = @FEE_CAT,
                FEE_DESC_E = @FEE_DESC_E,
                FEE_DESC_F = @FEE_DESC_F,
                GL_AC_NBR = @GL_AC_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE
";
        /// <summary>
        /// Filters by operation code rather than fee type, so any number of rows, including none,
        /// may match within the jurisdiction.
        /// </summary>
        private static String SQL_GET_CD_PERMIT_FEE_TYPE_BY_OPERATION = @"Select * from coo.CD_PERMIT_FEE_TYPE
            where BASE_JUR = @BASE_JUR
              and FEE_OPR = @FEE_OPR";



        /// <summary>
        /// Used by the batch update; unlike SQL_UPDATE_CD_PERMIT_FEE_TYPE it also requires FEE_CAT
        /// to match and never changes FEE_OPR or FEE_CAT, so an item whose category differs from
        /// the stored one updates no row.
        /// </summary>
        private static string UPDATE_CD_PERMIT_FEE_TYPE = @"UPDATE coo.CD_PERMIT_FEE_TYPE
            SET FEE_DESC_E = @FEE_DESC_E,
                FEE_DESC_F= @FEE_DESC_F,
                GL_AC_NBR = @GL_AC_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
               where BASE_JUR = @BASE_JUR AND
               FEE_CAT = @FEE_CAT AND 
                FEE_TYPE = @FEE_TYPE ";

        /// <summary>
        /// Removes the row for the key; rows in the permit fee tables that use the same fee type
        /// are not touched by this statement.
        /// </summary>
        private static string DELETE_FROM_FEE_TYPE = @"DELETE FROM coo.CD_PERMIT_FEE_TYPE 
        WHERE BASE_JUR=@BASE_JUR AND
              FEE_TYPE=@FEE_TYPE";

        /// <summary>
        /// For each permit code, keeps only the row with the highest PERMIT_SEQ_NBR within the same
        /// jurisdiction and fee type, so a row comes back whenever that fee type appears with a
        /// non-null sequence. Example: permit P holding sequences 1 and 2 for fee F yields only its
        /// sequence 2 row.
        /// </summary>
        private static string CHECK_INTO_PERMIT_DEF_FEE = @"SELECT 
            D1.BASE_JUR,
            D1.PERMIT_CD,
            D1.PERMIT_SEQ_NBR,
            D1.FEE_TYPE,
            D1.FEE_CAL_LOGIC,
            D1.DEF_FEE_EFF_DT,
            D1.DEF_FEE_EXP_DT,
            D1.ADM_FEE,
            D1.FORMULA_FEE,
            D1.LAST_UPD_TS,
            D1.LAST_UPD_USERID
            FROM coo.MCS_PERMIT_DEF_FEE D1
            WHERE D1.BASE_JUR = @BASE_JUR AND
                  D1.FEE_TYPE = @FEE_TYPE AND
                  D1.PERMIT_SEQ_NBR= (SELECT MAX(D2.PERMIT_SEQ_NBR) FROM coo.MCS_PERMIT_DEF_FEE D2
                                              WHERE D2.BASE_JUR  = D1.BASE_JUR AND
                                              D2.FEE_TYPE = D1.FEE_TYPE AND
                                              D2.PERMIT_CD = D1.PERMIT_CD)";

        /// <summary>
        /// Same latest-sequence-per-permit pattern as CHECK_INTO_PERMIT_DEF_FEE, but matched on
        /// ADM_FEE_TYPE and with no jurisdiction filter.
        /// </summary>
        private static string CHECK_INTO_PERMIT_SUP_FEE = @"SELECT 
            D1.* FROM coo.MCS_PERMIT_ODOW_SUP_FEE D1
            WHERE D1.ADM_FEE_TYPE = @FEE_TYPE AND
                  D1.SEQ_NBR= (SELECT MAX(D2.SEQ_NBR) FROM coo.MCS_PERMIT_ODOW_SUP_FEE D2
                                              WHERE D2.ADM_FEE_TYPE = D1.ADM_FEE_TYPE AND
                                              D2.PERMIT_CD = D1.PERMIT_CD)";

        /// <summary>
        /// Has no ORDER BY, so rows come back in whatever order the database returns them.
        /// </summary>
        private static string GET_ALL_CD_PERMIT_FEE_TYPE = @"SELECT * FROM coo.CD_PERMIT_FEE_TYPE
            WHERE BASE_JUR = @BASE_JUR";
        /// <summary>
        /// Inserts one row built from all nine DTO properties; nothing is returned, so success is
        /// known only by the absence of an exception.
        /// </summary>
        public void insertCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto()");
            DbConnection dbConn = null;

            /* SQL Insert */            
            DbCommand dbCommand = null;
            try
            {
                // A connection is taken per call and closed in finally, so none outlives the
                // method.
                dbConn = getDatabaseConnection();
                /* SQL Insert */
                dbCommand = CreateDBCommand(dbConn,SQL_INSERT_CD_PERMIT_FEE_TYPE);
                // Nine slots are requested, one for each value bound below; seq walks them in
                // order, so adding a column means raising this count as well.
                DbParameter[] param = CreateDBParameter(dbCommand, 9);
                int seq = 0;
                PopulateDBParameter(param[seq++], "BASE_JUR", cdPermitFeeTypeDto.BaseJur);
                PopulateDBParameter(param[seq++], "FEE_TYPE", cdPermitFeeTypeDto.FeeType);
                PopulateDBParameter(param[seq++], "FEE_OPR", cdPermitFeeTypeDto.FeeOpr);
                PopulateDBParameter(param[seq++], "FEE_CAT", cdPermitFeeTypeDto.FeeCat);
                PopulateDBParameter(param[seq++], "FEE_DESC_E", cdPermitFeeTypeDto.FeeDescE);
                PopulateDBParameter(param[seq++], "FEE_DESC_F", cdPermitFeeTypeDto.FeeDescF);
                PopulateDBParameter(param[seq++], "GL_AC_NBR", cdPermitFeeTypeDto.GlAcNbr);
                PopulateDBParameter(param[seq++], "LAST_UPD_TS", cdPermitFeeTypeDto.LastUpdTs);
                PopulateDBParameter(param[seq++], "LAST_UPD_USERID", cdPermitFeeTypeDto.LastUpdUserid);
                dbCommand.Parameters.AddRange(param);
                // The affected-row count is not read.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only DbException is caught here; any other exception, such as one raised by a
                // null DTO, leaves the method without this log entry.
                logger.fatal("Exception in CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto()-Data[" + StringUtil.InvokeMethods(cdPermitFeeTypeDto) + "]" + ex.Message, ex);
                // The provider exception is kept as the inner exception while the outer type
                // becomes plain Exception.
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on success and failure alike; each resource is null-checked because
                // the failure may have happened before it was created.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto()");
        }
        /// <summary>
        /// Returns the row for the key, or null when none matches; the log dictionary only
        /// describes the inputs if the query fails.
        /// </summary>
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(String baseJur, String feeType)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto()");
            Dictionary<string, object> logParamList = new Dictionary<string, object>();
            logParamList.Add("baseJur", baseJur);
            logParamList.Add("feeType", feeType);
            CdPermitFeeTypeDto cdPermitFeeTypeDto = null;
            DbConnection dbConn = null;
            /* SQL Select */            
            DbCommand dbCommand = null;
            DbDataReader dbReader = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn,SQL_GET_CD_PERMIT_FEE_TYPE);
                DbParameter[] param = CreateDBParameter(dbCommand, 2);
                int seq = 0;
                PopulateDBParameter(param[seq++], "BASE_JUR", baseJur);
                PopulateDBParameter(param[seq++], "FEE_TYPE", feeType);
                dbCommand.Parameters.AddRange(param);
                dbReader = dbCommand.ExecuteReader();
                // if rather than while: at most one row is mapped and any further rows are
                // ignored.
                if (dbReader.Read())
                {
                    cdPermitFeeTypeDto = rsToDto(dbReader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto()-Data[" + StringUtil.GiveStringOfParas(logParamList) + "]" + ex.Message, ex);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto()");
            return cdPermitFeeTypeDto;
        }
        /// <summary>
        /// Returns every row in the jurisdiction with the given FEE_OPR; no match gives an empty
        /// list, not null.
        /// </summary>
        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(String baseJur, String feeOperation)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtosByFeeCategory()");
            Dictionary<string, object> logParamList = new Dictionary<string, object>();
            logParamList.Add("baseJur", baseJur);
            logParamList.Add("feeCategory", feeOperation);
            DbConnection dbConn = null;
            /* SQL Select */            
            DbCommand dbCommand = null;
            DbDataReader dbReader = null;
            List<CdPermitFeeTypeDto> feeTypeList = new List<CdPermitFeeTypeDto>();
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn,SQL_GET_CD_PERMIT_FEE_TYPE_BY_OPERATION);
                DbParameter[] param = CreateDBParameter(dbCommand, 2);
                int seq = 0;
                // FEE_OPR is populated before BASE_JUR, the reverse of their order in the SQL
                // text; each parameter carries its placeholder's name, so keep the names exactly
                // matching.
                PopulateDBParameter(param[seq++], "FEE_OPR", feeOperation);
                PopulateDBParameter(param[seq++], "BASE_JUR", baseJur);
                dbCommand.Parameters.AddRange(param);
                dbReader = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    feeTypeList.Add(rsToDto(dbReader));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtosByFeeCategory()-Data[" + StringUtil.GiveStringOfParas(logParamList) + "]" + ex.Message, ex);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtosByFeeCategory():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtosByFeeCategory()");
            return feeTypeList;
        }
        /// <summary>
        /// Overwrites the non-key columns of the row matching the DTO's BASE_JUR and FEE_TYPE; if
        /// no row has that key nothing changes and no error is raised, since the affected-row count
        /// is ignored.
        /// </summary>
        public void updateCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto()");
            DbConnection dbConn = null;
            /* SQL Update */            
            DbCommand dbCommand = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn,SQL_UPDATE_CD_PERMIT_FEE_TYPE);
                DbParameter[] param = CreateDBParameter(dbCommand, 9);
                int seq = 0;
                PopulateDBParameter(param[seq++], "BASE_JUR", cdPermitFeeTypeDto.BaseJur);
                PopulateDBParameter(param[seq++], "FEE_TYPE", cdPermitFeeTypeDto.FeeType);
                PopulateDBParameter(param[seq++], "FEE_OPR", cdPermitFeeTypeDto.FeeOpr);
                PopulateDBParameter(param[seq++], "FEE_CAT", cdPermitFeeTypeDto.FeeCat);
                PopulateDBParameter(param[seq++], "FEE_DESC_E", cdPermitFeeTypeDto.FeeDescE);
                PopulateDBParameter(param[seq++], "FEE_DESC_F", cdPermitFeeTypeDto.FeeDescF);
                PopulateDBParameter(param[seq++], "GL_AC_NBR", cdPermitFeeTypeDto.GlAcNbr);
                PopulateDBParameter(param[seq++], "LAST_UPD_TS", cdPermitFeeTypeDto.LastUpdTs);
                PopulateDBParameter(param[seq++], "LAST_UPD_USERID", cdPermitFeeTypeDto.LastUpdUserid);
                dbCommand.Parameters.AddRange(param);
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto()-Data[" + StringUtil.InvokeMethods(cdPermitFeeTypeDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto()");
        }

/// <summary>
/// Maps the reader's current row into a new DTO, or returns null for a null reader; the caller must
/// already have advanced the reader with Read, because only the current row is read.
/// </summary>
private CdPermitFeeTypeDto rsToDto(DbDataReader dr)
{
 CdPermitFeeTypeDto dto = null;
if (dr != null)
{
dto = new CdPermitFeeTypeDto();
dto.BaseJur= getStringValue(dr,"BASE_JUR");
dto.FeeType= getStringValue(dr,"FEE_TYPE");
dto.FeeOpr= getStringValue(dr,"FEE_OPR");
dto.FeeCat= getStringValue(dr,"FEE_CAT");
dto.FeeDescE= getStringValue(dr,"FEE_DESC_E");
dto.FeeDescF= getStringValue(dr,"FEE_DESC_F");
dto.GlAcNbr= getStringValue(dr,"GL_AC_NBR");
dto.LastUpdTs= getDateTimeValue(dr,"LAST_UPD_TS");
dto.LastUpdUserid= getStringValue(dr,"LAST_UPD_USERID");
}
return dto;
}

     /// <summary>
     /// Returns one page of the jurisdiction's fee types as a DataSet, sorted by the requested
     /// column and direction. Paging happens in SQL: ROW_NUMBER numbers the filtered rows in sort
     /// order inside a common table expression, and the outer select keeps rows (PageIndex - 1) *
     /// PageSize + 1 through PageIndex * PageSize.
     /// </summary>
     public DataSet getFeeTypeTableRecordDS(String basejur, string sortexpression, SortDirection direction, Int32 pagesize, Int32 pageindex)
        {
            logger.debug("Entering in CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDS()");
            DataSet ds = new DataSet();
            DbConnection dbConn = null;
            DbCommand dbCommand = null;
            // Any direction other than Ascending sorts descending.
            String dir = direction == SortDirection.Ascending ? "ASC" : "DESC";
            Dictionary<string, object> logParamList = new Dictionary<string, object>();
            logParamList.Add("baseJur", basejur);
            logParamList.Add("pageindex", pageindex);
            logParamList.Add("pagesize", pagesize);
            try
            {
                // The sort column is concatenated into the SQL text instead of bound, so only a
                // single identifier of letters, digits and underscores, not starting with a digit,
                // is accepted; anything else, null included, falls back to FEE_TYPE. Example:
                // FEE_DESC_E passes, while FEE_TYPE DESC fails on the space and becomes FEE_TYPE.
                if (sortexpression == null || !Regex.IsMatch(sortexpression, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    sortexpression = "FEE_TYPE";
                }
                string select = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + dir + ")Row, BASE_JUR,FEE_TYPE,FEE_CAT,FEE_DESC,GL_AC_NBR";
                // This filters on BASE_JUR alone, as getFeeTypeTableRecordDSCount does, so that
                // count equals the number of rows being paged.
                string from = " FROM coo.CD_PERMIT_FEE_TYPE WHERE BASE_JUR = @BASE_JUR ";
                int seqno = 0;
                Int32 paramCount = 1;
                DbDataAdapter dataAdapter = null;
                dbConn = getDatabaseConnection();
                // The adapter is created from the factory for the name returned by getProviderName
                // and later runs the command assigned to its SelectCommand.
                dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // Example: PageIndex 3 with PageSize 10 keeps rows 21 to 30, and PageIndex 1 keeps
                // rows 1 to 10; a page past the last row returns no rows rather than an error.
                String sql = select + from + " )SELECT *  FROM TempEntries WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                dbCommand = CreateDBCommand(dbConn, sql);
                // paramCount + 2 gives three slots: BASE_JUR plus the two paging values.
                DbParameter[] param = CreateDBParameter(dbCommand, paramCount + 2);
                PopulateDBParameter(param[seqno++], "BASE_JUR", basejur);
                PopulateDBParameter(param[seqno++], "PageIndex", pageindex);
                PopulateDBParameter(param[seqno++], "PageSize", pagesize);
                dataAdapter.SelectCommand = dbCommand;
                dbCommand.Parameters.AddRange(param);
                // Fill runs the command and loads the result into a table of ds.
                dataAdapter.Fill(ds);

            }
            catch (Exception ex)
            {
                // Unlike the DTO methods above, every exception type is caught here and wrapped in
                // DaoException.
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDS()-Data[" + StringUtil.GiveStringOfParas(logParamList) + "]: " + ex);
                throw new DaoException("Exception :CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDS() : " + ex.Message, ex);

            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDS()");
            return ds;
        }
        /// <summary>
        /// Returns the number of rows in the jurisdiction, the total over which
        /// getFeeTypeTableRecordDS pages; sort order plays no part in it.
        /// </summary>
        public int getFeeTypeTableRecordDSCount(string basejur)
        {
            logger.debug("Entering in CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDSCount()");
            DbDataReader dr = null;
            DbConnection dbConn = null;
            DbCommand dbCommand = null;
            int totalrow = 0;
            Dictionary<string, object> logParamList = new Dictionary<string, object>();
            logParamList.Add("baseJur", basejur);
            try
            {
                int seqno = 0;
                Int32 paramCount = 1; //for basejur
                dbConn = getDatabaseConnection();
                String selectCount = " SELECT COUNT(*) AS RecordCount";
                string fromCount = " FROM coo.CD_PERMIT_FEE_TYPE WHERE BASE_JUR = @BASE_JUR ";
                String sql = selectCount + fromCount;
                dbCommand = CreateDBCommand(dbConn, sql);
                // The post-increment passes the value 1, the single slot for BASE_JUR.
                DbParameter[] param = CreateDBParameter(dbCommand, paramCount++);
                PopulateDBParameter(param[seqno++], "BASE_JUR", basejur);
                dbCommand.Parameters.AddRange(param);
                dr = dbCommand.ExecuteReader();
                // COUNT(*) yields one row, so the loop body runs once; the DBNull check maps a
                // null count to 0.
                while (dr.Read())
                {
                    totalrow = dr["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDSCount() -Data[" + StringUtil.GiveStringOfParas(logParamList) + "]: " + ex);
                throw (new DaoException("Exception : CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDSCount()" + ex.Message, ex));
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of CdPermitFeeTypeDaoDb2sp.getFeeTypeTableRecordDSCount()");
            return totalrow;
        }

        /// <summary>
        /// Applies UPDATE_CD_PERMIT_FEE_TYPE once per DTO over one shared connection. No
        /// transaction is opened here, so items updated before a failing one are not undone by this
        /// method. Returns true after every item has run, including for an empty list; a failure
        /// throws instead of returning false.
        /// </summary>
        public bool updatePermitFeeType(List<CdPermitFeeTypeDto> dtoList)
        {
            logger.debug("Entering in CdPermitFeeTypeDaoDb2sp.updatePermitFeeType()");
            DbConnection dbConn = null;         
            DbCommand dbCommand = null;
            bool status = false;
            try
            {
                dbConn = getDatabaseConnection();
                for (int i = 0; i < dtoList.Count; i++)
                {
                    // The previous pass's command is disposed before the variable is reassigned;
                    // the last command is disposed in the finally block.
                    if (dbCommand != null)
                    {
                        dbCommand.Dispose();
                    }
                    // A fresh command per item keeps each item's parameters separate; calling
                    // AddRange again on a single command would stack parameters from earlier
                    // items.
                    dbCommand = CreateDBCommand(dbConn,UPDATE_CD_PERMIT_FEE_TYPE);
                    Int32 seqno = 0;
                    DbParameter[] param = CreateDBParameter(dbCommand, 9);
                    PopulateDBParameter(param[seqno++], "BASE_JUR", dtoList[i].BaseJur);
                    PopulateDBParameter(param[seqno++], "FEE_TYPE", dtoList[i].FeeType);
                    PopulateDBParameter(param[seqno++], "FEE_OPR", dtoList[i].FeeOpr);
                    // FEE_CAT is matched in the WHERE clause rather than written, so the stored
                    // category must equal the DTO's for the row to change.
                    PopulateDBParameter(param[seqno++], "FEE_CAT", dtoList[i].FeeCat);
                    PopulateDBParameter(param[seqno++], "FEE_DESC_E", dtoList[i].FeeDescE);
                    PopulateDBParameter(param[seqno++], "FEE_DESC_F", dtoList[i].FeeDescF);
                    PopulateDBParameter(param[seqno++], "GL_AC_NBR", dtoList[i].GlAcNbr);
                    PopulateDBParameter(param[seqno++], "LAST_UPD_TS", dtoList[i].LastUpdTs);
                    PopulateDBParameter(param[seqno++], "LAST_UPD_USERID", dtoList[i].LastUpdUserid);
                    dbCommand.Parameters.AddRange(param);
                    dbCommand.ExecuteNonQuery();
                }
                status = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.updatePermitFeeType()-Data[" + StringUtil.InvokeMethods(dtoList) + "]"+ ex.Message,ex);
                throw new DaoException("Exception : CdPermitFeeTypeDaoDb2sp.updatePermitFeeType(): " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of CdPermitFeeTypeDaoDb2sp.updatePermitFeeType()");
            return status;
        }
        /// <summary>
        /// Deletes the row with the key and returns true once the statement has run, whether or not
        /// a row existed; errors throw DaoException.
        /// </summary>
        public bool deleteFromPermitFeeType(string baseJur, string feeType)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.deleteFromPermitFeeType()");
            DbConnection dbConn = null;         
            DbCommand dbCommand = null;
            bool status = false;
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn,DELETE_FROM_FEE_TYPE);
                DbParameter[] param = CreateDBParameter(dbCommand, 2);
                PopulateDBParameter(param[0], "BASE_JUR", baseJur);
                PopulateDBParameter(param[1], "FEE_TYPE", feeType);
                dbCommand.Parameters.AddRange(param);
                dbCommand.ExecuteNonQuery();
                status = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.deleteFromPermitFeeType()"+ ex.Message,ex);
                throw new DaoException("Exception : CdPermitFeeTypeDaoDb2sp.deleteFromPermitFeeType(): " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.deleteFromPermitFeeType()");
            return status;
        }
        /// <summary>
        /// Returns true when coo.MCS_PERMIT_DEF_FEE has at least one latest-sequence row for the
        /// jurisdiction and fee type; only the first row is read.
        /// </summary>
        public bool checkIntoPermitDefFee(String baseJur, String feeType)
        {           
            logger.debug("Entering CdPermitFeeTypeDaoSql.checkIntoPermitDefFee()");
            DbConnection dbConn = null;         
            DbCommand dbCommand = null;
            bool status = false;
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn, CHECK_INTO_PERMIT_DEF_FEE);
                DbParameter[] param = CreateDBParameter(dbCommand, 2);
                PopulateDBParameter(param[0], "BASE_JUR", baseJur);
                PopulateDBParameter(param[1], "FEE_TYPE", feeType);
                dbCommand.Parameters.AddRange(param);
                // The using block closes the reader before finally disposes the command and closes
                // the connection.
                using (DbDataReader dr = dbCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.checkIntoPermitDefFee()"+ ex.Message,ex);
                throw new DaoException("Exception : CdPermitFeeTypeDaoDb2sp.checkIntoPermitDefFee(): " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.checkIntoPermitDefFee()");
            return status;
        }

         public bool checkIntoPermitSupFee(String FeeCategory)
        {  
            logger.debug("Entering CdPermitFeeTypeDaoSql.checkIntoPermitSupFee()");
            DbConnection dbConn = null;         
            DbCommand dbCommand = null;
            bool status = false;
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn,CHECK_INTO_PERMIT_SUP_FEE);
                DbParameter[] param = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(param[0], "FEE_TYPE", FeeCategory);
                dbCommand.Parameters.AddRange(param);
                using (DbDataReader dr = dbCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitFeeTypeDaoDb2sp.checkIntoPermitSupFee()"+ ex.Message,ex);
                throw new DaoException("Exception : CdPermitFeeTypeDaoDb2sp.checkIntoPermitSupFee(): " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.checkIntoPermitSupFee()");
            return status;
        }

         /// <summary>
         /// Returns every fee type in the jurisdiction through rsToDto; an unknown jurisdiction
         /// gives an empty list.
         /// </summary>
         public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(String baseJur)
        {
            logger.debug("Entering CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtoList()");
            Dictionary<string, object> logParamList = new Dictionary<string, object>();
            logParamList.Add("baseJur", baseJur);
            DbConnection dbConn = null;
            /* SQL Select */            
            DbCommand dbCommand = null;
            DbDataReader dbReader = null;
            List<CdPermitFeeTypeDto> feeTypeList = new List<CdPermitFeeTypeDto>();
            try
            {
                dbConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConn, GET_ALL_CD_PERMIT_FEE_TYPE);
                DbParameter[] param = CreateDBParameter(dbCommand, 1);
                int seq = 0;
                PopulateDBParameter(param[seq++], "BASE_JUR", baseJur);
                dbCommand.Parameters.AddRange(param);
                dbReader = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    feeTypeList.Add(rsToDto(dbReader));
                }
            }
            catch (DbException ex)
            {
                // As in the other DTO readers, only DbException is logged and wrapped here; other
                // exceptions pass through unlogged.
                logger.fatal("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtoList()-Data[" + StringUtil.GiveStringOfParas(logParamList) + "]" + ex.Message, ex);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtoList():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDtoList()");
            return feeTypeList;
        }
    }
}
