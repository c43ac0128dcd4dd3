/*
 * Builds permit PDF reports with Crystal Reports. Each public method fills a DataSet shaped by the
 * shared CrystalReport.xsd schema, binds it to a report template and exports it to a timestamped
 * file. The restriction notification and hold queue reports write one row per permit and turn its
 * transaction-type code into text through the PMTTRNS code table, in the user's language. The
 * daily detail report keeps ledger records for offices in the base jurisdiction, groups them by
 * office and then by user, and puts each record's fee into one column picked by its fee code,
 * along with running refund totals. The renewal notice hands data binding to setDataSet and
 * attachment merging to mergePdfFilesWithAttachment. Every public method releases the report
 * document in finally, and logs and wraps any failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Transactions;
using GenUtil.Util;
using System.Web.UI;
using GenUtil.Dto;
using GenServiceLayer.service;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Enterprise;
using Wintac = System.DirectoryServices;
using PermitServiceLayer.Service;
using System.Web;
using GenUtil.Util.OO;
using IDAutomation.PDF417ServerControl;
using PermitUICOutbound.Service;
using OdFeeDllProject;
using System.Data.SqlTypes;
using PermitGenUtil.Util;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Writes a restriction notification PDF with one PermitInfo row per notification and
        /// returns the full path of the exported file.
        /// </summary>
        public string generateRestrictionNotificationReport(SessionContext context, List<RestrictionNotificationVo> restrictionNotificationVos)
        {
            logger.debug("Entering PermitReport.generateRestrictionNotificationReport()");
            string rptPath = ODOWConstants.ReportFolderPath.Permit.RestrictionNotificationReportPath;
            string fileName = rptPath + "Restriction_Notification " + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The user id is added to the file name only when HttpContext.Current is set. Calls
            // made outside a web request get an empty suffix.
            fileName = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());
            ReportDocument cryRpt = new ReportDocument();
            try
            {
                //create folder if not exist
                if (!Directory.Exists(rptPath))
                {
                    // The export further down writes into this folder, so it has to exist first.
                    Directory.CreateDirectory(rptPath);
                }

                DataSet ds = new DataSet();
                // The table names used below (ReportInfo, PermitInfo) must be defined in this
                // schema. Otherwise ds.Tables returns null and NewRow throws.
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable dtRptInfo = ds.Tables["ReportInfo"];
                // A single header row holds the three configured heading lines that the template
                // shows.
                DataRow drRptInfo = dtRptInfo.NewRow();
                drRptInfo["Header1"] = ODOWSettings.Header3;
                drRptInfo["Header2"] = ODOWSettings.ReportSubHeader;
                drRptInfo["Header3"] = ODOWSettings.ReportSubMostHeader;
                dtRptInfo.Rows.Add(drRptInfo);

                DataTable dtPermit = ds.Tables["PermitInfo"];
                DataRow drpermit = null;

                // With no notifications, the PermitInfo table still gets one blank row instead of
                // none.
                if (restrictionNotificationVos.Count == 0)
                {
                    drpermit = dtPermit.NewRow();
                    dtPermit.Rows.Add(drpermit);
                }
                // The code table is loaded once before the loop rather than once per notification.
                List<CodeTableDto> permitTypeDto = GenServiceFactory.getCodeTableService().getAllCodeTable("PMTTRNS");

                foreach (RestrictionNotificationVo restrictionNotificationVo in restrictionNotificationVos)
                {
                    drpermit = dtPermit.NewRow();
                    // Each field is converted with ToString and trimmed, so a null value here
                    // throws and ends up in the catch below.
                    drpermit["AccountNbr"] = restrictionNotificationVo.AccountNbr.ToString().Trim();
                    drpermit["Key1"] = restrictionNotificationVo.LegalName.ToString().Trim();
                    drpermit["Key2"] = restrictionNotificationVo.ApplicationNbr.ToString().Trim();
                    drpermit["PermitNbr"] = restrictionNotificationVo.PermitNumber.ToString().Trim();

                    // This loop has no break, so when several entries share a code the last match
                    // sets PermitType. When nothing matches, PermitType stays DBNull.
                    foreach (var codeTableDto in permitTypeDto)
                    {
                        if (codeTableDto.getTableCode() == restrictionNotificationVo.SupTYPEIndicator)
                        {
                            // A language preference of "F" selects the TableF text. Any other
                            // value selects TableE.
                            if (context.UserLanguagePref.Equals("F"))
                            {
                                drpermit["PermitType"] = codeTableDto.TableF;
                            }
                            else
                            {
                                drpermit["PermitType"] = codeTableDto.TableE;
                            }
                        }
                    }
                    dtPermit.Rows.Add(drpermit);

                }

                // The template has to be loaded before SetDataSource binds the filled DataSet, and
                // export only runs after both.
                cryRpt.Load(ODOWConstants.Urls.CrystalReports.RestrictionNotificationReport);
                cryRpt.SetDataSource(ds);
                cryRpt.ExportToDisk(ExportFormatType.PortableDocFormat, fileName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateRestrictionNotificationReport():" + ex?.ToString());
                // The original exception is kept as the inner exception, so callers still have its
                // stack and type.
                throw new Exception("Exception in PermitReport.generateRestrictionNotificationReport():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, so the report document is always released.
                AppUtil.reportDispose(cryRpt);
            }
            logger.debug("Exiting PermitReport.generateRestrictionNotificationReport()");
            return fileName;
        }

        /// <summary>
        /// Writes the hold queue batch PDF with one PermitInfo row per permit, including status and
        /// effective date, and returns the full file path.
        /// </summary>
        public string generateHoldQueueBatchReport(SessionContext context, List<PermitVo> permitVos)
        {
            logger.debug("Entering PermitReport.generateHoldQueueBatchReport()");
            string rptPath = ODOWConstants.ReportFolderPath.Permit.HoldQueueBatchReportPath;
            string fileName = rptPath + "HOLD_QUEUE " + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            fileName = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());
            ReportDocument cryRpt = new ReportDocument();
            try
            {
                //create folder if not exist
                if (!Directory.Exists(rptPath))
                {
                    Directory.CreateDirectory(rptPath);
                }

                DataSet ds = new DataSet();
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable dtRptInfo = ds.Tables["ReportInfo"];
                DataRow drRptInfo = dtRptInfo.NewRow();
                drRptInfo["Header1"] = ODOWSettings.Header3;
                drRptInfo["Header2"] = ODOWSettings.ReportSubHeader;
                drRptInfo["Header3"] = ODOWSettings.ReportSubMostHeader;
                dtRptInfo.Rows.Add(drRptInfo);

                DataTable dtPermit = ds.Tables["PermitInfo"];
                DataRow drpermit = null;
                // An empty permit list still leaves one blank PermitInfo row in the table.
                if (permitVos.Count == 0)
                {
                    drpermit = dtPermit.NewRow();
                    dtPermit.Rows.Add(drpermit);
                }
                List<CodeTableDto> permitTypeDto = GenServiceFactory.getCodeTableService().getAllCodeTable("PMTTRNS");

                foreach (PermitVo permitVo in permitVos)
                {
                    drpermit = dtPermit.NewRow();
                    drpermit["AccountNbr"] = permitVo.AccountNbr.ToString().Trim();
                    drpermit["Key1"] = permitVo.LegalName.ToString().Trim();
                    drpermit["Key2"] = permitVo.ApplicationNbr.ToString().Trim();
                    // PermitAppStatus is converted with ToString and trimmed, and a null value
                    // throws here.
                    drpermit["Permit_Status"] = permitVo.PermitAppStatus.ToString().Trim();
                    // StringUtil.DateToString formats the date, so this column holds text rather
                    // than a date value.
                    drpermit["PermitEffDt"] = GenUtil.Util.StringUtil.DateToString(permitVo.PermitEffDT);
                    // The raw code is stored first as a fallback. It stays in place when no
                    // code-table entry matches.
                    drpermit["PermitType"] = permitVo.SupTypeInd;
                    foreach (var codeTableDto in permitTypeDto)
                    {
                        if (codeTableDto.getTableCode() == permitVo.SupTypeInd)
                        {
                            if (context.UserLanguagePref.Equals("F"))
                            {
                                drpermit["PermitType"] = codeTableDto.TableF;
                            }
                            else
                            {
                                drpermit["PermitType"] = codeTableDto.TableE;
                            }
                            // This loop stops at the first match, so the first entry with the code
                            // wins. The restriction report above lets the last one win.
                            break;
                        }
                    }
                    dtPermit.Rows.Add(drpermit);

                }

                cryRpt.Load(ODOWConstants.Urls.CrystalReports.HoldQueueBatchReport);
                cryRpt.SetDataSource(ds);
                cryRpt.ExportToDisk(ExportFormatType.PortableDocFormat, fileName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateHoldQueueBatchReport():" + ex?.ToString());
                throw new Exception("Exception in PermitReport.generateHoldQueueBatchReport():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(cryRpt);
            }
            logger.debug("Exiting PermitReport.generateHoldQueueBatchReport()");
            return fileName;
        }

        /// <summary>
        /// Builds an OdFeeDllProject fee request from the session, the supplement's load dimensions
        /// and its route, then returns the fee amounts keyed by fee type.
        /// </summary>
        private Dictionary<string, decimal> calculateFee(SessionContext context, ODPermitDto odPermitDto, ODSupplementDto supplementDto, string OutputModeddl, DateTime EffDate)
        {
            FeeCalculatorImpl feeCalculator = new FeeCalculatorImpl();
            OdFeeDllProject.dto.FeeRequest feeRequest = new OdFeeDllProject.dto.FeeRequest();
            feeRequest.BaseJuris = ODOWSettings.BaseJuris;
            feeRequest.PermitCode = context.PermitCd;
            feeRequest.Function = context.getIrpFunction();
            feeRequest.FeeEffDt = EffDate;

            // Either lookup can return null. The assignments below check for null and use 0 or NO
            // in that case.
            var ldDimensionDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supplementDto.LdUid);
            McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supplementDto.RouteUid);

            List<string> PermitClassifications = new List<string>();
            PermitClassifications.Add("All");


            {
                //OO
                feeRequest.LegalHeight = 0;
                // All legal and actual dimensions are set to zero, so only weight, distance,
                // permit count and the HTA flag change the request.
                feeRequest.LegalWidth = 0;
                feeRequest.LegalLength = 0;
                feeRequest.LegalWeight = 0;

                feeRequest.Height = 0;
                feeRequest.Width = 0;
                feeRequest.Length = 0;
                feeRequest.Weight = ldDimensionDto == null ? 0 : ldDimensionDto.GroupWeight; //overall weight

                feeRequest.TotalDistance =  mcsPermitRouteDto == null ? 0 : (mcsPermitRouteDto.TotalDist.Trim() == "" ? 0 : Convert.ToDouble(mcsPermitRouteDto.TotalDist.Trim())); //distance
                feeRequest.NoOfPermits = context.PermitCount;
                // With no load dimension record, the HTA flag falls back to Constants.NO.
                feeRequest.WeightHTA_F = ldDimensionDto != null ? ldDimensionDto.GrossWeightHtaF : Constants.NO; //hta
            }

            if (OutputModeddl.Trim() == "F") //email/fax
            {
                feeRequest.FaxCount = 1;
            }
            else
            {
                feeRequest.FaxCount = 0;
            }
            feeRequest.FaxCount = 1;
            // FeeMByFeeType in the response is returned as is, a map from fee type to amount.
            var feeResponse = feeCalculator.calculateFee(feeRequest);
            return feeResponse.FeeMByFeeType;
        }

        /// <summary>
        /// Writes the daily detail ledger PDF for one payment date and office, sets recordsCount to
        /// the number of kept ledger records, and returns the full file path.
        /// </summary>
        public string generateDailyDetailReport(DateTime paymentDate, string officeId, SessionContext context, ref int recordsCount, string reportType)
        {
            string officename = "";
            logger.debug("Entering PermitReport.generateDailyDetailReport()");
            string rptPath = ODOWConstants.ReportFolderPath.Permit.DailyDetailOOReport;
            string fileName = rptPath + "DAILY_DETAILS_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // Unlike the other reports, this line reads HttpContext.Current.Session, so it expects
            // to run inside a web request.
            fileName = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, HttpContext.Current.Session == null ? "" : context.getUserId());
            ReportDocument cryRpt = new ReportDocument();
            try
            {

                //create folder if not exist
                if (!Directory.Exists(rptPath))
                {
                    Directory.CreateDirectory(rptPath);
                }

                string SearchUser_key = string.Empty;
                // For the CLERK role the query gets the clerk's own user id. For every other role
                // the key stays empty.
                if (context.Role.ToUpper().Equals("CLERK".ToUpper()))
                {
                    SearchUser_key = context.getUserId();
                }


                DataSet ds = new DataSet();
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                // Detail rows go into LedgerReports and refund rows into LedgerReportsRef.
                // ReportInfo holds the headings.
                DataTable dtRevReceivedLedger = ds.Tables["LedgerReports"];
                DataTable dtRptInfo = ds.Tables["ReportInfo"];
                DataTable dtReorting = ds.Tables["LedgerReportsRef"];
                DataRow drRptInfo = dtRptInfo.NewRow();
                drRptInfo["Header1"] = ODOWSettings.Header3;
                drRptInfo["Header2"] = ODOWSettings.ReportSubHeader;
                drRptInfo["Header3"] = ODOWSettings.ReportSubMostHeader;
                dtRptInfo.Rows.Add(drRptInfo);

                var LedgerRprtsData = new List<LedgerReportVO>();

                // Fetches the ledger records for the payment date, office and report type. Both
                // DateTime.MinValue arguments are passed unchanged.
                var dailyPermitIssuanceDetails = odowServiceLocator.getODSupplementService().getAllsupplementforLedgerReport(DateTime.MinValue, DateTime.MinValue, paymentDate, SearchUser_key, officeId, false, false, reportType);
                var officeLocations = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                // Only locations whose Region equals the base jurisdiction are kept.
                officeLocations = officeLocations.Where(l => l.Region == ODOWSettings.BaseJuris).ToList();
                // The exclusion setting is split on commas with no trimming. For example, "A, B"
                // gives "A" and " B", so a location with id "B" would not be excluded.
                var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                officeLocations = officeLocations.Where(l => !excludeServiceLocations.Contains(l.LocId)).ToList();

                // A record is kept once for each office location whose id matches its OfficeId.
                // Records from offices outside the filtered list are dropped.
                foreach (var permitIssuance in dailyPermitIssuanceDetails)
                {
                    foreach (var location in officeLocations)
                    {
                        if (permitIssuance.OfficeId == location.LocId.ToString())
                        {
                            LedgerRprtsData.Add(permitIssuance);
                        }
                    }
                }

                // The caller gets the count after filtering, so records from excluded offices are
                // not counted.
                recordsCount = LedgerRprtsData.Count;

                var LedgerRprtOffices = LedgerRprtsData.GroupBy(c => c.OfficeId).ToList();
                // Running refund total across all offices and users. It is never reset inside the
                // loops.
                decimal refund = 0;

                // With no records, the else branch writes a single row holding only the office
                // name and payment date.
                if (recordsCount > 0)
                {
                    foreach (var office in LedgerRprtOffices)
                    {
                        var LedgerRprtUserIds = LedgerRprtsData.Where(l => l.OfficeId == office.Key).ToList();
                        // Refund total for the current office. It restarts at zero for each
                        // office.
                        decimal amtbyoffice = 0;
                        var LedgerUser = LedgerRprtUserIds.GroupBy(c => c.UserId).ToList();
                        // Looks up the office's display name once per office, and every row for
                        // that office uses it.
                        officename = GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(office.Key);

                        foreach (var Users in LedgerUser)
                        {
                            var amendment = 0.00M;
                            var hold = 0.00M;
                            var New_Fleet_Permit = 0.00M;
                            var New_Permit = 0.00M;
                            var Refund = 0.00M;
                            var Fleet_Renewal = 0.00M;
                            var Fleet_Replacement = 0.00M;
                            var Renewal = 0.00M;
                            var RenewalPermitAmendment = 0.00M;
                            var Replacement = 0.00M;
                            var New_VCE = 0.00M;

                            foreach (PermitGenUtil.Util.LedgerReportVO permitissuancedetails in LedgerRprtUserIds.Where(l => l.UserId == Users.Key).ToList())
                            {
                                // The column amounts are reset for each record, so every detail
                                // row holds only its own fee in a single column.
                                amendment = 0.00M;
                                hold = 0.00M;
                                New_Fleet_Permit = 0.00M;
                                New_Permit = 0.00M;
                                Refund = 0.00M;
                                Fleet_Renewal = 0.00M;
                                Fleet_Replacement = 0.00M;
                                Renewal = 0.00M;
                                RenewalPermitAmendment = 0.00M;
                                Replacement = 0.00M;
                                New_VCE = 0.00M;

                                string ledTransType = string.Empty;
                                decimal permitFee = 0;
                                // The supplement fee rows are used only to find the fee code. The
                                // amount itself comes from the ledger record's IndvidualFee.
                                var suppFeeDto = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(permitissuancedetails.AccountNbr, permitissuancedetails.PermitCD, permitissuancedetails.PermitYear, permitissuancedetails.SeqNo, permitissuancedetails.SuppNbr, permitissuancedetails.PermitMm);
                                var PermitTypedto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitissuancedetails.PermitCD);
                                CodeTableDto settlementType = null;
                                settlementType = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", permitissuancedetails.SupType);

                                permitFee = permitissuancedetails.IndvidualFee;

                                var suppfeetransactiontype = string.Empty;

                                // With no fee rows, the code stays empty, no branch below matches,
                                // and the row still gets added with every column at zero.
                                if (suppFeeDto.Count > 0)
                                {
                                    // The first fee row that has a code (its fee type) picks the
                                    // row's column below.
                                    suppfeetransactiontype = suppFeeDto.Where(c => !string.IsNullOrEmpty(c.FeeShortDescription))
                                                    .Select(c => c.FeeShortDescription).FirstOrDefault() ?? string.Empty;
                                }
                                // The match is case-insensitive on the fee code. For example, a
                                // code "rnf" uppercases to "RNF", so the fee goes into Renewal and
                                // the other columns stay zero.
                                if (suppfeetransactiontype.ToUpper() == "AMF".Trim().ToUpper())
                                {
                                    amendment = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "HPT".Trim().ToUpper())
                                {
                                    hold = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "NFP".Trim().ToUpper())
                                {
                                    New_Fleet_Permit = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "NPF".Trim().ToUpper())
                                {
                                    New_Permit = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "RFF".Trim().ToUpper())
                                {
                                    Refund = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "RLF".Trim().ToUpper())
                                {
                                    Fleet_Renewal = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "RFP".Trim().ToUpper())
                                {
                                    Fleet_Replacement = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "RNF".Trim().ToUpper())
                                {
                                    Renewal = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "RPF".Trim().ToUpper())
                                {
                                    Replacement = permitFee;
                                }
                                else if (suppfeetransactiontype.ToUpper() == "VCF".Trim().ToUpper())
                                {
                                    New_VCE = permitFee;

                                }

                                //// for the total amount in Refund Column
                                var amttotal = 0.00M;
                                // Only negative fees go into the refund tally, and non-negative
                                // fees leave it at zero.
                                amttotal = permitFee < 0 ? permitFee : 0;

                                if (amttotal < 0)
                                {

                                    // Subtracts whatever the RFF branch put into Refund. For
                                    // example, a fee of -50 with code RFF gives -50 - (-50) = 0,
                                    // while a fee of -50 with code NPF gives -50 - 0 = -50.
                                    amttotal = amttotal - Refund;
                                    // Each negative fee also adds a row to LedgerReportsRef,
                                    // carrying the same identifying fields plus the refund amount.
                                    DataRow dr = dtReorting.NewRow();
                                    dr["AccountNbr."] = permitissuancedetails.AccountNbr;
                                    dr["PermitType."] = PermitTypedto.PermitName;
                                    dr["InvNo."] = permitissuancedetails.InvoiceNbr;
                                    dr["TransType"] = settlementType.TableE;
                                    dr["REFUND"] = amttotal;
                                    dr["OfficeIDLedger"] = officename;
                                    dr["UserIdLedger"] = Users.Key;
                                    dtReorting.Rows.Add(dr);
                                    // Both running totals grow by the same amount, first for the
                                    // office and then overall.
                                    amtbyoffice = amtbyoffice + amttotal;
                                    refund = refund + amttotal;
                                }

                                // A detail row is added for every kept record, whether or not it
                                // also produced a refund row.
                                DataRow drPayment = dtRevReceivedLedger.NewRow();
                                drPayment["AccountNbr."] = permitissuancedetails.AccountNbr;
                                drPayment["PermitType."] = PermitTypedto.PermitName;
                                drPayment["InvNo."] = permitissuancedetails.InvoiceNbr;
                                drPayment["TransType"] = settlementType.TableE;
                                drPayment["PaymentdateLedger"] = StringUtil.DateToString(paymentDate);
                                drPayment["OfficeIDLedger"] = officename;
                                drPayment["UserIdLedger"] = Users.Key;
                                drPayment["AMENDMENT"] = amendment;
                                drPayment["HOLD"] = hold;
                                drPayment["NEW_FLEET_PERMIT"] = New_Fleet_Permit;
                                drPayment["NEW_PERMIT"] = New_Permit;
                                drPayment["REFUND"] = Refund;
                                drPayment["FLEET_RENEWAL"] = Fleet_Renewal;
                                drPayment["FLEET_REPLACEMENT"] = Fleet_Replacement;
                                drPayment["RENEWAL"] = Renewal;
                                drPayment["REPLACEMENT"] = Replacement;
                                drPayment["NEW_VCE"] = New_VCE;
                                // These are running totals as of this row. So an office's last row
                                // carries its full refund total, and the last row overall carries
                                // the grand total.
                                drPayment["REFUND_Office_Total"] = amtbyoffice;
                                drPayment["REFUND_Grand_Total"] = refund;
                                dtRevReceivedLedger.Rows.Add(drPayment);
                            }

                        }

                    }
                }
                else
                {
                    // The office name comes from the officeId argument because there are no
                    // records to take it from.
                    officename = GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(officeId.Trim());
                    DataRow drPayment = dtRevReceivedLedger.NewRow();
                    drPayment["OfficeIDLedger"] = officename;
                    drPayment["PaymentdateLedger"] = StringUtil.DateToString(paymentDate);
                    dtRevReceivedLedger.Rows.Add(drPayment);
                }

               

                // The same load, bind and export order as the other reports, using the daily
                // detail template.
                cryRpt.Load(ODOWConstants.Urls.CrystalReports.DailyDetailReportOO);
                cryRpt.SetDataSource(ds);
                cryRpt.ExportToDisk(ExportFormatType.PortableDocFormat, fileName);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateDailyDetailReport():" + ex?.ToString());
                throw new Exception("Exception in PermitReport.generateDailyDetailReport():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(cryRpt);
            }
            logger.debug("Exiting PermitReport.generateDailyDetailReport()");
            return fileName;
        }

        /// <summary>
        /// Writes a renewal notice for the first permit in the list, first without attachments and
        /// then merged with them. It returns only the final file name, not a full path.
        /// </summary>
        public string generateRenewalNotice(SessionContext context, List<ODPermitDto> renewalPermitsDto, bool email, bool fromReprint, int month, int year, string ElecDevType, string faxNo)
        {
            logger.debug("Entering PermitReport.generateRenewalNotice()");
            string endfilename = "";
            string rptPath = "";
            string rptPathodnew = "";

            // Reprints use the renewal notice folder plus a Without_Attachment subfolder. Batch
            // runs use a folder for the current day whose name depends on email versus printing.
            if (fromReprint)
            {
                rptPath = ODOWConstants.ReportFolderPath.Permit.RenewalNoticePdfPath;
                rptPathodnew = rptPath + "Without_Attachment\\";
            }
            else
            {
                if (email == true)
                {
                    rptPath = ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcess + "Notified by Email " + DateTime.Today.ToString("MM-dd-yyyy") + "/";

                }
                else
                {
                    rptPath = ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcess + "Transferred for Printing " + DateTime.Today.ToString("MM-dd-yyyy") + "/";

                }
                // The batch copy without attachments goes into a dated folder beside the batch
                // process folder, found through its parent directory.
                rptPathodnew = new DirectoryInfo(ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcess).Parent.FullName + "/Renewal Notice Without Attachment/Without_Attachment " + DateTime.Today.ToString("MM-dd-yyyy") + "/";

            }

            //Save file withour AC(Attachment)

            string fileNameod = rptPathodnew + "Renewal_" + context.PermitAccountNo.ToString() + "_" + context.PermitCd + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // This is where the PDF without attachments is written. The merge step then reads it.
            fileNameod = AppUtil.getReportFileName(fileNameod, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());

            string fileName = rptPath + "Renewal_" + context.PermitAccountNo.ToString() + "_" + context.PermitCd + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            fileName = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());
            // Starts as the name of the target file. The value returned by the merge call replaces
            // it.
            endfilename = Path.GetFileName(fileName);

            ReportDocument cryRpt = new ReportDocument();
            try
            {
                string clientPreferenceVal = string.Empty;
                //create folder if not exist

                if (!Directory.Exists(rptPathodnew))
                {
                    Directory.CreateDirectory(rptPathodnew);
                }

                // Every key comes from the first permit in the list. An empty list throws
                // ArgumentOutOfRangeException, which the catch below wraps.
                int accountNbr = renewalPermitsDto[0].AccountNbr;
                string permitCode = renewalPermitsDto[0].PermitCD;
                short permitYear = renewalPermitsDto[0].PermitCCYY;
                short suppNo = renewalPermitsDto[0].SuppNbr;
                int seqNo = renewalPermitsDto[0].SeqNbr;
                string permitNo = renewalPermitsDto[0].PermitNbr;
                short permitMM = renewalPermitsDto[0].PermitMm;

                // Client details are looked up by the first permit's account number and passed to
                // both the data binding and the merge.
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(renewalPermitsDto[0].AccountNbr);

                // The supplement is found by the full key: account, permit code, year, sequence,
                // supplement number and month.
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCode, permitYear, seqNo, suppNo, permitMM);

                // cryRpt is passed by ref along with the "RWC" argument, and the export on the
                // next line uses the report document as setDataSet leaves it.
                setDataSet(context, renewalPermitsDto, entClientDto, supplementDto, email, fromReprint, month, year, ElecDevType, faxNo, "RWC", ref cryRpt);

                cryRpt.ExportToDisk(ExportFormatType.PortableDocFormat, fileNameod);

                // Merges the attachments identified by "RENWALATTACHMENT" with the exported file,
                // using the target folder, and returns the name of the resulting file.
                endfilename = mergePdfFilesWithAttachment(entClientDto, supplementDto, fileNameod, endfilename, context, rptPath, ElecDevType, faxNo, "RENWALATTACHMENT");

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateRenewalNotice():" + ex?.ToString());
                throw new Exception("Exception in PermitReport.generateRenewalNotice():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(cryRpt);
            }
            logger.debug("Exiting PermitReport.generateRenewalNotice()");
            // Returns the name the merge step returned, or the initial target name if the merge
            // was never reached, though any exception is rethrown first.
            return endfilename;
        }
    }
}
