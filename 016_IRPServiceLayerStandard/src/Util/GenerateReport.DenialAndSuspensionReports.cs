/*
 * Builds two PDF reports from inquiry records fetched for a date range. Each loads typed
 * DataTables from a schema file, fills their rows and passes the DataSet to
 * appUtil.reportLoadAndExportToDisk. The denial report leaves out records whose OperationType is
 * "SPD", counts records that share a composite key, and writes one row per distinct key. The
 * suspension report keeps only "SPD" records that are not at vehicle level and have no
 * reinstatement on or before the end date. It writes one row per record plus a count per MCSIP
 * level, and can send the file to a printer. Both set a ref flag when records exist, log failures
 * and wrap them in a new Exception, and return the PDF path.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.CVIEW;
using GenServiceLayer.Standard.Interface;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region Dependency Injection params
        #endregion

        #region Method: generateDenialReport - generateDenialReport Report 
        /// <summary>
        /// isDatafound is only ever set to true, so the caller must initialise it. The returned
        /// path is assigned only after the export succeeds.
        /// </summary>
        public String generateDenialReport(DateTime startDate, DateTime endDate, String printername, ref bool isDatafound, SessionContext context)
        {
            logger.debug("Entering in GenerateReport.generateDenialReport()");

            String fileName = String.Empty;
            String filePath = string.Empty;
            String returnFileName = string.Empty;
            List<CviewInqDto> cviewdtos;
            DataSet dataSet;
            DataTable accountInfoDataTable, reportInfoDataTable;
            DataRow accountInfoRow = null;
            IOrderedEnumerable<IGrouping<int, CviewInqDto>> GroupByUsDotNbr;

            // Counts how many fetched records share every part of this key: account, USDOT,
            // numeric MCSIP level, TIN, VIN, fleet number, and a nested tuple of fleet expiry
            // year, entry day and expiry month.
            Dictionary<Tuple<int, int, int, int, string, Int16, Tuple<Int16, DateTime, int>>, int> hshCountry = new Dictionary<Tuple<int, int, int, int, string, Int16, Tuple<Int16, DateTime, int>>, int>();
            try
            {

                filePath = Constants.ReportFolderPath.IRP.DenialReportPath;
                // The name carries the current time twice in different formats, which keeps each
                // run's file distinct down to the second.
                fileName = filePath + "DenialReport_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss")
                    + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";

                // CreateDirectory also creates any missing parent folders, so the export never
                // writes into a path that does not exist.
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                cviewdtos = _iCviewInqQuerySevice.fetchCviewInqDtos(startDate, endDate);
                // "SPD" records are the ones generateSuspensionReport reports, so they are dropped
                // here. If the fetch returned null, this line would throw and the catch block
                // would wrap the error.
                cviewdtos = cviewdtos.Where(a => a.OperationType != "SPD").ToList();

                if (cviewdtos.Count > 0)
                    isDatafound = true;

                dataSet = new DataSet();
                // If the schema lacks a table named AccountInfo or ReportInfo, the lookup yields
                // null and the later NewRow call throws.
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                accountInfoDataTable = dataSet.Tables["AccountInfo"];
                reportInfoDataTable = dataSet.Tables["ReportInfo"];

                DataRow reportInfoRow = null;
                // Sorting and grouping set the order in which keys are first added. The rows at
                // the loop below follow Dictionary enumeration, and .NET does not promise that
                // this matches insertion order.
                cviewdtos = cviewdtos.OrderBy(x => x.USDOT).ThenBy(x => x.AccountNbr).ThenBy(x => x.FlNbr).ThenBy(x => x.FlExpCCYY).ToList();
                GroupByUsDotNbr = cviewdtos.GroupBy(x => x.USDOT).OrderBy(y => y.Key);

                foreach (var usDotWiseData in GroupByUsDotNbr)
                {
                    foreach (var data in usDotWiseData)
                    {
                        // EntryDate.Date drops the time of day, so entries on the same day merge.
                        // For example, two otherwise identical records entered at 09:00 and 15:00
                        // on one day give a single row with a count of 2.
                        var key = new Tuple<int, int, int, int, string, Int16, Tuple<Int16, DateTime, int>>(data.AccountNbr, data.USDOT, StringUtil.ConvertToInt(data.MCSIPLevel), data.TIN, data.VIN, data.FlNbr, new Tuple<Int16, DateTime, int>(data.FlExpCCYY,StringUtil.ConvertToDateTime(data.EntryDate.Date),data.FlExpMM));
                        if (hshCountry.ContainsKey(key))
                        {
                            hshCountry[key] = hshCountry[key] + 1;
                        }
                        else
                        {
                            hshCountry.Add(key, 1);
                        }
                    }

                }

                // Writes one AccountInfo row per distinct key. Values go into columns whose names
                // do not describe them, such as the count in SSCNo and the fleet number in Email,
                // because the report layout reads those columns.
                foreach (var entry in hshCountry)
                {
                    var ownerName = string.Empty;
                    var DBAName = string.Empty;
                    accountInfoRow = accountInfoDataTable.NewRow();
                    accountInfoRow["AccountInfoCan"] = entry.Key.Item1;
                    // Pads USDOT to nine digits, so 12345 becomes "000012345".
                    accountInfoRow["UsDot"] = entry.Key.Item2.ToString().PadLeft(9, '0');
                    // The stored account number is first mapped through getCan before the customer
                    // lookup. When no client is found, the owner and DBA names stay empty.
                    int account = _accountDao.getCan(entry.Key.Item1);
                    var EntClientDto = _iCustomerQueryService.getEntClientDtoByCan(account);
                    if (EntClientDto != null)
                    {
                        ownerName = EntClientDto != null ? EntClientDto.bussClient.BussName : ownerName;
                        DBAName = EntClientDto != null ? EntClientDto.bussClient.dbaName : DBAName;
                    }

                    accountInfoRow["Name1"] = ownerName;
                    // An MCSIP level of 0 leaves this column blank. Any other level is shown as
                    // its IOOSMSGS code-table description in the user's language.
                    accountInfoRow["DBAName"] = entry.Key.Item3 == 0 ? "" : _iCodeTableQueryService.getCodeTableDescWithHyphen("IOOSMSGS", entry.Key.Item3.ToString(), context.UserLanguagePref);
                    accountInfoRow["SSCNo"] = entry.Value;
                    accountInfoRow["TIN"] = entry.Key.Item4;
                    // Shows the fleet number as three digits, so 7 becomes "007".
                    accountInfoRow["Email"] = entry.Key.Item6.ToString("000");
                    accountInfoRow["GENDER"] = entry.Key.Item5;
                    // Shows expiry as month/year, with the month padded to two digits: month 3
                    // gives "03/" followed by the year.
                    accountInfoRow["CVOR"] = entry.Key.Item7.Item3.ToString("00") + "/" + entry.Key.Item7.Item1.ToString(); ;
                    accountInfoRow["AccCreatedDate"] = entry.Key.Item7.Item2.DateToString();
                    accountInfoRow["BussPhone"] = entry.Key.Item3;
                    accountInfoRow["Name2"] = DBAName;
                    accountInfoDataTable.Rows.Add(accountInfoRow);
                }

                reportInfoRow = null;
                // A single ReportInfo row carries the requested date range for the report header.
                reportInfoRow = reportInfoDataTable.NewRow();
                reportInfoRow["FromDate"] = StringUtil.DateToString(startDate);
                reportInfoRow["ToDate"] = StringUtil.DateToString(endDate);
                reportInfoDataTable.Rows.Add(reportInfoRow);

                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismQuaterlyReport, dataSet, string.Empty, string.Empty, fileName, false,ExportFormatType.NoFormat);
                returnFileName = fileName;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateDenialReport():" + ex);
                // The original exception is kept as the inner exception, so its stack trace
                // survives the rethrow.
                throw new Exception("Exception in GenerateReport.generateDenialReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.generateDenialReport()");
            return returnFileName;
        }
        #endregion
        #region Method: generateSuspensionReport - generateSuspensionReport
        /// <summary>
        /// flag is only ever set to true. An eleDelType of "P" (any case) also prints the file
        /// after it is exported.
        /// </summary>
        public String generateSuspensionReport(DateTime fromdate, DateTime todate, String eleDelType,
            String printername, ref bool flag, SessionContext context)
        {
            string fileName = "";
            string filePath = "";

            logger.debug("Entering GenerateReportReport.generateSuspensionReport()");
            DataSet dataSet = new DataSet();
            // The schema is loaded before the try block, so a failure here reaches the caller
            // without the log entry or the wrapping.
            dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            DataTable reportInfoDataTable, unitStatusDataTable, largeAccountListReportDataTable;
            try
            {

            // Each day's suspension reports go into their own date-named subfolder.
            filePath = Constants.ReportFolderPath.IRP.PrismSuspensionFile
                + DateTime.Now.ToString("MM-dd-yyyy") + "/";

            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }
            string oldFileName = filePath + "PrismSuspension_Report" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // The final name is derived by appUtil.getReportFileName from the timestamped base
            // name and the current user id.
            fileName = appUtil.getReportFileName(oldFileName, ".pdf", context.UserId);
            reportInfoDataTable = dataSet.Tables["ReportInfo"];
            unitStatusDataTable = dataSet.Tables["UnitStatusInfo"];
            largeAccountListReportDataTable = dataSet.Tables["LargeAccountListRpt"];
            DataRow reportInfoRow = null;
            reportInfoRow = reportInfoDataTable.NewRow();
            reportInfoRow["FromDate"] = fromdate.DateToString();
            reportInfoRow["ToDate"] = todate.DateToString();
            reportInfoRow["Header1"] = utilSettings.CMVReportHeader;
            string watermark = "";
            watermark = irpSettings.WaterMarkTxt;
            reportInfoRow["watermark"] = watermark;
            reportInfoDataTable.Rows.Add(reportInfoRow);

            var cviewdtos = _iCviewInqQuerySevice.fetchCviewInqDtos(fromdate, todate);
            cviewdtos = cviewdtos.Where(a => a.MCSIPLevel != Constants.VehicleSuspension.VehicleLevelSuspension).ToList();
            // A ReinstatementDt of DateTime.MinValue means no reinstatement is recorded. A date
            // after todate means the record was still suspended at the end of the range.
            cviewdtos = cviewdtos.Where(a => a.OperationType == "SPD"
                   && (a.ReinstatementDt == DateTime.MinValue || a.ReinstatementDt > todate)).ToList();
            cviewdtos = cviewdtos.OrderBy(a => a.USDOT).ToList();

            if (cviewdtos.Count > 0)
            {
                flag = true;
            }
            Dictionary<string, int> testDic = new Dictionary<string, int>();
            foreach (var car in cviewdtos)
            {

                // Looks up the fleet once per record by account, fleet number and expiry. A null
                // result leaves the carrier and DBA columns empty.
                var fleetDto = _fleetDao.fetchFleetDto(car.AccountNbr, car.FlNbr, car.FlExpCCYY, car.FlExpMM);
                DataRow UnitRow = null;
                UnitRow = unitStatusDataTable.NewRow();
                UnitRow["AccountNo"] = car.AccountNbr;
                UnitRow["FleetNo"] = car.FlNbr.ToString("000");
                UnitRow["ModelYear"] = car.FlExpMM.ToString("00") + "/" + car.FlExpCCYY.ToString();
                UnitRow["VIN"] = car.VIN;
                UnitRow["TIN"] = car.TIN;
                // A USDOT of zero or below is printed as "0" rather than padded.
                UnitRow["UsDot"] = car.USDOT > 0 ? car.USDOT.ToString().PadLeft(9, '0') : "0";
                UnitRow["Carrriername"] = fleetDto != null ? fleetDto.RegistrantName : string.Empty;
                UnitRow["VehMake"] = fleetDto != null ? fleetDto.DBA : string.Empty;
                UnitRow["StatusDate"] = car.EntryDate.DateToString();
                UnitRow["MCSIP"] = car.MCSIPLevel;
                unitStatusDataTable.Rows.Add(UnitRow);

                // Tallies records per MCSIP level string for the summary table.
                if (testDic.ContainsKey(car.MCSIPLevel))
                {
                    testDic[car.MCSIPLevel] = testDic[car.MCSIPLevel] + 1;
                }
                else
                {
                    testDic.Add(car.MCSIPLevel, 1);
                }
            }

            // An empty detail row is added so the report still has a row to render when no records
            // match.
            if (cviewdtos.Count == 0)
            {
                unitStatusDataTable.Rows.Add(unitStatusDataTable.NewRow());
            }
            // Writes one summary row per MCSIP level, with the level in AccountNo and its count as
            // text in CustomerName.
            foreach (var test in testDic.Keys)
            {
                DataRow row = largeAccountListReportDataTable.NewRow();
                row["AccountNo"] = test;
                row["CustomerName"] = testDic[test].ToString();
                largeAccountListReportDataTable.Rows.Add(row);
            }
            appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SuspentionReport, dataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.NoFormat);

            String msg = string.Empty;
            // Printing runs only after the export, and the result is collected into a local
            // AppErrors. The method returns fileName whether or not printing is requested.
            if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
            {
                AppErrors appError = new AppErrors();
                    appError.addAppErrors(_serviceUtil.ShowOrPrintReport(fileName, string.Empty, eleDelType, string.Empty, printername, out msg, context, null));
            }

        }
            catch (Exception ex)
            {
                // The failure is logged with the exception object and then wrapped the same way as
                // in generateDenialReport.
                logger.fatal("Exception in GenerateReportReport.generateSuspensionReport():" + ex.Message, ex);
                throw new Exception("Exception in GenerateReportReport.generateSuspensionReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReportReport.generateSuspensionReport()");
            return fileName;
        }
        #endregion
    }
}
