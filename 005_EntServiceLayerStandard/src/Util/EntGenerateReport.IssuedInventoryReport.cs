/*
 * Builds an issued-inventory PDF report for a date range and filter set and returns the path of
 * the generated file. It loads the report's dataset schema and fetches matching inventory records.
 * It then fills a legend table with inventory-type names for the chosen application, one header
 * row, and the inventory rows; records with consecutive control numbers and matching attributes
 * are merged into one range row. When nothing matches, a single row holding only the search
 * criteria is added so the report still renders. The dataset then goes to the report exporter,
 * which writes the file and may print it, and the class-level IsPrintRequired and message members
 * record the print request and its outcome text.
 */
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using Utility.Standard;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Util
{
    /// <summary>
    /// class for Generating Report
    /// </summary>
    public partial class EntGenerateReport
    {
        /// <summary>
        /// method to generate report of issued inventory
        /// </summary>
        /// <param name="invType">string.</param>
        /// <param name="startDt">DateTime.</param>
        /// <param name="endDate">DateTime.</param>
        /// <param name="user">string.</param>
        /// <param name="appType">string.</param>
        /// <param name="issueLoc">string.</param>
        /// <param name="elecDelType">string.</param>
        /// <param name="printer">string.</param>
        /// <param name="flag">bool.</param>
        /// <param name="context">SessionContext.</param>
        /// <returns>string.</returns>

        public string generateIssuedInventoryReport(string invType, DateTime startDt, DateTime endDate, string user, string appType, string issueLoc, string elecDelType, string printer, ref bool flag, SessionContext context)
        {
            // Holds the generated report path; it stays empty only if an exception occurs before
            // the name is built, and in that case the method throws rather than returning.
            string guiFilePath = "";
            // Local record-found marker that decides whether the placeholder criteria row is
            // added.
            bool flagReprt = false;
            AppErrors appErrors = new AppErrors();
            // Export result, used only to choose between the print success and failure messages.
            bool isExported = false;
            try
            {
                DataSet issuedDs = new DataSet();
                // The schema defines the Inventory, Comment and ReportInfo tables filled below; a
                // missing schema or table surfaces through the catch block as a wrapped exception.
                issuedDs.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable invDt = issuedDs.Tables["Inventory"];
                // The query returns records in the order the merge loop relies on, since each
                // record is compared only with the one just before it.
                List<McsInventoryDto> mcsInventoryDtoList = _McsInventoryQueryService.getMcsInventoryDtoListForIssuedInventoryReport(invType, startDt, endDate, user, appType, issueLoc);
                string filepath = Constants.ReportFolderPath.Enterprise.IssuedInventoryReportPdfPath;
                DataTable dataTable = issuedDs.Tables["Comment"];
                // Starts empty so an unrecognised or blank appType leaves the legend table with no
                // rows.
                List<SelectListItemVo> selectList = new List<SelectListItemVo>();

                // Each application type reads its own inventory-type code table in the user's
                // language, and the resulting items become rows of the Comment table.
                if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("IRPINVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");

                }
                else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("IFTINVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "PRMT"))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("INVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                    // For PRMT the shared INVTYPE table is narrowed to five codes; any other code
                    // from that table is dropped from the legend.
                    selectList = selectList.Where(a => a.Value == "CC" || a.Value == "GV" || a.Value == "ST" || a.Value == "TM" || a.Value == "TMQ").ToList();
                }
                else if (StringUtil.equalsIgnoreCase(appType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("CMVINVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "PMT"))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("TRIPINVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                }
                else if (StringUtil.equalsIgnoreCase(appType, "OPA"))
                {
                    Dictionary<string, string> INVTYPEDic = _CodeTableQueryService.getAllCodeTable("OPAINVTYPE", context.UserLanguagePref);
                    selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                }
                else if (!StringUtil.isEmptyTrim(appType))
                {
                    // ALL selection
                    if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        Dictionary<string, string> INVTYPEDic = new Dictionary<string, string>();
                        // Each installed application adds its own type list. The first assignment
                        // replaces the empty list, and later ones append to it, so the order is
                        // IFTA, IRP, intrastate, trip permit, then license.
                        if (Constants.IsIFTAAppPresent)
                        {
                            INVTYPEDic = _CodeTableQueryService.getAllCodeTable("IFTINVTYPE", context.UserLanguagePref);
                            selectList = AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, "");
                        }
                        if (Constants.IsIRPAppPresent)
                        {
                            INVTYPEDic = _CodeTableQueryService.getAllCodeTable("IRPINVTYPE", context.UserLanguagePref);
                            selectList.AddRange(AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, ""));
                        }
                        if (Constants.IsIntrastateAllowed)
                        {
                            INVTYPEDic = _CodeTableQueryService.getAllCodeTable("CMVINVTYPE", context.UserLanguagePref);
                            selectList.AddRange(AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, ""));
                        }

                        // Trip-permit types are left out of the ALL legend when the base
                        // jurisdiction is "MO", even if trip permits are allowed.
                        if (Constants.IsTripPermitAllowed && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            INVTYPEDic = _CodeTableQueryService.getAllCodeTable("TRIPINVTYPE", context.UserLanguagePref);
                            selectList.AddRange(AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, ""));
                        }
                        if (Constants.IsLicenseAppPresent)
                        {
                            INVTYPEDic = _CodeTableQueryService.getAllCodeTable("OPAINVTYPE", context.UserLanguagePref);
                            selectList.AddRange(AppUtil.getSelectListItemsWithCode(INVTYPEDic, false, ""));
                        }
                    }
                }

                // Lists from several code tables can repeat a code; grouping by Value keeps only
                // the first item seen for each code, so its text comes from the earliest table
                // added.
                selectList = selectList.GroupBy(x => x.Value).Select(g => g.First()).ToList();
                foreach (SelectListItemVo obj in selectList)
                {
                    DataRow dr = dataTable.NewRow();
                    dr["Comment"] = obj.Text;
                    dataTable.Rows.Add(dr);

                }

                // Creates the report folder on first use so the export below can write into it.
                if (!System.IO.Directory.Exists(filepath))
                {
                    System.IO.Directory.CreateDirectory(filepath);
                }
                // The file name carries a date and a time-of-day stamp down to milliseconds, so
                // two reports made moments apart still get different names.
                guiFilePath = filepath + "ENT_IssuedInventoryReport_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                // AppUtil.getReportFileName turns the base name into the final name using the PDF
                // suffix and the user id; the result is what this method returns.
                guiFilePath = AppUtil.getReportFileName(guiFilePath, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                DataTable dt = issuedDs.Tables["ReportInfo"];
                // ReportInfo gets exactly one row carrying the report header text and the
                // watermark text.
                DataRow dr1 = dt.NewRow();

                dr1["Header1"] = Constants.UtilSettings.CMVReportHeader;

                string waterMarktxt1 = "";
                waterMarktxt1 = Constants.IrpSettings.WaterMarkTxt;

                dr1["watermark"] = waterMarktxt1;
                dt.Rows.Add(dr1);

                if (mcsInventoryDtoList.Count > 0)
                {
                    flagReprt = true;
                    // The ref flag is only ever set to true here; when no records match, the
                    // caller's value is left as it was.
                    flag = true;
                    for (int inv = 0; inv < mcsInventoryDtoList.Count; inv++)
                    {
                        DataRow dr = invDt.NewRow();
                        // Range merging: a record joins the previous row only if every grouping
                        // attribute matches the previous record, including the calendar date of
                        // the last update.
                        if (inv > 0)
                        {
                            if (mcsInventoryDtoList[inv].ProdType.ToString() == mcsInventoryDtoList[inv - 1].ProdType.ToString()
                                && mcsInventoryDtoList[inv].ProdExpCcyy.ToString() == mcsInventoryDtoList[inv - 1].ProdExpCcyy.ToString().ToString()
                                && mcsInventoryDtoList[inv].AccountNbr.ToString().ToString() == mcsInventoryDtoList[inv - 1].AccountNbr.ToString().ToString()
                                && mcsInventoryDtoList[inv].FlNbr.ToString().ToString() == mcsInventoryDtoList[inv - 1].FlNbr.ToString().ToString()
                                && mcsInventoryDtoList[inv].SupNbr.ToString().ToString() == mcsInventoryDtoList[inv - 1].SupNbr.ToString().ToString()
                                && mcsInventoryDtoList[inv].VehId.ToString().ToString() == mcsInventoryDtoList[inv - 1].VehId.ToString().ToString()
                                && mcsInventoryDtoList[inv].UnitNbrInd.ToString().ToString() == mcsInventoryDtoList[inv - 1].UnitNbrInd.ToString().ToString()
                                && mcsInventoryDtoList[inv].ProdStatusInd.ToString().ToString() == mcsInventoryDtoList[inv - 1].ProdStatusInd.ToString().ToString()
                                && mcsInventoryDtoList[inv].LastUpdTs.Date.ToString().ToString() == mcsInventoryDtoList[inv - 1].LastUpdTs.Date.ToString().ToString())
                            {
                                // The numeric control numbers must differ by exactly one. For
                                // example, previous "1001" and current "1002" with equal
                                // attributes give 1002 == 1001 + 1, so no new row is made.
                                if (StringUtil.ConvertToInt(StringUtil.getNumeric(mcsInventoryDtoList[inv].ProdCntlNbr.ToString())) == StringUtil.ConvertToInt(StringUtil.getNumeric(mcsInventoryDtoList[inv - 1].ProdCntlNbr.ToString())) + 1)
                                {
                                    // Only the end of the range is moved forward, onto the last
                                    // row added. Records 1001, 1002 and 1003 therefore give one
                                    // row with InvNumber 1001 and InvIssueDate 1003, because each
                                    // record is checked against its immediate predecessor.
                                    invDt.Rows[invDt.Rows.Count - 1]["InvIssueDate"] = mcsInventoryDtoList[inv].ProdCntlNbr.ToString();
                                    continue;
                                }
                            }
                        }
                        //Business logic
                        dr["InvNumber"] = mcsInventoryDtoList[inv].ProdCntlNbr;
                        // A new row starts as a one-item range; InvIssueDate holds the range end
                        // and is overwritten if following records continue the run.
                        dr["InvIssueDate"] = mcsInventoryDtoList[inv].ProdCntlNbr;
                        // Status and type descriptions are always looked up in English, unlike the
                        // legend, which follows the user's language preference.
                        dr["InvStatus"] = _CodeTableQueryService.getCodeTableDesc("INVSTAT", mcsInventoryDtoList[inv].ProdStatusInd, LanguagePreferences.ENGLISH);
                        // Zero account numbers print as blank.
                        dr["AccountNo"] = mcsInventoryDtoList[inv].AccountNbr.ToString() == "0" ? "" : mcsInventoryDtoList[inv].AccountNbr.ToString();
                        // Fleet numbers are zero-padded to three digits, so 7 becomes "007", and
                        // zero prints as blank.
                        dr["FleetNo"] = mcsInventoryDtoList[inv].FlNbr.ToString() == "0" ? "" : mcsInventoryDtoList[inv].FlNbr.ToString("000");
                        string supNbr = string.Empty;
                        // A supplement number is shown only with a fleet. Fleet 7 with supplement
                        // 2 gives "002", while fleet 0 leaves the supplement blank even if one is
                        // set.
                        if (mcsInventoryDtoList[inv].FlNbr != 0)
                        {
                            supNbr = mcsInventoryDtoList[inv].SupNbr.ToString("000");
                        }
                        dr["SuppNo"] = supNbr;
                        dr["StatusDate"] = StringUtil.DateToString(mcsInventoryDtoList[inv].LastUpdTs);
                        dr["InvType"] = _CodeTableQueryService.getCodeTableDesc("INVTYPE", mcsInventoryDtoList[inv].ProdType, LanguagePreferences.ENGLISH);
                        dr["User"] = mcsInventoryDtoList[inv].UserIdInv;
                        dr["FromDate"] = StringUtil.DateToString(startDt);
                        dr["ToDate"] = StringUtil.DateToString(endDate);
                        // The VehicleId column receives the issuing location's name, not a vehicle
                        // identifier; an unknown location code gives an empty value.
                        CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mcsInventoryDtoList[inv].PlateIssueLocInd);
                        if (cdLocationDto != null)
                        {
                            dr["VehicleId"] = cdLocationDto.LocName;
                        }
                        else
                        {
                            dr["VehicleId"] = string.Empty;
                        }
                        // A VehId of zero means no vehicle is linked, so the vehicle lookup is
                        // skipped; a lookup that finds nothing also gives an empty VIN.
                        if (mcsInventoryDtoList[inv].VehId == 0)
                            dr["VIN"] = string.Empty;
                        else
                        {
                            VehicleDto vehicleDto = _irpQueryService.getAllVehicleDetails(mcsInventoryDtoList[inv].VehId);
                            if (vehicleDto != null)
                            {
                                dr["VIN"] = vehicleDto.VIN;
                            }
                            else
                                dr["VIN"] = string.Empty;
                        }
                        if (mcsInventoryDtoList[inv].UnitNbrInd == "" || mcsInventoryDtoList[inv].UnitNbrInd == null)
                            dr["UnitNo"] = string.Empty;
                        else
                        {
                            dr["UnitNo"] = mcsInventoryDtoList[inv].UnitNbrInd;
                        }

                        // Starts as the raw filter value; only IRP, IFTA and OPA translate it to a
                        // description, and every other application keeps the raw code.
                        string invTypeDesc = invType;
                        // With this OR, any non-blank value is passed on to the lookup, including
                        // one equal to the select label.
                        if (!StringUtil.equalsIgnoreCaseOr(invType, AppResources.lblSelect) || (StringUtil.isNotBlank(invType)))
                        {
                            if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                            {
                                invTypeDesc = _CodeTableQueryService.getCodeTableDesc("IRPINVTYPE", invType, LanguagePreferences.ENGLISH);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                            {
                                invTypeDesc = _CodeTableQueryService.getCodeTableDesc("IFTINVTYPE", invType, LanguagePreferences.ENGLISH);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, "OPA"))
                            {
                                invTypeDesc = _CodeTableQueryService.getCodeTableDesc("OPAINVTYPE", invType, LanguagePreferences.ENGLISH);
                            }
                        }
                        // Blank input or the select label is printed as the upper-cased "all"
                        // label; otherwise the description is printed. For example, an empty
                        // invType prints as that label.
                        dr["FleetExpMnYr"] = invTypeDesc == "" ? AppResources.lblAll.ToUpper() : ((invTypeDesc == AppResources.lblSelect) ? AppResources.lblAll.ToUpper() : invTypeDesc);
                        // The application label maps PRMT and the intrastate constant to their
                        // descriptions; any other non-empty value is printed as given.
                        dr["FleetExpYr"] = appType == string.Empty ? string.Empty : (appType == "PRMT" ? Constants.CMVFleetTypesDesc.OO : (appType == Constants.CMV_FLEET_TYPES.INTRASTATE ? Constants.CMVFleetTypesDesc.INTRASTATE : appType));
                        // The product expiry year goes into this column, and zero prints as blank.
                        dr["FleetExpMn"] = mcsInventoryDtoList[inv].ProdExpCcyy.ToString() == "0" ? "" : mcsInventoryDtoList[inv].ProdExpCcyy.ToString();
                        invDt.Rows.Add(dr);
                    }
                }

                // when there is no record to display
                if (!flagReprt)
                {
                    // Placeholder row carrying only the search criteria, so the report shows what
                    // was searched even with no data.
                    DataRow dr = invDt.NewRow();
                    // The requesting user filter is upper-cased here, while data rows show each
                    // record's own user id as stored.
                    dr["User"] = user == null ? string.Empty : user.ToUpper();
                    dr["FromDate"] = StringUtil.DateToString(startDt);
                    dr["ToDate"] = StringUtil.DateToString(endDate);


                    // In this branch the intrastate description is chosen by comparing appType
                    // with the literal "C".
                    dr["FleetExpYr"] = appType == string.Empty ? string.Empty : (appType == "PRMT" ? Constants.CMVFleetTypesDesc.OO : (appType == "C" ? Constants.CMVFleetTypesDesc.INTRASTATE : appType));

                    // Here the invType parameter itself is overwritten with its description, which
                    // is safe because the data loop has not run in this branch.
                    if (!StringUtil.equalsIgnoreCaseOr(invType, AppResources.lblSelect) || (StringUtil.isNotBlank(invType)))
                    {
                        if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                        {
                            invType = _CodeTableQueryService.getCodeTableDesc("IRPINVTYPE", invType, LanguagePreferences.ENGLISH);
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                        {
                            invType = _CodeTableQueryService.getCodeTableDesc("IFTINVTYPE", invType, LanguagePreferences.ENGLISH);
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, "OPA"))
                        {
                            invType = _CodeTableQueryService.getCodeTableDesc("OPAINVTYPE", invType, LanguagePreferences.ENGLISH);
                        }
                    }
                    dr["FleetExpMnYr"] = invType == "" ? AppResources.lblAll.ToUpper() : ((invType == AppResources.lblSelect) ? AppResources.lblAll.ToUpper() : invType);
                    // With no records, the location name comes from the issueLoc filter rather
                    // than from a record.
                    CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(issueLoc);

                    if (cdLocationDto != null)
                    {
                        dr["VehicleId"] = cdLocationDto.LocName;
                    }
                    else
                    {
                        dr["VehicleId"] = string.Empty;
                    }
                    invDt.Rows.Add(dr);

                }
                // Printing is requested only for delivery type "P"; any other value, including
                // null, only exports to disk.
                IsPrintRequired = elecDelType == "P";
                // The same dataset is passed twice, as the report data and as the print source,
                // together with the output path and the printer name.
                isExported = AppUtil.reportLoadAndExportToDisk(
                            false, false,
                            Constants.Urls.CrystalRepots.IssuedInventoryReport,
                            issuedDs, string.Empty, string.Empty, guiFilePath,
                            IsPrintRequired, ExportFormatType.PortableDocFormat, issuedDs, printer);

                // The print success or failure message is set only when printing was asked for and
                // a printer was given. Without a printer, an application error is recorded and
                // its text becomes the message.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(printer))
                    {
                        if (isExported)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblIssuedInventoryReport);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblIssuedInventoryReport);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY67);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged, then rethrown wrapped with the original as its inner
                // exception, so callers never receive a partial path.
                logger.fatal("Exception in EntGenerateReport.generateIssuedInventoryReport():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateIssuedInventoryReport():" + ex.Message, ex);
            }
            // The path is returned whether or not the export succeeded; isExported only changes
            // which print message is set.
            return guiFilePath;
        }

      
    }
}
