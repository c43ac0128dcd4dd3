/*
 * Reads fuel-tax returns, fuel-type records and audit schedules from the database for dashboard
 * screens and returns them as DTO arrays or DataSets. Each public method opens a connection
 * through _daoImpl, builds a parameterised command, and either reads rows one by one or fills a
 * DataSet through a data adapter. The row mappers FillDtoFromReader and rsToDto1 turn reader rows
 * into DTOs and are called once per row inside the read loops. Two query builders append filter
 * clauses to a base SQL text and count the @ placeholders as they go, so that exactly that many
 * parameters are created. Each method closes its connection in a finally block, so no connection
 * outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {

        /// <summary>
        /// Maps the current row of an open reader to a new IfTaxReturnDto, reading each column by
        /// name, so the query behind the reader must return every column named here. The key
        /// columns up to AMENDMENT_NBR, and SESSION_NBR and FINANCIAL_TRANS, are converted without
        /// a DBNull check, so a null in any of them makes Convert throw. Nullable columns fall back
        /// to "", 0 or DateTime.MinValue. The reader is only read, never advanced, so the caller
        /// owns Read and disposal.
        /// </summary>
        protected IfTaxReturnDto FillDtoFromReader(IDataReader read)
        {
            IfTaxReturnDto taxRet = new IfTaxReturnDto();
            taxRet.Can = Convert.ToInt32(read["CAN"]);
            // FleetNo is a short, so a fleet number outside the Int16 range throws
            // OverflowException here rather than being truncated.
            taxRet.FleetNo = Convert.ToInt16(read["FL_NBR"]);
            taxRet.ReturnYear = Convert.ToInt32(read["RETURN_YEAR"]);
            taxRet.ReturnQtr = Convert.ToInt32(read["RETURN_QTR"]);
            taxRet.FuelType = Convert.ToString(read["FUEL_TYPE"]);
            taxRet.AmendNbr = Convert.ToInt32(read["AMENDMENT_NBR"]);
            taxRet.ReturnType = read["RETURN_TYPE_IND"] == DBNull.Value ? "" : Convert.ToString(read["RETURN_TYPE_IND"]);
            taxRet.SessionNbr = Convert.ToInt32(read["SESSION_NBR"]);
            taxRet.FinancialTrans = Convert.ToInt32(read["FINANCIAL_TRANS"]);
            taxRet.ReturnStatus = read["RETURN_STATUS"] == DBNull.Value ? "" : Convert.ToString(read["RETURN_STATUS"]);
            taxRet.EstimatedF = read["ESTIMATED_F"] == DBNull.Value ? "" : Convert.ToString(read["ESTIMATED_F"]);
            taxRet.NoOperationF = read["NO_OPERATION_F"] == DBNull.Value ? "" : Convert.ToString(read["NO_OPERATION_F"]);
            taxRet.ErrorCd = read["ERROR_CD"] == DBNull.Value ? "" : Convert.ToString(read["ERROR_CD"]);
            taxRet.TotalMiles = read["TOTAL_MILES"] == DBNull.Value ? 0 : Convert.ToInt32(read["TOTAL_MILES"]);
            taxRet.TotalIftaMiles = read["TOTAL_IFTA_MILES"] == DBNull.Value ? 0 : Convert.ToInt32(read["TOTAL_IFTA_MILES"]);
            taxRet.TotalNonIftaMiles = read["TOTAL_NON_IFTA_MILES"] == DBNull.Value ? 0 : Convert.ToInt32(read["TOTAL_NON_IFTA_MILES"]);
            taxRet.TotalGallons = read["TOTAL_GALLONS"] == DBNull.Value ? 0 : Convert.ToInt32(read["TOTAL_GALLONS"]);
            taxRet.MpgFactor = read["MPG_FACTOR"] == DBNull.Value ? 0 : Convert.ToDecimal(read["MPG_FACTOR"]);
            taxRet.PostMarkDt = read["POST_MARK_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["POST_MARK_DT"]);
            taxRet.FiledDt = read["FILED_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["FILED_DT"]);
            taxRet.ProcessedDt = read["PROCESSED_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["PROCESSED_DT"]);
            taxRet.LastPaidDt = read["LAST_PAID_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["LAST_PAID_DT"]);
            taxRet.LastCalcDt = read["LAST_CALC_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["LAST_CALC_DT"]);
            taxRet.InvoiceNo = read["INVOICE_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(read["INVOICE_NBR"]);
            taxRet.RemittedDt = read["REMITTED_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["REMITTED_DT"]);
            taxRet.InvoicedDt = read["INVOICED_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["INVOICED_DT"]);
            taxRet.PrvTaxBal = read["PRV_TAX_BAL"] == DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_TAX_BAL"]);
            taxRet.PrvRemainBalAmt = read["PRV_REMAIN_BAL_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_REMAIN_BAL_M"]);
            taxRet.PrvTotalDue = read["PRV_TOTAL_DUE"] == DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_TOTAL_DUE"]);
            taxRet.PrvNbrMonthsLate = read["PRV_NBR_MONTHS_LATE"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(read["PRV_NBR_MONTHS_LATE"]);
            taxRet.PrvPenIntlM = read["PRV_PEN_INTL_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_PEN_INTL_M"]);
            taxRet.PrvPaidM = read["PRV_PAID_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_PAID_M"]);
            taxRet.NbrMonthsLate = read["NBR_MONTHS_LATE"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(read["NBR_MONTHS_LATE"]);
            taxRet.CreateTs = read["CREATE_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["CREATE_TS"]);
            taxRet.CreateUserId = read["CREATE_USERID"] == DBNull.Value ? "" : Convert.ToString(read["CREATE_USERID"]);
            taxRet.OriInvoiceNo = read["ORI_INVOICE_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(read["ORI_INVOICE_NBR"]);
            taxRet.OriInvoiceDt = read["ORI_INVOICE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["ORI_INVOICE_DT"]);
            taxRet.TransmitReturnF = read["TRANSMIT_RETURN_F"] == DBNull.Value ? "" : Convert.ToString(read["TRANSMIT_RETURN_F"]);
            // These reversal flags, and RETURN_SIGN_F below, default to a single space rather than
            // an empty string, so a check against "" will not match a null column.
            taxRet.ReverseIntF = read["REVERSE_INT_F"] == DBNull.Value ? " " : Convert.ToString(read["REVERSE_INT_F"]);
            taxRet.ReversePanaltyF = read["REVERSE_PENALTY_F"] == DBNull.Value ? " " : Convert.ToString(read["REVERSE_PENALTY_F"]);
            taxRet.ClientRemittedM = read["CLIENT_REMITTED_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["CLIENT_REMITTED_M"]);
            taxRet.ClientRefundM = read["CLIENT_REFUND_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["CLIENT_REFUND_M"]);
            taxRet.AutditUid = read["AUDIT_UID"] == DBNull.Value ? 0 : Convert.ToInt32(read["AUDIT_UID"]);
            taxRet.Comment = read["MCS_COMMENT"] == DBNull.Value ? "" : Convert.ToString(read["MCS_COMMENT"]);
            taxRet.LastUpdTs = read["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["LAST_UPD_TS"]);
            taxRet.LastUpdUserId = read["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(read["LAST_UPD_USERID"]);
            taxRet.LeeWayM = read["LEEWAY_M"] == DBNull.Value ? 0 : Convert.ToDecimal(read["LEEWAY_M"]);
            taxRet.ReturnSign = read["RETURN_SIGN_F"] == DBNull.Value ? " " : Convert.ToString(read["RETURN_SIGN_F"]);
            taxRet.TotalNonIftaGallons = read["TOTAL_NON_IFTA_GALLONS"] == DBNull.Value ? 0 : Convert.ToInt32(read["TOTAL_NON_IFTA_GALLONS"]);
            // From here the mapper delegates to _daoImpl helpers for several columns, and their
            // null handling is defined there rather than by the inline DBNull checks above.
            taxRet.CanIFTALicenseF = _daoImpl.getStringValue(read, "CAN_IFTA_LICENSE_F");
            taxRet.RefundF = _daoImpl.getStringValue(read, "REFUND_F");

            taxRet.MilePercentage = read["MILES_PERCENTAGE"] == DBNull.Value ? 0 : Convert.ToDecimal(read["MILES_PERCENTAGE"]);
            taxRet.FuelPercentage = read["FUEL_PERCENTAGE"] == DBNull.Value ? 0 : Convert.ToDecimal(read["FUEL_PERCENTAGE"]);
            taxRet.OverridedMpg = read["OVERRIDED_MPG"] == DBNull.Value ? 0 : Convert.ToDecimal(read["OVERRIDED_MPG"]);
            taxRet.CancellationDate = _daoImpl.getDateTimeValue(read, "CANCELLATION_DATE");
            taxRet.PayOption = _daoImpl.getStringValue(read, "PAY_OPTION");
            taxRet.ElecDeliveryDetail = _daoImpl.getStringValue(read, "ELEC_DELIVERY_DETAIL");
            taxRet.ElecDeliveryType = _daoImpl.getStringValue(read, "ELEC_DELIVERY_TYPE");
            taxRet.PaymentDT = _daoImpl.getDateTimeValue(read, "PAYMENT_DT");
            taxRet.OfficeId = _daoImpl.getStringValue(read, "OFFICE_ID");
            taxRet.WorkstationId = _daoImpl.getStringValue(read, "WORKSTATION_ID");

            return taxRet;
        }

        /// <summary>
        /// Access the data layer to get the list of  tax returns for 
        /// a year and fleetnumber and Can combination.
        /// </summary>
        public IfTaxReturnDto[] getTaxReturnForSummary(int can, int fleetNo, int returnYr)
        {
            // Returns every tax return row for one CAN, fleet number and return year, with one DTO
            // per row in reader order; it returns an empty array when nothing matches.
            logger.debug("Entering in DashboardDaoSql.getTaxReturnForSummary");

            IList<IfTaxReturnDto> itaxReturnList = new List<IfTaxReturnDto>();
            IfTaxReturnDto itaxReturn = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            // cntr advances once per parameter, so the three Populate calls fill slots 0, 1 and 2
            // in the order the array was sized for.
            int cntr = 0;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_IF_TAXRET_FOR_SUMMARY);
                IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(cmd, 3);

                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "RETURN_YEAR", returnYr);
                _daoImpl.AddRange(cmd, commandArguments);
                // The reader is consumed fully inside the try so that the finally block can
                // release it before the connection closes.
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    itaxReturn = FillDtoFromReader(rdr);
                    itaxReturnList.Add(itaxReturn);
                }
            }
            catch (DbException ex)

            {
                logger.fatal("Exception in DashboardDaoSql.getTaxReturnForSummary()-" + ex.Message, ex);
                throw new DaoException("DbException in DashboardDaoSql.getTaxReturnForSummary()-" + ex.Message, ex);
            }
            finally
            {
                // Release order is reader, then command, then connection, which is the reverse of
                // the order they were created in.
                if (rdr != null)
                    rdr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }


            logger.debug("Ending of DashboardDaoSql.getTaxReturnForSummary");
            return itaxReturnList.ToArray();
        }


        //Method to fill FuelType DTO
        private IfFuelTypesDto rsToDto1(IDataReader rs)
        {

            IfFuelTypesDto ifFuelType = new IfFuelTypesDto();
            // Key columns that are null become -1, so -1 marks a missing key for callers, and 0
            // stays a real value.
            ifFuelType.Can = rs["CAN"] == DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]);
            ifFuelType.Fleetno = rs["FL_NBR"] == DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_NBR"]);
            ifFuelType.FleetYear = rs["FL_EXP_CCYY"] == DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_EXP_CCYY"]);
            ifFuelType.FuelType = rs["FUEL_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["FUEL_TYPE"]);
            ifFuelType.LastUpdTs = rs["LAST_UPD_TS"] == DBNull.Value ? default(DateTime) : Convert.ToDateTime(rs["LAST_UPD_TS"]);
            ifFuelType.LastUpdUserID = rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]);
            // Office and workstation ids are trimmed, so padded fixed-width values come back
            // without trailing blanks; a null helper result becomes "".
            var OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            ifFuelType.OfficeId = OfficeId is null ? "" : OfficeId.Trim();
            var WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            ifFuelType.WorkstationId = WorkstationId is null ? "" : WorkstationId.Trim();
            ifFuelType.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
            ifFuelType.CreateUserid= _daoImpl.getStringValue(rs, "CREATE_USERID");
            return ifFuelType;
        }

        /// <summary>
        /// Method to get the IfFuelTypesDto objects for the can, flNbr, FL_EXP_CCYY from the if_fuel_types_tb table.
        /// </summary>
        public IfFuelTypesDto[] getIfAllFuelTypes(int can, int flNbr, int flExpYr)
        {
            // Returns every fuel-type row for a CAN, fleet number and fleet expiry year in reader
            // order, with an empty array when there are none; each row is mapped by rsToDto1.
            logger.debug("Entering in DashboardDaoSql.getIfAllFuelTypes()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("can", can);
            conditions.Add("flNbr", flNbr);
            conditions.Add("flExpYr", flExpYr);

            IList<IfFuelTypesDto> listFuelTypes = new List<IfFuelTypesDto>();
            int cntr = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_IF_ALL_FUEL_TYPES_SQL);
                IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(command, 3);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FL_NBR", flNbr);
                // The flExpYr argument is bound to the FL_EXP_CCYY parameter name that the
                // fuel-types query expects.
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FL_EXP_CCYY", flExpYr);
                _daoImpl.AddRange(command, commandArguments);

                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    var ifFuelType = rsToDto1(rs);
                    listFuelTypes.Add(ifFuelType);
                }
            }

            catch (DbException ex)
            {
                logger.fatal("Exception : DashboardDaoSql.getIfAllFuelTypes() : " + ex.Message, ex);
                throw new DaoException("Exception : DashboardDaoSql.getIfAllFuelTypes() : " + ex.Message, ex);
            }
            finally
            {
                // Unlike getTaxReturnForSummary, this method closes the reader instead of
                // disposing it, and the connection is still closed last.
                if (rs != null)
                    rs.Close();
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of DashboardDaoSql.getIfAllFuelTypes()");
            return listFuelTypes.ToArray();
        }

        /// <summary>
        /// Looks up the tax return for one CAN, fleet, year, quarter and fuel type. If the query
        /// yields several rows, each one overwrites itaxRet and the last row read is returned; null
        /// is returned when no row matches.
        /// </summary>
        public IfTaxReturnDto getTaxReturnDto(int can, int fleet, int returnyear, int returnqtr, string fueltype)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            IfTaxReturnDto itaxRet = null;
            int cntr = 0;
            logger.debug("Entering in DashboardDaoSql.getTaxReturnDto");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SEARCH_TAX_RETURN_CHECK);
                IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FL_NBR", fleet);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "RETURN_YEAR", returnyear);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "RETURN_QTR", returnqtr);
                _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FUEL_TYPE", fueltype);
                _daoImpl.AddRange(cmd, commandArguments);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    itaxRet = FillDtoFromReader(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception : DashboardDaoSql.getTaxReturnDto() : " + ex.Message, ex);
                throw new DaoException("Exception : DashboardDaoSql.getTaxReturnDto() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending DashboardDaoSql.getTaxReturnDto");
            return itaxRet;
        }

        /// <summary>
        /// Builds an inquiry query from whichever filters are set: a negative integer argument, an
        /// empty or blank fueltype, a null or empty status, or outstanding false leaves that filter
        /// out. Integer filters are written straight into the SQL text, while fuel type and status
        /// go in as parameters. Rows come back newest year, quarter, fuel type and amendment first.
        /// </summary>
        public IfTaxReturnDto[] SelectTaxReturnInquiry(int can, int fleetno, int returnyear, int returnqtr, string fueltype
            , int amendno, int invoiceno, string status, bool outstanding)
        {
            string selectTaxReturnInquiryQuery = SELECT_TAX_RETURN_INQUIRY;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            IList<IfTaxReturnDto> itaxReturnList = new List<IfTaxReturnDto>();
            logger.debug("Entering in DashboardDaoSql.SelectTaxReturnInquiry()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // iswhere is shared by reference with GetWhereString so that only the first
                // condition added gets WHERE and every later one gets AND.
                bool iswhere = false;
                // paramCount counts only the @ placeholders (fuel type and status), because the
                // integer filters need no parameter.
                int paramCount = 0;

                string condition = "";
                if (can >= 0)
                {
                    condition = "TR.CAN=" + can;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);

                }
                if (fleetno >= 0)
                {
                    condition = "TR.FL_NBR=" + fleetno;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                if (returnyear >= 0)
                {
                    condition = "TR.RETURN_YEAR=" + returnyear;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                if (returnqtr >= 0)
                {
                    condition = "TR.RETURN_QTR=" + returnqtr;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                // fueltype must not be null, because Trim is called on it here and again when
                // binding, and the resulting exception would surface as DaoException.
                if (fueltype.Trim().Length != 0)
                {
                    condition = "TR.FUEL_TYPE=@FUEL_TYPE";
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                    paramCount++;
                }
                if (amendno >= 0)
                {
                    condition = "TR.AMENDMENT_NBR=" + amendno;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                if (invoiceno >= 0)
                {
                    condition = "TR.INVOICE_NBR=" + invoiceno;
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                // The outstanding filter and an explicit status can both apply, and they are ANDed
                // together. For example, outstanding true with status "OPEN" matches only OPEN
                // rows, and with status "PAID" it matches nothing.
                if (outstanding)
                {
                    condition = "TR.RETURN_STATUS IN ('PART','OPEN','CALC')";
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                }
                if (!string.IsNullOrEmpty(status))
                {
                    condition = "TR.RETURN_STATUS =@RETURN_STATUS";
                    selectTaxReturnInquiryQuery = GetWhereString(ref iswhere, selectTaxReturnInquiryQuery, condition);
                    paramCount++;
                }

                // Example: can 5, fueltype "D", outstanding true and every other filter off gives
                // base SQL plus " WHERE TR.CAN=5 AND TR.FUEL_TYPE=@FUEL_TYPE AND TR.RETURN_STATUS
                // IN ('PART','OPEN','CALC')" plus this ORDER BY, with paramCount 1.
                selectTaxReturnInquiryQuery += " ORDER BY TR.RETURN_YEAR DESC,TR.RETURN_QTR DESC,TR.FUEL_TYPE DESC,TR.AMENDMENT_NBR DESC";
                cmd = _daoImpl.CreateIDbCommand(conn, selectTaxReturnInquiryQuery);
                // With no placeholders, no parameter array is created or attached, so the command
                // runs with the filters written into the text alone.
                if (paramCount > 0)
                {
                    IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                    int cntr = 0;
                    // Parameters are filled with the same tests and in the same order as their
                    // conditions were appended, so cntr never runs past paramCount. The fuel type
                    // is bound trimmed, matching the blank test above.
                    if (fueltype.Trim().Length != 0)
                        _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "FUEL_TYPE", fueltype.Trim());
                    if (!string.IsNullOrEmpty(status))
                        _daoImpl.PopulateIDbDataParameter(commandArguments[cntr++], "RETURN_STATUS", status);
                    _daoImpl.AddRange(cmd, commandArguments);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    itaxReturnList.Add(FillDtoFromReader(rs));

                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception : DashboardDaoSql.SelectTaxReturnInquiry() : " + ex.Message, ex);
                throw new DaoException("Exception : DashboardDaoSql.SelectTaxReturnInquiry() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending in DashboardDaoSql.SelectTaxReturnInquiry()");
            return itaxReturnList.ToArray();
        }
        /// <summary>
        /// Appends one condition to the SQL text: the first call, with iswhere false, adds " WHERE
        /// " and sets the flag, and later calls add " AND ". For example, "SELECT ..." with "A=1"
        /// and then "B=2" becomes "SELECT ... WHERE A=1 AND B=2". The caller must start iswhere as
        /// false and pass the same variable on every call.
        /// </summary>
        private string GetWhereString(ref bool iswhere, string source, string target)
        {
            if (iswhere)
            {
                source = source + " AND " + target;
            }
            else
            {
                source = source + " WHERE " + target;
                iswhere = true;
            }
            return source;
        }

        /// <summary>
        /// Fetch the audit schedules created in the period, optionally limited to those linked to the user.
        /// </summary>
        /// <param name="startDate">Start date of the period.</param>
        /// <param name="endDate">End date of the period.</param>
        /// <param name="loggedInUserId">logged in User Id</param>
        /// <param name="currentIndex">Skip rows from the start</param>
        /// <param name="sortingText">Sort text.</param>
        /// <param name="sortDirection">Sort direction</param>
        /// <param name="Count">Number of rows to return.</param>
        /// <param name="totalCount">Total count of records.</param>
        /// <returns>DataSet of audit schedules</returns>
        public DataSet getAuditTrackingPendingTransactionForWIP(string loggedInUserId, DateTime startDate, 
            DateTime endDate, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // The user clause below starts with AND, so the base query must already contain a
            // WHERE clause.
            logger.debug("Entering of DashboardDaoSql.getAuditTrackingPendingTransactionForWIP() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            DataSet dataSet = new DataSet();
            IDbDataAdapter da = null;
            // Any sort direction other than ASC is treated as DESC.
            string dirtxt = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string selectCmd = SQL_GET_AT_AUD_SCHEDULE_ASSIGNED;

                // paramCount starts at 2 for the FROM_DATE and TO_DATE parameters and becomes 3
                // when a user filter is added.
                int paramCount = 2;
                conn = _daoImpl.getDatabaseConnection();
                // The command is created from the base text before the user clause is appended;
                // the text that is paged and counted below is selectCmd, passed on its own to the
                // _daoImpl paging helpers.
                cmd = _daoImpl.CreateIDbCommand(conn, selectCmd);
                int Argcntr = 0;
                if (StringUtil.isNotBlank(loggedInUserId))
                {
                    // A single @USER_ID parameter serves all eight role columns, so one bound
                    // value matches a schedule where the user holds any of those roles.
                    selectCmd = selectCmd + " AND(A.AUD_USER_ID = @USER_ID OR A.SUPV_USER_ID = @USER_ID OR A.LAST_UPD_USERID = @USER_ID OR A.QCR_USERID = @USER_ID OR A.ADMIN_USERID = @USER_ID OR A.QCR_SUPV_USERID = @USER_ID OR HEARING_OFFICER = @USER_ID OR GENERAL_COUNSELOR = @USER_ID)";
                    paramCount++;
                }
                IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                // FROM_DATE drops the time of day from startDate, so the period starts at midnight
                // of that day.
                _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "FROM_DATE", startDate.Date);
                // TO_DATE is the midnight after endDate. For example, an endDate on the 15th at
                // 14:30 binds as the 16th at 00:00, so every time on the 15th falls below the
                // bound.
                _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "TO_DATE", endDate.Date.AddDays(1));
                if (StringUtil.isNotBlank(loggedInUserId))
                {
                    // The user id is bound in upper case, so the stored ids are expected to be
                    // upper case as well.
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "USER_ID", loggedInUserId.ToUpper());
                }
                // totalCount is counted only when the caller passes zero or less; a positive value
                // from an earlier page is reused, so later pages skip the count query, and the
                // caller must reset it to 0 when the filters change.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(conn, commandArguments, selectCmd);

                }
                // givePaged receives the start index, row count, sort column, direction and total,
                // and builds the command the adapter runs, so only one page of rows lands in the
                // DataSet.
                da.SelectCommand = _daoImpl.givePaged(conn, commandArguments, selectCmd, currentIndex, Count, sortingText, dirtxt, totalCount);
                da.Fill(dataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getAuditTrackingPendingTransactionForWIP() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getAuditTrackingPendingTransactionForWIP() from database." + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Existing of DashboardDaoSql.getAuditTrackingPendingTransactionForWIP() ");
            return dataSet;
        }

        /// <summary>
        /// Method to get Dataset of AT Schedule.
        /// </summary>
        /// <returns>AT Schedule Dataset</returns>
        public DataSet getAtAudScheduleDtos(int accountNbr, string[] auditStatus, string caseNbr, string appType, string auditorUserId, string supervisorUserId)
        {
            // Each filter below is appended with AND, so the base schedule query must already
            // contain a WHERE clause.
            logger.debug("Entering of DashboardDaoSql.getAtAudScheduleDtos() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            DataSet dataSet = new DataSet();
            IDbDataAdapter da = _daoImpl.CreateIDbDataAdapter();
            string selectCmd = SQL_GET_AT_AUD_SCHEDULE_ASSIGN;
            try
            {
                // cntr counts the parameters that the optional filters will need, and it sizes the
                // parameter array created after the text is complete.
                int cntr = 0;

                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    selectCmd = selectCmd + " AND A.AUD_USER_ID = @AUD_USER_ID";
                    cntr++;
                }
                if (StringUtil.isNotEmpty(supervisorUserId))
                {
                    selectCmd = selectCmd + " AND A.SUPV_USER_ID = @SUPV_USER_ID";
                    cntr++;
                }
                // auditStatus must not be null, because its Length is read here. An empty array
                // does not mean no status filter: it excludes schedules with status COMP.
                if (auditStatus.Length > 0)
                {
                    // The status list is turned into SQL text by addQueryArray rather than by
                    // parameters, so it adds nothing to cntr.
                    selectCmd = selectCmd + _daoImpl.addQueryArray(" AND S.AUD_STAT_IND", auditStatus, true);
                }
                else
                {
                    selectCmd = selectCmd + " AND S.AUD_STAT_IND != 'COMP'";
                }
                if (accountNbr > 0)
                {
                    selectCmd = selectCmd + " AND S.ACCOUNT_NBR = @ACCOUNT_NBR";
                    cntr++;
                }
                if (StringUtil.isNotEmpty(caseNbr))
                {
                    // When a case number is given, the query filters on D.CASE_NBR, so the base
                    // query must join the table aliased D.
                    selectCmd = selectCmd + " AND D.CASE_NBR = @CASE_NBR ";
                    cntr++;
                }
                if (StringUtil.isNotEmpty(appType))
                {
                    selectCmd = selectCmd + " AND T.APPLICATION = @APPLICATION";
                    cntr++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selectCmd);
                // Every filter set contributes one parameter, and the same tests are repeated
                // below in the same order. With no optional filters cntr is 0, and an empty array
                // is created and attached.
                IDbDataParameter[] commandArguments = _daoImpl.CreateIDbDataParameter(cmd, cntr);
                int Argcntr = 0;
                if (StringUtil.isNotEmpty(auditorUserId))
                {
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "AUD_USER_ID", auditorUserId);
                }
                if (StringUtil.isNotEmpty(supervisorUserId))
                {
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "SUPV_USER_ID", supervisorUserId);
                }
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "ACCOUNT_NBR", accountNbr);
                }
                if (StringUtil.isNotEmpty(caseNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "CASE_NBR", caseNbr);
                }
                if (StringUtil.isNotEmpty(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(commandArguments[Argcntr++], "APPLICATION", appType);
                }
                _daoImpl.AddRange(cmd, commandArguments);
                // Here the adapter runs the built command directly, with no paging, so every
                // matching schedule is loaded into the DataSet.
                da.SelectCommand = cmd;

                da.Fill(dataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getAtAudScheduleDtosWidget() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getAtAudScheduleDtosWidget() from database." + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the command is disposed, and the DataSet stays
                // usable after both because Fill has already copied the rows into it.
                if (conn != null)
                {
                    conn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Existing of DashboardDaoSql.getAtAudScheduleDtos() ");
            return dataSet;
        }
    }
}
