/*
 * Builds the clearing-house data upload verify exception report as a PDF for one run date and
 * returns the path it was written to. The method loads a typed DataSet schema and fills a single
 * header row. It then asks the clear fee DAO for fees with error types 06, 07 and 08, and for each
 * fee adds one main row comparing current and historical customer data, plus grouped detail rows
 * and error descriptions. The main row and each detail and code row added for it carry the same
 * counter value, which lets the report tie them together. After the loop the DataSet is exported
 * to the file and handed to printReport.
 */
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using System.IO;
using static Utility.Standard.Util.Constants.Urls;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants.ReportFolderPath;
using static Utility.Standard.Resources.AppResources;
using static Utility.Standard.Util.Constants.CredentialFileSuffix;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the same file name it exports to. Any failure inside the try block, including an
        /// empty DAO result indexed with [0], reaches the caller as a wrapping Exception that
        /// carries the original as its inner exception.
        /// </summary>
        public string generateCHDataUploadVerifyExceptionReport(DateTime rundate, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadVerifyExceptionReport()");

            // The folder is both the prefix of the file name and the directory created below, so
            // both must come from the same setting.
            string reportFolderPath = IRP.ClearingHouseReportPath;
            // The "HH" format is a 24-hour clock, so a morning and an evening
            // run on the same day yield different time parts.
            string rptFullName = reportFolderPath + "Verify_Exception_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The built name goes through appUtil.getReportFileName with the PDF type and the user
            // id. Its result is the export target and the return value, so callers get the final
            // name rather than the raw prefix.
            rptFullName = appUtil.getReportFileName(rptFullName, PDF, context.UserId);

            try
            {
                // The export writes straight into this folder, so it is created first when absent.
                if (!Directory.Exists(reportFolderPath))
                {
                    Directory.CreateDirectory(reportFolderPath);
                }
                DataSet dataSet = new DataSet();
                // All tables come from this schema. If a name looked up below is missing from it,
                // the Tables indexer returns null and the first NewRow call on it throws.
                dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync(@"~/Reports/CrystalReport.xsd"));
                DataTable dtcHDataUploadVerifyRep = dataSet.Tables["CHDataUploadVerifyRep"];
                DataTable dtCodeTable = dataSet.Tables["CodeTable"];
                DataTable dtSub = dataSet.Tables["CHDataUploadVerifyRep_sub"];

                DataTable dtReportInfo = dataSet.Tables["ReportInfo"];
                // ReportInfo gets exactly one row per report, holding the header and the watermark
                // text.
                DataRow drNew = dtReportInfo.NewRow();
                drNew["Header1"] = utilSettings.CMVReportHeader;

                string watermarktxt = "";

                watermarktxt = irpSettings.WaterMarkTxt;

                drNew["watermark"] = watermarktxt;
                dtReportInfo.Rows.Add(drNew);

                var lstDtclearFees = new List<ClearFeeDto>();
                // The same three error codes pick the fees to report here and later filter which
                // error records get a description row.
                var errortypelst = new List<string> { "06", "07", "08" };
                lstDtclearFees = _clearFeeDao.getClearFeeDtosForExceptionReport(rundate, errortypelst);
                // Counter linking each main row to its sub rows (Key1) and its error descriptions
                // (Code). It equals the position of the fee in the returned list.
                int i = 0;

                foreach (var clearFee in lstDtclearFees)
                {
                    // Only the first element of this list is read, for SuppType, NoOfMonths,
                    // Percent, Mileage and the history timestamp. An empty list throws
                    // ArgumentOutOfRangeException, which the catch block wraps.
                    var lstClearFeeBySupnAndJur = _clearFeeDao.getClearFeeDtosBySupNJur(clearFee.CRSAccountNbr,
                        clearFee.FleetNbr, clearFee.FleetExpCCYY, clearFee.FleetExpMM, clearFee.SuppNbr, clearFee.PaymentDt);
                    McsIrClrCustDto dtoMcsIrClrCust = _mcsIrClrCustDao.getMcsIrClrCustDto(clearFee.CRSAccountNbr);

                    DataRow drNewVerifyException = dtcHDataUploadVerifyRep.NewRow();
                    drNewVerifyException["CRSAccountNo"] = dtoMcsIrClrCust.CrsAccountNbr;
                    // Positive values are zero-padded to nine digits, so a Tin of 12345 prints as
                    // "000012345". Zero or negative values give an empty cell. USDOT below follows
                    // the same rule with seven digits.
                    drNewVerifyException["TIN"] = (dtoMcsIrClrCust.Tin > 0) ? dtoMcsIrClrCust.Tin.ToString("000000000") : string.Empty;
                    drNewVerifyException["USDOT"] = (dtoMcsIrClrCust.Usdot > 0) ? dtoMcsIrClrCust.Usdot.ToString("0000000") : string.Empty;
                    drNewVerifyException["LegalName"] = dtoMcsIrClrCust.LegalName;
                    drNewVerifyException["DBAName"] = dtoMcsIrClrCust.DbaName;
                    drNewVerifyException["MAAdd1"] = dtoMcsIrClrCust.MaAddrLine1;
                    drNewVerifyException["MAAdd2"] = dtoMcsIrClrCust.MaAddrLine2;
                    // City, jurisdiction and zip are joined with single spaces. A null part
                    // becomes an empty string in the concatenation, leaving its spaces in place.
                    drNewVerifyException["MACity"] = dtoMcsIrClrCust.MaCity + " " + dtoMcsIrClrCust.MaJur + " " + dtoMcsIrClrCust.MaZip;
                    drNewVerifyException["PHAdd1"] = dtoMcsIrClrCust.PhAddrLine1;
                    drNewVerifyException["PHAdd2"] = dtoMcsIrClrCust.PhAddrLine2;
                    drNewVerifyException["PHCity"] = dtoMcsIrClrCust.PhCity + " " + dtoMcsIrClrCust.PhJur + " " + dtoMcsIrClrCust.PhZip;
                    drNewVerifyException["Phone"] = dtoMcsIrClrCust.Phone;

                    // The history record is looked up by account and by the LastUpdTs of the first
                    // detail record. The CH-prefixed columns below are filled from it for
                    // comparison with the current customer columns above.
                    McsIrClrCustHistDto dtoMcsIrClrCustHist = _mcsIrClrCustHistDao.getMcsIrClrCustHistDtoforVerifyException(clearFee.CRSAccountNbr, lstClearFeeBySupnAndJur[0].LastUpdTs);

                    drNewVerifyException["CHTIN"] = (dtoMcsIrClrCustHist.Tin > 0) ? dtoMcsIrClrCustHist.Tin.ToString("000000000") : string.Empty;
                    drNewVerifyException["CHUSDOT"] = (dtoMcsIrClrCustHist.Usdot > 0) ? dtoMcsIrClrCustHist.Usdot.ToString("0000000") : string.Empty;
                    drNewVerifyException["CHLegalName"] = dtoMcsIrClrCustHist.LegalName;
                    drNewVerifyException["CHDBAName"] = dtoMcsIrClrCustHist.DbaName;
                    drNewVerifyException["CHMAAdd1"] = dtoMcsIrClrCustHist.MaAddrLine1;
                    drNewVerifyException["CHMAAdd2"] = dtoMcsIrClrCustHist.MaAddrLine2;
                    drNewVerifyException["CHMACity"] = dtoMcsIrClrCustHist.MaCity + " " + dtoMcsIrClrCustHist.MaJur + " " + dtoMcsIrClrCustHist.MaZip;
                    drNewVerifyException["CHPHAdd1"] = dtoMcsIrClrCustHist.PhAddrLine1;
                    drNewVerifyException["CHPHAdd2"] = dtoMcsIrClrCustHist.PhAddrLine2;
                    drNewVerifyException["CHPHCity"] = dtoMcsIrClrCustHist.PhCity + " " + dtoMcsIrClrCustHist.PhJur + " " + dtoMcsIrClrCustHist.PhZip;
                    drNewVerifyException["CHPhone"] = dtoMcsIrClrCustHist.Phone;

                    drNewVerifyException["Jurisdiction"] = dtoMcsIrClrCust.BaseJur;
                    drNewVerifyException["CHAccountNo"] = dtoMcsIrClrCust.ChAccountNbr; 
                    drNewVerifyException["SuppType"] = lstClearFeeBySupnAndJur[0].Supp_Typ_Ind1;
                    // Fleet and supplement numbers are padded to four digits, so 7 prints as
                    // "0007". Months are padded to two digits.
                    drNewVerifyException["FleetNo"] = clearFee.FleetNbr.ToString("0000");
                    drNewVerifyException["FleetExpYear"] = clearFee.FleetExpCCYY;
                    drNewVerifyException["SuppNo"] = clearFee.SuppNbr.ToString("0000");
                    drNewVerifyException["NoOfMonths"] = lstClearFeeBySupnAndJur[0].RegNbrMM.ToString("00");
                    drNewVerifyException["Percent"] = lstClearFeeBySupnAndJur[0].MLGPercent;
                    // The expiry date starts from day 1 of the fleet expiry month and is then
                    // passed to appUtil.LastDayOfMonthFromDateTime. A month outside 1–12 makes the
                    // DateTime constructor throw.
                    DateTime expiryDate = new DateTime(clearFee.FleetExpCCYY, clearFee.FleetExpMM, 1);
                    expiryDate = appUtil.LastDayOfMonthFromDateTime(expiryDate);
                    drNewVerifyException["ExpiryDate"] = expiryDate;
                    drNewVerifyException["Mileage"] = lstClearFeeBySupnAndJur[0].Mileage;
                    // Key1 ties this row to the dtSub rows and the CodeTable rows added in this
                    // same iteration.
                    drNewVerifyException["Key1"] = i;
                    dtcHDataUploadVerifyRep.Rows.Add(drNewVerifyException);



                    // Called with false; its grouped rows go into the sub table tagged Key2 "O".
                    var lstSquat = _clearFeeDao.getClearFeeDtosforOldorWithNewData(clearFee.CRSAccountNbr,
                        clearFee.FleetNbr, clearFee.FleetExpCCYY, clearFee.FleetExpMM, clearFee.SuppNbr, false);

                    if (lstSquat != null && lstSquat.Count > 0)
                    {
                        // Records are grouped by MaxGrossWgt and ordered by that weight. Other
                        // fields take the group maximum, VEH counts the records and FEES sums
                        // OrgSRCFee. For example, weights 80000, 80000 and 26000 with fees 100,
                        // 150 and 50 give two rows: 26000 with VEH 1 and FEES 50, then 80000 with
                        // VEH 2 and FEES 250.
                        var lstSquat_1 = (from t1 in lstSquat
                                          group t1 by new { t1.MaxGrossWgt } into grp
                                          select new
                                          {
                                              // BAAC is the largest "JUR AccountNbr" string in the
                                              // group by string comparison, not necessarily from
                                              // the same record as FLT or Supp.
                                              OLD = grp.Key.MaxGrossWgt,
                                              BAAC = grp.Max(a => a.JUR + " " + a.AccountNbr),
                                              FLT = grp.Max(a => a.FleetNbr),
                                              Supp = grp.Max(a => a.SuppNbr),
                                              Year = grp.Max(a => a.FleetExpCCYY),
                                              Months = grp.Max(a => a.RegNbrMM),
                                              Pct = grp.Max(a => a.MLGPercent),
                                              year = grp.Max(a => a.FleetExpCCYY),
                                              cont = grp.Count(),
                                              fee = grp.Sum(a => a.OrgSRCFee)
                                          }).OrderBy(a => a.OLD).ToList();

                        if (lstSquat_1 != null && lstSquat_1.Count > 0)
                        {
                            foreach (var dto in lstSquat_1)
                            {
                                DataRow drNew_1 = dtSub.NewRow();
                                drNew_1["Key1"] = i;
                                // Key2 distinguishes the three groupings that share a Key1: "O"
                                // here, "C" and "N" below.
                                drNew_1["Key2"] = "O";
                                drNew_1["BAAC"] = dto.BAAC;
                                drNew_1["FLT"] = dto.FLT.ToString("0000");
                                drNew_1["Supp"] = dto.Supp.ToString("0000");
                                drNew_1["Year"] = dto.Year;
                                drNew_1["Months"] = dto.Months.ToString("00");
                                drNew_1["PCT"] = dto.Pct;
                                drNew_1["EXP"] = dto.year;
                                drNew_1["WGT"] = dto.OLD;
                                drNew_1["VEH"] = dto.cont;
                                drNew_1["FEES"] = dto.fee;
                                dtSub.Rows.Add(drNew_1);
                            }
                        }
                    }

                    // Same arguments as the query used for the main row, so the "C" rows summarise
                    // the same record set whose first element supplied the main row's columns.
                    var lstCurrent = _clearFeeDao.getClearFeeDtosBySupNJur(clearFee.CRSAccountNbr,
                        clearFee.FleetNbr, clearFee.FleetExpCCYY, clearFee.FleetExpMM, clearFee.SuppNbr, clearFee.PaymentDt);

                    if (lstCurrent != null && lstCurrent.Count > 0)
                    {
                        var lstSquat_2 = (from t1 in lstCurrent
                                          group t1 by new { t1.MaxGrossWgt } into grp
                                          select new
                                          {
                                              // Only this grouping carries SuppType, so only "C"
                                              // rows fill the SuppType column of the sub table.
                                              OLD = grp.Key.MaxGrossWgt,
                                              BAAC = grp.Max(a => a.JUR + " " + a.AccountNbr),
                                              FLT = grp.Max(a => a.FleetNbr),
                                              Supp = grp.Max(a => a.SuppNbr),
                                              SuppType = grp.Max(a => a.Supp_Typ_Ind1),
                                              Year = grp.Max(a => a.FleetExpCCYY),
                                              Months = grp.Max(a => a.RegNbrMM),
                                              Pct = grp.Max(a => a.MLGPercent),
                                              year = grp.Max(a => a.FleetExpCCYY),
                                              cont = grp.Count(),
                                              fee = grp.Sum(a => a.OrgSRCFee)
                                          }).OrderBy(a => a.OLD).ToList();

                        if (lstSquat_2 != null && lstSquat_2.Count > 0)
                        {
                            foreach (var dto in lstSquat_2)
                            {
                                DataRow drNew_1 = dtSub.NewRow();
                                drNew_1["Key1"] = i;
                                // Rows from the current-data grouping are tagged "C" under the
                                // same Key1.
                                drNew_1["Key2"] = "C";
                                drNew_1["BAAC"] = dto.BAAC;
                                drNew_1["FLT"] = dto.FLT.ToString("0000");
                                drNew_1["Supp"] = dto.Supp.ToString("0000");
                                drNew_1["SuppType"] = dto.SuppType;
                                drNew_1["Year"] = dto.Year;
                                drNew_1["Months"] = dto.Months.ToString("00");
                                drNew_1["PCT"] = dto.Pct;
                                drNew_1["EXP"] = dto.year;
                                drNew_1["WGT"] = dto.OLD;
                                drNew_1["VEH"] = dto.cont;
                                drNew_1["FEES"] = dto.fee;
                                dtSub.Rows.Add(drNew_1);
                            }
                        }
                    }


                    // Called with true; its grouped rows are tagged Key2 "N". It is otherwise
                    // built the same way as the "O" block.
                    var lstCurrent_1 = _clearFeeDao.getClearFeeDtosforOldorWithNewData(clearFee.CRSAccountNbr,
                        clearFee.FleetNbr, clearFee.FleetExpCCYY, clearFee.FleetExpMM, clearFee.SuppNbr, true);

                        if (lstCurrent_1 != null && lstCurrent_1.Count > 0)
                        {
                            var lstSquat_3 = (from t1 in lstCurrent_1
                                              group t1 by new { t1.MaxGrossWgt } into grp
                                              select new
                                              {
                                                  OLD = grp.Key.MaxGrossWgt,
                                                  BAAC = grp.Max(a => a.JUR + " " + a.AccountNbr),
                                                  FLT = grp.Max(a => a.FleetNbr),
                                                  Supp = grp.Max(a => a.SuppNbr),
                                                  Year = grp.Max(a => a.FleetExpCCYY),
                                                  Months = grp.Max(a => a.RegNbrMM),
                                                  Pct = grp.Max(a => a.MLGPercent),
                                                  year = grp.Max(a => a.FleetExpCCYY),
                                                   cont = grp.Count(),
                                                  fee = grp.Sum(a => a.OrgSRCFee)
                                              }).OrderBy(a => a.OLD).ToList();

                            if (lstSquat_3 != null && lstSquat_3.Count > 0)
                            {
                                foreach (var dto in lstSquat_3)
                                {
                                    DataRow drNew_1 = dtSub.NewRow();
                                    drNew_1["Key1"] = i;
                                    drNew_1["Key2"] = "N";
                                    drNew_1["BAAC"] = dto.BAAC;
                                    drNew_1["FLT"] = dto.FLT.ToString("0000");
                                    drNew_1["Supp"] = dto.Supp.ToString("0000");
                                    drNew_1["Year"] = dto.Year;
                                    drNew_1["Months"] = dto.Months.ToString("00");
                                    drNew_1["PCT"] = dto.Pct;
                                    drNew_1["EXP"] = dto.year;
                                    drNew_1["WGT"] = dto.OLD;
                                    drNew_1["VEH"] = dto.cont;
                                    drNew_1["FEES"] = dto.fee;
                                    dtSub.Rows.Add(drNew_1);
                                }
                            }
                        }


                        // Unlike the fee queries above, this lookup passes PaymentDt but not
                        // FleetExpMM.
                        var mcsIrClrErrorsDtos = _mcsIrClrErrorsDao.getMcsIrClrErrorsDtos(clearFee.CRSAccountNbr, clearFee.FleetNbr, clearFee.FleetExpCCYY, clearFee.SuppNbr, clearFee.PaymentDt);
                        foreach (var mcsIrClrErrorsDto in mcsIrClrErrorsDtos)
                        {
                            // Error records whose ErrorInd is not one of the three report codes
                            // are skipped, so only those types produce description rows.
                            if (!StringUtil.equalsIgnoreCaseOr(mcsIrClrErrorsDto.ErrorInd, errortypelst.ToArray())) 
                            {
                                continue;
                            }

                            // The description comes from the CHUERRTYPES code table in the user's
                            // preferred language.
                            string ErrorDesc = _iCodeTableQueryService.getCodeTableDesc("CHUERRTYPES", mcsIrClrErrorsDto.ErrorInd, context.UserLanguagePref);

                            DataRow drNewVErr = dtCodeTable.NewRow();
                            // Code holds the main row's counter, not the error code, so the report
                            // groups descriptions under that main row. One fee can produce several
                            // description rows.
                            drNewVErr["Code"] = i;
                            drNewVErr["Descripition"] = ErrorDesc;
                            dtCodeTable.Rows.Add(drNewVErr);
                        }
                    
                    // Incremented only after all rows for this fee are added, so each fee's rows
                    // share one key and the next fee gets a new one.
                    i++;
                }

                // Exports the filled DataSet as a PDF to rptFullName. printReport runs only after
                // the export call returns.
                appUtil.reportLoadAndExportToDisk(false, false, CrystalRepots.CHDataUploadVerifyExceptionReport, dataSet, string.Empty, string.Empty, rptFullName, false, ExportFormatType.PortableDocFormat, null, null);
                printReport(rptFullName, lblInactiveAccount, context);

            }
            catch (Exception ex)
            {
                // The full exception is logged at fatal level, then rethrown wrapped. The exit log
                // and return below are reached only on success.
                logger.fatal("Exception in GenerateReport.generateCHDataUploadVerifyExceptionReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateCHDataUploadVerifyExceptionReport():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.generateCHDataUploadVerifyExceptionReport()");
            // The path is returned only after the export and printReport calls have both returned.
            return rptFullName;
        }

    }
}
