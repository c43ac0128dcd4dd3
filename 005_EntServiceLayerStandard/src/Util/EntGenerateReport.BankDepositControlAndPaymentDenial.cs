/*
 * Builds report files on disk from query results and returns the name of the file written. The
 * bank deposit control method pulls month-to-date, correction and today's deposit lists. It sums
 * cash and cheque amounts per office in CAD and USD, adds one row per office to a DataSet shaped
 * by EntCrystal.xsd, and exports it as PDF or CSV depending on the delivery type. The payment
 * detail method collects active denial fee rows plus refund notice and office details for one
 * fleet supplement, then exports a PDF. Both log any failure inside their try block and rethrow it
 * wrapped in a new Exception.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using System.IO;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the name produced by AppUtil.getReportFileName. It returns an empty string when
        /// both the month-to-date and daily lists are null, or when delType is not E, D or C.
        /// isDataFound is reset to false first and only becomes true once a location reaches the
        /// daily block.
        /// </summary>
        public string generateBankDepositControl(DateTime startDate, DateTime endDate, string locId, string delType, ref bool isDataFound, SessionContext context)
        {
            isDataFound = false;
            logger.debug("Entering EntGenerateReport.generateBankDepositControl()");
            string bankDepositControl = "";
            string fileName = "";
            DataSet dataSet = new DataSet();
            try
            {
                // Loads the table definitions, including BankDepositControl, from the shared
                // schema so that dtCargo below exists with the named columns; the DataSet starts
                // with no rows.
                dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                // When endDate falls on today, the correction query gets an end one day later; any
                // other endDate passes through unchanged. The month-to-date query still uses the
                // original endDate.
                var newEndDate = endDate.Date.Equals(DateTime.Today) ? endDate.AddDays(1) : endDate;
                List<MvDepositPayTypeDto> officeDepoHash = _cashDrawerQueryService.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(startDate, endDate, locId);
                List<MvDepositPayTypeDto> officeCorrectionHash = _cashDrawerQueryService.getDepoPaytypeDtoForBankDepositcontrolForCorrection(startDate,newEndDate,locId);
                // Today's figures are queried for the current day to the next day, independent of
                // startDate and endDate.
                var currentDate = DateTime.Today.Date;
                var nextDate = currentDate.AddDays(1);
                List<MvDepositPayTypeDto> officeDailyHash = _cashDrawerQueryService.getDepoPaytypeDtoForBankDepositcontrolForDaily(currentDate, nextDate, locId); 
                DataTable dtCargo = dataSet.Tables["BankDepositControl"];
                // Per-location accumulators; they are zeroed after each office row is added.
                decimal decMonthToDateDepoCad = 0.00M;
                decimal decMonthToDateDepoCheqAndDraftCad = 0.00M;
                decimal decMonthToDateDepoUsd = 0.00M;
                decimal decMonthToDateDepoCheqAndDraftUsd = 0.00M;
               
                string strOfficeId = "";
               
                
                decimal decDailyDepoCad = 0.00M;
                decimal decDailyDepoCheqAndDraftCad = 0.00M;
                decimal decDailyDepoUsd = 0.00M;
                decimal decDailyDepoCheqAndDraftUsd = 0.00M;
                decimal decCorrectionDepoCad = 0.00M;
                decimal decCorrectionDepoCheqAndDraftCad = 0.00M;
                decimal decCorrectionDepoUsd = 0.00M;
                decimal decCorrectionDepoCheqAndDraftUsd = 0.00M;
                decimal decCashTotalCad = 0.00M;
                decimal decChequeTotalCad = 0.00M;
                decimal decNetCad = 0.00M;
                decimal decCashTotalUsd = 0.00M;
                decimal decChequeTotalUsd = 0.00M;
                decimal decNetUsd = 0.00M;
                // The whole report, including the placeholder row and the export, runs only when
                // the month-to-date or daily list is non-null. A non-null correction list alone
                // does not start it.
                if (officeDepoHash != null || officeDailyHash != null)
                {
                    
                    List<string> locationList = new List<string>();
                    // Office ids from the month-to-date list come first, then office ids seen only
                    // in the daily list are appended. ToList materialises the filter before
                    // AddRange, so the list is not changed while it is being read, and Distinct
                    // keeps an office that appears in several daily rows once. For example,
                    // month-to-date offices A,B and daily offices B,C,C give A,B,C.
                    locationList = officeDepoHash == null ? new List<string>() : officeDepoHash.Select(p => p.OfficeId).Distinct().ToList();
                    if (officeDailyHash != null)
                    locationList.AddRange(officeDailyHash.Where(dto => !locationList.Contains(dto.OfficeId)).Select(dto => dto.OfficeId).Distinct().ToList());                   
                    for (int i = 0; i < locationList.Count; i++)
                    {
                        if (officeDepoHash != null)
                        {
                            for (int j = 0; j < officeDepoHash.Count; j++)
                            {
                                // Each inner pass scans the full list and picks only rows of the
                                // current office, so the work grows with the number of locations
                                // times the number of rows.
                                if (locationList[i].Equals(officeDepoHash[j].OfficeId))
                                {
                                    // CAD rows add TotalDepositAmtCad and USD rows add
                                    // TotalDepositAmtUsd. A row with another currency, or a pay
                                    // type other than Cash, Cheque or Certified Funds, adds
                                    // nothing. Cash is matched with an exact == comparison, while
                                    // Cheque and Certified Funds go through
                                    // StringUtil.equalsIgnoreCaseOr and share one cheque-and-draft
                                    // total.
                                    if (officeDepoHash[j].CurrType == "CAD")
                                    {
                                        if (officeDepoHash[j].PayTypeDesc == "Cash")
                                        {
                                            decMonthToDateDepoCad = decMonthToDateDepoCad + officeDepoHash[j].TotalDepositAmtCad;
                                        }
                                        if (StringUtil.equalsIgnoreCaseOr(officeDepoHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                        {
                                            decMonthToDateDepoCheqAndDraftCad = decMonthToDateDepoCheqAndDraftCad + officeDepoHash[j].TotalDepositAmtCad;
                                        }
                                    }
                                    if (officeDepoHash[j].CurrType == "USD")
                                    {
                                        if (officeDepoHash[j].PayTypeDesc == "Cash")
                                        {
                                            decMonthToDateDepoUsd = decMonthToDateDepoUsd + officeDepoHash[j].TotalDepositAmtUsd;
                                        }
                                        if (StringUtil.equalsIgnoreCaseOr(officeDepoHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                        {
                                            decMonthToDateDepoCheqAndDraftUsd = decMonthToDateDepoCheqAndDraftUsd + officeDepoHash[j].TotalDepositAmtUsd;
                                        }
                                    }
                                }
                            }
                        }
                        // The daily sums and the row output are nested inside this check. As a
                        // result, a location produces a row only when both the correction and the
                        // daily lists are non-null.
                        if (officeCorrectionHash != null)
                        {
                            for (int j = 0; j < officeCorrectionHash.Count; j++)
                            {
                                if (locationList[i].Equals(officeCorrectionHash[j].OfficeId))
                                {
                                    // Corrections are bucketed exactly like the month-to-date rows
                                    // above, by currency and then by Cash or cheque-type pay type.
                                    if (officeCorrectionHash[j].CurrType == "CAD")
                                    {
                                        if (officeCorrectionHash[j].PayTypeDesc == "Cash")
                                        {
                                            decCorrectionDepoCad = decCorrectionDepoCad + officeCorrectionHash[j].TotalDepositAmtCad;
                                        }
                                        if (StringUtil.equalsIgnoreCaseOr(officeCorrectionHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                        {
                                            decCorrectionDepoCheqAndDraftCad = decCorrectionDepoCheqAndDraftCad + officeCorrectionHash[j].TotalDepositAmtCad;
                                        }
                                    }
                                    if (officeCorrectionHash[j].CurrType == "USD")
                                    {
                                        if (officeCorrectionHash[j].PayTypeDesc == "Cash")
                                        {
                                            decCorrectionDepoUsd = decCorrectionDepoUsd + officeCorrectionHash[j].TotalDepositAmtUsd;
                                        }
                                        if (StringUtil.equalsIgnoreCaseOr(officeCorrectionHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                        {
                                            decCorrectionDepoCheqAndDraftUsd = decCorrectionDepoCheqAndDraftUsd + officeCorrectionHash[j].TotalDepositAmtUsd;
                                        }
                                    }
                                }
                            }
                            // isDataFound is set as soon as any location reaches this point, even
                            // if the daily list has no rows for that office.
                            if (officeDailyHash != null)
                            {
                                isDataFound = true;
                                for (int j = 0; j < officeDailyHash.Count; j++)
                                {
                                    if (locationList[i].Equals(officeDailyHash[j].OfficeId))
                                    {
                                        if (officeDailyHash[j].CurrType == "CAD")
                                        {
                                            if (officeDailyHash[j].PayTypeDesc == "Cash")
                                            {
                                                decDailyDepoCad = decDailyDepoCad + officeDailyHash[j].TotalDepositAmtCad;
                                            }
                                            if (StringUtil.equalsIgnoreCaseOr(officeDailyHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                            {
                                                decDailyDepoCheqAndDraftCad = decDailyDepoCheqAndDraftCad + officeDailyHash[j].TotalDepositAmtCad;
                                            }

                                        }
                                        if (officeDailyHash[j].CurrType == "USD")
                                        {
                                            if (officeDailyHash[j].PayTypeDesc == "Cash")
                                            {
                                                decDailyDepoUsd = decDailyDepoUsd + officeDailyHash[j].TotalDepositAmtUsd;
                                            }
                                            if (StringUtil.equalsIgnoreCaseOr(officeDailyHash[j].PayTypeDesc, "Cheque", "Certified Funds"))
                                            {
                                                decDailyDepoCheqAndDraftUsd = decDailyDepoCheqAndDraftUsd + officeDailyHash[j].TotalDepositAmtUsd;
                                            }

                                        }
                                    }
                                }

                                // The OfficeId column holds the id and the location name joined by
                                // a comma; for example, office 101 named Main gives "101,Main".
                                CdLocationDto cdLocation = _CdLocationQueryService.getCdLocationDto(locationList[i].ToString());
                                strOfficeId = locationList[i] + "," + cdLocation.LocName;
                                // Each currency's cash total adds month-to-date, today's and
                                // correction cash; for example, 100.00 month-to-date, 20.00 today
                                // and 5.00 correction give 115.00. The net adds that cash total to
                                // the cheque total, which is built the same way.
                                decCashTotalCad = decMonthToDateDepoCad + decDailyDepoCad + decCorrectionDepoCad;
                                decChequeTotalCad = decMonthToDateDepoCheqAndDraftCad + decDailyDepoCheqAndDraftCad + decCorrectionDepoCheqAndDraftCad;
                                decNetCad = decCashTotalCad + decChequeTotalCad;
                                decCashTotalUsd = decMonthToDateDepoUsd + decDailyDepoUsd + decCorrectionDepoUsd;
                                decChequeTotalUsd = decMonthToDateDepoCheqAndDraftUsd + decDailyDepoCheqAndDraftUsd + decCorrectionDepoCheqAndDraftUsd;
                                decNetUsd = decCashTotalUsd + decChequeTotalUsd;
                                DataRow dr = dtCargo.NewRow();
                                dr["MD_CAD_CASH"] = decMonthToDateDepoCad;
                                dr["MD_CAD_CHEQUE"] = decMonthToDateDepoCheqAndDraftCad;
                                dr["OfficeId"] = strOfficeId;
                                dr["MD_USD_CASH"] = decMonthToDateDepoUsd;
                                dr["MD_USD_CHEQUE"] = decMonthToDateDepoCheqAndDraftUsd;
                                dr["D_CAD_CASH"] = decDailyDepoCad;
                                dr["D_CAD_CHEQUE"] = decDailyDepoCheqAndDraftCad;
                                dr["D_USD_CASH"] = decDailyDepoUsd;
                                dr["D_USD_CHEQUE"] = decDailyDepoCheqAndDraftUsd;
                                dr["C_CAD_CASH"] = decCorrectionDepoCad;
                                dr["C_CAD_CHEQUE"] = decCorrectionDepoCheqAndDraftCad;
                                dr["C_USD_CASH"] = decCorrectionDepoUsd;
                                dr["C_USD_CHEQUE"] = decCorrectionDepoCheqAndDraftUsd;
                                // ReportId is a fixed string, and Month and Year come from
                                // startDate even when endDate lies in a later month.
                                dr["ReportId"] = "23";
                                dr["CAD_CASH_TOTAL"] = decCashTotalCad;
                                dr["CAD_CHEQUE_TOTAL"] = decChequeTotalCad;
                                dr["CAD_NET"] = decNetCad;
                                dr["USD_CASH_TOTAL"] = decCashTotalUsd;
                                dr["USD_CHEQUE_TOTAL"] = decChequeTotalUsd;
                                dr["USD_NET"] = decNetUsd;
                                dr["Month"] = startDate.Month;
                                dr["Year"] = startDate.Year;
                                dtCargo.Rows.Add(dr);

                                // Every accumulator is zeroed after the row is added so the next
                                // location starts from zero. Without this, each later office would
                                // include the earlier offices' amounts.
                                decMonthToDateDepoCad = 0.00M;
                                decMonthToDateDepoCheqAndDraftCad = 0.00M;
                                decMonthToDateDepoUsd = 0.00M;
                                decMonthToDateDepoCheqAndDraftUsd = 0.00M;

                                decDailyDepoCad = 0.00M;
                                decDailyDepoCheqAndDraftCad = 0.00M;
                                decDailyDepoUsd = 0.00M;
                                decDailyDepoCheqAndDraftUsd = 0.00M;
                                decCorrectionDepoCad = 0.00M;
                                decCorrectionDepoCheqAndDraftCad = 0.00M;
                                decCorrectionDepoUsd = 0.00M;
                                decCorrectionDepoCheqAndDraftUsd = 0.00M;
                                decCashTotalCad = 0.00M;
                                decChequeTotalCad = 0.00M;
                                decNetCad = 0.00M;
                                decCashTotalUsd = 0.00M;
                                decChequeTotalUsd = 0.00M;
                                decNetUsd = 0.00M;
                               
                            }
                        }
                    }
                    // A timestamp down to the second goes into the file name, so runs in different
                    // seconds get different base names.
                    string DateTimeNow = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                    // locId "O" selects the all-office file prefix and template. Any other value
                    // is treated as a single office id, whose name is looked up here.
                    if (locId != "O")
                    {
                        CdLocationDto location = _CdLocationQueryService.getCdLocationDto(locId);

                        // With no locations, a single row with only ReportId, office and
                        // month/year is added, so the report still gets a row naming the office
                        // and period; the amount columns stay unset.
                        if (locationList.Count == 0)
                        {
                            DataRow dr2 = dtCargo.NewRow();
                            dr2["ReportId"] = "23";
                            dr2["OfficeId"] = locId + "," + location.LocName;
                            dr2["Month"] = startDate.Month;
                            dr2["Year"] = startDate.Year;

                            dtCargo.Rows.Add(dr2);
                        }

                        bankDepositControl = ReportFolderPath.Enterprise.BankDepositControlPath;
                        string filePath = "";
                        // delType E or D gives PDF and C gives CSV. Any other value leaves
                        // fileName empty and skips the export below, so the method returns an
                        // empty string.
                        if (delType == "E" || delType == "D")
                        {
                            filePath = bankDepositControl + "BankDEpositControl_" + DateTimeNow + ".pdf";
                            // The full path (folder, prefix, timestamp and extension) goes to
                            // getReportFileName together with the user id. Its result is both
                            // where the export writes and what the method returns.
                            fileName = AppUtil.getReportFileName(filePath, CredentialFileSuffix.PDF, context.getUserId());

                        }
                        else if (delType == "C")
                        {
                            filePath = bankDepositControl + "BankDEpositControl_" + DateTimeNow + ".csv";
                            fileName = AppUtil.getReportFileName(filePath, CredentialFileSuffix.CSV, context.getUserId());
                        }

                        // The folder is created when missing, before the export writes into it.
                        if (!(Directory.Exists(bankDepositControl)))
                            Directory.CreateDirectory(ReportFolderPath.Enterprise.BankDepositControlPath);
                        if (delType == "E" || delType == "D")
                        {
                            // The whole DataSet is passed to the BankDepositControl template; only
                            // the BankDepositControl table is filled by this method.
                            AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.BankDepositControl, dataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
                        }
                        else if (delType == "C")
                        {
                            AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.BankDepositControl, dataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.CharacterSeparatedValues);
                        }
                    }
                    else
                    {
                        // Uses the same placeholder as the single-office branch but without an
                        // OfficeId, since no single office is selected.
                        if (locationList.Count == 0)
                        {
                            DataRow dr2 = dtCargo.NewRow();
                            dr2["ReportId"] = "23";
                            dr2["Month"] = startDate.Month;
                            dr2["Year"] = startDate.Year;
                            dtCargo.Rows.Add(dr2);
                        }

                        bankDepositControl = ReportFolderPath.Enterprise.BankDepositControlPath;
                        string filePath = "";
                        if (delType == "E" || delType == "D")
                        {
                            // Uses the same naming as the single-office branch with a ForAll
                            // prefix, and the export uses the BankDepositControlForAll template.
                            filePath = bankDepositControl + "BankDEpositControlForAll_" + DateTimeNow + ".pdf";
                            fileName = AppUtil.getReportFileName(filePath, CredentialFileSuffix.PDF, context.getUserId());

                        }
                        else if (delType == "C")
                        {
                            filePath = bankDepositControl + "BankDEpositControlForAll_" + DateTimeNow + ".csv";
                            fileName = AppUtil.getReportFileName(filePath, CredentialFileSuffix.CSV, context.getUserId());
                        }

                        if (!(Directory.Exists(bankDepositControl)))
                            Directory.CreateDirectory(ReportFolderPath.Enterprise.BankDepositControlPath);
                        if (delType == "E" || delType == "D")
                            AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.BankDepositControlForAll, dataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
                        else if (delType == "C")
                            AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.BankDepositControlForAll, dataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.CharacterSeparatedValues);
                    }
                    
                }
            }
            catch (Exception e)
            {
                // Logs the full exception, then rethrows a plain Exception with the original as
                // its inner exception, so callers see only the base type.
                logger.fatal("Exception in EntGenerateReport.generateBankDepositControl():" + e);
                throw new Exception("Exception in EntGenerateReport.generateBankDepositControl():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.generateBankDepositControl()");
            return fileName;
        }

        /// <summary>
        /// Returns the full path of the PDF written under the PaymentWithoutDenial folder, or an
        /// empty string when the DAO returns no denial fee rows. flExpMm is used only for the fleet
        /// lookup; the supplement lookup takes the month from the fleet instead.
        /// </summary>
        public string generatePaymentDetailWithDenial(int accountNo, short flExpCcyy, short flExpMm, short flNbr, short supNbr, short uId, int fintransId, SessionContext context)
        {
            DataSet dataSet = new DataSet();
            // The schema is read before the try block, so a failure here reaches the caller
            // unwrapped and unlogged.
            dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            string path = "";
            string fileName = "";
            try
            {
                List<Utility.Standard.Dto.Enterprise.McsDenialFeeDetailDto> receipts = new List<Utility.Standard.Dto.Enterprise.McsDenialFeeDetailDto>();
                receipts = _mcsDenialFeeDetailDao.getMcsDenialFeeDetailDto(accountNo, flExpCcyy, flNbr, supNbr, true);
                FleetDto fleetDto = _irpQueryService.getFleet(accountNo, flNbr, flExpCcyy, flExpMm);
                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(fintransId);
                SupplementDto SupplemntDto = null;
                // The supplement is looked up only when a fleet exists, using fleetDto.FltExpMonth
                // rather than the flExpMm argument.
                if (fleetDto != null)
                {
                    SupplemntDto = _irpQueryService.getSupplement(accountNo, flNbr, flExpCcyy, fleetDto.FltExpMonth , supNbr);
                }
                DataTable dtRefundNotice = dataSet.Tables["RefundNotice"];
                DataTable dtPayment_Receipt = dataSet.Tables["Payment_Receipt"];
                DataTable dtoffice = dataSet.Tables["Office"];
                decimal totalAmount = 0.00M;
                // A refund notice row is written only when both the fleet and the supplement are
                // found; otherwise that table stays empty.
                if (fleetDto != null && SupplemntDto != null)
                {
                    DataRow drRefundNotice = dtRefundNotice.NewRow();
                    // The fleet number is zero-padded to nine digits; for example, 12345 becomes
                    // 000012345.
                    drRefundNotice["AccNbrCredit"] = fleetDto.FlFleetRin.ToString("000000000");
                    string date = "";
                    // The payment date is formatted as two-digit year, month and day, then each
                    // slash is replaced by five spaces. In a .NET custom format the / stands for
                    // the current culture's date separator, so the replacement only takes effect
                    // where that separator is a slash.
                    date = SupplemntDto.PaymentD.ToString("yy/MM/dd").Replace("/", "     ");
                    drRefundNotice["EffectiveDate"] = date;
                    drRefundNotice["LegalNameRefund"] = fleetDto.RegistrantName;
                    dtRefundNotice.Rows.Add(drRefundNotice);


                }
                // Everything below, including the export, runs only when the DAO returned at least
                // one row; otherwise fileName stays empty.
                if (receipts.Count > 0)
                {
                    for (int i = 0; i < receipts.Count; i++)
                    {
                        // Only rows with status ACT become receipt lines; other statuses add
                        // nothing to the table or the total. If no row is active, the office row
                        // is still written and the PDF is still exported.
                        if (receipts[i].CmcsDenialStatus == "ACT")
                        {
                            DataRow dr = dtPayment_Receipt.NewRow();
                            dr["Plate_NBR"] = receipts[i].XmlIdentifierType4;
                            // Accounts 407 and DFC put the amount under Tolls, with the reference
                            // as the account number. Every other account puts it under NSF_Cheque,
                            // with the denial's own account number. Either way the amount appears
                            // in exactly one of the two columns, and the other is 0.00.
                            if (StringUtil.equalsIgnoreCaseOr(receipts[i].XmlAccount, "407", "DFC"))
                            {
                                dr["Tolls"] = receipts[i].XmlAmount;
                                dr["AccountNo"] = receipts[i].XmlReference;
                                dr["NSF_Cheque"] = 0.00;
                            }
                            else
                            {
                                dr["Tolls"] = 0.00;
                                dr["AccountNo"] = receipts[i].AccountNbr;
                                dr["NSF_Cheque"] =   receipts[i].XmlAmount;
                            }
                            dr["NSF_Penalty"] = receipts[i].XmlPenaltyAmount;
                            dr["AdmFee"] = receipts[i].XmlAdminAmount;
                            dr["Curr_Type"] = receipts[i].CurrencyType;
                            // Running total over active rows of penalty, admin fee and amount; for
                            // example, 10.00 + 5.00 + 100.00 adds 115.00.
                            totalAmount = totalAmount + receipts[i].XmlPenaltyAmount
                                + receipts[i].XmlAdminAmount
                                + receipts[i].XmlAmount;
                            dtPayment_Receipt.Rows.Add(dr);
                        }
                    }
                    // Exactly one office row is written per report, whether or not the payment was
                    // found.
                    DataRow drO = dtoffice.NewRow();
                    DataRow dr1 = dtPayment_Receipt.NewRow();
                    // Office Address receives UtilSettings.ONHstNumber. When the payment is found,
                    // Office Id is its office and Office Name carries the payment time as HH:mm;
                    // otherwise both are empty strings.
                    drO["Office Address"] = UtilSettings.ONHstNumber;
                    if (mvFinPayDto != null)
                    {
                        drO["Office Id"] = mvFinPayDto.OfficeId;
                        drO["Office Name"] = mvFinPayDto.FinPayDt.ToString("HH:mm"); ;
                    }
                    else
                    {
                        drO["Office Id"] = "";
                        drO["Office Name"] = "";
                    }
                    dtoffice.Rows.Add(drO);
                    string DateTimeNow = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                    path = ReportFolderPath.Enterprise.PaymentWithoutDenial;
                    string filePath = "";
                    // Unlike the bank deposit report, this base name has no folder and no
                    // extension; the folder is prepended only for the export call and the return
                    // value. For example, account 1234 and fleet 2 give
                    // PaymentReceipt_With_denials_1234_2_ followed by the timestamp.
                    filePath = "PaymentReceipt_With_denials_" + accountNo.ToString() +"_" + flNbr.ToString() + "_" + DateTimeNow;


                    // A null context falls back to an empty user id instead of throwing.
                    fileName = AppUtil.getReportFileName(filePath, CredentialFileSuffix.PDF, context != null ? context.UserId : String.Empty);
                    if (!(Directory.Exists(path)))
                        Directory.CreateDirectory(path);
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.PaymentDetailWithDenial, dataSet, String.Empty, String.Empty, path + fileName, false, ExportFormatType.PortableDocFormat);

                    // The returned value is the folder plus the generated name, matching the path
                    // the export wrote to.
                    fileName = path + fileName;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generatePaymentDetailWithDenial():" + e);
                // Same wrapping as the deposit report: the exception is logged, then rethrown as a
                // plain Exception with the original inside.
                throw new Exception("Exception in EntGenerateReport.generatePaymentDetailWithDenial():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.generatePaymentDetailWithDenial()");
            return fileName;
        }
    }
}
