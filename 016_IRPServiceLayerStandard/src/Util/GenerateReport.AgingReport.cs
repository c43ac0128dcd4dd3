/*
 * Builds the aging report of outstanding invoices as two sets, audited and non-audited records,
 * both fetched for the given fleet type. When ElectronicDeliveryType is "D", each set fills the
 * ReportInfo and JurInfo tables of a dataset read from the CrystalReport.xsd schema and is
 * exported to its own PDF, and the two PDFs are then merged into one file. Otherwise each set,
 * sorted by account number, is passed to generateAgingReportInExcel. The PDF branch places each
 * record's amount due in one of four age columns. The caller gets the produced file paths and,
 * through isRecordFound, whether either set had records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using System.Linq;
using GenDataLayer.Standard.Dao;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
       //  generate Aging report as pdf or excel.
        public List<string> generateAgingReport(DateTime runDate, ref bool isRecordFound, string fltype, SessionContext context)
        {
            logger.debug("Entering in GenerateReport.generateAgingReport()");
            var path = Constants.ReportFolderPath.IRP.AgingReportPath;
            // Both names carry the run date and a time down to milliseconds and differ only in the
            // WithAud/WithOutAud stem. Each is then passed to getReportFileName with the PDF
            // suffix and the user id.
            var destPathWithAud = path + "IRP_Aging_Report_WithAud_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            destPathWithAud = appUtil.getReportFileName(destPathWithAud, Constants.CredentialFileSuffix.PDF, context.UserId);
            var destPathWithOutAud = path + "IRP_Aging_Report_WithOutAud_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            destPathWithOutAud = appUtil.getReportFileName(destPathWithOutAud, Constants.CredentialFileSuffix.PDF, context.UserId);
            List<string> fileName = new List<string>();
            try
            {
                var listWithAud = _supplementDao.getAccountStatementRecord("AUD", fltype);  //  with aud
                var listWithOutAud = _supplementDao.getAccountStatementRecord("", fltype);  //  without aud

                // isRecordFound is only ever set to true here and never reset, so callers must
                // pass it in as false. It reflects the raw lists, counted before any audited
                // record is skipped below.
                if ((listWithAud.Count + listWithOutAud.Count) > 0)
                    isRecordFound = true; //  to check if it has any record present or not.

                #region Generate pdf
                // The comparison ignores case; any other delivery type takes the Excel branch at
                // the end.
                if (StringUtil.equalsIgnoreCase(ElectronicDeliveryType, "D"))
                {
                    // The folder must exist before the exports below write into it.
                    if(!System.IO.Directory.Exists(path))
                        System.IO.Directory.CreateDirectory(path);

                    DataSet ds = new DataSet();
                    // The schema supplies the ReportInfo header table and the JurInfo detail
                    // table. The same dataset is used for both PDFs, one after the other.
                    ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataTable dt = ds.Tables["ReportInfo"];
                    DataRow dr = dt.NewRow();
                    string WatermarkTxt = irpSettings.WaterMarkTxt;
                    dr["watermark"] = WatermarkTxt;
                    dr["Header1"] = AppResources.hdrauditaging;
                    dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                    dt.Rows.Add(dr);

                    DataTable dt1 = ds.Tables["JurInfo"];

                    #region With Aud
                    foreach (var info in listWithAud)
                    {
                        var supplementDto = _iSupplementQueryService.getSupplement(info.InvoiceNo);
                        CorrectionDto audrecord = _iAuditBillingQueryService.get(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.UId);
                        // An audited record is dropped when its audit has no admin approval date
                        // (DateTime.MinValue) or is flagged "N". A record with no audit record at
                        // all is kept.
                        if (audrecord != null && (audrecord.AuditAdminApprovalDt == System.DateTime.MinValue || audrecord.AuditApprovalF == "N"))
                            continue;

                        // Available escrow credits (status AVL) for the account and session are
                        // subtracted from the amount due. info is changed in place, so the row
                        // shows the reduced amount. For example, 500 due with AVL credits of 120
                        // and 80 gives 300.
                        var ecAmount = _iSupplementQueryService.getPrepaymentDetails(info.AccountNo, supplementDto.SessionNbr);
                        ecAmount = ecAmount.Where(a => a.EscrowStatInd == "AVL").ToList();
                        if (ecAmount.Count > 0)
                        {
                            var amounToSubtract = ecAmount.Sum(a => a.CrAmtCur);
                            info.InvoiceDueAmt = info.InvoiceDueAmt - amounToSubtract;
                        }
                        int NumberOfDays = 0;
                        var diff = System.DateTime.Now.Date - (audrecord != null ? audrecord.AuditAdminApprovalDt : info.InvoiceDate); //  days counted from the audit admin approval date, or the invoice date without an audit record.
                        NumberOfDays = StringUtil.ConvertToInt(diff.TotalDays.ToString());
                        DataRow dr1 = dt1.NewRow();
                        dr1["Can"] = info.AccountNo;
                        dr1["FleetNo"] = info.FleetNo.ToString("000");
                        dr1["MileageYear"] = info.FleetExpMonth.ToString("00")+"/"+info.FleetExpYear.ToString();
                        dr1["SuppNo"] = info.SupNo.ToString("000");
                        dr1["MileageStartDate"] = info.InvoiceDate.ToString(Constants.DateFormat);
                        dr1["EcFeesChange"] = info.InvoiceDueAmt;
                        dr1["Title"] = info.FleetType;
                        // Buckets by age: 0–30 days go to EcAdmAmount, 31–60 to DistPer, 61–90 to
                        // RevDist, and 91 and over to RevDistPer, with the other three columns set
                        // to 0. For example, 45 days is not below 31 but is below 61, so the
                        // amount lands in DistPer. A negative count, from an approval date after
                        // today, also falls in the first bucket.
                        if (NumberOfDays < 31)
                        {
                            dr1["EcAdmAmount"] = info.InvoiceDueAmt;
                            dr1["DistPer"] = 0d;
                            dr1["RevDist"] = 0d;
                            dr1["RevDistPer"] = 0d;
                            info.NoOfDays = NumberOfDays;
                        }
                        else if (NumberOfDays < 61)
                        {
                            dr1["DistPer"] = info.InvoiceDueAmt;
                            dr1["RevDist"] = 0d;
                            dr1["RevDistPer"] = 0d;
                            dr1["EcAdmAmount"] = 0d;
                            info.NoOfDays = NumberOfDays;
                        }
                        else if (NumberOfDays < 91)
                        {
                            dr1["RevDist"] = info.InvoiceDueAmt;
                            dr1["RevDistPer"] = 0d;
                            dr1["EcAdmAmount"] = 0d;
                            dr1["DistPer"] = 0d;
                            info.NoOfDays = NumberOfDays;
                        }
                        else if (NumberOfDays >= 91)
                        {
                            dr1["RevDistPer"] = info.InvoiceDueAmt;
                            dr1["RevDist"] = 0d;
                            dr1["EcAdmAmount"] = 0d;
                            dr1["DistPer"] = 0d;
                            info.NoOfDays = NumberOfDays;
                        }
                        dt1.Rows.Add(dr1);
                    }
                    #endregion

                    // Only an empty list adds this blank detail row. If the list had records but
                    // all were skipped, JurInfo stays empty.
                    if (listWithAud.Count == 0)
                    {
                        DataRow dr1 = dt1.NewRow();
                        dt1.Rows.Add(dr1);
                    }

                    // The audited PDF must be written before the dataset is cleared and refilled
                    // below.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AgingReport, ds, string.Empty, string.Empty, destPathWithAud, false, ExportFormatType.PortableDocFormat, null, null);

                    // Clear removes the rows of every table but keeps the schema, so the header
                    // row is rebuilt with the hdraging header and JurInfo starts empty for the
                    // second set.
                    ds.Clear();
                    dt = ds.Tables["ReportInfo"];
                    dr = dt.NewRow();
                    WatermarkTxt = irpSettings.WaterMarkTxt;
                    dr["watermark"] = WatermarkTxt;
                    dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                    dr["Header1"] = AppResources.hdraging;
                    dt.Rows.Add(dr);

                    dt1 = ds.Tables["JurInfo"];

                    #region without Aud
                    foreach (var info in listWithOutAud)
                    {
                        int NumberOfDays = 0;
                        TimeSpan diff = new TimeSpan();
                        // Age runs from the later of the supplement effective date and the invoice
                        // date. For example, an invoice dated 10 days ago with an effective date 4
                        // days ago gives 4 days.
                        if (info.SuppEffDate > info.InvoiceDate)
                        {
                            diff = System.DateTime.Now.Date - info.SuppEffDate;
                        }else
                            diff = System.DateTime.Now.Date - info.InvoiceDate;

                        NumberOfDays = StringUtil.ConvertToInt(diff.TotalDays.ToString());

                        if (NumberOfDays < 0) //  skip future effective supplements
                            continue;

                        NumberOfDays = StringUtil.ConvertToInt(diff.TotalDays.ToString());
                        DataRow dr1 = dt1.NewRow();
                            dr1["Can"] = info.AccountNo;
                            dr1["FleetNo"] = info.FleetNo.ToString("000");
                            dr1["MileageYear"] = info.FleetExpMonth.ToString("00") + "/" + info.FleetExpYear.ToString();
                            dr1["SuppNo"] = info.SupNo.ToString("000");
                            dr1["MileageStartDate"] = info.InvoiceDate.ToString(Constants.DateFormat);
                            dr1["EcFeesChange"] = info.InvoiceDueAmt;
                            dr1["Title"] = info.FleetType;
                            // These are the same four buckets as the audited loop, written as
                            // explicit ranges. For whole day counts the boundaries match: 30 goes
                            // to EcAdmAmount, 31 to DistPer, 90 to RevDist and 91 to RevDistPer.
                            // This loop applies no escrow deduction and no audit check.
                            if (NumberOfDays <= 30)
                            {
                                dr1["EcAdmAmount"] = info.InvoiceDueAmt;
                                dr1["DistPer"] = 0d;
                                dr1["RevDist"] = 0d;
                                dr1["RevDistPer"] = 0d;
                                info.NoOfDays = NumberOfDays;
                            }
                            else if (NumberOfDays > 30 && NumberOfDays <= 60)
                            {
                                dr1["DistPer"] = info.InvoiceDueAmt;
                                dr1["RevDist"] = 0d;
                                dr1["RevDistPer"] = 0d;
                                dr1["EcAdmAmount"] = 0d;
                                info.NoOfDays = NumberOfDays;
                            }
                            else if (NumberOfDays > 60 && NumberOfDays <= 90)
                            {
                                dr1["RevDist"] = info.InvoiceDueAmt;
                                dr1["RevDistPer"] = 0d;
                                dr1["EcAdmAmount"] = 0d;
                                dr1["DistPer"] = 0d;
                                info.NoOfDays = NumberOfDays;
                            }
                            else if (NumberOfDays >= 91)
                            {
                                dr1["RevDistPer"] = info.InvoiceDueAmt;
                                dr1["RevDist"] = 0d;
                                dr1["EcAdmAmount"] = 0d;
                                dr1["DistPer"] = 0d;
                                info.NoOfDays = NumberOfDays;
                            }
                            dt1.Rows.Add(dr1);
                    }
                    #endregion

                    // As for the audited set, an empty list still yields one blank detail row for
                    // the export.
                    if (listWithOutAud.Count == 0)
                    {
                        DataRow dr1 = dt1.NewRow();
                        dt1.Rows.Add(dr1);
                    }


                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AgingReport, ds, string.Empty, string.Empty, destPathWithOutAud, false, ExportFormatType.PortableDocFormat, null, null);

                    // The merged file puts the non-audited report first and the audited one
                    // second. It is written under MergeFilePath with its own timestamped name, and
                    // only the merged path is returned.
                    fileName.Add(appUtil.mergePdfFiles(new List<string>() { destPathWithOutAud, destPathWithAud }, irpSettings.MergeFilePath, "AgingReportWithAudAndWithOutAud_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf", false)); 
                } //  Excel report
                else
                {
                    // The Excel branch produces two files, non-audited first and then audited,
                    // each sorted by account number. Here the lists are passed on as fetched, so
                    // isRecordFound is the only use made of their counts.
                    fileName.Add(generateAgingReportInExcel(listWithOutAud.OrderBy(a=>a.AccountNo).ToList(), "", context));

                    fileName.Add(generateAgingReportInExcel(listWithAud.OrderBy(a=>a.AccountNo).ToList(), "AUD",context));
                }
                
                #endregion

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport : generateAgingReport()" + e.Message, e);
                // Any failure is logged and rethrown wrapped, with the original kept as the inner
                // exception, so the caller gets no file list.
                throw new Exception("Error in GenerateReport:generateAgingReport() " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting in GenerateReport.generateAgingReport()");
            // The list holds one merged PDF path in the "D" branch and two Excel paths otherwise.
            return fileName;
        }
    }
}
