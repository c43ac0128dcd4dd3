/*
 * Builds one refund-notice PDF for an approved refund and returns the path it was exported to. The
 * refund's invoice decides the path: an "O/O" invoice pulls its O&O supplement, any other invoice
 * pulls an IRP supplement with fleet, vehicle and address details, and when neither supplement is
 * found the account number comes from the payment, escrow or invoice record. Fields are written
 * into one row of the "RefundNotice" table of a schema-built DataSet, plus one "Office" row per
 * listed vehicle. The row is added only once an account number and client record are found, and
 * the whole DataSet is then handed to a Crystal report chosen by program area and the client's
 * language. Any exception is logged and swallowed, so callers get back whatever export path was
 * built before the failure.
 */
using System;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        public string generateAllApprovedRefundReport(DateTime runDate, McsRefundTransDto approvedRefund, string officeId)
        {
            logger.debug("Entering EntGenerateReport.generateAllApprovedRefundReport()");
            // Timestamp to the second, so two runs for the same account and refund transaction
            // produce different file names.
            string executedDate = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string _reportFolderPath = "";
            string _reportFileName = "";
            _reportFileName = Constants.AppUtil.getReportFileName(_reportFileName, CredentialFileSuffix.PDF, "EntBatch");
            // Stays empty unless one of the three branches below builds a folder and file name, so
            // an empty return means no branch got that far.
            string exportPath = "";

            EntClientDto entClientDto = new EntClientDto();

            try
            {
                DataSet dsTemp = new DataSet();
                // The schema file defines the "RefundNotice" and "Office" tables; dr is filled
                // column by column below and only joins the table near the end, so columns left
                // unset reach the report as empty.
                dsTemp.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable dtTempTable = dsTemp.Tables["RefundNotice"];
                DataTable officeList = dsTemp.Tables["Office"];
                DataRow dr = dtTempTable.NewRow();

                // Zero means no account was found; the check on accountNbr greater than zero later
                // decides whether the notice row is filled and added at all.
                int accountNbr = 0;

                EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(approvedRefund.InvoiceId);

                SupplementDto origSupplement = null;
                ODSupplementDto permitsuppDto = null;

                // An office id of "O", in any case, is replaced by ApplicationConstants.ALL;
                // officeId is only used as the last part of the file name.
                if (StringUtil.equalsIgnoreCase("O", officeId))
                {
                    officeId = ApplicationConstants.ALL;
                }

                string programArea = string.Empty;

                if (entInvoiceDto != null)
                {
                    programArea = entInvoiceDto.ProgramArea;

                    // Case-sensitive comparison: only an exact "O/O" program area takes the O&O
                    // branch, anything else is treated as IRP.
                    if (programArea.Equals("O/O"))
                    {
                        // O&O
                        permitsuppDto = _ooQueryService.getSupplementByInvoiceNo(approvedRefund.InvoiceId);
                        if (permitsuppDto != null)
                        {
                            // Output goes into one folder per day, named with the dd-MM-yyyy date
                            // under the O&O refund-notice path.
                            _reportFolderPath = ReportFolderPath.Permit.OORefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                            // The name is built as prefix, account, refund transaction, timestamp,
                            // office id; for example account 1234, refund transaction 77 and
                            // office "O" give "OO_Refund_Notice_1234_77_<timestamp>_" followed by
                            // ApplicationConstants.ALL, and getReportFileName then applies the PDF
                            // suffix constant.
                            _reportFileName = "OO_Refund_Notice_" + permitsuppDto.AccountNbr + "_" + approvedRefund.RefundTrans + "_" + executedDate + "_" + officeId;
                            _reportFileName = Constants.AppUtil.getReportFileName(_reportFileName, IFTAConstants.CredentialFileSuffix.PDF, "EntBatch");
                            exportPath = _reportFolderPath + _reportFileName;

                            // The folder must exist before the report export writes into it.
                            if (!System.IO.Directory.Exists(_reportFolderPath))
                            {
                                System.IO.Directory.CreateDirectory(_reportFolderPath);
                            }

                            accountNbr = permitsuppDto.AccountNbr;
                            dr[RefundNoticeCols.AccountNbr] = accountNbr;
                            // For O&O the SuppNbr column shows the permit number, while
                            // SuppNbrCredit shows the supplement number.
                            dr[RefundNoticeCols.SuppNbr] = permitsuppDto.PermitNbr;
                            dr[RefundNoticeCols.SuppNbrCredit] = permitsuppDto.SuppNbr;
                            dr[RefundNoticeCols.AccNbrCredit] = accountNbr;
                        }
                    }
                    else
                    {
                        // IRP
                        origSupplement = _irpCancelPaymentQueryService.getSupplemtDto(approvedRefund.InvoiceId);
                        // This second fetch of the same invoice is only read by the audit branch
                        // further down, when no IRP supplement exists.
                        EntInvoiceDto entInvoiceDtoIRP = _EntInvoiceQueryService.fetchInvDtls(approvedRefund.InvoiceId);

                        if (origSupplement != null)
                        {
                            _reportFolderPath = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                            _reportFileName = "IRP_Refund_Notice_" + origSupplement.AccountNbr + "_" + approvedRefund.RefundTrans + "_" + executedDate + "_" + officeId;
                            _reportFileName = Constants.AppUtil.getReportFileName(_reportFileName, IFTAConstants.CredentialFileSuffix.PDF, "EntBatch");
                            exportPath = _reportFolderPath + _reportFileName;

                            if (!System.IO.Directory.Exists(_reportFolderPath))
                            {
                                System.IO.Directory.CreateDirectory(_reportFolderPath);
                            }

                            accountNbr = origSupplement.AccountNbr;
                            dr[RefundNoticeCols.AccountNbr] = accountNbr;
                            dr[RefundNoticeCols.SuppNbr] = origSupplement.SuppNbr;
                            dr[RefundNoticeCols.SuppNbrCredit] = origSupplement.SuppNbr;
                            dr[RefundNoticeCols.AccNbrCredit] = accountNbr;
                            // Fleet number is zero-padded to three digits, so 7 becomes "007".
                            dr[RefundNoticeCols.FleetNo] = origSupplement.FltNbr.ToString("000");
                            // IRP
                            FleetDto irpFleetDto = _irpQueryService.getFleet(origSupplement.AccountNbr, origSupplement.FltNbr, origSupplement.FltExpCcYy, origSupplement.FltExpMm);

                            dr[RefundNoticeCols.FleetRin] = irpFleetDto.FlFleetRin;
                            dr[RefundNoticeCols.OperatingAs] = irpFleetDto.DBA;
                            // Office list IRP
                            var vehicleSelectionList = _irpQueryService.fetchVehicleSelectionDtos(DatabaseConstants.UNIT_NBR, SortDirection.Ascending, accountNbr, origSupplement.FltNbr, origSupplement.FltExpCcYy, origSupplement.FltExpMm, origSupplement.SuppNbr, 1, UtilSettings.BlockSize);

                            if (vehicleSelectionList.Count > 0)
                            {
                                foreach (VehicleSelectionDto vehicleSelectionDto in vehicleSelectionList)
                                {
                                    DataRow drOffice = officeList.NewRow();
                                    // Each vehicle's plate number becomes one row in the "Office
                                    // Id" column of the separate Office table, not part of the
                                    // notice row.
                                    drOffice["Office Id"] = vehicleSelectionDto.PlateNo;
                                    officeList.Rows.Add(drOffice);
                                }
                            }
                            //Added Vehicle
                            //Deleted Vehicle
                            var vehicleSuppDtlsList = _irpQueryService.fetchVehicleSuppDetails(accountNbr, origSupplement.FltNbr, origSupplement.FltExpCcYy,
                                origSupplement.FltExpMm, origSupplement.SuppNbr);
                            // The added-vehicle count is only written for AXV or XFF supplements;
                            // for other supplement types that column stays empty.
                            if (StringUtil.equalsIgnoreCaseOr(origSupplement.SuppTypeInd, IRP_TRANS_TYPE.AXV, IRP_TRANS_TYPE.XFF))
                            {
                                // Counts detail rows whose service type is AXT or AFT.
                                dr[RefundNoticeCols.AddedVehicle] = vehicleSuppDtlsList.Where(a => a.SrvcTypeInd == IRP_TRANS_TYPE.AXT || a.SrvcTypeInd == IRP_TRANS_TYPE.AFT).Count();
                            }
                            // Counts AXF, AFT and DEV detail rows, so an AFT row is counted both
                            // here and in the added count.
                            dr[RefundNoticeCols.DeletedVehicleNo] = vehicleSuppDtlsList.Where(a => a.SrvcTypeInd == IRP_TRANS_TYPE.AXF || a.SrvcTypeInd == IRP_TRANS_TYPE.AFT ||
                                                                          a.SrvcTypeInd == IRP_TRANS_TYPE.DEV).Count();
                        }
                        else if (entInvoiceDtoIRP != null && entInvoiceDtoIRP.ProgramArea.Equals(ApplicationConstants.AUDIT) && approvedRefund.TransTypeInd.Equals(APPOINTMENT_CODE.AD))
                        {
                            // The description is split on SEMI_COLON_CHAR; if the first field
                            // equals APPOINTMENT_CODE.AUDIT, the second field is split on
                            // HASH_CHAR and its second piece is read as the audit record id, so a
                            // second field "x#42" gives id 42.
                            string[] descInfo = entInvoiceDtoIRP.Description.Split(CommonConstants.SEMI_COLON_CHAR);
                            if (descInfo[0].Equals(APPOINTMENT_CODE.AUDIT))
                            {
                                int auditRecordId = descInfo[1].Split(CommonConstants.HASH_CHAR)[1].ConvertToInt();
                                McsIrAuditsDto auditDto = _irpQueryService.getMcsIrAuditsDto(auditRecordId);
                                if (auditDto != null)
                                {
                                    FleetDto fleetDto = _irpQueryService.getFleet(auditDto.Irpaccount, auditDto.Fleetnumber, auditDto.Fleetexpiryyear, auditDto.Fleetexpirymonth);
                                    if (fleetDto != null)
                                    {
                                        dr[RefundNoticeCols.FleetRin] = fleetDto.FlFleetRin;
                                        dr[RefundNoticeCols.FleetNo] = fleetDto.FleetNbr.ToString("000");
                                    }
                                }
                            }
                        }
                    }
                }
                // Fallback for every case where no supplement was loaded: no invoice, an O&O
                // invoice without a permit supplement, or an IRP invoice without a supplement,
                // including the audit case.
                if (origSupplement == null && permitsuppDto == null)
                {
                    // Account Number form other than IRP
                    MvFinPayDto mvFinPayDto = (_mvFinPayDao.getMvFinPayDto(approvedRefund.FinancialTrans));

                    if (mvFinPayDto != null)
                    {
                        accountNbr = mvFinPayDto.PayCan;
                    }
                    else if (approvedRefund.Escrow_Nbr > 0)
                    {
                        MvCustCrEscrowDto mvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDto(approvedRefund.Escrow_Nbr);
                        if (mvCustCrEscrowDto != null)
                        {
                            accountNbr = mvCustCrEscrowDto.Can;
                            // The escrow's AppType replaces programArea, which then decides the
                            // file-name prefix below and the report template at export.
                            programArea = mvCustCrEscrowDto.AppType;
                        }
                    }
                    else
                    {
                        EntInvoiceDto entInvoiceDtoIRP = _EntInvoiceQueryService.fetchInvDtls(approvedRefund.InvoiceId);
                        if (entInvoiceDtoIRP != null)
                        {
                            accountNbr = entInvoiceDtoIRP.AccountNo;
                        }
                    }
                    dr[RefundNoticeCols.AccountNbr] = accountNbr;
                    dr[RefundNoticeCols.AccNbrCredit] = accountNbr;

                    // In this fallback the folder is always the IRP refund-notice folder; only the
                    // file-name prefix follows programArea.
                    _reportFolderPath = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";

                    if (programArea.Equals("O/O"))
                    {
                        _reportFileName = "OO_Refund_Notice_" + accountNbr + "_" + approvedRefund.RefundTrans + "_" + executedDate + "_" + officeId;
                    }
                    else
                    {
                        _reportFileName = "IRP_Refund_Notice_" + accountNbr + "_" + approvedRefund.RefundTrans + "_" + executedDate + "_" + officeId;
                    }

                    _reportFileName = Constants.AppUtil.getReportFileName(_reportFileName, IFTAConstants.CredentialFileSuffix.PDF, "EntBatch");
                    exportPath = _reportFolderPath + _reportFileName;

                    if (!System.IO.Directory.Exists(_reportFolderPath))
                    {
                        System.IO.Directory.CreateDirectory(_reportFolderPath);
                    }
                }

                // With no account found, nothing more is written and no row is added, yet the
                // export call below still runs with an empty notice table.
                if (accountNbr > 0)
                {
                    entClientDto = _entClientQueryService.getEntDetalsByCAN(accountNbr);

                    // OtherRefund
                    if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.OVER_PAYMENT))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.OVER_PAYMENT;
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.DELETE_VEHICLE))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.DELETE_VEHICLE;

                        // A missing client record or any other language preference gives the
                        // English label.
                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "SUPPRIMER UN VÉHICULE";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "DELETE VEHICLE";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.STORED_CREDIT))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.STORED_CREDIT;

                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "CRÉDIT ENREGISTRÉ À REMBOURSER";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "STORED CREDIT TO REFUND";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.ERROR_CORRECTION))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.ERROR_CORRECTION;

                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "CORRECTION D'ERREURS";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "ERROR CORRECTION";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.CANCEL_PAYMENT))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.CANCEL_PAYMENT;

                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "ANNULER LE PAIEMENT";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "CANCEL PAYMENT";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.PREPAID))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.PREPAID;

                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "PAIEMENT ANTICIPÉ";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "PRE-PAID";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.AUDIT))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.AUDIT;

                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "VÉRIFICATION";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "AUDIT";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(approvedRefund.ReasonCode, RefundReasonCd.CANCEL_PERMIT))
                    {
                        dr[RefundNoticeCols.OtherRefund] = RefundReasonCd.CANCEL_PERMIT;
                        if (LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref))
                        {
                            dr[RefundNoticeCols.RefundType] = "ANNULER LE PERMIS";
                        }
                        else
                        {
                            dr[RefundNoticeCols.RefundType] = "CANCEL PERMIT";
                        }
                    }
                    else
                    {
                        // An unrecognised reason code is copied as it stands into OtherRefund and
                        // RefundType stays empty.
                        dr[RefundNoticeCols.OtherRefund] = approvedRefund.ReasonCode;
                    }

                    //Effective Date   
                    dr[RefundNoticeCols.EffectiveDate] = DateTime.Today.ToString("yyyy/MM/dd");
                    //Refund Amounts
                    dr[RefundNoticeCols.RefundAmt] = approvedRefund.RefundMUsd.ToString("0.00");
                    // Both amounts are printed with exactly two decimals, for example 12.5 becomes
                    // "12.50".
                    dr[RefundNoticeCols.RefundAmtCAD] = approvedRefund.RefundMCad.ToString("0.00");

                    //currency symbol
                    dr[RefundNoticeCols.USD_Amt] = approvedRefund.RefundMUsd.Equals(decimal.Zero) ? "" : "USD:";
                    dr[RefundNoticeCols.CAD_Amt] = approvedRefund.RefundMCad.Equals(decimal.Zero) ? "" : "CAD:";
                    //Admin Fees
                    CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _CdSrvcFeeTypeDao.getForCurrentDate("REF");

                    Decimal applyAdminFee = 0.0m;

                    if (cdSrvcFeeTypeDto != null)
                    {
                        // The fee applies only when the refund's ApplyAdminFeeF equals CONST_Y;
                        // without a fee-type record applyAdminFee stays zero and the admin-fee
                        // column stays empty.
                        applyAdminFee = ((approvedRefund.ApplyAdminFeeF.Equals(CommonConstants.CONST_Y)) ? cdSrvcFeeTypeDto.SrvcFeeAmt : decimal.Zero);
                        dr[RefundNoticeCols.AdminFeesRefund] = applyAdminFee.ToString("0.00");
                    }

                    // Fetched again here to choose the address source for the audit case below.
                    EntInvoiceDto refundInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(approvedRefund.InvoiceId);

                    //LegalNameRefund
                    if (entClientDto != null)
                    {
                        // Everything from here to the row add depends on the client record, so a
                        // row is only added when the account resolves to a client.
                        dr[RefundNoticeCols.LegalNameRefund] = entClientDto.bussClient.BussName;

                        EntClientAddressDto phyAddr = null;
                        if (origSupplement != null)
                        {
                            // Mailing ("M") and physical ("P") fleet addresses are looked up by
                            // account, fleet number and expiry year, without the expiry month.
                            AddressDto fleetMailAddrDto = _irpQueryService.getFleetAddress(origSupplement.AccountNbr, "M", "I", origSupplement.FltNbr, origSupplement.FltExpCcYy);
                            AddressDto fleetPhyAddrDto = _irpQueryService.getFleetAddress(origSupplement.AccountNbr, "P", "I", origSupplement.FltNbr, origSupplement.FltExpCcYy);

                            // The mailing address wins; the physical one is used only when no
                            // mailing address exists.
                            if (fleetMailAddrDto != null)
                            {
                                dr[RefundNoticeCols.PhysicalAddr] = fleetMailAddrDto.Line1;
                                dr[RefundNoticeCols.City] = fleetMailAddrDto.CityDesc;
                                dr[RefundNoticeCols.ZipCode] = fleetMailAddrDto.ZIP;
                            }
                            else if (fleetPhyAddrDto != null)
                            {
                                dr[RefundNoticeCols.PhysicalAddr] = fleetPhyAddrDto.Line1;
                                dr[RefundNoticeCols.City] = fleetPhyAddrDto.CityDesc;
                                dr[RefundNoticeCols.ZipCode] = fleetPhyAddrDto.ZIP;
                            }
                        }
                        else if (refundInvoiceDto != null && refundInvoiceDto.ProgramArea.Equals(ApplicationConstants.AUDIT) && approvedRefund.TransTypeInd.Equals(APPOINTMENT_CODE.AD))
                        {
                            // Same description parsing as in the fleet lookup above; if the
                            // description is not an audit one, no address is written at all.
                            string[] descInfo = refundInvoiceDto.Description.Split(CommonConstants.SEMI_COLON_CHAR);
                            if (descInfo[0].Equals(APPOINTMENT_CODE.AUDIT))
                            {
                                int auditRecordId = descInfo[1].Split(CommonConstants.HASH_CHAR)[1].ConvertToInt();
                                McsIrAuditsDto auditDto = _irpQueryService.getMcsIrAuditsDto(auditRecordId);
                                if (auditDto != null)
                                {
                                    AddressDto fleetMailAddrDto = _irpQueryService.getFleetAddress(auditDto.Irpaccount, "M", "I", auditDto.Fleetnumber, auditDto.Fleetexpiryyear);
                                    AddressDto fleetPhyAddrDto = _irpQueryService.getFleetAddress(auditDto.Irpaccount, "P", "I", auditDto.Fleetnumber, auditDto.Fleetexpiryyear);

                                    if (fleetMailAddrDto != null)
                                    {
                                        dr[RefundNoticeCols.PhysicalAddr] = fleetMailAddrDto.Line1;
                                        dr[RefundNoticeCols.City] = fleetMailAddrDto.CityDesc;
                                        dr[RefundNoticeCols.ZipCode] = fleetMailAddrDto.ZIP;
                                    }
                                    else if (fleetPhyAddrDto != null)
                                    {
                                        dr[RefundNoticeCols.PhysicalAddr] = fleetPhyAddrDto.Line1;
                                        dr[RefundNoticeCols.City] = fleetPhyAddrDto.CityDesc;
                                        dr[RefundNoticeCols.ZipCode] = fleetPhyAddrDto.ZIP;
                                    }
                                }
                                else
                                {
                                    //Physical Address
                                    var addrList = _entClientQueryService.getAddrByCAN(entClientDto.can);
                                    // Client addresses are used here only when the audit record
                                    // itself was not found.
                                    if (addrList.Count > 0)
                                    {
                                        phyAddr = addrList.Find(a => a.addrType == "M");
                                        // Falls back to the physical address when there is no
                                        // mailing address or its first line is blank; if neither
                                        // type exists phyAddr stays null and the address columns
                                        // stay empty.
                                        if (phyAddr == null || (phyAddr != null && StringUtil.isBlank(phyAddr.addrlineOne.Trim())))
                                        {
                                            phyAddr = addrList.Find(a => a.addrType == "P");
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            //Physical Address
                            var addrList = _entClientQueryService.getAddrByCAN(entClientDto.can);
                            // Client addresses by account number, for refunds with no IRP
                            // supplement and no audit invoice.
                            if (addrList.Count > 0)
                            {
                                phyAddr = addrList.Find(a => a.addrType == "M");
                                // Same preference as above: mailing unless missing or blank, then
                                // physical.
                                if (phyAddr == null || (phyAddr != null && StringUtil.isBlank(phyAddr.addrlineOne.Trim())))
                                {
                                    phyAddr = addrList.Find(a => a.addrType == "P");
                                }

                            }
                        }

                        // phyAddr is only set by the client-address lookups; the fleet-address
                        // paths wrote their columns directly, so this block does not overwrite
                        // them.
                        if (phyAddr != null)
                        {
                            dr[RefundNoticeCols.PhysicalAddr] = phyAddr.addrlineOne;
                            dr[RefundNoticeCols.City] = phyAddr.city;
                            dr[RefundNoticeCols.ZipCode] = phyAddr.zip;
                        }

                        //TotalRefundDue- Refund Amt due - administrative Fee
                        dr[RefundNoticeCols.TotalRefundDue] = (approvedRefund.RefundMCad - (applyAdminFee)).ToString("0.00");

                        // The total due just above subtracts the fee from the CAD amount only, for
                        // example 150.00 CAD minus a 25.00 fee gives "125.00"; the USD amount is
                        // not reduced. TransactionDesc receives the refund's office id, not the
                        // officeId parameter.
                        dr[RefundNoticeCols.TransactionDesc] = approvedRefund.OfficeId;

                        MvUserDto mvUser = _MvUserQueryService.getMvUserDto(approvedRefund.RefundAppvUserid);

                        if (mvUser != null)
                        {
                            // ReasonCd receives the last character of the approving user's
                            // mainframe id, so "ABC12X" gives "X".
                            dr[RefundNoticeCols.ReasonCd] = mvUser.MainframeUserId.Substring(mvUser.MainframeUserId.Length - 1, 1);
                        }

                        // The only place the notice row joins the table.
                        dtTempTable.Rows.Add(dr);
                    }
                }

                // Template choice: the O&O notice for an "O/O" program area, otherwise the French
                // IRP notice for a French-preference client, otherwise the English IRP notice; the
                // file is written to exportPath.
                Constants.AppUtil.reportLoadAndExportToDisk(false, false,
                        programArea.Equals("O/O") ? Urls.CrystalRepots.OORefundNotice : LanguagePreferences.FRENCH.Equals(entClientDto?.CredLangPref) ? Urls.CrystalRepots.IRPRefundNoticeFr : Urls.CrystalRepots.IRPRefundNotice,
                        dsTemp, String.Empty, String.Empty, exportPath, false);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the method still returns
                // exportPath, which may be empty or point to a file that was never written.
                logger.fatal("Exception in EntGenerateReport.generateAllApprovedRefundReport():" + e);
            }

            logger.debug("Exiting EntGenerateReport.generateAllApprovedRefundReport()");
            // Returns the full folder-plus-file path built above, or an empty string when no
            // branch built one.
            return exportPath;
        }
    }
}
