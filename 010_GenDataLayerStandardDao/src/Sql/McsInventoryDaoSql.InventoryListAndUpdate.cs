/*
 * Implements the list, status-summary, update, bulk-update and delete operations of the MCS
 * inventory data access class against a SQL database through the shared _daoImpl helper. Each
 * public method follows the same sequence: build the SQL text, open a connection, create a
 * command, allocate a parameter array of an exact size, fill it by name, attach it, execute, and
 * close the connection in finally. Any exception is logged with its inputs where a search
 * dictionary exists, then rethrown wrapped in DaoException. Reader rows are turned into DTOs by
 * the private mapping helpers at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Data;


using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// MCS inventory DAO Sql class.
    /// </summary>
    public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
    {
        ///
        ///<summary>
        ///       * cmd_MCS_INVENTORY_select_byCriteria
        ///       * This method select mcsInventory's data from database according
        ///       * to mapped dto class.
        ///       * @param prodType
        ///       * @param prodccyy
        ///       * @param start
        ///       * @param end
        ///       * @param prefix
        ///       * @param suffix
        ///       * @param status
        ///       * @return McsInventoryDto
        ///       * 
        ///</summary>
        public List<McsInventoryDto> getListMcsInventoryDto(string prodType, int prodccyy, int start, int end, string prefix, string suffix, string status, string appType)
        {
            // Selects inventory rows of one product type, expiry year and app type whose control
            // number, after stripping an optional prefix and suffix, converts to an integer
            // between start and end, optionally restricted to one status.
            logger.debug("Entering McsInventoryDaoSql.getListMcsInventoryDto()");
            // Holds only the inputs copied into the fatal log message if the query fails; it is
            // not used to build the SQL.
            Dictionary<string, object> searchDict = new Dictionary<string, object>();
            searchDict.Add("prefix", prefix);
            searchDict.Add("end", end);
            searchDict.Add("start", start);
            searchDict.Add("prodccyy", prodccyy);
            searchDict.Add("prodType", prodType);
            List<McsInventoryDto> retList = new List<McsInventoryDto>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // The base SELECT text gets a WHERE clause appended here, so
                // SQL_GET_MCS_INVENTORY_PERFORMANCE must end before any WHERE of its own.
                string sqlQuery = SQL_GET_MCS_INVENTORY_PERFORMANCE;
                // suffix is dereferenced before any null check, so a null suffix raises
                // NullReferenceException inside the try and surfaces as DaoException. The first
                // branch strips both ends; for example PROD_CNTL_NBR "AB1234X" with prefix "AB"
                // and suffix "X" gives PREFIXLENGTH 2, SUFFIXLENGTH 1, Substring from 3 for 7-3=4
                // characters, "1234", compared as 1234.
                if (suffix.Length > 0 && StringUtil.isNotBlank(prefix))
                {
                    sqlQuery += " WHERE CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR)-(@SUFFIXLENGTH+@PREFIXLENGTH))) BETWEEN @START AND @END";
                }
                else if (suffix.Length > 0)
                {
                    // Only a suffix is given here, so PREFIXLENGTH is bound as 0 and the numeric
                    // part starts at the first character, with the suffix length cut off the end.
                    sqlQuery += " WHERE CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR)-@SUFFIXLENGTH)) BETWEEN @START AND @END";
                }
                else
                {
                    // Reached when suffix is empty, including when a prefix is present; asking SQL
                    // Server Substring for LEN characters from PREFIXLENGTH+1 simply returns the
                    // rest of the string.
                    sqlQuery += " WHERE CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR))) BETWEEN @START AND @END";
                }

                // These filters check that the stripped ends really match: the first PREFIXLENGTH
                // characters must equal @PREFIX and the last SUFFIXLENGTH characters must equal
                // @SUFFIX; with "AB1234X" and suffix "X" the suffix start is (7-1)+1=7. An empty
                // status string disables the status filter, while product type, expiry year and
                // app type must always match exactly.
                sqlQuery += @" AND (@PREFIX IS NULL OR (Substring(PROD_CNTL_NBR,1,@PREFIXLENGTH) = @PREFIX))" +
                   @"AND (@SUFFIX IS NULL OR (Substring(PROD_CNTL_NBR,(LEN(PROD_CNTL_NBR) - @SUFFIXLENGTH)+1 ,@SUFFIXLENGTH) = @SUFFIX))" +
                   @"AND PROD_TYPE = @PROD_TYPE" +
                   @" AND PROD_EXP_CCYY = @PROD_EXP_CCYY" +
                   @" AND (@PROD_STATUS_IND='' OR PROD_STATUS_IND=@PROD_STATUS_IND)" +
                   @" AND APP_TYPE = @APP_TYPE";

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                // The array is sized for exactly the ten parameters populated below; adding a
                // placeholder to the SQL means raising this count and adding a matching populate
                // call.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(command, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", prodType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_EXP_CCYY", prodccyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PREFIX", prefix);
                // A blank suffix is bound as null so the "@SUFFIX IS NULL" branch of the SQL lets
                // every row through the suffix test.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUFFIX", (StringUtil.isBlank(suffix) ? null : suffix));
                _daoImpl.PopulateIDbDataParameter(paras[i++], "START", start);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "END", end);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_STATUS_IND", status);
                // The length parameters are 0 when the affix is blank, which keeps the Substring
                // arithmetic in the WHERE clause valid and makes the affix comparisons cover zero
                // characters.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PREFIXLENGTH", (StringUtil.isBlank(prefix) ? 0 : prefix.Length));
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUFFIXLENGTH", (StringUtil.isBlank(suffix) ? 0 : suffix.Length));
                _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", appType);
                _daoImpl.AddRange(command, paras);

                // Each row is mapped by rsToDto; a conversion failure there, such as a non-numeric
                // PROD_EXP_CCYY, aborts the loop and is reported through the catch below.
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    retList.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getListMcsInventoryDto()-Data[" + SerializationUtil.GiveStringOfParas(searchDict) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getListMcsInventoryDto():" + ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the connection so it is released even when Read or
                // mapping throws.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getListMcsInventoryDto()");
            return retList;
        }

        /// <summary>
        /// Returns one page of grouped inventory totals as a DataSet, filtered by any non-blank
        /// user, type, status and location, sorted by sortExpression. totalCount is in/out: passing
        /// -1 makes the method run a count query and write the result back for later page calls.
        /// </summary>
        public System.Data.DataSet getMcsInventoryDtoForStatus(string invType, string invStat, string locId, string userId, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoForStatus()");
            // Logged only when the query fails; the sort and paging arguments are not included.
            Dictionary<string, object> searchDict = new Dictionary<string, object>();
            searchDict.Add("prodType", invType);
            searchDict.Add("prodStatusInd", invStat);
            searchDict.Add("plateIssueLocInd", locId);
            searchDict.Add("userIdInv", userId);

            // Any value other than SortDirection.ASC, including unexpected ones, sorts descending.
            string sortDirectionString = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";
            DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                string whereClause = "";
                int totalParas = 0;
                // Each filter is added only when its argument is non-blank after trimming; a null
                // argument throws here and is reported as DaoException. totalParas counts the
                // added filters so the parameter array below matches the placeholders exactly.
                if (userId.Trim() != "")
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.USER_ID_INV =@USER_ID_INV ");
                    totalParas++;
                }
                if (invType.Trim() != "")
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.PROD_TYPE =@PROD_TYPE ");
                    totalParas++;
                }
                if (invStat.Trim() != "")
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.PROD_STATUS_IND =@PROD_STATUS_IND ");
                    totalParas++;
                }
                if (locId.Trim() != "")
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INV.PLATE_ISSUE_LOC_IND =@PLATE_ISSUE_LOC_IND ");
                    totalParas++;
                }
                // An empty sort expression falls back to user_id; a null one is passed through
                // unchanged to givePaged.
                if (sortExpression == "")
                {
                    sortExpression = "user_id";
                }
                // GROUP BY is appended after the optional filters, so every filter must stay a
                // WHERE condition rather than a HAVING condition.
                whereClause += " GROUP BY  CD.TABLE_E,DC.TABLE_E,INV.PLATE_ISSUE_LOC_IND ,INV.USER_ID_INV,INV.PROD_TYPE, INV.PROD_STATUS_IND";
                string sqlQuery = GET_INVENTORY_DTOS_FOR_STAT + whereClause;
                // GET_INVENTORY_DTOS_FOR_STAT is used as a string.Format template: its {0} slot
                // receives a second location condition or nothing, so any literal brace in that
                // SQL would have to be doubled.
                if (locId.Trim() != "")
                {
                    // The same @PLATE_ISSUE_LOC_IND parameter serves both this inserted condition
                    // and the WHERE filter added above, so it is bound only once.
                    sqlQuery = string.Format(sqlQuery, " AND PLATE_ISSUE_LOC_IND=@PLATE_ISSUE_LOC_IND ");
                }
                else
                {
                    sqlQuery = string.Format(sqlQuery, "");
                }
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                // Size equals the number of filters added; with every argument blank the array is
                // empty and the query runs unfiltered.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(command, totalParas);

                int i = 0;
                // These checks must repeat the filter conditions above in the same order,
                // otherwise the index i would run past the array or leave a slot unpopulated.
                if (userId.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", userId);
                }
                if (invType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", invType);
                }
                if (invStat.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_STATUS_IND", invStat);
                }
                if (locId.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_ISSUE_LOC_IND", locId);
                }
                // The same parameter array is handed to both the count query and the paged query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, paras, sqlQuery);
                }
                // givePaged receives the already formatted SQL, the page start index, the page
                // size, the sort settings and the total row count, and returns the command the
                // adapter executes.
                adapter.SelectCommand = _daoImpl.givePaged(conn, paras, sqlQuery, currentindex, count, sortExpression, sortDirectionString, totalCount);
                adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoForStatus()-Data[" + SerializationUtil.GiveStringOfParas(searchDict) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoForStatus():" + ex.Message, ex);
            }
            finally
            {
                // Only the connection needs closing here; the adapter fills the DataSet without an
                // open reader left behind.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoForStatus()");
            return ds;
        }
        ///
        ///<summary>
        ///       * cmd_MCS_INVENTORY_update_byPK
        ///       * This method updates mcsInventory's data to database,
        ///       * according to mapped dto class. The method will update
        ///       * every columns of the table in database. Normal user should
        ///       * pay attention to null value setting.
        ///       * @param mcsInventoryDto
        ///</summary>
        public void updateMcsInventoryDto(McsInventoryDto mcsInventoryDto)
        {
            // Sends twenty DTO values as named parameters to SQL_UPDATE_MCS_INVENTORY in a single
            // non-query execution; which columns are set and which identify the row depends on
            // that statement's text.
            logger.debug("Entering McsInventoryDaoSql.updateMcsInventoryDto()");

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_INVENTORY);
                // The array holds exactly the twenty values populated below; a new column needs
                // both a larger count and a matching populate call.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(command, 20);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", mcsInventoryDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", mcsInventoryDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM", mcsInventoryDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", mcsInventoryDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsInventoryDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsInventoryDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_ISSUE_LOC_IND", mcsInventoryDto.PlateIssueLocInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_EXP_CCYY", mcsInventoryDto.ProdExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT", mcsInventoryDto.ProdIssueDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_STATUS_IND", mcsInventoryDto.ProdStatusInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "STATUS_EFF_DT", mcsInventoryDto.StatusEffDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR", mcsInventoryDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UNIT_NBR_IND", mcsInventoryDto.UnitNbrInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", mcsInventoryDto.UserIdInv);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_ID", mcsInventoryDto.VehId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_CNTL_NBR", mcsInventoryDto.ProdCntlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", mcsInventoryDto.ProdType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsInventoryDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsInventoryDto.WorkStationId);
                // prodSubType is read through a lower-case member of the DTO, unlike the other
                // properties.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_SUB_TYPE", mcsInventoryDto.prodSubType);
                _daoImpl.AddRange(command, paras);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The whole DTO is serialised into the fatal log so the failing values can be
                // seen.
                logger.fatal("Exception in McsInventoryDaoSql.updateMcsInventoryDto()-Data[" + SerializationUtil.InvokeMethods(mcsInventoryDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.updateMcsInventoryDto():" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.updateMcsInventoryDto()");
        }

        /// <summary>
        /// Updates in one statement every inventory row of a product type, expiry year and app type
        /// whose control number carries the given prefix and suffix and whose numeric middle lies
        /// between start and end, setting status, holder, location, dates, workstation and group.
        /// </summary>
        public void updateBulkMcsInventoryDto(string prod_type, int prod_exp_ccyy, string prefix, string suffix, int start, int end, string ProdStatusInd, string UserIdInv, string PlateIssueLocInd, DateTime ProdIssueDt, DateTime StatusEffDt, DateTime LastUpdTs, string LastUpdUserid, string workstationId, string appType, int groupId)
        {
            logger.debug("Entering McsInventoryDaoSql.updateBulkMcsInventoryDto()");

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                // Every condition appended below starts with AND, so
                // SQL_UPDATE_MCS_INVENTORY_PERFORMANCE must already contain a WHERE clause. A null
                // suffix throws on Length and is reported as DaoException.
                string sqlQuery = SQL_UPDATE_MCS_INVENTORY_PERFORMANCE;
                if (suffix.Length > 0 && StringUtil.isNotBlank(prefix))
                {
                    // The same number extraction as in getListMcsInventoryDto is used, so a row's
                    // range match is computed identically by the list query and this update.
                    sqlQuery += " AND CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR)-(@SUFFIXLENGTH+@PREFIXLENGTH))) BETWEEN @START AND @END";
                }
                else if (suffix.Length > 0)
                {
                    sqlQuery += " AND CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR)-@SUFFIXLENGTH)) BETWEEN @START AND @END";
                }
                else
                {
                    sqlQuery += " AND CONVERT(INT, Substring(PROD_CNTL_NBR, @PREFIXLENGTH+1, LEN(PROD_CNTL_NBR))) BETWEEN @START AND @END";
                }
                if (StringUtil.isBlank(prefix))
                {
                    // With a blank prefix PREFIXLENGTH is 0, and a zero-length Substring equals
                    // '', so this test passes for any row and @PREFIX is never referenced.
                    sqlQuery += " AND  Substring(PROD_CNTL_NBR,  1 , @PREFIXLENGTH) = ''";
                }
                else
                {
                    sqlQuery += " AND Substring(PROD_CNTL_NBR,  1 , @PREFIXLENGTH)  = @PREFIX";
                }

                if (StringUtil.isBlank(suffix))
                {
                    // With a blank suffix SUFFIXLENGTH is 0, the start position becomes LEN+1,
                    // past the end, and Substring returns '', so the test passes for any row. With
                    // suffix "X" on "AB1234X" the start is 7 and the last character is compared.
                    sqlQuery += " AND  Substring(PROD_CNTL_NBR,  (LEN(PROD_CNTL_NBR)-@SUFFIXLENGTH)+1 , LEN(PROD_CNTL_NBR)) = '' ";
                }
                else
                {
                    sqlQuery += " AND Substring(PROD_CNTL_NBR,  (LEN(PROD_CNTL_NBR)-@SUFFIXLENGTH)+1 , LEN(PROD_CNTL_NBR))  = @SUFFIX";
                }
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sqlQuery);

                // Sixteen parameters are always bound; one more is added for each non-blank affix,
                // because @PREFIX and @SUFFIX appear in the SQL only in that case. For example
                // prefix "AB" with a blank suffix gives 17.
                int paramcount = 16;
                paramcount = StringUtil.isBlank(prefix) ? paramcount : paramcount + 1;
                paramcount = StringUtil.isBlank(suffix) ? paramcount : paramcount + 1;
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(command, paramcount);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_ISSUE_LOC_IND", PlateIssueLocInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_EXP_CCYY", prod_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT", ProdIssueDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_STATUS_IND", ProdStatusInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "STATUS_EFF_DT", StatusEffDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", UserIdInv);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", workstationId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", prod_type);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "START", start);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "END", end);
                // These lengths must agree with the blank checks above, since the SQL branches
                // chosen earlier rely on them being 0 for a blank affix.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PREFIXLENGTH", (StringUtil.isBlank(prefix) ? 0 : prefix.Length));
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUFFIXLENGTH", (StringUtil.isBlank(suffix) ? 0 : suffix.Length));
                _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", appType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "GROUP_ID", groupId);

                // Bound last and only when the SQL mentions them, which keeps i equal to
                // paramcount when AddRange runs.
                if (StringUtil.isNotBlank(prefix))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PREFIX", prefix);
                }
                if (StringUtil.isNotBlank(suffix))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "SUFFIX", suffix);
                }

                _daoImpl.AddRange(command, paras);

                // The number of affected rows is not read, so a range that matches nothing
                // finishes without any error.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the failing inputs are not written to the log here.
                logger.fatal("Exception in McsInventoryDaoSql.updateBulkMcsInventoryDto() :" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.updateBulkMcsInventoryDto():" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.updateBulkMcsInventoryDto()");
        }


        ///
        ///<summary>
        ///       * cmd_MCS_INVENTORY_delete_byPK
        ///       * This method deletes mcsInventory's data from database,
        ///       * according to mapped dto class.
        ///       * @param prodCntlNbr
        ///       * @param prodType
        ///       * @return
        ///</summary>
        public void deleteMcsInventoryDto(string prodCntlNbr, string prodType)
        {
            // Runs SQL_DELETE_MCS_INVENTORY with the control number and product type as its only
            // two parameters.
            logger.debug("Entering McsInventoryDaoSql.deleteMcsInventoryDto()");
            Dictionary<string, object> searchDict = new Dictionary<string, object>();
            searchDict.Add("prodCntlNbr", prodCntlNbr);
            searchDict.Add("prodType", prodType);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_INVENTORY);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(command, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_CNTL_NBR", prodCntlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", prodType);
                _daoImpl.AddRange(command, paras);

                // No affected-row count is checked, so deleting a row that does not exist
                // completes without error.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.deleteMcsInventoryDto()-Data[" + SerializationUtil.GiveStringOfParas(searchDict) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.deleteMcsInventoryDto():" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.deleteMcsInventoryDto()");
        }

        ///
        ///<summary>
        ///       * Converts resultset to Dto
        ///       * This method converts the resultset to DTO class.
        ///       * @param dr
        ///       * @return
        ///</summary>
        private McsInventoryDto rsToDto(IDataReader dr)
        {
            // A null reader yields a null DTO; otherwise every listed column is read from the
            // current row, so the reader must already be positioned by Read.
            McsInventoryDto mcsInventoryDto = null;
            if (dr != null)
            {
                mcsInventoryDto = new McsInventoryDto();
                mcsInventoryDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                // Year, month and number columns are read as shorts, while account, vehicle and
                // group ids are read as ints; the DTO property types must accept those values.
                mcsInventoryDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsInventoryDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsInventoryDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsInventoryDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsInventoryDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsInventoryDto.PlateIssueLocInd = _daoImpl.getStringValue(dr, "PLATE_ISSUE_LOC_IND");
                mcsInventoryDto.ProdCntlNbr = _daoImpl.getStringValue(dr, "PROD_CNTL_NBR");

                mcsInventoryDto.ProdIssueDt = _daoImpl.getDateTimeValue(dr, "PROD_ISSUE_DT");
                mcsInventoryDto.ProdStatusInd = _daoImpl.getStringValue(dr, "PROD_STATUS_IND");
                mcsInventoryDto.ProdType = _daoImpl.getStringValue(dr, "PROD_TYPE");
                mcsInventoryDto.StatusEffDt = _daoImpl.getDateTimeValue(dr, "STATUS_EFF_DT");
                mcsInventoryDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsInventoryDto.UnitNbrInd = _daoImpl.getStringValue(dr, "UNIT_NBR_IND");
                mcsInventoryDto.UserIdInv = _daoImpl.getStringValue(dr, "USER_ID_INV");
                mcsInventoryDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                mcsInventoryDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                mcsInventoryDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsInventoryDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsInventoryDto.GroupId = _daoImpl.getIntValue(dr, "GROUP_ID");
                mcsInventoryDto.prodSubType = _daoImpl.getStringValue(dr, "PROD_SUB_TYPE");
                // PROD_EXP_CCYY is read as a string and converted with Convert.ToInt16, an empty
                // value becoming 0; text that is not a number or lies outside the short range
                // throws FormatException or OverflowException.
                mcsInventoryDto.ProdExpCcyy = Convert.ToInt16((_daoImpl.getStringValue(dr, "PROD_EXP_CCYY") != "") ? _daoImpl.getStringValue(dr, "PROD_EXP_CCYY") : "0");
            }

            return mcsInventoryDto;
        }

        /// <summary>
        /// Maps a user row from the current reader position into an MvUserDto, returning null when
        /// the reader is null; it requires the listed user columns to be present in the result.
        /// </summary>
        private MvUserDto rsToDtos(IDataReader dr)
        {
            MvUserDto mvUserDto = null;
            if (dr != null)
            {
                mvUserDto = new MvUserDto();
                mvUserDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mvUserDto.UserName = _daoImpl.getStringValue(dr, "USER_NAME");
                mvUserDto.UserStatusInd = _daoImpl.getStringValue(dr, "USER_STATUS_IND");
                // The status, begin and end timestamps use the same date reader as the inventory
                // mapping, so their handling of database nulls follows getDateTimeValue.
                mvUserDto.UserStatusTs = _daoImpl.getDateTimeValue(dr, "USER_STATUS_TS");
                mvUserDto.UserBeginDt = _daoImpl.getDateTimeValue(dr, "USER_BEGIN_DT");
                mvUserDto.UserEndDt = _daoImpl.getDateTimeValue(dr, "USER_END_DT");
                mvUserDto.DefaultPrinter = _daoImpl.getStringValue(dr, "DEFAULT_PRINTER");
                mvUserDto.UserType = _daoImpl.getStringValue(dr, "USER_TYPE");
                mvUserDto.UserEmail = _daoImpl.getStringValue(dr, "USER_EMAIL");
                mvUserDto.UserPrefer = _daoImpl.getStringValue(dr, "USER_PREFER"); ;
                mvUserDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mvUserDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
            }

            return mvUserDto;
        }
    }
}
