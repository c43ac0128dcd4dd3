/*
 * Reads and writes supplement rows for a permit data layer: two update methods, a paged search
 * with a matching count, and lookups by account, invoice number or queue ID. Each public method
 * opens its own connection with getDatabaseConnection, builds a command, binds DbParameters in the
 * order the SQL expects, and closes the connection in a finally block. Every public method logs
 * any failure together with its input data and rethrows it as a DaoException. getSupplementDs and
 * getSupplementDsForCount build the same join and the same optional filters in the same order, so
 * a caller can pair a page of rows with the total row count. Readers turn each row into an
 * ODSupplementDto through rsToDto.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
    {
        /// <summary>
        /// Fills cStmt with the full set of 63 named parameters taken from supplementDto, and is
        /// used by updatePermitSup with a null methodName. Parameters are created for every call,
        /// but they are filled and added to the command only when methodName is null; for any other
        /// value the command is left with no parameters. The parameter names must match the
        /// placeholders in the SQL text the command was built from, because binding is by name.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt,
            ODSupplementDto supplementDto)
        {
            // The count of 63 must equal the number of PopulateDBParameter calls below (indexes 0
            // to 62); adding a column means raising this number and adding the next index.
            DbParameter[] parameters = CreateDBParameter(cStmt, 63);

            // Only the null branch exists, so passing any non-null methodName adds nothing to
            // cStmt.
            if (methodName == null)
            {
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", supplementDto.getAccountNbr());
                PopulateDBParameter(parameters[1], "PERMIT_CD", supplementDto.getPermitCode());
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", supplementDto.getPermitYear());
                PopulateDBParameter(parameters[3], "SEQ_NBR", supplementDto.getSupplimentSeqNbr());
                PopulateDBParameter(parameters[4], "SUP_NBR", supplementDto.getSuppNbr());
                PopulateDBParameter(parameters[5], "SUP_TYPE_IND", supplementDto.getSuppTypeInd());
                PopulateDBParameter(parameters[6], "SUP_STAT_IND", supplementDto.getSuppStateInd());
                PopulateDBParameter(parameters[7], "STATUS_EFF_DT", supplementDto.getStatusEffDate());
                PopulateDBParameter(parameters[8], "SUP_EFF_DT", supplementDto.getSuppEffDate());
                PopulateDBParameter(parameters[9], "FINANCIAL_TRANS", supplementDto.getFinancialTrans());
                PopulateDBParameter(parameters[10], "SESSION_NBR", supplementDto.getSessionNbr());
                PopulateDBParameter(parameters[11], "BILL_DT", supplementDto.getBillDate());
                PopulateDBParameter(parameters[12], "INVOICE_NBR", supplementDto.getInvoiceNbr());
                PopulateDBParameter(parameters[13], "INVOICE_DT", supplementDto.getInvoiceD());
                PopulateDBParameter(parameters[14], "ADMIN_FEE_AMT", supplementDto.getAdminFeeAmount());
                PopulateDBParameter(parameters[15], "WAIVER_F", supplementDto.getWaiverF());
                PopulateDBParameter(parameters[16], "PAYMENT_MODE", supplementDto.getPaymentMode());
                PopulateDBParameter(parameters[17], "PAYMENT_DT", supplementDto.getPaymentD());
                PopulateDBParameter(parameters[18], "SHIPMENT_DT", supplementDto.getShipmentD());
                PopulateDBParameter(parameters[19], "DELIVERY_TYPE", supplementDto.getDeliveryType());
                PopulateDBParameter(parameters[20], "LPD_INSURANCE_F", supplementDto.getInsuranceF());
                PopulateDBParameter(parameters[21], "FINANCIAL_STATEMENT_F", supplementDto.getFinancialStatF());
                PopulateDBParameter(parameters[22], "TARIFF_F", supplementDto.TariffF);
                PopulateDBParameter(parameters[23], "MC_ID_REPORT_F", supplementDto.getReportF());
                PopulateDBParameter(parameters[24], "SAFETY_SELF_CERT_F", supplementDto.getSafetyCertF());
                PopulateDBParameter(parameters[25], "CREATE_TS", supplementDto.getCreateTS());
                PopulateDBParameter(parameters[26], "CREATE_USERID", supplementDto.getCreateUserId());
                PopulateDBParameter(parameters[27], "LD_UID", supplementDto.getLdUid());
                PopulateDBParameter(parameters[28], "ROUTE_UID", supplementDto.getRouteUid());
                PopulateDBParameter(parameters[29], "TRIP_PERMIT", supplementDto.getTripPermit());
                PopulateDBParameter(parameters[30], "PERMIT_COUNT", supplementDto.getPermitCount());
                PopulateDBParameter(parameters[31], "START_PERMIT_NBR", supplementDto.getStartPermitNbr());
                PopulateDBParameter(parameters[32], "END_PERMIT_NBR", supplementDto.getEndPermitNbr());
                PopulateDBParameter(parameters[33], "MCS_COMMENT", supplementDto.getMcsComment());
                PopulateDBParameter(parameters[34], "LAST_UPD_TS", supplementDto.getLastUpdTs());
                // LAST_UPD_USERID and the office, queue, delivery method, courier name, courier
                // account and pickup location fields go through PopulateDBParameterToUpper, so
                // they are bound in upper case; the courier phone fields and all other values are
                // bound as given.
                PopulateDBParameterToUpper(parameters[35], "LAST_UPD_USERID", supplementDto.getLastUpdUserId());
                PopulateDBParameterToUpper(parameters[36], "OFFICE_ID", supplementDto.OfficeId);
                // QueueId is turned into a string before being upper-cased, so this parameter is
                // always bound as text whatever type QueueId has.
                PopulateDBParameterToUpper(parameters[37], "QUEUE_ID", supplementDto.QueueId.ToString());
                PopulateDBParameterToUpper(parameters[38], "DELIVERY_METHOD", supplementDto.DeliveryMethod);
                PopulateDBParameterToUpper(parameters[39], "COURIER_N", supplementDto.CourierN);
                PopulateDBParameterToUpper(parameters[40], "COURIER_ACCT_NBR", supplementDto.CourierAcctNbr);
                PopulateDBParameter(parameters[41], "COURIER_PHONE", supplementDto.CourierPhone);
                PopulateDBParameter(parameters[42], "COURIER_PHONE_EXT", supplementDto.CourierPhoneExt);
                PopulateDBParameterToUpper(parameters[43], "PICKUP_LOCATION", supplementDto.PickupLocation);
                PopulateDBParameter(parameters[44], "PERMIT_SEQ_NBR", supplementDto.PermitDefSeqNbr);
                PopulateDBParameter(parameters[45], "APPLICATION_NBR", supplementDto.ApplicationNbr);
                PopulateDBParameter(parameters[46], "INDVIDUAL_FEE", supplementDto.IndividualFee);
                PopulateDBParameter(parameters[47], "PERMIT_NBR", supplementDto.PermitNbr);
                PopulateDBParameter(parameters[48], "GENSVC_PERMIT_NAME", supplementDto.GenSvcPermitName);
                PopulateDBParameter(parameters[49], "FLEET_PERMIT_F", supplementDto.FleetPermitF);
                PopulateDBParameter(parameters[50], "REFS_AN_PERMIT_NBR", supplementDto.RefsAnPermitNbr);
                PopulateDBParameter(parameters[51], "TOW_TRUCK_CERTIFICATE_PATH", supplementDto.TowTruckCertificatePath);
                PopulateDBParameter(parameters[52], "PERMIT_MM", supplementDto.PermitMm);
                PopulateDBParameter(parameters[53], "AUTH_MVNT_E", supplementDto.AuthMvmtE);
                PopulateDBParameter(parameters[54], "AUTH_MVNT_F", supplementDto.AuthMvmtF);
                PopulateDBParameter(parameters[55], "HOLD_START_DATE", supplementDto.HoldStartDate);
                PopulateDBParameter(parameters[56], "HOLD_END_DATE", supplementDto.HoldEndDate);
                PopulateDBParameter(parameters[57], "DELIVERY_TYPE_VALUE", supplementDto.DeliveryTypeValue);
                PopulateDBParameter(parameters[58], "SRVC_PROVIDER_CAN", supplementDto.SrvcProviderCan);
                PopulateDBParameter(parameters[59], "NO_OF_LOADS", supplementDto.NoOfLoads);
                PopulateDBParameter(parameters[60], "FARM_PLATE_NBR", supplementDto.FarmPlateNbr);
                PopulateDBParameter(parameters[61], "PRV_NBR_PUR_PERMIT", supplementDto.PreviousNbrOfPermitPurchased);
                PopulateDBParameter(parameters[62], "NO_ACTIVE_PERMITS_PRV_YEAR", supplementDto.NoOfActivePermitsCreatedInPrevYear);

                // The parameters are attached in one AddRange call only after every slot is
                // filled, so the command never holds a half-built parameter list.
                cStmt.Parameters.AddRange(parameters);
            }
        }


        /// <summary>
        /// Updates a narrow set of supplement columns (LD_UID, audit fields, comment and PERMIT_MM)
        /// for the row keyed by account, permit code, year, sequence and supplement number, using
        /// the SQL_UPDATE_PERMIT_ODOW_SUPP statement.
        /// </summary>
        public void updatePermitODOWSup(ODSupplementDto odSuppDto)
        {
            logger.debug(@"Entering ODSupplementDaoSql.updatePermitODOWSup()");
            DbConnection con = null;
            DbCommand cStmt = null;

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, SQL_UPDATE_PERMIT_ODOW_SUPP);
                // Ten parameters, matching the ten PopulateDBParameter calls that follow; the key
                // fields come first, then the updated values.
                DbParameter[] parameters = CreateDBParameter(cStmt, 10);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", odSuppDto.getAccountNbr());
                PopulateDBParameter(parameters[1], "PERMIT_CD", odSuppDto.getPermitCode());
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", odSuppDto.getPermitYear());
                PopulateDBParameter(parameters[3], "SEQ_NBR", odSuppDto.getSupplimentSeqNbr());
                PopulateDBParameter(parameters[4], "SUP_NBR", odSuppDto.getSuppNbr());
                PopulateDBParameter(parameters[5], "LD_UID", odSuppDto.getLdUid());
                PopulateDBParameter(parameters[6], "LAST_UPD_TS", odSuppDto.getLastUpdTs());
                // ToUpper is called directly on the user ID, so a null user ID raises a
                // NullReferenceException, which the catch below logs and wraps as a DaoException.
                PopulateDBParameter(parameters[7], "LAST_UPD_USERID", odSuppDto.getLastUpdUserId().ToUpper());
                PopulateDBParameter(parameters[8], "MCS_COMMENT", odSuppDto.getMcsComment());
                PopulateDBParameter(parameters[9], "PERMIT_MM", odSuppDto.PermitMm);
                cStmt.Parameters.AddRange(parameters);
                // ExecuteNonQuery's affected-row count is ignored, so an update that matches no
                // row ends without an error.
                cStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // StringUtil.InvokeMethods(odSuppDto) is used to put the DTO's data into the fatal
                // log entry before the exception is wrapped.
                logger.fatal("Excepton ODSupplementDaoSql.updatePermitODOWSup()-Data["
                    + StringUtil.InvokeMethods(odSuppDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.updatePermitODOWSup() : "
                    + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure: the command is cancelled and the connection
                // closed even when the catch has rethrown. The exit debug line below is reached
                // only on success.
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.updatePermitODOWSup()");

        }

        /// <summary>
        /// Updates the whole supplement row with SQL_UPDATE_PERMIT_SUP, binding all 63 columns
        /// through setStatement.
        /// </summary>
        public void updatePermitSup(ODSupplementDto supplementDto)
        {
            logger.debug(@"Entering ODSupplementDaoSql.updatePermitSup()");
            DbConnection con = null;
            DbCommand cStmt = null;

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, SQL_UPDATE_PERMIT_SUP);
                // A null methodName is what makes setStatement fill and attach its parameters;
                // without it the update would run with no parameters bound.
                setStatement(null, cStmt, supplementDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.updatePermitSup()-Data["
                    + StringUtil.InvokeMethods(supplementDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.updatePermitSup() : "
                    + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.updatePermitSup()");
        }

        /// <summary>
        /// Gets the supplement ds.
        /// </summary>
        /// <param name="accountno">The accountno.</param>
        /// <param name="permitcode">The permitcode.</param>
        /// <param name="suppno">The suppno.</param>
        /// <param name="invoiceno">The invoiceno.</param>
        /// <param name="tin">The tin.</param>
        /// <param name="usdotno">The usdotno.</param>
        /// <param name="regName">Name of the reg.</param>
        /// <param name="vehStatus">The veh status.</param>
        /// <returns>DataSet</returns>
        public DataSet getSupplementDs(int accountno, string permitcode, short suppno, int invoiceno, int tin, int usdotno, string regName,
                                        string sortexpression, SortDirection direction, int pagesize, int pageindex, string vehStatus)
        {
            // Returns one page of supplement search results joined with client, ODOW permit and
            // business-client rows. Each int or short filter set to -1 and each blank string
            // filter is left out of the WHERE clause. The sort expression, sort direction and
            // paging values are not put in inputMap, so they do not appear in the failure log.
            logger.debug(@"Entering in ODSupplementDaoSql.getSupplementDs()");

            //input values are stored in the input map for logging on exceptions
            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("accountno", accountno);
            inputMap.Add("permitcode", permitcode);
            inputMap.Add("suppno", suppno);
            inputMap.Add("invoiceno", invoiceno);
            inputMap.Add("tin", tin);
            inputMap.Add("usdotno", usdotno);
            inputMap.Add("regName", regName);
            inputMap.Add("vehStatus", vehStatus);

            DbConnection con = null;
            DbCommand cStmt = null;
            DataSet suppDs = new DataSet();

            // Any direction other than SortDirection.Ascending sorts descending.
            string strOrder = direction == SortDirection.Ascending ? "ASC" : "DESC";

            // Picks the table alias for the sort column: PERMIT_NBR sorts on the ODOW permit table
            // (C), BUS_NAME on the business-client table (BC), and any other column on the
            // supplement table (A). Example: "SUP_NBR" becomes A followed by the provider-quoted
            // identifier. This runs before the try block, so a null sortexpression raises a
            // NullReferenceException to the caller instead of a DaoException.
            if (sortexpression.Equals("PERMIT_NBR"))
            {
                sortexpression = "C." + quoteSortColumn(sortexpression);
            }

            else if (sortexpression.Equals("BUS_NAME"))
            {
                sortexpression = "BC." + quoteSortColumn(sortexpression);
            }
            else
            {
                sortexpression = "A." + quoteSortColumn(sortexpression);
            }

            try
            {
                // Opens a common table expression that numbers every matching row with ROW_NUMBER
                // in the requested order; the page is cut from these Row numbers at the end, so
                // the ORDER BY here decides which rows land on which page.
                string WITH_START_BLOCK = " WITH TempEntries AS"

                            + " (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + strOrder + " ) Row"
                            + " , A.ACCOUNT_NBR,A.SUP_TYPE_IND,A.SUP_STAT_IND,A.SUP_NBR,BC.BUS_NAME,"
                            + " A.PERMIT_CD,A.PERMIT_CCYY,A.SEQ_NBR, C.PERMIT_NBR , A.PERMIT_MM ";

                // The join keeps, for each account, only the business-client row with the highest
                // BUS_UID and the client row with the highest ACCOUNT_UID, so an account with
                // several such rows still yields one result row per supplement. The same block is
                // repeated in getSupplementDsForCount, so the two must change together for counts
                // to match pages.
                string FROM_BLOCK = " FROM coo.MCS_PERMIT_ODOW_SUP A,coo.MCS_PERMIT_CLIENT B,coo.MCS_PERMIT_ODOW C, coo.MCS_PERMIT_BUS_CLIENT BC "

                            + " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " //join
                            + " AND C.ACCOUNT_NBR = A.ACCOUNT_NBR"
                            + " AND C.PERMIT_CD = A.PERMIT_CD "
                            + " AND C.PERMIT_CCYY = A.PERMIT_CCYY"
                            + " AND C.PERMIT_MM = A.PERMIT_MM "
                            + " AND C.SEQ_NBR = A.SEQ_NBR "
                            + " AND BC.ACCOUNT_NBR = B.ACCOUNT_NBR "

                            + " AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR)"
                            + " AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT "
                                                    + " WHERE ACCOUNT_NBR = B.ACCOUNT_NBR)";


                // bindPosition walks the parameter array while values are filled; whereBindCount
                // counts the optional filters added to the SQL so the array can be sized before
                // binding.
                int bindPosition = 0;
                int whereBindCount = 0;

                DbDataAdapter db = null;

                //DBConnection
                con = getDatabaseConnection();
                // The data adapter comes from the provider factory named by getProviderName, so
                // the same code works with whichever ADO.NET provider is configured.
                db = DbProviderFactories.GetFactory(this.getProviderName()).CreateDataAdapter();

                // Each optional filter below is appended to FROM_BLOCK through ConcateSqlQueryUtil
                // and counted. The order here is account, permit code, status, supplement number,
                // invoice, TIN, USDOT and business name, and it must stay the same as the binding
                // order further down.
                if (accountno != -1)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "A.ACCOUNT_NBR = @ACCOUNT_NBR");
                    whereBindCount++;
                }
                if (StringUtil.isNotBlank(permitcode))
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "A.PERMIT_CD = @PERMIT_CD");
                    whereBindCount++;
                }
                if (StringUtil.isNotBlank(vehStatus))
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "A.SUP_STAT_IND = @SUP_STAT_IND");
                    whereBindCount++;
                }
                if (suppno != -1)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "A.SUP_NBR = @SUP_NBR");
                    whereBindCount++;
                }

                if (invoiceno != -1)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "A.INVOICE_NBR = @INVOICE_NBR");
                    whereBindCount++;
                }
                if (tin != -1)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "B.TIN = @TIN");
                    whereBindCount++;
                }
                if (usdotno != -1)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "B.USDOT_NBR = @USDOT_NBR");
                    whereBindCount++;
                }
                // regName is filtered only when it is both non-blank and non-null; it is then
                // matched with LIKE so that it acts as a prefix search.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    FROM_BLOCK = ConcateSqlQueryUtil
                        .concateSqlQuery(FROM_BLOCK, "BC.BUS_NAME LIKE @BUS_NAME");
                    whereBindCount++;
                }

                // Cuts one page out of the numbered rows: Row between (PageIndex - 1) * PageSize +
                // 1 and PageIndex * PageSize. Example: pageindex 3 and pagesize 10 give rows 21 to
                // 30. pageindex is therefore 1-based; with pageindex 0 the range is -9 to 0, which
                // matches no rows.
                string WITH_END_BLOCK = @" )"
                    + "SELECT * "
                    + " FROM TempEntries"
                + " WHERE Row between"
                         + " (@PageIndex - 1) * @PageSize"
                       + " + 1 and @PageIndex * @PageSize; ";

                // The final statement is the numbering CTE, the join with its filters, and the
                // paging select, joined in that order.
                string sql = WITH_START_BLOCK + FROM_BLOCK + WITH_END_BLOCK;

                cStmt = CreateDBCommand(con, sql);
                // Two slots beyond the filter count hold PageIndex and PageSize, which are always
                // bound last.
                DbParameter[] parameters = CreateDBParameter(cStmt, whereBindCount + 2);


                // The same conditions as above decide which values are bound, so every placeholder
                // added to the SQL gets exactly one parameter and the array is filled to its end.
                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "ACCOUNT_NBR", accountno);
                }
                if (StringUtil.isNotBlank(permitcode))
                {
                    PopulateDBParameter(parameters[bindPosition++], "PERMIT_CD", permitcode);
                }
                if (StringUtil.isNotBlank(vehStatus))
                {
                    PopulateDBParameter(parameters[bindPosition++], "SUP_STAT_IND", vehStatus);
                }

                if (suppno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "SUP_NBR", suppno);
                }

                if (invoiceno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "INVOICE_NBR", invoiceno);
                }

                if (tin != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "TIN", tin);
                }

                if (usdotno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "USDOT_NBR", usdotno);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    // A % is appended to the name, so "ACME" matches every business name starting
                    // with ACME.
                    PopulateDBParameter(parameters[bindPosition++], "BUS_NAME", regName + "%");
                }

                // The paging values are bound after the filters, so they fill the last two slots
                // of the array.
                PopulateDBParameter(parameters[bindPosition++], "PageIndex", pageindex);
                PopulateDBParameter(parameters[bindPosition++], "PageSize", pagesize);

                // The parameters are added after SelectCommand is set; both must be in place
                // before Fill runs the query.
                db.SelectCommand = cStmt;
                cStmt.Parameters.AddRange(parameters);
                // Fill opens the connection itself if needed and loads the page into a new table
                // of suppDs; with no matching rows the DataSet still gets an empty table.
                db.Fill(suppDs);
            }

            catch (DbException ex)
            {
                // Database errors and all other errors are logged with the same input map and
                // wrapped the same way; only the log text differs.
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementDs() -Data[" +
                             StringUtil.GiveStringOfParas(inputMap) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDs() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODSupplementDaoSql.getSupplementDs()-Data["
                    + StringUtil.GiveStringOfParas(inputMap) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDs() : " + ex.Message, ex);
            }
            finally
            {
                //cleaning resources
                if (con != null && con.State != ConnectionState.Closed)
                {
                    // The connection is closed only if it is not already closed, which also covers
                    // the case where Fill closed a connection it had opened itself.
                    con.Close();
                }
            }
            logger.debug("Ending in ODSupplementDaoSql.getSupplementDs() ");

            // On success the caller receives the DataSet built here; on failure a DaoException is
            // thrown instead and nothing is returned.
            return (suppDs);
        }

        /// <summary>
        /// Quotes a column name with the provider's command builder, so the sort column enters the
        /// ORDER BY as a quoted identifier rather than as raw text; the builder is disposed after
        /// each call.
        /// </summary>
        private string quoteSortColumn(string column)
        {
            using (DbCommandBuilder builder = DbProviderFactories.GetFactory(this.getProviderName()).CreateCommandBuilder())
            {
                return builder.QuoteIdentifier(column);
            }
        }

        /// <summary>
        /// Gets the supplement ds for count.
        /// </summary>
        /// <param name="accountno">The accountno.</param>
        /// <param name="permitcode">The permitcode.</param>
        /// <param name="suppno">The suppno.</param>
        /// <param name="invoiceno">The invoiceno.</param>
        /// <param name="tin">The tin.</param>
        /// <param name="usdotno">The usdotno.</param>
        /// <param name="regName">Name of the reg.</param>
        /// <param name="vehStatus">The veh status.</param>
        /// <returns>int</returns>
        public int getSupplementDsForCount(int accountno, string permitcode, short suppno, int invoiceno, int tin, int usdotno, string regName, string vehStatus)
        {
            // Counts the rows the matching getSupplementDs search would return over all pages,
            // using the same join and the same -1 or blank rules for skipping filters, so paging
            // controls can work out the number of pages.
            logger.debug(@"Entering in ODSupplementDaoSql.getSupplementDsForCount()");

            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("accountno", accountno);
            inputMap.Add("permitcode", permitcode);
            inputMap.Add("suppno", suppno);
            inputMap.Add("invoiceno", invoiceno);
            inputMap.Add("tin", tin);
            inputMap.Add("usdotno", usdotno);
            inputMap.Add("regName", regName);
            inputMap.Add("vehStatus", vehStatus);


            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            int recordCount = 0;

            // The count query is wrapped in parentheses, and the closing bracket is added only
            // after the filters have been appended to bindParams.
            StringBuilder sql = new StringBuilder("(SELECT COUNT (*) AS RecordCount ");
            // bindParams holds the FROM and WHERE text and grows with each filter; it is kept
            // separate from the SELECT so that the filters can be appended before the closing
            // bracket.
            StringBuilder bindParams = new StringBuilder(" FROM coo.MCS_PERMIT_ODOW_SUP A,coo.MCS_PERMIT_CLIENT B,coo.MCS_PERMIT_ODOW C, coo.MCS_PERMIT_BUS_CLIENT BC " +
                                                            " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " //join
                                                            + " AND C.ACCOUNT_NBR = A.ACCOUNT_NBR"
                                                            + " AND C.PERMIT_CD = A.PERMIT_CD "
                                                            + " AND C.PERMIT_CCYY = A.PERMIT_CCYY"
                                                            + " AND C.PERMIT_MM = A.PERMIT_MM "
                                                            + " AND C.SEQ_NBR = A.SEQ_NBR "
                                                            + " AND BC.ACCOUNT_NBR = B.ACCOUNT_NBR "

                                                            + " AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR)"
                                                            + " AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT "
                                                            + " WHERE ACCOUNT_NBR = B.ACCOUNT_NBR)");

            try
            {
                //DBConnection
                con = getDatabaseConnection();

                // bindCount gives the parameter array size; unlike the paged search there are no
                // paging slots, so it equals the number of filters used.
                int bindCount = 0;

                if (accountno != -1)
                {
                    bindParams.Append(" AND A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    bindCount++;
                }
                if (StringUtil.isNotBlank(permitcode))
                {
                    bindParams.Append(" AND A.PERMIT_CD = @PERMIT_CD ");
                    bindCount++;
                }
                if (StringUtil.isNotBlank(vehStatus))
                {
                    bindParams.Append("AND A.SUP_STAT_IND = @SUP_STAT_IND ");
                    bindCount++;
                }

                if (suppno != -1)
                {
                    bindParams.Append(" AND A.SUP_NBR = @SUP_NBR ");
                    bindCount++;
                }

                if (invoiceno != -1)
                {
                    bindParams.Append(" AND A.INVOICE_NBR = @INVOICE_NBR ");
                    bindCount++;
                }
                if (tin != -1)
                {
                    bindParams.Append(" AND B.TIN = @TIN ");
                    bindCount++;
                }
                if (usdotno != -1)
                {
                    bindParams.Append(" AND B.USDOT_NBR = @USDOT_NBR ");
                    bindCount++;
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    bindParams.Append(" AND BC.BUS_NAME LIKE @BUS_NAME ");
                    bindCount++;
                }

                // The filters, the WHERE text and the closing bracket are appended to the SELECT
                // only once all filters are known.
                sql.Append(bindParams + ")");
                cStmt = CreateDBCommand(con, sql.ToString());
                // When every filter is skipped the array is empty and the query counts all joined
                // rows.
                DbParameter[] parameters = CreateDBParameter(cStmt, bindCount);

                // Values are bound in the same filter order used to build the SQL, so each slot
                // holds the value for its placeholder.
                int bindPosition = 0;
                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "ACCOUNT_NBR", accountno);
                }
                if (StringUtil.isNotBlank(permitcode))
                {
                    PopulateDBParameter(parameters[bindPosition++], "PERMIT_CD", permitcode);
                }
                if (StringUtil.isNotBlank(vehStatus))
                {
                    PopulateDBParameter(parameters[bindPosition++], "SUP_STAT_IND", vehStatus);
                }

                if (suppno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "SUP_NBR", suppno);
                }

                if (invoiceno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "INVOICE_NBR", invoiceno);
                }

                if (tin != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "TIN", tin);
                }

                if (usdotno != -1)
                {
                    PopulateDBParameter(parameters[bindPosition++], "USDOT_NBR", usdotno);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    PopulateDBParameter(parameters[bindPosition++], "BUS_NAME", regName + "%");
                }
                cStmt.Parameters.AddRange(parameters);
                // The query returns one row whose RecordCount column holds the total.
                dr = cStmt.ExecuteReader();

                while (dr.Read())
                {
                    // A DBNull count is read as 0; if no row comes back at all, recordCount keeps
                    // its starting value of 0.
                    recordCount = (dr["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementDsForCount() -Data[" +
                             StringUtil.GiveStringOfParas(inputMap) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDsForCount() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementDsForCount() -Data[" +
                             StringUtil.GiveStringOfParas(inputMap) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDsForCount() : " + ex.Message, ex);
            }
            finally
            {
                //cleaning resources
                if (con != null && con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
            }

            // This method has no exit debug line; a failure reaches the caller as a DaoException
            // rather than as a count.
            return (recordCount);
        }

        /**
         * for M Bills 
         * @param accountno
         * @return ODSupplementDto[] 
         * @throws DaoException
         */

        public ODSupplementDto[] getSupplementForMonthlyBill(int accountno)
        {
            // Loads every supplement row that SQL_GET_SUPP_MONTHLYBILL returns for one account, in
            // the order the query gives them.
            logger.debug(@"Entering ODSupplementDaoSql.getSupplementForMonthlyBill()");

            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            ODSupplementDto supplementDto = null;
            // Rows are collected in an ArrayList because their number is not known until the
            // reader is done.
            ArrayList supplementDtoList = new ArrayList();
            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("accountno", accountno);

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, SQL_GET_SUPP_MONTHLYBILL);
                // The single ACCOUNT_NBR parameter is the only input to the statement.
                DbParameter[] parameters = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountno);
                cStmt.Parameters.AddRange(parameters);
                dr = cStmt.ExecuteReader();

                // Each row becomes its own DTO through rsToDto, so the result holds one element
                // per row.
                while (dr.Read())
                {
                    supplementDto = rsToDto(dr);
                    supplementDtoList.Add(supplementDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getSupplementForMonthlyBill()-Data["
                                + StringUtil.GiveStringOfParas(inputMap) + "] Exception :"
                                + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementForMonthlyBill() : "
                    + ex.Message, ex);
            }
            finally
            {
                // Cancelling the command before closing the connection lets the close go ahead
                // even if the reader was not read to the end.
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            // TrimToSize drops unused capacity before the list is copied out.
            supplementDtoList.TrimToSize();
            logger.debug("Exiting ODSupplementDaoSql.getSupplementForMonthlyBill()");
            // ToArray with the DTO type gives a typed array; an account with no matching rows
            // yields an empty array, not null.
            return (ODSupplementDto[])supplementDtoList.ToArray(typeof(ODSupplementDto));
        }

        /**
        * for M Bills  Inquiry
        * @param accountno
        * @return ODSupplementDto[] 
        * @throws DaoException
        */

        public ODSupplementDto[] getSupplementForMonthlyBillInquiry(int accountno)
        {
            // Works the same way as getSupplementForMonthlyBill but runs
            // SQL_GET_SUPP_MONTHLYBILLINQUIRY, returning one DTO per row for the account.
            logger.debug(@"Entering ODSupplementDaoSql.getSupplementForMonthlyBillInquiry()");

            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            ODSupplementDto supplementDto = null;
            ArrayList supplementDtoList = new ArrayList();
            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("accountno", accountno);

            try
            {
                con = getDatabaseConnection();
                // Only the SQL constant differs from the monthly bill lookup; parameters, mapping
                // and cleanup are the same.
                cStmt = CreateDBCommand(con, SQL_GET_SUPP_MONTHLYBILLINQUIRY);
                DbParameter[] parameters = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountno);
                cStmt.Parameters.AddRange(parameters);
                dr = cStmt.ExecuteReader();

                // Every row returned is mapped and kept in reader order.
                while (dr.Read())
                {
                    supplementDto = rsToDto(dr);
                    supplementDtoList.Add(supplementDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getSupplementForMonthlyBillInquiry()-Data["
                                + StringUtil.GiveStringOfParas(inputMap) + "] Exception :"
                                + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementForMonthlyBillInquiry() : "
                    + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            supplementDtoList.TrimToSize();
            logger.debug("Exiting ODSupplementDaoSql.getSupplementForMonthlyBillInquiry()");
            // As in the monthly bill lookup, no rows give an empty array.
            return (ODSupplementDto[])supplementDtoList.ToArray(typeof(ODSupplementDto));
        }

        /// <summary>
        /// Gets the supplemet details.
        /// </summary>
        /// <param name="invoiceNbr">The invoice NBR.</param>
        /// <returns>ODSupplementDto</returns>
        public ODSupplementDto getSupplemetDetails(int invoiceNbr)
        {
            // Returns the supplement for one invoice number, or null when no row matches.
            logger.debug(@"Entering ODSupplementDaoSql.getSupplemetDetails()");

            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            ODSupplementDto supplementDto = null;
            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("invoiceNbr", invoiceNbr);

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, GET_SUPPLEMENT_DETAILS);
                DbParameter[] parameters = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(parameters[0], "INVOICE_NBR", invoiceNbr);
                cStmt.Parameters.AddRange(parameters);
                dr = cStmt.ExecuteReader();

                // Only the first row is read; any further rows for the same invoice number are
                // ignored.
                if (dr.Read())
                {
                    supplementDto = new ODSupplementDto();
                    supplementDto = rsToDto(dr);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getSupplemetDetails()-Data["
                    + StringUtil.GiveStringOfParas(inputMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplemetDetails() : " + ex.Message, ex);
            }
            finally
            {
                // Here the reader is closed before the command is cancelled and the connection
                // closed, in that order.
                if (dr != null) dr.Close();
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.getSupplemetDetails()");
            // supplementDto is still null if the query returned no rows, so callers must check for
            // null.
            return (supplementDto);
        }

        /// <summary>
        /// Gets the supplemet details by queue id.
        /// </summary>
        /// <param name="accountNbr">The account NBR.</param>
        /// <param name="queueID">The queue ID.</param>
        /// <returns>ODSupplementDto</returns>
        public ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueID)
        {
            // Returns the supplement for an account and queue ID pair, or null when no row
            // matches.
            logger.debug(@"Entering ODSupplementDaoSql.getSupplemetDetailsByQueueId()");

            DbConnection con = null;
            DbCommand cStmt = null;
            DbDataReader dr = null;
            ODSupplementDto supplementDto = null;
            Dictionary<string, object> inputMap = new Dictionary<string, object>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("queueID", queueID);

            try
            {
                con = getDatabaseConnection();
                cStmt = CreateDBCommand(con, GET_SUPPLEMENT_DETAILS_BY_QUEUEID);
                DbParameter[] parameters = CreateDBParameter(cStmt, 2);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(parameters[1], "QUEUE_ID", queueID);
                cStmt.Parameters.AddRange(parameters);
                dr = cStmt.ExecuteReader();

                // Each row replaces the previous result, so when several rows match, the last one
                // read is returned. Example: with three matching rows, the DTO built from the
                // third is kept.
                while (dr.Read())
                {
                    supplementDto = new ODSupplementDto();
                    supplementDto = rsToDto(dr);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getSupplemetDetailsByQueueId()-Data["
                    + StringUtil.GiveStringOfParas(inputMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplemetDetailsByQueueId() : " +
                    ex.Message, ex);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cStmt != null) cStmt.Cancel();
                if (con != null) con.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.getSupplemetDetailsByQueueId()");
            // Null here means no row matched; errors arrive as a DaoException instead.
            return (supplementDto);
        }
    }
}
