/*
 * Builds two PDF reports by loading the EntCrystal.xsd schema into a DataSet, filling its tables
 * and passing the DataSet to AppUtil.reportLoadAndExportToDisk. The inventory count report merges
 * three remaining-inventory queries (allocated, unassigned and new plates) into one Inventory
 * table. It adds the application's inventory types as comment rows, pads each location and user
 * pair so all three plate categories appear, and can also print the result. The refund letter
 * writes one row per fee of the vehicle behind a refund transaction. Both methods return the
 * computed file path, and on any exception they log it and rethrow it wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the PDF path for the remaining-inventory count over startDt..endDate. The ref
        /// flag is only ever set to true here, when any of the three queries returns rows;
        /// otherwise it keeps the caller's value. elecDelType "P" also sends the report to printer
        /// and sets the shared message field.
        /// </summary>
        public string generateIssuedInventoryCountReport(string appType, DateTime startDt, DateTime endDate, string user, string elecDelType, string printer, ref bool flag, SessionContext context)
        {
            string filePath = "";
            bool isReportExported = false;
            AppErrors appErrors = new AppErrors();
            try
            {
                // Reading only the schema gives empty typed tables. Every column name written
                // below must exist in EntCrystal.xsd, or the row assignments throw.
                DataSet inventoryCountReport = new DataSet();
                inventoryCountReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable inventoryTable = inventoryCountReport.Tables["Inventory"];
                DataTable remainingTable = inventoryCountReport.Tables["TotalRemaining"];
                DataTable commentTable = inventoryCountReport.Tables["Comment"];

                // Each of the three queries is read only through Tables[0], with its columns taken
                // by position: 0 count, 1 inventory type, 2 status, 3 location code, 4 user, 5
                // issue date.
                DataSet dsARemainingInventory = _McsInventoryQueryService.getAloPlateforRemainingInventoryReport(appType, startDt, endDate, user);

                DataSet dsURemainingInventory = _McsInventoryQueryService.getUnassignedPlateforRemainingInventoryReport(appType, startDt, endDate, user);
                DataSet dsNRemainingInventory = _McsInventoryQueryService.getNewPlateforRemainingInventoryReport(appType, startDt, endDate, user);

                // An appType matching none of the branches leaves this list empty, so the report
                // has no comment rows.
                List<SelectListItemVo> inventoryTypeList = new List<SelectListItemVo>();
                if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("IRPINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("IFTINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "PERMITS"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("PRMTINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "PMT"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("TRIPINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                // This check and the OPA check below start new if statements rather than
                // continuing the else-if chain. The values are distinct strings, so each appType
                // still matches at most one branch, and "ALL" is reached through the else of the
                // OPA check.
                if (StringUtil.equalsIgnoreCase(appType, "C"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("CMVINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                if (StringUtil.equalsIgnoreCase(appType, "OPA"))
                {
                    Dictionary<string, string> inventoryTypes = _CodeTableQueryService.getAllCodeTable("OPAINVTYPE", context.UserLanguagePref);
                    inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    // The IFTA block replaces the list and every later block appends to it. If
                    // IFTA is absent, the appends go to the empty list created above. Trip permit
                    // types are skipped when the base jurisdiction is "MO".
                    Dictionary<string, string> inventoryTypes = new Dictionary<string, string>(); ;
                    if (Constants.IsIFTAAppPresent)
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("IFTINVTYPE", context.UserLanguagePref);
                        inventoryTypeList = AppUtil.getSelectListItemsWithCode(inventoryTypes, false, "");
                    }
                    if (Constants.IsIRPAppPresent)
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("IRPINVTYPE", context.UserLanguagePref);
                        inventoryTypeList.AddRange(AppUtil.getSelectListItemsWithCode(inventoryTypes, false, ""));
                    }
                    if (Constants.IsPermitAppPresent)
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("PRMTINVTYPE", context.UserLanguagePref);
                        inventoryTypeList.AddRange(AppUtil.getSelectListItemsWithCode(inventoryTypes, false, ""));
                    }

                    if (Constants.IsIntrastateAllowed)
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("CMVINVTYPE", context.UserLanguagePref);
                        inventoryTypeList.AddRange(AppUtil.getSelectListItemsWithCode(inventoryTypes, false, ""));

                    }

                    if (Constants.IsTripPermitAllowed && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("TRIPINVTYPE", context.UserLanguagePref);
                        inventoryTypeList.AddRange(AppUtil.getSelectListItemsWithCode(inventoryTypes, false, ""));

                    }
                    if (Constants.IsLicenseAppPresent)
                    {
                        inventoryTypes = _CodeTableQueryService.getAllCodeTable("OPAINVTYPE", context.UserLanguagePref);
                        inventoryTypeList.AddRange(AppUtil.getSelectListItemsWithCode(inventoryTypes, false, ""));
                    }
                }
                // Each inventory type's display text becomes one row of the Comment table, in
                // code-table order.
                foreach (SelectListItemVo inventory in inventoryTypeList)
                {
                    DataRow commentRow = commentTable.NewRow();
                    commentRow["Comment"] = inventory.Text;
                    commentTable.Rows.Add(commentRow);
                }

                string dirPath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.InventoryCountReportPdfPath;

                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // The timestamp runs to milliseconds, and getReportFileName then applies the PDF
                // suffix and the user id, which keeps paths from colliding for repeated runs.
                filePath = dirPath + "ENT_InventoryCount_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                filePath = AppUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // Exactly one ReportInfo row is added. Header1 carries the configured header and
                // Header3 the date range, for example "Report Generated From" followed by the
                // formatted start and end dates.
                DataTable headerInfo = inventoryCountReport.Tables["ReportInfo"];
                DataRow headerInfoRow = headerInfo.NewRow();
                headerInfoRow["Header1"] = Constants.UtilSettings.CMVReportHeader;
                headerInfoRow["Header3"] = "Report Generated From " + StringUtil.DateToString(startDt) + " To " + StringUtil.DateToString(endDate);
                string strwaterMarkTxt = "";

                strwaterMarkTxt = Constants.IrpSettings.WaterMarkTxt;
                headerInfoRow["watermark"] = strwaterMarkTxt;
                headerInfo.Rows.Add(headerInfoRow);

                // The counter is declared outside the loop so that after the loop it equals the
                // row count, for example 3 for three rows. It stays 0 for an empty result, which
                // the all-empty check further down relies on.
                int plateAllocatedCount = 0;
                if (dsARemainingInventory.Tables[0].Rows.Count > 0)
                {
                    flag = true;
                    for (plateAllocatedCount = 0; plateAllocatedCount <= dsARemainingInventory.Tables[0].Rows.Count - 1; plateAllocatedCount++)
                    {
                        DataRow newRow = inventoryTable.NewRow();
                        //Report Purpose            - Plates Allocated
                        newRow["VehicleCount"] = dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[0]; ;
                        newRow["InvType"] = dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[1];
                        // A status equal to the intrastate fleet code is shown as its description.
                        // Any other status is shown as is.
                        newRow["InvStatus"] = dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[2].ToString() == Constants.CMV_FLEET_TYPES.INTRASTATE ? Constants.CMVFleetTypesDesc.INTRASTATE : dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[2].ToString();
                        // UnitNo holds the location description looked up from the trimmed code,
                        // not the code itself. The distinct pairs below group on this description.
                        newRow["UnitNo"] = _CdLocationQueryService.getCdLocationDescNewWithhif(dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[3].ToString().Trim());
                        // The VIN column carries the category label (allocated, unassigned or in
                        // stock). The padding step below matches on exactly these labels.
                        newRow["VIN"] = AppResources.lblplatesallocated;
                        newRow["User"] = dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[4];
                        // An issue date of "0" is shown blank.
                        newRow["InvIssueDate"] = (dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[5].ToString() == "0") ? "" : dsARemainingInventory.Tables[0].Rows[plateAllocatedCount].ItemArray[5].ToString();
                        inventoryTable.Rows.Add(newRow);
                    }

                }
                // Same mapping as the allocated loop, labelled as unassigned plates.
                int plateUnassignedCount = 0;
                if (dsURemainingInventory.Tables[0].Rows.Count > 0)
                {
                    flag = true;
                    for (plateUnassignedCount = 0; plateUnassignedCount <= dsURemainingInventory.Tables[0].Rows.Count - 1; plateUnassignedCount++)
                    {
                        DataRow newRow = inventoryTable.NewRow();
                        //Report Purpose            - Plates Unassigned
                        newRow["VehicleCount"] = dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[0]; ;
                        newRow["InvType"] = dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[1];
                        newRow["InvStatus"] = dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[2].ToString() == Constants.CMV_FLEET_TYPES.INTRASTATE ? Constants.CMVFleetTypesDesc.INTRASTATE : dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[2].ToString();
                        newRow["UnitNo"] = _CdLocationQueryService.getCdLocationDescNewWithhif(dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[3].ToString().Trim());
                        newRow["VIN"] = AppResources.lblplatesunassigned;
                        newRow["User"] = dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[4];
                        newRow["InvIssueDate"] = (dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[5].ToString() == "0") ? "" : dsURemainingInventory.Tables[0].Rows[plateUnassignedCount].ItemArray[5].ToString();
                        inventoryTable.Rows.Add(newRow);
                    }

                }
                // Same mapping again, labelled as in-stock plates.
                int plateNewCount = 0;

                if (dsNRemainingInventory.Tables[0].Rows.Count > 0)
                {
                    //Report Purpose            - Plates Available
                    flag = true;
                    for (plateNewCount = 0; plateNewCount <= dsNRemainingInventory.Tables[0].Rows.Count - 1; plateNewCount++)
                    {
                        DataRow newRow = inventoryTable.NewRow();
                        newRow["VehicleCount"] = dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[0]; ;
                        newRow["InvType"] = dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[1];
                        newRow["InvStatus"] = dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[2].ToString() == Constants.CMV_FLEET_TYPES.INTRASTATE ? Constants.CMVFleetTypesDesc.INTRASTATE : dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[2].ToString();
                        newRow["UnitNo"] = _CdLocationQueryService.getCdLocationDescNewWithhif(dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[3].ToString().Trim());
                        newRow["VIN"] = AppResources.lblinstockplates;
                        newRow["User"] = dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[4];
                        newRow["InvIssueDate"] = (dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[5].ToString() == "0") ? "" : dsNRemainingInventory.Tables[0].Rows[plateNewCount].ItemArray[5].ToString();
                        inventoryTable.Rows.Add(newRow);
                    }
                }
                // ToTable(true, ...) returns a new table of distinct (UnitNo, User) pairs. Adding
                // padding rows to Inventory inside the loop below therefore does not change what
                // is iterated.
                DataTable dtblOfficeWiseVendor = inventoryCountReport.Tables["Inventory"].DefaultView.ToTable(true, "UnitNo", "User");

                string[] InventoryCodes = { AppResources.lblplatesallocated, AppResources.lblplatesunassigned, AppResources.lblinstockplates };
                foreach (DataRow dr in dtblOfficeWiseVendor.Rows)
                {
                    // Single quotes are doubled so a quote inside a user or location value cannot
                    // break the Select filter expression. ItemArray[0] is UnitNo and [1] is User,
                    // following the column order given to ToTable.
                    string query = "User= '" + dr.ItemArray[1].ToString().Replace("'", "''") + "' AND UnitNo= '" + dr.ItemArray[0].ToString().Replace("'", "''") + "'";
                    var vRows = inventoryCountReport.Tables["Inventory"].Select(query);
                    // For each pair, a category with no row gets a zero-count row with "-"
                    // placeholders. Example: if location X and user A have only allocated rows, an
                    // unassigned row and an in-stock row with count 0 are added.
                    foreach (var s in InventoryCodes)
                    {
                        var dataRows = vRows.Where(a => a.Field<string>("VIN") == s); // the column the rows above fill (lblVin is its heading text)
                        if (dataRows.Count() == 0)
                        {
                            DataRow newRow = inventoryTable.NewRow();
                            newRow["VehicleCount"] = 0;
                            newRow["InvType"] = "-";
                            newRow["InvStatus"] = "-";
                            newRow["UnitNo"] = dr.ItemArray[0].ToString().Trim();
                            newRow["VIN"] = s;
                            newRow["User"] = dr.ItemArray[1].ToString().Trim();
                            newRow["InvIssueDate"] = "";
                            inventoryTable.Rows.Add(newRow);
                        }
                    }
                }
                // All three counters are 0 only when every query returned no rows. There are then
                // no pairs to pad, so this single row carrying the requested user is the only
                // Inventory row.
                if (plateAllocatedCount == 0 && plateUnassignedCount == 0 && plateNewCount == 0)
                {
                    DataRow headerRow = inventoryTable.NewRow();
                    headerRow["UnitNo"] = " ";
                    headerRow["User"] = (user == "" ? String.Empty : user);
                    inventoryTable.Rows.Add(headerRow);
                }
                // Only an exact, case-sensitive "P" turns printing on.
                IsPrintRequired = elecDelType == "P" ? true : false;
                // One call both writes the PDF to filePath and, when printing is on, sends it to
                // printer. Its result is used only for the print message.
                isReportExported = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.RemainingInventoryReport, inventoryCountReport, string.Empty, string.Empty, filePath, IsPrintRequired, ExportFormatType.PortableDocFormat, inventoryCountReport, printer);

                if (IsPrintRequired)
                {

                    // A result message is set only when a printer was given. Without one, an
                    // application error is recorded and its text becomes the message.
                    if (StringUtil.IsNotNull(printer))
                    {
                        if (isReportExported)
                        {
                            // The message is formatted with the inventory count heading, choosing
                            // one error-message entry when the export reported success and another
                            // when it did not.
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.hdrinventorycount);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.hdrinventorycount);
                        }
                    }
                    else
                    {
                        // The same IRPPAY67 entry is both recorded in the local appErrors and
                        // copied into message.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception is logged, then rethrown with the original as inner
                // exception, so callers never get a path after a failure.
                logger.fatal("Exception in EntGenerateReport.generateIssuedInventoryCountReport():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateIssuedInventoryCountReport():" + ex.Message, ex);
            }
            // The path is returned whether or not the export succeeded.
            return filePath;
        }

        /// <summary>
        /// Builds the refund letter for a foreign jurisdiction and returns its path. If no credit
        /// record or no fee rows are found, nothing is exported, but the computed path is still
        /// returned.
        /// </summary>
        public string generateDeleteVehicleRefundForForignJurisdiction(McsRefundTransDto refundTransDto)
        {
            string generatedFilePath = "";
            try
            {
                DataSet reportDataSet = new DataSet();
                reportDataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable deleteVehicleRefundLetterTable = reportDataSet.Tables["DeleteVehicleRefundLetter"];

                // Files are grouped into one folder per day under the temporary files setting.
                string dirPath = Utility.Standard.Util.Constants.UtilSettings.TemporaryFiles + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                // The file name uses HH, a 24-hour clock, so a morning run and an evening run at
                // the same clock time produce different stems.
                string fileName = "IRP_Refund_Fee_Listing_for_ForeignJur_" + refundTransDto.RefundTrans.ToString() + "_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss");

                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // The batch name "EntBatch" takes the place of a user id when forming the file
                // name.
                fileName = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, "EntBatch");
                generatedFilePath = dirPath + fileName;

                // The credit record for the refund transaction supplies the account, fleet, expiry
                // and vehicle keys for the fee lookup.
                McsIrVehCreditDto mcsIrVehCreditDto = _mcsIrVehCreditQueryService.getMcsIrVehCreditDto(refundTransDto.RefundTrans);
                if (mcsIrVehCreditDto != null)
                {
                    List<VehicleFeeDto> vehicleFees = _irpQueryService.getVehFeeListForFirstAddedVehSupplement(mcsIrVehCreditDto.AccountNbr, mcsIrVehCreditDto.FlNbr, mcsIrVehCreditDto.FlExpCcyy, mcsIrVehCreditDto.FlExpMm, mcsIrVehCreditDto.VehId);
                    if (vehicleFees.Count > 0)
                    {
                        // The supplement, registrant and vehicle id come from the first fee row
                        // only. All the lookups here cover one vehicle and one fleet and are made
                        // once, outside the per-fee loop.
                        SupplementDto supplementDto = _irpQueryService.getSupplement(vehicleFees[0].CarrierAcNbr, vehicleFees[0].FltNbr, vehicleFees[0].FltExpCcYy, vehicleFees[0].FltExpMm, vehicleFees[0].SupNbr);
                        RegistrantDto registrantDto = _irpQueryService.fetchRegistrantDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, vehicleFees[0].VehId);
                        WeightGroupDto weightGroupDto = _irpQueryService.getWeightGroupDto(supplementDto.AccountNbr, supplementDto.FltNbr, registrantDto.WeightGroupNo);
                        VehicleDto vehicleDto = _irpQueryService.getAllVehicleDetails(mcsIrVehCreditDto.VehId);
                        FleetDto fleetDto = _irpQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                        // The two address calls differ only in the second argument. Each row
                        // prefers the first result and falls back to the second when it is null.
                        AddressDto fleetMailingAddress = _irpQueryService.getFleetAddress(supplementDto.AccountNbr, "M", "I", supplementDto.FltNbr, supplementDto.FltExpCcYy);
                        AddressDto fleetPhysicalAddress = _irpQueryService.getFleetAddress(supplementDto.AccountNbr, "P", "I", supplementDto.FltNbr, supplementDto.FltExpCcYy);
                        foreach (VehicleFeeDto vehicleFee in vehicleFees)
                        {
                            // Mileage and weight are fetched per fee row because they depend on
                            // that row's jurisdiction.
                            MileageDto mileageDto = _irpQueryService.fetchMileageDto(vehicleFee.CarrierAcNbr, vehicleFee.FltNbr, vehicleFee.FltExpCcYy, vehicleFee.FltExpMm, vehicleFee.Jur);
                            WeightDto weightDto = _irpQueryService.getWeight(vehicleFee.CarrierAcNbr, vehicleFee.FltNbr, vehicleFee.FltExpCcYy, vehicleFee.FltExpMm, vehicleFee.Jur, registrantDto.WeightGroupNo);
                            DataRow dataRow = deleteVehicleRefundLetterTable.NewRow();
                            dataRow["AccountNbr"] = vehicleFee.CarrierAcNbr;
                            // The fleet number is zero-padded to three digits, for example 7
                            // becomes "007".
                            dataRow["FleetNbr"] = vehicleFee.FltNbr.ToString("000");
                            dataRow["VIN"] = vehicleDto.VIN;
                            dataRow["PlateNo"] = registrantDto.PlateNbr;
                            dataRow["UnitNbr"] = registrantDto.UnitNo;
                            dataRow["Jur"] = vehicleFee.Jur;
                            dataRow["DistanceType"] = mileageDto.MileageType;
                            dataRow["DistanceinPercent"] = mileageDto.MileagePercentage;
                            dataRow["DistanceYear"] = mileageDto.MileageEffYear;
                            // When no weight is recorded for the jurisdiction, the weight group's
                            // maximum gross weight is used instead.
                            dataRow["Weight"] = weightDto != null ? weightDto.WgtQ : weightGroupDto.MaxGrossWgtQ;
                            dataRow["EffDt"] = StringUtil.DateToString(supplementDto.SuppEffDate);
                            dataRow["PaidDate"] = StringUtil.DateToString(supplementDto.PaymentD);
                            dataRow["AmountPaid"] = StringUtil.amtToString(vehicleFee.IrpFeeM, true); ;
                            dataRow["RegName1"] = fleetDto.RegistrantName;
                            dataRow["RegName2"] = fleetDto.DBA;
                            dataRow["MailAddr1"] = fleetMailingAddress != null ? fleetMailingAddress.Line1 : fleetPhysicalAddress.Line1;
                            dataRow["City"] = fleetMailingAddress != null ? fleetMailingAddress.CityDesc + ", " + fleetMailingAddress.JUR + ", " + fleetMailingAddress.ZIP : fleetPhysicalAddress.CityDesc + ", " + fleetPhysicalAddress.JUR + ", " + fleetPhysicalAddress.ZIP;
                            deleteVehicleRefundLetterTable.Rows.Add(dataRow);
                        }

                        // The letter is exported without printing, and the export result is not
                        // checked.
                        AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DeleteVehicleRefundForForeignJurisdiction, reportDataSet, string.Empty, string.Empty, generatedFilePath, false, ExportFormatType.PortableDocFormat, null, null);
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it wrapped with the original as inner
                // exception.
                logger.fatal("Exception in EntGenerateReport.generateDeleteVehicleRefundForForignJurisdiction():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateDeleteVehicleRefundForForignJurisdiction():" + ex.Message, ex);
            }
            return generatedFilePath;
        }

    }
}
