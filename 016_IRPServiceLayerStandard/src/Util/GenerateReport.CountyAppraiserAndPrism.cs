/*
 * Builds batch reports and letters by filling tables from a shared Crystal Reports schema and
 * exporting them to disk. generateCountyAppraiserReport reads IRP and restricted-fleet vehicles
 * for a date range and groups them by county. It then writes and prints one PDF per county and
 * passes a county-to-count map to generateTableInTextFile, which appends a text table to the batch
 * response. generateTableInTextFileForCountyDistribution formats a wider account-level table the
 * same way. The two PRISM methods build one letter from the first entry of the supplied vehicle
 * list, place it in a folder named for the current day and return its file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using System.Data;
using System.Text;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using System.IO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns a BatchResponse whose TotalRecords is the number of distinct counties found and
        /// whose SuccessRecords is the number of PDF files written. A failure is recorded on the
        /// response but is then rethrown, so the response is returned only on success.
        /// </summary>
        public BatchResponse generateCountyAppraiserReport(SessionContext context, DateTime fromDate, DateTime toDate)
        {
            BatchResponse batchResponse = new BatchResponse();
            logger.debug("Entering GenerateReport.generateCountyAppraiserReport()");
            string lFilePath = irpSettings.CountyAppraiserReportPath;

            // Each entry is one vehicle. Item1 is the county, trimmed and upper-cased; Item2 is
            // the USDOT number; Item3 is the business name; Item4 is the fleet expiry year; Item5
            // is the VIN; Item6 is the model year; Item7 is the plate. Rest holds the weight, the
            // make description, the plate class and the body style.
            List<Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>> lCountyAppraiserList = new List<Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>>();
            List<string> lRepotGenderated = new List<string>();
            // Serves as a set of distinct county names; only the keys are read, and the "Y" values
            // are never used.
            Dictionary<string, string> lCountyNameExist = new Dictionary<string, string>();
            // Maps each county to its vehicle count as text. Each county is added once because the
            // keys come from the distinct county list.
            Dictionary<string, string> detailForText = new Dictionary<string, string>();
            int lTotalCount = 0;
            int lSucessCount = 0;
            batchResponse.AddPara("FROM Date:", fromDate.ToString(Constants.DateFormat));
            batchResponse.AddPara("TO Date:", toDate.ToString(Constants.DateFormat));
            batchResponse.AddPara(" File Path:", lFilePath);
            try
            {
                // Creates the output folder on first use, so the export below has a place to
                // write.
                if (!Directory.Exists(irpSettings.CountyAppraiserReportPath))
                {
                    Directory.CreateDirectory(irpSettings.CountyAppraiserReportPath);
                }
                DataSet dsReportCommon = new DataSet();
                // The XSD defines the empty FleetInfo, ReportInfo and VehicleInfo tables that are
                // filled below and bound to the report.
                dsReportCommon.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable lDtFleetInfo = dsReportCommon.Tables["FleetInfo"];
                DataTable lDtReportInfo = dsReportCommon.Tables["ReportInfo"];
                // A single ReportInfo row is created here and then filled and added again for each
                // county after the dataset is cleared.
                DataRow lDr = lDtReportInfo.NewRow();
                DataTable lDtVehicleInfo = dsReportCommon.Tables["VehicleInfo"];
                // The two queries use the same date range and differ only by fleet type. Their
                // rows are merged into one list, and a plate class tells the two apart.
                var lDataSetFleetIrp = _supplementDao.getDataforCountyAppraiserReport(fromDate, toDate, Constants.CMV_FLEET_TYPES.IRP);
                var lDataSetFleetRestricted = _supplementDao.getDataforCountyAppraiserReport(fromDate, toDate, Constants.CMV_FLEET_TYPES.RESTRICTED);
                foreach (DataRow row in lDataSetFleetIrp.Tables[0].Rows)
                {
                    // For IRP rows, the make code is turned into its English description from the
                    // VEHMAKE code table. If the lookup comes back blank, the raw code is kept.
                    string ModelMakeDesc = string.Empty;
                    string lDataFromDb = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE",
                        row["MODEL_MAKE_IND"].ToString(), Constants.LanguagePreferences.ENGLISH);
                    if (StringUtil.isNotBlank(lDataFromDb))
                    {
                        ModelMakeDesc = lDataFromDb;
                    }
                    else
                    {
                        ModelMakeDesc = row["MODEL_MAKE_IND"].ToString();
                    }
                    var lPlateClass = "IRP";
                    lCountyAppraiserList.Add(new Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>(row["CNTY"].ToString().Trim().ToUpper(),
                        row["USDOT_NBR"].ToString(), row["BUS_NAME"].ToString().Trim(),
                        row["FL_EXP_CCYY"].ToString().Trim(), row["VIN_ID"].ToString().Trim(),
                        row["MODEL_CCYY"].ToString().Trim(), row["PLATE_NBR"].ToString().Trim(),
                        Tuple.Create<string, string, string, string>(row["KSWgt"].ToString().Trim(), ModelMakeDesc,
                         lPlateClass, row["BODY_STYLE_IND"].ToString().Trim())));
                    // Both loops use the same trimmed, upper-cased county value as the tuple's
                    // Item1, so the later filter by county matches exactly.
                    if (!lCountyNameExist.ContainsKey(row["CNTY"].ToString().Trim().ToUpper()))
                    {
                        lCountyNameExist.Add(row["CNTY"].ToString().Trim().ToUpper(), "Y");
                    }
                }
                foreach (DataRow row in lDataSetFleetRestricted.Tables[0].Rows)
                {
                    string ModelMakeInd = string.Empty;
                    // Restricted rows look up the make code through the DAO and use TableE as the
                    // description. When no code-table row exists, the raw code is kept.
                    CodeTableDto dto = _codeTableDao.getCodeTableCd("VEHMAKE", row["MODEL_MAKE_IND"].ToString());
                    if (dto != null)
                    {
                        ModelMakeInd = dto.TableE;
                    }
                    else
                    {
                        ModelMakeInd = row["MODEL_MAKE_IND"].ToString();
                    }
                    lCountyAppraiserList.Add(new Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>(row["CNTY"].ToString().Trim().ToUpper(),
                         row["USDOT_NBR"].ToString().Trim(), row["BUS_NAME"].ToString().Trim(),
                         row["FL_EXP_CCYY"].ToString().Trim(), row["VIN_ID"].ToString().Trim(),
                         row["MODEL_CCYY"].ToString().Trim(), row["PLATE_NBR"].ToString().Trim(),
                         Tuple.Create<string, string, string, string>(row["KSWgt"].ToString().Trim(), ModelMakeInd,
                         "CMV", row["BODY_STYLE_IND"].ToString().Trim())));
                    if (!lCountyNameExist.ContainsKey(row["CNTY"].ToString().Trim().ToUpper()))
                    {
                        lCountyNameExist.Add(row["CNTY"].ToString().Trim().ToUpper(), "Y");
                    }
                }

                // Sorting the distinct counties fixes the order in which files are produced and
                // the order of the names in the Info text.
                var lCountyNameList = lCountyNameExist.Keys.ToList<string>();
                lCountyNameList.Sort();
                lTotalCount = lCountyNameList.Count;
                // When neither query returns rows, no file is written, but the method still
                // reports success with zero records.
                if (lCountyAppraiserList.Count > 0 && lCountyNameExist.Count > 0)
                {
                    foreach (var county in lCountyNameList)
                    {

                        //County wise vehicle detail list
                        dsReportCommon.Clear();
                        // Both counters go up once per vehicle, so VehicleCount and NoBuses always
                        // hold the same number.
                        int lPowerUnitCount = 0;
                        int buscount = 0;

                        lDr["Header1"] = utilSettings.CMVReportHeader;
                        lDr["FromDate"] = fromDate.Date.ToString(Constants.DateFormat);
                        lDr["ToDate"] = toDate.Date.ToString(Constants.DateFormat);
                        string waterMarkText = "";
                        waterMarkText = irpSettings.WaterMarkTxt;
                        lDr["watermark"] = waterMarkText;
                        lDtReportInfo.Rows.Add(lDr);

                        string lVehicleBrandName = county;
                        // The name is the path, the county, "_County_", the date as MM.dd.yyyy and
                        // the time as HH.mm.ss.fff, which uses a 24-hour clock. For example,
                        // "ADAMS" becomes "ADAMS_County_" followed by the date and time.
                        string outputFileName = lFilePath + lVehicleBrandName + "_County_" + DateTime.Now.ToString("MM.dd.yyyy") + "_" + DateTime.Now.ToString("HH.mm.ss.fff");
                        // The name built above is passed with the PDF suffix and the user id to
                        // produce the final export path.
                        outputFileName = appUtil.getReportFileName(outputFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                        List<Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>> currentCountyRecords = new List<Tuple<string, string, string, string, string, string, string, Tuple<string, string, string, string>>>();
                        // Keeps only this county's vehicles, ordered by body style, before the
                        // weight re-sort below.
                        currentCountyRecords = lCountyAppraiserList.Where(x => x.Item1 == county).OrderBy(x => x.Rest.Item4).Select(y => y).ToList();
                        // OrderBy is a stable sort, so this re-sort by weight keeps body style as
                        // the tie-break. Weight is a string, so it is ordered by length first and
                        // then by text, which puts "9000" before "26000".
                        currentCountyRecords = currentCountyRecords.OrderBy(x => x.Rest.Item1.Length).ThenBy(x => x.Rest.Item1).ToList();

                        foreach (var item in currentCountyRecords)
                        {
                            DataRow dtvehileCol = lDtVehicleInfo.NewRow();
                            dtvehileCol["VehicleBrand"] = lVehicleBrandName;
                            dtvehileCol["UsdotNo"] = item.Item2;
                            dtvehileCol["ownerName"] = item.Item3;
                            dtvehileCol["RegDate"] = item.Item4;
                            dtvehileCol["VIN"] = item.Item5;
                            dtvehileCol["ModelYear"] = item.Item6;
                            dtvehileCol["PlateNo"] = item.Item7;
                            // Weights shorter than six characters are zero-padded on the left. For
                            // example, "9000" becomes "009000lb", and a seven-character weight is
                            // left unchanged.
                            dtvehileCol["WeightGrp"] = item.Rest.Item1.PadLeft(6, '0') + "lb";
                            dtvehileCol["VehMake"] = item.Rest.Item2;
                            dtvehileCol["PlateClass"] = item.Rest.Item3;
                            lDtVehicleInfo.Rows.Add(dtvehileCol);
                            lPowerUnitCount = lPowerUnitCount + 1;
                            buscount = buscount + 1;
                        }
                        DataRow drFleetInfo = lDtFleetInfo.NewRow();
                        drFleetInfo["VehicleCount"] = lPowerUnitCount;
                        drFleetInfo["NoBuses"] = buscount;
                        lDtFleetInfo.Rows.Add(drFleetInfo);
                        // Collects the per-county total for the text table that is appended once
                        // every county is done.
                        detailForText.Add(lVehicleBrandName, lPowerUnitCount.ToString());
                        // Exports the filled dataset as a PDF, sends that file to printReport and
                        // records its name. The number of recorded names becomes SuccessRecords.
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CountyAppraiser, dsReportCommon, string.Empty, string.Empty, outputFileName, false, ExportFormatType.PortableDocFormat);
                        printReport(outputFileName, AppResources.lblCountyAppraiser, context);
                        lRepotGenderated.Add(outputFileName);
                    }
                }
                // Lists every distinct county, even when the earlier check skipped generation.
                batchResponse.Info.Append(" Reports generated for County: " + string.Join(@",", lCountyNameList.ToArray()));
                lSucessCount = lRepotGenderated.Count;
                // Display details in Batch Table
                generateTableInTextFile(batchResponse, detailForText);
                batchResponse.SuccessFlag = true;
                batchResponse.TotalRecords = lTotalCount;
                batchResponse.SuccessRecords = lSucessCount;
            }
            catch (Exception e)
            {
                // The response is updated and the error logged before rethrowing. The caller gets
                // the wrapped exception, with the original as its inner exception, instead of this
                // response.
                batchResponse.SuccessFlag = false;
                batchResponse.Info.Append("Exception occured at GenerateReportReport.generateCountyAppraiserReport() : " + e.Message);
                batchResponse.InsertException(e);
                logger.fatal("Exception in GenerateReport.generateCountyAppraiserReport():" + e);
                throw new Exception("Exception in GenerateReport.generateCountyAppraiserReport():" + e.Message, e);
            }

            logger.debug("Exiting GenerateReport.generateCountyAppraiserReport()");
            return batchResponse;
        }
        /// <summary>
        /// Appends a county summary to the response's Info text. The summary has a 74-dash border,
        /// a centred title, column headings centred in widths 12 and 23, and one line per
        /// dictionary entry.
        /// </summary>
        public void generateTableInTextFile(BatchResponse batchResponse, Dictionary<string, string> detailForCounty)
        {
            StringBuilder border = new StringBuilder();
            int borderLength = 74;
            string lBorder = border.Append('-', borderLength).ToString();
            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(lBorder);
            // The title is centred in 74 characters so that it matches the border width.
            batchResponse.Info.AppendLine(StringUtil.center("County Details", 74));
            batchResponse.Info.AppendLine(lBorder);
            batchResponse.Info.AppendLine(StringUtil.center("COUNTY", 12)
                + StringUtil.center("TOTAL POWER UNIT", 23));
            batchResponse.Info.AppendLine(StringUtil.center("____________"
                , 12) + StringUtil.center("_________"
                , 23));

            // Each line joins the county, a blank field of width 4 and the count, all formatted by
            // StringUtil.leftPad with widths 12, 4 and 7. The rows follow the dictionary's
            // enumeration order.
            foreach (KeyValuePair<string, string> entry in detailForCounty)
            {
                string county = StringUtil.leftPad(entry.Key.ToString(), 12)
               + StringUtil.leftPad(string.Empty, 4)
               + StringUtil.leftPad(entry.Value, 7);
                batchResponse.Info.AppendLine(county);
            }
        }
        /// <summary>
        /// Appends an account table to Info with a 136-dash border. The key supplies account, fleet
        /// number, expiry year, expiry month and supplement number. The value supplies fleet type,
        /// county name and preferred office location.
        /// </summary>
        public void generateTableInTextFileForCountyDistribution(BatchResponse batchResponse, Dictionary<Tuple<string, string, string, string, string>, Tuple<string, string, string>> detailForText)
        {
            StringBuilder border = new StringBuilder();
            int borderLength = 136;
            string lBorder = border.Append('-', borderLength).ToString();
            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(lBorder);
            batchResponse.Info.AppendLine(StringUtil.center("Account Details", 136));
            batchResponse.Info.AppendLine(lBorder);
            // The heading widths add up to 140, and the underline widths below add up to 137.
            // These are fixed widths that sit beside the data padding in the rows.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO."
                , 14)
                + StringUtil.center("FLEET NO.", 12)
                + StringUtil.center("FL EXP YEAR", 14)
                + StringUtil.center("FL EXP MONTH", 15)
                + StringUtil.center("SUPPLEMENT NO. ", 17)
                + StringUtil.center("CMV FLEET TYPE", 17)
                + StringUtil.center("COUNTY NAME", 18)
                + StringUtil.center("PREFERRED OFFICE LOCATION", 33));
            batchResponse.Info.AppendLine(StringUtil.center("___________"
                , 14)
                + StringUtil.center("_________", 12)
                + StringUtil.center("___________", 14)
                + StringUtil.center("____________", 15)
                + StringUtil.center("_________________ ", 17)
                + StringUtil.center("_________________", 17)
                + StringUtil.center(" __________________", 18)
                + StringUtil.center("________________________", 30));
            foreach (KeyValuePair<Tuple<string, string, string, string, string>, Tuple<string, string, string>> entry in detailForText)
            {
                Tuple<string, string, string, string, string> counties = entry.Key;
                Tuple<string, string, string> countySupplement = entry.Value;
                // Every field is passed through StringUtil.leftPad with a fixed width, and blank
                // fields of widths 4 to 8 separate the columns.
                string county = StringUtil.leftPad(counties.Item1.ToString(), 10)
                + StringUtil.leftPad(string.Empty, 4)
                + StringUtil.leftPad(counties.Item2, 7)
                + StringUtil.leftPad(string.Empty, 4)
                + StringUtil.leftPad((counties.Item3).ToString(), 8)
                + StringUtil.leftPad(string.Empty, 6)
                + StringUtil.leftPad((counties.Item4).ToString(), 7)
                + StringUtil.leftPad(string.Empty, 8)
                + StringUtil.leftPad((counties.Item5).ToString(), 9)
                + StringUtil.leftPad(string.Empty, 7)
                + StringUtil.leftPad(countySupplement.Item1 == Constants.CMV_FLEET_TYPES.IRP ? "IRP" : "CMV", 15)
                + StringUtil.leftPad(string.Empty, 7)
                + StringUtil.leftPad(countySupplement.Item2.ToString(), 15) + StringUtil.leftPad(string.Empty, 4)
                + StringUtil.leftPad(countySupplement.Item3.ToString(), 15)
                + StringUtil.leftPad(string.Empty, 4);
                batchResponse.Info.AppendLine(county);
            }
            // Two blank lines close the table, setting off any text that is appended after it.
            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(string.Empty);
        }
        /// <summary>
        /// Builds the final out-of-service letter for one account and returns the PDF path.
        /// Account, USDOT and fleet data come only from the first list entry. An empty list
        /// therefore fails at the first index, and the catch wraps that error.
        /// </summary>
        public string generateprismoosfinal(List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos, DateTime rundt, string eleDelType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateprismoosfinal() ");
            string outputFileName = "";
            DataSet dsReportCommon = new DataSet();
            dsReportCommon.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            try
            {
                // Files go into a folder named for the current day in MM-dd-yyyy form, which is
                // created when missing.
                outputFileName = Constants.ReportFolderPath.IRP.PrismSuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!Directory.Exists(outputFileName))
                {
                    Directory.CreateDirectory(outputFileName);
                }
                // The name joins the account number, the USDOT number and a time stamp down to
                // milliseconds. For example, account 123 with USDOT 456 gives
                // "IRP_PrismSuspension_123_456_" followed by the date and time.
                string outputFileNamePath = outputFileName + "IRP_PrismSuspension_" + mcsIrPrismSuspVehDtos[0].AccountNo.ToString() + "_" + mcsIrPrismSuspVehDtos[0].UsdotNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                outputFileName = appUtil.getReportFileName(outputFileNamePath, ".pdf", context.UserId);

                // The account number is turned into a client number, which is used to load the
                // client record that supplies the address and the client number shown on the
                // letter.
                int can = _accountDao.getCan(mcsIrPrismSuspVehDtos[0].AccountNo);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);

                // The registrant name printed on the letter comes from the fleet record rather
                // than from the client record.
                FleetDto fleetDto = _iFleetQueryService.getFleet(mcsIrPrismSuspVehDtos[0].AccountNo, mcsIrPrismSuspVehDtos[0].FleetNbr, mcsIrPrismSuspVehDtos[0].FltExpYear, mcsIrPrismSuspVehDtos[0].FltExpMonth);
                var buzz = fleetDto.RegistrantName;
                var listEntClientAddDto = entClientDto.getAddress();
                List<EntClientAddressDto> currentAddressDto = new List<EntClientAddressDto>();
                // A mailing address of type "M" is preferred, and physical addresses of type "P"
                // are used only when no mailing address exists. If neither exists, indexing the
                // first entry below throws.
                currentAddressDto = listEntClientAddDto.Where(a => a.addrType.Equals("M")).ToList();
                if (currentAddressDto.Count == 0)
                    currentAddressDto = listEntClientAddDto.Where(a => a.addrType.Equals("P")).ToList();

                DataTable dtAccountInfo = dsReportCommon.Tables["AccountInfo"];
                DataTable dtReportInfo = dsReportCommon.Tables["ReportInfo"];
                DataRow lDrReportInf = dtReportInfo.NewRow();
                lDrReportInf["Header1"] = utilSettings.CMVReportHeader;
                string waterMarkText = "";
                string lAttntoMgs = string.Empty;
                waterMarkText = irpSettings.WaterMarkTxt;
                lDrReportInf["watermark"] = waterMarkText;
                dtReportInfo.Rows.Add(lDrReportInf);

                DataRow drAccWiseInfo = dtAccountInfo.NewRow();
                // The row is added to the table before its fields are set. Because the table holds
                // the row object itself, the values set below still reach the report.
                dtAccountInfo.Rows.Add(drAccWiseInfo);
                // An attention line is shown only when the chosen address has a non-blank AttnTo.
                // Otherwise DBAName stays empty.
                if (StringUtil.isNotBlank(currentAddressDto[0].AttnTo))
                {
                    lAttntoMgs = AppResources.lblAttn + currentAddressDto[0].AttnTo;
                }

                drAccWiseInfo["Name1"] = buzz;
                drAccWiseInfo["DBAName"] = lAttntoMgs;
                drAccWiseInfo["AccountInfoCan"] = entClientDto.can;
                // The USDOT number is zero-padded to nine characters. For example, "12345" becomes
                // "000012345".
                drAccWiseInfo["UsDot"] = mcsIrPrismSuspVehDtos[0].UsdotNo.ToString().PadLeft(9, '0');
                drAccWiseInfo["MailingAddr1"] = currentAddressDto[0].addrlineOne;
                drAccWiseInfo["MailingAddr2"] = currentAddressDto[0].city + " " + currentAddressDto[0].juris + " " + currentAddressDto[0].zip;
                // The OwnerName column carries the run date rather than a name.
                drAccWiseInfo["OwnerName"] = StringUtil.DateToString(rundt.Date);

                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismOOSFinalLetter, dsReportCommon, string.Empty, string.Empty, outputFileName, false, ExportFormatType.PortableDocFormat);
                var lCdLocations = _cdLocationDao.getCdLocationDto(utilSettings.PrintLocation);
                var lPrinterName = string.Empty;
                // The letter is sent to the print location's printer only when the delivery type
                // is "P", compared without regard to case. The path is returned in every case.
                if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport(string.Empty, string.Empty, eleDelType, string.Empty, lCdLocations.PrinterName, out lPrinterName, context);
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateprismoosfinal()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateprismoosfinal()" + e.Message, e);
            }
            finally { }
            return outputFileName;
        }
        /// <summary>
        /// Builds the suspension letter for one account as a rich-text export and returns its path.
        /// The path uses the same folder and name pattern as generateprismoosfinal, and only the
        /// first list entry is read.
        /// </summary>
        public string generateprismSuspension(List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos, PrismSuspensionSearchVo model, string userId)
        {
            logger.debug("Entering GenerateReport.generateprismSuspension() ");
            string outputFileName = "";
            DataSet dsReportCommon = new DataSet();
            dsReportCommon.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            try
            {
                outputFileName = Constants.ReportFolderPath.IRP.PrismSuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!Directory.Exists(outputFileName))
                {
                    Directory.CreateDirectory(outputFileName);
                }
                string outputFileNamePath = outputFileName + "IRP_PrismSuspension_" + mcsIrPrismSuspVehDtos[0].AccountNo.ToString() + "_" + mcsIrPrismSuspVehDtos[0].UsdotNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                outputFileName = appUtil.getReportFileName(outputFileNamePath, ".pdf", userId);
                int can = _accountDao.getCan(mcsIrPrismSuspVehDtos[0].AccountNo);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                // The comment record named by the first entry's CommentNbr supplies the letter's
                // body text.
                CommentDto commentDto = _iCommentQueryService.getMcsCommentDto(mcsIrPrismSuspVehDtos[0].CommentNbr);

                DataTable dtAccountInfo = dsReportCommon.Tables["AccountInfo"];
                DataTable dtReportInfo = dsReportCommon.Tables["ReportInfo"];
                DataRow lDrReportInf = dtReportInfo.NewRow();
                string waterMarkText = "";
                waterMarkText = irpSettings.WaterMarkTxt;
                lDrReportInf["watermark"] = waterMarkText;
                dtReportInfo.Rows.Add(lDrReportInf);

                DataRow dataWiseInfo = dtAccountInfo.NewRow();
                dataWiseInfo["Name1"] = entClientDto.bussClient.BussName;
                // The numeric format gives nine digits with leading zeros, so 12345 becomes
                // "000012345".
                dataWiseInfo["UsDot"] = entClientDto.usdotNo.ToString("000000000");
                // The address comes from the search model, not from the client record. It has the
                // street, a line break, then city, jurisdiction and a zip code converted for that
                // jurisdiction.
                dataWiseInfo["MailingAddr1"] = model.street + "\n" + model.city + " " + model.jur + "  " + appUtil.convertZipCode(model.zipCode, model.jur);
                // Name2 gets the comment text when it is not blank after trimming. Otherwise it
                // gets an empty string.
                dataWiseInfo["Name2"] = (commentDto.CommentTxt.Trim() != "") ? commentDto.CommentTxt : "";
                dtAccountInfo.Rows.Add(dataWiseInfo);
                // Unlike the final letter, this export uses RichText format, passes true for the
                // flag and passes the dataset a second time.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismOOSFinalLetter, dsReportCommon, string.Empty, string.Empty, outputFileName, true, ExportFormatType.RichText, dsReportCommon);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateprismSuspension()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateprismSuspension()" + e.Message, e);
            }
            finally { }
            return outputFileName;
        }
    }
}
