/*
 * Builds three reports from query results. Each method loads a DataSet schema from the Crystal
 * XSD, fills a single header row in the ReportInfo table plus detail rows, and returns the path of
 * the file it writes. The county use tax report reads county amounts and keeps two alternating
 * running totals. The jurisdiction fee summary reads fee DTOs, sorts them, keeps running fee,
 * credit and net totals, exports the result and hands the PDF to printReport. The
 * supplement-keyed-by-user report picks its data sources from fleetType and reportType, delegates
 * to the IRP and permit helpers, and then merges their PDFs or builds an Excel file. Two methods
 * take isDataFound by reference, so the caller learns whether any rows came back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        ///  generate County Tax Report
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="counties"></param>
        /// <param name="context"></param>
        /// <returns></returns>

        public string generateCountyUseTaxReport(System.DateTime fromDate, System.DateTime toDate, string[] counties, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCountyUseTaxReport()");

            // The configured setting is used both as the output folder checked below and as the
            // prefix of the file name, so it has to end with a path separator for the file to land
            // inside that folder.
            string countyUseTaxReport = irpSettings.CountyUseTaxReport;
            // The "HH" format is the 24-hour clock, so a run in the morning and one in the
            // afternoon at the same clock time give different base names. The date and time come
            // from two separate reads of the clock.
            string outputFile = countyUseTaxReport + "IRP_County_Use_Tax_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // A null UserId becomes an empty string here; the other two methods pass
            // context.UserId on unchanged.
            outputFile = appUtil.getReportFileName(outputFile, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

            // The schema defines the ReportInfo and FeesInfoProd tables and their columns. Without
            // it, the Tables[...] lookups below would return null and NewRow would throw.
            DataSet reportDS = new DataSet();
            reportDS.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            // The schema load and this folder creation run before the try block, so their
            // exceptions reach the caller without the logging and wrapping done in the catch.
            if (!Directory.Exists(countyUseTaxReport))
            {
                Directory.CreateDirectory(countyUseTaxReport);
            }

            try
            {
                DataSet dataSet = new DataSet();

                // The empty DataSet created above is replaced. The code then reads Tables[0] and
                // expects each row's columns in the order county name, vehicle count, fee.
                dataSet = _iVehicleQueryService.fetchCountyTaxAmt(fromDate, toDate, counties);


                DataTable drSetReport = reportDS.Tables["ReportInfo"];
                DataTable drSetJur = reportDS.Tables["FeesInfoProd"];

               
                // The report has exactly one ReportInfo row, which carries the date range, the
                // header and the watermark.
                DataRow DrSetRowReport = drSetReport.NewRow();

                DrSetRowReport["FromDate"] = StringUtil.DateToString(fromDate);
                DrSetRowReport["ToDate"] = StringUtil.DateToString(toDate);
                DrSetRowReport["Header1"] = utilSettings.CMVReportHeader;

                string strWaterMarkText = "";
                strWaterMarkText = irpSettings.WaterMarkTxt;
                DrSetRowReport["watermark"] = strWaterMarkText;

                drSetReport.Rows.Add(DrSetRowReport);

                // These are running totals, and every detail row stores their value at that point,
                // so the last row holds the full sums.
                decimal plateFee = 0;
                decimal cabCardFee = 0;
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        DataRow DrSetRowJur = drSetJur.NewRow();
                        DrSetRowJur["CountyName"] = dataSet.Tables[0].Rows[i][0];
                        DrSetRowJur["NoOfVehicles"] = dataSet.Tables[0].Rows[i][1];
                        DrSetRowJur["CountyFee"] = dataSet.Tables[0].Rows[i][2];

                        // Even-indexed rows add their fee to cabCardFee and odd-indexed rows add
                        // to plateFee. For fees 10, 20 and 30: row 0 stores cab 10 and plate 0,
                        // row 1 stores cab 10 and plate 20, row 2 stores cab 40 and plate 20.
                        // Which total a fee lands in depends only on the row order returned by the
                        // query.
                        if (i % 2 == 0)
                            cabCardFee += Convert.ToDecimal(dataSet.Tables[0].Rows[i][2]);
                        else
                            plateFee += Convert.ToDecimal(dataSet.Tables[0].Rows[i][2]);

                        DrSetRowJur["CabCardFees"] = cabCardFee;
                        DrSetRowJur["PlateFees"] = plateFee;

                        drSetJur.Rows.Add(DrSetRowJur);
                    }

                    // An odd row count gets one padding row with zero fee, so the table always
                    // ends up with an even number of rows. The padding row repeats the final
                    // totals (40 and 20 in the example above).
                    if (dataSet.Tables[0].Rows.Count % 2 != 0)
                    {
                        DataRow DrSetRowJur = drSetJur.NewRow();
                        DrSetRowJur["CountyName"] = "";
                        DrSetRowJur["NoOfVehicles"] = "";
                        DrSetRowJur["CountyFee"] = 0;
                        DrSetRowJur["CabCardFees"] = cabCardFee;
                        DrSetRowJur["PlateFees"] = plateFee;
                        drSetJur.Rows.Add(DrSetRowJur);
                    }
                }

                // With no rows, two blank zero-fee rows are added so the report still has a body.
                // CabCardFees and PlateFees are not set on these rows, so they stay DBNull. Only
                // one of this block and the block above can run, because the row count does not
                // change between them.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    DataRow DrSetRowJur = drSetJur.NewRow();
                    DrSetRowJur["CountyName"] = "";
                    DrSetRowJur["NoOfVehicles"] = "";
                    DrSetRowJur["CountyFee"] = 0;
                    drSetJur.Rows.Add(DrSetRowJur);

                    DrSetRowJur = drSetJur.NewRow();
                    DrSetRowJur["CountyName"] = "";
                    DrSetRowJur["NoOfVehicles"] = "";
                    DrSetRowJur["CountyFee"] = 0;
                    drSetJur.Rows.Add(DrSetRowJur);
                }


                // The filled DataSet is rendered to a PDF at outputFile. The method returns that
                // same name once this call finishes without throwing.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CountyUseTaxReport, reportDS, string.Empty, string.Empty, outputFile, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown as a plain Exception with a method prefix.
                // The original exception is kept as InnerException, so callers cannot catch it by
                // its original type.
                logger.fatal("Exception in GenerateReport.generateCountyUseTaxReport():" + e);
                throw new Exception("Exception in GenerateReport.generateCountyUseTaxReport():" + e.Message, e);
            }
            finally
            {

            }

            logger.debug("Exiting GenerateReport.generateCountyUseTaxReport()");
            return outputFile;
        }

        /// <summary>
        /// Method to generate Jurisdiction Fee Summary Report
        /// </summary>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <param name="fleetType">FleetType</param>
        /// <param name="isDataFound">Flag for Data found</param>
        /// <param name="context">Logged in User Session Context</param>
        /// <returns>Path of Generate jurisdictionfee Report</returns>
        public string generateJurFeeSummaryReport(DateTime fromDate, DateTime toDate, String fleetType, ref Boolean isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateJurFeeSummaryReport()");
            string time = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // Output goes into a subfolder named after today's date in dd-MM-yyyy form.
            string strFilePath = Constants.ReportFolderPath.IRP.JurisdictionFeeSummaryReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string outputFileJur = "JURISDICTION_FEE_SUMMARY_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The date-stamped base name becomes a PDF file name tied to the user.
            outputFileJur = appUtil.getReportFileName(outputFileJur, Constants.CredentialFileSuffix.PDF, context.UserId);
            string newFilePath = "";
            DataSet jurRPT_DS = new DataSet();

            // A fleetType of "ALL" in any case, or a blank or whitespace value, becomes an empty
            // string, which the query receives as its fleet filter. Any other value is kept as
            // given.
            if (StringUtil.equalsIgnoreCase(fleetType, "ALL") || StringUtil.isEmptyTrim(fleetType))
            {
                fleetType = string.Empty;
            }
            else
            {
                fleetType = fleetType.ToString();
            }

            try
            {
                //Get Data from Database
                List<VehicleFeeDto> lstVehicleFeeDto = _vehicleFeeDao.getVehiclesFeesforjurFeeReport(toDate, fromDate, fleetType);

                // Sorting is skipped for an empty list; the later steps handle zero items
                // themselves.
                if (lstVehicleFeeDto.Count > 0)
                {
                    lstVehicleFeeDto = _iVehicleQueryService.sortVehicleFeeDto(lstVehicleFeeDto);
                }

                if (!Directory.Exists(strFilePath))
                {
                    Directory.CreateDirectory(strFilePath);
                }

                // The flag is set before the report is built, so a caller still sees it even if
                // the export below throws.
                if (lstVehicleFeeDto.Count == 0)
                {
                    isDataFound = false;
                }
                else
                {
                    isDataFound = true;
                }

                // This loads the same XSD as the county report, with the path resolved through a
                // different helper.
                jurRPT_DS.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable drSetReport = jurRPT_DS.Tables["ReportInfo"];

                DataRow DrSetRowReport = drSetReport.NewRow();

                DataTable drSetJur = jurRPT_DS.Tables["JurInfo"];

                DrSetRowReport["Header1"] = utilSettings.CMVReportHeader;

                DrSetRowReport["Header2"] = "Motor Carrier Services";

                DrSetRowReport["ToDate"] = StringUtil.DateToString(toDate);
                DrSetRowReport["FromDate"] = StringUtil.DateToString(fromDate);

                string strWaterMarkText = "";
                strWaterMarkText = irpSettings.WaterMarkTxt;
                DrSetRowReport["watermark"] = strWaterMarkText;

                drSetReport.Rows.Add(DrSetRowReport);

                decimal totalFees = 0;
                decimal totalCredits = 0;
                decimal totalFeesDue = 0;

                // Each row shows its own fee, credit and net amount, plus the running totals so
                // far. For fees 100 and 50 with credits 20 and 0, row 1 shows totals 100 / 20 / 80
                // and row 2 shows 150 / 20 / 130.
                foreach (var item in lstVehicleFeeDto)
                {
                    DataRow drSetRowJur = drSetJur.NewRow();
                    drSetRowJur["JUR00"] = item.Jur;
                    // The chain compares fleetType by exact, case-sensitive equality against
                    // eleven fleet constants and writes the matching constant back. Any other
                    // value, including the empty string made from "ALL" or blank input, falls
                    // through to Constants.FleetTypes.ALL.
                    drSetRowJur["SuppNo"] = fleetType == Constants.FleetTypes.For_Hire ? Constants.FleetTypes.For_Hire : fleetType == Constants.FleetTypes.Private ? Constants.FleetTypes.Private :
                        fleetType == Constants.FleetTypes.Trailer ? Constants.FleetTypes.Trailer : fleetType == Constants.FleetTypes.For_Hire_rental ? Constants.FleetTypes.For_Hire_rental : fleetType == Constants.CMVFleetTypes.Foreign_Power_Fleet ? Constants.CMVFleetTypes.Foreign_Power_Fleet : fleetType == Constants.CMVFleetTypes.Full_Fee_Fleet ? Constants.CMVFleetTypes.Full_Fee_Fleet :
                        fleetType == Constants.CMVFleetTypes.Full_Fee_Power ? Constants.CMVFleetTypes.Full_Fee_Power : fleetType == Constants.CMVFleetTypes.Logo_Fleet_Type ? Constants.CMVFleetTypes.Logo_Fleet_Type : fleetType == Constants.CMVFleetTypes.Permanent_Trailer_Fleet ? Constants.CMVFleetTypes.Permanent_Trailer_Fleet :
                        fleetType == Constants.CMVFleetTypes.Annual_Trailer_Fleet ? Constants.CMVFleetTypes.Annual_Trailer_Fleet : fleetType == Constants.CMVFleetTypes.Rental_Trailer_Fleet ? Constants.CMVFleetTypes.Rental_Trailer_Fleet : Constants.FleetTypes.ALL;
                    drSetRowJur["JurName"] = item.OfficeId;
                    drSetRowJur["FeeM"] = StringUtil.amtToString(item.IrpFeeM, true);
                    drSetRowJur["CreditM"] = StringUtil.amtToString(item.CreditM, true);
                    drSetRowJur["NetAmount"] = StringUtil.amtToString(item.IrpFeeM - item.CreditM, true);

                    totalFees += item.IrpFeeM;
                    totalCredits += item.CreditM;
                    totalFeesDue = totalFees - totalCredits;

                    drSetRowJur["TotalFees"] = StringUtil.amtToString(totalFees, true);
                    drSetRowJur["TotalCredit"] = StringUtil.amtToString(totalCredits, true);
                    drSetRowJur["TotalFeesDue"] = StringUtil.amtToString(totalFeesDue, true);

                    drSetJur.Rows.Add(drSetRowJur);
                }

                // With no data, one row holding only SuppNo is added so the report still shows the
                // fleet type. All other columns stay DBNull.
                if (!isDataFound)
                {
                    DataRow drSetBlankRow = drSetJur.NewRow();
                    drSetBlankRow["SuppNo"] = fleetType == Constants.FleetTypes.For_Hire ? Constants.FleetTypes.For_Hire : fleetType == Constants.FleetTypes.Private ? Constants.FleetTypes.Private :
                        fleetType == Constants.FleetTypes.Trailer ? Constants.FleetTypes.Trailer : fleetType == Constants.FleetTypes.For_Hire_rental ? Constants.FleetTypes.For_Hire_rental : fleetType == Constants.CMVFleetTypes.Foreign_Power_Fleet ? Constants.CMVFleetTypes.Foreign_Power_Fleet : fleetType == Constants.CMVFleetTypes.Full_Fee_Fleet ? Constants.CMVFleetTypes.Full_Fee_Fleet :
                        fleetType == Constants.CMVFleetTypes.Full_Fee_Power ? Constants.CMVFleetTypes.Full_Fee_Power : fleetType == Constants.CMVFleetTypes.Logo_Fleet_Type ? Constants.CMVFleetTypes.Logo_Fleet_Type : fleetType == Constants.CMVFleetTypes.Permanent_Trailer_Fleet ? Constants.CMVFleetTypes.Permanent_Trailer_Fleet :
                        fleetType == Constants.CMVFleetTypes.Annual_Trailer_Fleet ? Constants.CMVFleetTypes.Annual_Trailer_Fleet : fleetType == Constants.CMVFleetTypes.Rental_Trailer_Fleet ? Constants.CMVFleetTypes.Rental_Trailer_Fleet : Constants.FleetTypes.ALL;
                    
                    drSetJur.Rows.Add(drSetBlankRow);

                }

                // The full path joins the daily folder with the user-specific file name.
                newFilePath = strFilePath + outputFileJur;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.jurisdictionfeeReport, jurRPT_DS, string.Empty, string.Empty, newFilePath, false, ExportFormatType.PortableDocFormat);

                // printReport runs only after the export call returns, and it receives the
                // exported path together with the invoice-details header resource.
                printReport(newFilePath, Utility.Standard.Resources.AppResources.hdrInvoiceDetails, context);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateJurFeeSummaryReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateJurFeeSummaryReport():" + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting GenerateReport.generateJurFeeSummaryReport()");
            // Exceptions are rethrown, so on a normal return newFilePath has already been set to
            // the exported file.
            return newFilePath;
        }


        /// <summary>
        /// Decides which supplement sources to query from fleetType and reportType, then delegates
        /// report building to generateSupplementKeyedByUSerIRP and
        /// generateSupplementKeyedByUSerPMT. The result is a merged PDF for "D", an Excel file for
        /// "X", or a single helper's path when fleetType is set.
        /// </summary>
        public string generateSupplementKeyedByUSer(DateTime StartDate, DateTime EndDate, String fleetType, String reportType, ref Boolean isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateSupplementKeyedByUSer()");
            string time = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            string strFilePath = Constants.ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string outputFile = "Supplement_Keyed_In_By_User" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // outputFile names the IRP-style part and outputFile1 names the permit part.
            string outputFile1 = "Supplement_Keyed_In_By_User_Pmt" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            outputFile = appUtil.getReportFileName(outputFile, Constants.CredentialFileSuffix.PDF, context.UserId);
            outputFile1 = appUtil.getReportFileName(outputFile1, Constants.CredentialFileSuffix.PDF, context.UserId);


            string newFilePath = "";
            DataSet iRP_Supplement_Keyed_ByUser_dataset = new DataSet();
            DataSet Permit_Supplement_Keyed_ByUser_dataset = new DataSet();
            // This empty DataSet is handed to the helpers as their second dataset. In the "X"
            // branch it is later passed on to the Excel builder.
            DataSet iTES_Supplement_Keyed_ByUser_dataset = new DataSet();
            try
            {
                if (!Directory.Exists(strFilePath))
                {
                    Directory.CreateDirectory(strFilePath);
                }
                // A blank fleetType queries all three sources: the "I" and "C" sources plus the
                // permit query, which also receives the blank value. If reportType is neither "D"
                // nor "X", nothing is generated, the method returns an empty string and
                // isDataFound is left untouched.
                if (StringUtil.isBlank(fleetType))
                {

                    DataSet Supplement_Keyed_ByUser_itesdataset = new DataSet();
                    // outputFile2 exists only in this branch and names the "C" part.
                    string outputFile2 = "Supplement_Keyed_In_By_User_Ist" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
                    outputFile2 = appUtil.getReportFileName(outputFile2, Constants.CredentialFileSuffix.PDF, context.UserId);


                    iRP_Supplement_Keyed_ByUser_dataset = _supplementDao.generateSupplementKeyedByUSer(StartDate, EndDate, "I");
                    Supplement_Keyed_ByUser_itesdataset = _supplementDao.generateSupplementKeyedByUSer(StartDate, EndDate, "C");
                    Permit_Supplement_Keyed_ByUser_dataset = _supplementDao.generateSupplementKeyedByUSer_Permit(StartDate, EndDate, fleetType);

                    if (StringUtil.equalsIgnoreCase(reportType, "D"))
                    {
                        // isDataFound is passed by reference to each call in turn; the intrastate part starts it afresh, so
                        // the IRP part's finding is kept beside it.
                        string iRPDetailsFile = generateSupplementKeyedByUSerIRP(StartDate, EndDate, iRP_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile, strFilePath, newFilePath, reportType, "I", ref isDataFound, context);
                        bool irpFound = isDataFound;

                        // Swapping in a new DataSet gives each helper call its own empty second
                        // dataset rather than the one the previous call received.
                        iTES_Supplement_Keyed_ByUser_dataset = new DataSet();
                        string iTESDetailsFile = generateSupplementKeyedByUSerIRP(StartDate, EndDate, Supplement_Keyed_ByUser_itesdataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile2, strFilePath, newFilePath, reportType, "C", ref isDataFound, context);
                        isDataFound = isDataFound || irpFound;

                        // Generate PDF for Permit Report Table
                        iTES_Supplement_Keyed_ByUser_dataset = new DataSet();
                        // The permit helper receives the combined flag from the two parts above.
                        // What the flag holds afterwards depends on that helper.
                        string permitFile = generateSupplementKeyedByUSerPMT(StartDate, EndDate, Permit_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile1, strFilePath, newFilePath, reportType, fleetType, ref isDataFound, context);

                        // The three part files are merged in this order: the "I" part, the "C"
                        // part, then the permit part.
                        List<string> lstTNFiles = new List<string>();
                        lstTNFiles.Add(iRPDetailsFile);
                        lstTNFiles.Add(iTESDetailsFile);
                        lstTNFiles.Add(permitFile);

                        // The merged PDF goes into a separate "Merged" daily folder under the same
                        // report root.
                        string strFilePath1 = Constants.ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + "Merged/" + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                        string outputFile1Merge = "Supplement_Keyed_In_By_User_Merge" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        outputFile1Merge = appUtil.getReportFileName(outputFile1Merge, Constants.CredentialFileSuffix.PDF, context.UserId);

                        // Only the merged file is printed and returned; the three part files are
                        // left in the daily folder.
                        string newFilePath1 = appUtil.mergePdfFiles(lstTNFiles, strFilePath1, outputFile1Merge, false);

                        printReport(newFilePath1, Utility.Standard.Resources.AppResources.hdrSuppKeyedByUser, context);
                        newFilePath = newFilePath1;
                    }
                    else if (StringUtil.equalsIgnoreCase(reportType, "X"))
                    {
                        // In the Excel branch the helpers' return paths are discarded. What is
                        // kept is the three second datasets passed to them: the original one from
                        // the top of the method, the "C" one and the permit one.
                        generateSupplementKeyedByUSerIRP(StartDate, EndDate, iRP_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile, strFilePath, newFilePath, reportType, "I", ref isDataFound, context);
                        bool irpFound = isDataFound;

                        DataSet iTES_Supplement_Keyed_ByUser_dataset1 = new DataSet();
                        generateSupplementKeyedByUSerIRP(StartDate, EndDate, Supplement_Keyed_ByUser_itesdataset, iTES_Supplement_Keyed_ByUser_dataset1, outputFile2, strFilePath, newFilePath, reportType, "C", ref isDataFound, context);
                        isDataFound = isDataFound || irpFound;

                        DataSet permit_Supplement_Keyed_ByUser_dataset1 = new DataSet();
                        generateSupplementKeyedByUSerPMT(StartDate, EndDate, Permit_Supplement_Keyed_ByUser_dataset, permit_Supplement_Keyed_ByUser_dataset1, outputFile1, strFilePath, newFilePath, reportType, fleetType, ref isDataFound, context);

                        // The three datasets are passed to the Excel builder in the order "I",
                        // "C", permit, and the Excel path it returns becomes the method's result.
                        newFilePath = generateExcelSupplementKeyedByUserAll(iTES_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset1, permit_Supplement_Keyed_ByUser_dataset1, StartDate, EndDate, fleetType, context.UserId);

                    }
                }
                else
                {
                    // "P" in any case selects the permit source alone, and its helper's path is
                    // returned.
                    if (StringUtil.equalsIgnoreCase(fleetType, "P"))
                    {
                        Permit_Supplement_Keyed_ByUser_dataset = _supplementDao.generateSupplementKeyedByUSer_Permit(StartDate, EndDate, fleetType);
                        newFilePath = generateSupplementKeyedByUSerPMT(StartDate, EndDate, Permit_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile1, strFilePath, newFilePath, reportType, fleetType, ref isDataFound, context);
                    }
                    else
                    {
                        // Any other non-blank fleetType is passed straight through as the source
                        // code for both the query and the helper.
                        iRP_Supplement_Keyed_ByUser_dataset = _supplementDao.generateSupplementKeyedByUSer(StartDate, EndDate, fleetType);
                        newFilePath = generateSupplementKeyedByUSerIRP(StartDate, EndDate, iRP_Supplement_Keyed_ByUser_dataset, iTES_Supplement_Keyed_ByUser_dataset, outputFile, strFilePath, newFilePath, reportType, fleetType, ref isDataFound, context);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch logs and wraps exceptions the same way as the two methods above.
                logger.fatal("Exception in GenerateReport.generateSupplementKeyedByUSer():" + ex);
                throw new Exception("Exception in GenerateReport.generateSupplementKeyedByUSer():" + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting GenerateReport.generateSupplementKeyedByUSer()");
            return newFilePath;

        }
    }
}
