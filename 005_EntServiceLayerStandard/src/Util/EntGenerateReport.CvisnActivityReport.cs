/*
 * Builds a CVISN activity summary report for a date range and either exports it to PDF through a
 * Crystal report or hands it to an Excel generator. Activity counts come from the activity-log
 * DAO, are optionally narrowed to one office, and are then rolled up into a DataSet whose shape
 * comes from an XSD schema. The six summary rows cover three application types ("I", "C", "H"),
 * each split into internal and external offices. The method returns the written file path and
 * reports through the ref flag whether any activity was found; print outcomes go into the shared
 * message member.
 */
namespace EntServiceLayer.Standard.Util
{
    #region Java Dependencies
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using EntDataLayer.Standard.Dao;
    using System.Transactions;
    using EntUICOutbound.Standard;
    using GenDataLayer.Standard.Dao;
    using GenOutbound.Standard;
    using GenServiceLayer.Standard;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using GenServiceLayer.Standard.Util;
    using NPOI.HSSF.Util;
    using NPOI.SS.Formula.Functions;
    using NPOI.SS.Util;
    using NPOI.XSSF.UserModel;
    using NPOI.XSSF.Util;
    using Utility.Standard.Vo;
    using Newtonsoft.Json;
    using Utility.Standard.Interface;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Resources;
    #endregion


    public partial class EntGenerateReport
    {
        #region Member Methods

        #region generateCVISNActivityReport

        /// <summary>
        /// Builds the report data, then picks the output by delType: "D", "E" or "P" exports a PDF,
        /// and "X" delegates to generateCVISNActivityReportExcel. For any other delType no file is
        /// written, and the ENT-style path built earlier is returned as is. The flag parameter is
        /// only forwarded to the Excel branch. Any exception inside the try is logged as fatal and
        /// rethrown wrapped, with the original as the inner exception.
        /// </summary>
        public string generateCVISNActivityReport(DateTime fromDate, DateTime toDate, string locId, String flag, String delType, String printer, ref bool isDataFound, SessionContext context)
        {
            List<ActivityLogDto> activityLogDtoList = new List<ActivityLogDto>();
            // Reset up front so a caller's stale value never survives; it only becomes true once
            // the fetched list is non-empty.
            isDataFound = false;
            Boolean isPrint = false;

            DataSet ds = new DataSet();
            // The schema defines the ReportInfo and Summary_Int_Ext_user tables filled below. This
            // call sits outside the try, so a failure here propagates without the fatal log or the
            // wrapping.
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

            String reportFolder = "";
            String strFilePathPdf = "";
            AppErrors errors = new AppErrors();
            try
            {
                #region Start to get report folder

                reportFolder = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;

                // CreateDirectory also creates missing parent folders, so one call is enough for a
                // nested path.
                if (!Directory.Exists(reportFolder))
                {
                    Directory.CreateDirectory(reportFolder);
                }
                #endregion

                String strApplicationUserPathPdf = "";

                // Millisecond precision keeps names from colliding for reports generated within
                // the same second.
                String strDateTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");

                // Base name used by the PDF branch. It is later passed through getReportFileName,
                // which replaces the ENT-style path from the next lines when delType is "D", "E"
                // or "P".
                strApplicationUserPathPdf = reportFolder + "CVISNActivity_" + strDateTime;

                strFilePathPdf = reportFolder + "ENT" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                strFilePathPdf = AppUtil.getReportFileName(strFilePathPdf, CredentialFileSuffix.PDF, context.getUserId());



                DateTime fromDateTime = fromDate;
                // The upper bound passed to the DAO is one day past toDate. For example, a toDate
                // at midnight becomes midnight of the following day, while the report header still
                // shows the original toDate.
                DateTime toDateTime = toDate.AddDays(1);

                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();

                // The header keeps the caller's dates, not the widened query bounds, so the
                // printed range matches what the user asked for.
                drReportInfo["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                drReportInfo["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                String waterMarkTxt = "";
                waterMarkTxt = IrpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMarkTxt;

                // ReportInfo always gets exactly one row, even when no activity is found, so the
                // header and watermark still render.
                dtReportInfo.Rows.Add(drReportInfo);

                // Need to fetch Intrastate and IRP Permit counts together
                activityLogDtoList = _activityLogDao.getActivityCountForCVISN(fromDateTime, toDateTime);

                // "ALL" is matched without regard to case and skips filtering. Any other value
                // keeps only records whose OfficeId equals locId, also ignoring case. The filter
                // runs before the internal/external split, so the split below works only on the
                // chosen office.
                if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                {
                    activityLogDtoList = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCase(a.OfficeId, locId)).ToList();
                }

                DataTable dtSummaryUserLabel = ds.Tables["Summary_Int_Ext_user"];

                // With no activity, two placeholder rows are added carrying only UserType, with no
                // label or count columns set, and isDataFound stays false.
                if (activityLogDtoList.Count == 0)
                {
                    DataRow drIRPActvty = dtSummaryUserLabel.NewRow();
                    drIRPActvty["UserType"] = AppResources.lblDefaultTitleIRP + " Activity";
                    dtSummaryUserLabel.Rows.Add(drIRPActvty);

                    DataRow drIntrasActvty = dtSummaryUserLabel.NewRow();
                    drIntrasActvty["UserType"] = AppResources.lblIntrastate + " Activity";
                    dtSummaryUserLabel.Rows.Add(drIntrasActvty);
                }


                // With activity, exactly six rows are always added in a fixed order: IRP internal,
                // IRP external, intrastate internal, intrastate external, enterprise permit
                // internal, enterprise permit external. A group with no records gets "0" in every
                // count column. Records whose AppType is not "I", "C" or "H" are not counted in
                // any row.
                if (activityLogDtoList.Count > 0)
                {
                    isDataFound = true;

                    DataRow drInternalIRPActivity = dtSummaryUserLabel.NewRow();

                    // Internal means the office is neither the web-user location nor the batch
                    // office location. AppType "I" rows feed the IRP activity line.
                    List<ActivityLogDto> activityLogDtoListInternalIRP = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "I") && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                    if (activityLogDtoListInternalIRP.Count > 0)
                    {
                        drInternalIRPActivity["UserType"] = AppResources.lblDefaultTitleIRP + " Activity";
                        drInternalIRPActivity["Labelnm"] = AppResources.lblInternal;
                        // The schema's column names are reused for counts: PAY_AMT holds
                        // supplement activity, FIN_PAY_AMT_CAD vehicle activity, CrdAmount payment
                        // activity and PaymentAmtUSD payment-cancel activity. For example, two
                        // internal IRP records with TotSupActivity 3 and 5 give PAY_AMT 8.
                        drInternalIRPActivity["PAY_AMT"] = activityLogDtoListInternalIRP.Sum(a => a.TotSupActivity);
                        drInternalIRPActivity["FIN_PAY_AMT_CAD"] = activityLogDtoListInternalIRP.Sum(a => a.TotVehActivity);
                        drInternalIRPActivity["CrdAmount"] = activityLogDtoListInternalIRP.Sum(a => a.TotPaymentActivity);
                        drInternalIRPActivity["PaymentAmtUSD"] = activityLogDtoListInternalIRP.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drInternalIRPActivity["UserType"] = AppResources.lblDefaultTitleIRP + " Activity";
                        drInternalIRPActivity["Labelnm"] = AppResources.lblInternal;
                        drInternalIRPActivity["PAY_AMT"] = "0";
                        drInternalIRPActivity["FIN_PAY_AMT_CAD"] = "0";
                        drInternalIRPActivity["CrdAmount"] = "0";
                        drInternalIRPActivity["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drInternalIRPActivity);

                    DataRow drExternalIRPActvty = dtSummaryUserLabel.NewRow();

                    // External is the exact complement of the internal filter: the office is the
                    // web-user or batch office location. Every AppType "I" record therefore lands
                    // in exactly one of the two IRP rows.
                    List<ActivityLogDto> activityLogDtoListExternalIRP = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "I") && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                    if (activityLogDtoListExternalIRP.Count > 0)
                    {
                        drExternalIRPActvty["UserType"] = AppResources.lblDefaultTitleIRP + " Activity";
                        drExternalIRPActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalIRPActvty["PAY_AMT"] = activityLogDtoListExternalIRP.Sum(a => a.TotSupActivity);
                        drExternalIRPActvty["FIN_PAY_AMT_CAD"] = activityLogDtoListExternalIRP.Sum(a => a.TotVehActivity);
                        drExternalIRPActvty["CrdAmount"] = activityLogDtoListExternalIRP.Sum(a => a.TotPaymentActivity);
                        drExternalIRPActvty["PaymentAmtUSD"] = activityLogDtoListExternalIRP.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drExternalIRPActvty["UserType"] = AppResources.lblDefaultTitleIRP + " Activity";
                        drExternalIRPActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalIRPActvty["PAY_AMT"] = "0";
                        drExternalIRPActvty["FIN_PAY_AMT_CAD"] = "0";
                        drExternalIRPActvty["CrdAmount"] = "0";
                        drExternalIRPActvty["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drExternalIRPActvty);

                    DataRow drInternalIntraStateActivity = dtSummaryUserLabel.NewRow();

                    // Same internal/external split as the IRP rows, applied to AppType "C" for the
                    // intrastate activity lines.
                    List<ActivityLogDto> activityLogDtoListInternalIntraState = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "C") && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();


                    if (activityLogDtoListInternalIntraState.Count > 0)
                    {
                        drInternalIntraStateActivity["UserType"] = AppResources.lblIntrastate + " Activity";
                        drInternalIntraStateActivity["Labelnm"] = AppResources.lblInternal;
                        drInternalIntraStateActivity["PAY_AMT"] = activityLogDtoListInternalIntraState.Sum(a => a.TotSupActivity);
                        drInternalIntraStateActivity["FIN_PAY_AMT_CAD"] = activityLogDtoListInternalIntraState.Sum(a => a.TotVehActivity);
                        drInternalIntraStateActivity["CrdAmount"] = activityLogDtoListInternalIntraState.Sum(a => a.TotPaymentActivity);
                        drInternalIntraStateActivity["PaymentAmtUSD"] = activityLogDtoListInternalIntraState.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drInternalIntraStateActivity["UserType"] = AppResources.lblIntrastate + " Activity";
                        drInternalIntraStateActivity["Labelnm"] = AppResources.lblInternal;
                        drInternalIntraStateActivity["PAY_AMT"] = "0";
                        drInternalIntraStateActivity["FIN_PAY_AMT_CAD"] = "0";
                        drInternalIntraStateActivity["CrdAmount"] = "0";
                        drInternalIntraStateActivity["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drInternalIntraStateActivity);

                    DataRow drExternalIntraStateActvty = dtSummaryUserLabel.NewRow();

                    List<ActivityLogDto> activityLogDtoListExternalIntraState = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "C") && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                    if (activityLogDtoListExternalIntraState.Count > 0)
                    {
                        drExternalIntraStateActvty["UserType"] = AppResources.lblIntrastate + " Activity";
                        drExternalIntraStateActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalIntraStateActvty["PAY_AMT"] = activityLogDtoListExternalIntraState.Sum(a => a.TotSupActivity);
                        drExternalIntraStateActvty["FIN_PAY_AMT_CAD"] = activityLogDtoListExternalIntraState.Sum(a => a.TotVehActivity);
                        drExternalIntraStateActvty["CrdAmount"] = activityLogDtoListExternalIntraState.Sum(a => a.TotPaymentActivity);
                        drExternalIntraStateActvty["PaymentAmtUSD"] = activityLogDtoListExternalIntraState.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drExternalIntraStateActvty["UserType"] = AppResources.lblIntrastate + " Activity";
                        drExternalIntraStateActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalIntraStateActvty["PAY_AMT"] = "0";
                        drExternalIntraStateActvty["FIN_PAY_AMT_CAD"] = "0";
                        drExternalIntraStateActvty["CrdAmount"] = "0";
                        drExternalIntraStateActvty["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drExternalIntraStateActvty);


                    DataRow drInternalEntPermtActivity = dtSummaryUserLabel.NewRow();

                    // AppType "H" records feed the enterprise permit lines. The title joins the
                    // enterprise and permit labels with a space before "Activity".
                    List<ActivityLogDto> activityLogDtoListEntPerInt = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "H") && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                    if (activityLogDtoListEntPerInt.Count > 0)
                    {
                        drInternalEntPermtActivity["UserType"] = AppResources.lblDefaultTitleEnterprise + " " + AppResources.lblDefaultTitlePermit + " Activity";
                        drInternalEntPermtActivity["Labelnm"] = AppResources.lblInternal;
                        drInternalEntPermtActivity["PAY_AMT"] = activityLogDtoListEntPerInt.Sum(a => a.TotSupActivity);
                        drInternalEntPermtActivity["FIN_PAY_AMT_CAD"] = activityLogDtoListEntPerInt.Sum(a => a.TotVehActivity);
                        drInternalEntPermtActivity["CrdAmount"] = activityLogDtoListEntPerInt.Sum(a => a.TotPaymentActivity);
                        drInternalEntPermtActivity["PaymentAmtUSD"] = activityLogDtoListEntPerInt.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drInternalEntPermtActivity["UserType"] = AppResources.lblDefaultTitleEnterprise + " " + AppResources.lblDefaultTitlePermit + " Activity";
                        drInternalEntPermtActivity["Labelnm"] = AppResources.lblInternal;
                        drInternalEntPermtActivity["PAY_AMT"] = "0";
                        drInternalEntPermtActivity["FIN_PAY_AMT_CAD"] = "0";
                        drInternalEntPermtActivity["CrdAmount"] = "0";
                        drInternalEntPermtActivity["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drInternalEntPermtActivity);

                    DataRow drExternalEntPermtActvty = dtSummaryUserLabel.NewRow();

                    // The external counterpart of the enterprise permit filter, using the same
                    // web-user and batch office locations as the other external rows.
                    List<ActivityLogDto> activityLogDtoListExtePerInt = activityLogDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "H") && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                    if (activityLogDtoListExtePerInt.Count > 0)
                    {
                        drExternalEntPermtActvty["UserType"] = AppResources.lblDefaultTitleEnterprise + " " + AppResources.lblDefaultTitlePermit + " Activity";
                        drExternalEntPermtActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalEntPermtActvty["PAY_AMT"] = activityLogDtoListExtePerInt.Sum(a => a.TotSupActivity);
                        drExternalEntPermtActvty["FIN_PAY_AMT_CAD"] = activityLogDtoListExtePerInt.Sum(a => a.TotVehActivity);
                        drExternalEntPermtActvty["CrdAmount"] = activityLogDtoListExtePerInt.Sum(a => a.TotPaymentActivity);
                        drExternalEntPermtActvty["PaymentAmtUSD"] = activityLogDtoListExtePerInt.Sum(a => a.TotPayCancelActivity);
                    }
                    else
                    {
                        drExternalEntPermtActvty["UserType"] = AppResources.lblDefaultTitleEnterprise + " " + AppResources.lblDefaultTitlePermit + " Activity";
                        drExternalEntPermtActvty["Labelnm"] = AppResources.lblExternal;
                        drExternalEntPermtActvty["PAY_AMT"] = "0";
                        drExternalEntPermtActvty["FIN_PAY_AMT_CAD"] = "0";
                        drExternalEntPermtActvty["CrdAmount"] = "0";
                        drExternalEntPermtActvty["PaymentAmtUSD"] = "0";
                    }

                    dtSummaryUserLabel.Rows.Add(drExternalEntPermtActvty);


                }

                // All three delivery types share one PDF export path. Only the print decision
                // below differs.
                if (delType == "D" || delType == "E" || delType == "P")
                {
                    // The returned path is rebuilt from the CVISNActivity_ timestamp name, so the
                    // PDF branch never returns the ENT-style name.
                    strFilePathPdf = AppUtil.getReportFileName(strApplicationUserPathPdf, CredentialFileSuffix.PDF, context.getUserId());
                    // The print decision reads the class member ElectronicDeliveryType rather than
                    // the delType parameter, and it is stored in the shared IsPrintRequired
                    // member.
                    IsPrintRequired = (ElectronicDeliveryType == "P");

                    // Exports the filled DataSet with the CVISNActivity Crystal report to the PDF
                    // path and passes the print flag and printer name. The returned result is only
                    // examined when printing was required.
                    isPrint = AppUtil.reportLoadAndExportToDisk(false,false, Urls.CrystalRepots.CVISNActivity, ds, string.Empty, string.Empty, strFilePathPdf, IsPrintRequired, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, printer);

                    if (IsPrintRequired)
                    {
                        // A print result message is set when a printer name was supplied.
                        // Without a printer, an application error is added to the local errors
                        // collection and its text is set as the message.
                        if (StringUtil.IsNotNull(printer))
                        {
                            if (isPrint)
                            {
                                // On success the message is formatted with the CVISN activity
                                // header plus the reports heading, and GEN1134 is used instead
                                // when printing fails.
                                message = String.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblCvisnActivityHdr+" "+ AppResources.hdrReports);
                            }
                            else
                            {
                                message = String.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblCvisnActivityHdr + " "+AppResources.hdrReports);
                            }
                        }
                        else
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                            message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                        }

                    }
                }
                else if (delType == "X")
                {
                    // The Excel generator receives the already fetched and office-filtered list,
                    // so it does not re-apply the locId filter here. isDataFound is passed by ref,
                    // so that method may overwrite the flag set above. Its return value becomes
                    // the path this method returns.
                    strFilePathPdf = generateCVISNActivityReportExcel(activityLogDtoList, fromDate, toDate, locId, flag, delType, printer,ref isDataFound,context);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generateCVISNActivityReport():" + e);
                // Only the message of the caught exception goes into the new text, but the full
                // exception is kept as the inner exception for callers that need the stack.
                throw new Exception("Exception in EntGenerateReport.generateCVISNActivityReport():" + e.Message, e);
            }
            // Logged only on the normal path. A thrown exception leaves through the catch without
            // this exit trace.
            logger.debug("Exiting EntGenerateReport.generateCVISNActivityReport()");
            return strFilePathPdf;
        }

        #endregion  generateCVISNActivityReport

        #endregion
    }
}
