/*
 * Builds PDF reports with Crystal Reports: an expiration reminder notice for a permit request, and
 * daily summary and ledger reports of office fee activity. For the reminder,
 * generateExpirationReminderNoticeReport looks up the client and supplement and hands them to
 * setDataSet. setDataSet fills a DataSet shaped by the shared CrystalReport.xsd schema, loads the
 * template for the language and batch code, and binds the data. The method then exports an
 * intermediate PDF and lets mergePdfFilesWithAttachment produce the final file.
 * generateDailyLedgerReport calls generateDailyDetailReport and then generateDailySummaryReport,
 * adds up their record counts and merges the two PDFs, retrying while the file is locked.
 * setDataSet also writes the LoadPanelType member, so that value persists after the call.
 */
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Drawing.Printing;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using PermitGenUtil.Util;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenServiceLayer.service;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        #region Public Functions
        /// <summary>
        /// Produces the reminder notice for the permit in the first element of renewalPermitsDto
        /// and returns the path given back by the merge step. The email flag chooses the output
        /// subfolder and is passed on to setDataSet. month and year set the period printed on the
        /// notice. An empty list fails at renewalPermitsDto[0], inside the try, so the error comes
        /// out wrapped by the catch below.
        /// </summary>
        public String generateExpirationReminderNoticeReport(SessionContext context, List<ODPermitDto> renewalPermitsDto, DateTime processDate, Boolean email
                                                            , int month, int year, string ElecDevType, string faxNo)
        {
            logger.debug("Entering PermitReport.generateExpirationReminderNoticeReport()");
            string repPath = "";

            // The final folder under the reminder report path is named by delivery mode plus
            // today's date in MM-dd-yyyy form, so all notices from one day and mode share a
            // folder.
            if (email)
            {
                 repPath = ODOWConstants.ReportFolderPath.Permit.ExpirationReminderNoticeReportPath + "Notified by Email " + DateTime.Today.ToString("MM-dd-yyyy") + "/";
            }
            else
            {
                 repPath = ODOWConstants.ReportFolderPath.Permit.ExpirationReminderNoticeReportPath + "Transferred for Printing " + DateTime.Today.ToString("MM-dd-yyyy") + "/";
            }
            string repPathdummy = "";  
            // The intermediate folder is a sibling of the reminder folder: the configured path's
            // parent, then "Notice Without Attachment", then a dated "Without_Attachment"
            // subfolder. Only this folder is created here; repPath is not created in this method.
            repPathdummy = new DirectoryInfo(ODOWConstants.ReportFolderPath.Permit.ExpirationReminderNoticeReportPath).Parent.FullName + "/Notice Without Attachment/Without_Attachment " + DateTime.Today.ToString("MM-dd-yyyy") + "/";
            // This intermediate name is stamped with the current time; getReportFileName
            // receives it before use.
            string reportPathWithOutAttachment = repPathdummy + "Reminder_" + context.PermitAccountNo.ToString() + "_" + context.PermitCd + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // getReportFileName finishes the name with the PDF suffix. The user id is passed only
            // when HttpContext.Current is non-null, so a run outside a web request passes an empty
            // string.
            reportPathWithOutAttachment = AppUtil.getReportFileName(reportPathWithOutAttachment, Constants.CredentialFileSuffix.PDF,
                                        HttpContext.Current == null ?
                                        "" :
                                       context.UserId.ToUpper().Trim());


            // Unlike the intermediate name, the final name is stamped with processDate rather than
            // the current time, so a processDate at 14:05:09 ends the stem with "_14.05.09".
            string reportPath = repPath + "Reminder_" + context.PermitAccountNo.ToString() + "_" + context.PermitCd + "_" + processDate.ToString("yyyy.MM.dd") + "_" + processDate.ToString("HH.mm.ss");
            reportPath = AppUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF,
                                        HttpContext.Current == null ?
                                        "" :
                                       context.UserId.ToUpper().Trim());


            // Only the file-name part is kept, because the merge step receives the target folder
            // separately as repPath.
            String reportName = Path.GetFileName(reportPath);
            CrystalDecisions.CrystalReports.Engine.ReportDocument repDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                if (!Directory.Exists(repPathdummy))
                {
                    Directory.CreateDirectory(repPathdummy);
                }
                // The key fields of the first permit identify its supplement. getSupplement takes
                // them in the order account, type, year, sequence, supplement number, month.
                int accountNumber = renewalPermitsDto[0].AccountNbr;
                string permitType = renewalPermitsDto[0].PermitCD;
                short permitYear = renewalPermitsDto[0].PermitCCYY;
                short suppNo = renewalPermitsDto[0].SuppNbr;
                int permitSeq = renewalPermitsDto[0].SeqNbr;
                
                short permitMonth = renewalPermitsDto[0].PermitMm;

                // Get entclient and supp dtos
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(renewalPermitsDto[0].AccountNbr);
                ODSupplementDto odSuppDto = odowServiceLocator.getODSupplementService().getSupplement(accountNumber, permitType, permitYear, permitSeq, suppNo, permitMonth);

                // repDoc is filled and bound through ref. fromReprint is false, so every permit of
                // the request is listed, and "ERN" selects the expiration reminder templates.
                setDataSet(context, renewalPermitsDto, entClientDto, odSuppDto,
                            email, false, month, year, ElecDevType, faxNo, "ERN", ref repDoc);

                // The export must come before the merge, which reads the intermediate PDF at
                // reportPathWithOutAttachment.
                repDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, reportPathWithOutAttachment);

                // reportPath is replaced by what the merge returns, so the caller gets the merge
                // result rather than the name built above.
                reportPath = mergePdfFilesWithAttachment(entClientDto, odSuppDto, reportPathWithOutAttachment, reportName
                                                         , context, repPath, ElecDevType, faxNo, "REMINDERATTACHMENT");
            }
            catch (Exception ex)
            {

                // Any failure, from a lookup to the export, is logged with the full exception and
                // rethrown wrapped, with the original kept as inner exception. The finally block
                // still disposes repDoc.
                logger.fatal("Exception in PermitReport.generateExpirationReminderNoticeReport():" + ex);
                throw new Exception("Exception in PermitReport.generateExpirationReminderNoticeReport():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(repDoc);
            }
            logger.debug("Exiting PermitReport.generateExpirationReminderNoticeReport()");
            return reportPath;
        }
        // batchcode identifies the Renewal/ExpirationReminderNotice
        // fromReprint identifies a call from the Reprint operation
        private void setDataSet(SessionContext context, List<ODPermitDto> renewalPermitsDto, EntClientDto entClientDto, ODSupplementDto odSuppDto,
                                 Boolean email, Boolean fromReprint, int month, int year, string ElecDevType, string faxNo,
                                 string batchcode, ref CrystalDecisions.CrystalReports.Engine.ReportDocument repDoc)
        {
            // Fills one RenewalHeader row, one RenewalInfo row and one PermitInfo row per listed
            // permit, then loads the template chosen by batchcode and language and binds the
            // DataSet to it and to each subreport. Throughout, English text is used only when
            // CredLangPref equals the English constant ignoring case; any other value takes the
            // French text. The account is found by the first permit's account number.
            ODAccountDto odAcctDto = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getODAccountDtoByAccountNbr(renewalPermitsDto[0].AccountNbr);
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // The schema is read on each call, and the table and column names below must match it.
            // DataTableCollection returns null for an unknown table name, which would then fail at
            // NewRow.
            dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));

            // Load and set the header table
            System.Data.DataTable headerTable = dataSet.Tables["RenewalHeader"];
            System.Data.DataRow headerTableRow = headerTable.NewRow();
            if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
            {
                headerTableRow["Header1"] = ODOWSettings.ReportHeaderEn;
                headerTableRow["Header2"] = ODOWSettings.Header2;
            }
            else
            {
                headerTableRow["Header2"] = ODOWSettings.Header2_FR;
                headerTableRow["Header1"] = ODOWSettings.ReportHeaderFR;
            }
            // RunDate is today's date in yyyy-MM-dd form, not the processDate of the caller.
            headerTableRow["RunDate"] = StringUtil.ConvertToDateTime(DateTime.Today).ToString("yyyy-MM-dd");
            headerTableRow["Address1"] = ODOWSettings.CelticAddLine1;
            headerTableRow["Address2"] = ODOWSettings.CelticAddLine2;
            headerTableRow["Address3"] = ODOWSettings.CelticAddLine3;
            headerTableRow["Phone"] = ODOWSettings.TelNo;
            headerTableRow["Fax"] = ODOWSettings.FaxNo;
            headerTable.Rows.Add(headerTableRow);

            // Load and set the renewal info table
            System.Data.DataTable renewalInfoTable = dataSet.Tables["RenewalInfo"];

            // Get all permits associated with a request
            List<ODPermitDto> multiplePermitDtos = new List<ODPermitDto>();
            // A reprint lists only the given permit. Otherwise every permit sharing the first
            // permit's RequesterNbr is fetched, so a request holding three permits yields three
            // PermitInfo rows.
            if (fromReprint)
            {
                multiplePermitDtos.Add(renewalPermitsDto[0]);
            }
            else
            {
                multiplePermitDtos = odowServiceLocator.getPermitService().getPemitDtosByRequestNo(renewalPermitsDto[0].RequesterNbr);
            }
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, renewalPermitsDto[0].PermitCD);
            McsPermitAddrDto mailingAddressDto = null;
            // Get Mailing Address
            List<McsPermitAddrDto> mailingAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(entClientDto.can);
            // The mailing address is the first "M1" entry with a non-blank first line, falling
            // back to the first "P" entry. If neither exists, or the list is empty, Address1 and
            // Address2 stay unset.
            if (mailingAddrDtos.Count > 0)
            {
                mailingAddressDto = mailingAddrDtos.Find(a => a.AddrTypeInd.Trim() == "M1" && StringUtil.isNotBlank(a.AddrLine1));
                if (mailingAddressDto == null)
                {
                    mailingAddressDto = mailingAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");
                }
            }
            System.Data.DataRow permitDataRow = renewalInfoTable.NewRow();
            permitDataRow["RegistrantName"] = entClientDto.bussClient.BussName;
            // The jurisdiction is looked up only when an address was found. If the lookup returns
            // null, Address2 is just city, comma and converted zip.
            JurisdictionDto jurisdictionDto = mailingAddressDto != null ? GenServiceLayer.service.GenServiceFactory.getJurisdictionService().getJurisDtoByJurisCode(mailingAddressDto.Jur) : null;
            if (mailingAddressDto != null)
            {
                string Jurisdiction = jurisdictionDto != null ? (jurisdictionDto.Jurisdiction.Trim() + "  ") : string.Empty;
                // AddrLine2 is appended after a comma only when it is non-empty after trimming, so
                // a blank second line leaves no trailing comma.
                permitDataRow["Address1"] = mailingAddressDto.AddrLine1 + (mailingAddressDto.AddrLine2.Trim() != "" ? (", " + mailingAddressDto.AddrLine2) : string.Empty);
                // The jurisdiction name carries two trailing spaces so that the converted zip
                // follows it with that gap.
                permitDataRow["Address2"] = mailingAddressDto.City + ", " + Jurisdiction + AppUtil.convertZipCode(mailingAddressDto.Zip, mailingAddressDto.Jur, "None");
            }

            permitDataRow["ContactName"] = entClientDto.bussClient.contactName;
            if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
            {
                // Reminder and PermitName both receive the same permit type name in the account's
                // language.
                permitDataRow["Reminder"] = cdPermitTypesDto.PermitName;
                permitDataRow["PermitName"] = cdPermitTypesDto.PermitName;
            }
            else
            {
                permitDataRow["Reminder"] = cdPermitTypesDto.PermitNameFr;
                permitDataRow["PermitName"] = cdPermitTypesDto.PermitNameFr;
            }
            // startOfMonth comes from month and year. The same value is printed as PermitEffDate
            // and passed to calculateFee below, so both use one period.
            DateTime startOfMonth = StringUtil.FirstDayOfMonthFromDateTime(month, year);
            permitDataRow["PermitEffDate"] = startOfMonth.ToString("yyyy-MM-dd");
            permitDataRow["PermitExpDate"] = StringUtil.LastDayOfMonthFromDateTime(month, year).ToString("yyyy-MM-dd");
            // Name shows the user id that last updated the supplement passed in, while Clerk is
            // always written blank.
            permitDataRow["Name"] = odSuppDto.LastUpdUserId;

            permitDataRow["Clerk"] = "";

            string permitCategory = PermitServiceUtil.getPermitCategory(renewalPermitsDto[0].PermitCD);

            // The definition is looked up by the session's permit code and sequence with property
            // key 153, not by the first permit's values. Its PropertyValue goes into the
            // LoadPanelType member, which outlives this call.
            CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                             .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr);
            LoadPanelType = cdPermitDefinitionDto.PropertyValue;
            // A fee is printed only for load panel types OPT-2 or OPT-3, compared ignoring case,
            // or for the SVC category. calculateFee returns amounts keyed by fee code. If the
            // first permit expires after today, the RNF amount is used; otherwise the NPF amount
            // is used. If the chosen key is absent, Fee stays unset.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" })
                 || StringUtil.equalsIgnoreCaseOr(permitCategory, new string[] { ODOWConstants.PermitCategory.SVC }))
            {
                Dictionary<string, decimal> feeAmounts = calculateFee(context, renewalPermitsDto[0], odSuppDto, string.Empty, startOfMonth);
                foreach (KeyValuePair<string, decimal> entry in feeAmounts)
                {
                    // The expiry test does not depend on the entry, so one key is chosen for the
                    // whole loop and at most that entry writes Fee.
                    if (renewalPermitsDto[0].PermitExpDT > DateTime.Today)
                    {
                        if (entry.Key == "RNF")
                        {
                            permitDataRow["Fee"] = entry.Value;
                        }
                    }
                    else
                    {
                        if (entry.Key == "NPF")
                        {
                            permitDataRow["Fee"] = entry.Value;
                        }
                    }
                }
            }
            renewalInfoTable.Rows.Add(permitDataRow);
            // --------------------------
            //  Load and set the permit information table
            System.Data.DataTable permitTable = dataSet.Tables["PermitInfo"];
            System.Data.DataRow permitRow = null;
            // One PermitInfo row is added per permit of the request gathered above, fetching each
            // permit's own supplement.
            foreach (ODPermitDto odPermitDto in multiplePermitDtos)
            {
                // Each row is a fresh DataRow added at the end of the loop. A permit whose lookups
                // throw stops the whole report rather than skipping that row.
                permitRow = permitTable.NewRow();
                int accountNumber = odPermitDto.AccountNbr;
                string permitType = odPermitDto.PermitCD;
                short permitYear = odPermitDto.PermitCCYY;
                short suppNo = odPermitDto.SuppNbr;
                int permitSeq = odPermitDto.SeqNbr;
                short permitMonth = odPermitDto.PermitMm;
                // Load the permit load limit
                ODLoadDimensionService odLoadDimService = odowServiceLocator.getODLoadDimensionService();
                // Each permit fetches its own supplement with its own six key values, separate
                // from the odSuppDto passed in for the first permit.
                ODSupplementDto supDto = odowServiceLocator.getODSupplementService().getSupplement(accountNumber, permitType, permitYear, permitSeq, suppNo, permitMonth);
                permitRow["PermitNbr"] = supDto.PermitNbr;
                permitRow["Bitfld"] = false;
                // Load the permit load limit
                string weight = "";
                // For SVC permits, the weight is the second non-empty part of the authorized
                // movement text in the account's language. RemoveEmptyEntries drops empty segments
                // before indexing, and text with a single part or a null value gives an empty
                // weight.
                if (StringUtil.equalsIgnoreCaseOr(permitCategory, new string[] { ODOWConstants.PermitCategory.SVC }))
                {
                    char[] splitIs = new char[] { ODOWConstants.Seperator };
                    string[] AuthMovesE = supDto.AuthMvmtE != null ? supDto.AuthMvmtE.Split(splitIs, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                    string[] AuthMovesF = supDto.AuthMvmtF != null ? supDto.AuthMvmtF.Split(splitIs, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };

                    if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
                    {
                        weight = AuthMovesE.Count() > 1 ? AuthMovesE[1] : string.Empty;
                    }
                    else
                    {
                        weight = AuthMovesF.Count() > 1 ? AuthMovesF[1] : string.Empty;
                    }
                }
                else
                {
                    // For other permits with a non-zero load dimension id, the authorizing
                    // descriptions of each load chart value for that dimension's chart are joined
                    // with a blank line between them. LdUid 0 leaves the weight empty.
                    if (supDto.LdUid != 0)
                    {
                        McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odLoadDimService.fetchLoadDimensionRecord(supDto.getLdUid());
                        foreach (McsPermitLoadChartValDto itemLoadValue in odowServiceLocator.getMcsPermitLoadChartValService().GetPermitLoadChartDtos(ODOWSettings.BaseJuris, permitType, permitSeq, mcsPermitOdowLoadDimDto.LoadChartUid))
                        {
                            // The separator is added only once weight already holds non-blank
                            // text, so a blank first description does not start the text with
                            // blank lines.
                            if (StringUtil.isNotBlank(weight))
                                weight += "\n\n";
                            if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
                            {
                                weight += itemLoadValue.AuthorizingLoadDescE;
                            }
                            else
                            {
                                weight += itemLoadValue.AuthorizingLoadDescF;
                            }
                        }
                    }
                }
                permitRow["AuthorizedMovementOf"] = weight;
                permitRow["PermitExpDt"] = odPermitDto.PermitExpDT.ToString("yyyy-MM-dd");
                // Key2 holds the external application's login URL, built from the configured base
                // URL plus a fixed login route.
                permitRow["Key2"] = UtilSettings.ExternalApplicationUrl + "/Login/ProcessRequest/Login";
                permitTable.Rows.Add(permitRow);
            }
            // --------------------------

            // Load the Report
            if (StringUtil.equalsIgnoreCase(batchcode, "ERN"))
            {
                // "ERN" loads an expiration reminder template and "RWC" a renewal notice template,
                // each in English or French. Any other batchcode loads no template in this method.
                if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
                {
                    repDoc.Load(ODOWConstants.Urls.CrystalReports.ExpirationReminderNotice);
                }
                else
                {
                    repDoc.Load(ODOWConstants.Urls.CrystalReports.ExpirationReminderNoticeFr);
                }
            }
            else if (StringUtil.equalsIgnoreCase(batchcode, "RWC"))
            {
                if (StringUtil.equalsIgnoreCase(odAcctDto.CredLangPref, Constants.LanguagePreferences.ENGLISH))
                {
                    repDoc.Load(ODOWConstants.Urls.CrystalReports.RenewalNotice);
                }
                else
                {
                    repDoc.Load(ODOWConstants.Urls.CrystalReports.RenewalNoticeFr);
                }
            }

            // Each subreport is bound to the same DataSet, and then the main report is bound, so
            // all sections read the same tables.
            foreach (object sub in repDoc.Subreports)
            {
                ((ReportDocument)sub).SetDataSource(dataSet);
            }
            repDoc.SetDataSource(dataSet);
        }

        /// <summary>
        /// Builds the summary daily receipt PDF for fromDate to toDate and returns its path.
        /// recordsCount is set to the number of ledger records kept after location filtering, not
        /// to the number of rows written. reportType is passed through to the ledger query, and
        /// generateDailyLedgerReport passes "S".
        /// </summary>
        public String generateDailySummaryReport(DateTime fromDate, DateTime toDate, string officeId, SessionContext context, ref int recordsCount, string reportType)
        {
            logger.debug("Entering PermitReport.generateDailySummaryReport()");
            var officeName = "";
            string reportName = ODOWConstants.ReportFolderPath.Permit.SummaryLedgerOOReport;
            // The file stem sits in the summary ledger folder and is stamped with the current time
            // to the second.
            string reportPath = reportName + "SUMMARY_DAILY_RECEIPT_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The user id becomes part of the name only when the current request has a session.
            reportPath = AppUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF,
                                        HttpContext.Current.Session == null ?
                                        "" : context.getUserId());
            CrystalDecisions.CrystalReports.Engine.ReportDocument repDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                // The folder is created before export, because ExportToDisk writes to reportPath
                // inside it.
                if (!Directory.Exists(reportName))
                {
                    Directory.CreateDirectory(reportName);
                }
                // Load LedgerReportVO
                string supervisor = string.Empty;

                // For the CLERK role, compared ignoring case, the clerk's own user id is passed as
                // the supervisor filter of the query. For any other role an empty string is
                // passed.
                if (context.Role.ToUpper().Equals("CLERK".ToUpper()))
                {
                    supervisor = context.getUserId();
                }

                DataSet dataSet = new System.Data.DataSet();
                dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));

                // Load and set the Ledger table
                System.Data.DataTable ledgerTable = dataSet.Tables["LedgerReports"];
                System.Data.DataTable ledgerheader = dataSet.Tables["ReportInfo"];
                System.Data.DataTable ledgerrefundtable = dataSet.Tables["LedgerReportsRef"];

                // The schema's ReportInfo table gets a single header row with three configured
                // header texts.
                System.Data.DataRow headerTableRow = ledgerheader.NewRow();
                headerTableRow["Header1"] = ODOWSettings.Header3;
                headerTableRow["Header2"] = ODOWSettings.ReportSubHeader;
                headerTableRow["Header3"] = ODOWSettings.ReportSubMostHeader;
                ledgerheader.Rows.Add(headerTableRow);

                List<LedgerReportVO> filteredLedgerReportDtos = new List<LedgerReportVO>();
                // Ledger records come from the supplement service for the date range, office and
                // report type. DateTime.MinValue and the two false flags are passed as they stand.
                List<LedgerReportVO> ledgerReportDtos = odowServiceLocator.getODSupplementService()
                    .getAllsupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, supervisor, officeId, false, false, reportType);
                // Exclude records of permit service locations that are read-only or listed as excluded
                List<CdLocationDto> cdLocationDtoList = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                // The first filter drops locations whose excludereadonly equals the generic yes
                // value. The second drops locations whose LocIdText appears in the comma-separated
                // ExcludeServiceLocations setting. Split does not trim, so an entry written with a
                // space after the comma does not match.
                cdLocationDtoList = cdLocationDtoList.Where(a => !a.excludereadonly.Equals(CredentialComponent.Generic.yes)).ToList();
                var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                cdLocationDtoList = cdLocationDtoList.Where(s => !excludeServiceLocations.Contains(s.LocIdText)).ToList();
                // A record is kept when its OfficeId equals the string form of a remaining
                // location's LocId. Records from offices not left in the list are dropped.
                foreach (LedgerReportVO supplementforLedgerReport in ledgerReportDtos)
                {
                    foreach (CdLocationDto cdLocationDto in cdLocationDtoList)
                    {
                        if (supplementforLedgerReport.OfficeId == cdLocationDto.LocId.ToString())
                        {
                            filteredLedgerReportDtos.Add(supplementforLedgerReport);
                        }
                    }
                }

                recordsCount = filteredLedgerReportDtos.Count;

                // Grouping by office and then by user gives one LedgerReports row per office and
                // user pair.
                List<IGrouping<string, LedgerReportVO>> groupOffice = filteredLedgerReportDtos.GroupBy(a => a.OfficeId)
                                                                                            .ToList();
                // grandofficeTotal is never reset, so each row carries the running refund total up
                // to that user. officetotal resets per office and is also running. For example,
                // office A users with refunds -10 and -5 show office and grand totals -10 then
                // -15; a later office B user with -3 shows office -3 and grand -18.
                decimal grandofficeTotal = 0M;
                if (recordsCount > 0)
                {
                    foreach (IGrouping<string, LedgerReportVO> office in groupOffice)
                    {
                        // The office description is resolved once per office group and written
                        // into every refund and ledger row of that office.
                        officeName = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(office.Key);
                        decimal officetotal = 0M;
                        List<LedgerReportVO> usersOffice = filteredLedgerReportDtos.Where(a => a.OfficeId == office.Key).ToList();
                        List<IGrouping<string, LedgerReportVO>> groupUSers = usersOffice.GroupBy(a => a.UserId).ToList();
                        foreach (IGrouping<string, LedgerReportVO> users in groupUSers)
                        {
                            decimal amendment = 0.00M;
                            decimal hold = 0.00M;
                            decimal newFleet = 0.00M;
                            decimal newPermit = 0.00M;
                            decimal refunds = 0.00M;
                            decimal fleetReneal = 0.00M;
                            decimal fleetReplace = 0.00M;
                            decimal renewal = 0.00M;
                            decimal replacement = 0.00M;
                            decimal NewVce = 0.00M;
                            decimal totalRefund = 0.00M;

                            // Each user's records are taken again from usersOffice by user id,
                            // giving the same records as the users group itself.
                            foreach (LedgerReportVO ledger in usersOffice.Where(a => a.UserId == users.Key).ToList())
                            {
                                string feeCode = string.Empty;
                                // Fees are fetched once per ledger record by its six key values,
                                // so the number of service calls grows with the record count.
                                var supplementFees = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(ledger.AccountNbr, ledger.PermitCD, ledger.PermitYear, ledger.SeqNo, ledger.SuppNbr, ledger.PermitMm);
                                decimal adminfee = ledger.AdminFeeAmount;
                                // The first matching fee code of the supplement is taken, and the
                                // branches below add the admin fee to that code's category column.
                                feeCode = supplementFees.Count > 0 ? (supplementFees.Where(a => a.FeeShortDescription == "AMF" || a.FeeShortDescription == "HPT" || a.FeeShortDescription == "NFP"
                                              || a.FeeShortDescription == "NPF" || a.FeeShortDescription == "RFF" || a.FeeShortDescription == "RLF" || a.FeeShortDescription == "RFP" || a.FeeShortDescription == "RNF"
                                              || a.FeeShortDescription == "RPF" || a.FeeShortDescription == "VCF")
                                              .Select(a => a.FeeShortDescription).FirstOrDefault() ?? string.Empty) : string.Empty;

                                // Each recognised code adds the record's admin fee to one column:
                                // AMF to AMENDMENT, HPT to HOLD, NFP to NEW_FLEET_PERMIT, NPF to
                                // NEW_PERMIT, RFF to REFUND, RLF to FLEET_RENEWAL, RFP to
                                // FLEET_REPLACEMENT, RNF to RENEWAL, RPF to REPLACEMENT and VCF to
                                // NEW_VCE. A record with none of these codes adds to no column.
                                if (feeCode.ToUpper() == "AMF")
                                {
                                    amendment += adminfee;
                                }
                                else if (feeCode.ToUpper() == "HPT")
                                {
                                    hold += adminfee;
                                }
                                else if (feeCode.ToUpper() == "NFP")
                                {
                                    newFleet += adminfee;
                                }
                                else if (feeCode.ToUpper() == "NPF")
                                {
                                    newPermit += adminfee;
                                }
                                else if (feeCode.ToUpper() == "RFF")
                                {
                                    refunds += adminfee;
                                }
                                else if (feeCode.ToUpper() == "RLF")
                                {
                                    fleetReneal += adminfee;
                                }
                                else if (feeCode.ToUpper() == "RFP")
                                {
                                    fleetReplace += adminfee;
                                }
                                else if (feeCode.ToUpper() == "RNF")
                                {
                                    renewal += adminfee;
                                }
                                else if (feeCode.ToUpper() == "RPF")
                                {
                                    replacement += adminfee;
                                }
                                else if (feeCode.ToUpper() == "VCF")
                                {
                                    NewVce += adminfee;
                                }
                                // Apart from the code branch, any negative admin fee also goes
                                // into totalRefund. A fee of -20 with code AMF therefore lowers
                                // both AMENDMENT and the refund total.
                                if (adminfee < 0.00M)
                                {
                                    totalRefund += adminfee;
                                }
                            }

                            // A LedgerReportsRef row is written only for users with a negative
                            // total. The office and grand totals are advanced here, before the
                            // ledger row below reads them.
                            if (totalRefund < 0.00M)
                            {
                                System.Data.DataRow ledgerRefundTableRow = ledgerrefundtable.NewRow();
                                ledgerRefundTableRow["REFUND"] = totalRefund;
                                ledgerRefundTableRow["OfficeIDLedger"] = officeName;
                                ledgerRefundTableRow["UserIdLedger"] = users.Key;
                                ledgerrefundtable.Rows.Add(ledgerRefundTableRow);
                                officetotal += totalRefund;
                                grandofficeTotal += totalRefund;
                            }

                            // The row carries all ten fee columns for this user, with zero for
                            // codes the user never hit, plus the running refund totals.
                            System.Data.DataRow ledgerTableRow = ledgerTable.NewRow();
                            ledgerTableRow["FromDateLedger"] = StringUtil.DateToString(fromDate);
                            ledgerTableRow["ToDateLedger"] = StringUtil.DateToString(toDate);
                            ledgerTableRow["OfficeIDLedger"] = officeName;
                            ledgerTableRow["UserIdLedger"] = users.Key;
                            ledgerTableRow["AMENDMENT"] = amendment;
                            ledgerTableRow["HOLD"] = hold;
                            ledgerTableRow["NEW_FLEET_PERMIT"] = newFleet;
                            ledgerTableRow["NEW_PERMIT"] = newPermit;
                            ledgerTableRow["REFUND"] = refunds;
                            ledgerTableRow["FLEET_RENEWAL"] = fleetReneal;
                            ledgerTableRow["FLEET_REPLACEMENT"] = fleetReplace;
                            ledgerTableRow["RENEWAL"] = renewal;
                            ledgerTableRow["REPLACEMENT"] = replacement;
                            ledgerTableRow["NEW_VCE"] = NewVce;
                            ledgerTableRow["REFUND_Office_Total"] = officetotal;
                            ledgerTableRow["REFUND_Grand_Total"] = grandofficeTotal;
                            ledgerTable.Rows.Add(ledgerTableRow);
                        }
                    }
                }
                else
                {
                    // With no records, a single row is still written, with the office name from
                    // the officeId argument and the date range, and its amounts left unset, so the
                    // report shows the period.
                    officeName = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(officeId.Trim());
                    System.Data.DataRow ledgerTableRow = ledgerTable.NewRow();
                    ledgerTableRow["OfficeIDLedger"] = officeName;
                    ledgerTableRow["FromDateLedger"] = StringUtil.DateToString(fromDate);
                    ledgerTableRow["ToDateLedger"] = StringUtil.DateToString(toDate);
                    ledgerTable.Rows.Add(ledgerTableRow);
                }
                // The template is loaded only after the tables are filled, then bound to the
                // DataSet and exported to reportPath.
                repDoc.Load(ODOWConstants.Urls.CrystalReports.DailySummaryReportOO);
                repDoc.SetDataSource(dataSet);
                repDoc.ExportToDisk(ExportFormatType.PortableDocFormat, reportPath);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateDailySummaryReport():" + ex);
                throw new Exception("Exception in PermitReport.generateDailySummaryReport():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.reportDispose(repDoc);
            }
            logger.debug("Exiting PermitReport.generateDailySummaryReport()");
            return reportPath;
        }



        /// <summary>
        /// Produces one PDF that combines the detail report for paymentDate, type "D", followed by
        /// the summary report for fromDate to toDate, type "S", merged in that order. recordsCount
        /// is the sum of both counts. Each of the two report methods disposes its own
        /// ReportDocument.
        /// </summary>
        public String generateDailyLedgerReport(DateTime paymentDate, DateTime fromDate, DateTime toDate, string officeId, SessionContext context, ref int recordsCount)
        {
            logger.debug("Entering PermitReport.generateDailyLedgerReport()");
            string reportName = ODOWConstants.ReportFolderPath.Permit.DailyLedgerOOReport;
            // This stem has no folder part, because margePdfFiles receives the target folder as
            // reportName.
            string reportPath = "DAILY_LEDGER_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            reportPath = AppUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF,
                                        HttpContext.Current.Session == null ?
                                        "" : context.getUserId());
            try
            {
                // The folder is created before the two reports run, so it exists when the merge
                // writes into it.
                if (!Directory.Exists(reportName))
                {
                    Directory.CreateDirectory(reportName);
                }
                int recordsCount1 = 0;

                int recordsCount2 = 0;

                List<string> reports = new List<string>();
                // Both reports are generated in full before any merge attempt. Any exception from
                // them goes straight to the outer catch without retry.
                reports.Add(generateDailyDetailReport(paymentDate, officeId, context, ref recordsCount1, "D"));
                reports.Add(generateDailySummaryReport(fromDate, toDate, officeId, context, ref recordsCount2, "S"));

                recordsCount = recordsCount1 + recordsCount2;

                Boolean isFileNameValid = false;
                int retryCount = 0;
                // The merge is retried only when the error message contains "The process cannot
                // access the file", waiting two seconds each time. Because the test is retryCount
                // <= limit, a limit of 3 allows four retries, five attempts in all, about eight
                // seconds of waiting. Any other error is rethrown as a new Exception carrying only
                // the message, which the outer catch wraps again.
                while (!isFileNameValid)
                {
                    try
                    {
                        reportPath = AppUtil.margePdfFiles(reports, reportName, reportPath);
                        isFileNameValid = true;
                    }
                    catch (Exception exception)
                    {
                        if (exception.Message.Contains("The process cannot access the file") && retryCount <= UtilSettings.NoOfLoopAllowedForReportExport)
                        {
                            Thread.Sleep(2000);
                            isFileNameValid = false;
                            retryCount++;
                        }
                        else throw new Exception(exception.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch logs and wraps every failure, including those from the child
                // reports, which have already been logged and wrapped once.
                logger.fatal("Exception in PermitReport.generateDailyLedgerReport():" + ex);
                throw new Exception("Exception in PermitReport.generateDailyLedgerReport():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitReport.generateDailyLedgerReport()");
            return reportPath;
        }

        #endregion

    }
}
