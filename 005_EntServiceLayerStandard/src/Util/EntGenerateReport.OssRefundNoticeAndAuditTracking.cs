/*
 * Builds two PDF reports through a Crystal-style export: a summary of approved and paid refunds
 * for a date range, and an audit exchange report. The batch entry point gathers refund records
 * from four DAO queries, then hands the combined list to the summary builder. The summary builder
 * fills the "RefundNotice" and "Office" tables of a DataSet read from EntCrystal.xsd, writes one
 * line of text per refund into batchResponse.Info, and exports the report to a dated folder. Both
 * builders create their target folder before exporting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.AuditTracking;
using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        public static int OUTPUT_PRINT = 1;


        /// <summary>
        /// Runs the OSS refund notice batch for startDate to endDate and returns the path-less
        /// outcome as a bool. On any normal return the result is true, because an exception is
        /// rethrown rather than returned. totalRecords and suceessfulRecords are set only when at
        /// least one refund is found; otherwise the caller's values are left as they were.
        /// </summary>
        public bool generateRefundNoticeBatchProcessOSS(DateTime startDate, DateTime endDate, ref int suceessfulRecords, ref int totalRecords, String operationMode, BatchResponse batchResponse, SessionContext context)
        {
            logger.debug("Entering RefundTransServiceImpl.generateRefundNoticeBatchProcessOSs()");



            List<McsRefundTransDto> approvedRefund = new List<McsRefundTransDto>();


            bool flag = true;
            try
            {
                // The four queries are concatenated in this order: status "APP", status "PYD",
                // then the audit variants of "APP" and "PYD" with an empty last argument. Nothing
                // removes records that appear in more than one result.
                approvedRefund = _McsRefundTransDao.getAllRefundDtos(startDate, endDate, "APP");

                approvedRefund.AddRange(_McsRefundTransDao.getAllRefundDtos(startDate, endDate, "PYD"));

                approvedRefund.AddRange(_McsRefundTransDao.getAllRefundDtosForAudit(startDate, endDate, "APP", ""));

                approvedRefund.AddRange(_McsRefundTransDao.getAllRefundDtosForAudit(startDate, endDate, "PYD", ""));

                // With an empty list no report file is produced and batchResponse receives no
                // refund lines.
                if (approvedRefund.Count > 0)
                {
                    int counterInt = 0;
                    totalRecords = approvedRefund.Count;

                    string fileName = string.Empty;
                    // The returned PDF path is kept in a local only; the batch reports success
                    // through the counters and the return value.
                    fileName = generateAllApprovedPAidRefundReportSummaryOss(startDate, endDate, approvedRefund, batchResponse);

                      
                    // Both counters end up equal to the list size, because no record is counted
                    // separately as failed; a failure anywhere throws instead.
                    suceessfulRecords = approvedRefund.Count;
                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RefundTransServiceImpl.generateRefundNoticeBatchProcessOSs():" + ex);
                flag = false;
                // The caught exception becomes the inner exception, so a failure in the summary
                // builder reaches the caller wrapped twice, carrying both method prefixes in its
                // message.
                throw new Exception("Exception in RefundTransServiceImpl.generateRefundNoticeBatchProcessOSs():" + ex.Message, ex);
            }
            logger.debug("Exiting RefundTransServiceImpl.generateRefundNoticeBatchProcessOSs()");
            return flag;
        }
        /// <summary>
        /// Writes the refund summary PDF and returns its full path. Refunds are sorted by CAN, one
        /// "RefundNotice" row is added per refund, and one line of text per refund is appended to
        /// batchResponse.Info. A refund with an invoice takes its account number, description and
        /// fleet number from the invoice; a refund without one takes its account number from its
        /// escrow record. Any exception is logged and rethrown wrapped.
        /// </summary>
        public string generateAllApprovedPAidRefundReportSummaryOss(DateTime startDate, DateTime endDate, List<McsRefundTransDto> approvedRefund, BatchResponse batchResponse)
        {
            logger.debug("Entering EntGenerateReport.generateAllApprovedPAidRefundReportSummaryOss()");
            string timeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");



            // The folder is named by the current day, for example ".../25-12-2024/", and the file
            // name carries a timestamp to the second. Two runs within the same second produce the
            // same base name.
            string sourceFilePath = ReportFolderPath.Enterprise.IRPRefundSmmOSSeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";

            string sourceFileName = "Refund_Summary_OSS" + '_' + timeStamp;
            sourceFileName = appUtil.getReportFileName(sourceFileName, CredentialFileSuffix.PDF, "EntBatch");

            string pdfFilePath = sourceFilePath + sourceFileName;


            //Checking if directory has been created or not
            if (!Directory.Exists(sourceFilePath))
            {
                Directory.CreateDirectory(sourceFilePath);
            }
            try
            {
                DataSet ds = new DataSet();
                // The schema supplies the table and column definitions; the report reads these
                // tables by name, so the column names used below must match the schema.
                ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable dtPrescription = ds.Tables["RefundNotice"];
                DataTable officeDt = ds.Tables["Office"];

                DataRow officeRow = officeDt.NewRow();

                // The "Office" table carries the report's date range in its name and phone-number
                // columns as formatted date strings, one row for the whole report.
                officeRow["Office Name"] = StringUtil.DateToString(Convert.ToDateTime(startDate.Date));
                officeRow["Office PhoneNo."] = StringUtil.DateToString(Convert.ToDateTime(endDate.Date));
                officeDt.Rows.Add(officeRow);
                DataRow row = dtPrescription.NewRow();
                // OrderBy is a stable sort, so records with the same CAN keep the order in which
                // the four queries returned them. The duplicate checks below compare only
                // neighbouring entries, so two records of one refund transaction are recognised
                // only when they sit next to each other after this sort.
                approvedRefund = approvedRefund.OrderBy(a => a.CAN).ToList();

                for (int i = 0; i < approvedRefund.Count; i++)
                {
                    EntInvoiceDto invoice = _EntInvoiceQueryService.fetchInvDtls(approvedRefund[i].InvoiceId);
                    EntClientDto entDtls = null;


                    if (invoice != null)
                    {
                        FleetDto fleetDto = null;

                        entDtls = _entClientQueryService.getEntDetalsByCAN(invoice.AccountNo);
                        // The program transaction text is split on ';'. Lookup needs more than
                        // four segments and "IRP" as the first one. Each of segments 1 to 4 must
                        // contain a ':' and is read from the text after it. For
                        // "IRP;AI:884;AS:25;UIN:7;DIN:9" the fleet lookup receives 884, 25 and 7.
                        if (StringUtil.isNotBlank(invoice.getProgramTxn()))
                        {

                            //IRP;AI:884; o AS:25; o UIN:555555555; o DIN:666666666;
                            string[] splitIRPTxn = invoice.getProgramTxn().Split(';');
                            if (splitIRPTxn.Length > 4)
                            {
                                if (splitIRPTxn[0] == "IRP")
                                {
                                    string[] flAcctIdStr = splitIRPTxn[1].Split(':');
                                    // An empty value after the colon becomes -1. Segments 2 and 3
                                    // are converted to Int16, so their values must lie within
                                    // -32768 to 32767; a non-numeric value makes Convert throw,
                                    // and the catch below wraps the exception.
                                    int flAcctIdInt = flAcctIdStr[1] == "" ? Convert.ToInt32(-1) : Convert.ToInt32(flAcctIdStr[1]);

                                    string[] flAcctSeqStr = splitIRPTxn[2].Split(':');
                                    short flAcctSeqShort = flAcctSeqStr[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(flAcctSeqStr[1]);

                                    string[] unitIdFleetStr = splitIRPTxn[3].Split(':');
                                    short unitIdFleetShort = unitIdFleetStr[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(unitIdFleetStr[1]);

                                    string[] vin = splitIRPTxn[4].Split(':');
                                    // The value is parsed as a 32-bit int, so a nine-digit value
                                    // such as the sample in the comment above fits. The result is
                                    // not used in the getFleet call below, but the parse still
                                    // runs.
                                    int vinShort = vin[1] == "" ? Convert.ToInt32(-1) : Convert.ToInt32(vin[1]);


                                    fleetDto = _irpQueryService.getFleet(flAcctIdInt, flAcctSeqShort, unitIdFleetShort, 0);

                                }


                            }

                        }


                        row = dtPrescription.NewRow();



                        row["EffectiveDate"] = StringUtil.DateToString(Convert.ToDateTime(startDate.Date));

                        row["AccountNbr"] = invoice != null ? invoice.AccountNo : 0;
                        decimal existConCad = 0;
                        decimal existConUsd = 0;
                        decimal existAdminFeeTotal = 0;
                        // When a record has the same RefundTrans as the one before it, the CAD,
                        // USD and admin fee cells stay unset. The amounts of one refund
                        // transaction are therefore shown only on its first row. For example,
                        // records with RefundTrans 10, 10, 11 show amounts on the first and third
                        // rows only.
                        if (i >= 1)
                        {
                            if (approvedRefund[i].RefundTrans == approvedRefund[i - 1].RefundTrans)
                            {
                            }
                            else
                            {
                                row["CADRefund"] = approvedRefund[i].RefundMCad;
                                row["USDRefund"] = approvedRefund[i].RefundMUsd;

                                if (approvedRefund[i].ApplyAdminFeeF.Equals("Y"))
                                {
                                    // A "Y" flag puts a fixed fee of 5 in the admin fee column.
                                    // Any other value puts 0 there, and Equals is case-sensitive,
                                    // so "y" counts as not applied.
                                    row["AdminFeesRefund"] = 5d;
                                }
                                else
                                {
                                    row["AdminFeesRefund"] = 0d;
                                }
                            }

                        }
                        else
                        {
                            row["CADRefund"] = approvedRefund[i].RefundMCad;
                            row["USDRefund"] = approvedRefund[i].RefundMUsd;

                            if (approvedRefund[i].ApplyAdminFeeF.Equals("Y"))
                            {
                                row["AdminFeesRefund"] = 5d;
                            }
                            else
                            {
                                row["AdminFeesRefund"] = 0d;
                            }
                        }

                        // A non-blank reason code is replaced by its English description from the
                        // "RFNDRSCD" code table; a blank or all-space code leaves the cell empty.
                        if (approvedRefund[i].ReasonCode.Trim() != "")
                        {
                            row["ReasonCd"] = _CodeTableQueryService.getCodeTableDesc("RFNDRSCD", approvedRefund[i].ReasonCode, "E");
                        }
                        else
                        {
                            row["ReasonCd"] = "";
                        }
                        // The fleet number is padded to nine digits, so 1234 becomes "000001234".
                        // The cell stays empty when the transaction text did not lead to a fleet
                        // lookup or the lookup returned null.
                        row["SuppNbrCredit"] = fleetDto != null ? fleetDto.FlFleetRin.ToString("000000000") : "";
                        // The legal name is empty when either the client details or their business
                        // client part is missing.
                        row["LegalNameRefund"] = entDtls != null ? entDtls.bussClient != null ? entDtls.bussClient.BussName : "" : "";
                        row["RefundType"] = approvedRefund[i].RefundStatusInd;
                        // This replaces the start date written above, so the column shows the
                        // refund's own status date.
                        row["EffectiveDate"] = StringUtil.DateToString(approvedRefund[i].RefundStatusDt);
                        row["TransactionDesc"] = invoice != null ? invoice.Description : "";



                        dtPrescription.Rows.Add(row);

                        // Each refund adds one text line to batchResponse.Info, ended by the
                        // AppendLine after this branch. The fields appear in the same order as the
                        // report columns.
                        batchResponse.Info.Append("Account No.: " + (invoice != null ? Convert.ToString(invoice.AccountNo) : "") + "  ");

                        if (i >= 1)
                        {
                            if (approvedRefund[i].RefundTrans == approvedRefund[i - 1].RefundTrans)
                            {
                                // A repeated transaction still gets its labels, but with blank
                                // values, so the text lines keep the same layout as the report
                                // rows.
                                batchResponse.Info.Append("CAD Refund Amount.:      ");
                                batchResponse.Info.Append("USD Refund Amount.:      ");
                                batchResponse.Info.Append("Admin Fee:      ");
                            }
                            else
                            {
                                batchResponse.Info.Append("CAD Refund Amount.: " + approvedRefund[i].RefundMCad.ToString() + "  ");
                                batchResponse.Info.Append("USD Refund Amount.: " + approvedRefund[i].RefundMUsd.ToString() + "  ");
                                batchResponse.Info.Append("Admin Fee: " + approvedRefund[i].ApplyAdminFeeF + "  ");
                            }
                        }
                        else
                        {
                            batchResponse.Info.Append("CAD Refund Amount.: " + approvedRefund[i].RefundMCad.ToString() + "  ");
                            batchResponse.Info.Append("USD Refund Amount.: " + approvedRefund[i].RefundMUsd.ToString() + "  ");
                            batchResponse.Info.Append("Admin Fee: " + approvedRefund[i].ApplyAdminFeeF + "  ");
                        }
                        batchResponse.Info.Append("Refund Reason: " + approvedRefund[i].ReasonCode + "  ");
                        // This branch runs only when the invoice was found, so only the invoice's
                        // description can be null here; a null description is written as empty
                        // text.
                        batchResponse.Info.Append("Description: " + (invoice.Description != null ? invoice.Description : ""));

                    }
                    else
                    {
                        // When there is no invoice, the account number comes from the escrow
                        // record named by Escrow_Nbr. A missing escrow record leaves entDtls null
                        // and the account number 0.
                        MvCustCrEscrowDto _MvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(approvedRefund[i].Escrow_Nbr);
                        entDtls = _MvCustCrEscrowDto != null ? _entClientQueryService.getEntDetalsByCAN(_MvCustCrEscrowDto.Can) : null;

                        row = dtPrescription.NewRow();

                        row["EffectiveDate"] = StringUtil.DateToString(Convert.ToDateTime(startDate.Date));

                        row["AccountNbr"] = _MvCustCrEscrowDto != null ? _MvCustCrEscrowDto.Can : 0;
                        if (i >= 1)
                        {
                            if (approvedRefund[i].RefundTrans == approvedRefund[i - 1].RefundTrans)
                            {
                            }
                            else
                            {
                                row["CADRefund"] = approvedRefund[i].RefundMCad;
                                row["USDRefund"] = approvedRefund[i].RefundMUsd;

                                if (approvedRefund[i].ApplyAdminFeeF.Equals("Y"))
                                {
                                    row["AdminFeesRefund"] = 5d;
                                }
                                else
                                {
                                    row["AdminFeesRefund"] = 0d;
                                }
                            }

                        }
                        else
                        {
                            row["CADRefund"] = approvedRefund[i].RefundMCad;
                            row["USDRefund"] = approvedRefund[i].RefundMUsd;

                            if (approvedRefund[i].ApplyAdminFeeF.Equals("Y"))
                            {
                                row["AdminFeesRefund"] = 5d;
                            }
                            else
                            {
                                row["AdminFeesRefund"] = 0d;
                            }
                        }
                        if (approvedRefund[i].ReasonCode.Trim() != "")
                        {
                            row["ReasonCd"] = _CodeTableQueryService.getCodeTableDesc("RFNDRSCD", approvedRefund[i].ReasonCode, "E");
                        }
                        else
                        {
                            row["ReasonCd"] = "";
                        }
                        // Without an invoice there is no program transaction to parse, so the
                        // fleet number and the transaction description are always empty for these
                        // rows.
                        row["SuppNbrCredit"] = "";
                        row["LegalNameRefund"] = entDtls != null ? entDtls.bussClient != null ? entDtls.bussClient.BussName : "" : "";
                        row["RefundType"] = approvedRefund[i].RefundStatusInd;
                        row["EffectiveDate"] = StringUtil.DateToString(approvedRefund[i].RefundStatusDt);
                        row["TransactionDesc"] = "";
                        dtPrescription.Rows.Add(row);

                        batchResponse.Info.Append("Account No.: " + (_MvCustCrEscrowDto != null ? Convert.ToString(_MvCustCrEscrowDto.Can) : "") + "  ");
                        if (i >= 1)
                        {
                            if (approvedRefund[i].RefundTrans == approvedRefund[i - 1].RefundTrans)
                            {
                                batchResponse.Info.Append("CAD Refund Amount.:      ");
                                batchResponse.Info.Append("USD Refund Amount.:      ");
                                batchResponse.Info.Append("Admin Fee:      ");
                            }
                            else
                            {
                                batchResponse.Info.Append("CAD Refund Amount.: " + approvedRefund[i].RefundMCad.ToString() + "  ");
                                batchResponse.Info.Append("USD Refund Amount.: " + approvedRefund[i].RefundMUsd.ToString() + "  ");
                                batchResponse.Info.Append("Admin Fee: " + approvedRefund[i].ApplyAdminFeeF + "  ");
                            }
                        }
                        else
                        {
                            batchResponse.Info.Append("CAD Refund Amount.: " + approvedRefund[i].RefundMCad.ToString() + "  ");
                            batchResponse.Info.Append("USD Refund Amount.: " + approvedRefund[i].RefundMUsd.ToString() + "  ");
                            batchResponse.Info.Append("Admin Fee: " + approvedRefund[i].ApplyAdminFeeF + "  ");
                        }
                        batchResponse.Info.Append("Refund Reason: " + approvedRefund[i].ReasonCode + "  ");
                        // The label is written without a value, which keeps this line's layout the
                        // same as the lines in the invoice branch.
                        batchResponse.Info.Append("Description: ");
                    }

                    // Ends the text line for this refund in both branches.
                    batchResponse.Info.AppendLine();

                }



                // The export runs once, after every row has been added, and writes the file to
                // pdfFilePath. An export failure is caught below like any other failure, and no
                // path is returned.
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.IRPRefundDetailsReportSummaryOOS, ds, "", "", pdfFilePath);
              



            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.generateAllApprovedPAidRefundReportSummaryOss():" + ex);
                // The inner exception is kept, so the caller can still see the original failure
                // and its stack trace.
                throw new Exception("Exception in EntGenerateReport.generateAllApprovedPAidRefundReportSummaryOss():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generateAllApprovedPAidRefundReportSummaryOss()");
            return pdfFilePath;
        }

  

        /// <summary>
        /// Exports the audit exchange report for reportRequestVo.AuditId and returns a response
        /// whose FilePath names the written PDF. The DataSet gets only the schema and no rows. The
        /// file name depends only on AuditId, so repeated calls for the same id target the same
        /// path. Exceptions are not caught, so they reach the caller, and FilePath is set only
        /// after the export call returns.
        /// </summary>
        public ReportResponseVo generateAuditTrackingReport(ReportRequestVo reportRequestVo)
        {
            DataSet dsCrystal = new DataSet();
           
            string sourceFilePath = "";
            string resultFilePath = "";
            // The schema is read before the try block, so a failure to read it also propagates to
            // the caller.
            dsCrystal.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            ReportResponseVo reportResponseVo = new ReportResponseVo();
            try
            {
                sourceFilePath = ReportFolderPath.AuditTracking.AuditExchangeReport;
                // For AuditId 42 the file name becomes "AuditExchangeReport_42.pdf" inside the
                // audit exchange folder.
                string fileName = "AuditExchangeReport_" + reportRequestVo.AuditId.ToString() + ".pdf";

                if (!Directory.Exists(sourceFilePath))
                {
                    Directory.CreateDirectory(sourceFilePath);
                }
                string timeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                // The full file path is built here and again below for the response; both must
                // produce the same path for FilePath to point at the exported file.
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditTracking_AuditExchangeReport, dsCrystal, "", "", sourceFilePath + fileName);
                resultFilePath = sourceFilePath + fileName;
                reportResponseVo.FilePath = resultFilePath;
            }

            finally
            {

            }
            // The response is always a new object; when an exception is thrown, no response is
            // returned at all.
            return reportResponseVo;
        }


    }
}
