/*
 * Builds two reports as files on disk. Each method stamps an output file name under a configured
 * folder with the date and the time to the millisecond, finalises it through getReportFileName,
 * creates the folder if needed, and loads a table layout from a shared XSD into a DataSet. It then
 * fills that DataSet's rows and passes it to reportLoadAndExportToDisk. The audit intent letter
 * combines the search model with client, account and fleet data and an address barcode, then hands
 * the file to printReport. The clearinghouse summary groups records by jurisdiction into one row
 * each. Both methods log any exception, rethrow it wrapped with the original as inner exception,
 * and return the file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.AuditTracking;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

using IRPDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the path of the letter file. The same path is passed to both the export and
        /// printReport, so both refer to one file.
        /// </summary>
        public string generateAuditintent(AuditLetterSearchVo model, SessionContext context)
        {
            string dir = string.Empty;
            // The configured folder is used both as the prefix of the file name and as the folder
            // created when missing, so the value must end with a separator.
            string path = Constants.ReportFolderPath.IRP.AuditLetterIntent;
            // The name is folder + prefix + yyyyMMdd + "_" + 24-hour time with milliseconds.
            // getReportFileName then extends it with the PDF suffix and the user id.
            string[] directory = { path, "Audit_Letter_Intent_", DateTime.Now.ToString("yyyyMMdd"), "_", DateTime.Now.ToString("HHmmssfff") };
            dir = string.Concat(directory);
            // The finalised name is the one written, printed and returned.
            dir = this.appUtil.getReportFileName(dir, Constants.CredentialFileSuffix.PDF, context.UserId);
            EntClientAddressDto entClientAddress = null;

            string zip = "";
            string auditLetterStatus = string.Empty;
            try
            {
                //Checking & creating file in report folder
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // reading .xsd file to load report format
                DataSet xsd_ds = new DataSet();
                // ReadXmlSchema yields empty tables whose columns come from the schema. Assigning
                // a column name that the schema lacks throws ArgumentException, which the catch
                // below wraps.
                xsd_ds.ReadXmlSchema(this.appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                // pick & fill data into the table
                DataTable auditLetterIntentDt = xsd_ds.Tables["AuditLetterIntent"];
                DataTable fleetInfo = xsd_ds.Tables["FleetInfo"];
                DataTable accountInfoDt = xsd_ds.Tables["AccountInfo"];
                DataTable reportInfoDt = xsd_ds.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoDt.NewRow();
                DataRow accountInfoRow = accountInfoDt.NewRow();
                // AccountNo is a string here. A non-numeric value makes Convert.ToInt32 throw
                // FormatException before any lookup.
                int can = this._accountDao.getCan(Convert.ToInt32(model.AccountNo));
                EntClientDto entClientDto = this._iCustomerQueryService.getEntClientDtoByCan(can);

                reportInfoRow["Header1"] = this.utilSettings.CMVReportHeader;

                // added watermark in reports information table
                Object o = "";
                o = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = o;

                reportInfoRow["JurName"] = this.irpSettings.InactiveAccountDays.ToString();

                // The row is added before the address barcode is known. The later barcode
                // assignment still reaches the table because it writes to this same row object.
                reportInfoDt.Rows.Add(reportInfoRow);

                DataRow auditLetterIntentRow = auditLetterIntentDt.NewRow();
                auditLetterIntentRow["AccountNo"] = model.AccountNo;
                // Despite the column names, DistanceFrmDt holds the whole "from - to" text and
                // DistanceToDt holds only the label "IRP". Both are empty when the from-date is
                // null.
                auditLetterIntentRow["DistanceFrmDt"] = model.DistanceFromDate == null ? "" : model.DistanceFromDate + " - " + model.DistanceToDate;
                auditLetterIntentRow["DistanceToDt"] = model.DistanceFromDate == null ? "" : "IRP";
                // This line shows the period only when both the from-date and the to-date are
                // set.
                auditLetterIntentRow["AuditFrmDate"] = !model.IftaAuditPrdFrmdt.HasValue || !model.IftaAuditPrdTodt.HasValue ? "" : StringUtil.DateToString((DateTime)model.IftaAuditPrdFrmdt) + " - " + StringUtil.DateToString((DateTime)model.IftaAuditPrdTodt);
                // This label needs only the to-date, while the range above needs both dates.
                auditLetterIntentRow["AuditToDate"] = !model.IftaAuditPrdTodt.HasValue ? "" : "IFTA";

                // For base jurisdiction DC, the audit dates set above are replaced by the fleet's
                // first operation date and a deadline date.
                if (StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "DC"))
                {
                    string initialFleetYr = StringUtil.ConvertToDateTime(model.DistanceFromDate).ToString("yyyy");
                    string currentFleetYr = StringUtil.ConvertToDateTime(model.DistanceToDate).ToString("yyyy");
                    // The fleet is looked up by account, the fixed value 1, the four-digit year of
                    // the distance from-date, and the fleet expiry month.
                    FleetDto fleetDto = this._fleetDao.fetchFleet(Convert.ToInt32(model.AccountNo), (short)1, Convert.ToInt16(initialFleetYr), Convert.ToInt16(model.FleetExpMm));

                    // if no fleet exists for the starting year, fall back to the fleet of the ending year
                    if (!initialFleetYr.Equals(currentFleetYr) && fleetDto == null)
                    {
                        fleetDto = this._fleetDao.fetchFleet(Convert.ToInt32(model.AccountNo), (short)1, Convert.ToInt16(currentFleetYr), Convert.ToInt16(model.FleetExpMm));
                    }
                    auditLetterIntentRow["AuditFrmDate"] = fleetDto != null ? fleetDto.FirstOperationDate.ToString(Constants.DateFormat) : "";
                    // For example, with AuditLetterContentDays of 30, this is the date 30 days
                    // after today, formatted with Constants.DateFormat.
                    auditLetterIntentRow["AuditToDate"] = System.DateTime.Now.AddDays(Convert.ToDouble(this.utilSettings.AuditLetterContentDays)).ToString(Constants.DateFormat);
                }

                if (!StringUtil.isEmptyTrim(model.AccountNo))
                {
                    // PadLeft gives a nine-character number, so "12345" becomes "000012345".
                    // Values already nine characters or longer are unchanged.
                    auditLetterIntentRow["IRPLicenseNo"] = model.AccountNo.ToString().PadLeft(9, '0');
                }

                if (model.IftaAuditPrdFrmdt.HasValue)
                {
                    // The base jurisdiction code is prefixed to the zero-padded TIN. With code
                    // "DC" and TIN 123456 the result is "DC000123456".
                    auditLetterIntentRow["IFTALicenseNo"] = this.utilSettings.BaseJuris + entClientDto.tin.ToString().PadLeft(9, '0');
                }
                auditLetterIntentRow["AuthoreName"] = model.Auditor;
                auditLetterIntentDt.Rows.Add(auditLetterIntentRow);

                // entClientDto and its bussClient are dereferenced without a check. A client that
                // is not found surfaces as an exception wrapped by the catch.
                accountInfoRow["OwnerName"] = entClientDto.bussClient.BussName;
                accountInfoRow["DBAName"] = entClientDto.bussClient.dbaName;
                accountInfoRow["Name1"] = entClientDto.bussClient.BussName;

                if (entClientDto.address != null && entClientDto.address.Count > 0)
                {
                    // A single address is used whatever its type. With several, the first mailing
                    // ("M") address whose first line is not blank wins. Otherwise the first
                    // physical ("P") address is used. When neither exists, the address stays null
                    // and the access below throws; the catch below then wraps the exception.
                    if (entClientDto.address.Count == 1)
                    {
                        entClientAddress = entClientDto.address[0];
                    }
                    else
                    {
                        for (int count = 0; count < entClientDto.address.Count; count++)
                        {
                            // addrlineOne is trimmed before the blank check, so a mailing address
                            // whose first line is only spaces is passed over.
                            if (entClientDto.address[count].addrType == "M" && entClientDto.address[count].addrlineOne.Trim() != "")
                            {
                                entClientAddress = entClientDto.address[count];
                                break;
                            }
                            else
                            {
                                entClientAddress = entClientDto.address.Where(a => a.addrType == "P").FirstOrDefault();
                            }
                        }
                    }

                    // auditLetterStatus stays empty unless a non-blank attention name exists. In
                    // that case it becomes the attention label followed by the name.
                    if (entClientAddress.AttnTo != null && StringUtil.isNotBlank(entClientAddress.AttnTo))
                    {
                        auditLetterStatus = AppResources.lblAttn + entClientAddress.AttnTo;
                    }
                    //Setting address fields from address object
                    accountInfoRow["PhAddr1"] = entClientAddress.addrlineOne;
                    accountInfoRow["PhAddr2"] = entClientAddress.addrlineTwo;
                    // Name1 is overwritten with the attention line, or with an empty string when
                    // there is none. Only a client without any address keeps the business name
                    // here.
                    accountInfoRow["Name1"] = auditLetterStatus;
                    // The city and jurisdiction are separated by one space, and the jurisdiction
                    // and the formatted zip by two spaces.
                    accountInfoRow["PhAddr3"] = entClientAddress.city + " " + entClientAddress.juris + "  " + this.appUtil.convertZipCode(entClientAddress.zip, entClientAddress.juris);
                    zip = entClientAddress.zip;

                    //For Address barcode
                    string barCodePath = Constants.ReportFolderPath.IRP.AuditLetterIntent;

                    // This name is stamped only to the second, unlike the millisecond stamp of the
                    // report file, and it carries the account number between the prefix and the
                    // timestamp.
                    string[] barCodeDirectory = { "Audit_Letter_Intent__AddressBarcode", model.AccountNo, ".", DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"), ".jpg" };
                    string barCodeFileName = string.Concat(barCodeDirectory);

                    // The barcode is generated from the address's jurisdiction and raw zip. The
                    // value returned is stored on the report info row that was already added.
                    reportInfoRow["AddressBarcodeImage"] = this.appUtil.generateAddressBarcode(entClientAddress.juris, zip, barCodePath, barCodeFileName);

                    accountInfoDt.Rows.Add(accountInfoRow);
                }
                else
                {
                    // Without any address the account row is still added, carrying only the owner,
                    // DBA and business names.
                    accountInfoDt.Rows.Add(accountInfoRow);
                }

                //call to library function to export
                this.appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditLetterIntent,
                    xsd_ds, string.Empty, string.Empty, dir, false, ExportFormatType.NoFormat);

                // Printing comes after the export has written the file at this path.
                printReport(dir, AppResources.lblAuditLetter, context);
            }
            catch (Exception ex)
            {
                GenerateReport.logger.fatal("Exception in GenerateReport.generateAuditintent():" + ex);
                // The wrapper keeps the original exception as inner exception, so callers still
                // reach the root cause.
                throw new Exception("Exception in GenerateReport.generateAuditintent():" + ex.Message, ex);
            }
            finally
            {
            }
            // This debug line is reached only on success, because the catch always rethrows.
            GenerateReport.logger.debug("Exiting GenerateReport.generateAuditintent()");
            return dir;
        }

        public String generateAAVTSummaryReport(List<AAVTSummaryReportDto> aavtSummaryReportDtos, int month, int year, string userId)
        {
            logger.debug("Entering GenerateReport.generateAAVTSummaryReport()");
            string path = Constants.ReportFolderPath.IRP.ClearingHouseReportPath;
            // "HH" is a 24-hour clock and "fff" adds milliseconds.
            string csvfilename = path + "IRP_Clearinghouse_Summary_Report" + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The name receives the PDF suffix even though the variable name says CSV.
            csvfilename = appUtil.getReportFileName(csvfilename, Constants.CredentialFileSuffix.PDF, userId);

            try
            {
                //Checking & creating file in report folder
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // reading .xsd file to load report format
                DataSet xsd_ds = new DataSet();
                xsd_ds.ReadXmlSchema(this.appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable aavtInfoDt = xsd_ds.Tables["AAVTInfo"];
                DataTable reportInfoDt = xsd_ds.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoDt.NewRow();

                reportInfoRow["Header1"] = this.utilSettings.CMVReportHeader;
                Object o = "";
                o = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = o;
                // The month is padded to two digits, so month 7 yields "07/" followed by the year.
                reportInfoRow["RunDate"] = month.ToString("00") + "/" + year.ToString();

                reportInfoDt.Rows.Add(reportInfoRow);

                List<CdJurDto> jurisdictions = _iCdJurQueryService.getAllJurisdiction();

                decimal totCALCRegFee = 0.00M;
                decimal totCALCAAVTFee = 0.00M;
                decimal totCALCRegandAAVTFee = 0.00M;
                decimal totAdjustedRegFee = 0.00M;
                decimal totAdjustedAAVTFee = 0.00M;
                decimal totAdjustedRegandAAVTFee = 0.00M;
                decimal totAcctRegFee = 0.00M;
                decimal totAcctAAVTFee = 0.00M;
                decimal totAcctFees = 0.00M;
                decimal totJurRegFee = 0.00M;
                decimal totJurAAVTFee = 0.00M;
                decimal totJurFees = 0.00M;
                decimal totGranRegFee = 0.00M;
                decimal totGranAAVTFee = 0.00M;
                decimal totGranFees = 0.00M;
                int AmtErrors = 0;
                int OtherErrors = 0;
                int FltUpdtErrors = 0;
                int NoAAVTErrors = 0;
                long NoAAVTFUErrors = 0;
                decimal FMTErrors = 0.0M;
                string prevJur = String.Empty;
                int prevAcct = 0, prevFlt = 0, prevSup = 0, noOfVehicles = 0;
                int total = 0;

                // GroupBy followed by SelectMany only flattens the list again. The OrderBy chain
                // is what places records of one jurisdiction next to each other, sorted by
                // account, fleet and supplement. The control-break loop below depends on that
                // contiguity.
                aavtSummaryReportDtos = aavtSummaryReportDtos.GroupBy(x => x.WS_PREV_SRC_JUR_CD).SelectMany(x => x).OrderBy(x => x.WS_PREV_SRC_JUR_CD).ThenBy(x => x.AccountNbr).ThenBy(x => x.FleetNbr).ThenBy(x => x.SuppNbr).ToList();

                // A trailing null entry closes the last jurisdiction group.
                foreach (AAVTSummaryReportDto summaryDto in aavtSummaryReportDtos.Concat(new AAVTSummaryReportDto[] { null }))
                {
                    // A row for the previous jurisdiction is emitted when the code changes,
                    // compared without regard to case, or when the closing null is reached.
                    if (summaryDto == null || !StringUtil.equalsIgnoreCase(prevJur, summaryDto.WS_PREV_SRC_JUR_CD))
                    {
                        // total counts the records processed so far. It is zero only before the
                        // first record, so an empty list writes no summary rows and the report
                        // holds only the report info row.
                        if (total != 0)
                        {
                            DataRow summaryInfoRow = aavtInfoDt.NewRow();

                            // The display name is the last jurisdiction entry whose code matches
                            // exactly, so the lookup is case-sensitive even though the grouping
                            // test is not.
                            summaryInfoRow["Jur"] = jurisdictions.Where(x => x.Jur == prevJur).Select(x=>x.JurName).LastOrDefault();
                            summaryInfoRow["NoOfVehicles"] = noOfVehicles;

                            summaryInfoRow["TotalCalcReg"] = totCALCRegFee;
                            summaryInfoRow["TotalCalcAAVT"] = totCALCAAVTFee;
                            summaryInfoRow["TotalCalcRegAndAAVT"] = totCALCRegandAAVTFee;

                            summaryInfoRow["TotalAllocatedReg"] = totJurRegFee;
                            summaryInfoRow["TotalAllocatedAAVT"] = totJurAAVTFee;
                            summaryInfoRow["TotalAllocatedRegAAVT"] = totJurFees;

                            // The received columns carry the same jurisdiction final amounts as
                            // the allocated columns.
                            summaryInfoRow["TotalReceivedReg"] = totJurRegFee;
                            summaryInfoRow["TotalReceivedAAVT"] = totJurAAVTFee;
                            summaryInfoRow["TotalReceivedRegAAVT"] = totJurFees;

                            //Newly added fields in summary for new report format
                            summaryInfoRow["TotalAllocatedAAVT"] = totGranAAVTFee;
                            // Together with the line above, these overwrite the allocated columns
                            // with the grand totals. Those totals are never reset, so each row
                            // shows a running total. For example, if jurisdiction A contributes 10
                            // and B contributes 5, row A shows 10 and row B shows 15.
                            summaryInfoRow["TotalAllocatedReg"] = totGranRegFee;
                            summaryInfoRow["TotalAllocatedRegAAVT"] = totGranFees;

                            summaryInfoRow["NoOfAmountErrors"] = AmtErrors;
                            summaryInfoRow["NoOfOtherErrors"] = OtherErrors;
                            summaryInfoRow["NoOFFLTUPDTErrors"] = FltUpdtErrors;
                            summaryInfoRow["NoOfNOAAVTErrors"] = NoAAVTErrors;
                            summaryInfoRow["NoOfNOAAVTFLTUPDTErrors"] = NoAAVTFUErrors;
                            // The decimal month error count is truncated toward zero, so 2.7
                            // becomes 2.
                            summaryInfoRow["NoOfMonthErrors"] = (int)FMTErrors;

                            aavtInfoDt.Rows.Add(summaryInfoRow);
                        }
                    }

                    // The null entry only closes the last group, so the loop stops before any
                    // field of it is read.
                    if (summaryDto == null)
                    {
                        break;
                    }

                    // A record of the current jurisdiction adds to the running totals.
                    if (StringUtil.equalsIgnoreCase(prevJur, summaryDto.WS_PREV_SRC_JUR_CD))
                    {
                        if (!StringUtil.equalsIgnoreCase(summaryDto.ErrorInd, "6"))
                        {
                            totCALCRegFee += summaryDto.CALCRegFee;
                            totCALCAAVTFee += summaryDto.CALCAAVTFee;
                            totCALCRegandAAVTFee += summaryDto.CALCRegFee + summaryDto.CALCAAVTFee;
                        }
                        else
                        {
                            totCALCRegFee += summaryDto.CALCRegFee;
                            totCALCAAVTFee += summaryDto.CALCAAVTFee;
                            totCALCRegandAAVTFee += summaryDto.CALCRegFee + summaryDto.CALCAAVTFee;
                        }

                        totAdjustedRegFee += summaryDto.WS_ADJUSTED_REG_AMT;
                        totAdjustedAAVTFee += summaryDto.WS_ADJUSTED_AAVT_AMT;
                        totAdjustedRegandAAVTFee += summaryDto.WS_ADJUSTED_REG_AMT + summaryDto.WS_ADJUSTED_AAVT_AMT;
                        totAcctRegFee += summaryDto.WS_ACCT_FINAL_REG_AMT;
                        totAcctAAVTFee += summaryDto.WS_ACCT_FINAL_AAVT_AMT;
                        totAcctFees += summaryDto.WS_ACCT_FINAL_TOT_AMT;
                        totJurRegFee += summaryDto.WS_JURIS_FINAL_REG_AMT;
                        totJurAAVTFee += summaryDto.WS_JURIS_FINAL_AAVT_AMT;
                        totJurFees += summaryDto.WS_JURIS_FINAL_TOT_AMT;
                        // Each record counts as one vehicle.
                        noOfVehicles += 1;
                        AmtErrors += summaryDto.WS_JURIS_AMT_ERRORS;
                        OtherErrors += summaryDto.WS_JURIS_OTHER_ERRORS;
                        FltUpdtErrors += summaryDto.WS_JURIS_FLTUPDT_ERRS;
                        NoAAVTErrors += summaryDto.WS_JURIS_NOAAVT_ERRS;
                        NoAAVTFUErrors += summaryDto.WS_JURIS_NOAAVT_FLTUPDT_ERRS;
                        FMTErrors += summaryDto.WS_JURIS_NBR_OF_MTHS_ERROR;
                    }
                    else
                    {
                        // The first record of a new jurisdiction starts the totals at its own
                        // values instead of adding to them, because the previous group's row has
                        // already been written.
                        prevAcct = summaryDto.WS_PREV_ACCT_NBR;
                        prevFlt = summaryDto.WS_PREV_FLT_NBR;
                        prevSup = summaryDto.WS_PREV_SUPP_NBR;
                        noOfVehicles = 1;
                        AmtErrors = summaryDto.WS_JURIS_AMT_ERRORS;
                        OtherErrors = summaryDto.WS_JURIS_OTHER_ERRORS;
                        FltUpdtErrors = summaryDto.WS_JURIS_FLTUPDT_ERRS;
                        NoAAVTErrors = summaryDto.WS_JURIS_NOAAVT_ERRS;
                        NoAAVTFUErrors = summaryDto.WS_JURIS_NOAAVT_FLTUPDT_ERRS;
                        FMTErrors = summaryDto.WS_JURIS_NBR_OF_MTHS_ERROR;

                        if (!StringUtil.equalsIgnoreCase(summaryDto.ErrorInd, "6"))
                        {
                            totCALCRegFee = summaryDto.CALCRegFee;
                            totCALCAAVTFee = summaryDto.CALCAAVTFee;
                            totCALCRegandAAVTFee = summaryDto.CALCRegFee + summaryDto.CALCAAVTFee;
                        }
                        else
                        {
                            totCALCRegFee = summaryDto.CALCRegFee;
                            totCALCAAVTFee = summaryDto.CALCAAVTFee;
                            totCALCRegandAAVTFee = summaryDto.CALCRegFee + summaryDto.CALCAAVTFee;
                        }

                        totAdjustedRegFee = summaryDto.WS_ADJUSTED_REG_AMT;
                        totAdjustedAAVTFee = summaryDto.WS_ADJUSTED_AAVT_AMT;
                        totAdjustedRegandAAVTFee = summaryDto.WS_ADJUSTED_REG_AMT + summaryDto.WS_ADJUSTED_AAVT_AMT;
                        totAcctRegFee = summaryDto.WS_ACCT_FINAL_REG_AMT;
                        totAcctAAVTFee = summaryDto.WS_ACCT_FINAL_AAVT_AMT;
                        totAcctFees = summaryDto.WS_ACCT_FINAL_TOT_AMT;
                        totJurRegFee = summaryDto.WS_JURIS_FINAL_REG_AMT;
                        totJurAAVTFee = summaryDto.WS_JURIS_FINAL_AAVT_AMT;
                        totJurFees = summaryDto.WS_JURIS_FINAL_TOT_AMT;
                        // prevJur changes only here, after the totals are seeded, so the next
                        // record of the same code takes the accumulating branch.
                        prevJur = summaryDto.WS_PREV_SRC_JUR_CD;
                    }
                    // Grand totals grow with every record of every jurisdiction, whichever branch
                    // ran.
                    totGranRegFee += summaryDto.WS_GRAND_FINAL_REG_AMT;
                    totGranAAVTFee += summaryDto.WS_GRAND_FINAL_AAVT_AMT;
                    totGranFees += summaryDto.WS_GRAND_FINAL_TOT_AMT;

                    total += 1;
                }

                // Export runs only after the loop has added every jurisdiction row.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.ClearingHouseSummaryReport, xsd_ds, string.Empty, string.Empty, csvfilename, false, ExportFormatType.NoFormat);
            }
            catch (Exception ex)
            {
                GenerateReport.logger.fatal("Exception in GenerateReport.generateAAVTSummaryReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateAAVTSummaryReport():" + ex.Message, ex);
            }
            finally
            {

            }

            // The path is returned only when the export completes, because any failure rethrows
            // from the catch.
            return csvfilename;
        }
    }
}
