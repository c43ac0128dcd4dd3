/*
 * Reads supplement records through the shared _daoImpl helper. Each public method opens its own
 * connection, builds a command from a SQL constant kept elsewhere in the partial class and binds
 * named parameters. It then either walks an IDataReader or fills a DataSet through a data adapter.
 * Reader rows become SupplementDto objects through rsToDto, except where only a count, an invoice
 * number or the presence of a row matters. Where optional AND filters are added at run time, the
 * count passed to CreateIDbDataParameter has to equal the number of parameters filled afterwards.
 * No state is shared between calls, each catch logs a fatal entry and rethrows with the original
 * as inner exception, and each finally releases what the method created.
 */
using IRPDataLayer.Standard.Dao;
using System.Data.Common;
using System.Diagnostics.Contracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.StringUtil;
using static Utility.Standard.Util.SerializationUtil;
using System.Dynamic;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Looks up the supplement for a session number with SQL_AFF_SUPPLEMENT and maps only the
        /// first row returned; any later rows are ignored. When no row comes back the caller gets
        /// the blank SupplementDto created below rather than null, so callers must test its fields,
        /// not the reference, to detect a miss.
        /// </summary>
        public SupplementDto getAFFSupplementBySessionNbr(int sessionNbr)
        {
            logger.debug("entering SupplementDaoSql().getAFFSupplementBySessionNbr()");

            SupplementDto suppIementDto = new SupplementDto();

            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;

            try
            {

                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, SQL_AFF_SUPPLEMENT);

                // One slot is requested because exactly one parameter, SESSION_NBR, is filled; the
                // slot count and the number of Populate calls must stay equal.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "SESSION_NBR", sessionNbr);

                _daoImpl.AddRange(databaseCommand, commandParameters);
                // ExecuteReader needs an open connection, so getDatabaseConnection is relied on to
                // hand back one that is already opened.
                databaseReader = databaseCommand.ExecuteReader();

                if (databaseReader.Read())
                {
                    suppIementDto = rsToDto(databaseReader);
                }

            }

            catch (Exception exc)
            {
                // Any failure, including one raised by the helper calls, is logged with the full
                // exception text and rethrown as a plain Exception whose inner exception keeps the
                // original cause.
                logger.fatal("Exception in SupplementDaoSql().getAFFSupplementBySessionNbr():" + exc);
                throw new Exception("Exception in SupplementDaoSql().getAFFSupplementBySessionNbr():" + exc.Message, exc);

            }
            finally
            {
                // Cleanup runs on success and failure alike; each object is null-checked because
                // an exception may have been thrown before it was assigned.
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (databaseReader != null) { databaseReader.Close(); } 
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql().getAFFSupplementBySessionNbr()");

            return suppIementDto;
        }

        /// <summary>
        /// Uses the same query and parameter as getAFFSupplementBySessionNbr, but maps and collects
        /// every row, in the order the reader returns them. No matches give an empty list, never
        /// null.
        /// </summary>
        public List<SupplementDto> getAFFSupplementsBySessionNbr(int sessionNbr)
        {
            logger.debug("entering SupplementDaoSql().getAFFSupplementBySessionNbr()");

            SupplementDto suppIementDto = new SupplementDto();

            List<SupplementDto> suppIementList = new List<SupplementDto>();

            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;

            try
            {

                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, SQL_AFF_SUPPLEMENT);

                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "SESSION_NBR", sessionNbr);

                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();

                while (databaseReader.Read())
                {
                    suppIementDto = new SupplementDto();
                    suppIementDto = rsToDto(databaseReader);
                    suppIementList.Add(suppIementDto);   
                }
            }

            catch (Exception exc)
            {
                logger.fatal("Exception in SupplementDaoSql().getAFFSupplementBySessionNbr():" + exc);
                throw new Exception("Exception in SupplementDaoSql().getAFFSupplementBySessionNbr():" + exc.Message, exc);

            }
            finally
            {
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql().getAFFSupplementBySessionNbr()");

            return suppIementList;
        }

        /// <summary>
        /// Returns the invoice numbers that the SQL_SUP_FOR_THIRD_PARTY query yields for the
        /// invoices in invoice_nbr after the optional service-provider and account filters are
        /// added. The list holds one INVOICE_NBR for each row the query returns.
        /// </summary>
        public List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr)

        {
            logger.debug("entering SupplementDaoSql().IRPinvoicetAssociatedForUser()");

            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            List<int> invoices = new List<int>();

            try
            {
                // parameterCount tracks how many optional filters were appended so the parameter
                // array can be sized to match; an id of zero or less leaves its filter out.
                // Example: srvcPrvdrId 7 and accountNbr 0 add only the SRVC_PRVDR_ID clause,
                // giving one parameter.
                int parameterCount = 0;
                string parameterString = string.Empty;

                if (srvcPrvdrId > 0)
                {
                    parameterString += " AND FL.SRVC_PRVDR_ID = @SRVC_PRVDR_ID";
                    parameterCount++;
                }
                if (accountNbr > 0)
                {
                    parameterString += " AND FL.ACCOUNT_NBR = @ACCOUNT_NBR";
                    parameterCount++;
                }

                // The invoice numbers go through addQueryArray with the AND I.INVOICE_NBR prefix,
                // and the result is appended after the optional filters; they are not among the
                // bound parameters counted above. A null invoice_nbr makes ToArray throw, and the
                // catch below wraps that.
                string query = SQL_SUP_FOR_THIRD_PARTY + parameterString + _daoImpl.addQueryArray("AND I.INVOICE_NBR", invoice_nbr.ToArray(),true);
                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, query);

                // The array size is the number of filters appended above. With both ids positive,
                // two slots are created and filled in the order provider, then account; with
                // neither, the array is empty.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, parameterCount++);

                int i = 0;
                // These conditions must mirror the ones that built parameterString, so that every
                // parameter named in the SQL is bound and every slot in the array is filled.
                if (srvcPrvdrId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "SRVC_PRVDR_ID", srvcPrvdrId);
                }
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "ACCOUNT_NBR", accountNbr);
                }

                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();

                while (databaseReader.Read())
                {
                    // getIntValue reads the INVOICE_NBR column by name, so the query must return a
                    // column with that exact name.
                    invoices.Add(_daoImpl.getIntValue(databaseReader, "INVOICE_NBR"));
                }


            }

            catch (Exception exc)
            {
                logger.fatal("Exception in SupplementDaoSql().IRPinvoicetAssociatedForUser():" + exc);
                throw new Exception("Exception in SupplementDaoSql().IRPinvoicetAssociatedForUser():" + exc.Message, exc);

            }
            finally
            {
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql().IRPinvoicetAssociatedForUser()");

            return invoices;
        }


        /// <summary>
        /// Reports whether the account has any open supplement. It converts the first column of the
        /// first row from SQL_GET_OPEN_SUPP_LIST to int and tests whether it is above zero. An
        /// empty result leaves count at 0 and so gives false.
        /// </summary>
        public bool isOpenSupplementExist(int accountNo)
        {

            logger.debug("Entering SupplementDaoSql.isOpenSupplementExist()");
            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            int count = 0;
            // paraObj only serves to print the input in the fatal log entry when the query fails.
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("accountNo", accountNo);

            try
            {

                connectionSQL = _daoImpl.getDatabaseConnection();

                

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, SQL_GET_OPEN_SUPP_LIST);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, 1);
                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();
                if (databaseReader.Read())
                {
                    // Convert.ToInt32 accepts whatever boxed numeric type the provider returns for
                    // this column, for example a long or a decimal.
                    count = Convert.ToInt32(databaseReader[0]);
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Excepton SupplementDaoSql.isOpenSupplementExist()-Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception :" + exc.Message, exc);
                // Unlike most methods here, this one rethrows failures as DaoException, so callers
                // that catch only DaoException will see this method's errors.
                throw new DaoException("Exception : SupplementDaoSql.isOpenSupplementExist() : " + exc.Message, exc);
            }
            finally
            {
                if (databaseCommand != null) { databaseCommand.Cancel(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql.isOpenSupplementExist()");
            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a DataSet of supplements for one account within a fleet expiration-year range. An
        /// invoiceNo above zero narrows the search to that invoice and ignores fleetNo, flExpCCYY,
        /// flExpMM and supNo. Otherwise each of those four is added as a filter unless it is -1. A
        /// non-empty statuses adds a SUP_STAT_IND condition through addQueryArray, and the
        /// assembled clause is placed into the query text with String.Format.
        /// </summary>
        public DataSet GetSupplementForAccountNumber(short fromFleetExpCCYY, short toFleetExpCCYY, int accountNo, short fleetNo, short flExpCCYY, short flExpMM, short supNo, String[] statuses, int invoiceNo)
        {
            logger.debug("Entering into GetSupplementForAccountNumber");
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("fromFleetExpCCYY", fromFleetExpCCYY);
            paraObj.Add("toFleetExpCCYY", toFleetExpCCYY);
            paraObj.Add("accountNo", accountNo);
            paraObj.Add("fleetNo", fleetNo);
            paraObj.Add("flExpCCYY", flExpCCYY);
            paraObj.Add("flExpMM", flExpMM);
            paraObj.Add("supNo", supNo);
            String query = String.Empty;
            String whereClause = String.Empty;
            // Starts at 5 for the always-bound FROM_FL_EXP_CCYY, TO_FL_EXP_CCYY, ACCOUNT_NBR,
            // CURRENT_YEAR and CURRENT_MONTH, and grows by one for each optional filter. Example:
            // invoiceNo 0, fleetNo 3 and the other three at -1 give 6, with only the FL_NBR clause
            // added.
            int parameter = 5;
            int i = 0;
            DataSet resultHelper = new DataSet();
            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDbDataAdapter databaseAdpater = null;
            try
            {
                query = GET_SUPPLEMENT_FOR_ACCOUNT;
                

                // The invoice branch and the fleet branch exclude each other. The same if/else
                // shape is repeated when the parameters are filled, and the two must be changed
                // together.
                if (invoiceNo > 0)
                {
                    parameter++;
                    whereClause += " AND S.INVOICE_NBR = @INVOICE_NBR ";
                }
                else
                {
                    if (fleetNo != -1)
                    {
                        parameter++;
                        whereClause += " AND S.FL_NBR = @FL_NBR ";
                    }
                    if (flExpCCYY != -1)
                    {
                        parameter++;
                        whereClause += " AND S.FL_EXP_CCYY = @FL_EXP_CCYY ";
                    }
                    if (flExpMM != -1)
                    {
                        parameter++;
                        whereClause += " AND S.FL_EXP_MM = @FL_EXP_MM ";
                    }
                    if (supNo != -1)
                    {
                        parameter++;
                        whereClause += " AND S.SUP_NBR = @SUP_NBR ";
                    }
                }
                // A null statuses throws NullReferenceException here. Only DbException is caught,
                // so that exception reaches the caller unwrapped and is not logged.
                if(statuses.Length>0)
                {
                    whereClause += _daoImpl.addQueryArray(" AND S.SUP_STAT_IND ", statuses,true);
                }
                // GET_SUPPLEMENT_FOR_ACCOUNT must carry a {0} placeholder. The clause is put
                // there, and when nothing was added the placeholder is replaced with an empty
                // string.
                if (StringUtil.isNotBlank(whereClause))
                {
                    query = String.Format(query, whereClause);
                }
                else
                {
                    query = String.Format(query, String.Empty);
                }
                connectionSQL = _daoImpl.getDatabaseConnection();
                databaseAdpater = _daoImpl.CreateIDbDataAdapter();
                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, query);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, parameter);
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "FROM_FL_EXP_CCYY", fromFleetExpCCYY);
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "TO_FL_EXP_CCYY", toFleetExpCCYY);
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "ACCOUNT_NBR", accountNo);
                // The current year and month come from the local machine's date at call time, so
                // the same inputs can give different results on either side of a month boundary.
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "CURRENT_YEAR", DateTime.Today.Year);
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "CURRENT_MONTH", DateTime.Today.Month);
                // These are filled under the same conditions and in the same order as the clauses
                // were appended, so i ends equal to parameter and no slot is left unset.
                if (invoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "INVOICE_NBR", invoiceNo);
                }
                else
                {
                    if (fleetNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "FL_NBR", fleetNo);
                    }
                    if (flExpCCYY != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "FL_EXP_CCYY", flExpCCYY);
                    }
                    if (flExpMM != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "FL_EXP_MM", flExpMM);
                    }
                    if (supNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "SUP_NBR", supNo);
                    }
                }

                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseAdpater.SelectCommand = databaseCommand;
                // The adapter reads the whole result into resultHelper. Because resultHelper is
                // created before the try, a successful call never returns null.
                databaseAdpater.Fill(resultHelper);
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in SupplementDaoSql.GetSupplementForAccountNumber():" + exc);
                throw new DaoException("Exception in SupplementDaoSql.GetSupplementForAccountNumber():" + exc.Message, exc);
            }
            finally
            {
                // No reader is involved here because the adapter has already consumed the results,
                // so only the command and the connection need releasing.
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting from GetSupplementForAccountNumber");
            return resultHelper;
        }

        /// <summary>
        /// Fetches the first row of SQL_FETCH_SUPPLEMENT_FOR_MILEAGETYPE for an account, fleet and
        /// fleet expiration year, mapped through rsToDto. It returns null when no row matches,
        /// unlike getAFFSupplementBySessionNbr, which returns an empty DTO.
        /// </summary>
        public SupplementDto getLastActiveBaseSupplementDto(int accountnbr, int flnbr, int FleetExpCCYY)
        {
            logger.debug("entering SupplementDaoSql.getLastActiveBaseSupplementDto(int accountnbr,int flnbr)");
            SupplementDto suppDto = null;


            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("accountnbr", accountnbr);
            paraObj.Add("flnbr", flnbr);
            paraObj.Add("FleetExpCCYY", FleetExpCCYY);

            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, SQL_FETCH_SUPPLEMENT_FOR_MILEAGETYPE);
                // Three fixed slots are filled by index. The _IN suffixed names must match the
                // parameter names used in the SQL text.
                IDbDataParameter[] commandParameters =_daoImpl.CreateIDbDataParameter(databaseCommand,3);
                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR_IN", accountnbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_NBR_IN", flnbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[2], "FL_EXP_CCYY_IN", FleetExpCCYY);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();
    
                if (databaseReader.Read())
                {
                    suppDto = rsToDto(databaseReader);
                }
             }
            catch (Exception exc)
            {
                logger.fatal("Exception in  SupplementDaoSql.getLastActiveBaseSupplementDto(int accountnbr,int flnbr) -Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception @ " + exc);
                throw new Exception("Exception @ SupplementDaoSql.getLastActiveBaseSupplementDto(int accountnbr,int flnbr) @ " + exc.Message, exc);
            }

            finally
            {
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql.getLastActiveBaseSupplementDto(int accountnbr,int flnbr)");

            return suppDto;
        }

        /// <summary>
        /// Returns true when IS_FIRST_RENEWAL yields at least one row for the account and fleet.
        /// The row's values are never read, so only the presence of a row counts.
        /// </summary>
        public bool isRenewalExist(int accountNbr, short fltNbr)
        {
            logger.debug("Entering SupplementDaoSql.isRenewalExist()");
            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            bool isExist = false;

            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();
                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, IS_FIRST_RENEWAL);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, 2);
                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_NBR", fltNbr);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();
                if (databaseReader.Read())
                {
                        isExist = true;
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in SupplementDaoSql.isRenewalExist()@" + exc.Message, exc);
                throw new Exception("Exception in SupplementDaoSql.isRenewalExist()@" + exc.Message, exc);
            }
            finally
            {
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }
            logger.debug("Exiting SupplementDaoSql.isRenewalExist()");
            return isExist;
        }

        /// <summary>
        /// Fills a DataSet from GET_SUPPLEMENT_KEYED_BY_USER_PERMIT for a date window, binding only
        /// STARTDATE and ENDDATE as parameters.
        /// </summary>
        public DataSet generateSupplementKeyedByUSer_Permit(DateTime startDate, DateTime endDate, String fleetType)
        {
            logger.debug("entering SupplementDaoSql.generateSupplementKeyedByUSer_Permit()");

            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDbDataParameter[] commandParameters = null;

            DataSet resultHelper = new DataSet();
            IDbDataAdapter databaseAdpater = null;
            // There are two slots, one for each bound date.
            int parameter = 2;
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("STARTDATE", startDate);
            paraObj.Add("ENDDATE", endDate);
            paraObj.Add("CMV_FL_TYPE", fleetType);

            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();
                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, GET_SUPPLEMENT_KEYED_BY_USER_PERMIT);
                databaseAdpater = _daoImpl.CreateIDbDataAdapter();
                commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, parameter);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "STARTDATE", startDate);
                // ENDDATE is sent one day later than endDate, so an endDate at midnight is passed
                // as midnight of the following day. If the SQL compares with less-than, rows from
                // all of endDate's own day fall inside the window.
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "ENDDATE", endDate.AddDays(1));
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseAdpater.SelectCommand = databaseCommand;
                databaseAdpater.Fill(resultHelper);
            }
            catch (Exception exec)
            {
                logger.fatal("Exception in SupplementDaoSql.generateSupplementKeyedByUSer_Permit() -Data[" + SerializationUtil.GiveStringOfParas(paraObj).ToString() + "] Exception @ " + exec.Message, exec);
                throw new Exception("Exception @ SupplementDaoSql.generateSupplementKeyedByUSer_Permit() @ " + exec.Message, exec);
            }
            finally
            {
                // The exit message is logged in finally, so it is written even when the call fails
                // and the exception is being rethrown.
                logger.debug("exiting SupplementDaoSql.generateSupplementKeyedByUSer_Permit()");
                if (databaseCommand != null) { databaseCommand.Dispose(); }
                if (connectionSQL != null) { connectionSQL.Close(); }
            }

            return resultHelper;
        }

        /// <summary>
        /// Collects every supplement row that FETCH_SUPP_FOR_BATCH_MAIL_CRED returns for runDate,
        /// each mapped through rsToDto. No matches give an empty list.
        /// </summary>
        public List<SupplementDto> fetchSuppForBatchMailCredential(DateTime runDate)
        {
            logger.debug("Entering SupplementDaoSql.fetchSuppForBatchMailCredential()");


            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            SupplementDto supplIementDto = null;
            List<SupplementDto> supplIemenList = new List<SupplementDto>();
            int parameter = 1;
            String query = FETCH_SUPP_FOR_BATCH_MAIL_CRED;
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("RUN_DT", runDate);
            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, query);

                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, parameter);
                int i = 0;
                // RUN_DT is the only bound value, and runDate is passed unchanged, including its
                // time of day.
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "RUN_DT", runDate);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();

                while (databaseReader.Read())
                {
                    supplIementDto = new SupplementDto();
                    supplIementDto = rsToDto(databaseReader);
                    supplIemenList.Add(supplIementDto);
                }
            }

            catch (Exception exc)
            {
                logger.fatal("Excepton SupplementDaoSql.fetchSuppForBatchMailCredential() -Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception @ " + exc);
                throw new Exception("Exception @ SupplementDaoSql.fetchSuppForBatchMailCredential() @ " + exc.Message, exc);

            }
            finally
            {
                if (connectionSQL != null) { connectionSQL.Close(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }

            }
            logger.debug("exiting SupplementDaoSql.fetchSuppForBatchMailCredential()");

            return supplIemenList;
        }

        /// <summary>
        /// Follows the same flow as fetchSuppForBatchMailCredential but runs
        /// FETCH_SUPP_FOR_BATCH_MAIL_Invoice. It binds the same single RUN_DT parameter and returns
        /// an empty list when nothing matches.
        /// </summary>
        public List<SupplementDto> fetchSuppForBatchMailInvoice(DateTime runDate)
        {
            logger.debug("Entering SupplementDaoSql.fetchSuppForBatchMailInvoice()");


            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            SupplementDto supplIementDto = null;
            List<SupplementDto> supplIemenList = new List<SupplementDto>();
            int parameter = 1;
            String query = FETCH_SUPP_FOR_BATCH_MAIL_Invoice;
            Dictionary<String, object> paraObj = new Dictionary<String, object>();

            paraObj.Add("RUNDATE", runDate);
            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, query);

                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, parameter);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[i++], "RUN_DT", runDate);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();

                while (databaseReader.Read())
                {
                    supplIementDto = new SupplementDto();
                    supplIementDto = rsToDto(databaseReader);
                    supplIemenList.Add(supplIementDto);
                }
            }

            catch (Exception exc)
            {
                logger.fatal("Excepton SupplementDaoSql.fetchSuppForBatchMailInvoice() -Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception @ " + exc);
                throw new Exception("Exception @ SupplementDaoSql.fetchSuppForBatchMailInvoice() @ " + exc.Message, exc);

            }
            finally
            {
                if (connectionSQL != null) { connectionSQL.Close(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }

            }
            logger.debug("exiting SupplementDaoSql.fetchSuppForBatchMailInvoice()");

            return supplIemenList;
        }

        /// <summary>
        /// Maps every supplement whose invoice number appears in invoiceNbrs and additionally
        /// copies the WEB_USERID column onto each DTO's WebUserId.
        /// </summary>
        public List<SupplementDto> getSupplementsbyInvIdsOfExternlaUser(List<int> invoiceNbrs)
        {

            logger.debug("entering SupplementDaoSql.getSupplementsbyInvIdsOfExternlaUser");


            List<SupplementDto> suppsList = new List<SupplementDto>();


            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;

            

            Dictionary<String, object> paraObj = new Dictionary<String, object>();

            paraObj.Add("invoiceNbrs", invoiceNbrs);

            try
            {
                String query = SQL_FETCH_SUPPLEMENTS_FOR_INVOICE_NBRS;
                // The invoice numbers are written into the SQL text as an IN list produced by
                // getCommaSeparatedStringFromList rather than bound as parameters. For that reason
                // no parameter array is created for this command.
                query = query + " AND SUP.INVOICE_NBR in (" + StringUtil.getCommaSeparatedStringFromList(invoiceNbrs) + ") ";

                connectionSQL = _daoImpl.getDatabaseConnection();

                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, query);
                databaseReader = databaseCommand.ExecuteReader();
                while (databaseReader.Read())
                {
                    SupplementDto supp = rsToDto(databaseReader);
                    // getStringValue reads by column name, so the query must select WEB_USERID
                    // alongside the columns rsToDto reads.
                    supp.WebUserId = _daoImpl.getStringValue(databaseReader, "WEB_USERID");
                    suppsList.Add(supp);
                }

            }

            catch (Exception exc)
            {

                logger.fatal("Excepton SupplementDaoSql.fetchSuppForBatchMailInvoice() -Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception @ " + exc);
                throw new Exception("Exception @ SupplementDaoSql.fetchSuppForBatchMailInvoice() @ " + exc.Message, exc);

            }

            finally
            {

                if (connectionSQL != null) { connectionSQL.Close(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }

            }

            logger.debug("Exiting SupplementDaoSql.getSupplementsbyInvIdsOfExternlaUser");



            return suppsList;

        }


        /// <summary>
        /// Loads one supplement by account, fleet number, fleet expiration year and supplement
        /// number using SQL_FETCH_SUPPLEMENT_DETAIL. Only the first row is mapped, and null is
        /// returned when none matches.
        /// </summary>
        public SupplementDto searchSupplementsForKMTravel(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no)
        {
            logger.debug("entering SupplementDaoSql.searchSupplementsForKMTravel()");

            SupplementDto suppIementDto = null;
            IDbConnection connectionSQL = null;
            IDbCommand databaseCommand = null;
            IDataReader databaseReader = null;
            Dictionary<String, object> paraObj = new Dictionary<String, object>();
            paraObj.Add("account_nbr", account_nbr);
            paraObj.Add("fleet_no", fleet_no);
            paraObj.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            paraObj.Add("supp_no", supp_no);

            try
            {
                connectionSQL = _daoImpl.getDatabaseConnection();
                databaseCommand = _daoImpl.CreateIDbCommand(connectionSQL, SQL_FETCH_SUPPLEMENT_DETAIL);
                // Four fixed slots are filled by index. Their _IN suffixed names must match those
                // in SQL_FETCH_SUPPLEMENT_DETAIL, and the slot count must stay equal to the number
                // of Populate calls.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(databaseCommand, 4);
                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(commandParameters[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(commandParameters[3], "SUP_NBR_IN", supp_no);
                _daoImpl.AddRange(databaseCommand, commandParameters);
                databaseReader = databaseCommand.ExecuteReader();
                if (databaseReader.Read())
                {
                    suppIementDto = rsToDto(databaseReader);
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementsForKMTravel() -Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "] Exception @ " + exc);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementsForKMTravel() @ " + exc.Message, exc);
            }

            finally
            {
                if (connectionSQL != null) { connectionSQL.Close(); }
                if (databaseReader != null) { databaseReader.Close(); }
                if (databaseCommand != null) { databaseCommand.Dispose(); }
            }
            logger.debug("exiting SupplementDaoSql.searchSupplementsForKMTravel()");

            return suppIementDto;
        }
    }
}
