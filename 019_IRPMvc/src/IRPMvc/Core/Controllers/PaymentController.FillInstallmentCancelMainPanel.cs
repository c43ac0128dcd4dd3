/*
 * Builds the installment-cancellation payment panel by filling an InitPaymentVM from the session
 * context (webContext) and several query services. It loads the current supplement and fleet for
 * the session's account, fleet, expiry and supplement numbers, copies header and registrant
 * fields, and looks up the enterprise escrow credit. When payment-plan rows exist for the
 * session's first invoice number, it also builds the fee detail rows, an installment plan label
 * and the invoice comments, and stores the plan's session number back on webContext. The receipt
 * date field is always marked as disabled before the same model instance is returned.
 */
using Microsoft.AspNetCore.Mvc;

using Newtonsoft.Json;


using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;

using Utility.Core.Util;


using Enterprise = Utility.Standard.Dto.Enterprise;
using IRP = Utility.Standard.Dto.IRP;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Utility.Core.Models;
using Microsoft.AspNetCore.Html;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Billing;
using static Utility.Core.Models.Billing.BillingVM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Mutates the passed model in place and returns that same instance; every key it reads
        /// (account, fleet, expiry, supplement, invoice numbers) comes from webContext, so the
        /// session must already hold the selected supplement before this runs.
        /// </summary>
        private InitPaymentVM FillInstallmentCancelMainPanel(InitPaymentVM model, ref Utility.Standard.Util.AppErrors AppErrors)
        {
            IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService suppSvc = _iSupplementQueryService;
            IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService payQuerySvc = _iPaymentQueryService;

            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableSvc = _iCodeTableQueryService;
            Utility.Standard.Dto.IRP.FleetDto fleet = new Utility.Standard.Dto.IRP.FleetDto();
            Utility.Standard.Dto.IRP.SupplementDto supp = new Utility.Standard.Dto.IRP.SupplementDto();
            List<string> disableProps = [];
            string baseJuris = Utility.Standard.Util.Constants.UtilSettings.BaseJuris;
            Utility.Standard.Util.SessionContext sc = webContext.ToSessionContext();


            Utility.Standard.Dto.IRP.SuppFeeDto[] suppFeeDtos = null;

            // Convert.ToInt32 throws FormatException on a non-numeric account string and yields 0
            // for null.
            int iAccNbr = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = webContext.FleetNumber;
            short fltExpM = webContext.FleetExpMm;
            short fltExpY = webContext.FleetExpCcYy;
            short suppNbr = webContext.SupplementNbr;
            int CorUid = webContext.CorUid;
            // Only the first session invoice number is used; with a null or empty list the value
            // is -1, which is still passed to the payment-plan lookup below.
            int? invoiceNbr = ((webContext.InvoiceNbrs != null) && (webContext.InvoiceNbrs.Count > 0))?webContext.InvoiceNbrs[0]: -1;

            supp = suppSvc.getSupplement(iAccNbr, fleetNbr, fltExpY, fltExpM, suppNbr);

            fleet = _iFleetQueryService.getFleet(iAccNbr, fleetNbr, fltExpY, fltExpM);

            if (fleet != null)
            {
                // A null fleet email becomes an empty string, otherwise it is trimmed;
                // fleetEmailId below gets the same value.
                model.EmailId = fleet.EMailID != null ? fleet.EMailID.Trim() : "";
                // Intrastate fleets read their type description from the "FLTTYPEI" code table and
                // all others from "FLTTYPE"; the result is uppercased.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                    model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleet.FltType, webContext.UserLanguagePref).ToUpper();
                else
                    model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleet.FltType, webContext.UserLanguagePref).ToUpper();
                model.fleetEmailId = fleet.EMailID != null ? fleet.EMailID.Trim() : ""; ;
            }
                      
            model.AccountNo = webContext.AccountNumber;
            model.FleetNbr = webContext.FleetNumber;
            model.SupplementNo = webContext.SupplementNbr;
            model.invoiceNbr = supp.getInvoiceNbrInd();
            // The month is zero-padded to two digits, so month 7 gives "07/" followed by the
            // four-digit year.
            model.FltMonthYear = webContext.FleetExpMm.ToString("00") + "/" + Convert.ToString(webContext.FleetExpCcYy);
            model.FltExpMonth = webContext.FleetExpMm;
            model.FltExpYear = webContext.FleetExpCcYy;
           


            // The current time is only a default for a model without a receipt date; when
            // payment-plan rows exist, the plan's receipt date overwrites it further down.
            if (model.ReceiptDate == null || model.ReceiptDate == DateTime.MinValue)
            {
                model.ReceiptDate = DateTime.Now;
   
            }
            model.InvoiceDate = supp.getInvoiceD();
            model.SupplementEffectiveDate = supp.SuppEffDate;
            if (fleet != null)
            {
                model.LegalName = fleet.RegistrantName.Trim();
                model.DBAName = fleet.DBA.Trim();
                // A positive USDOT number is padded to nine digits, e.g. 12345 becomes
                // "000012345"; zero or a negative value gives an empty string.
                model.UsdotNbr = fleet.UsdotNbr > 0 ? fleet.UsdotNbr.ToString("000000000") : string.Empty;
                model.Tin = fleet.TinNbr;
            }
            model.IsShowTAlbtn = false;
            
            List<string> cashTrasInd = new List<string>();
            List<string> procIndList = new List<string>();
            cashTrasInd.Add("UIESCENT");//Adding CashTransInd
            procIndList.Add("ENT");
            decimal escrow = 0.00m;
            // Queries available escrow credits for the supplement's account, restricted to
            // processing indicator "ENT" and cash transaction indicator "UIESCENT".
            List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> lstCrd = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, procIndList, new List<int> { }, cashTrasInd, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true);
            // Only the first returned entry's CrAmtCur counts toward the escrow; an empty list
            // adds 0.00.
            escrow = escrow + (lstCrd.Count > 0 ? lstCrd[0].CrAmtCur : 0.00m);
            model.EnterpriseEscrow = escrow;

            // The same indicator lists are cleared and refilled so the next query uses "IRP" and
            // "UIESCIRP" instead.
            procIndList.Clear();
            procIndList.Add("IRP");
            cashTrasInd.Clear();
            cashTrasInd.Add("UIESCIRP");
            List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> lstCrdIrp = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, procIndList, new List<int> { }, cashTrasInd, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true);

            model.SupplementStatus = codeTableSvc.getCodeTableDesc("SUPPSTS", supp.getSuppStateInd(),webContext.UserLanguagePref);
            // The header description wins unless it is null or blank after trimming, in which case
            // the plain supplement description is used; either one is uppercased.
            model.SupplementDesc = Utility.Standard.Util.StringUtil.trimToEmpty(webContext.SupplementDescHeader)=="" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            if (fleet != null)
            {
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                    model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleet.FltType, webContext.UserLanguagePref).ToUpper();
                else
                    model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleet.FltType, webContext.UserLanguagePref).ToUpper();
            }



            #region "Advance Payment on Supplement or Installment Cancellation and Reinstatment Section"

            GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService cs = _iEntInvoiceQueryService;
            decimal totPay = Utility.Standard.Util.Constants.ZERO_DECIMAL_VALUE;
            decimal totInvoice = Utility.Standard.Util.Constants.ZERO_DECIMAL_VALUE;                      


            // The whole fee, label and comment section below runs only if this invoice has at
            // least one payment-plan row.
            List<Enterprise.McsPaymentPlanDto> mcsPaymentPlanDtos = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDto((int)invoiceNbr);
            if (mcsPaymentPlanDtos.Count > 0)
            {
                model.ReceiptDate = mcsPaymentPlanDtos[0].getPayRecieptDt();
                Enterprise.EntInvoiceDto invDto = _iEntInvoiceQueryService.fetchInvDtls((int)invoiceNbr);
                suppFeeDtos = payQuerySvc.getSuppFeeFor(iAccNbr, fleetNbr, fltExpY, fltExpM, suppNbr);

                // Registration amount is the sum of AmountDue minus CreditM over all plan rows,
                // e.g. rows (100, 20) and (50, 0) give 130.
                totPay = mcsPaymentPlanDtos.Sum(j => j.AmountDue - j.CreditM);

               // Without invoice details totInvoice stays zero, so the net amount row shows 0.
               if (invDto != null)
                {
                    totInvoice = invDto.InvoiceAmtDueUsd;
                    model.InstInvoiceDate = invDto.InvoiceDt;
                }

                 
                model.FeeDetailRows = new List<FeeDetailRow>();
                string _PlanNo=string.Empty;
                model.InstinvoiceNbr = (int)invoiceNbr;
                model.isCancelPayment = true;

                // Reinstatement and the two inspection penalty rows are added only when the base
                // jurisdiction is not "MO"; the registration and net amount rows are added in
                // every case.
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
                {
                    decimal chckInspeReinst = 0.00m;
                    decimal chckFinePen = 0.00m;
                    decimal chckSurCharge = 0.00m;
                    string ReinstFeeWf = "N";
                    string InspPenWf = "N";
                    string SurChargeWf = "N";

                    // Each fee amount is summed over all plan rows.
                    chckInspeReinst = mcsPaymentPlanDtos.Sum(a => a.ReinstantementFeeM);
                    chckFinePen = mcsPaymentPlanDtos.Sum(a => a.PenaltyOneFeeM);
                    chckSurCharge = mcsPaymentPlanDtos.Sum(a => a.PenaltyTwoFeeM);

                    // A fee counts as waived ("Y") if any single plan row waives it, even when the
                    // others do not.
                    ReinstFeeWf = mcsPaymentPlanDtos.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.ReinstatementFeeM_WaiveF, "Y")) ? "Y" : "N";
                    InspPenWf = mcsPaymentPlanDtos.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.PenaltyOneFeeM_WaiveF, "Y")) ? "Y" : "N";
                    SurChargeWf = mcsPaymentPlanDtos.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.PenaltyTwoFeeM_WaiveF, "Y")) ? "Y" : "N";

                    model.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();

                    // Service fee types are kept only when their ApplicationType contains the
                    // fleet's CMV type, and they are ordered by GL code.
                    List<Enterprise.CdSrvcFeeTypeDto> CdSrvcFeeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a => Utility.Standard.Util.StringUtil.contains(a.ApplicationType, fleet.CMVFleetType)).OrderBy(a => a.FeeGlCd).ToList();
                    // First() throws InvalidOperationException if no matching type is found, so
                    // "RINST" and both penalty codes (plain or with the "I" suffix) must exist for
                    // the fleet's CMV type.
                    Enterprise.CdSrvcFeeTypeDto re_inst = CdSrvcFeeTypeDtos.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.SrvcFeeType, "RINST")).First();
                    Enterprise.CdSrvcFeeTypeDto pen1 = CdSrvcFeeTypeDtos.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY1", "INSPNLTY1I")).First();
                    Enterprise.CdSrvcFeeTypeDto pen2 = CdSrvcFeeTypeDtos.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY2", "INSPNLTY2I")).First();

                    // Audit supplements ("AUD") file the reinstatement row under the key
                    // "AUDRINST"; all others use "RINST".
                    if (supp != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
                    {
                        // The amount is rounded to two decimals; the third flag is true only when
                        // the summed amount is nonzero, so a zero fee still produces a row.
                        model.FeeDetailRows.Add(addToFeeList("AUDRINST", re_inst.CdDesc, chckInspeReinst.Equals(0.00m) ? 0.00m : Math.Round(chckInspeReinst, 2), Utility.Standard.Util.StringUtil.equalsIgnoreCase(ReinstFeeWf, "Y") ? true : false, true, chckInspeReinst != 0.00m ? true : false, true));
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("RINST", re_inst.CdDesc, chckInspeReinst.Equals(0.00m) ? 0.00m : Math.Round(chckInspeReinst, 2), Utility.Standard.Util.StringUtil.equalsIgnoreCase(ReinstFeeWf, "Y") ? true : false, true, chckInspeReinst != 0.00m ? true : false, true));
                    }

                   
                    // CMV fleets use the "I"-suffixed penalty keys; the description still comes
                    // from whichever penalty type matched above.
                    model.FeeDetailRows.Add(addToFeeList(Utility.Standard.Util.StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "CMV") ? "INSPNLTY1I" : "INSPNLTY1", pen1.CdDesc, (chckFinePen).Equals(0.00m) ? 0.00m : Math.Round(chckFinePen, 2), Utility.Standard.Util.StringUtil.equalsIgnoreCase(InspPenWf, "Y") ? true : false, true, chckFinePen != 0.00m ? true : false, true));
                    model.FeeDetailRows.Add(addToFeeList(Utility.Standard.Util.StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "CMV") ? "INSPNLTY2I" : "INSPNLTY2", pen2.CdDesc, (chckSurCharge).Equals(0.00m) ? 0.00m : Math.Round(chckSurCharge, 2), Utility.Standard.Util.StringUtil.equalsIgnoreCase(SurChargeWf, "Y") ? true : false, true, chckSurCharge != 0.00m ? true : false, true));
                }

                // The registration row never carries a waive flag, and its last flag is false,
                // unlike the three penalty rows.
                model.FeeDetailRows.Add(addToFeeList("JRB", Utility.Standard.Resources.AppResources.lblRegistrationFee, totPay.Equals(0.00m) ? 0.00m : Math.Round(totPay, 2), false, true, totPay != 0.00m ? true : false, false));

                // The net amount row shows the invoice amount due unrounded, with both trailing
                // display flags set to true regardless of the amount.
                model.FeeDetailRows.Add(addToFeeList("NetAmountDue", Utility.Standard.Resources.AppResources.lblNetAmount, totInvoice, false, true, true, false));


                string authorizationMsg = string.Empty;               

                // Builds the plan label from the quarter name of each plan number in list order,
                // then appends the installment suffix; with two plans whose names are A and B the
                // label becomes "A, B " plus the suffix, trimmed at the end.
                int i = 0;
                foreach (Enterprise.McsPaymentPlanDto obj in mcsPaymentPlanDtos)
                {
                    i++;
                    // Separator is ", " after every plan but the last, which gets a space.
                    authorizationMsg += Utility.Standard.Util.Constants.getQuarterName[obj.PlanNo.ToString()] + (i == mcsPaymentPlanDtos.Count ? " " : ", ");
                }
                authorizationMsg += Utility.Standard.Util.Constants.Installment;
                model.InstallmentPlanNumber = authorizationMsg.Trim();
                // _PlanNo is not assigned again after its initialization, so the session plan
                // number receives that initial value.
                webContext.PlanNo = _PlanNo;
                // The session number of the first plan row is written back to webContext for later
                // steps that read it.
                webContext.SessionNbr = mcsPaymentPlanDtos[0].SessionNbr;
                int application = -1;
                int instNum = mcsPaymentPlanDtos[0].PlanNo;
                // Comments of type "INVFO" are loaded for the first plan row's PlanNo only, with
                // -1 passed as the application value.
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> dtoInstPay = _iCommentQueryService.getCommentDtosForIRP(sc, instNum, "INVFO", application);
                model.commentsVM3 = new Utility.Core.Models.Comments.CommentsVM();
                // The comment view model is created on the line above, so the conditional access
                // here always reaches SetCommentList.
                model.commentsVM3.CommentList = model.commentsVM3?.SetCommentList(dtoInstPay);
                model.commentsVM3.commentType = "INVFO";               
            }

            #endregion "Advance Payment on Supplement or Installment Cancellation and Reinstatment Section"

            #region "Disable properties"
            // The receipt date field id is disabled whether or not a payment plan was found;
            // setDisableProp receives the complete list in a single call.
            disableProps.Add(CelticGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.ReceiptDate).ToString());
            model.setDisableProp(disableProps);
            #endregion "Disable properties"

            return model;
        }
    }
}
