/*
 * Produces clearing-house upload output (an exception report, a customer report and two CSV
 * extracts) and a permit report listing supplements keyed in by user. The report methods load the
 * typed tables from CrystalReport.xsd and fill them from DAO and query-service calls. They then
 * hand the DataSet to appUtil.reportLoadAndExportToDisk and printReport. The CSV methods pass one
 * DAO table to generateCSVFile. Each public method builds a timestamped file name, creates its
 * target folder when absent, and returns the path. Any failure is logged and rethrown wrapped with
 * the method name.
 */
using IRPDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.Util;
using Microsoft.AspNetCore.Hosting;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;

using StringUtil = Utility.Standard.Util.StringUtil;
namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Builds a master/detail exception report: one CHDataUploadVerifyRep row per ClearFeeDto,
        /// with weight summaries and error descriptions in two other tables tied to it by the
        /// counter j. Returns the report file name.
        /// </summary>
        public string generateCHDataUploadExceptionReport(DateTime rundate, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadExceptionReport()");
            string sReportFilePath = ReportFolderPath.IRP.ClearingHouseReportPath;
            // The name carries the date plus HHmmssfff. HH is a 24-hour clock, so runs twelve hours
            // apart on the same day get different names.
            string sFile = sReportFilePath + "Exception_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The name is final here, before the try block, so it is fixed even if the export
            // later fails.
            sFile = appUtil.getReportFileName(sFile, Constants.CredentialFileSuffix.PDF, context.UserId);
            try
            {

                if (!Directory.Exists(sReportFilePath))
                {
                    Directory.CreateDirectory(sReportFilePath);
                }
                DataSet ds = new DataSet();
                // The schema fixes the table and column names used below; a missing table or
                // column name makes the indexers fail, and the exception is wrapped by the catch.
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable dt = ds.Tables["CHDataUploadVerifyRep"];
                DataTable dtcode = ds.Tables["CodeTable"];
                DataTable dt1 = ds.Tables["CHDataUploadVerifyRep_sub"];
                DataTable repInfo = ds.Tables["ReportInfo"];
                // ReportInfo gets one row per run carrying the header text and the watermark for
                // the layout.
                DataRow rep = repInfo.NewRow();
                rep["Header1"] = utilSettings.CMVReportHeader;
                string Water = "";
                Water = irpSettings.WaterMarkTxt;
                rep["watermark"] = Water;
                repInfo.Rows.Add(rep);
                List<ClearFeeDto> dtoClr = new List<ClearFeeDto>();
                // Only ClearFeeDto records whose supplement type is in this list come back from
                // the exception query.
                List<string> suppTypes = new List<string> { "09", "10", "11", "12", "13", "14", "03" };
                dtoClr = _clearFeeDao.getClearFeeDtosForExceptionReport(rundate, suppTypes);
                int j = 0;

                foreach (ClearFeeDto dto in dtoClr)
                {
                    // All fee rows for the same account, fleet, expiry year and month, supplement
                    // and payment date; the master row takes its supplement type, months, percent
                    // and mileage from the first of them.
                    List<ClearFeeDto> clst = _clearFeeDao.getClearFeeDtosBySupNJur(dto.CRSAccountNbr, dto.FleetNbr, dto.FleetExpCCYY, dto.FleetExpMM, dto.SuppNbr, dto.PaymentDt);
                    McsIrClrCustDto custDto = _mcsIrClrCustDao.getMcsIrClrCustDto(dto.CRSAccountNbr);
                    DataRow row = dt.NewRow();
                    row["CRSAccountNo"] = custDto.CrsAccountNbr;
                    row["LegalName"] = custDto.LegalName;
                    // Blank when not positive, else nine digits with leading zeros: 12345 becomes
                    // "000012345". USDOT below is padded to seven digits the same way.
                    row["TIN"] = custDto.Tin > 0 ? custDto.Tin.ToString("000000000") : string.Empty;
                    row["USDOT"] = custDto.Usdot > 0 ? custDto.Usdot.ToString("0000000") : string.Empty;
                    row["DBAName"] = custDto.DbaName;
                    row["MAAdd1"] = custDto.MaAddrLine1;
                    row["MAAdd2"] = custDto.MaAddrLine2;
                    // City, jurisdiction and zip are joined with single spaces into one column; a
                    // null part leaves an extra space.
                    row["MACity"] = custDto.MaCity + " " + custDto.MaJur + " " + custDto.MaZip;
                    row["PHAdd1"] = custDto.PhAddrLine1;
                    row["PHAdd2"] = custDto.PhAddrLine2;
                    row["PHCity"] = custDto.PhCity + " " + custDto.PhJur + " " + custDto.PhZip;
                    row["Phone"] = custDto.Phone;
                    row["Jurisdiction"] = custDto.BaseJur;
                    row["CHAccountNo"] = custDto.ChAccountNbr;
                    row["SuppType"] = clst[0].Supp_Typ_Ind1;
                    row["FleetNo"] = dto.FleetNbr.ToString("0000");
                    row["FleetExpYear"] = dto.FleetExpCCYY;
                    row["SuppNo"] = dto.SuppNbr.ToString("0000");
                    row["NoOfMonths"] = clst[0].RegNbrMM.ToString("00");
                    row["Percent"] = clst[0].MLGPercent;
                    // Day 1 of the fleet expiry month; new DateTime throws
                    // ArgumentOutOfRangeException when FleetExpMM is outside 1 to 12.
                    // appUtil.LastDayOfMonthFromDateTime then turns this date into the value
                    // stored as ExpiryDate.
                    DateTime dtvar = new DateTime(dto.FleetExpCCYY, dto.FleetExpMM, 1);
                    dtvar = appUtil.LastDayOfMonthFromDateTime(dtvar);
                    row["ExpiryDate"] = dtvar;
                    row["Mileage"] = clst[0].Mileage;
                    // j is the join key: the same value goes into the sub-table Key1 and the
                    // CodeTable Code column for this record, so the layout can match details to
                    // their master row.
                    row["Key1"] = j;
                    dt.Rows.Add(row);
                    if (clst != null && clst.Count > 0)
                    {
                        // Collapses the fee rows to one summary per MaxGrossWgt, holding the
                        // vehicle count and the OrgSRCFee total, sorted by weight ascending.
                        // Example: weights 80000, 80000, 60000 with fees 100, 200, 50 give (60000,
                        // 1, 50) then (80000, 2, 300).
                        List<ClearFeeDto> clst1 = clst.GroupBy(t1 => new
                        {
                            t1.MaxGrossWgt
                        }).Select(grp => new ClearFeeDto()
                        {
                            MaxGrossWgt = grp.Key.MaxGrossWgt,
                            cont = grp.Count(),
                            OrgSRCFee = grp.Sum(a => a.OrgSRCFee)
                        }).OrderBy(a => a.MaxGrossWgt).ToList();
                        if (clst1 != null && clst1.Count > 0)
                        {
                            foreach (ClearFeeDto dtoClr1 in clst1)
                            {
                                DataRow rowCls = dt1.NewRow();
                                rowCls["Key1"] = j;
                                rowCls["WGT"] = dtoClr1.MaxGrossWgt;
                                rowCls["VEH"] = dtoClr1.cont;
                                rowCls["FEES"] = dtoClr1.OrgSRCFee;
                                dt1.Rows.Add(rowCls);
                            }
                        }
                    }
                    // Errors are matched on account, fleet, expiry year, supplement and payment
                    // date; expiry month is not one of the keys.
                    List<McsIrClrErrorsDto> clErr = _mcsIrClrErrorsDao.getMcsIrClrErrorsDtos(dto.CRSAccountNbr, dto.FleetNbr, dto.FleetExpCCYY, dto.SuppNbr, dto.PaymentDt);
                    foreach (McsIrClrErrorsDto dtoErr in clErr)
                    {
                        // Each error indicator becomes its CHUERRTYPES code-table description in
                        // the user's language, giving one CodeTable row per error.
                        string errdesc = _iCodeTableQueryService.getCodeTableDesc("CHUERRTYPES", dtoErr.ErrorInd, context.UserLanguagePref);
                        DataRow rowCode = dtcode.NewRow();
                        rowCode["Code"] = j;
                        rowCode["Descripition"] = errdesc;
                        dtcode.Rows.Add(rowCode);
                    }
                    // Increments once per outer record, so keys run 0, 1, 2 and so on in the order
                    // the exception query returned them.
                    j++;
                }
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CHDataUploadExceptionReport, ds, "", "", sFile, false, ExportFormatType.NoFormat, null, null);
                // Runs only after the export call returns, using the same file name and the
                // lblInactiveAccount resource as the label.
                printReport(sFile, AppResources.lblInactiveAccount, context);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCHDataUploadExceptionReport():" + ex);
                // The wrapper keeps the original exception as InnerException, and the method name
                // is prefixed to the message.
                throw new Exception("Exception in GenerateReport.generateCHDataUploadExceptionReport():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateCHDataUploadExceptionReport()");
            return sFile;
        }

        /// <summary>
        /// Writes the DAO's CSV dataset for rundate to a timestamped file and returns its name;
        /// only the first table of that dataset is written.
        /// </summary>
        public string generateCHDataUploadDataInCSV(DateTime rundate, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadDataInCSV()");
            String sFile = null;
            try
            {
                List<System.Data.DataTable> dataTables = new List<System.Data.DataTable>();
                string strfilepath = ReportFolderPath.IRP.ClearingHouseReportPath;
                String spath = strfilepath;
                sFile = spath + "CSV_File__" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
                sFile = appUtil.getReportFileName(sFile, Constants.CredentialFileSuffix.CSV, context.getUserId());
                // The query runs before the folder check, so a failing query leaves no new folder
                // behind.
                DataSet ds = _clearFeeDao.getDatasetForCSVReport(rundate);
                DataTable dt1 = ds.Tables[0];
                dataTables.Add(dt1);
                // One array element holds the whole comma-separated header line of thirteen column
                // names.
                string[] headers = { "Reg Year,Eff Date,Exp Date,Ixtavan Account,Base State Account,Fleet,Supp,Supp Type,Ixtavan %,Ixtavan Miles,Weight,# Vehs,Ixtavan Fee" };
                if (!Directory.Exists(strfilepath))
                {
                    Directory.CreateDirectory(strfilepath);
                }
                generateCSVFile(dataTables, sFile, string.Empty, headers, true, null, string.Empty, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCHDataUploadDataInCSV():" + ex);
                throw new Exception("Exception in GenerateReport.generateCHDataUploadDataInCSV():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateCHDataUploadDataInCSV()");
            return sFile;
        }
        /// <summary>
        /// Same CSV output as generateCHDataUploadDataInCSV, but the rows come from the month and
        /// year query and the counts and outcome are reported through batchResponse.
        /// </summary>
        public string generateCHDataUploadDataInCSVRequest(DateTime rundate, SessionContext context, int month, int year, BatchResponse batchResponse)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadDataInCSV()");
            String sFile = null;
            try
            {
                List<System.Data.DataTable> dataTables = new List<System.Data.DataTable>();
                string strfilepath = ReportFolderPath.IRP.ClearingHouseReportPath;
                String spath = strfilepath;
                sFile = spath + "Details_File__" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
                sFile = appUtil.getReportFileName(sFile, Constants.CredentialFileSuffix.CSV, context.getUserId());
                // Month and year select the rows; rundate is not passed to this query.
                DataSet ds = _clearFeeDao.getDatasetForDetailsCSVReport(month,year);
                DataTable dt1 = ds.Tables[0];
                // Total and success counts are both the table's row count; the else branch writes
                // the same zero an empty table would give.
                if (dt1.Rows.Count>0)
                {
                    batchResponse.TotalRecords = dt1.Rows.Count;
                    batchResponse.SuccessRecords = dt1.Rows.Count;
                }
                else
                {
                    batchResponse.TotalRecords = 0;
                    batchResponse.SuccessRecords =0;
                }
                dataTables.Add(dt1);
                string[] headers = { "Reg Year,Eff Date,Exp Date,Ixtavan Account,Base State Account,Fleet,Supp,Supp Type,Ixtavan %,Ixtavan Miles,Weight,# Vehs,Ixtavan Fee" };
                if (!Directory.Exists(strfilepath))
                {
                    Directory.CreateDirectory(strfilepath);
                }
                generateCSVFile(dataTables, sFile, string.Empty, headers, true, null, string.Empty, false);
                // Set only after generateCSVFile returns; when an exception is thrown this method
                // leaves SuccessFlag untouched.
                batchResponse.SuccessFlag = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCHDataUploadDataInCSV():" + ex);
                throw new Exception("Exception in GenerateReport.generateCHDataUploadDataInCSV():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateCHDataUploadDataInCSV()");
            return sFile;
        }
        /// <summary>
        /// Builds the customer report from one DAO dataset, one CHDataUploadVerifyRep row per
        /// customer, and records counts and success in batchResponse.
        /// </summary>
        public string generateCHDataUploadCustomerReport(DateTime rundate, SessionContext context, BatchResponse batchResponse)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadCustomerReport()");
            string sReportFilePath = ReportFolderPath.IRP.ClearingHouseReportPath;
            string sFile = sReportFilePath + "Customer_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            sFile = appUtil.getReportFileName(sFile, Constants.CredentialFileSuffix.PDF, context.UserId);
            try
            {

                if (!Directory.Exists(sReportFilePath))
                {
                    Directory.CreateDirectory(sReportFilePath);
                }
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable dt = ds.Tables["CHDataUploadVerifyRep"];
                DataTable repInfo = ds.Tables["ReportInfo"];
                DataRow rep = repInfo.NewRow();
                rep["Header1"] = utilSettings.CMVReportHeader;
                string Water = "";
                Water = irpSettings.WaterMarkTxt;
                rep["watermark"] = Water;
                repInfo.Rows.Add(rep);
                // Rows are counted before the report is built, so batchResponse already holds the
                // counts even if the export then fails.
                DataSet dtoCust = _mcsIrClrCustDao.getDatasetForCustomerReport();
                if (dtoCust.Tables[0].Rows.Count > 0)
                {
                    batchResponse.TotalRecords = dtoCust.Tables[0].Rows.Count;
                    batchResponse.SuccessRecords = dtoCust.Tables[0].Rows.Count;
                }
                else
                {
                    batchResponse.TotalRecords = 0;
                    batchResponse.SuccessRecords = 0;
                }
                foreach (DataRow dtoC in dtoCust.Tables[0].Rows)
                {
                    DataRow row = dt.NewRow();
                    row["CRSAccountNo"] = dtoC["CRSAccountNo"].ToString();
                    // Whatever StringUtil.ConvertToInt returns is padded: a zero comes out as
                    // "0000000" for USDOT and "000000000" for TIN, unlike the exception report,
                    // which blanks values that are not positive.
                    row["USDOT"] = StringUtil.ConvertToInt(dtoC["USDOT"].ToString()).ToString("0000000");
                    row["TIN"] = StringUtil.ConvertToInt(dtoC["TIN"].ToString()).ToString("000000000");
                    // Key1 holds the customer's Comment text here, not a numeric join key.
                    row["Key1"] = dtoC["Comment"].ToString();
                    dt.Rows.Add(row);
                }
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CHDataUploadCustomerReport, ds, "", "", sFile, false, ExportFormatType.NoFormat, null, null);
                printReport(sFile, AppResources.lblInactiveAccount, context);
                batchResponse.SuccessFlag = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCHDataUploadCustomerReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateCHDataUploadCustomerReport():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateCHDataUploadCustomerReport()");
            return sFile;
        }
        /// <summary>
        /// Lists supplements keyed in by users for permits between startDate and endDate. Returns
        /// the report path: a Crystal export for reportType "D", the Excel method's path for "X"
        /// (both compared ignoring case), and an empty string for any other type. isDataFound tells
        /// the caller whether any row was found.
        /// </summary>
        public string generateSupplementKeyedByUSer_Permit(DateTime startDate, DateTime endDate, string fleetType, string reportType, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateSupplementKeyedByUSer_Permit()");
            DateTime ModifyDate = DateTime.Now;
            string filenameex = ModifyDate.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // Output goes into a subfolder named for today's date as day-month-year, under the
            // supplement report root.
            string fileloc = ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            // Holds only a file name; the directory from fileloc is prepended later, in the "D"
            // branch.
            string sFile = "Supplement_Keyed_In_By_User_Permit" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            sFile = appUtil.getReportFileName(sFile, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).UserId);
            String path = "";
            DataSet ds = new DataSet();
            DataSet datasetInv = new DataSet();
            try
            {
                ds = _supplementDao.generateSupplementKeyedByUSer_Permit(startDate, endDate, fleetType);
                if (!Directory.Exists(fileloc))
                {
                    Directory.CreateDirectory(fileloc);
                }
                datasetInv.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable dt4 = datasetInv.Tables["FleetInfo"];
                isDataFound = false;
                // This checks the schema dataset loaded from the xsd, not the query result in ds.
                if (datasetInv.Tables.Count > 0)
                {
                    DataTable dt5 = ds.Tables[0];
                    // Reuses FleetInfo schema columns for permit data: RegName holds the creating
                    // user id, AccountNo the CAN, FleetExpDt the permit year and CarrierType the
                    // permit number.
                    foreach (DataRow row in dt5.Rows)
                    {
                        isDataFound = true;
                        DataRow row2 = dt4.NewRow();
                        row2["RegName"] = row["CREATE_USERID"].ToString();
                        row2["AccountNo"] = StringUtil.ConvertToInt(row["CAN"].ToString());
                        row2["FleetExpDt"] = StringUtil.ConvertToShort(row["PERMIT_CCYY"].ToString());
                        row2["CarrierType"] = row["PERMIT_NBR"].ToString();
                        row2["FleetType"] = row["PERMIT_TYPE"].ToString();
                        row2["Name1"] = row["BUS_NAME"].ToString();
                        row2["DBAName"] = row["DBA_NAME"].ToString();
                        row2["SuppType"] = GetFullNameTransType(row["SUP_TYPE_IND"].ToString());
                        row2["SuppCreateDate"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row["CREATE_TS"].ToString()));
                        // The payment date and user come from the payment record for the row's
                        // FINANCIAL_TRANS value; with no record both columns are left empty.
                        MvFinPayDto mvdto = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(StringUtil.ConvertToInt(row["FINANCIAL_TRANS"].ToString()));
                        if (mvdto != null)
                        {
                            row2["SuppPaymentDate"] = StringUtil.DateTimeToString(mvdto.CreateTs);
                            row2["Name2"] = mvdto.LastUpdUserid;
                        }
                        else
                        {
                            row2["SuppPaymentDate"] = "";
                            row2["Name2"] = "";
                        }
                        dt4.Rows.Add(row2);
                    }
                }
                else
                {
                    isDataFound = false;
                }
                DataTable ReportInfo = datasetInv.Tables["ReportInfo"];
                DataRow row1 = dt4.NewRow();
                // When no rows were found, one blank FleetInfo row is still added before the
                // report is exported.
                if (!isDataFound)
                {
                    dt4.Rows.Add(row1);
                }
                // FromDate and ToDate carry the requested range into the report header next to the
                // watermark.
                DataRow row032 = ReportInfo.NewRow();
                string Water = "";                                
                Water = irpSettings.WaterMarkTxt;
                row032["watermark"] = Water;
                row032["FromDate"] = StringUtil.DateToString(startDate);
                row032["ToDate"] = StringUtil.DateToString(endDate);
                ReportInfo.Rows.Add(row032);
                if (StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    path = fileloc + sFile;
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementKeyedReportPermit, datasetInv, "", "", path, false, ExportFormatType.NoFormat, null, null);
                    printReport(path, AppResources.hdrSuppKeyedByUser, context);
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "X"))
                {
                    // The Excel branch works from the filled datasetInv and the same date range,
                    // and uses its own file name and location instead of sFile and fileloc.
                    path = generateExcelSupplementKeyedByUser_Permit(datasetInv, startDate, endDate, ((BaseSessionContext)context).UserId);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateSupplementKeyedByUSer_Permit():" + ex);
                throw new Exception("Exception in GenerateReport.generateSupplementKeyedByUSer_Permit():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateSupplementKeyedByUSer()");
            return path;
        }
    }
}
