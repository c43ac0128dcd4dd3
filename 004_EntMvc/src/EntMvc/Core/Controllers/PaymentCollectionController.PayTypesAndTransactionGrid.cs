/*
 * Builds the pay-type dropdown lists and grid rows for the payment collection page, checks a
 * pending web card payment, fills fleet email and fax details, and serves the transaction-details
 * table as JSON. addnewRowinGridForExternal passes a placeholder row to setAllPayTypes or
 * setAllPayTypesUs to get the allowed pay types for the currency, then adds one row for each
 * listed type not already in the model's CAD or USD grid. Both list builders read pay-type codes
 * from the code table and filter them by the first invoice's program area, user language, pre-paid
 * description and internal or external user. They then pass the list through RemoveEFTIfRequired
 * and assign that one list instance to every row. Both builders expect the webContext cart to hold
 * at least one invoice.
 */
using EntMvc.Core.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using System.Transactions;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using Serilog.Core;
using Constants = Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Routing;
using System.Security.Cryptography;
using Microsoft.Extensions.Configuration.Json;
using System.Data;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Rebuilds the CAD or USD payment grid so it holds one row per allowed pay type and keeps
        /// the rows it already had; paymentList, when given, prefills the row whose type matches
        /// its PayType.
        /// </summary>
        private void addnewRowinGridForExternal(PaymentCollectionModel payCollModel, string currencyType,List<PaymentVo> paymentVosExist = null, MvFinPayMethodDto paymentList = null)
        {
            List<PaymentVo> paymentVos = new List<PaymentVo>();
            // Starts from the rows already in the selected currency's grid, converted back to
            // PaymentVo, so existing entries and their values survive and win over new ones.
            paymentVos = currencyType == "CAD" ? payCollModel.paymentVosCAD.Select(a => a.ToPaymentVo()).ToList() : payCollModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
            List<PaymentVo> defaultPaymentVos = new List<PaymentVo>();
            // This single row is passed to the list builder only to read back the computed
            // AllPayTypes; its PayType is not read by either builder.
            PaymentVo defaultPaymentVo = new PaymentVo();
            defaultPaymentVo.PayType = "CICSH";
            defaultPaymentVos.Add(defaultPaymentVo);
            if (currencyType == "CAD")
                setAllPayTypes(defaultPaymentVos);
            else if (currencyType == "USD")
                setAllPayTypesUs(defaultPaymentVos);

            // For internal users this list keeps its leading blank option, which yields a
            // blank-type row below that the RemoveAll at the end discards.
            List<ListItemVo> allPayTypes = defaultPaymentVos[0].AllPayTypes;
            foreach (ListItemVo item in allPayTypes)
            {
                PaymentVo paymentVo = new PaymentVo();

                // When the saved payment method matches this type, the new row takes its reference
                // number and amount, gets DispaymentNo cleared and gets DeleteChk set.
                if ((paymentList != null) && (item.Value == paymentList.PayType))
                {
                    paymentVo.PaymentNo = paymentList.PayRefNbr;
                    paymentVo.PaymentAmount = paymentList.PayAmt.ToString();
                    paymentVo.DispaymentNo = false;
                    paymentVo.DeleteChk = true;
                }
                paymentVo.PayType = item.Value;
                paymentVo.DispayType = false;
                // CICRD and UICRD rows get DispaymentNo cleared even when no saved payment
                // matches.
                if (item.Value == "CICRD" || item.Value == "UICRD")
                {
                    paymentVo.DispaymentNo = false;
                }
                // Adds the row only when no existing row has the same PayType, so rerunning does
                // not duplicate types; for example, an existing CICRD row with amount 50 stays as
                // it is and the new empty CICRD row is dropped.
                if (paymentVos.Where(a => a.PayType == paymentVo.PayType).Count() == 0)
                {
                    paymentVos.Add(paymentVo);
                }
            }
            if (currencyType == "CAD")
            {
                // Runs the builder again over the merged rows so old and new rows all point at the
                // same freshly computed list before being written back as view models.
                setAllPayTypes(paymentVos);
                payCollModel.paymentVosCAD = paymentVos.ToVMs();
                // Discards rows with an empty or null PayType, such as the one built from the
                // blank option.
                payCollModel.paymentVosCAD.RemoveAll(a => a.PayType == "" || a.PayType == null);
            }
            else if (currencyType == "USD")
            {
                setAllPayTypesUs(paymentVos);
                payCollModel.paymentVos = paymentVos.ToVMs();
                payCollModel.paymentVos.RemoveAll(a => a.PayType == "" || a.PayType == null);
            }
        }
        /// <summary>
        /// Computes the CAD pay-type dropdown and assigns it to every row in paymentVos, querying
        /// the code table and the cart's invoices on each call. Filters apply in order: currency,
        /// program area, language, pre-paid removal, external whitelist, then EFT removal.
        /// </summary>
        private void setAllPayTypes(List<PaymentVo> paymentVos)
        {
            #region "Getting All PayTypes using GlobalData"

            List<ListItemVo> allPayTypes = new List<ListItemVo>();
            // Only internal users keep this blank option, because the external whitelists below
            // contain no empty value.
            allPayTypes.Add(new ListItemVo("", ""));

            List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());

            // Equals is case-sensitive, so only codes whose CurrencyType is exactly CAD are
            // considered.
            List<CdPayTypeDto> cdPayTypeDtos1 = cdPayTypeDtos.Where(a => a.CurrencyType.Equals("CAD")).ToList();

            List<EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
            // Program area is the first space-separated token of the first invoice's ProgramArea;
            // for example, "IRP ABC" gives "IRP". First() throws when the cart has no invoices.
            string programArea = entInvoiceDtos.First().ProgramArea.Split(' ')[0];
            foreach (var item in cdPayTypeDtos1)
            {
                // O/O invoices skip codes whose description mentions IRP, and IRP invoices skip
                // codes mentioning OO. Any other program area adds no codes and leaves only the
                // blank option. Contains is case-sensitive here.
                if (!item.PayTypeDesc.Contains("IRP") && (programArea == "O/O"))
                {
                    // English shows PayTypeDesc and French shows PayTypeDescF; with any other
                    // preference the code is not added. The language comes from
                    // Constants.UtilSettings.SessionContext, not webContext.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDesc, item.PayType));
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDescF, item.PayType));
                    }
                }
                else if (!item.PayTypeDesc.Contains("OO") && (programArea == "IRP"))
                {
                     if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.ENGLISH))
                     {
                         allPayTypes.Add(new ListItemVo(item.PayTypeDesc, item.PayType));
                     }
                     else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.FRENCH))
                     {
                         allPayTypes.Add(new ListItemVo(item.PayTypeDescF, item.PayType));
                     }
                }
            }
            // For external users whose first invoice description contains PRE-PAID in any case,
            // CIISC is removed here; the whitelist after it only narrows the list, so CIISC stays
            // out.
            if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal))
            {
                allPayTypes.RemoveAll(a => a.Value == "CIISC");
            }
            if (!webContext.IsInternal)
            {
                if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal))
                {
                    // External users are limited to a fixed whitelist compared case-insensitively,
                    // which keeps the code-table order; the pre-paid whitelist omits CIIPR, CIOPR
                    // and CIOSC.
                    allPayTypes = allPayTypes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "CICRD", "UICRD", "CIISC", "UIIPR", "UIISC", "UIOPR", "UIOSC", "CIEFT", "UIEFT")).ToList();
                }
                else
                {
                    allPayTypes = allPayTypes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "CICRD", "UICRD", "CIIPR", "CIOPR", "CIOSC", "CIISC", "UIIPR", "UIISC", "UIOPR", "UIOSC", "CIEFT", "UIEFT")).ToList();
                }
            }
            // Applied last so the EFT setting also covers internal users, who skip the whitelist.
            allPayTypes = RemoveEFTIfRequired(allPayTypes, webContext.ToSessionContext());
            for (int i = 0; i < paymentVos.Count; i++)
            {
                // Every row receives the same list reference, so a change made through one row's
                // AllPayTypes is seen by all.
                paymentVos[i].AllPayTypes = allPayTypes;
                // For external pre-paid carts, DeleteChk is set on every row when the list's first
                // option contains CICRD; the blank option is gone by then, so the first option is
                // the first remaining code.
                if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal) && StringUtil.containsIgnoreCase(paymentVos[i].AllPayTypes.FirstOrDefault().Value, "CICRD"))
                { paymentVos[i].DeleteChk = true; }
            }
            #endregion
        }

        /// <summary>
        /// USD counterpart of setAllPayTypes with the same stages. It keeps only USD codes and
        /// removes UIISC rather than CIISC for external pre-paid carts. Its pre-paid whitelist has
        /// CIIPR instead of UIIPR, and it tests the first option for UICRD when setting DeleteChk.
        /// </summary>
        private void setAllPayTypesUs(List<PaymentVo> paymentVos)
        {
            #region "Getting All PayTypes using GlobalData"

            List<ListItemVo> allPayTypes = new List<ListItemVo>();
            allPayTypes.Add(new ListItemVo("", ""));

            List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());

            // Only codes whose CurrencyType is exactly USD, compared case-sensitively, are
            // considered.
            List<CdPayTypeDto> cdPayTypeDtos1 = cdPayTypeDtos.Where(a => a.CurrencyType.Equals("USD")).ToList();

            List<EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
            // Same first-token rule as the CAD builder, and it also needs at least one invoice in
            // the cart.
            string programArea = entInvoiceDtos.First().ProgramArea.Split(' ')[0];
            foreach (var item in cdPayTypeDtos1)
            {
                if (!item.PayTypeDesc.Contains("IRP") && (programArea == "O/O"))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDesc, item.PayType));
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDescF, item.PayType));
                    }
                }
                else if (!item.PayTypeDesc.Contains("OO") && (programArea == "IRP"))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDesc, item.PayType));
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.SessionContext.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        allPayTypes.Add(new ListItemVo(item.PayTypeDescF, item.PayType));
                    }
                }
            }



            if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal))
            {
                // UIISC is removed before the whitelist, so it stays out of pre-paid external
                // lists.
                allPayTypes.RemoveAll(a => a.Value == "UIISC");
            }
            if (!webContext.IsInternal)
            {
                if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal))
                {
                    // Unlike the CAD pre-paid whitelist, this one has CIIPR and lacks UIIPR.
                    allPayTypes = allPayTypes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "CICRD", "UICRD", "CIISC", "CIIPR", "UIISC", "UIOPR", "UIOSC", "CIEFT", "UIEFT")).ToList();
                }
                else
                {
                    allPayTypes = allPayTypes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Value, "CICRD", "UICRD", "CIIPR", "CIOPR", "CIOSC", "CIISC", "UIIPR", "UIISC", "UIOPR", "UIOSC", "CIEFT", "UIEFT")).ToList();
                }
            }
            allPayTypes = RemoveEFTIfRequired(allPayTypes, webContext.ToSessionContext());
            for (int i = 0; i < paymentVos.Count; i++)
            {
                paymentVos[i].AllPayTypes = allPayTypes;
                // DeleteChk is set on all rows when the first remaining option contains UICRD for
                // an external pre-paid cart.
                if (StringUtil.containsIgnoreCase(entInvoiceDtos.FirstOrDefault().Description, "PRE-PAID") && (!webContext.IsInternal) && StringUtil.containsIgnoreCase(paymentVos[i].AllPayTypes.FirstOrDefault().Value, "UICRD"))
                {
                    paymentVos[i].DeleteChk = true;
                }
            }
            #endregion
        }
        private List<ListItemVo> RemoveEFTIfRequired(List<ListItemVo> allPayTypes, SessionContext context)
        {
            string eftTypes = Constants.UtilSettings.RemoveEFTPayType;
            String[] eftTypesList = eftTypes.Split(',');
            if (eftTypesList.Length > 0)
            {
                if ((eftTypesList.Any(a => StringUtil.equalsIgnoreCase("W", a)) && !context.IsInternal) || 
                    (eftTypesList.Any(a => StringUtil.equalsIgnoreCase("I", a)) && context.IsInternal))
                {
                    allPayTypes = allPayTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, "CIEFT", "UIEFT")).ToList();
                }
            }
            return allPayTypes;
        }

        /// <summary>
        /// Checks whether a card payment started on the web for payRefNo has completed. Nothing
        /// happens when payRefNo is zero or less, when no web payment record exists, or when the
        /// newest record already has an Auth or a status other than W. Results come back through
        /// IsCreditcardPaymentdone, WebPayErrors and ModelState. The webContext parameter hides the
        /// controller field of the same name.
        /// </summary>
        private void checkIfCreditCardPaymentHasBeenDoneOnMISide(WebSessionContext webContext, PaymentCollectionModel payCollModel, int payRefNo, List<PaymentVo> VoList, bool isFromPaymentCollectionPageLoad, ref bool IsCreditcardPaymentdone, ref AppErrors WebPayErrors)
        {
            logger.info("Entering into PaymentCollectionController.checkIfCreditCardPaymentHasBeenDoneOnMISide()");
            AppErrors WebPaymentErrors = new AppErrors();

            try
            {
                if (payRefNo > 0)
                {
                    logger.info("checkIfCreditCardPaymentHasBeenDoneOnMISide() -> PayRefId = " + payRefNo);

                    List<MvWebPayDto> mvWebPayDto = _paymentQueryService.getWebPaymentByPayRefNbr(payRefNo);
                    if (mvWebPayDto.Count > 0)
                    {
                        // Takes the record with the highest PayRefId; OrderByDescending is stable,
                        // so ties keep the order the service returned.
                        MvWebPayDto mvWebPayDto1 = mvWebPayDto.OrderByDescending(a => a.PayRefId).First();
                        logger.info("MvWebPay -> UID = " + mvWebPayDto1.WebPayUid + ", status = " + mvWebPayDto1.PayStatInd + ", Auth = " + mvWebPayDto1.Auth);
                        if (mvWebPayDto1 != null && StringUtil.isBlank(mvWebPayDto1.Auth) && StringUtil.equalsIgnoreCase(mvWebPayDto1.PayStatInd, "W"))
                        {
                            // A blank token is normalized to an empty string before the status
                            // call.
                            String tx2token = mvWebPayDto1.Token;
                            if (StringUtil.isBlank(tx2token))
                            {
                                tx2token = "";
                            }


                            try
                            {
                                // The command service reports through the local WebPaymentErrors,
                                // the caller's WebPayErrors and the IsCreditcardPaymentdone ref
                                // flag.
                                _webPaymentCommandService.checkStatusForWebPayment(tx2token, WebPaymentErrors, WebPayErrors, webContext.ToSessionContext(), ref IsCreditcardPaymentdone);
                                // Local errors reach ModelState only when the call is not from
                                // page load, so the first page render shows none of them.
                                // WebPayErrors are copied only once the payment is reported done.
                                if (!isFromPaymentCollectionPageLoad && StringUtil.isNotBlank(Constants.AppUtil.extractString(WebPaymentErrors)))
                                    _CoreUtil.setModelErrors(WebPaymentErrors, ModelState);
                                if (IsCreditcardPaymentdone && Constants.AppUtil.extractErrors(WebPayErrors) != null)
                                    _CoreUtil.setModelErrors(WebPayErrors, ModelState);
                            }
                            catch (Exception ex)
                            {
                                logger.fatal("Exception in PaymentCollectionController.checkIfCreditCardPaymentHasBeenDoneOnMISide():" + ex.Message, ex);
                                // Logged here and rethrown, so the outer catch wraps it again.
                                throw;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The wrapping Exception carries the original's full ToString text, including its
                // stack trace, in its message; the original is not attached as InnerException.
                throw new Exception("Entering into PaymentCollectionController.checkIfCreditCardPaymentHasBeenDoneOnMISide(). Exception: " + ex.ToString());
            }
            logger.info("Exiting from PaymentCollectionController.checkIfCreditCardPaymentHasBeenDoneOnMISide()");
        }


        /// <summary>
        /// Sets payCollModel.emailId and fleetFaxNo. With exactly one invoice, hdfProgramArea picks
        /// the source: the IRP fleet from a supplement, the IFTA fleet from a tax return or
        /// supplement, or the FTAX location from a tax return. Any other area, or more than one
        /// invoice, uses the payer's client record.
        /// </summary>
        private void setFleetEmailAndFaxNo(PaymentCollectionModel payCollModel, List<SupplementDto> supDto)
        {
            try
            {
                if (payCollModel.invoiceVOs.Count == 1)
                {
                    if (StringUtil.equalsIgnoreCase(payCollModel.hdfProgramArea, AppResources.hdrIrpApplication))
                    {
                        // Supplements supplied by the caller are reused; only a null or empty list
                        // triggers a query by the single invoice id.
                        if (supDto == null || supDto.Count == 0)
                        {
                            List<int> invoiceIds = new List<int>();
                            invoiceIds.Add(StringUtil.ConvertToInt(payCollModel.invoiceVOs[0].InvId));
                            supDto = _irpQueryService.getSupplementByInvoiceNbrs(invoiceIds);
                        }
                        if (supDto.Count > 0)
                        {
                            // The first supplement's account, fleet number and expiry year and
                            // month together identify the fleet to read.
                            int fleetAccountNbr = StringUtil.ConvertToInt(supDto[0].AccountNbr);
                            short fleetNbr = StringUtil.ConvertToShort(supDto[0].FltNbr);
                            short fleetExpiryCentury = StringUtil.ConvertToShort(supDto[0].FltExpCcYy);
                            short fleetExpiryMonth = StringUtil.ConvertToShort(supDto[0].FltExpMm);
                            FleetDto fltDto = _irpQueryService.getFleet(fleetAccountNbr, fleetNbr, fleetExpiryCentury, fleetExpiryMonth);
                            payCollModel.emailId = fltDto.EMailID;
                            payCollModel.fleetFaxNo = fltDto.FaxNo;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(payCollModel.hdfProgramArea, AppResources.hdrIftaApplication))
                    {
                        IfTaxReturnDto[] ifTaxReturnDtos = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { Convert.ToInt32(payCollModel.invoiceVOs[0].InvId) });
                        IfFleetSupplementDto[] ifFleetSupplementDtos = null;
                        // Supplements are queried only when no tax return exists, so a tax return
                        // takes precedence.
                        if (ifTaxReturnDtos == null || ifTaxReturnDtos.Length == 0)
                        {
                            ifFleetSupplementDtos = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { Convert.ToInt32(payCollModel.invoiceVOs[0].InvId) });
                        }
                        if (ifTaxReturnDtos != null && ifTaxReturnDtos.Length != 0)
                        {
                            int fleetAccountNbr = StringUtil.ConvertToInt(ifTaxReturnDtos[0].Can);
                            short fleetNbr = ifTaxReturnDtos[0].FleetNo;
                            // The tax return's ReturnYear is passed as the third fleet key.
                            short fleetExpiryCentury = Convert.ToInt16(ifTaxReturnDtos[0].ReturnYear);
                            IfFleetDto fltDto = _iIFTAQueryServices.getFleet(fleetAccountNbr, fleetNbr, fleetExpiryCentury);
                            payCollModel.emailId = fltDto.InternetAddr;
                            payCollModel.fleetFaxNo = fltDto.FlFax;

                        }
                        else if (ifFleetSupplementDtos != null && ifFleetSupplementDtos.Length != 0)
                        {
                            int fleetAccountNbr = StringUtil.ConvertToInt(ifFleetSupplementDtos[0].Can);
                            short fleetNbr = Convert.ToInt16(ifFleetSupplementDtos[0].FlNbr);
                            short fleetExpiryCentury = Convert.ToInt16(ifFleetSupplementDtos[0].FlExpCcyy);
                            IfFleetDto fltDto = _iIFTAQueryServices.getFleet(fleetAccountNbr, fleetNbr, fleetExpiryCentury);
                            payCollModel.emailId = fltDto.InternetAddr;
                            payCollModel.fleetFaxNo = fltDto.FlFax;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(payCollModel.hdfProgramArea, AppResources.lblDefaultTitleFuelTax))  //FTAX
                    {
                        // Only a tax return is tried for FTAX; without one, emailId and fleetFaxNo
                        // keep their previous values.
                        FtTaxReturnDto[] ifTaxReturnDtos = _iFTAXQueryService.GetTaxReturnDtosForInvoiceNbrs(new int[] { Convert.ToInt32(payCollModel.invoiceVOs[0].InvId) });
                        if (ifTaxReturnDtos != null && ifTaxReturnDtos.Length != 0)
                        {
                            int fleetAccountNbr = StringUtil.ConvertToInt(ifTaxReturnDtos[0].Can);
                            short fleetNbr = ifTaxReturnDtos[0].LocNo;
                            FtLocationDto fltDto = _iFTAXQueryService.getLocation(fleetAccountNbr, fleetNbr);
                            payCollModel.emailId = fltDto.InternetAddr;
                            payCollModel.fleetFaxNo = fltDto.LocFax;
                        }

                    }
                    else
                    {
                        // Needs payerCustAccountNo to have a value, since .Value on an empty
                        // nullable throws.
                        EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(payCollModel.payerCustAccountNo.Value);
                        payCollModel.emailId = entClientDto.bussClient.emailId;
                        payCollModel.fleetFaxNo = entClientDto.bussClient.busFax;
                    }
                }
                else
                {
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(payCollModel.payerCustAccountNo.Value);
                    payCollModel.emailId = entClientDto.bussClient.emailId;
                    payCollModel.fleetFaxNo = entClientDto.bussClient.busFax;
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception with the original's text in its
                // message.
                throw new Exception("Exception in PaymentCollectionController.setFleetEmailAndFaxNo(). Exception: " + ex);
            }
        }

        // This method creates json object for Transaction details table
        public ActionResult bindGVTransactionDetail(JQueryDataTableParamModel param)
        {
            try
            {
                // iTotalRecords is the full invoice count, because no paging or filtering of param
                // is applied.
                int cartId, payRefNbr, iTotalRecords = 0;
                cartId = webContext.CartId;
                List<MvFinPayMethodDto> payDtos = new List<MvFinPayMethodDto>();

                // With a cart, the payment methods for its reference number are loaded; with cart
                // id 0, the reference lookup still runs and one empty MvFinPayMethodDto is added.
                if (cartId != 0)
                {
                    payRefNbr = _paymentQueryService.getPayRefIdGivenCartId(cartId);
                    payDtos = _paymentQueryService.getPaymentListByFinTransId(payRefNbr);
                }
                else
                {
                    payRefNbr = _paymentQueryService.getPayRefIdGivenCartId(cartId);
                    payDtos.Add(new MvFinPayMethodDto());
                }

                List<CdPayTypeDto> cdPayTypeDtos = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());
                List<string> allPayTypes = new List<string>();

                // Collects every pay-type code from the code table, with no currency filter, for
                // the payment map query.
                for (int i = 0; i < cdPayTypeDtos.Count; i++)
                {
                    allPayTypes.Add(cdPayTypeDtos[i].PayType);

                }

                CelticMap celticMap = _paymentQueryService.getPaymentMapGivenCartId(cartId, payRefNbr, allPayTypes, webContext.IrpFunction, webContext.ToSessionContext());
                // The map's INVOICEVOS entry must be a List<InvoiceReportVO>; the cast throws
                // otherwise.
                List<InvoiceReportVO> invoiceVOs = (List<InvoiceReportVO>)celticMap.get("INVOICEVOS");
                invoiceVOs = invoiceVOs.OrderBy(a => a.InvId).ToList();
                iTotalRecords = invoiceVOs.Count;
                // Each row is a string array in column order: invoice id, formatted payment date,
                // trimmed customer name, trimmed program area and SrvcFeeAmtUs.
                var v = invoiceVOs.Select(t => new string[] { t.InvId.ToString(), 
                        StringUtil.DateToString(StringUtil.ConvertToDateTime(t.PayDt)),
                t.CustomerName.Trim(),
                t.PgmArea.Trim(),
                t.SrvcFeeAmtUs.ToString() });

                // Uses the legacy DataTables server-side field names; sEcho is echoed back so the
                // client can match the response to its request.
                var obj = Json(new { sEcho = param.sEcho, iTotalRecords = iTotalRecords, iTotalDisplayrecords = iTotalRecords, aaData = v });
                return obj;
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the original kept as InnerException.
                throw new Exception("Exception in PaymentCollection.setFormVariables():" + ex.Message, ex);
            }
        }
    }
}
