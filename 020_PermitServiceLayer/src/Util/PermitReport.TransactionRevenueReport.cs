/*
 * Builds permit report files on disk for the partial PermitReport class and returns each file's
 * path. The transaction revenue path loads a report schema into a DataSet and checks the requested
 * service provider against the account. It then fetches matching cart ids and lets
 * fillTransactionRevenueReportData turn each cart's transactions, issue dates and payment methods
 * into TransactionRevenue rows. After that it adds header and search-criteria rows, binds a
 * Crystal Reports document to the DataSet and exports it as PDF or Excel. The escort type path
 * reads rows from a supplement service query, reduces each to its largest weight and AGWVR values,
 * localises text and writes a CSV through generateCSVFile.
 */
using System;
using System.IO;
using GenUtil.Util.OO;
using PermitUICOutbound.Service;
using System.Data;
using GenUtil.Util;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Web;
using GenDataLayer.Dao;
using PermitServiceLayer.Service;
using PermitDataLayer.Dao;
using GenServiceLayer.service;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.Enterprise;
using IDAutomation;
using OO = GenUtil.Util.OO;
namespace PermitServiceLayer.Util
{
    /// <summary>
    /// This class generates permit reports
    /// </summary>
    /// 
    public partial class PermitReport
    {
        /// <summary>
        /// Generates Transaction Revenue Report
        /// 
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="srvsProvider">srvsProvider</param>
        /// <param name="issuedLocation">issuedLocation</param>
        /// <param name="permitCode">permitCode</param>
        /// <param name="permitType">permitType</param>
        /// <param name="PaymentStartDt">PaymentStartDt</param>
        /// <param name="PaymentEndDt">PaymentEndDt</param>
        /// <param name="formattype">formattype</param>
        /// <param name="srvsProviderItem">srvsProviderItem</param>
        /// <param name="issuedLocationItem">issuedLocationItem</param>
        /// <param name="appErrors">appErrors</param>
        /// <returns></returns>
        public String generateTransactionRevenueReport(int accountNo, string srvsProvider, string issuedLocation, string permitCode, string permitType, DateTime PaymentStartDt, DateTime PaymentEndDt, string formattype, string srvsProviderItem, string issuedLocationItem, AppErrors appErrors)
        {
            logger.debug("Entering PermitReport.generateTransactionRevenueReport()");
            // Only the user id is read from this context, and only when an HTTP request is
            // present.
            SessionContext context = ODOWSettings.SessionContext;
            string strPath = string.Empty;
            string strFileName = string.Empty;
            string strReptPath = string.Empty;
            string strFileType = "";
            // formattype selects the file suffix and the export format. Any value other than "D" or "X" leaves the
            // suffix empty. The export below writes Excel for "X" and PDF otherwise.
            if (formattype == "D")
                strFileType = Constants.CredentialFileSuffix.PDF;
            else if (formattype == "X")
                strFileType = Constants.CredentialFileSuffix.XLS;

            strFileName = "TRANSACTIONS_REVENUE";
            strPath = ODOWSettings.TransactionRevenuePath;
            strReptPath = ODOWConstants.Urls.CrystalReports.TransactionRevenueReprotFilePath;


            // No separator is inserted between the path and the name, so TransactionRevenuePath
            // must already end with one. The timestamp is day.month.year.hour.minute.second, which
            // keeps names unique down to the second.
            String filename = strPath + strFileName + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

            // Created outside the try so that the finally block can dispose it even when loading
            // or exporting throws.
            ReportDocument cryRpt = new ReportDocument();
            try
            {
               
                    if (!System.IO.Directory.Exists(strPath))
                    {
                        System.IO.Directory.CreateDirectory(strPath);
                    }

                    // The conditional reads context.UserId only when HttpContext.Current is set.
                    // Calls made with no request pass an empty user part.
                    filename = AppUtil.getReportFileName(filename, strFileType, (System.Web.HttpContext.Current == null) ? "" : context.UserId.ToUpper().Trim());
                    DataSet ds = new DataSet();                    
                    // The schema defines the Searchcriteria, TransactionRevenue and ReportInfo
                    // tables used below. The DataSet starts with no rows.
                    ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                    DataTable dans = ds.Tables["Searchcriteria"];
                    DataTable dtTrans = ds.Tables["TransactionRevenue"];
                    DataTable dtArt = ds.Tables["ReportInfo"];
                                                                                    
                    // Used only for the Legal Name criterion, which falls back to an empty string
                    // when no client is found.
                    EntClientDto custDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNo);

                    // A blank service provider means no provider filter, so the match is set to
                    // true directly.
                    var blnIsItemMatched = false;

                    if (srvsProvider != string.Empty)
                    {
                        foreach (var srvcProvider in odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(accountNo))
                        {
                            // The provider text is parsed on each iteration. A non-numeric value
                            // throws a FormatException, which the catch block wraps.
                            if (srvcProvider.SrvcPrvdrId == Convert.ToInt32(srvsProvider))
                            {
                                blnIsItemMatched = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        blnIsItemMatched = true;
                    }
                    

                    // When the provider does not belong to the account, the TransactionRevenue
                    // table is left without rows. The headers are still filled and the report is
                    // still exported with only the error recorded.
                    if (blnIsItemMatched)
                    {                       
                       var cartId = odowServiceLocator.getODSupplementService().getListOfCartId(accountNo, srvsProvider, PaymentStartDt, PaymentEndDt, permitCode, issuedLocation);
                        // An empty cart list records the same error but still calls the fill
                        // method, which then writes a single placeholder row of dashes.
                        if (cartId.Count == 0)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032").getMessage());
                        }
                        fillTransactionRevenueReportData(accountNo, context, dtTrans, cartId, null);
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032").getMessage());
                    }


                    // The lookups use permitCode, not permitType. A non-blank permitType is
                    // replaced by the definition's property value and the permit name, both taken
                    // at the highest sequence number for that code. A null result from either
                    // lookup ends in the catch block.
                    if (StringUtil.isNotBlank(permitType))
                    {
                        int MaxSeqNbr = odowServiceLocator.getCdPermitTypesService().getMaxPermitSeqNbr(OO.ODOWSettings.BaseJuris, permitCode);
                        CdPermitTypesDto cdPermitTypesDto = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDto(OO.ODOWSettings.BaseJuris, permitCode, MaxSeqNbr);
                        CdPermitDefinitionDto cdPermitDefinitionDto = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(OO.ODOWSettings.BaseJuris, permitCode, 101, MaxSeqNbr);
                        permitType = cdPermitDefinitionDto.PropertyValue + " - " + cdPermitTypesDto.PermitName;

                    }

                    // One ReportInfo row holds the report headings for the Crystal layout.
                    DataRow dr = dtArt.NewRow();
                    dr["Header1"] = OO.ODOWSettings.Header3;
                    dr["Header2"] = OO.ODOWSettings.ReportSubHeader;
                    dr["Header3"] = OO.ODOWSettings.ReportSubMostHeader;
                    dtArt.Rows.Add(dr);
                    // The Searchcriteria row echoes the filters for display. It uses the item
                    // texts passed in rather than the ids used for querying, and it shows account
                    // 0 as blank.
                    DataRow drans = dans.NewRow();

                    drans["IssuedLocation"] = issuedLocationItem;
                    drans["Account No."] = (accountNo == 0) ? string.Empty : accountNo.ToString();
                    drans["Legal Name"] = (custDto != null?custDto.bussClient.BussName:"");
                    drans["PermitType"] = permitType;
                    drans["IssuedFromDate"] = StringUtil.DateToString(PaymentStartDt);
                    drans["IssuedTodate"] = StringUtil.DateToString(PaymentEndDt);
                    drans["Service Provider"] = srvsProviderItem;
                    dans.Rows.Add(drans);
                                        
                    // The layout is loaded only after every table is filled. Each subreport and
                    // the main report are then bound to the whole DataSet before export.
                    cryRpt.Load(strReptPath);
                   
                    foreach (ReportDocument cryRptTmp in cryRpt.Subreports)
                    {
                        cryRptTmp.SetDataSource(ds);
                    }
                    cryRpt.SetDataSource(ds);
                    // The format is chosen from formattype directly: "X" gives Excel and any other
                    // value gives PDF. A value other than "D" leaves the suffix chosen above
                    // empty.
                    cryRpt.ExportToDisk(formattype == "X" ? ExportFormatType.Excel : ExportFormatType.PortableDocFormat, filename);
                
            }
            catch (Exception e)
            {
                // The full exception text is logged. The rethrown exception keeps the original as
                // its inner exception.
                logger.fatal("Exception in PermitReport.generateTransactionRevenueReport():" + e);
                throw new Exception("Exception in PermitReport.generateTransactionRevenueReport():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure, so the report engine's resources are released
                // once per call.
                AppUtil.reportDispose(cryRpt);                
            }
            logger.debug("Exiting PermitReport.generateTransactionRevenueReport()");
            // Reached only when the export succeeded. The returned name includes the suffix and
            // user part added by getReportFileName.
            return filename;
        }

        /// <summary>
        /// Fills the transaction revenue rows for the given carts
        /// 
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="context">context</param>
        /// <param name="dtTrans">dtTrans</param>
        /// <param name="CartIds">CartIds</param>
        /// <param name="ReportType">ReportType</param>
        private void fillTransactionRevenueReportData(int accountNo, SessionContext context, DataTable dtTrans, List<int> CartIds, string ReportType)
        {
            // With no carts, one row of dashes and a zero amount is written so that the report
            // still has a body row.
            if (CartIds.Count > 0)
            {
                // Each cart yields one row per payment method, or one row with dashes when there
                // is no method.
                foreach (int cartId in CartIds)
                {
                    var dlstTransactionRevenuelVO = odowServiceLocator.getPaymentService().getTransactionRevenuelVOGivenCartId(cartId, accountNo);
                    string programTxnTypeTRS = string.Empty;
                    string PaidDate = string.Empty;
                    string issuedDate = string.Empty;
                    // Both ids are overwritten by every VO. After the loop they hold the last VO's
                    // values, or 0 when the cart has none, so later payment-method lookups use the
                    // last financial transaction.
                    int financialTransId = 0;
                    int invId = 0;
                    // A count above 1 allows issue dates after the first to be appended.
                    int permitCount = dlstTransactionRevenuelVO.Count;

                    bool blnTxnTypeTRS = false;
                    bool blnIssueDate = false;

                    foreach (var TransactionRevenuelVO in dlstTransactionRevenuelVO)
                    {
                        financialTransId = StringUtil.ConvertToInt(TransactionRevenuelVO.MvInvPayDto.FinTransId.ToString());
                        invId = StringUtil.ConvertToInt(TransactionRevenuelVO.MvInvPayDto.InvId.ToString());

                        // Adds a space after each semicolon and changes the VO in place.
                        TransactionRevenuelVO.ProgramTxn = TransactionRevenuelVO.ProgramTxn.Replace(";", "; ");
                        // Joins the program transactions of all VOs with newlines. For example,
                        // "A;B" and then "C" gives "A; B\nC". The else-if test is always true when
                        // it is reached.
                        if (!blnTxnTypeTRS)
                        {
                            programTxnTypeTRS += TransactionRevenuelVO.ProgramTxn;
                            blnTxnTypeTRS = true;
                        }
                        else if (blnTxnTypeTRS)
                        {
                            programTxnTypeTRS = programTxnTypeTRS + "\n" + TransactionRevenuelVO.ProgramTxn;
                        }

                        //get paid Date
                        MvFinPayDto mvFinPayDto = PermitUICFactory.getENTPaymentService().getMvFinPayDtobyFinancialTrans(financialTransId);
                        // PaidDate is overwritten for each VO that has a payment record, so the
                        // last one found is kept.
                        if (mvFinPayDto != null)
                        {

                            PaidDate = StringUtil.DateTimeToString(mvFinPayDto.FinPayDt);

                        }

                        List<ODSupplementDto> lstODSupplementDto = odowServiceLocator.getPermitService().getIssueDateByInvoiceNbr(invId);
                        // This branch applies only to the successfully paid web summary report
                        // type. The transaction revenue caller in this document passes null for
                        // ReportType.
                        if (lstODSupplementDto != null && StringUtil.equalsIgnoreCase(ReportType, GenUtil.Util.Constants.WebSummaryLedgerReportNames.SUCCESSFULLY_PAID_WEBSUMMARY))
                        {

                            // A VO outside program area "O/O" adds only a newline as a line
                            // holder. It also sets blnIssueDate, so a later "O/O" VO's first date
                            // gets a space in front of it.
                            if (!StringUtil.equalsIgnoreCase(TransactionRevenuelVO.ProgramArea, "O/O"))
                            {
                                issuedDate += "\n";
                                blnIssueDate = true;
                            }
                            else {
                                foreach (ODSupplementDto lstODSupplementDtObject in lstODSupplementDto)
                                {
                                    if (!blnIssueDate)
                                    {
                                        // A timestamp whose formatted text equals
                                        // DateTime.MinValue's default text is written as empty
                                        // rather than as a date.
                                        issuedDate += (StringUtil.equalsIgnoreCase(StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS), DateTime.MinValue.ToString()) ? string.Empty : StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS));
                                        blnIssueDate = true;

                                    }
                                    else if (blnIssueDate && permitCount > 1)
                                    {
                                        issuedDate += " " + (StringUtil.equalsIgnoreCase(StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS), DateTime.MinValue.ToString()) ? string.Empty : StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS));
                                        blnIssueDate = true;
                                    }
                                }
                            }
                        }
                        else if (lstODSupplementDto != null && StringUtil.isEmpty(issuedDate))
                        {
                            foreach (ODSupplementDto lstODSupplementDtObject in lstODSupplementDto)
                            {
                                if (!blnIssueDate)
                                {
                                    issuedDate += (StringUtil.equalsIgnoreCase(StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS), DateTime.MinValue.ToString()) ? string.Empty : StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS));
                                    blnIssueDate = true;

                                }
                                else if (blnIssueDate && permitCount > 1)
                                {
                                    issuedDate += "\n" + (StringUtil.equalsIgnoreCase(StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS), DateTime.MinValue.ToString()) ? string.Empty : StringUtil.DateTimeToString(lstODSupplementDtObject.PermitIssueTS));
                                    blnIssueDate = true;
                                }
                            }
                        }
                    }

                    #region IndividualPaymentMethod
                    // Fetched once per cart from the financial transaction of the last VO
                    // processed above.
                    List<MvFinPayMethodDto> mvFinPayMethodDto = PermitUICFactory.getENTPaymentService().getMvFinPayDtos(financialTransId);

                    // With no payment method, a single row shows dashes and a zero amount, but the
                    // cart's transaction key and dates are still shown.
                    if (mvFinPayMethodDto.Count == 0)
                    {
                        DataRow drans = dtTrans.NewRow();
                        drans["Cart ID"] = cartId;
                        drans["Transaction Key"] = programTxnTypeTRS;
                        drans["Payment No."] = "-";
                        drans["Payment Method"] = "-";
                        drans["Payment Amount"] = 0.00;
                        drans["Issue Date"] = issuedDate;
                        drans["Payment Date"] = PaidDate;


                        // ReportName is set only for a non-empty report type. Otherwise the column
                        // keeps its default.
                        if (!StringUtil.isEmpty(ReportType))
                        {
                            drans["ReportName"] = ReportType;
                        }
                        dtTrans.Rows.Add(drans);
                    }
                    else
                    {
                        // Every method row repeats the cart id, transaction key, issue date and
                        // paid date. Only the payment columns differ.
                        foreach (MvFinPayMethodDto mvFinPayMethod in mvFinPayMethodDto)
                        {
                            DataRow drans = dtTrans.NewRow();
                            drans["Cart ID"] = cartId;
                            drans["Transaction Key"] = programTxnTypeTRS;
                            drans["Payment No."] = mvFinPayMethod.PayRefNbr;
                            drans["Payment Method"] = mvFinPayMethod.PayTypeDescrip_E;
                            drans["Payment Amount"] = mvFinPayMethod.PayAmt;

                            // Keeps only web payments whose PayStatInd is "P" for this method's
                            // transaction.
                            List<MvWebPayDto> mvWebPays = GenDaoFactory.getMvWebPayDao().getWebPaymentByFinancialTransId(mvFinPayMethod.FinTransId).Where(a => a.PayStatInd == "P").ToList();

                            // Auth code and masked card number are filled only for pay types
                            // "CICRD" and "CIDEC" that have a kept web payment, and they come from
                            // the first one.
                            if (mvWebPays.Count > 0 && StringUtil.equalsIgnoreCaseOr(mvFinPayMethod.PayType, new string[] { "CICRD", "CIDEC" }))
                            {
                                drans["Auth Code"] = mvWebPays[0].Auth;
                                drans["Masked Credit Card Number"] = mvWebPays[0].CcMaskNbr;
                            }


                            if (!StringUtil.isEmpty(ReportType))
                            {
                                drans["ReportName"] = ReportType;
                            }

                           drans["Issue Date"] = issuedDate;
                            drans["Payment Date"] = PaidDate;

                            dtTrans.Rows.Add(drans);
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // Placeholder written once when the cart list is empty. Every text column shows a
                // dash.
                DataRow drans = dtTrans.NewRow();
                drans["Cart ID"] = "-";
                drans["Transaction Key"] = "-";
                drans["Payment No."] = "-";
                drans["Payment Method"] = "-";
                drans["Payment Amount"] = 0.00;
                drans["Issue Date"] = "-";
                drans["Payment Date"] = "-";

                if (!StringUtil.isEmpty(ReportType))
                {
                    drans["ReportName"] = ReportType;
                }

                dtTrans.Rows.Add(drans);
            }

        }

        /// <summary>
        /// Writes an escorted-loads CSV for the travel date range and text filters. It builds one
        /// row per query result, then a single header row, and returns the file path.
        /// </summary>
        public String generateEscortypeReportForCSV(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType)
        {
            logger.debug("Entering PermitReport.generateEscortypeReportForCSV()");
            SessionContext context = ODOWSettings.SessionContext;
            DataSet dtfindings = new DataSet();
            // This schema path is resolved through HttpContext.Current.Server, so the method needs
            // a current HTTP request.
            dtfindings.ReadXmlSchema(HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
            string finalFilePath = "";
            try
            {
                DataSet dsfindings = new DataSet();
                dsfindings = odowServiceLocator.getODSupplementService().getDataforEscortType(fromTravelDate, toTravelDate, legalName, origin, destination, escortType);
                List<DataTable> LisdtTable = new List<DataTable>();

                DataTable dtHeader = dtfindings.Tables[OO.PermitCRTables.Header];


                DataTable dtEscortTypeloads = dtfindings.Tables[OO.PermitCRTables.EscortLoadType];

                // Only the first table of the query result is read.
                foreach (DataRow dRow in dsfindings.Tables[0].Rows)
                {
                    // Empty cells, including DBNull, whose text is empty, count as 0 before the
                    // three values are compared.
                    decimal Ntotalwidth = dRow["NTotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["NTotalWeight"]);
                    decimal Rtotalwidth = dRow["RTotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["RTotalWeight"]);
                    decimal Etotalwidth = dRow["ETotalWeight"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["ETotalWeight"]);

                    decimal NAGVR = dRow["NAGWVR"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["NAGWVR"]);
                    decimal RAGVR = dRow["RAGWVR"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["RAGWVR"]);
                    decimal EAGVR = dRow["EAGWVR"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["EAGWVR"]);

                    DataRow drans = dtEscortTypeloads.NewRow();
                    drans["Account No."] = dRow["AccountNbr"];
                    // Commas are replaced with spaces so that these values don't split into extra
                    // CSV columns.
                    drans["Legal Name"] = dRow["LegalName"].ToString().Replace(",", " ");
                    drans["Origin"] = dRow["Origin"].ToString().Replace(",", " ");
                    drans["Destination"] = dRow["Destination"].ToString().Replace(",", " ");
                    drans["Travel Distance"] = dRow["TravelDistance"];
                    drans["Travel Date Range"] = dRow["TravelDateRange"];
                    drans["Overall Width"] = dRow["OverallWidth"];
                    drans["Overall Length"] = dRow["OverallLength"];
                    drans["Overall Height"] = dRow["OverallHeight"];
                    // Picks the largest of the three values. Ties fall through to the later value:
                    // N=5, R=5, E=3 gives R's "5", and three equal values give E's.
                    drans["Total Weight"] = (Ntotalwidth > Rtotalwidth && Ntotalwidth > Etotalwidth) ? Ntotalwidth.ToString() : (Rtotalwidth > Etotalwidth) ? Rtotalwidth.ToString() : Etotalwidth.ToString();
                    // The same largest-of-three rule is applied to the AGWVR values.
                    drans["AGWVR"] = (NAGVR > RAGVR && NAGVR > EAGVR) ? NAGVR.ToString() : (RAGVR > EAGVR) ? RAGVR.ToString() : EAGVR.ToString();


                    // The escort category code is resolved against code table "ESCRTTYP".
                    CodeTableDto codetabledto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("ESCRTTYP", dRow["EscortCategery"].ToString());

                    // The permit type is looked up by the row's permit code and sequence number. A
                    // non-numeric sequence throws and is wrapped below.
                    CdPermitTypesDto cdPermitTypesDto = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDto(OO.ODOWSettings.BaseJuris, dRow["PERMIT_CD"].ToString(), Convert.ToInt32(dRow["PermitSeqNo"]));
                    // English descriptions are used only when the user's preference is English.
                    // Every other preference gets the French columns.
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                    {
                        drans["Escort Categery"] = codetabledto.TableE;
                        drans["PermitType"] = cdPermitTypesDto.PermitName;
                    }
                    else
                    {
                        drans["Escort Categery"] = codetabledto.TableF;
                        drans["PermitType"] = cdPermitTypesDto.PermitNameFr;
                    }
                    dtEscortTypeloads.Rows.Add(drans);

                }
                // The header row is added after all data rows and appears once.
                DataRow drheader = dtHeader.NewRow();

                drheader["Header1"] = OO.ODOWSettings.Header3;
                // If the value is written as-is, the six leading commas push the run date into the
                // seventh CSV column.
                drheader["RunDate"] = ",,,,,,Run Date: " + StringUtil.DateTimeToString(DateTime.Now);
                drheader["Header2"] = OO.ODOWSettings.ReportSubHeader;
                drheader["Header3"] = OO.ODOWSettings.ReportSubMostHeader;
                drheader["Header4"] = "ESCORTED LOADS BY TYPE";
                dtHeader.Rows.Add(drheader);

                // Only the escort table is passed as report data.
                LisdtTable.Add(dtEscortTypeloads);
                String ReportPath = GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.EscortTypeReportPath;

                // The user id is added to the file name only when a session exists.
                finalFilePath = AppUtil.getReportFileName(ReportPath + "ESCORTED_LOADS_BY_TYPE_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"), GenUtil.Util.OO.ODOWConstants.CredentialFileSuffix.CSV, (System.Web.HttpContext.Current.Session == null) ? "" : GenUtil.Util.UtilSettings.SessionContext.getUserId());
                // The folder is created before writing if it is missing. The file name was already
                // built from the same path.
                if (!System.IO.Directory.Exists(ReportPath))
                {
                    System.IO.Directory.CreateDirectory(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.EscortTypeReportPath);
                }

                // Passes the escort table, the header and the final path. The remaining arguments
                // are empty or zero.
                generateCSVFile(LisdtTable, dtHeader, new DataTable(), 0, new List<DataTable>(), finalFilePath, true);

            }

            catch (Exception e)
            {
                // The same log-and-wrap pattern as the transaction report, so callers get the
                // original exception as the inner exception.
                logger.fatal("Exception in PermitReport.generateEscortypeReportForCSV():" + e);
                throw new Exception("Exception in PermitReport.generateEscortypeReportForCSV():" + e.Message, e);
            }
            logger.debug("Exiting PermitReport.generateEscortypeReportForCSV()");
            return finalFilePath;
        }


        public string generatePaymentReceipt(SessionContext context, ref int totalNoOfPages)
        {
            return "";
        }
    }
}
