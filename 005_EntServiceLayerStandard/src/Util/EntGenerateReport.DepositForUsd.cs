/*
 * Builds a PDF deposit statement for one deposit in one currency, identified by depId. Loading the
 * schema gives an empty Deposit_Info table, which is filled from three lookups by depId: the
 * pay-type totals, the deposit header, and the bill and coin counts. Rows go in a fixed order: the
 * currency's cash line if there is one, a Coin label row, one row per denomination, one row per
 * remaining pay type of that currency, and a total row that sums the amounts and counts. The
 * filled DataSet is then exported to disk, and the class-level IsPrintRequired flag set here
 * decides whether the export also prints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// The deposit statement of one deposit in one currency ("CAD" or "USD"), built like
        /// generateDeposit: the cash line, the coin and bill counts, one line per other pay type,
        /// and the total. It is written as a PDF and, when the delivery type is "P", printed on
        /// the given printer. Returns the file's path.
        /// </summary>
        public string generateDepositForUSD(SessionContext context, DateTime bussDate, string locNm, int depId, string elecDelType, string printer, AppErrors appErrors, string currType)
        {
            logger.debug("Entering EntGenerateReport.generateDepositForUSD()");
            DataSet oDsPrint = new DataSet();
            string st_Filepath = "";
            // Only the text "CAD", in any letter case, selects the CAD pay-type code and amount
            // fields, and any other value takes the USD path. The CurrType filters further down
            // use ==, so they are case-sensitive and only match rows whose stored currency equals
            // currType exactly.
            bool isCad = StringUtil.equalsIgnoreCase(currType, "CAD");

            // The schema is read outside the try block, so a missing or unreadable schema file
            // throws without the logging and wrapping done in the catch below.
            oDsPrint.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            try
            {
                // All three lookups use the same depId, so the pay types, the header and the
                // denominations all describe one deposit.
                List<MvDepositPayTypeDto> mvDepositPayTypeDtos = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);
                MvDepositDto mvDepositDto = _mvDepositDao.getMvDepositDto(depId);
                List<MvDepoDenominationDto> mvDepoDenominationDtos = _cashDrawerQueryService.getMvDepoDenominationDtosByDepId(depId);

                // The cash pay type of the currency: CICSH for CAD, UICSH for USD.
                MvDepositPayTypeDto mvDepositPayTypeCashDto = mvDepositPayTypeDtos.Where(a => a.PayType.Equals(isCad ? "CICSH" : "UICSH")).FirstOrDefault();
                // The cash entry is taken out of the list so that the other-pay-type loop below
                // does not write it a second time. When there is no cash entry, FirstOrDefault
                // gives null and the list stays unchanged.
                mvDepositPayTypeDtos.Remove(mvDepositPayTypeCashDto);

                DataTable dtDepositInfo = oDsPrint.Tables["Deposit_Info"];
                // dAmount sums the cash amount and every other pay-type amount in the currency,
                // while tolDepCoin sums only the denomination counts.
                decimal dAmount = 0;
                int tolDepCoin = 0;

                if (mvDepositPayTypeCashDto != null)
                {
                    decimal cashAmount = isCad ? mvDepositPayTypeCashDto.TotalDepositAmtCad : mvDepositPayTypeCashDto.TotalDepositAmtUsd;
                    DataRow drCash = dtDepositInfo.NewRow();
                    drCash["DepositType"] = mvDepositPayTypeCashDto.PayTypeDesc;
                    drCash["ELNENORInitial"] = context.getUserId().ToUpper();
                    drCash["BankInitial"] = "";
                    drCash["CurrType"] = mvDepositPayTypeCashDto.CurrType;
                    dAmount = dAmount + cashAmount;
                    drCash["DepositAmount"] = cashAmount;
                    drCash["BussDate1"] = StringUtil.DateToString(bussDate);
                    drCash["LocNM1"] = mvDepositDto.LocId;
                    // Of the detail rows, only the cash row carries DepId. The denomination rows
                    // and other pay-type rows leave it unset.
                    drCash["DepId"] = mvDepositDto.DepId;
                    dtDepositInfo.Rows.Add(drCash);
                }

                // The Coin row is only a label, with no amount or count. It is added even when the
                // deposit has no denominations in this currency.
                DataRow drCoin = dtDepositInfo.NewRow();
                drCoin["DepositType"] = "Coin";
                drCoin["ELNENORInitial"] = context.getUserId().ToUpper();
                dtDepositInfo.Rows.Add(drCoin);

                foreach (MvDepoDenominationDto mvDepoDenominationDto in mvDepoDenominationDtos.Where(a => a.CurrType == currType))
                {
                    DataRow drDepType = dtDepositInfo.NewRow();
                    // The type text is "X" followed by the denomination value, so a BillCoin of 20
                    // shows as "X20", with its count in DepositCount.
                    drDepType["DepositType"] = "X" + mvDepoDenominationDto.BillCoin;
                    // For example, counts of 3 and 5 give a DepositCount of 8 on the total row.
                    tolDepCoin += mvDepoDenominationDto.BillCnt;
                    drDepType["DepositCount"] = mvDepoDenominationDto.BillCnt;
                    drDepType["ELNENORInitial"] = context.getUserId().ToUpper();
                    drDepType["BankInitial"] = "";
                    dtDepositInfo.Rows.Add(drDepType);
                }

                foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos.Where(a => a.CurrType == currType))
                {
                    // Each remaining pay type adds its amount in the chosen currency to dAmount.
                    // For example, cash of 100.00 plus a cheque of 250.00 gives a total of 350.00.
                    decimal amount = isCad ? mvDepositPayTypeDto.TotalDepositAmtCad : mvDepositPayTypeDto.TotalDepositAmtUsd;
                    DataRow drChq = dtDepositInfo.NewRow();
                    drChq["DepositType"] = mvDepositPayTypeDto.PayTypeDesc;
                    drChq["ELNENORInitial"] = context.getUserId().ToUpper();
                    drChq["BankInitial"] = "";
                    drChq["CurrType"] = mvDepositPayTypeDto.CurrType;
                    dAmount = dAmount + amount;
                    drChq["DepositAmount"] = amount;
                    drChq["BussDate1"] = StringUtil.DateToString(bussDate);
                    drChq["LocNM1"] = mvDepositDto.LocId;
                    dtDepositInfo.Rows.Add(drChq);
                }

                DataRow drTol = dtDepositInfo.NewRow();
                drTol["DepositType"] = "Total Deposit";
                drTol["DepositAmount"] = dAmount;
                drTol["DepositCount"] = tolDepCoin;
                // The total row puts "Initial:" labels in both initial columns, where the detail
                // rows hold the upper-cased user id.
                drTol["BankInitial"] = "Initial:";
                drTol["ELNENORInitial"] = "Initial:";
                drTol["BussDate1"] = StringUtil.DateToString(bussDate);
                drTol["LocNM1"] = mvDepositDto.LocId;
                // Pin1 is six zeros, then LocId, then DepStatSeqNbr padded to three digits. A
                // LocId of "A1" with sequence 7 gives "000000A1007".
                drTol["Pin1"] = "000000" + mvDepositDto.LocId + mvDepositDto.DepStatSeqNbr.ToString("000");
                drTol["DepId"] = mvDepositDto.DepId;
                dtDepositInfo.Rows.Add(drTol);

                string fileLocation = Constants.ReportFolderPath.Enterprise.DepositInfoPdfPath;
                // The name holds the upper-cased currency and the time down to seconds, so two
                // statements for the same currency made within the same second get the same path.
                string sPdfFile = "DepositStatementFor" + currType.ToUpper() + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";
                if (!Directory.Exists(fileLocation))
                {
                    Directory.CreateDirectory(fileLocation);
                }
                // IsPrintRequired is a member of the class, not a local, so each call overwrites
                // the value left by the previous report.
                IsPrintRequired = (elecDelType == "P");
                // The return value of the export is not checked. The data argument is null here,
                // and printer is passed as the last argument.
                Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositInfoForUSD, oDsPrint, string.Empty, string.Empty, (fileLocation + sPdfFile), IsPrintRequired, ExportFormatType.PortableDocFormat, null, printer);
                // The path is set only after the export call returns, and it is returned whether
                // or not the export succeeded.
                st_Filepath = fileLocation + sPdfFile;
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.generateDepositForUSD():" + ex.ToString());
                // The original exception is kept as the inner exception, so no path is returned
                // when any step fails.
                throw new System.Exception("Exception in EntGenerateReport.generateDepositForUSD():" + ex.Message, ex);
            }

            logger.debug("Exiting EntGenerateReport.generateDepositForUSD()");
            return st_Filepath;
        }
    }
}
