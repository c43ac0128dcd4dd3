/*
 * Builds either a detailed user-activity report or an administrative-override report for one user,
 * date range, location and application type, filling a DataSet typed by EntCrystal.xsd and
 * exporting it. The flag chooses the branch: DTL reads activity-log rows, and ADO merges
 * activity-log rows with event-log rows into the same Summary_Int_Ext_user table. Both branches
 * first add a ReportInfo header row, then derive per-type flag strings across the whole result set
 * and copy them onto each row; an empty result yields a single placeholder row. delType D, E or P
 * exports a PDF through reportLoadAndExportToDisk and may print it, X hands the filled DataSet to
 * an Excel builder, and the resulting path is returned.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Resources;
using Utility.Standard.Util;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Util;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Added for USER ACTIVITY Report.
        /// </summary>
        public string generateDetails(String userId, DateTime fromDate, DateTime toDate, String location,
          String apptype, String flag, String delType, string printer, ref bool isDataFound
            , SessionContext context)
        {

            // The DataSet is typed only by the schema read below and starts with no rows; both
            // branches append to its ReportInfo and Summary_Int_Ext_user tables, which the export
            // calls and Excel builders then receive.
            DataSet ds = new DataSet();
            AppErrors errors = new AppErrors();
            Boolean printMessage = false;
            // The ref flag is reset first, so the caller sees false unless a query returns at
            // least one row; the placeholder row added for an empty result leaves it false.
            isDataFound = false;
            // ReadXmlSchema must run before any ds.Tables lookup: without it the ReportInfo and
            // Summary_Int_Ext_user tables do not exist, the indexer returns null and NewRow
            // throws. A failure here happens outside the try block, so it is not wrapped by the
            // catch below.
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            string reportPath = "";
            int count = -1;
            // filePath stays empty unless an export branch assigns it, so a flag other than DTL or
            // ADO, or a delType outside D, E, P and X, makes the method return an empty string.
            string filePath = "";
            // Both of these are replaced by query results before their Tables[0] is read.
            DataSet summaryData = new DataSet();
            DataSet evntlogData = new DataSet();

            CdLocationDto cdLocatDTO = _CdLocationDao.getCdLocationDto(location);
            // Only the branch work is wrapped; the schema read and the location lookup above run
            // before the try block, so their exceptions reach the caller unwrapped.
            try
            {
                // DTL branch: one report row per activity-log row, in the order the query returns
                // them.
                if (flag == "DTL")
                {

                    string IsIrpFound = string.Empty;
                    string IsEntPermitFound = string.Empty;
                    string IsIntrastateFound = string.Empty;
                    string IsIftaFound = string.Empty;
                    string IsFtaxFound = string.Empty;
                    string IsPermitFound = string.Empty;
                    string IsEntFound = string.Empty;
                    // The activity query receives a bound one day past toDate, so a toDate on day
                    // N is passed as day N+1; the ADO branch passes toDate unchanged. The printed
                    // dates still use the original fromDate and toDate.
                    DateTime toDate1 = toDate.AddDays(1);
                    DataTable ReportInfo = ds.Tables["ReportInfo"];
                    // ReportInfo gets exactly one row per call, holding the report header text,
                    // both dates formatted by StringUtil and the watermark text.
                    DataRow rowHeaderLabels = ReportInfo.NewRow();
                    rowHeaderLabels["Header1"] = UtilSettings.CMVReportHeader;
                    rowHeaderLabels["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                    rowHeaderLabels["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                    string message1 = "";
                    string sRegistrantId = string.Empty;
                    message1 = Constants.IrpSettings.WaterMarkTxt;
                    rowHeaderLabels["watermark"] = message1;
                    ReportInfo.Rows.Add(rowHeaderLabels);
                    DataTable dtSummary = ds.Tables["Summary_Int_Ext_user"];
                    // Requests rows sorted by USER_TS descending, passing -1 and the ref count
                    // through to the paging query; the rows come back in Tables[0], which every
                    // later step reads.
                    summaryData = _ActivityLogQueryService.getSummaryDetailsForPaging(userId, fromDate, toDate1, apptype, location, -1, "USER_TS",
                          SortDirection.DESCENDING, ref count);

                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a.equalsIgnoreCaseOr("I"))
                        || summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a.equalsIgnoreCaseOr("C")))
                    {
                        IsIrpFound = "IRPFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "F"))
                    {
                        IsIftaFound = "IFTAFOUND";
                    }
                    // P and O both set the same permit flag.
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "P"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "O"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    // E, H and T all set the enterprise flag in this branch. IsIntrastateFound,
                    // IsEntPermitFound and IsFtaxFound are never set in DTL and stay empty.
                    if ((summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "E"))
                        || (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a.equalsIgnoreCaseOr("H")))
                        || (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a.equalsIgnoreCaseOr("T"))))
                    {
                        IsEntFound = "ENTFOUND";
                    }
                    // An empty result skips to the else branch, which writes one placeholder row
                    // instead.
                    if (summaryData.Tables[0].Rows.Count > 0)
                    {
                        isDataFound = true;
                        // Rows are built by index, each one combining its query row's values with
                        // the set-wide flags computed above.
                        for (int i = 0; i < summaryData.Tables[0].Rows.Count; i++)
                        {
                            DataRow rowSummaryInfo = dtSummary.NewRow();

                            rowSummaryInfo["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                            rowSummaryInfo["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));
                            // The requested userId, upper-cased, is written on every row rather
                            // than a per-row user column; a null userId would throw here.
                            rowSummaryInfo["USER_ID"] = userId.ToUpper();
                            // An account number of 0 prints as blank. For example, " 0 " trims to
                            // "0" and becomes empty, while 1234 stays 1234.
                            string nbr = summaryData.Tables[0].Rows[i]["ACCOUNT_NBR"].ToString().Trim();
                            rowSummaryInfo["ACCOUNT_NBR"] = (nbr == "0" ? string.Empty : nbr);
                            // FL_NBR is padded to three digits before the zero check, so 7 becomes
                            // "007"; the padded, trimmed value is what reaches the report.
                            string flNbr = summaryData.Tables[0].Rows[i]["FL_NBR"].ToString().PadLeft(3, '0');
                            // A year or month stored as 0 is treated as absent; any other month is
                            // trimmed and padded to two digits, so 3 becomes "03".
                            string flexpCcyy = summaryData.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString() == "0" ? "" : summaryData.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString();
                            string flExp = summaryData.Tables[0].Rows[i]["FL_EXP_MM"].ToString() == "0" ? "" : summaryData.Tables[0].Rows[i]["FL_EXP_MM"].ToString().Trim().ToString().PadLeft(2, '0');
                            flNbr = (flNbr.Trim() == "0" ? string.Empty : flNbr.Trim());
                            // SUP_NBR is blank for DBNull; otherwise the raw value is padded to
                            // three digits, so 5 becomes "005".
                            string sup = (summaryData.Tables[0].Rows[i]["SUP_NBR"] == DBNull.Value ? string.Empty : summaryData.Tables[0].Rows[i]["SUP_NBR"].ToString().Trim());
                            rowSummaryInfo["FL_NBR"] = (StringUtil.isBlank(flNbr) ? string.Empty : flNbr.PadLeft(3, '0'));
                            rowSummaryInfo["FL_EXP_MM"] = (StringUtil.isBlank(flExp) ? string.Empty : flExp);
                            rowSummaryInfo["SUP_NBR"] = (StringUtil.isBlank(sup) ? string.Empty : summaryData.Tables[0].Rows[i]["SUP_NBR"].ToString().PadLeft(3, '0'));
                            sRegistrantId = summaryData.Tables[0].Rows[i]["OFFICE_ID"].ToString();
                            // One location lookup runs per row. When a CdLocationDto is found, the
                            // office shows as the id, " - " and LocName; otherwise the raw
                            // OFFICE_ID value is stored.
                            CdLocationDto cdLocationDto = _CdLocationDao
                            .getCdLocationDto(Convert.ToString(summaryData.Tables[0].Rows[i]["OFFICE_ID"]));
                            rowSummaryInfo["OFFICE_ID"] = cdLocationDto != null
                            ? summaryData.Tables[0].Rows[i]["OFFICE_ID"]?.ToString() + " - " + cdLocationDto.LocName
                            : summaryData.Tables[0].Rows[i]["OFFICE_ID"];

                            // USER_TS is converted and reformatted as date-and-time text, so the
                            // report column holds a string rather than the stored timestamp.
                            rowSummaryInfo["USER_TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(summaryData.Tables[0].Rows[i]["USER_TS"]));
                            rowSummaryInfo["ACTIVITY_CODE"] = summaryData.Tables[0].Rows[i]["ACTIVITY_CODE"];
                            rowSummaryInfo["FUEL_TYPE"] = summaryData.Tables[0].Rows[i]["FUEL_TYPE"];
                            rowSummaryInfo["IP_ADDR"] = summaryData.Tables[0].Rows[i]["IP_ADDR"];
                            rowSummaryInfo["WORKSTATION_ID"] = summaryData.Tables[0].Rows[i]["WORKSTATION_ID"];
                            string applicationType = summaryData.Tables[0].Rows[i]["APPLICATION_TYPE"].ToString();
                            // Maps the row's code to the printed type: E, H and T get the
                            // upper-cased enterprise label; I, R and C get IRP; F gets IFTA; P and
                            // O get the owner-operator label. Any other code leaves AppType unset.
                            // R gets the IRP label even though the flag scan above does not look
                            // for R.
                            if (applicationType.equalsIgnoreCaseOr("E") || applicationType.Equals("H") || applicationType.Equals("T"))
                            {
                                rowSummaryInfo["AppType"] = AppResources.lblEnterprise.ToUpper();
                            }
                            else if (applicationType.Equals("I") || applicationType.Equals("R") || applicationType.Equals("C"))
                            {
                                rowSummaryInfo["AppType"] = "IRP";
                            }
                            else if (applicationType.Equals("F"))
                            {
                                rowSummaryInfo["AppType"] = "IFTA";
                            }
                            else if (applicationType.Equals("P") || applicationType.Equals("O"))
                            {
                                rowSummaryInfo["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                            }
                            // The expiry column combines month and year only when both are
                            // present; for example, month 3 with a year gives "03/" followed by
                            // the year. If either part is blank, the column is empty.
                            if (StringUtil.isNotBlank(flexpCcyy) && StringUtil.isNotBlank(flExp))
                                rowSummaryInfo["FL_EXP_CCYY"] = flExp + "/" + flexpCcyy;
                            else
                                rowSummaryInfo["FL_EXP_CCYY"] = "";
                            string permitCd = string.Empty;
                            string permitCcyy = string.Empty;
                            string apNbr = string.Empty;
                            // A stored 0 becomes a single space, while DBNull becomes an empty
                            // string because DBNull.ToString() returns an empty string.
                            permitCd = (summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString() == "0") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString());
                            permitCcyy = (summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString() == "0") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString());
                            // H rows show PERMIT_NBR and all other rows show APPLICATION_NBR; 0
                            // and -1 both print as a single space.
                            if (applicationType.Equals("H"))
                                apNbr = (summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == "0" || summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == "-1") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString());
                            else
                                apNbr = (summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == "0" || summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == "-1") ? " " : ((summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString());

                            // In this report the schema's AUTH_CD, WebPayId and PAY_REF_ID columns
                            // carry the permit code, the permit year and the application or permit
                            // number.
                            rowSummaryInfo["AUTH_CD"] = permitCd;
                            rowSummaryInfo["WebPayId"] = permitCcyy;
                            rowSummaryInfo["PAY_REF_ID"] = apNbr;
                            // Copies the set-wide flags onto this row; the three flags never set
                            // in DTL are written as empty strings.
                            rowSummaryInfo["IsIrpFound"] = IsIrpFound;
                            rowSummaryInfo["IsIntrastateFound"] = IsIntrastateFound;
                            rowSummaryInfo["IsEntPermitFound"] = IsEntPermitFound;
                            rowSummaryInfo["IsIftaFound"] = IsIftaFound;
                            rowSummaryInfo["isEntFound"] = IsEntFound;
                            rowSummaryInfo["isPermitFound"] = IsPermitFound;
                            rowSummaryInfo["isFtaxFound"] = IsFtaxFound;
                            dtSummary.Rows.Add(rowSummaryInfo);
                        }
                    }
                    else
                    {
                        // Placeholder row for an empty result. It carries the dates, the user and
                        // the requested location, plus a single flag derived from the requested
                        // apptype rather than from data.
                        DataRow rowSummaryInfo = dtSummary.NewRow();
                        rowSummaryInfo["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                        rowSummaryInfo["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));
                        // AppType starts as the raw request code and is replaced only for the
                        // codes below, so any other code prints as given. Here P maps to the
                        // permits label, whereas data rows map P to the owner-operator label.
                        rowSummaryInfo["AppType"] = apptype;
                        if (apptype.equalsIgnoreCaseOr("E") || apptype.Equals("H") || apptype.Equals("T"))
                        {
                            IsEntFound = "ENTFOUND";
                            rowSummaryInfo["isEntFound"] = IsEntFound;
                            rowSummaryInfo["AppType"] = AppResources.lblEnterprise.ToUpper();
                        }
                        else if (apptype.Equals("I") || apptype.Equals("C") || apptype.Equals("R"))
                        {
                            IsIrpFound = "IRPFOUND";
                            rowSummaryInfo["IsIrpFound"] = IsIrpFound;
                            rowSummaryInfo["AppType"] = "IRP";
                        }
                        else if (apptype.Equals("F"))
                        {
                            IsIftaFound = "IFTAFOUND";
                            rowSummaryInfo["IsIftaFound"] = IsIftaFound;
                            rowSummaryInfo["AppType"] = "IFTA";
                        }
                        else if (apptype.Equals("P"))
                        {
                            IsPermitFound = "PERMITFOUND";
                            rowSummaryInfo["isPermitFound"] = IsPermitFound;
                            rowSummaryInfo["AppType"] = AppResources.lblPermits.ToUpper();
                        }
                        else if (apptype.Equals("O"))
                        {
                            IsPermitFound = "PERMITFOUND";
                            rowSummaryInfo["isPermitFound"] = IsPermitFound;
                            rowSummaryInfo["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                        }
                        rowSummaryInfo["USER_ID"] = userId.ToUpper();
                        // Header receives the raw apptype and OFFICE_ID the raw location, without
                        // the name lookup used for data rows.
                        rowSummaryInfo["Header"] = apptype;
                        rowSummaryInfo["OFFICE_ID"] = location;
                        dtSummary.Rows.Add(rowSummaryInfo);
                    }

                    // The output folder is created if it is missing, before any file is written
                    // into it.
                    reportPath = Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
                    if (!Directory.Exists(reportPath))
                    {
                        Directory.CreateDirectory(reportPath);
                    }
                    string fileOutPut = "";
                    // D, E and P all export a PDF and X builds an Excel file; any other delType
                    // writes nothing and leaves the returned path empty.
                    if (delType == "D" || delType == "E" || delType == "P")
                    {
                        // The timestamp joins day, month, year, hour, minute, second and
                        // millisecond with dots, so calls in different milliseconds get different
                        // base names. getReportFileName then derives the final name from this
                        // base, the PDF suffix and the session user id.
                        String sFileTime = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                        fileOutPut = reportPath + "DetailUserActivityReport_" + sFileTime;

                        filePath = AppUtil.getReportFileName(fileOutPut, CredentialFileSuffix.PDF, context.getUserId());
                        if (ds.Tables["Summary_Int_Ext_user"] != null && ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                        {

                            // Restamps the flags on every table row, but each test requires
                            // isDataFound. The placeholder row is therefore left unchanged and
                            // keeps the flag set from apptype.
                            foreach (DataRow rowSummaryInfo in ds.Tables["Summary_Int_Ext_user"].Rows)
                            {
                                if (isDataFound && IsIrpFound != string.Empty)
                                {
                                    rowSummaryInfo["IsIrpFound"] = IsIrpFound;
                                }
                                if (isDataFound && IsIntrastateFound != string.Empty)
                                {
                                    rowSummaryInfo["IsIrpFound"] = IsIrpFound;
                                }
                                if (isDataFound && IsEntPermitFound != string.Empty)
                                {
                                    rowSummaryInfo["isEntFound"] = IsEntFound;
                                }
                                if (isDataFound && IsIftaFound != string.Empty)
                                {
                                    rowSummaryInfo["IsIftaFound"] = IsIftaFound;
                                }
                                if (isDataFound && IsEntFound != string.Empty)
                                {
                                    rowSummaryInfo["isEntFound"] = IsEntFound;
                                }
                                if (isDataFound && IsPermitFound != string.Empty)
                                {
                                    rowSummaryInfo["isPermitFound"] = IsPermitFound;
                                }
                                if (isDataFound && IsFtaxFound != string.Empty)
                                {
                                    rowSummaryInfo["isEntFound"] = IsEntFound;
                                }
                            }
                        }
                        // Printing is decided by the ElectronicDeliveryType member, not by
                        // delType; the result is stored in the IsPrintRequired member, which the
                        // export call receives.
                        IsPrintRequired = ElectronicDeliveryType == "P";
                        // Renders the DetailUserReport template from ds to filePath as a PDF,
                        // passing IsPrintRequired and printer along; the returned bool is used
                        // below only to choose the print message.
                        printMessage = AppUtil.reportLoadAndExportToDisk(false, false,
                          Constants.Urls.CrystalRepots.DetailUserReport, ds, String.Empty, String.Empty, filePath,
                          IsPrintRequired, ExportFormatType.PortableDocFormat, ds, printer);
                        // Print outcome: with a printer, success adds GEN1238 and failure adds
                        // GEN1134, both formatted with the details label and built with false and
                        // true respectively. Without a printer, IRPPAY67 is added.
                        if (IsPrintRequired)
                        {
                            if (StringUtil.IsNotNull(printer))
                            {
                                if (printMessage)
                                {
                                    errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238)
                                        , AppResources.lblDetails), false));
                                }
                                else
                                {
                                    errors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134)
                                        , AppResources.lblDetails), true));
                                }

                            }
                            else
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                            }
                        }

                    }
                    else if (delType == "X")
                    {
                        // The Excel builder receives the filled DataSet, the original parameters
                        // and isDataFound; its returned path becomes the method's result.
                        filePath = generateExcelDetailUserActivityReport(ds, fromDate, toDate, location,
                            userId, isDataFound, apptype, context);

                    }
                    if (!Directory.Exists(reportPath))
                    {
                        Directory.CreateDirectory(reportPath);
                    }
                }

                // ADO is tested separately from DTL, but flag holds a single value, so at most one
                // branch runs.
                if (flag == "ADO")
                {

                    // A blank userId is replaced by a single space before both queries; a null
                    // userId would throw on Trim and surface through the catch.
                    if (userId.Trim() == "")
                    {
                        userId = " ";
                    }

                    string IsIrpFound = string.Empty;
                    string IsIntrastateFound = string.Empty;
                    string IsEntPermitFound = string.Empty;
                    string IsIftaFound = string.Empty;
                    string IsEntFound = string.Empty;
                    string IsFtaxFound = string.Empty;
                    string IsPermitFound = string.Empty;
                    //Get the summalr and event log data for the Administor overiden report.
                    summaryData = _ActivityLogQueryService.getSummaryAdminOverrideDetails(userId, fromDate, toDate, location, apptype);
                    // The event-log query uses longer type codes than the activity log: IRP, CMV,
                    // PMT, IFTA, PRMT, FTAX and ENT.
                    evntlogData = _McsEventLogQueryService.getEventLogAdminOverrideDetails(userId, fromDate, toDate, location, apptype);
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "I"))
                    {
                        IsIrpFound = "IRPFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "IRP"))
                    {
                        IsIrpFound = "IRPFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "C"))
                    {
                        IsIntrastateFound = "IRPFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "CMV"))
                    {
                        IsIntrastateFound = "IRPFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "H"))
                    {
                        IsEntPermitFound = "ENTFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "PMT"))
                    {
                        IsEntPermitFound = "ENTFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "F"))
                    {
                        IsIftaFound = "IFTAFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "IFTA"))
                    {
                        IsIftaFound = "IFTAFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "P"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "PRMT"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "O"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "PRMT"))
                    {
                        IsPermitFound = "PERMITFOUND";
                    }
                    if (summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "T"))
                    {
                        IsFtaxFound = "ENTFOUND";
                    }
                    if (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "FTAX"))
                    {
                        IsFtaxFound = "ENTFOUND";
                    }
                    if ((summaryData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "E"))
                        || (evntlogData.Tables[0].AsEnumerable().Select(a => a.Field<String>("APPLICATION_TYPE")).Any(a => a == "ENT")))
                    {
                        IsEntFound = "ENTFOUND";
                    }

                    // Activity-log rows and event-log rows go into the same Summary_Int_Ext_user
                    // table, with the activity rows added first.
                    DataTable dtSummaryAdminator = ds.Tables["Summary_Int_Ext_user"];

                    // The same single header row as in the DTL branch.
                    DataTable ReportInfo = ds.Tables["ReportInfo"];
                    DataRow rowHeaderLabels = ReportInfo.NewRow();
                    rowHeaderLabels["Header1"] = UtilSettings.CMVReportHeader;
                    rowHeaderLabels["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                    rowHeaderLabels["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                    string message1 = "";
                    message1 = Constants.IrpSettings.WaterMarkTxt;
                    rowHeaderLabels["watermark"] = message1;
                    ReportInfo.Rows.Add(rowHeaderLabels);

                    if (summaryData.Tables[0].Rows.Count > 0)
                    {
                        isDataFound = true;
                        // Groups rows by office in first-seen order: for each distinct OFFICE_ID
                        // the whole table is scanned again. Offices A, B, A therefore come out as
                        // A, A, B, and the work grows with the number of offices times the number
                        // of rows.
                        var distinctOfficeIds = summaryData.Tables[0].AsEnumerable().Select(myRow => myRow.Field<string>("OFFICE_ID")).Distinct();
                        foreach (var officeId in distinctOfficeIds)
                        {
                            for (int i = 0; i < summaryData.Tables[0].Rows.Count; i++)
                            {
                                // string.Equals(object) is true only when the cell holds a string
                                // with the same value.
                                if ((officeId.ToString().Equals(summaryData.Tables[0].Rows[i]["OFFICE_ID"])))
                                {
                                    DataRow rowSummaryAdminatorInfo = dtSummaryAdminator.NewRow();
                                    rowSummaryAdminatorInfo["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                                    rowSummaryAdminatorInfo["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));

                                    // Unlike DTL, each row shows its own USER_ID rather than the
                                    // requested one.
                                    rowSummaryAdminatorInfo["USER_ID"] = summaryData.Tables[0].Rows[i]["USER_ID"].ToString();
                                    // A DBNull or numeric 0 account prints as blank. Any other
                                    // value is converted with Convert.ToInt32 only for the test
                                    // and is stored unchanged.
                                    rowSummaryAdminatorInfo["ACCOUNT_NBR"] = ((summaryData.Tables[0].Rows[i]["ACCOUNT_NBR"] != DBNull.Value) && (Convert.ToInt32(summaryData.Tables[0].Rows[i]["ACCOUNT_NBR"]) != 0)) ? summaryData.Tables[0].Rows[i]["ACCOUNT_NBR"] : string.Empty;
                                    CdLocationDto cdLocationDto = _CdLocationDao
                                    .getCdLocationDto(Convert.ToString(summaryData.Tables[0].Rows[i]["OFFICE_ID"]));
                                    rowSummaryAdminatorInfo["OFFICE_ID"] = cdLocationDto != null
                                    ? summaryData.Tables[0].Rows[i]["OFFICE_ID"]?.ToString() + " - " + cdLocationDto.LocName
                                    : summaryData.Tables[0].Rows[i]["OFFICE_ID"];
                                    rowSummaryAdminatorInfo["USER_TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(summaryData.Tables[0].Rows[i]["USER_TS"]));
                                    rowSummaryAdminatorInfo["ACTIVITY_CODE"] = summaryData.Tables[0].Rows[i]["ACTIVITY_CODE"];
                                    string applicationType = summaryData.Tables[0].Rows[i]["APPLICATION_TYPE"].ToString();
                                    // P has no branch here, so activity rows of type P leave
                                    // AppType unset. C and R are passed together to
                                    // equalsIgnoreCaseOr.
                                    if (applicationType.equalsIgnoreCase("E") || applicationType.equalsIgnoreCase("H") || applicationType.equalsIgnoreCase("T"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = AppResources.lblEnterprise.ToUpper();
                                    }
                                    else if (applicationType.equalsIgnoreCase("I") || applicationType.equalsIgnoreCaseOr("C", "R"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = "IRP";
                                    }
                                    else if (applicationType.equalsIgnoreCase("F"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = "IFTA";
                                    }
                                    else if (applicationType.equalsIgnoreCase("O"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                                    }
                                    string flexpCcyy = summaryData.Tables[0].Rows[i]["FL_EXP_CCYY"] == DBNull.Value ? string.Empty : summaryData.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString().Trim();
                                    // A year that is blank or 0 is dropped; otherwise it is padded
                                    // to four digits, so 25 becomes "0025". The month is padded to
                                    // two digits. This report keeps year and month in separate
                                    // columns instead of combining them as DTL does.
                                    flexpCcyy = (flexpCcyy == string.Empty || flexpCcyy == "0") ? string.Empty : flexpCcyy.PadLeft(4, '0');
                                    string fLexp = summaryData.Tables[0].Rows[i]["FL_EXP_MM"] == DBNull.Value ? string.Empty : summaryData.Tables[0].Rows[i]["FL_EXP_MM"].ToString().Trim();
                                    fLexp = (fLexp == string.Empty || fLexp == "0") ? string.Empty : fLexp.PadLeft(2, '0');
                                    string sup = (summaryData.Tables[0].Rows[i]["SUP_NBR"] == DBNull.Value ? string.Empty : summaryData.Tables[0].Rows[i]["SUP_NBR"].ToString().Trim());
                                    rowSummaryAdminatorInfo["FL_EXP_CCYY"] = flexpCcyy;
                                    rowSummaryAdminatorInfo["SUP_NBR"] = (StringUtil.isBlank(sup) ? string.Empty : summaryData.Tables[0].Rows[i]["SUP_NBR"].ToString().Trim().PadLeft(3, '0'));
                                    rowSummaryAdminatorInfo["FUEL_TYPE"] = summaryData.Tables[0].Rows[i]["FUEL_TYPE"];
                                    rowSummaryAdminatorInfo["IP_ADDR"] = summaryData.Tables[0].Rows[i]["IP_ADDR"];
                                    rowSummaryAdminatorInfo["WORKSTATION_ID"] = summaryData.Tables[0].Rows[i]["WORKSTATION_ID"];
                                    rowSummaryAdminatorInfo["FL_EXP_MM"] = fLexp;

                                    string permitCd = string.Empty;
                                    string permitCcyy = string.Empty;
                                    string apNbr = string.Empty;
                                    // Same rules as DTL for the permit code, permit year and
                                    // number: 0 becomes a space, and H rows take PERMIT_NBR.
                                    permitCd = (summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString() == "0") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_CD"].ToString());
                                    permitCcyy = (summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString() == "0") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_CCYY"].ToString());
                                    if (StringUtil.equalsIgnoreCase(applicationType, "H"))
                                        apNbr = (summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == "0" || summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == "-1") ? " " : ((summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["PERMIT_NBR"].ToString());
                                    else
                                        apNbr = (summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == "0" || summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == "-1") ? " " : ((summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString()) == null ? " " : summaryData.Tables[0].Rows[i]["APPLICATION_NBR"].ToString());


                                    rowSummaryAdminatorInfo["AUTH_CD"] = permitCd;
                                    rowSummaryAdminatorInfo["WebPayId"] = permitCcyy;
                                    rowSummaryAdminatorInfo["PAY_REF_ID"] = apNbr;
                                    rowSummaryAdminatorInfo["IsIrpFound"] = IsIrpFound;
                                    rowSummaryAdminatorInfo["IsIntrastateFound"] = IsIntrastateFound;
                                    rowSummaryAdminatorInfo["IsEntPermitFound"] = IsEntPermitFound;
                                    rowSummaryAdminatorInfo["IsIftaFound"] = IsIftaFound;
                                    rowSummaryAdminatorInfo["isEntFound"] = IsEntFound;
                                    rowSummaryAdminatorInfo["isPermitFound"] = IsPermitFound;
                                    rowSummaryAdminatorInfo["isFtaxFound"] = IsFtaxFound;

                                    // FL_NBR is blank for DBNull or blank text; otherwise it is
                                    // trimmed and padded to three digits, so 7 becomes "007".
                                    string flNbr = summaryData.Tables[0].Rows[i]["FL_NBR"] == DBNull.Value ? string.Empty : summaryData.Tables[0].Rows[i]["FL_NBR"].ToString().Trim();
                                    rowSummaryAdminatorInfo["FL_NBR"] = (StringUtil.isBlank(flNbr) ? string.Empty : summaryData.Tables[0].Rows[i]["FL_NBR"].ToString().Trim().PadLeft(3, '0'));
                                    dtSummaryAdminator.Rows.Add(rowSummaryAdminatorInfo);
                                }
                            }
                        }
                    }

                    // isDataFound also becomes true when only the event log has rows.
                    if (evntlogData.Tables[0].Rows.Count > 0)
                    {
                        isDataFound = true;
                        // Column 26 of the event-log table is read by position and must hold
                        // strings. Rows are grouped by its distinct values, and rows whose value
                        // is blank are skipped entirely, so they never appear in the report.
                        var distinctStreamTraceIds = evntlogData.Tables[0].AsEnumerable().Select(myRow => myRow.Field<string>(26)).Distinct();
                        foreach (var streamTraceId in distinctStreamTraceIds)
                        {
                            if (StringUtil.isBlank(streamTraceId))
                                continue;
                            for (int j = 0; j < evntlogData.Tables[0].Rows.Count; j++)
                            {
                                if ((streamTraceId.ToString().Equals(evntlogData.Tables[0].Rows[j][26])))
                                {
                                    DataRow rowSummaryAdminatorInfo = dtSummaryAdminator.NewRow();
                                    // Date columns are written on event rows only when the
                                    // activity query returned nothing; otherwise they stay unset
                                    // on these rows.
                                    if (summaryData.Tables[0].Rows.Count == 0)
                                    {
                                        rowSummaryAdminatorInfo["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                                        rowSummaryAdminatorInfo["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                                    }

                                    rowSummaryAdminatorInfo["USER_ID"] = evntlogData.Tables[0].Rows[j]["CREATE_USERID"] == null ? string.Empty : evntlogData.Tables[0].Rows[j]["CREATE_USERID"].ToString();
                                    rowSummaryAdminatorInfo["ACCOUNT_NBR"] = evntlogData.Tables[0].Rows[j]["ACCOUNT_NBR"] == null ? string.Empty : evntlogData.Tables[0].Rows[j]["ACCOUNT_NBR"];

                                    // Same location-name lookup as for activity rows, making one
                                    // DAO call per event row.
                                    CdLocationDto cdLocationDto = _CdLocationDao.getCdLocationDto(Convert.ToString(evntlogData.Tables[0].Rows[j]["OFFICE_ID"]));
                                    rowSummaryAdminatorInfo["OFFICE_ID"] = evntlogData.Tables[0].Rows[j]["OFFICE_ID"] != null ? cdLocationDto != null
                                        ? evntlogData.Tables[0].Rows[j]["OFFICE_ID"]?.ToString() + " - " + cdLocationDto.LocName
                                        : evntlogData.Tables[0].Rows[j]["OFFICE_ID"] : string.Empty;
                                    rowSummaryAdminatorInfo["USER_TS"] = evntlogData.Tables[0].Rows[j]["EVENT_TS"] == null ? string.Empty : StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(evntlogData.Tables[0].Rows[j]["EVENT_TS"]));
                                    string activityCode = string.Empty;
                                    // EVENT_TYPE is translated through the EVENTLOG code table in
                                    // the session user's language; a blank type leaves
                                    // ACTIVITY_CODE empty.
                                    if (StringUtil.isNotBlank(evntlogData.Tables[0].Rows[j]["EVENT_TYPE"].ToString()))
                                    {
                                        activityCode = _CodeTableQueryService.getCodeTableDesc("EVENTLOG", evntlogData.Tables[0].Rows[j]["EVENT_TYPE"].ToString(), context.UserLanguagePref);
                                    }
                                    rowSummaryAdminatorInfo["ACTIVITY_CODE"] = activityCode;
                                    string applicationType = evntlogData.Tables[0].Rows[j]["APPLICATION_TYPE"] == null ? string.Empty : evntlogData.Tables[0].Rows[j]["APPLICATION_TYPE"].ToString();
                                    // Event codes map to labels: ENT, T and H to enterprise; IRP,
                                    // C and R to IRP; IFTA to IFTA; O/O to owner-operator. CMV,
                                    // PMT, PRMT and FTAX have no branch, so those rows leave
                                    // AppType unset.
                                    if (applicationType.equalsIgnoreCase("ENT") || applicationType.equalsIgnoreCase("T") || applicationType.equalsIgnoreCase("H"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = AppResources.lblEnterprise.ToUpper();
                                    }
                                    else if (applicationType.equalsIgnoreCase("IRP") || applicationType.equalsIgnoreCaseOr("C", "R"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = "IRP";
                                    }
                                    else if (applicationType.equalsIgnoreCase("IFTA"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = "IFTA";
                                    }
                                    else if (applicationType.equalsIgnoreCase("O/O"))
                                    {
                                        rowSummaryAdminatorInfo["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                                    }
                                    // Year and month follow the same zero and padding rules as the
                                    // activity rows.
                                    string flexpCcyy = evntlogData.Tables[0].Rows[j]["FL_EXP_CCYY"] == DBNull.Value ? string.Empty : evntlogData.Tables[0].Rows[j]["FL_EXP_CCYY"].ToString().Trim();
                                    flexpCcyy = (flexpCcyy == string.Empty || flexpCcyy == "0") ? string.Empty : flexpCcyy.PadLeft(4, '0');
                                    string fLexp = evntlogData.Tables[0].Rows[j]["FL_EXP_MM"] == DBNull.Value ? string.Empty : evntlogData.Tables[0].Rows[j]["FL_EXP_MM"].ToString().Trim();
                                    fLexp = (fLexp == string.Empty || fLexp == "0") ? string.Empty : fLexp.PadLeft(2, '0');
                                    rowSummaryAdminatorInfo["FL_EXP_CCYY"] = flexpCcyy;
                                    // SUP_NBR is filled only when the expiry year is present; with
                                    // no year it is blank whatever value is stored.
                                    rowSummaryAdminatorInfo["SUP_NBR"] = StringUtil.isBlank(flexpCcyy) ? string.Empty : evntlogData.Tables[0].Rows[j]["SUP_NBR"] == null ? string.Empty : evntlogData.Tables[0].Rows[j]["SUP_NBR"].ToString().Trim().PadLeft(3, '0');
                                    // Event rows carry no fuel type, IP address, workstation or
                                    // permit data, so these columns are written as empty strings.
                                    rowSummaryAdminatorInfo["FUEL_TYPE"] = string.Empty;
                                    rowSummaryAdminatorInfo["IP_ADDR"] = string.Empty;
                                    rowSummaryAdminatorInfo["WORKSTATION_ID"] = string.Empty;
                                    rowSummaryAdminatorInfo["FL_EXP_MM"] = fLexp;
                                    rowSummaryAdminatorInfo["AUTH_CD"] = string.Empty;
                                    rowSummaryAdminatorInfo["WebPayId"] = string.Empty;
                                    rowSummaryAdminatorInfo["PAY_REF_ID"] = string.Empty;
                                    rowSummaryAdminatorInfo["IsIrpFound"] = IsIrpFound;
                                    rowSummaryAdminatorInfo["IsIntrastateFound"] = IsIntrastateFound;
                                    rowSummaryAdminatorInfo["IsEntPermitFound"] = IsEntPermitFound;
                                    rowSummaryAdminatorInfo["IsIftaFound"] = IsIftaFound;
                                    rowSummaryAdminatorInfo["isEntFound"] = IsEntFound;
                                    rowSummaryAdminatorInfo["isPermitFound"] = IsPermitFound;
                                    rowSummaryAdminatorInfo["isFtaxFound"] = IsFtaxFound;
                                    string flNbr = evntlogData.Tables[0].Rows[j]["FL_NBR"] == DBNull.Value ? string.Empty : evntlogData.Tables[0].Rows[j]["FL_NBR"].ToString().Trim();
                                    rowSummaryAdminatorInfo["FL_NBR"] = (StringUtil.isBlank(flNbr) ? string.Empty : evntlogData.Tables[0].Rows[j]["FL_NBR"].ToString().Trim().PadLeft(3, '0'));

                                    dtSummaryAdminator.Rows.Add(rowSummaryAdminatorInfo);
                                }
                            }
                        }
                    }

                    string apptyp = apptype;

                    // A placeholder is added only when both sources are empty. As in DTL, it
                    // carries one flag derived from the requested apptype and leaves isDataFound
                    // false.
                    if (evntlogData.Tables[0].Rows.Count <= 0 && !(summaryData.Tables[0].Rows.Count > 0))
                    {
                        DataRow rowSummaryAdminatorInfo = dtSummaryAdminator.NewRow();
                        rowSummaryAdminatorInfo["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                        rowSummaryAdminatorInfo["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                        rowSummaryAdminatorInfo["USER_ID"] = userId.ToUpper();
                        if (apptyp.equalsIgnoreCaseOr("E") || apptyp.Equals("H") || apptyp.Equals("T"))
                        {
                            IsEntFound = "ENTFOUND";
                            rowSummaryAdminatorInfo["isEntFound"] = IsEntFound;
                            rowSummaryAdminatorInfo["AppType"] = AppResources.lblEnterprise.ToUpper();
                        }
                        else if (apptyp.Equals("I") || apptyp.Equals("C") || apptyp.Equals("R"))
                        {
                            IsIrpFound = "IRPFOUND";
                            rowSummaryAdminatorInfo["IsIrpFound"] = IsIrpFound;
                            rowSummaryAdminatorInfo["AppType"] = "IRP";
                        }
                        else if (apptyp.Equals("F"))
                        {
                            IsIftaFound = "IFTAFOUND";
                            rowSummaryAdminatorInfo["IsIftaFound"] = IsIftaFound;
                            rowSummaryAdminatorInfo["AppType"] = "IFTA";
                        }
                        else if (apptyp.Equals("P"))
                        {
                            IsPermitFound = "PERMITFOUND";
                            rowSummaryAdminatorInfo["isPermitFound"] = IsPermitFound;
                            rowSummaryAdminatorInfo["AppType"] = AppResources.lblPermits.ToUpper();
                        }
                        else if (apptyp.Equals("O"))
                        {
                            IsPermitFound = "PERMITFOUND";
                            rowSummaryAdminatorInfo["isPermitFound"] = IsPermitFound;
                            rowSummaryAdminatorInfo["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                        }
                        rowSummaryAdminatorInfo["Header"] = apptype;
                        // A specific location is shown as its id plus LocName when the lookup
                        // succeeds; ALL, compared through StringUtil.equalsIgnoreCase, is written
                        // as given.
                        if (!StringUtil.equalsIgnoreCase(location, "ALL"))
                        {
                            CdLocationDto cdLocatDto = _CdLocationDao.getCdLocationDto(Convert.ToString(location));
                            rowSummaryAdminatorInfo["OFFICE_ID"] = cdLocatDto != null ? location + " - " + cdLocatDto.LocName : location;
                        }
                        else
                        {
                            rowSummaryAdminatorInfo["OFFICE_ID"] = location;
                        }
                        dtSummaryAdminator.Rows.Add(rowSummaryAdminatorInfo);
                    }

                    // Both reports write into the same folder.
                    reportPath = Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
                    string fileOutPut = "";
                    if (delType == "D" || delType == "E" || delType == "P")
                    {
                        String sFileTime = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                        // The base name is AdministrativeOverriden followed directly by the dotted
                        // timestamp, with no underscore between them.
                        fileOutPut = reportPath + "AdministrativeOverriden" + sFileTime;

                        filePath = AppUtil.getReportFileName(fileOutPut, CredentialFileSuffix.PDF, context.getUserId());
                        // The folder check runs after the file name is derived but before the
                        // export writes to it.
                        if (!Directory.Exists(reportPath))
                        {
                            Directory.CreateDirectory(reportPath);
                        }

                        if (ds.Tables["Summary_Int_Ext_user"] != null && ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                        {

                            // Restamps flags only when data was found. This loop covers
                            // IsIrpFound, IsIftaFound, IsEntFound, IsPermitFound and IsFtaxFound,
                            // leaving the intrastate and enterprise-permit values as each row was
                            // written.
                            foreach (DataRow rowSummaryAdminatorInfo in ds.Tables["Summary_Int_Ext_user"].Rows)
                            {
                                if (isDataFound && IsIrpFound != string.Empty)
                                {
                                    rowSummaryAdminatorInfo["IsIrpFound"] = IsIrpFound;
                                }
                                if (isDataFound && IsIftaFound != string.Empty)
                                {
                                    rowSummaryAdminatorInfo["IsIftaFound"] = IsIftaFound;
                                }
                                if (isDataFound && IsEntFound != string.Empty)
                                {
                                    rowSummaryAdminatorInfo["isEntFound"] = IsEntFound;
                                }
                                if (isDataFound && IsPermitFound != string.Empty)
                                {
                                    rowSummaryAdminatorInfo["isPermitFound"] = IsPermitFound;
                                }
                                if (isDataFound && IsFtaxFound != string.Empty)
                                {
                                    rowSummaryAdminatorInfo["isFtaxFound"] = IsFtaxFound;
                                }
                            }
                        }
                        // As in DTL, the print decision comes from the ElectronicDeliveryType
                        // member.
                        IsPrintRequired = ElectronicDeliveryType == "P";
                        // Exports with the AdministrativeOverriden template; the bool result only
                        // selects the message below.
                        printMessage = AppUtil.reportLoadAndExportToDisk(false, false,
                          Constants.Urls.CrystalRepots.AdministrativeOverriden, ds, String.Empty, String.Empty, filePath,
                          IsPrintRequired, ExportFormatType.PortableDocFormat, ds, printer);

                        if (IsPrintRequired)
                        {
                            // Without braces, the first else belongs to if (printMessage) and the
                            // second to the printer test. A missing printer adds IRPPAY67 to
                            // errors; with a printer, GEN1238 or GEN1134 text, formatted with the
                            // ADO report heading, is stored in the message member.
                            if (StringUtil.IsNotNull(printer))
                                if (printMessage)
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238)
                                        , AppResources.hdrADOReport);
                                }
                                else
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134)
                                        , AppResources.hdrADOReport);
                                }
                            else
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                            }
                        }
                    }
                    else if (delType == "X")
                    {
                        // The Excel builder receives apptyp, which holds the same value as
                        // apptype, together with isDataFound and the filled DataSet.
                        filePath = generateExcelAdministratorOverrideReport(ds, userId,
                            fromDate, toDate, location, apptyp, isDataFound, context);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the branches, such as a null userId or a missing table, is
                // logged at fatal level with the full exception text. It is then rethrown as a
                // plain Exception with the original as its inner exception, so callers see
                // Exception rather than the original type.
                logger.fatal("Exception in EntGenerateReport.generateDetails():" + ex?.ToString());
                throw new Exception("Exception in EntGenerateReport.generateDetails():" + ex.Message, ex);
            }

            // Reached only when no exception escapes; returns the PDF or Excel path, or an empty
            // string when no export ran.
            logger.debug("Exiting EntGenerateReport.generateDetails()");
            return filePath;
        }
    }

}
