/*
 * Builds the approved refund letter as a PDF for one refund transaction and returns the file's
 * path. It reads a dataset schema, then fills one ReportInfo header row and one
 * DeleteVehicleRefundLetter detail row. The detail row comes from the refund, its escrow or
 * financial payment record, and the client's name and address. An address barcode image is added
 * when a client address is found, and the dataset goes to the report export. For delivery type "P"
 * with the "DR" location present, the export delivers electronically and the shared message field
 * records the result.
 */
using EntDataLayer.Standard.Dao;
using EntUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using EntServiceLayer.Standard.Service.IQuery;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;



namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {



        #region Report
        /// <summary>
        /// Works in two stages: it builds the dataset in memory, then exports it. The returned path
        /// is set before any record lookups run. Any exception is logged and rethrown, so a normal
        /// return always carries that path.
        /// </summary>
        public string generateApprovedRefundLetter(McsRefundTransDto mcsRefundDto, string eleDelType)
        {
            AppErrors errors = new AppErrors();
            string filePath = "";
            bool isFileSendtoPL = false;
            AppErrors appErrors = new AppErrors();

            try
            {
                DataSet dataSet = new DataSet();
                // The schema only defines the tables and columns; it loads no rows. Both tables
                // the report reads, ReportInfo and DeleteVehicleRefundLetter, come from this file,
                // so their column names must match the assignments below.
                dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/EntCrystal.xsd"));
                DataTable reportInfoTable = dataSet.Tables["ReportInfo"];
                DataRow objRow = reportInfoTable.NewRow();
                objRow["Header1"] = UtilSettings.CMVReportHeader;
                string watermarkTxt = "";
                watermarkTxt = IrpSettings.WaterMarkTxt;
                objRow["watermark"] = watermarkTxt;
                // The header row is added to its table now. Its AddressBarcodeImage column is
                // still written further down, after the address lookup; that works because the row
                // object stays live in the table.
                reportInfoTable.Rows.Add(objRow);

                DataTable dataTable = dataSet.Tables["DeleteVehicleRefundLetter"];
                // Letters are grouped in one folder per day, named dd-MM-yyyy under the refund
                // notice path. The folder is created on first use further down.
                string filePath1 = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/";
                // The name is built from the upper-cased description of the refund type, then a
                // yyyy.MM.dd.HH.mm.ss timestamp, then the refund transaction number.
                // AppUtil.getReportFileName then applies the PDF suffix and the "EntBatch"
                // setting.
                string reportFileName = "Refund_Approved_Letter_" + RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() + "_" + System.DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + "_" + mcsRefundDto.RefundTrans;


                if (!Directory.Exists(filePath1))
                {
                    Directory.CreateDirectory(filePath1);
                }

                reportFileName = AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, "EntBatch");
                filePath = filePath1 + reportFileName;
                SupplementDto supplementDto = null;
                FleetDto fleetDto = null;
                EntClientDto entClientDto = null;
                DataRow newRow = dataTable.NewRow();
                MvFinPayDto mvFinPayDto = null;
                // The payment record is loaded only for a positive financial transaction number.
                // It is used only in the last fallback below, when no escrow record is found.
                if (mcsRefundDto.FinancialTrans > 0)
                {
                    mvFinPayDto = _mvFinPayDao.getMvFinPayDto(mcsRefundDto.FinancialTrans);
                }

                if (supplementDto != null && StringUtil.equalsIgnoreCaseOr(mcsRefundDto.RefundTypeInd, new[] { "IRP", "IAU" }))
                {
                    fleetDto = _irpQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

                    List<EntClientAddressDto> clientAddressDtoLst = _entClientQueryService.getAddrByCAN(supplementDto.AccountNbr);
                    // A client address of type "M" is preferred. Type "P" is the fallback, and the
                    // result stays null if neither exists.
                    EntClientAddressDto clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "M");
                    if (clientAddressDto == null)
                        clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "P");

                    entClientDto = _entClientQueryService.getEntDetalsByCAN(supplementDto.AccountNbr);
                    // The first name line uses the DBA name unless it is an empty string, in which
                    // case it uses the business name. A null client gives an empty name.
                    string regName1 = entClientDto == null ? string.Empty : entClientDto.bussClient.dbaName == "" ? entClientDto.bussClient.BussName : entClientDto.bussClient.dbaName;

                    newRow["AccountNbr"] = supplementDto.AccountNbr;
                    newRow["RefundStatus"] = RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper();
                    newRow["AmountPaid"] = mcsRefundDto.RefundMUsd;
                    newRow["RegName1"] = regName1;
                    newRow["RegName2"] = entClientDto.bussClient.dbaName;
                    newRow["MailAddr1"] = clientAddressDto.addrlineOne;
                    newRow["City"] = clientAddressDto.city + (!StringUtil.isEmptyTrim(clientAddressDto.city ?? string.Empty) ? " " : " ") + clientAddressDto.juris + (!StringUtil.isEmptyTrim(clientAddressDto.juris ?? string.Empty) ? "  " : "  ") + AppUtil.convertZipCode(clientAddressDto.zip, clientAddressDto.juris);
                    newRow["Line1"] = clientAddressDto.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty;
                    // This replaces the raw amount written above with the string from
                    // StringUtil.amtToString. The formatted value is what the report receives.
                    newRow["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                    newRow["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                }
                else if (!StringUtil.equalsIgnoreCaseOr(mcsRefundDto.RefundTypeInd, new[] { "IRP", "IAU", "ESC", "FFE" }))
                {
                    MvCustCrEscrowDto mvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                    if (mvCustCrEscrowDto != null)
                    {
                        List<EntClientAddressDto> clientAddressDtoLst = _entClientQueryService.getAddrByCAN(mvCustCrEscrowDto.Can);
                        entClientDto = _entClientQueryService.getEntDetalsByCAN(mvCustCrEscrowDto.Can);
                        EntClientAddressDto clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "M");
                        if (clientAddressDto == null)
                            clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "P");

                        string regName1 = entClientDto.bussClient.BussName;
                        newRow["AccountNbr"] = mvCustCrEscrowDto.Can;
                        newRow["RefundStatus"] = RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper();
                        newRow["AmountPaid"] = mcsRefundDto.RefundMUsd;
                        newRow["RegName1"] = regName1;
                        newRow["RegName2"] = entClientDto.bussClient.dbaName;
                        // In this branch and the ones after it, a missing address leaves the
                        // street and city lines empty instead of failing.
                        newRow["MailAddr1"] = clientAddressDto != null ? clientAddressDto.addrlineOne : string.Empty;
                        string addLne3 = clientAddressDto != null ? clientAddressDto.city + (!StringUtil.isEmptyTrim(clientAddressDto.city ?? string.Empty) ? " " : " ") + clientAddressDto.juris + (!StringUtil.isEmptyTrim(clientAddressDto.juris ?? string.Empty) ? "  " : "  ") + AppUtil.convertZipCode(clientAddressDto.zip, clientAddressDto.juris) : string.Empty;
                        newRow["City"] = addLne3;
                        newRow["Line1"] = clientAddressDto?.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty;
                        newRow["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        newRow["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                    }
                }
                else
                {
                    MvCustCrEscrowDto mvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                    if (mvCustCrEscrowDto != null)
                    {
                        List<EntClientAddressDto> clientAddressDtoLst = _entClientQueryService.getAddrByCAN(mvCustCrEscrowDto.Can);
                        EntClientAddressDto clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "M");
                        if (clientAddressDto == null)
                            clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "P");
                        entClientDto = _entClientQueryService.getEntDetalsByCAN(mvCustCrEscrowDto.Can);
                        string regName1 = entClientDto.bussClient.BussName;
                        // Maps an escrow pay type to the text printed as the status for ESC
                        // refunds. A null escrow record gives an empty description.
                        var escrowDict = EscrowWithdescription.EscrowWithdesc;
                        MvCustCrEscrowDto custCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(mcsRefundDto.Escrow_Nbr);
                        string escDes = custCrEscrowDto != null ? escrowDict[custCrEscrowDto.EscrowPayType] : "";

                        newRow["AccountNbr"] = mvCustCrEscrowDto.Can;
                        // ESC refunds print the escrow pay-type description. All other types print
                        // the upper-cased refund type description.
                        newRow["RefundStatus"] = mcsRefundDto.RefundTypeInd != "ESC" ? RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() : escDes;
                        newRow["AmountPaid"] = mcsRefundDto.RefundMUsd;
                        newRow["RegName1"] = regName1;
                        newRow["RegName2"] = entClientDto.bussClient.dbaName;
                        newRow["MailAddr1"] = clientAddressDto != null ? clientAddressDto.addrlineOne : string.Empty;
                        newRow["City"] = clientAddressDto != null ? clientAddressDto.city + (!StringUtil.isEmptyTrim(clientAddressDto.city ?? string.Empty) ? " " : " ") + clientAddressDto.juris + (!StringUtil.isEmptyTrim(clientAddressDto.juris ?? string.Empty) ? "  " : "  ") + AppUtil.convertZipCode(clientAddressDto.zip, clientAddressDto.juris) : string.Empty + " " + clientAddressDto?.country == "CA" ? AppResources.lblCanada : string.Empty;
                        newRow["Line1"] = clientAddressDto?.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty;
                        newRow["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        newRow["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                    }
                    else if (mvFinPayDto != null)
                    {
                        List<EntClientAddressDto> clientAddressDtoLst = _entClientQueryService.getAddrByCAN(mvFinPayDto.PayCan);
                        EntClientAddressDto clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "M");
                        if (clientAddressDto == null)
                            clientAddressDto = clientAddressDtoLst.FirstOrDefault(a => a.addrType == "P");
                        entClientDto = _entClientQueryService.getEntDetalsByCAN(mvFinPayDto.PayCan);
                        string regName1 = entClientDto.bussClient.BussName;

                        newRow["AccountNbr"] = mvFinPayDto.PayCan;
                        // Without an escrow record, an ESC refund prints its raw type code "ESC"
                        // as the status instead of a description.
                        newRow["RefundStatus"] = mcsRefundDto.RefundTypeInd != "ESC" ? RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() : mcsRefundDto.RefundTypeInd;
                        newRow["AmountPaid"] = mcsRefundDto.RefundMUsd;
                        newRow["RegName1"] = regName1;
                        newRow["RegName2"] = entClientDto.bussClient.dbaName;
                        newRow["MailAddr1"] = clientAddressDto != null ? clientAddressDto.addrlineOne : string.Empty;
                        newRow["City"] = clientAddressDto != null ? clientAddressDto.city + (!StringUtil.isEmptyTrim(clientAddressDto.city ?? string.Empty) ? " " : " ") + clientAddressDto.juris + (!StringUtil.isEmptyTrim(clientAddressDto.juris ?? string.Empty) ? "  " : "  ") + AppUtil.convertZipCode(clientAddressDto.zip, clientAddressDto.juris) : string.Empty + " " + clientAddressDto?.country == "CA" ? AppResources.lblCanada : string.Empty;
                        newRow["Line1"] = clientAddressDto?.country == "CA" ? AppResources.lblCanada.ToUpper() : string.Empty;
                        newRow["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        newRow["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                    }
                    else
                    {
                        // With neither an escrow record nor a payment record, only the amount and
                        // date are filled. The account stays empty, which also leads to no address
                        // barcode further down.
                        newRow["AccountNbr"] = string.Empty;
                        newRow["RefundStatus"] = string.Empty;
                        newRow["AmountPaid"] = string.Empty;
                        newRow["RegName1"] = string.Empty;
                        newRow["MailAddr1"] = string.Empty;
                        newRow["City"] = string.Empty;
                        newRow["Line1"] = string.Empty;
                        newRow["AmountPaid"] = StringUtil.amtToString(mcsRefundDto.RefundMUsd, true);
                        newRow["PaidDate"] = StringUtil.DateToString(mcsRefundDto.RefundStatusDt);
                    }
                }

                int account;
                // The account is read back from the row so that every branch feeds the barcode
                // step the same way. An empty account, as in the blank fallback, fails to parse
                // and gives an empty address list.
                bool hasAccount = int.TryParse(newRow["AccountNbr"].ToString(), out account);

                List<EntClientAddressDto> clientAddresDtoLst = hasAccount ? _entClientQueryService.getAddrByCAN(account) : new List<EntClientAddressDto>();
                EntClientAddressDto entClientAddressDto = clientAddresDtoLst.FirstOrDefault(a => a.addrType == "M");
                if (entClientAddressDto == null)
                    entClientAddressDto = clientAddresDtoLst.FirstOrDefault(a => a.addrType == "P");
                // The barcode is built from the address's jurisdiction and zip code. Its file is
                // written under an AddressBarcode subfolder of the day's folder, and its name ends
                // with the refund's CAN instead of the transaction number.
                if (entClientAddressDto != null)
                {
                    string folderpath = filePath1 + @"\AddressBarcode\";
                    string addressBarcodeFile = "Refund_Approved_Letter_" + RefundTypeInd.RefundTypeIndDic[mcsRefundDto.RefundTypeInd].ToUpper() + "_" + System.DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + "_" + mcsRefundDto.CAN;
                    addressBarcodeFile = AppUtil.getReportFileName(addressBarcodeFile, CredentialFileSuffix.JPG, "EntBatch");
                    objRow["AddressBarcodeImage"] = AppUtil.generateAddressBarcode(entClientAddressDto.juris, entClientAddressDto.zip, folderpath, addressBarcodeFile);
                }
                else
                {
                    // Without an address, the header gets an empty barcode value, so the report
                    // has no image to show.
                    objRow["AddressBarcodeImage"] = string.Empty;
                }
                // The detail row is added only after the barcode step. The dataset holds exactly
                // one letter row when it reaches the export.
                dataTable.Rows.Add(newRow);

                bool electronicFlag = false;
                string disReson = string.Empty;
                // Electronic delivery is considered only for type "P", and only if the "DR"
                // location record exists. Otherwise IRPPAY67 is added to the local error list and
                // the letter is exported without electronic delivery.
                if (eleDelType.Equals("P"))
                {
                    CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto("DR");
                    if (cdLocationDto == null)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                    else
                    {
                        electronicFlag = true;
                    }
                }

                // Exports the dataset as a PDF to filePath using the approved refund letter
                // report. The electronic flag and ElectronicDeliveryDetails are passed along, and
                // the returned flag says whether the file was sent.
                isFileSendtoPL = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.RefundApprovedLetter, dataSet, string.Empty, string.Empty, filePath, electronicFlag, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                if (electronicFlag == true)
                {
                    // The shared message field is set only when electronic delivery was requested
                    // and details are present. It gets GEN1238 if the export reported the file as
                    // sent, and GEN1134 if not, both naming "Refund Notice".
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isFileSendtoPL == true)
                        {
                            message = String.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), "Refund Notice");
                        }
                        else
                        {
                            message = String.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), "Refund Notice");
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception is logged here. The rethrown exception carries only its
                // message text in the new message, and it keeps the original as the inner
                // exception.
                logger.fatal("Exception in EntGenerateReport.generateApprovedRefundLetter():" +
                    e);
                throw new Exception("Exception in EntGenerateReport.generateApprovedRefundLetter():" +
                    e.Message, e);
            }

            return filePath;
        }

        #endregion
    }
}
