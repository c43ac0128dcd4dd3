/*
 * Builds a delete-vehicle letter for jurisdictions as a PDF. It fills a DataSet shaped by the
 * CrystalReport.xsd schema with a report-info row and a mailing-address row. When a vehicle
 * supplement is given, it also adds a fleet row and one row for each allowed jurisdiction in the
 * vehicle's fee list that has a usable mileage record. The filled DataSet is exported to a file
 * that is then printed. Any failure is logged and rethrown wrapped with the method name, and on
 * success the generated file path is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// Returns the path of the exported letter. addressDto may be null, which leaves the
        /// address blank, while fleetDto, suppDto, regDto and vehicleDto are read only inside the
        /// branch taken when vehicleSupplementDto is non-null.
        /// </summary>
        public string generateDeleteVehicleLetterJur(SupplementDto suppDto, FleetDto fleetDto, AddressDto addressDto,
            VehicleSupplementDto vehicleSupplementDto, RegistrantDto regDto, VehicleDto vehicleDto,
            SessionContext context)
        {
            logger.debug("Entering in GenerateReport.generateDeleteVehicleLetterJur()");
            var physicalPath = Constants.ReportFolderPath.IRP.DelVehReportPath;
            // The time part uses the 24-hour "HH", so a morning and an
            // evening run on the same day get different time parts.
            var outputFile = physicalPath + "IRP_Delete_Vehicle_LetterJur_" +
                             DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                
            // The timestamped base name, the PDF suffix and the user id go to the file-name
            // helper, and its result is both the export target and the return value.
            outputFile = appUtil.getReportFileName(outputFile, Constants.CredentialFileSuffix.PDF, context.UserId);
                
            try
            {
                // The folder must exist before the exporter writes into it, and CreateDirectory
                // also creates any missing parent folders.
                if (!Directory.Exists(physicalPath))
                    Directory.CreateDirectory(physicalPath);

                var dsInfo = new DataSet();
                // ReadXmlSchema loads only the table structure, so ReportInfo, AccountInfo,
                // FleetInfo and JurInfo start empty. The names used below must match the schema,
                // because the Tables indexer returns null for an unknown name.
                dsInfo.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                var reportInfoTable = dsInfo.Tables["ReportInfo"];
                var reportInfoRow = reportInfoTable.NewRow();
                var watermarkTxt = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = watermarkTxt;
                // Only the date part of now is passed, so the run date carries no time of day.
                reportInfoRow["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                reportInfoTable.Rows.Add(reportInfoRow);

                var mailingAddress1 = string.Empty;
                var mailingAddress2 = string.Empty;
                var mailingAddress3 = string.Empty;
                if (addressDto != null)
                {
                    mailingAddress1 = addressDto.Line1;
                    // Only null or empty counts as no second line, so a whitespace-only Line2
                    // takes the else branch and appends ", " with an empty trimmed value.
                    if ((addressDto.Line2 == null) || (addressDto.Line2 == string.Empty))
                    {
                        mailingAddress2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " +
                                          appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        mailingAddress3 = "";
                    }
                    else
                    {
                        mailingAddress1 = mailingAddress1 + ", " + addressDto.Line2.Trim();
                        mailingAddress2 = addressDto.CityDesc + ", " + addressDto.JUR + "  " +
                                          appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }

                var accountInfoDt = dsInfo.Tables["AccountInfo"];
                var accountInfoDr = accountInfoDt.NewRow();
                accountInfoDr["MailingAddr1"] = mailingAddress1;
                accountInfoDr["MailingAddr2"] = mailingAddress2;
                accountInfoDr["MailingAddr3"] = mailingAddress3;
                accountInfoDt.Rows.Add(accountInfoDr);
                // Starting with an empty list means a null vehicleSupplementDto produces a letter
                // with only the report-info and address rows.
                var jurMileage = new List<KeyValuePair<string, decimal[]>>();
                if (vehicleSupplementDto != null)
                {
                    // The supplement in which the vehicle was added supplies the added date and
                    // the keys for the fee lookup, while the deleted date comes from the record
                    // passed in.
                    var vehSuppDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(
                        vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr,
                        vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo,
                        vehicleSupplementDto.VehID);
                    var supplementDto =
                        _supplementDao.getSupplement(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr,
                            vehSuppDto.FltExpM,
                            vehSuppDto.SuppNo);
                    var fleetInfoTable = dsInfo.Tables["FleetInfo"];
                    var fleetInfoDr = fleetInfoTable.NewRow();
                    fleetInfoDr["Name1"] = fleetDto.RegistrantName;
                    fleetInfoDr["DBAName"] = fleetDto.DBA;
                    fleetInfoDr["VehicleAdded"] = vehSuppDto.VehSupEffDt.ToString(Constants.DateFormat);
                    fleetInfoDr["VehicleDeleted"] = vehicleSupplementDto.DelDt.ToString(Constants.DateFormat);
                    fleetInfoTable.Rows.Add(fleetInfoDr);
                    // The fees are keyed by jurisdiction code; of each value array only element 0
                    // is used, as the net amount.
                    jurMileage = _iVehicleQueryService.getFeeByVehId(supplementDto.AccountNbr, supplementDto.FltNbr,
                        supplementDto.FltExpCcYy, supplementDto.FltExpMm,
                        supplementDto.SuppNbr, vehSuppDto.VehID, suppDto.SuppTypeInd);
                    var jurisMileageKVList = new List<KeyValuePair<string, decimal[]>>();
                    // Only codes in the allowed-jurisdiction list are kept, compared without
                    // regard to case, and they are sorted by code so the letter lists
                    // jurisdictions in that order.
                    jurisMileageKVList.AddRange(
                        jurMileage.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, Constants.AllowJurToGenerateDeleteVehLetter))
                            .OrderBy(a => a.Key).ToList());

                    var jurisdiction = dsInfo.Tables["JurInfo"];
                    var k = 0;
                    while (jurisMileageKVList != null && k < jurisMileageKVList.Count)
                    {
                        var mileageDto = _mileageDao.fetchMileage(vehicleSupplementDto.AccountNo,
                            vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr,
                            vehicleSupplementDto.FltExpM,
                            jurisMileageKVList[k].Key);
                        // No row is written for an "A" mileage record with zero distance unless
                        // the fleet is a trailer fleet. No row is written either when the record
                        // is missing or its type is "N" in any case. The "A" test is
                        // case-sensitive.
                        if ((mileageDto != null) && mileageDto.MileageType == "A" && mileageDto.MileageNumber == 0 &&
                            !context.IsTrailerFleet)

                        {
                            // do not set it 
                        }
                        else if ((mileageDto != null) && !StringUtil.equalsIgnoreCase(mileageDto.getMileageType(), "N"))
                        {
                            // The gross vehicle weight is fetched per jurisdiction using the
                            // registrant's weight group.
                            var gvw =
                                _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.AccountNo,
                                    vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr,
                                    vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, regDto.WeightGroupNo,
                                    jurisMileageKVList[k].Key);
                            var jurCode = jurisMileageKVList[k].Key;
                            var jurisdictionDr = jurisdiction.NewRow();
                            var jurisdictionDto = _iCdJurQueryService.getJurisDtoByJurisCode(jurisMileageKVList[k].Key);
                            // The jurisdiction's heading text is preferred, and the plain name is
                            // used only when the heading is blank.
                            jurisdictionDr["WeightGrp2"] = StringUtil.isBlank(jurisdictionDto.Heading1Txt)
                                ? jurisdictionDto.JurName
                                : jurisdictionDto.Heading1Txt;
                            jurisdictionDr["WeightGrp3"] = jurisdictionDto.JurAddrLine1.Trim();
                            jurisdictionDr["WeightGrp4"] = jurisdictionDto.JurAddrLine2.Trim();
                            jurisdictionDr["WeightGrp5"] = jurisdictionDto.JurCity.Trim() + ", " +
                                                           jurisdictionDto.Jur.Trim() + "  " +
                                                           appUtil.convertZipCode(jurisdictionDto.JurZip,
                                                               jurisdictionDto.Jur);
                            // Column names follow the report schema rather than their content.
                            // JurCan holds the account number, SuppNo the plate number and JurName
                            // the jurisdiction code.
                            jurisdictionDr["JurCan"] = suppDto.AccountNbr;
                            // The fleet number is zero-padded to three digits, so 7 prints as
                            // "007".
                            jurisdictionDr["FleetNo"] = suppDto.FltNbr.ToString("000");
                            jurisdictionDr["UnitNo"] = regDto.UnitNo;

                            jurisdictionDr["Key1"] =
                                _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", vehicleDto.getModelMakeInd(),
                                    context.UserLanguagePref);
                            jurisdictionDr["VehicleIdentification"] = vehicleDto.VIN;
                            jurisdictionDr["SuppNo"] = regDto.PlateNbr;
                            jurisdictionDr["JurName"] = jurCode;
                            jurisdictionDr["GrossWgt"] = gvw.ToString();
                            // The percentage is shown with three decimals, so 12.5 becomes
                            // "12.500".
                            jurisdictionDr["MlgPer"] = mileageDto.getMileagePercentage().ToString("0.000");
                            jurisdictionDr["NetAmount"] = StringUtil.amtToString(jurisMileageKVList[k].Value[0], true);
                            jurisdictionDr["DistanceType"] = mileageDto.getMileageType();
                            jurisdictionDr["Distance"] = mileageDto.getMileageNumber();
                            // The mileage period runs from the add supplement's effective date to
                            // its payment date.
                            jurisdictionDr["MileageEndDate"] = supplementDto.PaymentD.ToString(Constants.DateFormat);
                            jurisdictionDr["MileageYear"] = mileageDto.MileageEffYear.ToString();
                            jurisdictionDr["MileageStartDate"] = supplementDto.SuppEffDate.ToString(Constants.DateFormat);
                            jurisdiction.Rows.Add(jurisdictionDr);
                        }

                        k++;
                    }
                }

                // The export runs only after every table is filled, because the report is rendered
                // from the DataSet as it stands at this call.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DeleteVehLetterJur, dsInfo, string.Empty,
                    string.Empty, outputFile);
                // Printing follows the export because it works from the file just written.
                printReport(outputFile, AppResources.lblDeleteVehicleLetter, context);
            }
            catch (Exception exception)
            {
                // The original exception is logged and kept as the inner exception, but callers
                // receive a plain Exception whose message is prefixed with the method name.
                logger.fatal("Exception in GenerateReport : generateDeleteVehicleLetterJur()" + exception.Message,exception);
                throw new Exception(
                    "Error in GenerateReport:generateDeleteVehicleLetterJur() " + exception.Message, exception);
            }

            // The path is returned only when export and printing both succeed; any failure leaves
            // through the throw above.
            return outputFile;
        }
        
    }
}
