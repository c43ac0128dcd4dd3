/*
 * Builds IRP summary reports and writes them to configured report folders, mostly as PDFs, plus
 * one workbook. Most methods follow the same path: make a timestamped name through
 * appUtil.getReportFileName, create the folder if it is missing, and fill a DataSet whose tables
 * come from the CrystalReport.xsd schema. The data comes from DAO or query-service results, or
 * from a private DataSet helper. The DataSet is then handed to appUtil.reportLoadAndExportToDisk
 * with a report constant, and the path is returned. Callers learn whether data was found through a
 * ref flag or, for two reports, an empty returned path. The large-accounts PDF and workbook share
 * one DataSet builder, and failures are logged as fatal and rethrown wrapped with the original as
 * inner exception.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo;
using Utility.Standard.Interface;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Data;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        public String generateAnualPlanActivity(short calendarYear, ref bool isDataFound)
        {
            logger.debug("Entering GenerateReport.generateAnualPlanActivity()");
            string fileName = "";


            logger.debug("Exiting GenerateReport.generateAnualPlanActivity()");
            return fileName;
        }
        /// <summary>
        /// Writes the year-end vehicle PDF for calendarYear and fleet type flType from seven
        /// counts, and returns its path even when every count is zero.
        /// </summary>
        public String generateAnualPlanActivityReport(short calendarYear, string flType, SessionContext context, ref bool isRecordFound)
        {
            logger.debug("Entering GenerateReport.generateAnualPlanActivityReport()");
            // The same yearly vehicle folder also receives the two supplement reports further
            // down.
            string filePath = Constants.ReportFolderPath.IRP.YearlyVehicleReportPath;
            // "HH" is the 24-hour clock, so morning and afternoon runs at the same clock time give
            // different time parts. Date and time come from two separate DateTime.Now reads.
            string path = filePath + "Year_End_Vehicle_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The name written and returned is whatever getReportFileName makes of the base name,
            // the PDF suffix and the user id, which is an empty string when the session has none.
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            DataSet crystalDataSet = new DataSet();
            // The schema must be read before the Tables lookups below, because ReportInfo and
            // FleetInfo exist only once it is loaded. This step and the folder creation sit
            // outside the try, so their exceptions reach the caller unwrapped and unlogged.
            crystalDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            if (!System.IO.Directory.Exists(filePath))
                System.IO.Directory.CreateDirectory(filePath);

            try
            {

                // The two supplement type sets are counted separately: the single-element set
                // feeds NumberRegMonths and the two-element set feeds VehicleCount.
                string[] supType = { "RWC" };
                string[] supType2 = { "AFL", "AAC" };

                // Every query is filtered by calendarYear and flType. Each result goes into the
                // FleetInfo column written below, so getNumberOfFleetByYear's count becomes
                // TotalDistance.
                int totalDistance = _fleetDao.getNumberOfFleetByYear(calendarYear, flType);
                int numberRegMonths = _supplementDao.getNumberOfFleetBySuptypeAndYear(calendarYear, supType, flType);
                int vehicleCount = _supplementDao.getNumberOfFleetBySuptypeAndYear(calendarYear, supType2, flType);
                int noOfAdjustments = _supplementDao.getAuditsResultingInChagesToFee(calendarYear, true, flType);
                int notCompliAnt = _supplementDao.getAuditsResultingInChagesToFee(calendarYear, false, flType);
                int noOfBuses = _supplementDao.getTotalRegistrants(calendarYear, flType);
                int noOfpowerVehicles = _fleetVehicleDao.getTotalPowerUnits(calendarYear, flType);


                // Only the five counts placed in the report are converted to display strings; the
                // two audit counts stay numeric.
                string totDist = StringUtil.numberToString(totalDistance);
                string numMnth = StringUtil.numberToString(numberRegMonths);
                string VehicleCount = StringUtil.numberToString(vehicleCount);
                string noOfBus = StringUtil.numberToString(noOfBuses);
                string numOfPower = StringUtil.numberToString(noOfpowerVehicles);


                // isRecordFound is only ever set to true here. When all the tested counts are
                // zero, it keeps whatever value the caller passed in, so callers should reset it
                // to false first.
                if (totalDistance > 0 || numberRegMonths > 0 || vehicleCount > 0 || noOfAdjustments > 0 || noOfBuses > 0 || noOfpowerVehicles > 0)
                    isRecordFound = true;

                DataTable reportInfotbl = crystalDataSet.Tables["ReportInfo"];
                DataTable FleetInfotbl = crystalDataSet.Tables["FleetInfo"];

                // ReportInfo gets a single row holding the two headers; the second header is a
                // literal with an embedded line break.
                DataRow reportdataRow = reportInfotbl.NewRow();
                reportdataRow["Header1"] = Utility.Standard.Resources.AppResources.Header1;
                reportdataRow["Header2"] = "International Registration Plan\nMotor Carrier Services";
                reportInfotbl.Rows.Add(reportdataRow);

                DataRow fleetdataRow = FleetInfotbl.NewRow();

                // The period label is the year followed by a fixed range, so a year Y reads "Y
                // (Jan 1 - Dec 31)".
                fleetdataRow["FleetExpDt"] = calendarYear.ToString() + " (Jan 1 - Dec 31)";
                fleetdataRow["TotalDistance"] = totDist;
                fleetdataRow["NumberRegMonths"] = numMnth;
                fleetdataRow["VehicleCount"] = VehicleCount;
                fleetdataRow["NoBuses"] = noOfBus;
                fleetdataRow["NoPowerVehicle"] = numOfPower;
                FleetInfotbl.Rows.Add(fleetdataRow);


                // The export runs whether or not isRecordFound became true, so a report of zeros
                // is still written to path.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.YearEndVehicle, crystalDataSet, string.Empty, string.Empty, path, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, and the rethrown exception carries only its
                // message plus the original as InnerException.
                logger.fatal("Exception in GenerateReport.generateAnualPlanActivityReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateAnualPlanActivityReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.generateAnualPlanActivityReport()");
            return path;
        }

        /// <summary>
        /// Lists the fleets returned for calendarYear and month into a PDF and returns its path, or
        /// an empty string when the query returns no fleets, in which case no file is written.
        /// </summary>
        public string genereteSupplementNotPaidReport(short calendarYear, short month, SessionContext context)
        {
            logger.debug("Entering GenerateReport.genereteSupplementNotPaidReport()");
            var queryService = _iFleetQueryService;
            List<FleetDto> fleetDtoList = null;
            String filePath = null;
            // Keyed by account number, so it counts distinct accounts rather than fleets; the bool
            // values are never read.
            Dictionary<int, bool> personalFleetList = new Dictionary<int, bool>();
            try
            {
                string location = Constants.ReportFolderPath.IRP.YearlyVehicleReportPath;
                // The base name already ends in ".pdf" before it goes through getReportFileName
                // together with the PDF suffix.
                filePath = location + "SupplimentNotPaid_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff") + ".pdf";
                filePath = appUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                if (!System.IO.Directory.Exists(location))
                    System.IO.Directory.CreateDirectory(location);
                DataSet crystalDs = new DataSet();
                crystalDs.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable reportInfotbl = crystalDs.Tables["ReportInfo"];
                DataTable Fleetinfotbl = crystalDs.Tables["FleetInfo"];

                // The ReportInfo row is created before the query but added to its table only on
                // the non-empty branch.
                DataRow reportdataRow = reportInfotbl.NewRow();
                fleetDtoList = queryService.getFleetForSupplementNotPaidReport(calendarYear, month);
                int reportCount = fleetDtoList.Count;
                // A zero count skips building and exporting altogether and falls through to
                // clearing filePath.
                if (reportCount > 0)
                {

                    foreach (FleetDto fleet in fleetDtoList)
                    {
                        DataRow Fleetdatarow = Fleetinfotbl.NewRow();
                        Fleetdatarow["Can"] = fleet.AccountNbr;
                        Fleetdatarow["RegName"] = fleet.RegistrantName;
                        // "D3" pads the fleet number to at least three digits, so fleet 7 shows as
                        // "007" and fleet 1234 as "1234".
                        Fleetdatarow["FleetNo"] = fleet.FleetNbr.ToString("D3");
                        // Only the RESTRICTED fleet type maps to the commercial-vehicle label;
                        // every other value, including an unset one, prints "IRP".
                        Fleetdatarow["CMVFleetType"] = fleet.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED ? Constants.CMVFleetTypes.COMMERCIAL_VEHICLE : "IRP";
                        // The indexer assignment overwrites instead of throwing, so an account
                        // that appears on several fleets is stored once.
                        personalFleetList[fleet.AccountNbr] = true;
                        Fleetinfotbl.Rows.Add(Fleetdatarow);
                    }


                    reportdataRow["FromDate"] = calendarYear.ToString();
                    // The count is the number of distinct accounts: three fleets under two account
                    // numbers give 2, while FleetInfo still holds three rows.
                    reportdataRow["count"] = personalFleetList.Count;
                    reportdataRow["Header1"] = utilSettings.CMVReportHeader;

                    String watermarkMsg = "";

                    watermarkMsg = irpSettings.WaterMarkTxt;

                    reportdataRow["watermark"] = watermarkMsg;

                    reportInfotbl.Rows.Add(reportdataRow);
                    // This export omits the format argument that the other exports pass
                    // explicitly.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementsNotPaid, crystalDs, string.Empty, string.Empty, filePath, false);
                }
                else
                {
                    // The empty string is the caller's only sign that nothing was found, because
                    // this method has no ref flag.
                    filePath = string.Empty;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.genereteSupplementNotPaidReport():" + ex);
                throw new Exception("Exception in GenerateReport.genereteSupplementNotPaidReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.genereteSupplementNotPaidReport()");
            return filePath;
        }

        /// <summary>
        /// Same build-and-export sequence and empty-string convention as
        /// genereteSupplementNotPaidReport, with fleets taken from the paid-but-not-completed query
        /// for calendarYear and month.
        /// </summary>
        public string genereteSupplementsPaidNotCompletedReport(short calendarYear, short month, SessionContext context)
        {
            logger.debug("Entering GenerateReport.genereteSupplementsPaidNotCompletedReport()");
            var queryService = _iFleetQueryService;
            List<FleetDto> fleetDtoList = null;
            String filePath = null;
            Dictionary<int, bool> personalFleetList = new Dictionary<int, bool>();
            try
            {
                string location = Constants.ReportFolderPath.IRP.YearlyVehicleReportPath;
                filePath = location + "SupplementsPaidNotCompleted_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff") + ".pdf";
                filePath = appUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                if (!System.IO.Directory.Exists(location))
                    System.IO.Directory.CreateDirectory(location);
                DataSet crystalDs = new DataSet();
                crystalDs.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable reportInfotbl = crystalDs.Tables["ReportInfo"];
                DataTable Fleetinfotbl = crystalDs.Tables["FleetInfo"];

                DataRow reportdataRow = reportInfotbl.NewRow();
                // The fleets come from a different query than the not-paid report. The row
                // mapping, distinct-account count and header fields below are identical.
                fleetDtoList = queryService.getFleetForSupplementsPaidNotCompletedReport(calendarYear, month);
                int reportCount = fleetDtoList.Count;
                if (reportCount > 0)
                {

                    foreach (FleetDto fleet in fleetDtoList)
                    {
                        DataRow Fleetdatarow = Fleetinfotbl.NewRow();
                        Fleetdatarow["Can"] = fleet.AccountNbr;
                        Fleetdatarow["RegName"] = fleet.RegistrantName;
                        Fleetdatarow["FleetNo"] = fleet.FleetNbr.ToString("D3");
                        Fleetdatarow["CMVFleetType"] = fleet.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED ? Constants.CMVFleetTypes.COMMERCIAL_VEHICLE : "IRP";
                        personalFleetList[fleet.AccountNbr] = true;
                        Fleetinfotbl.Rows.Add(Fleetdatarow);
                    }


                    reportdataRow["FromDate"] = calendarYear.ToString();
                    // As in the not-paid report, count holds the number of distinct accounts, not
                    // the number of rows in FleetInfo.
                    reportdataRow["count"] = personalFleetList.Count;
                    reportdataRow["Header1"] = utilSettings.CMVReportHeader;

                    String watermarkMsg = "";

                    watermarkMsg = irpSettings.WaterMarkTxt;

                    reportdataRow["watermark"] = watermarkMsg;

                    reportInfotbl.Rows.Add(reportdataRow);
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementsNotPaid, crystalDs, string.Empty, string.Empty, filePath, false);
                }
                else
                {
                    // An empty query result returns an empty string and writes no PDF.
                    filePath = string.Empty;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.genereteSupplementsPaidNotCompletedReport():" + ex);
                throw new Exception("Exception in GenerateReport.genereteSupplementsPaidNotCompletedReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.genereteSupplementsPaidNotCompletedReport()");
            return filePath;
        }
        /// <summary>
        /// Writes a vehicle status PDF for one fleet key and optional supplement, and returns the
        /// folder plus file name. A file is written in both branches: a full report when vehicle
        /// rows exist, otherwise a header-only report describing the fleet.
        /// </summary>
        public string generateUnitStatusReport(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, string[] regstatus, string cmvfltType, SessionContext context, ref bool flg)
        {
            var reportPath = "";
            string fileName = "";

            logger.debug("Entering GenerateReportReport.generateUnitStatusReport()");

            try
            {
                
                // The array length decides the branch; on the empty branch it is also printed as
                // the vehicle count.
                var vehicleSupList = _vehicleSupplementDao.fetchDataForUnitStatusReport(accountNo, fltNo, fltExpYear, fltExpMonth, supNbr);
                // The fetched fleet is used only by the empty branch below; the non-empty branch
                // passes the raw keys to the DataSet helper instead.
                FleetDto fleet = _fleetDao.fetchFleet(accountNo, fltNo, fltExpYear, fltExpMonth);
                if (vehicleSupList.Length > 0)
                {

                    // flg is set to true before the helper runs and is passed on by reference, so
                    // its final value is whatever the helper leaves. The empty branch never
                    // assigns flg.
                    flg = true;
                    reportPath = Constants.ReportFolderPath.IRP.VehicleStatusReport;
                    // Unlike the other reports, fileName holds no folder; the folder is joined
                    // only at export and again at return.
                    fileName = "Vehicle_Status_Report_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    fileName =  appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                    if (!System.IO.Directory.Exists(reportPath))
                        System.IO.Directory.CreateDirectory(reportPath);
                    DataSet crystalDataSet = new DataSet();
                    // The helper receives an unloaded DataSet here, while the empty branch reads
                    // the schema itself.
                    getUnitStatusReportDataSet(crystalDataSet, accountNo, fltNo, fltExpYear, fltExpMonth, supNbr, regstatus, cmvfltType, ref flg, context);
                    // Both branches export to the same reportPath + fileName, which is also the
                    // value returned.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.UnitStatusReport, crystalDataSet, string.Empty, string.Empty, reportPath + fileName, false, ExportFormatType.PortableDocFormat);
                }
                else
                {
                    reportPath = reportPath = Constants.ReportFolderPath.IRP.VehicleStatusReport;
                    fileName = "Vehicle_Status_Report_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                    if (!System.IO.Directory.Exists(reportPath))
                        System.IO.Directory.CreateDirectory(reportPath);

                    DataSet crystalDs = new DataSet();
                    // This DataSet is the one filled and exported; the schema supplies the
                    // UnitStatusInfo, ReportInfo and FleetInfo tables used below.
                    DataSet crystalDataSet = new DataSet();
                    crystalDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataTable visTbl = crystalDataSet.Tables["UnitStatusInfo"];
                    // A single blank UnitStatusInfo row is added, so the status table has one
                    // empty line instead of none.
                    DataRow vissdataRow = visTbl.NewRow();
                    visTbl.Rows.Add(vissdataRow);

                    DataTable reportInfotbl = crystalDataSet.Tables["ReportInfo"];
                    DataRow reportInfodatarow = reportInfotbl.NewRow();
                    reportInfodatarow["Header1"] = utilSettings.CMVReportHeader;
                    reportInfodatarow["Header2"] = Utility.Standard.Resources.AppResources.lblvehicleStatus;
                    // Only the date part of the current time is used for the run date.
                    reportInfodatarow["RunDate"] = Utility.Standard.Util.StringUtil.DateToString(DateTime.Now.Date);

                    String watermarkMsg = "";

                    watermarkMsg = irpSettings.WaterMarkTxt;

                    reportInfodatarow["watermark"] = watermarkMsg;


                    reportInfotbl.Rows.Add(reportInfodatarow);

                    DataTable Fleetinfotbl = crystalDataSet.Tables["FleetInfo"];
                    // When the fleet record exists, its own fields fill the row; otherwise only
                    // the keys the caller passed in can be shown.
                    if (fleet != null)
                    {
                        DataRow Fleetdatarow = Fleetinfotbl.NewRow();
                        Fleetdatarow["FleetNo"] = fleet.FleetNbr.ToString("000");
                        Fleetdatarow["RegName"] = fleet.RegistrantName;
                        // The TIN is zero-padded to nine digits, so 12345 prints as "000012345".
                        Fleetdatarow["TIN"] = fleet.TinNbr.ToString("000000000");
                        Fleetdatarow["FleetExpDt"] = fleet.FltExpYear;
                        Fleetdatarow["FlMonth"] = fleet.FltExpMonth.ToString("00");
                        Fleetdatarow["Can"] = fleet.AccountNbr;
                        // On this branch the supplement array is empty, so the vehicle count
                        // always prints as "0".
                        Fleetdatarow["VehicleCount"] = vehicleSupList.Length.ToString();
                        // A supplement number of 0 or -1 prints blank and any other value is
                        // padded to three digits, so 5 prints as "005".
                        string supNo = supNbr.ToString().Equals("0") ? "" : supNbr.ToString().Equals("-1") ? "" : supNbr.ToString("000");
                        Fleetdatarow["SuppNo"] = supNo;
                        Fleetinfotbl.Rows.Add(Fleetdatarow);
                    }
                    else
                    {
                        // The fallback row has no registrant name, TIN or vehicle count.
                        DataRow Fleetdatarow = Fleetinfotbl.NewRow();
                        Fleetdatarow["Can"] = accountNo;
                        Fleetdatarow["FleetNo"] = fltNo.ToString("000");
                        Fleetdatarow["FleetExpDt"] = fltExpYear;
                        string supNo = supNbr.ToString().Equals("0") ? "" : supNbr.ToString().Equals("-1") ? "" : supNbr.ToString("000");
                        Fleetdatarow["SuppNo"] = supNo;
                        // A month of 0 or -1 prints blank and any other value is padded to two
                        // digits, so 3 prints as "03". Only this branch blanks those two values;
                        // the fleet branch always pads its month.
                        string month = fltExpMonth.ToString().Equals("0") ? "" : fltExpMonth.ToString().Equals("-1") ? "" : fltExpMonth.ToString("00");
                        Fleetdatarow["FlMonth"] = month;
                        Fleetinfotbl.Rows.Add(Fleetdatarow);
                    }

                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.UnitStatusReport, crystalDataSet, string.Empty, string.Empty, reportPath + fileName, false, ExportFormatType.PortableDocFormat);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other catch blocks, this one passes the exception object to the
                // logger as a separate argument.
                logger.fatal("Exception in ftaGenerateReportReport.generateUnitStatusReport():" + ex.Message, ex);
                throw new Exception("Exception in ftaGenerateReportReport.generateUnitStatusReport():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ftaGenerateReportReport.generateUnitStatusReport()");
            // Both the folder and the file name are set on every path that reaches here, so the
            // caller gets the full path of the file written.
            return reportPath + fileName;
        }

        /// <summary>
        /// Writes the equipment-by-USDOT PDF for a USDOT number, fleet expiration year and month
        /// and fleet type, and returns its path; isDataFound is left to the DataSet helper.
        /// </summary>
        public string GenerateEquipmentByUSDOT(int usdot, short FleetExpYear, short FleetExpMonth, string FlType, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateEquipmentByUSDOT()");

            string filePath = Constants.ReportFolderPath.IRP.EquipmentByUSDOTReportPath;
            // The name is built before the try, so a failure in getReportFileName or in the
            // session's UserId escapes unwrapped.
            string path = filePath + "EQUIPMENT_BY_USDOT_REPORT_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            DataSet crystalDataSet = new DataSet();
            try
            {
                // Here the folder creation sits inside the try, so its failures are logged and
                // wrapped.
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                // The helper fills crystalDataSet and may set isDataFound. The export runs
                // regardless, so the file is written even when no data was found.
                GetEquipmentByUSDOTDataSet(crystalDataSet, usdot, FleetExpYear, FleetExpMonth, FlType, ref isDataFound, context);
                appUtil.reportLoadAndExportToDisk
                (false, false, Constants.Urls.CrystalRepots.EquipmentByUSDOTReport, crystalDataSet, string.Empty, string.Empty,
                path, false
                , ExportFormatType.PortableDocFormat
                );

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateEquipmentByUSDOT():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateEquipmentByUSDOT():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.GenerateEquipmentByUSDOT()");
            // The path returned is the one computed before the try and is the same path passed to
            // the export.
            return path;
        }
        /// <summary>
        /// Exports the accounts with at least NumberofVehicles active or suspended vehicles in the fleet expiration year as a
        /// PDF and returns its path. isDataFound is set by the DataSet helper.
        /// </summary>
        public String GenerateLargeAccountsReport(short FleetExpYear, int NumberofVehicles, ref bool isDataFound, String ReportType = "D")
        {

            logger.debug("Entering GenerateReport.GenerateLargeAccountsReport()");

            AppErrors appErrors = new AppErrors();
            String filePath = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // An empty user id is passed to getReportFileName, so this name does not depend on the
            // caller.
            String path = appUtil.getReportFileName(filePath + "Large_Accounts_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff"), Constants.CredentialFileSuffix.PDF, String.Empty);
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                DataSet crystalDataSet = new DataSet();
                // The helper loads the schema itself, which is why the DataSet is passed in empty.
                getLargeAccountsDataSet(crystalDataSet, FleetExpYear, NumberofVehicles, ref isDataFound);
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.LargeAccountsReport, crystalDataSet, string.Empty, string.Empty, path, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateLargeAccountsReport():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateLargeAccountsReport():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.GenerateLargeAccountsReport()");
            return path;
        }

        /// <summary>
        /// The large accounts of GenerateLargeAccountsReport as a workbook; returns its file name.
        /// </summary>
        public String generateExcelForLeargeAccounts(short FleetExpYear, int NumberofVehicles, ref bool isDataFound, String ReportType = "X")
        {
            logger.debug("Entering GenerateReport.generateExcelForLeargeAccounts()");

            AppErrors appErrors = new AppErrors();
            String filePath = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // The workbook uses the same folder and name stem as the PDF, but with the XLS suffix.
            String fileName = appUtil.getReportFileName(filePath + "Large_Accounts_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff"), Constants.CredentialFileSuffix.XLS, String.Empty);
            DataSet ds = new DataSet();
            // The DataSet is built before the try, so query or schema failures here reach the
            // caller unwrapped and unlogged. isDataFound is set here but does not stop the
            // workbook from being written.
            getLargeAccountsDataSet(ds, FleetExpYear, NumberofVehicles, ref isDataFound);
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                // The resource label serves as the workbook title here and as the sheet name
                // below.
                ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.lblLargeAccounts);
                // One format, left and vertically centred, is shared by every cell; the rows
                // differ only in bold or normal 10-point Arial.
                BaseExcelFileUtility.CustomCellFormat formatData = new BaseExcelFileUtility.CustomCellFormat();
                formatData.HAlignment = BaseExcelFileUtility.HAlign.Left;
                formatData.VAlignment = BaseExcelFileUtility.VAlign.Center;
                BaseExcelFileUtility.CustomFont fontBold = new BaseExcelFileUtility.CustomFont();
                fontBold.Bold = true;
                fontBold.FontName = "Arial";
                fontBold.FontSize = 10;
                BaseExcelFileUtility.CustomFont fontNormal = new BaseExcelFileUtility.CustomFont();
                fontNormal.Bold = false;
                fontNormal.FontName = "Arial";
                fontNormal.FontSize = 10;
                excelFile.InitializeSheet(AppResources.lblLargeAccounts, true);
                // The widths match the three columns: account number, customer name and total
                // vehicles.
                excelFile.setColumnWidth(0, 20);
                excelFile.setColumnWidth(1, 40);
                excelFile.setColumnWidth(2, 25);
                // Title, run date and criteria, the column heads, one row a large account, then the number of accounts.
                int rowIndex = 0;
                // The local function closes over rowIndex and excelFile. Each call fills cells
                // from column 0 onward with getCell, setCellValue and setCellStyle for each value,
                // then moves to the next row.
                void writeRow(BaseExcelFileUtility.CustomFont font, params object[] values)
                {
                    for (int cell = 0; cell < values.Length; cell++)
                    {
                        excelFile.getCell(rowIndex, cell);
                        excelFile.setCellValue(values[cell]);
                        excelFile.setCellStyle(font, formatData, true);
                    }
                    rowIndex++;
                }
                // The run date lands in the third column because the middle value is an empty
                // string.
                writeRow(fontBold, AppResources.lblLargeAccounts.ToUpper(), string.Empty, AppResources.lblRunDate.ToUpper() + " : " + StringUtil.DateToString(DateTime.Now));
                writeRow(fontNormal, AppResources.lblFleetExpirationYear.ToUpper() + " : " + FleetExpYear, string.Empty, AppResources.lblNumberofVehicles.ToUpper() + " : " + NumberofVehicles);
                // Skipping one index leaves a blank row before the column heads. With two
                // accounts, the heads go on row 3, the data on rows 4 and 5, a blank on row 6 and
                // the total on row 7.
                rowIndex++;
                writeRow(fontBold, AppResources.lblAccountNo.ToUpper(), AppResources.lblCustomerName.ToUpper(), AppResources.lblTotalNoOfVehicles.ToUpper());
                // Rows appear in the order the DAO returned them; the column names match those
                // written by getLargeAccountsDataSet.
                foreach (DataRow row in ds.Tables[CRTables.LargeAccountListRpt].Rows)
                {
                    writeRow(fontNormal, row["AccountNo"], row["CustomerName"], row["TotalVehicles"]);
                }
                rowIndex++;
                // Row 0 always exists, because getLargeAccountsDataSet adds exactly one total row
                // even when there are no accounts, in which case it prints 0.
                writeRow(fontBold, AppResources.lblttlrecord.ToUpper() + " : " + ds.Tables[CRTables.LargeAccountRpt].Rows[0]["TotalAccounts"]);
                // The workbook is saved under the same fileName that is returned.
                excelFile.saveFile(fileName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateExcelForLeargeAccounts():" + ex);
                throw new Exception("Exception in GenerateReport.generateExcelForLeargeAccounts():" + ex.Message, ex);
            }

            logger.debug("Ending GenerateReport.generateExcelForLeargeAccounts()");
            return fileName;
        }

        /// <summary>
        /// Fills ReportInfo, one LargeAccountListRpt row a large account (an individual registrant by his name's parts)
        /// and LargeAccountRpt's number of accounts; isDataFound tells whether any account was found.
        /// </summary>
        private void getLargeAccountsDataSet(DataSet ds, short FleetExpYear, int NumberofVehicles, ref bool isDataFound)
        {
            // The schema must be loaded before any Tables lookup, since ReportInfo,
            // LargeAccountListRpt and LargeAccountRpt come from it.
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            List<LargeAccountDto> largeAccounts = _vehicleDao.fetchLargeAccounts(FleetExpYear, NumberofVehicles);
            // Unlike the year-end report, the flag is always assigned here, to false when the list
            // is empty.
            isDataFound = largeAccounts.Count > 0;

            DataRow reportInfoRow = ds.Tables[CRTables.ReportInfo].NewRow();
            reportInfoRow["Header1"] = AppResources.lblLargeAccounts;
            reportInfoRow["RunDate"] = StringUtil.DateToString(DateTime.Now);
            // Key1 and Key2 carry the two search criteria, fleet expiration year and vehicle
            // threshold, into the report.
            reportInfoRow["Key1"] = FleetExpYear;
            reportInfoRow["Key2"] = NumberofVehicles;
            reportInfoRow["watermark"] = irpSettings.WaterMarkTxt;
            ds.Tables[CRTables.ReportInfo].Rows.Add(reportInfoRow);

            DataTable largeAccountList = ds.Tables[CRTables.LargeAccountListRpt];
            // Each DTO yields one row. Only customer type "I" has its name assembled from its
            // parts; every other type uses CustomerName as stored.
            foreach (LargeAccountDto largeAccount in largeAccounts)
            {
                DataRow row = largeAccountList.NewRow();
                row["AccountNo"] = largeAccount.AccountNo;
                row["CustomerName"] = StringUtil.equalsIgnoreCase(largeAccount.CustomerType, "I")
                    ? appUtil.getIndividualCustomerName(largeAccount.FirstName, largeAccount.LastName, largeAccount.MiddleName, largeAccount.NameSuffix) : largeAccount.CustomerName;
                row["TotalVehicles"] = largeAccount.TotalVehicles;
                largeAccountList.Rows.Add(row);
            }
            // The total row is added even when there are no accounts, giving TotalAccounts 0. The
            // workbook relies on this row existing.
            DataRow totalRow = ds.Tables[CRTables.LargeAccountRpt].NewRow();
            totalRow["TotalAccounts"] = largeAccounts.Count;
            ds.Tables[CRTables.LargeAccountRpt].Rows.Add(totalRow);
        }
        /// <summary>
        /// Writes the PDF for gross vehicle weight above 54999 for the given expiration year, month
        /// and fleet type, and returns its path. The DataSet helper decides isDataFound and the
        /// export runs either way.
        /// </summary>
        public string GenerateGVWGreaterThan54999Report(short FleetExpirationYear, short FleetExpirationMonth, string FleetType, ref bool isDataFound, string userId, String ReportType = "D")
        {
            logger.debug("Entering GenerateReport.GenerateGVWGreaterThan54999Report()");

            AppErrors appErrors = new AppErrors();

            string filePath = Constants.ReportFolderPath.IRP.GVWGraterThane54999ReportPath;
            string path = filePath + "GVW_Greater_Than54999_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // This report takes the user id directly rather than a session, and turns null into an
            // empty string.
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, userId == null ? String.Empty : userId);
            string filePath1 = String.Empty;
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                DataSet crystalDataSet = new DataSet();


                // The helper receives an empty DataSet and fills it for the given filters before
                // the export reads it.
                GetGVWGreaterThan54999DataSet(crystalDataSet, FleetExpirationYear, FleetExpirationMonth, FleetType, ref isDataFound);
                appUtil.reportLoadAndExportToDisk(
                    false, false, Constants.Urls.CrystalRepots.GVW_Grater_Thane54999, crystalDataSet, string.Empty, string.Empty, path
                    , false
                    , ExportFormatType.PortableDocFormat

                    );


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateGVWGreaterThan54999Report():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateGVWGreaterThan54999Report():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.GenerateGVWGreaterThan54999Report()");
            return path;
        }
        /// <summary>
        /// Writes the supplement-not-paid PDF for Year, Month and fleet type in the user's language
        /// preference, and returns its path. Unlike genereteSupplementNotPaidReport, it always
        /// returns a path and reports emptiness through isDataFound.
        /// </summary>
        public string SupplementNotPaidReport(short Year, short Month, string FlType, ref bool isDataFound, string userId, string userLanguagePref, String ReportType = "D")
        {
            logger.debug("Entering GenerateReport.SupplementNotPaidReport()");

            AppErrors appErrors = new AppErrors();

            string filePath = Constants.ReportFolderPath.IRP.SupplementNotPaidReportPath;
            string path = filePath + "Supplement_Not_Paid_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, userId == null ? string.Empty : userId);
            string filePath1 = string.Empty;
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                DataSet crystalDataSet = new DataSet();


                // The language preference goes only to the DataSet helper; the file name and
                // export call do not use it.
                getSupplementNotPaidReportDataSet(crystalDataSet, Year, Month, FlType, ref isDataFound, userLanguagePref);
                appUtil.reportLoadAndExportToDisk(
                    false, false, Constants.Urls.CrystalRepots.SupplementsNotPaidPath, crystalDataSet, string.Empty, string.Empty, path
                    , false
                    , ExportFormatType.PortableDocFormat

                    );


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.SupplementNotPaidReport():" + ex);
                throw new Exception("Exception in GenerateReport.SupplementNotPaidReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.SupplementNotPaidReport()");
            return path;

        }
        /// <summary>
        /// Writes the supplement-paid-but-not-completed PDF for Year, Month and fleet type, and
        /// returns its path. Data presence is reported through isDataFound, set by the helper.
        /// </summary>
        public string SupplementPaidNotCompletedReport(short Year, short Month, string FlType, ref bool isDataFound, string userId, string userLanguagePref, String ReportType = "D")
        {
            logger.debug("Entering GenerateReport.SupplementPaidNotCompletedReport()");

            AppErrors appErrors = new AppErrors();

            string filePath = Constants.ReportFolderPath.IRP.SupplementPaidButNotCompletedPath;
            string path = filePath + "Supplement_Paid_But_Not_COMPLETED_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, userId == null ? string.Empty : userId);
            string filePath1 = string.Empty;
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                    System.IO.Directory.CreateDirectory(filePath);
                DataSet crystalDataSet = new DataSet();

                // The helper receives the same filter and language arguments as in
                // SupplementNotPaidReport, and the export runs whatever isDataFound ends up as.
                getSupplementPaidNotCompletedDataSet(crystalDataSet, Year, Month, FlType, ref isDataFound, userLanguagePref);
                appUtil.reportLoadAndExportToDisk(
                    false, false, Constants.Urls.CrystalRepots.SupplementsNotPaidPath, crystalDataSet, string.Empty, string.Empty, path
                    , false
                    , ExportFormatType.PortableDocFormat
                    );


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.SupplementPaidNotCompletedReport():" + ex);
                throw new Exception("Exception in GenerateReport.SupplementPaidNotCompletedReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.SupplementPaidNotCompletedReport()");
            return path;
        }
    }
}
