/*
 * Turns a cart checkout into the records a payment posting needs, filling objects and lists the
 * caller passes in rather than returning anything. It marks the cart paid and builds the payment
 * header, the tender rows and one adjustment row per invoice. For DEV and EOU supplements it then
 * recomputes the overpayment from vehicle credits and queues per-plan credit amounts for
 * installment plans. From that overpayment and the user's choice it fills a refund transaction or
 * a stored-credit escrow row, separately for USD and CAD, then adds negative cash rows for change
 * and rebuilds escrowMap from the cart's escrow balances. Later blocks read locals set by earlier
 * ones (programArea, commFleet, supdtos, overPaymentAmount, canFromCart), so the order of the
 * blocks matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using EntDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {

        /// <summary>
        /// Output arguments are changed in place. cartDto, finPayment and payMethodForEscrow get
        /// fields assigned, and refundTransDto does too when a refund applies. invoiceList,
        /// mvInvAdjDtos, paymentList, prepaidEscreowDtos, escrowDto and
        /// updatePaymentPlanwithCredits are appended to, and escrowMap is cleared and refilled.
        /// Those objects and payCollModel must be non-null, because fields are read or assigned on
        /// them without checks, and payCollModel.invoiceVOs is summed straight away.
        /// isICCbatchProcess has one effect only: it decides which user's cash drawer receives the
        /// payment.
        /// </summary>
        public void fillPaymentDtos(SessionContext context, List<MvCustCrEscrowDto> escrowDto, MvCartDto cartDto, MvCustEscrLckDto releaseLockDto
           , MvFinPayMethodDto payMethodForEscrow, List<MvTransFeeDistDto> srvcTransFeeDistList, List<EntInvoiceDto> invoiceList, List<MvInvAdjDto> mvInvAdjDtos
           , MvFinPayDto finPayment, Dictionary<String, decimal> escrowMap, List<MvFinPayMethodDto> paymentList, McsRefundTransDto refundTransDto, List<MvCustCrEscrowDto> prepaidEscreowDtos
           , PaymentCollectionVo payCollModel, List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits, bool isICCbatchProcess = false)
        {
            try
            {
                // One timestamp is taken for all audit columns, so every row built in this call
                // carries the same CreateTs and LastUpdTs. Transaction, adjustment, credit and
                // refund dates read DateTime.Now again, so they can differ from it by the running
                // time of the method.
                DateTime systemDate = DateTime.Now;
                String userId = context.UserId;

                List<MvFinPayMethodDto> paymentList1 = new List<MvFinPayMethodDto>();
                List<InvoiceReportVO> invVOList = payCollModel.invoiceVOs;

                // The account credit field is parsed twice, here and as acAmount below, so the USD
                // and the CAD minimums are each compared against the same entered amount.
                decimal acAmount1 = StringUtil.ConvertToDecimal(payCollModel.accountCreditAmount);
                decimal totalServFee = invVOList.Sum(x => x.SrvcFeeAmtUs);
                // canFromCart counts program areas when a stored-credit row is typed. The USD and
                // CAD stored-credit blocks share it, and it is never reset between them.
                int canFromCart = 0;
                int can = Convert.ToInt32(payCollModel.payerCustAccountNo);
                // minValue is the smaller of the summed USD service fees on the selected invoices
                // and the entered account credit. For fees of 12.50 and a credit of 20.00 it is
                // 12.50. It becomes the amount of the escrow pay method in the USD stored-credit
                // block, while minValue1, built from SrvcFeeAmt, plays that part in the CAD block.
                decimal minValue = totalServFee < acAmount1 ? totalServFee : acAmount1;
                // Totals and change arrive as tendered amounts, and the header records tendered
                // minus change: 100.00 tendered with 12.50 change posts 87.50. overPaymentAmount
                // is only a starting value, because DEV and EOU supplement handling below can
                // reset it to zero and rebuild it.
                decimal totalAmount = StringUtil.ConvertToDecimal(payCollModel.totalAmount.ToString());
                decimal changeAmount = StringUtil.ConvertToDecimal(payCollModel.changeAmount);
                decimal overPaymentAmount = StringUtil.ConvertToDecimal(payCollModel.overPaymentAmount);
                decimal acAmount = StringUtil.ConvertToDecimal(payCollModel.accountCreditAmount);
                decimal seFee = invVOList.Sum(x => x.SrvcFeeAmt);
                decimal minValue1 = seFee < acAmount ? seFee : acAmount;
                decimal totalAmountCAD = StringUtil.ConvertToDecimal(payCollModel.totalAmountCAD.ToString());
                decimal changeAmountCAD = StringUtil.ConvertToDecimal(payCollModel.changeAmountCAD);
                decimal overPaymentCAD = StringUtil.ConvertToDecimal(payCollModel.overPaymentCAD);
                String adjRefNbr = String.Empty;
                String adjUserId = String.Empty;
                // The cart is marked paid up front, on the passed object, with the shared audit
                // timestamp and the session user id.
                cartDto.CartStatInd = Constants.CartStatus.PAID;
                cartDto.LastUpdTs = systemDate;
                cartDto.LastUpdUserid = userId;
                // The cart's pay reference id goes onto the payment header. The same lookup runs
                // again near the end to key the escrow payment map.
                int payRefId = getPayRefIdGivenCartId(context.CartId);
                String webUserId = context.getUserId();
                if (context.IsInternal)
                {
                    // The cart creator must resolve to a user, because its UserType is read
                    // without a null check.
                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(cartDto.CreateUserid);
                    if (mvUserDto.UserType == "E")
                    {
                        // With no invoice VOs, FirstOrDefault passes null to setWebUserId.
                        webUserId = setWebUserId(payCollModel.invoiceVOs.FirstOrDefault());
                    }
                    else if (mvUserDto.UserType == "I")
                    {
                        webUserId = cartDto.CreateUserid;
                    }
                }
                else
                {
                    webUserId = setWebUserId(payCollModel.invoiceVOs.FirstOrDefault());
                }

                if (context.IsKIOSKWebUser)
                {
                    webUserId = Constants.UtilSettings.KIOSKUserId;
                }

                if (isICCbatchProcess)
                {
                    webUserId = setWebUserId(payCollModel.invoiceVOs.FirstOrDefault());
                }

                // The open or in-process drawer for webUserId is dereferenced at once, so the
                // lookup has to return one. The reconciliation record for that drawer supplies
                // ReconId, and it must exist as well.
                MvCashDrDto cashDrMv = _cashDrawerQueryService.getOpenInProcessCashDrForUserId(webUserId);
                finPayment.FinPayTransDt = DateTime.Now;
                finPayment.PayCan = can;
                finPayment.CashDrId = cashDrMv.CashDrId;
                int cashDrId = cashDrMv.CashDrId;
                finPayment.PayRefId = payRefId;
                finPayment.FinPayDt = DateTime.Now;
                // Both currency amounts are set whatever the jurisdiction flag, each as tendered
                // minus change, so a CAD total with no CAD change posts the full CAD total.
                finPayment.FinPayAmtUsd = (totalAmount - changeAmount);
                finPayment.FinPayAmtCad = (totalAmountCAD - changeAmountCAD);
                MvCdReconDto cdReconDto = getReconDtoForChDrId(cashDrId);
                finPayment.ReconId = cdReconDto.ReconId;
                finPayment.WorkstationId = context.WorkstationId;
                finPayment.CreateTs = systemDate;
                finPayment.CreateUserid = userId;
                finPayment.LastUpdTs = systemDate;
                finPayment.LastUpdUserid = userId;
                finPayment.OfficeId = context.OfficeId;
                // The delivery type is copied as given. PrinterName is set only for P, so any
                // other choice leaves it as it was on finPayment.
                finPayment.ElecDelTypeInd = payCollModel.outPutModelSelect;
                if (payCollModel.outPutModelSelect == "P")
                {
                    finPayment.PrinterName = payCollModel.printSelectedValue;
                }
                String outPutType = payCollModel.outPutModelSelect == null ? "D" : payCollModel.outPutModelSelect.Trim();

                // Copying into a new list lets the CAD methods below join this working list
                // without altering the collection getpaymentList returned. The USD DTO objects
                // themselves are shared, so the stamps set in the next loop land on them.
                List<MvFinPayMethodDto> paymentVos = new List<MvFinPayMethodDto>(getpaymentList(payCollModel.paymentVos));

                // Canadian jurisdictions also take the CAD tender rows. Each one is rebuilt field
                // by field into a new DTO, so the stamping loop below changes these copies and not
                // the objects produced for paymentVosCAD.
                if (Constants.IsCanadianJurisdiction)
                {
                    var paymentCADVos = new List<MvFinPayMethodDto>(getpaymentList(payCollModel.paymentVosCAD));
                    foreach (var item in paymentCADVos)
                    {
                        MvFinPayMethodDto nMvFinPayMethodDto = new MvFinPayMethodDto();
                        nMvFinPayMethodDto.CanChange = item.CanChange;
                        nMvFinPayMethodDto.CreateTs = item.CreateTs;
                        nMvFinPayMethodDto.CreateUserid = item.CreateUserid;
                        nMvFinPayMethodDto.FinTransId = item.FinTransId;
                        nMvFinPayMethodDto.LastUpdTs = item.LastUpdTs;
                        nMvFinPayMethodDto.LastUpdUserid = item.LastUpdUserid;
                        nMvFinPayMethodDto.OfficeId = item.OfficeId;
                        nMvFinPayMethodDto.PayAmt = item.PayAmt;
                        nMvFinPayMethodDto.PaymentType = item.PaymentType;
                        nMvFinPayMethodDto.PayRefNbr = item.PayRefNbr;
                        nMvFinPayMethodDto.PayType = item.PayType;
                        nMvFinPayMethodDto.PayTypeDescrip_E = item.PayTypeDescrip_E;
                        nMvFinPayMethodDto.PayTypeDescrip_F = item.PayTypeDescrip_F;
                        nMvFinPayMethodDto.SelectedFlag = item.SelectedFlag;
                        nMvFinPayMethodDto.SessionNbr = item.SessionNbr;
                        nMvFinPayMethodDto.SrvcTransId = item.SrvcTransId;
                        nMvFinPayMethodDto.Uid = item.Uid;
                        nMvFinPayMethodDto.WorkstationId = item.WorkstationId;
                        paymentVos.Add(nMvFinPayMethodDto);
                    }
                }
                // A tender row with no reference number and a zero amount is removed from the
                // caller's paymentList, and every other row is stamped with office, workstation
                // and audit values. Remove matches by the DTO's equality, so it only takes effect
                // when paymentList holds that entry, and paymentVos itself keeps all its rows.
                foreach (MvFinPayMethodDto methodDto in paymentVos)
                {
                    if (StringUtil.isBlank(methodDto.PayRefNbr) && methodDto.PayAmt == 0.00M)
                    {
                        paymentList.Remove(methodDto);
                    }
                    else
                    {
                        methodDto.OfficeId = context.OfficeId;
                        methodDto.WorkstationId = context.WorkstationId;
                        methodDto.CreateTs = systemDate;
                        methodDto.CreateUserid = userId;
                        methodDto.LastUpdTs = systemDate;
                        methodDto.LastUpdUserid = userId;
                    }
                }
                // The cart's invoices are inner-joined to the cart/invoice pay rows on invoice
                // number and sorted by PriorityId. An invoice with no pay row drops out, and an
                // invoice with several pay rows appears once per row, so the loop below follows
                // this joined list.
                List<EntInvoiceDto> invoiceDtos = getMvInvoiceDtosGivenCartId(context.CartId, context);
                List<MvCartInvPayDto> cartInvPayDtos = _MvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(context.CartId, 0);

                invoiceDtos = invoiceDtos.Join(cartInvPayDtos,
                    invoiceDto => invoiceDto.InvoiceNo,
                    cartInvPayDto => cartInvPayDto.InvId,
                    (invoiceDto, cartInvPayDto) => new { invoiceDto, cartInvPayDto }).OrderBy(a => a.cartInvPayDto.PriorityId).Select(a => a.invoiceDto).ToList();

                String programArea = String.Empty;
                // For each invoice in priority order, the invoice is marked paid and its area
                // converted to a code. Its fee overrides are totalled into an adjustment, which is
                // added to the amount due, and then the invoice and a new adjustment row are
                // queued for the caller.
                foreach (EntInvoiceDto entInvoiceDto in invoiceDtos)
                {
                    entInvoiceDto.InvoiceStatus = Constants.InvoiceStatus.PAID;
                    // ProgramArea arrives as a description and is replaced by the code returned
                    // for it. Every later comparison against IRP, IFTA, FTAX, O/O or ENT works on
                    // these codes.
                    entInvoiceDto.ProgramArea = _cdAppQueryService.getProgAreaFromDesc(entInvoiceDto.ProgramArea);
                    // After the loop programArea holds only the last invoice's code. The
                    // supplement lookup and both refund blocks branch on that single value, so a
                    // cart mixing areas is typed by whichever invoice sorts last.
                    programArea = entInvoiceDto.ProgramArea;
                    InvoiceReportVO currentInvoice = null;

                    List<FeeOverrideVO> feeOverrideVOs = new List<FeeOverrideVO>();

                    // A new adjustment row is created for every invoice, so no two invoices share
                    // an entry in mvInvAdjDtos.
                    MvInvAdjDto mvInvAdj = new MvInvAdjDto();
                    decimal feerevalAmt = 0.00M;

                    // The search stops at the first invoice VO whose InvId equals the invoice
                    // number, ignoring case. Its override rows add up OverrideAmt minus
                    // SrvcFeeAmt: overrides of 60 on a fee of 50 and 20 on a fee of 25 give 10 +
                    // (−5) = 5. If no VO matches, the adjustment stays zero.
                    for (int s = 0; s < invVOList.Count; s++)
                    {
                        currentInvoice = invVOList[s];
                        if (StringUtil.equalsIgnoreCase(currentInvoice.InvId, entInvoiceDto.InvoiceNo.ToString() ))
                        {
                            // Convert.ToInt32 needs InvId to be a numeric string; the match above
                            // only shows that it equals the invoice number's text.
                            feeOverrideVOs = ForFeesOverrideGrid(Convert.ToInt32(currentInvoice.InvId));

                            foreach (FeeOverrideVO feeOverrideVO in feeOverrideVOs)
                            {
                                feerevalAmt = (feerevalAmt + (feeOverrideVO.OverrideAmt - feeOverrideVO.SrvcFeeAmt));
                            }

                            break;
                        }
                    }
                    // The adjustment is recorded in one currency only, chosen by the jurisdiction
                    // flag, and added onto the amount due. A due of 100.00 with a 5.00 adjustment
                    // becomes 105.00, and a negative adjustment lowers the due by that much.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        entInvoiceDto.InvoiceAdjAmtCad = feerevalAmt;
                        entInvoiceDto.InvoiceAmtDueCad = entInvoiceDto.InvoiceAmtDueCad + entInvoiceDto.InvoiceAdjAmtCad;
                    }
                    else
                    {
                        entInvoiceDto.InvoiceAdjAmtUsd = feerevalAmt;
                        entInvoiceDto.InvoiceAmtDueUsd = entInvoiceDto.InvoiceAmtDueUsd + entInvoiceDto.InvoiceAdjAmtUsd;
                    }

                    invoiceList.Add(entInvoiceDto);

                    // adjRefNbr and adjUserId are never reassigned in this method, so every
                    // AdjComment and AdjUserid set here ends up an empty string.
                    mvInvAdj.InvId = entInvoiceDto.InvoiceNo;
                    mvInvAdj.InvDt = entInvoiceDto.InvoiceDt;
                    mvInvAdj.AdjComment = adjRefNbr == null ? String.Empty : adjRefNbr;
                    mvInvAdj.AdjDt = DateTime.Now;
                    mvInvAdj.AdjLocId = context.LocId;
                    mvInvAdj.AdjUserid = adjUserId == null ? String.Empty : adjUserId;
                    mvInvAdj.WorkstationId = context.WorkstationId;
                    mvInvAdj.CreateTs = systemDate;
                    mvInvAdj.CreateUserid = userId;
                    mvInvAdj.LastUpdTs = systemDate;
                    mvInvAdj.LastUpdUserid = userId;
                    mvInvAdjDtos.Add(mvInvAdj);
                }

                // The cart's invoices are fetched again, without the join or the PriorityId sort.
                // The supplement, permit, prepaid-escrow and refund steps read invoice numbers,
                // descriptions and amounts from this list, while invoiceList holds the adjusted
                // invoices.
                List<EntInvoiceDto> invoiceDtos1 = getMvInvoiceDtosGivenCartId(context.CartId, context);
                List<SupplementDto> supdtos = new List<SupplementDto>();
                // commFleet starts as an empty FleetDto, so fleet-type tests below can read it
                // even when no supplement exists. Later code treats an AccountNbr above zero as
                // the sign that a fleet was loaded.
                FleetDto commFleet = new FleetDto();
                // Supplements are fetched only when the last invoice's area is IRP, using every
                // invoice number in the cart. The fleet comes from the first supplement's account,
                // fleet number and expiry, and all later fleet-type tests use it for every
                // supplement in the list.
                if (programArea == "IRP")
                    supdtos = _irpQueryService.getSupplementByInvoiceNbrs(invoiceDtos1.Select(a => a.InvoiceNo).ToList());
                if (supdtos.Count() > 0)
                    commFleet = _irpQueryService.getFleet(supdtos.FirstOrDefault().AccountNbr, supdtos.FirstOrDefault().FltNbr, supdtos.FirstOrDefault().FltExpCcYy, supdtos.FirstOrDefault().FltExpMm);

                decimal sumGrossPaid = 0.00M;
                decimal sumActualPaidAmount = 0.00M;

                // Two supplement kinds change the overpayment, DEV and EOU. Each resets
                // overPaymentAmount to zero before rebuilding it, so the amount entered in the
                // model is discarded, and when several qualify the last one processed decides the
                // result.
                if (supdtos.Count > 0)
                {
                    foreach (var supDto in supdtos)
                    {
                        // A DEV supplement is handled only when installment plans are allowed and
                        // the delete-vehicle credit display is switched on. A credit is summed for
                        // each base-jurisdiction vehicle fee into sumCalculated, which becomes the
                        // new overpayment.
                        if (supDto.SuppTypeInd == "DEV" && Constants.IsInstallmentPlanAllowed && Constants.DisplayDeleteVehicleCredit)
                        {
                            overPaymentAmount = 0.00M;

                            // Vehicle rows, permit credits, fee rows and base-fee rows are all
                            // fetched for the same supplement key.
                            List<VehicleSupplementDto> vs = _irpQueryService.fetchVehicleSuppDetails(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr);

                            List<VehiclePermitCreditDto> deletedVehPermitCredit = _irpQueryService.fetchVehiclePermitCreditDtoList(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, 0);

                            VehicleFeeDto[] vehFeeDtos = null;
                            vehFeeDtos = _irpCancelPaymentQueryService.getVehicleFeeDtos(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr);

                            // Only fee rows for the base jurisdiction are kept, so credits from
                            // other jurisdictions play no part in the DEV total.
                            vehFeeDtos = vehFeeDtos.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).ToArray();

                            List<BaseVehFeesDto> baseVehFeesDtos = _irpQueryService.getBaseVehFeesDtos(supDto.AccountNbr, supDto.getFltNbr(), supDto.getFltExpCcYy(), supDto.getFltExpMm(), supDto.SuppNbr);

                            // A vehicle whose base-jurisdiction credit is waived (flag Y, any
                            // case) is removed from the fee rows, and also from the base-fee rows
                            // when base fees are kept, so it adds nothing to the credit.
                            foreach (VehicleSupplementDto item in vs)
                            {
                                if (StringUtil.equalsIgnoreCase(item.BaseJurCreditWaiveF,"Y"))
                                {
                                    vehFeeDtos = vehFeeDtos.Where(g => g.VehId != item.VehID).ToArray();
                                    if (Constants.isBaseVehFeeExists)
                                    {
                                        baseVehFeesDtos = baseVehFeesDtos.Where(g => g.VehId != item.VehID).ToList();
                                    }
                                }
                            }


                            decimal sumCalculated = 0.00M;

                            // Each remaining fee row stands for one vehicle. If the vehicle was
                            // added under an installment supplement, on a fleet that qualifies for
                            // installments, it contributes its consumed and permit credits plus
                            // any share of its base credit not spread over open plans. Any other
                            // vehicle contributes its CreditM.
                            foreach (VehicleFeeDto vehFeeDto in vehFeeDtos)
                            {
                                decimal baseM = 0.00M;
                                decimal basecreditM = 0.00M;
                                decimal credGrossPaid = 0.00M;
                                bool irpFlag = true;
                                decimal actualPaidAmount = 0.00M;
                                bool isTrailerFleet = false;
                                BaseVehFeesDto baseVehFeesDto = null;
                                if (Constants.isBaseVehFeeExists)
                                {
                                    // First needs at least one base-fee row for the vehicle. With
                                    // none it throws InvalidOperationException, which the catch at
                                    // the end logs and rethrows.
                                    baseVehFeesDto = baseVehFeesDtos.Where(g => g.VehId == vehFeeDto.VehId).ToList().First();
                                }

                                decimal credAmtJuris = vehFeeDto.CreditM;
                                decimal possibleCredit = vehFeeDto.CreditM;
                                // baseCreditAmt is the vehicle's base credit on this supplement,
                                // or zero when base fees are not kept. The open installment plans
                                // below are weighed against it.
                                decimal baseCreditAmt = Constants.isBaseVehFeeExists ? baseVehFeesDto.BaseCreditM : 0.00M;


                                // Permit credits recorded on this supplement for the vehicle are
                                // totalled, and a null list counts as zero.
                                decimal permNetAmt = deletedVehPermitCredit != null ? deletedVehPermitCredit.Where(a => a.VehID == vehFeeDto.VehId).Sum(b => b.ActualCreditPermitAmount) : 0.00M;

                                // First needs a supplement vehicle row for this vehicle id, or it
                                // throws.
                                VehicleSupplementDto vsp = vs.Where(a => a.VehID == vehFeeDto.VehId).First();

                                // vehicleCredit adds up the credits already consumed for the
                                // vehicle: county, county-state, the permit credit on the vehicle
                                // row and the permit credits found above. The base-fee credit
                                // parts are added when base fees are kept. For example 40 + 10 +
                                // 25 + 5 gives 80 before the base-fee parts.
                                decimal vehicleCredit = vsp.CountyCreditConsumedAmt + vsp.CntyStateCreditConAmt + vsp.ActualCreditPermitAmount + permNetAmt;

                                if (Constants.isBaseVehFeeExists)
                                {
                                    vehicleCredit = vehicleCredit + baseVehFeesDto.WeightCreditM + baseVehFeesDto.BaseCntyRegCreditM + baseVehFeesDto.ElectricCreditM + baseVehFeesDto.HybridCreditM + baseVehFeesDto.EqualHWYFeeCreditM;
                                }

                                // Looks up the vehicle's supplement row from when it was added.
                                // Without one, the vehicle simply contributes its CreditM.
                                VehicleSupplementDto vehSuppDtoWhenAdded = _irpQueryService.getVehSuppDtoWhenItWasAdded(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.VehId);

                                if (vehSuppDtoWhenAdded != null)
                                {
                                    SupplementDto OrigsuppDto = _irpQueryService.getSupplement(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.FltExpYr, vehSuppDtoWhenAdded.FltExpM, vehSuppDtoWhenAdded.SuppNo);
                                    VehicleDto vehDto = _irpQueryService.fetchVehicleDetails(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.FltExpCcYy, vehFeeDto.FltExpMm, vehFeeDto.SupNbr, vehFeeDto.VehId);
                                    RegistrantDto regDto = _irpQueryService.fetchRegistrantDetails(vehSuppDtoWhenAdded.RegId);
                                    List<VehiclePermitCreditDto> vehPermAvailedONsuppDate = _irpQueryService.fetchVehiclePermitCreditDtoList(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.FltExpCcYy, vehFeeDto.FltExpMm, vehFeeDto.SupNbr, vehFeeDto.VehId);
                                    // Permit credits taken on the current supplement for this
                                    // vehicle are totalled, with null counting as zero. They are
                                    // subtracted from the original base fee below.
                                    decimal vehPermaitNetAmt = vehPermAvailedONsuppDate != null ? vehPermAvailedONsuppDate.Sum(a => a.ActualCreditPermitAmount) : 0.00M;

                                    // The trailer test reads commFleet's type, so it gives the
                                    // same answer for every vehicle. Only the intrastate test
                                    // varies, comparing this registrant's gross weight with the
                                    // installment minimum.
                                    if (StringUtil.equalsIgnoreCaseOr(commFleet.FltType, new String[] { Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Logo_Fleet_Type, Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                                    {
                                        isTrailerFleet = true;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(commFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && regDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                    {
                                        irpFlag = false;
                                    }

                                    // All conditions must hold: an original supplement that exists
                                    // and was paid by installment, a fleet that is not a trailer
                                    // fleet, and no underweight intrastate registrant. Otherwise
                                    // the vehicle takes the CreditM path.
                                    if (OrigsuppDto != null && OrigsuppDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && !isTrailerFleet && irpFlag == true)
                                    {
                                        // Consumed credits are returned in full before the
                                        // installment share is worked out.
                                        sumCalculated = sumCalculated + vehicleCredit;
                                        VehicleFeeDto[] vehOrigFeeDtos = null;
                                        List<Int16> planNos = new List<Int16>();
                                        vehOrigFeeDtos = _irpQueryService.getVehicleFeesForVehicle(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.FltExpYr, vehSuppDtoWhenAdded.FltExpM, vehSuppDtoWhenAdded.SuppNo, vehSuppDtoWhenAdded.VehID);
                                        BaseVehFeesDto baseVehOrigFeesDto = _irpQueryService.getBaseVehFeesDtosByVehicle(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.getFltExpCcYy(), vehSuppDtoWhenAdded.getFltExpMm(), vehSuppDtoWhenAdded.SuppNo, vehSuppDtoWhenAdded.VehID);

                                        // With no original fee rows, baseM and basecreditM stay
                                        // zero, so the per-plan amount and the difference are zero
                                        // as well. baseVehOrigFeesDto is only dereferenced when
                                        // fee rows exist.
                                        if (vehOrigFeeDtos.Count() > 0)
                                        {
                                            // baseM is the original base fee less the county
                                            // credit consumed, the permit credit on the
                                            // added-vehicle row and this vehicle's permit credits
                                            // on the current supplement.
                                            baseM = baseVehOrigFeesDto.BaseM - vehSuppDtoWhenAdded.CountyCreditConsumedAmt - vehSuppDtoWhenAdded.ActualCreditPermitAmount - vehPermaitNetAmt;
                                            basecreditM = baseVehOrigFeesDto.BaseCreditM;
                                        }

                                        // The net base fee and its base credit are each split into
                                        // four and rounded to cents, with halves rounded away from
                                        // zero. A baseM of 1000.10 gives 250.03 (from 250.025),
                                        // and a basecreditM of 200.00 gives 50.00, so the
                                        // difference is 200.03.
                                        decimal perPlanAmount = Math.Round(baseM / 4, 2, MidpointRounding.AwayFromZero);
                                        decimal perPlan0Roundoffamt = Math.Round(basecreditM / 4, 2, MidpointRounding.AwayFromZero);
                                        decimal difference = perPlanAmount - perPlan0Roundoffamt;
                                        //checking for the payment status of installment plan-The payment has been made for for installment 1
                                        List<McsPaymentPlanDto> pplanStatus = _mcsPaymentPlanQueryService.getMcsPaymentPlanDtos(OrigsuppDto.AccountNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.FltNbr, OrigsuppDto.SuppNbr);

                                        // Open plans are those whose trimmed status is not PAID,
                                        // excluding plan 1, and only their count is used. With
                                        // plans 2, 3 and 4 open the count is three, so
                                        // credGrossPaid is 3 × 200.03 = 600.09.
                                        foreach (McsPaymentPlanDto planStatus in pplanStatus)
                                        {
                                            if (planStatus.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID && planStatus.PlanNo != 1)
                                            {
                                                planNos.Add(planStatus.PlanNo);
                                            }
                                        }

                                        credGrossPaid = planNos.Count() * difference;

                                        // plan0Roundoff is the base credit left after covering the
                                        // open plans. Continuing with a baseCreditAmt of 700.00:
                                        // 700.00 − 600.09 = 99.91, which is not negative, so each
                                        // open plan is credited 200.03 and 99.91 is returned now.
                                        // With no open plans it equals baseCreditAmt.
                                        decimal plan0Roundoff = baseCreditAmt - credGrossPaid;
                                        decimal perPlanAmtRemainings = 0.00M;

                                        bool impactRemainingPlansEvent = false;

                                        decimal remainderRoundofonFirstPayplan = 0.00M;
                                        // When the open plans would take more than the base
                                        // credit, the base credit is spread evenly over them and
                                        // nothing is returned now. With a baseCreditAmt of 500.00
                                        // over three plans, 500/3 rounds to 166.67 and three of
                                        // those make 500.01, so a rounding correction of 500.00 −
                                        // 500.01 = −0.01 is applied once.
                                        if (plan0Roundoff < 0.00M)
                                        {
                                            decimal remanderDis = baseCreditAmt / planNos.Count;
                                            decimal remainderRoundoff = Math.Round(baseCreditAmt, 2, MidpointRounding.AwayFromZero);
                                            decimal remainderplans = Math.Round((baseCreditAmt / planNos.Count), 2, MidpointRounding.AwayFromZero) * planNos.Count();
                                            remainderRoundofonFirstPayplan = remainderRoundoff - remainderplans;
                                            decimal remainderation = Math.Round(remanderDis, 2, MidpointRounding.AwayFromZero);
                                            perPlanAmtRemainings = remainderation;
                                            impactRemainingPlansEvent = true;
                                        }
                                        else
                                        {
                                            perPlanAmtRemainings = difference;
                                            actualPaidAmount = Math.Round(plan0Roundoff, 2, MidpointRounding.AwayFromZero);
                                        }

                                        // One tuple is queued per open plan: account, fleet,
                                        // expiry year and month, original supplement number, plan
                                        // number, credit amount, and the vehicle id paired with
                                        // the current supplement number. In the spread case only
                                        // the first open plan met carries the correction, so the
                                        // example yields 166.66, 166.67 and 166.67, which total
                                        // the 500.00 base credit.
                                        bool updateOnce4CreditsPaymentPlan = true;
                                        foreach (McsPaymentPlanDto p in pplanStatus)
                                        {
                                            if (p.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID && p.PlanNo != 1)
                                            {
                                                if (impactRemainingPlansEvent && updateOnce4CreditsPaymentPlan)
                                                {
                                                    Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>> planControl = new Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>(
                                                                OrigsuppDto.AccountNbr, OrigsuppDto.FltNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.SuppNbr, p.PlanNo, perPlanAmtRemainings + remainderRoundofonFirstPayplan, new Tuple<int, int>(vehSuppDtoWhenAdded.VehID, vehFeeDto.SupNbr));
                                                    updatePaymentPlanwithCredits.Add(planControl);
                                                    updateOnce4CreditsPaymentPlan = false;
                                                }
                                                else
                                                {
                                                    Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>> planControl = new Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>(
                                                                OrigsuppDto.AccountNbr, OrigsuppDto.FltNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.SuppNbr, p.PlanNo, perPlanAmtRemainings, new Tuple<int, int>(vehSuppDtoWhenAdded.VehID, vehFeeDto.SupNbr));
                                                    updatePaymentPlanwithCredits.Add(planControl);
                                                }
                                            }
                                        }
                                        // actualPaidAmount is non-zero only when plan0Roundoff was
                                        // not negative, so the spread case adds nothing beyond
                                        // vehicleCredit.
                                        sumCalculated = sumCalculated + actualPaidAmount;
                                    }

                                    else
                                    {
                                        // A vehicle that fails the installment conditions returns
                                        // its full base-jurisdiction credit.
                                        sumCalculated = sumCalculated + vehFeeDto.CreditM;
                                    }
                                }
                                else
                                {
                                    // A vehicle with no record of when it was added is credited
                                    // the same way.
                                    sumCalculated = sumCalculated + vehFeeDto.CreditM;
                                }

                            }
                            // overPaymentAmount was reset to zero for this supplement, so it now
                            // equals this supplement's vehicle credit total.
                            overPaymentAmount = overPaymentAmount + sumCalculated;
                        }

                        // An EOU supplement, when installment plans are allowed, works from the
                        // correction data linked through the supplement's UId. The overpayment is
                        // rebuilt only when the net amount paid is negative; otherwise it stays at
                        // the zero set here.
                        if (supDto.SuppTypeInd == "EOU" && Constants.IsInstallmentPlanAllowed)
                        {
                            #region EOU extra fee
                            overPaymentAmount = 0.00M;
                            // The EOU invoice is found by the supplement's invoice number and
                            // account. Its USD amount due feeds the overpayment at the end of this
                            // block, so it must exist whenever netAmountPaid is negative.
                            EntInvoiceDto entInvoiceDtoForEouExtraFee = _EntInvoiceDao.getEntInvoiceForCANandInvoiceNbr(supDto.InvoiceNbrInd, supDto.AccountNbr);
                            List<VehicleSupplementDto> vs = _irpQueryService.fetchVehicleSuppDetails(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr);
                            // The correction header supplies the key and CorUid for the fee,
                            // base-fee and vehicle-fee lookups below. It is read without a null
                            // check, so it must exist.
                            CorrectionDto correctionDto = _irpQueryService.getCorrectionDto(supDto.getAccountNbr(), supDto.getFltNbr(), supDto.getFltExpCcYy(), supDto.getFltExpMm(), supDto.UId);
                            List<CorrectionSupplementFeeDto> correctionSuppFeeDtos = _irpQueryService.getCorSuppFeeFor(correctionDto.getAccountNbr(), correctionDto.getFltNbr(), correctionDto.getFltExpCcYy(), correctionDto.getFltExpMm(), supDto.SuppNbr, correctionDto.CorUid);
                            List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDtos = _irpQueryService.getCorBaseVehFee(correctionDto.getAccountNbr(), correctionDto.getFltNbr(), correctionDto.getFltExpCcYy(), correctionDto.getFltExpMm(), correctionDto.CorUid);
                            List<CorrectionVehicleFeeDto> correctionVehicleFeeDtos = _irpQueryService.getDetailsForEc(correctionDto.getAccountNbr(), correctionDto.getFltNbr(), correctionDto.getFltExpCcYy(), correctionDto.getFltExpMm(), correctionDto.CorUid);
                            decimal totAmountEOU = 0.00M;
                            decimal sumCalculated = 0.00M;
                            String baseJur = Constants.UtilSettings.BaseJuris;
                            decimal creditTotAmountEOU = 0.00M;
                            decimal newtotAmountEOU = 0.00M;
                            if (correctionSuppFeeDtos != null && correctionSuppFeeDtos.Count > 0)
                            {
                                newtotAmountEOU = correctionSuppFeeDtos.Sum(a => a.AdmFeeM) * -1;
                            }
                            creditTotAmountEOU = correctionVehicleFeeDtos.Where(a => a.Jur != baseJur).ToList().Sum(f => f.CreditM);
                            // After credits from other jurisdictions are totalled, the vehicle-fee
                            // rows are narrowed to the base jurisdiction, and only those rows go
                            // through the plan logic.
                            correctionVehicleFeeDtos = correctionVehicleFeeDtos.Where(g => g.Jur == baseJur).ToList();

                            sumGrossPaid = creditTotAmountEOU;
                            foreach (CorrectionVehicleFeeDto vehFeeDto in correctionVehicleFeeDtos)
                            {
                                decimal baseM = 0.00M;
                                decimal basecreditM = 0.00M;
                                decimal credGrossPaid = 0.00M;
                                decimal actualCredGrossPaid = 0.00M;
                                bool irpFlag = true;
                                decimal actualPaidAmount = 0.00M;
                                bool isTrailerFleet = false;

                                if (vehFeeDto.Jur == baseJur)
                                {
                                    actualPaidAmount = vehFeeDto.CreditM;
                                }

                                decimal credAmtJuris = vehFeeDto.CreditM;
                                decimal possibleCredit = vehFeeDto.CreditM;
                                CorrectionBaseVehFeesDto baseVehFeesDto = null;
                                if (Constants.isBaseVehFeeExists)
                                {
                                    // When base fees are kept, First needs a correction base-fee
                                    // row for every base-jurisdiction vehicle.
                                    baseVehFeesDto = correctionBaseVehFeesDtos.Where(j => j.VehId == vehFeeDto.VehId).First();
                                }

                                decimal baseCreditAmt = Constants.isBaseVehFeeExists ? baseVehFeesDto.BaseCreditM : 0.00M;

                                // Each base-jurisdiction vehicle must have an added-vehicle
                                // supplement record. Its account, fleet, supplement number and
                                // registrant id are read directly to load the original supplement,
                                // the registrant and the permit credits.
                                VehicleSupplementDto vehSuppDtoWhenAdded = _irpQueryService.getVehSuppDtoWhenItWasAdded(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.VehId);
                                SupplementDto OrigsuppDto = _irpQueryService.getSupplement(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.FltExpYr, vehSuppDtoWhenAdded.FltExpM, vehSuppDtoWhenAdded.SuppNo);
                                VehicleDto vehDto = _irpQueryService.fetchVehicleDetails(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.FltExpCcYy, vehFeeDto.FltExpMm, vehFeeDto.SupNbr, vehFeeDto.VehId);
                                RegistrantDto regDto = _irpQueryService.fetchRegistrantDetails(vehSuppDtoWhenAdded.RegId);
                                List<VehiclePermitCreditDto> vehPermAvailedONsuppDate = _irpQueryService.fetchVehiclePermitCreditDtoList(vehFeeDto.CarrierAcNbr, vehFeeDto.FltNbr, vehFeeDto.FltExpCcYy, vehFeeDto.FltExpMm, vehFeeDto.SupNbr, vehFeeDto.VehId);
                                decimal vehPermaitNetAmt = vehPermAvailedONsuppDate != null ? vehPermAvailedONsuppDate.Sum(a => a.ActualCreditPermitAmount) : 0.00M;

                                // These are the same fleet-level trailer test and per-registrant
                                // intrastate weight test as on the DEV path.
                                if (StringUtil.equalsIgnoreCaseOr(commFleet.FltType, new String[] { Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Logo_Fleet_Type, Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                                {
                                    isTrailerFleet = true;
                                }
                                else if (StringUtil.equalsIgnoreCase(commFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && regDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                {
                                    irpFlag = false;
                                }


                                decimal credGrossPaidOrigAmt = vehFeeDto.CreditM;
                                // Only vehicles whose original supplement used installments,
                                // outside trailer fleets and underweight intrastate registrants,
                                // receive plan credits. Other base-jurisdiction rows are skipped
                                // and add nothing to sumCalculated.
                                if (OrigsuppDto != null && OrigsuppDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && !isTrailerFleet && irpFlag == true)
                                {
                                    VehicleFeeDto[] vehOrigFeeDtos = null;
                                    List<Int16> planNos = new List<Int16>();
                                    vehOrigFeeDtos = _irpQueryService.getVehicleFeesForVehicle(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.FltExpYr, vehSuppDtoWhenAdded.FltExpM, vehSuppDtoWhenAdded.SuppNo, vehSuppDtoWhenAdded.VehID);
                                    BaseVehFeesDto baseVehOrigFeesDto = _irpQueryService.getBaseVehFeesDtosByVehicle(vehSuppDtoWhenAdded.AccountNo, vehSuppDtoWhenAdded.FleetNo, vehSuppDtoWhenAdded.getFltExpCcYy(), vehSuppDtoWhenAdded.getFltExpMm(), vehSuppDtoWhenAdded.SuppNo, vehSuppDtoWhenAdded.VehID);

                                    if (vehOrigFeeDtos.Count() > 0)
                                    {
                                        // This is the same net base fee as on the DEV path: the
                                        // original base fee less county, vehicle-row permit and
                                        // current-supplement permit credits.
                                        baseM = baseVehOrigFeesDto.BaseM - vehSuppDtoWhenAdded.CountyCreditConsumedAmt -
                                                    vehSuppDtoWhenAdded.ActualCreditPermitAmount - vehPermaitNetAmt;
                                        basecreditM = baseVehOrigFeesDto.BaseCreditM;
                                    }


                                    #region ActualCredit Paid
                                    if (payCollModel.netAmountPaid < 0.00M)
                                    {
                                        decimal sumbasedetails = baseVehOrigFeesDto.BaseM + baseVehOrigFeesDto.WeightFeeM + baseVehOrigFeesDto.AgeFeeM
                                                                    + baseVehOrigFeesDto.BaseCntyRegM + baseVehOrigFeesDto.ElectricFeeM + baseVehOrigFeesDto.EqualHWYFeeM + baseVehOrigFeesDto.HybridFeeM;

                                        actualCredGrossPaid = actualCredGrossPaid + sumbasedetails;
                                    }
                                    #endregion


                                    // The split into four, the cent rounding and the open-plan
                                    // count (status not PAID, plan not 1) are the same as on the
                                    // DEV path, and credGrossPaid is again the count times the
                                    // per-plan difference.
                                    decimal perPlanAmount = Math.Round(baseM / 4, 2, MidpointRounding.AwayFromZero);
                                    decimal perPlan0Roundoffamt = Math.Round(basecreditM / 4, 2, MidpointRounding.AwayFromZero);
                                    decimal difference = perPlanAmount - perPlan0Roundoffamt;
                                    //Checking for the payment status of installment plan-The payment has been made for for installment 1
                                    List<McsPaymentPlanDto> pplanStatus = _mcsPaymentPlanQueryService.getMcsPaymentPlanDtos(OrigsuppDto.AccountNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.FltNbr, OrigsuppDto.SuppNbr);

                                    foreach (McsPaymentPlanDto planStatus in pplanStatus)
                                    {
                                        if (planStatus.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID && planStatus.PlanNo != 1)
                                        {
                                            planNos.Add(planStatus.PlanNo);
                                        }
                                    }

                                    credGrossPaid = planNos.Count() * difference;

                                    // The two cases match the DEV path. A negative remainder
                                    // spreads the base credit over the open plans with a one-time
                                    // rounding correction; otherwise each open plan gets the
                                    // difference.
                                    decimal plan0Roundoff = baseCreditAmt - credGrossPaid;
                                    decimal perPlanAmtRemainings = 0.00M;


                                    bool impactRemainingPlansEvent = false;
                                    decimal remainderRoundofonFirstPayplan = 0.00M;
                                    if (plan0Roundoff < 0.00M)
                                    {
                                        decimal remanderDis = baseCreditAmt / planNos.Count;
                                        decimal remainderRoundoff = Math.Round(baseCreditAmt, 2, MidpointRounding.AwayFromZero);
                                        decimal remainderplans = Math.Round((baseCreditAmt / planNos.Count), 2, MidpointRounding.AwayFromZero) * planNos.Count();
                                        remainderRoundofonFirstPayplan = remainderRoundoff - remainderplans;
                                        decimal remainderation = Math.Round(remanderDis, 2, MidpointRounding.AwayFromZero);
                                        perPlanAmtRemainings = remainderation;
                                        impactRemainingPlansEvent = true;
                                    }
                                    else
                                    {
                                        perPlanAmtRemainings = difference;
                                        actualCredGrossPaid = actualCredGrossPaid + Math.Round(plan0Roundoff, 2, MidpointRounding.AwayFromZero);
                                    }

                                    bool updateOnce4CreditsPaymentPlan = true;
                                    // Plan credits are queued exactly as on the DEV path, keyed by
                                    // the original supplement and tagged with the vehicle id and
                                    // the current supplement number.
                                    foreach (McsPaymentPlanDto p in pplanStatus)
                                    {
                                        if (p.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID && p.PlanNo != 1)
                                        {
                                            if (impactRemainingPlansEvent && updateOnce4CreditsPaymentPlan)
                                            {
                                                Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>> planControl = new Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>(
                                                            OrigsuppDto.AccountNbr, OrigsuppDto.FltNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.SuppNbr, p.PlanNo, perPlanAmtRemainings + remainderRoundofonFirstPayplan, new Tuple<int, int>(vehSuppDtoWhenAdded.VehID, vehFeeDto.SupNbr));
                                                updatePaymentPlanwithCredits.Add(planControl);
                                                updateOnce4CreditsPaymentPlan = false;
                                            }
                                            else
                                            {
                                                Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>> planControl = new Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>(
                                                            OrigsuppDto.AccountNbr, OrigsuppDto.FltNbr, OrigsuppDto.FltExpCcYy, OrigsuppDto.FltExpMm, OrigsuppDto.SuppNbr, p.PlanNo, perPlanAmtRemainings, new Tuple<int, int>(vehSuppDtoWhenAdded.VehID, vehFeeDto.SupNbr));
                                                updatePaymentPlanwithCredits.Add(planControl);
                                            }
                                        }
                                    }

                                    #region CorrectVehicleFee_consume setting CreditM to zero
                                    // When the net amount paid is negative, the credit assigned to
                                    // open plans (credGrossPaid) is gathered so it can be taken
                                    // off the overpayment below.
                                    if (payCollModel.netAmountPaid < 0.00M)
                                    {
                                        sumCalculated = sumCalculated + credGrossPaid;
                                    }
                                    // BaseM on the fetched correction base-fee row is set to
                                    // totAmountEOU, which nothing in this method moves from zero.
                                    if (baseVehFeesDto != null)
                                        baseVehFeesDto.BaseM = totAmountEOU;
                                    #endregion
                                }
                            }

                            sumActualPaidAmount = sumActualPaidAmount + totAmountEOU;

                            // When the net payment is negative, the overpayment is the EOU
                            // invoice's USD due with its sign flipped, less the credit already
                            // assigned to open plans. A due of −800.00 with a sumCalculated of
                            // 600.09 gives 199.91.
                            if (payCollModel.netAmountPaid < 0.00M)
                            {
                                overPaymentAmount = overPaymentAmount + (entInvoiceDtoForEouExtraFee.InvoiceAmtDueUsd * -1) - sumCalculated;
                            }
                            #endregion EOU extra fee
                        }
                    }
                }
                // A permit supplement is looked up only when no IRP supplements were found and the
                // cart has invoices, using the first invoice number. If one is found, an IRP
                // refund is typed IRP/OP without any further checks.
                PermitSuppDto permitSuppDto = null;
                if (supdtos.Count == 0 && invoiceDtos1.Count > 0)
                    permitSuppDto = _PermitSuppQueryService.getPermitDto(invoiceDtos1.FirstOrDefault().InvoiceNo);
                // fltType carries the fleet's CMV type into refund typing. It stays empty when no
                // fleet was loaded, and the USD refund block can fill it from a payment plan.
                String fltType = "";
                if (commFleet.AccountNbr > 0)
                    fltType = commFleet.CMVFleetType;

                // Each cart invoice whose description contains escrow, the prepayment label, bond
                // or the ESCENT text, matched case-insensitively, becomes a prepaid credit row for
                // its full USD amount due. The row is marked available, prepaid, not a prepayment,
                // and has no pay reference.
                foreach (EntInvoiceDto entInvoiceDto in invoiceDtos1)
                {
                    if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW)
                        || StringUtil.containsIgnoreCase(entInvoiceDto.Description, AppResources.lblPrepayment)
                        || StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.BOND)
                        || (StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.EscrowDescription.ESCENT)))
                    {
                        MvCustCrEscrowDto prepaidEscow = new MvCustCrEscrowDto();
                        prepaidEscow.Can = can;
                        prepaidEscow.CrDt = DateTime.Now;
                        prepaidEscow.TransDt = DateTime.Now;
                        prepaidEscow.RefundInd = Constants.changeAmtStatus.PREPAID;
                        prepaidEscow.WorkstationId = context.WorkstationId;
                        prepaidEscow.CreateTs = systemDate;
                        prepaidEscow.CreateUserid = userId;
                        prepaidEscow.LastUpdTs = systemDate;
                        prepaidEscow.LastUpdUserid = userId;
                        prepaidEscow.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                        prepaidEscow.PayRefId = 0;
                        prepaidEscow.PrePayInd = "N";
                        prepaidEscow.OfficeId = context.OfficeId;
                        prepaidEscow.CrAmtCur = entInvoiceDto.InvoiceAmtDueUsd;
                        prepaidEscow.CrAmtCurUs = entInvoiceDto.InvoiceAmtDueUsd;
                        prepaidEscow.CrAmtPrev = 0.00M;
                        // The prepayment label is tested first. Otherwise an escrow description
                        // picks a code by application type and then by fuel words. These tests
                        // have no else, so later matches replace earlier ones: an IFTA escrow
                        // invoice that mentions LPG ends with the LPG code, and LIC is checked
                        // last. A description with bond or only the ESCENT text takes the bond
                        // codes, and if no test matches EscrowPayType is not set here.
                        if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, AppResources.lblPrepayment.ToUpper()))
                        {
                            prepaidEscow.EscrowPayType = "UIIPR";
                        }
                        else
                        {
                            if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                            {
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "ENT"))
                                {
                                    prepaidEscow.EscrowPayType = "UIISC";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IRP"))
                                {
                                    prepaidEscow.EscrowPayType = "UIISC";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IFTA"))
                                {
                                    prepaidEscow.EscrowPayType = "UIESCIFT";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "LPG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                                {
                                    prepaidEscow.EscrowPayType = "UIESCLPG";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "CNG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                                {
                                    prepaidEscow.EscrowPayType = "UIESCCNG";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "LIC"))
                                {
                                    prepaidEscow.EscrowPayType = "UIESCOPA";
                                }
                            }
                            else
                            {
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IFTA"))
                                {
                                    prepaidEscow.EscrowPayType = "UIBNDIFT";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "O/O"))
                                {
                                    prepaidEscow.EscrowPayType = "UIBNDPMT";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "LPG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.BOND))
                                {
                                    prepaidEscow.EscrowPayType = "UIBNDLPG";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "CNG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.BOND))
                                {
                                    prepaidEscow.EscrowPayType = "UIBNDCNG";
                                }
                            }
                        }

                        prepaidEscreowDtos.Add(prepaidEscow);

                        // Canadian jurisdictions get a second row built by the copy constructor,
                        // with its amounts taken from the CAD amount due. Its type is re-chosen by
                        // the same escrow and bond tests using the C-prefixed codes, but there is
                        // no prepayment or LIC case, so for those the type is whatever the copy
                        // constructor gave.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            MvCustCrEscrowDto prepaidEscowClone = new MvCustCrEscrowDto(prepaidEscow);
                            if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                            {
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "ENT"))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIISC";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IRP"))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIISC";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IFTA"))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIESCIFT";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "LPG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIESCLPG";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "CNG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIESCCNG";
                                }
                            }
                            else
                            {
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "IFTA"))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIBNDIFT";
                                }
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.AppType, "O/O"))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIBNDPMT";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "LPG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.BOND))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIBNDLPG";
                                }
                                if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, "CNG") && StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.BOND))
                                {
                                    prepaidEscowClone.EscrowPayType = "CIBNDCNG";
                                }
                            }
                            prepaidEscowClone.CrAmtCur = entInvoiceDto.InvoiceAmtDueCad;
                            prepaidEscowClone.CrAmtCurUs = entInvoiceDto.InvoiceAmtDueCad;
                            prepaidEscreowDtos.Add(prepaidEscowClone);
                        }
                    }
                }

                // A USD refund is prepared only when the user chose the refund label and the
                // overpayment, possibly recomputed above, is positive. The single refundTransDto
                // gets the customer account, pending status, today's date and the USD amount, and
                // is then typed by the last invoice's program area.
                if (StringUtil.equalsIgnoreCase(payCollModel.forOverPayment, AppResources.lblRefund))
                {
                    if (overPaymentAmount > 0.00M)
                    {
                        refundTransDto.CAN = can;
                        refundTransDto.RefundStatusDt = DateTime.Today;
                        refundTransDto.RefundStatusInd = "PEN";
                        refundTransDto.RefundMUsd = overPaymentAmount;
                        refundTransDto.RefundAppvUserid = context.UserId;
                        refundTransDto.WarrantNbr = " ";
                        if (context.IrpFunction == "ESCROW_TO_REFUND")
                        {
                        }
                        else
                        {
                            // For IRP, a permit supplement decides the type outright. Otherwise
                            // the first supplement is used, or, when there is none, the first
                            // payment plan found for the cart's invoice numbers supplies the
                            // supplement and reloads the fleet and fltType.
                            if (programArea == "IRP")
                            {
                                if (permitSuppDto != null)
                                {
                                    refundTransDto.RefundTypeInd = "IRP";
                                    refundTransDto.TransTypeInd = "OP";
                                }
                                else
                                {
                                    SupplementDto supplementDto = null;
                                    if (supdtos.Count == 0)
                                    {
                                        List<McsPaymentPlanDto> mcsPaylist = _McsPaymentPlanDao.getMcsPaymentPlanDtos(invoiceDtos1.Select(a => a.InvoiceNo).ToArray());
                                        if (mcsPaylist.Count > 0)
                                        {
                                            supplementDto = _irpQueryService.getSupplement(mcsPaylist.FirstOrDefault().AccountNbr, mcsPaylist.FirstOrDefault().FlNbr, mcsPaylist.FirstOrDefault().FlExpCcyy, mcsPaylist.FirstOrDefault().FlExpMm, mcsPaylist.FirstOrDefault().SupNbr);
                                            commFleet = _irpQueryService.getFleet(mcsPaylist.FirstOrDefault().AccountNbr, mcsPaylist.FirstOrDefault().FlNbr, mcsPaylist.FirstOrDefault().FlExpCcyy, mcsPaylist.FirstOrDefault().FlExpMm);
                                            if (commFleet.AccountNbr > 0)
                                                fltType = commFleet.CMVFleetType;
                                        }
                                    }
                                    // RefundTypeInd follows the fleet type and whether the
                                    // supplement is an AUD audit: an IRP fleet gives IRP or IAU,
                                    // and a CMV fleet gives FFE or FFU. With any other fleet type,
                                    // or no supplement at all, it is left as it was.
                                    if (StringUtil.equalsIgnoreCase(fltType, Constants.CMV_FLEET_TYPES.IRP) && ((supdtos.Count > 0 && !supdtos.FirstOrDefault().SuppTypeInd.Equals("AUD")) ||
                                        (supplementDto != null && !StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD" }))))
                                        refundTransDto.RefundTypeInd = "IRP";
                                    else if (StringUtil.equalsIgnoreCase(fltType, Constants.CMV_FLEET_TYPES.IRP) && ((supdtos.Count > 0 && supdtos.FirstOrDefault().SuppTypeInd.Equals("AUD")) ||
                                        (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD" }))))
                                        refundTransDto.RefundTypeInd = "IAU";
                                    else if (StringUtil.equalsIgnoreCase(fltType, Constants.CMV_FLEET_TYPES.CMV) && ((supdtos.Count > 0 && !supdtos.FirstOrDefault().SuppTypeInd.Equals("AUD")) ||
                                        (supplementDto != null && !StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD" }))))
                                        refundTransDto.RefundTypeInd = "FFE";
                                    else if (StringUtil.equalsIgnoreCase(fltType, Constants.CMV_FLEET_TYPES.CMV) && ((supdtos.Count > 0 && supdtos.FirstOrDefault().SuppTypeInd.Equals("AUD")) ||
                                        (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD" }))))
                                        refundTransDto.RefundTypeInd = "FFU";

                                    // TransTypeInd is AD for AUD. For DEV it is DEV when the base
                                    // jurisdiction is ID and OT otherwise. EOD or EOU gives EC,
                                    // and any other case, including no supplement at all, gives
                                    // OP.
                                    if (supdtos.Count > 0 && StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new string[] { "AUD" }) ||
                                        (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD" })))
                                    {
                                        refundTransDto.TransTypeInd = "AD";
                                    }
                                    else if (supdtos.Count > 0 && StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new string[] { "DEV" }) ||
                                        (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "DEV" })))
                                    {
                                        if (StringUtil.equalsIgnoreCase("ID", Constants.UtilSettings.BaseJuris))
                                        {
                                            refundTransDto.TransTypeInd = "DEV";
                                        }
                                        else
                                        {
                                            refundTransDto.TransTypeInd = "OT";
                                        }
                                    }
                                    else if (supdtos.Count > 0 && StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new string[] { "EOD", "EOU" }) ||
                                        (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD", "EOU" })))
                                    {
                                        refundTransDto.TransTypeInd = "EC";
                                    }
                                    else if (supdtos.Count > 0 && !StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new string[] { "DEV" }) ||
                                        (supplementDto != null && !StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "DEV" })))
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                }
                            }
                            else if (programArea == "IFTA")
                            {
                                // For IFTA the first tax return found for the cart's invoices
                                // decides: AUDT gives FAU/AD, AMND gives IFT/TR, and any other
                                // return type keeps IFT with TR. When no returns are found the
                                // codes are IFT/OP.
                                refundTransDto.RefundTypeInd = "IFT";
                                IfTaxReturnDto[] ifTaxReturnDtos = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(invoiceDtos1.Select(a => a.InvoiceNo).ToArray());
                                if (ifTaxReturnDtos != null && ifTaxReturnDtos.Length > 0)
                                {
                                    if (ifTaxReturnDtos[0].ReturnType == "AUDT")
                                    {
                                        refundTransDto.RefundTypeInd = "FAU";
                                        refundTransDto.TransTypeInd = "AD";
                                    }
                                    else if (ifTaxReturnDtos[0].ReturnType == "AMND")
                                    {
                                        refundTransDto.RefundTypeInd = "IFT";
                                        refundTransDto.TransTypeInd = "TR";
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "TR";

                                    }
                                }
                                else
                                {
                                    refundTransDto.RefundTypeInd = "IFT";
                                    refundTransDto.TransTypeInd = "OP";
                                }

                            }
                            else if (programArea == "FTAX")
                            {
                                // FTAX, O/O and ENT each map to a fixed pair of codes, and an area
                                // outside the listed ones leaves both codes unset.
                                refundTransDto.RefundTypeInd = "IAU";
                                refundTransDto.TransTypeInd = "TR";
                            }
                            else if (programArea == "O/O")
                            {
                                refundTransDto.RefundTypeInd = "O/O";
                                refundTransDto.TransTypeInd = "CPT";
                            }
                            else if (programArea == "ENT")
                            {
                                refundTransDto.RefundTypeInd = "ESC";
                                refundTransDto.TransTypeInd = "OP";
                            }

                        }
                        // These audit stamps read DateTime.Now instead of systemDate, and the
                        // admin-fee flag is set to Y for every refund filled in this block.
                        refundTransDto.CreateUserid = context.UserId;
                        refundTransDto.LastUpdUserid = context.UserId;
                        refundTransDto.LastUpdTs = DateTime.Now;
                        refundTransDto.CreateTs = DateTime.Now;
                        refundTransDto.ApplyAdminFeeF = "Y";
                        refundTransDto.OfficeId = context.OfficeId;

                    }
                }

                // The CAD refund reuses the same refundTransDto. It sets RefundMCad alongside any
                // USD amount already there, and when both blocks run its type codes and stamps
                // overwrite those set by the USD block.
                if (StringUtil.equalsIgnoreCase(payCollModel.forOverPaymentCAD, AppResources.lblRefund))
                {
                    if (overPaymentCAD > 0.00M)
                    {
                        refundTransDto.CAN = can;
                        refundTransDto.RefundStatusDt = DateTime.Today;
                        refundTransDto.RefundStatusInd = "PEN";
                        refundTransDto.RefundMCad = overPaymentCAD;
                        refundTransDto.RefundAppvUserid = context.UserId;
                        refundTransDto.WarrantNbr = " ";
                        if (context.IrpFunction == "ESCROW_TO_REFUND")
                        {
                        }
                        else
                        {
                            // CAD typing differs from USD in three ways: an IRP cart with neither
                            // a permit nor a supplement gets no codes, there is no ENT case, and
                            // O/O maps to O.
                            if (programArea == "IRP")
                            {
                                if (permitSuppDto != null)
                                {
                                    refundTransDto.RefundTypeInd = "IRP";
                                    refundTransDto.TransTypeInd = "OP";
                                }
                                else if (supdtos.Count > 0)
                                {
                                    // Here the first supplement is read only when one exists, and
                                    // there is no payment-plan fallback as in the USD branch.
                                    if (programArea == "IRP" &&
                                        !supdtos.FirstOrDefault().SuppTypeInd.Equals("AUD"))
                                        refundTransDto.RefundTypeInd = "IRP";
                                    // An AUD supplement ends as IAU/AD, replacing the IRP set just
                                    // above. DEV gives OT whatever the base jurisdiction, EOD or
                                    // EOU gives EC, and any other type gives OP.
                                    if (StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new String[] { "AUD" }))
                                    {
                                        refundTransDto.RefundTypeInd = "IAU";
                                        refundTransDto.TransTypeInd = "AD";
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new String[] { "DEV" }))
                                    {
                                        refundTransDto.TransTypeInd = "OT";
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new String[] { "EOD", "EOU" }))
                                    {
                                        refundTransDto.TransTypeInd = "EC";
                                    }
                                    else if (!StringUtil.equalsIgnoreCaseOr(supdtos.FirstOrDefault().SuppTypeInd, new String[] { "DEV" }))
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "OP";
                                    }
                                }
                            }
                            else if (programArea == "IFTA")
                            {
                                // IFTA typing here is the same as in the USD block.
                                refundTransDto.RefundTypeInd = "IFT";
                                IfTaxReturnDto[] ifTaxReturnDtos = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(invoiceDtos1.Select(a => a.InvoiceNo).ToArray());
                                if (ifTaxReturnDtos != null && ifTaxReturnDtos.Length > 0)
                                {
                                    if (ifTaxReturnDtos[0].ReturnType == "AUDT")
                                    {
                                        refundTransDto.RefundTypeInd = "FAU";
                                        refundTransDto.TransTypeInd = "AD";
                                    }
                                    else if (ifTaxReturnDtos[0].ReturnType == "AMND")
                                    {
                                        refundTransDto.RefundTypeInd = "IFT";
                                        refundTransDto.TransTypeInd = "TR";
                                    }
                                    else
                                    {
                                        refundTransDto.TransTypeInd = "TR";

                                    }
                                }
                                else
                                {
                                    refundTransDto.RefundTypeInd = "IFT";
                                    refundTransDto.TransTypeInd = "OP";
                                }

                            }
                            else if (programArea == "FTAX")
                            {
                                refundTransDto.RefundTypeInd = "IAU";
                                refundTransDto.TransTypeInd = "TR";
                            }
                            else if (programArea == "O/O")
                            {
                                refundTransDto.RefundTypeInd = "O";
                                refundTransDto.TransTypeInd = "CPT";
                            }
                        }
                        refundTransDto.CreateUserid = context.UserId;
                        refundTransDto.LastUpdUserid = context.UserId;
                        refundTransDto.LastUpdTs = DateTime.Now;
                        refundTransDto.CreateTs = DateTime.Now;
                        refundTransDto.ApplyAdminFeeF = "Y";
                        refundTransDto.OfficeId = context.OfficeId;

                    }

                }

                String fuelType = String.Empty;
                decimal escpayAmt = 0.00M;

                // When the user keeps the USD overpayment as stored credit, one escrow credit row
                // is built and the escrow pay method is filled. The row's type depends on how many
                // program areas are counted into canFromCart.
                if (StringUtil.equalsIgnoreCase(payCollModel.forOverPayment, AppResources.lblStoredCredit))
                {

                    if (overPaymentAmount > 0.00M)
                    {
                        // The first case needs a single invoice with a negative USD due while
                        // IsApplicationEscrow is set; the type then comes from the first
                        // ';'-separated part of its program transaction, resolved through the FTAX
                        // service when that part is FTAX. Otherwise each distinct program area
                        // adds one, and the last new one is kept, so areas IRP, IFTA, IRP give a
                        // count of 2 and IFTA. invoiceList also holds any invoices the caller
                        // added before this call.
                        if (invoiceList.Count == 1 && invoiceList[0].InvoiceAmtDueUsd < 0.00M && Constants.IsApplicationEscrow)
                        {
                            fuelType = invoiceList[0].getProgramTxn().Split(';')[0];
                            if (fuelType == "FTAX")
                            {
                                fuelType = _iFTAXQueryService.getFTAXFuelType(invoiceList[0].getProgramTxn());
                            }
                            canFromCart++;
                        }
                        else if (invoiceList.Sum(a => a.InvoiceAmtDueUsd) > 0.00M)
                        {
                            List<String> sameProgramAuth = new List<String>();
                            foreach (EntInvoiceDto invDto in invoiceList)
                            {
                                if (!sameProgramAuth.Contains(invDto.getProgramArea()))
                                {
                                    canFromCart++;
                                    fuelType = invDto.getProgramArea();
                                    sameProgramAuth.Add(invDto.getProgramArea());
                                }
                            }
                        }
                        else
                        {
                            List<String> sameProgramAuth = new List<String>();
                            foreach (EntInvoiceDto invDto in invoiceList)
                            {
                                if (!sameProgramAuth.Contains(invDto.getProgramArea()))
                                {
                                    canFromCart++;
                                    fuelType = invDto.getProgramArea();
                                    sameProgramAuth.Add(invDto.getProgramArea());
                                }
                            }
                        }

                        if (paymentList1 != null && paymentList1.Count > 0)
                        {
                            foreach (MvFinPayMethodDto mvFinPayMethodDtoCad in paymentList1)
                            {
                                var footer = paymentList;
                                for (var x = 0; x < footer.Count; x++)
                                {
                                    var row = footer[x];
                                    if (StringUtil.equalsIgnoreCase(mvFinPayMethodDtoCad.PayType, row.PayType))
                                    {
                                        decimal tenderAMt = mvFinPayMethodDtoCad.PayAmt - row.PayAmt;
                                        escpayAmt = escpayAmt + tenderAMt;
                                    }
                                }
                            }
                        }


                        // The credit amount is the overpayment less escpayAmt. The row is
                        // available, marked as account credit, and linked to no pay reference.
                        MvCustCrEscrowDto escrowDto1 = new MvCustCrEscrowDto();
                        escrowDto1.Can = can;
                        escrowDto1.CrDt = DateTime.Now;
                        escrowDto1.TransDt = DateTime.Now;
                        escrowDto1.CrAmtCur = (overPaymentAmount - escpayAmt);
                        escrowDto1.CrAmtPrev = 0.00M;
                        escrowDto1.RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT;
                        escrowDto1.WorkstationId = context.WorkstationId;
                        escrowDto1.CreateTs = systemDate;
                        escrowDto1.CreateUserid = userId;
                        escrowDto1.LastUpdTs = systemDate;
                        escrowDto1.LastUpdUserid = userId;
                        escrowDto1.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                        escrowDto1.PayRefId = 0;
                        escrowDto1.PrePayInd = "N";
                        escrowDto1.OfficeId = context.OfficeId;
                        // With one or two areas counted, the type follows fuelType. IRP and IFTA
                        // both get UIISC, O/O, LPG and CNG get their own codes, and the literal
                        // UIESCOPA maps to LIC. Anything else, a blank type, or a count of zero or
                        // more than two falls back to UIISC with app type ENT.
                        if (canFromCart == 1 || canFromCart == 2)
                        {
                            if (StringUtil.isNotBlank(fuelType))
                            {
                                if (fuelType == Constants.EscrowPaymentType.IRP)
                                {
                                    escrowDto1.EscrowPayType = "UIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.IRP;
                                }
                                else if (fuelType == Constants.EscrowPaymentType.IFTA)
                                {
                                    escrowDto1.EscrowPayType = "UIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.IFTA;
                                }
                                else if (fuelType == Constants.EscrowPaymentType.OO)
                                {
                                    escrowDto1.EscrowPayType = "UIOSC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.OO;
                                }
                                else if (fuelType == Constants.EscrowPaymentType.LPG)
                                {
                                    escrowDto1.EscrowPayType = "UIESCLPG";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.LPG;
                                }
                                else if (fuelType == Constants.EscrowPaymentType.CNG)
                                {
                                    escrowDto1.EscrowPayType = "UIESCCNG";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.CNG;
                                }
                                else if (fuelType == "UIESCOPA")
                                {
                                    escrowDto1.EscrowPayType = "UIESCOPA";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.LIC;
                                }
                                else
                                {
                                    escrowDto1.EscrowPayType = "UIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                                }
                            }
                            else
                            {
                                escrowDto1.EscrowPayType = "UIISC";
                                escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                            }
                        }
                        else
                        {
                            escrowDto1.EscrowPayType = "UIISC";
                            escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                        }
                        escrowDto.Add(escrowDto1);

                        // payMethodForEscrow is a single object. It takes this row's type, but its
                        // amount is minValue, the lesser of service fees and account credit, not
                        // the credit amount. If the CAD stored-credit block also runs, it
                        // overwrites these fields.
                        payMethodForEscrow.PayType = escrowDto1.EscrowPayType;
                        payMethodForEscrow.PayAmt = minValue;
                        payMethodForEscrow.WorkstationId = context.WorkstationId;
                        payMethodForEscrow.CreateTs = systemDate;
                        payMethodForEscrow.CreateUserid = userId;
                        payMethodForEscrow.LastUpdTs = systemDate;
                        payMethodForEscrow.OfficeId = context.OfficeId;
                        payMethodForEscrow.LastUpdUserid = userId;
                    }
                }

                String prepayFuelType = String.Empty;
                decimal prepayAmt = 0.00M;

                // The CAD stored-credit block mirrors the USD one with CAD amounts and C-prefixed
                // codes, except that UIESCOPA keeps its U code. canFromCart is not reset, so the
                // USD count carries over: one area there plus one here gives 2, but two plus two
                // gives 4 and the CIISC fallback.
                if (StringUtil.equalsIgnoreCase(payCollModel.forOverPaymentCAD, AppResources.lblStoredCredit))
                {

                    if (overPaymentCAD > 0.00M)
                    {
                        if (invoiceList.Count == 1 && invoiceList[0].InvoiceAmtDueCad < 0.00M && Constants.IsApplicationEscrow)
                        {
                            prepayFuelType = invoiceList[0].getProgramTxn().Split(';')[0];
                            if(prepayFuelType== "FTAX")
                            {
                                prepayFuelType = _iFTAXQueryService.getFTAXFuelType(invoiceList[0].getProgramTxn());
                            }
                            canFromCart++;
                        }
                        else if (invoiceList.Sum(a => a.InvoiceAmtDueCad) > 0.00M)
                        {
                            List<String> sameProgramAuth = new List<String>();
                            foreach (EntInvoiceDto invDto in invoiceList)
                            {
                                if (!sameProgramAuth.Contains(invDto.getProgramArea()))
                                {
                                    canFromCart++;
                                    prepayFuelType = invDto.getProgramArea();
                                    sameProgramAuth.Add(invDto.getProgramArea());
                                }
                            }
                        }
                        else
                        {
                            List<String> sameProgramAuth = new List<String>();
                            foreach (EntInvoiceDto invDto in invoiceList)
                            {
                                if (!sameProgramAuth.Contains(invDto.getProgramArea()))
                                {
                                    canFromCart++;
                                    prepayFuelType = invDto.getProgramArea();
                                    sameProgramAuth.Add(invDto.getProgramArea());
                                }
                            }
                        }

                        if (paymentList1 != null && paymentList1.Count > 0)
                        {
                            foreach (MvFinPayMethodDto mvFinPayMethodDtoCad in paymentList1)
                            {
                                var footer = paymentList;
                                for (var x = 0; x < footer.Count; x++)
                                {
                                    var row = footer[x];
                                    if (StringUtil.equalsIgnoreCase(mvFinPayMethodDtoCad.PayType, row.PayType))
                                    {
                                        decimal tenderAMt = mvFinPayMethodDtoCad.PayAmt - row.PayAmt;
                                        prepayAmt = prepayAmt + tenderAMt;
                                    }
                                }
                            }
                        }

                        // The CAD credit is overPaymentCAD less prepayAmt, and the row joins the
                        // same escrowDto list as any USD row.
                        MvCustCrEscrowDto escrowDto1 = new MvCustCrEscrowDto();
                        escrowDto1.Can = can;
                        escrowDto1.CrDt = DateTime.Now;
                        escrowDto1.TransDt = DateTime.Now;
                        escrowDto1.CrAmtCur = (overPaymentCAD - prepayAmt);
                        escrowDto1.CrAmtPrev = 0.00M;
                        escrowDto1.RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT;
                        escrowDto1.WorkstationId = context.WorkstationId;
                        escrowDto1.CreateTs = systemDate;
                        escrowDto1.CreateUserid = userId;
                        escrowDto1.LastUpdTs = systemDate;
                        escrowDto1.LastUpdUserid = userId;
                        escrowDto1.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
                        escrowDto1.PayRefId = 0;
                        escrowDto1.PrePayInd = "N";
                        escrowDto1.OfficeId = context.OfficeId;

                        if (canFromCart == 1 || canFromCart == 2)
                        {
                            if (StringUtil.isNotBlank(prepayFuelType))
                            {
                                if (prepayFuelType == Constants.EscrowPaymentType.IRP)
                                {
                                    escrowDto1.EscrowPayType = "CIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.IRP;
                                }
                                else if (prepayFuelType == Constants.EscrowPaymentType.IFTA)
                                {
                                    escrowDto1.EscrowPayType = "CIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.IFTA;
                                }
                                else if (prepayFuelType == Constants.EscrowPaymentType.OO)
                                {
                                    escrowDto1.EscrowPayType = "CIOSC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.OO;
                                }
                                else if (prepayFuelType == Constants.EscrowPaymentType.LPG)
                                {
                                    escrowDto1.EscrowPayType = "CIESCLPG";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.LPG;
                                }
                                else if (prepayFuelType == Constants.EscrowPaymentType.CNG)
                                {
                                    escrowDto1.EscrowPayType = "CIESCCNG";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.CNG;
                                }
                                else if (prepayFuelType == "UIESCOPA")
                                {
                                    escrowDto1.EscrowPayType = "UIESCOPA";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.LIC;
                                }
                                else
                                {
                                    escrowDto1.EscrowPayType = "CIISC";
                                    escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                                }
                            }
                            else
                            {
                                escrowDto1.EscrowPayType = "CIISC";
                                escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                            }
                        }
                        else
                        {
                            escrowDto1.EscrowPayType = "CIISC";
                            escrowDto1.AppType = Constants.EscrowPaymentType.ENT;
                        }
                        escrowDto.Add(escrowDto1);

                        payMethodForEscrow.PayType = escrowDto1.EscrowPayType;
                        // minValue1 compares the SrvcFeeAmt totals, not the USD service fee
                        // totals, with the entered account credit.
                        payMethodForEscrow.PayAmt = minValue1;
                        payMethodForEscrow.WorkstationId = context.WorkstationId;
                        payMethodForEscrow.CreateTs = systemDate;
                        payMethodForEscrow.CreateUserid = userId;
                        payMethodForEscrow.LastUpdTs = systemDate;
                        payMethodForEscrow.OfficeId = context.OfficeId;
                        payMethodForEscrow.LastUpdUserid = userId;
                    }
                }


                // Change handed back is recorded as a negative cash tender row, so the tender rows
                // net to the amount kept: 100.00 in cash with 12.50 change adds a −12.50 row. A
                // negative change amount gives a positive row.
                if (changeAmount != 0.00M)
                {
                    MvFinPayMethodDto payMethodDto = new MvFinPayMethodDto();
                    payMethodDto.PayType = "UICSH";
                    payMethodDto.PayAmt = -changeAmount;
                    payMethodDto.PayRefNbr = "Change";
                    payMethodDto.WorkstationId = context.WorkstationId;
                    payMethodDto.CreateTs = systemDate;
                    payMethodDto.CreateUserid = userId;
                    payMethodDto.LastUpdTs = systemDate;
                    payMethodDto.LastUpdUserid = userId;
                    payMethodDto.OfficeId = context.OfficeId;
                    paymentList.Add(payMethodDto);
                }

                // CAD change gets its own negative cash row under the CAD cash code, separate from
                // any USD change row.
                if (changeAmountCAD != 0.00M)
                {
                    MvFinPayMethodDto payMethodDto = new MvFinPayMethodDto();
                    payMethodDto.PayType = "CICSH";
                    payMethodDto.PayAmt = -changeAmountCAD;
                    payMethodDto.PayRefNbr = "Change";
                    payMethodDto.WorkstationId = context.WorkstationId;
                    payMethodDto.CreateTs = systemDate;
                    payMethodDto.CreateUserid = userId;
                    payMethodDto.LastUpdTs = systemDate;
                    payMethodDto.LastUpdUserid = userId;
                    payMethodDto.OfficeId = context.OfficeId;
                    paymentList.Add(payMethodDto);
                }

                // escrowMap is emptied and rebuilt from the customer's escrow balances for this
                // cart, whatever it held before the call.
                escrowMap.Clear();
                int escrowCustCanFromCart = 0;
                List<String> paymentTypeExceptEscrow = new List<String>();
                CelticMap welvidexMap = null;

                // The cart's pay reference id, found by the same lookup as for the payment header,
                // keys the escrow lookup below.
                if (context.CartId != 0)
                {
                    escrowCustCanFromCart = getPayRefIdGivenCartId(context.CartId);
                }
                else
                {
                    escrowCustCanFromCart = getPayRefIdGivenCartId(context.CartId);
                }

                // Every pay type code from the code table is passed as a plain list to the cart
                // payment map lookup.
                List<CdPayTypeDto> payTypeDtos = _CodeTableQueryService.getPayTypeDtos(context);

                for (int i = 0; i < payTypeDtos.Count; i++)
                {
                    paymentTypeExceptEscrow.Add(payTypeDtos[i].PayType);
                }

                welvidexMap = getPaymentMapGivenCartId(context.CartId, escrowCustCanFromCart, paymentTypeExceptEscrow, context.IrpFunction, context);


                // The cast throws InvalidCastException if the entry holds another type. A null
                // entry passes the cast, and the block below is then skipped.
                List<MvCustCrEscrowDto> custEscrowDtos = (List<MvCustCrEscrowDto>)welvidexMap.get("MV_CUST_CR_ESCROW");

                if (custEscrowDtos != null && custEscrowDtos.Count > 0)
                {
                    // For each escrow balance, every tender row whose type equals both the
                    // balance's type and the escrow constant adds that balance under its type.
                    // Dictionary.Add throws ArgumentException on a repeated key, so at most one
                    // balance and one tender row may line up this way, and any further match fails
                    // the call.
                    foreach (MvCustCrEscrowDto custEscrowDto in custEscrowDtos)
                    {
                        var row = paymentList;
                        for (var z = 0; z < row.Count; z++)
                        {
                            var rowValue = row[z];
                            if (StringUtil.equalsIgnoreCase(custEscrowDto.EscrowPayType, rowValue.PayType)
                            && StringUtil.equalsIgnoreCase(rowValue.PayType, Constants.paymentTypeList.ESCROW))
                            {

                                escrowMap.Add(custEscrowDto.EscrowPayType, custEscrowDto.CrAmtCur);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged with the full exception and rethrown with a bare throw,
                // which keeps the original stack trace. Output arguments keep whatever was already
                // written to them before the failure.
                logger.fatal("Exception in PaymentCommandService.fillPaymentDtos(). Exception :" + ex.ToString(), ex);
                throw;
            }
        }
    }
}
