/*
 * Builds two PDF reports by filling tables of a DataSet whose schema is read from the same XSD
 * file, then handing it to appUtil.reportLoadAndExportToDisk with a report template. The vehicle
 * ownership letter joins account, enterprise client and fleet lookups, keyed by the first
 * notification, with one vehicle row per notification. It writes a timestamped file under the
 * permanent vehicle notification folder. The clearing house verify report copies rows from a fee
 * query for a run date into a detail table, adds a header row with create and update counts,
 * exports the file and passes it to printReport. Both methods log failures, rethrow them wrapped
 * in a new Exception and return the written path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// objMCSNotification must be non-empty, because element 0 supplies the account, fleet and
        /// expiry keys for the whole letter. A vehicle row is still added for every item, under
        /// that first item's account and fleet.
        /// </summary>
        public string generateReprotForVehicleOwnershipLetter(List<MCSNotificationDto> objMCSNotification, int month, int year)
        {

            DataSet dataset = new DataSet();
            string generatedFolder = "";
            string path = "";

            // The schema is read outside the try, so a missing or invalid schema file reaches the
            // caller without the log entry or the wrapping below.
            dataset.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            AddressDto addressDto = null;

            try
            {
                addressDto = null;

                // An empty notification list fails here with an index exception, which the outer
                // catch logs and wraps.
                AccountDto accountDto = _accountDao.getCANAccount(objMCSNotification[0].AccountNbr);
                EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(accountDto.AccountNbr);

                // The client's "M" entry is the address printed on the letter. It is replaced just
                // below when it is missing or its first line is blank.
                Utility.Standard.Dto.Enterprise.EntClientAddressDto entMAilingAddress = entClientDto.address.FirstOrDefault(a => a.addrType == "M");

                FleetDto fleetDto = _fleetDao.fetchFleet(objMCSNotification[0].getAccountNbr(), objMCSNotification[0].getFleetNbr(), objMCSNotification[0].getFltExpYear(), objMCSNotification[0].getFltExpMonth());
                addressDto = _addressDao.getAddress(objMCSNotification[0].getAccountNbr(), "M", "I", objMCSNotification[0].getFleetNbr(), objMCSNotification[0].getFltExpYear());


                if (entMAilingAddress == null || StringUtil.isBlank(entMAilingAddress.addrlineOne))
                {
                    // If "P" does not exist, the "M" address (if any) is kept; with neither, the
                    // address fields below stay empty.
                    entMAilingAddress = entClientDto.address.FirstOrDefault(a => a.addrType == "P") ?? entMAilingAddress;
                }

                DataTable dataTable = dataset.Tables["VehicleInfo"];
                DataTable DataTable1 = dataset.Tables["AccountInfo"];

                foreach (var item in objMCSNotification)
                {
                    DataRow newRow = dataTable.NewRow();
                    newRow["PlateNo"] = item.PlateNumber;
                    newRow["UnitNo"] = item.Unit_Number.ToString();
                    // The four-digit format zero-pads short values, so a model year of 98 becomes
                    // "0098".
                    newRow["ModelYear"] = item.ModelYear.ToString("0000");
                    newRow["VehMake"] = item.ModelMake.ToString();
                    newRow["VIN"] = item.VINNbr;
                    dataTable.Rows.Add(newRow);
                }

                string attn = string.Empty;
                // Key1 holds the attention line only when AttnTo has non-blank text, and an empty
                // string otherwise.
                if (entMAilingAddress?.AttnTo != null && StringUtil.isNotBlank(entMAilingAddress.AttnTo))
                {
                    attn = AppResources.lblAttn + entMAilingAddress.AttnTo;
                }

                DataRow newRow1 = DataTable1.NewRow();
                newRow1["AccountInfoCan"] = objMCSNotification[0].AccountNbr;
                newRow1["OwnerName"] = fleetDto.RegistrantName;
                newRow1["DBAName"] = fleetDto.DBA;
                newRow1["MailingAddr1"] = entMAilingAddress?.addrlineOne;
                // The city, jurisdiction and zip are joined by single spaces into one line, giving
                // "city juris zip". With no address at all, the line is an empty string.
                newRow1["CountyCd"] = entMAilingAddress == null ? string.Empty : entMAilingAddress.city + " " + entMAilingAddress.juris + " " + entMAilingAddress.zip;

                newRow1["SSCNo"] = fleetDto.FleetNbr;
                newRow1["Name1"] = utilSettings.NotificationForPermanentVehicleVerification.ToString();
                newRow1["Name2"] = utilSettings.PermanentVehicleNotificaitonLetterReturned.ToString();
                newRow1["Key1"] = attn;

                // The notification setting is written in words, and its unit is chosen by the
                // integer value: 2 or more gives the lowercased plural "years" header, and 1 or
                // less gives the singular label.
                newRow1["PrisamAddr1"] = StringUtil.AmountInWords(StringUtil.ConvertToInt(utilSettings.NotificationForPermanentVehicleVerification));
                if (StringUtil.ConvertToInt(utilSettings.NotificationForPermanentVehicleVerification) > 1)
                    newRow1["PrisamAddr2"] = StringUtil.lowerCase(AppResources.hdrYears);
                else
                    newRow1["PrisamAddr2"] = StringUtil.lowerCase(AppResources.lblYear);
                DataTable1.Rows.Add(newRow1);


                generatedFolder = Constants.ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath;
                string orderDate = DateTime.Now.ToString("MM-dd-yyyy");

                // The file name encodes the account as 10 digits, the fleet as 3, the expiry year
                // as 4 and the month as 2. Account 12345 and fleet 7 give "0000012345.007". The
                // folder is concatenated directly, so it must end with a path separator. The
                // second timestamp, down to ten-thousandths of a second, keeps repeated runs for
                // the same fleet from sharing a name.
                string filename = "Vehicle_Verification_Notice_" + fleetDto.AccountNbr.ToString("0000000000") + "." + fleetDto.FleetNbr.ToString("000") + "." + fleetDto.FltExpYear.ToString("0000") +
                        "." + fleetDto.FltExpMonth.ToString("00") + "." + orderDate + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff") + ".pdf";

                if (!Directory.Exists(generatedFolder))
                {
                    Directory.CreateDirectory(generatedFolder);
                }
                // An export failure is logged and wrapped here, then caught again by the outer
                // catch. It therefore reaches the caller wrapped twice and logged twice.
                try
                {

                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VehicleOwnershipLetter, dataset, string.Empty, string.Empty, generatedFolder + filename, false, ExportFormatType.PortableDocFormat, null, null);

                    // The path is assigned only after a successful export.
                    path = generatedFolder + filename;

                }
                catch (Exception e)
                {
                    logger.fatal("Exception in GenerateReport.generateReprotForVehicleOwnershipLetter():" + e);
                    throw new Exception("Exception in GenerateReport.generateReprotForVehicleOwnershipLetter():" + e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateReprotForVehicleOwnershipLetter():" + e);
                throw new Exception("Exception in GenerateReport.generateReprotForVehicleOwnershipLetter():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateReprotForVehicleOwnershipLetter()");
            return path;
        }

        /// <summary>
        /// The two counts appear only in the report header, as "create / update", so 5 and 2 give
        /// "5 / 2". The context supplies the user id for the file name and is passed on to
        /// printReport.
        /// </summary>
        public String generateCHDataUploadViewReport(DateTime rundate, SessionContext context, int totalAccountCreate, int totalAccountUpdate)
        {
            logger.debug("Entering GenerateReport.generateCHDataUploadViewReport()");

            // The query runs before the try, so its failures are not logged or wrapped by this
            // method.
            DataSet dataset = _clearFeeDao.getClearFeeDtosForVerifyReport(rundate);
            string generatedFolder = Constants.ReportFolderPath.IRP.ClearingHouseReportPath;
            // "HH" is a 24-hour clock, so morning and afternoon runs at the same clock time differ.
            string path = generatedFolder + "Verify_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The final file name, including the PDF suffix and the user id, comes from
            // getReportFileName. That name is used for both the export and the return value.
            path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, context.UserId);

            try
            {
                if (!Directory.Exists(generatedFolder))
                {
                    Directory.CreateDirectory(generatedFolder);
                }
                DataSet dataset1 = new DataSet();
                dataset1.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable dataTableDetail = dataset1.Tables["CHDataUploadVerifyRep"];
                DataTable reportInfoTable = dataset1.Tables["ReportInfo"];
                DataRow reportInfoDr = reportInfoTable.NewRow();
                reportInfoDr["Header1"] = utilSettings.CMVReportHeader;

                string debug;
                debug = irpSettings.WaterMarkTxt;
                reportInfoDr["watermark"] = debug;

                reportInfoDr["count"] = totalAccountCreate.ToString() + " / " + totalAccountUpdate.ToString();
                reportInfoTable.Rows.Add(reportInfoDr);


                // Only the first table of the query result is read, and each row must have every
                // column named below.
                foreach (DataRow dataRow in dataset.Tables[0].Rows)
                {
                    DataRow dataDetailRow = dataTableDetail.NewRow();
                    dataDetailRow["CRSAccountNo"] = dataRow["CRSAccountNo"].ToString();
                    dataDetailRow["LegalName"] = dataRow["LegalName"].ToString();
                    dataDetailRow["Jurisdiction"] = dataRow["Jurisdiction"].ToString();
                    dataDetailRow["CHAccountNo"] = dataRow["CHAccountNo"].ToString();
                    // FleetNo and SuppNo are converted to integers and zero-padded to four digits,
                    // so "7" becomes "0007".
                    dataDetailRow["FleetNo"] = StringUtil.ConvertToInt(dataRow["FleetNo"].ToString()).ToString("0000");
                    dataDetailRow["FleetExpYear"] = dataRow["FleetExpYear"].ToString();
                    dataDetailRow["SuppNo"] = StringUtil.ConvertToInt(dataRow["SuppNo"].ToString()).ToString("0000");
                    dataTableDetail.Rows.Add(dataDetailRow);
                }

                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CHDataUploadVerifyReport, dataset1, string.Empty, string.Empty, path, false, ExportFormatType.PortableDocFormat, null, null);

                // Printing happens after the file is written. A print failure is still wrapped and
                // thrown, even though the PDF exists on disk.
                printReport(path, AppResources.lblInactiveAccount, context);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateCHDataUploadViewReport():" + e);
                throw new Exception("Exception in GenerateReport.generateCHDataUploadViewReport():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateCHDataUploadViewReport()");
            return path;
        }
    }
}
