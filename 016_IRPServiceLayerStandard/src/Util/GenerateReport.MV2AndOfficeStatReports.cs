/*
 * Builds Crystal Reports documents for IRP: an MV2 report for one vehicle on a supplement, an
 * administration fee revenue report for each service location, and office transaction statistics
 * across offices. Each method reads the CrystalReport.xsd schema into a new DataSet, fills its
 * named tables from DAO and query-service lookups, and passes the DataSet to
 * appUtil.reportLoadAndExportToDisk along with a time-stamped file name. The methods that cover
 * several locations write one file per location. They then merge the PDFs with
 * Constants.AppUtil.mergePdfFiles, or for CSV join the lines into one file, and return the final
 * name. Exceptions raised inside each method's try block are logged as fatal and rethrown wrapped
 * with the method's name.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;



namespace IRPServiceLayer.Standard.Util
{ 
    public partial class GenerateReport
    {
        /**
         * This method generates MV2 Automatic Downgrade Report
         * @param accountNo - Account No
         * @param fleetNo - Fleet No
         * @param fltExpCcYy - Fleet Expierty Year
         * @param fltExpMm - Fleet Expiry Month
         * @param supNo - Supplement No
         * @param vehId - VehicleId
         * @throws Exception - Exception thurn
         */
        public string generateMV2Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateMV2Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)()");

            string folderPath = Constants.ReportFolderPath.IRP.MV2PdfPath;

            // The file name is stamped with the date and the 24-hour time including milliseconds,
            // so repeated runs within one second still get different names, and the same clock
            // time in the morning and the evening produce different stamps.
            string fileName = folderPath + "MV2" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The stamped base name is passed with the PDF suffix and the caller's user id, or an
            // empty string when the session has no user id.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

			Decimal rstRevForSupp;
			

            rstRevForSupp = 0;
            // The folder is created before anything is exported, so the export has a directory to
            // write into. The other two methods do the same.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            DataSet crDataSet = new DataSet();
            AppErrors appErrors = new AppErrors();

            // The schema has to be read before any Tables["..."] lookup below. Without it the
            // DataSet has no VehicleInfo, AccountInfo, FleetInfo or FeesInfo tables, and those
            // lookups return null.
            crDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
			// These lookups run before the try block. A failing lookup, or a null fleetDto or
			// vehicleSupplementDto, propagates without the fatal log or the wrapping. The
			// supplement, vehicle supplement and fee lookups use the expiry year and month from
			// the fetched fleet. The address and sales tax lookups use the fltExpCcYy and fltExpMm
			// parameters.
			FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpCcYy, fltExpMm);
            AccountDto accountDto = _iAccountQueryService.getAccount(accountNo);
			SupplementDto supplementDto = _supplementDao.getSupplement(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo);
            AddressDto physAddress = _addressDao.getAddress(accountNo, "P", "I", fleetNo, fltExpCcYy);
            AddressDto mailAddress = _addressDao.getAddress(accountNo, "M", "I", fleetNo, fltExpCcYy);

            VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo, vehId);
            McsIrRegOwnerAddrDto Physmcsirregowneraddrdto = new McsIrRegOwnerAddrDto();
            McsIrRegOwnerAddrDto Mailmcsirregowneraddrdto = new McsIrRegOwnerAddrDto();

            // Owner addresses are read by the registrant id on the vehicle supplement. Only the
            // "P" record feeds the report, and it may be null (see the check in the try block).
            Physmcsirregowneraddrdto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehicleSupplementDto.RegId);
            Mailmcsirregowneraddrdto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehicleSupplementDto.RegId);

            // The vehicle is read by vehId together with the vehicle supplement's sequence number,
            // so the vehicle data matches that supplement.
            VehicleDto vehicleDto = _vehicleDao.GetVehicleDtoForProofOfProrate(vehId, vehicleSupplementDto.getSeqNo());
            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
            SuppFeeDto[] suppFeeDtos = _iBillingQueryService.getSuppFeeFor(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo);

            McsIrSalesTaxDto salesTaxDto = _mcsIrSalesTaxDao.getMcsIrSalesTaxDto(accountNo, fltExpCcYy, fltExpMm, fleetNo, supNo, vehId);

			

			for (int i = 0; i < suppFeeDtos.Length; i++)
            {
                if (suppFeeDtos[i].getAdmFeeType().Trim() == "RST")
                {
					rstRevForSupp = rstRevForSupp + suppFeeDtos[i].getAdmFeeM();
                }
            }

            try
            {
                DataTable VehicleInfo = crDataSet.Tables["VehicleInfo"];
                DataRow dr = VehicleInfo.NewRow();
                dr["Vin"] = vehicleDto.VIN;
                dr["ModelYear"] = vehicleDto.ModelCCYY;
                dr["VehMake"] = vehicleDto.ModelMakeInd;
                dr["PlateNo"] = registrantDto.PlateNbr;
                dr["VehicleModel"] = vehicleDto.ModelModelInd;
                // Body type is not stored raw; it goes through appUtil.getVehicleClass first.
                dr["BodyType"] = appUtil.getVehicleClass(vehicleDto.BodyStyleInd);
                dr["FuelType"] = vehicleDto.FuelTypeInd;
                dr["VehType"] = vehicleDto.LcsBodyType;
                VehicleInfo.Rows.Add(dr);

                DataTable AccountInfo = crDataSet.Tables["AccountInfo"];
                DataRow dr1 = AccountInfo.NewRow();
                // With no physical owner address, PhAddr1, PhAddr2 and ZipCode2 stay at their
                // column defaults and the row is still added.
                if (Physmcsirregowneraddrdto != null)
                {
                    dr1["PhAddr1"] = Physmcsirregowneraddrdto.AddrLine1;
                    // The comma appears only when the trimmed jurisdiction is non-blank. For
                    // example, "Suite 4", "Springfield" and "ST" give "Suite 4 Springfield, ST",
                    // while a blank jurisdiction gives "Suite 4 Springfield" followed by the blank
                    // value.
                    dr1["PhAddr2"] = Physmcsirregowneraddrdto.AddrLine2 + " " + Physmcsirregowneraddrdto.City + (Physmcsirregowneraddrdto.Jur.Trim().Equals(string.Empty) ? string.Empty : ", ") + Physmcsirregowneraddrdto.Jur;
                    dr1["ZipCode2"] = appUtil.convertZipCode(Physmcsirregowneraddrdto.Zip, Physmcsirregowneraddrdto.Jur.Trim());
                }
                // Seller data comes from the sales tax record. VehicleAdd1 and VehicleAdd2 are
                // written to dr, the VehicleInfo row that is already in its table, so the values
                // update that attached row.
                if (salesTaxDto != null)
                {
                    dr["VehicleAdd1"] = salesTaxDto.SellerAddr;
                    dr["VehicleAdd2"] = salesTaxDto.SellerCity + (salesTaxDto.SellerJur.Trim().Equals(string.Empty) ? string.Empty : ", ") + salesTaxDto.SellerJur;
                    dr1["OwnerName"] = salesTaxDto.SellerName;
                    dr1["ZipCode1"] = appUtil.convertZipCode(salesTaxDto.SellerPostcode,salesTaxDto.SellerJur);
                }
                AccountInfo.Rows.Add(dr1);

                DataTable FleetInfo = crDataSet.Tables["FleetInfo"];
                DataRow dr2 = FleetInfo.NewRow();
                dr2["RegName"] = registrantDto.OwnerName;
                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(registrantDto.LastUpdUserId);
                // Only the last character of the mainframe user id is appended. For example,
                // office "12" with mainframe id "ABC7" gives "12-7/ON". A missing user, or a blank
                // mainframe id, gives "12-/ON".
                dr2["OfficeId"] = registrantDto.OfficeId + "-" + (mvUserDto != null ? StringUtil.isNotBlank(mvUserDto.MainframeUserId) ? mvUserDto.MainframeUserId.Substring(mvUserDto.MainframeUserId.Length - 1) : "" : "") + "/ON";
                FleetInfo.Rows.Add(dr2);

                

				DataTable FeesInfo = crDataSet.Tables["FeesInfo"];
				DataRow dr3 = FeesInfo.NewRow();
				// FeesInfo carries the vehicle supplement's HST exemption code and the
				// registrant's purchase amount.
				dr3["RST13"] = vehicleSupplementDto.HstExemptionCd;
				dr3["RST13Paid"] = registrantDto.PurchaseMUsd;
				FeesInfo.Rows.Add(dr3);

				
				// The export writes to fileName, the same name this method returns.
				appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.MV2Report, crDataSet, "", "", fileName, false, ExportFormatType.NoFormat);
            }
            catch (Exception ex)
            {
                // The full exception is logged, and then it is rethrown with only its message
                // appended. The original is kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generateMV2Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)():" + ex);
                throw new Exception("Exception in GenerateReport.generateMV2Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateMV2Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)()");
            return fileName;
        }

        /**
         *
         * This method generates administration revenue generation.
         * @param startDate - Start date
         * @param endDate - End Date
         * @param ServiceLocation - Serivice location
         * @return - returns filename
         */
        public String generateAdministrationFeeRevenue(DateTime startDate, DateTime endDate, String ServiceLocation, string formate, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateAdministrationFeeRevenue(DateTime startDate,DateTime endDate,string ServiceLocation)");
            string folderPath = "";
            string fileNameMege = "";
            string finalFileName1 = "";

            // A format of "C" produces CSV; any other value, null included, produces PDF. Both
            // formats use the same folder.
            if (formate != "C")
            {
                folderPath = Constants.ReportFolderPath.IRP.AdministrationFeeRevenuePdfPath;
                // This stamp stops at seconds. Two runs in the same second start from the same
                // base name before getReportFileName is applied.
                fileNameMege = folderPath + "Administration_Fee_Revenue" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
                fileNameMege = appUtil.getReportFileName(fileNameMege, IFTAConstants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
                // finalFileName1 stays empty until a CSV export or the final merge/join sets it.
                // If neither happens, the empty string is returned.
                finalFileName1 = "";
            }
            else if (formate == "C")
            {
                folderPath = Constants.ReportFolderPath.IRP.AdministrationFeeRevenuePdfPath;
                fileNameMege = folderPath + "Administration_Fee_Revenue" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".csv";
                fileNameMege = appUtil.getReportFileName(fileNameMege, IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            }


            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            AppErrors appErrors = new AppErrors();
            try
            {
                List<string> filesNameList = new List<string>();

                string finalFileName = string.Empty;
                List<string> locationLst = new List<string>();
                // "O" expands to every location from the "F" list whose office type is "I" or "B".
                // Any other value is used as a single location id.
                if (ServiceLocation == "O")
                {
                    List<CdLocationDto> locationList = _iCdLocationQueryService.getCdLocationDtoList("F");
                    locationList = locationList.Where(a => a.OffType == "I" || a.OffType == "B").ToList();
                    for (int i = 0; i < locationList.Count; i++)
                    {
                        locationLst.Add(locationList[i].LocId.ToString());
                    }              
                }
                else
                {
                    locationLst.Add(ServiceLocation);
                }
                // A new DataSet is built for each location, so one location's rows never appear in
                // another location's file.
                for (int n = 0; n < locationLst.Count; n++)
                {
                    DataSet crDataSet = new DataSet();
                    crDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    finalFileName = string.Empty;
                    if(formate != "C")
                    { 
                    // Per-location names are the base name plus "_" and the location id, run
                    // through getReportFileName again with the suffix for the chosen format.
                    finalFileName = fileNameMege + "_" + locationLst[n].ToString();
                    finalFileName = appUtil.getReportFileName(finalFileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
                    }
                    else if (formate == "C")
                    {
                        finalFileName = fileNameMege + "_" + locationLst[n].ToString();
                        finalFileName = appUtil.getReportFileName(finalFileName, Constants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
                    }
                    // All totals below are queried separately for each location over the same
                    // start/end range.
                    int noOfReg = 0;
                    noOfReg = _vehicleDao.getTotalVeh(startDate, endDate, locationLst[n].ToString(), "ADM");
                    Decimal cabcardsold = Decimal.Zero;
                    cabcardsold = _vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, locationLst[n].ToString(), "RCC");
                    Decimal plareValidationSticker = Decimal.Zero;
                    plareValidationSticker = _vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, locationLst[n].ToString(), "RVT");
                    Decimal plarereplacssold = Decimal.Zero;
                    plarereplacssold = _vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, locationLst[n].ToString(), "RTG");
                    Decimal plarereplacssoldForNew = Decimal.Zero;
                    plarereplacssoldForNew = _vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, locationLst[n].ToString(), "RTN");                  
                    
                    Decimal adminFee = 0;
                    Decimal rcc = 0;
                    Decimal rtg = 0;
                    Decimal rtn = 0;
                    Decimal rvt = 0;
                    // The five service fee rates are re-read on every pass of the loop. Their
                    // values are only used for the count-based ADM total and the label texts.
                    adminFee = _iCodeTableQueryService.FetchRecordByAdminFeeType("ADM").SrvcFeeAmt;
                    rtg = _iCodeTableQueryService.FetchRecordByAdminFeeType("RTG").SrvcFeeAmt;
                    rtn = _iCodeTableQueryService.FetchRecordByAdminFeeType("RTN").SrvcFeeAmt;
                    rvt = _iCodeTableQueryService.FetchRecordByAdminFeeType("RVT").SrvcFeeAmt;
                    rcc = _iCodeTableQueryService.FetchRecordByAdminFeeType("RCC").SrvcFeeAmt;
                    // The administration fee as the OH fee calculator bills it (AdminFeeTypesInFees.BMV) is billed a vehicle, on the
                    // supplement's one BMV row: it counts as ADM does, by its billed amount over the ADM rate (22.00 for two vehicles: 2).
                    noOfReg += Decimal.ToInt32(_vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, locationLst[n].ToString(), "BMV") / adminFee);
                    // Only the ADM revenue is computed as count × rate; for example, 5 vehicles at
                    // 11.00 give 55.00. The cab card, sticker and plate figures are the summed fee
                    // amounts as queried.
                    Decimal totalFees = noOfReg * adminFee;
                    Decimal cabcardsoldtotal = cabcardsold;
                    Decimal plareValidationStickertotal = plareValidationSticker;
                    Decimal plarereplacssoldTotal = plarereplacssold;
                    Decimal plarereplacssoldForNewTotal = plarereplacssoldForNew;
                    // Each fee type's adjustment is its manual adjustment total plus its override
                    // adjustment total.
                    Decimal admfeetotaladjustment = _supplementDao.getTotalMenualAdjAmt(startDate, endDate, locationLst[n].ToString(),"ADM");
                    Decimal admfeetotaladjustmentOVR = _supplementDao.getOverideAdjAmt(startDate, endDate, locationLst[n].ToString(),"ADM");
                    Decimal cabcardsoldtotalAdj = _supplementDao.getTotalMenualAdjAmt(startDate, endDate, locationLst[n].ToString(),"RCC");
                    Decimal cabcardsoldtotalAdjOVR = _supplementDao.getOverideAdjAmt(startDate, endDate, locationLst[n].ToString(),"RCC");

                    Decimal plareReplacementTotalAdj = _supplementDao.getTotalMenualAdjAmt(startDate, endDate, locationLst[n].ToString(),"RTN");
                    Decimal plareReplacementTotalAdjOVR = _supplementDao.getOverideAdjAmt(startDate, endDate, locationLst[n].ToString(),"RTN");

                    Decimal plareReplacementSoldTotalAdj = _supplementDao.getTotalMenualAdjAmt(startDate, endDate, locationLst[n].ToString(),"RTG");
                    Decimal plareReplacementSoldTotalAdjOVR = _supplementDao.getOverideAdjAmt(startDate, endDate, locationLst[n].ToString(),"RTG");

                    Decimal plareValidationStickerTotalAdj = _supplementDao.getTotalMenualAdjAmt(startDate, endDate, locationLst[n].ToString(),"RVT");
                    Decimal plareValidationStickerTotalAdjOVR = _supplementDao.getOverideAdjAmt(startDate, endDate, locationLst[n].ToString(),"RVT");

                    Decimal admAdjTotal = admfeetotaladjustment + admfeetotaladjustmentOVR;
                    Decimal cabCardAdjTotal = cabcardsoldtotalAdj + cabcardsoldtotalAdjOVR;
                    // Replacement-plate adjustments combine both plate fee types, RTN and RTG,
                    // into one figure. Their revenue is shown on two separate lines.
                    Decimal plareReplacesAdjTotal = plareReplacementTotalAdj + plareReplacementTotalAdjOVR + plareReplacementSoldTotalAdj + plareReplacementSoldTotalAdjOVR;
                    Decimal plareValidationStickerAdjTotal = plareValidationStickerTotalAdj + plareValidationStickerTotalAdjOVR;
                    

                            // ReportInfo carries only the resource headers. One row is added per
                            // DataSet, so each location's file gets its own header row.
                            DataTable adminReportDataTable = crDataSet.Tables["ReportInfo"];
                            DataRow drAdminReport = adminReportDataTable.NewRow();                            
                            drAdminReport["Header1"] = AppResources.Header1;
                            drAdminReport["Header2"] = AppResources.Header2;
                            drAdminReport["Header3"] = AppResources.Header3;
                            adminReportDataTable.Rows.Add(drAdminReport);


                            DataTable adminFeeRevenueInfoTable = crDataSet.Tables["AdminFeeRevenueINfo"];
                            DataRow dr = adminFeeRevenueInfoTable.NewRow();
                            dr["StartDate"] = StringUtil.DateToString(startDate);
                            dr["EndDate"] = StringUtil.DateToString(endDate);
                            dr["AdminFee"] = StringUtil.amtToString(adminFee,true);
                            dr["NoOfVeh"] = noOfReg;
                            dr["TotalAmt"] = StringUtil.amtToString(totalFees,true);
                            dr["AdminAdjustment"] = StringUtil.amtToString(admAdjTotal,true);
                            dr["AdminRpcCabCard"] = StringUtil.amtToString(cabcardsoldtotal,true);
                            dr["AdjusCabCard"] = StringUtil.amtToString(cabCardAdjTotal,true);
                            dr["AdminRpcSticker"] = StringUtil.amtToString(plareValidationStickertotal,true);
                            dr["AdjusSticker"] = StringUtil.amtToString(plareValidationStickerAdjTotal,true);
                            dr["AdminRpcPlate"] = StringUtil.amtToString(plarereplacssoldTotal,true);
                            dr["AdminRpcPlateN"] = StringUtil.amtToString(plarereplacssoldForNewTotal,true);
                            dr["AdjusPlate"] = StringUtil.amtToString(plareReplacesAdjTotal, true);
                            // The rate labels are built as text. For example, an RTG rate
                            // formatted as "$10.00" yields "($10.00 per vehicle – Replace Plate
                            // fees)", assuming amtToString produces that form.
                            dr["ReplacePlateFees"] = "("+StringUtil.amtToString(rtg,true) + " per vehicle – Replace Plate fees"+")";
                            dr["ReplacePlateFeesForNewPlate"] = "(" + StringUtil.amtToString(rtn,true) + " per vehicle – Replace Plate fees For New Plate" + ")";
                            dr["ReplaceValidationStickerFee"] = "(" + StringUtil.amtToString(rvt,true)  + " per vehicle – Replace Validation Sticker fees" + ")";
                            dr["ReplaceCabCardFees"] = "(" + StringUtil.amtToString(rcc,true) + " per vehicle – replace cab card fees" + ")";
                            dr["LocationId"] = locationLst[n].ToString();
                            adminFeeRevenueInfoTable.Rows.Add(dr);
                            if (formate != "C")
                            {
                                appUtil.reportLoadAndExportToDisk( false, false, Constants.Urls.CrystalRepots.AdministrationFeeRevenueReport, crDataSet, "", "", finalFileName, false, ExportFormatType.PortableDocFormat);
                            }
                            else if (formate == "C")
                            {
                                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AdministrationFeeRevenueReport, crDataSet, "", "", finalFileName, false, ExportFormatType.CharacterSeparatedValues);
                                // In CSV mode each location's file name is kept in turn. When more
                                // than one location was written, the files are joined into one CSV
                                // after the loop and that file's name is returned.
                                finalFileName1 = finalFileName;
                            }

                            // Every location's file name is collected in location order. That
                            // order decides the page order of the merged PDF or the line order of
                            // the joined CSV.
                            filesNameList.Add(finalFileName);
                }

                // The list is empty only when "O" matched no offices. In that case nothing is
                // merged or joined, and the empty finalFileName1 is returned.
                if (filesNameList.Count > 0)
                {
                    if (formate != "C")
                    {
                        string folderPath1 = Constants.IrpSettings.MergeFilePath;
                        // The merged PDF name carries the date and the comma-separated location
                        // ids but no time. It goes to the merge folder, not the per-location
                        // folder. PDFs are merged even when there is only one location.
                        string mergePdfFileName ="Administration_Fee_Revenue" + DateTime.Now.ToString("yyyyMMdd") + "_"+StringUtil.getCommaSeparatedStringFromArray(locationLst.ToArray());
                        mergePdfFileName = appUtil.getReportFileName(mergePdfFileName, IFTAConstants.CredentialFileSuffix.PDF, context.getUserId());
                        finalFileName1 = Constants.AppUtil.mergePdfFiles(filesNameList, folderPath1, mergePdfFileName, false);

                    }
                    else if (filesNameList.Count > 1)
                    {
                        // The joined CSV holds every line of each location file in list order,
                        // with nothing removed between files. It is written to the unsuffixed base
                        // name. With a single CSV location, the name set inside the loop is
                        // returned instead.
                        File.WriteAllLines(fileNameMege, filesNameList.SelectMany(f => File.ReadAllLines(f)));
                        finalFileName1 = fileNameMege;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateAdministrationFeeRevenue(DateTime startDate,DateTime endDate,string ServiceLocation):" + ex);
                throw new Exception("Exception in GenerateReport.generateAdministrationFeeRevenue(DateTime startDate,DateTime endDate,string ServiceLocation):" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateAdministrationFeeRevenue((DateTime startDate,DateTime endDate,string ServiceLocation)()");
            // The return value is the merged PDF name, the joined CSV name, the single location's
            // CSV name, or an empty string.
            return finalFileName1;
        }

        /**
           *  This method is used to generate the IRP Office Transaction statistics with the supplement.
           * @param fromDate - fromdate
           * @param toDate - toDate
           * @param processMode - processMode
           * @param officeId - officeId 
           * @param context - context
           * @return - String
           */
        public String generateOffcStatPerfReport(DateTime fromDate, DateTime toDate, String processMode, String reportType, String officeId , SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateOffcStatPerfReport()");

            // Per-office PDFs and the total-office PDF go to this folder. The merged result goes
            // to the merge folder, which is also created below.
            String folderPath = Constants.ReportFolderPath.IRP.OffcStatPerformanceReport;
            String folderPathMerge = Constants.IrpSettings.MergeFilePath;
            // Unlike the total-office name, the merged file name is not passed through
            // getReportFileName.
            String pdfFileNameMerge = "Office_Status_Performance_Merged" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss") + ".pdf";
            String pdfFileNameTotalOfficeCount = folderPath + "Total_Office_Record_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss") + ".pdf";
            pdfFileNameTotalOfficeCount = appUtil.getReportFileName(pdfFileNameTotalOfficeCount, IFTAConstants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            string pdfFileName = "";

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            if (!Directory.Exists(folderPathMerge))
            {
                Directory.CreateDirectory(folderPathMerge);
            }

            List<String> filesNameList = new List<string>();
            // lineCount numbers the per-office files. It is shared by every office in the loop.
            int lineCount = 0;
            try
            {               
                
                    // Per-office vehicle-count pages are built only for the all-reports and
                    // vehicle-count modes. Other modes go straight to the later branches.
                    if (StringUtil.equalsIgnoreCaseOr(reportType, Constants.OfficeStatReportMode.AllReport, Constants.OfficeStatReportMode.VehicleCount))
                    {
                        
                        List<CdLocationDto> dto =new List<CdLocationDto>();

                        List<CdLocationDto> locationList = _iCdLocationQueryService.getCdLocationDtoList("F");

                        // As in the revenue report, "O" selects every "F" location of office type
                        // "I" or "B". Otherwise the location whose id matches officeId, ignoring
                        // case, is selected.
                        if (officeId == "O")
                        {
                            foreach (CdLocationDto temp in locationList)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(temp.OffType, new string[] { "I", "B" }))
                                {
                                    dto.Add(temp);

                                }
                            }
                        }
                        else
                        {
                            foreach (CdLocationDto temp in locationList)
                            {
                                if (StringUtil.equalsIgnoreCase(temp.LocId.ToString() , officeId))
                                {
                                    dto.Add(temp);

                                }
                            }
                        }

                        if (dto.Count > 0)
                        {

                            foreach (CdLocationDto cdLocationDto in dto)
                            {
                                // A fresh DataSet with the schema is built for each office, so one
                                // office's rows do not carry into the next office's PDF.
                                DataSet reportDs = new DataSet();
                                reportDs.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                                // The counter advances before the empty-result check. Skipped
                                // offices leave gaps in the numbering; for example, if office 2
                                // has no rows, the files are _1 and _3.
                                lineCount++;
                                DataTable dataTablelocation = reportDs.Tables["UserInfo"];
                                DataTable dataTableHeading = reportDs.Tables["Comment"];
                                DataTable datatableOfficeStatPerformance = reportDs.Tables["OfficeStatPerformance"];
                                // Only the first table of the returned DataSet is read. An office
                                // with no rows there gets no PDF.
                                DataSet resultDataset = _vehicleSupplementDao.getVehicleCountByMonth(fromDate, toDate, processMode, cdLocationDto.LocId.ToString());
                                if (resultDataset.Tables[0].Rows.Count == 0)
                                {
                                    continue;
                                }

                                // A processMode other than "M" or "W" adds no statistic rows, but
                                // the heading and location rows are still written and the PDF is
                                // still exported.
                                if (processMode == "M")
                                {
                                    foreach (DataRow dr in resultDataset.Tables[0].Rows)
                                    {
                                        DataRow row1 = datatableOfficeStatPerformance.NewRow();
                                        row1["VehType"] = dr["VehType"];
                                        row1["TotalCount"] = dr["TotalCount"];
                                        // Month labels put a sortable key before the readable
                                        // part. For example, year 2023 and month 11 give
                                        // "202311-Nov 23". Month 7 takes the single-digit branch
                                        // and becomes "202307-Jul 23". An empty month value sets
                                        // no label, but the row is still added.
                                        if (dr["MonthName"].ToString().Length > 1)
                                        {
                                            row1["MonthName"] = dr["year"].ToString() + dr["MonthName"].ToString() + "-" + appUtil.getMonthDesc(Convert.ToInt32(dr["MonthName"])).Substring(0, 3) + " " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                        }
                                        else if (dr["MonthName"].ToString().Length == 1)
                                        {
                                            row1["MonthName"] = dr["year"].ToString() + "0" + dr["MonthName"].ToString() + "-" + appUtil.getMonthDesc(Convert.ToInt32(dr["MonthName"])).Substring(0, 3) + " " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                        }
                                        datatableOfficeStatPerformance.Rows.Add(row1);

                                    }
                                }
                                else if (processMode == "W")
                                {
                                    foreach (DataRow dr in resultDataset.Tables[0].Rows)
                                    {
                                        DataRow row1 = datatableOfficeStatPerformance.NewRow();
                                        row1["VehType"] = dr["VehType"];
                                        row1["TotalCount"] = dr["TotalCount"];
                                        if (dr["MonthName"].ToString().Length > 1)
                                        {
                                            // Weekly labels put the zero-padded week after the
                                            // year and the two-digit year after "Week". For
                                            // example, week 5 of 2023 gives "2023-05\n Week 23".
                                            row1["MonthName"] = dr["year"].ToString() + "-" + dr["MonthName"].ToString() + "\n Week " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                        }
                                        else if (dr["MonthName"].ToString().Length == 1)
                                        {
                                            row1["MonthName"] = dr["year"].ToString() + "-0" + dr["MonthName"].ToString() + "\n Week " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                        }
                                        datatableOfficeStatPerformance.Rows.Add(row1);

                                    }
                                }

                                // The heading row fixes the page title for this office's
                                // vehicle-count report.
                                DataRow drHeading = dataTableHeading.NewRow();
                                drHeading["Comment"] = "IRP OFFICE TRANSACTION STATISTICS (Vehicle Count)";
                                dataTableHeading.Rows.Add(drHeading);

                                DataRow drLocation = dataTablelocation.NewRow();
                                // The UserInfo table is used for the location: its "PhoneNo."
                                // column holds the location id and its "UserName" column holds the
                                // location name.
                                drLocation["PhoneNo."] = cdLocationDto.LocId.ToString();
                                drLocation["UserName"] = cdLocationDto.LocName;

                                dataTablelocation.Rows.Add(drLocation);
                                // The file name combines the office's counter value with a stamp
                                // to the second. The counter keeps names distinct when several
                                // offices are exported within the same second.
                                pdfFileName = folderPath + "Office_Status_Performance_" + lineCount.ToString() + "_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss") + ".pdf";
                                pdfFileName = appUtil.getReportFileName(pdfFileName, IFTAConstants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
                                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.OfficeStatusPerformanceReport, reportDs, string.Empty, string.Empty, pdfFileName, false, ExportFormatType.PortableDocFormat);
                                filesNameList.Add(pdfFileName);
                            }
                        }
                        
                    }
                
                // These branches append files after the per-office pages, and that sets the merged
                // order. The all-reports mode adds the total-office report (only for "O"), then
                // the supplement report, then the by-user report.
                if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.AllReport))
                {
                    if (officeId == "O")                                      
                   filesNameList.Add(totalOfficeCountReport(pdfFileNameTotalOfficeCount, fromDate, toDate));
                   
                    filesNameList.Add(generateOffcStatPerfReportForSupp( fromDate,  toDate,  processMode,  officeId,  context));
                    filesNameList.Add(generateOffcStatForSuppByUser(fromDate, toDate, officeId , context));
                }
                else if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.SupplementCount))
                {
                    filesNameList.Add(generateOffcStatPerfReportForSupp(fromDate, toDate, processMode, officeId, context));
                }
                else if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.VehicleCount))
                {
                    // In vehicle-count mode, the total-office summary is added only when all
                    // offices were requested.
                    if (officeId == "O")
                        filesNameList.Add(totalOfficeCountReport(pdfFileNameTotalOfficeCount, fromDate, toDate));
                }
                else if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.UserSupplementCount))
                {
                    filesNameList.Add(generateOffcStatForSuppByUser(fromDate, toDate, officeId, context));
                }
                   // Every collected file is merged into one PDF in the merge folder. The returned
                   // name is whatever mergePdfFiles reports.
                   pdfFileName = Constants.AppUtil.mergePdfFiles(filesNameList, folderPathMerge, pdfFileNameMerge, false);
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in GenerateReport.generateOffcStatPerfReport():" + ex);
                    throw new Exception("Exception in GenerateReport.generateOffcStatPerfReport():" + ex.Message, ex);
                }
                logger.debug("Exiting GenerateReport.generateOffcStatPerfReport()");
                return pdfFileName;
        }

    }
}
