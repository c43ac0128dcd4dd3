/*
 * Builds a one-page quarterly summary PDF from inquiry records fetched for a date range and
 * returns the PDF's path. The records are split into active suspensions (operation type "SPD", not
 * reinstated by the end date, not vehicle-level) and all other records. Each split is counted per
 * group of MCSIP level codes into step-keyed dictionaries. The counts go into two single-row
 * tables of a schema-typed DataSet, which the report engine exports to a dated folder. The file is
 * printed only on request, and the ref flag tells the caller whether any data was found.
 */
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Util;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        

        /// <summary>
        /// Returns the path the PDF was exported to. The flag is only ever set to true here, so the
        /// caller's initial value (normally false) survives when no records qualify.
        /// </summary>
        public string generatePrismQuarterlyReport(DateTime fromdate, DateTime todate, string eleDelType, string printername, ref bool flag, SessionContext context)
        {
            string filenameIssuance = "";
            string documentPath = "";
            logger.debug("Entering GenerateReportReport.generatePrismQuarterlyReport()");
            DataSet issuanceReportDs = new DataSet();
            // Loading the schema first creates the "ReportInfo" and "AccountListRpt" tables.
            // Without it, the table lookups below return null and the NewRow calls throw.
            issuanceReportDs.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            try
            {
              
                                
                // One folder per run day, so every report generated on a given day lands together.
                filenameIssuance = (Constants.ReportFolderPath.IRP.PrismImplementationFile + DateTime.Now.ToString("MM-dd-yyyy")) + "/";
                if (!Directory.Exists(filenameIssuance))
                {
                    Directory.CreateDirectory(filenameIssuance);
                }
                // The timestamp runs down to milliseconds, so two runs in the same second still
                // get distinct base names.
                documentPath = (filenameIssuance + "Prism_Implementation_Quarterly" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                // The resolved name, built from the ".pdf" extension and the user id, is both the
                // export target and the method's return value.
                filenameIssuance = appUtil.getReportFileName(documentPath, ".pdf", context.UserId);
                
                DataTable rptInfo = issuanceReportDs.Tables["ReportInfo"];
                DataTable accListRpt = issuanceReportDs.Tables["AccountListRpt"];

                // Each table gets exactly one row, added after all of its columns are filled.
                DataRow issueInfoRow = rptInfo.NewRow();
                DataRow accRow = accListRpt.NewRow();


                issueInfoRow["FromDate"] = StringUtil.DateToString(fromdate);
                issueInfoRow["ToDate"] = StringUtil.DateToString(todate);                
                issueInfoRow["Header1"] = utilSettings.CMVReportHeader;
                issueInfoRow["Header2"] = utilSettings.BaseJuris;
                issueInfoRow["RunDate"] = StringUtil.ConvertToDateTime(DateTime.Today);
                string watermark = "";
                
                    
                watermark = irpSettings.WaterMarkTxt;
               
                issueInfoRow["watermark"] = watermark;

                // These resource labels key all three dictionaries. If any two resolve to the same
                // text, the collection initializers throw ArgumentException on the duplicate key.
                string step1 = Utility.Standard.Resources.AppResources.lblstepone;
                string step2 = Utility.Standard.Resources.AppResources.lblsteptwo;
                string step3 = Utility.Standard.Resources.AppResources.lblstepthree;
                string step4 = Utility.Standard.Resources.AppResources.lblstepfour;
                string step5 = Utility.Standard.Resources.AppResources.lblstepfive;
                string step6 = Utility.Standard.Resources.AppResources.lblstepsix;
                string step53a = Utility.Standard.Resources.AppResources.lblsteps53;


                // dic holds record counts of active suspensions, dic1 holds distinct accounts
                // among those same records, and dic2 holds distinct accounts among non-SPD
                // records.
                Dictionary<string, int> dic = new Dictionary<string, int> { {step1,0},
                                                                          { step2,0 },
                                                                     {step3,0},
                                                                     {step4,0},
                                                                     {step5,0},
                                                                     {step53a,0},
                                                                    {step6,0}
                };

                Dictionary<string, int> dic1 = new Dictionary<string, int> { {step1,0},
                                                                          { step2,0 },
                                                                     {step3,0},
                                                                     {step4,0},
                                                                     {step5,0},
                                                                     {step53a,0},
                                                                    {step6,0}
                };

                Dictionary<string, int> dic2 = new Dictionary<string, int> { {step1,0},
                                                                          { step2,0 },
                                                                     {step3,0},
                                                                     {step4,0},
                                                                     {step5,0},
                                                                     {step53a,0},
                                                                    {step6,0}
                };
                
                // This returns every record for the range. All filtering and counting below
                // happens in memory.
                List<CviewInqDto> aceInv = _iCviewInqQuerySevice.fetchCviewInqDtos(fromdate,todate);
                                
                // DateTime.MinValue marks a record with no reinstatement date. A reinstatement
                // dated after todate still counts as active, for example one falling the day after
                // the range ends. A reinstatement on or before todate drops the record.
                List<CviewInqDto> aceInv1 = aceInv.Where(a => a.OperationType == "SPD" && (a.ReinstatementDt == DateTime.MinValue || a.ReinstatementDt > todate)).ToList();
                aceInv1 = aceInv1.Where(a => a.MCSIPLevel != Constants.VehicleSuspension.VehicleLevelSuspension).ToList();
                // Unlike aceInv1, this list has no reinstatement-date or vehicle-level filter, so
                // every non-SPD record is eligible for dic2.
                List<CviewInqDto> reinstList = aceInv.Where(a => a.OperationType != "SPD").ToList();
                               
                // Any qualifying record in either list is enough to report data. Records with
                // levels outside the code groups below still set the flag, even though they are
                // counted nowhere.
                if(reinstList.Count>0 || aceInv1.Count > 0)
                {
                    flag = true;
                }
                              

                // Each step sums records whose level is in its code group. A level not in any
                // group, such as "59", adds to no step.
                dic[step1] = aceInv1.Where(a => a.MCSIPLevel == "54" || a.MCSIPLevel == "60").Count();
                dic[step2] = aceInv1.Where(a => a.MCSIPLevel == "55" || a.MCSIPLevel == "61").Count();
                dic[step5] = aceInv1.Where(a => StringUtil.equalsIgnoreCase(a.MCSIPLevel, "57") || StringUtil.equalsIgnoreCase(a.MCSIPLevel, "62")).Count();
                dic[step3] = aceInv1.Where(a => a.MCSIPLevel == "56" || a.MCSIPLevel == "58" || a.MCSIPLevel == "63" || a.MCSIPLevel == "64" || a.MCSIPLevel == "67" || a.MCSIPLevel == "68").Count();
                dic[step4] = aceInv1.Where(a => a.MCSIPLevel == "65" || a.MCSIPLevel == "66").Count();
                dic[step6] = aceInv1.Where(a => a.MCSIPLevel == "52").Count();
                dic[step53a] = aceInv1.Where(a => a.MCSIPLevel == "53").Count();

                // Grouping by account number counts distinct accounts instead of records. For
                // example, three level-54 records for account A plus one for account B give
                // dic[step1] = 4 and dic1[step1] = 2.
                dic1[step1] = aceInv1.Where(a => a.MCSIPLevel == "54" || a.MCSIPLevel == "60").GroupBy(a => a.AccountNbr).Count();
                dic1[step2] = aceInv1.Where(a => a.MCSIPLevel == "55" || a.MCSIPLevel == "61").GroupBy(a => a.AccountNbr).Count();
                dic1[step5] = aceInv1.Where(a => a.MCSIPLevel == "57" || a.MCSIPLevel == "62").GroupBy(a => a.AccountNbr).Count();
                dic1[step3] = aceInv1.Where(a => a.MCSIPLevel == "56" || a.MCSIPLevel == "58" || a.MCSIPLevel == "63" || a.MCSIPLevel == "64" || a.MCSIPLevel == "67" || a.MCSIPLevel == "68").GroupBy(a => a.AccountNbr).Count();
                dic1[step4] = aceInv1.Where(a => a.MCSIPLevel == "65" || a.MCSIPLevel == "66").GroupBy(a => a.AccountNbr).Count();
                dic1[step6] = aceInv1.Where(a => a.MCSIPLevel == "52").GroupBy(a => a.AccountNbr).Count();
                dic1[step53a] = aceInv1.Where(a => a.MCSIPLevel == "53").GroupBy(a => a.AccountNbr).Count();

                // Only distinct accounts are counted for the non-SPD records; there is no
                // per-record count for this list.
                dic2[step1] = reinstList.Where(a => a.MCSIPLevel == "54" || a.MCSIPLevel == "60").GroupBy(a => a.AccountNbr).Count();
                dic2[step2] = reinstList.Where(a => a.MCSIPLevel == "55" || a.MCSIPLevel == "61").GroupBy(a => a.AccountNbr).Count();
                dic2[step5] = reinstList.Where(a => a.MCSIPLevel == "57" || a.MCSIPLevel == "62").GroupBy(a => a.AccountNbr).Count();
                dic2[step3] = reinstList.Where(a => a.MCSIPLevel == "56" || a.MCSIPLevel == "58" || a.MCSIPLevel == "63" || a.MCSIPLevel == "64" || a.MCSIPLevel == "67" || a.MCSIPLevel == "68").GroupBy(a => a.AccountNbr).Count();
                dic2[step4] = reinstList.Where(a => a.MCSIPLevel == "65" || a.MCSIPLevel == "66").GroupBy(a => a.AccountNbr).Count();
                dic2[step6] = reinstList.Where(a => a.MCSIPLevel == "52").GroupBy(a => a.AccountNbr).Count();
                dic2[step53a] = reinstList.Where(a => a.MCSIPLevel == "53").GroupBy(a => a.AccountNbr).Count();

                // The column names come from the shared schema and do not describe the values.
                // Each column holds the count for the step it is assigned from.
                issueInfoRow["count"] = dic[step1];
                issueInfoRow["TotalDue"] = dic[step2];
                issueInfoRow["TotalCredit"] = dic[step3];
                issueInfoRow["JurName"] = dic[step4];
                issueInfoRow["Key1"] = dic[step5];
                issueInfoRow["Key2"] = dic[step53a];
                issueInfoRow["DocumentName"] = dic[step6];

                issueInfoRow["Hst"] = dic2[step1];
                issueInfoRow["IssueDate"] = dic2[step2];
                issueInfoRow["TermsAndConditons"] = dic2[step3];
                issueInfoRow["CabCardID"] = dic2[step4];
                issueInfoRow["DataColumn1"] = dic2[step5];
                issueInfoRow["OfficeId"] = dic2[step53a];
                issueInfoRow["Header3"] = dic2[step6];

                // The distinct-account counts for active suspensions go into the account-list row.
                accRow["AccountNo"] = dic1[step1];
                accRow["FleetNo"] = dic1[step2];
                accRow["LegalName"] = dic1[step5];
                accRow["Street"] = dic1[step3];
                accRow["City"] = dic1[step4];
                issueInfoRow["RunDate"] = dic1[step53a];
                accRow["Jur"] = dic1[step6];

                // Both rows must be in their tables before the export, since the export reads the
                // DataSet as it stands.
                rptInfo.Rows.Add(issueInfoRow);
                accListRpt.Rows.Add(accRow);

                // The flag is set again if any single record count is positive.
                if (dic[step1] > 0 || dic[step2] > 0 || dic[step3] > 0 || dic[step4] > 0 || dic[step5] > 0 || dic[step6] > 0 || dic[step53a] > 0)
                {
                    flag = true;
                }
                // The export writes to filenameIssuance, inside the day folder created above.
                appUtil.reportLoadAndExportToDisk(false,
                                            false,
                                            Constants.Urls.CrystalRepots.Prism_Quarterly_Report,
                                            issuanceReportDs,
                                            string.Empty,
                                            string.Empty, filenameIssuance, false);

                string printStatus = string.Empty;
                // Printing happens only for delivery type "P", compared case-insensitively. Any
                // other value leaves just the file on disk.
                if (StringUtil.equalsIgnoreCase(eleDelType, "P"))
                {
                    AppErrors errors = new AppErrors();
                    // The printer name and session context are passed through for printing. The
                    // out printStatus receives the print result.
                    errors.addAppErrors(_serviceUtil.ShowOrPrintReport(filenameIssuance, "", eleDelType, "", printername, out printStatus, context));
                }


            }
            catch (Exception ex)
            {
                // Every failure is logged as fatal and rethrown with the original as its inner
                // exception. The flag may already be true if the failure came after the counts
                // were computed.
                logger.fatal("Exception in GenerateReportReport.generatePrismQuarterlyReport():" + ex.Message, ex);
                throw new Exception("Exception in GenerateReportReport.generatePrismQuarterlyReport():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting GenerateReportReport.generatePrismQuarterlyReport()");
            // Execution reaches this line only when no exception occurred, so the returned path
            // always refers to a file that was exported successfully.
            return filenameIssuance;
        }
    }
}
