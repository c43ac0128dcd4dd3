/*
 * Reads and updates refund transaction rows for a refund approval and inquiry workflow, using the
 * connection, command and parameter helpers of _daoImpl. Each public method opens its own
 * connection, binds parameters in the order their placeholders were added, and closes reader,
 * command and connection in a finally block; failures are logged and rethrown wrapped in a new
 * Exception. The inquiry method picks a base query per refund type and appends filters to the
 * shared GET_REFUND_APPROVAL_DETAIL field, then restores the field when it returns, so
 * getUpdateRefundDto sees the default text afterwards. Private row-mapping helpers turn each
 * reader row into a DTO, one helper per query shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {

        /// <summary>
        /// The default approval query (IFTA tax return refunds, type "Q"): the latest invoice
        /// payment and the latest client row (highest UID1) per CAN are used. The inquiry below
        /// replaces this text for the other refund types.
        /// </summary>
        private string GET_REFUND_APPROVAL_DETAIL = "SELECT DISTINCT R.REFUND_M_CAD,\r\n                             R.REFUND_M_USD,\r\n                             R.REFUND_STATUS_IND,\r\n                             R.REFUND_STATUS_DT,\r\n                             R.REFUND_APPV_USERID,\r\n                             R.CREATE_TS,\r\n                             R.REFUND_TRANS,\r\n                             R.FINANCIAL_TRANS,\r\n                             R.REFUND_TYPE_IND,\r\n                             I.PROGRAM_TXN_DATA,\r\n                             I.CAN,\r\n                             B.TIN,\r\n                             T.RETURN_TYPE_IND,\r\n                             FL.REGISTRANT_NAME\r\n             FROM   " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R,\r\n                    " + SCHEMA_TRANS + ".MV_INVOICE_PAY P,\r\n                    " + SCHEMA_TRANS + ".MCS_INVOICE I,\r\n                    " + SCHEMA_TRANS + ".MCS_CLIENT B,\r\n                    " + IftaSCHEMA_TRANS + ".MCS_IF_FL FL,\r\n                    " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN T\r\n             WHERE  R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n                    AND R.FINANCIAL_TRANS = T.FINANCIAL_TRANS\r\n                    AND P.INV_ID = I.INVOICE_NBR\r\n                    AND R.REFUND_TYPE_IND = @REFUND_TYPE_IND\r\n                    AND R.REFUND_STATUS_IND = @REFUND_STATUS_IND\r\n                    AND P.PAY_REF_ID = (SELECT Max(PAY_REF_ID)\r\n                                        FROM   " + SCHEMA_TRANS + ".MV_INVOICE_PAY\r\n                                        WHERE  INV_ID = P.INV_ID)\r\n                    AND P.STATUS = 'P'\r\n                    AND I.CAN = B.CAN\r\n                    AND B.UID1 = (SELECT Max(UID1)\r\n                                  FROM   " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                  WHERE  CAN = I.CAN)\r\n                    AND FL.CAN = T.CAN\r\n                    AND FL.FL_NBR = T.FL_NBR\r\n                    AND FL.FL_EXP_CCYY = T.RETURN_YEAR \r\n             ";

        /// <summary>
        /// Looks up the refund-fee row for one vehicle, identified by account, fleet number, fleet
        /// expiry year and month, supplement number and vehicle id, by running
        /// SEARCH_VEHICLE_REFUND_FEE_DTO2. Only the first row is mapped. With no matching row the
        /// method returns null rather than throwing.
        /// </summary>
        public VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo,
            short fltExpYear, short fltExpMonth, short suppNo, int vehId)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            VehicleRefundFeeDto rtnObj = null;

            logger.debug("Entering RefundTransDaoSql.searchVehicleRefundFeeDto()");

            // Kept only so the inputs can be written to the fatal log if the query fails; the
            // command parameters are built separately below.
            Dictionary<string, object> paraValueMap = new Dictionary<string, object>();
            paraValueMap.Add("accountNo", accountNo);
            paraValueMap.Add("fltNo", fltNo);
            paraValueMap.Add("fltExpYear", fltExpYear);
            paraValueMap.Add("fltExpMonth", fltExpMonth);
            paraValueMap.Add("suppNo", suppNo);
            paraValueMap.Add("vehId", vehId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SEARCH_VEHICLE_REFUND_FEE_DTO2);
                // Six slots, one per placeholder, and i walks them in order. Adding or removing a
                // filter means changing both this count and the sequence of Populate calls.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(cmd, paras);

                rs = cmd.ExecuteReader();
                // If the query yields several rows, the rest are ignored.
                if (rs.Read())
                {
                    rtnObj = rsToVehicleRefundFeeDto(rs);
                }
            }
            catch (Exception sqe)
            {
                logger.fatal(
                    "Exception in RefundTransDaoSql.searchVehicleRefundFeeDto()-Data["
                    + SerializationUtil.GiveStringOfParas(paraValueMap) + "]:" + sqe.Message, sqe);

                // The original exception is kept as InnerException, so callers can still inspect
                // the provider error.
                throw new Exception("Exception in RefundTransDaoSql.searchVehicleRefundFeeDto():" + sqe.Message, sqe);
            }
            finally
            {
                // Resources close in the order reader, command, connection. Each is checked for
                // null because a failure in getDatabaseConnection or in command creation leaves
                // the later objects unset.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting RefundTransDaoSql.searchVehicleRefundFeeDto()");

            return rtnObj;
        }

        /// <summary>
        /// Copies one reader row into a new VehicleRefundFeeDto by column name. How database nulls
        /// are converted is left to the _daoImpl getters.
        /// </summary>
        private VehicleRefundFeeDto rsToVehicleRefundFeeDto(IDataReader rs)
        {
            VehicleRefundFeeDto rtnObj = new VehicleRefundFeeDto();
            rtnObj.setRefundTrans(_daoImpl.getIntValue(rs, "REFUND_TRANS"));
            rtnObj.setVinInd(_daoImpl.getStringValue(rs, "VIN_IND"));
            rtnObj.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
            rtnObj.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
            rtnObj.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
            rtnObj.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
            rtnObj.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
            rtnObj.setPlateType(_daoImpl.getStringValue(rs, "PLATE_TYPE"));
            rtnObj.setTin(_daoImpl.getIntValue(rs, "TIN"));
            rtnObj.setUnitNbr(_daoImpl.getStringValue(rs, "UNIT_NBR"));
            rtnObj.setPlateNbr(_daoImpl.getStringValue(rs, "PLATE_NBR"));
            rtnObj.setDocTypeInd(_daoImpl.getStringValue(rs, "DOC_TYPE_IND"));
            rtnObj.setPlateReturnDate(_daoImpl.getDateTimeValue(rs, "PLATE_RETURN_DT"));

            rtnObj.SetClaimReceiptDate(_daoImpl.getDateTimeValue(rs, "CLAIM_RECEIPT_DT"));

            rtnObj.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            rtnObj.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            rtnObj.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            return rtnObj;
        }

        /// <summary>
        /// Writes status, status date, last-update stamp and user back to each refund row matched
        /// by REFUND_TRANS, with one UPDATE per element on a single reused command. An empty array
        /// performs no update and still returns true. False is never returned, because any failure
        /// throws instead.
        /// </summary>
        public bool updateRefundTransDtosPostRegisterGeneration(RefundTransSearchDto[] refundTransDtos)
        {
            logger.debug("Entering in  RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration()");
            bool boolStatus = false;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_REFUND_TRANS_POST_REG_GEN);

                for (int i = 0; i < refundTransDtos.Length; i++)
                {
                    // The SQL text is set once and only the values change per element. Fresh
                    // parameter objects are made for every element, and together with the Clear
                    // below this keeps exactly five parameters on the command for each execution.
                    IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 5);
                    _daoImpl.PopulateIDbDataParameter(paras[0], "REFUND_STATUS_IND", refundTransDtos[i].RefundStatus);
                    _daoImpl.PopulateIDbDataParameter(paras[1], "REFUND_STATUS_DT", refundTransDtos[i].RefundStatusDt);
                    _daoImpl.PopulateIDbDataParameter(paras[2], "LAST_UPD_TS", refundTransDtos[i].LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(paras[3], "LAST_UPD_USERID", refundTransDtos[i].LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(paras[4], "REFUND_TRANS", refundTransDtos[i].RefundTransId);
                    _daoImpl.AddRange(cmd, paras);
                    cmd.ExecuteNonQuery();
                    // Without clearing, the next AddRange would stack a second set of parameters
                    // onto the same command.
                    cmd.Parameters.Clear();
                }
                boolStatus = true;

            }
            catch (Exception e)
            {
                // The whole input array is serialized into the log, not just the element being
                // processed when the error occurred.
                logger.fatal("Exception in fetching RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration() -Data["
                    + SerializationUtil.InvokeMethods(refundTransDtos) + "]" + e.Message, e);
                throw new Exception("Exception while RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration() from database." + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending RefundTransDaoSql.updateRefundTransDtosPostRegisterGeneration()");
            return boolStatus;
        }


        /// <summary>
        /// Returns approval rows for one refund type and status, using whatever text
        /// GET_REFUND_APPROVAL_DETAIL currently holds, narrowed by optional filters. A CAN, invoice
        /// number or amount of zero or less, or a date of DateTime.MinValue, adds no filter.
        /// Results are ordered by CAN.
        /// </summary>
        public UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt,
            DateTime date)
        {
            List<UpdateRefundDto> lstupdateRefundDto = new List<UpdateRefundDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Starts at two for the always-present REFUND_TYPE_IND and REFUND_STATUS_IND
            // placeholders, and each filter below adds one. For CAN 1234, invoice 0, amount 50 and
            // no date, count ends at 4 and the parameters are type, status, CAN and REFUND_M_CAD.
            int count = 2;
            string strsql = GET_REFUND_APPROVAL_DETAIL;

            try
            {
                if (CAN > 0)
                {
                    count++;
                    strsql = strsql + " AND I.CAN =@CAN ";
                }

                if (InvoiceNo > 0)
                {
                    count++;
                    strsql = strsql + " AND I.INVOICE_NBR=@INVOICE_NBR ";
                }
                if (refundAmt > 0)
                {
                    count++;
                    // The amount filter is a lower bound on the CAD amount, not an exact match.
                    strsql = strsql + " AND R.REFUND_M_CAD >=@REFUND_M_CAD ";
                }

                // The binding step repeats this same condition, so the clause and its parameter
                // are added together or not at all.
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    count++;
                    // Matches rows updated strictly after the given timestamp, whereas the inquiry
                    // method uses >=.
                    strsql = strsql + " AND R.LAST_UPD_TS > @LAST_UPD_TS ";
                }
                // ORDER BY must follow every AND clause, so it is appended last.
                strsql = strsql + " ORDER BY I.CAN";



                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strsql);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, count);
                int i = 0;
                // Values are bound in the same order as the placeholders were counted. The paras
                // array has no spare slots, so a condition here that differed from the one above
                // would index past its end or leave a slot unpopulated.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_TYPE_IND", RefundType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_STATUS_IND", RefundStatus);

                if (CAN > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "CAN", CAN);
                }

                if (InvoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "REFUND_M_CAD", refundAmt);
                }
                if (date.ToString().Length > 0 && date != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", date);
                }


                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Every row is mapped with the same IRP-shaped mapper, whatever the refund
                    // type.
                    UpdateRefundDto rfd = rsToUpdateRefundDtoForIRP(rs);
                    lstupdateRefundDto.Add(rfd);
                }
                cmd.Parameters.Clear();
                if (rs != null)
                    rs.Close();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getUpdateRefundDto() from database." + e.Message,
                    e);
                throw new Exception("Exception while RefundTransDaoSql.getUpdateRefundDto() from database." + e.Message,
                    e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Ending RefundTransDaoSql.getUpdateRefundDto()");
            return lstupdateRefundDto.ToArray();
        }

        /// <summary>
        /// Builds an UpdateRefundDto from the current row by column name, including carrier name,
        /// TIN, transaction type, reason code and admin-fee flag. A null reader yields null.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRP(IDataReader rs)
        {
            UpdateRefundDto dtoobject = null;
            if (rs != null)
            {
                dtoobject = new UpdateRefundDto();
                dtoobject.ClientID = _daoImpl.getIntValue(rs, "CAN");
                dtoobject.RefundAmtCad = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                dtoobject.RefundAmtUsd = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_USD"));
                dtoobject.RefundStatus = _daoImpl.getStringValue(rs, "REFUND_STATUS_IND");
                dtoobject.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                dtoobject.RefundApprovedUserId = _daoImpl.getStringValue(rs, "REFUND_APPV_USERID");
                dtoobject.RefundCreatedTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dtoobject.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
                dtoobject.TransectionDesc = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
                dtoobject.financialTrnasId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                dtoobject.CarrierName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                dtoobject.TaxID = _daoImpl.getIntValue(rs, "TIN");
                dtoobject.RefundType = _daoImpl.getStringValue(rs, "REFUND_TYPE_IND");
                dtoobject.TransTypeInd = _daoImpl.getStringValue(rs, "TRANS_TYPE_IND");
                dtoobject.ReasonCode = _daoImpl.getStringValue(rs, "REASON_CD");
                dtoobject.ApplyAdminFee = _daoImpl.getStringValue(rs, "APPLY_REFUND_FEE_F");
            }
            return dtoobject;
        }

        /// <summary>
        /// Returns one page of refunds for inquiry. The refund type picks the base query: "Q" keeps
        /// the default tax-return text, "E" uses the prepayment query, "I" and "O" use the IRP
        /// query, and "A" uses one of three audit queries chosen by status. Any other type keeps
        /// the default text but maps no rows, so its result is empty. Optional filters, a filtered
        /// sort and paging are then applied, and totalcount is recounted only when the caller
        /// passes -1.
        /// </summary>
        public UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo,
            decimal refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection,
            int count, ref int totalcount, int CaseNbr = 0)
        {
            List<UpdateRefundDto> lstupdateRefundDto = new List<UpdateRefundDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int localcount = 2;
            // Saved so the finally block can put the shared field back, because every filter below
            // is appended onto the field itself rather than onto a local copy.
            string baseDetailSql = GET_REFUND_APPROVAL_DETAIL;
            IDbCommand pagedCmd = null;

            try
            {
                // Set only for "I" and "O". The IRP query is filtered by unqualified column names,
                // while the other queries use the R. and I. table aliases.
                bool isIrp = false;
                if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                {
                }
                else if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                {
                    // GET_REFUND_APPROVAL_DETAIL is an instance field; its earlier value is put
                    // back when the call returns.
                    GET_REFUND_APPROVAL_DETAIL = "";
                    GET_REFUND_APPROVAL_DETAIL = GET_PREPAYMENT_REFUND_APPROVAL;
                }
                else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "I", "O" }))
                {
                    GET_REFUND_APPROVAL_DETAIL = "";
                    GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_IRP;
                    isIrp = true;
                }
                else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "A" }))
                {
                    GET_REFUND_APPROVAL_DETAIL = "";
                    // For audit refunds the status picks the duplicates query for "DUP", the
                    // pending query for "PEN", and the general audit query for anything else.
                    if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                    {
                        GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT_PENDING_DUPLICATES;
                    }
                    else if (StringUtil.equalsIgnoreCase(RefundStatus, "PEN"))
                    {
                        GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT_PENDING;
                    }
                    else
                    {
                        GET_REFUND_APPROVAL_DETAIL = GET_REFUND_APPROVAL_AUDIT;
                    }
                }

                // Each optional filter raises localcount by one and appends a clause ending in a
                // space, so the next clause can follow directly. A CAN, invoice number, amount or
                // case number of zero or less, or a date of DateTime.MinValue, adds nothing.
                if (CAN > 0)
                {
                    localcount++;
                    if (isIrp)
                        GET_REFUND_APPROVAL_DETAIL += "AND CAN = @CAN ";
                    else
                        GET_REFUND_APPROVAL_DETAIL += "AND I.CAN = @CAN ";
                }

                if (InvoiceNo > 0)
                {
                    localcount++;
                    if (isIrp)
                        GET_REFUND_APPROVAL_DETAIL += "AND INVOICE_NBR= @INVOICE_NBR ";
                    else
                        GET_REFUND_APPROVAL_DETAIL += "AND I.INVOICE_NBR= @INVOICE_NBR ";
                }
                if (refundAmt > 0)
                {
                    localcount = localcount + 1;
                    if (isIrp)
                        GET_REFUND_APPROVAL_DETAIL += "AND REFUND_M_CAD >= @REFUND_M_CAD ";
                    else
                        GET_REFUND_APPROVAL_DETAIL += "AND R.REFUND_M_CAD >= @REFUND_M_CAD ";
                }

                // Unlike getUpdateRefundDto, this date bound includes the given timestamp itself.
                if (date.ToString().Length > 0 && date != System.DateTime.MinValue)
                {
                    localcount++;
                    if (isIrp)
                        GET_REFUND_APPROVAL_DETAIL += "AND LAST_UPD_TS >= @LAST_UPD_TS ";
                    else
                        GET_REFUND_APPROVAL_DETAIL += "AND (R.LAST_UPD_TS) >= @LAST_UPD_TS ";
                }

                // The case number filters the WARRANT_NBR column. It is bound below as trimmed
                // text, not as an integer.
                if (CaseNbr > 0)
                {
                    localcount++;
                    if (isIrp)
                        GET_REFUND_APPROVAL_DETAIL += "AND WARRANT_NBR = @WARRANT_NBR ";
                    else
                        GET_REFUND_APPROVAL_DETAIL += "AND (R.WARRANT_NBR) = @WARRANT_NBR ";
                }

                // The sort text is concatenated into the SQL rather than bound, so everything
                // except letters, digits, underscore, dot and comma is stripped. For example,
                // "R.CREATE_TS desc" becomes "R.CREATE_TSdesc", so the direction must come through
                // SortDirection. A null expression stays null and concatenates as empty, which
                // gives " order by  asc ".
                if (SortExpression != null)
                    SortExpression = Regex.Replace(SortExpression, @"[^A-Za-z0-9_\.,]", "");
                string sortType = SortDirection == SortDirection.Ascending ? "asc" : "desc";
                string sortstring = " order by " + SortExpression + " " + sortType + " ";
                // strsql1 is the text that is actually counted and paged. The command built next
                // from the unsorted text only serves to create the parameter objects.
                string strsql1 = GET_REFUND_APPROVAL_DETAIL + sortstring;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_REFUND_APPROVAL_DETAIL);
                // Allocated to exactly localcount. The binding sequence below must add the same
                // filters in the same order as the clauses above, with status first and type
                // second.
                IDbDataParameter[] paras = new IDbDataParameter[localcount];

                for (int i = 0; i < localcount; i++)
                {
                    paras[i] = cmd.CreateParameter();
                }

                int j = 0;
                // For "DUP" the duplicates query was chosen above, but the status parameter is
                // bound as "PEN".
                if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "REFUND_STATUS_IND", "PEN");
                else
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "REFUND_STATUS_IND", RefundStatus);

                _daoImpl.PopulateIDbDataParameter(paras[j++], "REFUND_TYPE_IND", RefundType);


                if (CAN > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "CAN", CAN);
                }

                if (InvoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "REFUND_M_CAD", refundAmt);
                }
                if (date.ToString().Length > 0 && date != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "LAST_UPD_TS", date);
                }
                if (CaseNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "WARRANT_NBR", CaseNbr.ToString().Trim());
                }

                // A value of -1 asks for a fresh total. The result is written back through ref, so
                // the caller can pass it on for later pages and skip the count query.
                if (totalcount == -1)
                {
                    totalcount = _daoImpl.givePagedCount(conn, paras, strsql1);
                }
                // currentIndex and count select the page. The sort expression and direction are
                // passed separately as well as inside strsql1.
                pagedCmd = _daoImpl.givePaged(conn, paras, strsql1, currentIndex, count, SortExpression, sortType, totalcount);
                rs = pagedCmd.ExecuteReader();


                // The mapper follows the refund type: "Q" uses the tax-return mapper, "E" the
                // prepayment mapper, and "I", "O" and "A" the approval mapper with reason,
                // admin-fee, duplicate and case fields. Any other type leaves rdto null, and the
                // row is dropped.
                while (rs.Read())
                {
                    UpdateRefundDto rdto = null;
                    if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                    {
                        rdto = rsToUpdateRefundDtoForIFTATAXRETURN(rs);
                    }
                    // This is a separate if rather than an else-if, but "Q" cannot match "E", so a
                    // "Q" row keeps its tax-return mapping.
                    if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        rdto = rsToUpdateRefundDtoForIFTAPREPAYMENT(rs);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, new string[] { "I", "O", "A" }))
                    {
                        rdto = rsToUpdateRefundDtoForIRPforAproval(rs);
                    }
                    if (rdto != null)
                    {
                        lstupdateRefundDto.Add(rdto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsRefundTransDaoSql.getRefundDetailForInquiry() : " + e.Message, e);
                throw new Exception("Exception : McsRefundTransDaoSql.getRefundDetailForInquiry() : " + e.Message, e);
            }
            finally
            {
                // Restored first in finally, even when the call threw. Later calls on this
                // instance, including getUpdateRefundDto, then start again from the default
                // tax-return query.
                GET_REFUND_APPROVAL_DETAIL = baseDetailSql;
                if (rs != null)
                    rs.Close();
                if (pagedCmd != null)
                    pagedCmd.Dispose();
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Ending in McsRefundTransDaoSql.getRefundDetailForInquiry()");
            return lstupdateRefundDto.ToArray();
        }

        /// <summary>
        /// Maps the tax-return rows. The carrier name, TIN and return type selected by the default
        /// query are not copied here. A null reader yields null.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIFTATAXRETURN(IDataReader rs)
        {
            UpdateRefundDto dtoobject = null;
            if (rs != null)
            {
                dtoobject = new UpdateRefundDto();
                dtoobject.ClientID = _daoImpl.getIntValue(rs, "CAN");
                dtoobject.RefundAmtCad = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                dtoobject.RefundAmtUsd = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_USD"));
                dtoobject.RefundStatus = _daoImpl.getStringValue(rs, "REFUND_STATUS_IND");
                dtoobject.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                dtoobject.RefundApprovedUserId = _daoImpl.getStringValue(rs, "REFUND_APPV_USERID");
                dtoobject.RefundCreatedTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dtoobject.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
                dtoobject.TransectionDesc = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
                dtoobject.financialTrnasId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                dtoobject.RefundType = _daoImpl.getStringValue(rs, "REFUND_TYPE_IND");
            }
            return dtoobject;
        }

        /// <summary>
        /// Prepayment rows carry a denial reason code in DenReasonCD and no refund type. A null
        /// reader yields null.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIFTAPREPAYMENT(IDataReader rs)
        {
            UpdateRefundDto dtoobject = null;
            if (rs != null)
            {
                dtoobject = new UpdateRefundDto();
                dtoobject.ClientID = _daoImpl.getIntValue(rs, "CAN");
                dtoobject.RefundAmtCad = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                dtoobject.RefundAmtUsd = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_USD"));
                dtoobject.RefundStatus = _daoImpl.getStringValue(rs, "REFUND_STATUS_IND");
                dtoobject.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                dtoobject.RefundApprovedUserId = _daoImpl.getStringValue(rs, "REFUND_APPV_USERID");
                dtoobject.RefundCreatedTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dtoobject.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
                dtoobject.financialTrnasId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                dtoobject.TransectionDesc = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
                dtoobject.DenReasonCD = _daoImpl.getStringValue(rs, "DEN_REASON_CD");
            }
            return dtoobject;
        }


        /// <summary>
        /// Serves IRP and audit refunds. WARRANT_NBR is read as text and converted to the integer
        /// CaseNbr, mirroring the string binding used when filtering by case number.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRPforAproval(IDataReader rs)
        {
            UpdateRefundDto dtoobject = null;
            if (rs != null)
            {
                dtoobject = new UpdateRefundDto();
                dtoobject.ClientID = _daoImpl.getIntValue(rs, "CAN");
                dtoobject.RefundAmtCad = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                dtoobject.RefundAmtUsd = Convert.ToDecimal(_daoImpl.getDecimalValue(rs, "REFUND_M_USD"));
                dtoobject.RefundStatus = _daoImpl.getStringValue(rs, "REFUND_STATUS_IND");
                dtoobject.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                dtoobject.RefundApprovedUserId = _daoImpl.getStringValue(rs, "REFUND_APPV_USERID");
                dtoobject.RefundCreatedTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dtoobject.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
                dtoobject.TransTypeInd = _daoImpl.getStringValue(rs, "TRANS_TYPE_IND");
                dtoobject.TransectionDesc = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
                dtoobject.financialTrnasId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                dtoobject.RefundType = _daoImpl.getStringValue(rs, "REFUND_TYPE_IND");
                dtoobject.ReasonCode = _daoImpl.getStringValue(rs, "REASON_CD");
                dtoobject.ApplyAdminFee = _daoImpl.getStringValue(rs, "APPLY_REFUND_FEE_F");
                dtoobject.DuplicateF = _daoImpl.getStringValue(rs, "DUPLICATE_F");
                dtoobject.CaseNbr = StringUtil.ConvertToInt(_daoImpl.getStringValue(rs, "WARRANT_NBR"));
            }
            return dtoobject;
        }
    }
}
