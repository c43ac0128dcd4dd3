/*
 * Builds the DataSets behind four fleet reports: account list, non-renewed fleets, equipment by
 * USDOT number, and vehicles whose GVW is above a configured threshold. Each builder reads the
 * shared CrystalReport.xsd schema into the DataSet first, writes one ReportInfo header row (report
 * header text, watermark, selection keys), then fills detail tables from DAO or query-service
 * results and sets a ref flag when detail rows were produced. generateNonRenewedReport is the
 * public entry shown: it builds a timestamped PDF path, ensures its folder exists, fills a DataSet
 * through GetNonRenewReportDataSet and exports the report to disk. The account list and
 * non-renewed builders, and the GVW builder when its query returns no rows, add one empty detail
 * row when there is no data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region getAccountListReportDataSet
        /// <summary>
        ///    Get Account List Report
        /// </summary>
        /// <param name="ds"> DataSet for Report</param>
        /// <param name="fltexpYear">Fleet expiration year</param>
        /// <param name="fltexpMonth">Fleet expiration month</param>
        /// <param name="countyDistribution">County distribution</param>
        /// <param name="fltype">Fleet type</param>
        /// <param name="isDataFound">Indicates whether data was found</param>
        private void getAccountListReportDataSet(DataSet ds, short fltexpYear, short fltexpMonth, string countyDistribution,
            string fltype, ref bool isDataFound)
        {
            // The schema has to be read before the table lookups below; without it
            // ds.Tables["AccountListRpt"] and ds.Tables["ReportInfo"] would return null.
            ds.ReadXmlSchema(appUtil.getPhysicalPath(@"~/Reports/CrystalReport.xsd"));
            DataTable dataTable = ds.Tables["AccountListRpt"];
            DataTable reportInfoDataTable = ds.Tables["ReportInfo"];
            DataRow reportRow = reportInfoDataTable.NewRow();
            // Key1 holds the year as given, while Key2 holds the month padded to two digits, so
            // month 3 becomes "03".
            reportRow["Key1"] = fltexpYear;
            reportRow["Key2"] = fltexpMonth.ToString("00");
            reportRow["Header1"] = utilSettings.CMVReportHeader;
            string waterMarkText = "";
            waterMarkText = irpSettings.WaterMarkTxt;
            reportRow["watermark"] = waterMarkText;
            reportInfoDataTable.Rows.Add(reportRow);
            // The query returns address rows of both kinds for each fleet, so they are split into
            // physical ("P") and mailing ("M") lists. Only the physical list drives report rows,
            // so a fleet with only a mailing address produces no row.
            var fleetData = _fleetDao.getActiveFleetsAndAddr(fltexpYear, fltexpMonth, fltype, countyDistribution);
            var fleetAddressPhy = fleetData.Where(a => a.AddrTypInd == "P").ToList();

            var fleetAddressMailing = fleetData.Where(a => a.AddrTypInd == "M").ToList();
            // Physical rows whose CMVFleetType is "Y" are relabelled with the RESTRICTED constant
            // before the loop, so the FleetType column shows the constant rather than "Y".
            fleetAddressPhy.Where(a => a.CMVFleetType == "Y").ToList().ForEach(a => a.CMVFleetType = Constants.CMV_FLEET_TYPES.RESTRICTED);

            // sno counts the detail rows added and decides isDataFound after the loop.
            int sno = 0;
            foreach (var item in fleetAddressPhy)
            {
                DataRow newRow = dataTable.NewRow();
                newRow["AccountNo"] = item.AccountNbr;
                newRow["FleetNo"] = item.FleetNbr.ToString("000");
                newRow["LegalName"] = item.RegistrantName;
                // An address flagged "D" (compared case-insensitively) leaves the street, city,
                // jurisdiction and zip columns unset for this row.
                if (!StringUtil.equalsIgnoreCase(item.ValidAddressInd, "D"))
                {
                    newRow["Street"] = item.AddressLine1;
                    newRow["City"] = item.City;
                    newRow["Jur"] = item.Jur;
                    // The zip is shown as its first five characters, plus a line break, " - " and
                    // the remainder when it is longer. For example, "123456789" becomes "12345\n -
                    // 6789", while "12345" stays unchanged. Zip must not be null here.
                    newRow["ZipCode"] = item.Zip.Substring(0, Math.Min(5, item.Zip.Length)) + (item.Zip.Length > 5 ? "\n - " + item.Zip.Substring(5) : string.Empty);
                }
                // The mailing address is matched to the physical one on account, fleet, expiration
                // year and expiration month. Find returns the first match, or null when there is
                // none, and in that case the mailing columns stay empty.
                var mailingAdd = fleetAddressMailing.Find(a => a.AccountNbr == item.AccountNbr && a.FleetNbr == item.FleetNbr && a.FltExpYear == item.FltExpYear && a.FltExpMonth == item.FltExpMonth && a.AddrTypInd == "M");
                if (mailingAdd != null && !StringUtil.equalsIgnoreCase(mailingAdd.ValidAddressInd, "D"))
                {
                    newRow["MailingStreet"] = mailingAdd.AddressLine1;
                    newRow["MailingCity"] = mailingAdd.City;
                    newRow["MailingJur"] = mailingAdd.Jur;
                    newRow["MailingZipCode"] = mailingAdd.Zip.Substring(0, Math.Min(5, mailingAdd.Zip.Length)) + (mailingAdd.Zip.Length > 5 ? "\n - " + mailingAdd.Zip.Substring(5) : string.Empty);
                }
                // The column named "Month" receives the fleet's DBA value.
                newRow["Month"] = item.DBA;
                newRow["FleetType"] = item.CMVFleetType;
                // The USDOT number is zero-padded to nine digits, so 1234 becomes "000001234". A
                // value of zero or below leaves the column empty.
                newRow["UsdotNo"] = item.UsdotNbr > 0 ? item.UsdotNbr.ToString("000000000") : "";
                // Mileage comes either from the fleet's mileage records or, when those carry
                // nothing useful, from the vehicle supplements.
                var mileageDtos = _mileageDao.getMaxMileageDtosForFleet(item.AccountNbr, item.FleetNbr, item.FltExpYear, item.FltExpMonth);
                if (mileageDtos.Count > 0)
                {
                    // A single record for the base jurisdiction with zero miles is treated the
                    // same as having no records, so it falls back to the supplement path.
                    if (mileageDtos.Count == 1 && mileageDtos[0].Jur == utilSettings.BaseJuris && mileageDtos[0].MileageNumber == 0)
                    {
                        // Each supplement with a registrant is classified by title jurisdiction:
                        // base-jurisdiction titles set PostMileage (shown as MTMiles) and all
                        // others set PreMileage (shown as Miles). Each match overwrites the
                        // previous value rather than adding to it, so the last matching supplement
                        // decides. For example, two out-of-base supplements with 100 and then 250
                        // give Miles "250".
                        long PreMileage = 0, PostMileage = 0;
                        VehicleSupplementDto[] vehSupArray = _vehicleSupplementDao.getVehicleSupplementAccordingToFleet(item.AccountNbr, item.FleetNbr, fltexpYear, fltexpMonth);
                        foreach (VehicleSupplementDto vehSup in vehSupArray)
                        {
                            RegistrantDto reg = _registrantDao.getAllRegDetails(item.AccountNbr, item.FleetNbr, fltexpYear, fltexpMonth, vehSup.SuppNo, vehSup.VehID);
                            if (reg != null)
                            {
                                if (reg.TitleJur == utilSettings.BaseJuris)
                                {
                                    PostMileage = vehSup.Mileage;
                                }
                                else
                                {
                                    PreMileage = vehSup.Mileage;
                                }
                            }
                        }
                        newRow["Miles"] = PreMileage.ToString();
                        newRow["MTMiles"] = PostMileage.ToString();
                    }
                    else
                    {
                        // Miles is the sum over all jurisdictions and MTMiles is the sum over the
                        // base jurisdiction only. For example, base 500 plus another jurisdiction
                        // 300 gives Miles 800 and MTMiles 500. These are stored as numbers,
                        // whereas the supplement path stores strings.
                        newRow["Miles"] = mileageDtos.Select(a => a.MileageNumber).Sum();
                        newRow["MTMiles"] = mileageDtos.Where(b => b.Jur == utilSettings.BaseJuris).Select(a => a.MileageNumber).Sum();
                    }
                }
                else
                {
                    // With no mileage records at all, the same last-supplement-wins rule as above
                    // fills Miles and MTMiles.
                    long PreMileage = 0, PostMileage = 0;
                    VehicleSupplementDto[] vehSupArray = _vehicleSupplementDao.getVehicleSupplementAccordingToFleet(item.AccountNbr, item.FleetNbr, fltexpYear, fltexpMonth);
                    foreach (VehicleSupplementDto vehSup in vehSupArray)
                    {
                        RegistrantDto reg = _registrantDao.getAllRegDetails(item.AccountNbr, item.FleetNbr, fltexpYear, fltexpMonth, vehSup.SuppNo, vehSup.VehID);
                        if (reg != null)
                        {
                            if (reg.TitleJur == utilSettings.BaseJuris)
                            {
                                PostMileage = vehSup.Mileage;
                            }
                            else
                            {
                                PreMileage = vehSup.Mileage;
                            }
                        }
                    }
                    newRow["Miles"] = PreMileage.ToString();
                    newRow["MTMiles"] = PostMileage.ToString();
                }
                // The same count query is run twice, with true for power units and false for
                // trailers. A non-empty result is expected to contain the "PowerUnits" or
                // "TrailerUnits" key respectively; an empty result writes 0.
                bool PUInd = true;
                var dic_PUCounts = _fleetVehicleDao.fetchAccountPerCountyCounts(item.AccountNbr, item.FleetNbr, item.FltExpYear, item.FltExpMonth, PUInd);
                if (dic_PUCounts.Count > 0)
                {
                    newRow["PowerUnits"] = dic_PUCounts["PowerUnits"];
                }
                else
                {
                    newRow["PowerUnits"] = 0;
                }
                bool TLInd = false;
                var dic_TLCounts = _fleetVehicleDao.fetchAccountPerCountyCounts(item.AccountNbr, item.FleetNbr, item.FltExpYear, item.FltExpMonth, TLInd);
                if (dic_TLCounts.Count > 0)
                {
                    newRow["TrailerUnits"] = dic_TLCounts["TrailerUnits"];
                }
                else
                {
                    newRow["TrailerUnits"] = 0;
                }
                dataTable.Rows.Add(newRow);
                sno++;
            }

            // With no physical-address rows, the flag is cleared and one empty detail row is
            // added, so AccountListRpt is not left empty.
            if (sno > 0)
            {
                isDataFound = true;
            }
            else
            {
                isDataFound = false;
                DataRow newRow = dataTable.NewRow();
                dataTable.Rows.Add(newRow);
            }
        }

        #endregion


        /// <summary>
        /// Generate Non renewed report
        /// </summary>
        /// <param name="flExpyy">Fleet expiration period</param>
        /// <param name="flExpMm">Fleet expiration comes from fleet Exiration month </param>
        /// <param name="LastYearFleetOnly">Indicates the check item status on the UI.</param>
        /// <param name="fltype">Fleet type</param>
        /// <param name="CurrentSession">sessionContext</param>
        /// <param name="isDatafound">Indicates weather the data has found or not</param>
        /// <returns>Non-Renewed report in string format</returns>
        public string generateNonRenewedReport(short flExpyy, short flExpMm, bool LastYearFleetOnly, string fltype, SessionContext CurrentSession, ref bool isDatafound)
        {
            logger.debug("Enter into GenerateReport.generateNonRenewedReport()");
            string reportPath = "";
            Dictionary<int, string> fleetAccounts = new Dictionary<int, string>();
            // The timestamp runs down to milliseconds, which keeps file names from repeated runs
            // for the same year distinct.
            var dtstamp = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            string fileName = "Non-Renewed_Report" + "_" + flExpyy.ToString() + "." + dtstamp;
            // getReportFileName applies the PDF suffix and the user id, or an empty string when
            // there is no session.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, (CurrentSession == null) ? "" : CurrentSession.getUserId());
            reportPath = Constants.ReportFolderPath.IRP.NonRenewReportPath + fileName;
            // The folder is created before export because the export writes straight to
            // reportPath. This step sits outside the try block, so its errors are not wrapped
            // below.
            if (!System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.NonRenewReportPath))
            {
                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.NonRenewReportPath);
            }
            try
            {
                DataSet ds = new DataSet();
                // isDatafound is passed through by reference, so the caller learns whether any
                // fleet rows were found.
                GetNonRenewReportDataSet(ds, flExpyy, flExpMm, fltype, LastYearFleetOnly, ref isDatafound);
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NonRenewAccountReport, ds, String.Empty, String.Empty, reportPath);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in GenerateReport.generateNonRenewedReport()" + exception.Message, exception);
                throw new Exception("Exception in GenerateReport.generateNonRenewedReport()" + exception.Message, exception);
            }
            logger.debug("Exist from GenerateReport.generateNonRenewedReport()");
            // The path is returned even when no data was found; callers need isDatafound to tell
            // the two cases apart.
            return reportPath;
        }

        #region GetNonRenewReportDataSet
        /// <summary>
        ///    Get Non Renew Report DataSet
        /// </summary>
        /// <param name="ds"> DataSet for Report</param>
        /// <param name="flExpyy">Fleet expiration year</param>
        /// <param name="flExpMm">Fleet expiration month</param>
        /// <param name="LastYearFleetOnly">Last year fleet only checkbox</param>
        /// <param name="fltype">Fleet type</param>
        /// <param name="isDatafound">boolean variable</param>
        private void GetNonRenewReportDataSet(DataSet ds, short flExpyy, short flExpMm, string fltype, bool LastYearFleetOnly,
            ref bool isDatafound)
        {
            List<FleetDto> selectedFleetDtos = null;
            FleetDto[] fleetDataArray = null;
            // The DAO selects candidate fleets by expiration year, month and fleet type.
            selectedFleetDtos = _fleetDao.getFleetForNonRenewedReport(flExpyy, flExpMm, fltype);
            Dictionary<int, string> fAccounts = new Dictionary<int, string>();
            // With LastYearFleetOnly set, only fleets whose expiration year and month exactly
            // equal the requested ones are kept; otherwise the DAO list is used as returned.
            if (LastYearFleetOnly)
            {
                selectedFleetDtos = selectedFleetDtos.Where(m => m.FltExpYear == flExpyy && m.FltExpMonth == flExpMm).ToList();
            }
            // fleetDataArray stays null for an empty list, which leads to the empty-row branch
            // below.
            if (selectedFleetDtos.Count != 0)
                fleetDataArray = selectedFleetDtos.ToArray();
            ds.ReadXmlSchema(appUtil.getPhysicalPath(@"~/Reports/CrystalReport.xsd"));
            DataTable reportInfoDataTable = ds.Tables["ReportInfo"];
            DataTable fleetInfoDataTable = ds.Tables["FleetInfo"];
            DataTable ProdTableData = ds.Tables["FeesInfoProd"];
            DataRow drReportInfo = reportInfoDataTable.NewRow();

            DataTable jurInfoDataTable = ds.Tables["JurInfo"];

            int fDtoLength = 0;
            if (fleetDataArray != null)
            {
                fDtoLength = fleetDataArray.Length;
            }
            if (fDtoLength > 0)
            {
                int sno = 0;
                foreach (FleetDto nonRenewedFleetDto in fleetDataArray)
                {
                    // isDatafound is only ever set to true in this method, so with no fleets it
                    // keeps the value the caller passed in.
                    isDatafound = true;
                    DataRow drFeesProdInfo = fleetInfoDataTable.NewRow();
                    drFeesProdInfo["Can"] = nonRenewedFleetDto.AccountNbr;
                    drFeesProdInfo["RegName"] = nonRenewedFleetDto.RegistrantName;
                    // "D3" pads the fleet number to three digits, so 7 becomes "007". FlYear is
                    // written as "MM/YYYY".
                    drFeesProdInfo["FleetNo"] = nonRenewedFleetDto.FleetNbr.ToString("D3");
                    drFeesProdInfo["CMVFleetType"] = nonRenewedFleetDto.FltType;
                    drFeesProdInfo["FlYear"] = nonRenewedFleetDto.FltExpMonth.ToString("00") + "/" + nonRenewedFleetDto.FltExpYear.ToString("0000");
                    // A non-zero USDOT number is zero-padded to nine digits; zero shows the
                    // localized "other carrier" label instead.
                    drFeesProdInfo["MCarrierUsDot"] = (nonRenewedFleetDto.UsdotNbr != 0 ? nonRenewedFleetDto.UsdotNbr.ToString().PadLeft(9, '0') : Utility.Standard.Resources.AppResources.lblothercarrier);


                    drFeesProdInfo["DBAName"] = nonRenewedFleetDto.DBA;
                    sno++;
                    // fAccounts keeps one entry per distinct account, with the first fleet's
                    // CMVFleetType. Its size becomes the report "count", so the count is of
                    // accounts, not fleets: two fleets of one account give a count of 1.
                    if (!fAccounts.ContainsKey(nonRenewedFleetDto.AccountNbr))
                        fAccounts.Add(nonRenewedFleetDto.AccountNbr, nonRenewedFleetDto.CMVFleetType);
                    fleetInfoDataTable.Rows.Add(drFeesProdInfo);
                }
            }
            else
            {
                DataRow drFeesProdInfo = fleetInfoDataTable.NewRow();
                fleetInfoDataTable.Rows.Add(drFeesProdInfo);
            }
            // FromDate and ToDate carry the requested year and month, not a date range.
            drReportInfo["FromDate"] = flExpyy.ToString("0000");
            drReportInfo["ToDate"] = flExpMm.ToString("00");
            drReportInfo["count"] = fAccounts.Count;
            drReportInfo["Header1"] = utilSettings.CMVReportHeader;
            string watermark = "";
            watermark = irpSettings.WaterMarkTxt;
            drReportInfo["watermark"] = watermark;
            reportInfoDataTable.Rows.Add(drReportInfo);
        }
        #endregion

        #region GetEquipmentByUSDOTDataSet
        /// <summary>
        /// GetEquipmentByUSDOTDataSet
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="usdot">UsDotNbr</param>
        /// <param name="FleetExpYear">FleetExpYear</param>
        /// <param name="FleetExpMonth">FleetExpMonth</param>
        /// <param name="FlType">FleetType</param>
        /// <param name="isDataFound">isDataFound</param>
        private void GetEquipmentByUSDOTDataSet(DataSet ds, int usdot, short FleetExpYear, short FleetExpMonth, string FlType,
           ref bool isDataFound, SessionContext context)
        {
            ds.ReadXmlSchema(appUtil.getPhysicalPath(@"~/Reports/CrystalReport.xsd"));
            AppErrors appErrors = new AppErrors();
            DataTable reportInfoDataTable = ds.Tables["ReportInfo"];
            DataRow drReportInfo = reportInfoDataTable.NewRow();
            CviewRequestObj cViewSingelUsdotObj = new CviewRequestObj();
            // CVIEW expects the USDOT number as nine digits with leading zeros; TIN and VIN are
            // sent empty for this single-USDOT lookup.
            cViewSingelUsdotObj.USDOT = usdot.ToString().PadLeft(9, '0');
            cViewSingelUsdotObj.TIN = string.Empty;
            cViewSingelUsdotObj.VIN = string.Empty;
            cViewSingelUsdotObj.OFFICEID = context.OfficeId;

            cViewSingelUsdotObj.APPTYPE = "IRP";
            UICInput uicInput = new UICInput { ParameterDto = cViewSingelUsdotObj, InterfaceName = "CVIEW", OperationName = "GetSingleUSDOTSearchData", UNAME = context.UserId, Enitity = Constants.Entity.VEHICLE };
            UICOutput uicOutput = null;
            // The external CVIEW lookup runs only when the setting is "Y" or the PROXY constant,
            // compared case-insensitively. If the call is made but returns no data, CabCardID
            // stays unset rather than getting the "off" text.
            if (StringUtil.equalsIgnoreCaseOr(utilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
            {
                uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                if (uicOutput != null)
                {
                    if (uicOutput.ResponseDto != null)
                    {
                        // The response is cast directly, so it must be a CVIEWSingleUSDOTSearch.
                        // The carrier's customer name is placed in the CabCardID column.
                        CVIEWSingleUSDOTSearch cvdatanode = (CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;
                        if ((cvdatanode != null) && (cvdatanode.CVIEWSingleUSDOTSearchData != null))
                        {
                            drReportInfo["CabCardID"] = cvdatanode.CVIEWSingleUSDOTSearchData.Customer_Name;
                        }
                    }
                }
            }
            else
            {
                drReportInfo["CabCardID"] = "Cview is off";
            }
            List<EquipmentByUSDOTDto> equipmentByUSDOTDtoList = _vehicleDao.fetchEquipmentByUsDot(usdot, FleetExpYear, FleetExpMonth, FlType);
            var equipmentListPowerUnits = new List<EquipmentByUSDOTDto>();
            // Power units are the vehicles whose body style code maps, through getVehicleType, to
            // the PowerUnit vehicle type. All other vehicles count as non-power.
            equipmentListPowerUnits = equipmentByUSDOTDtoList.Where(a => StringUtil.equalsIgnoreCase(Constants.VehicleType.PowerUnit, Constants.getVehicleType(a.BodyStyleInd))).ToList();
            // Unlike the other builders, no empty detail row is added when there are no vehicles;
            // only the flag is cleared.
            if (equipmentByUSDOTDtoList.Count > 0)
            {
                isDataFound = true;
                DataTable equipmentByUSDOTDataTable = ds.Tables["EquipmentByUSDOT"];
                foreach (EquipmentByUSDOTDto equipmentByUSDOTDto in equipmentByUSDOTDtoList)
                {
                    DataRow newRow = equipmentByUSDOTDataTable.NewRow();

                    string vehMake = "";
                    string vehBodyStyle = "";
                    // Blank make or body-style codes give empty descriptions. Non-blank ones are
                    // looked up in the user's preferred language, with make using the hyphenated
                    // description form. Both fields must be non-null for Trim.
                    if (equipmentByUSDOTDto.ModelMakeInd.Trim() != "")
                    {
                        vehMake = _iCodeTableQueryService.getCodeTableDescWithHyphen("VEHMAKE", equipmentByUSDOTDto.ModelMakeInd, context.UserLanguagePref);
                    }
                    if (equipmentByUSDOTDto.BodyStyleInd.Trim() != "")
                    {
                        vehBodyStyle = _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", equipmentByUSDOTDto.BodyStyleInd, context.UserLanguagePref);
                    }
                    newRow["VehMake"] = vehMake;
                    newRow["BodyStyle"] = vehBodyStyle;
                    newRow["PlateNo"] = equipmentByUSDOTDto.PlateNbr;
                    newRow["VIN"] = equipmentByUSDOTDto.VIN;
                    newRow["AccountNo"] = equipmentByUSDOTDto.AccountNo;
                    newRow["RegName"] = equipmentByUSDOTDto.RegistrantName;
                    // The month is converted to an integer and padded to two digits, followed by
                    // "/" and the year.
                    newRow["MonthYear"] = Convert.ToInt32(equipmentByUSDOTDto.Month).ToString("00") + "/" + equipmentByUSDOTDto.Year.ToString();
                    newRow["UnitNo"] = equipmentByUSDOTDto.UnitNbr;
                    newRow["FleetNo"] = equipmentByUSDOTDto.FleetNo;
                    newRow["FleetType"] = equipmentByUSDOTDto.FleetType;
                    equipmentByUSDOTDataTable.Rows.Add(newRow);
                }
            }
            else
            {
                isDataFound = false;
            }
            // ReportInfo columns carry the totals. Key1 is the padded USDOT number, count is all
            // vehicles, TotalDue and TotalCredit are both the power-unit count, and Hst is the
            // non-power remainder. For example, 10 vehicles with 7 power units give 7, 7 and 3.
            drReportInfo["Key1"] = usdot.ToString("000000000");
            drReportInfo["DataColumn1"] = FleetExpYear;
            drReportInfo["count"] = equipmentByUSDOTDtoList.Count;
            drReportInfo["TotalDue"] = equipmentListPowerUnits.Count;
            drReportInfo["TotalCredit"] = equipmentListPowerUnits.Count;
            drReportInfo["Hst"] = equipmentByUSDOTDtoList.Count - equipmentListPowerUnits.Count;
            drReportInfo["Header1"] = utilSettings.CMVReportHeader;
            string watermark = "";
            watermark = irpSettings.WaterMarkTxt;
            drReportInfo["watermark"] = watermark;
            reportInfoDataTable.Rows.Add(drReportInfo);
        }
        #endregion

        #region GetGVWGreaterThan54999DataSet
        /* getGVWGreaterThan54999Report
         * If Fleet Exiration Month is greater than zero 
         * then get the records acording to FleetYear and FleetExpMonth.
         * else get the records acording to FleetYear
         */
        /// <summary>
        ///    Get GVW Greater Than 54999 Report DataSet
        /// </summary>
        /// <param name="dsT"> DataSet for Report</param>
        /// <param name="FleetExpirationYear">FleetExpirationYear as short</param>
        /// <param name="FleetExpirationMonth">FleetExpirationMonth as short </param>
        /// <param name="FleetType">FleetType as string</param>
        /// <param name="isDataFound">isDataFound as bool</param>
        private void GetGVWGreaterThan54999DataSet(DataSet dsT, short FleetExpirationYear, short FleetExpirationMonth, string FleetType, ref bool isDataFound)
        {
            DataSet ds = new DataSet();
            // The vehicle query fills its own DataSet; only rows from its first table that pass
            // the GVW test are copied into dsT.
            ds = _iVehicleQueryService.getFleetVehiclesDetailForGVWGraterthan(FleetExpirationYear, FleetExpirationMonth, FleetType);

            dsT.ReadXmlSchema(appUtil.getPhysicalPath(@"~/Reports/CrystalReport.xsd"));
            DataTable dtFleetReport = dsT.Tables["ReportInfo"];
            DataRow drFleetReport = dtFleetReport.NewRow();
            string waterMarkText = "";
            waterMarkText = irpSettings.WaterMarkTxt;
            drFleetReport["watermark"] = waterMarkText;
            // A positive month selects the fleet month/year label with "MM/YYYY"; zero or less
            // selects the upper-cased expiration-year label with only the year.
            if (FleetExpirationMonth > 0)
            {
                drFleetReport["ToDate"] = Utility.Standard.Resources.AppResources.lblfleetmmyy + ":";
                drFleetReport["FromDate"] = (FleetExpirationMonth.ToString("00") + "/" + FleetExpirationYear.ToString()).ToString();
            }
            else
            {
                drFleetReport["ToDate"] = Utility.Standard.Resources.AppResources.lblFleetExpirationYear.ToUpper() + ":";
                drFleetReport["FromDate"] = (FleetExpirationYear.ToString());
            }
            dtFleetReport.Rows.Add(drFleetReport);
            int Key1Count = 0; int powerUnitCount = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                List<string> list = new List<string>();
                List<string> list2 = new List<string>();
                string numberOfMonthText = string.Empty;
                foreach (DataRow item in ds.Tables[0].Rows)
                {

                    // Both GVW and the threshold setting go through ConvertToInt, and only
                    // vehicles strictly above the threshold are copied.
                    if (StringUtil.ConvertToInt(item["GVW"].ToString()) > StringUtil.ConvertToInt(utilSettings.GVW54999))
                    //i.e. if gvw>54999
                    {
                        isDataFound = true;
                        // Key1Count starts at 1 and gives each VehicleInfo row and its FleetInfo
                        // row the same key, which links them.
                        Key1Count++;
                        DataTable dtVehicle = dsT.Tables["VehicleInfo"];
                        DataRow drVehicle = dtVehicle.NewRow();
                        DataTable dtFleet = dsT.Tables["FleetInfo"];
                        DataRow drFleet = dtFleet.NewRow();
                        drVehicle["VIN"] = item["VIN_ID"].ToString();
                        drVehicle["UnitNo"] = item["UNIT_NBR"].ToString();
                        drVehicle["WeightGrp"] = (StringUtil.ConvertToInt(item["GVW"].ToString()));
                        drVehicle["Key1"] = Key1Count;

                        dtVehicle.Rows.Add(drVehicle);
                        drFleet["WgtGrp"] = StringUtil.ConvertToInt(item["GVW"].ToString());
                        drFleet["FleetType"] = item["FL_CARRIER_TYPE_IND"].ToString();
                        drFleet["FleetNo"] = Convert.ToInt32(item["FL_NBR"]).ToString("000");
                        drFleet["FleetExpDt"] = (Convert.ToInt32(item["FL_EXP_MM"]).ToString("00") + "/" + item["FL_EXP_CCYY"].ToString());
                        drFleet["Can"] = item["ACCOUNT_NBR"].ToString();
                        // Columns are reused here: OfficeId holds the nine-digit USDOT number,
                        // CarrierType holds the plate number and TIN holds the document status.
                        drFleet["OfficeId"] = (StringUtil.ConvertToInt(item["USDOT_NBR"].ToString()).ToString("000000000"));
                        drFleet["CarrierType"] = item["PLATE_NBR"].ToString();
                        drFleet["TIN"] = item["DOC_STAT_IND"].ToString();
                        drFleet["Key1"] = Key1Count;
                        // The account#fleet key, for example "1001#007", identifies distinct
                        // account/fleet pairs.
                        numberOfMonthText = item["ACCOUNT_NBR"].ToString() + "#" + Convert.ToInt32(item["FL_NBR"]).ToString("000");
                        if (!list.Contains(item["ACCOUNT_NBR"].ToString()))
                        {
                            list.Add(item["ACCOUNT_NBR"].ToString());
                        }
                        if (!list2.Contains(numberOfMonthText))
                        {
                            list2.Add(numberOfMonthText);
                        }
                        powerUnitCount++;
                        // These counts are running values, so the last FleetInfo row holds the
                        // totals. NoTrailerVehicle is the distinct accounts so far,
                        // NumberRegMonths the distinct account/fleet pairs so far and
                        // NoPowerVehicle the qualifying vehicles so far. For rows A/1, A/2 and B/1
                        // they run 1,1,2 then 1,2,3 then 1,2,3.
                        drFleet["NoTrailerVehicle"] = list.Count;
                        drFleet["NumberRegMonths"] = list2.Count;
                        drFleet["NoPowerVehicle"] = powerUnitCount;
                        dtFleet.Rows.Add(drFleet);
                    }
                }
            }
            else
            {
                // Only an empty query result adds this linked pair of empty rows with Key1 1. Rows
                // that all fail the GVW test add nothing, and isDataFound is left unchanged in
                // both cases.
                Key1Count++;
                DataTable dtVehicle = dsT.Tables["VehicleInfo"];
                DataRow drVehicle = dtVehicle.NewRow();
                DataTable dtFleet = dsT.Tables["FleetInfo"];
                DataRow drFleet = dtFleet.NewRow();
                drVehicle["Key1"] = Key1Count;
                dtVehicle.Rows.Add(drVehicle);
                drFleet["Key1"] = Key1Count;
                dtFleet.Rows.Add(drFleet);
            }
        }
        #endregion
    }
}
