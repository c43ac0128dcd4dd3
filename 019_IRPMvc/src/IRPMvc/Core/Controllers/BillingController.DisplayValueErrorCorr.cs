/*
 * Builds the billing view model for an error-correction supplement from the account, fleet and
 * supplement keys held in webContext. It first fills the document section and four comment lists.
 * It then loads the supplement, its correction record and the fleet to set audit flags, status,
 * exchange rate, registrant type, and the stored-credit and prepaid balances. Next it branches on
 * the supplement state: states other than "O" and "F" map stored fees and the invoice, while "O"
 * and "F" build a zero-valued fee grid chosen by base jurisdiction and fleet type. Both branches
 * finish in convertToErrorCorrectionBillingForm, then an audit charge check, a batch status check
 * and setDisableProp.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Billing;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC routing from exposing this helper as an action. The caller's model
        /// is filled in place, and whatever setDisableProp returns is handed back.
        /// </summary>
        [NonAction]
        public BillingVM displayValueErrorCorr(BillingVM model)
        {
            // The session context is reused for every comment query and for both
            // convertToErrorCorrectionBillingForm calls.
            SessionContext sessionContext = webContext.ToSessionContext();
            // These keys (account, fleet number, expiry year and month, supplement number)
            // identify the fleet and supplement for nearly every service lookup below.
            int accountNbr = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = webContext.FleetNumber;
            short fleetExpCcyy = webContext.FleetExpCcYy;
            short fleetExpmm = webContext.FleetExpMm;
            short suppNbr = webContext.SupplementNbr;

            string SuppDesc = webContext.SupplementDesc;
            string suppEffDate = webContext.SupplementStatus;
            int corUID = webContext.CorUid;

            // upDateMode 0 goes to both form conversions. The -1 role and component ids go to
            // every comment query.
            int upDateMode = 0;
            int roleUId = -1;
            int compUiid = -1;

            // Document section controller methods calls start

            List<McsDocumentRelIrpDto> DocumentsDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber,
                webContext.FleetNumber, webContext.SupplementNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, "INV"
                );



            // Fills the model's document section from the documents of type "INV" related to this
            // fleet and supplement.
            FillDocumentSection(DocumentsDto, model);
            // Document section controller methods calls end
            // Comment section controller methods calls start

            // Comment Type for General
            List<CommentDtoVO> cmtList = _iCommentQueryService.getCommentDtosForIRP(sessionContext,
                    compUiid, "INV", roleUId);
            // Each comment category gets its own CommentsVM. commentsVM1 leaves commentType unset,
            // while the other three carry "INVMA", "INVFO" and "INVCH".
            model.commentsVM1 = new CommentsVM();
            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(cmtList);

            // Comment Type for Miscellaneous
            List<CommentDtoVO> cmtList1 = _iCommentQueryService.getCommentDtosForIRP(sessionContext, compUiid, "INVMA", roleUId);
            model.commentsVM2 = new CommentsVM();
            model.commentsVM2.CommentList = model.commentsVM2.SetCommentList(cmtList1);
            model.commentsVM2.commentType = "INVMA";

            // Comment Type for Foreign Operations
            List<CommentDtoVO> cmtList2 = _iCommentQueryService.getCommentDtosForIRP(sessionContext, compUiid, "INVFO", roleUId);
            model.commentsVM3 = new CommentsVM();
            model.commentsVM3.CommentList = model.commentsVM3.SetCommentList(cmtList2);
            model.commentsVM3.commentType = "INVFO";

            // Comment Type for Registration Checklist
            List<CommentDtoVO> cmtList3 = _iCommentQueryService.getCommentDtosForIRP(sessionContext, compUiid, "INVCH", roleUId);
            model.commentsVM4 = new CommentsVM();
            model.commentsVM4.CommentList = model.commentsVM3.SetCommentList(cmtList3);
            model.commentsVM4.commentType = "INVCH";
            // Comment section controller methods calls end
            SupplementDto supp = _iBillingQueryService.searchSupplementsFor(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm, suppNbr);

            // The correction record is keyed by the supplement's UId, so supp must be non-null by
            // this point.
            CorrectionDto correctionDto = this._iErrorCorrectionQueryService.getCorDetails(supp.UId);

            // This fleet copy feeds the audit override just below and the FltType checks in the
            // decal rows further down.
            FleetDto fleetDto= _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm);
            // Under the "AUD" function, several fields are filled from the correction record.
            // AuditApprovedF is true only when AuditApprovalF is exactly "Y", and a null CorPerson
            // becomes an empty auditor name.
            if (webContext.IrpFunction == "AUD")
            {
                model.SimpleAudit = true;
                model.AuditApprovedF = correctionDto.AuditApprovalF == "Y";
                model.CaseNo = correctionDto.getCaseNbr();
                model.auditorName = correctionDto.CorPerson == null ? "" : correctionDto.CorPerson;
            }
            // Runs after the block above. An intrastate CMV fleet turns SimpleAudit back off,
            // while a null fleetDto leaves it true.
            if (webContext.IrpFunction == "AUD" && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                model.SimpleAudit = false;
            // The status text comes from the SUPPSTS code table in the user's preferred language,
            // with a hyphenated code and description.
            model.SupplementStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", supp.SuppStateInd, webContext.UserLanguagePref);
            model.SupplementEffectiveDate = StringUtil.DateToString(supp.SuppEffDate);
            // MailIn is true when MailF matches the mail-in method, ignoring case.
            model.MailIn = StringUtil.equalsIgnoreCase(supp.MailF, Constants.MailingMethods.Mail_In) ? true : false;
            if (supp != null)
            {
                // Writes the supplement's state and type indicators back into webContext, so later
                // steps and requests see this supplement's current state.
                webContext.SupplementStatus = supp.getSuppStateInd();
                webContext.SuppStatusDescription = supp.getSuppTypeInd();
            }

            decimal exchRate = new decimal(0.0);
            // A stored rate of zero is treated as no rate recorded, and the rate for the current
            // moment is fetched. For example, 0.00 leads to the lookup, while 1.35 is used as is.
            if (supp.ExchangeRate == new decimal(0.00))
            {
                exchRate = _iBillingQueryService.getCurrentExchangeRate(DateTime.Now);
            }
            else
            {
                exchRate = supp.ExchangeRate;
            }

            // The account number is mapped to a CAN, which finds the enterprise client whose
            // carrierType is described from the CARRTYP table.
            int can = _iAccountQueryService.getCan(webContext.AccountNumber);
            model.ExchangeRate = exchRate;

            EntClientDto client = _iEntCustomerQueryService.getEntClientDtoByCan(can);
            model.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", client.carrierType, webContext.UserLanguagePref);
            // Both escrow figures start at zero in this method.
            model.EnterpriseEscrow = new Decimal(0.00);
            model.IRPEscrow = new Decimal(0.00);

            // Stored credit is read as two queries that differ only in fee code: CAD "CIISC" and
            // USD "UIISC". Each is limited to supplement type "IRP", an empty supplement-number
            // list and the available status.
            List<MvCustCrEscrowDto> custCreditEscrowListCA = new List<MvCustCrEscrowDto>();
            List<string> crTypeCodeCA = new List<string>();
            List<string> crTypeCodeUS = new List<string>();
            List<int> crSuppNbrList = new List<int>();
            crTypeCodeCA.Add("CIISC"); // International Surcharge for CAD
            crTypeCodeUS.Add("UIISC"); // International Surcharge for USD
            List<string> crSuppTypeList = new List<string>();
            crSuppTypeList.Add("IRP");
            custCreditEscrowListCA = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, crSuppTypeList, crSuppNbrList, crTypeCodeCA,
                Constants.paymentStatusInd.AVIALABLE, true);
            List<MvCustCrEscrowDto> custCreditEscrowListUS = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, crSuppTypeList, crSuppNbrList, crTypeCodeUS,
                Constants.paymentStatusInd.AVIALABLE, true);
            // Only the first returned entry's current amount is shown. An empty result shows
            // "0.00" in that currency.
            if (custCreditEscrowListCA.Count > 0)
            {
                model.StoredCreditCA = StringUtil.amtToString(custCreditEscrowListCA[0].CrAmtCur, true);
            }
            else
            {
                model.StoredCreditCA = "0.00";
            }
            if (custCreditEscrowListUS.Count > 0)
            {
                model.StoredCreditUS = StringUtil.amtToString(custCreditEscrowListUS[0].CrAmtCur, true);
            }
            else
            {
                model.StoredCreditUS = "0.00";
            }

            // Prepaid funds repeat the stored-credit pattern with codes "CIIPR" and "UIIPR", again
            // keeping only the first entry of each list.
            List<MvCustCrEscrowDto> prePaidEscrowListCA = new List<MvCustCrEscrowDto>();
            List<string> prePaidTypeCodeCA = new List<string>();
            List<string> prePaidTypeCodeUS = new List<string>();

            prePaidTypeCodeCA.Add("CIIPR"); // Prepaid Funds CA
            prePaidTypeCodeUS.Add("UIIPR"); // Prepaid Funds US
            crSuppTypeList.Add("IRP");
            prePaidEscrowListCA = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, crSuppTypeList, crSuppNbrList, prePaidTypeCodeCA,
                Constants.paymentStatusInd.AVIALABLE, true);
            List<MvCustCrEscrowDto> prePaidEscrowListUS = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, crSuppTypeList, crSuppNbrList, prePaidTypeCodeUS,
                Constants.paymentStatusInd.AVIALABLE, true);
            if (prePaidEscrowListCA.Count > 0)
            {
                model.PrePaidCA = StringUtil.amtToString(prePaidEscrowListCA[0].CrAmtCur, true);
            }
            else
            {
                model.PrePaidCA = "0.00";
            }
            if (prePaidEscrowListUS.Count > 0)
            {
                model.PrePaidUS = StringUtil.amtToString(prePaidEscrowListUS[0].CrAmtCur, true);
            }
            else
            {
                model.PrePaidUS = "0.00";
            }

            // Any state except "O" and "F" takes the path that loads the fees and invoice already
            // recorded for this correction.
            if (supp.getSuppStateInd() != "O" && supp.getSuppStateInd() != "F")
            {
                // Here the manual base-jurisdiction adjustment starts as a formatted zero. The
                // other branch sets it to null instead.
                model.ManualAdjBaseJur = StringUtil.amtToString(Decimal.Zero, false);
                FleetDto fleetDto1 = null;
                // The fleet is loaded again through the audit billing service. This copy, not
                // fleetDto, feeds the form conversion and the header fields.
                fleetDto1 = _iAuditBillingQueryService.getFleet(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm);
                CorrectionSupplementFeeDto[] suppFees = null;
                CorrectionVehicleFeeDto[] vehicleFees = null;
                // Supplement fees and base-jurisdiction vehicle fees are keyed by the correction
                // UID from webContext, not by supp.UId.
                suppFees = _iAuditBillingQueryService.getSuppFeeFor(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm, corUID);
                vehicleFees = _iErrorCorrectionPaymentQueryService.getJurisFees(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm, corUID, Constants.UtilSettings.BaseJuris);
                EntInvoiceDto entInvoiceDto = null;
                entInvoiceDto = _iAuditBillingQueryService.fetchInvoiceFor(supp.getInvoiceNbrInd());

                // The form conversion runs before the header fields below, so those fleet values
                // are the last ones written into the model.
                convertToErrorCorrectionBillingForm(sessionContext, supp, fleetDto1, suppFees, vehicleFees, entInvoiceDto, upDateMode, model);
                if (fleetDto1 != null)
                {
                    // Intrastate CMV fleets describe FltType through the FLTTYPEI table; all
                    // others use FLTTYPE.
                    if (StringUtil.equalsIgnoreCase(fleetDto1.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                        model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto1.FltType, webContext.UserLanguagePref);
                    else
                        model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto1.FltType, webContext.UserLanguagePref);
                    model.CustomerName = fleetDto1.RegistrantName;
                    model.DBAName = fleetDto1.DBA;
                    // Email and fax are trimmed, and a null value becomes an empty string.
                    model.fleetEmailId = fleetDto1.EMailID != null ? fleetDto1.EMailID.Trim() : "";
                    model.fleetFax = fleetDto1.FaxNo != null ? fleetDto1.FaxNo.Trim() : "";
                    
                    // A positive USDOT number is zero-padded to nine digits, for example 12345
                    // becomes "000012345". Zero or a negative value gives an empty string.
                    model.UsdotNbr = fleetDto1.UsdotNbr > 0 ? fleetDto1.UsdotNbr.ToString("000000000") : string.Empty;
                    model.Tin = fleetDto1.FlCvor;
                }

                // This branch sets the cancel-bill and save-and-quit buttons visible; the other
                // branch leaves both flags unchanged.
                model.IsCancelBillVisible = true;
                model.IsSaveQuitVisible = true;
            }
            else
            {
                // For states "O" and "F", no stored fees are read, and a blank fee grid is built
                // instead.
                FleetDto fleetDto1 = _iAuditBillingQueryService.getFleet(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm);
                if (fleetDto1 != null)
                {
                    if (!StringUtil.equalsIgnoreCase(fleetDto1.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                        model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto1.FltType, webContext.UserLanguagePref);
                    else
                        model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto1.FltType, webContext.UserLanguagePref);
                    model.CustomerName = fleetDto1.RegistrantName;
                    model.DBAName = fleetDto1.DBA;
                    model.fleetEmailId = fleetDto1.EMailID != null ? fleetDto1.EMailID.Trim() : "";
                    model.fleetFax = fleetDto1.FaxNo != null ? fleetDto1.FaxNo.Trim() : "";
                    model.UsdotNbr = fleetDto1.UsdotNbr > 0 ? fleetDto1.UsdotNbr.ToString("000000000") : string.Empty;
                    model.Tin = fleetDto1.FlCvor;
                }
                // Payment date and manual adjustment are cleared. Invoice and receipt dates
                // default to today as strings, and delivery and billing dates default to today as
                // DateTime, but values already on the model are kept.
                model.ManualAdjBaseJur = null;
                model.InvoiceDate = model.InvoiceDate == null ? StringUtil.DateTimeToString(DateTime.Today) : model.InvoiceDate;
                model.PaymentDate = null;
                model.DeliVeryDate = !model.DeliVeryDate.HasValue ? DateTime.Today : model.DeliVeryDate;
                model.ReceiptDate = model.ReceiptDate == null ? StringUtil.DateTimeToString(DateTime.Today) : model.ReceiptDate;
                model.BillingDate = !model.BillingDate.HasValue ? DateTime.Today : model.BillingDate;
                // Both grids start empty here. suppFees and vehicleFees stay null and are passed
                // as null to the form conversion at the end of this branch.
                model.FeeDetailRows = new List<BillingVM.FeeDetailRow>();
                CorrectionSupplementFeeDto[] suppFees = null;
                CorrectionVehicleFeeDto[] vehicleFees = null;
                model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
                // The full service fee type list is narrowed by the filters below before it is
                // turned into fee rows.
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

                // Any base jurisdiction other than "ON" starts the grid with registration fee and
                // credit-applied rows.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditApplied, 0.00M, false, true, false, false));
                    if (!StringUtil.equalsIgnoreCase(fleetDto1?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {

                        // Non-intrastate fleets keep fee types whose ApplicationType contains "I",
                        // ordered by FeeGlCd. With base "ID", the listed fee codes are then
                        // dropped.
                        cdSrvcFeeTypeDto = cdSrvcFeeTypeDto.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            cdSrvcFeeTypeDto = cdSrvcFeeTypeDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "AUD_REG", "AUDRINST")).OrderBy(a => a.FeeGlCd).ToList();
                            cdSrvcFeeTypeDto = cdSrvcFeeTypeDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "AUD_REG", "RINST", "INSPNLTY1", "INSPNLTY2", "AUDRINST")).OrderBy(a => a.FeeGlCd).ToList();
                        }
                    }
                    else
                    {
                        // Intrastate fleets keep ApplicationType "C" types minus the listed codes.
                        // They also get a county plate credit row unless the base is DC, AB or CT,
                        // and a permit credit row when the base is ID.
                        cdSrvcFeeTypeDto = cdSrvcFeeTypeDto.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
                        cdSrvcFeeTypeDto = cdSrvcFeeTypeDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "AUDRINST", "INSPNLTY1I", "INSPNLTY2I")).OrderBy(a => a.FeeGlCd).ToList();

                        if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC", "AB", "CT"))
                        {
                            model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, 0.00M, false, true, false, false));
                        }

                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, 0.00M, false, true, false, false));
                        }


                    }

                    // For intrastate fleets, the electric, hybrid and ACHD rows take their
                    // descriptions from the matching codes in the filtered list, and each is
                    // followed by its own credit row. Plate and decal rows come after them.
                    if (StringUtil.equalsIgnoreCase(fleetDto1?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC", cdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID", cdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD", cdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, 0.00M, false, true, false, true));
                        // The decal row's last argument, the position filled with isWaivable at
                        // the later Add, is false when fleetDto's FltType is a permanent trailer
                        // fleet and true otherwise.
                        if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, false));
                        }
                        else
                        {
                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, true));
                        }
                    }



                    if (cdSrvcFeeTypeDto != null)
                    {

                        if (cdSrvcFeeTypeDto != null)
                        {

                            // The filtered fee types become rows in FeeGlCd order. JRB is
                            // relabelled as the revised fee, and COUNTY, ELECTRIC, HYBRID and ACHD
                            // rows are skipped. The sixth argument is true only when the converted
                            // amount is non-zero.
                            List<BillingVM.FeeDetailRow> feeDto = _iBillingQueryService.convertToFeeDetails(cdSrvcFeeTypeDto).ToVMs();
                            int i1 = 0;
                            foreach (BillingVM.FeeDetailRow fd in feeDto)
                            {
                                if (fd.FeeCode == "JRB")
                                {
                                    fd.FeeDescription = AppResources.lblRevisedFee;
                                }
                                if (!StringUtil.equalsIgnoreCaseOr(fd.FeeCode, new string[] { "COUNTY", "ELECTRIC", "HYBRID", "ACHD" }))
                                    model.FeeDetailRows.Add(addToFeeList(fd.FeeCode, fd.FeeDescription, fd.FeeAmount, fd.WaiveF, fd.VisibleF, fd.FeeAmount != 0.00M ? true : false, fd.isWaivable));
                                // With base "ID" and a non-intrastate fleet, extra rows follow the
                                // first converted row only (i1 == 0): foreign credit, county
                                // credit, permit credit, plate and decal. With the base fixed to
                                // ID, both inner jurisdiction checks hold.
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                                {
                                    if (i1 == 0 && !StringUtil.equalsIgnoreCase(fleetDto1?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                    {
                                        model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                                        if (i1 == 0 && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC", "AB", "CT"))
                                        {
                                            model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, 0.00M, false, true, false, false));
                                        }
                                        if (i1 == 0 && StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID"))
                                        {
                                            model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, 0.00M, false, true, false, false));
                                        }
                                        model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, 0.00M, false, true, false, true));

                                        if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                                        {
                                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, false));
                                        }
                                        else
                                        {
                                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, true));
                                        }

                                    }
                                }
                                else
                                {
                                    // Other bases insert the credit-applied row after the first
                                    // converted row and the foreign credit row after the second.
                                    // For example, rows A, B, C come out as A, JRBC, B, JRFC, C.
                                    if (i1 == 0)
                                    {
                                        model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditApplied, 0.00M, false, true, false, false));
                                    }
                                    if (i1 == 1)
                                    {
                                        model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                                    }
                                }
                                i1++;

                            }
                        }
                    }


                    // Audit mode appends the audit registration and audit adjustment rows at the
                    // end of the grid.
                    if (IsAudit)
                    {
                        model.FeeDetailRows.Add(addToFeeList("AUD_REG", AppResources.lblAuditIxtavanReg, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, 0.00M, false, true, false, false));
                    }
                    // The foreign-currency grid is the same list instance as FeeDetailRows, so a
                    // change to one shows in both.
                    model.FeeDetailRowsForForeignCurrency = model.FeeDetailRows;
                }
                else
                {

                    // An "ON" base gets a fixed list of zero rows. Only the total-due and
                    // net-amount-due rows pass true as the sixth argument.
                    model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRevisedFeesErr, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblRevisedCreditErr, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("PXF", AppResources.lblPlateTransferFee, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RCC", AppResources.lblReplaceCabCard, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RTN", AppResources.lblReplacePlateFee, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, 0.00M, false, true, true, false));
                    model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, 0.00M, false, true, true, false));
                    // Canadian jurisdictions get a separate, shorter foreign-currency grid with
                    // its own revised fee, credit, NSF and total rows. Otherwise the two grids
                    // share one list.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblRevisedFeesErr, 0.00M, false, true, false, false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblRevisedCreditErr, 0.00M, false, true, false, false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, 0.00M, false, true, false, false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, 0.00M, false, true, true, false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, 0.00M, false, true, true, false));
                    }
                    else
                    {
                        model.FeeDetailRowsForForeignCurrency = model.FeeDetailRows;
                    }
                }


                // This conversion gets no invoice and null fee arrays, so the model is filled from
                // the supplement, the fleet and the zero rows built above.
                convertToErrorCorrectionBillingForm(sessionContext, supp, fleetDto1, suppFees, vehicleFees, null, upDateMode, model);

            }
            // The charge assessment check runs on both state branches, after the fee rows exist.
            if (IsAudit)
                checkChargeAssessment(model);

            // A batch record for this supplement whose status reads "N" (compared after ToUpper)
            // adds the IRPBILL00 message to ModelState. The model is still built and returned.
            BatchDto batchDto = _iBatchQueryService.fetchBatchRecord(accountNbr, fleetNbr, fleetExpCcyy, fleetExpmm, suppNbr);
            if (batchDto != null)
            {
                if (batchDto.getStatus().ToString().ToUpper() == "N")
                {
                    AppErrors appErr = new AppErrors();
                    appErr.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL00));
                    _CoreUtil.setModelErrors(appErr, this.ModelState);
                }
            }
            // setDisableProp runs last, after every field has been set, and its return value
            // replaces model as the result.
            model = setDisableProp(model);
            return model;
        }
    }
}
