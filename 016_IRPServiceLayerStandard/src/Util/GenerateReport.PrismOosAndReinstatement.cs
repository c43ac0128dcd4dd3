/*
 * Builds PDF letters for PRISM suspension work: a renewal plate return letter, an out-of-service
 * final letter with a vehicle list, a reinstatement letter and a reinstatement letter with a
 * vehicle list. Each method follows the same path: it loads the shared CrystalReport.xsd schema
 * into a fresh DataSet, creates a dated folder under the PRISM suspension report path, and builds
 * a timestamped .pdf name. It then fills the ReportInfo, AccountInfo and, where used, VehicleInfo
 * tables from account, customer, address and vehicle lookups, and exports the DataSet through a
 * Crystal template to that path. The three PRISM methods can also send the result to the print
 * location's printer. Every method returns the file path and rethrows any failure inside its try
 * block as a new Exception that wraps the original.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Interface;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Lists the vehicles of every fleet in nonRenewedFleets, but takes the account, customer,
        /// fleet dates and address only from model. The fleet lookup uses Convert.ToInt16 on
        /// model.FleetNbr, so a fleet number outside the Int16 range makes that call throw.
        /// </summary>
        public string generaterenewalPlateReturnLetter(List<FleetDto> nonRenewedFleets, Utility.Standard.Vo.IRP.PrismSuspensionSearchVo model, SessionContext irpSessionContext)
        {
            logger.debug("Entering GenerateReport.generaterenewalPlateReturnLetter() ");
            //Variables.
            string file = "";
            // The schema is read before the try block, so a missing or unreadable xsd reaches the
            // caller directly, without the fatal log or the wrapping exception.
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            EntClientDto entDto = null;
            EntClientAddressDto AdreModel = null;
            EntClientAddressDto AdreModel2 = null;
            EntClientAddressDto addressDto = null;
            OnlineBatchProcessDto onlineBatchProcessDto = null;
            try
            {
                //Create Report directory if it doesn't exist.
                var dir = Constants.ReportFolderPath.IRP.PrismSuspensionFile;
                // One folder per day, named in month-day-year form, so every letter of one day
                // shares a directory and the file names tell them apart by timestamp.
                file = dir + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!System.IO.Directory.Exists(file))
                {
                    System.IO.Directory.CreateDirectory(file);
                }

                //Prepare file name.
                var fileName = file + "IRP_RenewalPlateReturnLetter_" + model.AccountNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The value returned by getReportFileName replaces the folder path in file. It is
                // both the export target and the method's return value.
                file = appUtil.getReportFileName(fileName, ".pdf", irpSessionContext.UserId);

                IOnlineBatchProcessQueryService _queryService = _iOnlineBatchProcessQueryService;
                // The account number is turned into an int twice: here through
                // StringUtil.ConvertToInt for the customer lookup, and again below through
                // Convert.ToInt32 for the fleet lookup.
                int can = _accountDao.getCan(StringUtil.ConvertToInt(model.AccountNo));
                entDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                var fleetDto = _iFleetQueryService.getFleetDtobyFleetNbr(Convert.ToInt16(model.FleetNbr), Convert.ToInt32(model.AccountNo));
                // The end time of the last successful IRP renewal notice batch becomes the
                // letter's ToDate. The fleet's expiration date becomes its FromDate.
                onlineBatchProcessDto = _queryService.getSuccessbatchDetail(Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP);

                // These tables exist only because the schema defines them. A name the schema lacks
                // gives a null table, and the NewRow call on it fails.
                var dtAccountInfo = ds.Tables["AccountInfo"];
                var dtReportInfo = ds.Tables["ReportInfo"];
                var dtVehicleInfo = ds.Tables["VehicleInfo"];
                var rowReport = dtReportInfo.NewRow();

                string watermarkTxt = "";

                watermarkTxt = irpSettings.WaterMarkTxt;

                rowReport["watermark"] = watermarkTxt;
                rowReport["RunDate"] = DateTime.Now.Date.ToString("MMMM dd, yyyy");
                // The fleet's expiration year, month and day must form a valid calendar date, or
                // the DateTime constructor throws ArgumentOutOfRangeException. When no fleet is
                // found, the column is left null.
                rowReport["FromDate"] = fleetDto != null ? StringUtil.DateToString(new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay)) : null;
                rowReport["ToDate"] = onlineBatchProcessDto != null ? StringUtil.DateToString(onlineBatchProcessDto.EndTs) : null; ;
                dtReportInfo.Rows.Add(rowReport);


                // AccountInfo gets exactly one row, holding the business name and mailing block
                // for the account in model.
                var row = dtAccountInfo.NewRow();
                row["Name1"] = entDto.bussClient.BussName; ;
                row["AccountInfoCan"] = model.AccountNo;

                if (entDto.address != null)
                {
                    // List.Find returns the first address of type "M", or null when there is none.
                    AdreModel = entDto.address.Find(a => a.addrType.Equals("M"));
                    // Only the first "P" address is read; it stays null when the list holds none.
                    AdreModel2 = entDto.address.Where(a => a.addrType.Equals("P")).FirstOrDefault();
                }

                // The mailing address is used only when it has a non-blank first line. Otherwise
                // the physical address is used. If that is null as well, the next line throws
                // NullReferenceException.
                if (AdreModel != null && !StringUtil.isEmptyTrim(AdreModel.addrlineOne))
                    addressDto = AdreModel;
                else
                    addressDto = AdreModel2;

                row["MailingAddr1"] = addressDto.addrlineOne;
                row["MailingAddr2"] = addressDto.addrlineTwo;
                // The third line is built as city, jurisdiction and a zip formatted by
                // convertZipCode, with two spaces before the zip.
                row["MailingAddr3"] = addressDto.city + " " + addressDto.juris + "  " + appUtil.convertZipCode(addressDto.zip, addressDto.juris);
                dtAccountInfo.Rows.Add(row);

                foreach (FleetDto fleetDtos in nonRenewedFleets)
                {
                    // Weight groups are fetched per fleet by account, fleet and expiration year
                    // and month, so each fleet contributes only the vehicles of its own
                    // registration period.
                    WeightGroupDto[] weightGroupDtos = _weightGroupDao.fetchWeightGroupRenBatch(fleetDtos.AccountNbr, fleetDtos.FleetNbr, fleetDtos.FltExpYear, fleetDtos.FltExpMonth, 0, irpSessionContext.IrpFunction);
                    foreach (WeightGroupDto wgtgrpDto in weightGroupDtos)
                    {
                        var vehsuppDto = _vehicleSupplementDao.fetchActiveVehicleByWgtNo(fleetDtos.AccountNbr, fleetDtos.FleetNbr, fleetDtos.FltExpYear, fleetDtos.FltExpMonth, wgtgrpDto.getWgtGroupNbr());
                        // Weight groups with no active vehicles are skipped, so no registrant
                        // lookup runs with an empty id array.
                        if (vehsuppDto.Count > 0)
                        {
                            // One batched registrant lookup covers every RegId in the weight
                            // group, instead of one query per vehicle.
                            List<RegistrantDto> registrantDtos = _registrantDao.fetchRegistrantDetailsArray(vehsuppDto.Select(a => a.RegId).ToArray()).ToList();

                            // The inner join keeps only vehicles that have a registrant and orders
                            // them by StringUtil.PadNumbers applied to the unit number with width
                            // 10. A vehicle without a registrant drops out, and one whose RegId
                            // matches two registrants appears twice.
                            vehsuppDto = registrantDtos
                                .Join(vehsuppDto, reg => reg.RegID, vehSup => vehSup.RegId, (reg, vehSup) => new { reg, vehSup })
                                .OrderBy(a => StringUtil.PadNumbers(a.reg.UnitNo, 10)).Select(a => a.vehSup)
                                .ToList();
                            foreach (VehicleSupplementDto vehicleSuppDto in vehsuppDto)
                            {
                                // The join above guarantees at least one registrant with this
                                // RegID, so FirstOrDefault does not return null here. With
                                // duplicate RegIDs it always picks the first one.
                                RegistrantDto registrantDto = registrantDtos.FirstOrDefault(x => x.RegID == vehicleSuppDto.getRegId());
                                // Vehicle details are read by vehicle id and sequence number, and
                                // only the VIN is used.
                                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                                var vehicleRow = dtVehicleInfo.NewRow();
                                vehicleRow["UnitNo"] = registrantDto.getUnitNo();
                                vehicleRow["Vin"] = vehicleDto.getVin();
                                vehicleRow["PlateNo"] = registrantDto.getPlateNbr();
                                dtVehicleInfo.Rows.Add(vehicleRow);
                            }
                        }
                    }
                }
                //Load the report into the buffer.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismRenewalPlateReturnLetter, ds, string.Empty, string.Empty, file, true, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, ds);
                CdLocationDto cdLocDto = _cdLocationDao.getCdLocationDto(utilSettings.PrintLocation);
            }
            catch (Exception ex)
            {
                // The log and the new exception both carry the original message, and the original
                // is kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generaterenewalPlateReturnLetter()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generaterenewalPlateReturnLetter()" + ex.Message, ex);
            }
            finally
            {

            }
            // Nothing is returned on failure, because the catch block always rethrows.
            return file;
        }


        /// <summary>
        /// Account-level fields, the file name and the violation text all come from the first
        /// element, so the list must be non-empty: an empty list fails at the file name with
        /// ArgumentOutOfRangeException. Each element adds one vehicle row.
        /// </summary>
        public string generateprismoosfinalTag(List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos, DateTime rundt, string eleDelType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateprismoosfinalTag() ");
            //Variables.
            string file = "";
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            try
            {
                //Create Report directory if it doesn't exist.
                file = Constants.ReportFolderPath.IRP.PrismSuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!System.IO.Directory.Exists(file))
                {
                    System.IO.Directory.CreateDirectory(file);
                }

                //Prepare file name.
                var fileName = file + "IRP_PrismOOSFinalTag_" + mcsIrPrismSuspVehDtos[0].AccountNo.ToString() + "_" + mcsIrPrismSuspVehDtos[0].UsdotNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The file name combines account number, USDOT number and a millisecond timestamp,
                // so two letters for the same account and USDOT get different names unless they
                // are built within the same millisecond.
                file = appUtil.getReportFileName(fileName, ".pdf", context.UserId);

                int can = _accountDao.getCan(mcsIrPrismSuspVehDtos[0].AccountNo);
                var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                string busName = entClientDto.getBussClient().BussName;
                List<EntClientAddressDto> adressDtoList = entClientDto.getAddress();
                // Only the first address of the chosen type is printed below. Others of the same
                // type are ignored.
                List<EntClientAddressDto> mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("M")).ToList();
                // The mailing address is preferred and the physical address is the fallback. If
                // neither exists, mailingAddresses[0] below throws.
                if (mailingAddresses.Count == 0) mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("P")).ToList();
                // The description comes from column TableE of the IOOSMSGS code table entry keyed
                // by the first vehicle's ActionCd.
                string violationDescrip = _codeTableDao.getCodeTableDtoByCode("IOOSMSGS", mcsIrPrismSuspVehDtos[0].ActionCd.ToString()).TableE;

                var dtAccountInfo = ds.Tables["AccountInfo"];
                var dtReportInfo = ds.Tables["ReportInfo"];
                var dtVehicleInfo = ds.Tables["VehicleInfo"];
                var row = dtAccountInfo.NewRow();
                var rowReport = dtReportInfo.NewRow();
                // Header1 comes from utilSettings.CMVReportHeader, which the three PRISM letters
                // share but the renewal letter does not set.
                rowReport["Header1"] = utilSettings.CMVReportHeader;

                string watermarkTxt = "";

                watermarkTxt = irpSettings.WaterMarkTxt;

                rowReport["watermark"] = watermarkTxt;
                dtReportInfo.Rows.Add(rowReport);

                row["AccountInfoCan"] = entClientDto.can;
                row["Name1"] = busName;
                // The USDOT number is left-padded with zeros to nine characters. For example,
                // 12345 becomes "000012345", while a number already nine or more digits long is
                // unchanged.
                row["UsDot"] = mcsIrPrismSuspVehDtos[0].UsdotNo.ToString().PadLeft(9, '0');
                row["MailingAddr1"] = mailingAddresses[0].addrlineOne;
                row["MailingAddr2"] = mailingAddresses[0].city + " " + mailingAddresses[0].juris + " " + mailingAddresses[0].zip;
                // The OwnerName column carries the run date, formatted by StringUtil.DateToString,
                // rather than a name.
                row["OwnerName"] = StringUtil.DateToString(rundt.Date);
                // Holds the action code and description joined by a hyphen, for example action
                // code 7 with text "X" gives "7-X". It is left empty when the code table has no
                // text.
                row["DBAName"] = StringUtil.isNotBlank(violationDescrip) ? mcsIrPrismSuspVehDtos[0].ActionCd.ToString() + "-" + violationDescrip : "";
                dtAccountInfo.Rows.Add(row);

                foreach (McsIrPrismSuspVehDto iRPPrismSuspVehicleDto in mcsIrPrismSuspVehDtos)
                {
                    var rowVehicle = dtVehicleInfo.NewRow();
                    // The vehicle details are looked up by vehicle id together with the violation
                    // code cast to int. Only model year, make and VIN are copied; USDOT and plate
                    // come from the suspension record itself.
                    var vehiclerow = _vehicleDao.GetVehicleDtoForProofOfProrate(iRPPrismSuspVehicleDto.VehId, (int)iRPPrismSuspVehicleDto.ViolationCd);
                    rowVehicle["UsdotNo"] = iRPPrismSuspVehicleDto.UsdotNo;
                    rowVehicle["PlateNo"] = iRPPrismSuspVehicleDto.PlateNbr;
                    rowVehicle["ModelYear"] = vehiclerow.ModelCCYY;
                    rowVehicle["VehMake"] = vehiclerow.ModelMakeInd;
                    rowVehicle["VIN"] = vehiclerow.VIN;
                    dtVehicleInfo.Rows.Add(rowVehicle);
                }
                //Load the report into the buffer.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismOOSFinalLetterTag, ds, string.Empty, string.Empty, file);
                // The print location is looked up on every call, but it is used only when the
                // letter is printed.
                CdLocationDto cdLocDto = _cdLocationDao.getCdLocationDto(utilSettings.PrintLocation);
                string javascript = string.Empty;
                // Only a delivery type of "P", matched case-insensitively, sends the letter to the
                // location's printer. Any other value just leaves the PDF on disk. The javascript
                // output is not used afterwards.
                if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", eleDelType, "", cdLocDto.PrinterName, out javascript, context);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateprismoosfinalTag()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateprismoosfinalTag()" + ex.Message, ex);
            }
            finally
            {

            }
            return file;
        }

        /// <summary>
        /// Builds the reinstatement letter from account-level data only: the list supplies account,
        /// USDOT and status date through its first element, and no VehicleInfo rows are written. An
        /// empty list fails at the file name.
        /// </summary>
        public string generateprismReinfinal(List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos, DateTime rundt, string eleDelType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateprismReinfinal() ");
            //Variables.
            string file = "";
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            try
            {
                //Create Report directory if it doesn't exist.
                file = Constants.ReportFolderPath.IRP.PrismSuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!System.IO.Directory.Exists(file))
                {
                    System.IO.Directory.CreateDirectory(file);
                }

                //Prepare file name.
                var fileName = file + "IRP_PrismReinstatement_" + mcsIrPrismSuspVehDtos[0].AccountNo.ToString() + "_" + mcsIrPrismSuspVehDtos[0].UsdotNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                file = appUtil.getReportFileName(fileName, ".pdf", context.UserId);

                int can = _accountDao.getCan(mcsIrPrismSuspVehDtos[0].AccountNo);
                var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                string busName = entClientDto.getBussClient().BussName;
                List<EntClientAddressDto> adressDtoList = entClientDto.getAddress();
                List<EntClientAddressDto> mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("M")).ToList();
                // When no mailing address exists, the physical addresses are used instead. If
                // neither exists, mailingAddresses[0] throws ArgumentOutOfRangeException.
                if (mailingAddresses.Count == 0) mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("P")).ToList();

                var dtAccountInfo = ds.Tables["AccountInfo"];
                var dtReportInfo = ds.Tables["ReportInfo"];
                var row = dtAccountInfo.NewRow();
                var rowReport = dtReportInfo.NewRow();
                rowReport["Header1"] = utilSettings.CMVReportHeader;

                string watermarkTxt = "";

                watermarkTxt = irpSettings.WaterMarkTxt;

                rowReport["watermark"] = watermarkTxt;
                dtReportInfo.Rows.Add(rowReport);

                row["AccountInfoCan"] = entClientDto.can;
                // AccCreatedDate is filled from the first record's RegstatDt, reduced to its date
                // part before formatting.
                row["AccCreatedDate"] = StringUtil.DateToString((Convert.ToDateTime(mcsIrPrismSuspVehDtos[0].RegstatDt.Date)));
                row["Name1"] = busName;
                row["UsDot"] = mcsIrPrismSuspVehDtos[0].UsdotNo.ToString().PadLeft(9, '0');
                row["MailingAddr1"] = mailingAddresses[0].addrlineOne;
                row["MailingAddr2"] = mailingAddresses[0].city + " " + mailingAddresses[0].juris + " " + mailingAddresses[0].zip;
                // The county code must be non-null, since Trim is called on it, and when non-blank
                // it must be numeric for Convert.ToInt32, or a FormatException ends the letter. A
                // blank code leaves the county empty instead of running a lookup.
                if (mailingAddresses[0].countyCd.Trim() != "")
                {
                    row["CountyCd"] = _cdCountyDao.getCntyNameByCntyCd(Convert.ToInt32(mailingAddresses[0].countyCd));
                }
                else
                {
                    row["CountyCd"] = string.Empty;
                }

                // As in the out-of-service letter, the OwnerName column carries the run date.
                row["OwnerName"] = StringUtil.DateToString(rundt.Date);
                dtAccountInfo.Rows.Add(row);
                //Load the report into the buffer.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismReinstatementLetter, ds, string.Empty, string.Empty, file);
                CdLocationDto cdLocDto = _cdLocationDao.getCdLocationDto(utilSettings.PrintLocation);
                string javascript = string.Empty;
                if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
                {
                    // Printing happens only after the PDF has been exported, so a printer failure
                    // is still wrapped by the catch block but leaves the file on disk.
                    _serviceUtil.ShowOrPrintReport("", "", eleDelType, "", cdLocDto.PrinterName, out javascript, context);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateprismReinfinal()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateprismReinfinal()" + ex.Message, ex);
            }
            finally
            {

            }
            return file;
        }

        /// <summary>
        /// Same as the out-of-service letter with vehicle list, except that no violation text is
        /// looked up, a different template is used and the file prefix differs. The list must be
        /// non-empty, and each element adds one vehicle row.
        /// </summary>
        public string generateprismReinfinalTag(List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos, DateTime rundt, string eleDelType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateprismReinfinalTag() ");
            //Variables.
            string file = "";
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            try
            {
                //Create Report directory if it doesn't exist.
                file = Constants.ReportFolderPath.IRP.PrismSuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!System.IO.Directory.Exists(file))
                {
                    System.IO.Directory.CreateDirectory(file);
                }

                //Prepare file name.
                var fileName = file + "IRP_PrisReinstatementTag_" + mcsIrPrismSuspVehDtos[0].AccountNo.ToString() + "_" + mcsIrPrismSuspVehDtos[0].UsdotNo.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The final path from getReportFileName is the one exported to and returned.
                file = appUtil.getReportFileName(fileName, ".pdf", context.UserId);

                int can = _accountDao.getCan(mcsIrPrismSuspVehDtos[0].AccountNo);
                var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                string busName = entClientDto.getBussClient().BussName;
                List<EntClientAddressDto> adressDtoList = entClientDto.getAddress();
                List<EntClientAddressDto> mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("M")).ToList();
                if (mailingAddresses.Count == 0) mailingAddresses = adressDtoList.Where(a => a.addrType.Equals("P")).ToList();

                var dtAccountInfo = ds.Tables["AccountInfo"];
                var dtVehicleInfo = ds.Tables["VehicleInfo"];
                var dtReportInfo = ds.Tables["ReportInfo"];

                var row = dtAccountInfo.NewRow();
                var rowReport = dtReportInfo.NewRow();
                rowReport["Header1"] = utilSettings.CMVReportHeader;

                string watermarkTxt = "";

                watermarkTxt = irpSettings.WaterMarkTxt;

                rowReport["watermark"] = watermarkTxt;
                dtReportInfo.Rows.Add(rowReport);

                row["AccountInfoCan"] = entClientDto.can;
                row["Name1"] = busName;
                // The USDOT number is zero-padded to nine characters here, but the vehicle rows
                // below receive it unpadded.
                row["UsDot"] = mcsIrPrismSuspVehDtos[0].UsdotNo.ToString().PadLeft(9, '0');
                row["MailingAddr1"] = mailingAddresses[0].addrlineOne;
                row["MailingAddr2"] = mailingAddresses[0].city + " " + mailingAddresses[0].juris + " " + mailingAddresses[0].zip;
                row["OwnerName"] = StringUtil.DateToString(rundt.Date);
                dtAccountInfo.Rows.Add(row);

                foreach (McsIrPrismSuspVehDto iRPPrismSuspVehicleDto in mcsIrPrismSuspVehDtos)
                {
                    var rowVehicle = dtVehicleInfo.NewRow();
                    // Vehicle details depend on both the vehicle id and the violation code. Two
                    // records for the same vehicle with different codes can therefore show
                    // different model data.
                    var vehiclerow = _vehicleDao.GetVehicleDtoForProofOfProrate(iRPPrismSuspVehicleDto.VehId, (int)iRPPrismSuspVehicleDto.ViolationCd);
                    rowVehicle["UsdotNo"] = iRPPrismSuspVehicleDto.UsdotNo;
                    rowVehicle["PlateNo"] = iRPPrismSuspVehicleDto.PlateNbr;
                    rowVehicle["ModelYear"] = vehiclerow.ModelCCYY;
                    rowVehicle["VehMake"] = vehiclerow.ModelMakeInd;
                    rowVehicle["VIN"] = vehiclerow.VIN;
                    dtVehicleInfo.Rows.Add(rowVehicle);
                }
                //Load the report into the buffer.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PrismReinstatementLetterVehList, ds, string.Empty, string.Empty, file);
                CdLocationDto cdLocDto = _cdLocationDao.getCdLocationDto(utilSettings.PrintLocation);
                string javascript = string.Empty;
                if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
                {
                    // Prints to the configured location's printer only for delivery type "P". The
                    // PDF path is returned either way.
                    _serviceUtil.ShowOrPrintReport("", "", eleDelType, "", cdLocDto.PrinterName, out javascript, context);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateprismReinfinalTag()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateprismReinfinalTag()" + ex.Message, ex);
            }
            finally
            {

            }
            // Returns the path of the exported PDF. A failure anywhere in the try block surfaces
            // as the wrapping exception instead.
            return file;
        }

    }
}
