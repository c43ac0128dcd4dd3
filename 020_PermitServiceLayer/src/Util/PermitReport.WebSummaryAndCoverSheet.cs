/*
 * Builds permit PDF reports with Crystal Reports, plus one Excel workbook export. Each PDF method
 * follows the same path: it builds a timestamped file name under a configured folder, creates that
 * folder if needed, loads the CrystalReport.xsd schema into a new DataSet, adds rows to named
 * tables such as ReportInfo, Searchcriteria, RestrictionInfo, CustomerInfo, PermitInfo and
 * TransactionRevenue, then loads a report template, binds the DataSet and exports the PDF to disk.
 * In each PDF method the ReportDocument is disposed in a finally block, and any failure is
 * rethrown as a new Exception that names the method. The web summary runs the cart query once for
 * each of three payment status codes and appends every group to one shared TransactionRevenue
 * table through fillTransactionRevenueReportData. The Excel export changes the caller's DataSet,
 * renaming its first table and adding a flag description table, before passing it to the workbook
 * builder.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ExcelUtility.DataSet;
using ExcelUtility.Excel;
using ExcelUtility.UI;
using ExcelUtility.UI.Utility;
using ExcelUtility.Workbook;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;

namespace PermitServiceLayer.Util
{          
    public partial class PermitReport
    {     
        #region  GenerateRPermitReporteport

        /// <summary>
        /// Returns a two-element array. Slot 0 is the total number of cart ids found across the
        /// paid, pending-post and unpaid queries, stored as a decimal string. Slot 1 is the
        /// exported PDF path. Both are returned only when the export succeeds, because every
        /// failure is rethrown.
        /// </summary>
        public string[] generateWebSummaryReports(DateTime fromDate, DateTime toDate, string officeId, DateTime paymentDate, string officeValue)
        {
            logger.debug("Entering PermitReport.generateWebSummaryReports()");
            // Slot 0 is a running total kept as text and parsed back with Convert.ToInt32 after
            // each later query. For example, 3 paid, 1 pending and 0 unpaid carts give "3", then
            // "4", then "4".
            string[] genSummaryReportFiles = new string[2];
            string dirPath = ODOWSettings.LedgerWebSummary;
            // The name starts from a dd.MM.yyyy.HH.mm.ss timestamp.
            // getReportFileName then adds the PDF suffix and the user id, or an empty id when
            // there is no session.
            string generatedReportName = dirPath + "WEB_SUMMARY_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The Session null check guards only the user id lookup. HttpContext.Current itself is
            // still dereferenced here and in Server.MapPath below, so this method needs a current
            // HTTP request.
            generatedReportName = AppUtil.getReportFileName(generatedReportName, Constants.CredentialFileSuffix.PDF, HttpContext.Current.Session == null ? "" : UtilSettings.SessionContext.getUserId());
            ReportDocument crystalReport = new ReportDocument();
            string strCrystalReport = string.Empty;
            string strReportName = string.Empty;
            strCrystalReport = ODOWConstants.Urls.CrystalReports.WebSummaryLedger;
            try
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                string userId = string.Empty;
                // Only the CLERK role, compared in upper case on both sides, passes the session
                // user id to the cart queries. Every other role passes an empty string. A null
                // Role throws here, and the catch block wraps that exception.
                if (UtilSettings.SessionContext.Role.ToUpper().Equals("CLERK".ToUpper()))
                {
                    userId = UtilSettings.SessionContext.getUserId();
                }

                // ctr is passed by value and never changed in this method, so every fill call
                // receives 0.
                int ctr = 0;
                List<int> cartids = new List<int>();
                DataSet ds = new DataSet();
                // The schema defines the tables and columns the report template binds to. Rows
                // added below must use column names that exist in it.
                ds.ReadXmlSchema(HttpContext.Current.Server.MapPath(@"~/Permit Report/CrystalReport.xsd"));

                SessionContext context = ODOWSettings.SessionContext;

                // Tables are looked up by name, and the collection indexer returns null for a name
                // the schema lacks. Renaming a table in the xsd therefore makes the NewRow calls
                // or the fill calls fail.
                DataTable dtSearchCriteria = ds.Tables["Searchcriteria"];
                DataTable dtTransactionRevenue = ds.Tables["TransactionRevenue"];
                DataTable dtReportInfo = ds.Tables["ReportInfo"];

                // The paid-status count is recorded before the fill call, so the total in slot 0
                // does not depend on what fillTransactionRevenueReportData does with the list.
                cartids = odowDaoFactory.getODSupplementDao().getAllCartIdsForLedgerWebSummary(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.SUCCESSFULLY_PAID_WEBSUMMARY);
                genSummaryReportFiles[0] = cartids.Count.ToString();

                // Both branches make the same call. The paid section is filled even when the list
                // is empty, so the report always receives rows for that status name from the fill
                // method.
                if (cartids.Count == 0)
                {
                    strReportName = Constants.WebSummaryLedgerReportNames.SUCCESSFULLY_PAID_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }
                else
                {
                    genSummaryReportFiles[0] = cartids.Count.ToString();
                    strReportName = Constants.WebSummaryLedgerReportNames.SUCCESSFULLY_PAID_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }

                cartids = odowDaoFactory.getODSupplementDao().getAllCartIdsForLedgerWebSummary(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.PENDING_POST_WEBSUMMARY);
                // Adds the pending-post count to the running total before filling its section.
                // Each query replaces cartids, so only the current status's ids reach the fill
                // call.
                genSummaryReportFiles[0] = (Convert.ToInt32(genSummaryReportFiles[0]) + (cartids.Count)).ToString();
                if (cartids.Count > 0)
                {
                    strReportName = Constants.WebSummaryLedgerReportNames.PENDING_POST_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }
                else
                {
                    strReportName = Constants.WebSummaryLedgerReportNames.PENDING_POST_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }


                // The third query, for unpaid carts, follows the same pattern. Its rows are
                // appended to the same TransactionRevenue table after the paid and pending rows.
                cartids = odowDaoFactory.getODSupplementDao().getAllCartIdsForLedgerWebSummary(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.UNPAID_WEBSUMMARY);
                genSummaryReportFiles[0] = (Convert.ToInt32(genSummaryReportFiles[0]) + (cartids.Count)).ToString();
                if (cartids.Count > 0)
                {
                    strReportName = Constants.WebSummaryLedgerReportNames.UNPAID_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }
                else
                {
                    strReportName = Constants.WebSummaryLedgerReportNames.UNPAID_WEBSUMMARY;
                    fillTransactionRevenueReportData(ctr, context, dtTransactionRevenue, cartids, strReportName);
                }
                //Set headers and footer information details.
                DataRow drReportHeader = dtReportInfo.NewRow();
                // The web summary header sets only the three header texts and leaves RunDate unset
                // in this row.
                drReportHeader["Header1"] = ODOWSettings.Header3;
                drReportHeader["Header2"] = ODOWSettings.ReportSubHeader;
                drReportHeader["Header3"] = ODOWSettings.ReportSubMostHeader;
                dtReportInfo.Rows.Add(drReportHeader);

                //Set the Search Criteria details for which the reports run
                DataRow drSearchCriteria = dtSearchCriteria.NewRow();
                // officeValue is the text printed as the location, while officeId is what the cart
                // queries filter on. Both dates are printed through StringUtil.DateToString.
                drSearchCriteria["IssuedLocation"] = officeValue;
                drSearchCriteria["IssuedFromDate"] = StringUtil.DateToString(fromDate);
                drSearchCriteria["IssuedTodate"] = StringUtil.DateToString(toDate);
                dtSearchCriteria.Rows.Add(drSearchCriteria);

                // Load must run before the subreport loop and SetDataSource, because Subreports is
                // read from the loaded template. Each subreport is given the same DataSet
                // explicitly, and then the main report is bound to it.
                crystalReport.Load(strCrystalReport);
                foreach (ReportDocument rd in crystalReport.Subreports)
                {
                    rd.SetDataSource(ds);
                }
                crystalReport.SetDataSource(ds);
                // The export writes to the name produced by getReportFileName above. Slot 1 is set
                // only after this call returns.
                crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, generatedReportName);
                genSummaryReportFiles[1] = generatedReportName;

            }
            catch (Exception ex)
            {
                // Logs the full exception, then throws a new Exception whose message adds the
                // method name and keeps the original as the inner exception.
                logger.fatal("Exception in PermitReport.generateWebSummaryReports():" + ex);
                throw new Exception("Exception in PermitReport.generateWebSummaryReports():" + ex.Message, ex);
            }
            finally
            {
                // reportDispose runs on both success and failure, so the ReportDocument is handed
                // to it before any exception reaches the caller.
                AppUtil.reportDispose(crystalReport);
            }
            logger.debug("Exiting GenerateRPermitReporteport.generateWebSummaryReports()");
            return genSummaryReportFiles;
        }

        /// <summary>
        /// Produces one PDF listing each temporary restriction in the list and returns its path.
        /// Unlike the web summary, it falls back to an empty user id when there is no HTTP context
        /// at all. It also resolves the schema path through AppUtil.getServerMapPathForAsync
        /// instead of Server.MapPath.
        /// </summary>
        public string generateUpcomingRestrictionExpirationReport(GenUtil.Util.SessionContext context, DateTime processDate, List<TemporaryRestriconsVo> lstTemporaryRestriconsVo, string RestrictionAdminMailId)
        {
            logger.debug("Entering PermitReport.generateUpcomingRestrictionExpirationReport()");
            string dirPath = ODOWConstants.ReportFolderPath.Permit.UpcomingRestrictionExpirationReportPath;
            string generatedReportName = dirPath + "Upcoming_Restriction_Expiration_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // When an HTTP context exists, context must be non-null with a non-null UserId. The id
            // is upper-cased and trimmed before it goes into the file name.
            generatedReportName = AppUtil.getReportFileName(generatedReportName, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());
            ReportDocument crystalReport = new ReportDocument();
            try
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync(@"~/Permit Report/CrystalReport.xsd"));

                #region ReportInfo table

                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                DataRow drReportHeader = dtReportInfo.NewRow();
                drReportHeader["Header1"] = ODOWSettings.Header3;
                drReportHeader["Header2"] = ODOWSettings.ReportSubHeader;
                drReportHeader["Header3"] = ODOWSettings.ReportSubMostHeader;
                // RunDate comes from the caller's processDate with the time dropped, not from the
                // current clock.
                drReportHeader["RunDate"] = StringUtil.DateToString(processDate.Date);
                dtReportInfo.Rows.Add(drReportHeader);
                #endregion

                #region RestrictionInfo table

                DataTable dtRestrictionInfo = ds.Tables["RestrictionInfo"];
                DataRow drRestrictionInfo = null;
                // An empty list leaves RestrictionInfo without rows, and the PDF is still exported
                // with only the header. A null list throws here, and the catch block wraps that
                // exception.
                if (lstTemporaryRestriconsVo.Count > 0)
                {
                    foreach (TemporaryRestriconsVo trvo in lstTemporaryRestriconsVo)
                    {
                        drRestrictionInfo = dtRestrictionInfo.NewRow();
                        // Every Trim call dereferences its value. A null HighwayName, Reason,
                        // Description, Status or UserEmailId aborts the whole report through the
                        // catch block.
                        drRestrictionInfo["HighwayName"] = trvo.HighwayName.Trim();
                        drRestrictionInfo["Reason"] = trvo.Reason.Trim();

                        // The restriction's Description fills the report's Comment column.
                        drRestrictionInfo["Comment"] = trvo.Description.Trim();
                        drRestrictionInfo["EffDate"] = StringUtil.DateToString(trvo.Restriction_Eff_Dt);
                        drRestrictionInfo["ExpDate"] = StringUtil.DateToString(trvo.Restriction_Exp_Dt.Date);
                        drRestrictionInfo["RestStatus"] = trvo.Status.Trim();
                        // The restriction owner's email and the admin mail id share one cell,
                        // separated by a tab and a newline, so both appear in the Notified column.
                        drRestrictionInfo["Notified"] = trvo.UserEmailId.Trim() + "\t\n" + RestrictionAdminMailId;

                        dtRestrictionInfo.Rows.Add(drRestrictionInfo);
                    }
                }

                #endregion

                // This template is bound only at the main report level. No subreports are given
                // the DataSet here.
                crystalReport.Load(ODOWConstants.Urls.CrystalReports.UpcomingRestrictionExpirationReport);
                crystalReport.SetDataSource(ds);
                crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, generatedReportName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateUpcomingRestrictionExpirationReport():" + ex);
                throw new Exception("Exception in PermitReport.generateUpcomingRestrictionExpirationReport():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(crystalReport);
            }
            logger.debug("Exiting PermitReport.generateUpcomingRestrictionExpirationReport()");
            // The returned path is reached only after a successful export, because every failure
            // is rethrown.
            return generatedReportName;
        }

        /// <summary>
        /// Setting the NSC/CVOR value in the Annual Vehicular Description Page
        /// </summary>
        /// <param name="entClientDto"></param>
        /// <param name="drAnnualPermit"></param>
        private void setCVORNSCNo(EntClientDto entClientDto, DataRow drAnnualPermit)
        {
            // A CVOR exists only when RinCoveInd is "C". ParentRin is zero-padded to nine digits,
            // so 1234567 becomes "001234567", while a ParentRin of 0 becomes "000000000" and is
            // treated as no CVOR. The checks then run in order: CVOR, NSC number, NSC exemption,
            // empty CVOR.
            string cvor = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            if (cvor != "" && cvor != "000000000")
            {
                drAnnualPermit[PermitCRFields.CvorNscE] = ODOWConstants.AnnualPermitValue.CvorE;
                drAnnualPermit[PermitCRFields.CvorNscF] = ODOWConstants.AnnualPermitValue.CvorF;
                drAnnualPermit[PermitCRFields.CvorNscVal] = AppUtil.FormateCVOR(cvor);
            }
            else if (entClientDto.NscNo != "")
            {
                // Reached only when there is no usable CVOR. A non-empty NSC number switches both
                // labels to the NSC texts.
                drAnnualPermit[PermitCRFields.CvorNscE] = ODOWConstants.AnnualPermitValue.NscNoE;
                drAnnualPermit[PermitCRFields.CvorNscF] = ODOWConstants.AnnualPermitValue.NscNoF;
                drAnnualPermit[PermitCRFields.CvorNscVal] = entClientDto.NscNo;
            }
            else if (entClientDto.NscExempCode == "Y")
            {
                // An exempt client keeps the CVOR labels and prints the exemption text as the
                // value.
                drAnnualPermit[PermitCRFields.CvorNscE] = ODOWConstants.AnnualPermitValue.CvorE;
                drAnnualPermit[PermitCRFields.CvorNscF] = ODOWConstants.AnnualPermitValue.CvorF;
                drAnnualPermit[PermitCRFields.CvorNscVal] = ODOWConstants.AnnualPermitValue.ExemptValE;
            }
            else
            {
                // The fallback still writes all three fields, leaving the value empty, so the
                // row's CVOR/NSC columns are always assigned.
                drAnnualPermit[PermitCRFields.CvorNscE] = ODOWConstants.AnnualPermitValue.CvorE;
                drAnnualPermit[PermitCRFields.CvorNscF] = ODOWConstants.AnnualPermitValue.CvorF;
                drAnnualPermit[PermitCRFields.CvorNscVal] = "";
            }
        }

        /// <summary>
        /// Builds one PDF cover sheet holding customer, permit, sender and recipient fax details,
        /// using the English or French template, and returns its path. When oDPermitDto is not
        /// supplied, the permit is loaded from the permit service. If that permit's supplement
        /// number differs from the supplement's, the matching history record is used instead.
        /// </summary>
        public string GenerateCoverSheet(SessionContext context, EntClientDto entClientDto, ODSupplementDto oDSupplementDto, string faxNo, ODPermitDto oDPermitDto = null)
        {
            logger.debug("Entering PermitReport.GenerateCoverSheet()");

            string dirPath = ODOWConstants.ReportFolderPath.Permit.CoverSheet;
            // This stamp uses yyyyMMdd_HHmmss, unlike the dd.MM.yyyy.HH.mm.ss stamp in the other
            // reports.
            string datetoday = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string reportType = null;
            ReportDocument crystalReport = new ReportDocument();
            if (StringUtil.equalsIgnoreCaseOr(oDSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.REPLACEMENT, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
            {
                // The file name is the permit number, or the application number when no permit
                // number exists yet, followed by "_", a yyyyMMdd_HHmmss stamp and ".pdf". For
                // example, application 5512 gives "5512_<stamp>.pdf". Both branches build the same
                // name.
                reportType = (StringUtil.isBlank(oDSupplementDto.PermitNbr) ? oDSupplementDto.ApplicationNbr.ToString() + "_" : oDSupplementDto.PermitNbr + "_") + datetoday + ".pdf";
            }
            else
            {
                //PERMIT SUPPLEMENT 
                reportType = (StringUtil.isBlank(oDSupplementDto.PermitNbr) ? oDSupplementDto.ApplicationNbr.ToString() + "_" : oDSupplementDto.PermitNbr + "_") + datetoday + ".pdf";
            }

            string generatedReportName = dirPath + reportType;
            // The name already ends in ".pdf" before getReportFileName is applied. As in the
            // restriction report, context.UserId is read only when an HTTP context exists.
            generatedReportName = AppUtil.getReportFileName(generatedReportName, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "": context.UserId.ToUpper().Trim());

            try
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                // A permit passed in by the caller is used as given. The lookup and the history
                // fallback run only when none is passed.
                if (oDPermitDto == null)
                {
                    oDPermitDto = odowServiceLocator.getPermitService().getPermitDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.PermitMm);
                    //Replacement permit doesn't update the permit table
                    //check if there is suppnbr difference between permit and section
                    if (oDSupplementDto.SuppNbr != oDPermitDto.SuppNbr)
                    {
                        // The history lookup adds the supplement's own SuppNbr as a key. The
                        // result is converted back to ODPermitDto, so the rest of the method
                        // handles one type.
                        ODPermitHistDto oDPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.PermitMm, oDSupplementDto.SuppNbr);
                        oDPermitDto = odowServiceLocator.getPermitService().convertToPermitDto(oDPermitHistDto);
                    }
                }

                // The contact is found through the permit's ContactUid, so it follows whichever
                // permit record was chosen above. Its ContactName and EmailId fill the customer
                // row.
                McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(oDPermitDto.ContactUid);
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, oDSupplementDto.PermitCode, oDSupplementDto.PermitDefSeqNbr);
                CodeTableDto ct = null;
                // The transaction description comes from code table PMTTRNS. A new permit is
                // looked up as NEW_PERMIT, or as NEW_REQUEST when context.PermitCategory is VCE.
                // Every other supplement type is looked up by its own SuppTypeInd.
                if (oDSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.NEW_PERMIT)
                {
                    PermitServiceUtil.getPermitCategory(oDSupplementDto.PermitCode.Trim());
                    if (context.PermitCategory != ODOWConstants.PermitCategory.VCE)
                    {
                        ct = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_PERMIT);
                    }
                    else
                    {
                        ct = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_REQUEST);
                    }

                }
                else
                {
                    ct = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", oDSupplementDto.SuppTypeInd);
                }

                DataSet ds = new DataSet();
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync(@"~/Permit Report/CrystalReport.xsd"));

                #region CustomerInfo table

                DataTable dtCustomerInfo = ds.Tables["CustomerInfo"];
                DataTable dtPermitInfo = ds.Tables["PermitInfo"];
                DataRow drCustomerInfo = dtCustomerInfo.NewRow();
                DataRow drPermitInfo = dtPermitInfo.NewRow();

                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();
                // RunDate here is the current clock in "MMM dd yyyy HH:mm:ss". The month
                // abbreviation follows the thread's current culture.
                drReportInfo["RunDate"] = System.DateTime.Now.ToString("MMM dd yyyy HH:mm:ss");
                dtReportInfo.Rows.Add(drReportInfo);

                // Key1 and Key2 carry the business and contact names from the client. The
                // CustomerNo column receives the permit contact's name.
                drCustomerInfo["Key1"] = entClientDto.bussClient.BussName;
                drCustomerInfo["Key2"] = entClientDto.bussClient.contactName;
                drCustomerInfo["CustomerNo"] = mcsPermitContactsDto.ContactName;
                drCustomerInfo["EMailId"] = mcsPermitContactsDto.EmailId;
                dtCustomerInfo.Rows.Add(drCustomerInfo);

                // Under the ReprintRenewalNoticeSearch function, the language is English only when
                // the account's CredLangPref equals English ignoring case. Otherwise it is English
                // only when the permit's BilingualF equals Constants.NO. Every other value chooses
                // French.
                string lang = null;
                //Permit renewal notice/receipt in French

                if (context.IrpFunction.ToUpper().Equals("ReprintRenewalNoticeSearch".ToUpper()))
                {
                    if (StringUtil.equalsIgnoreCase(odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbr(oDPermitDto.AccountNbr).CredLangPref, Constants.LanguagePreferences.ENGLISH))
                        lang = Constants.LanguagePreferences.ENGLISH;
                    else
                        lang = Constants.LanguagePreferences.FRENCH;
                }
                else if (StringUtil.equalsIgnoreCase(oDPermitDto.BilingualF, Constants.NO))
                    lang = Constants.LanguagePreferences.ENGLISH;
                else
                    lang = Constants.LanguagePreferences.FRENCH;

                if (lang == Constants.LanguagePreferences.ENGLISH)
                {
                    // The English sheet takes the English code table text and permit name. The
                    // French branch takes TableF and PermitNameFr, so both languages need their
                    // fields populated.
                    drPermitInfo["Key1"] = ct.TableE;
                    drPermitInfo["Key2"] = cdPermitTypesDto.PermitName;
                }
                else
                {
                    drPermitInfo["Key1"] = ct.TableF;
                    drPermitInfo["Key2"] = cdPermitTypesDto.PermitNameFr;



                }
                // A non-empty class-level PermitNosList takes priority over the supplement's
                // single permit number in the PermitNbr column.
                if (PermitNosList != "")
                    drPermitInfo["PermitNbr"] = PermitNosList;
                else
                    drPermitInfo["PermitNbr"] = oDSupplementDto.PermitNbr;
                // The sender fax number is the same in both languages, but the help phone number
                // has a French variant.
                drPermitInfo["SenderFaxNo"] = ODOWSettings.FaxNo;
                if (lang == Constants.LanguagePreferences.ENGLISH)
                {
                    drPermitInfo["SenderPhoneNo"] = ODOWSettings.TelNoHelp;
                }
                else
                {
                    drPermitInfo["SenderPhoneNo"] = ODOWSettings.TelNoHelp_Fr;
                }
                // Hyphens and underscores are stripped and the text is trimmed before formatting,
                // so "12-34_56 " reaches PhoneFaxForm as "123456". A null faxNo throws, and the
                // catch block wraps that exception.
                string faxFormatWithBracketandHyphen = new PhoneFaxForm(faxNo.Replace("-", "").Replace("_", "").Trim()).formatWithBracketNHyphen();
                drPermitInfo["RecipientFaxNo"] = faxFormatWithBracketandHyphen;
                dtPermitInfo.Rows.Add(drPermitInfo);

                #endregion

                // The template language always matches the language chosen for the row texts
                // above.
                if (lang == Constants.LanguagePreferences.ENGLISH)
                {
                    crystalReport.Load(ODOWConstants.Urls.CrystalReports.CoverSheetReport);
                }
                else
                {
                    crystalReport.Load(ODOWConstants.Urls.CrystalReports.CoverSheetReport_Fr);
                }

                crystalReport.SetDataSource(ds);
                crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, generatedReportName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.GenerateCoverSheet():" + ex);
                throw new Exception("Exception in PermitReport.GenerateCoverSheet():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(crystalReport);
            }
            logger.debug("Exiting PermitReport.GenerateCoverSheet()");
            return generatedReportName;
        }
        /// <summary>
        /// Writes the permit queue rows from the caller's DataSet, under a header of search
        /// parameters, into one Excel worksheet and returns the saved file path. The caller's
        /// DataSet is changed: its first table is renamed and a flag description table is added. A
        /// DataSet with no tables makes Tables[0] throw. If it already holds a table with the flag
        /// table's name, Tables.Add throws.
        /// </summary>
        public string exportPermitQueueGridInExcel(DataSet ds, string accNo, string cvor, string NSCNo, string legalName, string dbaName, string appNo, DateTime appSubmitFromDate, DateTime appSubmitToDate, string permitVCENbr, DateTime permitFromEffDate, DateTime permitToEffDate, string createUser, string userType, string srvcloc, string PermitType, string applStatus, string WorkGroup, string PrimaryUser, string queuePriority, string queueType, string Approvalchk, string tagNames)
        {
            logger.debug("Entering PermitReport.exportPermitQueueGridInExcel()");

            AppErrors errors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;
            string filePath;
            string outputFilePath;

            // The helper fills both out values from the "PQ" code. filePath is the folder created
            // below, and outputFilePath is the file that SaveFile writes.
            getExcelFilePathForPermitReports(out filePath, out outputFilePath, "PQ");

            try
            {
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                var dateFormater = new DateFormatter(true);
                string workbookName = "PERMIT QUEUE REPORT";
                List<InputDataSetToWorkSheet> sheetList = new List<InputDataSetToWorkSheet>();

                var sheet1 = new InputDataSetToWorkSheet();

                // The arguments follow a different order from this method's own parameters:
                // applStatus comes before PermitType, and tagNames before Approvalchk. Keep that
                // order when editing.
                List<SearchParameter> searchParams = getSearchParametersForQueueExport(accNo, cvor, NSCNo, legalName, dbaName, appNo, appSubmitFromDate, appSubmitToDate, permitVCENbr, permitFromEffDate, permitToEffDate,
                                          createUser, userType, srvcloc, applStatus, PermitType, WorkGroup, PrimaryUser, queuePriority, queueType, tagNames, Approvalchk);

                List<InputDataTableColumnGroup> colHeader = getColumnHeadersForQueueExport();
                List<InputDataTableColumnGroup> flagheader = getFlagTagColumnGroupHeader();

                //change table names
                ds.Tables[0].TableName = "getDsPermitQueueReport";

                // The flag description table is added to the same DataSet, so the workbook builder
                // can find it by name next to the queue table.
                System.Data.DataTable dtflagdesc = getFlagDescriptionDatatable();
                ds.Tables.Add(dtflagdesc);

                sheet1.SearchParametersCellCount = 15;
                sheet1.WorksheetName = "PERMIT QUEUE REPORT";
                sheet1.RunDate = DateTime.Now;
                sheet1.MainHeader = Constants.ReportMainHeaderName;
                sheet1.Subheader = "PERMIT QUEUE REPORT";


                sheet1.SearchParameteres = searchParams;

                // The three lists are given in the same order. Entry 0 describes the renamed queue
                // table and entry 1 describes the flag table.
                sheet1.DataTableNames = new List<string>() { "getDsPermitQueueReport", dtflagdesc.TableName };
                sheet1.DataTableColumnGroups = new List<List<InputDataTableColumnGroup>>() { colHeader, flagheader };
                sheet1.DataTablesGroupByColumns = new List<string>() { string.Empty, string.Empty };

                sheetList.Add(sheet1);

                // The workbook is created through a factory lambda, filled from the DataSet
                // according to sheetList, and saved to outputFilePath.
                WorkBookUIUtility.GetWorkBookUI(
                                                    () => new ExcelWorkBook(dateFormater, workbookName: workbookName),
                                                    inputDataSet: ds,
                                                    inputDataSetToWorkSheetList: sheetList
                                               ).SaveFile(outputFilePath);


            }
            catch (Exception ex)
            {
                // Unlike the PDF methods, this one logs and rethrows the original exception
                // unchanged with throw, which keeps its stack trace, and it has no finally block.
                logger.fatal("Exception in PermitReport.exportPermitQueueGridInExcel()" + ex.Message, ex);
                throw;
            }

            logger.debug("Ending PermitReport.exportPermitQueueGridInExcel()");
            // The path is returned only after SaveFile has completed without throwing.
            return outputFilePath;
        }
        #endregion
    }
}
