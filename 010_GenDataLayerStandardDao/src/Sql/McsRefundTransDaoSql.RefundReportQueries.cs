/*
 * Reads refund and supplement rows for reports through the shared _daoImpl helper, which opens the
 * connection, creates the command and parameters, and reads typed column values. The three
 * McsRefundTransDto methods start from a base SQL string and add an AND clause for each filter the
 * caller supplies. They then create and fill exactly that many parameters in the same order, so
 * the clause checks and the parameter checks must stay identical. The two RefundIssuedDto methods
 * always bind a fixed pair of dates and copy columns field by field, and the supplement lookup
 * binds a single id. Every method opens its own connection, releases it in finally, and rethrows
 * failures with the original exception wrapped inside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {
        #region Methods
        /// <summary>
        /// Returns refunds from SQL_GET_ALL_REFUND_DTOS_BYOFFICE, narrowed by whichever filters are
        /// supplied. Passing DateTime.MinValue for either date, a blank refundStatInd, or an
        /// officeId that is blank or equal to "O" drops that filter. The added clauses begin with
        /// AND, so the base query must already have a WHERE clause for them to extend. An empty
        /// list comes back when no row matches.
        /// </summary>
        public List<McsRefundTransDto> getAllRefundDtosByOffice(DateTime fromDate, DateTime runDate, string refundStatInd, string officeId)
        {
            logger.debug("Entering MvInvPayDaoSql.getAllRefundDtos()");
            List<McsRefundTransDto> returnList = new List<McsRefundTransDto>();
            McsRefundTransDto dto = null;
            IDbConnection conn = null;
            IDbCommand stmnt = null;
            IDataReader rs = null;
            // Counts the clauses added below, so the parameter array made later has one slot per
            // placeholder; with no filters it stays 0 and no parameters are bound.
            int noOfParams = 0;
            try
            {
                string sql = SQL_GET_ALL_REFUND_DTOS_BYOFFICE;

                if (fromDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT >= @FromDate";
                    noOfParams += 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    // This upper bound is exclusive, and below it is bound to runDate plus one
                    // day, so a runDate at midnight takes in every status date on that day.
                    sql += " AND REFUND_STATUS_DT < @ToDate";
                    noOfParams += 1;
                }

                if(StringUtil.isNotBlank(refundStatInd))
                {
                    sql += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
                    noOfParams += 1;
                }

                // The value "O" is handled like a blank officeId, so the query returns rows for
                // every office.
                if (StringUtil.isNotBlank(officeId) && officeId != "O")
                {
                    sql += " AND OFFICE_ID = @OFFICE_ID";
                    noOfParams += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmnt = _daoImpl.CreateIDbCommand(conn, sql);

                // Parameters are filled in the same order the clauses were added, with i moving
                // one slot per filter. Changing a filter in only one of the two blocks leaves
                // slots unfilled or matched to the wrong placeholder.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmnt, noOfParams);
                int i = 0;
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    // Example: a runDate of midnight on day D is bound as midnight on day D+1.
                    // AddDays throws if runDate is DateTime.MaxValue, and that error comes out of
                    // the catch below as a DaoException.
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ToDate", runDate.AddDays(1));
                }

                if (StringUtil.isNotBlank(refundStatInd))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "REFUND_STATUS_IND", refundStatInd);
                }

                if (StringUtil.isNotBlank(officeId) && officeId != "O")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "OFFICE_ID", officeId);
                }
                _daoImpl.AddRange(stmnt, dbParams);

                rs = stmnt.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto maps the common refund fields, then InvoiceId is set here from the
                    // INV_ID column, replacing whatever rsToDto put in it.
                    dto = rsToDto(rs);
                    dto.InvoiceId = _daoImpl.getIntValue(rs, "INV_ID");
                    returnList.Add(dto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtos():" + exception);
                // Any failure, including one while building parameters, is logged and rethrown as
                // a DaoException that holds the original as its inner exception; the finally block
                // still releases whatever was opened.
                throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtos():" + exception.Message, exception);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure before the
                // connection opens skips all three.
                if (stmnt != null) stmnt.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtos()");
            return returnList;
        }

        /**
        * TO POPUDLATE Refund_Audit REPORT
        * @param fromDate
        * @param runDate
        * @return
        */
        public List<McsRefundTransDto> getAllRefundDtosForAudit(DateTime fromDate, DateTime runDate, string refundStatInd, string officeId)
        {
            // Uses the same filter-building pattern as getAllRefundDtosByOffice but over
            // GET_REFUND_RECORD_FOR_AUDIT; it differs only in the qualified office column and in
            // the column that InvoiceId is read from.
            logger.debug("Entering MvInvPayDaoSql.getAllRefundDtosForAudit()");
            List<McsRefundTransDto> returnList = new List<McsRefundTransDto>();
            McsRefundTransDto dto = null;
            IDbConnection conn = null;
            IDbCommand stmnt = null;
            IDataReader rs = null;
            int noOfParams = 0;
            try
            {
                string sql = GET_REFUND_RECORD_FOR_AUDIT;

                if (fromDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT >= @FromDate";
                    noOfParams += 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    sql += " AND REFUND_STATUS_DT < @ToDate";
                    noOfParams += 1;
                }

                if (StringUtil.isNotBlank(refundStatInd))
                {
                    sql += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
                    noOfParams += 1;
                }

                if (StringUtil.isNotBlank(officeId) && officeId != "O")
                {
                    // The office column is qualified with RT, so the audit base query must expose
                    // a table or view under that alias with an OFFICE_ID column.
                    sql += " AND RT.OFFICE_ID = @OFFICE_ID";
                    noOfParams += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmnt = _daoImpl.CreateIDbCommand(conn, sql);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmnt, noOfParams);
                int i = 0;
                // The order and conditions here must mirror the clause block above, slot for slot,
                // or placeholders get the wrong values.
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    // As in the by-office query, runDate plus one day forms the exclusive upper
                    // bound covering the whole of runDate.
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ToDate", runDate.AddDays(1));
                }

                if (StringUtil.isNotBlank(refundStatInd))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "REFUND_STATUS_IND", refundStatInd);
                }

                if (StringUtil.isNotBlank(officeId) && officeId != "O")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "OFFICE_ID", officeId);
                }
                _daoImpl.AddRange(stmnt, dbParams);

                rs = stmnt.ExecuteReader();
                while (rs.Read())
                {
                    dto = rsToDto(rs);
                    // In this query InvoiceId is read from INVOICE_NBR, not INV_ID, after rsToDto
                    // has run.
                    dto.InvoiceId = _daoImpl.getIntValue(rs, "INVOICE_NBR");
                    returnList.Add(dto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtos():" + exception);
                throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtos():" + exception.Message, exception);
            }
            finally
            {
                if (stmnt != null) stmnt.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtosForAudit()");
            return returnList;
        }

        /// <summary>
        /// Returns refunds from SQL_GET_Denial_REFUND_DTOS filtered only by status date; there is
        /// no status or office filter, and InvoiceId is left as rsToDto sets it. Passing
        /// DateTime.MinValue for both dates binds no parameters and returns the base query's whole
        /// result.
        /// </summary>
        public List<McsRefundTransDto> getDenialRefundDtos(DateTime fromDate, DateTime runDate)
        {
            logger.debug("Entering MvInvPayDaoSql.getDenialRefundDtos()");
            List<McsRefundTransDto> returnList = new List<McsRefundTransDto>();
            McsRefundTransDto dto = null;
            IDbConnection conn = null;
            IDbCommand stmnt = null;
            IDataReader rs = null;
            int noOfParams = 0;
            try
            {
                string sql = SQL_GET_Denial_REFUND_DTOS;

                if (fromDate != DateTime.MinValue)
                {
                    // The placeholder follows the operator with no space, which SQL reads the same
                    // as the spaced form used in the other methods.
                    sql += " AND REFUND_STATUS_DT >=@FromDate";
                    noOfParams += 1;
                }
                if (runDate != DateTime.MinValue)
                {
                    // This query compares with "<" against runDate plus one day, so it matches
                    // the whole of runDate but not a row stamped exactly at midnight of the
                    // following day.
                    sql += " AND REFUND_STATUS_DT <@ToDate";
                    noOfParams += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmnt = _daoImpl.CreateIDbCommand(conn, sql);

                // noOfParams is 0, 1 or 2 here, and the two checks below must match the two above
                // in order.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmnt, noOfParams);
                int i = 0;
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FromDate", fromDate);
                }
                if (runDate != DateTime.MinValue)
                {
                    // AddDays throws on DateTime.MaxValue, and that surfaces as a DaoException
                    // from the catch.
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ToDate", runDate.AddDays(1));                    
                }

                _daoImpl.AddRange(stmnt, dbParams);

                rs = stmnt.ExecuteReader();
                while (rs.Read())
                {
                    // Rows are mapped only through rsToDto, with no extra column read afterwards.
                    dto = rsToDto(rs);
                    returnList.Add(dto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getDenialRefundDtos():" + exception);
                throw new DaoException("Exception in MvInvPayDaoSql.getDenialRefundDtos():" + exception.Message, exception);
            }
            finally
            {
                if (stmnt != null) stmnt.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvInvPayDaoSql.getDenialRefundDtos()");
            return returnList;
        }


        /// <summary>
        /// Gets the Refund Issued Audit report Details.
        /// </summary>
        public  List<RefundIssuedDto> getRefundRequestedDetailsAudit(DateTime fromDate, DateTime toDate)
        {
            // Both dates are always bound, with no DateTime.MinValue check, so callers must pass
            // real dates. toDate is sent as the following day, and
            // GET_REFUND_ISSUED_DETAIL_FOR_AUDIT decides how FROMDATE and TODATE are compared.
            logger.debug("Entering in  McsRefundTransDaoSql.getRefundRequestedDetailsAudit()");

            List<RefundIssuedDto> dtoList = new List<RefundIssuedDto>();
            RefundIssuedDto dto = null;

            IDbConnection iDbConnection = null;
            IDbCommand iDbCommand = null;
            IDataReader iDataReader = null;

            try
            {
                // Gets database connection.
                iDbConnection = _daoImpl.getDatabaseConnection();
                iDbCommand = _daoImpl.CreateIDbCommand(iDbConnection, this.GET_REFUND_ISSUED_DETAIL_FOR_AUDIT);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(iDbCommand, 2);
                // Each array slot is replaced with a parameter created straight from the command
                // before it is filled, so the array holds exactly the two parameters that AddRange
                // then attaches.
                for (int i = 0; i < 2; i++)
                {
                    parameters[i] = iDbCommand.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(parameters[0],  "FROMDATE", fromDate);
                // Example: a toDate of midnight on day D is bound as midnight on day D+1;
                // DateTime.MaxValue makes AddDays throw, and the catch rethrows that error.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", toDate.AddDays(1));

               
                _daoImpl.AddRange(iDbCommand, parameters);
                iDataReader = iDbCommand.ExecuteReader();

                // The null check ends the loop quietly if no reader came back. Each row becomes a
                // new RefundIssuedDto, and no rows give an empty list.
                while (iDataReader != null && iDataReader.Read())
                {
                    dto = new RefundIssuedDto();
                    dto.setRefundM(_daoImpl.getDecimalValue(iDataReader, "REFUND_M_USD"));
                    dto.setRegistrantName(_daoImpl.getStringValue(iDataReader, "REGISTRANT_NAME"));
                    dto.setDbaName(_daoImpl.getStringValue(iDataReader, "FL_DBA_NAME"));
                    dto.setCan(_daoImpl.getIntValue(iDataReader, "CAN"));
                    dto.setFleetNbr(_daoImpl.getIntValue(iDataReader, "FL_NBR"));
                    dto.setReturnYear(_daoImpl.getIntValue(iDataReader, "RETURN_YEAR"));
                    dto.setReturnQtr(_daoImpl.getIntValue(iDataReader, "RETURN_QTR"));
                    // Only this method fills ToReturnYear and ToReturnQtr;
                    // FuelTaxgetRefundRequestedDetails leaves them at their defaults.
                    dto.ToReturnYear = _daoImpl.getIntValue(iDataReader, "TO_RETURN_YEAR");
                    dto.ToReturnQtr = _daoImpl.getIntValue(iDataReader, "TO_RETURN_QTR");
                    dto.FuelType = _daoImpl.getStringValue(iDataReader, "FUEL_TYPE");
                    dto.RefundStatus = _daoImpl.getStringValue(iDataReader, "REFUND_STATUS_IND");                    
                    // LAST_UPD_TS is read through getStringValue, so the DTO holds its text form,
                    // not a DateTime.
                    dto.LastUpdTs = _daoImpl.getStringValue(iDataReader, "LAST_UPD_TS");
                    dto.ReturnType = _daoImpl.getStringValue(iDataReader, "Return_Type");

                    dtoList.Add(dto);
                }
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception in fetching McsRefundTransDaoSql.getRefundRequestedDetailsAudit() from database." + sqlException.Message, sqlException);
                // Failures here come out as a plain Exception, not a DaoException, so callers that
                // catch only DaoException will not catch them.
                throw new Exception("Exception while McsRefundTransDaoSql.getRefundRequestedDetailsAudit() from database." + sqlException.Message, sqlException);
            }
            finally
            {

                if (iDataReader != null)
                    iDataReader.Close();

                if (iDbCommand != null)
                    iDbCommand.Dispose();

                if (iDbConnection != null)
                    iDbConnection.Close();
            }

            logger.debug("Ending McsRefundTransDaoSql.getRefundRequestedDetailsAudit()");
            return dtoList;
        }

        /// <summary>
        /// Works like getRefundRequestedDetailsAudit but over GET_FUELTAX_REFUND_REQUESTED_DETAIL.
        /// It fills the same RefundIssuedDto fields from differently named columns, mapping
        /// REG_NAME, LOC_DBA_NAME, LOC_NBR, LAST_PAID_DT and RETURN_TYPE_IND onto the registrant
        /// name, DBA name, fleet number, LastUpdTs and ReturnType. Both dates are always bound.
        /// </summary>
        public List<RefundIssuedDto> FuelTaxgetRefundRequestedDetails(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in  McsRefundTransDaoSql.FuelTaxgetRefundRequestedDetails()");

            List<RefundIssuedDto> dtoList = new List<RefundIssuedDto>();
            RefundIssuedDto dto = null;

            IDbConnection iDbConnection = null;
            IDbCommand iDbCommand = null;
            IDataReader iDataReader = null;

            try
            {
                // Gets database connection.
                iDbConnection = _daoImpl.getDatabaseConnection();
                iDbCommand = _daoImpl.CreateIDbCommand(iDbConnection, this.GET_FUELTAX_REFUND_REQUESTED_DETAIL);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(iDbCommand, 2);
                // As in the audit method, each slot is replaced with a parameter created from the
                // command before FROMDATE and TODATE are filled.
                for (int i = 0; i < 2; i++)
                {
                    parameters[i] = iDbCommand.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROMDATE", fromDate);
                // toDate goes out as the next day, for example midnight on day D becomes midnight
                // on day D+1; DateTime.MaxValue makes AddDays throw.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", toDate.AddDays(1));

                _daoImpl.AddRange(iDbCommand, parameters);
                iDataReader = iDbCommand.ExecuteReader();

                while (iDataReader != null && iDataReader.Read())
                {
                    dto = new RefundIssuedDto();
                    dto.setRefundM(_daoImpl.getDecimalValue(iDataReader, "REFUND_M_USD"));
                    dto.setRegistrantName(_daoImpl.getStringValue(iDataReader, "REG_NAME"));
                    dto.setDbaName(_daoImpl.getStringValue(iDataReader, "LOC_DBA_NAME"));
                    dto.setCan(_daoImpl.getIntValue(iDataReader, "CAN"));
                    dto.setFleetNbr(_daoImpl.getIntValue(iDataReader, "LOC_NBR"));
                    dto.setReturnYear(_daoImpl.getIntValue(iDataReader, "RETURN_YEAR"));
                    dto.setReturnQtr(_daoImpl.getIntValue(iDataReader, "RETURN_QTR"));
                    dto.FuelType = _daoImpl.getStringValue(iDataReader, "FUEL_TYPE");
                    dto.RefundStatus = _daoImpl.getStringValue(iDataReader, "REFUND_STATUS_IND");                   
                    // LastUpdTs gets LAST_PAID_DT here, so the same DTO field holds a different
                    // column depending on which method filled it.
                    dto.LastUpdTs = _daoImpl.getStringValue(iDataReader, "LAST_PAID_DT");
                    dto.ReturnType = _daoImpl.getStringValue(iDataReader, "RETURN_TYPE_IND");

                    dtoList.Add(dto);
                }
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception in fetching McsRefundTransDaoSql.FuelTaxgetRefundRequestedDetails() from database." + sqlException.Message, sqlException);
                // Like the audit method, this rethrows a plain Exception with the original error
                // as its inner exception.
                throw new Exception("Exception while McsRefundTransDaoSql.FuelTaxgetRefundRequestedDetails() from database." + sqlException.Message, sqlException);
            }
            finally
            {

                if (iDataReader != null)
                    iDataReader.Close();

                if (iDbCommand != null)
                    iDbCommand.Dispose();

                if (iDbConnection != null)
                    iDbConnection.Close();
            }

            logger.debug("Ending McsRefundTransDaoSql.FuelTaxgetRefundRequestedDetails()");
            return dtoList;
        }

        /// <summary>
        /// Looks up the supplement for one financial transaction id and returns null when no row
        /// matches. If several rows match, each one replaces the previous DTO, so only the last row
        /// read is returned.
        /// </summary>
        public SupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
        {
            logger.debug("Extering SupplementDao.getSupplementDtoForFinancialTrans()");
            SupplementDto supplementDto = null;

            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmnt = null;
            // This dictionary holds the input only so that the failure log can record it through
            // SerializationUtil; the query itself never uses it.
            Dictionary<string, object> userInputValues = new Dictionary<string, object>();
            userInputValues.Add("financialTransId", financialTransId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmnt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_FINANCALTRANS);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(stmnt, 1);
                
                // The parameter name FINANCIAL_TRANS_IN must match the placeholder inside
                // SQL_GET_SUPP_FOR_FINANCALTRANS for the id to be bound.
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "FINANCIAL_TRANS_IN", financialTransId);

                _daoImpl.AddRange(stmnt, dbParams);
                rs = stmnt.ExecuteReader();
                while (rs.Read())
                {
                    supplementDto = new SupplementDto();

                    supplementDto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    // Fleet number, expiry year and month, and supplement number are read through
                    // getShortValue, while the account and session numbers use getIntValue.
                    supplementDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    supplementDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    supplementDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    supplementDto.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                    supplementDto.setSuppTypeInd(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
                    supplementDto.setSuppStateInd(_daoImpl.getStringValue(rs, "SUP_STAT_IND"));
                    supplementDto.setSessionNbr(_daoImpl.getIntValue(rs, "SESSION_NBR"));
                    supplementDto.setBillReceiptD(_daoImpl.getDateTimeValue(rs, "BILL_RECEIPT_DT"));
                    supplementDto.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
                    supplementDto.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                    supplementDto.setFirstHalfYrM(_daoImpl.getDecimalValue(rs, "FIRST_HALF_YR_M"));
                    supplementDto.setSecondHaldYrM(_daoImpl.getDecimalValue(rs, "SECOND_HALF_YR_M"));
                    supplementDto.setRemmitedD(_daoImpl.getDateTimeValue(rs, "REMITTED_DT"));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured at SupplementDao.getSupplementDtoForFinancialTrans()-Data[" + SerializationUtil.GiveStringOfParas(userInputValues) + "] @ " + exception);

                // The failure is logged along with the serialized input and rethrown as a plain
                // Exception that wraps the original.
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDtoForFinancialTrans() @ " + exception.Message, exception);
            }
            finally
            {
                // Here the connection is closed before the reader and the command, the reverse of
                // the order the other methods use.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (stmnt != null)
                    stmnt.Dispose();
            }

            logger.debug("Exiting SupplementDao.getSupplementDtoForFinancialTrans()");
            return supplementDto;
        }
        #endregion
    }
}
