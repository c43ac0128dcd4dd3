/*
 * Runs a batch that finds accounts with IFTA credit older than the last eight quarters and,
 * depending on the operation mode, reports or removes it. getIftaCreditRemove gets a start date
 * from the payment query service and uses the start of the current calendar quarter as the end
 * date, then fetches per-account credit and debit totals from the escrow DAO. For each account,
 * the ineligible amount is total credits minus credits from the last eight quarters minus total
 * debits; only positive amounts are listed. Mode "R" also writes a Crystal PDF of the same
 * accounts, and mode "U" replaces the account's escrow balance row with a reduced one. Results and
 * errors go into the caller's BatchResponse as fixed-width text lines.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public class IftaCrdetitRemove
    {
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;

        public IftaCrdetitRemove(IPaymentQueryService paymentQueryService, MvCustCrEscrowDao mvCustCrEscrowDao)
        {
            _paymentQueryService = paymentQueryService;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
        }

        /// <summary>
        /// Appends to and returns the same batchResponse it receives. Operation modes are compared
        /// case-sensitively: "R" adds the PDF, "U" writes to the database, and any other value only
        /// produces the text listing.
        /// </summary>
        public BatchResponse getIftaCreditRemove(BatchResponse batchResponse, DateTime runDate,
            string operationMode)
        {
            int totalCount = 0;

            try
            {
                string maxDate = _paymentQueryService.getDateForIFTACrdtRemove(runDate);
                // Maps the run month to the first month of its quarter and builds an M/01/yyyy
                // string. Examples: month 2 gives "1/01/" plus the year, month 5 gives "4/01/",
                // month 11 gives "10/01/".
                string endDate = ((runDate.Month < 4) ? "1" : (runDate.Month < 7 && runDate.Month > 3) ? "4" :
                    (runDate.Month < 10 && runDate.Month > 6) ? "7" : "10")
                    + "/01/" + runDate.Year.ToString();

                // The printed end date is the day before the current quarter starts. Example: a
                // run in May prints March 31 of the same year, and a run in February prints
                // December 31 of the year before.
                batchResponse.Info.AppendLine("Quarter Start Date : " + maxDate + " , " + "Quarter End Date : " +
                    StringUtil.DateToString(StringUtil.ConvertToDateTime(endDate).AddDays(-1)));
                DataSet iftaRemoveCreDataSet = new DataSet();
                iftaRemoveCreDataSet = _MvCustCrEscrowDao.fetchDataForIFTACrdtRmvBatch(
                    StringUtil.ConvertToDateTime(maxDate).Date, StringUtil.ConvertToDateTime(endDate).Date);

                // With no rows, SuccessRecords and TotalRecords are left as the caller set them.
                if (iftaRemoveCreDataSet.Tables[0].Rows.Count > 0)
                {
                    if (operationMode == "R")
                    {
                        // The PDF is built before the loop and reads current balances, so in R
                        // mode it lists the same accounts the text listing does.
                        generateReportPdfFileForIftaCrdRmv(iftaRemoveCreDataSet);
                    }

                    for (int outerCount = 0; outerCount < iftaRemoveCreDataSet.Tables[0].Rows.Count; outerCount++)
                    {
                        decimal allCredits = StringUtil.ConvertToDecimal(iftaRemoveCreDataSet.Tables[0].Rows[outerCount][
                            "TOTCRDT"].ToString());
                        decimal allDebits = StringUtil.ConvertToDecimal(iftaRemoveCreDataSet.Tables[0].Rows[outerCount][ "TOTDEBIT"].ToString());
                        decimal creditLast8Qrtr = StringUtil.ConvertToDecimal(
                            iftaRemoveCreDataSet.Tables[0].Rows[outerCount]["QRTCREDIT"].ToString());
                        decimal IneligibleCreditAmt = 0;

                        // Accounts without a positive credit total are skipped. Example: credits
                        // 500, last-eight-quarter credits 200 and debits 100 give an ineligible
                        // amount of 200; with debits of 300 the result is 0 and the account is
                        // skipped.
                        if (allCredits > 0)
                        {
                            IneligibleCreditAmt = allCredits - creditLast8Qrtr - allDebits;
                           
                            if (IneligibleCreditAmt > 0)
                            {
                                batchResponse.Info.AppendLine();
                                totalCount++;
                                MvCustCrEscrowDto ccescdto = new MvCustCrEscrowDto();
                                ccescdto = _MvCustCrEscrowDao.getAvlBalForIftaCredit(
                                    StringUtil.ConvertToInt(iftaRemoveCreDataSet.Tables[0].Rows[outerCount]["CAN"].ToString()));                                 
                                // The balances are captured before any update so the text line
                                // shows the values from before the removal.
                                decimal CurrbalAmt = ccescdto.CrAmtCur;
                                decimal PrevbalAmt = ccescdto.CrAmtPrev;
                                
                                // The removal is done in two writes: the existing escrow row is
                                // marked Consumed, then the same DTO is inserted as a new
                                // Available row. EscrowNbr is reset to 0 for the insert. Example:
                                // current balance 800 and ineligible 200 give a new row with
                                // current 600 and previous 800.
                                if (operationMode == "U")
                                {
                                    ccescdto.EscrowStatInd = paymentStatusInd.Consumed;
                                    ccescdto.LastUpdTs = System.DateTime.Now;
                                    ccescdto.LastUpdUserid = "BATCHPROC";
                                    _MvCustCrEscrowDao.updateMvCustCrEscrowDto(ccescdto);

                                    ccescdto.EscrowNbr = 0;
                                    ccescdto.EscrowStatInd = paymentStatusInd.AVIALABLE;
                                    ccescdto.CrAmtCur = ccescdto.CrAmtCur - IneligibleCreditAmt;
                                    ccescdto.CrAmtPrev = CurrbalAmt;  
                                    ccescdto.EscrowReason = EscrowReasonCodes.IFTCRDRMV;
                                    ccescdto.LastUpdTs = System.DateTime.Now;
                                    ccescdto.LastUpdUserid = "BATCHPROC";
                                    ccescdto.CreateTs = System.DateTime.Now;
                                    ccescdto.CreateUserid = "BATCHPROC";
                                    _MvCustCrEscrowDao.insertMvCustCrEscrowDto(ccescdto);
                                }

                                // The column header is written only just before the first
                                // qualifying account, so a run with no qualifying accounts
                                // produces no table.
                                if (totalCount == 1)
                                {
                                    batchResponse.Info.AppendLine();
                                    batchResponse.Info.AppendLine(
                                          StringUtil.center("ACCOUNT NO.", 14) +
                                          StringUtil.center("LEGAL NAME", 60) +
                                          StringUtil.center("CURRENT BALANCE", 17) +
                                          StringUtil.center("PREVIOUS BALANCE", 20) +
                                          StringUtil.center("INELIGIBLE CREDIT", 21) +
                                          StringUtil.center("8 QUARTER CREDIT", 17) +
                                          StringUtil.center("ALL CREDIT", 20) +
                                          StringUtil.center("ALL DEBIT", 20)
                                       );
                                    batchResponse.Info.AppendLine(StringUtil.center(
                                        "-------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------", 190));
                                }

                                // The padding widths keep each value roughly under its centered
                                // column heading; the name column is padded to 40 even though its
                                // heading is centered in 60.
                                string iftaTextInfo = StringUtil.leftPad(iftaRemoveCreDataSet.Tables[0].Rows[outerCount]["CAN"].ToString(), 10) +
                                    StringUtil.leftPad(string.Empty, 4) +
                                    StringUtil.leftPad(ccescdto.BusName, 40) +
                                    StringUtil.leftPad(string.Empty, 4) +
                                    StringUtil.leftPad(CurrbalAmt.ToString(), 30) +
                                    StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.leftPad(PrevbalAmt.ToString(), 14) +
                                    StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.leftPad(IneligibleCreditAmt.ToString(), 15) +
                                    StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.leftPad(creditLast8Qrtr.ToString(), 11) +
                                    StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.leftPad(allCredits.ToString(), 11) +
                                    StringUtil.leftPad(string.Empty, 6) +
                                    StringUtil.leftPad(allDebits.ToString(), 11) +
                                    StringUtil.leftPad(string.Empty, 6);
                                   
                                batchResponse.Info.AppendLine(iftaTextInfo);

                            }
                        }
                    }

                    // Only listed accounts are counted, and the total is set equal to that count,
                    // not to the number of fetched rows.
                    batchResponse.SuccessRecords = totalCount;
                    batchResponse.TotalRecords = batchResponse.SuccessRecords;
                }
            }
            catch (Exception ex)
            {
                // On failure, the count reached so far is kept and the exception text is added to
                // ErrorMessage; the exception is not rethrown.
                batchResponse.SuccessRecords = totalCount;
                batchResponse.SuccessFlag = false;
                batchResponse.ErrorMessage.AppendLine("Exception: " + ex);
            }

            return batchResponse;
        }

        /// <summary>
        /// Writes the PDF into the IFTA credit-removal folder; the folder path is joined directly
        /// to the file name, so the configured folder must end with a path separator. It applies
        /// the same ineligible-credit test as the batch loop and records how many accounts
        /// qualified in the ReportInfo Header1 column.
        /// </summary>
        private void generateReportPdfFileForIftaCrdRmv(DataSet ds)
        {
            string Xmlpath = string.Empty;
            
            string filenamepath = string.Empty;
            
            string folderPath = ReportFolderPath.Enterprise.IFTACrdRemoveFilePath;

            try
            {
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                // The timestamp in the name has second resolution, so two runs within the same
                // second produce the same file name.
                string fileName = "IFTA_CRDT_RMV_REPORT_" + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".pdf";

                folderPath = folderPath + fileName;

                DataSet Xmlds1 = new DataSet();
                Xmlds1.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/EntCrystal.xsd"));
                DataTable dataTable = Xmlds1.Tables["IftaCrdRmv"];
                DataTable dataHeader = Xmlds1.Tables["ReportInfo"];
                DataRow dataHeaderRows = dataHeader.NewRow();
                string watermarktext = "";
                watermarktext = IrpSettings.WaterMarkTxt;
                dataHeaderRows["watermark"] = watermarktext;


                int TotalNumRecords = 0;
                for (int Index = 0; Index < ds.Tables[0].Rows.Count; Index++)
                {
                    decimal allCredits = 0.00M;
                    decimal allDebits = 0.00M;
                    decimal creditLast8Qrtr = 0.00M;
                    allCredits = StringUtil.ConvertToDecimal(ds.Tables[0].Rows[Index]["TOTCRDT"].ToString());
                    allDebits = StringUtil.ConvertToDecimal(ds.Tables[0].Rows[Index]["TOTDEBIT"].ToString());
                    creditLast8Qrtr = StringUtil.ConvertToDecimal(ds.Tables[0].Rows[Index]["QRTCREDIT"].ToString());

                    if (allCredits > 0.00m && allCredits > 0.00M)
                    {
                        decimal IneligibleCreditAmt = allCredits - creditLast8Qrtr - allDebits;
                       
                        if (IneligibleCreditAmt > 0)
                        {
                            DataRow dataRow = dataTable.NewRow();
                            // Balances and legal name come from a fresh DAO read per account, not
                            // from the fetched totals row.
                            MvCustCrEscrowDto ccescdto = _MvCustCrEscrowDao.getAvlBalForIftaCredit(
                                StringUtil.ConvertToInt(ds.Tables[0].Rows[Index]["CAN"].ToString()));

                            dataRow["IftCan"] = ccescdto.Can;
                            dataRow["IftLegalName"] = ccescdto.BusName;
                            dataRow["IftCurBal"] = ccescdto.CrAmtCur;
                            dataRow["IftPrevBal"] = ccescdto.CrAmtPrev;
                            dataRow["IftIneligibleCrd"] = IneligibleCreditAmt.ToString();
                            dataRow["IftAllCredit"] = allCredits.ToString();
                            dataRow["IftAllDebits"] = allDebits.ToString();
                            dataRow["Ift8QrtrCrd"] = creditLast8Qrtr.ToString();
                            dataTable.Rows.Add(dataRow);
                            TotalNumRecords++;
                        }
                    }
                }
                // The header row is added after the loop because it carries the final count of
                // report rows.
                dataHeaderRows["Header1"] = TotalNumRecords.ToString();
                dataHeader.Rows.Add(dataHeaderRows);

                AppUtil.reportLoadAndExportToDisk(false, false,
                    Urls.CrystalRepots.IftaCrdtRemoveReport, Xmlds1, string.Empty, string.Empty, folderPath, false,
                    ExportFormatType.PortableDocFormat, null, null);
                    
                filenamepath = folderPath;
            }
            catch (Exception ex)
            {
                // Failures are wrapped and rethrown, so in R mode the caller's catch records them
                // and the text listing is not built.
                throw new Exception("Exception in IftaCrdetitRemove.generateReportPdfFileForIftaCrdRmv():" + ex.Message, ex);
            }
        }
    }
}
