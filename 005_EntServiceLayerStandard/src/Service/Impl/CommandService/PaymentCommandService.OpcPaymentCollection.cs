/*
 * Collects a payment against the cart linked to a web-pay reference and records the selected
 * payment methods. OPCPaymentCollection first finds the cart through the invoice-payment rows. It
 * then loads pay types, invoices, supplements and client details through query services and builds
 * a PaymentCollectionVo with totals, overpayment and contact data. It hands that object and a set
 * of empty DTOs to fillPaymentDtos, then passes the same objects to insertUpdatePaymentTables.
 * SessionContext carries CartId, IrpFunction, InvoiceNbrs and AppErrors between these calls.
 * insertMvWebPayChild is separate: it writes one web-pay child row with status "W" for each
 * selected payment method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
{
    public AppErrors OPCPaymentCollection(SessionContext context, List<MvFinPayMethodDto> paymentList, MvWebPayDto WebPayDto)
    {
        logger.info("Entering into PaymentCommandService.OPCPaymentCollection()");
        AppErrors retErrors = new AppErrors();
        PaymentCollectionVo paymentCollectionVo = new PaymentCollectionVo();
        // The pay reference is used twice: to find the invoice-payment rows and as an argument to
        // getPaymentMapGivenCartId.
        int payRefId = WebPayDto.PayRefId;
        string payerCanNbrStr = string.Empty;
        decimal totalInvAmtUs = 0;
        decimal totalInvAmtCan = 0;
        decimal totalAmtDueUsd = 0;
        decimal totalAmtDueCad = 0;
        decimal totalReceipt = 0;
        string currentPayStatus = string.Empty;
        int cartId;

        AppErrors app_err = new AppErrors();
        try
        {
            List<string> paymentTypes = new List<string>();
            List<CdPayTypeDto> payTypeDtos = _CdTabQueryService.getPayTypeDtos(context);
            Dictionary<string, decimal> fxRatesMap = new Dictionary<string, decimal>();
            MvCartDto mvCartDto = null;
            // The cart id comes from the first invoice-payment row and is stored in
            // context.CartId, so the later payment-map lookup uses it. If the lookup returns null,
            // context.CartId keeps its earlier value and mvCartDto stays null when it is passed to
            // fillPaymentDtos and insertUpdatePaymentTables.
            List<MvInvPayDto> mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(WebPayDto.PayRefId);
            if (mvInvPayDtos != null)
            {
                context.CartId = mvInvPayDtos[0].CartId;
                cartId = context.CartId;
                mvCartDto = _CartQueryService.getMvCartDto(context.CartId);

            }

            // US cash (UICSH) wins over Canadian cash (CICSH), so only one of hfUSpayTypeCash or
            // hfCApayTypeCash is set. The maximum overpayment is that pay type's MaxAmtReturn as
            // text, or "0" when neither pay type exists.
            if (payTypeDtos.Where(a => a.PayType == "UICSH").Count() > 0)
            {
                CdPayTypeDto cdPayUicshDto = payTypeDtos.Where(a => a.PayType == "UICSH").FirstOrDefault();

                paymentCollectionVo.maxoverpayment = cdPayUicshDto.MaxAmtReturn.ToString();
                paymentCollectionVo.hfUSpayTypeCash = "UICSH";
            }
            else if (payTypeDtos.Where(a => a.PayType == "CICSH").Count() > 0)
            {
                CdPayTypeDto cdPayCashDto = payTypeDtos.Where(a => a.PayType == "CICSH").FirstOrDefault();
                paymentCollectionVo.maxoverpayment = cdPayCashDto.MaxAmtReturn.ToString();
                paymentCollectionVo.hfCApayTypeCash = "CICSH";

            }
            else
            {
                paymentCollectionVo.maxoverpayment = "0";
            }
            paymentCollectionVo.outPutModelSelect = "D";



            // Every configured pay type code is passed to the payment-map query, not just the ones
            // used in paymentList.
            for (int i = 0; i < payTypeDtos.Count; i++)
            {
                paymentTypes.Add(payTypeDtos[i].PayType);
            }
            CelticMap CM = null;
            CM = _paymentQueryService.getPaymentMapGivenCartId(context.CartId, payRefId, paymentTypes, context.IrpFunction, context);
            // The map is read by the string keys "MV_CART", "ENTINVOICEDTOS" and "INVOICEVOS" and
            // cast to the expected types. The payer CAN comes from this map's cart, not from
            // mvCartDto.
            MvCartDto MCD = ((MvCartDto)CM.get("MV_CART")); 

            cartId = MCD.CartId;
            payerCanNbrStr = MCD.PayerCan.ToString();
            paymentCollectionVo.payerCustAccountNo = StringUtil.ConvertToInt(payerCanNbrStr);
             
            List<EntInvoiceDto> entInvoiceDtos = (List<EntInvoiceDto>)CM.get("ENTINVOICEDTOS");
            List<InvoiceReportVO> entInvoiceVos = (List<InvoiceReportVO>)CM.get("INVOICEVOS"); 
            // Invoice view objects are sorted by ascending InvId before they are stored for
            // output.
            entInvoiceVos = entInvoiceVos.OrderBy(a => a.InvId).ToList();
            paymentCollectionVo.invoiceVOs = entInvoiceVos;
          
            List<SupplementDto> supVos = new List<SupplementDto>();
            // The overpayment fields are set only when there is exactly one invoice with a
            // negative amount due. For example, a due of -25.50 gives overPayment from
            // amtToString(25.50) and changeAmount "0.00". The CAD pair is set only in a Canadian
            // jurisdiction.
            if (entInvoiceDtos.Count == 1)
            {
                if (entInvoiceDtos[0].InvoiceAmtDueUsd < 0)
                {
                    paymentCollectionVo.changeAmount = "0.00";
                    paymentCollectionVo.overPayment = StringUtil.amtToString(entInvoiceDtos[0].InvoiceAmtDueUsd * -1, false);
                }
                if ((entInvoiceDtos[0].InvoiceAmtDueCad < 0) && Constants.IsCanadianJurisdiction)
                {
                    paymentCollectionVo.changeAmountCAD = "0.00";
                    paymentCollectionVo.overPaymentCAD = StringUtil.amtToString(entInvoiceDtos[0].InvoiceAmtDueCad * -1, false);
                }

            }
                // Program area is taken from the first invoice. USD and CAD dues are summed over
                // all invoices. Supplements are fetched one invoice number at a time, and only for
                // invoices whose program area is "IRP", compared case-insensitively.
                if (entInvoiceDtos.Count > 0)
                {
                   
                    paymentCollectionVo.hdfProgramArea = entInvoiceDtos[0].ProgramArea;
                    foreach (EntInvoiceDto dto in entInvoiceDtos)
                    {
                        totalAmtDueUsd += dto.InvoiceAmtDueUsd;
                        totalAmtDueCad += dto.InvoiceAmtDueCad;
                        
                        List<int> suppInvIdList = new List<int>();
                        suppInvIdList.Add(dto.InvoiceNo);

                        if (StringUtil.equalsIgnoreCase(dto.ProgramArea, "IRP"))
                        {
                            supVos.AddRange(_irpQueryService.getSupplementByInvoiceNbrs(suppInvIdList));

                        }

                    }
                    totalInvAmtUs = totalAmtDueUsd;
                    totalInvAmtCan = totalAmtDueCad;
                    // ENTPAY109 is added only when both totals are zero or negative. For example,
                    // USD 0 and CAD 10 add no message.
                    if ((totalInvAmtUs <= 0) && (totalInvAmtCan <= 0))
                    {
                        logger.info("totalAmtDue <= 0" + (totalInvAmtUs <= 0).ToString());
                        app_err.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTPAY109").Message, false));
                    }

                }

            // The IRP fleet supplies email and fax only when there is exactly one invoice and at
            // least one supplement. The fleet key is built from the first supplement's account,
            // fleet number and expiry year and month, converted from strings. That supplement's
            // type also replaces context.IrpFunction. In every other case, contact details come
            // from the enterprise client looked up by payer CAN.
            if (entInvoiceVos.Count == 1 && supVos.Count > 0)// single invoice payment
            {
                int accountNbr = StringUtil.ConvertToInt(supVos[0].AccountNbr);
                short fltNbr = StringUtil.ConvertToShort(supVos[0].FltNbr);
                short fltExpCcYy = StringUtil.ConvertToShort(supVos[0].FltExpCcYy);
                short fltExpMm = StringUtil.ConvertToShort(supVos[0].FltExpMm);
                FleetDto irpFleetDto = _irpQueryService.getFleet(accountNbr, fltNbr, fltExpCcYy, fltExpMm);
                paymentCollectionVo.emailId = irpFleetDto.EMailID;
                paymentCollectionVo.TAFaxNo = irpFleetDto.FaxNo;
                context.IrpFunction = supVos[0].SuppTypeInd;
            }
            else
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(MCD.PayerCan);

                paymentCollectionVo.emailId = entClientDto.bussClient.emailId;
                paymentCollectionVo.TAFaxNo = entClientDto.bussClient.busFax;
            }

            // totalInvAmtUs/Can were copied from totalAmtDueUsd/Cad, so both footer pairs carry
            // the same values, and all stay 0 when there are no invoices. The net amount paid
            // starts out equal to the total due.
            paymentCollectionVo.hftxtTotalAmountDueFooter = totalInvAmtUs.ToString();
            paymentCollectionVo.hftxtTotalAmountDueFooterCA = totalInvAmtCan.ToString();

            paymentCollectionVo.totalAmount = totalInvAmtUs;
            paymentCollectionVo.totalAmountCAD = totalInvAmtCan;
            paymentCollectionVo.netAmountPaid = totalInvAmtUs;
            paymentCollectionVo.netAmountPaidCAD = totalInvAmtCan;

            paymentCollectionVo.hftxtTotalAmtDueUsFooter = totalAmtDueUsd.ToString();
            paymentCollectionVo.hftxtTotalAmtDueUsFooterCA = totalAmtDueCad.ToString();

            // Legal and DBA names come from the business client looked up by the payer CAN parsed
            // back from its string form.
            BusinessClientDto busClientDto = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(payerCanNbrStr));
            paymentCollectionVo.legalName = busClientDto.BussName;
            paymentCollectionVo.DBAName = busClientDto.dbaName;

                //For Receipt
                MvCustEscrLckDto mvCustEscrLckDto = new MvCustEscrLckDto();
                // These objects are created empty and handed to fillPaymentDtos. The same
                // instances then go to insertUpdatePaymentTables, so the save sees whatever the
                // first call left in them, and the two calls must stay in this order.
                List<MvCustCrEscrowDto> mvCustCrEscrowDtos = new List<MvCustCrEscrowDto>();
                MvFinPayMethodDto mvFinPayMethodDto = new MvFinPayMethodDto();
                List<MvTransFeeDistDto> mvTransFeeDistDtos = new List<MvTransFeeDistDto>();
                List<EntInvoiceDto> inList = new List<EntInvoiceDto>();
                List<MvInvAdjDto> mvInvAdjDtos = new List<MvInvAdjDto>();
                List<MvCustCrEscrowDto> mvCustCrEscrowRetDtos = new List<MvCustCrEscrowDto>();
                List<MvFinPayMethodDto> pMDtos = new List<MvFinPayMethodDto>();
                MvFinPayDto fpDto = new MvFinPayDto();
                McsRefundTransDto mcsRefundTrans = new McsRefundTransDto();
                List<MvCustCrEscrowDto> mvCustCrEscrowdtos = new List<MvCustCrEscrowDto>();
                // Each tuple holds an int, five shorts, a decimal and a nested pair of ints. The
                // list is shared by the fill and save calls in the same way as the DTOs above.
                List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> initialAllocEscrw = new List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>>();
               
         


                _paymentQueryService.fillPaymentDtos(context, mvCustCrEscrowDtos, mvCartDto, mvCustEscrLckDto, mvFinPayMethodDto,
                         mvTransFeeDistDtos, inList, mvInvAdjDtos, fpDto, fxRatesMap, paymentList, mcsRefundTrans, mvCustCrEscrowdtos, paymentCollectionVo, initialAllocEscrw, false);

                string op = paymentCollectionVo.outPutModelSelect.Trim(); 
 
              
                // Audit fields are stamped on every incoming payment method before the save.
                // DateTime.Now is read separately for CreateTs and LastUpdTs, so the two can
                // differ by a few ticks.
                for (int i = 0; i < paymentList.Count; i++)
                {
                    paymentList[i].CreateUserid = context.UserId;
                    paymentList[i].CreateTs = DateTime.Now;
                    paymentList[i].LastUpdTs = DateTime.Now;
                    paymentList[i].LastUpdUserid = context.UserId;
                    paymentList[i].OfficeId = context.OfficeId;
                    paymentList[i].WorkstationId = context.WorkstationId;
                }

                // InvoiceNbrs is guaranteed to be non-null before the save runs.
                if (context.InvoiceNbrs == null)
                {
                    context.InvoiceNbrs = new List<int>();
                }
               
                // ENTPAY109 is only a message, so the payment is still saved; the save result is
                // added to app_err so that the message is kept.
                app_err.addAppErrors(insertUpdatePaymentTables(fpDto, paymentList, mvFinPayMethodDto,
                    mvCustCrEscrowDtos, mvCustEscrLckDto, mvCartDto, 0, totalInvAmtUs, context, mvTransFeeDistDtos, inList, mvInvAdjDtos,
                    fxRatesMap, totalReceipt, mcsRefundTrans, mvCustCrEscrowdtos, null, initialAllocEscrw, true, null, false));
                // Only the error entries extracted from app_err are copied to the context.
                // ENTPAY82 is then added if the context holds any errors, including errors present
                // before this method was called.
                if (Constants.AppUtil.extractErrors(app_err) != null)
                {
                    context.AppErrors.addAppErrors(Constants.AppUtil.extractErrors(app_err));
                }
               
                if (Constants.AppUtil.extractErrors(context.AppErrors) != null)
                { 
                    context.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                }
               


           
        }
        catch (Exception E)
        {
            // Failures are logged as fatal and rethrown, so the caller gets no AppErrors object in
            // that case.
            logger.fatal("Exception in PaymentCommandService.OPCPaymentCollection(). Exception : " + E.ToString(), E);
            throw E;
        }

        logger.info("Exiting from PaymentCommandService.OPCPaymentCollection()");
        return app_err;

    }

    /**
    * Insert new row for the Selected Payment Types.
    * @param mvFinPayMethodDtos
    * @param webPayUid
    * @return
    */
    public int insertMvWebPayChild(List<MvFinPayMethodDto> mvFinPayMethodDtos, int webPayUid, SessionContext context)
    {
        logger.info("Entering in PaymentCommandService.insertMvWebPayChild() from database.");
        // One timestamp is taken for the whole batch, so every child row gets identical create and
        // last-update times.
        DateTime timeStamp = DateTime.Now;

        // size is 0 when the list is null. It is used only in the log line.
        int size = mvFinPayMethodDtos != null ? mvFinPayMethodDtos.Count() : 0;

        int totalRecordsInserted = 0;

        logger.info("PaymentCommandService.insertMvWebPayChild(): Total Selected Payment Types:" + size.ToString());
        try
        {
            foreach (MvFinPayMethodDto payDto in mvFinPayMethodDtos)
            {
                MvWebPayChildDto chldDto = new MvWebPayChildDto();
                chldDto.WebPayUid = webPayUid;
                chldDto.PayType = payDto.PayType;
                chldDto.PayAmt = payDto.PayAmt;
                // Each child row copies the method's pay type and amount and starts with status
                // "W".
                chldDto.PayStatInd = "W";
                chldDto.AuthCode = string.Empty; // In MvFinPayMethodDto, there is no Auth_code field exists.It is not required to update for both Card or EFT cases.
                // The authorization code is the method's PayRefNbr for any pay type other than
                // UICSH, UICRD and UIECH (compared case-insensitively). Those three keep the empty
                // string.
                if (!StringUtil.equalsIgnoreCaseOr(payDto.PayType, "UICSH", "UICRD", "UIECH"))
                {
                    chldDto.AuthCode = payDto.PayRefNbr;
                }
                chldDto.CreateUserid = context.UserId;
                chldDto.CreateTs = timeStamp;
                chldDto.OfficeId = context.OfficeId;
                chldDto.LastUpdTs = timeStamp;
                chldDto.LastUpdUserid = context.UserId;
                chldDto.WorkstationId = context.WorkstationId;
                // One insert runs per payment method, and the counter rises only after an insert
                // returns. The finally block therefore logs how many rows were written before any
                // failure.
                _MvWebPayDao.insertMvWebPayChildDto(chldDto);
                totalRecordsInserted++;
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception while fetching PaymentCommandService.insertMvWebPayChild() from database.", ex);
            // The rethrown exception appends the original message and keeps the original as its
            // inner exception.
            throw new Exception("Exception while fetching PaymentCommandService.insertMvWebPayChild() from database." + ex.Message, ex);
        }
        finally
        {
            logger.info("PaymentCommandService.insertMvWebPayChild(): Total Inserted Payment Types:" + totalRecordsInserted.ToString());
        }
        logger.info("Exiting in PaymentCommandService.insertMvWebPayChild() from database.");
        // The method returns the webPayUid it was given, not the number of rows inserted.
        return webPayUid;
    }
}
}
