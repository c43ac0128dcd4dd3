/*
 * Builds PDF reports by filling a DataSet shaped by the EntCrystal.xsd schema and handing it to
 * AppUtil.reportLoadAndExportToDisk with a named report template. The reports are a refund notice
 * summary, an all-user cash drawer transaction enquiry for the session's office and a date range,
 * and a service provider notice list. Each public method builds a time-stamped file path, creates
 * the folder, fills the ReportInfo header row and its data tables, exports, and returns the path.
 * Failures are logged and rethrown wrapped in a new Exception. printReport works only through
 * class fields: it reads elecDelType and elecDelDetails and writes Message and isprint.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using System.IO;
using System.Linq;
using System.Data;

namespace EntServiceLayer.Standard.Util

{
  public partial class EntGenerateReport
    {
        /// <summary>
        /// Writes one RefundNotice row per refund, exports the summary as a PDF, and returns the
        /// path. For each refund it also appends a line of account, type, amount and reason to
        /// batchResponse.Info. When eleDelType is "P", the export may also be sent electronically.
        /// </summary>
        public string generateAllApprDenRefundSummary(DateTime runDate, List<McsRefundTransDto> approvedRefund,BatchResponse batchResponse,string eleDelType)
        {
            logger.debug("Entering EntGenerateReport.generateAllApprDenRefundSummary()");
            // The folder is named by day (dd-MM-yyyy) and the file is stamped to the second. The
            // name then passes through getReportFileName with the PDF suffix and "EntBatch".
            string uniqueTime = DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss");
            string reportPath = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string reportFileName = "Refund_Notice_Summary_" + uniqueTime;
            reportFileName = AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, "EntBatch");
            string completeFilePath = reportPath + reportFileName;
            AppErrors appErrors = new AppErrors();
            bool export_flag = false;
            // The folder is created outside the try block, so an I/O failure here escapes
            // unwrapped.
            if (!Directory.Exists(reportPath)) { Directory.CreateDirectory(reportPath); }
            try
            {
                DataSet dataSet = new DataSet();
                // The schema defines the ReportInfo, RefundNotice and Office tables looked up
                // below. A table name the schema lacks yields null here and fails when its rows
                // are built.
                dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/EntCrystal.xsd"));
                DataTable dataTableReportInfo = dataSet.Tables["ReportInfo"];
                DataRow drReportInfo = dataTableReportInfo.NewRow();
                drReportInfo["Header1"] = UtilSettings.CMVReportHeader;
                string waterMarkText = "";
                waterMarkText = IrpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMarkText;
                dataTableReportInfo.Rows.Add(drReportInfo);
                DataTable dt = dataSet.Tables["RefundNotice"];
                DataTable officeTable = dataSet.Tables["Office"];
                // If any refund has status "APP", the list is sorted ascending by status code,
                // otherwise descending. LINQ ordering is stable, so refunds sharing a status keep
                // their input order.
                if (approvedRefund.Any(a => a.RefundStatusInd == "APP"))
                {
                    approvedRefund = approvedRefund.OrderBy(a => a.RefundStatusInd).ToList();
                }
                else
                {
                    approvedRefund = approvedRefund.OrderByDescending(a => a.RefundStatusInd).ToList();
                }
                DataRow drReportItems = dt.NewRow();

                // Account details come from the escrow record when one exists. Otherwise they come
                // from the payment's PayCan, found through FinancialTrans. If neither is found,
                // the row carries only date, amount, status and reason.
                for (var i = 0; i < approvedRefund.Count; i++)
                {
                    // A null result is not an error; it sends the refund to the
                    // financial-transaction branch below.
                    MvCustCrEscrowDto mvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(approvedRefund[i].Escrow_Nbr);
                    Dictionary<string, string> EscrowWithdesc = EscrowWithdescription.EscrowWithdesc;
                    DataRow drReportItem = dt.NewRow();
                    // Every row gets the batch run date as its effective date, not a date from the
                    // refund.
                    drReportItem["EffectiveDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(runDate.Date));
                    int finReferenceNbr = 0;
                    // Only a positive FinancialTrans is looked up. If it is zero, or no payment is
                    // found, finReferenceNbr stays 0 and the second branch is skipped.
                    if (approvedRefund[i].FinancialTrans > 0)
                    {
                        MvFinPayDto mvFinPayDto = _mvFinPayDao.getMvFinPayDto(approvedRefund[i].FinancialTrans);
                        if (mvFinPayDto != null) { finReferenceNbr = mvFinPayDto.PayCan; }
                    }
                    if (mvCustCrEscrowDto != null)
                    {
                        List<EntClientAddressDto> entClientAddresses = _entClientQueryService.getAddrByCAN(mvCustCrEscrowDto.Can);
                        EntClientDto entClientDto = null;
                        entClientDto = _entClientDao.getEntDetalsByCAN(mvCustCrEscrowDto.Can);
                        // A mailing-type ("M") address is preferred, with a fallback to "P". If
                        // neither exists, PhysicalAddr is left empty.
                        EntClientAddressDto entClientAddress = entClientAddresses.FirstOrDefault(a => a.addrType == "M");
                        if (entClientAddress == null)
                        {
                            entClientAddress = entClientAddresses.FirstOrDefault(a => a.addrType == "P");
                        }
                        // Joins address line one, a space, the city, a space only if the city is
                        // non-blank, the jurisdiction, a space only if that is non-blank, and the
                        // zip converted for that jurisdiction. With a blank city this gives line
                        // one, one space, jurisdiction, a space, then the zip, with no doubled
                        // space.
                        drReportItem["PhysicalAddr"] = entClientAddress != null ? entClientAddress.addrlineOne + " " + entClientAddress.city + (!StringUtil.isEmptyTrim(entClientAddress.city ?? String.Empty) ? " " : "") + entClientAddress.juris + (!StringUtil.isEmptyTrim(entClientAddress.juris ?? String.Empty) ? " " : "") + AppUtil.convertZipCode(entClientAddress.zip, entClientAddress.juris) : String.Empty;
                        drReportItem["LegalNameRefund"] = entClientDto == null ? string.Empty : entClientDto.bussClient.BussName;
                        drReportItem["DBAName"] = entClientDto == null ? string.Empty : entClientDto.bussClient.dbaName == "" ? string.Empty : entClientDto.bussClient.dbaName;
                        drReportItem["TIN"] = entClientDto == null ? string.Empty : entClientDto.tin;
                        drReportItem["AccountNbr"] = mvCustCrEscrowDto.Can;
                        // The escrow pay type must be a key in EscrowWithdesc. An unknown type
                        // throws KeyNotFoundException, which the outer catch wraps, aborting the
                        // whole report.
                        drReportItem["TransactionDesc"] = EscrowWithdesc[mvCustCrEscrowDto.EscrowPayType].ToUpper();
                        // The log text for one refund is built piece by piece across the loop and
                        // closed with AppendLine after the amount and reason.
                        batchResponse.Info.Append("Account No.: " + mvCustCrEscrowDto.Can.ToString() + "  ");
                        batchResponse.Info.Append("Refund Type: " + EscrowWithdesc[mvCustCrEscrowDto.EscrowPayType] + "  ");
                    }
                    else if (finReferenceNbr>0)
                    {
                        // Same lookups as the escrow branch, but keyed by the account number taken
                        // from the payment record.
                        List<EntClientAddressDto> entClientAddresses = _entClientQueryService.getAddrByCAN(finReferenceNbr);
                        EntClientDto entClientDto = null;
                        entClientDto = _entClientDao.getEntDetalsByCAN(finReferenceNbr);
                        EntClientAddressDto entClientAddress = entClientAddresses.FirstOrDefault(a => a.addrType == "M");
                        if (entClientAddress == null)
                        {
                            entClientAddress = entClientAddresses.FirstOrDefault(a => a.addrType == "P");
                        }
                        drReportItem["PhysicalAddr"] = entClientAddress != null ? entClientAddress.addrlineOne + " " + entClientAddress.city + (!StringUtil.isEmptyTrim(entClientAddress.city ?? String.Empty) ? " " : "") + entClientAddress.juris + (!StringUtil.isEmptyTrim(entClientAddress.juris ?? String.Empty) ? " " : "") + AppUtil.convertZipCode(entClientAddress.zip, entClientAddress.juris) : String.Empty;
                        drReportItem["LegalNameRefund"] = entClientDto == null ? string.Empty : entClientDto.bussClient.BussName;
                        drReportItem["DBAName"] = entClientDto == null ? string.Empty : entClientDto.bussClient.dbaName == "" ? string.Empty : entClientDto.bussClient.dbaName;
                        drReportItem["TIN"] = entClientDto == null ? string.Empty : entClientDto.tin;
                        drReportItem["AccountNbr"] = finReferenceNbr;
                        // The description comes from the refund's own type indicator, not from an
                        // escrow pay type. The indicator must be a key in RefundTypeIndDic.
                        drReportItem["TransactionDesc"] = RefundTypeInd.RefundTypeIndDic[approvedRefund[i].RefundTypeInd].ToUpper();
                        batchResponse.Info.Append("Account No.: " + finReferenceNbr.ToString() + "  ");
                        batchResponse.Info.Append("Refund Type: " + RefundTypeInd.RefundTypeIndDic[approvedRefund[i].RefundTypeInd].ToUpper() + "  ");
                    }
                    drReportItem["USDRefund"] = approvedRefund[i].RefundMUsd;
                    // Looks up the status code in the RFNDSTS code table in English, then converts
                    // it to proper casing.
                    drReportItem["RefundStatus"] = AppUtil.ChangeToProperCasing(_CodeTableQueryService.getCodeTableDesc("RFNDSTS", approvedRefund[i].RefundStatusInd, LanguagePreferences.ENGLISH));
                    string reason = "";
                    // A blank or all-space reason code leaves both the ReasonCd cell and the
                    // logged reason empty. Any other code is resolved through the RFNDRSCD code
                    // table.
                    if (approvedRefund[i].ReasonCode.Trim() != "")
                    {
                        reason = _CodeTableQueryService.getCodeTableDesc("RFNDRSCD", approvedRefund[i].ReasonCode, LanguagePreferences.ENGLISH);
                        drReportItem["ReasonCd"] = reason;
                    }
                    else
                    {
                        drReportItem["ReasonCd"] = "";
                    }
                    dt.Rows.Add(drReportItem);
                    // The "00.00" format pads to at least two integer digits and rounds to two
                    // decimals, so 5.5 logs as "05.50" and 123.456 as "123.46".
                    batchResponse.Info.Append("Refund Amount.: " + approvedRefund[i].RefundMUsd.ToString("00.00") + "  ");
                    batchResponse.Info.Append("Refund Reason: " + reason + "  ");
                    batchResponse.Info.AppendLine();
                }
                bool isToSendElectronically = false;
                string electronicMailAddress = string.Empty;
                // Electronic sending is enabled only when the delivery type is "P" and a "DR"
                // location record exists. When the record is missing, an IRPPAY67 error is
                // recorded and the report is still exported to disk.
                if (eleDelType.Equals("P"))
                {
                    CdLocationDto cdLocationDtos = _CdLocationQueryService.getCdLocationDto("DR");
                    if (cdLocationDtos == null)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                    else
                    {
                        isToSendElectronically = true;
                    }
                }
                // Exports the DataSet as a PDF to completeFilePath, passing the
                // ElectronicDeliveryDetails field. The returned success flag only selects which
                // message is set below.
                export_flag = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.IRPRefundDetailsReportSummary,
                    dataSet, string.Empty, string.Empty, completeFilePath,
                    isToSendElectronically,
                    ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);
                // On electronic delivery, message gets GEN1238 text on success or GEN1134 text on
                // failure, each formatted with "Refund Notice". Missing delivery details record
                // IRPPAY67 instead.
                if (isToSendElectronically)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (export_flag)
                        {
                            message =
                                String.Format(utilSettings.ErrorMessages((ErrorMessages.GEN1238)),
                                    "Refund Notice");
                        }
                        else
                        {
                            message =
                                    String.Format(utilSettings.ErrorMessages((ErrorMessages.GEN1134)),
                                        "Refund Notice");
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.generateAllApprDenRefundSummary():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateAllApprDenRefundSummary():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generateAllApprDenRefundSummary()");
            // The path is returned whether or not the export reported success.
            return completeFilePath;
        }

        /// <summary>
        /// Collects every cash drawer the search returns for the date range and the session's
        /// office. It gathers each drawer's per-date transactions and grand totals, lays them out
        /// via CreateDynamicTable, and exports a PDF whose path it returns.
        /// </summary>
        public string generateTransactionEnquiryForAlluser( DateTime fromDate ,DateTime toDate,  SessionContext sessionContext,string applicationType)
        {
            DataSet dataSet = new DataSet();
            string path = ReportFolderPath.Enterprise.TransacationEnquiryPdfPath;
            // The timestamp runs to milliseconds. The user id is passed with the PDF suffix to
            // getReportFileName.
            string reportPath = path + "ENT_TransactionEnuiry_For_ALL_User_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            reportPath = AppUtil.getReportFileName(reportPath, CredentialFileSuffix.PDF, sessionContext.getUserId());
            // This is passed by ref to the search, which receives it back from the call.
            int pageRecordCount = -1;
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
          
            try
            {
                Dictionary<int, string> finPayKeyTransctionDescMapDescMap = new Dictionary<int, string>();
                List<TransactionInquiryDetailVO> transactionInquiryDetailDto = new List<TransactionInquiryDetailVO>();

                DataSet ds = null;
                // The search gets drawer id 0 and an empty user id, the date range and office,
                // then 1, "CASH_DR_ID" ascending, and the configured BLOCK_SIZE as an integer.
                ds = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty, fromDate, toDate, sessionContext.getOfficeId(), 1, "CASH_DR_ID", SortDirection.Asc, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE),ref pageRecordCount); 
                DataTable dt = ds.Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    // A CASH_DR_ID that converts to 0 is skipped, so that row adds nothing to the
                    // report.
                    int cashdrId = StringUtil.ConvertToInt(dr["CASH_DR_ID"].ToString());

                    if(cashdrId != 0)
                    {
                        TransactionInquiryDetailVO transactionInquiryDetailVO = new TransactionInquiryDetailVO();
                        MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashdrId);
                        transactionInquiryDetailVO.CashdrDto = mvCashDrDto;
                        // The returned map is read by two string keys. Each value is cast to its
                        // list type, so a different stored type throws InvalidCastException, which
                        // is then wrapped by the catch.
                        CelticMap cashDrawerMap = _cashDrawerQueryService.getCashDrTransReportVOsByDate(cashdrId, 0,sessionContext,applicationType);

                        List<CashDrawerTransVOsByDt> cashDrawerTransVOsByDt = (List<CashDrawerTransVOsByDt>)cashDrawerMap.get("CASH_DRAWER_TRANS_VOS_BY_DATE");
                        List<DepositCashDrawerVO> grandTotalCashDrawerVOs = (List<DepositCashDrawerVO>)cashDrawerMap.get("CASH_DRAWER_TRANS_GRAND_TOTAL");

                        transactionInquiryDetailVO.CashDrawerTransVOsByDt = cashDrawerTransVOsByDt;
                        transactionInquiryDetailVO.GrandTotalCashDrawerVOs = grandTotalCashDrawerVOs;
                        transactionInquiryDetailDto.Add(transactionInquiryDetailVO);

                    }
                   
                }

                // Passes the still-empty dataSet. CreateDynamicTable loads the schema into it
                // before adding rows, so it must run before the export.
                CreateDynamicTable(transactionInquiryDetailDto, dataSet, true, sessionContext);
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.TransacationEnquiry,
                    dataSet, string.Empty, string.Empty, reportPath,
                    false,
                    ExportFormatType.PortableDocFormat, null, null);
               
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.generateTransactionEnquiryForAlluser():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateTransactionEnquiryForAlluser():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generateTransactionEnquiryForAlluser()");
            return reportPath;
        }

        /// <summary>
        /// Reads the schema into ds and fills it for each drawer. It writes one CashDrawerTrans
        /// row, then for each date group its detail rows in CashDrTransUS followed by a "Sub Total"
        /// row, then one "Grand Total" row. A single ReportInfo row is added after all drawers.
        /// </summary>
        private void CreateDynamicTable(List<TransactionInquiryDetailVO> transactionInquiryDetailVOs, DataSet ds, bool isForAllUser, SessionContext context)
        {
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            List<DepositCashDrawerVO> GrandtotalCashDrawerVOAmount = new List<DepositCashDrawerVO>();
            foreach (TransactionInquiryDetailVO transactionInquiryDetailVO in transactionInquiryDetailVOs)
            {
                if (transactionInquiryDetailVO.CashdrDto != null)
                {
                    DataTable dt = ds.Tables["CashDrawerTrans"];
                    DataRow dataRow = dt.NewRow();
                    dataRow["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();
                    // The location looked up by the drawer's LocId is dereferenced directly for
                    // its name.
                    dataRow["CashLocId"] = _CdLocationQueryService.getCdLocationDto(transactionInquiryDetailVO.CashdrDto.LocId).LocName;
                    dataRow["CashUserId"] = transactionInquiryDetailVO.CashdrDto.UserId.ToUpper();
                    dataRow["BusinessDate"] = StringUtil.DateToString(transactionInquiryDetailVO.CashdrDto.BusDt);
                    dt.Rows.Add(dataRow);
                }
                DataTable payTypeUsTable = ds.Tables["PaymentTypeUS"];
                int totalRows = 0;
                // Pay types are fetched again for every drawer with the same context, so each
                // drawer's columns are laid out from the same list.
                List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(context);

                List<CdPayTypeDto> USPayTypesToBeShwon = cdPayTypeDtos.ToList();
                // This map is handed to GetHeaderCells, and its Values order is later used to find
                // each detail amount's PayTypeUs column. So its order must match the header cell
                // order.
                Dictionary<int, string> USPayTypeLangMap = new Dictionary<int, string>();

                DataTable cashDrTransUsDt = ds.Tables["CashDrTransUS"];
                // This row holds the column captions. Its pay-type captions use the same
                // PayTypeUs1..n numbering as the amounts.
                DataRow dataRowCashDrTransHeader = cashDrTransUsDt.NewRow();
                dataRowCashDrTransHeader["PaymentDateUs"] = "Payment Date";
                dataRowCashDrTransHeader["CartIdUs"] = "Cart Id";
                dataRowCashDrTransHeader["PaymentAccNoUs"] = "Payer Account No";
                dataRowCashDrTransHeader["PayerNameUS"] = "Payer Name";
                dataRowCashDrTransHeader["TransDescriptionUs"] = "Transcation Decription";
                dataRowCashDrTransHeader["TrnasKeyUs"] = "Transaction Key";
                if (USPayTypesToBeShwon.Count > 0)
                {
                    List<TableCellVo> headerCells1 = GetHeaderCells(USPayTypesToBeShwon, USPayTypeLangMap);
                    int n = 0;
                    // Header cell i goes to column PayTypeUs(i+1), so three pay types fill
                    // PayTypeUs1, PayTypeUs2 and PayTypeUs3.
                    for (int i = 0; i < headerCells1.Count; i++)
                    {
                        n++;
                        dataRowCashDrTransHeader["PayTypeUs" + n.ToString()] = headerCells1[i].Text;

                    }
                }

                // A drawer with no date groups gets neither detail rows nor sub or grand totals,
                // only its CashDrawerTrans row.
                if (transactionInquiryDetailVO.CashDrawerTransVOsByDt != null && transactionInquiryDetailVO.CashDrawerTransVOsByDt.Count > 0)
                {
                    foreach (CashDrawerTransVOsByDt cashDrawerTransVOsByDt in transactionInquiryDetailVO.CashDrawerTransVOsByDt)
                    {
                        totalRows += cashDrawerTransVOsByDt.CashDrawerTransReportVOs.Count;
                        // tempDate resets to the default DateTime for each date group, so the
                        // group's first row shows its payment date. Later rows whose formatted
                        // date matches are left blank in PaymentDateUs, which groups them
                        // visually.
                        DateTime tempDate = new DateTime();
                        foreach (CashDrawerTransReportVO cashDrawerTrans in cashDrawerTransVOsByDt.CashDrawerTransReportVOs)
                        {
                            DataRow dataRowCashTrans = cashDrTransUsDt.NewRow();
                            if (!StringUtil.DateToString(tempDate).Equals(StringUtil.DateToString(cashDrawerTrans.FinPayDt)))
                            {
                                tempDate = cashDrawerTrans.FinPayDt;
                                dataRowCashTrans["PaymentDateUs"] = StringUtil.DateToString(cashDrawerTrans.FinPayDt);
                            }
                            // Every detail row carries the drawer id so the rows can be tied back
                            // to their CashDrawerTrans row.
                            if (transactionInquiryDetailVO.CashdrDto != null) dataRowCashTrans["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();
                            dataRowCashTrans["CartIdUs"] = cashDrawerTrans.CartId.ToString();
                            dataRowCashTrans["PaymentAccNoUs"] = cashDrawerTrans.Can.ToString();
                            dataRowCashTrans["PayerNameUS"] = cashDrawerTrans.Name;
                            string transactionDsc = "";
                            int i = 1;
                            // i is the 1-based position of the current description. The last one
                            // gets a trailing space; earlier non-blank ones get ", " and blank
                            // ones just a space. For example, ["A", "", "B"] becomes "A,  B ".
                            foreach (string trasDesc in cashDrawerTrans.TransDesc)
                            {
                                if (i > cashDrawerTrans.TransDesc.Count - 1)
                                {
                                    i = i + 1;
                                    transactionDsc = transactionDsc + trasDesc + " ";
                                }
                                else
                                {
                                    i = i + 1;
                                    if (StringUtil.isNotBlank(trasDesc))
                                    {
                                        transactionDsc = transactionDsc + trasDesc + ", ";
                                    }
                                    else
                                    {
                                        transactionDsc = transactionDsc + trasDesc + " ";
                                    }

                                }
                            }
                            dataRowCashTrans["TransDescriptionUs"] = transactionDsc;
                            TableCellVo transKeyCellVo = new TableCellVo();
                            i = 1;
                            foreach (string transKey in cashDrawerTrans.TransKey)
                            {
                                string transkey2 = transKey;
                                // Keys are ';'-separated. When the first segment is "TITLE" in any
                                // case, the text after the first ':' of the last segment is
                                // treated as a TTLFUNCTION code and replaced by its description in
                                // the user's language. A last segment without ':' throws
                                // IndexOutOfRangeException.
                                string TransKeystr = transkey2.Split(';')[0];
                                bool trnasTitle = StringUtil.equalsIgnoreCase(TransKeystr, "TITLE");
                                if (trnasTitle)
                                {
                                    string transkey1 = transkey2.Split(';')[transkey2.Split(';').Count() - 1].Split(':')[1];
                                    string sysvar = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", transkey1, context.UserLanguagePref);
                                    // Replace substitutes every occurrence of the code in the
                                    // whole key string, not only the one in the last segment.
                                    transkey2 = transkey2.Replace(transkey1, sysvar);
                                }
                                string transactionKeystr = "";
                                // Same position rule as the descriptions: the last key ends with a
                                // space and every earlier key with ", ".
                                if (i > cashDrawerTrans.TransKey.Count - 1)
                                {
                                    i = i + 1;
                                    transactionKeystr = transkey2 + " ";
                                }
                                else
                                {
                                    i = i + 1;
                                    transactionKeystr = transkey2 + ", ";
                                }
                               
                                // Every branch appends the current character, so each formatted
                                // key is appended whole to the cell text. The first append onto a
                                // null Text behaves as appending to an empty string.
                                if (transactionKeystr != null) for (int Count = 0; Count < transactionKeystr.Length; Count++)
                                    {
                                        if (Count % 10 == 0)
                                        {
                                            if (Count == 0) transKeyCellVo.Text += transactionKeystr[Count].ToString();
                                            else
                                            {
                                                transKeyCellVo.Text = transKeyCellVo.Text ?? "";
                                                transKeyCellVo.Text += transactionKeystr[Count].ToString();
                                            }
                                        }
                                        else transKeyCellVo.Text += transactionKeystr[Count].ToString();
                                    }
                            }
                            dataRowCashTrans["TrnasKeyUs"] = transKeyCellVo.Text;
                            int payTypeCount = 0;
                            // Each amount is placed in the column whose 1-based position in the
                            // map's Values has the same pay-type text from the third character on.
                            // If the match is third, the amount goes to PayTypeUs3. An unmatched
                            // pay type is not shown, and a pay type shorter than two characters
                            // throws.
                            foreach (DepositCashDrawerVO depositCashDrawerVO in cashDrawerTrans.PayTypeCashDrawerVOs)
                            {
                                int headerPos = 0;
                                foreach (string payTypeDesc in USPayTypeLangMap.Values)
                                {
                                    headerPos++;
                                    string s = payTypeDesc.Substring(2);
                                    string s1 = depositCashDrawerVO.PayType.Substring(2);

                                    if (s.Equals(s1))
                                    {
                                        // Columns are numbered by the pay type's position in the
                                        // header.
                                        payTypeCount = headerPos;
                                        dataRowCashTrans["PayTypeUs" + payTypeCount.ToString()] = StringUtil.amtToString(depositCashDrawerVO.TotAmt, true);
                                        break;
                                    }
                                }

                            }
                            cashDrTransUsDt.Rows.Add(dataRowCashTrans);
                        }
                        // The sub total places amounts by their position in
                        // TotalAmountPayTypeList, not by matching pay type. That list must
                        // therefore follow the same order as the header columns.
                        DataRow dataRowCashTransSub = cashDrTransUsDt.NewRow();
                        int totPaytypeSub = 0;
                        dataRowCashTransSub["PaymentDateUs"] = "Sub Total";
                        foreach (DepositCashDrawerVO depositCashDrawerVO in cashDrawerTransVOsByDt.TotalAmountPayTypeList)
                        {
                            // The drawer id is set only inside the loop, so an empty total list
                            // leaves this row without CashDrId.
                            if (transactionInquiryDetailVO.CashdrDto != null) dataRowCashTransSub["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();

                            totPaytypeSub++;
                            dataRowCashTransSub["PayTypeUs" + totPaytypeSub.ToString()] = StringUtil.amtToString(depositCashDrawerVO.TotAmt, true);
                        }
                        cashDrTransUsDt.Rows.Add(dataRowCashTransSub);
                    }

                }
                // The grand total also places amounts by list position, one row per drawer that
                // had date groups.
                if (transactionInquiryDetailVO.CashDrawerTransVOsByDt != null && transactionInquiryDetailVO.CashDrawerTransVOsByDt.Count > 0)
                {
                    DataRow dataRowCashTransGrand = cashDrTransUsDt.NewRow();
                    dataRowCashTransGrand["PaymentDateUs"] = "Grand Total";
                    int grandtotPaytype = 0;
                    if (transactionInquiryDetailVO.CashdrDto != null) dataRowCashTransGrand["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();

                    foreach (DepositCashDrawerVO depositCashDrawerVO in transactionInquiryDetailVO.GrandTotalCashDrawerVOs)
                    {
                        grandtotPaytype++;
                        dataRowCashTransGrand["PayTypeUs" + grandtotPaytype.ToString()] = StringUtil.amtToString(depositCashDrawerVO.TotAmt, true);
                        GrandtotalCashDrawerVOAmount.Add(depositCashDrawerVO);
                    }
                    cashDrTransUsDt.Rows.Add(dataRowCashTransGrand);
                }
            }
            // The header and watermark row is added once, after all drawers, which gives the
            // report a single ReportInfo row.
            DataTable dataTableReportInfo = ds.Tables["ReportInfo"];
            DataRow drReportInfo = dataTableReportInfo.NewRow();
            drReportInfo["Header1"] = UtilSettings.CMVReportHeader;

            string waterMarkText = "";
            waterMarkText = IrpSettings.WaterMarkTxt;
            drReportInfo["watermark"] = waterMarkText;
            dataTableReportInfo.Rows.Add(drReportInfo);
        }

        /// <summary>
        /// Acts only when the delivery type is "P" (any case) and both delivery fields are set. It
        /// shows or prints the file, stores the resulting message text in Message, and sets isprint
        /// false only when the error text contains GEN1134.
        /// </summary>
        private void printReport(string completeFilePath, string reportTitle, SessionContext sessionContext)
        {
            String atgTempPath = string.Empty;
            if (elecDelType != null && elecDelDetails != null && StringUtil.equalsIgnoreCase(elecDelType, "P"))
            {
                AppErrors appErrors = new AppErrors();

                appErrors.addAppErrors(_ServiceUtil.ShowOrPrintReport(completeFilePath, reportTitle, elecDelType, "../",
                    elecDelDetails, out atgTempPath, sessionContext, null));
                Message = Convert.ToString(AppUtil.extractString(appErrors));
                if (AppUtil.extractErrors(appErrors) != null && (AppUtil.extractErrors(appErrors).ToString()).Contains("GEN1134")) isprint = false; else isprint = true;
            }
        }

        /// <summary>
        /// Exports a PDF listing the given account numbers, one Office row each in Key1, titled as
        /// a reminder or update notice, and returns its path. An empty list still produces a report
        /// containing only the header row.
        /// </summary>
        public string serviceProviderBatch(SessionContext context, List<int> listOfAccount, string process,string reportMode)
        {
            string path = ReportFolderPath.Enterprise.ServiceProviderPath;
            string reportPath = string.Empty;
            string file = string.Empty;
            // Only reportMode "REP" picks the reminder file name; any other value, including null,
            // gives the update name.
            if (reportMode == "REP")
            {
                file = "ReminderNoticeForServiceProvider";
            }
            else
            {
                file = "UpdateNoticeForServiceProvider";
            }
                // The date follows the file prefix with no separator, then an underscore and the
                // time to the millisecond.
                reportPath = path + file + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            reportPath= AppUtil.getReportFileName(reportPath, CredentialFileSuffix.PDF, context.getUserId());
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
            try
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/EntCrystal.xsd"));
                DataTable dataTableReportInfo = dataSet.Tables["ReportInfo"];
                DataTable officeTable = dataSet.Tables["Office"];
                DataRow drReportInfo = dataTableReportInfo.NewRow();
                // process "RN" or "US" fixes the title regardless of reportMode. Any other process
                // falls back to reportMode, so the title can differ from the file name when
                // process and mode disagree.
                if (process == "RN")
                {
                    drReportInfo["Header1"] = "Reminder notice List";
                }
                else if (process == "US")
                {
                    drReportInfo["Header1"] = "Update notice List";
                }
                else
                {
                    if (reportMode == "REP")
                    {
                        drReportInfo["Header1"] = "Reminder notice List";
                    }
                    else
                    {
                        drReportInfo["Header1"] = "Update notice List";
                    }
                }                      
                string waterMarkText = "";
                waterMarkText = IrpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMarkText;
                dataTableReportInfo.Rows.Add(drReportInfo);
                for (var i = 0; i < listOfAccount.Count; i++)
                {
                    DataRow drItem = officeTable.NewRow();
                    // Each account number becomes one Office row; the template reads these from
                    // Key1.
                    drItem["Key1"] = listOfAccount[i];
                    officeTable.Rows.Add(drItem);
                }
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ServiceProviderNotification,
                    dataSet, string.Empty, string.Empty, reportPath,
                    false,
                    ExportFormatType.PortableDocFormat, null, null);
                logger.debug("Exiting EntGenerateReport.serviceProviderBatch()");
                // The path is returned from inside the try block, so the catch rethrows all
                // failures before any return.
                return reportPath;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.serviceProviderBatch():" + ex);
                throw new Exception("Exception in EntGenerateReport.serviceProviderBatch():" + ex.Message, ex);
            }

        }
    }
}
