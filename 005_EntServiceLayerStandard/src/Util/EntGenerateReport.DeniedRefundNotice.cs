/*
 * Builds a PDF denial letter for one refund transaction and returns the path of the exported file.
 * It loads a report schema into a DataSet and fills two rows. The ReportInfo row holds the header,
 * the watermark and an address barcode image. The DeleteVehicleRefundLetter row holds the
 * recipient's account, name, address, amounts, dates and denial reason. The recipient is found one
 * of three ways, depending on the refund type and on whether a financial payment record is linked
 * to the refund. The account is then read back from the filled row to build the barcode, and the
 * DataSet is rendered through a Crystal report to a folder for each day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// The caller supplies the refund DTO for the amount, the paid date and the denial code,
        /// and the session supplies the user's language for the denial description. Any failure is
        /// logged and rethrown, so the caller never receives a partial path.
        /// </summary>
        public string generateRefundNoticeforDeniedRefund(McsRefundTransDto mcsRefundDto, string eleDelType, SessionContext context)
        {
            string fileName = "";
            try
            {
                DataSet dsReport = new DataSet();

                // The schema defines the ReportInfo and DeleteVehicleRefundLetter tables used
                // below. Their column names must match the strings assigned in this method.
                dsReport.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/EntCrystal.xsd"));
                DataTable referenceTable = dsReport.Tables["ReportInfo"];
                
                DataRow referenceTableRow = referenceTable.NewRow();


                referenceTableRow["Header1"] = UtilSettings.CMVReportHeader;
                string wmText = "";
                wmText = IrpSettings.WaterMarkTxt;
                referenceTableRow["watermark"] = wmText;
                // The row is added now but kept by reference, so the AddressBarcodeImage value set
                // near the end still lands in the table.
                referenceTable.Rows.Add(referenceTableRow);


                DataTable dtTitaniumCardsBatch = dsReport.Tables["DeleteVehicleRefundLetter"];
                // Output goes into a folder named for today, such as "25-03-2024/". The file name
                // adds the uppercased refund type description, a seconds-level timestamp and the
                // refund transaction number.
                String folderpath = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                // The dictionary indexer throws if RefundTypeInd is not a key. The catch block
                // below reports that as a wrapped exception.
                String reportFileName = "Refund_Denied_Letter_" + RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() + "_"
                                                + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + "_" + mcsRefundDto.RefundTrans.ToString();
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }
                reportFileName = AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, "EntBatch");
                fileName = folderpath + reportFileName;

                DataRow rowTitaniumCardsBatch = dtTitaniumCardsBatch.NewRow();
                EntClientDto entClientAccountMaster = null;
                
                int accountNumber = 0;
                // The refund record is reloaded by transaction number. Its FinancialTrans picks
                // the account, and its RefundStatusDt becomes DeletionDate in the first and third
                // branches.
                var refundTaxDto = _McsRefundTransDao.getMcsRefundTransDto(mcsRefundDto.RefundTrans);
                // accountNumber stays 0 when there is no reloaded record, FinancialTrans is not
                // positive, or no payment row exists. That sends control to the escrow branches.
                if (refundTaxDto != null && refundTaxDto.FinancialTrans > 0)
                {
                    MvFinPayDto financialRow = _mvFinPayDao.getMvFinPayDto(refundTaxDto.FinancialTrans);
                    if (financialRow != null)
                    {
                        accountNumber = financialRow.PayCan;
                    }
                }
                // First branch: an account was found and the type is not "ESC" in any letter case.
                // For example, type "IRP" with PayCan 12345 lands here, but "IRP" with no payment
                // row falls through to the last branch.
                if(accountNumber>0 && !StringUtil.equalsIgnoreCase(mcsRefundDto.RefundTypeInd, "ESC"))
                {
                    var entClientAddresses = _entClientQueryService.getAddrByCAN(accountNumber);
                    // An address of type "M" is preferred, with type "P" as the fallback. If
                    // neither exists, the address fields below become empty strings.
                    var addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "M");

                    if (addressDetails == null)
                    {
                        addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "P");
                    }
                    entClientAccountMaster = _entClientQueryService.getEntDetalsByCAN(accountNumber);
                    // The DBA name is used when it is non-empty; an empty DBA name falls back to
                    // the business name. With no client record, the name is empty.
                    string regName1 = (entClientAccountMaster == null) ? string.Empty : entClientAccountMaster.bussClient.dbaName == "" ? entClientAccountMaster.bussClient.BussName : entClientAccountMaster.bussClient.dbaName;
                    rowTitaniumCardsBatch["AccountNbr"] = accountNumber;
                    rowTitaniumCardsBatch["RefundStatus"] = RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper();
                    rowTitaniumCardsBatch["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                    rowTitaniumCardsBatch["DeletionDate"] = StringUtil.DateToString(refundTaxDto.RefundStatusDt).Trim();
                    rowTitaniumCardsBatch["RegName1"] = regName1;
                    rowTitaniumCardsBatch["MailAddr1"] = (addressDetails != null) ? addressDetails.addrlineOne : string.Empty;
                    // This produces "city juris  zip " with two spaces before the zip and a
                    // trailing space. The zip is formatted by convertZipCode according to the
                    // jurisdiction.
                    rowTitaniumCardsBatch["City"] = (addressDetails != null) ? addressDetails.city + " " + addressDetails.juris + "  " + AppUtil.convertZipCode(addressDetails.zip, addressDetails.juris) + " " : string.Empty;
                    // The uppercased Canada label is printed only for country "CA"; every other
                    // country leaves the line blank.
                    rowTitaniumCardsBatch["Line1"] = (addressDetails != null && addressDetails.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty);
                    rowTitaniumCardsBatch["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                    rowTitaniumCardsBatch["DenialReason"] = _CodeTableQueryService.getCodeTableDesc("DENRSCD", mcsRefundDto.DenReasonCd, context.UserLanguagePref);


                }
                else if(!StringUtil.equalsIgnoreCaseOr(mcsRefundDto.RefundTypeInd, "IRP", "IAU", "ESC"))
                {
                    // Second branch: no account was found or the type is "ESC", and the type is
                    // none of IRP, IAU or ESC. The account comes from the escrow record. This
                    // branch sets no DeletionDate, and it leaves every row column unset when the
                    // escrow record is missing.
                    var custCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                    if (custCrEscrowDto != null)
                    {
                        var entClientAddresses = _entClientQueryService.getAddrByCAN(custCrEscrowDto.Can);
                        var addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "M");

                        if (addressDetails == null)
                        {
                            addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "P");
                        }
                        entClientAccountMaster = _entClientQueryService.getEntDetalsByCAN(custCrEscrowDto.Can);

                        string regName1 = (entClientAccountMaster == null) ? string.Empty : entClientAccountMaster.bussClient.dbaName == "" ? entClientAccountMaster.bussClient.BussName : entClientAccountMaster.bussClient.dbaName;
                        rowTitaniumCardsBatch["AccountNbr"] = custCrEscrowDto.Can;
                        rowTitaniumCardsBatch["RefundStatus"] = RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper();
                        rowTitaniumCardsBatch["RegName1"] = regName1;
                        rowTitaniumCardsBatch["MailAddr1"] = (addressDetails != null) ? addressDetails.addrlineOne : string.Empty;
                        rowTitaniumCardsBatch["City"] = (addressDetails != null) ? addressDetails.city + " " + addressDetails.juris + "  " + AppUtil.convertZipCode(addressDetails.zip, addressDetails.juris) + " " : string.Empty;
                        rowTitaniumCardsBatch["Line1"] = (addressDetails != null && addressDetails.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty);
                        rowTitaniumCardsBatch["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        rowTitaniumCardsBatch["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                        rowTitaniumCardsBatch["DenialReason"] = _CodeTableQueryService.getCodeTableDesc("DENRSCD", mcsRefundDto.DenReasonCd, context.UserLanguagePref);
                    }
                }
                else
                {
                    // Last branch: IRP or IAU without a linked account, and every ESC refund.
                    // Addresses come from the DAO here rather than the query service.
                    var custCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                    if (custCrEscrowDto != null)
                    {
                        var entClientAddresses = _entClientDao.getAddrByCAN(custCrEscrowDto.Can);
                        var addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "M");

                        if (addressDetails == null)
                        {
                            addressDetails = entClientAddresses.FirstOrDefault(a => a.addrType == "P");
                        }
                        entClientAccountMaster = _entClientQueryService.getEntDetalsByCAN(custCrEscrowDto.Can);
                        // Here RegName1 is always the business name, and the DBA name goes
                        // separately into RegName2.
                        string regName1 = (entClientAccountMaster == null) ? string.Empty : entClientAccountMaster.bussClient.BussName;
                        Dictionary<string, string> EscrowPaySourceCode = EscrowWithdescription.EscrowWithdesc;
                        var custCrEscrow = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                        // The escrow record is fetched again by the same number. Its pay type is
                        // mapped through EscrowWithdesc, and the indexer throws if the pay type is
                        // not a key.
                        string EscrowPayTypedesc = (custCrEscrow != null) ? EscrowPaySourceCode[custCrEscrow.EscrowPayType] : "";
                        rowTitaniumCardsBatch["AccountNbr"] = custCrEscrowDto.Can;
                        // For an exact "ESC" the status shows the escrow pay type description
                        // instead of the refund type description.
                        rowTitaniumCardsBatch["RefundStatus"] = mcsRefundDto.RefundTypeInd != "ESC" ? RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() : EscrowPayTypedesc;
                        rowTitaniumCardsBatch["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        rowTitaniumCardsBatch["RegName1"] = regName1;
                        rowTitaniumCardsBatch["RegName2"] = (entClientAccountMaster != null) ? entClientAccountMaster.bussClient.dbaName : string.Empty;
                        rowTitaniumCardsBatch["MailAddr1"] = (addressDetails != null) ? addressDetails.addrlineOne : string.Empty;
                        rowTitaniumCardsBatch["City"] = (addressDetails != null) ? addressDetails.city + " " + addressDetails.juris + "  " + AppUtil.convertZipCode(addressDetails.zip, addressDetails.juris) + " " : string.Empty;
                        rowTitaniumCardsBatch["Line1"] = (addressDetails != null && addressDetails.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty);
                        rowTitaniumCardsBatch["DeletionDate"] = StringUtil.DateToString(refundTaxDto.RefundStatusDt).Trim();
                        rowTitaniumCardsBatch["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                        rowTitaniumCardsBatch["DenialReason"] = _CodeTableQueryService.getCodeTableDesc("DENRSCD", mcsRefundDto.DenReasonCd, context.UserLanguagePref);
                    }
                    else
                    {
                        // Without an escrow record the letter still renders, with a blank
                        // recipient and a blank reason but with the dates and the amount.
                        rowTitaniumCardsBatch["AccountNbr"] = string.Empty;
                        rowTitaniumCardsBatch["RegName1"] = string.Empty;
                        rowTitaniumCardsBatch["MailAddr1"] = string.Empty;
                        rowTitaniumCardsBatch["City"] = string.Empty;
                        rowTitaniumCardsBatch["DeletionDate"] = StringUtil.DateToString(refundTaxDto.RefundStatusDt).Trim();
                        rowTitaniumCardsBatch["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                        rowTitaniumCardsBatch["DenialReason"] = string.Empty;
                        rowTitaniumCardsBatch["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                    }
                }

               

                int accCanRow;
                // The account is read back from the row so the barcode step covers every branch.
                // An empty or unset AccountNbr fails TryParse, which skips the address lookup and
                // leaves the barcode empty.
                bool hasAccCanRow = int.TryParse(rowTitaniumCardsBatch["AccountNbr"].ToString(), out accCanRow);
                var entClientAddressesNew = hasAccCanRow ? _entClientQueryService.getAddrByCAN(accCanRow) : null;
                // The address is looked up again with the same "M"-then-"P" preference, because
                // each branch kept its own address in a local variable.
                var addressDetailsNewl = entClientAddressesNew?.FirstOrDefault(a => a.addrType == "M");

                if (addressDetailsNewl == null)
                {
                    addressDetailsNewl = entClientAddressesNew?.FirstOrDefault(a => a.addrType == "P");
                }

                if (addressDetailsNewl != null)
                {
                    // Barcode images go into an AddressBarcode subfolder of the day folder. The
                    // image name is built from the DTO's CAN rather than the refund transaction
                    // number.
                    string _folderPath = folderpath + "\\AddressBarcode\\";
                    string _fileName = "Refund_Approved_Letter_" + RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() + "_"
                                         + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + "_" + mcsRefundDto.CAN.ToString();

                    _fileName = AppUtil.getReportFileName(_fileName, CredentialFileSuffix.JPG, "EntBatch");
                    // The barcode is generated from the jurisdiction and zip of the chosen
                    // address, and the value returned by generateAddressBarcode is stored for the
                    // report.
                    referenceTableRow["AddressBarcodeImage"] = AppUtil.generateAddressBarcode(addressDetailsNewl.juris, addressDetailsNewl.zip, _folderPath, _fileName);

                }
                else
                {
                    referenceTableRow["AddressBarcodeImage"] = string.Empty;
                }
                // The letter row is added only after every branch and the barcode step have
                // finished filling it.
                dtTitaniumCardsBatch.Rows.Add(rowTitaniumCardsBatch);


                // The RefundRejectLetter Crystal report is bound to the filled DataSet and
                // exported as PDF to the full file path built earlier.
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.RefundRejectLetter, dsReport, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
                string printFormFilePath = String.Empty;
                printFormFilePath = fileName;
              
                // The returned value is the same folder-plus-name path the report was exported to.
                return printFormFilePath;
            }
            catch (Exception ex)
            {
                // The log entry holds the whole exception text. The rethrown exception carries
                // only the message, but keeps the original as its inner exception.
                logger.fatal("Exception in EntGenerateReport.generateRefundNoticeforDeniedRefund():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateRefundNoticeforDeniedRefund():" + ex.Message, ex);
            }

        }
    }
}
