/*
 * Builds the supplements-keyed-by-user reports, the daily user inventory report, and helpers for
 * sales tax distribution values and Excel county blocks. The two supplement methods and the daily
 * report each read a Crystal Reports schema into a DataSet, add one ReportInfo row with watermark
 * and header data, and copy query rows into a detail table. The filled DataSet is then exported to
 * PDF through appUtil and sent to printReport, or handed to an Excel builder instead. The
 * supplement methods share a ref flag with the caller that decides whether an empty placeholder
 * row is added. The tax helpers format ids, dates, times and amounts as fixed strings, and
 * setCountyDetails lays county tuples out on a sheet by calling getHeader for each one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Ionic.Zip;

using IRPDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;


using Utility.Standard.Util;
using Utility.Standard.Interface;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.StringUtil;
using Utility.Standard.Resources;
using System.Web;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using GenServiceLayer.Standard.Service.IQuery;
using NPOI.HSSF.Util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        #region Crystal Reports

        /// <summary>
        /// Fills the report DataSet for IRP or intrastate supplements and returns the path of the
        /// produced file. completeFilePath comes back unchanged when reportType is neither "D" nor
        /// "X" with a fleet type. StartDate and EndDate only go into the ReportInfo row and the
        /// Excel builder, since the rows arrive already selected in resultDs.
        /// </summary>
        private string generateSupplementKeyedByUSerIRP(DateTime StartDate, DateTime EndDate, DataSet resultDs,
            DataSet ds, string pdfFile, string pdfPath, string completeFilePath, string reportType, string fleetType, ref bool isDataFound, SessionContext context)
        {
            /* start - setting report watermark */
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            // A non-blank fleetType resets the caller's flag. With a blank fleetType the incoming
            // value is kept, so a true left by an earlier call suppresses the placeholder row
            // added below.
            if (isNotBlank(fleetType)) isDataFound = false;
            // The ReportInfo and FleetInfo tables exist only after the schema read above, so the
            // schema load must come first.
            DataTable dtable = ds.Tables["ReportInfo"];
            DataRow drow1 = dtable.NewRow();

            string temp = "";
            temp = irpSettings.WaterMarkTxt;

            drow1["watermark"] = temp;
            drow1["FromDate"] = DateToString(StartDate);
            drow1["ToDate"] = DateToString(EndDate);
            dtable.Rows.Add(drow1);
            /* end - setting report watermark */

            DataTable dtable1 = ds.Tables["FleetInfo"];

            if (ds.Tables.Count > 0)
            {
                DataTable dtResult = null;

                // check count
                if (resultDs.Tables.Count > 0 && resultDs.Tables[0].Rows.Count > 0)
                {
                    dtResult = resultDs.Tables[0];
                    foreach (DataRow dRow in dtResult.Rows)
                    {
                        // Set inside the loop, so the flag is true as soon as resultDs holds at
                        // least one row.
                        isDataFound = true;

                        DataRow drow2;
                        drow2 = dtable1.NewRow();
                        // Only "I" (case ignored) gives "IRP"; every other fleetType, including
                        // blank, is labelled "INTRASTATE".
                        drow2["FleetStatus"] = equalsIgnoreCase(fleetType, "I") ? "IRP" : "INTRASTATE";
                        drow2["RegName"] = dRow["CREATE_USERID"].ToString();
                        drow2["DBAName"] = dRow["FL_DBA_NAME"].ToString();
                        int accountNbr = ConvertToInt(dRow["ACCOUNT_NBR"].ToString());
                        drow2["AccountNo"] = accountNbr;
                        // FL_NBR is parsed to a number and padded again to three digits, so "7"
                        // and "007" both give "007".
                        drow2["FleetNo"] = ConvertToShort(dRow["FL_NBR"].ToString()).ToString("000");
                        drow2["FleetType"] = dRow["FL_CARRIER_TYPE_IND"].ToString();

                        short expYear = ConvertToShort(dRow["FL_EXP_CCYY"].ToString());
                        short expMonth = ConvertToShort(dRow["FL_EXP_MM"].ToString());
                        // Gives the year, a slash and the two-digit month, so month 3 appears as
                        // "03"; the year is not padded.
                        drow2["FleetExpDt"] = expYear + "/" + expMonth.ToString("00");
                        // 3 should be convert to text for left side filled with zero
                        short supNbr = ConvertToShort(dRow["SUP_NBR"].ToString());
                        drow2["SuppNo"] = supNbr.ToString("000");
                        drow2["Name1"] = dRow["REGISTRANT_NAME"].ToString();
                        string suppTypeCd = dRow["SUP_TYPE_IND"].ToString();
                        string text = string.Empty;

                        // The default label is the SUPPTYPE code table value in the user's
                        // language, matched on key without regard to case; it stays null when no
                        // entry matches.
                        var dbRal = _iCodeTableQueryService.getAllCodeTable("SUPPTYPE", context.UserLanguagePref);
                        text = dbRal.Where(x => equalsIgnoreCase(x.Key, suppTypeCd)).Select(x => x.Value).FirstOrDefault();

                        // Only EOD supplements with a correction record get another label: a
                        // "VEHICLE" operation type gives the upper-cased vehicle label, and any
                        // other type gives the distance label.
                        if (equalsIgnoreCase(suppTypeCd, CodeTables.RegistrationTypes.EOD))
                        {
                            // The supplement is looked up by account, fleet, expiry year, expiry
                            // month and supplement number, and its UId then finds the correction
                            // record.
                            var SupDetails = _iSupplementQueryService.getSupplement(accountNbr, ConvertToShort(dRow["FL_NBR"].ToString()), expYear, expMonth, supNbr);
                            CorrectionDto corDetails = _iErrorCorrectionQueryService.getCorDetails(SupDetails.UId);

                            if (corDetails != null)
                            {
                                if (corDetails.OperationType == "VEHICLE")
                                    text = upperCase(AppResources.lblErrorDoVehicle);
                                else
                                    text = upperCase(AppResources.lblErrorDoDistance);
                            }
                        }

                        drow2["SuppType"] = text;

                        int vehicleCount = 0;
                        var vehDetails = _iVehicleQueryService.fetchVehicleSuppDetails(accountNbr,
                            ConvertToShort(dRow["FL_NBR"].ToString()), expYear, expMonth, supNbr);
                        // Vehicles whose service type is AXF, VCF or AFF are dropped before
                        // counting, so VehicleCount covers only the remaining records of that
                        // supplement.
                        vehDetails = vehDetails.Where(x => !equalsIgnoreCaseOr(x.SrvcTypeInd, new string[] { "AXF", "VCF", "AFF" })).ToArray();
                        if (vehDetails != null)
                        {
                            vehicleCount = vehDetails.Length;
                            drow2["VehicleCount"] = vehicleCount;
                        }
                        else
                        {
                            drow2["VehicleCount"] = "";
                        }
                        // Creation time comes from the result row. Payment time and the second
                        // name come from the financial transaction linked by FINANCIAL_TRANS, and
                        // both stay blank when no transaction is found.
                        drow2["SuppCreateDate"] =
                            DateTimeToString(ConvertToDateTime(dRow["CREATE_TS"].ToString()));
                        var finTrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(ConvertToInt(dRow["FINANCIAL_TRANS"].ToString()));
                        if (finTrans != null)
                        {
                            drow2["SuppPaymentDate"] =
                                DateTimeToString((finTrans.CreateTs));
                            drow2["Name2"] = finTrans.LastUpdUserid;
                        }
                        else
                        {
                            drow2["SuppPaymentDate"] = "";
                            drow2["Name2"] = "";
                        }
                        
                        dtable1.Rows.Add(drow2);
                    }
                }
            }
            else
            {
                isDataFound = false;
            }
            // The row is built every time to carry the FleetInfo schema, but it is added only when
            // the flag is still false.
            DataRow drow3;
            drow3 = dtable1.NewRow();
            // new row addition on records not found to set valid schema for crystal report
            if (!isDataFound)
            {
                dtable1.Rows.Add(drow3);
            }

            // "D" exports the DataSet to PDF at pdfPath plus pdfFile and prints it under the
            // supplements-keyed-by-user heading. "X" needs a non-blank fleetType and replaces the
            // path with the one returned by the Excel builder.
            if (equalsIgnoreCase(reportType, "D")) //PDF - Display
            {
                completeFilePath = pdfPath + pdfFile;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementKeyedReport, ds,
                   string.Empty, string.Empty, completeFilePath, false, ExportFormatType.PortableDocFormat, null, null);
                printReport(completeFilePath, AppResources.hdrSuppKeyedByUser, context);
            }
            else if (equalsIgnoreCase(reportType, "X") && isNotBlank(fleetType)) //XLS
            {
                completeFilePath = generateExcelSupplementKeyedByUser(ds, StartDate, EndDate, fleetType, context.UserId);
            }

            return completeFilePath;
        }

        /// <summary>
        /// Permit variant of the method above, with the same watermark, flag and output steps.
        /// Every row is labelled "PERMIT", the PDF uses the permit report layout, and no vehicle
        /// count, fleet number or supplement number is filled.
        /// </summary>
        private string generateSupplementKeyedByUSerPMT(DateTime StartDate, DateTime EndDate, DataSet resultDsPmt,
            DataSet ds, string pdfFile, string pdfPath, string completeFilePath, string reportType, string fleetType, ref bool isDataFound, SessionContext context)
        {
            /* start - setting report watermark */
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            // As in the IRP method, only a non-blank fleetType clears the caller's flag.
            if (isNotBlank(fleetType)) isDataFound = false;
            DataTable dtable = ds.Tables["ReportInfo"];
            DataRow drow1 = dtable.NewRow();

            string temp = "";
            temp = irpSettings.WaterMarkTxt;

            drow1["watermark"] = temp;
            drow1["FromDate"] = DateToString(StartDate);
            drow1["ToDate"] = DateToString(EndDate);
            dtable.Rows.Add(drow1);
            /* end - setting report watermark */

            DataTable dtable1 = ds.Tables["FleetInfo"];

            if (ds.Tables.Count > 0)
            {
                DataTable dtResult = null;

                // check count
                if (resultDsPmt.Tables.Count > 0 && resultDsPmt.Tables[0].Rows.Count > 0)
                {
                    dtResult = resultDsPmt.Tables[0];
                    foreach (DataRow dRow in dtResult.Rows)
                    {
                        isDataFound = true;

                        DataRow drow2;
                        drow2 = dtable1.NewRow();
                        drow2["FleetStatus"] = "PERMIT";
                        drow2["RegName"] = dRow["CREATE_USERID"].ToString();
                        drow2["AccountNo"] =
                            ConvertToInt(dRow["CAN"].ToString());

                        // FleetExpDt holds only the permit year here, and CarrierType below
                        // carries the permit number rather than a carrier type.
                        drow2["FleetExpDt"] = ConvertToShort(dRow["PERMIT_CCYY"].ToString());

                        drow2["CarrierType"] = dRow["PERMIT_NBR"].ToString();
                        drow2["FleetType"] = dRow["PERMIT_TYPE"].ToString();

                        drow2["Name1"] = dRow["BUS_NAME"].ToString();
                        drow2["DBAName"] = dRow["DBA_NAME"].ToString();
                        // The supplement type label comes from GetFullNameTransType instead of the
                        // code table.
                        drow2["SuppType"] = GetFullNameTransType(dRow["SUP_TYPE_IND"].ToString());
                        drow2["SuppCreateDate"] =
                            DateTimeToString(ConvertToDateTime(dRow["CREATE_TS"].ToString()));
                        // Payment date and second name are left blank when no financial
                        // transaction matches.
                        var finTrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(ConvertToInt(dRow["FINANCIAL_TRANS"].ToString()));
                        if (finTrans != null)
                        {
                            drow2["SuppPaymentDate"] =
                                DateTimeToString((finTrans.CreateTs));
                            drow2["Name2"] = finTrans.LastUpdUserid;
                        }
                        else
                        {
                            drow2["SuppPaymentDate"] = "";
                            drow2["Name2"] = "";
                        }

                        dtable1.Rows.Add(drow2);
                    }
                }
            }
            else
            {
                isDataFound = false;
            }
            DataRow drow3;
            drow3 = dtable1.NewRow();
            // new row addition on records not found to set valid schema for crystal report
            if (!isDataFound)
            {
                // Gives the permit layout one empty row when no permit row was written and the
                // flag is still false.
                dtable1.Rows.Add(drow3);
            }

            // PDF output uses the permit report file, while the Excel branch calls the same
            // builder as the IRP method.
            if (equalsIgnoreCase(reportType, "D")) //PDF - Display
            {
                completeFilePath = pdfPath + pdfFile;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementKeyedReportPermit, ds,
                   string.Empty, string.Empty, completeFilePath, false, ExportFormatType.PortableDocFormat, null, null);
                printReport(completeFilePath, AppResources.hdrSuppKeyedByUser, context);
            }
            else if (equalsIgnoreCase(reportType, "X") && isNotBlank(fleetType)) //XLS
            {
                completeFilePath = generateExcelSupplementKeyedByUser(ds, StartDate, EndDate, fleetType, context.UserId);
            }

            return completeFilePath;
        }

        /// <summary>
        /// Builds the daily user inventory PDF for one user and date, across either the locations
        /// of an office or a single named location. It prints the file to printerName and returns
        /// its path, or "" when no location had data. Errors are logged and rethrown wrapped in a
        /// new Exception.
        /// </summary>
        public string generateDailyUserReport(DateTime inventoryDate, string userId, string officeLocation,
            string printerName, string reportByOption, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateDailyUserReport() ");
            // generate file name
            string fileName = "Daily_User_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

            string filePath = Constants.ReportFolderPath.IRP.UserActivityPath;

            // The output folder is created on demand so the export below has somewhere to write.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            DataSet resultDs = new DataSet();       // invventory details
            DataSet ds = new DataSet();             // crystal report

            try
            {
                DataTable dtable1;

                List<CdLocationDto> cdLocations = new List<CdLocationDto>();

                // get Location Details
                IList<string> CountyLocations = null;

                // init
                resultDs = new DataSet();

                // "CNTY" treats officeLocation as a numeric location id and takes every location
                // the DAO returns for it. "SRVC" uses officeLocation itself as the only location
                // name. Any other option leaves the list empty, so the loop is skipped and the
                // method returns "".
                if (equalsIgnoreCase(reportByOption, "CNTY"))
                {
                    cdLocations = _cdLocationDao.getCdLocationList("", "", "", "", ConvertToInt(officeLocation));
                }
                else if (equalsIgnoreCase(reportByOption, "SRVC"))
                {
                    CdLocationDto cdLocationDto = new CdLocationDto();
                    cdLocationDto.LocName = officeLocation;
                    cdLocations.Add(cdLocationDto);
                }

                CountyLocations = cdLocations.Select(a => a.LocName).ToList();

                // The schema must be loaded before InventoryInfo and ReportInfo are read below.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                bool ifDataFound = false;

                foreach (string locationName in CountyLocations)
                {
                    // vehicle detail
                    resultDs = _vehicleSupplementDao.generateUserDetailReport(inventoryDate, userId, locationName);

                    // ifDataFound becomes true when any one location returns rows. Locations with
                    // none still add a placeholder row below, so they appear in the report next to
                    // those with data.
                    if (resultDs.Tables[0].Rows.Count > 0)
                        ifDataFound = true;

                    dtable1 = ds.Tables["InventoryInfo"];

                    // 'Record cannot be read' error fixing for crystal report
                    if (resultDs.Tables[0].Rows.Count == 0)
                    {
                        DataRow drow;
                        drow = dtable1.NewRow();
                        drow["DateInv"] = DateToString(inventoryDate);
                        drow["User"] = upperCase(userId);
                        // The placeholder row carries only the date and the upper-cased user and
                        // location; all other columns stay empty.
                        drow["Location"] = upperCase(locationName);
                        dtable1.Rows.Add(drow);
                    }

                    foreach (DataRow dRow in resultDs.Tables[0].Rows)
                    {
                        DataRow drow;
                        drow = dtable1.NewRow();
                        drow["DateInv"] = DateToString(inventoryDate);
                        // For rows with data, the user column comes from USER_ID_INV in the
                        // result, not from the userId argument, and values are copied as stored
                        // without formatting.
                        drow["User"] = dRow["USER_ID_INV"];
                        drow["InvType"] = dRow["InventoryType"];
                        drow["InvNumber"] = dRow["InventoryNbr"];
                        drow["InvStatus"] = dRow["InventoryStatus"];
                        drow["Location"] = dRow["LOC_NAME"];
                        drow["PlateFee"] = dRow["PlateFee"];
                        drow["AccountNbr"] = dRow["ACCOUNT_NBR"];
                        drow["FleetNo"] = dRow["FL_NBR"];
                        drow["FleetExpYr"] = dRow["FL_EXP_CCYY"];
                        drow["SuppNbr"] = dRow["SUP_NBR"];
                        drow["Mailed"] = dRow["Mailed"];
                        drow["Walkin"] = dRow["Walkin"];
                        /// new field - 2012-11-20
                        drow["InvIssueDate"] = dRow["PROD_ISSUE_DT"];
                        drow["CMVFleetType"] = dRow["APP_TYPE"];
                        /// new field - 2013-02-01 - waive
                        drow["PlWaive"] = dRow["WAIVE_F"];
                        /// new fields - end
                        dtable1.Rows.Add(drow);
                    }
                }
                // One ReportInfo row per run is written after all locations. It holds both
                // headers, today's date as the run date, and the watermark.
                DataTable dtable = ds.Tables["ReportInfo"];
                DataRow drow1 = dtable.NewRow();
                drow1["Header1"] = utilSettings.CMVReportHeader;
                drow1["Header2"] = AppResources.hdrDailyUserReport;
                drow1["RunDate"] = DateToString(DateTime.Now.Date);
                
                string temp = "";
                temp = irpSettings.WaterMarkTxt;

                drow1["watermark"] = temp;
                dtable.Rows.Add(drow1);

                string destFilePathName = "";

                // The PDF is exported and printed only when some location had data. printerName is
                // put into elecDelDetails just before printReport is called.
                if (ifDataFound)
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DailyUserInventoryReport, ds,
                        string.Empty, string.Empty, filePath + fileName, false, ExportFormatType.PortableDocFormat, null, null);

                    destFilePathName = filePath + fileName;
                    // give print
                    elecDelDetails = printerName;
                    printReport(destFilePathName, AppResources.hdrDailyUserReport, context);
                }
                else
                {
                    // Returning here skips the closing debug log, and no file is written for an
                    // empty report.
                    destFilePathName = "";
                    return "";
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception's message joins the method name and the inner message with
                // no separator; the original exception is kept as InnerException.
                logger.fatal("Exception in GenerateReport.generateDailyUserReport()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateDailyUserReport()" + ex.Message, ex);
            }
            logger.debug("Ending GenerateReport.generateDailyUserReport()");

            return filePath + fileName;
        }

        public void generateCMVDistMatrix()
        {
            
        }

        #endregion

        /// <summary>
        /// Turns a 1-based column number into characters taken from chars, in base 26 with no zero
        /// digit. For 28: index is 27 and the quotient is 1, so the result is ColumnName(1), which
        /// is chars[0], followed by chars[1]. For 53 the result is chars[1] then chars[0].
        /// </summary>
        private string ColumnName(int index)
        {
            index--;
            int quot = index / 26;
            if (quot > 0) return ColumnName(quot) + chars[index % 26];
            return chars[index % 26].ToString();
        }

        /// <summary>
        /// Builds a tax id from a three-digit prefix, the FEIN and a suffix, chosen by form type
        /// and a fixed list of FEINs. Matching is exact and case-sensitive, so a lowercase form id
        /// takes the default branch. For form "D" and FEIN 123456789 the result is
        /// "006123456789F01".
        /// </summary>
        public string getTaxID(string formId, string fein)
        {
            string taxid;
            switch (formId)
            {
                // For form "I" the prefix is always "004". The listed FEINs get suffix F02, one
                // gets F03, and all others get F01.
                case "I":
                    switch (fein)
                    {
                        case "486037781":
                        case "486015542":
                        case "486017251":
                        case "486013624":
                        case "486007796":
                        case "486009875":
                        case "486011148":
                        case "486030374":
                        case "486034906":
                        case "486007123":
                        case "486040264":
                            taxid = string.Format("004{0}F02", fein);
                            break;
                        case "486034760":
                            taxid = string.Format("004{0}F03", fein);
                            break;
                        default:
                            taxid = string.Format("004{0}F01", fein);
                            break;
                    }
                    break;
                // Forms "D" and "O" use "006" with F01, except one FEIN that gets "004" with F02,
                // the same value form "I" gives it.
                case "D":
                case "O":
                    switch (fein)
                    {
                        case "486040264":
                            taxid = string.Format("004{0}F02", fein);
                            break;
                        default:
                            taxid = string.Format("006{0}F01", fein);
                            break;
                    }
                    break;
                // Unknown form ids give the same result as the D and O default.
                default:
                    taxid = string.Format("006{0}F01", fein);
                    break;
            }
            return taxid;
        }

        /// <summary>
        /// Returns eight digits: year, then zero-padded month and day. DateTime.MinValue gives "",
        /// so unset dates come out blank.
        /// </summary>
        public string SalesTaxDistDateFormat(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                return "";
            }
            return date.ToString("yyyy") + date.ToString("MM") + date.ToString("dd");
        }

        /// <summary>
        /// Returns four digits of 24-hour hour and minute, so 9:05 PM gives "2105";
        /// DateTime.MinValue gives "".
        /// </summary>
        public string SalesTaxDistTimeFormat(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                return "";
            }
            else
            {
                return (date.ToString("HH") + (date.ToString("mm")));
            }
        }

        /// <summary>
        /// Maps the form letters used by getTaxID to fixed codes. A new dictionary is built on each
        /// read, so changes a caller makes to it are not seen by later reads.
        /// </summary>
        public Dictionary<string, string> getEffTaxType
        {
            get
            {
                var dict = new Dictionary<string, string>();

                dict.Add("D", "04510");
                dict.Add("I", "04400");
                dict.Add("O", "04500");

                return dict;
            }
        }

        /// <summary>
        /// Rounds to two decimal places and drops the point, giving the amount in hundredths. 12.5
        /// becomes "1250" and 0.5 becomes "50". Zero becomes "00" because "#" writes no leading
        /// zero.
        /// </summary>
        public string ToStringTwoZeroes(decimal m)
        {
            return m.ToString("#.00").Replace(".", "");
        }

        #region Private Methods


        /// <summary>
        /// Lays counties out in bands of two rows with at most five counties each, and every county
        /// takes three columns from getHeader. The loop runs count/5 + 1 times and returns
        /// currentRow minus 2. For 7 counties, two passes write 5 and then 2 counties, and the
        /// return is the start row plus 2. For 10 counties the third pass writes nothing and the
        /// return is the start row plus 4. An empty list writes nothing and returns the start row.
        /// </summary>
        private int setCountyDetails(int currentRow, List<Tuple<int, string, decimal, int>> countyDetail, ExcelFileUtility ExcelFileUtility)
        {
            int countyCount = 0;
            int currentCol = 1;
            int looper = countyDetail.Count / 5;
            for (int i = 0; i <= looper; i++)
            {
                currentCol = 1;
                int iLooper = 0;
                // The countyCount check ends the last band early once every county has been
                // written.
                while (countyDetail.Count != countyCount && iLooper < 5)
                {
                    currentCol = getHeader(currentRow, currentCol, countyDetail, countyCount, ExcelFileUtility);
                    countyCount = countyCount + 1;
                    iLooper = iLooper + 1;
                }
                currentRow = currentRow + 2;
            }

            return (currentRow - 2);
        }

        /// <summary>
        /// Writes one county as a block two rows high and three columns wide at currentRow and
        /// currentCol. The top row holds Item1 and the "ITEMS" and "MONEY" labels. The row below
        /// holds Item2, then Item4 under ITEMS and Item3 under MONEY, both in bold. It returns
        /// currentCol + 3 so the next county starts right after this block.
        /// </summary>
        private int getHeader(int currentRow, int currentCol, List<Tuple<int, string, decimal, int>> countyDetail, int countyCount, ExcelFileUtility ExcelFileUtility)
        {
            CustomFont normalFont = new CustomFont { Bold = false, FontName = "Arial", FontSize = 10 };
            CustomFont boldFont = new CustomFont { Bold = true, FontName = "Arial", FontSize = 12 };

            CustomCellFormat leftCellFormat = new CustomCellFormat { HAlignment = HAlign.Center, VAlignment = VAlign.Center };
            // Only the money cell uses the right-aligned number format; every other cell is
            // centered.
            CustomCellFormat rightCellFormat = new CustomCellFormat { DataFormat = CellDataFormat.NumberFormat, HAlignment = HAlign.Right, VAlignment = VAlign.Center };
            //Excel Header for County

            ExcelFileUtility.getCell(currentRow, currentCol);
            ExcelFileUtility.setCellValue(countyDetail[countyCount].Item1);
            ExcelFileUtility.setCellStyle(normalFont, leftCellFormat, true);

            ExcelFileUtility.getCell(currentRow, currentCol + 1);
            ExcelFileUtility.setCellValue("ITEMS");
            ExcelFileUtility.setCellStyle(normalFont, leftCellFormat, true);

            ExcelFileUtility.getCell(currentRow, currentCol + 2);
            ExcelFileUtility.setCellValue("MONEY");
            ExcelFileUtility.setCellStyle(normalFont, leftCellFormat, true);

            ExcelFileUtility.getCell(currentRow + 1, currentCol);
            ExcelFileUtility.setCellValue(countyDetail[countyCount].Item2);
            ExcelFileUtility.setCellStyle(normalFont, leftCellFormat, true);

            ExcelFileUtility.getCell(currentRow + 1, currentCol + 1);
            ExcelFileUtility.setCellValue(countyDetail[countyCount].Item4);
            ExcelFileUtility.setCellStyle(boldFont, leftCellFormat, true);

            ExcelFileUtility.getCell(currentRow + 1, currentCol + 2);
            ExcelFileUtility.setCellValue(countyDetail[countyCount].Item3);
            ExcelFileUtility.setCellStyle(boldFont, rightCellFormat, true);

            return currentCol + 3;
        }

        #endregion

    }
}
