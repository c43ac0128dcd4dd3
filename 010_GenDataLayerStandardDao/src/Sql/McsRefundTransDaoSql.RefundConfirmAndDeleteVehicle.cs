/*
 * Reads and updates refund records for the IRP and IFTA flows. Each query method copies a base SQL
 * constant and adds an "AND" filter for each supplied criterion, counting the parameters as it
 * goes. It then asks _daoImpl for a parameter array of exactly that count, fills the array in the
 * same conditional order, runs a reader and maps each row to a DTO through an rsTo* helper. Every
 * method closes its reader, disposes its command and closes its connection in a finally block. On
 * failure a method logs the inputs through logger and rethrows a new Exception that wraps the
 * original. UpdateForRefundDeleteVehicle binds its seventeen values through setStatement instead
 * of building filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {
        /// <summary>
        /// Returns the refund rows for one refund day: the window runs from RefundDate up to
        /// RefundDate plus one day, optionally narrowed to a single TRANS_TYPE_IND; the result is
        /// an empty array when nothing matches.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForIRP(DateTime RefundDate, string transType)
        {
            logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForIRP()");
            List<McsRefundTransDto> mcsRefundTransDtos = new List<McsRefundTransDto>();
            String selectSql = SQL_GET_REFUND_DETAILS_FOR_IRP;
            IDbConnection conn = null;
            IDbCommand selectCmd = null;
            IDataReader rs = null;

            Dictionary<String, Object> inParamas = new Dictionary<String, Object>();
            inParamas.Add("RunDate", RefundDate);
            try
            {
                // The count starts at 2 because the start and end dates are always bound; an
                // optional transType adds a third.
                int i = 2;
                // A blank or null transType leaves the type filter out, so every transaction type
                // inside the window is returned.
                if (StringUtil.isNotBlank(transType))
                {
                    selectSql += "  AND A.TRANS_TYPE_IND=@TRANS_TYPE_IND";
                    i++;
                }
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, selectSql);

                // The array is sized to the final count, so every conditional bind below must
                // match a conditional increment above, or an index goes out of range or a slot
                // stays unfilled.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(selectCmd, i);
                int inc = 0;
                _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_START_DT", RefundDate);
                // The end bound is exactly 24 hours after the start, so a RefundDate at midnight
                // covers that whole calendar day, while a RefundDate carrying a time of day covers
                // a window that crosses midnight.
                DateTime dateTimeValue = RefundDate.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_END_DT", dateTimeValue);
                if (StringUtil.isNotBlank(transType))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "TRANS_TYPE_IND", transType);
                }
                _daoImpl.AddRange(selectCmd, paramArr);

                rs = selectCmd.ExecuteReader();
                while (rs.Read() == true)
                {
                    // rsToDto maps the shared refund columns, and CAN is read separately because
                    // this query returns it on top of those columns.
                    McsRefundTransDto mcsRefundTransDto = rsToDto(rs);
                    mcsRefundTransDto.CAN = _daoImpl.getIntValue(rs, "CAN");
                    mcsRefundTransDtos.Add(mcsRefundTransDto);
                }
                // Clearing the parameters and closing the reader here is followed by a second
                // close in the finally block, which runs on both the success and the failure path.
                selectCmd.Parameters.Clear();
                if (rs != null)
                    rs.Close();
            }
            catch (Exception ex)
            {
                // Only RunDate is recorded in inParamas, so the log shows the refund date and not
                // transType.
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForIRP() -Data[" + SerializationUtil.GiveStringOfParas(inParamas) + "] Exception : " + ex);
                // The original exception becomes the inner exception, which keeps its stack trace
                // for callers.
                throw new Exception("Exception while RefundTransDaoSql.getRefundDetailForIRP() from database." + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs in reverse order of creation: reader, then command, then
                // connection, each only if it was created before any failure.
                if (rs != null)
                    rs.Close();
                if (selectCmd != null)
                    selectCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending RefundTransDaoSql.getRefundDetailForIRP()");
            return mcsRefundTransDtos.ToArray();
        }


        /// <summary>
        /// Builds an approval or inquiry query chosen by RefundType, adds a filter for each
        /// criterion that is given, and maps each row with the mapper that matches the type. Zero
        /// or negative numbers, DateTime.MinValue and an empty RefundStatus mean "no filter".
        /// </summary>
        public UpdateRefundDto[] getRefundDetailForInquiryForConfirm(String RefundType, String RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int RefundTransNo)
        {
            logger.debug("Entering in RefundTransDaoSql.getRefundDetailForInquiryForConfirm()");
            List<UpdateRefundDto> list = new List<UpdateRefundDto>();
            IDbConnection con = null;
            IDbCommand selectCmd = null;
            IDataReader rs = null;
            // GET_REFUND_APPROVAL_DETAIL is the default query, used for "Q" and for any RefundType
            // not matched below.
            String selectSql = GET_REFUND_APPROVAL_DETAIL;
            int i = 0;

            try
            {
                // "Q" keeps the default query and only changes which row mapper is used later.
                if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                {
                }
                else if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                {
                    selectSql = "";
                    selectSql = GET_PREPAYMENT_REFUND_APPROVAL;
                }
                else if (StringUtil.equalsIgnoreCaseOr(RefundType, "I", "O"))
                {
                    selectSql = "";
                    // Both "I" and "O" use the IRP approval query, narrowed to refund type
                    // indicators 'I' and 'C'.
                    selectSql = GET_REFUND_APPROVAL_IRP + " AND REFUND_TYPE_IND  IN ( 'I','C')";
                }
                else if (StringUtil.equalsIgnoreCaseOr(RefundType, "A"))//For Audit Report only
                {
                    selectSql = "";
                    selectSql = GET_REFUND_APPROVAL_AUDIT;
                }
                // Each filter that is added raises i by one. For example, CAN 5, InvoiceNo 0,
                // refundAmt 0, no date, RefundTransNo 0 and status "P" give i = 2.
                if (CAN > 0)
                {
                    i++;
                    selectSql += " AND CAN =@CAN ";
                }
                if (InvoiceNo > 0)
                {
                    i++;
                    selectSql += " AND INVOICE_NBR=@INVOICE_NBR ";
                }
                if (refundAmt > 0)
                {
                    i++;
                    // The amount filter is a lower bound, so it returns refunds of at least
                    // refundAmt in the REFUND_M_CAD column.
                    selectSql += " AND REFUND_M_CAD >=@REFUND_M_CAD ";
                }
                // A DateTime's string form is never empty, so in practice this test applies the
                // filter whenever date is not DateTime.MinValue; it keeps rows updated strictly
                // after that instant.
                if ((date.ToString().Length > 0) && (date != DateTime.MinValue))
                {
                    i++;
                    selectSql += " AND LAST_UPD_TS > @LAST_UPD_TS ";
                }
                if (RefundTransNo > 0)
                {
                    i++;
                    selectSql += " AND REFUND_TRANS =@REFUND_TRANS ";

                }
                // Equals is called on RefundStatus itself, so a null status does not count as "no
                // filter" the way an empty string does.
                if (!RefundStatus.Equals(""))
                {
                    i++;
                    selectSql += " AND REFUND_STATUS_IND =@REFUND_STATUS_IND ";
                }
                con = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(con, selectSql);
                // The array is created after the whole SQL text is built, because only then is the
                // final filter count known.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(selectCmd, i);
                int inc = 0;
                // Status is bound first even though its clause is appended last; the named binding
                // must still line up with the same conditions that produced the count.
                if (!RefundStatus.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_STATUS_IND", RefundStatus);
                }
                if (CAN > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "CAN", CAN);
                }
                if (InvoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "INVOICE_NBR", InvoiceNo);
                }
                if (refundAmt > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_M_CAD", refundAmt);
                }
                if ((date.ToString().Length > 0) && (date != DateTime.MinValue) )
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "LAST_UPD_TS", date);
                }
                if (RefundTransNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_TRANS", RefundTransNo);
                }

                _daoImpl.AddRange(selectCmd, paramArr);
                rs = selectCmd.ExecuteReader();

                while (rs.Read() == true)
                {
                    UpdateRefundDto refundVO = null;
                    // The mapper follows the same RefundType choice as the query; "C" has a mapper
                    // here although it selects no special query above.
                    if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                    {
                        refundVO = rsToUpdateRefundDtoForIFTATAXRETURN(rs);
                    }
                    else if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                    {
                        refundVO = rsToUpdateRefundDtoForIFTAPREPAYMENT(rs);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(RefundType, "I", "O", "A", "C"))
                    {
                        refundVO = rsToUpdateRefundDtoForIRPforAproval(rs);
                    }
                    // A RefundType that no mapper handles leaves refundVO null, so its rows are
                    // dropped and the method returns an empty array.
                    if (refundVO != null)
                    {
                        list.Add(refundVO);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in RefundTransDaoSql.getRefundDetailForInquiryForConfirm() : " + ex.Message, ex);
                throw new Exception("Exception : RefundTransDaoSql.getRefundDetailForInquiryForConfirm() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (selectCmd != null)
                    selectCmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending in RefundTransDaoSql.getRefundDetailForInquiryForConfirm()");
            return list.ToArray();
        }

        /// <summary>
        /// Searches refund fee rows for deleted vehicles by account, fleet, fleet expiry year,
        /// supplement, unit and refund transaction, always filtering on refurndStatus, and maps
        /// each row with rsToSearchVehRefundDto.
        /// </summary>
        public Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr, short fltExpYear, short suppNbr, String unitNbr, String refurndStatus, String apptype, int RefundTransNo)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicleForConfim()");

            List<Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto> searchExpiredVehRefundDtos = new List<Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto>();

            IDbCommand selectCmd = null;
            IDataReader rs = null;
            IDbConnection conn = null;
            Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto searchExpiredVehRefundDto = null;

            String selectSql = SEARCH_REFUND_FOR_DELETED_VEHICLE;
            Dictionary<String, Object> inParamas = new Dictionary<String, Object>();
            inParamas.Add("can", can);
            inParamas.Add("fltNbr", fltNbr);
            inParamas.Add("fltExpYear", fltExpYear);
            inParamas.Add("suppNbr", suppNbr);
            inParamas.Add("unitNbr", unitNbr);
            inParamas.Add("refurndStatus", refurndStatus);

            // The count starts at 1 because REFUND_STATUS_IND is bound on every call, whatever
            // other filters are given.
            int i = 1;
            try
            {

                if (can > 0)
                {
                    selectSql += " AND  V.ACCOUNT_NBR =@ACCOUNT_NBR ";
                    i++;
                }
                if (fltNbr > 0)
                {
                    selectSql += " AND  V.FL_NBR =@FL_NBR ";
                    i++;
                }
                if (fltExpYear > 0)
                {
                    selectSql += " AND  V.FL_EXP_CCYY =@FL_EXP_CCYY ";
                    i++;
                }
                // Supplement number 0 is a real filter value here, so only a negative suppNbr (for
                // example -1) leaves the supplement filter out.
                if (suppNbr > -1)
                {
                    selectSql += " AND V.SUP_NBR =@SUP_NBR ";
                    i++;
                }
                // Both null and empty unitNbr skip the unit filter.
                if (unitNbr != "" && unitNbr != null)
                {
                    selectSql += " AND V.UNIT_NBR =@UNIT_NBR ";
                    i++;
                }
                if (RefundTransNo > 0)
                {
                    // This clause has no leading space, so the text before it must end in
                    // whitespace; the preceding clauses all end with a space, but a base query
                    // with no filters joins it directly.
                    selectSql += "AND R.REFUND_TRANS =@REFUND_TRANS ";
                    i++;
                }
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, selectSql);

                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(selectCmd, i);
                int inc = 0;
                // The status is bound even when it is empty or null, so the query always compares
                // REFUND_STATUS_IND against the value passed in.
                _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_STATUS_IND", refurndStatus);

                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "ACCOUNT_NBR", can);
                }
                if (fltNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "FL_NBR", fltNbr);
                }
                if (fltExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "FL_EXP_CCYY", fltExpYear);
                }
                if (suppNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "SUP_NBR", suppNbr);
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "UNIT_NBR", unitNbr);
                }
                if (RefundTransNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_TRANS", RefundTransNo);
                }

                _daoImpl.AddRange(selectCmd, paramArr);

                rs = selectCmd.ExecuteReader();
                while (rs.Read() == true)
                {
                    // Each row produces a fresh DTO from rsToSearchVehRefundDto; the shared
                    // variable only holds the latest one before it is added to the list.
                    searchExpiredVehRefundDto = rsToSearchVehRefundDto(rs);

                    searchExpiredVehRefundDtos.Add(searchExpiredVehRefundDto);

                }

            }
            catch (Exception ex)
            {
                // The log records the search inputs but not RefundTransNo or apptype.
                logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicleForConfim() -Data[" + SerializationUtil.GiveStringOfParas(inParamas) + "]" + ex.Message, ex);
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicleForConfim() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (selectCmd != null)
                    selectCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicleForConfim()");
            return searchExpiredVehRefundDtos.ToArray();
        }


        /// <summary>
        /// Writes one vehicle refund fee record through UPDATE_VEH_REFUND_FEE with the values taken
        /// from the DTO. It returns nothing, and a failure is logged with the DTO's values and
        /// rethrown.
        /// </summary>
        public void UpdateForRefundDeleteVehicle(Utility.Standard.Dto.IRP.VehicleRefundFeeDto vehicleRefundFeeDto)
        {
            logger.debug("Entering RefundTransDaoSql.UpdateForRefundDeleteVehicle()");


            IDbCommand updtStmt = null;
            IDataReader rs = null;
            IDbConnection conn = null;

            String updateSql = UPDATE_VEH_REFUND_FEE;
            try
            {

                // The command is created with conn, which is still null at this point; no
                // connection is opened in this method.
                updtStmt = _daoImpl.CreateIDbCommand(conn, updateSql);
                // setStatement must bind the parameters before execution, because the update text
                // expects all seventeen named values.
                setStatement(updtStmt, vehicleRefundFeeDto);
                // The affected row count is ignored, so an update that matches no row ends
                // normally.
                updtStmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // InvokeMethods serializes the DTO so that the logged data shows the values that
                // were sent.
                logger.fatal("Exception in fetching RefundTransDaoSql.UpdateForRefundDeleteVehicle() -Data[" + SerializationUtil.InvokeMethods(vehicleRefundFeeDto) + "]" + e.Message, e);
                throw new Exception("Exception : RefundTransDaoSql.UpdateForRefundDeleteVehicle() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (updtStmt != null)
                    updtStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending RefundTransDaoSql.UpdateForRefundDeleteVehicle()");
        }


        /// <summary>
        /// Binds the seventeen fixed parameters of the vehicle refund fee update at set positions,
        /// from the DTO's getters and its OfficeId property.
        /// </summary>
        private void setStatement(IDbCommand cStmt, Utility.Standard.Dto.IRP.VehicleRefundFeeDto vehicleRefundFeeDto)
        {
            // The size 17 must match the number of Populate calls below; adding a column means
            // raising this count and using the next index.
            IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(cStmt, 17);
            _daoImpl.PopulateIDbDataParameter(paramArr[0], "ACCOUNT_NBR_IN", vehicleRefundFeeDto.getAccountNo());
            _daoImpl.PopulateIDbDataParameter(paramArr[1], "FL_NBR_IN", vehicleRefundFeeDto.getFleetNo());
            _daoImpl.PopulateIDbDataParameter(paramArr[2], "FL_EXP_CCYY_IN", vehicleRefundFeeDto.getFltExpCcYy());
            _daoImpl.PopulateIDbDataParameter(paramArr[3], "FL_EXP_MM_IN", vehicleRefundFeeDto.getFltExpMm());
            _daoImpl.PopulateIDbDataParameter(paramArr[4], "SUP_NBR_IN", vehicleRefundFeeDto.getSupNo());
            _daoImpl.PopulateIDbDataParameter(paramArr[5], "PLATE_TYPE_IN", vehicleRefundFeeDto.getPlateType());
            _daoImpl.PopulateIDbDataParameter(paramArr[6], "TIN_IN", vehicleRefundFeeDto.getTin());
            _daoImpl.PopulateIDbDataParameter(paramArr[7], "UNIT_NBR_IN", vehicleRefundFeeDto.getUnitNbr());
            _daoImpl.PopulateIDbDataParameter(paramArr[8], "PLATE_NBR_IN", vehicleRefundFeeDto.getPlateNbr());
            _daoImpl.PopulateIDbDataParameter(paramArr[9], "DOC_TYPE_IND_IN", vehicleRefundFeeDto.getDocTypeInd());
            _daoImpl.PopulateIDbDataParameter(paramArr[10], "PLATE_RETURN_DT_IN", vehicleRefundFeeDto.getPlateReturnDate());
            _daoImpl.PopulateIDbDataParameter(paramArr[11], "CLAIM_RECEIPT_DT_IN", vehicleRefundFeeDto.getClaimReceiptDate());
            _daoImpl.PopulateIDbDataParameter(paramArr[12], "LAST_UPD_TS_IN", vehicleRefundFeeDto.getLastUpdTs());
            _daoImpl.PopulateIDbDataParameter(paramArr[13], "LAST_UPD_USERID_IN", vehicleRefundFeeDto.getLastUpdUserId());
            _daoImpl.PopulateIDbDataParameter(paramArr[14], "REFUND_TRANS_IN", vehicleRefundFeeDto.getRefundTrans());
            _daoImpl.PopulateIDbDataParameter(paramArr[15], "VIN_IND_IN", vehicleRefundFeeDto.getVinInd());
            // OFFICE_ID is the only parameter name without the _IN suffix, so the update text has
            // to use exactly this name.
            _daoImpl.PopulateIDbDataParameter(paramArr[16], "OFFICE_ID", vehicleRefundFeeDto.OfficeId);
                       
            // Parameters are attached only after all of them are filled, so the command never
            // holds a partly built set.
            _daoImpl.AddRange(cStmt, paramArr);
        }


        /// <summary>
        /// Returns refund rows for one refund type and status, optionally for one CAN and one
        /// invoice, ordered by CAN and mapped through rsToUpdateRefundDtoForIRP1.
        /// </summary>
        public UpdateRefundDto[] getUpdateRefundDto1(String RefundType, String RefundStatus, int CAN, int InvoiceNo)
        {
            List<UpdateRefundDto> list = new List<UpdateRefundDto>();
            IDbConnection con = null;
            IDbCommand selectCmd = null;
            IDataReader rs = null;
            String selectSql = GET_REFUND_APPROVAL_DETAIL1;

            try
            {
                if (CAN > 0)
                {
                    // CAN and InvoiceNo are put into the SQL as number text, not as parameters, so
                    // they do not count toward the two bound parameters.
                    selectSql = selectSql + "AND I.CAN=" + CAN.ToString();
                }
                if (InvoiceNo > 0)
                {
                    selectSql = selectSql + "AND I.INVOICE_NBR=" + InvoiceNo.ToString();
                }
                // ORDER BY has to follow every filter, which is why it is appended after the
                // optional clauses.
                selectSql += " ORDER BY C.CAN";

                con = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(con, selectSql);
                // Only type and status are bound, so the array always has exactly two entries,
                // whatever filters were added.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(selectCmd, 2);
                _daoImpl.PopulateIDbDataParameter(paramArr[0], "REFUND_TYPE_IND", RefundType);
                _daoImpl.PopulateIDbDataParameter(paramArr[1], "REFUND_STATUS_IND", RefundStatus);

                _daoImpl.AddRange(selectCmd, paramArr);
                rs = selectCmd.ExecuteReader();

                while (rs.Read() == true)
                {
                    UpdateRefundDto refundVO = rsToUpdateRefundDtoForIRP1(rs);
                    list.Add(refundVO);
                }
                selectCmd.Parameters.Clear();
                if (rs != null)
                    rs.Close();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getUpdateRefundDto1() from database." + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoSql.getUpdateRefundDto1() from database." + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (selectCmd != null)
                    selectCmd.Dispose();
                if (con != null)
                    con.Close();
            }

            logger.debug("Ending RefundTransDaoSql.getUpdateRefundDto1()");
            return list.ToArray();
        }

        /// <summary>
        /// Turns the current reader row into an UpdateRefundDto, covering refund amounts, status,
        /// approver, transaction data and the carrier name and TIN. A null reader yields null.
        /// </summary>
        private UpdateRefundDto rsToUpdateRefundDtoForIRP1(IDataReader rs)
        {
            UpdateRefundDto refundVO = null;
            if (rs != null)
            {
                refundVO = new UpdateRefundDto();
                refundVO.ClientID = _daoImpl.getIntValue(rs, "CAN");
                // Both the CAD and USD amounts pass through Convert.ToDecimal before they are
                // assigned to the decimal properties.
                refundVO.RefundAmtCad = Convert.ToDecimal( _daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
                refundVO.RefundAmtUsd =Convert.ToDecimal( _daoImpl.getDecimalValue(rs, "REFUND_M_USD"));
                refundVO.RefundStatus = _daoImpl.getStringValue(rs, "REFUND_STATUS_IND");
                refundVO.RefundStatusDate = _daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT");
                refundVO.RefundApprovedUserId = _daoImpl.getStringValue(rs, "REFUND_APPV_USERID");
                refundVO.RefundCreatedTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                refundVO.RefundTransNo = _daoImpl.getIntValue(rs, "REFUND_TRANS");
                refundVO.TransectionDesc = _daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA");
                refundVO.financialTrnasId = _daoImpl.getIntValue(rs, "FINANCIAL_TRANS");
                refundVO.CarrierName = _daoImpl.getStringValue(rs, "BUS_NAME");
                refundVO.TaxID = _daoImpl.getIntValue(rs, "TIN");
            }
            return refundVO;
        }

        /// <summary>
        /// Searches vehicle refund rows with optional account, fleet, year, supplement, unit,
        /// status, VIN and payment date range, adding the plate return date and the NON_USE_F value
        /// to each mapped row.
        /// </summary>
        public Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, String unitNbr, String refurndStatus, string vinNbr, DateTime startDate, DateTime endDate)
        {
            logger.debug("Entering in  RefundTransDaoSql.searchForRefundDeleteVehicle()");

            IDbCommand selectCmd = null;
            IDataReader rs = null;
            IDbConnection conn = null;
            Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto searchExpiredVehRefundDto = null;
            List<Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto> searchExpiredVehRefundDtoList = new List<Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto>();
            String selectSql = SEARCH_REFUND_FOR_VEHICLE;

            Dictionary<String, Object> inParamas = new Dictionary<String, Object>();
            inParamas.Add("can", can);
            inParamas.Add("fltNbr", fltNbr);
            inParamas.Add("fltExpYear", fltExpYear);
            inParamas.Add("suppNbr", suppNbr);
            inParamas.Add("unitNbr", unitNbr);
            inParamas.Add("refurndStatus", refurndStatus);
            // Here i counts only the bound parameters (unit, status, VIN and the two dates),
            // because the numeric filters are written into the SQL text.
            int i = 0;
            try
            {

                // For example, can 120 turns into the text " AND  V.ACCOUNT_NBR = 120" and needs
                // no array slot.
                if (can > 0)
                {
                    selectSql = selectSql + " AND  V.ACCOUNT_NBR = " + can.ToString();
                }
                if (fltNbr > 0)
                {
                    selectSql = selectSql + " AND  V.FL_NBR = " + fltNbr.ToString();
                }
                if (fltExpYear > 0)
                {
                    selectSql = selectSql + " AND  V.FL_EXP_CCYY = " + fltExpYear.ToString();
                }
                // As in the confirm search, suppNbr 0 still filters; only a negative value skips
                // the filter.
                if (suppNbr > -1)
                {
                    selectSql = selectSql + " AND V.SUP_NBR = " + suppNbr.ToString();
                }
                if (unitNbr != "" && unitNbr != null)
                {
                    selectSql = selectSql + " AND RE.UNIT_NBR = @UNIT_NBR";
                    i++;
                }
                // Only an empty string skips the status filter; a null refurndStatus still adds
                // the clause.
                if (refurndStatus != "")
                {
                    selectSql += " AND  R.REFUND_STATUS_IND =@REFUND_STATUS_IND";
                    i++;                    
                }

                if (vinNbr != "")
                {
                    selectSql = selectSql + " AND IV.VIN_ID = @VIN_ID";
                    i++;
                }

                // The date range applies only when both ends are given, and it adds two
                // parameters. For example, status "A" with both dates and no unit or VIN gives i =
                // 3.
                if (startDate != DateTime.MinValue && endDate != DateTime.MinValue)
                {
                    // SQL Server style 10 formats each bound date as mm-dd-yy text with no time
                    // part before it is compared with PAYMENT_DT.
                    selectSql += " AND SP.PAYMENT_DT >= CONVERT(VARCHAR(10),@PAYMENT_START_DT,10) AND SP.PAYMENT_DT <= CONVERT(VARCHAR(10),@PAYMENT_END_DT,10) ";
                    i = i + 2;
                }
                conn = _daoImpl.getDatabaseConnection();
                selectCmd = _daoImpl.CreateIDbCommand(conn, selectSql);
                int inc = 0;
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(selectCmd, i);            
                if (unitNbr != "" && unitNbr != null)
                {
                    // Unit and VIN values are upper-cased before binding, so input in any letter
                    // case is compared in upper case.
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "UNIT_NBR", unitNbr.ToUpper());
                }
                if (refurndStatus != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "REFUND_STATUS_IND", refurndStatus);
                }
                if (vinNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "VIN_ID", vinNbr.ToUpper());
                }
                if (startDate != DateTime.MinValue && endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "PAYMENT_START_DT", startDate);
                    _daoImpl.PopulateIDbDataParameter(paramArr[inc++], "PAYMENT_END_DT", endDate);
                }

                _daoImpl.AddRange(selectCmd, paramArr);
                rs = selectCmd.ExecuteReader();

                while (rs.Read() == true)
                {
                    searchExpiredVehRefundDto = new Utility.Standard.Dto.IRP.SearchVehicleRefundFeeDto();
                    searchExpiredVehRefundDto = rsToSearchVehRefundDto(rs);
                    // A NULL plate return date becomes DateTime.MinValue, so callers test for
                    // MinValue instead of null.
                    searchExpiredVehRefundDto.setPlateReturnDate(rs["PLATE_RETURN_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["PLATE_RETURN_DT"]));
                    // The NON_USE_F column is copied into UnusedPlate on top of what
                    // rsToSearchVehRefundDto maps.
                    searchExpiredVehRefundDto.UnusedPlate = _daoImpl.getStringValue(rs, "NON_USE_F");
                   
                    searchExpiredVehRefundDtoList.Add(searchExpiredVehRefundDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.searchForRefundDeleteVehicle() -Data[" + SerializationUtil.GiveStringOfParas(inParamas) + "]" + ex.Message, ex);
                throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + ex.Message, ex);
            }
            finally
            {
                // Cleanup mirrors the other searches and runs whether the query succeeds or the
                // exception is rethrown.
                if (rs != null)
                    rs.Close();
                if (selectCmd != null)
                    selectCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending RefundTransDaoSql.searchForRefundDeleteVehicle()");
            return searchExpiredVehRefundDtoList.ToArray();
        }

    }
}
