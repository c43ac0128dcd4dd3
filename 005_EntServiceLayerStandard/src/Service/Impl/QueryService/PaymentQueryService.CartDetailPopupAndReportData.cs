/*
 * Builds the data for a cart detail popup in a cash drawer transaction report, plus two
 * pass-through report queries. fillCartDetailPopup loads the cart and walks its invoice payments.
 * For each eligible invoice it rewrites the description by program area, fills or creates a
 * SupplementDto, and gathers service fees and payment methods. fillCartViewUS then copies these
 * lists into the result object as cart rows, GL code distribution and payment details. A private
 * helper joins EVREVAN GL distribution rows with currently effective GL codes. The classes after
 * PaymentQueryService hold at most a static logger.
 */
using System;
namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
	using EntServiceLayer.Standard.Service.IQuery;
	using Unity;
	using Utility.Standard.Dto.Audit;
	using Utility.Standard.Dto.Enterprise;
	using Utility.Standard.Util;
	using Utility.Standard.Vo.Enterprise;
	using System.Data;
	using NPOI.SS.Formula;
	using NPOI.SS.Formula.Functions;
	using CommonConstants = Utility.Standard.Util.Constants;
	using System.Collections;
	using Utility.Standard.Dto.IRP;
	using System.Collections.Generic;
	
	using System.Linq;

    using Utility.Standard.Resources;
    using EntDataLayer.Standard.Dao;
public partial class PaymentQueryService : IPaymentQueryService
{
        #region Business Functions
        #region fillCartDetailPopup - Method to Cart detail popup For Payment - Design Job - 1802
        /// <summary>
        /// Method to Cart detail popup Payment - Design Job - 1802
        /// </summary>
        /// <param name="cartId">int</param>
        /// <param name="paymentType">string</param>
        /// <param name="userLanguagePref">string</param>
        /// <returns>CashDrawerTransReportCartDetailVO</returns>
        public CashDrawerTransReportCartDetailVO fillCartDetailPopup(int cartId, String paymentType, String userLanguagePref)
        {
            // If the cart lookup returns null, this object is returned as created, with none of
            // its fields filled.
            CashDrawerTransReportCartDetailVO cashDrawerTransReportCartDetailVO = new CashDrawerTransReportCartDetailVO();
            MvCartDto mvCartDto = _CartQueryService.getMvCartDto(cartId);
            if (mvCartDto != null)
            {
                // Each invoice payment of the cart adds at most one SupplementDto to suppDtoList,
                // so the popup shows one cart row per eligible invoice.
                List<MvInvPayDto> mvInvPayDtoList = _MvInvPayDao.getInvPayDtosGivenCartId(mvCartDto.CartId, true);
                List<SupplementDto> suppDtoList = new List<SupplementDto>();
                List<MvFinPayMethodDto> mvFinPayDtoList = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto feeTransDto = null;
                MvSrvcTransFeeDto feeTransDtoComment = null;
                // Resource text used to recognise permit invoices: descriptions containing it are
                // handled as permits below.
                String defaultPermitDesc = AppResources.lblDefaultTitlePermit;
                foreach (MvInvPayDto mvInvPayDto in mvInvPayDtoList)
                {
                    // An invoice that is not found, or whose program area is not in this list, is
                    // skipped entirely: it adds no supplement, fees or payment methods.
                    EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(mvInvPayDto.InvId, String.Empty);
                    if (entInvoiceDto != null && StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "IRP", "TTL", "IFTA", "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O"))
                    {
                        String progarea = string.Empty;
                        SupplementDto supplementDto = null;
                        // Only IRP invoices get a program area text and a ready SupplementDto
                        // here; for every other area supplementDto stays null, so the branch
                        // further down builds a new one.
                        if (StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea, "IRP"))
                        {
                            progarea =_irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                            supplementDto =_irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);
                        }
                        if (StringUtil.isNotBlank(progarea))
                        {
                            // progarea holds two parts separated by '#': preference "F" takes the
                            // second part and any other value takes the first. A value without '#'
                            // makes strArr[1] throw when the preference is "F".
                            String[] strArr = progarea.Split('#');
                            progarea = userLanguagePref.Equals("F") ? strArr[1] : strArr[0];
                            entInvoiceDto.Description = progarea.ToUpper();
                        }
                        else if (StringUtil.contains(entInvoiceDto.Description, CommonConstants.PayTypedESC.BOND) || StringUtil.contains(entInvoiceDto.Description, CommonConstants.PayTypedESC.ESCROW)
                            || StringUtil.containsIgnoreCase(entInvoiceDto.Description, CommonConstants.PayTypedESC.PRE_PAY)
                            || StringUtil.equalsIgnoreCaseOr(entInvoiceDto.Description, CommonConstants.PayTypedESC.PRE_PAY)
                            || StringUtil.containsIgnoreCase(entInvoiceDto.Description, CommonConstants.PayTypedESC.MISCELLSNEOUDFEE))
                        {
                            // Bond, escrow, prepay and miscellaneous-fee descriptions keep their
                            // current text and skip the permit lookup below.
                            entInvoiceDto.Description = entInvoiceDto.Description;
                        }
                        else if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, defaultPermitDesc))
                        {
                            // Permit descriptions are replaced with an action text. For example,
                            // SupTypeInd "RPMT" gives "RENEW PERMIT". A missing permit record or
                            // an unknown code leaves progarea empty, so Description becomes an
                            // empty string. Later checks on Description in the new-supplement
                            // branch see this replaced text.
                            PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);
                            if (permitSuppDto != null)
                            {
                                switch (permitSuppDto.SupTypeInd)
                                {
                                    case "NPMT":
                                        progarea = "NEW PERMIT";
                                        break;
                                    case "UPMT":
                                        progarea = "UPDATE PERMIT";
                                        break;
                                    case "RPMT":
                                        progarea = "RENEW PERMIT";
                                        break;
                                    case "DPMT":
                                        progarea = "DELETE PERMIT";
                                        break;
                                    default:
                                        progarea = String.Empty;
                                        break;
                                }
                            }
                            entInvoiceDto.Description = progarea;
                        }
                        // These are the invoice's service fees. The first one's SrvcTransId is
                        // copied onto the supplement and the payment, and 0 is used when there are
                        // none.
                        List<MvSrvcTransFeeDto> srvcTransFees = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(mvInvPayDto.InvId);
                        // The list is reassigned on every eligible invoice rather than appended
                        // to, so after the loop it holds only the last such invoice's payment
                        // methods. FinTransId.Value throws when FinTransId has no value.
                        mvFinPayDtoList = _mvFinPayMethodDao.getMvFinPayMethodDtos(mvInvPayDto.FinTransId.Value);
                        if (supplementDto != null)
                        {
                            supplementDto.SrvcTransId = (srvcTransFees.Count > 0) ? srvcTransFees[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = (srvcTransFees.Count > 0) ? srvcTransFees[0].SrvcTransId : 0;
                            // For IRP the transaction text is the language-selected program area
                            // in upper case.
                            supplementDto.SuppTypeInd = progarea.ToUpper();
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFees);
                            suppDtoList.Add(supplementDto);
                            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByInvoiceId(mvInvPayDto.InvId);
                            // Escrow consumed is the previous credit minus the current credit of
                            // the first escrow record. For example, 150.00 - 100.00 gives 50.00,
                            // while 100.00 - 150.00, or no records at all, gives 0.00.
                            if (mvCustCrEscrowDtoList.Count > 0 && (mvCustCrEscrowDtoList[0].CrAmtPrev - mvCustCrEscrowDtoList[0].CrAmtCur) >= 0.00M)
                            {
                                supplementDto.EscrowConcumed = mvCustCrEscrowDtoList[0].CrAmtPrev - mvCustCrEscrowDtoList[0].CrAmtCur;
                            }
                            else
                            {
                                supplementDto.EscrowConcumed = 0.00M;
                            }
                        }
                        else
                        {
                            supplementDto = new SupplementDto();
                            supplementDto.SrvcTransId = (srvcTransFees.Count > 0) ? srvcTransFees[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = (srvcTransFees.Count > 0) ? srvcTransFees[0].SrvcTransId : 0;
                            PermitSuppDto permitSupportDto = null;
                            // The permit lookup runs only when the enterprise permit flag is set.
                            // Otherwise both dates start at DateTime.MinValue, and the branches
                            // below may overwrite them.
                            if (CommonConstants.IsEnterprisePermitPresent)
                            {
                                permitSupportDto = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);
                            }
                            if (permitSupportDto != null)
                            {
                                supplementDto.SuppEffDate = permitSupportDto.SupEffDt;
                                supplementDto.PaymentD = permitSupportDto.PaymentDt;
                            }
                            else
                            {
                                supplementDto.SuppEffDate = DateTime.MinValue;
                                supplementDto.PaymentD = DateTime.MinValue;
                            }
                            supplementDto.AccountNbr = entInvoiceDto.AccountNo;
                            supplementDto.InvoiceNbrInd = entInvoiceDto.InvoiceNo;
                            supplementDto.SessionNbr = entInvoiceDto.SessionNbr;
                            string transDesc = entInvoiceDto.Description;
                            // The first ';'-separated segment of the description is the
                            // program-area token compared in the checks below.
                            string[] strValues = entInvoiceDto.Description.Split(';');
                            string ProgArea = strValues[0];
                            supplementDto.SuppTypeInd = "";
                            if (StringUtil.equalsIgnoreCase(ProgArea, "TITLE"))
                            {
                                // For TITLE the last ';' segment is split on ':', and its second
                                // part is looked up in the TTLFUNCTION code table. The segment
                                // must therefore contain a ':' or strVal[1] throws.
                                string[] strVal = entInvoiceDto.Description.Split(';')[entInvoiceDto.Description.Split(';').Count() - 1].Split(':');
                                string desc = strVal[1];
                                string transType = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", desc, userLanguagePref);
                                transDesc = transType;
                            }
                            // For these descriptions the description itself becomes the
                            // transaction text, and the effective date comes from the invoice's
                            // last-update timestamp.
                            if (StringUtil.contains(entInvoiceDto.Description, CommonConstants.PayTypedESC.ESCROW) || StringUtil.contains(entInvoiceDto.Description, CommonConstants.PayTypedESC.BOND) ||
                                StringUtil.containsIgnoreCase(entInvoiceDto.Description, CommonConstants.PayTypedESC.PRE_PAY) || StringUtil.containsIgnoreCase(entInvoiceDto.Description, defaultPermitDesc) || StringUtil.containsIgnoreCase(entInvoiceDto.Description, CommonConstants.PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                supplementDto.SuppTypeInd = entInvoiceDto.Description.ToUpper();
                                supplementDto.SuppEffDate = StringUtil.ConvertToDateTime(entInvoiceDto.LastUpdTs);// UAT Defect# 1876
                                // The payment date is taken from the financial payment of the
                                // cart's first invoice payment, not of the payment being
                                // processed. An empty list or a FinTransId without a value gives
                                // 0.
                                MvFinPayDto mvFinPayDto = _finPayDao.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
                                supplementDto.PaymentD = (mvFinPayDto != null) ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            //added for defect#8414
                            if (StringUtil.equalsIgnoreCase(ProgArea, "IFTA"))
                            {
                                // The IFTA service supplies the transaction text. The invoice's
                                // own fees are removed from srvcTransFees, so the AddRange further
                                // down adds only the other rows, and this invoice's fees are
                                // rebuilt from the cart service fee rows.
                                supplementDto.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo).ToUpper();
                                supplementDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                                srvcTransFees.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                // All service fees of the cart are fetched and then filtered in
                                // memory to this invoice number.
                                List<MvCartSrvcFeeDto> cartServdtoList = _iMvCartSrvcFeeDao.getMvCartSrvcFeesBycartIds(new int[] { cartId }).Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();

                                // Each cart fee row is copied into a new MvSrvcTransFeeDto. Only
                                // the invoice, name, GL code and amount are set, so SrvcTransId
                                // stays at its default.
                                foreach (MvCartSrvcFeeDto dto in cartServdtoList)
                                {
                                    MvSrvcTransFeeDto srvTransDto = new MvSrvcTransFeeDto();
                                    srvTransDto.InvoiceNbr = dto.InvId;
                                    srvTransDto.SrvcTransFeeNm = dto.SrvcTransFeeNm;
                                    srvTransDto.SrvcTransGlCd = dto.SrvcTransGlCd;
                                    srvTransDto.SrvcFeeAmt = dto.FeeM;
                                    mvSrvcTransFeeDtoList.Add(srvTransDto);
                                }

                            }
                            else if (StringUtil.equalsIgnoreCase(ProgArea, "FTAX"))
                            {
                                // FTAX follows the same steps as IFTA, except that the service's
                                // text is not converted to upper case.
                                supplementDto.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                                supplementDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                                srvcTransFees.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> cartServdtoList = _iMvCartSrvcFeeDao.getMvCartSrvcFeesBycartIds(new int[] { cartId }).Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();

                                foreach (MvCartSrvcFeeDto dto in cartServdtoList)
                                {
                                    MvSrvcTransFeeDto srvTransDto = new MvSrvcTransFeeDto();
                                    srvTransDto.InvoiceNbr = dto.InvId;
                                    srvTransDto.SrvcTransFeeNm = dto.SrvcTransFeeNm;
                                    srvTransDto.SrvcTransGlCd = dto.SrvcTransGlCd;
                                    srvTransDto.SrvcFeeAmt = dto.FeeM;
                                    mvSrvcTransFeeDtoList.Add(srvTransDto);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(ProgArea, "PRMT", "O/O"))
                            {
                                // PRMT and O/O invoices take their text from the O/O post-payment
                                // service; the payment date keeps whatever was set from the permit
                                // record.
                                supplementDto.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                supplementDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                            }
                            //Issue 395
                        else if (StringUtil.equalsIgnoreCase(ProgArea, AppResources.hdrInstallmentPayment))
                        {
                            // Installment payments are recognised by the program-area token
                            // matching the resource header text. The payment date is found the
                            // same way as for escrow, from the cart's first invoice payment.
                            supplementDto.SuppTypeInd = entInvoiceDto.Description.ToUpper();
                            supplementDto.SuppEffDate = entInvoiceDto.InvoiceDt;
                            MvFinPayDto mvFinPayDto = _finPayDao.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
                            supplementDto.PaymentD = (mvFinPayDto != null) ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                        }
                            // Fees left in srvcTransFees and the new supplement are added only in
                            // this non-IRP branch; the IRP branch adds its own above.
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFees);
                            suppDtoList.Add(supplementDto);
                        }
                        // Each payment-type code of the current list is replaced by its code table
                        // description. The code table call must return a record, because its
                        // result is dereferenced directly.
                        foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayDtoList)
                        {
                            mvFinPayMethodDto.PaymentType = _CodeTableQueryService.getCdPayTypeDto(mvFinPayMethodDto.PayType).PayTypeDesc;
                        }
                        // This runs over the accumulated fee list on every iteration, so fees from
                        // earlier invoices are looked up again. Fees named CCRD or CGVW are left
                        // without a fee type by this loop.
                        foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(mvSrvcTransFeeDto.SrvcTransFeeNm, "CCRD", "CGVW"))
                            {
                                mvSrvcTransFeeDto.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(mvSrvcTransFeeDto.SrvcTransFeeNm).CdDesc;
                            }
                        }
                    }
                }
                List<MvFinPayMethodDto> ciList = new List<MvFinPayMethodDto>();
                // Payment methods whose type starts with "CI" are totalled. For example, 12.50 and
                // 7.25 give a "Total" row of 19.75 appended to ciList. A null PayType makes
                // StartsWith throw.
                ciList = mvFinPayDtoList.Where(a => a.PayType.StartsWith("CI")).ToList();
                MvFinPayMethodDto CIposTotal = new MvFinPayMethodDto();
                decimal totalposciPayAmt = 0.0M;
                for (int t = 0; t < ciList.Count; t++)
                {
                    totalposciPayAmt += ciList[t].PayAmt;
                }
                CIposTotal.PayAmt = StringUtil.ConvertToDecimal(totalposciPayAmt.ToString("0.00"));
                CIposTotal.PaymentType = "Total";
                ciList.Add(CIposTotal);
                MvFinPayMethodDto mvFinPayMethodDto1 = new MvFinPayMethodDto();
                // The payment details come from getInvPayMethodList, fed with the payment methods
                // left over from the last eligible invoice and the cart id.
                List<MvFinPayMethodDto> invpayActivityList = getInvPayMethodList(mvFinPayDtoList, mvFinPayMethodDto1, mvCartDto.CartId);
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList1 = new List<MvSrvcTransFeeDto>();
                // Fees with a zero amount are dropped, so the GL distribution shows only fees that
                // were charged.
                for (int index = 0; index < mvSrvcTransFeeDtoList.Count; index++)
                {
                    if (mvSrvcTransFeeDtoList[index].SrvcFeeAmt != 0.0M)
                    {
                        mvSrvcTransFeeDtoList1.Add(mvSrvcTransFeeDtoList[index]);
                    }
                }
                if (feeTransDto != null)
                {
                    mvSrvcTransFeeDtoList1.Add(feeTransDto);
                }
                if (feeTransDtoComment != null)
                {
                    mvSrvcTransFeeDtoList1.Add(feeTransDtoComment);
                }
                // The currency argument is null here. PaymentCurrencyType is set on the next line
                // from the caller's paymentType.
                fillCartViewUS(suppDtoList, mvSrvcTransFeeDtoList1, invpayActivityList, mvCartDto, cashDrawerTransReportCartDetailVO.CashDrawerUserId, null, cashDrawerTransReportCartDetailVO, mvInvPayDtoList);
                cashDrawerTransReportCartDetailVO.PaymentCurrencyType = paymentType;
            }
            return cashDrawerTransReportCartDetailVO;
        }

        /// <summary>
        /// Fills the report header from the cart payer and from the cash drawer of the first
        /// invoice payment's financial payment. It then rebuilds the cart, GL distribution and
        /// payment lists from the prepared data.
        /// </summary>
        private void fillCartViewUS(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, String cashDrawerUserId, String currencyType, CashDrawerTransReportCartDetailVO cashDrawerTransReportCartDetailVO, List<MvInvPayDto> mvInvPayDtoList)
        {
            cashDrawerTransReportCartDetailVO.CustomerNo = cartDto.PayerCan;
            cashDrawerTransReportCartDetailVO.LegalName = _entClientDao.getEntClientName(cartDto.PayerCan);
            // With an empty payment list, or a FinTransId without a value, Convert.ToInt32 gives
            // 0, and the lookup is made for financial transaction 0.
            MvFinPayDto mvFinPayDto = _finPayDao.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                cashDrawerTransReportCartDetailVO.CashDrawerId = mvFinPayDto.CashDrId.ToString();
                // The drawer and its location record must exist, because both results are
                // dereferenced without a check.
                MvCashDrDto mvCashDrDto = _mvCashDrDao.getByKey(mvFinPayDto.CashDrId);
                cashDrawerTransReportCartDetailVO.CashDrawerUserId = mvCashDrDto.UserId;
                CdLocationDto cdLocationDto = _CdLocationDao.getCdLocationDto(mvCashDrDto.LocId);
                cashDrawerTransReportCartDetailVO.ServiseLoc = cdLocationDto.LocName;
            }
            // The lists are always replaced, so earlier contents are discarded. The EVREVAN list is
            // left empty here.
            cashDrawerTransReportCartDetailVO.cartDetails = new List<CartDetails>();
            cashDrawerTransReportCartDetailVO.glCodeDistibution = new List<GLCodeDistibution>();
            cashDrawerTransReportCartDetailVO.EVREVANCodeDistibution = new List<GLCodeDistibution>();
            cashDrawerTransReportCartDetailVO.paymentDetails = new List<PaymentDetails>();
            // One cart row per supplement, in the order the invoices were processed.
            cashDrawerTransReportCartDetailVO.cartDetails.AddRange(suppDtoList.Select(a => new CartDetails()
            {
                AccountNo = a.AccountNbr,
                InvoiceNo = a.InvoiceNbrInd,
                SessionNo = a.SessionNbr,
                TransactionDate = a.SuppEffDate,
                PaymentDate = a.PaymentD, // UAT Defect# 1876
                TransactionDescription = a.SuppTypeInd
            }));
            // Sorting by GL code groups the distribution rows. OrderBy is stable, so fees with the
            // same code keep their collected order.
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.SrvcTransGlCd).ToList();
            // Fee amounts are rounded to two decimals by formatting with "0.00" and parsing back.
            cashDrawerTransReportCartDetailVO.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.Select(a => new GLCodeDistibution()
            {
                InvoiceNo = a.InvoiceNbr,
                GLCodeDesc = a.SrvcTransGlCd,
                Description = a.SrvcTransFeeType,
                FeeType = a.SrvcTransFeeNm,

                EVREVANAccountCode = a.EVREVANAccountCode,
                EVREVANAccountFund = a.EVREVANAccountFund,

                FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00"))
            }));

            // Payment amounts get the same two-decimal round trip as the fee amounts.
            cashDrawerTransReportCartDetailVO.paymentDetails.AddRange(mvFinPayDtoList.Select(a => new PaymentDetails()
            {
                PaymentType = a.PaymentType,
                PaymentNo = a.PayRefNbr,
                PaymentAmt = StringUtil.ConvertToDecimal(a.PayAmt.ToString("0.00"))
            }));
        }

        /// <summary>
        /// method to get Evrevan code distribution/breakdown for cash drawer transaction inquiry - Issue 12120
        /// </summary>
        /// <param name="mvSrvcTransFeeDtoList"></param>       
        /// <param name="FinTransId"></param>
        /// <returns>IEnumerable<GLCodeDistibution></returns>
        private IEnumerable<GLCodeDistibution> getEvrevanCodeDistributionForCashDrawerTransactionInquiry(List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, Int32 FinTransId)
        {
            // The EVREVAN distribution rows for the financial transaction are inner-joined on GlCd
            // with the GL codes effective at this moment. Rows without a matching code are
            // dropped, and a code listed more than once yields one output row per match.
            List<MvEVREVANGlDistDto> mvsABHRSGlDistFtaxDtosList = _iMmvEVREVANGlDistDao.getMvEvrevanGlDistDtosByFinancialTrans(FinTransId);
            List<CdGlCodeDto> cdGlCodeDtosList = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);
            IEnumerable<GLCodeDistibution> bthEvrevanGLDistOutput =
                mvsABHRSGlDistFtaxDtosList.Join(
                    cdGlCodeDtosList,
                    evrevanGlDist => evrevanGlDist.GlCd,
                    glCode => glCode.GlCd,
                    (evrevanGlDist, glCode) => new GLCodeDistibution()
                    {
                        FeeType = evrevanGlDist.SrvcFeeType,
                        Description = glCode.EvrevanDesc,
                        EVREVANAccountCode = glCode.EvrevanAccount,
                        EVREVANAccountFund = glCode.EvrevanFund,
                        EVREVANOrg = glCode.EvrevanOrg,
                        FeeAmt = StringUtil.ConvertToDecimal(evrevanGlDist.GlAmt.ToString("0.00"))
                    });
            // Only rows whose fee type matches a fee name in the given list are kept. The query is
            // deferred, so the join and this filter run when the result is enumerated, against the
            // list contents at that time.
            bthEvrevanGLDistOutput = bthEvrevanGLDistOutput.Where(a => mvSrvcTransFeeDtoList.Any(b => a.FeeType == b.SrvcTransFeeNm));
            return bthEvrevanGLDistOutput;
        }


        #endregion
        #region getCreditCardPaymentReportData-Method to get data for credit card Payment Report-Design Job-1833,1834
        /// <summary>
        /// Method to get data for credit card Payment Report
        /// </summary>
        /// <param name="isDataFound"></param>
        /// <param name="sessionContext"></param>
        /// <returns></returns>
        public DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus, string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, String elecDevType, ref Boolean isDataFound, SessionContext sessionContext,int cartId,int CurrentIndex,string SortExpression, SortDirection sortDirection , ref int totalCount, int maxLimitForExportData)
        {
            // Delegates to the DAO, which sets isDataFound and totalCount through the ref
            // parameters. Any exception is logged as fatal and rethrown as a new Exception, with
            // its message appended and the original kept as the inner exception.
            logger.debug("Entering in PaymentQueryService.getCreditCardPaymentReportData()");
            DataSet dataSet = new DataSet();
            try
            {
                // The empty DataSet created above is replaced by the DAO's result and is returned
                // unchanged only if nothing is assigned.
                dataSet = _MvCustCrEscrowDao.getCreditCardPaymentReportData(accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR, paymentStatus, authorizationNo, appType, ccAmount, invoiceNo, elecDevType, ref isDataFound, cartId, CurrentIndex, SortExpression, sortDirection, ref totalCount, maxLimitForExportData);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentQueryService.getCreditCardPaymentReportData() from database.", ex);
                throw new Exception("Exception while fetching PaymentQueryService.getCreditCardPaymentReportData() from database." + ex.Message, ex);
            }
            return dataSet;
        }

        /// <summary>
        /// Follows the same pattern as the credit card report: it delegates to the DAO, sets
        /// totalCount through ref, and wraps and rethrows any failure.
        /// </summary>
        public DataSet getDSForPrepaidDepositReport(DateTime fromDate, DateTime toDate, String appType, int accountNo, ref int totalCount, int maxLimitForExportData)
        {
            logger.debug("Entering in PaymentQueryService.getDSForPrepaidDepositReport()");
            DataSet dataSet = new DataSet();
            try
            {
                // totalCount and maxLimitForExportData are passed straight through, so the DAO
                // alone sets the count and applies the export limit.
                dataSet = _MvCustCrEscrowDao.getDSForPrepaidDepositReport(fromDate, toDate, appType, accountNo, ref totalCount, maxLimitForExportData);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentQueryService.getDSForPrepaidDepositReport() from database.", ex);
                throw new Exception("Exception while fetching PaymentQueryService.getDSForPrepaidDepositReport() from database." + ex.Message, ex);
            }
            return dataSet;
        }
        #endregion getCreditCardPaymentReportData-Method to get data for credit card Payment Report-Design Job-1833,1834
        #endregion
}


/// <summary>
/// This class holds only a static AppLogger created for its own type. PeopleSoftQueryService,
/// PermitBaselineQueryService, PermitDailyQueryService and PermitDriverBaselineQueryService below
/// have the same body.
/// </summary>
public class PayReceiptFinancialInterfaceQueryService : IPayReceiptFinancialInterfaceQueryService
{
    private static AppLogger logger = new AppLogger(typeof(PayReceiptFinancialInterfaceQueryService));
}

/// <summary>
/// Holds only a static logger keyed to this type.
/// </summary>
public class PeopleSoftQueryService : IPeopleSoftQueryService
{
    private static AppLogger logger = new AppLogger(typeof(PeopleSoftQueryService));
}

/// <summary>
/// Holds only a static logger keyed to this type.
/// </summary>
public class PermitBaselineQueryService : IPermitBaselineQueryService
{
    private static AppLogger logger = new AppLogger(typeof(PermitBaselineQueryService));
}

/// <summary>
/// Declares no members and implements no interface.
/// </summary>
public class PermitBasicQueryService
{
}

/// <summary>
/// Holds only a static logger keyed to this type.
/// </summary>
public class PermitDailyQueryService : IPermitDailyQueryService
{
    private static AppLogger logger = new AppLogger(typeof(PermitDailyQueryService));
}

/// <summary>
/// Holds only a static logger keyed to this type.
/// </summary>
public class PermitDriverBaselineQueryService : IPermitDriverBaselineQueryService
{
    private static AppLogger logger = new AppLogger(typeof(PermitDriverBaselineQueryService));
} 
}
