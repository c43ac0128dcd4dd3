/*
 * Builds the credit card details report from a DataSet whose tables come from the EntCrystal.xsd
 * schema. It fills one header row and one USD amount row from either a deposit (when depId is
 * positive) or a cash drawer (when cashDrId is positive), then one detail row per credit card
 * item. It exports the DataSet through the shared report helper to a time-stamped PDF in the
 * credit card report folder. It can also send the report to a printer, and then sets the shared
 * message field. It returns the full file path. Lookups go through the query services and DAOs
 * held as fields of this partial class, and the print choice comes from the shared
 * ElectronicDeliveryType field.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region USD

        /// <summary>
        /// depId wins over cashDrId. When neither is positive, only the detail table is filled and
        /// the header and USD tables stay empty. isDataFoundForCreditCard is only ever set to true
        /// here, never back to false. On success the value returned is the exported file's path.
        /// </summary>
        public String generateCreditCardetailsForUSD(Utility.Standard.Util.SessionContext context, Int32 depId, Int32 cashDrId,
            String elecDelType, String PrinterName, List<CheckDetailVO> creditCardDetailsVoList, ref bool isDataFoundForCreditCard, string reportName, Boolean isdepositPage = false)
        {
            logger.info("Entering EntGenerateReport.generateCreditCardetailsForUSD");
            DataSet ds = new DataSet();
            String reportPath = "";
            String reportPathPrint = "";
            Boolean isPrintSuccess = false;
            AppErrors errors = new AppErrors();

            // The schema creates the Deposit_Info, ChequeDetails_CAD and ChequeDetails_USD tables
            // that the lookups below fetch by name. Without it, those lookups return null.
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

            try
            {
                DataTable dtDepositInfo = ds.Tables["Deposit_Info"];
                DataTable dtCheckDetailsCAD = ds.Tables["ChequeDetails_CAD"];
                // One header row is shared by both branches and is added to its table only inside
                // them.
                DataRow drDepositInfo = dtDepositInfo.NewRow();
                DataTable dtCheckDetailsUSD = ds.Tables["ChequeDetails_USD"];
                String locatonId = String.Empty;
                reportPath = ReportFolderPath.Enterprise.CreditCardDetailsReport;

                if (depId > 0)
                {
                    List<MvDepositPayTypeDto> ListCreditCardTypes = null;
                    ListCreditCardTypes = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);

                    // Keeps only the pay types listed in the CreditCardDetails constant, compared
                    // without regard to case.
                    List<MvDepositPayTypeDto> ListCreditCardDeposit = ListCreditCardTypes.Where(a => a.PayType.equalsIgnoreCaseOr(CreditCardDetails.ToArray())).ToList();
                    MvDepositDto mvDepositDto = _mvDepositDao.getMvDepositDto(depId);
                    CdLocationDto cdLocationDto = null;
                    String[] address = null;
                    if (mvDepositDto != null)
                    {
                        cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvDepositDto.LocId);
                        String locName = string.Empty;
                        String locationLine = string.Empty;
                        if (cdLocationDto != null)
                        {
                            locName = cdLocationDto.LocName;
                            // Joins name, address, "city jur zip" and phone with commas. A
                            // ten-character phone such as 5551234567 becomes 555-123-4567, and any
                            // other phone is kept as is. The split then yields the pieces that
                            // fill the four header fields in order.
                            locationLine = locName + ", " + cdLocationDto.Address + ", " + cdLocationDto.City + " " + cdLocationDto.Jur + " " + AppUtil.convertZipCode(cdLocationDto.PostCd, cdLocationDto.Jur) + ", " + (cdLocationDto.PhoneNo.Trim().Length == 10 ? cdLocationDto.PhoneNo.Substring(0, 3) + "-" + cdLocationDto.PhoneNo.Substring(3, 3) + "-" + cdLocationDto.PhoneNo.Substring(6) : cdLocationDto.PhoneNo);
                            address = locationLine.Split(',');
                        }
                    }

                    if (ListCreditCardDeposit != null)
                    {
                        isDataFoundForCreditCard = true;
                        if (address != null)
                        {
                            drDepositInfo["BankName"] = address[0].Trim() == null ? null : address[0].Trim();
                            drDepositInfo["BankAddress1"] = address[1].Trim() == null ? null : address[1].Trim();
                            drDepositInfo["BankAddress2"] = address[2].Trim() == null ? null : address[2].Trim();
                            drDepositInfo["BankAddress3"] = address[3].Trim() == null ? null : address[3].Trim();
                        }

                        if (mvDepositDto != null)
                        {
                            drDepositInfo["Deposit_Dt"] = StringUtil.DateToString(mvDepositDto.DepositDt);
                            drDepositInfo["BussDate1"] = StringUtil.DateToString(mvDepositDto.BusDt);
                            drDepositInfo["DepId"] = mvDepositDto.DepId;
                            // Labels the id column as a deposit id. The cash drawer branch writes
                            // a cash drawer label instead.
                            drDepositInfo["BankInitial"] = drDepositInfo["BankInitial"] = AppResources.lblDepositId + ":";
                        }

                        string locationName = string.Empty;
                        CdLocationDto oCdLocationDto = null;
                        // The location name comes from the office of the first matching pay type,
                        // when there is one.
                        if (ListCreditCardDeposit.Count > 0)
                            oCdLocationDto = _CdLocationQueryService.getCdLocationDto(ListCreditCardDeposit[0].OfficeId);
                        if (oCdLocationDto != null)
                        {
                            locationName = oCdLocationDto.LocName;
                        }
                        // Stays empty when no pay type matched or the office has no location
                        // record.
                        drDepositInfo["LocNM1"] = (locationName == "" ? "" : locationName);
                        dtDepositInfo.Rows.Add(drDepositInfo);
                    }
                    // The location id becomes part of the exported file name.
                    if (mvDepositDto != null)
                    {
                        locatonId = mvDepositDto.LocId;
                    }
                    else
                    {
                        locatonId = "";
                    }
                    DataRow drCheckDetailsUSD = dtCheckDetailsUSD.NewRow();

                    decimal sumOfCheques = decimal.Zero;
                    sumOfCheques = creditCardDetailsVoList.Sum(a => a.CheckAmt.ConvertToDecimal());
                    decimal sumofCredits = 0;
                    if (ListCreditCardDeposit != null)
                        sumofCredits = ListCreditCardDeposit.Sum(a => a.TotalDepositAmtUsd);
                    // USD amount is the total USD credit card deposit minus the listed items. For
                    // example, credits of 500 and items of 120 give 380.
                    drCheckDetailsUSD["ChequeAmt_USD"] = sumofCredits - sumOfCheques;
                    dtCheckDetailsUSD.Rows.Add(drCheckDetailsUSD);
                }
                else if (cashDrId > 0)
                {
                    // The drawer, its location and its latest recon are used directly without
                    // checks, so each lookup must return a record for this branch to work.
                    MvCashDrDto mvCashdrDto = _mvCashDrDao.getByKey(cashDrId);
                    CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCashdrDto.LocId);
                    var recon = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrId);
                    // The same comma-separated pay type list filters the recon pay types here and
                    // the drawer items fetched further down.
                    string payTypesForDepositWT = StringUtil.getCommaSeparatedStringFromArray(CreditCardDetails.ToArray());
                    List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList = _mvCdReconPayTypeDao.searchByKeyReconIdWthPayType(recon.ReconId, payTypesForDepositWT);
                    // Passes the drawer status to the shared helper, which reshapes the recon pay
                    // type list that the adjustment total is summed from.
                    mvCdReconPayTypeDtoList = getMvCdReconForCashOrCheckForadjustmentAmount(mvCashdrDto.DrStat, mvCdReconPayTypeDtoList, true);
                    MvDepositDto mvDepositDto = null;
                    locatonId = mvCashdrDto.LocId;
                    // A deposit date is available only when the recon is linked to a positive
                    // deposit id. Otherwise the header date is left blank.
                    if (recon != null && recon.DepId != null && recon.DepId > 0)
                    {
                        mvDepositDto = _mvDepositDao.getMvDepositDto(recon.DepId.ConvertToInt());
                    }
                    String locName = string.Empty;
                    locName = cdLocationDto.LocName;

                    string locationLine = locName + ", " + cdLocationDto.Address + ", " + cdLocationDto.City + " " + cdLocationDto.Jur + " " + AppUtil.convertZipCode(cdLocationDto.PostCd, cdLocationDto.Jur) + ", " + (cdLocationDto.PhoneNo.Trim().Length == 10 ? cdLocationDto.PhoneNo.Substring(0, 3) + "-" + cdLocationDto.PhoneNo.Substring(3, 3) + "-" + cdLocationDto.PhoneNo.Substring(6) : cdLocationDto.PhoneNo);
                    String[] address = locationLine.Split(',');
                    var bank = _CdBanksDao.getCdBanksDto(mvCashdrDto.BankCd);
                    String bankName = mvCashdrDto.BankCd;
                    if (bank != null)
                    {
                        bankName = bankName + " - " + bank.BankName;
                    }

                    if (address != null)
                    {
                        drDepositInfo["BankName"] = address[0].Trim();
                        drDepositInfo["BankAddress1"] = address[1].Trim();
                        drDepositInfo["BankAddress2"] = address[2].Trim();
                        drDepositInfo["BankAddress3"] = address[3].Trim();
                    }
                    drDepositInfo["BussDate1"] = StringUtil.DateToString(mvCashdrDto.BusDt);
                    drDepositInfo["Deposit_Dt"] = (mvDepositDto != null ? StringUtil.DateToString(mvDepositDto.DepositDt) : "");
                    drDepositInfo["BankInitial"] = AppResources.lblCashDrawerId + ":";
                    // On the deposit page only the drawer id is shown, for example 42. Elsewhere
                    // the upper-cased user id is appended, so drawer 42 and user abc give "42
                    // -ABC".
                    drDepositInfo["DepId"] = isdepositPage ? cashDrId.ToString() : mvCashdrDto.CashDrId + " -" + mvCashdrDto.UserId.ToUpper();
                    drDepositInfo["LocNM1"] = cdLocationDto.LocName;
                    dtDepositInfo.Rows.Add(drDepositInfo);
                    // When the caller passes no items, they are fetched for this drawer's location
                    // and business date using the credit card pay types. The fetched list then
                    // drives the detail rows below.
                    if (creditCardDetailsVoList.Count == 0)
                        creditCardDetailsVoList = _cashDrawerQueryService.getPayTypeDetails(cashDrId, mvCashdrDto.LocId, mvCashdrDto.BusDt, String.Empty, payTypesForDepositWT, String.Empty);
                    decimal sumOfCheques = decimal.Zero;
                    sumOfCheques = creditCardDetailsVoList.Sum(a => a.CheckAmt.ConvertToDecimal());

                    DataRow drCheckDetailsUSD = dtCheckDetailsUSD.NewRow();

                    decimal cashAmount = 0.00m;
                    cashAmount = mvCdReconPayTypeDtoList.Sum(a => a.AdjAmt);
                    // A drawer whose status is not "O" shows the summed adjustment amount. An "O"
                    // drawer with items shows 0, and an "O" drawer without items leaves the column
                    // unset.
                    if (!mvCashdrDto.DrStat.equalsIgnoreCaseOr("O"))
                    {
                        drCheckDetailsUSD["ChequeAmt_USD"] = cashAmount;
                    }
                    else if (creditCardDetailsVoList.Count() > 0)
                    {
                        drCheckDetailsUSD["ChequeAmt_USD"] = 0;
                    }
                    dtCheckDetailsUSD.Rows.Add(drCheckDetailsUSD);
                }

                // Each item becomes a row in the CAD-named table, amount formatted through decimal
                // conversion and tagged with the ACH detail label.
                if (creditCardDetailsVoList.Count > 0)
                {
                    isDataFoundForCreditCard = true;
                    foreach (CheckDetailVO checkDetailVO in creditCardDetailsVoList)
                    {
                        DataRow dr = dtCheckDetailsCAD.NewRow();
                        dr["PaymentType_CAD"] = checkDetailVO.PayTypeDesc;
                        dr["PayerCustName_CAD"] = checkDetailVO.PayerCustName;
                        dr["ChequeAmt_CAD"] = StringUtil.ConvertToDecimal(checkDetailVO.CheckAmt).ToString();
                        dr["PaymentDt_CAD"] = StringUtil.DateToString(checkDetailVO.PayDt);
                        dr["ChequeNbr_CAD"] = checkDetailVO.CheckNbr.ToString();
                        dr["flag"] = AppResources.lblACHdetail;
                        dtCheckDetailsCAD.Rows.Add(dr);
                    }
                }
                else
                {
                    // With no items, a single empty row is still added to the detail table.
                    DataRow dr = dtCheckDetailsCAD.NewRow();
                    dtCheckDetailsCAD.Rows.Add(dr);
                }
                // The file name is built from the location id and the deposit id followed directly
                // by the user id, with no separator, plus the current time. So depId 0 and user u1
                // give "…_0u1_dd.MM.yyyy.HH.mm.ss.pdf".
                reportPathPrint = "CreditCardDetails_" + locatonId + "_" + depId + context.getUserId() + "_" + (System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss")) + ".pdf";
                reportPath = ReportFolderPath.Enterprise.CreditCardDetailsReport;

                // The folder must exist before the export writes into it.
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                String timestamp = (System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"));
                // Printing is requested only when the shared delivery type is "P". The printer
                // name is passed to the export helper along with the output path.
                IsPrintRequired = (ElectronicDeliveryType == "P") ? true : false;
                isPrintSuccess = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.CreditCardetailsReport, ds, string.Empty, string.Empty, reportPath + reportPathPrint, IsPrintRequired, ExportFormatType.NoFormat, null, PrinterName);
                reportName = reportPath + reportPathPrint;

                // Outcome messages are set only when printing was requested. A named printer gets
                // a success or failure message, and no printer name records IRPPAY67 in the errors
                // collection.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(PrinterName))
                    {
                        if (isPrintSuccess)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblCreditCardDetails);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblCreditCardDetails);
                        }
                    }
                    else
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown with the method name, keeping the original
                // exception as the inner one.
                logger.fatal("Exception in EntGenerateReport.generateCreditCardetailsForUSD():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateCreditCardetailsForUSD():" + ex.Message, ex);
            }
            logger.info("Exiting EntGenerateReport.generateCreditCardetailsForUSD()");
            // Holds the full export path assigned just after the export call.
            return reportName;
        }

        #endregion
    }
}
