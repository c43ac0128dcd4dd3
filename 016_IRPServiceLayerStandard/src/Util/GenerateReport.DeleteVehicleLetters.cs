/*
 * Generates delete-vehicle letters as PDF files for the vehicles on a supplement and merges them
 * into one file. DeleteVehicleLetters loads the fleet, the mailing address and the vehicle
 * supplement records once. It then checks each vehicle's documents and body style, calls the
 * letter builders and collects the path each one returns. Each builder loads an empty DataSet from
 * a shared schema and adds one row to each of its header tables. It then exports the set to PDF
 * through a report template, passes the file to printReport and returns its path; the second
 * letter also fills a jurisdiction table through writeDataForDeleteVehicleLetter. All of them rely
 * on the class's shared logger, appUtil, settings, DAOs and query services.
 */
#region Imports
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System.Linq;
#endregion
namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
        {

            #region Private Services Methods
            /// <summary>
            /// Generate delete vehicle Letter pdf.
            /// </summary>

            public string generateDeleteVehicleLetter1(SupplementDto suppDto, FleetDto fleetDto, AddressDto addressDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto regDto, VehicleDto vehicleDto, SessionContext context)
            {
                // Builds the first delete-vehicle letter for one vehicle by filling the
                // ReportInfo, AccountInfo, FleetInfo and VehicleInfo tables, exporting them
                // through the DeleteVehicleLetter1 template and printing the PDF. Any failure
                // inside the try block is logged and rethrown as a new Exception that keeps the
                // original as its inner exception, so the caller gets a path only when export and
                // print finished.
                logger.debug("Entering in GenerateReport.generateDeleteVehicleLetter1()");
                string folderPath = Constants.ReportFolderPath.IRP.DelVehReportPath;
                // The "HH" format is the 24-hour clock, so the same wall time in the morning and
                // in the evening gives different time parts; the yyyyMMdd prefix keeps the days
                // apart. Example: 2:05:09.123 PM gives "140509123".
                string reportPath = folderPath + "IRP_Delete_Vehicle_Letter1" + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                // getReportFileName takes the base name, the PDF suffix and the user id and
                // returns the path that is exported to and returned; it runs before the try block,
                // so a failure here is neither logged nor wrapped by this method.
                reportPath = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF, context.UserId);

                try
                {
                    // The folder has to exist before the export writes into it; CreateDirectory
                    // runs only when the folder is missing.
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    DataSet rds = new DataSet();
                    // The named Tables lookups below depend on this schema; a table it does not
                    // define comes back null, and NewRow on it throws.
                    rds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                    // Writing data for ReportInfo
                    DataTable dtReport = rds.Tables["ReportInfo"];
                    DataRow dr;
                    dr = dtReport.NewRow();

                    string watermark = irpSettings.WaterMarkTxt;
                    dr["watermark"] = watermark;
                    // RunDate takes only the date part of the current time.
                    dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                    dtReport.Rows.Add(dr);


                    //Mailing Address                    
                    String addrMail1 = string.Empty;
                    String addrMail2 = string.Empty;
                    String addrMail3 = string.Empty;
                    String attention = string.Empty;

                    // With a null address, all three mailing lines and the attention text stay
                    // empty strings.
                    if (addressDto != null)
                    {
                        addrMail1 = addressDto.Line1;

                        // A second street line is folded into the first, so the city line always
                        // lands in MailingAddr2 and MailingAddr3 stays empty in both branches; for
                        // example, Line1 "12 Main St" with Line2 " Suite 4 " gives "12 Main St,
                        // Suite 4".
                        if (addressDto.Line2 == null || addressDto.Line2 == string.Empty)
                        {
                            addrMail2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                            addrMail3 = "";
                        }
                        else
                        {
                            addrMail1 = addrMail1 + ", " + addressDto.Line2.Trim();
                            addrMail2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        }
                        // The attention text is the lblAttn resource followed by AttnTo, and only
                        // when AttnTo is not blank; it goes into FleetInfo as Name2, not into the
                        // address table.
                        if (addressDto.AttnTo != null && StringUtil.isNotBlank(addressDto.AttnTo))
                        {
                            attention = AppResources.lblAttn + addressDto.AttnTo;
                        }
                    }

                    DataTable dtAccount = rds.Tables["AccountInfo"];
                    DataRow drAccount = dtAccount.NewRow();

                    drAccount["MailingAddr1"] = addrMail1;
                    drAccount["MailingAddr2"] = addrMail2;
                    drAccount["MailingAddr3"] = addrMail3;

                    drAccount["AccountInfoCan"] = suppDto.AccountNbr.ToString();

                    dtAccount.Rows.Add(drAccount);

                    // Finds the vehicle-supplement record for this vehicle's key and VehID, then
                    // the supplement that record's key names; both are read without null checks,
                    // so both lookups must succeed. That record's effective date becomes
                    // VehicleAdded, and that supplement's RemmitedD becomes the enforcement date.
                    VehicleSupplementDto deletedVehSupplDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID);
                    SupplementDto deletedSuppDto = _supplementDao.getSupplement(deletedVehSupplDto.AccountNo, deletedVehSupplDto.FleetNo, deletedVehSupplDto.FltExpYr, deletedVehSupplDto.FltExpM, deletedVehSupplDto.SuppNo);


                    //Fleet 
                    DataTable dtFleet = rds.Tables["FleetInfo"];
                    DataRow drFleet = dtFleet.NewRow();

                    drFleet["Name1"] = fleetDto.RegistrantName;
                    drFleet["Name2"] = attention;
                    // The "000" format pads the fleet number to three digits, so 7 becomes "007".
                    drFleet["FleetNo"] = suppDto.FltNbr.ToString("000");
                    drFleet["VehicleAdded"] = deletedVehSupplDto.VehSupEffDt.ToString(Constants.DateFormat);
                    drFleet["VehicleDeleted"] = vehicleSupplementDto.DelDt.ToString(Constants.DateFormat);
                    drFleet["DBAName"] = fleetDto.DBA;
                    // DateTime.MinValue counts as no date, so EnforcementDate is left unassigned
                    // rather than printed as the minimum date.
                    if (deletedSuppDto.RemmitedD != DateTime.MinValue)
                    {
                        drFleet["EnforcementDate"] = deletedSuppDto.RemmitedD.ToString(Constants.DateFormat);
                    }
                    drFleet["PellavelInd"] = vehicleSupplementDto.McoF;
                    string stx = "";
                    // When the extension is not blank, it follows the formatted phone number after
                    // one space; otherwise only the formatted number is used.
                    if (StringUtil.isNotBlank(fleetDto.ExtensionNumber))
                        stx = appUtil.convertPhoneNo(fleetDto.PhoneNumber) + " " + fleetDto.ExtensionNumber;
                    else
                        stx = appUtil.convertPhoneNo(fleetDto.PhoneNumber);
                    drFleet["CellNo"] = stx;
                    drFleet["FaxNo"] = appUtil.convertPhoneNo(fleetDto.FaxNo);
                    drFleet["SuppNo"] = suppDto.SuppNbr;
                    drFleet["FlYear"] = suppDto.FltExpCcYy;
                    drFleet["FlMonth"] = suppDto.FltExpMm;

                    dtFleet.Rows.Add(drFleet);

                    //Vehicle 
                    DataTable dtVeh = rds.Tables["VehicleInfo"];
                    DataRow drVeh = dtVeh.NewRow();

                    drVeh["UnitNo"] = regDto.UnitNo;


                    drVeh["ModelYear"] = vehicleDto.ModelCCYY;

                    string vehMake = "";

                    // The vehicle make is the VEHMAKE code table description for the vehicle's
                    // make indicator, in the session user's preferred language.
                    vehMake = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", vehicleDto.getModelMakeInd(), context.UserLanguagePref);
                    drVeh["VehMake"] = vehMake;
                    drVeh["VIN"] = vehicleDto.VIN;
                    drVeh["PlateNo"] = regDto.PlateNbr;
                    drVeh["UsdotNo"] = regDto.UsdotNo;
                    drVeh["GrossVehWeight"] = regDto.GrossWgtQ;

                    dtVeh.Rows.Add(drVeh);


                    // The export runs only after every table has its row, because the report reads
                    // the whole DataSet; printReport then gets the finished file with the
                    // delete-vehicle letter label.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DeleteVehicleLetter1, rds, string.Empty, string.Empty, reportPath, false, ExportFormatType.PortableDocFormat);
                    printReport(reportPath, AppResources.lblDeleteVehicleLetter, context);

                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in GenerateReport : generateDeleteVehicleLetter1()" + ex.Message, ex);
                    throw new Exception("Error in GenerateReport:generateDeleteVehicleLetter1() " + ex.Message, ex);
                }
                finally
                {
                }
                // Reached only when export and print completed without an exception.
                return reportPath;

            }

            /// <summary>
            /// Builds the second delete-vehicle letter from the same address and header tables as
            /// the first, with fewer fleet and vehicle columns. It adds a JurInfo table with one
            /// row per jurisdiction fee line that has usable distance data. Fees come from
            /// getFeeByVehId for the supplement that the vehicle-supplement lookup finds, and
            /// distances come from the fleet's mileage records.
            /// </summary>
            public string generateDeleteVehicleLetter2(SupplementDto suppDto, FleetDto fleetDto, AddressDto addressDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto regDto, VehicleDto vehicleDto, SessionContext context)
            {
                logger.debug("Entering in GenerateReport.generateDeleteVehicleLetter2()");
                string folderPath = Constants.ReportFolderPath.IRP.DelVehReportPath;
                string reportPath = folderPath + "IRP_Delete_Vehicle_Letter2" + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                reportPath = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF, context.UserId);
                try
                {
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    DataSet rds = new DataSet();
                    rds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                    // Writing data for ReportInfo
                    DataTable dtReport = rds.Tables["ReportInfo"];
                    DataRow dr;
                    dr = dtReport.NewRow();

                    string watermark = irpSettings.WaterMarkTxt;
                    dr["watermark"] = watermark;
                    dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                    dtReport.Rows.Add(dr);


                    //Mailing Address                   
                    String addrMail1 = string.Empty;
                    String addrMail2 = string.Empty;
                    String addrMail3 = string.Empty;
                    String attention = string.Empty;

                    if (addressDto != null)
                    {
                        addrMail1 = addressDto.Line1;

                        if (addressDto.Line2 == null || addressDto.Line2 == string.Empty)
                        {
                            addrMail2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                            addrMail3 = "";
                        }
                        else
                        {
                            addrMail1 = addrMail1 + ", " + addressDto.Line2.Trim();
                            addrMail2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        }
                        if (addressDto.AttnTo != null && StringUtil.isNotBlank(addressDto.AttnTo))
                        {
                            attention = AppResources.lblAttn + addressDto.AttnTo;
                        }
                    }

                    DataTable dtAccount = rds.Tables["AccountInfo"];
                    DataRow drAccount = dtAccount.NewRow();

                    drAccount["MailingAddr1"] = addrMail1;
                    drAccount["MailingAddr2"] = addrMail2;
                    drAccount["MailingAddr3"] = addrMail3;
                    // Unlike the first letter, no account number goes into AccountInfo; it is
                    // written to FleetInfo's Can column instead.
                    dtAccount.Rows.Add(drAccount);


                    DataTable dtFleet = rds.Tables["FleetInfo"];
                    DataRow drFleet = dtFleet.NewRow();

                    drFleet["Name1"] = fleetDto.RegistrantName;
                    drFleet["FleetNo"] = suppDto.FltNbr.ToString("000");
                    drFleet["Can"] = fleetDto.AccountNbr;
                    drFleet["DBAName"] = fleetDto.DBA;
                    drFleet["Name2"] = attention;

                    dtFleet.Rows.Add(drFleet);


                    DataTable dtVeh = rds.Tables["VehicleInfo"];
                    DataRow drVeh = dtVeh.NewRow();

                    drVeh["UnitNo"] = regDto.UnitNo;
                    drVeh["VIN"] = vehicleDto.VIN;
                    drVeh["PlateNo"] = regDto.PlateNbr;

                    dtVeh.Rows.Add(drVeh);




                    List<KeyValuePair<string, decimal[]>> result = new List<KeyValuePair<string, decimal[]>>();

                    // A null vehicle supplement skips every fee and mileage lookup, so the letter
                    // is exported with an empty JurInfo table.
                    if (vehicleSupplementDto != null)
                    {
                        VehicleSupplementDto deletedVehSupplDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID);
                        SupplementDto deletedSuppDto = _supplementDao.getSupplement(deletedVehSupplDto.AccountNo, deletedVehSupplDto.FleetNo, deletedVehSupplDto.FltExpYr, deletedVehSupplDto.FltExpM, deletedVehSupplDto.SuppNo);
                        // Each entry pairs a jurisdiction code with a decimal array whose first
                        // element becomes the row's net amount. The list is looked up by the found
                        // supplement's key, the vehicle id and the current supplement's type
                        // indicator.
                        result = _iVehicleQueryService.getFeeByVehId(deletedSuppDto.AccountNbr, deletedSuppDto.FltNbr, deletedSuppDto.FltExpCcYy, deletedSuppDto.FltExpMm, deletedSuppDto.SuppNbr, deletedVehSupplDto.VehID, suppDto.SuppTypeInd);


                        List<KeyValuePair<string, decimal[]>> caJurs = result.Where(a => appUtil.getCountryCode(a.Key) == "CA" && a.Key != utilSettings.BaseJuris).OrderBy(a => a.Key).ToList();
                        List<KeyValuePair<string, decimal[]>> usJurs = result.Where(a => appUtil.getCountryCode(a.Key) == "US" && a.Key != utilSettings.BaseJuris).OrderBy(a => a.Key).ToList();

                        List<KeyValuePair<string, decimal[]>> logJurSortOut = new List<KeyValuePair<string, decimal[]>>();
                        logJurSortOut.AddRange(usJurs);
                        logJurSortOut.AddRange(caJurs);
                        long totalMileage = 0, mileageno = 0;
                        DataTable dtJurInfo = rds.Tables["JurInfo"];
                        int i = 0;
                        // Walks the fee list in the order it was returned; when the query returned
                        // null, the check ends the loop at once.
                        while (result != null && i < result.Count)
                        {
                            // Mileage is fetched by the current vehicle supplement's fleet key and
                            // the entry's jurisdiction, not by the supplement found above.
                            var mileageDto = _mileageDao.fetchMileage(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, result[i].Key);
                            // There are three outcomes. Type "A" with zero distance gets no row
                            // unless the session is a trailer fleet. A mileage record of any other
                            // type except "N" (in any letter case) gets a row. No record, or type
                            // "N", gets no row. For example, type "A" with 0 on a trailer fleet
                            // falls through to the second test and gets a row.
                            if (mileageDto != null && mileageDto.MileageType == "A" && mileageDto.MileageNumber == 0
                                && !context.IsTrailerFleet)
                            {
                                //Do nothing
                            }
                            else if (mileageDto != null && !mileageDto.getMileageType().equalsIgnoreCase("N"))
                            {
                                // The gross weight is looked up for each jurisdiction from the
                                // registrant's weight group and is printed with a " lb" suffix.
                                int gvw = _iVehicleSupplementCommandSevice.getGVW(
                               vehicleSupplementDto.AccountNo,
                               vehicleSupplementDto.FleetNo,
                               vehicleSupplementDto.FltExpYr,
                               vehicleSupplementDto.FltExpM,
                               vehicleSupplementDto.SuppNo,
                               regDto.WeightGroupNo,
                               result[i].Key);//add jur

                                mileageno = mileageDto.getMileageNumber();
                                totalMileage = totalMileage + Convert.ToInt32(mileageno);
                                DataRow jurRow;
                                string weightUnit = "";
                                weightUnit = " lb";
                                string jurName = result[i].Key;


                                BaseVehFeesDto baseFeeCreditIwi = new BaseVehFeesDto();
                                // The base jurisdiction gets two rows. The first call writes "ID
                                // Reg Fee 1" with the base fee minus the base credit. The same
                                // array slot is then overwritten with the weight fee minus the
                                // weight credit, and the call after the if writes it as "ID Reg
                                // Fee 2". Example: BaseM 100 and BaseCreditM 30 give 70;
                                // WeightFeeM 250 and WeightCreditM 50 give 200.
                                if (mileageDto.Jur == utilSettings.BaseJuris)
                                {
                                    baseFeeCreditIwi = _vehicleFeeDao.getBaseVehFeesDtosByVehicle(
                                  deletedSuppDto.AccountNbr,
                                  deletedSuppDto.FltNbr,
                                  deletedSuppDto.FltExpCcYy,
                                  deletedSuppDto.FltExpMm,
                                  deletedSuppDto.SuppNbr,
                                  vehicleSupplementDto.VehID);
                                    jurName = "ID Reg Fee 1";
                                    // result[i] returns a copy of the pair, but Value is an array,
                                    // so this assignment changes the array held in the list; the
                                    // helper reads that same slot, which is why it is set before
                                    // each call.
                                    result[i].Value[0] = baseFeeCreditIwi.BaseM - baseFeeCreditIwi.BaseCreditM;
                                    jurRow = writeDataForDeleteVehicleLetter(result, deletedSuppDto, mileageno, dtJurInfo, i, mileageDto, gvw, weightUnit, jurName);
                                    result[i].Value[0] = baseFeeCreditIwi.WeightFeeM - baseFeeCreditIwi.WeightCreditM;
                                    jurName = "ID Reg Fee 2";

                                }
                                // For every other jurisdiction, this is the only row, and it uses
                                // the fee value from the list unchanged.
                                jurRow = writeDataForDeleteVehicleLetter(result, deletedSuppDto, mileageno, dtJurInfo, i, mileageDto, gvw, weightUnit, jurName);

                            }
                            i++;
                        }
                    }

                    // Exported after the loop, so every JurInfo row is in the DataSet when the
                    // report renders.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DeleteVehicleLetter2, rds, string.Empty, string.Empty, reportPath, false, ExportFormatType.PortableDocFormat);
                    printReport(reportPath, AppResources.lblDeleteVehicleLetter, context);
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in GenerateReport : generateDeleteVehicleLetter2()" + ex.Message, ex);
                    throw new Exception("Error in GenerateReport:generateDeleteVehicleLetter2() " + ex.Message, ex);
                }
                finally
                {
                }

                return reportPath;
            }

            /// <summary>
            /// Adds one JurInfo row to the given table and returns it; the amount is element 0 of
            /// result[j].Value, so the caller sets that slot first. The start and end dates come
            /// from the supplement passed in, which in the second letter is the found supplement,
            /// not the current one.
            /// </summary>
            private DataRow writeDataForDeleteVehicleLetter(List<KeyValuePair<string, decimal[]>> result, SupplementDto vehAddSuppDto, long mileageno, DataTable dtJurInfo, int j,
                MileageDto mileageDto, int gvw, string weightUnit, string jurName)
                {

                    DataRow jurRow = dtJurInfo.NewRow();

                    jurRow["JurName"] = jurName;
                    // The unit is appended directly, so 80000 with " lb" prints "80000 lb".
                    jurRow["GrossWgt"] = gvw.ToString() + weightUnit;
                    // The percentage is rounded to three decimal places, so 12.3456 prints
                    // "12.346".
                    jurRow["MlgPer"] = mileageDto.getMileagePercentage().ToString("0.000");

                    jurRow["NetAmount"] = StringUtil.amtToString(result[j].Value[0], true);

                    jurRow["DistanceType"] = mileageDto.getMileageType();
                    jurRow["Distance"] = mileageno.ToString();

                    jurRow["MileageEndDate"] = vehAddSuppDto.PaymentD.ToString(Constants.DateFormat);
                    jurRow["MileageYear"] = mileageDto.MileageEffYear.ToString();
                    jurRow["MileageStartDate"] = vehAddSuppDto.SuppEffDate.ToString(Constants.DateFormat);
                    dtJurInfo.Rows.Add(jurRow);

                    return jurRow;
                }

            /// <summary>
            /// Generate delete vehicle Letter pdf.
            /// </summary>
            public string generateDeleteVehicleLetter3(SupplementDto suppDto, FleetDto fleetDto, AddressDto addressDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto regDto, VehicleDto vehicleDto, SessionContext context)
            {
                // Builds the third delete-vehicle letter, which carries only the address, account
                // and fleet numbers, the deletion date and the vehicle's unit, VIN and plate. It
                // is exported with the DeleteVehicleLetter3 template, and errors are logged and
                // rethrown wrapped, as in the other letters.
                logger.debug("Entering in GenerateReport.generateDeleteVehicleLetter3()");
                string folderPath = Constants.ReportFolderPath.IRP.DelVehReportPath;
                string reportPath = folderPath + "IRP_Delete_Vehicle_Letter3" + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                reportPath = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF, context.UserId);
                try
                {
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    DataSet rds = new DataSet();
                    rds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                    // Writing data for ReportInfo
                    DataTable dtReport = rds.Tables["ReportInfo"];
                    DataRow dr;
                    dr = dtReport.NewRow();

                    string watermark = irpSettings.WaterMarkTxt;
                    dr["watermark"] = watermark;
                    dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                    dtReport.Rows.Add(dr);


                    //Mailing Address
                    String addrMail1 = string.Empty;
                    String addrMail2 = string.Empty;
                    String addrMail3 = string.Empty;
                    String attention = string.Empty;

                    if (addressDto != null)
                    {
                        addrMail1 = addressDto.Line1;

                        if (addressDto.Line2 == null || addressDto.Line2 == string.Empty)
                        {
                            // The city and jurisdiction are separated by two spaces here, rather
                            // than the comma used in the other two letters.
                            addrMail2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                            addrMail3 = "";
                        }
                        else
                        {
                            addrMail1 = addrMail1 + ", " + addressDto.Line2.Trim();
                            addrMail2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        }
                        if (addressDto.AttnTo != null && StringUtil.isNotBlank(addressDto.AttnTo))
                        {
                            attention = AppResources.lblAttn + addressDto.AttnTo;
                        }
                    }

                    DataTable dtAccount = rds.Tables["AccountInfo"];
                    DataRow drAccount = dtAccount.NewRow();

                    drAccount["MailingAddr1"] = addrMail1;
                    drAccount["MailingAddr2"] = addrMail2;
                    drAccount["MailingAddr3"] = addrMail3;

                    // The account number comes from the fleet record here, while the first letter
                    // takes it from the supplement.
                    drAccount["AccountInfoCan"] = fleetDto.AccountNbr;

                    dtAccount.Rows.Add(drAccount);



                    DataTable dtFleet = rds.Tables["FleetInfo"];
                    DataRow drFleet = dtFleet.NewRow();

                    drFleet["Name1"] = fleetDto.RegistrantName;
                    drFleet["FleetNo"] = suppDto.FltNbr.ToString("000");
                    drFleet["Name2"] = attention;
                    drFleet["VehicleDeleted"] = vehicleSupplementDto.DelDt.ToString(Constants.DateFormat);

                    dtFleet.Rows.Add(drFleet);


                    //Vehicle 
                    DataTable dtVeh = rds.Tables["VehicleInfo"];
                    DataRow drVeh = dtVeh.NewRow();

                    drVeh["UnitNo"] = regDto.UnitNo;


                    drVeh["VIN"] = vehicleDto.VIN;
                    drVeh["PlateNo"] = regDto.PlateNbr;
                    dtVeh.Rows.Add(drVeh);


                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DeleteVehicleLetter3, rds, string.Empty, string.Empty, reportPath, false, ExportFormatType.PortableDocFormat);
                    printReport(reportPath, AppResources.lblDeleteVehicleLetter, context);
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in GenerateReport : generateDeleteVehicleLetter3()" + ex.Message, ex);
                    throw new Exception("Error in GenerateReport:generateDeleteVehicleLetter3() " + ex.Message, ex);
                }
                finally
                {
                }
                return reportPath;
            }
        #endregion

            #region Public Methods
            /// <summary>
            /// Makes the delete-vehicle letters for every vehicle on a supplement and merges them
            /// into one PDF whose path is returned. It returns an empty string when suppDto is null
            /// or no letter was made. isAllVehDocsCollected is only ever set to false here, so it
            /// reports full collection only if the caller passed it in as true.
            /// </summary>
            public string DeleteVehicleLetters(SupplementDto suppDto, AppErrors errors, SessionContext irpSessionContext, ref bool isAllVehDocsCollected)
            {
                logger.debug("Entering of PaymentServiceImpl.DeleteVehicleLetters()");

                string mergedletterPath = string.Empty;

                try
                {

                    if (suppDto != null)
                    {
                        List<string> vehicleLetters = new List<string>();
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);

                        // The "M" address is tried first and the "P" address only when that
                        // returns null; if both are null, every mailing line in the letters is
                        // empty.
                        AddressDto addressDto = _addressDao.getAddress(suppDto.AccountNbr, "M", "I", suppDto.FltNbr, suppDto.FltExpCcYy);



                        if (addressDto == null)
                            addressDto = _addressDao.getAddress(suppDto.AccountNbr, "P", "I", suppDto.FltNbr, suppDto.FltExpCcYy);

                        // Letter paths are appended in the order the vehicle supplement records
                        // are returned, which fixes their order in the merged file.
                        VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), suppDto.getSuppNbr());
                        foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupplementDtos)
                        {

                            RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, vehicleSupplementDto.VehID);
                            bool isSysTemDocsCollected = false;

                            // When Constants.IsPlateReturnDate is false, no document check runs
                            // and every vehicle counts as collected.
                            if (Constants.IsPlateReturnDate)
                            {
                                // checkForDocuments takes errors by reference, so the AppErrors
                                // used later in this method may be the one it hands back.
                                isSysTemDocsCollected = _iDocumentTrackingQueryService.checkForDocuments(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.SuppNo, vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), "VEH", vehicleSupplementDto.SrvcTypeInd, RequiredDocumentStatus.CREDENTIALS, irpSessionContext, ref errors, false, vehicleSupplementDto.VehID, true, 0);
                            }
                            else
                            {
                                isSysTemDocsCollected = true;
                            }

                            // A vehicle whose documents are not collected gets no letter and
                            // clears isAllVehDocsCollected, and the loop carries on with the next
                            // vehicle.
                            if (isSysTemDocsCollected)
                            {
                                // A vehicle whose body style matches any of TrailerFleetBodyTypes,
                                // ignoring case, gets no letter at all.
                                if (!vehicleDto.BodyStyleInd.equalsIgnoreCaseOr(Constants.TrailerFleetBodyTypes.ToArray()))
                                {
                                    vehicleLetters.Add(generateDeleteVehicleLetter1(suppDto, fleetDto, addressDto, vehicleSupplementDto, registrantDto, vehicleDto, irpSessionContext));
                                    // The first letter is always made for an eligible vehicle.
                                    // When the base jurisdiction is "MO" in any case,
                                    // generateDeleteVehicleLetterJur adds another letter.
                                    // Otherwise the second letter is added unless the fleet's CMV
                                    // type is the intrastate type, so each eligible vehicle adds
                                    // one or two paths.
                                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
                                    {
                                        vehicleLetters.Add(generateDeleteVehicleLetterJur(suppDto, fleetDto, addressDto, vehicleSupplementDto, registrantDto, vehicleDto, irpSessionContext));
                                    }
                                    else
                                    {
                                        if (!fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
                                        {
                                            vehicleLetters.Add(generateDeleteVehicleLetter2(suppDto, fleetDto, addressDto, vehicleSupplementDto, registrantDto, vehicleDto, irpSessionContext));
                                        }

                                    }

                                }
                            }
                            else
                            {
                                isAllVehDocsCollected = false;
                            }

                        }

                        // Merging is skipped when no letter was made, which leaves the empty path.
                        // The merged name holds the account number and the current time to the
                        // second, such as "DeleteVehiceLetters_12345_" followed by the
                        // MM.dd.yyyy.HH.mm.ss stamp and ".pdf".
                        if (vehicleLetters.Count > 0)
                            mergedletterPath = appUtil.mergePdfFiles(vehicleLetters, irpSettings.MergeFilePath, "DeleteVehiceLetters_" + suppDto.AccountNbr.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf");

                        // For delivery type "P" with a print client type of "L" or blank, an error
                        // is added even when letters were merged: the GEN1090 message when isprint
                        // is set, otherwise Message.
                        if (suppDto.ElecDeliveryType.equalsIgnoreCaseOr("P"))
                        {
                            if (utilSettings.PrintServiceClientType == "L" || StringUtil.isEmptyTrim(utilSettings.PrintServiceClientType))
                            {

                                if (isprint)
                                {
                                    errors.addAppError(new Utility.Standard.Util.AppError(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1090)));
                                }
                                else
                                {
                                    errors.addAppError(Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in EntGenerateReport : DeleteVehicleLetters()" + ex.Message, ex);
                    throw new Exception("Error in EntGenerateReport:DeleteVehicleLetters() " + ex.Message, ex);
                }

                logger.debug("Exiting of PaymentServiceImpl.DeleteVehicleLetters()");

                return mergedletterPath;
            }
            #endregion
        }
    }
