/*
 * Builds three report files for fleet registrations and returns the path of each. The GVW fee
 * method lays out an Excel sheet row by row through one ExcelFileUtility, with a heading block,
 * one row per fee record from the "FeesInfoProd" table and a totals row, then saves it. The
 * shipping document method gathers fleet, supplement, address, vehicle and registrant data from
 * DAOs and query services. It fills the tables of a DataSet read from CrystalReport.xsd, exports
 * the result as a PDF and prints it. The address label method fills the same schema's AccountInfo
 * and FleetInfo tables, one row pair per fleet, and exports a PDF. Failures inside each method's
 * try block are logged as fatal and rethrown wrapped in a new Exception.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using NPOI.SS.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Description: IUY Reports
    /// </summary>

    public partial class GenerateReport
    {
        /// <summary> This method will generate Excel file for the Audit Report for GVW Sticker
        /// DataTable will be populated by the users input </summary>
        /// <param name="ds">DataSet with  data required for the report</param>
        /// <param name="FromDt">From date</param>
        /// <param name="ToDt">To Date</param>
        /// <param name="userId">User Id</param>

        /// <returns>File Name for Excel File which has been generated.</returns>
        public string generateExcelGVWFeeReport(DataSet ds, DateTime FromDt, DateTime ToDt, string userId)
        {
            // The file path is fixed before any cell is written and returned after saveFile.
            // rownum tracks the current sheet row, and each section moves it forward before the
            // next section writes.
            logger.debug("Entering GenerateReport.generateExcelGVWFeeReport()");
            AppErrors appErrors = new AppErrors();
            string path = Constants.ReportFolderPath.IRP.GVWFeeReportPath;
            string filepath = string.Empty;
            // The date part and the 24-hour time with milliseconds make the name;
            // appUtil.getReportFileName then adds the suffix and the user id.
            string sFilenameWithPath = path + "GVW_Fee_Report" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // Only the empty string is tested, so a null userId is passed on as null.
            filepath = appUtil.getReportFileName(sFilenameWithPath, Constants.CredentialFileSuffix.XLS, userId == string.Empty ? "" : userId);

            //create excel file with sheet and header
            string t1 = string.Empty;
            // The utility is built and its sheet initialised before any column width, drawing or
            // cell call below.
            ExcelFileUtility excelFormat = new ExcelFileUtility(AppResources.hdrSuppKeyedByUser);
            excelFormat.InitializeSheet(AppResources.hdrGVWFeeReportHeader, true);

            BaseExcelFileUtility.CustomCellFormat cellHeaderFormatAlighLeft = new BaseExcelFileUtility.CustomCellFormat();
            cellHeaderFormatAlighLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
            cellHeaderFormatAlighLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat cellHeaderFormatAlighRight = new BaseExcelFileUtility.CustomCellFormat();
            cellHeaderFormatAlighRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
            cellHeaderFormatAlighRight.VAlignment = BaseExcelFileUtility.VAlign.Center;

            // This is the only format that also sets the TEXT data format. It styles the merged
            // title rows and the total vehicles label.
            BaseExcelFileUtility.CustomCellFormat cellFormatAlighCenter = new BaseExcelFileUtility.CustomCellFormat();
            cellFormatAlighCenter.HAlignment = BaseExcelFileUtility.HAlign.Center;
            cellFormatAlighCenter.VAlignment = BaseExcelFileUtility.VAlign.Center;
            cellFormatAlighCenter.DataFormat = BaseExcelFileUtility.CellDataFormat.TEXT;

            // tmText (bold, 10) is for labels, tmNumber (plain, 10) for values and tmHeader (bold,
            // 11) for the merged titles.
            BaseExcelFileUtility.CustomFont tmText = new BaseExcelFileUtility.CustomFont();
            tmText.Bold = true;
            tmText.FontName = "Arial";
            tmText.FontSize = 10;

            BaseExcelFileUtility.CustomFont tmNumber = new BaseExcelFileUtility.CustomFont();
            tmNumber.Bold = false;
            tmNumber.FontName = "Arial";
            tmNumber.FontSize = 10;

            BaseExcelFileUtility.CustomFont tmHeader = new BaseExcelFileUtility.CustomFont();
            tmHeader.Bold = true;
            tmHeader.FontName = "Arial";
            tmHeader.FontSize = 11;

            // Columns 1 to 3 hold the fee, GVW and vehicle count columns written further down.
            excelFormat.setColumnWidth(1, 20);
            excelFormat.setColumnWidth(2, 20);
            excelFormat.setColumnWidth(3, 30);
            #region Add Background to Report
            excelFormat.createPatriarch();
            #endregion

            int rownum = 1;

            // setCellValue and setCellStyle take no coordinates, so each of them acts on the cell
            // picked by the getCell just before it.
            excelFormat.getCell(rownum, 3);
            excelFormat.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            excelFormat.getCell(rownum, 4);
            excelFormat.setCellValue(StringUtil.DateToString(DateTime.Now));
            excelFormat.setCellStyle(tmNumber, cellHeaderFormatAlighLeft, true);
            // Adding two leaves one blank row between the run date and the titles.
            rownum += 2;


            excelFormat.getCell(rownum, 0);
            excelFormat.setCellValue(AppResources.lblsynevel);

            // The title cell is merged across columns 0 to 4 and the merged range is styled. The
            // current cell is then styled again.
            CellRangeAddress cellMergeHdr = excelFormat.mergeCell(rownum, 0, rownum, 4);
            excelFormat.setCellStyleToMergedCell(cellMergeHdr, tmHeader, cellFormatAlighCenter, true);
            excelFormat.setCellStyle(tmHeader, cellHeaderFormatAlighRight, true);
            rownum++;

            // An extra subtitle row is written in demo mode or when the base jurisdiction matches
            // one of the listed codes, ignoring case. When it is written, every later row moves
            // down by one.
            if ((Constants.IsDemo) || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
            {
                excelFormat.getCell(rownum, 0);
                excelFormat.setCellValue(AppResources.lblSubTitle);

                CellRangeAddress cellMergeHdr1 = excelFormat.mergeCell(rownum, 0, rownum, 4);
                excelFormat.setCellStyleToMergedCell(cellMergeHdr1, tmHeader, cellFormatAlighCenter, true);
                excelFormat.setCellStyle(tmHeader, cellHeaderFormatAlighRight, true);
                rownum++;
            }

            excelFormat.getCell(rownum, 0);
            excelFormat.setCellValue(AppResources.hdrGVWFeeReportHeader.ToUpper());

            // The report title is merged across columns 0 to 3 only, one column narrower than the
            // rows above it.
            CellRangeAddress cellMergeHdr12 = excelFormat.mergeCell(rownum, 0, rownum, 3);
            excelFormat.setCellStyleToMergedCell(cellMergeHdr12, tmHeader, cellFormatAlighCenter, true);
            rownum++;

            excelFormat.getCell(rownum, 0);
            // The date range comes out as "From: " and "To: " followed by each date as formatted
            // by StringUtil.DateToString.
            excelFormat.setCellValue("From: " + StringUtil.DateToString(FromDt) + " To: " + StringUtil.DateToString(ToDt));
            CellRangeAddress cellMergeHdr2 = excelFormat.mergeCell(rownum, 0, rownum, 3);
            excelFormat.setCellStyleToMergedCell(cellMergeHdr2, tmHeader, cellFormatAlighCenter, true);

            rownum += 2;



            // Column headings go in columns 1 to 3. Column 0 is left free here and takes the
            // totals label later.
            excelFormat.getCell(rownum, 1);
            excelFormat.setCellValue(AppResources.lblTotalFees);
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            excelFormat.getCell(rownum, 2);
            excelFormat.setCellValue(AppResources.lblGvw);
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            excelFormat.getCell(rownum, 3);
            excelFormat.setCellValue(AppResources.lblTotalNoOfVehicles);
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            rownum++;

            // amteTot sums CountyFee over the data rows. noVehTotal takes the text of the last
            // row's AmtPaid column. int1 counts the rows seen so far so the loop can spot the last
            // one.
            decimal amteTot = 0.0M;
            string noVehTotal = string.Empty;
            var int1 = 0;
            try
            {
                // The loop runs only when the table has more than one row, because the last row is
                // read as a totals row. With zero or one row, nothing is written and the totals
                // stay 0 and empty. A missing table gives null from the Tables indexer, so the
                // Rows access throws and the catch below rethrows it.
                if (ds.Tables["FeesInfoProd"].Rows.Count > 1)
                {
                    foreach (DataRow Row in ds.Tables["FeesInfoProd"].Rows)
                    {
                        int1++;

                        // Example: with 4 rows, rows 1 to 3 become sheet rows. Row 4 supplies only
                        // its AmtPaid string as the vehicle total, and its other columns are never
                        // read.
                        if (ds.Tables["FeesInfoProd"].Rows.Count == int1)
                        {
                            noVehTotal = Row.Field<string>("AmtPaid");
                        }
                        else
                        {
                            excelFormat.getCell(rownum, 1);
                            // Field<decimal> throws on DBNull, and the two Field<string> reads
                            // throw if their columns are not strings. The fee is written as "$"
                            // plus the decimal in the current culture's format, keeping its scale,
                            // so 125.50 gives "$125.50".
                            excelFormat.setCellValue("$" + Row.Field<decimal>("CountyFee").ToString());
                            excelFormat.setCellStyle(tmNumber, cellHeaderFormatAlighRight, true);

                            excelFormat.getCell(rownum, 2);
                            excelFormat.setCellValue(Row.Field<string>("TotalCrAmtUSD"));
                            excelFormat.setCellStyle(null, null, false);

                            excelFormat.getCell(rownum, 3);
                            excelFormat.setCellValue(Row.Field<string>("NoOfVehicles"));
                            excelFormat.setCellStyle(null, null, false);

                            rownum++;

                            amteTot += Row.Field<decimal>("CountyFee");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the fee loop is inside this try. Errors from the heading, the totals or
                // saving are not wrapped.
                logger.fatal("Exception in GenerateReport.generateExcelGVWFeeReport()" + ex.Message, ex);
                throw new Exception("Exception in GenerateReport.generateExcelGVWFeeReport()" + ex.Message, ex);
            }

            // Adding two leaves one blank row between the last fee row and the totals row.
            rownum += 2;

            excelFormat.getCell(rownum, 0);
            excelFormat.setCellValue(AppResources.lblTotalFeesColon);
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            excelFormat.getCell(rownum, 1);
            // A total of zero or less leaves the cell blank, so a report with no data rows shows
            // no "$0".
            if (amteTot > 0)
                excelFormat.setCellValue("$" + amteTot.ToString());
            else
                excelFormat.setCellValue(string.Empty);

            excelFormat.setCellStyle(null, null, false);


            excelFormat.getCell(rownum, 2);
            excelFormat.setCellValue(AppResources.lblTotalVehiclesColon);
            excelFormat.setCellStyle(tmText, cellFormatAlighCenter, true);

            excelFormat.getCell(rownum, 3);
            // The vehicle total is written exactly as the last row's AmtPaid text, and it is empty
            // when the loop did not run.
            excelFormat.setCellValue(noVehTotal);
            excelFormat.setCellStyle(tmText, cellHeaderFormatAlighRight, true);

            excelFormat.saveFile(filepath);

            logger.debug("Ending GenerateReport.generateExcelGVWFeeReport()");
            return filepath;
        }

        public string generateShippingDocument(int can, short flNo, short fltExpYr, short flExpMm, short supNo, List<int> vehicleIDRequested, bool isBlankShipping, SessionContext context)
        {

            // The method returns the PDF path, or "" when no supplement is found, no vehicle
            // records remain after filtering, or no plate row qualifies.
            logger.debug("Entering GenerateReport.generateShippingDocument() ");

            string itemFilePath = "";
            string sFilenameWithPath = "";
            string filepath = "";

            DateTime dtEffDate = DateTime.MinValue;

            // The shipping folder is created before the try, so a failure here is not wrapped or
            // logged by the catch below.
            if (System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.ShippingDocument) == false)
            {
                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.ShippingDocument);
            }
            try
            {
                string DBAName = "", sRegName = "";
                FleetDao fltDao = _fleetDao;
                // When no fleet is found, the DBA and registrant name stay empty and the vehicle
                // and registrant lists are never fetched. vehSuppDtoList then stays null, the
                // check further down fails and the method returns "".
                FleetDto fltDto = fltDao.getShippingDocData(can, flNo, fltExpYr, flExpMm);

                if (fltDto != null)
                {
                    DBAName = fltDto.DBA;
                    sRegName = fltDto.RegistrantName;
                    dtEffDate = fltDto.getFltEffDate();
                }

                SupplementDao suppDao = _supplementDao;
                SupplementDto spDto = suppDao.getSupplementForShippingDoc(can, flNo, fltExpYr, supNo);
                // A missing supplement ends the method at once with "", which also skips the
                // closing debug log.
                if (spDto == null)
                {
                    return "";
                }
                if (spDto != null)
                {

                    string addrType = "S";

                    AddressDto addr = null;
                    // The mailing address is tried from three sources in turn: the address DAO
                    // with class "OM", then the query service with "M", then with "P". The first
                    // non-null result wins. If all three are null, the mailing lines stay empty.
                    addr = _addressDao.getAddress(can, "OM", "I", flNo, fltExpYr);
                    if (addr == null)
                    {
                        string addrClassCd = "M";
                        addr = _iAddressQueryService.getAddress(can, addrClassCd, "I", flNo, fltExpYr);
                        if (addr == null)
                        {
                            string addrClassCd1 = "P";
                            addr = _iAddressQueryService.getAddress(can, addrClassCd1, "I", flNo, fltExpYr);
                        }

                    }
                    string line1 = "", addrLine1 = "", addrLine3 = "", city = "", juris = "", zipcode = "";

                    RegistrantDto[] regDtoList = null;
                    VehicleSupplementDto[] vehSuppDtoList = null;
                    if (spDto != null)
                    {
                        if (fltDto != null)
                        {
                            // These calls read fleet number, year and month from fltDto, so they
                            // run only when getShippingDocData finds a fleet.
                            vehSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetails(can, fltDto.getFleetNbr(), fltDto.getFltExpYear(), fltDto.getFltExpMonth(), spDto.getSuppNbr());
                            regDtoList = _registrantDao.getRegDetails(can, fltDto.getFleetNbr(), fltDto.getFltExpYear(), fltDto.getFltExpMonth(), spDto.getSuppNbr());
                        }
                        // Records whose SrvcTypeInd matches any of the three listed codes,
                        // ignoring case, are dropped. The null-conditional keeps a null list null.
                        vehSuppDtoList = vehSuppDtoList?.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "VCF", "AFF", "AXF")).ToArray();
                        DataSet dataSet = new DataSet();
                        // A file name is built and the data set filled only when at least one
                        // record remains. Otherwise filepath stays "".
                        if (vehSuppDtoList!=null && vehSuppDtoList.ToList().Count != 0)
                        {
                            itemFilePath =  Constants.ReportFolderPath.IRP.ShippingDocument;
                            // The timestamp goes down to seconds as
                            // month.day.year.hour.minute.second, so two calls in the same second
                            // get the same base name before getReportFileName is applied.
                            sFilenameWithPath = "Shipping_Document" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf";
                            // A null session user id is passed on as "".
                            filepath =appUtil.getReportFileName(itemFilePath.Trim() + sFilenameWithPath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

                            if (addr != null)
                            {
                                line1 = addr.Line1;
                                city = addr.CityDesc;
                                juris = addr.JUR;
                                zipcode = appUtil.convertZipCode(addr.ZIP, juris);
                                CdJurDto jurisdDto = _iCdJurQueryService.getJurisDtoByJurisCode(juris.Trim());
                                string Juri = (jurisdDto != null ? jurisdDto.JurName.Trim() + "  " : string.Empty);

                                // The third line joins city, jurisdiction and ZIP with one space
                                // and then two, e.g. "Springfield XX  12345".
                                city = city + " " + juris + "  " + zipcode;

                                // Line2 must not be null here, because Trim is called on it. With
                                // a non-blank Line2 the three lines are Line1, Line2 and the city
                                // line. Otherwise the city line moves up to second place and the
                                // third line is blank.
                                if (addr.Line2.Trim().Length != 0)
                                {
                                    addrLine1 = addr.Line2;
                                }
                                else
                                {
                                    addrLine1 = city;
                                    city = "";
                                }
                            }
                            int ElnenorPhTBulkCstShippGetRSItem1 = 0;

                            // The schema must define the ReportInfo, AccountInfo, UserInfo,
                            // FleetInfo and VehicleInfo tables. For a missing one the indexer
                            // gives null and its NewRow call throws.
                            dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));


                            DataTable Header = dataSet.Tables["ReportInfo"];
                            DataRow HeaderRow = Header.NewRow();

                            DataTable AccountInfo = dataSet.Tables["AccountInfo"];
                            DataRow AccountInfoRow = AccountInfo.NewRow();

                            DataTable UserInfo = dataSet.Tables["UserInfo"];
                            DataRow UserInfoRow = UserInfo.NewRow();

                            DataTable FleetInfo = dataSet.Tables["FleetInfo"];
                            DataRow FleetInfoRow = FleetInfo.NewRow();

                            DataTable VehicleInfo = dataSet.Tables["VehicleInfo"];

                            HeaderRow["Header1"] = "STATE VEHICLE REGISTRY";
                            HeaderRow["Header2"] = "MOTOR CARRIER SERVICES";

                            HeaderRow["RunDate"] = StringUtil.DateToString(System.DateTime.Now.Date);
                            Header.Rows.Add(HeaderRow);

                            AccountInfoRow["DBAName"] = DBAName;
                            AccountInfoRow["MailingAddr1"] = line1;
                            AccountInfoRow["MailingAddr2"] = addrLine1;
                            AccountInfoRow["MailingAddr3"] = city;
                            AccountInfoRow["AccountInfoCan"] = can.ToString().Trim();
                            AccountInfo.Rows.Add(AccountInfoRow);
                            // The user name printed is the supplement's last-update user, not the
                            // session user.
                            UserInfoRow["UserName"] = spDto.getLastUpdUserId();
                            UserInfo.Rows.Add(UserInfoRow);

                            // If this list holds any entry, the test below fails for every
                            // vehicle. The counter then stays 0 and the method returns "" without
                            // exporting.
                            List<PhxRegFailDto> phxRegFailDtoList = _phxRegFailDao.getPhxRegFailDtoListForShipping(can, flNo, fltExpYr, flExpMm, supNo);

                            for (int v = 0; v < vehSuppDtoList.Length; v++)
                            {
                                VehicleSupplementDto suppDto1 = null;

                                // Vehicles whose SrvcTypeInd is DEV or VCT get no row.
                                if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[v].SrvcTypeInd, "DEV", "VCT") == false
                                    && phxRegFailDtoList.Count == 0)
                                {


                                    // The vehicle's previous supplement record is looked up. If
                                    // there is none, AFT records try again under the transfer-from
                                    // account, fleet, year, month and supplement, and AXT records
                                    // use the AXV lookup. Other types keep null.
                                    suppDto1 = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehSuppDtoList[v].AccountNo, vehSuppDtoList[v].FleetNo, vehSuppDtoList[v].FltExpYr,
                                       vehSuppDtoList[v].FltExpM, vehSuppDtoList[v].VehID, vehSuppDtoList[v].SuppNo);
                                    if (suppDto1 == null)
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[v].SrvcTypeInd, "AFT"))
                                        {
                                            suppDto1 = suppDto1 = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehSuppDtoList[v].TfrFrmAcNbr, vehSuppDtoList[v].TfrFrmFleetNbr, vehSuppDtoList[v].TfrFrmFleetCcYy,
                                              vehSuppDtoList[v].TfrFrmFleetMm, vehSuppDtoList[v].VehID, vehSuppDtoList[v].TfrFrmSupNbr);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(vehSuppDtoList[v].SrvcTypeInd, "AXT"))
                                        {
                                            suppDto1 = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(vehSuppDtoList[v].AccountNo, vehSuppDtoList[v].FleetNo, vehSuppDtoList[v].FltExpYr, vehSuppDtoList[v].FltExpM,
                                           vehSuppDtoList[v].SuppNo, vehSuppDtoList[v].VehID, vehSuppDtoList[v].SrvcTransId);
                                        }

                                    }



                                    RegistrantDto regDto1 = _iVehicleQueryService.fetchRegistrantDetails(vehSuppDtoList[v].RegId);
                                    // A row needs a current registrant whose plate number text is
                                    // not empty.
                                    if (regDto1 != null && regDto1.getPlateNbr().ToString() != string.Empty)
                                    {
                                        // With a previous record, a row is added only when the
                                        // previous registrant exists and its plate differs from
                                        // the current one, e.g. "A1" to "B2" adds a row, while
                                        // "A1" to "A1" adds none. With no previous record, a row
                                        // is always added.
                                        if (suppDto1 != null)
                                        {
                                            RegistrantDto prevRegDto1 =
                                                _iVehicleQueryService.fetchRegistrantDetails(suppDto1.RegId);

                                            if (prevRegDto1 != null)
                                            {
                                                //# Plt to Another Plt
                                                if (!prevRegDto1.PlateNbr.Equals(regDto1.PlateNbr))
                                                {
                                                    DataRow VehicleInfoRow = VehicleInfo.NewRow();
                                                    VehicleInfoRow["PlateClass"] = "Prorate";

                                                    VehicleInfoRow["PlateNo"] = regDto1.getPlateNbr().ToString();

                                                    VehicleInfo.Rows.Add(VehicleInfoRow);
                                                    // The counter goes up once for each row added, so it
                                                    // always equals the number of VehicleInfo rows.
                                                    ElnenorPhTBulkCstShippGetRSItem1++;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            DataRow VehicleInfoRow = VehicleInfo.NewRow();
                                            VehicleInfoRow["PlateClass"] = "Prorate";

                                            VehicleInfoRow["PlateNo"] = regDto1.getPlateNbr().ToString();

                                            VehicleInfo.Rows.Add(VehicleInfoRow);
                                            ElnenorPhTBulkCstShippGetRSItem1++;
                                        }
                                    }
                                }
                            }

                            FleetInfoRow["RegName"] = sRegName;
                            // The fleet number is padded to three digits, so 7 gives "007".
                            // FleetExpDt holds only the year.
                            FleetInfoRow["FleetNo"] = flNo.ToString("000");
                            FleetInfoRow["FleetExpDt"] = fltExpYr.ToString();
                            FleetInfoRow["SuppNo"] = spDto.getSuppNbr().ToString();
                            FleetInfoRow["VehicleCount"] = ElnenorPhTBulkCstShippGetRSItem1.ToString();

                            FleetInfo.Rows.Add(FleetInfoRow);

                            // The PDF is exported and printed only when at least one plate row
                            // exists. Otherwise filepath is reset to "", even though a file name
                            // was built.
                            if (ElnenorPhTBulkCstShippGetRSItem1 > 0)
                            {
                                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.ShippinPrint, dataSet, string.Empty, string.Empty, filepath,
                                    false);

                                // Printing and page counting come after the export because both
                                // read the file at filepath.
                                printReport(filepath, AppResources.hdrShippingDocument, context);

                                int ipage = XmlFileUtility.getNoOfPagesOfPdfReport(filepath);

                                int pgCounter = 0;
                                // A page count of -1 is not added.
                                if (ipage != -1)
                                {
                                    pgCounter += ipage;
                                }
                            }
                            else
                            {
                                filepath = "";
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Every failure inside the try, including the DAO and export calls, is logged and
                // rethrown with the original as its inner exception.
                logger.fatal("Exception in GenerateReport.generateShippingDocument()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateShippingDocument()" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Ending GenerateReport.generateShippingDocument()");

            return (filepath);
        }

        /// <summary> This method creates the  AddressLabel pdfFile
        /// </summary> 
        /// <param name="fltExpYear">the fleet expiry year</param>
        /// <param name="fltExpMonth">the fleet expiry month</param>
        /// <param name="fleetDtos">the fleets to print labels for, or null to load them</param>
        /// <param name="fleetStatus">the fleet statuses used when loading fleets</param>
        /// <returns>PdFile which has been generated</returns>		
        public string generateAddressLbl(short fltExpYear, short fltExpMonth, FleetDto[] fleetDtos, string[] fleetStatus)
        {
            // pdfFileNm is the output folder and pdfFileName the file name. Their join, pString,
            // is returned, and it stays "" when there are no fleets.
            string pdfFileNm = "";
            string pdfFileName = "";

            string pString = string.Empty;
            IFleetQueryService service = _iFleetQueryService;
            logger.debug("Entering AddressLabel.generateAddressLbl()");
            try
            {
                pdfFileNm = irpSettings.AddressLablePdfFilePath;
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable accountInfo = dataSet.Tables["AccountInfo"];
                DataTable fleetInfo = dataSet.Tables["FleetInfo"];

                // Mailing addresses use class "M" first and fall back to "P".
                string addrTypClass = "M";
                string addrTypClass1 = "P";

                if (fleetDtos == null)
                {
                    // fleetStatus must not be null on this path, because its Length is read. A
                    // non-empty status list gives the "Active_Carriers" name, and an empty one the
                    // "All_Carriers" name.
                    fleetDtos = _fleetDao.getFleetDtosForAddressLabels(fltExpYear, fltExpMonth, fleetStatus);
                    if (fleetStatus.Length != 0)
                        pdfFileName = "AddressLabel_Active_Carriers" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + Constants.CredentialFileSuffix.PDF;
                    else
                        pdfFileName = "AddressLabel_All_Carriers" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + Constants.CredentialFileSuffix.PDF;
                }
                else
                {
                    // A caller-supplied array must hold at least one fleet, because fleetDtos[0]
                    // is read before the Length check below. The name then carries the first
                    // fleet's account number.
                    pdfFileName = "AddressLabel_" + fleetDtos[0].getAccountNbr().ToString() + "_"
                            + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + Constants.CredentialFileSuffix.PDF;
                }
                FleetDto fltDto = null;

                // An empty fleet list skips the export, and the method returns "".
                if (fleetDtos.Length != 0)
                {
                    // j runs from 1, one ahead of i. It is written as Key1 to both rows of a
                    // fleet, which pairs that fleet's AccountInfo and FleetInfo rows.
                    int j = 0;

                    for (int i = 0; i < fleetDtos.Length; i++)
                    {
                        j++;
                        fltDto = fleetDtos[i];
                        AddressDto address = _addressDao.getAddress(fltDto.AccountNbr,
                                addrTypClass, "I", fltDto.FleetNbr, fltDto.FltExpYear);
                        // When no "M" address exists, the "P" address is tried. If neither exists,
                        // all address lines stay empty.
                        if (address == null)
                        {
                            address = _addressDao.getAddress(fltDto.AccountNbr,
                                    addrTypClass1, "I", fltDto.FleetNbr, fltDto.FltExpYear);
                        }

                        string phAdd1 = string.Empty;
                        string phAddr2 = string.Empty;
                        string phAddr3 = string.Empty;
                        string city = string.Empty;
                        string juris = string.Empty;
                        string zCode = string.Empty;
                        string countyDesc = string.Empty;

                        if (address != null)
                        {
                            phAdd1 = address.Line1;
                            city = address.CityDesc;
                            juris = address.JUR;
                            zCode = appUtil.convertZipCode(address.ZIP, juris);
                            countyDesc = address.CountyDesc;
                            phAddr3 = city + ", " + juris + " " + zCode;

                            if (address.Line2.Trim().Length != 0)
                            {
                                phAddr2 = address.Line2;
                            }
                            else
                            {
                                phAddr2 = phAddr3;
                                phAddr3 = "";
                            }
                            // The second and third lines written out are "City, County" and "JUR
                            // ZIP", e.g. "Springfield, Greene" and "XX 12345".
                            phAddr2 = city + ", " + countyDesc;
                            phAddr3 = juris + " " + zCode;
                        }

                        DataRow accountInfoRow = accountInfo.NewRow();
                        DataRow fleetInfoRow = fleetInfo.NewRow();

                        accountInfoRow["AccountInfoCan"] = fltDto.getAccountNbr().ToString();
                        accountInfoRow["PhAddr1"] = phAdd1;
                        accountInfoRow["PhAddr2"] = phAddr2;
                        accountInfoRow["PhAddr3"] = phAddr3;
                        // DBAName is left blank here, and the DBA is appended to RegName in
                        // FleetInfo after the registrant name and a space.
                        accountInfoRow["DBAName"] = string.Empty;
                        accountInfoRow["Key1"] = j;

                        // The fleet number is left-padded to three digits, so 7 gives "007".
                        fleetInfoRow["FleetNo"] = fltDto.getFleetNbr().ToString().PadLeft(3, '0');
                        fleetInfoRow["RegName"] = fltDto.RegistrantName + " " + fltDto.DBA;

                        fleetInfoRow["Key1"] = j;

                        accountInfo.Rows.Add(accountInfoRow);
                        fleetInfo.Rows.Add(fleetInfoRow);
                    }


                    // The label folder is created only if it is absent, just before the export
                    // writes into it.
                    pString = pdfFileNm + pdfFileName;
                    if (!System.IO.Directory.Exists(pdfFileNm))
                        System.IO.Directory.CreateDirectory(pdfFileNm);

                    // One PDF is exported, holding every fleet's rows, to the path that is
                    // returned.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.GenerateAddressLabel, dataSet, string.Empty, string.Empty, pString, false);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in AddressLabel.generateAddressLbl():" + ex.Message, ex);
                throw new Exception("Exception in AddressLabel.generateAddressLbl():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting AddressLabel.generateAddressLbl()");
            return (pString);
        }
    }
}
