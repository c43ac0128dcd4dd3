/*
 * Data-access methods for permit records that look up sequence numbers, tow-truck certificate
 * counts, single permits and permit lists, and that fetch or update data for batch runs over
 * expired, stale-dated and renewal-notice permits. Each method opens its own connection with
 * getDatabaseConnection, builds a command with CreateDBCommand, fills a parameter array from
 * CreateDBParameter and PopulateDBParameter, and then reads rows with a DbDataReader or fills a
 * DataSet through a provider data adapter. Reader rows become ODPermitDto objects through rsToDto.
 * Failures are logged with the search criteria and rethrown as DaoException, and the connection is
 * closed in each finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.Routing.VO;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        #region ODPermitDao Members

        /// <summary>
        /// To get max Permit Seq Nbr based on Permit category
        /// </summary>
        /// <param name="permitCategory"></param>
        /// <returns></returns>
        public int getMaxPermitSeqNbr(string permitCategory)
        {
            // Picks a stored procedure by permit category and returns the first column of its
            // first row as an int. Matching uses ordinal string Equals, so the category must match
            // a constant exactly, including case.
            logger.debug("Entering in ODPermitDaoSql.getMaxAnnualPermitSeqNbr()");
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("permitCategory", permitCategory);
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            // Stays 0 when the procedure returns no rows, so callers cannot tell an empty result
            // from a real value of 0.
            int nbr = 0;
            // If permitCategory matches none of the six branches, this empty text is what gets
            // passed to CreateDBCommand.
            string sql = "";

            if (permitCategory.Equals(ODOWConstants.PermitCategory.ANNUAL))
            {
                sql = GET_MAX_ANNUAL_PERMIT_SEQ_NBR;
            }
            else if (permitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
            {
                sql = GET_MAX_SINGLE_PERMIT_SEQ_NBR;
            }
            else if (permitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
            {
                sql = GET_MAX_PROJECT_PERMIT_SEQ_NBR;
            }
            else if (permitCategory.Equals(ODOWConstants.PermitCategory.SVC))
            {
                sql = GET_MAX_SVC_PERMIT_SEQ_NBR;
            }
            else if (permitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE))
            {
                sql = GET_MAX_CERTIFICATE_PERMIT_SEQ_NBR;
            }
            else if (permitCategory.Equals(ODOWConstants.PermitCategory.VCE))
            {
                sql = VCE_NBR_SEQ_NBR_SEQUENCE;
            }
           
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sql);
                // Unlike the other lookups here, no parameters are added; the category only
                // decides which procedure runs.
                command.CommandType = CommandType.StoredProcedure;
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 throws on a DBNull value, and that is wrapped as a
                    // DaoException by the catch below.
                    nbr = Convert.ToInt32(dr[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getMaxAnnualPermitSeqNbr()" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getMaxAnnualPermitSeqNbr(): " + e.Message, e);
            }
            finally
            {
                // The finally block runs on success and on failure, so the connection is released
                // even when the DaoException is thrown.
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.getMaxAnnualPermitSeqNbr()");
            return nbr;
        }

        /// <summary>
        /// To get the permit seq nbr for an account and permit code
        /// </summary>
        /// <returns></returns>
        public int getpermitSeqnbr(int accNbr, string permitCD)
        {
            // Runs GET_PERMIT_SEQ_NBR for an account and permit code and returns the first column
            // as an int, or 0 when no row comes back.
            logger.debug("Entering ODPermitDaoSql.getpermitSeqnbr()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int nbr = 0;
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("accNbr", accNbr);
            criteria.Add("permitCD", permitCD);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_PERMIT_SEQ_NBR);

                // The array size 2 must match the number of PopulateDBParameter calls that follow;
                // the names ACCOUNT_NBR and PERMIT_CD are the placeholders the SQL text expects.
                DbParameter[] parameter = CreateDBParameter(command, 2);
                PopulateDBParameter(parameter[0], "ACCOUNT_NBR", accNbr);
                PopulateDBParameter(parameter[1], "PERMIT_CD", permitCD);
                command.Parameters.AddRange(parameter);

                dr = command.ExecuteReader();
                // Every row is read and each one overwrites nbr, so with several rows the value
                // from the last row is returned.
                while (dr.Read())
                {
                    nbr = Convert.ToInt32(dr[0]);
                }
            }
            catch (Exception e)
            {
                // The criteria dictionary exists only so that the inputs can be written into this
                // log entry when the query fails.
                logger.fatal("Excepton : ODPermitDaoSql.getpermitSeqnbr()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getpermitSeqnbr() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.getpermitSeqnbr()");
            return nbr;
        }

        /// <summary>
        /// To get Annual Issue Tow Trucks Permit
        /// </summary>
        /// <param name="accNbr"></param>
        /// <returns></returns>
        public int checkAnnualIssueTowTrucksPermit(int accNbr)
        {
            // Returns the first column of ANNUAL_ISSUE_TOW_TRUCKS for one account as an int; 0
            // means the query returned no row or returned 0.
            logger.debug("Entering ODPermitDaoSql.checkAnnualIssueTowTrucksPermit()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int annualIssueTowTrucks = 0;
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("accNbr", accNbr);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, ANNUAL_ISSUE_TOW_TRUCKS);

                DbParameter[] parameter = CreateDBParameter(command, 1);
                PopulateDBParameter(parameter[0], "ACCOUNT_NBR", accNbr);
                command.Parameters.AddRange(parameter);

                dr = command.ExecuteReader();
                // As in getpermitSeqnbr, later rows overwrite earlier ones, so the last row's
                // value wins.
                while (dr.Read())
                {
                    annualIssueTowTrucks = Convert.ToInt32(dr[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.checkAnnualIssueTowTrucksPermit()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.checkAnnualIssueTowTrucksPermit() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.checkAnnualIssueTowTrucksPermit()");
            return annualIssueTowTrucks;
        }

        /// <summary>
        /// To get permit details based on Annual Permit Nbr
        /// </summary>
        /// <param name="AnnualPermitNbr"></param>
        /// <returns></returns>
        public ODPermitDto getPermitDtoByAnnualPermitNbr(string AnnualPermitNbr, int AccNbr)
        {
            // Loads a single permit by its permit number and account number, returning null when
            // no row matches.
            logger.debug("Entering ODPermitDaoSql.getPermitDtoByAnnualPermitNbr()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            ODPermitDto permitDto = null;
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("AnnualPermitNbr", AnnualPermitNbr);
            criteria.Add("AccNbr", AccNbr);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, PERMIT_BY_ANNUAL_PERMIT_NBR);

                DbParameter[] parameter = CreateDBParameter(command, 2);
                PopulateDBParameter(parameter[0], "PERMIT_NBR", AnnualPermitNbr);
                PopulateDBParameter(parameter[1], "ACCOUNT_NBR", AccNbr);
                command.Parameters.AddRange(parameter);
                
                dr = command.ExecuteReader();
                // Only the first row is mapped; any further rows are ignored.
                if (dr.Read())
                {
                    // rsToDto maps the current reader row, so it must be called only after Read
                    // has returned true.
                    permitDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitDtoByAnnualPermitNbr()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoByAnnualPermitNbr() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.getPermitDtoByAnnualPermitNbr()");
            return permitDto;
        }

        /// <summary>
        /// Get Dataset of TowTruckCertificateSearchRecords
        /// </summary>
        /// <param name="AccountNbr"></param>
        /// <param name="LegalName"></param>
        /// <param name="CertificateNbr"></param>
        /// <param name="StartDt"></param>
        /// <param name="EndDate"></param>
        /// <param name="RefsAnPermitNbr"></param>
        /// <param name="CertificateStatus"></param>
        /// <param name="UploadValidate"></param>
        /// <param name="totalCount"></param>
        /// <param name="CurrentIndex"></param>
        /// <param name="SortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        public DataSet getTowTruckCertificateSearchRecords(int AccountNbr, string LegalName, string CertificateNbr, int ApplicaionNbr,
                                                            DateTime StartDt, DateTime EndDate,string RefsAnPermitNbr, 
                                                            string CertificateStatus, string UploadValidate, string certificateCode,
                                                    ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection, int blockSize)
        {
            // Builds a dynamic search by appending an AND clause for each filter that was
            // supplied, counting the parameters those clauses need, and then filling that many
            // parameters in the same order. The paged count and the paged page are both produced
            // from the same SQL text and parameter array.
            logger.debug("Entering ODPermitDaoSql.getTowTruckCertificateSearchRecords()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataAdapter dataAdapter = null;
            DataSet dataSet = new DataSet();
            // counter must end equal to the number of PopulateDBParameter calls made later. For
            // example, AccountNbr 5, LegalName "Ab" and both dates set give 1 + 1 + 2 = 4
            // parameters.
            int counter = 0;
            // Advances through the parameter array as each filter is populated, so the populate
            // checks must appear in the same order and under the same conditions as the clause
            // checks below.
            int parameterCounter = 0;
            string SQLString = TOW_TRUCK_CERTIFICATE_SEARCH;
            // Any SortDirection other than Ascending becomes DESC.
            string sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            Dictionary<string, object> criteria = new Dictionary<string, object>();

            criteria.Add("AccountNbr", AccountNbr);
            criteria.Add("LegalName", LegalName);
            criteria.Add("CertificateNbr", CertificateNbr);
            criteria.Add("ApplicaionNbr", ApplicaionNbr);
            criteria.Add("StartDt", StartDt);
            criteria.Add("EndDate", EndDate);
            criteria.Add("certificateCode", certificateCode);

            // An account or application number of 0 means no filter on that column.
            if ((AccountNbr != 0) )
            {
                SQLString += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR ";
                ++counter;
            }
            // LegalName, CertificateNbr and UploadValidate are dereferenced here, outside the try
            // block, so a null value throws a NullReferenceException that is not wrapped in
            // DaoException.
            if (LegalName.Trim() != "")
            {
                SQLString += " AND B.BUS_NAME LIKE @BUS_NAME ";
                ++counter;
            }
            if (CertificateNbr.Trim() != "")
            {
                SQLString += " AND S.PERMIT_NBR = @PERMIT_NBR ";
                ++counter;
            }
            if ((ApplicaionNbr != 0) )
            {
                SQLString += " AND S.APPLICATION_NBR = @APPLICATION_NBR ";
                ++counter;
            }
            // The date range is applied only when both ends are set; if just one date is given, no
            // date filter is added and counter is not increased.
            if ((StartDt!=DateTime.MinValue && EndDate != DateTime.MinValue ) )
            {
                SQLString += " AND P.PERMIT_STATUS_DT\r\n\t\t\t\t\tBETWEEN @START_DATE AND @END_DATE ";
                // BETWEEN needs two placeholders, START_DATE and END_DATE, so counter increases by
                // 2.
                counter += 2;
            }
            // This check does not trim, so a whitespace-only RefsAnPermitNbr still adds the clause
            // and an exact-match parameter.
            if ((RefsAnPermitNbr != "") )
            {
                SQLString += " AND S.REFS_AN_PERMIT_NBR=@REFS_AN_PERMIT_NBR ";
                counter++;
            }
            // Upload mode "U" restricts status with literal values and needs no parameter, so
            // counter is not increased. When a certificate number is given, an empty status is
            // accepted as well.
            if (UploadValidate == "U")
            {
                if (CertificateNbr.Trim() != String.Empty)
                {
                    SQLString += "AND (P.PERMIT_STATUS='I' OR P.PERMIT_STATUS='DR' OR P.PERMIT_STATUS='')";
                }
                else
                {
                    SQLString += " AND (P.PERMIT_STATUS='I' OR P.PERMIT_STATUS='DR')";
                }
            }
            else if(UploadValidate == "V")
            {
                if (CertificateStatus != "")
                {
                    if (CertificateStatus == "I")
                    {
                        SQLString += " AND (P.PERMIT_STATUS=@PERMIT_STATUS OR P.PERMIT_STATUS='')";
                    }
                    else
                    {
                        SQLString += "AND P.PERMIT_STATUS=@PERMIT_STATUS ";
                    }
                    
                    // This single increment covers both status branches, because each of them uses
                    // one PERMIT_STATUS placeholder.
                    ++counter;
                }
            }
            
            // Uses isNotBlank here and in the populate step, so both checks apply the same test to
            // certificateCode.
            if (StringUtil.isNotBlank(certificateCode))
            {
                SQLString += " AND S.PERMIT_CD=@PERMIT_CD ";
                ++counter;
            }

            try
            {
                connection = getDatabaseConnection();
                dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                
                command = CreateDBCommand(connection, SQLString);

                // The array is created with exactly counter slots; if a clause and its populate
                // condition ever disagree, parameterCounter runs past the end or leaves an
                // unfilled slot.
                DbParameter[] parameter = CreateDBParameter(command, counter);
                
                if ((AccountNbr != 0) )
                {
                    PopulateDBParameter(parameter[parameterCounter++], "ACCOUNT_NBR", AccountNbr);
                }
                if (LegalName.Trim() != "")
                {
                    // Appending "%" turns the LIKE into a prefix match, so "Ab" matches any name
                    // that starts with "Ab".
                    PopulateDBParameter(parameter[parameterCounter++], "BUS_NAME", LegalName + "%");
                }
                if (CertificateNbr.Trim() != "")
                {
                    PopulateDBParameter(parameter[parameterCounter++], "PERMIT_NBR", CertificateNbr);
                }
                if ((ApplicaionNbr != 0) )
                {
                    PopulateDBParameter(parameter[parameterCounter++], "APPLICATION_NBR", ApplicaionNbr);
                }
                if ((StartDt != DateTime.MinValue && EndDate != DateTime.MinValue) )
                {
                    PopulateDBParameter(parameter[parameterCounter++], "START_DATE", StartDt);
                    PopulateDBParameter(parameter[parameterCounter++], "END_DATE", EndDate);
                }
                if ((RefsAnPermitNbr != "") )
                {
                    PopulateDBParameter(parameter[parameterCounter++], "REFS_AN_PERMIT_NBR", RefsAnPermitNbr);
                }
                // This repeats the clause condition, status non-empty and mode "V", so a status
                // passed in "U" mode adds no parameter.
                if ((CertificateStatus != "" ) && (UploadValidate=="V"))
                {
                    PopulateDBParameter(parameter[parameterCounter++], "PERMIT_STATUS",  CertificateStatus);
                }
                if (StringUtil.isNotBlank(certificateCode))
                {
                    PopulateDBParameter(parameter[parameterCounter++], "PERMIT_CD", certificateCode);                    
                }               

                // totalCount is a ref value. The count query runs only when the caller passes -1
                // or 0, so callers can keep the count from the first page and skip recounting on
                // later pages.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = givePagedCount(connection, parameter, SQLString);
                }
                // givePaged receives the same parameter array, together with the start index, sort
                // column, direction and block size, and returns the command that Fill executes.
                dataAdapter.SelectCommand= givePaged(connection, parameter, SQLString, CurrentIndex, SortExpression, 
                                                    sortOrder,blockSize);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getTowTruckCertificateSearchRecords()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getTowTruckCertificateSearchRecords() : " + e.Message, e);
            }
            finally
            {
                // The adapter is disposed before the command and the connection, whether or not
                // the search succeeded.
                if (dataAdapter != null)
                    dataAdapter.Dispose();

                if (command != null)
                    command.Cancel();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getTowTruckCertificateSearchRecords()");
            return dataSet;
        }

        /// <summary>
        /// Runs SQL_GET_PERMIT_DTO_RENEWAL with account, permit code, sequence number and
        /// supplement number, and returns the mapped permit, or null when no row matches.
        /// </summary>
        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitCode, int seqNo, short supNo)
        {
            logger.debug("Entering ODPermitDaoSql.getPrevPermitDtoMaxEffDT()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            ODPermitDto permitDto = null;
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("accountNo", accountNo);
            criteria.Add("permitCode", permitCode);
            criteria.Add("seqNo", seqNo);
            criteria.Add("supNo", supNo);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_PERMIT_DTO_RENEWAL);

                DbParameter[] parameter = CreateDBParameter(command, 4);
                PopulateDBParameter(parameter[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameter[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameter[2], "SEQ_NBR", seqNo);
                PopulateDBParameter(parameter[3], "SUP_NBR", supNo);
                command.Parameters.AddRange(parameter);


                dr = command.ExecuteReader();
                // Each row replaces permitDto, so with several rows the last one read is returned;
                // the ordering of rows is set by the SQL text.
                while (dr.Read())
                {
                    permitDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getPrevPermitDtoMaxEffDT()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getPrevPermitDtoMaxEffDT() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting ODPermitDaoSql.getPrevPermitDtoMaxEffDT()");
            return permitDto;
        }

        /// <summary>
        /// To change the status of the permits to "Expire" if expire date is reached
        /// </summary>
        /// <returns></returns>
        public int updatePermitExpiredStatus(DateTime processDate, SessionContext context)
        {
            // Runs the expiry update for the given process date and returns the TOTALCOUNT value
            // that the statement sends back as a result row.
            logger.debug("Entering ODPermitDaoSql.updatePermitExpiredStatus()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int count = 0;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, UPDATE_PERMIT_EXPIRED_STATUS);

                DbParameter[] parameter = CreateDBParameter(command, 3);
                PopulateDBParameter(parameter[0], "PROCESS_DATE", processDate);
                // CURRENT_DATE comes from the application server's clock at call time and is
                // separate from the caller's processDate.
                PopulateDBParameter(parameter[1], "CURRENT_DATE", DateTime.Now);
                // The user id is upper-cased before it is stored. A null context or user id throws
                // here, inside the try, so the error reaches the caller as a DaoException.
                PopulateDBParameter(parameter[2], "USER_ID", context.getUserId().ToUpper());
                command.Parameters.AddRange(parameter);

                // ExecuteReader is used instead of ExecuteNonQuery because the count is read from
                // a returned row rather than from rows affected.
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // If the statement returns no result row, count stays 0; with several rows the
                    // last TOTALCOUNT wins.
                    count = getIntValue(dr, "TOTALCOUNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.updatePermitExpiredStatus()" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.updatePermitExpiredStatus() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.updatePermitExpiredStatus()");
            return count;
        }

        /// <summary>
        /// To select the expired permit details from permit table
        /// </summary>
        /// <returns></returns>
        public List<ODPermitDto> selectPemitDtosExipred(string operationCode, DateTime processDate)
        {
            // Returns every permit that SELECT_PERMIT_EXPIRED_STATUS finds for the process date,
            // as DTOs; the list is empty, never null, when nothing matches.
            logger.debug("Entering ODPermitDaoSql.getPermitSummaryReportDtos()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            List<ODPermitDto> permitDtos = new List<ODPermitDto>();
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("operationCode", operationCode);
            criteria.Add("processDate", processDate);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SELECT_PERMIT_EXPIRED_STATUS);

                // Only PROCESS_DATE is sent to the query.
                DbParameter[] parameter = CreateDBParameter(command, 1);
                PopulateDBParameter(parameter[0], "PROCESS_DATE", processDate);                
                command.Parameters.AddRange(parameter);

                dr = command.ExecuteReader();
                ODPermitDto dto;
                while (dr.Read())
                {
                    // Each row is mapped through rsToDto and added to the list in the order the
                    // reader returns them.
                    dto = rsToDto(dr);
                    permitDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitSummaryReportDtos()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitSummaryReportDtos() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.getPermitSummaryReportDtos()");
            return permitDtos;
        }

        /// <summary>
        /// This is so that the passed in dataset is populated with the requested data 
        /// that the routine that updates the values will work on.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="processDate"></param>
        /// <returns>Populated Dataset</returns>
        public System.Data.DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate)
        {
            // Fills a new DataSet with the rows that BATCH_PROCESS_DATA_FOR_EXPIRED_PERMITS
            // returns for the process date.
            logger.debug("Entering ODPermitDaoSql.getExpiredPermitDataSet()");
            DataSet ds = new DataSet();
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                // The adapter comes from the provider factory named by ProviderName, so it matches
                // the provider of the connection.
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();

                command = CreateDBCommand(connection, BATCH_PROCESS_DATA_FOR_EXPIRED_PERMITS);

                // Add the parameters
                DbParameter[] parameter = CreateDBParameter(command, 1);
                int parameterIndex = 0;
                // parameterIndex keeps the populate order tied to the single-slot array created
                // above.
                PopulateDBParameter(parameter[parameterIndex++], "PROCESS_DATE", processDate);
                command.Parameters.AddRange(parameter);

                //Execute the query
                dataAdapter.SelectCommand = command;
                // Fill adds a table to ds from the command's result; an empty result still returns
                // a DataSet.
                dataAdapter.Fill(ds);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODPermitDaoSql.getExpiredPermitDataSet():" + e);
                throw new DaoException("Exception in ODPermitDaoSql.getExpiredPermitDataSet():" + e.Message, e);
            }
            finally
            {
                // Here the command is disposed rather than cancelled, as it is in the reader-based
                // methods above.
                if (command != null)
                    command.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting ODPermitDaoSql.getExpiredPermitDataSet()");
            return ds;
        }

        /// <summary>
        /// This is so that the passed in dataset is populated with the requested data 
        /// that the routine that updates the values will work on.
        /// </summary>
        public DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate)
        {
            // Works exactly like getExpiredPermitDataSet, but runs
            // BATCH_PROCESS_DATA_FOR_STALE_DATED_PERMITS for the process date.
            logger.debug("Entering ODPermitDaoSql.getStaleDatedPermitDataSet()");
            DataSet ds = new DataSet();
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();

                command = CreateDBCommand(connection, BATCH_PROCESS_DATA_FOR_STALE_DATED_PERMITS);

                // Add the parameters
                DbParameter[] parameter = CreateDBParameter(command, 1);
                int parameterIndex = 0;
                PopulateDBParameter(parameter[parameterIndex++], "PROCESS_DATE", processDate);
                command.Parameters.AddRange(parameter);

                //Execute the query
                dataAdapter.SelectCommand = command;                
                dataAdapter.Fill(ds);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODPermitDaoSql.getStaleDatedPermitDataSet():" + e);
                throw new DaoException("Exception in ODPermitDaoSql.getStaleDatedPermitDataSet():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting ODPermitDaoSql.getStaleDatedPermitDataSet()");
            return ds;
        }

        /// <summary>
        /// This is so that the passed in dataset is populated with the requested data 
        /// that the routine that updates the values will work on.
        /// </summary>
        public DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, string convertedUserId, int accountNo)
        {
            // Fills a DataSet with renewal-notice rows for a month and year, filtered by a user id
            // substring and, when accountNo is positive, by one account.
            logger.debug("Entering ODPermitDaoSql.getExpiredPermitDataSet()");
            DataSet ds = new DataSet();
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();

                string sqlCommand = BATCH_PROCESS_DATA_FOR_RENEWAL_NOTICE;

                // The three fixed parameters are MONTH, YEAR and convertedUserId. An account
                // filter adds a fourth, so paramNbr is 3 or 4.
                int paramNbr = 3;
                // An accountNo of 0 or less means all accounts; the same test is repeated when the
                // parameter is populated, so the count and the values stay aligned.
                if (accountNo > 0)
                {
                    sqlCommand += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    paramNbr++;
                }
                command = CreateDBCommand(connection, sqlCommand);

                // Add the parameters
                DbParameter[] parameter = CreateDBParameter(command, paramNbr);
                int parameterIndex = 0;
                // Wrapping the id in "%" makes the match a contains search, so "ab" becomes
                // "%ab%". A null id becomes "%%", because string concatenation treats null as
                // empty.
                convertedUserId = "%" + convertedUserId + "%";
                // The population order MONTH, YEAR, convertedUserId, then ACCOUNT_NBR follows the
                // order in which paramNbr was counted.
                PopulateDBParameter(parameter[parameterIndex++], "MONTH", month);
                PopulateDBParameter(parameter[parameterIndex++], "YEAR", year);
                PopulateDBParameter(parameter[parameterIndex++], "convertedUserId", convertedUserId);
                if (accountNo > 0)
                {
                    PopulateDBParameter(parameter[parameterIndex++], "ACCOUNT_NBR", accountNo);
                }
                command.Parameters.AddRange(parameter);

                //Execute the query
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(ds);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODPermitDaoSql.getExpiredPermitDataSet():" + e);
                throw new DaoException("Exception in ODPermitDaoSql.getExpiredPermitDataSet():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting ODPermitDaoSql.getExpiredPermitDataSet()");
            return ds;
        }

        /// <summary>
        /// To get oversize permit list based on account number
        /// </summary>
        /// <param name="AccNbr"></param>
        /// <returns></returns>
        public List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int AccNbr)
        {
            // Returns all permits that SELECT_PERMIT_LIST_BY_ACC_NBR finds for the account, as a
            // list that is empty when there are none.
            logger.debug("Entering ODPermitDaoSql.getPermitDtoListByPermitAccountNbr()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            List<ODPermitDto> permitDtos = new List<ODPermitDto>();
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("AccNbr", AccNbr);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SELECT_PERMIT_LIST_BY_ACC_NBR);

                DbParameter[] parameter = CreateDBParameter(command, 1);
                PopulateDBParameter(parameter[0], "ACCOUNT_NBR", AccNbr);
                command.Parameters.AddRange(parameter);

                dr = command.ExecuteReader();
                ODPermitDto dto = null;
                // One DTO is built per row, in reader order.
                while (dr.Read())
                {
                    dto = rsToDto(dr);
                    permitDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitDtoListByPermitAccountNbr()-Data[" +
                    StringUtil.GiveStringOfParas(criteria) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoListByPermitAccountNbr() : " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending of ODPermitDaoSql.getPermitDtoListByPermitAccountNbr()");
            return permitDtos;
        }
        

        #endregion

        /// <summary>
        /// Method to populate the RestrictionNotificationVo from the datareader
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>Populated RestrictionNotificationVo</returns>   
        private RestrictionNotificationVo rsToRestrictionNotificationVo(DbDataReader dr)
        {
            // Maps the current reader row into a RestrictionNotificationVo; a null reader gives
            // null. The caller must already have called Read and received true.
            RestrictionNotificationVo restrictionNoticationVo = null;
            if (dr != null)
            {
                restrictionNoticationVo = new RestrictionNotificationVo();

                restrictionNoticationVo.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                restrictionNoticationVo.PermitCode = getStringValue(dr, "PERMIT_CD");
                // Year, month and supplement number are read as shorts, while the sequence and id
                // columns are read as ints, following the getter that each column uses.
                restrictionNoticationVo.PermitYear = getShortValue(dr, "PERMIT_CCYY");
                restrictionNoticationVo.PermitMm = getShortValue(dr, "PERMIT_MM");
                restrictionNoticationVo.SuppNbr = getShortValue(dr, "SUP_NBR");
                restrictionNoticationVo.SupplimentSeqNbr = getIntValue(dr, "SEQ_NBR");
                restrictionNoticationVo.AccountUID = getIntValue(dr, "AC_UID");
                restrictionNoticationVo.AllowableHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                restrictionNoticationVo.AllowableLength = getDecimalValue(dr, "ALLWD_LENGTH");
                restrictionNoticationVo.AllowableWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                restrictionNoticationVo.AllowableWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                restrictionNoticationVo.ApplicationNbr = getIntValue(dr, "APPLICATION_NBR");
                restrictionNoticationVo.GroupWeight = getDecimalValue(dr, "GROUP_WGT");
                // LegalName is not read from the row; it is always set to an empty string here.
                restrictionNoticationVo.LegalName = String.Empty;
                restrictionNoticationVo.LoadChartUID = getIntValue(dr, "LOAD_CHART_UID");
                restrictionNoticationVo.LoadUid = getIntValue(dr, "LD_UID");
                restrictionNoticationVo.PermitName = getStringValue(dr, "PERMIT_NAME");
                restrictionNoticationVo.PermitNameF = getStringValue(dr, "PERMIT_NAME_F");
                restrictionNoticationVo.PermitNumber = getStringValue(dr, "PERMIT_NBR");
                restrictionNoticationVo.RouteUid = getIntValue(dr, "ROUTE_UID");
                restrictionNoticationVo.SupTYPEIndicator = getStringValue(dr, "SUP_TYPE_IND");
                restrictionNoticationVo.QueueId = getIntValue(dr, "QUEUE_ID");
                // The start and end dates come from PERMIT_EFF_DT and PERMIT_EXPIRY_DATE through
                // getDateTimeValue.
                restrictionNoticationVo.PermitStartDate = getDateTimeValue(dr, "PERMIT_EFF_DT");
                restrictionNoticationVo.PermitEndDate = getDateTimeValue(dr, "PERMIT_EXPIRY_DATE");
            }
            return restrictionNoticationVo;
        }
    }
}
