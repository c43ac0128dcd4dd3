/*
 * Builds the billing page's view model for the current supplement. It reads the supplement, fleet,
 * client, stored credit balances, comments, vehicles and fees through the injected query services,
 * keyed by the account, fleet, expiry and supplement number held in webContext. displayValue fills
 * the passed model in place, returns that same instance, and adds warnings to the AppErrors object
 * it is given. The work splits on the supplement's state indicator: "I" fills the fee grid from
 * stored fee rows and the invoice record, while any other value builds a zero-amount template grid
 * from the service fee type code table and resets the editable billing fields. Jurisdiction
 * settings in Constants decide which rows appear and whether a second, foreign-currency grid is
 * built.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants.CMV_FLEET_TYPES;
using Utility.Standard.Resources;
using Utility.Core.Extensions;
using Microsoft.Extensions.Options;
using static Utility.Standard.Util.Constants.ErrorMessages;
using static Utility.Standard.Util.Constants.FleetTypes;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Vo.IRP;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// Mutates and returns the same model object, so callers may use either reference. Errors
        /// go into the AppErrors argument rather than being thrown. Most lookups key on webContext,
        /// so the account, fleet, expiry and supplement number must already be set there. The
        /// supplement, fleet and client lookups are dereferenced without a null check, so each must
        /// return a record.
        /// </summary>
        private BillingVM displayValue(BillingVM model, AppErrors AppErrors)
        {
           
            //Set Tab Action
            TabAction tabAction = _tabAction;
            // "BILLING" is the current tab text handed to GetNextLocation. setTabAction then
            // writes the tab state back through the same shared webContext.
            string lstrCurrentTabText = "BILLING";
            tabAction.GetNextLocation(webContext, lstrCurrentTabText);
            tabAction.setTabAction(webContext);

            // This supplement record drives the rest of the method: status text, effective date,
            // registration months, vehicle lookup, exchange rate and the choice between the
            // stored-fee and template branches.
            SupplementDto m_objSupplement = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            // Turns the raw state indicator into its SUPPSTS code table description, in the user's
            // preferred language.
            model.SupplementStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", m_objSupplement.SuppStateInd, webContext.UserLanguagePref);
            model.SupplementEffectiveDate = StringUtil.DateToString(m_objSupplement.SuppEffDate);

            // Only documents of type "INV" for this supplement are listed. The same list is reused
            // for the Refresh case below, so no second query is made.
            List<McsDocumentRelIrpDto> objMcsDoc = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, webContext.SupplementNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, "INV");
            FillDocumentSection(objMcsDoc, model);

            // The document trigger is set on every pass except the CancelBill, Proceed and
            // Recalculate button posts.
            if ((model.form_button_Name.ToString()) != "CancelBill"
                && (model.form_button_Name.ToString()) != "Proceed"
                && (model.form_button_Name.ToString()) != "Recalculate")
            {
                setTriggerForDocument(model);

            }
            //for IRP supplment BillingInformation grid and DocumentSection grid
            if (model.ButtonName != null && model.ButtonName != "" && model.ButtonName == "Refresh")
            {
                // On a Refresh post the document section is filled a second time from the list
                // already fetched above.
                FillDocumentSection(objMcsDoc, model);
            }

            // Convert.ToInt32 throws a FormatException when the account number string is not
            // numeric. A null string gives 0.
            FleetDto lProcessedFleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            SessionContext scContext = webContext.ToSessionContext();

            // Both 30-day tear flags start true. The checks below turn the enable flag off in
            // specific cases, and the RWC function and the non-"I" branch clear the checkbox value
            // itself.
            model.IsChk30daysTearEnable = true;
            model.Chk30daysTear = true;

            // start CA Credit Available check for  prePaidCA
            List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
            int lintAccountNbr = StringUtil.ConvertToInt(webContext.AccountNumber);
            List<string> sApplicationIndicator = new List<string>();
            List<string> sApplicationIndicatorUS = new List<string>(); // added for US credit
            List<string> sProrationInd = new List<string>();
            List<int> intSourceNbr = new List<int>();
            // Each credit lookup passes an empty source number list and a one-entry application
            // indicator list. Only the first returned row's current amount is shown, formatted by
            // amtToString. An empty result shows the literal "0.00".
            sApplicationIndicator.Add("CIISC");
            sApplicationIndicatorUS.Add("UIISC");
            sProrationInd.Add("IRP");
            mvCustCrEscrowDto = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(lintAccountNbr, sProrationInd, intSourceNbr, sApplicationIndicator, Constants.paymentStatusInd.AVIALABLE, true);
            List<MvCustCrEscrowDto> mvCustCrEscrowDtoUS = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(lintAccountNbr, sProrationInd, intSourceNbr, sApplicationIndicatorUS, Constants.paymentStatusInd.AVIALABLE, true);
            if (mvCustCrEscrowDto.Count > 0)
            {
                model.StoredCreditCA = StringUtil.amtToString(mvCustCrEscrowDto[0].CrAmtCur, true);
            }
            else
            {
                model.StoredCreditCA = "0.00";
            }

            //  value for US credit
            if (mvCustCrEscrowDtoUS.Count > 0)
            {
                model.StoredCreditUS = StringUtil.amtToString(mvCustCrEscrowDtoUS[0].CrAmtCur, true);
            }
            else
            {
                model.StoredCreditUS = "0.00";
            }
            // start CA prePaidCA
            List<MvCustCrEscrowDto> prePaidCAMvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
            // The prepaid balances follow the same pattern, using the CIIPR and UIIPR indicators,
            // and fill PrePaidCA and PrePaidUS.
            List<string> prePaidCAsApplicationIndicator = new List<string>();
            List<string> prePaidUSsApplicationIndicator = new List<string>();
            prePaidCAsApplicationIndicator.Add("CIIPR");
            prePaidUSsApplicationIndicator.Add("UIIPR");  // added for US prePaidCA
            sProrationInd.Add("IRP");
            prePaidCAMvCustCrEscrowDto = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(lintAccountNbr, sProrationInd, intSourceNbr, prePaidCAsApplicationIndicator, Constants.paymentStatusInd.AVIALABLE, true);
            List<MvCustCrEscrowDto> prePaidUSMvCustCrEscrowDto = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(lintAccountNbr, sProrationInd, intSourceNbr, prePaidUSsApplicationIndicator, Constants.paymentStatusInd.AVIALABLE, true);
            if (prePaidCAMvCustCrEscrowDto.Count > 0)
            {
                model.PrePaidCA = StringUtil.amtToString(prePaidCAMvCustCrEscrowDto[0].CrAmtCur, true);
            }
            else
            {
                model.PrePaidCA = "0.00";
            }
            // start US prePaidCA CA Credit Available check for prePaidUS
            if (prePaidUSMvCustCrEscrowDto.Count > 0)
            {
                model.PrePaidUS = StringUtil.amtToString(prePaidUSMvCustCrEscrowDto[0].CrAmtCur, true);
            }
            else
            {
                model.PrePaidUS = "0.00";
            }

            // Under the RWC function the tear box stays enabled but starts unchecked.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                model.IsChk30daysTearEnable = true;

                model.Chk30daysTear = false;
            }
            model.IsChk30daysTearVisible = true;
            // The WY and WV checks read the base jurisdiction from the posted model, while the ID
            // check further down reads the configured Constants.UtilSettings.BaseJuris. The two
            // can differ if the model value is stale.
            if (StringUtil.equalsIgnoreCase(model.BaseJuris, "WY"))
            {
                // With a WY base, the AAC and REI functions cannot use the tear option.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "AAC", "REI" }))
                {
                    model.IsChk30daysTearEnable = false;
                }
            }

            if (StringUtil.equalsIgnoreCase(model.BaseJuris, "WV"))
            {
                if (webContext.IsTrailerFleet)
                {
                    model.IsChk30daysTearEnable = false;
                }
            }

            // External users get the tear option only when IsTearAllowedForExternal is true.
            // Internal users are not affected by this check.
            if (webContext.IsInternal == false && Constants.IsTearAllowedForExternal == false)
            {
                model.IsChk30daysTearEnable = false;
            }

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                // The null test on the fleet guards only this condition. The fleet fields read
                // further down assume the fleet exists.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST") && lProcessedFleetDto != null && StringUtil.equalsIgnoreCase(lProcessedFleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                {
                    model.IsChk30daysTearEnable = false;
                }
            }
            // The CAN resolved from the account number is used only to fetch the enterprise
            // client, whose carrier type becomes the registrant type description.
            int can = _iAccountQueryService.getCan(webContext.AccountNumber);

            model.CustomerName = lProcessedFleetDto.RegistrantName;
            model.DBAName = lProcessedFleetDto.DBA;
            // A positive USDOT number is zero-padded to nine digits, so 12345 shows as
            // "000012345". Zero or a negative value shows as an empty string.
            model.UsdotNbr = lProcessedFleetDto.UsdotNbr > 0 ? lProcessedFleetDto.UsdotNbr.ToString("000000000") : string.Empty;
            EntClientDto m_objEntClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(can);
            model.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", m_objEntClientDto.carrierType, webContext.UserLanguagePref);
            if (lProcessedFleetDto != null)
            {
                model.fleetEmailId = lProcessedFleetDto.EMailID != null ? lProcessedFleetDto.EMailID.Trim() : "";
                model.fleetFax = lProcessedFleetDto.FaxNo != null ? lProcessedFleetDto.FaxNo.Trim() : "";
                // Intrastate fleets look up their fleet type in the FLTTYPEI code table and all
                // others in FLTTYPE. The description is upper-cased for display.
                model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(lProcessedFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", lProcessedFleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            }

            //calculate the registration months from the supplement expiration and the supplement effective date
            short expirationMonth = m_objSupplement.getFltExpMm();
            short expirationYear = m_objSupplement.getFltExpCcYy();
            // Months are counted inclusively from the effective month to the expiration month. An
            // expiration month of 3 one year after an effective month of 6 gives 3 + 12 + 1 - 6 =
            // 10, covering months 6 through 12 plus months 1 through 3.
            int regMonths = ((expirationMonth + (((expirationYear - m_objSupplement.getSuppEffDate().Year) * 12)) + 1) - (m_objSupplement.getSuppEffDate().Month));

            // For an RWC supplement on an intrastate fleet, the count restarts from AAVTSmartDt
            // when it differs from the effective date. A posted RenewalFeeEffectiveDate that
            // differs from the effective date is applied afterwards, so it wins when both differ.
            if (StringUtil.equalsIgnoreCase(m_objSupplement.SuppTypeInd, "RWC") && StringUtil.equalsIgnoreCase(lProcessedFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                if (m_objSupplement.AAVTSmartDt != m_objSupplement.SuppEffDate)
                {
                    expirationMonth = m_objSupplement.getFltExpMm();
                    expirationYear = m_objSupplement.getFltExpCcYy();
                    regMonths = ((expirationMonth + (((expirationYear - m_objSupplement.AAVTSmartDt.Year) * 12)) + 1) - (m_objSupplement.AAVTSmartDt.Month));
                }

                // if the RVfeDt(renewalFeeEffectiveDate) null or same as suppeffdate then it will be default suppeffdate else renewalFeeEffectiveDate will be considered 
                if (model.RenewalFeeEffectiveDate != null && model.RenewalFeeEffectiveDate != m_objSupplement.SuppEffDate)
                {
                    expirationMonth = m_objSupplement.getFltExpMm();
                    expirationYear = m_objSupplement.getFltExpCcYy();
                    regMonths = ((expirationMonth + (((expirationYear - model.RenewalFeeEffectiveDate.Value.Year) * 12)) + 1) - (model.RenewalFeeEffectiveDate.Value.Month));
                }
            }



            // Narrowed to short for the model. The arithmetic above yields a small month count,
            // not a large value.
            model.RegMonth = (short)regMonths;

            Int32 lintSupNo;
            Int32 suppNo;
            // Both supplement number arguments of the comment queries are -1 in every call below.
            lintSupNo = -1;
            suppNo = -1;

            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> filteredCmtDto;
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> filteredCmtDtoMA;
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> filteredCmtDtoFO;
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> filteredCmtDtoCH;


            // Four comment lists are loaded, one for each comment type: INV, INVMA, INVFO and
            // INVCH. Each goes into its own CommentsVM. Only the last three set commentType;
            // commentsVM1 keeps whatever default CommentsVM gives it.
            filteredCmtDto = _iCommentQueryService.getCommentDtosForIRP(scContext, suppNo, "INV", lintSupNo);
            model.commentsVM1 = new Utility.Core.Models.Comments.CommentsVM();
            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(filteredCmtDto);

            filteredCmtDtoMA = _iCommentQueryService.getCommentDtosForIRP(scContext, suppNo, "INVMA", lintSupNo);
            model.commentsVM2 = new Utility.Core.Models.Comments.CommentsVM();
            model.commentsVM2.CommentList = model.commentsVM2.SetCommentList(filteredCmtDtoMA);
            model.commentsVM2.commentType = "INVMA";

            filteredCmtDtoFO = _iCommentQueryService.getCommentDtosForIRP(scContext, suppNo, "INVFO", lintSupNo);
            model.commentsVM3 = new Utility.Core.Models.Comments.CommentsVM();
            model.commentsVM3.CommentList = model.commentsVM3.SetCommentList(filteredCmtDtoFO);
            model.commentsVM3.commentType = "INVFO";

            filteredCmtDtoCH = _iCommentQueryService.getCommentDtosForIRP(scContext, suppNo, "INVCH", lintSupNo);
            model.commentsVM4 = new Utility.Core.Models.Comments.CommentsVM();
            model.commentsVM4.CommentList = model.commentsVM4.SetCommentList(filteredCmtDtoCH);
            model.commentsVM4.commentType = "INVCH";

            VehicleSupplementDto[] lObjVehicleSuppDtoArray = _iVehicleQueryService.fetchVehicleSuppDetails(m_objSupplement.AccountNbr, m_objSupplement.FltNbr, m_objSupplement.FltExpCcYy, m_objSupplement.FltExpMm, m_objSupplement.SuppNbr);
            // Enumerable.All returns true for an empty sequence. A supplement with no vehicle rows
            // therefore also hides the tear checkbox, as does one whose vehicles all carry service
            // type "DEV".
            if (lObjVehicleSuppDtoArray.All(a => a.SrvcTypeInd.Equals("DEV")))
            {
                model.IsChk30daysTearVisible = false;
            }


            decimal exchangerate = 0.00M;
            // A stored exchange rate of exactly zero is treated as unset, and the current rate for
            // DateTime.Now is used instead. Any nonzero stored rate is shown as is.
            if (m_objSupplement.ExchangeRate == 0.00M)
            {
                exchangerate = exchangerate + _iBillingQueryService.getCurrentExchangeRate(DateTime.Now);
            }
            else
            {
                exchangerate = exchangerate + m_objSupplement.ExchangeRate;
            }
            model.ExchangeRate = exchangerate;

            // State indicator "I" takes the stored-fee path. Every other state takes the template
            // path in the else branch.
            if (m_objSupplement.SuppStateInd.Equals("I"))
            {
                // The cancel-bill button is made visible here only for internal users. Nothing in
                // this method hides it.
                model.QuaterPayment = StringUtil.equalsIgnoreCase(m_objSupplement.QuatPaymF, "Y");
                if (webContext.IsInternal)
                {
                    model.IsCancelBillVisible = true;
                }
                // Three fee sources are read: the per-type administrative fee rows, the USD fee
                // rows, and per-jurisdiction amount pairs from getJurisFees for the configured
                // base jurisdiction.
                SuppFeeDto[] objSuppFeeDtoArray = _iBillingQueryService.getSuppFeeFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                McsIrSupFeeUsdDto[] objMcsIrSupFeeUsdDto = _iBillingQueryService.getSuppFeeUSDFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                List<KeyValuePair<String, Decimal[]>> listJurisFees = new List<KeyValuePair<String, Decimal[]>>();

                listJurisFees = _iVehicleQueryService.getJurisFees(webContext.AccountNumber, webContext.FleetNumber,
                    webContext.FleetExpMm, webContext.FleetExpCcYy, webContext.SupplementNbr, Constants.UtilSettings.BaseJuris, 0, true);

                model.InvoiceDate = StringUtil.DateToString(m_objSupplement.InvoiceD);
                // An unset payment date arrives as DateTime.MinValue and is shown blank rather
                // than formatted.
                model.PaymentDate = m_objSupplement.getPaymentD() == DateTime.MinValue ? "" : StringUtil.DateToString(m_objSupplement.getPaymentD());
                model.ReceiptDate = StringUtil.DateToString(m_objSupplement.BillReceiptD);


                // One accumulator per displayed fee row. Some categories add every matching row,
                // while others keep only the last matching row's amount.
                decimal RegFeeAmt = 0.00M;
                decimal creditApld = 0.00M;
                decimal foreignFee = 0.00M;
                decimal CreditApldForeign = 0.00M;
                decimal CreditApldBase = 0.00M;
                decimal Admfee = 0.00M;
                decimal ReplaceFeeAmt = 0.00M;
                decimal ReplacePermFeeAmt = 0.00M;
                decimal ReplialteFeeAmt = 0.00M;
                decimal ReplalteFeeAmt = 0.00M;
                decimal BaseCreditApld = 0.00M;
                decimal ReplacePlateFeeAmt = 0.00M;
                decimal PenaltyFeeAmt = 0.00M;
                decimal NSFFeeAmt = 0.00M;
                decimal TaxFeeAmt = 0.00M;
                decimal RequestFeeAmt = 0.00M;
                decimal DenialFeeAmt = 0.00M;

                decimal tobeRverifiedFeeAmt = 0.00M;



                IEntInvoiceQueryService lICalculateFeeService = _iEntInvoiceQueryService;
                EntInvoiceDto lEntInvoiceDto = null;
                // The invoice record is found from the supplement's invoice number indicator. It
                // supplies the original CAD and USD totals and the manual base-jurisdiction
                // adjustment, and must not be null.
                lEntInvoiceDto = lICalculateFeeService.fetchInvDtls(m_objSupplement.getInvoiceNbrInd());
                Decimal lOriginalInvoiceAmtCad = Convert.ToDecimal(lEntInvoiceDto.OriginalInvoiceAmtCad);


                decimal ManualAdjBaseJurAmt = Convert.ToDecimal(lEntInvoiceDto.InvoiceAdjAmtCad);

                // The adjustment is shown through decimal.ToString, so its format follows the
                // current culture.
                model.ManualAdjBaseJur = ManualAdjBaseJurAmt.ToString();

                Decimal lOriginalInvoiceAmtUsd = lEntInvoiceDto.OriginalInvoiceAmtUsd;

                // Collects one "Y"/"N" waive flag per fee category. Where several rows share a
                // category, the last row processed decides the flag.
                var OverrideFeeDto = new OverrideSupfeeDto();

                foreach (SuppFeeDto suppFeeDto in objSuppFeeDtoArray)
                {
                    // RCC is tested in its own if, outside the chain below. An RCC row adds to
                    // RegFeeAmt, then falls through the chain without matching anything else.
                    if (suppFeeDto.getAdmFeeType() == "RCC")
                    {
                        RegFeeAmt = RegFeeAmt + suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.ReplaceCabCardFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.ReplaceCabCardFeeOverride = "N";
                        }
                    }

                    if (suppFeeDto.getAdmFeeType() == "CAB")
                    {
                        // CAB assigns instead of adding. A CAB row therefore replaces any RCC
                        // amount summed before it, and RCC rows after it add on top.
                        RegFeeAmt = suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.ReplaceCabCardFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.ReplaceCabCardFeeOverride = "N";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new String[] { "RTG", "RTN" }))
                    {
                        ReplialteFeeAmt = ReplialteFeeAmt + suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.ReplacePlateFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.ReplacePlateFeeOverride = "N";
                        }
                    }
                    else if (suppFeeDto.getAdmFeeType() == "PEN")
                    {
                        // PEN, RST, CVF, PXF, RVT and RPT also assign, so for repeated rows of
                        // those types only the last amount remains.
                        PenaltyFeeAmt = suppFeeDto.getAdmFeeM();
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new String[] { "NSF", "NSA", "NSC", "NSP" }))
                    {
                        NSFFeeAmt = NSFFeeAmt + suppFeeDto.getAdmFeeM();
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new String[] { "HST", "01H", "08H" }))
                    {
                        TaxFeeAmt = TaxFeeAmt + suppFeeDto.getAdmFeeM();
                    }
                    else if (suppFeeDto.getAdmFeeType() == "RST")
                    {
                        RequestFeeAmt = suppFeeDto.getAdmFeeM();
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new String[] { "DEN", "DFC", "TLL" }))
                    {
                        DenialFeeAmt = DenialFeeAmt + suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.DenialFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.DenialFeeOverride = "N";
                        }

                    }
                    else if (suppFeeDto.getAdmFeeType() == "CVF")
                    {
                        tobeRverifiedFeeAmt = suppFeeDto.getAdmFeeM();
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new String[] { "ADM", "APL", "APR", "BMV" }))   // BMV: the administration fee as the OH fee calculator names it (AdminFeeTypesInFees.BMV)
                    {
                        Admfee = Admfee + suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.AdminFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.AdminFeeOverride = "N";
                        }
                    }
                    else if (suppFeeDto.getAdmFeeType() == "PXF")
                    {
                        ReplacePlateFeeAmt = suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.PlateTransferFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.PlateTransferFeeOverride = "N";
                        }
                    }
                    else if (suppFeeDto.getAdmFeeType() == "RVT")
                    {
                        ReplaceFeeAmt = suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.ReplaceValidationStickerFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.ReplaceValidationStickerFeeOverride = "N";
                        }
                    }
                    else if (suppFeeDto.getAdmFeeType() == "RPT")
                    {
                        ReplacePermFeeAmt = suppFeeDto.getAdmFeeM();
                        if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                        {
                            OverrideFeeDto.ReplacePermitFeeOverride = "Y";
                        }
                        else
                        {
                            OverrideFeeDto.ReplacePermitFeeOverride = "N";
                        }
                    }
                }

                // Each pair's first element feeds a fee row and the second a credit-applied row,
                // as the JRB/JRBC and JRF/JRFC rows below show. Home-country jurisdictions other
                // than the base itself count as foreign fees in the main grid. Other-country pairs
                // go to the foreign-currency grid.
                foreach (KeyValuePair<string, Decimal[]> keyval in listJurisFees)
                {
                    // The base jurisdiction's own country (Canada for ON, the US for OH) is the home currency.
                    if (Constants.AppUtil.getCountryCode(keyval.Key) == Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris.Trim()))
                    {
                        if (keyval.Key.Trim() == Constants.UtilSettings.BaseJuris.Trim())
                        {
                            CreditApldBase = CreditApldBase + keyval.Value[0];
                            BaseCreditApld = BaseCreditApld + keyval.Value[1];
                        }
                        else
                        {
                            foreignFee = foreignFee + keyval.Value[0];
                            CreditApldForeign = CreditApldForeign + keyval.Value[1];
                        }
                    }
                    else
                    {
                        creditApld = creditApld + keyval.Value[0];
                        ReplalteFeeAmt = ReplalteFeeAmt + keyval.Value[1];
                    }
                }

                decimal NSFFeeForeignAmt = 0.00M;

                // Only the first USD fee row is read, as the foreign NSF amount. An empty array
                // leaves it at zero.
                if (objMcsIrSupFeeUsdDto.Length != 0)
                {
                    NSFFeeForeignAmt = objMcsIrSupFeeUsdDto[0].AdmFeeM;
                }

                // With an original CAD amount of 500, an adjustment of 50 and a USD amount of 200
                // outside a Canadian base, lNetTotalDue is 450 + 200 = 650 and lTotalDue is 500 +
                // 200 = 700. In a Canadian base they stay at 450 and 500.
                Decimal lNetTotalDue = Convert.ToDecimal(lOriginalInvoiceAmtCad - ManualAdjBaseJurAmt);
                Decimal lTotalDue = lOriginalInvoiceAmtCad;
                // Outside a Canadian base the billing keeps the vehicles' fees in the USD amount and the supplement fees in the
                // CAD one (as the payment page takes them): the invoice owes both.
                if (!Constants.IsCanadianJurisdiction)
                {
                    lNetTotalDue += lOriginalInvoiceAmtUsd;
                    lTotalDue += lOriginalInvoiceAmtUsd;
                }
                // The foreign-currency totals are the USD invoice amount alone, with no manual
                // adjustment subtracted.
                Decimal lNetTotalDueForeignCurrency = lOriginalInvoiceAmtUsd;
                Decimal lTotalDueForeignCurrency = lOriginalInvoiceAmtUsd;


                // Both grids are rebuilt from scratch on every call, so rows from a previous post
                // never carry over.
                model.FeeDetailRows = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                model.FeeDetailRowsForForeignCurrency = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                // The boolean arguments run in the order the copy loop below passes them: waived,
                // visible, amount is nonzero, waivable. Base and foreign jurisdiction rows are
                // never waived or waivable here.
                model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, CreditApldBase, false, true, (CreditApldBase != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditApplied, BaseCreditApld, false, true, (BaseCreditApld != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList(Constants.IsCanadianJurisdiction ? "JRFCAD" : "JRF", AppResources.lblForeignJurisdictionFee, foreignFee, false, true, (foreignFee != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, CreditApldForeign, false, true, (CreditApldForeign != 0.00M), false));

                //7- replace fees like card fee etc display Replace fees
                model.FeeDetailRows.Add(addToFeeList("PXF", AppResources.lblPlateTransferFee, ReplacePlateFeeAmt, (OverrideFeeDto.PlateTransferFeeOverride == "Y"), true, (ReplacePlateFeeAmt != 0.00M), true));
                // The replacement fee rows and ADM are waivable and show as waived when their
                // override flag is "Y". The tax, request, denial and NSF rows are neither waived
                // nor waivable.
                model.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, ReplacePermFeeAmt, (OverrideFeeDto.ReplacePermitFeeOverride == "Y"), true, (ReplacePermFeeAmt != 0.00M), true));
                model.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, ReplaceFeeAmt, (OverrideFeeDto.ReplaceValidationStickerFeeOverride == "Y"), true, (ReplaceFeeAmt != 0.00M), true));
                model.FeeDetailRows.Add(addToFeeList("RCC", AppResources.lblReplaceCabCard, RegFeeAmt, (OverrideFeeDto.ReplaceCabCardFeeOverride == "Y"), true, (RegFeeAmt != 0.00M), true));
                model.FeeDetailRows.Add(addToFeeList("RTN", AppResources.lblReplacePlateFee, ReplialteFeeAmt, (OverrideFeeDto.ReplacePlateFeeOverride == "Y"), true, (ReplialteFeeAmt != 0.00M), true));

                model.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, Admfee, (OverrideFeeDto.AdminFeeOverride == "Y"), true, (Admfee != 0.00M), true));
                model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, TaxFeeAmt, false, true, (TaxFeeAmt != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, RequestFeeAmt, false, true, (RequestFeeAmt != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, DenialFeeAmt, false, true, (DenialFeeAmt != 0.00M), false));
                model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, NSFFeeAmt, false, true, (NSFFeeAmt != 0.00M), false));

                // The TotalDue row carries the adjusted sum, lNetTotalDue, and the NetAmountDue
                // row the unadjusted one, lTotalDue. Both are always flagged nonzero so they
                // display even at zero.
                model.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, lNetTotalDue, false, true, true, false));
                model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, lTotalDue, false, true, true, false));



                // Only a Canadian base gets the separate foreign-currency grid, filled from the
                // other-country jurisdiction sums and the USD NSF amount. Otherwise that grid
                // stays the empty list created above.
                if (Constants.IsCanadianJurisdiction)
                {
                    model.FeeDetailRowsForForeignCurrency = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, creditApld, false, true, (creditApld != 0.00M), false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, ReplalteFeeAmt, false, true, (ReplalteFeeAmt != 0.00M), false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, NSFFeeForeignAmt, false, true, (NSFFeeForeignAmt != 0.00M), false));

                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, lNetTotalDueForeignCurrency, false, true, true, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, lTotalDueForeignCurrency, false, true, true, false));
                }
            }
            else
            {
                model.FeeDetailRows = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                model.FeeDetailRowsForForeignCurrency = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                // The full service fee type table. The filters below narrow it to the fee types
                // that apply to this fleet before it is copied into rows.
                List<CdSrvcFeeTypeDto> container = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

                // When base vehicle fees exist, two schedule rows and two credit rows are added
                // instead of the single JRB/JRBC pair. Both credit rows share the code JRBC.
                if (Constants.isBaseVehFeeExists)
                {
                    model.FeeDetailRows.Add(addToFeeList("BF1", AppResources.lblMOScheduleI, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("BF2", AppResources.lblMOScheduleII, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleICreditApplied, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleIICreditApplied, 0.00M, false, true, false, false));
                }
                else
                {
                    model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditApplied, 0.00M, false, true, false, false));
                }

                // Interstate fleets get the foreign jurisdiction rows and keep fee types whose
                // ApplicationType contains "I", ordered by FeeGlCd. An ID base also drops the
                // listed codes, which keeps PLT and STKR out of the container, so the ID rows
                // added later appear once.
                if (!webContext.IsIntrastateFleet)
                {
                    model.FeeDetailRows.Add(addToFeeList(Constants.IsCanadianJurisdiction ? "JRFCAD" : "JRF", AppResources.lblForeignJurisdictionFee, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                    container = container.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        container = container.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new String[] { "AUDRINST", "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "RINST", "INSPNLTY1", "INSPNLTY2" })).OrderBy(a => a.FeeGlCd).ToList();
                    }
                }
                else
                {
                    // Intrastate fleets keep fee types whose ApplicationType contains "C", minus
                    // the listed codes, ordered by FeeGlCd. They get no JRF or JRFC row at this
                    // point.
                    container = container.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
                    container = container.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new String[] { "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "INSPNLTY1I", "INSPNLTY2I", "AUDRINST" })).OrderBy(a => a.FeeGlCd).ToList();
                }
                // Both template totals stay zero. They exist only to fill the TotalDue and
                // NetAmountDue rows.
                decimal totalDueAmount = default(decimal);
                decimal netAmountDuAmount = default(decimal);
                // An ON base gets a fixed list of zero rows, mirroring the stored-fee grid. The
                // container copy further down is skipped for ON.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    model.FeeDetailRows.Add(addToFeeList("PXF", AppResources.lblPlateTransferFee, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("RCC", AppResources.lblReplaceCabCard, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("RTN", AppResources.lblReplacePlateFee, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, 0.00M, false, true, false, true));
                    model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, 0.00M, false, true, false, false));
                    model.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, totalDueAmount, false, true, true, false));
                    model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, netAmountDuAmount, false, true, true, false));
                }


                // Every base except DC, AB, CT and ON gets a county plate credit row.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "DC", "AB", "CT", "ON" }))
                {
                    model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, 0.00M, false, true, false, false));
                }
                if (webContext.IsIntrastateFleet)
                {
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "ID" }))
                    {
                        model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, 0.00M, false, true, false, false));
                    }

                }
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {

                    if (StringUtil.equalsIgnoreCase(lProcessedFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        // Each of these lookups expects an ELECTRIC, HYBRID or ACHD entry in the
                        // filtered container. FirstOrDefault returns null when the entry is
                        // missing, and reading CdDesc on null would throw.
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC", container.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, 0.00M, false, true, false, false));

                        model.FeeDetailRows.Add(addToFeeList("HYBRID", container.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, 0.00M, false, true, false, false));

                        model.FeeDetailRows.Add(addToFeeList("ACHD", container.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, 0.00M, false, true, false, false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, 0.00M, false, true, false, false));

                        model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, 0.00M, false, true, false, true));
                        // Permanent trailer fleets get a non-waivable decal row. Other intrastate
                        // ID fleets get a waivable one.
                        if (StringUtil.equalsIgnoreCase(lProcessedFleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, false));

                        }
                        else
                        {
                            model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, true));
                        }
                    }
                }
                if (container != null && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    // Copies each remaining fee type into a row unless a row with the same code,
                    // compared case-insensitively, already exists. The fixed rows added earlier
                    // therefore keep their own labels and flags.
                    List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow> fee = _iBillingQueryService.convertToFeeDetails(container).ToVMs();
                    // i counts container entries, not added rows, so the position checks below key
                    // off the first and second fee types in FeeGlCd order.
                    int i = 0;
                    foreach (var feeDetailRow in fee)
                    {
                        if (!model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, feeDetailRow.FeeCode)))
                        {
                            model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, feeDetailRow.WaiveF, feeDetailRow.VisibleF, (feeDetailRow.FeeAmount != 0.00M), feeDetailRow.isWaivable));
                        }
                        // For an ID base and an interstate fleet, the extra rows go in once, right
                        // after the first fee type. JRFC and CountyCredit are added only when
                        // missing. PermitCredit, PLT and STKR are added unchecked.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            if (i == 0 && !webContext.IsIntrastateFleet)
                            {
                                if (!model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "JRFC")))
                                {
                                    model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                                }
                                if (i == 0 && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "DC", "AB", "CT" }) && !model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "CountyCredit")))
                                {
                                    model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, 0.00M, false, true, false, false));
                                }
                                if (i == 0 && StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "ID" }))
                                {
                                    model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, 0.00M, false, true, false, false));
                                }

                                model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, 0.00M, false, true, false, true));
                                model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, 0.00M, false, true, false, true));
                            }
                        }
                        else
                        {
                            // Outside ID, each credit row is inserted only when no row with its
                            // code exists yet. For an intrastate fleet, which got no JRFC above,
                            // JRFC lands just after the second copied fee type.
                            if (i == 0 && !model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "JRBC")))
                            {
                                model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditApplied, 0.00M, false, true, false, false));
                            }
                            if (i == 1 && !model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "JRFC")))
                            {
                                model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                            }
                        }
                        i++;
                    }


                }
                // A Canadian base gets a zero-amount foreign-currency template with the same row
                // codes as the stored-fee path.
                if (Constants.IsCanadianJurisdiction)
                {
                    model.FeeDetailRowsForForeignCurrency = new List<Utility.Core.Models.Billing.BillingVM.FeeDetailRow>();
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, 0.00M, false, true, false, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, 0.00M, false, true, false, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, 0.00M, false, true, false, false));

                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, totalDueAmount, false, true, true, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmountDue, netAmountDuAmount, false, true, true, false));
                }
                else
                {//No need to add others currency fee
                    // Both properties now refer to the same list object. Any later change through
                    // one is visible through the other.
                    model.FeeDetailRowsForForeignCurrency = model.FeeDetailRows;
                }
                // The editable billing inputs are cleared, so a template page never shows mailing,
                // adjustment or tear values left over from a post.
                model.MailingFeeWaive = false;
                model.Chk30daysTear = false;
                model.MailingFee = null;
                model.AdjustMailingFee = null;
                model.MailIn = false;
                model.ManualAdjBaseJur = null;
                model.NoOfdaysTear = null;

                // The invoice date is always today. It becomes editable only when the supplement
                // already has a previous invoice date, that is, one other than DateTime.MinValue.
                if (m_objSupplement.getPrevInvDate() == DateTime.MinValue)
                {
                    model.InvoiceDate = StringUtil.DateToString(DateTime.Today);
                    model.IsInvoiceDateEnable = false;
                }
                else
                {
                    model.InvoiceDate = StringUtil.DateToString(DateTime.Today);
                    model.IsInvoiceDateEnable = true;
                }
                model.PaymentDate = null;
                // Posted delivery and billing dates are kept; only missing ones default to today.
                // The receipt date comes from the supplement's creation timestamp.
                model.DeliVeryDate = model.DeliVeryDate == null ? DateTime.Today : model.DeliVeryDate;
                model.ReceiptDate = StringUtil.DateToString(m_objSupplement.CreateTS);
                model.BillingDate = model.BillingDate == null ? DateTime.Today : model.BillingDate;
            }
            // An SFN supplement in state "O" sets both program fields in webContext to "BILLING".
            if (StringUtil.equalsIgnoreCase(m_objSupplement.getSuppTypeInd(), "SFN") && StringUtil.equalsIgnoreCase(m_objSupplement.getSuppStateInd(), "O"))
            {

                webContext.FromProgram = "BILLING";
                webContext.ToProgram = "BILLING";

            }

            if (StringUtil.equalsIgnoreCase(m_objSupplement.getSuppTypeInd(), "RWC") && StringUtil.equalsIgnoreCase(m_objSupplement.getSuppStateInd(), "O"))
            {
                // For an RWC supplement in state "O", any AXV supplement in state "O" on the same
                // fleet adds the IRPBILL54 message. It does not stop the page from being built.
                List<SupplementDto> lSupplementDtoArray = _iSupplementQueryService.fetchSupplementBySuppByStatus(m_objSupplement.getAccountNbr(),
                     m_objSupplement.getFltNbr(), m_objSupplement.getFltExpCcYy(), m_objSupplement.getFltExpMm(), new String[] { "AXV" }, new String[] { "O" });

                if (lSupplementDtoArray.Count > 0)
                {

                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL54).getMessage());

                }


            }

            // Every RWC supplement, whatever its state, adds the vehicle comparison errors
            // returned for the session context.
            if (StringUtil.equalsIgnoreCase(m_objSupplement.SuppTypeInd, "RWC"))
            {
                AppErrors.addAppErrors(_iVehicleQueryService.compareVehicleFromPrevYear(scContext));
            }

            // The same model instance that came in, now filled.
            return model;


        }
    }
}
