/*
 * Builds three report files from data passed in or fetched through query services: an audit
 * selection criteria report, a daily user inventory usage report and an audit manual permit
 * report. Each method loads the EntCrystal.xsd schema into a DataSet, fills its ReportInfo table
 * and one detail table, then calls AppUtil.reportLoadAndExportToDisk to write a PDF or send the
 * report to a printer. The two inventory reports read the instance members ElectronicDeliveryType
 * to decide on printing and write elecDelDetails, and the permit report also writes message, so
 * callers see results through shared instance state as well as the returned path. The permit
 * report groups consecutive inventory numbers into ranges with checkInvNo and getnxtAvlInv, while
 * comparor is a standalone ordering for audit scheduling records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard;
using Resources = Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Util;

public partial class EntGenerateReport
{
    /// <summary>
    /// Fills one CriteriaSelection row per entry of criteriaDtls plus a single watermark row,
    /// exports it, and returns the file name produced by AppUtil.getReportFileName. Print outcome
    /// is reported by adding an entry to the caller's appErrors rather than by the return value.
    /// </summary>
    public string getAuditSelectionReportFile(Dictionary<string, decimal> criteriaDtls, McsAuditSamplingDto mcsAuditSamplingDto, string userid,
            string pdforPrint, string printername, AppErrors appErrors)
    {
        logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelectionReportFile()");
        string filename = string.Empty;
        string physicalPath = string.Empty;
        string Watermarkstring = string.Empty;
        bool printFlag = false;

        try
        {
            /* Report File Path*/
            physicalPath = ReportFolderPath.IRP.AuditSelectionReportFilepath;

            //To generate report name
            filename = physicalPath + "AUDIT_SEL_" + System.DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") +
                         System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The base name already holds the folder and timestamps; getReportFileName receives it
            // with the PDF suffix and user id, and its result is both the export target and the
            // return value.
            filename = AppUtil.getReportFileName(filename, CredentialFileSuffix.PDF, userid);

            /* Result file*/
            Watermarkstring = AppUtil.getPhysicalPath("~/Enterprise/Audit/Report/AuditSel.rxl");

            string county;
            // Only the literal "ALL" is kept as is; any other code must parse as an integer for
            // the name lookup, giving for code 12 the text "12-" followed by the county name.
            if (mcsAuditSamplingDto.CntyCd.Equals("ALL"))
                county = "ALL";
            else
                county = mcsAuditSamplingDto.CntyCd + "-" + _cdCountyQueryService.getCntyNameByCntyCd(Convert.ToInt32(mcsAuditSamplingDto.CntyCd));

            if (!Directory.Exists(physicalPath))
            {
                Directory.CreateDirectory(physicalPath);
            }

            // ReadXmlSchema creates empty tables whose columns come from the schema, so every
            // column name written below must exist there or the DataRow indexer throws
            // ArgumentException.
            DataSet ds = new DataSet();
            /* Read the Xsd schema*/
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));


            /* read headers */
            DataTable dtTable1 = ds.Tables["ReportInfo"];
            DataRow rowtable1 = null;
            rowtable1 = dtTable1.NewRow();

            /*code for watermarktxt */
            string Watermarkstr1 = "";
            Watermarkstr1 = Utility.Standard.Util.Constants.IrpSettings.WaterMarkTxt;
            rowtable1["watermark"] = Watermarkstr1;
            /*done*/
            dtTable1.Rows.Add(rowtable1);

            /*read details*/
            DataTable dtTable2 = ds.Tables["CriteriaSelection"];
            DataRow rowtable2 = null;
            // Every criterion row repeats the same sampling values beside its own description and
            // weight, so with an empty dictionary the report gets no criteria rows at all.
            foreach (KeyValuePair<string, decimal> besd1 in criteriaDtls)
            {
                rowtable2 = dtTable2.NewRow();
                rowtable2["Criteria desc"] = besd1.Key.ToString();
                rowtable2["weight"] = besd1.Value.ToString();
                rowtable2["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
                rowtable2["LargeThrsld"] = mcsAuditSamplingDto.HighThres.ToString();
                rowtable2["SmallThrsld"] = mcsAuditSamplingDto.LowThres.ToString();
                // IFTA samples carry fuel type, quarter range and MPG bounds; every other
                // application instead fills the plain From dt, To dt and Audit yr columns from the
                // year fields.
                if (mcsAuditSamplingDto.Application.Equals("IFTA"))
                {
                    rowtable2["FuelType"] = mcsAuditSamplingDto.FuelType;
                    rowtable2["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
                    rowtable2["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
                    rowtable2["FromYear"] = mcsAuditSamplingDto.FromCcyy;
                    rowtable2["ToYear"] = mcsAuditSamplingDto.ToCcyy;
                    rowtable2["HighMpg"] = mcsAuditSamplingDto.HighMpg.ToString();
                    rowtable2["LowMpg"] = mcsAuditSamplingDto.LowMpg.ToString();
                    rowtable2["LargeThrsld"] = mcsAuditSamplingDto.HighThres.ToString();
                    rowtable2["SmallThrsld"] = mcsAuditSamplingDto.LowThres.ToString();
                }
                else
                {
                    rowtable2["From dt"] = mcsAuditSamplingDto.FromCcyy;
                    rowtable2["To dt"] = mcsAuditSamplingDto.ToCcyy;
                    rowtable2["Audit yr"] = mcsAuditSamplingDto.AuditCcyy;
                }
                rowtable2["county"] = county;
                rowtable2["Auditor Name"] = mcsAuditSamplingDto.AuditorName;
                rowtable2["Sample Name"] = mcsAuditSamplingDto.SampleName;
                rowtable2["Stratification"] = mcsAuditSamplingDto.StratificationPerc;
                dtTable2.Rows.Add(rowtable2);
            }

            /*if pulled from db is not null and printing required then PRINT else PDF*/
            if (StringUtil.IsNotNull(printername) && pdforPrint.Equals("P"))
            {
                printFlag = true;
            }
            else
            {
                printFlag = false;
            }

            // Printing happens only when a printer name is present and pdforPrint is exactly "P";
            // in every other case the report is written to the file as a PDF.
            bool isReportGenerated = AppUtil.reportLoadAndExportToDisk(false, false,
                Urls.CrystalRepots.AuditSelection_sampling, ds, string.Empty, string.Empty, filename, printFlag,
                default(Utility.Standard.Vo.ExportFormatType), null, printername);

            // On print, the GEN1238 message is added with false when export succeeded and GEN1134
            // with true when it failed, both formatted with the report label.
            if (printFlag)
            {
                if (StringUtil.IsNotNull(printername))
                {
                    if (isReportGenerated)
                    {
                        appErrors.addAppError(
                            new AppError(string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), Resources.AppResources.lblAuditSelectionReport),
                                false));
                    }
                    else
                    {
                        appErrors.addAppError(
                            new AppError(string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), Resources.AppResources.lblAuditSelectionReport),
                                true));
                    }
                }
                else
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                }
            }
        }
        catch (Exception e)
        {
            // Any failure, including a bad county code, is logged as fatal and rethrown as a new
            // Exception that keeps the original as its inner exception.
            logger.fatal("Exception in ActivityLogServiceImpl : getAuditSelectionReportFile()" + e.Message, e);
            throw new Exception("Error in ActivityLogServiceImpl:getAuditSelectionReportFile() " + e.Message, e);
        }
        return filename;
    }

    /// <summary>
    /// Lists the inventory a user handled on one date, folding runs of consecutive inventory
    /// numbers into one row, and returns the folder plus generated file name. flag is set to true
    /// when the query returns rows and is left untouched otherwise, so the caller must initialise
    /// it.
    /// </summary>
    public String generateDailyUserReport(DateTime inventoryDate, String userId, String officeLocation, String invenyear, String printerName, ref bool flag, SessionContext context)
    {
        logger.debug("Entering GenerateReport.generateDailyUserReport() ");
        string filename = "ENT_Daily_Usage_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
        filename = AppUtil.getReportFileName(filename, CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());
        string physicalPath = ReportFolderPath.Enterprise.DailyUsageReportPdfPath;

        if (!Directory.Exists(physicalPath))
        {
            Directory.CreateDirectory(physicalPath);
        }
        try
        {
            DataSet Ds = new DataSet();
            DataSet DsSchemaSet = new DataSet();

            List<CdLocationDto> cds = new List<CdLocationDto>();
            DsSchemaSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            // Only the first table of the returned DataSet is read; its rows must arrive ordered
            // so that runs of the same item appear next to each other for the folding below to
            // merge them.
            Ds = _McsInventoryQueryService.getDetailsForDailyUserReport(inventoryDate, userId, officeLocation, invenyear);

            if (Ds.Tables[0].Rows.Count > 0)
            {
                flag = true;
            }

            DataTable tableInventory = DsSchemaSet.Tables["InventoryInfo"];
            // With no data a single row holding only the date and the upper-cased user and
            // location is added so the report still renders its header values.
            if(Ds.Tables[0].Rows.Count == 0)
            {
                DataRow rows = tableInventory.NewRow();
                rows["DateInv"] = StringUtil.DateToString(inventoryDate);
                rows["User"] = (userId == string.Empty ? string.Empty : StringUtil.upperCase(userId));
                rows["Location"] = (officeLocation == string.Empty ? string.Empty : StringUtil.upperCase(officeLocation));
                tableInventory.Rows.Add(rows);
            }

            for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
            {
                DataRow rowsInventory = tableInventory.NewRow();
                // A row is merged into the last output row only when type, status, account, fleet,
                // fleet year, supplier and product expiry year all match the previous source row.
                if (i > 0)
                {
                    if ((Ds.Tables[0].Rows[i]["InventoryType"].ToString() == Ds.Tables[0].Rows[i-1]["InventoryType"].ToString())
                        && (Ds.Tables[0].Rows[i]["InventoryStatus"].ToString() == Ds.Tables[0].Rows[i-1]["InventoryStatus"].ToString())
                        && (Ds.Tables[0].Rows[i]["ACCOUNT_NBR"].ToString() == Ds.Tables[0].Rows[i-1]["ACCOUNT_NBR"].ToString())
                        && (Ds.Tables[0].Rows[i]["FL_NBR"].ToString() == Ds.Tables[0].Rows[i-1]["FL_NBR"].ToString())
                        && (Ds.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString() == Ds.Tables[0].Rows[i-1]["FL_EXP_CCYY"].ToString())
                        && (Ds.Tables[0].Rows[i]["SUP_NBR"].ToString() == Ds.Tables[0].Rows[i-1]["SUP_NBR"].ToString())
                        && (Ds.Tables[0].Rows[i]["PROD_EXP_CCYY"].ToString() == Ds.Tables[0].Rows[i-1]["PROD_EXP_CCYY"].ToString())
                        )
                    {
                        /*Numeric value of the invetorynum from resulset and is compared with incremented value of the invetorynum*/
                        if ((StringUtil.ConvertToInt(StringUtil.getNumeric(Ds.Tables[0].Rows[i]["InventoryNbr"].ToString()))) == (StringUtil.ConvertToInt(StringUtil.getNumeric(Ds.Tables[0].Rows[i - 1]["InventoryNbr"].ToString()))) + 1)
                        {
                            // The run end moves to this number and the count grows; for numbers
                            // 100, 101, 102 with equal keys the output is one row with InvNumber
                            // 100, CabWaive 102 and NoOfInventories 3.
                            tableInventory.Rows[tableInventory.Rows.Count - 1]["CabWaive"] = Ds.Tables[0].Rows[i]["InventoryNbr"].ToString();
                            tableInventory.Rows[tableInventory.Rows.Count - 1]["NoOfInventories"] = Convert.ToInt32(tableInventory.Rows[tableInventory.Rows.Count - 1]["NoOfInventories"]) + 1;
                            continue;
                        }
                    }
                }
                // A new output row starts a run where CabWaive, the run end, equals the start
                // number and the count is 1.
                rowsInventory["DateInv"] = StringUtil.DateToString(inventoryDate);
                rowsInventory["User"] = Ds.Tables[0].Rows[i]["USER_ID_INV"].ToString();
                rowsInventory["InvType"] = Ds.Tables[0].Rows[i]["InventoryType"].ToString();
                rowsInventory["InvNumber"] = Ds.Tables[0].Rows[i]["InventoryNbr"].ToString();
                rowsInventory["CabWaive"] = Ds.Tables[0].Rows[i]["InventoryNbr"].ToString();
                rowsInventory["InvStatus"] = Ds.Tables[0].Rows[i]["InventoryStatus"].ToString();
                rowsInventory["Location"] = Ds.Tables[0].Rows[i]["LOC_NAME"].ToString();
                rowsInventory["AccountNbr"] = Ds.Tables[0].Rows[i]["ACCOUNT_NBR"].ToString();
                // Fleet and supplier numbers are padded to three digits, so 7 becomes "007"; a
                // non-numeric value throws and is wrapped by the catch below.
                rowsInventory["FleetNo"] = Convert.ToInt32(Ds.Tables[0].Rows[i]["FL_NBR"]).ToString("000");
                rowsInventory["FleetExpYr"] = Ds.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString();
                rowsInventory["SuppNbr"] = Convert.ToInt32(Ds.Tables[0].Rows[i]["SUP_NBR"]).ToString("000");
                rowsInventory["InvIssueDate"] = Ds.Tables[0].Rows[i]["PROD_ISSUE_DT"].ToString();
                rowsInventory["CMVFleetType"] = Ds.Tables[0].Rows[i]["APP_TYPE"].ToString();
                // An expiry value of "0" is shown blank.
                rowsInventory["FleetExpMn"] = (Ds.Tables[0].Rows[i]["PROD_EXP_CCYY"].ToString() == "0" ? "" : Ds.Tables[0].Rows[i]["PROD_EXP_CCYY"].ToString());
                rowsInventory["NoOfInventories"] = 1;
                tableInventory.Rows.Add(rowsInventory);
            }
            DataTable tableInfo = DsSchemaSet.Tables["ReportInfo"];
            DataRow dr = tableInfo.NewRow();
            dr["Header1"] = Utility.Standard.Util.Constants.UtilSettings.CMVReportHeader;
            dr["Header2"] = Utility.Standard.Resources.AppResources.hdrDailyUserReport;
            dr["FromDate"] = StringUtil.DateToString(DateTime.Now.Date);
            /*code for watermarktxt*/        
            string Watermarkstr = "";
            Watermarkstr = Utility.Standard.Util.Constants.IrpSettings.WaterMarkTxt;
            dr["watermark"] = Watermarkstr;
            /*done*/
            tableInfo.Rows.Add(dr);


            string result = "";
            // The print decision comes from the instance member ElectronicDeliveryType, not from a
            // parameter, and the printer name is stored in elecDelDetails for later use by the
            // caller.
            IsPrintRequired = (ElectronicDeliveryType == "P" ? true : false);
            bool ispaymntlst = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.DailyUserInventoryReport, DsSchemaSet,
                                        string.Empty, string.Empty, physicalPath + filename, IsPrintRequired,
                                        default(Utility.Standard.Vo.ExportFormatType), null, printerName);
            result = physicalPath + filename;
            elecDelDetails = printerName;
        }
        catch (Exception e)
        {
            logger.fatal("Exception in GenerateReport.generateDailyUserReport()" + e.Message, e);
            throw new Exception("Error in executing GenerateReport:generateDailyUserReport()" + e.Message, e);
        }
        logger.debug("Ending GenerateReport.generateDailyUserReport()");
        // The returned path is the folder joined with the generated name, the same target passed
        // to the export.
        return physicalPath + filename;
    }

    /// <summary>
    /// Orders two records by account number, then fleet number, then from year, all ascending after
    /// integer conversion, returning -1, 0 or 1 as Comparison delegates expect. For example account
    /// 100, fleet 2, year 2020 against account 100, fleet 3, year 2019 gives -1 because fleet 2 is
    /// lower.
    /// </summary>
    public static int comparor(AuditSchedulingFinalDataVO l1, AuditSchedulingFinalDataVO l2)
    {
        int accountNbr1 = Convert.ToInt32(l1.AccountNbr);
        int accountNbr2 = Convert.ToInt32(l2.AccountNbr);
        int flNbr1 = Convert.ToInt32(l1.FlNbr);
        int flNbr2 = Convert.ToInt32(l2.FlNbr);
        int fromyear1 = Convert.ToInt32(l1.Fromyear);
        int fromyear2 = Convert.ToInt32(l2.Fromyear);
        if (accountNbr1.CompareTo(accountNbr2) == 0)
        {               
            if (flNbr1 == flNbr2)
            {
                if (fromyear1 == fromyear2)
                    return 0;
                else if (fromyear1 > fromyear2)
                    return 1;
                else return -1;
            }
            else if (flNbr1 > flNbr2)
                return 1;
            else
                return -1;
        }
        else if (accountNbr1 > accountNbr2)
            return 1;
        else
            return - 1;
    }

    /// <summary>
    /// Report gives the information of Audit Manul Permits Report
    /// </summary>
    public String generateAuditManulPermitReport(String invType, String fromDt, String toDt, String user, String printerName, ref bool flag, SessionContext context)
    {
        // Produces one row per run of consecutive inventory numbers per user and type, plus "None"
        // rows for types a user has no items of, and returns the folder plus generated name; flag
        // is set true only when inventory is found.
        logger.debug("Entering GenerateReport.generateAuditManulPermitReport() ");
        DataSet DsForReport = new DataSet();

        string filename = "ENT_Audit_Manual_Permit_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
        filename = AppUtil.getReportFileName(filename, CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());

        string physicalPath = Constants.ReportFolderPath.Enterprise.AuditManulPermitReportPdfPath;
        bool isReportGenerated = false;

        AppErrors appErrors = new AppErrors();

        if (!Directory.Exists(physicalPath))
        {
            Directory.CreateDirectory(physicalPath);
        }
        DsForReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
        try
        {
            List<McsInventoryDto> inventoryDtoList = new List<McsInventoryDto>();
            List<McsInventoryDto> tempinvDto = new List<McsInventoryDto>();
            Dictionary<string, string> codeValue = new Dictionary<string, string>();
            DataTable table = DsForReport.Tables["Inventory"];
            McsInventoryDto dto = new McsInventoryDto();

            var mcsInventory = _McsInventoryQueryService.getMcsInventoryDtoListForAuditPermitReport(invType, fromDt, toDt, user);

            // The code table is narrowed to the five types CC, GV, TMQ, ST and TM, compared
            // ignoring case, and the result also supplies the type descriptions printed in each
            // row.
            codeValue = _CodeTableQueryService.getAllCodeTable("INVTYPE",context.UserLanguagePref);
            codeValue = codeValue.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, new[] { "CC", "GV", "TMQ", "ST", "TM" }))
                    .ToDictionary(a => a.Key, a => a.Value);

            // An empty invType keeps all five types, as does "ALL" in any case; any other value
            // keeps only the exactly matching key.
            if (!StringUtil.isEmpty(invType))
            {
                if (!StringUtil.equalsIgnoreCase(invType, "ALL"))
                    codeValue = codeValue.Where(a => a.Key == invType)
                        .ToDictionary(a => a.Key, a => a.Value);
            }

            int rangeSize = 0;
            if (mcsInventory.Count > 0)
            {
                flag = true;
                // User ids are compared upper-cased, so items stored under different casing of one
                // id fall into one group.
                foreach (var userId in mcsInventory.Select(a => a.UserIdInv.ToUpper()).Distinct().ToList())
                {
                    foreach (var  inventoryType in codeValue)
                    {
                        var mcsInventoryList = mcsInventory.Where(a => a.ProdType == inventoryType.Key && StringUtil.equalsIgnoreCase( a.UserIdInv, userId) ).ToList();

                        // Walks the user's items of one type in query order and builds ranges. dto
                        // is the open range, rangeSize is its size, and a range is closed when
                        // checkInvNo reports that the next item does not continue it.
                        foreach (var add in mcsInventoryList)
                        {
                            // rangeSize is zero only before the first item overall, because it is not
                            // reset per user or type. After that, the open range is carried across
                            // user and type boundaries, and checkInvNo closes it there because
                            // user or type differ.
                            if (rangeSize == 0)
                                dto = add;
                            if (checkInvNo(dto, add))
                            {
                                dto.ToInvID = add.ProdCntlNbr;
                                rangeSize++;
                            }
                            else
                            { 
                                dto.Total = rangeSize;
                                if (dto.ProdStatusInd.Equals("RDY"))
                                    dto.NxtAvlId = getnxtAvlInv(dto, tempinvDto);

                                tempinvDto.Add(dto);
                                dto = add;
                                dto.ToInvID = dto.ProdCntlNbr;
                                rangeSize = 1;
                            }
                        }
                        // A user with no items of a type still gets a row showing the None label
                        // for that type.
                        if (mcsInventoryList.Count == 0)
                        {
                            var dto1 = new McsInventoryDto();
                            dto1.UserIdInv = userId.ToUpper();
                            dto1.ProdType = inventoryType.Key;
                            dto1.ProdCntlNbr = Resources.AppResources.lblNone;
                            tempinvDto.Add(dto1);
                        }
                    }
                }
                // The last open range is only closed inside the loop when a following item breaks
                // it, so it is flushed here once all users and types are walked.
                if (rangeSize > 0)
                {
                    dto.Total = rangeSize;
                    if (dto.ProdStatusInd.Equals("RDY"))
                        dto.NxtAvlId = getnxtAvlInv(dto, tempinvDto);

                    tempinvDto.Add(dto);
                }

                // Each range row shows its start number followed by " -" in VIN and its end in
                // UnitNo; for X001, X002, X003 that is "X001 -" and "X003".
                foreach (var rangeDto in tempinvDto)
                {
                    DataRow row = table.NewRow();
                    row["User"] = rangeDto.UserIdInv;
                    // Every range starts from an item already filtered by a key in codeValue, so
                    // this lookup finds its description.
                    row["InvType"] = codeValue[rangeDto.ProdType];
                    if (StringUtil.equalsIgnoreCase(rangeDto.ProdCntlNbr, Resources.AppResources.lblNone))
                    {
                        row["VIN"] = rangeDto.ProdCntlNbr;
                    }
                    else
                    {
                        row["VIN"] = rangeDto.ProdCntlNbr + " -";
                    }
                    row["UnitNo"] = rangeDto.ToInvID;
                    table.Rows.Add(row);
                }
            }

            // With no inventory at all, "ALL" yields one placeholder row per type with the None
            // label, while a single type yields one row; an empty invType leaves both type and VIN
            // blank.
            if (mcsInventory.Count == 0)
            {
                if (StringUtil.equalsIgnoreCase(invType, "ALL"))
                {
                    foreach (var keyVal in codeValue)
                    {
                        DataRow row = table.NewRow();
                        row["User"] = user == string.Empty ? string.Empty: StringUtil.upperCase(user);
                        row["InvType"] = keyVal.Value.ToString().ToUpper();
                        if (invType == "") row["VIN"] = ""; else row["VIN"] = Resources.AppResources.lblNone;
                        table.Rows.Add(row);
                    }
                }
                else
                {
                    DataRow row = table.NewRow();
                    row["User"] = user == string.Empty ? string.Empty : StringUtil.upperCase(user);
                    row["InvType"] = invType == string.Empty ? string.Empty:  codeValue[invType];
                    if (invType == "") row["VIN"] = ""; else row["VIN"] = Resources.AppResources.lblNone;
                    table.Rows.Add(row);
                }
            }

            DataTable tableInfo = DsForReport.Tables["ReportInfo"];
            DataRow dr = tableInfo.NewRow();
            dr["Header1"] = Utility.Standard.Util.Constants.UtilSettings.CMVReportHeader;
            /*code for watermarktxt*/
            string Watermarkstr = "";
            Watermarkstr = Utility.Standard.Util.Constants.IrpSettings.WaterMarkTxt;
            dr["watermark"] = Watermarkstr;
            /*done*/
            dr["FromDate"] = (fromDt == string.Empty ? string.Empty :fromDt);
            dr["ToDate"] = (toDt == string.Empty ? string.Empty:toDt);
            tableInfo.Rows.Add(dr);

            string result = "";
            // As in the daily report, printing follows ElectronicDeliveryType and the printer name
            // goes to elecDelDetails.
            IsPrintRequired = (ElectronicDeliveryType == "P" ? true : false);
            isReportGenerated = AppUtil.reportLoadAndExportToDisk(false,false, Urls.CrystalRepots.AuditManulPermitReport,
                            DsForReport, string.Empty, string.Empty, physicalPath + filename,  IsPrintRequired,
                            default(Utility.Standard.Vo.ExportFormatType), null, printerName);
            result = physicalPath + filename;
            elecDelDetails = printerName;

            // The outcome text is stored in the instance member message: GEN1238 on a successful
            // print, GEN1134 on a failed one, IRPPAY67 when no printer was named.
            if (IsPrintRequired)
            {
                if (StringUtil.IsNotNull(printerName))
                {
                    if (isReportGenerated)
                    {
                        message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), Resources.AppResources.lblauditpermit);
                    }
                    else
                    {
                        message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), Resources.AppResources.lblauditpermit);
                    }
                }
                else
                {
                    // The local error collection is never returned, so the error is also put
                    // in message for the caller.
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                }
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in GenerateReport.generateAuditManulPermitReport()" + e.Message, e);
            throw new Exception("Error in executing GenerateReport:generateAuditManulPermitReport()" + e.Message, e);
        }
        
        logger.debug("Ending GenerateReport.generateAuditManulPermitReport()");
        return physicalPath + filename;
    }
    /// <summary>
    /// Decides whether dto continues the open range mcsInventoryDto, whose current end is ToInvID.
    /// It is true when both share control number and type, which is how the first item of a range
    /// joins itself with rangeSize going from 0 to 1.
    /// </summary>
    private bool checkInvNo(McsInventoryDto mcsInventoryDto, McsInventoryDto dto)
    {
        // This check runs before the user comparison, so equal control number and type return true
        // whatever the users are.
        if (mcsInventoryDto.ProdCntlNbr.Equals(dto.ProdCntlNbr) && mcsInventoryDto.ProdType.Equals(dto.ProdType))
            return true;

        string first = "";
        string second = "";
        string firstSuffix = "";
        string secondSuffix = "";
        int firstMinInvNo = 0;
        int secondMinInvNo = 0;
        int MinMaxTransNo = 0;
        int MinMaxTransNo2 = 0;

        // Both the range end and the candidate are split by getSuffix; its suffix output must
        // parse as an integer, since Convert.ToInt32 throws on other text.
        Constants.AppUtil.getSuffix(mcsInventoryDto.ToInvID, ref first, ref firstMinInvNo, ref firstSuffix, ref MinMaxTransNo);
        Constants.AppUtil.getSuffix(dto.ProdCntlNbr, ref second, ref secondMinInvNo, ref secondSuffix, ref MinMaxTransNo2);
        int mcsFirstInvNo = Convert.ToInt32(firstSuffix); int mcsSecondInvNo = Convert.ToInt32(secondSuffix);
        if (!StringUtil.equalsIgnoreCase(mcsInventoryDto.UserIdInv, dto.UserIdInv))
        {
            return false;
        }
        if (!StringUtil.equalsIgnoreCase(mcsInventoryDto.ProdType, dto.ProdType))
        {
            return false;
        }
        // The candidate continues the range only with the same user and type ignoring case, equal
        // first and minimum outputs from getSuffix, and a suffix exactly one above the range
        // end's, such as 41 following 40.
        if (first.Equals(second) && ((mcsFirstInvNo + 1) == mcsSecondInvNo) && firstMinInvNo == secondMinInvNo)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Returns the NxtAvlId of the first range already recorded with the same type, user and start
    /// number, compared case-sensitively; with no such range the start number itself is used.
    /// </summary>
    private string getnxtAvlInv(McsInventoryDto dto, List<McsInventoryDto> tempinvDto)
    {
        string nextInvId = "";

        List<McsInventoryDto> mcsInventoryDto = tempinvDto.Where(a => a.ProdType.Equals(dto.ProdType) 
                && a.UserIdInv.Equals(dto.UserIdInv) && a.ProdCntlNbr.Equals(dto.ProdCntlNbr)).ToList();
        nextInvId = mcsInventoryDto.Count > 0 ? mcsInventoryDto[0].NxtAvlId : dto.ProdCntlNbr;

        return nextInvId;
    }

}
