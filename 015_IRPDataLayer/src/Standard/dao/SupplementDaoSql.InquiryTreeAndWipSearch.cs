/*
 * Reads supplement records for an account, fleet and fleet expiration period. It covers an inquiry
 * tree (a count, one supplement's position and a page of rows), inquiry and audit lists, a
 * dual-year list, the first supplement of an account, and two paged searches whose filters are
 * built at run time. Each query method gets a connection from _daoImpl, binds named parameters
 * that must match the placeholders in the SQL constants, and closes the connection in a finally
 * block. Failures are logged and rethrown wrapped in a plain Exception that keeps the original as
 * the inner exception. The paged searches hand their SQL to _daoImpl.givePagedCount and givePaged
 * and quote the caller's sort column through quoteSortColumn.
 */
using System;
using System.Data;
using IRPDataLayer.Standard.Dao;
using System.Collections;
using System.Text;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;
namespace IRPDataLayer.Standard.Dao
{
	public partial class SupplementDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, SupplementDao
	{
        /// <summary>
        /// Finds the position of one supplement within the inquiry tree of an account, fleet and
        /// expiration month. It runs SQL_GET_SUPP_FOR_TREE1 followed by SQL_GET_SUPP_FOR_TREE2 and
        /// reads the "row1" column of the first row.
        /// </summary>
        public int fetchSupplementIndexForInquiryTree(int accountNo, Int16 fleetNo, Int16 fleetExpYyCc, Int16 fleetExpMm, Int32 supNbr)
        {
            logger.debug("Entering SupplementDao.fetchSupplementIndexForInquiryTree()");
            int ret = 0;
            IDataReader dr = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            // This dictionary is used only to put the inputs into the fatal log entry when the
            // query fails; it is not sent to the database.
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNo", accountNo);
            paramValue.Add("fleetNo", fleetNo);
            paramValue.Add("fleetExpYyCc", fleetExpYyCc);
            paramValue.Add("fleetExpMm", fleetExpMm);
            paramValue.Add("supNbr", supNbr);
            // Apply search criteria
            String sqlStr = SQL_GET_SUPP_FOR_TREE1;

            // SQL_GET_SUPP_FOR_TREE1 is also the prefix of the page query in
            // fetchSupplementForInqiryTree, so a change to its placeholders changes the parameters
            // both methods must bind.
            sqlStr = sqlStr + SQL_GET_SUPP_FOR_TREE2;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlStr);
                // Five slots are created and each is filled by position below; the parameter
                // names, not their order, have to match the placeholders in the combined SQL.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYyCc);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supNbr);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                // Only the first row is read. When the query returns no row, the method returns 0,
                // and the caller cannot tell that apart from a stored value of 0.
                if (dr.Read())
                    ret = Convert.ToInt32(dr["row1"]);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementIndexForInquiryTree()-Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] " + exception);
                // Wrapping keeps the original exception as InnerException, and the message names
                // this method so the failing query can be traced.
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementIndexForInquiryTree() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementIndexForInquiryTree()");
            return ret;
        }

        /// <summary>
        /// Counts the supplements in the inquiry tree for an account, fleet and expiration month by
        /// reading the "totalRecords" column of the first row of SQL_GET_SUPP_FOR_TREE4. It returns
        /// 0 when the query yields no row.
        /// </summary>
        public int fetchSupplementCountForInquiryTree(int accountNo, Int16 fleetNo, Int16 fleetExpYyCc, Int16 fleetExpMm)
        {
            logger.debug("Entering SupplementDao.fetchSupplementCountForInquiryTree()");
            int ret = 0;
            IDataReader dr = null;
            IDbConnection connection = null;
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNo", accountNo);
            paramValue.Add("fleetNo", fleetNo);
            paramValue.Add("fleetExpYyCc", fleetExpYyCc);
            paramValue.Add("fleetExpMm", fleetExpMm);
            // Apply search criteria
            String sqlStr = SQL_GET_SUPP_FOR_TREE4;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                IDbCommand command = _daoImpl.CreateIDbCommand(connection, sqlStr);
                // Only the four account and fleet filters are bound here; this query takes no
                // supplement number.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 4);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYyCc);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.AddRange(command, parameters);
                dr = command.ExecuteReader();
                if (dr.Read())
                    ret = Convert.ToInt32(dr["totalRecords"]);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementCountForInquiryTree()-Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] " + exception);
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementCountForInquiryTree() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementCountForInquiryTree()");
            return ret;
        }

        /// <summary>
        /// Returns one page of the inquiry tree as a DataSet filled by a data adapter. The query is
        /// SQL_GET_SUPP_FOR_TREE1 plus SQL_GET_SUPP_FOR_TREE3, so it shares its filter prefix with
        /// fetchSupplementIndexForInquiryTree.
        /// </summary>
        public DataSet fetchSupplementForInqiryTree(int accountNo, Int16 fleetNo, Int16 fleetExpYyCc, Int16 fleetExpMm, int startIndex, int count)
        {
            logger.debug("Entering SupplementDao.fetchSupplementForInqiryTree()");
            DataSet ds = new DataSet();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNo", accountNo);
            paramValue.Add("fleetNo", fleetNo);
            paramValue.Add("fleetExpYyCc", fleetExpYyCc);
            paramValue.Add("fleetExpMm", fleetExpMm);
            paramValue.Add("startIndex", startIndex);
            paramValue.Add("count", count);
            // Apply search criteria
            String sqlStr = SQL_GET_SUPP_FOR_TREE1;
            // The TREE3 suffix is what consumes the STARTINDEX and COUNT parameters bound below;
            // the index query uses TREE2 instead.
            sqlStr = sqlStr + SQL_GET_SUPP_FOR_TREE3;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlStr);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 6);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYyCc);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);
                // The window is passed to the SQL as the STARTINDEX and COUNT parameters, so the
                // page boundaries are applied by the SQL text, not by the adapter.
                _daoImpl.PopulateIDbDataParameter(parameters[4], "STARTINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "COUNT", count);
                _daoImpl.AddRange(command, parameters);
                adapter.SelectCommand = command;
                // Fill adds whatever result tables the command returns to the DataSet; when no
                // rows match, the DataSet is still returned rather than null.
                adapter.Fill(ds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementForInqiryTree()-Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] " + exception);
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForInqiryTree() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementForInqiryTree()");
            return ds;
        }

        /// <summary>
        /// Lists every supplement of an account, fleet and expiration month by mapping each row of
        /// SQL_GET_SUPP_FOR_INQIRY through rsToDto. When nothing matches, it returns an empty
        /// array, never null.
        /// </summary>
        public SupplementDto[] fetchSupplementForInqiry(int accountNo, Int16 FleetNo, Int16 FleetExpYyCc, Int16 FleetExpMm)
        {

            logger.debug("Entering SupplementDao.fetchSupplementForInqiry()");
            List<SupplementDto> vecSupplement = new List<SupplementDto>();

            IDataReader dr = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNo", accountNo);
            paramValue.Add("FleetNo", FleetNo);
            paramValue.Add("FleetExpYyCc", FleetExpYyCc);
            paramValue.Add("FleetExpMm", FleetExpMm);
            try
            {

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FOR_INQIRY);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 4);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", FleetExpYyCc);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", FleetExpMm);
                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();

                SupplementDto dtSupplement;
                // Each row becomes one SupplementDto in reader order, so the array order is
                // whatever order the SQL produces.
                while (dr.Read())
                {
                    dtSupplement = rsToDto(dr);
                    vecSupplement.Add(dtSupplement);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementForInqiry()-Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] " + exception);
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForInqiry() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementForInqiry()");
            return vecSupplement.ToArray();
        }

        /// <summary>
        /// Lists supplements for the audit view of an account, fleet and expiration month. It binds
        /// six parameters, two of them fixed inside this method, and maps every row through
        /// rsToDto.
        /// </summary>
        public SupplementDto[] fetchSupplementNbrForAudit(int accountNo, Int16 FleetNo, Int16 FleetExpYyCc, Int16 FleetExpMm)
        {

            logger.debug("Entering SupplementDao.fetchSupplementNbrForAudit()");


            SupplementDto dtSupplement = null;
            ArrayList vecSupplement = new ArrayList();
            IDataReader dr = null;
            IDbConnection connection = null;
            IDbCommand command = null;

            // The supplement number sent as SUP_NBR_IN is always 0; callers cannot choose it.
            short suppNbr = 0;
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNo", accountNo);
            paramValue.Add("FleetNo", FleetNo);
            paramValue.Add("FleetExpYyCc", FleetExpYyCc);
            paramValue.Add("FleetExpMm", FleetExpMm);

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_SUPPLEMENT_NBR);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 6);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", FleetExpYyCc);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", FleetExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
                // The type indicator is the fixed literal "AJU"; this method cannot query any
                // other supplement type.
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SUP_TYPE_IND_IN", "AJU");

                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    dtSupplement = rsToDto(dr);
                    vecSupplement.Add(dtSupplement);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementNbrForAudit()-Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] " + exception);
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementNbrForAudit() @ " + exception.Message, exception);
            }

            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            // ToArray(typeof(SupplementDto)) builds a typed SupplementDto[], which is why the cast
            // succeeds. An empty list gives an empty array.
            vecSupplement.TrimToSize();
            logger.debug("Exiting SupplementDaoSql.fetchSupplementNbrForAudit()");
            return (SupplementDto[])vecSupplement.ToArray(typeof(SupplementDto));

        }
        /// <summary>
        /// Returns the supplement for the combination of years passed
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <returns></returns>
        public SupplementDto[] getDualYearSupplement(int accountNbr, Int16 fleetNo, Int16 fleetExpCcyy)
        {
            // Lists the supplements of an account and fleet for the expiration year given. Unlike
            // the inquiry methods, it takes no month parameter.
            IDbConnection connection = null;
            IDbCommand sqlCommand = null;
            IDataReader dr = null;
            SupplementDto dtSuppDetails = null;
            ArrayList alSupps = new ArrayList();
            logger.debug("Entering in SupplementDaoSql.getDualYearSupplement()");
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNbr", accountNbr);
            paramValue.Add("fleetNo", fleetNo);
            paramValue.Add("fleetExpCcyy", fleetExpCcyy);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(connection, FETCH_DUAL_YEAR_SUPPLEMENTS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 3);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                // Only the year is bound; whatever combination of years the method returns is
                // worked out inside FETCH_DUAL_YEAR_SUPPLEMENTS.
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpCcyy);


                _daoImpl.AddRange(sqlCommand, parameters);
                dr = sqlCommand.ExecuteReader();

                // Every row is mapped by rsToDto, which supplies the SupplementDto that goes into
                // the list.
                while (dr.Read())
                {
                    dtSuppDetails = new SupplementDto();
                    dtSuppDetails = rsToDto(dr);
                    alSupps.Add(dtSuppDetails);
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  SupplementDaoSql.getDualYearSupplement() -Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] Exception @ " + exception);
                throw new Exception("Exception @ SupplementDaoSql.getDualYearSupplement() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            alSupps.TrimToSize();
            logger.debug("Ending in SupplementDaoSql.getDualYearSupplement()");
            return (SupplementDto[])alSupps.ToArray(typeof(SupplementDto));

        }
        /// <summary>
        /// Returns the first supplement found for the account
		/// </summary>
        /// <param name="accountNumber"></param>
        /// <returns></returns>
        public SupplementDto getSupplementDetailsOfNewAccount(int accountNumber)
        {
            // Stays null and is returned as null when the account has no matching row.
            SupplementDto dtSuppDetails = null;
            IDbConnection connection = null;
            IDbCommand sqlCommand = null;
            IDataReader dr = null;
            logger.debug("Entering in SupplementDaoSql.getSupplementDetailsOfNewAccount()");
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("accountNumber", accountNumber);
            try
            {

                connection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(connection, FETCH_ACCOUNT_DETAILS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 1);

                // The placeholder here is named ACCOUNT_NBR, without the _IN suffix used by the
                // other queries, and it must match FETCH_ACCOUNT_DETAILS.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNumber);
                _daoImpl.AddRange(sqlCommand, parameters);
                dr = sqlCommand.ExecuteReader();


                // Only the first row is mapped, so any further rows the query returns are ignored.
                if (dr.Read())
                {
                    dtSuppDetails = rsToDto(dr);
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSupplementDetailsOfNewAccount() -Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] Exception @ " + exception);
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDetailsOfNewAccount() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();

            }
            logger.debug("exiting SupplementDaoSql.getSupplementDetailsOfNewAccount()");
            return dtSuppDetails;

        }

        #region SearchSupplementForWIPWEBP
        /// <summary>
        /// Searches supplements for work in progress across a main query and an audit query joined
        /// by UNION. Any filter argument set to -1 is left out, and a value of 0 still counts as a
        /// filter. The method returns one page of the result. totalCount is passed by ref and is
        /// filled in when the caller does not supply a positive value.
        /// </summary>
        public DataSet searchSupplementForWIPWEBP(int accountNbr, Int16 fleetNbr, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 supplementNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag)
        {
            logger.debug("Entering  in SupplementDaoSql.searchSupplementForWIPWEBP()");
            Dictionary<String, Object> paramValue = new Dictionary<String, Object>();
            paramValue.Add("AccountNbr", accountNbr);
            paramValue.Add("FleetNbr", fleetNbr);
            paramValue.Add("FleetExpYear", fleetExpYear);
            paramValue.Add("FleetExpMonth", fleetExpMonth);
            paramValue.Add("SupplementNbr", supplementNbr);
            paramValue.Add("CurrentIndex", currentIndex);
            paramValue.Add("SortingText", sortingText);
            paramValue.Add("SortDirection", sortDirection.ToString());
            paramValue.Add("Count", Count);
            // The logged TotalCount is the value passed in, before this method computes it.
            paramValue.Add("TotalCount", totalCount);
            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            DataSet ds = new DataSet();
            String EnquirySQL = String.Empty;
            // i counts the filter clauses so that the parameter array matches them; count1 then
            // fills that array in the same order.
            int i = 0;
            int count1 = 0;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                // Apply search criteria
                if (flag)
                {
                    // The flag picks a different base query for the first half of the UNION; the
                    // audit half always uses SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP_AUDIT.
                    EnquirySQL = SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP_WITHOUT_STATU;
                }
                else
                {
                    EnquirySQL = SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP;
                }
                String auditSQL = SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP_AUDIT;
                String SQLStr = String.Empty;
                String orderByStr = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
                // Every filter is appended to both halves so that the UNION filters the main rows
                // and the audit rows the same way. For example, accountNbr 1001 with the other
                // four arguments at -1 adds one clause to each half and sets i to 1.
                if (accountNbr > -1)
                {
                    EnquirySQL += " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    auditSQL += " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    i++;
                }
                if (fleetNbr > -1)
                {
                    EnquirySQL += " AND A.FL_NBR= @FL_NBR";
                    auditSQL += " AND A.FL_NBR= @FL_NBR";
                    i++;
                }
                if (fleetExpYear > -1)
                {
                    EnquirySQL += " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
                    auditSQL += " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
                    i++;
                }
                if (fleetExpMonth > -1)
                {
                    EnquirySQL += " AND A.FL_EXP_MM= @FL_EXP_MM";
                    auditSQL += " AND A.FL_EXP_MM= @FL_EXP_MM";
                    i++;
                }
                if (supplementNbr > -1)
                {
                    EnquirySQL += " AND A.SUP_NBR= @SUP_NBR";
                    auditSQL += " AND A.SUP_NBR= @SUP_NBR";
                    i++;
                }
                // Both halves use the same placeholder names, so one parameter per filter serves
                // the two references in the combined SQL.
                SQLStr = EnquirySQL + " UNION " + auditSQL;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQLStr);
                // The array holds exactly i slots, one for each clause added above.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, i);
                // These checks must mirror the clause checks above. Without that, count1 would
                // fall out of step with i and a slot would be left empty or the array would be
                // overrun.
                if (accountNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count1++], "ACCOUNT_NBR", accountNbr);
                }
                if (fleetNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count1++], "FL_NBR", fleetNbr);
                }
                if (fleetExpYear > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count1++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (fleetExpMonth > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count1++], "FL_EXP_MM", fleetExpMonth);
                }
                if (supplementNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count1++], "SUP_NBR", supplementNbr);
                }


                // The count query runs only when totalCount is 0 or negative, so callers paging
                // through results can pass back the earlier total and skip the extra count.
                if (!(totalCount > 0))
                {
                    totalCount = _daoImpl.givePagedCount(connection, parameters, SQLStr);
                }

                // The sort column is quoted before the tie-breakers are appended. The fixed
                // FL_EXP_CCYY DESC and FL_NBR keys stay unquoted. The ASC/DESC keyword follows the
                // sort column, and the one added next also applies to FL_NBR, the last key.
                sortingText = quoteSortColumn(sortingText) + " " + orderByStr + " ,FL_EXP_CCYY DESC,FL_NBR";
                // For example, sortingText "A.SUP_NBR" with SortDirection.Ascending gives " ORDER
                // BY [A].[SUP_NBR] ASC ,FL_EXP_CCYY DESC,FL_NBR ASC ".
                SQLStr = SQLStr + " ORDER BY " + sortingText + " " + orderByStr + " ";

                // givePaged receives the full SQL with its ORDER BY, along with the already built
                // sort text and direction, the page window and the total. The command it returns
                // replaces the one created above as the adapter's select command.
                adapter.SelectCommand = _daoImpl.givePaged(connection, parameters, SQLStr, currentIndex, Count, sortingText, orderByStr, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementForWIPWEBP() -Data[" + SerializationUtil.GiveStringOfParas(paramValue) + "] Exception @ " + exception);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementForWIPWEBP() @ " + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting in SupplementDaoSql.searchSupplementForWIPWEBP()");
            return ds;
        }
        #endregion



        /// <summary>
        /// Searches supplements by account, fleet, expiration period, supplement number and status
        /// list, and returns one page ordered by the caller's column and then by fixed keys.
        /// totalCount is passed by ref and is computed only when the caller passes -1.
        /// </summary>
        public DataSet searchSupplementsByStatus(int AccountNo, Int16 FleetNo, Int16 FleetExpYyCc, Int16 FleetExpMm, Int16 SuppNo, String[] suppStatus, int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            ArrayList vecTest = new ArrayList();
            DataSet dataSet = new DataSet();
            IDbConnection connection = null;
            IDbCommand command = null;
            Int32 i = 0;
            logger.debug("Entering in SupplementDaoSql.searchSupplementsByStatus");

            // The direction applies only to the caller's sort column; the fixed keys after it keep
            // their own order.
            String orderByStr = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            IDbDataAdapter adapter = null;
            StringBuilder statusCodesString = new StringBuilder();
            if (suppStatus != null)
            {
                foreach (String status in suppStatus)
                {
                    statusCodesString.Append(status.ToString());
                    statusCodesString.Append(",");
                }
            }
            try
            {
                Int32 i1 = 0;
                adapter = _daoImpl.CreateIDbDataAdapter();
                String EnquirySQL = "";
                // The account, fleet, year and month filters apply only to positive values. The
                // supplement number filter applies to any value except -1, so 0 and other
                // negatives are still bound.
                if (AccountNo > 0)
                {
                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    i++;
                }
                if (FleetNo > 0)
                {
                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, "FL_NBR = @FL_NBR_IN ");
                    i++;
                }
                if (FleetExpYyCc > 0)
                {
                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    i++;
                }
                if (FleetExpMm > 0)
                {
                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, "FL_EXP_MM = @FL_EXP_MM_IN ");
                    i++;
                }
                if (SuppNo != -1)
                {
                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, "SUP_NBR = @SUP_NBR_IN ");
                    i++;
                }
                // The status values are written into the SQL as string literals, not bound as
                // parameters, so they add nothing to i. A null or empty array leaves out the
                // status clause.
                if ((suppStatus != null) && (suppStatus.Length != 0))
                {
                    String sqlTemp = "";
                    for (int index = 0; index < suppStatus.Length; index++)
                    {
                        // Single quotes are doubled so that each value stays one literal. For
                        // example, {"A", "O'K"} becomes 'A','O''K'. A null element throws at
                        // Replace.
                        sqlTemp = sqlTemp + "'" + suppStatus[index].Replace("'", "''") + "',";
                    }
                    // Removes the trailing comma. The array is known to be non-empty here, so
                    // sqlTemp always has at least one entry to trim.
                    sqlTemp = sqlTemp.Substring(0, sqlTemp.Length - 1);

                    EnquirySQL = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(EnquirySQL, " SUP_STAT_IND in (" + sqlTemp + ")");
                }

                // Ties on the caller's column are broken by account, year descending, fleet, month
                // and supplement number, which keeps paging stable between calls.
                String order = "  ORDER BY " + quoteSortColumn(sortExpression) + " " + orderByStr + " ,ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM,SUP_NBR  ";

                EnquirySQL += order;
                // The count and paged queries run on SEARCH_SUPP followed by the built criteria,
                // including the ORDER BY.
                String EnquiryCounterSQL = SEARCH_SUPP + EnquirySQL;
                connection = _daoImpl.getDatabaseConnection();
                // This command is built on the criteria text alone. Its role is to create the
                // parameter objects that are passed to givePagedCount and givePaged.
                command = _daoImpl.CreateIDbCommand(connection, EnquirySQL);
                // The array has two more slots than there are filters, and only the first i are
                // filled in this method.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, i + 2);
                if (AccountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i1], "ACCOUNT_NBR_IN", AccountNo);
                    i1++;
                }
                if (FleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i1], "FL_NBR_IN", FleetNo);
                    i1++;
                }
                if (FleetExpYyCc > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i1], "FL_EXP_CCYY_IN", FleetExpYyCc);
                    i1++;
                }
                if (FleetExpMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i1], "FL_EXP_MM_IN", FleetExpMm);
                    i1++;
                }
                if (SuppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i1], "SUP_NBR_IN", SuppNo);
                    i1++;
                }

                // Only -1 triggers the count query. A caller passing 0 keeps 0 as the total,
                // unlike searchSupplementForWIPWEBP, which recounts on any value that is not
                // positive.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, parameters, EnquiryCounterSQL);
                }

                // The whole ORDER BY string goes in as the sort text and the direction argument is
                // empty, because the direction is already inside that string.
                adapter.SelectCommand = _daoImpl.givePaged(connection, parameters, EnquiryCounterSQL, currentindex, count, order, "", totalCount);
                adapter.Fill(dataSet);

            }
            catch (Exception exception)
            {
                // Unlike the other methods, this log entry carries only the exception message, not
                // the input values.
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementsByStatus()- " + exception.Message);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementsByStatus()@" + exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting SupplementDaoSql.searchSupplementsByStatus()");
            return dataSet;
        }

        /// <summary>
        /// Quotes a sort column as a SQL Server identifier, one dot-separated part at a time. For
        /// example, " A.SUP_NBR " becomes "[A].[SUP_NBR]". A null argument throws at Trim. Callers
        /// must pass bare names, because a direction or extra words would end up inside the
        /// brackets.
        /// </summary>
        private static String quoteSortColumn(String sortColumn)
        {
            // Splitting on '.' lets an alias-qualified column be quoted as alias and column
            // separately instead of as one name that contains a dot.
            String[] parts = sortColumn.Trim().Split('.');
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                for (int k = 0; k < parts.Length; k++)
                {
                    // QuoteIdentifier wraps the part in square brackets and doubles any ']' inside
                    // it. An already bracketed part such as "[A]" therefore becomes "[[A]]]", not
                    // "[A]".
                    parts[k] = builder.QuoteIdentifier(parts[k].Trim());
                }
            }
            // The quoted parts are joined with dots in their original order, so the qualifier
            // stays in front of the column name.
            return String.Join(".", parts);
        }

    }
}
