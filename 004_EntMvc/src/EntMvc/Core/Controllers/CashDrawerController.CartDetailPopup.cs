/*
 * Builds the cart detail popup for the cash drawer transaction report: it reads the cart id and
 * payment currency from the query string, loads the cart's invoice payments, and turns each
 * supported invoice into one cart-detail row plus its fee rows. For each invoice it also loads the
 * payment methods and resolves display names for payment and fee codes. The collected rows are
 * then filtered and passed to fillCartViewUS, which fills the view model's lists and splits
 * payments into USD and CAD tables with running totals. fillCartView is a simpler builder that
 * copies the same inputs without sorting or currency splitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Microsoft.AspNetCore.Mvc;
using System.Xml.XPath;
using System.Xml.Xsl;
using Serilog;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.MVC;
using System.Resources;
using Utility.Core.Models;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.CashDrawer;
using Newtonsoft.Json.Linq;
using Serilog.Context;
using System.Numerics;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http.Features;


namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {
        [NonAction]
        private ActionResult fillCartDetailPopup(CashDrawerTransReportVM model)
        {
            int cartId = Convert.ToInt32(AppUtil.getQueryStringValue("cartId"));
            model.PaymentCurrencyType = AppUtil.getQueryStringValue("paymenttype");
            // When no cart is found for the id, every list-building step is skipped and the same
            // view is returned with only PaymentCurrencyType set by this method.
            MvCartDto cartDto = _CartQueryService.getMvCartDto(cartId);
            if (cartDto != null)
            {
                // These lists gather rows across all invoices of the cart: suppDtoList gets one
                // row per processed invoice and mvSrvcTransFeeDtoList gets that invoice's fee
                // rows.
                List<MvInvPayDto> invPayDtoList = _cashDrawerQueryService.getInvPayDtosGivenCartId(cartDto.CartId, true);
                List<SupplementDto> suppDtoList = new List<SupplementDto>();
                List<MvFinPayMethodDto> mvFinPayDtoList = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto billingFeeDto = null;
                MvSrvcTransFeeDto menuDto = null;
                // The localized permit title is used below as a substring test to recognise permit
                // invoices by their description.
                string sPmtType = AppResources.lblDefaultTitlePermit;

                foreach (MvInvPayDto invPayDto in invPayDtoList)
                {
                    EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(invPayDto.InvId);
                    // Invoices with no details or with a program area outside this list are
                    // skipped entirely, so they add no cart row, fee rows or payment methods.
                    if (entInvoiceDto != null && StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "IRP", "TTL", "IFTA", "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O"))
                    {
                        var sProgArea = string.Empty;
                        SupplementDto suppDto = null;
                        // Only IRP invoices get a program-area text and a supplement record; for
                        // every other area suppDto stays null and the invoice takes the generic
                        // branch further down.
                        if (StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea, "IRP"))
                        {
                            sProgArea = _irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                            suppDto = _irpCancelPaymentQueryService.getSupplemtDto(invPayDto.InvId);
                        }

                        if (StringUtil.isNotBlank(sProgArea))
                        {
                            // The program-area text holds an English and a French label separated
                            // by '#'; for "A#B" a user with language preference "F" gets "B" and
                            // anyone else gets "A".
                            var sProgAreaValue = sProgArea.Split('#');
                            sProgArea = webContext.UserLanguagePref.Equals("F") ? sProgAreaValue[1] : sProgAreaValue[0];
                            entInvoiceDto.Description = sProgArea.ToUpper();
                        }
                        else if ((StringUtil.contains(entInvoiceDto.Description, PayTypedESC.BOND)
                            || StringUtil.contains(entInvoiceDto.Description, PayTypedESC.ESCROW)
                            || StringUtil.containsIgnoreCase(entInvoiceDto.Description, PayTypedESC.PRE_PAY)
                            || StringUtil.equalsIgnoreCaseOr(entInvoiceDto.Description, PayTypedESC.PRE_PAY))
                            || StringUtil.containsIgnoreCase(entInvoiceDto.Description, PayTypedESC.MISCELLSNEOUDFEE))
                        {
                            entInvoiceDto.Description = entInvoiceDto.Description;
                        }
                        else if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, sPmtType))
                        {
                            // For a permit invoice the description is replaced by a label mapped
                            // from the supplement type code; when no permit record is found or the
                            // code is not one of the four listed, the description becomes an empty
                            // string.
                            var suppSD = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);
                            if (suppSD != null)
                            {
                                switch (suppSD.SupTypeInd)
                                {
                                    case "NPMT":
                                        sProgArea = "NEW PERMIT";
                                        break;

                                    case "RPMT":
                                        sProgArea = "RENEW PERMIT";
                                        break;

                                    case "UPMT":
                                        sProgArea = "UPDATE PERMIT";
                                        break;
                                    case "DPMT":
                                        sProgArea = "DELETE PERMIT";
                                        break;
                                    default:
                                        sProgArea = string.Empty;
                                        break;

                                }
                            }
                            entInvoiceDto.Description = sProgArea;
                        }
                        List<MvSrvcTransFeeDto> srvcTransFeeDtoList = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(invPayDto.InvId);
                        // The list is reassigned rather than appended, so after the loop it holds
                        // the payment methods of the last processed invoice only, and that is what
                        // the payment tables are built from.
                        mvFinPayDtoList = _paymentQueryService.getMvFinPayMethodDtos((int)(invPayDto.FinTransId));
                        if (suppDto != null)//renewal permit
                        {
                            // The service transaction id comes from the first fee row and is 0
                            // when the invoice has no fee rows; it is written to both the
                            // supplement and the invoice payment record.
                            suppDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            invPayDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            suppDto.SuppTypeInd = sProgArea.ToUpper();
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtoList);
                            suppDtoList.Add(suppDto);
                            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = _paymentQueryService.getMvCustCrEscrowListByInvId(invPayDto.InvId);
                            // Only the first escrow record is read: escrow consumed is previous
                            // credit minus current credit when that is not negative, so previous
                            // 100 and current 40 give 60, while previous 40 and current 100 give
                            // 0.
                            if (mvCustCrEscrowDtoList.Count > 0 && (mvCustCrEscrowDtoList[0].CrAmtPrev - mvCustCrEscrowDtoList[0].CrAmtCur) >= 0)
                            {
                                suppDto.EscrowConcumed = mvCustCrEscrowDtoList[0].CrAmtPrev - mvCustCrEscrowDtoList[0].CrAmtCur;
                            }
                            else
                            {
                                suppDto.EscrowConcumed = 0;
                            }
                        }
                        else
                        {
                            //Get invoice related details
                            SupplementDto invOrSuppDto = new SupplementDto();
                            invOrSuppDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            invPayDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            PermitSuppDto permDto = null;
                            // The permit lookup only runs when the enterprise permit feature is
                            // present; without a permit record both dates fall back to
                            // DateTime.MinValue.
                            if (Constants.IsEnterprisePermitPresent)
                            {
                                permDto = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);
                            }
                            if (permDto != null)
                            {
                                invOrSuppDto.SuppEffDate = permDto.SupEffDt;
                                invOrSuppDto.PaymentD = permDto.PaymentDt;
                            }
                            else
                            {
                                invOrSuppDto.SuppEffDate = DateTime.MinValue;
                                invOrSuppDto.PaymentD = DateTime.MinValue;
                            }
                            invOrSuppDto.AccountNbr = entInvoiceDto.AccountNo;
                            invOrSuppDto.InvoiceNbrInd = entInvoiceDto.InvoiceNo;
                            invOrSuppDto.SessionNbr = entInvoiceDto.SessionNbr;
                            String sDescription = entInvoiceDto.Description;
                            String progAreaNm = entInvoiceDto.Description.Split(';')[0] ;
                            // The row description starts empty and is overwritten by the checks
                            // below in order, so a program-area match from the IFTA, FTAX, O/O or
                            // installment branch replaces what the escrow/bond/prepay/permit check
                            // set.
                            invOrSuppDto.SuppTypeInd = "";
                            if (StringUtil.equalsIgnoreCase(progAreaNm, "TITLE"))
                            {
                                // The function code is the text after the first ':' in the last
                                // ';'-separated segment of the description; it is translated
                                // through the TTLFUNCTION code table in the user's language into a
                                // local that no later step reads.
                                string descCode = entInvoiceDto.Description.Split(';')[entInvoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                string description = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", descCode, webContext.UserLanguagePref);
                                sDescription = description;
                            }
                            if ((StringUtil.contains(entInvoiceDto.Description, PayTypedESC.ESCROW) || StringUtil.contains(entInvoiceDto.Description, PayTypedESC.BOND)
                                || StringUtil.containsIgnoreCase(entInvoiceDto.Description, PayTypedESC.PRE_PAY)
                                    || StringUtil.containsIgnoreCase(entInvoiceDto.Description, sPmtType))
                                 || StringUtil.containsIgnoreCase(entInvoiceDto.Description, PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                invOrSuppDto.SuppTypeInd = entInvoiceDto.Description.ToUpper();
                                invOrSuppDto.SuppEffDate = StringUtil.ConvertToDateTime(entInvoiceDto.LastUpdTs);
                                // The payment date is taken from the financial payment of the
                                // cart's first invoice payment, not of the current invoice; when
                                // there are none the id 0 is queried and a missing result gives
                                // DateTime.MinValue.
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(invPayDtoList != null && invPayDtoList.Count > 0 ? Convert.ToInt32(invPayDtoList[0].FinTransId) : 0);
                                invOrSuppDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            if (StringUtil.equalsIgnoreCase(progAreaNm, "IFTA"))
                            {
                                invOrSuppDto.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo).ToUpper();
                                invOrSuppDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                                // For IFTA the invoice's own fee rows are dropped and replaced by
                                // the cart's service fees filtered to this invoice, with FeeM
                                // copied into SrvcFeeAmt; the FTAX branch below does the same.
                                srvcTransFeeDtoList.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> MvCartSrvcFeeDtoList = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto itm in MvCartSrvcFeeDtoList)
                                {
                                    MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                                    mvSrvcTransFeeDto.InvoiceNbr = itm.InvId;
                                    mvSrvcTransFeeDto.SrvcTransFeeNm = itm.SrvcTransFeeNm;
                                    mvSrvcTransFeeDto.SrvcTransGlCd = itm.SrvcTransGlCd;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = itm.FeeM;
                                    mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(progAreaNm, "FTAX"))
                            {
                                invOrSuppDto.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                                invOrSuppDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                                srvcTransFeeDtoList.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> MvCartSrvcFeeDtoList = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto itm in MvCartSrvcFeeDtoList)
                                {
                                    MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                                    mvSrvcTransFeeDto.InvoiceNbr = itm.InvId;
                                    mvSrvcTransFeeDto.SrvcTransFeeNm = itm.SrvcTransFeeNm;
                                    mvSrvcTransFeeDto.SrvcTransGlCd = itm.SrvcTransGlCd;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = itm.FeeM;
                                    mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(progAreaNm, "PRMT", "O/O"))
                            {
                                invOrSuppDto.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                invOrSuppDto.SuppEffDate = entInvoiceDto.InvoiceDt;

                            }
                            else if (StringUtil.equalsIgnoreCase(progAreaNm, AppResources.hdrInstallmentPayment))
                            {
                                invOrSuppDto.SuppTypeInd = entInvoiceDto.Description.ToUpper();
                                invOrSuppDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(invPayDtoList != null && invPayDtoList.Count > 0 ? Convert.ToInt32(invPayDtoList[0].FinTransId) : 0);
                                invOrSuppDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            // For IFTA and FTAX this adds whatever was left after the RemoveAll
                            // above, so their fees come from the cart service fee rows added
                            // earlier.
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtoList);
                            suppDtoList.Add(invOrSuppDto);
                        }
                        foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayDtoList)
                        {
                            // Each payment method's code is resolved to its description, which is
                            // the text shown in the payment tables.
                            mvFinPayMethodDto.PaymentType = _CodeTableQueryService.getCdPayTypeDto(mvFinPayMethodDto.PayType).PayTypeDesc;
                        }
                        // This runs over the whole accumulated fee list on every invoice, so rows
                        // added for earlier invoices are resolved again; CCRD and CGVW rows keep
                        // whatever fee type they already carry.
                        foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(mvSrvcTransFeeDto.SrvcTransFeeNm, "CCRD", "CGVW"))
                            {
                                mvSrvcTransFeeDto.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(mvSrvcTransFeeDto.SrvcTransFeeNm).CdDesc;

                            }
                        }
                    }
                }
                List<MvFinPayMethodDto> mvFinPayDtoListCAD = new List<MvFinPayMethodDto>();
                // Payment methods whose type code starts with "CI" are gathered here and given a
                // "Total" row; for amounts 12.50 and 7.25 the total is 19.75, rounded to two
                // decimals through the "0.00" string format.
                mvFinPayDtoListCAD = mvFinPayDtoList.Where(a => a.PayType.StartsWith("CI")).ToList();
                MvFinPayMethodDto mvFinPayDtoTotalCAD = new MvFinPayMethodDto();
                decimal totalAmtCAD = 0;
                for (int count = 0; count < mvFinPayDtoListCAD.Count; count++)
                {
                    totalAmtCAD = totalAmtCAD + mvFinPayDtoListCAD[count].PayAmt;
                }
                mvFinPayDtoTotalCAD.PayAmt = StringUtil.ConvertToDecimal(totalAmtCAD.ToString("0.00"));
                mvFinPayDtoTotalCAD.PaymentType = "Total";
                mvFinPayDtoListCAD.Add(mvFinPayDtoTotalCAD);
                MvFinPayMethodDto mvFinPayMtdDto = new MvFinPayMethodDto();
                // The list returned here, not mvFinPayDtoList itself, is what the view builder
                // receives; it is built from the last invoice's payment methods, an empty method
                // record and the cart id.
                var mvFinPayDtoListUpdte = _paymentQueryService.getInvPayMethodList(mvFinPayDtoList, mvFinPayMtdDto, cartDto.CartId);
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoListN = new List<MvSrvcTransFeeDto>();

                // Fee rows with a zero amount are left out of the GL code distribution.
                for (int count = 0; count < mvSrvcTransFeeDtoList.Count; count++)
                {
                    if (mvSrvcTransFeeDtoList[count].SrvcFeeAmt != 0)
                    {
                        mvSrvcTransFeeDtoListN.Add(mvSrvcTransFeeDtoList[count]);
                    }

                }
                if (billingFeeDto != null)
                {
                    mvSrvcTransFeeDtoListN.Add(billingFeeDto);
                }
                if (menuDto != null)
                {
                    mvSrvcTransFeeDtoListN.Add(menuDto);
                }
                // The cash drawer user id and a null currency type are passed through, and the
                // invoice payment list lets the builder find the cart's cash drawer.
                fillCartViewUS(suppDtoList, mvSrvcTransFeeDtoListN, mvFinPayDtoListUpdte, cartDto, model.CashDrawerUserId, null, model, invPayDtoList);
            }
            return View("CashDrawerTransReportCartDetail", model);
        }








        #region Additional Methodss

        #region Fill

        // to fill cartview data
        private void fillCartView(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, string cashDrawerUserId, string currencyType, CashDrawerTransReportVM model)
        {
            // Copies the inputs into the view model in their given order; unlike fillCartViewUS it
            // neither sorts nor splits payments by currency and keeps amounts unformatted.
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();
            // Each supplement row becomes one cart detail line, each fee row one GL distribution
            // line and each payment method one payment line.
            model.cartDetails.AddRange(suppDtoList.Select(a => new CartDetails { InvoiceNo = a.InvoiceNbrInd, SessionNo = a.SessionNbr, TransactionDate = a.SuppEffDate, PaymentDate = a.PaymentD, TransactionDescription = a.SuppTypeInd }));
            model.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.Select(a => new GLCodeDistibution { InvoiceNo = a.InvoiceNbr, GLCodeDesc = a.SrvcTransGlCd, Description = a.SrvcTransFeeType, EVREVANAccountCode = a.EVREVANAccountCode, EVREVANAccountFund = a.EVREVANAccountFund, FeeType = a.SrvcTransFeeNm, FeeAmt = a.SrvcFeeAmt }));
            model.paymentDetails.AddRange(mvFinPayDtoList.Select(a => new PaymentDetails { PaymentType = a.PaymentType, PaymentNo = a.PayRefNbr, PaymentAmt = a.PayAmt }));
        }

        // Fill cart view for US flow 
        private void fillCartViewUS(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, string cashDrawerUserId, string currencyType, CashDrawerTransReportVM model, List<MvInvPayDto> mvInvPayDtoList)
        {
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);
            // The cash drawer is found through the financial payment of the first invoice payment;
            // with no invoice payments the id 0 is queried, and when no payment comes back the
            // drawer id, user and location are left as they were.
            MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                model.CashDrawerId = mvFinPayDto.CashDrId.ToString();
                // The drawer user and service location are read from the drawer record and its
                // location record, so both lookups must return a record for these lines to
                // complete.
                MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);
                model.CashDrawerUserId = mvCashDrDto.UserId;
                CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
                model.ServiseLoc = cdLocationDto.LocName;
            }
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.EVREVANCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();
            model.paymentDetailsCAD = new List<PaymentDetails>();
            // Cart detail lines are ordered by invoice number.
            model.cartDetails.AddRange(suppDtoList.OrderBy(a => a.InvoiceNbrInd).Select(a => new CartDetails { AccountNo = a.AccountNbr, InvoiceNo = a.InvoiceNbrInd, SessionNo = a.SessionNbr, TransactionDate = a.SuppEffDate, PaymentDate = a.PaymentD, TransactionDescription = a.SuppTypeInd }));
            // LINQ OrderBy is stable, so sorting by GL code first and then by invoice number
            // yields lines grouped by invoice with GL codes ascending inside each invoice; fee
            // amounts are rounded to two decimals.
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.SrvcTransGlCd).ToList();
            model.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.OrderBy(a => a.InvoiceNbr).Select(a => new GLCodeDistibution { InvoiceNo = a.InvoiceNbr, GLCodeDesc = a.SrvcTransGlCd, Description = a.SrvcTransFeeType, FeeType = a.SrvcTransFeeNm, EVREVANAccountCode = a.EVREVANAccountCode, EVREVANAccountFund = a.EVREVANAccountFund, FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00")) }));
            // Bifurcating payment Detail for USD and CAC(americal and canadian)
            decimal usdTotal = 0;
            decimal canadianTotal = 0;
            // First pass builds the USD table: rows whose type code starts with "UI" are added and
            // summed, and rows with a non-"UI" type code are skipped.
            foreach (MvFinPayMethodDto mvFinPayMethod in mvFinPayDtoList)
            {
                PaymentDetails newRow = new PaymentDetails();
                // A row with no type code and payment type "Total" receives the USD sum
                // accumulated so far, so it only covers "UI" rows that come before it in the list;
                // for USD rows of 30.00 and 20.00 ahead of it, it shows 50.00.
                if (mvFinPayMethod.PayType == null && (StringUtil.equalsIgnoreCase(mvFinPayMethod.PaymentType, "Total")))
                {
                    newRow.PaymentType = mvFinPayMethod.PaymentType;
                    newRow.PaymentNo = mvFinPayMethod.PayRefNbr;
                    newRow.PaymentAmt = StringUtil.ConvertToDecimal(usdTotal.ToString("0.00"));
                    model.paymentDetails.Add(newRow);
                }
                else if (mvFinPayMethod.PayType != null)
                {
                    // Only this prefix counts as USD; any other non-null type code adds nothing to
                    // this table or its total.
                    if (mvFinPayMethod.PayType.StartsWith("UI"))
                    {
                        usdTotal += mvFinPayMethod.PayAmt;
                        newRow.PaymentType = mvFinPayMethod.PaymentType;
                        newRow.PaymentNo = mvFinPayMethod.PayRefNbr;
                        newRow.PaymentAmt = StringUtil.ConvertToDecimal(mvFinPayMethod.PayAmt.ToString("0.00"));
                        model.paymentDetails.Add(newRow);
                    }
                }
            }
            // Second pass builds the CAD table the same way from "CI" type codes, so the same
            // "Total" row appears in both tables, each with its own running sum.
            foreach (MvFinPayMethodDto mvFinPayMethod in mvFinPayDtoList)
            {
                PaymentDetails newRow = new PaymentDetails();
                // As in the USD pass, the CAD total shown is only what was summed before this row
                // is reached, so the "Total" row needs to follow the "CI" rows.
                if (mvFinPayMethod.PayType == null && StringUtil.equalsIgnoreCase(mvFinPayMethod.PaymentType, "Total"))
                {
                    newRow.PaymentType = mvFinPayMethod.PaymentType;
                    newRow.PaymentNo = mvFinPayMethod.PayRefNbr;
                    newRow.PaymentAmt = StringUtil.ConvertToDecimal(canadianTotal.ToString("0.00"));
                    model.paymentDetailsCAD.Add(newRow);
                }
                else if (mvFinPayMethod.PayType != null)
                {
                    // Payment rows whose type code starts with neither "UI" nor "CI" appear in
                    // neither table.
                    if (mvFinPayMethod.PayType.StartsWith("CI"))
                    {
                        canadianTotal += mvFinPayMethod.PayAmt;
                        newRow.PaymentType = mvFinPayMethod.PaymentType;
                        newRow.PaymentNo = mvFinPayMethod.PayRefNbr;
                        newRow.PaymentAmt = StringUtil.ConvertToDecimal(mvFinPayMethod.PayAmt.ToString("0.00"));
                        model.paymentDetailsCAD.Add(newRow);
                    }
                }
            }
        }
        #endregion
        #endregion

    }
}
