/*
 * Builds permit report files with Crystal Reports and returns the path of each file written. The
 * certificate method reads the permit identified by the session context, plus its supplement,
 * client and address data. It fills one row of the annual permit table in a dataset typed by an
 * XSD schema, saves a PDF417 barcode image whose path goes into that row, exports through a
 * template named by the permit definition, then merges and counts the PDF. The escort-load and
 * monitoring-workflow methods run a filtered query and copy each result row into schema tables
 * with a header row and localized code-table text. They bind that one dataset to the report and
 * every subreport, then export to PDF or Excel based on the format flag. Each method logs and
 * rethrows failures as a wrapped exception, and disposes its ReportDocument in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using IDAutomation.PDF417ServerControl;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Builds the certificate PDF for the permit and supplement keyed by the session context
        /// and returns its full path. The incoming totalNoOfPages is only logged; on return it
        /// holds the page count of the merged file when that count can be read. When draft is true
        /// the permit number is replaced by "VOIDVOID", the current clock stands in for the issue
        /// time, the flag is passed to the barcode data, and the final file is protected.
        /// </summary>
        public String generateCertificateReport(SessionContext context, ref int totalNoOfPages, bool isOriginal, bool draft, string ElecDevType, string faxNbr)
        {

            logger.debug("Entering in PermitReport.generateCertificateReport()");
            int accountNbr = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short permitYear = context.PermitCcYy;
            short permitMonth = context.PermitMm;
            short supplementNbr = context.getSupplementNbr();
            int supplementSeqNbr = context.PermitSupSeqNo;
            string permitNbr = context.PermitNo;
            int permitSeqNbr = context.PermitSeqNbr;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            // This map holds only the caller's page count and is used just to enrich the fatal log
            // message in the catch block.
            paraMap.Add("totalNoOfPages", totalNoOfPages);

            string fileNameforMainReport = "";
            // Created outside the try so the finally block can dispose it even when a lookup or
            // the export fails.
            ReportDocument objRptDoc = new ReportDocument();

            
            try
            {

                DataSet reportCertificate = new DataSet();
                // The dataset takes its tables and columns from this schema, so every column name
                // written below must exist in the XSD for the matching table.
                reportCertificate.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));

                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);
                ODPermitDto permitDto = null;
                // Starts from the permit record keyed by account, permit code, year, supplement
                // sequence and month from the context.
                permitDto = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(),
                    context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                ODSupplementDto supplementDto = null;
                supplementDto = odSupplementService.getSupplement(accountNbr, permitCode, permitYear, supplementSeqNbr, supplementNbr, permitMonth);
                   
                // When the supplement being printed is not the one on the current permit record,
                // the permit fields are rebuilt from the history record for that supplement
                // number. The dates, issuer and fee text then belong to that supplement rather
                // than to the latest one.
                if (supplementDto.SuppNbr != permitDto.SuppNbr)
                {
                    ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(supplementDto.AccountNbr, supplementDto.PermitCode,
                        supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
                    permitDto = odowServiceLocator.getPermitService().convertToPermitDto(permitHistDto);
                }
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                List<McsPermitAddrDto> lPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());

                McsPermitAddrDto mcsPermitAddrDto = null;
                // Find returns the first address whose trimmed type indicator is "P", or null when
                // none matches; in that case the three mailing address columns are left unset.
                mcsPermitAddrDto = lPermitAddrDtos.Find(delegate(McsPermitAddrDto va) { return va.AddrTypeInd.Trim() == "P"; });
                

                DataTable RepAnnualPermit = reportCertificate.Tables[PermitCRTables.AnnualPermit];
                DataRow repAnnualPermitRow = RepAnnualPermit.NewRow();
                
                // A draft never shows the real permit number; the fixed text "VOIDVOID" is printed
                // instead.
                if (!draft)
                { repAnnualPermitRow["PermitNo"] = supplementDto.PermitNbr; }
                else { repAnnualPermitRow["PermitNo"] = "VOIDVOID"; }


                DataTable reportAnnualPermitDetailsHeader = reportCertificate.Tables[PermitCRTables.HeaderDetails];
                DataRow reportAnnualPermitDetailsHeaderRow = reportAnnualPermitDetailsHeader.NewRow();
                
                if (supplementDto != null)
                {
                    // The printing office is the permit's service location when it is not blank,
                    // otherwise the supplement's office id; its location id becomes the first half
                    // of IssuedBy.
                    String printingOffice = StringUtil.isNotBlank(permitDto.SrvcLocation) ? StringUtil.trimToEmpty(permitDto.SrvcLocation) : supplementDto.OfficeId;
                    CdLocationDto cdLocationDto = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDto(printingOffice);

                    //issue to USERID
                    String issueTo = string.Empty;
                    // A supplement with queue id 0 submitted by a non-internal user is shown as
                    // issued to "AIP". Otherwise the issuer is the permit's IssueTo or, if that is
                    // blank, the supplement's last update user.
                    if (supplementDto.QueueId == 0 && !context.IsInternal)
                    {
                        issueTo = "AIP";
                    }
                    else
                    {
                        issueTo = StringUtil.isNotBlank(permitDto.IssueTo) ? StringUtil.trimToEmpty(permitDto.IssueTo) : supplementDto.LastUpdUserId;

                        // Only the first three characters are kept, so "ABCDEF" prints as "ABC"
                        // while a value of three characters or fewer is used whole.
                        issueTo = issueTo.Length > 3 ? issueTo.Substring(0, 3) : issueTo;
                    }

                    
                    // IssuedBy takes the form "<location id> / <issuer>".
                    repAnnualPermitRow["IssuedBy"] = cdLocationDto.LocId + " / " + issueTo;
                    
                }

                Decimal tmpIndividualFee = supplementDto.IndividualFee;
                // The individual fee is written with a dollar sign and exactly two decimals, so a
                // fee of 25 becomes "$25.00".
                repAnnualPermitRow[PermitCRFields.PermitFee] = "$" + tmpIndividualFee.ToString("0.00");
                
                // A real certificate shows the permit issue timestamp, while a draft shows today's
                // date and the current time. Both use the same short-month date pattern and the
                // 24-hour time pattern.
                if (!draft)
                {
                    repAnnualPermitRow[PermitCRFields.Date] = permitDto.PermitIssueTS.ToString("MMM dd yyyy");
                    repAnnualPermitRow[PermitCRFields.Time] = permitDto.PermitIssueTS.ToString("HH:mm:ss");
                }
                else
                {
                    repAnnualPermitRow[PermitCRFields.Date] = System.DateTime.Today.ToString("MMM dd yyyy");
                    repAnnualPermitRow[PermitCRFields.Time] = System.DateTime.Now.ToString("HH:mm:ss");
                }

                // The business name of the client found by account number is printed as the permit
                // holder.
                repAnnualPermitRow["IssuedTo"] = entClientDto.bussClient.BussName;
                
                //Set CVOR No. or NSC No. to permit certificate report
                setCVORNSCNo(entClientDto, repAnnualPermitRow);

                if (mcsPermitAddrDto != null)
                {
                    repAnnualPermitRow["MailingAddress1"] = mcsPermitAddrDto.AddrLine1;
                    repAnnualPermitRow["MailingAddress2"] = mcsPermitAddrDto.AddrLine2;
                    // The third address line joins city, jurisdiction name and country name with
                    // commas, then a line break, then the postal code converted for the
                    // jurisdiction, so the code prints on its own line.
                    repAnnualPermitRow["MailingAddress3"] = mcsPermitAddrDto.City + ", " + GenDaoFactory.getJurisdictionDao().getJurName(mcsPermitAddrDto.Jur) +
                    ", " + AppUtil.getCountryNameByCd(mcsPermitAddrDto.Country) + ",\n" + AppUtil.convertZipCode(mcsPermitAddrDto.Zip, mcsPermitAddrDto.Jur, "None");
                }

                // The effective and expiry dates are parsed from the permit and printed with the
                // full month name.
                repAnnualPermitRow[PermitCRFields.StartDate] = StringUtil.ConvertToDateTime(permitDto.getPermitEffDT()).ToString("MMMM dd, yyyy");

                repAnnualPermitRow[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permitDto.getPermitExpDT()).ToString("MMMM dd, yyyy");

                String annualPermitConditionsE;
                annualPermitConditionsE = "";
                // Both condition text columns are filled with empty strings.
                repAnnualPermitRow[PermitCRFields.AnnualPermitConE] = annualPermitConditionsE;
                repAnnualPermitRow[PermitCRFields.AnnualPermitConF] = "";

                repAnnualPermitRow["IsBilingual"] = permitDto.BilingualF;
                repAnnualPermitRow["AccountNbr"] = permitDto.AccountNbr;
                repAnnualPermitRow["ApplicationNo"] = supplementDto.ApplicationNbr;

                // PSecPaper is "Y" only when a definition row exists for this permit code,
                // property 104 and permit sequence, and its PropertyValue is "Y", and either the
                // supplement delivery type or the ElecDevType argument is "P". Every other
                // combination prints "N".
                CdPermitDefinitionDto cdPermitDefinationDto = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCode, 104, permitSeqNbr);
                if (cdPermitDefinationDto != null)
                {
                    if (cdPermitDefinationDto.PropertyValue == "Y") //Y
                    {
                        if (supplementDto.DeliveryType == "P" || ElecDevType == "P")
                        {
                            repAnnualPermitRow["PSecPaper"] = "Y";
                        }
                        else
                        {
                            repAnnualPermitRow["PSecPaper"] = "N";
                        }
                    }
                    else
                        repAnnualPermitRow["PSecPaper"] = "N";
                }
                else
                    repAnnualPermitRow["PSecPaper"] = "N";

                repAnnualPermitRow[PermitCRFields.SuppType] = supplementDto.SuppTypeInd;

                // Declare the PDF417Barcode and ImageFormat.
                PDF417Barcode pdfbc = new PDF417Barcode();
                // The barcode is rendered as a JPG at 150 resolution before its data is set and
                // the image is saved.
                pdfbc.ImageResolution = 150;
                pdfbc.ImageType = PDF417Barcode.ImageTypes.JPG;

                ImageFormat ifmt = new ImageFormat(Guid.NewGuid());
                Barcode barcode = new Barcode();
                String barcodeFolderPath = ODOWConstants.ReportFolderPath.Permit.AnnualPermitBarcodePath;
                // The barcode folder is created on demand so SaveImageAs has a target directory.
                if (!Directory.Exists(barcodeFolderPath))
                {
                    Directory.CreateDirectory(barcodeFolderPath);
                }
                // The barcode content is built from the session context and the draft flag.
                pdfbc.DataToEncode = barcode.getBarCode(context, draft);
                // The image name carries a timestamp and a unique suffix, so each certificate
                // writes its own barcode file.
                String barcodeFileName = "Barcode" + (DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")) + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                pdfbc.SaveImageAs(barcodeFolderPath + barcodeFileName, ifmt);
                // The row carries the saved image's full path rather than image bytes, so the file
                // must still exist when the report is exported below.
                repAnnualPermitRow["BarcodeImage2"] = barcodeFolderPath + barcodeFileName;

                int currentNoOfPages = 0;
                String pdfFilePath = ODOWConstants.ReportFolderPath.Permit.PrintPermitPdfPath;
                String reportPath;
                String reportName;

                // StartDate1 and EndDate1 both receive today's date.
                repAnnualPermitRow[PermitCRFields.StartDate1] = StringUtil.DateToString(System.DateTime.Now);
                repAnnualPermitRow[PermitCRFields.EndDate1] = StringUtil.DateToString(System.DateTime.Now);

                // Rows are added only after every column is set; the header details row is added
                // with no columns filled.
                RepAnnualPermit.Rows.Add(repAnnualPermitRow);
                reportAnnualPermitDetailsHeader.Rows.Add(reportAnnualPermitDetailsHeaderRow);

                reportName = "TwoTruck_Certificate_";

                // The template file name comes from the permit definition for this permit code and
                // sequence and is appended to the template directory.
                String ReportName = odowServiceLocator.getCdPermitDefinitionService().getReportNameFrmCdPermitDefDto(ODOWSettings.BaseJuris, permitCode, permitSeqNbr);
                reportPath = PermitServiceUtil.getReportTemplatePathForOO() + ReportName;

                // The output folder is created on demand so the export below has a target
                // directory.
                if (!Directory.Exists(pdfFilePath))
                {
                    Directory.CreateDirectory(pdfFilePath);
                }
                // Both branches name the file the same way: permit number when present, otherwise
                // application number, then a 24-hour timestamp, e.g. "12345_20240101_151522.pdf".
                // The HH format keeps morning and afternoon runs at the same clock time apart.
                String tmpDate = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, 
                    ODOWConstants.PermitSupplementType.REPLACEMENT, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                {
                    if (StringUtil.isBlank(supplementDto.PermitNbr))
                    {
                        reportName = supplementDto.ApplicationNbr.ToString() + "_" + tmpDate + ".pdf";
                    }
                    else
                    {
                        reportName = supplementDto.PermitNbr + "_" + tmpDate + ".pdf";
                    }
                }
                else
                {
                    if (StringUtil.isBlank(supplementDto.PermitNbr))
                    {
                        reportName = supplementDto.ApplicationNbr.ToString() + "_" + tmpDate + ".pdf";
                    }
                    else
                    {
                        reportName = supplementDto.PermitNbr + "_" + tmpDate + ".pdf";
                    }
                }

                fileNameforMainReport = pdfFilePath + reportName;
                // The template must be loaded before SetDataSource, and the data source must be
                // set before the export writes the single-report PDF to disk.
                objRptDoc.Load(reportPath);
                objRptDoc.SetDataSource(reportCertificate);
                AppUtil.reportExportToDisk(objRptDoc, fileNameforMainReport, ExportFormatType.NoFormat);

                // The merged file's path replaces the exported one, so the page count, the draft
                // protection and the return value all refer to the merged PDF.
                fileNameforMainReport = mergePdfFiles(fileNameforMainReport, reportName, context, string.Empty, supplementDto, entClientDto, ElecDevType, faxNbr, ref appErrors, 0);

                // A result of -1 means the page count could not be read; the caller's
                // totalNoOfPages is then left as passed in.
                currentNoOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(fileNameforMainReport);
                if (currentNoOfPages != -1)
                {
                    totalNoOfPages = currentNoOfPages;
                }

                // Protection is applied after merging so it covers the file actually returned.
                if (draft)
                {
                    AppUtil.protectPdfFile(fileNameforMainReport);
                }
            }
            catch (Exception ae)
            {
                // The log entry includes a dump of the session context and the parameter map. The
                // rethrown BusinessException keeps the original exception as its inner exception.
                logger.fatal("Exception in PermitReport.generateCertificateReport() -Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.GiveStringOfParas(paraMap) + "]" + ae.Message, ae);
                throw new BusinessException("Exception at PermitReport.generateCertificateReport() : " + ae.Message, ae);
            }
            finally
            {
                // Disposal runs on both success and failure, releasing the report engine resources
                // held by the document.
                AppUtil.reportDispose(objRptDoc);
            }
            logger.debug("Ending in PermitReport.generateCertificateReport()");
            return fileNameforMainReport;
        }

        /// <summary>
        /// Writes the escorted-loads-by-type report for the given travel date range and filters,
        /// and returns the file path. formattype "D" exports PDF and "X" exports Excel; any other
        /// value leaves the extension empty and skips the export. appErrors receives a message when
        /// the query finds no rows.
        /// </summary>
        public string generateEscortypeReport(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType, string formattype, AppErrors appErrors)
        {
            logger.debug("Entering PermitReport.generateEscortypeReport()");
            // The session context supplies the user id for the file name and the language
            // preference for the localized columns.
            SessionContext context = ODOWSettings.SessionContext;
            string path = ODOWConstants.ReportFolderPath.Permit.EscortTypeReportPath;

            string reportExt = "";
            if (formattype == "D")
            {
                reportExt = GenUtil.Util.Constants.CredentialFileSuffix.PDF;
            }
            else if (formattype == "X")
            {
                reportExt = GenUtil.Util.Constants.CredentialFileSuffix.XLS;
            }
            // The base name carries a timestamp down to the second, for example
            // "ESCORTED_LOADS_BY_TYPE" followed by day.month.year.hour.minute.second.
            string reportPath = path + "ESCORTED_LOADS_BY_TYPE" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            //Get the filename
            reportPath = AppUtil.getReportFileName(reportPath, reportExt, (System.Web.HttpContext.Current == null) ? "" :
                context.UserId.ToUpper().Trim());

            DataSet reportCertificate = new DataSet();
            reportCertificate.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
            ReportDocument objRptDoc = new ReportDocument();
            try
            {

                // The DAO applies all filters; only the first table of the returned dataset is
                // read.
                DataSet dataSet = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getDataforEscortType(fromTravelDate, toTravelDate, legalName, origin, destination, escortType);
                
                DataTable RepEscortDetails = reportCertificate.Tables[PermitCRTables.EscortLoadType];
                DataTable reportInfo = reportCertificate.Tables["ReportInfo"];

                DataRow reportInfoRow = reportInfo.NewRow();

                // A single ReportInfo row carries the three configured header texts that the
                // report shows.
                reportInfoRow["Header1"] = ODOWSettings.Header3;
                reportInfoRow["Header2"] = ODOWSettings.ReportSubHeader;
                reportInfoRow["Header3"] = ODOWSettings.ReportSubMostHeader;

                reportInfo.Rows.Add(reportInfoRow);

                DataRow RepEscortDetailsRow = null;

                // With no matching rows, one blank detail row is added and message GEN4032 is
                // recorded in appErrors. The loop below then does nothing and the report still
                // exports.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    RepEscortDetailsRow = RepEscortDetails.NewRow();
                    RepEscortDetails.Rows.Add(RepEscortDetailsRow);
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032").getMessage());
                }

                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    // Each weight column is converted to 0 when its text is empty, which also
                    // covers database nulls, whose ToString is empty.
                    Decimal NWt = row["NTotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(row["NTotalWeight"]);
                    Decimal RWt = row["RTotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(row["RTotalWeight"]);
                    Decimal EWt = row["ETotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(row["ETotalWeight"]);
                    Decimal NAGWVR = row["NAGWVR"].ToString() == ""? 0: Convert.ToDecimal(row["NAGWVR"]);
                    Decimal RAGWVR = row["RAGWVR"].ToString() == "" ? 0 : Convert.ToDecimal(row["RAGWVR"]);
                    Decimal EAGWVR = row["EAGWVR"].ToString() == "" ? 0 : Convert.ToDecimal(row["EAGWVR"]);

                    RepEscortDetailsRow = RepEscortDetails.NewRow();
                    RepEscortDetailsRow["Account No."] = row["AccountNbr"].ToString();
                    RepEscortDetailsRow["Legal Name"] = row["LegalName"];
                    RepEscortDetailsRow["Origin"] = row["Origin"];
                    RepEscortDetailsRow["Destination"] = row["Destination"];
                    RepEscortDetailsRow["Travel Distance"] = row["TravelDistance"].ToString();
                    RepEscortDetailsRow["Travel Date Range"] = row["TravelDateRange"];
                    RepEscortDetailsRow["Overall Width"] = row["OverallWidth"].ToString();
                    RepEscortDetailsRow["Overall Length"] = row["OverallLength"].ToString();
                    RepEscortDetailsRow["Overall Height"] = row["OverallHeight"].ToString();
                    // The larger of the three values is printed, but N wins only when strictly
                    // greater than both others; otherwise the larger of R and E is used, with E
                    // taking ties. For N=10, R=10, E=5, N is not greater than R, so R's "10" is
                    // printed. The AGWVR column below follows the same rule.
                    RepEscortDetailsRow["Total Weight"] = NWt > RWt && NWt > EWt ? NWt.ToString() : RWt > EWt ? RWt.ToString() : EWt.ToString();
                    RepEscortDetailsRow["AGWVR"] = NAGWVR > RAGWVR && NAGWVR > EAGWVR ? NAGWVR.ToString() : RAGWVR > EAGWVR ? RAGWVR.ToString() : EAGWVR.ToString();


                    // The escort category description comes from the ESCRTTYP code table, and the
                    // permit name from the permit type keyed by the row's permit code and
                    // sequence.
                    CodeTableDto codetableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("ESCRTTYP", row["EscortCategery"].ToString());
                    CdPermitTypesDto cp = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDto(ODOWSettings.BaseJuris, row["PERMIT_CD"].ToString(), Convert.ToInt32(row["PermitSeqNo"]));
                    
                    // English users get the English description and permit name; any other
                    // language preference gets the French fields.
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, GenUtil.Util.Constants.LanguagePreferences.ENGLISH))
                    {
                        RepEscortDetailsRow["Escort Categery"] = codetableDto.TableE;
                        RepEscortDetailsRow["PermitType"] = cp.PermitName;
                    }
                    else
                    {
                        RepEscortDetailsRow["Escort Categery"] = codetableDto.TableF;
                        RepEscortDetailsRow["PermitType"] = cp.PermitNameFr;
                    }
                    RepEscortDetails.Rows.Add(RepEscortDetailsRow);

                }
                objRptDoc.Load(ODOWConstants.Urls.CrystalReports.EscortLoadTypesReprotPath);


                // Each subreport is bound to the same dataset as the main report, so all of them
                // read the ReportInfo and detail tables filled above.
                foreach (ReportDocument SubRP in objRptDoc.Subreports)
                {
                    SubRP.SetDataSource(reportCertificate);
                }

                objRptDoc.SetDataSource(reportCertificate);

                // The export format follows the same "D"/"X" choice that set the file extension.
                if (formattype == "D")
                {
                    objRptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, reportPath);
                }
                else if (formattype == "X")
                {
                    objRptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, reportPath);
                }
                
            }
            catch (Exception ae)
            {
                // The failure is logged with the full exception text and rethrown as a plain
                // Exception wrapping the original.
                logger.fatal("Exception in PermitReport.generateEscortypeReport():" + ae);
                throw new System.Exception("Exception in PermitReport.generateEscortypeReport():" + ae.Message, ae);


            }
            finally
            {
                AppUtil.reportDispose(objRptDoc);
            }
            logger.debug("Exiting PermitReport.generateEscortypeReport()");
            return reportPath;

        }

        /// <summary>
        /// Writes either the permit issuance summary ("PIS") or the application workflow queue
        /// details ("PWD") report for the given filters and returns the file path. Each input row
        /// becomes one Workflow row, and one Searchcriteria row echoes the filters together with
        /// the average elapsed time. formattype selects PDF ("D") or Excel ("X") as in the escort
        /// report.
        /// </summary>
        public string generateMonitoringWorkflowReport(DateTime issueFrmDate, DateTime issueToDate, DateTime lastUpdDate, string srvcLocId, string srvcLocIdItem, string permitType, string permitTypeItem, string assignedWorkgroup, string assignedUser, string formattype, string reportType, AppErrors appErrors)
        {
            
            logger.debug("Entering PermitReport.generateMonitoringWorkflowReport()");
            SessionContext context = ODOWSettings.SessionContext;

            string path = string.Empty;
            string file = string.Empty;
            string reportDocPath = string.Empty;
            string reportExt = "";
            if (formattype == "D")
            {
                reportExt = GenUtil.Util.Constants.CredentialFileSuffix.PDF;
            }
            else if (formattype == "X")
            {
                reportExt = GenUtil.Util.Constants.CredentialFileSuffix.XLS;
            }

            // reportType picks the file stem, output folder and template together; any other value
            // leaves all three empty.
            if (StringUtil.equalsIgnoreCase(reportType, "PIS"))
            {
                file = "PERMIT_ISSUANCE_SUMMARY";
                path = ODOWConstants.ReportFolderPath.Permit.PermitIssuanceSummaryReportPath;
                reportDocPath = ODOWConstants.Urls.CrystalReports.PermitIssuanceSummaryReprotPath;
            }
            else if (StringUtil.equalsIgnoreCase(reportType, "PWD"))
            {
                path = ODOWConstants.ReportFolderPath.Permit.PermitApplicationWorkflowQueueReportPath;
                file = "PERMIT_APPLICATION_WORKFLOW_QUEUE_DETAILS";
                reportDocPath = ODOWConstants.Urls.CrystalReports.PermitApplicationWorkflowQueueReprotPath;
            }
            
            // The name carries a timestamp down to the second after the chosen stem and an
            // underscore.
            String reportPath = path + file + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            //Get the filename
            reportPath = AppUtil.getReportFileName(reportPath, reportExt, (System.Web.HttpContext.Current == null) ? "" :
                context.UserId.ToUpper().Trim());

            DataSet reportCertificate = new DataSet();
            reportCertificate.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
            ReportDocument objRptDoc = new ReportDocument();
            try
            {
                bool advPermit = false;
                // The service receives the filters and the report type and fills advPermit through
                // an out parameter.
                DataSet dataSet = odowServiceLocator.getODSupplementService().getDataforMonitoringWorkflow(issueFrmDate, issueToDate, lastUpdDate, srvcLocId, permitType, assignedWorkgroup, assignedUser, out advPermit, reportType);
 
                DataTable searchCriteria = reportCertificate.Tables["Searchcriteria"];
                DataTable reportWorkflow = reportCertificate.Tables["Workflow"];
                DataTable reportInfo = reportCertificate.Tables["ReportInfo"];

                DataRow reportInfoRow = reportInfo.NewRow();

                reportInfoRow["Header1"] = ODOWSettings.Header3;
                reportInfoRow["Header2"] = ODOWSettings.ReportSubHeader;
                reportInfoRow["Header3"] = ODOWSettings.ReportSubMostHeader;

                reportInfo.Rows.Add(reportInfoRow);

                int cntTotal = 0;
                // Unlike the escort report, no blank row is added when there are no results; only
                // message GEN4032 is recorded.
                if (dataSet.Tables[0].Rows.Count == 0) appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032").getMessage());
                
                DataRow row;
                TimeSpan appElapsedTime, elapsedTimeTotal;

                // This total gathers every row's elapsed time for the average written into the
                // search criteria.
                elapsedTimeTotal = new TimeSpan();
                
                foreach (DataRow row1 in dataSet.Tables[0].Rows)
                {
                    row = reportWorkflow.NewRow();
                    
                    row["Account No."] = row1["ACCOUNT_NBR"].ToString();
                    row["Application No."] = row1["APPLICATION_NBR"];
                    row["Legal Name"] = row1["BUS_NAME"];
                    row["Permit Type"] = row1["PERMIT_NAME"];


                    // The transaction type text comes from the PMTTRNS code table and the
                    // submitter type from USERTYPE, both keyed by the row's codes.
                    CodeTableDto codeTableDtoT = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", row1["SUP_TYPE_IND"].ToString());
                    CodeTableDto codeTableDtoU = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("USERTYPE", row1["USER_TYPE"].ToString());

                    // Here only the preference "F" selects French text; every other preference
                    // falls back to English.
                    if (context.UserLanguagePref.Equals("F"))
                    {
                        row["Transaction Type"] = codeTableDtoT.TableF;
                        // A missing user type description gives an empty string.
                        row["Submitted By [Internal/Web]"] = codeTableDtoU != null ? codeTableDtoU.TableF : string.Empty;
                    }
                    else
                    {
                        row["Transaction Type"] = codeTableDtoT.TableE;
                        row["Submitted By [Internal/Web]"] = codeTableDtoU != null ? codeTableDtoU.TableE : string.Empty;
                    }

                    row["Application Entered By"] = row1["CREATE_USERID"];

                    // The entry timestamp is filled only when CREATE_TS is non-empty.
                    if (!StringUtil.isEmpty(row1["CREATE_TS"].ToString()))
                    {
                        row["Application Entered TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row1["CREATE_TS"]));
                    }

                    // The workgroup columns are filled only for the "PWD" report; a blank assigned
                    // user is shown as " - ".
                    if (StringUtil.equalsIgnoreCase(reportType, "PWD"))
                    {
                        row["Assigned Workgroup"] = row1["ASSIGN_TO_GROUP"];
                        if (StringUtil.isNotBlank(row1["ASSIGN_TO_USER"].ToString()))
                        {
                            row["Assigned User"] = row1["ASSIGN_TO_USER"];
                        }
                        else
                        {
                            row["Assigned User"] = " - ";
                        }

                        row["Workgroup Entry TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row1["WORKGROUP_ENTRY"]));
                        row["Workgroup Exit TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row1["WORKGROUP_EXIT"]));
                    }

                    row["Permit Issued By"] = row1["LAST_UPD_USERID"];

                    // The elapsed time is reset to zero for each row, so a row without an issue
                    // timestamp adds nothing to the total but still counts toward the average.
                    appElapsedTime = new TimeSpan();
                    if (!StringUtil.isEmpty(row1["PERMIT_ISSUE_TS"].ToString()))
                    {
                        row["Permit Issued TS"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row1["PERMIT_ISSUE_TS"]));

                        // Elapsed time is the issue timestamp minus the creation timestamp,
                        // formatted in hours.
                        appElapsedTime = StringUtil.ConvertToDateTime(row1["PERMIT_ISSUE_TS"]).Subtract(StringUtil.ConvertToDateTime(row1["CREATE_TS"]));
                        row["Elapsed Time"] = StringUtil.ConvertToHours(appElapsedTime);
                    }

                    if (!StringUtil.isEmpty(row1["CREATE_TS"].ToString()))
                    {
                        row["Submission Date"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row1["CREATE_TS"]));
                    }
                    else
                    {
                        row["Submission Date"] = "";
                    }

                    // These columns, fee amount and permit number among them, are filled only for
                    // the "PIS" report.
                    if (StringUtil.equalsIgnoreCase(reportType, "PIS"))
                    {
                        row["PermitStatus"] = row1["PERMIT_STATUS"];
                        row["PermitNbr"] = row1["PERMIT_NBR"];

                        int accountNbr = Convert.ToInt32(row1["ACCOUNT_NBR"]);
                        String permitCode = row1["PERMIT_CD"].ToString();
                        short permitYear = Convert.ToInt16(row1["PERMIT_CCYY"]);
                        int seqNo = Convert.ToInt32(row1["SEQ_NBR"]);
                        int suppNbr = Convert.ToInt32(row1["SUP_NBR"]);
                        short permitMonth = Convert.ToInt16(row1["PERMIT_MM"]);
                        row["FeeAmount"] = row1["INDVIDUAL_FEE"];
                        row["Assigned User"] = !StringUtil.isEmpty(row1["PAYMENT_DT"].ToString());

                        // The history record is looked up by the row's account, permit code, year,
                        // sequence, month and supplement number.
                        ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(accountNbr,
                            permitCode, permitYear, seqNo, permitMonth, suppNbr);

                        // When a history record exists and the row has a next supplement type, the
                        // status, issue timestamp and elapsed time are taken from that record.
                        // This new elapsed time is the one added to the total.
                        if (permitHistDto != null && !StringUtil.isEmpty(row1["NEXT_SUP_TYPE_IND"].ToString()))
                        {
                            row["PermitStatus"] = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOPMTSTS", permitHistDto.PermitStatus);
                            row["Permit Issued TS"] = StringUtil.DateTimeToString(permitHistDto.PermitIssueTS);
                            
                            appElapsedTime = permitHistDto.PermitIssueTS.Subtract(StringUtil.ConvertToDateTime(row1["CREATE_TS"]));
                            row["Elapsed Time"] = StringUtil.ConvertToHours(appElapsedTime);
                        }
                        
                    }



                    reportWorkflow.Rows.Add(row);

                    elapsedTimeTotal = elapsedTimeTotal.Add(appElapsedTime);
                    cntTotal += 1;
                }

                // The average is the total ticks divided by the row count; with no rows it stays
                // zero. For example, three rows totalling 6 hours average 2 hours, and a 4-hour
                // row plus a row with no issue time average 2 hours.
                long elapsedTimeAvg = 0;
                if (cntTotal > 0)
                {
                    elapsedTimeAvg = elapsedTimeTotal.Ticks / cntTotal;
                }
                TimeSpan appElapsedTimeL = new TimeSpan(elapsedTimeAvg);


                DataRow rowc = searchCriteria.NewRow();
                
                rowc["AssignedUser"] = assignedUser;
                rowc["IssuedLocation"] = srvcLocIdItem;
                rowc["AssignedWorkgroup"] = assignedWorkgroup;
                // The permit type display text is printed only when a permit type code was given.
                if (StringUtil.isNotBlank(permitType))
                    rowc["PermitType"] = permitTypeItem;
                else
                    rowc["PermitType"] = string.Empty;
                // The issue date range and the last-updated date are written as date-only strings.
                rowc["IssuedFromDate"] = StringUtil.DateToString(issueFrmDate);
                rowc["IssuedTodate"] = StringUtil.DateToString(issueToDate);
                rowc["AvgElapsedTime"] = StringUtil.ConvertToHours(appElapsedTimeL);
                rowc["LastUpdatedDate"] = StringUtil.DateToString(lastUpdDate);

                searchCriteria.Rows.Add(rowc);


                objRptDoc.Load(reportDocPath);


                // Every subreport is bound to the same dataset before the main report, so they see
                // the Searchcriteria, Workflow and ReportInfo tables.
                foreach (ReportDocument SubRP in objRptDoc.Subreports)
                {
                    SubRP.SetDataSource(reportCertificate);
                }

                objRptDoc.SetDataSource(reportCertificate);

                // The export runs only for "D" or "X"; for any other format no file is written but
                // the path is still returned.
                if (formattype == "D")
                {
                    objRptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, reportPath);
                }
                else if (formattype == "X")
                {
                    objRptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, reportPath);
                }

            }
            catch (Exception ae)
            {
                // The failure is logged and rethrown as a plain Exception wrapping the original.
                logger.fatal("Exception in PermitReport.generateMonitoringWorkflowReport():" + ae);
                throw new System.Exception("Exception in PermitReport.generateMonitoringWorkflowReport():" + ae.Message, ae);


            }
            finally
            {
                // The report document is disposed whether the export succeeded or failed.
                AppUtil.reportDispose(objRptDoc);
            }
            logger.debug("Exiting PermitReport.generateMonitoringWorkflowReport()");
            return reportPath;
        }
    }
}
