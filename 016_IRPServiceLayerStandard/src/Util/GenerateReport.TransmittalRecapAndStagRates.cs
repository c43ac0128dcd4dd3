/*
 * Builds three reports on the shared GenerateReport class: a monthly transmittal recap per
 * customer exported as a PDF, a CSV of the latest STAG rate details for all jurisdictions, and a
 * PDF that lists permanent vehicles whose verification is not complete. The two PDF reports follow
 * the same path: load the Crystal Reports XSD into an empty DataSet, fill its named tables, pass
 * the DataSet to appUtil.reportLoadAndExportToDisk, then call printReport on the written file. The
 * CSV report takes its DataSet from the STAG rate query service and hands it to generateCSVFile.
 * getTierValue is a standalone formatter for tier labels. Failures are logged and rethrown wrapped
 * in a new Exception whose inner exception is the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using Unity;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Expects month as a full English month name and year as a number, and returns the path of
        /// the exported PDF. totalCount is set by reference to the number of supplements the ledger
        /// query returns, counted before any county filter is applied.
        /// </summary>
        public string generateTransmittalRecapReportByCustomer(String month, Int16 year, String countyCode, String ledgerReportOption, Boolean isAll, SessionContext context, ref int totalCount)
        {
            logger.debug("Entering GenerateReport.generateTransmittalRecapReportByCustomer()");
            string tempFilePath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;
            // This base name gets a date-and-time stamp and is then passed through
            // appUtil.getReportFileName with the PDF suffix and the user id. The user id is empty
            // when context is null.
            string strFullFilePath = tempFilePath + "TRANSMITTAL_RECAP_BY_CUSTOMER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            try
            {
                int year_ = StringUtil.ConvertToInt(year);
                // "MMMM" with the invariant culture accepts only full English month names. For
                // example, "March" parses, is formatted as "03" and is converted to 3. An
                // abbreviated or localized name throws a FormatException, which the outer catch
                // wraps and rethrows.
                int month_ = StringUtil.ConvertToInt(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));
                // StartDate is the first day of the month, sent through Constants.DateFormat and
                // parsed back. EndDate is midnight on the last day, so February of a leap year
                // gives the 29th.
                DateTime StartDate = StringUtil.ConvertToDateTime(new DateTime(year_, month_, 1).ToString(Constants.DateFormat));
                DateTime EndDate = new DateTime(year_, month_, DateTime.DaysInMonth(year_, month_));
                // Passed empty to the supplement query below. Inside the loop it is overwritten
                // with each fleet's type description.
                string unit = string.Empty;
                // Numbers each pair of rows written to SummaryLedger and
                // TransmittalRecapByCustomer. Both rows of a pair get the same Key1, which links
                // them in the report.
                int counter = 0;
                bool isrecordexists = false;
                strFullFilePath = appUtil.getReportFileName(strFullFilePath, Constants.CredentialFileSuffix.PDF, context == null ? string.Empty : context.UserId);
                if (!Directory.Exists(tempFilePath)) Directory.CreateDirectory(tempFilePath);
                DataSet ds = new DataSet();
                // The tables read by name below (ReportInfo, SummaryLedger,
                // TransmittalRecapByCustomer) come from this schema and start out empty.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dtSuppRpt = ds.Tables["ReportInfo"];
                DataRow dr = dtSuppRpt.NewRow();
                dr["Header1"] = utilSettings.CMVReportHeader;
                dr["watermark"] = irpSettings.WaterMarkTxt;
                dr["RunDate"] = "From Period: " + StringUtil.DateToString(StartDate) + " Through: " + StringUtil.DateToString(EndDate);
                dtSuppRpt.Rows.Add(dr);

                string userId = string.Empty;
                // The supplement query is narrowed to the current user only when the function is
                // "CSR Ledger Report", matched without regard to case. In every other case an
                // empty user id is passed.
                if (context != null && StringUtil.equalsIgnoreCase(context.IrpFunction, "CSR Ledger Report"))
                {
                    userId = context.UserId;
                }

                DataTable dtControlTotalData = ds.Tables["SummaryLedger"];
                DataRow drControlTotalData = null;

                DataTable dtSummaryData = ds.Tables["TransmittalRecapByCustomer"];
                DataRow drSuppData = null;
                // Get all counties
                List<CdCountyDto> countyList = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount)
                                                                     .ToList();
                // Get all supplements for the ledger report
                List<LedgerSummaryDtoVO> lSuppl = _supplementDao.getAllsupplementforLedgerReport(StartDate, EndDate, DateTime.MinValue, userId, unit, true, false, ledgerReportOption);

                totalCount = lSuppl.Count;
                if (lSuppl.Count > 0)
                {
                    // The county filter applies only when isAll is false and countyCode is not
                    // "ALL". Either condition on its own skips the filter.
                    if (!isAll && !StringUtil.equalsIgnoreCase(countyCode, "ALL"))
                    {
                        lSuppl = lSuppl.Where(a => StringUtil.equalsIgnoreCase(a.preferedLocation, countyCode)).ToList();
                    }
                    // Sorting before grouping makes each location's rows come out together, in
                    // ascending location order.
                    lSuppl = lSuppl.OrderBy(a => a.preferedLocation).ToList();
                    // Grouped Jurisdiction wise supplement
                    var groupedList = lSuppl.GroupBy(y => y.preferedLocation).ToList();
                    // iterating each Jurisdiction wise supplement
                    foreach (var prferloc in groupedList)
                    {
                        // Collects the supplements for the current location, keeping the sorted
                        // order of lSuppl.
                        List<LedgerSummaryDtoVO> lsdtovo = lSuppl.Where(y => y.preferedLocation.Equals(prferloc.Key)).ToList();
                        foreach (var dto in lsdtovo)
                        {
                            // Per-supplement values are reset on every pass, so nothing carries
                            // over from the previous customer.
                            string regname = string.Empty;
                            string regaddress = string.Empty;
                            string userid = string.Empty;
                            int totalVehicles = 0;
                            long totalMileage = 0;
                            long mileage = 0;
                            decimal mileagePercentage = 0;
                            decimal totalFee = 0;
                            string kpMalName = string.Empty;
                            SupplementDto slDto = new SupplementDto();
                            slDto = _supplementDao.getSupplement(dto.InvoiceNbr);
                            // A supplement whose invoice finds no record writes no rows and does
                            // not advance counter.
                            if (slDto != null)
                            {
                                if (slDto != null)
                                {
                                    // Fee, fleet, credit and vehicle lookups are all keyed by
                                    // account, fleet number, fleet expiry year and month, and
                                    // supplement number.
                                    List<BaseVehFeesDto> lstbasedto = _vehicleFeeDao.getBaseVehFeesDtos(slDto.AccountNbr, slDto.FltNbr, slDto.FltExpCcYy, slDto.FltExpMm, slDto.SuppNbr);
                                    FleetDto fltDto = _fleetDao.fetchFleet(slDto.AccountNbr, slDto.FltNbr, slDto.FltExpCcYy, slDto.FltExpMm);

                                    // _supplementDto is a class field, not a local. It is
                                    // overwritten for every supplement, and the credit, vehicle
                                    // count and mileage lookups below read their keys from it.
                                    _supplementDto = _supplementDao.getSupplement(dto.InvoiceNbr);
                                    // Fetches the county credits in the Consumed payment status
                                    // for this supplement. Their ConCrdtM amounts are subtracted
                                    // in totalFee.
                                    List<McsIrVehCreditDto> lstmcsIrCreditdto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT,
                                    _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr,
                                    _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                    VehicleSupplementDto[] vSuppVehicleList = _vehicleSupplementDao.fetchVehicleSuppDetails(slDto.AccountNbr, slDto.FltNbr, slDto.FltExpCcYy, slDto.FltExpMm, slDto.SuppNbr);

                                    // Translates the fleet type code into its description in the
                                    // user's language. A null context passes a null language
                                    // preference.
                                    unit = _iCodeTableQueryService.getCodeTableDesc("FLTTYPE", fltDto.FltType, context?.UserLanguagePref);
                                    totalVehicles = _iVehicleQueryService.getVehiclesCount(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);
                                    MileageDto[] mDto = _iMileageQueryService.getMileageFor(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);
                                    // Keeps only the mileage entries for the configured base
                                    // jurisdiction, matched without regard to case.
                                    var mDto1 = mDto.Where(a => StringUtil.equalsIgnoreCase(a.Jur, utilSettings.BaseJuris)).ToArray();

                                    // Copies the supplement's key fields onto the ledger row so
                                    // that the control-total columns below come from the
                                    // supplement record.
                                    dto.AccountNbr = slDto.AccountNbr;
                                    dto.FltNbr = slDto.FltNbr;
                                    dto.SuppNbr = slDto.SuppNbr;
                                    dto.SupType = slDto.SuppTypeInd;
                                    dto.FltExpMm = slDto.FltExpMm;
                                    dto.FltExpCcyy = slDto.FltExpCcYy;

                                    // Names longer than 30 characters are cut to their first 30.
                                    regname = (fltDto.RegistrantName.Length <= 30 ? fltDto.RegistrantName : fltDto.RegistrantName.Substring(0, 30));
                                    // Looks up the address of type "M" first and falls back to
                                    // type "P" when none is found. If neither exists, the address
                                    // and the attention name stay empty.
                                    AddressDto phDto = _iAddressQueryService.getAddress(slDto.AccountNbr, "M", "I", slDto.FltNbr, slDto.FltExpCcYy);
                                    if (phDto == null)
                                    {
                                        phDto = _iAddressQueryService.getAddress(slDto.AccountNbr, "P", "I", slDto.FltNbr, slDto.FltExpCcYy);
                                    }
                                    if (phDto != null)
                                    {
                                        // Uses Line1, or Line2 when Line1 is blank, followed by a
                                        // line break and then the city, a period, the jurisdiction
                                        // and the ZIP, separated by spaces.
                                        regaddress = (StringUtil.isEmptyTrim(phDto.Line1) ? phDto.Line2 : phDto.Line1) + "\n" + phDto.CityDesc + ". " + phDto.JUR + " " + phDto.ZIP;
                                        // A non-blank attention name is written to the Name2
                                        // column.
                                        if ((phDto.AttnTo != null && StringUtil.isNotBlank(phDto.AttnTo)))
                                        {
                                            userid = phDto.AttnTo;
                                        }
                                    }
                                    // Total mileage sums every jurisdiction. The base-jurisdiction
                                    // mileage and percentage come from the first matching entry,
                                    // or 0 when there is none.
                                    totalMileage = mDto.Sum(a => a.MileageNumber);
                                    mileage = mDto1.Length > 0 ? mDto1[0].MileageNumber : 0;
                                    mileagePercentage = mDto1.Length > 0 ? mDto1[0].MileagePercentage : 0;
                                    // Net fee is the base county registration minus its credit for
                                    // each fee row, less consumed county credits and per-vehicle
                                    // consumed county credit. For example, fee rows (100, 10) and
                                    // (50, 0), a consumed credit of 20 and a vehicle credit of 5
                                    // give 140 − 25 = 115.
                                    totalFee = lstbasedto.Sum(a => a.BaseCntyRegM - a.BaseCntyRegCreditM) - (lstmcsIrCreditdto.Sum(a => a.ConCrdtM) + vSuppVehicleList.Sum(a => a.CountyCreditConsumedAmt));
                                }
                                // counter is incremented before the rows are built, so the first
                                // pair gets Key1 = 1.
                                counter++;
                                isrecordexists = true;
                                // The group key is converted to an integer and matched against
                                // FipsCntyCd. When no county matches, the name is empty and
                                // OFFICEIDL ends with "key - ".
                                var countyvalue = (countyList.Any(a => a.FipsCntyCd == StringUtil.ConvertToInt(prferloc.Key)) ? countyList.FirstOrDefault(a => a.FipsCntyCd == StringUtil.ConvertToInt(prferloc.Key)).CntyName : string.Empty);
                                drControlTotalData = dtControlTotalData.NewRow();
                                drControlTotalData["OFFICEIDL"] = prferloc.Key + " - " + countyvalue;
                                drControlTotalData["AccountNoL"] = dto.AccountNbr;
                                // "000" pads to three digits, so fleet 7 becomes "007". The expiry
                                // month is padded to two digits and followed by a slash and the
                                // year.
                                drControlTotalData["FleetNoL"] = dto.FltNbr.ToString("000");
                                drControlTotalData["SuppNoL"] = dto.SuppNbr.ToString("000");
                                drControlTotalData["FExpMYL"] = dto.FltExpMm.ToString("00") + "/" + dto.FltExpCcyy.ToString();
                                drControlTotalData["GrndRefBaseAdminFeeCA"] = totalFee;
                                drControlTotalData["LegalNameL"] = regname;
                                drControlTotalData["Key1"] = counter;
                                drControlTotalData["Name2"] = userid;
                                dtControlTotalData.Rows.Add(drControlTotalData);


                                // This row holds the address, fleet type, vehicle count and
                                // mileage figures for the same supplement. It shares its Key1 with
                                // the ledger row above.
                                drSuppData = dtSummaryData.NewRow();
                                drSuppData["Address"] = regaddress;
                                drSuppData["FleetType"] = unit;
                                drSuppData["NoOfVehicles"] = totalVehicles.ToString();
                                drSuppData["TotalMileage"] = totalMileage.ToString();
                                drSuppData["ThisJurMileage"] = mileage.ToString();
                                drSuppData["PercentThisJur"] = mileagePercentage.ToString();
                                drSuppData["Key1"] = counter;
                                dtSummaryData.Rows.Add(drSuppData);

                            }


                        }
                    }

                }
                // Runs when no row was written: the query returned nothing, the county filter
                // removed everything, or every supplement lookup failed. It adds one placeholder
                // row to each table with Key1 = 0. With countyCode "ALL", OFFICEIDL reads "ALL -
                // ALL".
                if (!isrecordexists)
                {
                    drControlTotalData = dtControlTotalData.NewRow();
                    var countyname = (countyList.Any(a => a.FipsCntyCd == StringUtil.ConvertToInt(countyCode)) ? countyList.FirstOrDefault(a => a.FipsCntyCd == StringUtil.ConvertToInt(countyCode)).CntyName : string.Empty);

                    drControlTotalData["OFFICEIDL"] = countyCode + " - " + (StringUtil.equalsIgnoreCase(countyCode, "ALL") ? countyCode : countyname);
                    drControlTotalData["Key1"] = counter;
                    dtControlTotalData.Rows.Add(drControlTotalData);

                    drSuppData = dtSummaryData.NewRow();
                    drSuppData["Key1"] = counter;
                    dtSummaryData.Rows.Add(drSuppData);

                }
                // Exports the filled DataSet as a PDF to strFullFilePath and then passes that file
                // to printReport with the recap title.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TransmittalRecapReportByCustomer, ds, string.Empty, string.Empty, strFullFilePath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                string title = AppResources.hdrTransmittalRecapCustomer;
                printReport(strFullFilePath, title, context);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateTransmittalRecapReportByCustomer():" + e);
                // The wrapped exception keeps the original as its inner exception, so the caller
                // sees both messages.
                throw new Exception("Exception in GenerateReport.generateTransmittalRecapReportByCustomer():" + e.Message, e);
            }
            finally
            {
                //we are not deleting the report files in report folders as file management is to be used
            }
            logger.debug("Exiting GenerateReport.generateTransmittalRecapReportByCustomer()");
            return strFullFilePath;
        }
        /// <summary>
        /// Tiers 1 through 5 get their range appended, so 3 returns "3 [ &gt; 20000 - 35000]". Any
        /// other value returns just its number, for example 0 gives "0".
        /// </summary>
        public string getTierValue(int tier)
        {
            string percentText;
            if (tier == 1)
            {
                percentText = tier.ToString() + " [ > 0 - 7500]";
            }
            else if (tier == 2)
            {
                percentText = tier.ToString() + " [ > 7500 - 20000]";
            }
            else if (tier == 3)
            {
                percentText = tier.ToString() + " [ > 20000 - 35000]";
            }
            else if (tier == 4)
            {
                percentText = tier.ToString() + " [ > 35000 - 50000]";
            }
            else if (tier == 5)
            {
                percentText = tier.ToString() + " [ > 50000 ]";
            }
            else
            {
                percentText = tier.ToString();
            }
            return percentText;
        }
        #region Latest STAG Rate Details
        /// <summary>
        /// Writes one CSV of the latest STAG rate details for every jurisdiction and returns its
        /// path. The record counts are set on batchResponse along the way.
        /// </summary>
        public string generateLatestStagRateDetailsForAllJurInCSV(BatchResponse batchResponse, OnlineBatchProcessDto onlineBtachProcessDto, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateLatestStagRateDetailsForAllJurInCSV()");
            string csvFilePath = null;
            try
            {
                List<DataTable> dtList = new List<DataTable>();
                // The leading commas place the title in the seventh CSV column. The nine commas
                // after it place the run date in the sixteenth column.
                string message = ",,,,,," + AppResources.lblsynevel.ToUpper() + ",,,,,,,,," +
                        "Run Date : " + StringUtil.DateToString(DateTime.Today);
                string tempFilePath = Constants.ReportFolderPath.IRP.ExportStagRateFeePath;
                string strFullFilePath = tempFilePath + "Stag_Rate_Details_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                // context is dereferenced directly here, so a null context throws. The outer catch
                // then wraps that exception.
                csvFilePath = this.appUtil.getReportFileName(strFullFilePath, Constants.CredentialFileSuffix.CSV, context.getUserId());
                // Get Latest STAG Rate Details For All Jurisdiction
                DataSet ds = this._iStagRateQueryService.getLatestStagRateDetailsForAllJur();
                // Only the first table of the returned DataSet is written.
                DataTable dt = ds.Tables[0];
                // Total and success counts are both set to the row count, which is 0 when the
                // table is empty.
                if (dt.Rows.Count > 0)
                {
                    batchResponse.TotalRecords = dt.Rows.Count;
                    batchResponse.SuccessRecords = dt.Rows.Count;
                }
                else
                {
                    batchResponse.TotalRecords = 0;
                    batchResponse.SuccessRecords = 0;
                }
                dtList.Add(dt);
                // A single string whose commas form 17 column titles: five key columns followed by
                // twelve monthly fee sums, from 12 months down to 1.
                string[] header = { "JURISDICTION,IRP FEE TYPE,VEHICLE TYPE,MAX. FEE EFF. CCYYMM,STAG_RATE_ISSUE_ID,SUM OF 12 MM FEES,SUM OF 11 MM FEES,SUM OF 10 MM FEES,SUM OF 9 MM FEES,SUM OF 8 MM FEES,SUM OF 7 MM FEES,SUM OF 6 MM FEES,SUM OF 5 MM FEES,SUM OF 4 MM FEES,SUM OF 3 MM FEES,SUM OF 2 MM FEES,SUM OF 1 MM FEES" };
                string[] datatableHeader = { " " };
                // The export folder is created if missing before the CSV is written into it.
                if (!Directory.Exists(tempFilePath)) Directory.CreateDirectory(tempFilePath);
                generateCSVFile(dtList, csvFilePath, message, header, true, datatableHeader, "", true);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateLatestStagRateDetailsForAllJurInCSV():" + e);
                throw new Exception("Exception in GenerateReport.generateLatestStagRateDetailsForAllJurInCSV():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateLatestStagRateDetailsForAllJurInCSV()");
            return csvFilePath;
        }

        #endregion

        #region UnVerified Vehicle
        /// <summary>
        /// Writes one PDF listing every permanent vehicle with incomplete verification, prints it
        /// and returns its path. Progress and errors are appended to batchResponse.Info.
        /// </summary>
        public string generateReprotForAllUnVerifiedVehicle(BatchResponse batchResponse, SessionContext context)
        {
            DataSet ds = new DataSet();
            string notificatioPath = "";
            string returnFilePath = "";
            string pdfFilePath = null;
            // The letter status comes from settings and is passed to the DAO query that selects
            // the vehicles.
            int letterStatus = StringUtil.ConvertToInt(utilSettings.PermanentVehicleNotificaitonLetterReturned);
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            batchResponse.Info.AppendLine("Entering GenerateReport.generateReprotForAllUnVerifiedVehicle():");
            try
            {
                // Get all permanent vehicles whose verification is not completed
                MCSNotificationDto[] mcsList = this._fleetDao.getListOfUnVerifiedPermanentVehicle(letterStatus);
                // The FleetInfo table is reused, so its column names do not match the data. The
                // VIN goes into TIN, the vehicle number into RegName and the notification date
                // into SuppEffDate.
                DataTable dtnew = ds.Tables["FleetInfo"];
                if (mcsList.Length > 0)
                {
                    for (int j = 0; j < mcsList.Length; j++)
                    {
                        // A failure on one vehicle is logged with its account, fleet and expiry
                        // and does not stop the loop. That vehicle is left out of the report.
                        try
                        {
                            DataRow dr = dtnew.NewRow();
                            dr["Can"] = mcsList[j].AccountNbr;
                            dr["SuppEffDate"] = mcsList[j].NofiticationDate.ToString("MM-dd-yyyy");
                            dr["FleetNo"] = mcsList[j].FleetNbr.ToString("000");
                            dr["SuppNo"] = mcsList[j].SuppNumber.ToString("000");
                            dr["TIN"] = mcsList[j].VINNbr;
                            dr["RegName"] = mcsList[j].VehNbr;
                            dr["OfficeId"] = mcsList[j].UsdotNbr;
                            // This second assignment replaces the USDOT number, so OfficeId holds
                            // the list length on every row; a 12-vehicle run shows 12 on each row.
                            dr["OfficeId"] = mcsList.Length;

                            dtnew.Rows.Add(dr);

                        }
                        catch (Exception e)
                        {
                            batchResponse.Info.AppendLine("Data while error: Account No. : " + mcsList[j].AccountNbr + " Fleet No. : " + mcsList[j].FleetNbr + " Fleet Expiration Year : " + mcsList[j].FltExpYear + " Fleet Expiration Month : " + mcsList[j].FltExpMonth);
                            batchResponse.Info.AppendLine("Exception occured at FleetServiceImpl.fetchNotificationForPermanentVehicleVerificationBatch() : " + e.Message);
                        }
                    }
                }

                // The count is logged and the PDF is still exported when the list is empty.
                batchResponse.Info.AppendLine("Total Vehicles for Incomplete Verification:" + mcsList.Length);
                // Generate FileName and File Path For UnVerfied Vehicle
                notificatioPath = Constants.ReportFolderPath.IRP.IncompletePermanentVehicleNotificationBatchFilePath;
                // The timestamp goes down to ten-thousandths of a second, which keeps runs within
                // the same second from sharing a file name.
                string fileName = "Incomplete_Vehicle_Verification_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff") + ".pdf";
                if (!Directory.Exists(notificatioPath)) Directory.CreateDirectory(notificatioPath);
                try
                {
                    // An export or print failure is wrapped here. The outer catch then records it
                    // in batchResponse and wraps it a second time before rethrowing.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VehicleVerificationNotification, ds, string.Empty, string.Empty, notificatioPath + fileName, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                    returnFilePath = notificatioPath + fileName;
                    this.printReport(returnFilePath, AppResources.btnCashDrawerReport, context);
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in GenerateReport.generateReprotForAllUnVerifiedVehicle():" + e);
                    throw new Exception("Exception in GenerateReport.generateReprotForAllUnVerifiedVehicle():" + e.Message, e);
                }
                finally
                {
                    //we are not deleting the report files in report folders as file management is to be used
                }

            }
            catch (Exception e)
            {
                batchResponse.InsertException(e);
                logger.fatal("Exception in GenerateReport.generateLatestStagRateDetailsForAllJurInCSV():" + e);
                throw new Exception("Exception in GenerateReport.generateLatestStagRateDetailsForAllJurInCSV():" + e.Message, e);
            }
            batchResponse.Info.AppendLine("Exiting GenerateReport.generateReprotForAllUnVerifiedVehicle():");
            logger.debug("Exiting GenerateReport.generateReprotForAllUnVerifiedVehicle()");
            // Reached only after a successful export, so the path always points to the written
            // PDF.
            return returnFilePath;
        }
        #endregion
    }
}
