/*
 * Builds four report PDFs: an audit selection summary, a credit card payment receipt, a
 * handwritten permit report and a permit renewal notice. Each method follows the same pattern: it
 * makes a time-stamped output path, ensures the folder exists, and loads an empty DataSet from the
 * shared EntCrystal.xsd schema. It then fills named tables from its inputs or from query services
 * and DAOs, and passes the DataSet to AppUtil.reportLoadAndExportToDisk. Every method sets the
 * shared IsPrintRequired flag from ElectronicDeliveryType and, when printing, writes a status text
 * into the shared message field. Each returns the generated path, and any exception is logged and
 * rethrown wrapped in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using ExportFormatType = Utility.Standard.Vo.ExportFormatType;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Builds the audit selection summary PDF from one row per selected account and returns its
        /// path. accountwiseDtos must hold at least one entry, because the first entry's weight is
        /// read as the divisor for every row. Only each key's account and fleet data is read; the
        /// criteria lists paired with the keys are not used here. The printer name is passed to the
        /// export call and also stored in elecDelDetails.
        /// </summary>
        public string getAuditSelSummaryReportFile(McsAuditSamplingDto mcsAuditSamplingDto, string userid, List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> accountwiseDtos, string pdforPrint, string printername, AppErrors appErrors)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelSummaryReportFile()");

            var genPath = string.Empty;
            var reportFilePath = string.Empty;
            bool isattchmentPathUpdated = false;

            try
            {
                reportFilePath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                // The file name carries the current time twice, once as MM-dd-yyyy-HH-mm-ss and
                // again as yyyyMMdd_HHmmssfff. The milliseconds keep calls made in the same second
                // from sharing a name. getReportFileName then adds the PDF suffix and the user id.
                genPath = reportFilePath + "AUDIT_SEL_SUMMARY_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                genPath = AppUtil.getReportFileName(genPath, Constants.CredentialFileSuffix.PDF, userid);
                // The first entry's weight is the reference value for the "Unweight" column. An
                // empty list throws here, and the catch block turns that into the wrapped
                // exception.
                decimal hivalue = Convert.ToDecimal(accountwiseDtos[0].Key.Weightage);
                if (!Directory.Exists(reportFilePath))
                {
                    Directory.CreateDirectory(reportFilePath);
                }
                System.Data.DataSet reportDataset = new System.Data.DataSet();
                // Loading only the schema gives empty tables named ReportInfo, AuditDetail,
                // CriteriaSelection and so on. The lookups below rely on these names; an unknown
                // name yields null and the following NewRow call throws.
                reportDataset.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                System.Data.DataTable reportInfoTable = reportDataset.Tables["ReportInfo"];
                System.Data.DataRow reportInforRow = null;
                reportInforRow = reportInfoTable.NewRow();
                string water = "";
                water = IrpSettings.WaterMarkTxt;
                reportInforRow["watermark"] = water;
                reportInfoTable.Rows.Add(reportInforRow);

                System.Data.DataTable auditDetailsTable = reportDataset.Tables["AuditDetail"];
                DataRow auditDetailsRow = auditDetailsTable.NewRow();
                auditDetailsRow["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
                auditDetailsRow["FromYear"] = mcsAuditSamplingDto.FromCcyy;
                auditDetailsRow["ToYear"] = mcsAuditSamplingDto.ToCcyy;
                // Quarter and fuel type are filled only for IFTA samplings. For other applications
                // those columns stay DBNull.
                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    auditDetailsRow["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
                    auditDetailsRow["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
                    auditDetailsRow["FuelType"] = mcsAuditSamplingDto.FuelType;
                }
                auditDetailsTable.Rows.Add(auditDetailsRow);

                // Each account becomes one CriteriaSelection row. The county and "From dt" columns
                // are filled only for the IFTA and IRP applications, and each branch uses its own
                // lookups.
                System.Data.DataTable dt = reportDataset.Tables["CriteriaSelection"];
                System.Data.DataRow dr = null;
                foreach (KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>> acdvcddtokvp in accountwiseDtos)
                {
                    decimal unweight = 0;
                    // Entries with zero or negative weight keep an Unweight of 0 and skip the
                    // division. Otherwise the value is the weight as a percentage of the first
                    // entry's weight, rounded to two places. For example, a reference weight of 40
                    // and a weight of 10 give 10 / 40 * 100 = 25.00, and a weight of 30 gives
                    // 75.00.
                    if (Convert.ToDecimal(acdvcddtokvp.Key.Weightage) > 0)
                        unweight = Math.Round((Convert.ToDecimal(acdvcddtokvp.Key.Weightage) / hivalue) * 100, 2);

                    dr = dt.NewRow();
                    dr["Account Number"] = acdvcddtokvp.Key.AccountNbr;
                    // The fleet number is zero-padded to three digits, so 7 prints as "007".
                    dr["Fleet Number"] = acdvcddtokvp.Key.FlNbr.ToString("000");
                    dr["weight"] = acdvcddtokvp.Key.Weightage;
                    dr["Unweight"] = unweight;
                    dr["Stratification"] = acdvcddtokvp.Key.SizeF;
                    if (mcsAuditSamplingDto.Application == "IFTA")
                    {
                        // For IFTA, the physical address lookup passes the "F" code with fleet
                        // number and expiry year converted to Int16. Convert.ToInt16 throws
                        // OverflowException for values outside the short range. When no address is
                        // found, the county column is empty.
                        AddressDto addDtoIFTA = _addressQueryService.getAddress(acdvcddtokvp.Key.AccountNbr, IFTAConstants.PhoenixAddressType.Physical, "F", Convert.ToInt16(acdvcddtokvp.Key.FlNbr), Convert.ToInt16(acdvcddtokvp.Key.FlExpCcyy));
                        dr["county"] = addDtoIFTA != null ? addDtoIFTA.CityDesc : string.Empty;
                        IfFleetDto IFTAFleetDto = _auditSelectionMiscellaneousDao.fetchIFTAFleetDto(acdvcddtokvp.Key.AccountNbr, Convert.ToInt16(acdvcddtokvp.Key.FlNbr), Convert.ToInt16(acdvcddtokvp.Key.FlExpCcyy));
                        if (IFTAFleetDto != null)
                        {
                            // "From dt" is set only when the IFTA fleet record exists; otherwise
                            // the column stays DBNull.
                            dr["From dt"] = StringUtil.DateToString(IFTAFleetDto.LiabilityDate);

                        }

                    }
                    if (mcsAuditSamplingDto.Application == "IRP")
                    {
                        FleetDto irpFleetDto = _auditSelectionMiscellaneousDao.fetchFleetDto(acdvcddtokvp.Key.AccountNbr, Convert.ToInt16(acdvcddtokvp.Key.FlNbr), Convert.ToInt16(acdvcddtokvp.Key.FlExpCcyy), Convert.ToInt16(acdvcddtokvp.Key.FltExpMonth));
                        string cntyName = string.Empty;
                        if (irpFleetDto != null)
                        {
                            // For IRP, the county name comes from the fleet's service location
                            // code, converted to an int, and "From dt" from the fleet effective
                            // date. Without a fleet record, the county is an empty string and
                            // "From dt" stays DBNull.
                            cntyName = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(irpFleetDto.SrvcLocation));
                            dr["From dt"] = StringUtil.DateToString(irpFleetDto.FltEffDate);
                        }
                        dr["county"] = cntyName;
                    }
                    dt.Rows.Add(dr);
                }

                // "P" as the delivery type means print. The flag is kept in a shared field and
                // also passed into the export call, which receives the printer name as its last
                // argument.
                IsPrintRequired = ElectronicDeliveryType == "P";
                isattchmentPathUpdated = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_summary, reportDataset, string.Empty, string.Empty, genPath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);
                elecDelDetails = printername;
                // Status handling applies only when printing. If a printer is named, the message
                // field gets the success text (GEN1238) or the failure text (GEN1134) depending on
                // the export result. If no printer is named, IRPPAY67 is added to the caller's
                // appErrors, and the path is still returned.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(printername))
                    {
                        if (isattchmentPathUpdated)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelSummaryReportFile()" + exp.Message, exp);
                // The original exception is kept as InnerException, so callers see the wrapped
                // message together with the root cause.
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelSummaryReportFile() " + exp.Message, exp);
            }
            return genPath;
        }

        /// <summary>
        /// Builds a one-row payment receipt PDF from the web payment record and returns its path.
        /// The file name uses the payment's last-update user, and the export is sent to
        /// ElectronicDeliveryDetails as the printer. Of the other parameters, only cartID and
        /// appErrors are read here.
        /// </summary>
        public string generateCreditCardReport(MvWebPayDto mvWebPayDto, string officeId, int accountNo, string invoiceNo, int finTranId, int cartID, string outPutModelSelect, string printSelectedValue, AppErrors appErrors)
        {
            var genPath = string.Empty;
            var reportFilePath = string.Empty;
            bool isattchmentPathUpdated = false;

            try
            {
                reportFilePath = Constants.ReportFolderPath.Enterprise.CreditCardReport;
                // The time stamp uses dots and millisecond precision, such as
                // MM.dd.yyyy.HH.mm.ss.fff. This keeps names distinct for receipts generated in the
                // same second.
                genPath = reportFilePath + "CreditCardReport_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                genPath = AppUtil.getReportFileName(genPath, Constants.CredentialFileSuffix.PDF, mvWebPayDto.LastUpdUserid);
                if (!Directory.Exists(reportFilePath))
                {
                    Directory.CreateDirectory(reportFilePath);
                }
                System.Data.DataSet reportDataset = new System.Data.DataSet();
                reportDataset.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                System.Data.DataTable reportInfoTable = reportDataset.Tables["ReportInfo"];
                System.Data.DataRow reportInforRow = null;
                reportInforRow = reportInfoTable.NewRow();
                string watermark = "";
                watermark = IrpSettings.WaterMarkTxt;
                reportInforRow["watermark"] = watermark;
                reportInfoTable.Rows.Add(reportInforRow);

                // The receipt reuses the Payment_Receipt table, so its columns carry card data
                // under other names. PAY_TYPE_DESC holds the masked card number, Plate_NBR holds
                // the card expiry, Location holds the card type and InvoiceNo holds the
                // authorization value. AccountNo holds the configured merchant id rather than the
                // accountNo parameter.
                System.Data.DataTable paymentReceiptTable = reportDataset.Tables["Payment_Receipt"];
                DataRow paymentReceiptRow = paymentReceiptTable.NewRow();

                paymentReceiptRow["CartId"] = cartID;
                paymentReceiptRow["PaymentDateTime"] = mvWebPayDto.LastUpdTs;
                paymentReceiptRow["AccountNo"] = Constants.UtilSettings.TCMERCHANTID;
                // Twelve literal x characters are placed before the stored masked card number, so
                // only the stored part appears in clear.
                paymentReceiptRow["PAY_TYPE_DESC"] = "xxxxxxxxxxxx" + mvWebPayDto.CcMaskNbr;
                paymentReceiptRow["Plate_NBR"] = mvWebPayDto.CardExpMmCcYy;
                paymentReceiptRow["Location"] = mvWebPayDto.CardType;
                paymentReceiptRow["InvoiceNo"] = mvWebPayDto.Auth;
                // The amount is formatted through amtToString with true as its second argument
                // before it goes into the Totals column.
                paymentReceiptRow["Totals"] = StringUtil.amtToString(mvWebPayDto.PayAmt, true);
                paymentReceiptTable.Rows.Add(paymentReceiptRow);

                IsPrintRequired = ElectronicDeliveryType == "P";
                isattchmentPathUpdated = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CreditCard_Information, reportDataset, string.Empty, string.Empty, genPath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                // This follows the same print status rules as the audit report. The difference is
                // that the printer name comes from the shared ElectronicDeliveryDetails field and
                // the message names the summary daily receipt label.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isattchmentPathUpdated)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblSummaryDailyReceipt);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblSummaryDailyReceipt);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in EntGenerateReport.generateCreditCardReport():" + exp.Message, exp);
                throw new Exception("Error in EntGenerateReport.generateCreditCardReport():" + exp.Message, exp);
            }
            return genPath;
        }

        /// <summary>
        /// Builds the handwritten permit report for an issue date range, office and user, using one
        /// detail query and one totals query. TotalCount is a ref flag: it is set to 1 when any
        /// detail row exists and is otherwise left as the caller passed it. officeID must not be
        /// null, because it is trimmed without a check.
        /// </summary>
        public string generateHandWrittenPermitReport(SessionContext context, string userid, DateTime issuefromdate, DateTime issuetodate, string officeID, ref int TotalCount, bool isVendor)
        {
            logger.debug("Entering PermitSummaryReport.generateHandWrittenPermitReport()");
            string path1 = Constants.ReportFolderPath.Enterprise.HandwrittenPermitReport;
            // The path is built before the try block, so failures in the path helpers are not
            // wrapped by the catch below.
            string genPath = path1 + "PERMIT_HANDWRITTEN_REPORT" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.ffff");

            genPath = AppUtil.getReportFileName(genPath, Constants.CredentialFileSuffix.PDF, context.UserId);

            bool uploadResult = false;

            // This error collection is created locally. The IRPPAY67 error added to it further
            // down is not passed to the caller.
            AppErrors errors = new AppErrors();

            try
            {

                if (!Directory.Exists(path1))
                {
                    Directory.CreateDirectory(path1);
                }

                System.Data.DataSet reportMainDataset = new System.Data.DataSet();
                reportMainDataset.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                System.Data.DataTable reportInfoTable = reportMainDataset.Tables["ReportInfo"];
                System.Data.DataRow reportInfoRow = reportInfoTable.NewRow();

                string watermark = "";
                watermark = IrpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = watermark;

                // DateTime.MinValue marks a date that was not given. In that case the header's
                // FromDate or ToDate column stays DBNull instead of showing the minimum date.
                if (issuefromdate != DateTime.MinValue)
                    reportInfoRow["FromDate"] = StringUtil.DateToString(issuefromdate);
                if (issuetodate != DateTime.MinValue)
                    reportInfoRow["ToDate"] = StringUtil.DateToString(issuetodate);
                // An office id of "O" prints as the all-offices label, any other non-blank id
                // prints as given, and a blank id leaves the column empty. The raw officeID is
                // still passed to the queries unchanged.
                if (!officeID.Trim().Equals(string.Empty))
                    reportInfoRow["ServiceLocation"] = officeID.Trim().Equals("O") ? AppResources.txtAllOffice : officeID;
                reportInfoRow["UserId"] = userid;

                reportInfoTable.Rows.Add(reportInfoRow);

                // These adjustments run after the header is filled, so the header shows the dates
                // as passed in. The query receives the from-date with its time part dropped. The
                // to-date is moved to midnight of the next day; for example, 14:20 on day D
                // becomes 00:00 on day D+1. A missing to-date stays MinValue.
                issuefromdate = StringUtil.ConvertToDateTime(issuefromdate.Date);
                if (issuetodate != DateTime.MinValue)
                {
                    issuetodate = issuetodate.Date.AddDays(1);
                }

                // The same query is called twice with identical filters. The last argument selects
                // the result: "data" returns one row per permit here, and "total" returns per-type
                // counts and fees further down. Only Tables[0] of each result is read.
                System.Data.DataSet reportDataset = _PermitQueryService.getDataForHandWrittenPermitReport(issuefromdate, issuetodate, officeID, userid, isVendor, "data");

                System.Data.DataTable permitDataTable = reportMainDataset.Tables["Permit"];

                foreach (DataRow dr in reportDataset.Tables[0].Rows)
                {
                    TotalCount = 1;
                    DataRow permitRow = permitDataTable.NewRow();
                    // The type column combines the stored code with its full name from
                    // GetPermitFullName, both upper-cased, in the form "CODE - FULL NAME".
                    permitRow["Type"] = string.Format("{0} - {1}", Convert.ToString(dr["PERMIT_TYPE"]).ToUpper(), GetPermitFullName(Convert.ToString(dr["PERMIT_TYPE"])).ToUpper());
                    permitRow["PermitNo"] = dr["PERMIT_NBR"];
                    permitRow["UserId"] = dr["LAST_UPD_USERID"];
                    permitRow["PermitIssueDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(dr["PERMIT_ISSUE_TS"]));
                    permitRow["HandIssuedNbr"] = dr["HAND_ISSUED_NBR"];
                    permitRow["Fee"] = dr["ADM_FEE_M"];
                    permitDataTable.Rows.Add(permitRow);

                }
                // When no permits match, one blank row is added to the Permit table. The report
                // then still has a detail row instead of an empty table.
                if (reportDataset.Tables[0].Rows.Count <= 0)
                {
                    DataRow permitRow = permitDataTable.NewRow();
                    permitDataTable.Rows.Add(permitRow);

                }

                System.Data.DataSet reportTotalDataset = _PermitQueryService.getDataForHandWrittenPermitReport(issuefromdate, issuetodate, officeID, userid, isVendor, "total");

                System.Data.DataTable grandTotalTable = reportMainDataset.Tables["GrandTotals"];

                foreach (DataRow dr in reportTotalDataset.Tables[0].Rows)
                {
                    DataRow grandTotalRow = grandTotalTable.NewRow();
                    grandTotalRow["PermitType"] = string.Format("{0} - {1}", Convert.ToString(dr["PERMIT_TYPE"]).ToUpper(), GetPermitFullName(Convert.ToString(dr["PERMIT_TYPE"])).ToUpper());
                    grandTotalRow["PermitCount"] = dr["NOOFPERMIT"];
                    grandTotalRow["GrandTotal1"] = dr["FEES"];
                    grandTotalTable.Rows.Add(grandTotalRow);

                }
                // An empty totals result likewise gets one blank GrandTotals row.
                if (reportTotalDataset.Tables[0].Rows.Count <= 0)
                {
                    DataRow grandTotalRow = grandTotalTable.NewRow();
                    grandTotalTable.Rows.Add(grandTotalRow);
                }

                IsPrintRequired = ElectronicDeliveryType == "P";
                uploadResult = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.HandwrittenPermitReport, reportMainDataset, string.Empty, string.Empty, genPath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                // The print status rules are the same as above, with the message naming the
                // handwritten permit report subject.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (uploadResult)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblHandwrittenPermitReportEmailSubject);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblHandwrittenPermitReportEmailSubject);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception exp)
            {
                // The logger receives the exception's full string and no separate exception
                // argument, while the rethrown exception still wraps the original.
                logger.fatal("Exception in PermitSummaryReport.generateHandWrittenPermitReport():" + exp);
                throw new Exception("Exception in PermitSummaryReport.generateHandWrittenPermitReport():" + exp.Message, exp);
            }
            logger.debug("Exiting PermitSummaryReport.generateHandWrittenPermitReport()");
            return genPath;
        }

        /// <summary>
        /// Builds one renewal notice PDF for a client account (Can) covering every permit in
        /// PermitDetailsList, with one Permit row each. The list must not be empty, because the
        /// permit type and license year shown on the notice and used in file names come from its
        /// first item. Batch runs write into a per-day subfolder; other calls write into the
        /// renewal notice folder. The method also assigns context to the shared EntSessionContext
        /// field.
        /// </summary>
        public string generateRenewalNoticeBatchProcessHAPReport(SessionContext context, int RenewalYear, int Can, List<PermitDto> PermitDetailsList, bool IsBatchProcess, AppErrors errors)
        {


            int can = Can;
            var reportFilePath = string.Empty;

            // The time stamp is taken once and reused for both the PDF name and the address
            // barcode image name. Files written in the same call therefore share one stamp.
            string fileDateTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff");
            string PermitType = string.Empty;
            int LicenseYear = 0;
            bool uploadResult = false;

            string PMTOwnerName = string.Empty;
            string PMTMailingAddress1 = string.Empty;
            string PMTMailingAddress2 = string.Empty;
            string PMTContactName = string.Empty;
            string PMTCVOR = string.Empty;
            string PMTOwnAddrline1 = string.Empty;
            string PMTOwnAddrline2 = string.Empty;
            EntClientAddressDto entClientAddressDto = null;
            EntClientAddressDto entClientMailingAddressDto = null;



            EntSessionContext = context;
            // These reads come before the try block. An empty list throws an unwrapped
            // ArgumentOutOfRangeException instead of the wrapped exception.
            PermitType = PermitDetailsList[0].PermitType;
            LicenseYear = PermitDetailsList[0].PermitYear;
            string reportGenerationDateTime = DateTime.Now.ToString("MM-dd-yyyy");
            logger.debug("Entering EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport()");
            // Batch runs group output under a folder named for the day in MM-dd-yyyy form beneath
            // the batch folder. Single runs use the plain renewal notice folder. The path ends in
            // a backslash so the file name can be appended directly.
            if (IsBatchProcess)
            {
                reportFilePath = Constants.ReportFolderPath.Enterprise.PermitRenewalNoticeBatchProcessFiles + reportGenerationDateTime + "\\";
            }
            else
            {
                reportFilePath = Constants.ReportFolderPath.Enterprise.PermitRenewalNoticePath + "\\";
            }
            // The PDF name is built as Permit_Renewal_Notice_<type>_<can>_<stamp>, and
            // getReportFileName then adds the suffix and the user id.
            string genPath = reportFilePath + "Permit_Renewal_Notice_" + PermitType + "_" + can.ToString() + "_" + fileDateTime;
            genPath = AppUtil.getReportFileName(genPath, Constants.CredentialFileSuffix.PDF, context.getUserId());


            try
            {
                if (!Directory.Exists(reportFilePath))
                {
                    Directory.CreateDirectory(reportFilePath);
                }
                System.Data.DataSet reportDataSet = new DataSet();
                reportDataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                // The client record and its business client are dereferenced without null checks.
                // An unknown account therefore throws here, and the catch wraps it.
                EntClientDto entClient = _entClientQueryService.getEntDetalsByCAN(can);
                PMTOwnerName = entClient.bussClient.BussName;
                System.Data.DataTable reportInfoTable = reportDataSet.Tables["ReportInfo"];
                System.Data.DataRow reportInforRow = null;
                reportInforRow = reportInfoTable.NewRow();
                string watermark = "";
                watermark = IrpSettings.WaterMarkTxt;
                reportInforRow["watermark"] = watermark;

                List<EntClientAddressDto> EntClientAddressDtoList = _entClientDao.getAddrByCAN(can);

                if (EntClientAddressDtoList != null && EntClientAddressDtoList.Count > 0)
                {

                    // Addresses are split by type, compared case-insensitively: "P" is the
                    // physical address and "M" is the mailing address. If several addresses share
                    // a type, the first one in the list is used.
                    entClientAddressDto = EntClientAddressDtoList.Where(x => StringUtil.equalsIgnoreCase(x.addrType, "P")).Select(x => x).FirstOrDefault();
                    if (entClientAddressDto != null)
                    {
                        PMTOwnAddrline1 = entClientAddressDto.addrlineOne;
                        PMTOwnAddrline2 = entClientAddressDto.city.Trim() + " " + entClientAddressDto.juris.Trim() + "  " + AppUtil.convertZipCode(entClientAddressDto.zip, entClientAddressDto.juris.Trim());

                    }

                    entClientMailingAddressDto = EntClientAddressDtoList.Where(x => StringUtil.equalsIgnoreCase(x.addrType, "M")).Select(x => x).FirstOrDefault();

                    if (entClientMailingAddressDto != null)
                    {
                        PMTMailingAddress1 = entClientMailingAddressDto.addrlineOne;
                        PMTMailingAddress2 = entClientMailingAddressDto.city.Trim() + "  " + entClientMailingAddressDto.juris.Trim() + "  " + AppUtil.convertZipCode(entClientMailingAddressDto.zip, entClientMailingAddressDto.juris.Trim());
                        PMTCVOR = entClientMailingAddressDto.country.Trim();
                        PMTContactName = entClientMailingAddressDto.AttnTo;

                    }
                    else if (entClientAddressDto != null)
                    {
                        PMTMailingAddress1 = entClientAddressDto.addrlineOne;
                        PMTMailingAddress2 = entClientAddressDto.city.Trim() + "  " + entClientAddressDto.juris.Trim() + "  " + AppUtil.convertZipCode(entClientAddressDto.zip, entClientAddressDto.juris.Trim());
                        PMTCVOR = entClientAddressDto.country.Trim();
                        PMTContactName = entClientAddressDto.AttnTo;

                    }
                }

                // Barcode images always go to the AddressBarcode folder under the renewal notice
                // path, even for batch runs. Their names are built from account, permit type,
                // license year and the shared stamp.
                string AddressBarcodeLocation = Constants.ReportFolderPath.Enterprise.PermitRenewalNoticePath + "AddressBarcode\\";
                string fileName = "AddressBarcode_" + can.ToString() + "." + PermitType + "." + LicenseYear.ToString() + "." + fileDateTime + ".jpg";
                // The barcode is generated from the jurisdiction and zip of the mailing address
                // when there is one, otherwise from the physical address. With no address at all,
                // the image column stays DBNull.
                if (entClientMailingAddressDto != null)
                {
                    reportInforRow["AddressBarcodeImage"] = AppUtil.generateAddressBarcode(entClientMailingAddressDto.juris, entClientMailingAddressDto.zip, AddressBarcodeLocation, fileName);
                }
                else if (entClientAddressDto != null)
                {
                    reportInforRow["AddressBarcodeImage"] = AppUtil.generateAddressBarcode(entClientAddressDto.juris, entClientAddressDto.zip, AddressBarcodeLocation, fileName);
                }
                reportInfoTable.Rows.Add(reportInforRow);

                // PermitInfo holds the mailing block of the notice: the owner name, DBA name,
                // contact and mailing lines.
                System.Data.DataTable permitInfoTable = reportDataSet.Tables["PermitInfo"];
                System.Data.DataRow permitInfoRow = null;
                permitInfoRow = permitInfoTable.NewRow();
                permitInfoRow["PMTAccountNo"] = can;
                permitInfoRow["PMTOwnerName"] = PMTOwnerName;
                permitInfoRow["PMTName1"] = entClient.bussClient.dbaName;
                permitInfoRow["PMTName2"] = PMTContactName;
                permitInfoRow["PMTMailingAddress1"] = PMTMailingAddress1;
                permitInfoRow["PMTMailingAddress2"] = PMTMailingAddress2;
                permitInfoRow["PMTCVOR"] = PMTCVOR;
                permitInfoTable.Rows.Add(permitInfoRow);

                System.Data.DataTable permitOwnerAddrTable = reportDataSet.Tables["PermitOwnerAddr"];

                // PermitOwnerAddr repeats the account and names and adds the physical lines and
                // contact details. Both phone columns get the same business phone plus extension.
                System.Data.DataRow permitInfoOwnerAddrRow = permitOwnerAddrTable.NewRow();
                permitInfoOwnerAddrRow["PMTOwnAccountNo"] = can;
                permitInfoOwnerAddrRow["PMTOwnAddrline1"] = PMTOwnAddrline1;
                permitInfoOwnerAddrRow["PMTOwnAddrline2"] = PMTOwnAddrline2;
                permitInfoOwnerAddrRow["PMTOwnRegName"] = PMTOwnerName;
                permitInfoOwnerAddrRow["PMTOwnDBAName"] = entClient.bussClient.dbaName;
                permitInfoOwnerAddrRow["PMTOwnBusinessPhone"] = AppUtil.convertPhoneNo2(entClient.bussClient.busPhone) + " " + entClient.bussClient.busPhoneExt;
                permitInfoOwnerAddrRow["PMTOwnMailingAddr1"] = PMTMailingAddress1;
                permitInfoOwnerAddrRow["PMTOwnMailingAddr2"] = PMTMailingAddress2;
                permitInfoOwnerAddrRow["PMTOwnContactName"] = entClient.getBussClient().contactName;
                permitInfoOwnerAddrRow["PMTOwnPhoneNumber"] = AppUtil.convertPhoneNo2(entClient.bussClient.busPhone) + " " + entClient.bussClient.busPhoneExt;
                permitInfoOwnerAddrRow["PMTOwnFaxNo"] = AppUtil.convertPhoneNo2(entClient.bussClient.busFax);
                permitInfoOwnerAddrRow["PMTOwnCellNo"] = AppUtil.convertPhoneNo2(entClient.bussClient.cellNo);
                // The PMTOwnName2 column holds the cell carrier's description. It comes from the
                // CELLPRVDR code table in the user's preferred language.
                permitInfoOwnerAddrRow["PMTOwnName2"] = _CodeTableQueryService.getCodeTableDesc("CELLPRVDR", entClient.bussClient.CellPhoneCarrier, context.UserLanguagePref);
                permitInfoOwnerAddrRow["PMTOwnEmail"] = entClient.bussClient.emailId;
                permitInfoOwnerAddrRow["PMTOwnTin"] = entClient.tin;
                permitInfoOwnerAddrRow["PMTOwnUsDot"] = entClient.usdotNo;
                permitInfoOwnerAddrRow["PMTOwnLicenseYear"] = LicenseYear;
                permitOwnerAddrTable.Rows.Add(permitInfoOwnerAddrRow);

                System.Data.DataTable permitTable = reportDataSet.Tables["Permit"];

                permitTable = reportDataSet.Tables["Permit"];
                foreach (PermitDto permitDto in PermitDetailsList)
                {
                    // Fleet expiry year, fleet number and supplement number are converted through
                    // their string forms to short. These three keys and the permit's own account
                    // locate its vehicle supplement records.
                    short expYear = StringUtil.ConvertToShort(Convert.ToString(permitDto.FleetExpCcyy));
                    short fleetNo = StringUtil.ConvertToShort(Convert.ToString(permitDto.FleetNbr));
                    short supplementNo = StringUtil.ConvertToShort(Convert.ToString(permitDto.SupNo));

                    // Only the first vehicle record is used for the unit, plate and VIN columns,
                    // so each permit must match at least one record. An empty result throws inside
                    // the catch and is wrapped.
                    List<McsPmtVehSupDto> mcsPmtVehSupDtoList = _McsPmtVehSupDao.getMcsPmtVehSupDtoListByVin(permitDto.Can, expYear, fleetNo, supplementNo, string.Empty);

                    System.Data.DataRow permitRow = permitTable.NewRow();
                    // The row's account column uses the Can parameter, while the vehicle lookup
                    // above uses the permit's own Can value.
                    permitRow["AccountNo"] = can;
                    permitRow["PermitNo"] = permitDto.PermitNbr;
                    permitRow["EPANumber"] = Convert.ToString(permitDto.EpaNbr);
                    permitRow["PMTUnitNo"] = mcsPmtVehSupDtoList[0].UnitNbr;
                    permitRow["Licence"] = mcsPmtVehSupDtoList[0].PlateNbr;
                    permitRow["PMTVIN"] = mcsPmtVehSupDtoList[0].VinId;
                    permitRow["PermitExpDate"] = StringUtil.DateToString(permitDto.PermitExpDate);
                    permitTable.Rows.Add(permitRow);

                }


                IsPrintRequired = ElectronicDeliveryType == "P";
                uploadResult = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.EntRenewalNoticeHAPReport, reportDataSet, string.Empty, string.Empty, genPath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                // The print status rules are the same as in the other reports, with the message
                // naming the renewal notice. Here the IRPPAY67 error goes to the errors collection
                // the caller passed in.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (uploadResult)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblRenewalNotice);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblRenewalNotice);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }

                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport():" + exp);
                throw new Exception("Exception in EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport():" + exp.Message, exp);
            }
            logger.debug("Exiting EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport()");
            return genPath;
        }
    }
}
