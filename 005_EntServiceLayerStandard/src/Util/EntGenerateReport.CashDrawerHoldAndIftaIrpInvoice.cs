/*
 * Builds two Crystal report PDFs by filling tables of the EntCrystal.xsd schema and passing the
 * data set to AppUtil.reportLoadAndExportToDisk. The cash drawer hold report reads the drawer, its
 * latest deposit reconciliation and that reconciliation's held pay types. It then writes a cash
 * row, per-denomination rows, per-pay-type rows and a closing Total row for one currency. The
 * IFTA/IRP invoice report looks up the client and a mailing or fallback address, adds one row per
 * selected invoice with its audit period, and adds a credit/total footer. Both methods set the
 * shared message field when printing and return the PDF path.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Errorcorrection;
using GenOutbound.Standard.Service.IQuery;
using Utility.Standard.Vo.IFTA;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Util
{


    public partial class EntGenerateReport
    {  

        /// <summary>
        /// Returns the path of the exported PDF. The drawer, the newest deposit reconciliation and
        /// its pay-type lines with status "H" drive every row, and currencytype ("CAD" or "USD")
        /// picks which lines appear. Any exception is logged and rethrown wrapped, so no path is
        /// returned then.
        /// </summary>
        public String generateCashDrawerHoldReport(SessionContext context, DateTime bussDate, String locNm, int cashDrId, string elecDelType, string PrinterName, AppErrors appErrors, string currencytype)
        {


            DataSet ReportDS = new DataSet();
            string Path = "";
            string strPdfPath = "";

            // The schema must be loaded before the Deposit_Info table is looked up, or
            // ReportDS.Tables would have no such table to fill.
            ReportDS.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            bool result = false;

            try
            {
                List<MvDenDto> lstMvDenDto = new List<MvDenDto>();
                List<MvCdReconPayTypeDto> lstPayTypeDto = null;
                MvCashDrDto mvCashDrDto = _mvCashDrDao.getByKey(cashDrId);
                // ReconId and DepId of this reconciliation are read below without a null check, so
                // a drawer with no reconciliation ends in the catch block.
                MvCdReconDto maxreconDto = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrId);

                lstPayTypeDto = _cashDrawerQueryService.getMvCdReconPayTypeDtos(maxreconDto.ReconId, "H");

                DataTable dt = ReportDS.Tables["Deposit_Info"];
                MvDepositDto mvdepositDto = null;

                // The deposit date is only shown when the reconciliation is linked to a positive
                // deposit id; otherwise the Deposit_Dt cells stay empty.
                if (maxreconDto.DepId != null && maxreconDto.DepId > 0)
                {
                    mvdepositDto = _mvDepositDao.getMvDepositDto(StringUtil.ConvertToInt(maxreconDto.DepId));
                }
                int Count1 = 0, Count2 = 0;
                decimal DepositAmount = 0;
                CdLocationDto CdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
                string Add = string.Empty;
                Add = CdLocationDto.LocName;
                // Name, street, "city jur zip" and phone are joined with three literal ", "
                // separators, so the split below always yields at least four parts and indexes 0
                // to 3 exist. A comma inside a field shifts the parts; for example, a street "Unit
                // 4, Main St" puts "Unit 4" in BankAddress1 and "Main St" in BankAddress2.
                string Address = Add + ", " + CdLocationDto.Address + ", " + CdLocationDto.City + " " + CdLocationDto.Jur + " " + AppUtil.convertZipCode(CdLocationDto.PostCd, CdLocationDto.Jur) + ", " + AppUtil.convertPhoneNo2(CdLocationDto.PhoneNo);
                string[] addressArray = Address.Split(',');

                for (int i = 0; i < lstMvDenDto.Count; i++)
                {
                    Count2 = Count2 + lstMvDenDto[i].BillCnt;
                }

                CdBanksDto bnk = _CdBanksDao.getCdBanksDto(mvCashDrDto.BankCd);
                string BankDetails = "";

                if (bnk != null)
                {
                    // Example: bank name "First Bank", code 12 and location "Downtown" give "First
                    // Bank - 12 - Downtown"; with no bank record the column stays blank.
                    BankDetails = bnk.BankName + " - " + mvCashDrDto.BankCd + " - " + bnk.Location;
                }

              
                // With no held pay types, no detail rows are written and the report carries only
                // the Total row with 0.00 and a count of 0.
                if (lstPayTypeDto.Count > 0)
                {
                    // Priority order and currency come from the pay-type reference data valid
                    // today. A reconciliation line whose pay type is not found keeps its own
                    // values.
                    List<CdPayTypeDto> cdPayTypeList = _CdPayTypeDao.getCdPayTypes(DateTime.Now, DateTime.Now);

                    foreach (MvCdReconPayTypeDto item in lstPayTypeDto)
                    {
                        if (cdPayTypeList.Find(a => a.PayType == item.PayType) != null)
                        {
                            item.Priority_Order = cdPayTypeList.Find(a => a.PayType == item.PayType).Priority_Order;
                            item.CurrencyType = cdPayTypeList.Find(a => a.PayType == item.PayType).CurrencyType;
                        }
                    }

                    // OrderBy is stable, so lines with equal priority keep the order the query
                    // returned.
                    lstPayTypeDto = lstPayTypeDto.OrderBy(a => a.Priority_Order).ToList();


                    MvCdReconPayTypeDto BillCoinDto =null;
                    // Any currency other than "CAD" takes the "UICSH" branch, so an unexpected
                    // code still looks for that cash pay type.
                    if (currencytype == "CAD")
                    {
                        BillCoinDto = lstPayTypeDto.Where(a => a.PayType.Equals("CICSH")).FirstOrDefault();
                    }
                    else
                    {
                        BillCoinDto = lstPayTypeDto.Where(a => a.PayType.Equals("UICSH")).FirstOrDefault();
                    }


                    if (BillCoinDto != null)
                    {
                        // The cash line is taken out of the list so the per-pay-type loop below
                        // does not print it a second time. Its update count and pay type select
                        // the denominations for this reconciliation.
                        lstPayTypeDto.Remove(BillCoinDto);
                        lstMvDenDto = _mvDenDao.getDenominationForReconcile(maxreconDto.ReconId, BillCoinDto.UpdCnt.ToString(), BillCoinDto.PayType);
                    }

                    if (BillCoinDto != null)
                    {
                        DataRow rowCheque = dt.NewRow();
                        rowCheque["DepositType"] = _CdPayTypeDao.getCdPayTypeDto(BillCoinDto.PayType).PayTypeDesc;
                        rowCheque["ELNENORInitial"] = mvCashDrDto.CreateUserid.ToUpper();
                        rowCheque["BankInitial"] = BankDetails;
                        rowCheque["CurrType"] = BillCoinDto.CurrencyType;
                        // DepositAmount accumulates the cash amount and every matching pay-type
                        // amount, and ends up on the Total row.
                        DepositAmount = DepositAmount + BillCoinDto.Amt;
                        rowCheque["DepositAmount"] = BillCoinDto.Amt.ToString("0.00");
                        rowCheque["BankName"] = addressArray[0].Trim();
                        rowCheque["BankAddress1"] = addressArray[1].Trim();
                        rowCheque["BankAddress2"] = addressArray[2].Trim();
                        rowCheque["BankAddress3"] = addressArray[3].Trim();
                        rowCheque["BussDate1"] = StringUtil.DateToString(bussDate);
                        rowCheque["Deposit_Dt"] = mvdepositDto != null ? StringUtil.DateToString(mvdepositDto.DepositDt) : "";
                        rowCheque["DepId"] = mvCashDrDto.CashDrId;
                        rowCheque["LocNM1"] = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId).LocName;
                        // The LocId column receives the currency code, not a location id.
                        rowCheque["LocId"] = currencytype;
                        dt.Rows.Add(rowCheque);
                    }

                    // Without a cash line, lstMvDenDto is still the empty list created above and
                    // this loop adds nothing.
                    for (int i = 0; i < lstMvDenDto.Count; i++)
                    {
                        // Only denominations whose BillCoin differs from the cash pay type of the
                        // chosen currency become rows. With a currency other than "USD" or "CAD"
                        // none do.
                        if (((currencytype == "USD" && lstMvDenDto[i].BillCoin != "UICSH") || ((currencytype == "CAD" && lstMvDenDto[i].BillCoin != "CICSH"))))
                        {
                            DataRow row = dt.NewRow();
                            row["DepositType"] = "Bill/Coin";
                            row["DepositType"] = "X" + lstMvDenDto[i].BillCoin;
                            // Count1 sums the bill counts of the printed denomination rows and
                            // becomes the DepositCount of the Total row; amounts are not added
                            // here.
                            Count1 = Count1 + lstMvDenDto[i].BillCnt;
                            row["DepositCount"] = lstMvDenDto[i].BillCnt;
                            row["ELNENORInitial"] = mvCashDrDto.CreateUserid.ToUpper();
                            row["BankInitial"] = "";
                            row["DepId"] = cashDrId;
                            dt.Rows.Add(row);
                        }

                    }

                    for (int i = 0; i < lstPayTypeDto.Count; i++)
                    {
                        // A pay type appears only when its CurrencyType, filled from the reference
                        // data above, equals the requested currency. Lines left with another or no
                        // currency are skipped and not totalled.
                        if (((currencytype == "USD" && lstPayTypeDto[i].CurrencyType == "USD") || ((currencytype == "CAD" && lstPayTypeDto[i].CurrencyType == "CAD"))))
                        {
                            DataRow row = dt.NewRow();
                            row["BankName"] = addressArray[0].Trim();
                            row["BankAddress1"] = addressArray[1].Trim();
                            row["BankAddress2"] = addressArray[2].Trim();
                            row["BankAddress3"] = addressArray[3].Trim();
                            row["DepositType"] = _CdPayTypeDao.getCdPayTypeDto(lstPayTypeDto[i].PayType).PayTypeDesc;

                            row["DepId"] = cashDrId;
                            row["LocNM1"] = lstPayTypeDto[i].OfficeId;
                            row["ELNENORInitial"] = mvCashDrDto.CreateUserid.ToUpper();
                            row["BankInitial"] = BankDetails;
                            row["CurrType"] = lstPayTypeDto[i].CurrencyType;
                            DepositAmount = DepositAmount + lstPayTypeDto[i].Amt;
                            row["DepositAmount"] = lstPayTypeDto[i].Amt.ToString("0.00");
                            row["BussDate1"] = StringUtil.DateToString(bussDate);
                            row["LocNM1"] = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId).LocName;
                            row["USDBankAccNo"] = "000-000-0 ";
                            row["LocId"] = currencytype;
                            row["Deposit_Dt"] = mvdepositDto != null ? StringUtil.DateToString(mvdepositDto.DepositDt) : "";
                            dt.Rows.Add(row);
                        }
                    }
                }
                // The Total row is always added, even when no detail rows exist.
                DataRow row1 = dt.NewRow();
                // The location id is concatenated with "001"; for location 12 the DepId is "12001"
                // and Pin1 below is "00000012001".
                row1["DepId"] = mvCashDrDto.LocId + (1).ToString("000");
                row1["ELNENORInitial"] = mvCashDrDto.CreateUserid.ToUpper();
                row1["DepositType"] = "Total";
                row1["DepositAmount"] = DepositAmount.ToString("0.00");
                row1["DepositCount"] = Count1;
                row1["BankInitial"] = BankDetails;
                row1["BankName"] = addressArray[0].Trim();
                row1["BankAddress1"] = addressArray[1].Trim();
                row1["BankAddress2"] = addressArray[2].Trim();
                row1["BankAddress3"] = addressArray[3].Trim();
                row1["BussDate1"] = StringUtil.DateToString(bussDate);
                row1["LocNM1"] = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId).LocName;
                row1["Pin1"] = "000000" + mvCashDrDto.LocId + (1).ToString("000");
                row1["LocId"] = currencytype;
                dt.Rows.Add(row1);

                Path = Constants.ReportFolderPath.Enterprise.CloseCashDrawerReport;

                // Example: USD, location 12, drawer 345 and user "jdoe" give
                // "CashDrawerReportForUSD_12_345jdoe_05.03.2024.14.30.00.pdf", with day-first time
                // to the second.
                String xFile = "CashDrawerReportFor" + currencytype + "_" + mvCashDrDto.LocId + "_" + cashDrId.ToString() + context.getUserId() + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";
                if (!System.IO.Directory.Exists(Path))
                    System.IO.Directory.CreateDirectory(Path);
                string scanDDMMYY = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

              
                    // Printing is requested only when the ElectronicDeliveryType member is "P".
                    // The export call receives that flag together with PrinterName.
                    IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;

                    result = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.CashDrawerHoldReport, ReportDS
                             , String.Empty, String.Empty, Path + xFile, IsPrintRequired, ExportFormatType.PortableDocFormat, null, PrinterName);
                    // The path is returned whether or not the export reported success; result only
                    // chooses the print message.
                    strPdfPath = Path + xFile;

                    // Print outcome is reported through the message field (GEN1238 on success,
                    // GEN1134 on failure). A blank printer name adds IRPPAY67 to the caller's
                    // appErrors instead.
                    if (IsPrintRequired)
                    {
                        if (StringUtil.IsNotNull(PrinterName))
                        {
                            if (result)
                            {
                                message = string.Format(utilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1238), AppResources.btnCashDrawerReport);
                            }
                            else
                            {
                                message = string.Format(utilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1134), AppResources.btnCashDrawerReport);
                            }
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        }
                    }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generateCashDrawerHoldReport():" + e?.ToString());
                // The original exception is kept as the inner exception so the caller still sees
                // the root cause.
                throw new Exception("Exception in EntGenerateReport.generateCashDrawerHoldReport():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.generateCashDrawerHoldReport()");
            return strPdfPath;
        }


        /// <summary>
        /// Returns the PDF path. totalRecorsSelected sets how many entries of selectedRecordsInfo
        /// are read, so it must not exceed the list length or indexing throws inside the try block.
        /// </summary>
        public string generateIftaIrpInvoiceReport(int accountNo, string explanation, int totalRecorsSelected, List<IftaIrpInvoiceVo.IftaIrpInvoiceRow> selectedRecordsInfo, String printer, SessionContext context)
        {

            DataSet ReportDS = new DataSet();
            string outPdfFilePath = "";
            bool result = false;
            AppErrors appErrors = new AppErrors();
            // Loading the schema first gives ReportInfo, InventoryInfo and Inventory tables the
            // columns that the rows below write into.
            ReportDS.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

            string path = Constants.ReportFolderPath.Enterprise.IftaIrpInvoiceReportPath;
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            // HH is the 24-hour clock. The milliseconds keep names from the same second distinct,
            // and the user id and suffix are added by getReportFileName.
            outPdfFilePath = path + "ENT_IftaIrpInvoiceReport_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The path is built before the try block, so a failure here is not logged or wrapped
            // by the catch below.
            outPdfFilePath = AppUtil.getReportFileName(outPdfFilePath, Constants.CredentialFileSuffix.PDF, context.getUserId());


            try
            {
                DataTable invoiceReportInfoTable = ReportDS.Tables["ReportInfo"];

                DataTable invoiceReportInvoiceTable = ReportDS.Tables["InventoryInfo"];

                DataTable invoiceReportFooterTable = ReportDS.Tables["Inventory"];

                EntClientDto entClientDto = null;
                // The client is read first because the IRP branch uses its can and Header1 uses
                // its business name; Header1 falls back to "" when no client is found.
                entClientDto = _entClientDao.getEntDetalsByCAN(accountNo);

                EntClientAddressDto entClientAddressDto = null;
                entClientAddressDto = _entClientDao.getAddrByCANOnAddressType(accountNo, "M");

                // The "M" address is replaced by the "P" address when none was found or when its
                // jurisdiction, zip or first line equals the empty string ignoring case.
                if (entClientAddressDto == null || StringUtil.equalsIgnoreCaseOr("", entClientAddressDto.juris, entClientAddressDto.zip, entClientAddressDto.addrlineOne))
                    entClientAddressDto = _entClientDao.getAddrByCANOnAddressType(accountNo, "P");

                string addrlineOne = string.Empty;
                string addrlineTwo = string.Empty;
                string addrlinethree = string.Empty;

                if (entClientAddressDto != null)
                {
                    addrlineOne = entClientAddressDto.addrlineOne;
                    // Lines two and three are filled only when the stored second line is empty. A
                    // stored second line leaves both as empty strings.
                    if (entClientAddressDto.addrlineTwo == null || entClientAddressDto.addrlineTwo == string.Empty)
                    {
                        addrlineTwo = entClientAddressDto.city + "  " + entClientAddressDto.juris + "  " + AppUtil.convertZipCode(entClientAddressDto.zip, entClientAddressDto.juris);
                        // Line three carries the upper-cased Canada label only for country "CA"
                        // and is blank otherwise.
                        addrlinethree = entClientAddressDto.country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                    }
                }



                EntInvoiceDto entInvoiceDto = new EntInvoiceDto();



                decimal dueAmount = 0.00M;
                decimal creditAmount = 0.00M;
                decimal totalAmount = 0.00M;

                string programArea = string.Empty;
                string invoiceDate = string.Empty;
                string irpFmlCd = string.Empty;

                string invoiceNo = string.Empty;


                if (totalRecorsSelected != 0)
                {
                    // Each selected record adds one InventoryInfo row with invoice number, program
                    // area, invoice date and amount due in USD. totalAmount sums those amounts.
                    for (int i = 0; i < totalRecorsSelected; i++)
                    {
                        DataRow row = invoiceReportInvoiceTable.NewRow();

                        invoiceNo = selectedRecordsInfo[i].InvoiceNo;
                        entInvoiceDto = _entClientDao.fetchInvoiceDetails(invoiceNo);

                        if (entInvoiceDto != null)
                        {
                            dueAmount = entInvoiceDto.InvoiceAmtDueUsd;
                            totalAmount = totalAmount + dueAmount;
                            programArea = entInvoiceDto.ProgramArea;
                            invoiceDate = StringUtil.DateToString(entInvoiceDto.InvoiceDt.Date);


                            if (StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea, "IRP"))
                            {
                                // The escrow amount is negated, so a balance of -25.00 becomes a
                                // credit of 25.00. creditAmount is assigned rather than summed, so
                                // it holds the value from the last IRP invoice that had one.
                                MvCustCrEscrowDto mvCustCrEscrowDto = _MvCustCrEscrowDao.getNegativeAvlBalForAudit(entClientDto.can);
                                if (mvCustCrEscrowDto != null)
                                {
                                    creditAmount = (-1) * mvCustCrEscrowDto.CrAmtCur;
                                }


                                CorrectionDto correctionDto = null;
                                correctionDto = _irpQueryService.fetchAuditDetailsWithInvoice(StringUtil.ConvertToInt(invoiceNo));
                                if (correctionDto != null)
                                {

                                    // IRP rows show the mileage period of the audit linked to the
                                    // invoice, and IFTA rows show the audit start and end dates.
                                    // Other program areas leave FleetExpYr empty.
                                    row["FleetExpYr"] = StringUtil.DateToString(correctionDto.MlgFromDt.Date) + " - " + StringUtil.DateToString(correctionDto.MlgToDt.Date);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea, "IFTA"))
                            {
                                IfTaxReturnAuditDto ifTaxReturnAuditDto = null;
                                ifTaxReturnAuditDto = _iIFTAQueryServices.getIftaTaxReturnAuditFromInvoice(StringUtil.ConvertToInt(invoiceNo));
                                if (ifTaxReturnAuditDto != null)
                                {
                                    row["FleetExpYr"] = StringUtil.DateToString(ifTaxReturnAuditDto.AuditStartDate.Date) + " - " + StringUtil.DateToString(ifTaxReturnAuditDto.AuditEndDate.Date);

                                }
                            }
                        }
                        row["InvNumber"] = invoiceNo;
                        row["InvType"] = programArea;
                        row["DateInv"] = invoiceDate;
                        row["Amount"] = dueAmount;


                        invoiceReportInvoiceTable.Rows.Add(row);
                    }

                    // The credit is added once, after the loop. Invoices of 100.00 and 50.00 with
                    // a 25.00 credit give a footer total of 175.00.
                    totalAmount = totalAmount + creditAmount;

                    DataRow rows = invoiceReportFooterTable.NewRow();
                    // The footer reuses schema columns: VehicleCount holds the credit and column
                    // "i" holds the grand total. No footer row is added when no records were
                    // selected.
                    rows["VehicleCount"] = creditAmount;
                    rows["i"] = totalAmount;
                    invoiceReportFooterTable.Rows.Add(rows);
                }

                DataRow row1 = invoiceReportInfoTable.NewRow();
                row1["Header2"] = AppResources.lblauditbil;

                string watermark = "";
                watermark = Constants.IrpSettings.WaterMarkTxt;

                row1["watermark"] = watermark;

                row1["Header1"] = entClientDto == null ? "" : entClientDto.bussClient.BussName;
                row1["Header3"] = addrlineOne;
                row1["FromDate"] = addrlineTwo;
                // The info row reuses date columns: FromDate holds address line two and ToDate
                // holds the account number.
                row1["ToDate"] = accountNo;

                row1["Country"] = addrlinethree;

                invoiceReportInfoTable.Rows.Add(row1);


                // This trailing row in the invoice table carries the explanation in the User
                // column. It is added even when the explanation is blank, and then holds only
                // empty cells.
                DataRow rows1 = invoiceReportInvoiceTable.NewRow();

                if (StringUtil.isNotBlank(explanation))
                    rows1["User"] = AppResources.lblexplanation.ToUpper() + " : " + explanation.ToUpper();
                invoiceReportInvoiceTable.Rows.Add(rows1);

                // As in the cash drawer report, printing depends on the ElectronicDeliveryType
                // member being "P".
                IsPrintRequired = (ElectronicDeliveryType == "P") ? true : false;

                result = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.IftaIrpInvoiceReport, ReportDS
                                , String.Empty, String.Empty, outPdfFilePath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printer);

                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(printer))
                    {
                        if (result)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1238), AppResources.lbliftairp);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1134), AppResources.lbliftairp);
                        }
                    }
                    else
                    {
                        // The error goes to a local AppErrors that the caller never receives, so
                        // the message field set next is the only way the IRPPAY67 text reaches the
                        // caller.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY67);
                    }
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generateIftaIrpInvoiceReport():" + e?.ToString());
                // As above, the exception is logged at fatal level and rethrown with the original
                // as inner exception.
                throw new Exception("Exception in EntGenerateReport.generateIftaIrpInvoiceReport():" + e.Message, e);
            }

            logger.debug("Exiting EntGenerateReport.generateIftaIrpInvoiceReport()");
            return outPdfFilePath;
        }

    }
}
